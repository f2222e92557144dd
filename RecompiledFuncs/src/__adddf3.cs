/*
 * Two recompiled Thumb routines that combine two 64-bit values passed in R0–R3, each returning
 * through whatever address it pops from the stack. Each routine pushes R4 and R14, then reserves
 * 76 bytes of stack. It stores the four argument registers at offset 60, unpacks them into records
 * at offsets 0 and 20, calls _fpadd_parts_080B1AF8 with a third record at offset 40, and hands its
 * R0 to __pack_d. Both routines charge emulated cycles to the shared Cycles counter, and pending
 * scheduler events are run once on entry.
 */
using LibRecomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void __adddf3(RecompContext ctx)
            {
                // Captures the caller's return address with the Thumb low bit cleared, so the
                // popped return value can be compared against it at the end.
                var __return_address = ctx.R14 & ~1U;
                Cycles += CPUTiming.ROMFetch(3, 2, 2, 3);
                // Scheduled events run here only when the cycle budget has reached NextEvent.
                if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
                var __original_r13 = ctx.R13;
                ctx.R13 = __original_r13 - 8;
                // Pushes R4 and R14; SequentialSaving then refunds cycles because the two stores
                // are sequential.
                Write32(ctx.R13, ctx.R4);
                Write32(ctx.R13 + 4, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
                ctx.R13 = __original_r13 - 8;
                // The 76-byte frame holds three 20-byte records at offsets 0, 20 and 40. The two
                // 8-byte arguments are spilled at offsets 60 and 68.
                ctx.R13 = ctx.R13 - 76;
                Write32(ctx.R13 + 60, ctx.R0);
                Write32(ctx.R13 + 60 + 4, ctx.R1);
                Write32(ctx.R13 + 60 + 8, ctx.R2);
                Write32(ctx.R13 + 60 + 12, ctx.R3);
                ctx.R0 = ctx.R13 + 60;
                ctx.R1 = ctx.R13;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
                // bl .L__unpack_d
                ctx.R14 = 0x80b1d79;
                __unpack_d(ctx);
                // If an unwind is in progress and execution cannot resume at this call's return
                // point (the R14 value without its low bit), the routine abandons its remaining
                // work.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80b1d78)) { return; }
                Cycles += CPUTiming.ROMFetch(5, 0, 0, 0);
                ctx.R0 = ctx.R13 + 68;
                // R4 keeps the address of the second record across the next call, so later steps
                // can find it again.
                ctx.R4 = ctx.R13 + 20;
                var __local_r0 = (ctx.R4);
                var __local_r2 = (0U);
                var __local_r3 = __local_r0 + __local_r2;
                // These flags come from a flag-setting move, computed as R4 + 0, so C and V always
                // end up false. For example, R4 = 0x03007F00 gives N false and Z false.
                ctx.N = (int)(__local_r3) < 0; ctx.Z = (__local_r3) == 0; ctx.C = __local_r3 < __local_r0; ctx.V = (int)((__local_r0 ^ __local_r3) & (__local_r2 ^ __local_r3)) < 0;
                ctx.R1 = __local_r3;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
                // bl .L__unpack_d
                ctx.R14 = 0x80b1d83;
                __unpack_d(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80b1d82)) { return; }
                Cycles += CPUTiming.ROMFetch(5, 0, 0, 0);
                ctx.R2 = ctx.R13 + 40;
                ctx.R0 = ctx.R13;
                __local_r0 = (ctx.R4);
                __local_r2 = (0U);
                __local_r3 = __local_r0 + __local_r2;
                ctx.N = (int)(__local_r3) < 0; ctx.Z = (__local_r3) == 0; ctx.C = __local_r3 < __local_r0; ctx.V = (int)((__local_r0 ^ __local_r3) & (__local_r2 ^ __local_r3)) < 0;
                ctx.R1 = __local_r3;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
                // bl .L_fpadd_parts
                ctx.R14 = 0x80b1d8d;
                // On entry R0, R1 and R2 point at the records at offsets 0, 20 and 40. Its R0
                // result is passed unchanged to __pack_d.
                _fpadd_parts_080B1AF8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80b1d8c)) { return; }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
                // bl .L__pack_d
                ctx.R14 = 0x80b1d91;
                __pack_d(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80b1d90)) { return; }
                // The extra single cycle belongs to the multi-register load that follows.
                Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0, 0);
                ctx.R13 = ctx.R13 + 76;
                uint _r13 = ctx.R13;
                // Pops the saved R4 and the return target, then releases the full 84 bytes of
                // stack.
                ctx.R4 = Read32(_r13);
                var __return_target = Read32(_r13 + 4);
                Cycles -= CPUTiming.SequentialSaving(_r13, 2);
                ctx.R13 = _r13 + 8;
                Cycles += CPUTiming.JumpCycles(__return_target, true);
                // A normal return lands on the captured address and needs nothing more. If the
                // target lies in the 46-byte window starting at 0x80b1d66, a JumpError is thrown;
                // any other target goes through IndirectJump.
                if ((__return_target & ~1U) != __return_address)
                {
                    if ((__return_target & ~1U) - 0x80b1d66 < 46) { throw Recomp.JumpError(nameof(__adddf3), 0x80b1d92, __return_target);} else { Recomp.IndirectJump(ctx, __return_target); }
                }
            }

            /// <summary>
            /// Follows the same sequence as __adddf3. The only difference is that, before
            /// combining, it flips bit 0 of the word at offset 4 in the second unpacked record.
            /// </summary>
            public static void __subdf3(RecompContext ctx)
            {
                var __return_address = ctx.R14 & ~1U;
                Cycles += CPUTiming.ROMFetch(3, 2, 2, 3);
                if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
                var __original_r13 = ctx.R13;
                ctx.R13 = __original_r13 - 8;
                Write32(ctx.R13, ctx.R4);
                Write32(ctx.R13 + 4, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
                ctx.R13 = __original_r13 - 8;
                ctx.R13 = ctx.R13 - 76;
                Write32(ctx.R13 + 60, ctx.R0);
                Write32(ctx.R13 + 60 + 4, ctx.R1);
                Write32(ctx.R13 + 60 + 8, ctx.R2);
                Write32(ctx.R13 + 60 + 12, ctx.R3);
                ctx.R0 = ctx.R13 + 60;
                ctx.R1 = ctx.R13;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
                // bl .L__unpack_d
                ctx.R14 = 0x80b1da9;
                __unpack_d(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80b1da8)) { return; }
                Cycles += CPUTiming.ROMFetch(5, 0, 0, 0);
                ctx.R0 = ctx.R13 + 68;
                ctx.R4 = ctx.R13 + 20;
                var __local_r0 = (ctx.R4);
                var __local_r2 = (0U);
                var __local_r3 = __local_r0 + __local_r2;
                ctx.N = (int)(__local_r3) < 0; ctx.Z = (__local_r3) == 0; ctx.C = __local_r3 < __local_r0; ctx.V = (int)((__local_r0 ^ __local_r3) & (__local_r2 ^ __local_r3)) < 0;
                ctx.R1 = __local_r3;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
                // bl .L__unpack_d
                ctx.R14 = 0x80b1db3;
                __unpack_d(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80b1db2)) { return; }
                Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
                // Reads the word at offset 4 of the second record through R4, XORs it with 1 and
                // writes it back. A value of 0 becomes 1 and 1 becomes 0.
                ctx.R0 = Loads.Word(ctx.R4 + 4);
                ctx.R1 = 1;
                ctx.R0 = ctx.R0 ^ ctx.R1;
                Write32(ctx.R4 + 4, ctx.R0);
                ctx.R2 = ctx.R13 + 40;
                ctx.R0 = ctx.R13;
                __local_r0 = (ctx.R4);
                __local_r2 = (0U);
                __local_r3 = __local_r0 + __local_r2;
                ctx.N = (int)(__local_r3) < 0; ctx.Z = (__local_r3) == 0; ctx.C = __local_r3 < __local_r0; ctx.V = (int)((__local_r0 ^ __local_r3) & (__local_r2 ^ __local_r3)) < 0;
                ctx.R1 = __local_r3;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
                // bl .L_fpadd_parts
                ctx.R14 = 0x80b1dc5;
                _fpadd_parts_080B1AF8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80b1dc4)) { return; }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
                // bl .L__pack_d
                ctx.R14 = 0x80b1dc9;
                __pack_d(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80b1dc8)) { return; }
                Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0, 0);
                ctx.R13 = ctx.R13 + 76;
                uint _r13 = ctx.R13;
                ctx.R4 = Read32(_r13);
                var __return_target = Read32(_r13 + 4);
                Cycles -= CPUTiming.SequentialSaving(_r13, 2);
                ctx.R13 = _r13 + 8;
                Cycles += CPUTiming.JumpCycles(__return_target, true);
                if ((__return_target & ~1U) != __return_address)
                {
                    // Uses the same return check as __adddf3, but over the 54-byte window that
                    // starts at 0x80b1d96.
                    if ((__return_target & ~1U) - 0x80b1d96 < 54) { throw Recomp.JumpError(nameof(__subdf3), 0x80b1dca, __return_target);} else { Recomp.IndirectJump(ctx, __return_target); }
                }
            }
        }
    }
}
