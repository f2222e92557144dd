/*
 * Recompiled ARM Thumb routines that run against an emulated CPU context. Each method adds cycles
 * as it goes, services scheduled events once the cycle count reaches NextEvent, and keeps guest
 * registers and flags in ctx. Each one ends by comparing its popped return target with the address
 * the caller left in R14. The large routine steps a small record whose pointer arrives in R0: a
 * 32-bit mode at offset 0 picks a handler through a jump table, a countdown halfword at offset 4
 * is decremented, and an output halfword at offset 12 is recomputed, with the mode cleared to zero
 * when the countdown runs out. The short routines either store a byte and a halfword at fixed
 * addresses, or fix the first argument to one of two constant addresses and forward their own
 * arguments to sub_809985C, sub_8099880 or sub_80998A0.
 */
using RecompiledFuncs;
using LibRecomp;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using Memory = AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Leaves 1 in R0 after a handler for modes 0 to 5 has run, and 0 when the mode word is
        /// above 5. R4 is pushed because it holds the record pointer across the __divsi3 calls.
        /// </summary>
        public static void sub_80998E0(LibRecomp.RecompContext ctx) {
            // nextCall is the return address the caller expects, with the Thumb bit cleared. The
            // epilogue compares the popped target with it to decide whether a plain C# return is
            // enough.
            uint nextCall = ctx.R14 & ~1u;
            Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
            // Pending scheduler events are serviced as soon as the running cycle count reaches
            // NextEvent, before any guest state changes.
            if (Cycles >= NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            var oldSp = ctx.R13;
            ctx.R13 -= 8;
            Memory.Write32(ctx.R13, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R14);
            // The two pushed words are charged as a sequential burst by subtracting
            // SequentialSaving.
            Cycles -= SequentialSaving(ctx.R13, 2);
            ctx.R13 = oldSp - 8;
            ctx.R4 = ctx.R0;
            ctx.R0 = Word(ctx.R4, 3631208559u);
            {
                // These are the flags of CMP R0,#5. The branch below tests C && !Z (unsigned
                // higher), so any mode above 5, including values negative as signed, returns 0
                // without touching the record.
                var diff = ctx.R0 - 5u;
                ctx.Z = diff == 0u;
                ctx.C = ctx.R0 >= 5u;
                ctx.V = (((ctx.R0 ^ 5u) & (ctx.R0 ^ diff)) >> 31) != 0;
            }
            if (ctx.C && !ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_080999ca;
            }
            Cycles += 2 + ROMFetch(2, 1, 2, 0, 2);
            // Mode times 4 plus the table base gives the address of a 32-bit handler address; for
            // example, mode 2 reads the word 8 bytes past the base.
            ctx.R0 <<= 2;
            ctx.R1 = 134846712u;
            {
                var sum = ctx.R0 + ctx.R1;
                ctx.C = sum < ctx.R0;
                ctx.V = (((ctx.R0 ^ sum) & (ctx.R1 ^ sum)) >> 31) != 0;
                ctx.R0 = sum;
            }
            ctx.R0 = Word(ctx.R0, 2566428920u);
            {
                var entry = ctx.R0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // The Thumb bit is masked off before matching, and each of the six known entries
                // maps to a label. Any other loaded value throws SwitchError instead of jumping
                // somewhere unknown.
                switch (entry & ~1u) {
                    case 134846736u: goto L_08099910;
                    case 134846790u: goto L_08099946;
                    case 134846838u: goto L_08099976;
                    case 134846874u: goto L_0809999a;
                    case 134846914u: goto L_080999c2;
                    case 134846922u: goto L_080999ca;
                    default: throw Recomp.SwitchError("sub_80998E0", 134846706u, entry);
                }
            }
        // First handler: decrements the countdown at offset 4, then raises the output at offset 12
        // to at least 256 minus count*256/total, where total is the signed halfword at offset 6.
        L_08099910:
            Cycles += 1 + ROMFetch(2, 1, 2, 0, 1);
            ctx.R0 = Halfword(ctx.R4 + 4, 2158002336u);
            ctx.R0 -= 1u;
            Memory.Write16(ctx.R4 + 4, (ushort)ctx.R0);
            // Moving the new count into the top 16 bits makes N and Z describe the 16-bit value,
            // so a count that reached 0 or wrapped to 0x8000 or above is treated as finished.
            ctx.R0 <<= 16;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.V = false;
            if (ctx.Z || ctx.N != ctx.V) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_08099940;
            }
            Cycles += 2 + ROMFetch(2, 0, 3, 0, 2);
            ctx.R1 = 4u;
            // The count is reloaded sign-extended and scaled by 256 with the shift. __divsi3
            // divides R0 by R1 (the signed halfword at offset 6) and returns the quotient in R0.
            ctx.R0 = SignedHalfword(ctx.R4 + ctx.R1, 570827270u);
            ctx.C = (ctx.R0 & 0x1000000u) != 0;
            ctx.R0 <<= 8;
            ctx.R2 = 6u;
            ctx.N = false;
            ctx.Z = false;
            ctx.R1 = SignedHalfword(ctx.R4 + ctx.R2, 4190894539u);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the guest return address with the Thumb bit set, as a BL would leave it.
            ctx.R14 = 134846763u;
            Funcs.__divsi3(ctx);
            // If the callee began an unwind that cannot resume at this call site, the method
            // returns at once so the unwind reaches its own caller.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134846762u)) { return; }
            Cycles += 1 + ROMFetch(7, 0, 1, 0, 1);
            // 128 shifted left once gives 256, so R1 becomes 256 minus the quotient, cut to 16
            // bits. Example: count 3 and total 4 give 768/4 = 192, so R1 = 64.
            ctx.R2 = 128u;
            ctx.R2 <<= 1;
            ctx.R1 = ctx.R2;
            ctx.R1 -= ctx.R0;
            ctx.R1 <<= 16;
            ctx.R1 >>= 16;
            ctx.R0 = Halfword(ctx.R4 + 12, 3527725636u);
            // This is an unsigned compare: the stored output is replaced only when it is below R1,
            // so this handler never lowers offset 12.
            ctx.C = ctx.R0 >= ctx.R1;
            ctx.V = (((ctx.R0 ^ ctx.R1) & (ctx.R0 ^ (ctx.R0 - ctx.R1))) >> 31) != 0;
            if (ctx.C) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_080999c6;
            }
            Cycles += ROMFetch(0, 1, 1, 0, 0);
            Memory.Write16(ctx.R4 + 12, (ushort)ctx.R1);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_080999c6;
        // Countdown finished: the output becomes 256, and the shared tail then clears the mode
        // word.
        L_08099940:
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 128u;
            ctx.C = (ctx.R0 & 0x80000000u) != 0;
            ctx.R0 <<= 1;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_080999c0;
        // Second handler: mirrors the first but lowers the output toward count*256/total,
        // overwriting offset 12 only when it is strictly greater; count 1 and total 4 give 64. R1
        // is zeroed first so the finished path can store 0.
        L_08099946:
            Cycles += 1 + ROMFetch(3, 1, 2, 0, 1);
            ctx.R0 = Halfword(ctx.R4 + 4, 553656576u);
            ctx.R0 -= 1u;
            ctx.R1 = 0u;
            Memory.Write16(ctx.R4 + 4, (ushort)ctx.R0);
            ctx.R0 <<= 16;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z || ctx.N != ctx.V) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_08099970;
            }
            Cycles += 2 + ROMFetch(2, 0, 3, 0, 2);
            ctx.R1 = 4u;
            ctx.R0 = SignedHalfword(ctx.R4 + ctx.R1, 570827270u);
            ctx.C = (ctx.R0 & 0x1000000u) != 0;
            ctx.R0 <<= 8;
            ctx.R2 = 6u;
            ctx.N = false;
            ctx.Z = false;
            ctx.R1 = SignedHalfword(ctx.R4 + ctx.R2, 4189059503u);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134846819u;
            Funcs.__divsi3(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134846818u)) { return; }
            Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 <<= 16;
            ctx.R1 = ctx.R0 >> 16;
            ctx.R0 = Halfword(ctx.R4 + 12, 3643595052u);
            ctx.Z = ctx.R0 == ctx.R1;
            ctx.C = ctx.R0 >= ctx.R1;
            ctx.V = (((ctx.R0 ^ ctx.R1) & (ctx.R0 ^ (ctx.R0 - ctx.R1))) >> 31) != 0;
            // Branches when R0 <= R1 unsigned (carry clear or equal), which keeps an output that
            // is already at or below the target.
            if (!ctx.C || ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_080999c6;
            }
            Cycles += ROMFetch(0, 1, 1, 0, 0);
            Memory.Write16(ctx.R4 + 12, (ushort)ctx.R1);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_080999c6;
        // Finished: both the output and the 32-bit mode word are set to zero, using the R1 cleared
        // before the decrement.
        L_08099970:
            Cycles += ROMFetch(0, 1, 1, 1, 0);
            Memory.Write16(ctx.R4 + 12, (ushort)ctx.R1);
            Memory.Write32(ctx.R4, ctx.R1);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_080999c6;
        // Third handler: while counting, output = halfword 8 minus count * halfword 10 / total.
        // When finished, the shared tail copies halfword 8 into the output and clears the mode.
        L_08099976:
            Cycles += 1 + ROMFetch(2, 1, 2, 0, 1);
            ctx.R0 = Halfword(ctx.R4 + 4, 2158002336u);
            ctx.R0 -= 1u;
            Memory.Write16(ctx.R4 + 4, (ushort)ctx.R0);
            ctx.R0 <<= 16;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z || ctx.N != ctx.V) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_080999be;
            }
            Cycles += 3 + ROMFetch(1, 0, 3, 2, 2);
            ctx.R0 = 4u;
            ctx.R1 = SignedHalfword(ctx.R4 + ctx.R0, 1128809288u);
            ctx.R0 = Halfword(ctx.R4 + 10, 570827270u);
            // Multiply charges cycles from the multiplier operand. The count is sign-extended, the
            // halfword at offset 10 is zero-extended, and uint arithmetic keeps only the low 32
            // bits of the product.
            Cycles += Multiply(ctx.R0);
            ctx.R0 = ctx.R1 * ctx.R0;
            ctx.R2 = 6u;
            ctx.N = false;
            ctx.Z = false;
            ctx.R1 = SignedHalfword(ctx.R4 + ctx.R2, 4187486615u);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134846867u;
            Funcs.__divsi3(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134846866u)) { return; }
            Cycles += 1 + ROMFetch(0, 1, 2, 0, 1);
            ctx.R1 = Halfword(ctx.R4 + 8, 2174845345u);
            ctx.C = ctx.R1 >= ctx.R0;
            ctx.V = ((((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ (ctx.R1 - ctx.R0))) >> 31) != 0);
            // Example: halfword 8 = 200, halfword 10 = 100, count 2 and total 4 give 2*100/4 = 50
            // and an output of 150. Only the low 16 bits are stored, so a negative difference
            // wraps.
            ctx.R1 -= ctx.R0;
            Memory.Write16(ctx.R4 + 12, (ushort)ctx.R1);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_080999c6;
        // Fourth handler: the same as the third, but it adds the quotient, so the same numbers
        // give 250.
        L_0809999a:
            Cycles += 1 + ROMFetch(2, 1, 2, 0, 1);
            ctx.R0 = Halfword(ctx.R4 + 4, 2158002336u);
            ctx.R0 -= 1u;
            Memory.Write16(ctx.R4 + 4, (ushort)ctx.R0);
            ctx.R0 <<= 16;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z || ctx.N != ctx.V) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_080999be;
            }
            Cycles += 3 + ROMFetch(1, 0, 3, 2, 2);
            ctx.R0 = 4u;
            ctx.R1 = SignedHalfword(ctx.R4 + ctx.R0, 1128809288u);
            ctx.R0 = Halfword(ctx.R4 + 10, 570827270u);
            Cycles += Multiply(ctx.R0);
            ctx.R0 = ctx.R1 * ctx.R0;
            ctx.R2 = 6u;
            ctx.N = false;
            ctx.Z = false;
            ctx.R1 = SignedHalfword(ctx.R4 + ctx.R2, 4186306949u);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134846903u;
            Funcs.__divsi3(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134846902u)) { return; }
            Cycles += 1 + ROMFetch(0, 1, 2, 0, 1);
            ctx.R1 = Halfword(ctx.R4 + 8, 2174845345u);
            {
                var sum = ctx.R1 + ctx.R0;
                ctx.C = sum < ctx.R1;
                ctx.V = (((ctx.R1 ^ sum) & (ctx.R0 ^ sum)) >> 31) != 0;
                ctx.R1 = sum;
            }
            Memory.Write16(ctx.R4 + 12, (ushort)ctx.R1);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_080999c6;
        // Shared finish for the third and fourth handlers: the base halfword at offset 8 becomes
        // the final output.
        L_080999be:
            Cycles += 1 + ROMFetch(0, 0, 0, 0, 1);
            ctx.R0 = Halfword(ctx.R4 + 8, 536879104u);
        // Joined from the first handler's finish with R0 = 256.
        L_080999c0:
            Cycles += ROMFetch(0, 1, 0, 0, 0);
            Memory.Write16(ctx.R4 + 12, (ushort)ctx.R0);
        // A direct jump-table target that only clears the mode word; it is also the last step of
        // every finish path.
        L_080999c2:
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R0 = 0u;
            Memory.Write32(ctx.R4, ctx.R0);
        // Result 1 means a handler ran this call.
        L_080999c6:
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 1u;
            ctx.N = false;
            ctx.Z = false;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_080999cc;
        // Result 0, reached only from the range check when the mode is above 5.
        L_080999ca:
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 0u;
            ctx.N = false;
            ctx.Z = true;
        // Epilogue: pops the saved R4, then pops the return address into R1.
        L_080999cc:
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            var sp = ctx.R13;
            ctx.R4 = Memory.Read32(sp, 1191724808u);
            ctx.R13 = sp + 4;
            sp = ctx.R13;
            ctx.R1 = Memory.Read32(sp, 0u);
            ctx.R13 = sp + 4;
            {
                var target = ctx.R1;
                Cycles += JumpCycles(target, (target & 1) != 0);
                // A target equal to nextCall just returns, since the C# caller continues from
                // there. A target inside the checked address range throws JumpError, and any other
                // target goes through IndirectJump.
                if ((target & ~1u) != nextCall) {
                    if (((target & ~1u) - 134846690u) < 240u) throw Recomp.JumpError("sub_80998E0", 134846928u, target);
                    Recomp.IndirectJump(ctx, target);
                }
                return;
            }
        }

        /// <summary>
        /// Writes 1 as a byte to a fixed address and the low 16 bits of R0 as a halfword two bytes
        /// above it, then returns. No stack frame is built and R0 is left unchanged.
        /// </summary>
        public static void sub_80999D4(LibRecomp.RecompContext ctx) {
            uint nextCall = ctx.R14 & ~1u;
            Cycles += 2 + ROMFetch(2, 3, 2, 2, 1);
            if (Cycles >= NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            ctx.R2 = 33790352u;
            ctx.R1 = 1u;
            ctx.N = false;
            ctx.Z = false;
            Memory.Write8(ctx.R2, (byte)ctx.R1);
            ctx.R1 = 33790354u;
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            {
                var target = ctx.R14;
                Cycles += JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != nextCall) {
                    if (((target & ~1u) - 134846934u) < 18u) throw Recomp.JumpError("sub_80999D4", 134846942u, target);
                    Recomp.IndirectJump(ctx, target);
                }
                return;
            }
        }

        /// <summary>
        /// Saves LR, moves the incoming R0 into R1 and calls sub_809985C with a fixed address as
        /// its first argument.
        /// </summary>
        public static void sub_80999E8(LibRecomp.RecompContext ctx) {
            uint nextCall = ctx.R14 & ~1u;
            Cycles += 1 + ROMFetch(1, 2, 3, 0, 1);
            if (Cycles >= NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            var oldSp = ctx.R13;
            Memory.Write32(ctx.R13 - 4, ctx.R14);
            ctx.R13 -= 4;
            // Adding 0 is a flag-setting move: N and Z follow the copied value, and C and V are
            // cleared.
            ctx.R1 = ctx.R0 + 0u;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0u;
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = 33790296u;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134846963u;
            Funcs.sub_809985C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134846962u)) { return; }
            Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            // The return address is popped into R0, so no result from sub_809985C survives in R0.
            var sp = ctx.R13;
            ctx.R0 = Memory.Read32(sp, 0u);
            ctx.R13 = sp + 4;
            {
                var target = ctx.R0;
                Cycles += JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != nextCall) {
                    if (((target & ~1u) - 134846954u) < 18u) throw Recomp.JumpError("sub_80999E8", 134846964u, target);
                    Recomp.IndirectJump(ctx, target);
                }
                return;
            }
        }

        /// <summary>
        /// The same wrapper as sub_80999E8 with the same fixed address, but it forwards to
        /// sub_8099880.
        /// </summary>
        public static void sub_80999FC(LibRecomp.RecompContext ctx) {
            uint nextCall = ctx.R14 & ~1u;
            Cycles += 1 + ROMFetch(1, 2, 3, 0, 1);
            if (Cycles >= NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            var oldSp = ctx.R13;
            Memory.Write32(ctx.R13 - 4, ctx.R14);
            ctx.R13 -= 4;
            ctx.R1 = ctx.R0 + 0u;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0u;
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = 33790296u;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134846983u;
            // The callee's R1 is the caller's original R0; the fixed address travels in R0.
            Funcs.sub_8099880(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134846982u)) { return; }
            Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            var sp = ctx.R13;
            ctx.R0 = Memory.Read32(sp, 0u);
            ctx.R13 = sp + 4;
            {
                var target = ctx.R0;
                Cycles += JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != nextCall) {
                    if (((target & ~1u) - 134846974u) < 18u) throw Recomp.JumpError("sub_80999FC", 134846984u, target);
                    Recomp.IndirectJump(ctx, target);
                }
                return;
            }
        }

        /// <summary>
        /// Calls sub_80998A0 with R0 = fixed address, R1 = the incoming R0, R2 = the low 16 bits of
        /// the incoming R1 and R3 = the low 16 bits of the incoming R2. R4 and R5 are saved because
        /// they carry values through the setup.
        /// </summary>
        public static void sub_8099A10(LibRecomp.RecompContext ctx) {
            uint nextCall = ctx.R14 & ~1u;
            Cycles += 1 + ROMFetch(10, 2, 2, 0, 1);
            if (Cycles >= NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            var oldSp = ctx.R13;
            ctx.R13 -= 12;
            Memory.Write32(ctx.R13, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            Memory.Write32(ctx.R13 + 8, ctx.R14);
            Cycles -= SequentialSaving(ctx.R13, 3);
            ctx.R13 = oldSp - 12;
            ctx.R5 = ctx.R0;
            ctx.R4 = ctx.R1;
            ctx.R3 = ctx.R2;
            // Shifting left and then right by 16 zero-extends to a halfword; for example, 0x12345
            // becomes 0x2345.
            ctx.R4 <<= 16;
            ctx.R4 >>= 16;
            ctx.R3 <<= 16;
            ctx.R3 >>= 16;
            ctx.R0 = 33790296u;
            ctx.R1 = ctx.R5;
            ctx.R2 = ctx.R4 + 0u;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0u;
            ctx.C = false;
            ctx.V = false;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134847019u;
            Funcs.sub_80998A0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134847018u)) { return; }
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            var sp = ctx.R13;
            // R4 and R5 are restored before the return address is popped into R0.
            ctx.R4 = Memory.Read32(sp, 1191200512u);
            ctx.R5 = Memory.Read32(sp + 4, 1191200512u);
            Cycles -= SequentialSaving(sp, 2);
            ctx.R13 = sp + 8;
            sp = ctx.R13;
            ctx.R0 = Memory.Read32(sp, 2572720472u);
            ctx.R13 = sp + 4;
            {
                var target = ctx.R0;
                Cycles += JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != nextCall) {
                    if (((target & ~1u) - 134846994u) < 34u) throw Recomp.JumpError("sub_8099A10", 134847022u, target);
                    Recomp.IndirectJump(ctx, target);
                }
                return;
            }
        }

        /// <summary>
        /// A wrapper like sub_80999E8, but its fixed first argument is the address 16 bytes above
        /// the one used there.
        /// </summary>
        public static void sub_8099A34(LibRecomp.RecompContext ctx) {
            uint nextCall = ctx.R14 & ~1u;
            Cycles += 1 + ROMFetch(1, 2, 3, 0, 1);
            if (Cycles >= NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            var oldSp = ctx.R13;
            Memory.Write32(ctx.R13 - 4, ctx.R14);
            ctx.R13 -= 4;
            ctx.R1 = ctx.R0 + 0u;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0u;
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = 33790312u;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134847039u;
            // The incoming R0 reaches sub_809985C in R1, exactly as in sub_80999E8.
            Funcs.sub_809985C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134847038u)) { return; }
            Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            var sp = ctx.R13;
            ctx.R0 = Memory.Read32(sp, 0u);
            ctx.R13 = sp + 4;
            {
                var target = ctx.R0;
                Cycles += JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != nextCall) {
                    if (((target & ~1u) - 134847030u) < 18u) throw Recomp.JumpError("sub_8099A34", 134847040u, target);
                    Recomp.IndirectJump(ctx, target);
                }
                return;
            }
        }

        /// <summary>
        /// Passes the same higher fixed address as sub_8099A34, but forwards to sub_8099880.
        /// </summary>
        public static void sub_8099A48(LibRecomp.RecompContext ctx) {
            uint nextCall = ctx.R14 & ~1u;
            Cycles += 1 + ROMFetch(1, 2, 3, 0, 1);
            if (Cycles >= NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            var oldSp = ctx.R13;
            Memory.Write32(ctx.R13 - 4, ctx.R14);
            ctx.R13 -= 4;
            ctx.R1 = ctx.R0 + 0u;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0u;
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = 33790312u;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134847059u;
            Funcs.sub_8099880(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134847058u)) { return; }
            Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            var sp = ctx.R13;
            // As in the other wrappers, the popped return address overwrites R0 before the jump
            // check.
            ctx.R0 = Memory.Read32(sp, 0u);
            ctx.R13 = sp + 4;
            {
                var target = ctx.R0;
                Cycles += JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != nextCall) {
                    if (((target & ~1u) - 134847050u) < 18u) throw Recomp.JumpError("sub_8099A48", 134847060u, target);
                    Recomp.IndirectJump(ctx, target);
                }
                return;
            }
        }
    }
}
