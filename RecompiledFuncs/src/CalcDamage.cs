/*
 * Runs a long damage-style calculation on an emulated CPU context: each step updates ctx registers
 * and condition flags, reads and writes emulated memory, and charges Scheduler.Cycles. On entry it
 * saves R4–R7, the return address and R8–R10 on the emulated stack and reserves a 140-byte frame;
 * the frame slots carry inputs and partial results from one helper call to the next. R9, R10 and
 * the slots at sp+112, sp+116, sp+120, sp+124 and sp+128 are set once near the top and only read
 * afterwards. Results go to fields of the structure whose address is stored at 0x0203B418 and to a
 * record whose address is the caller's second stack argument. Both early exits and the main path
 * end at L6, which restores the saved registers and then either returns to the C# caller or jumps
 * to a different return address.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        // CalcDamage
        public static void CalcDamage(RecompContext ctx)
        {
            // The incoming return address with its Thumb bit cleared. The epilogue compares the
            // popped return address with it to choose between a plain C# return and an
            // IndirectJump, so it must be captured before R14 is overwritten by the first call.
            uint r14 = ctx.R14 & 0xFFFFFFFE;
            // Charges the entry cycles first. If the running total has reached
            // Scheduler.NextEvent, pending events are handled before any guest register or memory
            // is touched.
            Scheduler.Cycles += 5 + ROMFetch(10, 5, 7, 4, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }
            uint r13 = ctx.R13;
            // Pushes R4–R7 and R14 as five consecutive words just below the old stack pointer,
            // lowest register at the lowest address. The epilogue pops them with the same layout,
            // so the order of these stores must match it.
            uint r12 = r13 - 20;
            Memory.Write32(r12, ctx.R4);
            Memory.Write32(r12 + 4, ctx.R5);
            Memory.Write32(r12 + 8, ctx.R6);
            Memory.Write32(r12 + 12, ctx.R7);
            Memory.Write32(r12 + 16, ctx.R14);
            // Credits back the cycles saved because the five stores form one sequential burst, as
            // SequentialSaving computes from the start address and count.
            Scheduler.Cycles -= SequentialSaving(r12, 5);
            ctx.R13 = r13 - 20;
            // R8–R10 are copied into R5–R7 and pushed as a second group of three words, because
            // the body uses R8, R9 and R10 as working registers. The epilogue pops this group into
            // R3–R5 and moves it back into R8–R10.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint r131 = ctx.R13;
            uint r121 = r131 - 12;
            Memory.Write32(r121, ctx.R5);
            Memory.Write32(r121 + 4, ctx.R6);
            Memory.Write32(r121 + 8, ctx.R7);
            Scheduler.Cycles -= SequentialSaving(r121, 3);
            ctx.R13 = r131 - 12;
            // Reserves the 140-byte local frame. With the 32 bytes pushed above, the caller's
            // stack arguments now begin at sp+172: the first is at sp+172, then sp+176, sp+180,
            // sp+184 and sp+188. All sp+N offsets in later comments are relative to this new R13.
            ctx.R13 = ctx.R13 - 140;
            // The first register argument is kept at sp+112 and reloaded from there before each
            // call that takes it as its first parameter.
            Memory.Write32(ctx.R13 + 112, ctx.R0);
            // R9 keeps the second register argument for the whole body and is passed to most
            // ability and item checks. R7 holds the fourth register argument until it is reused as
            // the address of a frame slot.
            ctx.R9 = ctx.R1;
            ctx.R7 = ctx.R3;
            // Reads the caller's fourth and fifth stack arguments; only the low halfword of the
            // first and the low byte of the second are kept below.
            ctx.R0 = Word(ctx.R13 + 184, 101844498u);
            ctx.R1 = Word(ctx.R13 + 188, 236064274u);
            // Shifting left and then right by 24 keeps the low byte of the third register
            // argument, zero-extended; 0x1234 becomes 0x34. That byte is stored at sp+116 and
            // passed to IsTypePhysical and to several helpers later.
            ctx.R2 = ctx.R2 << 24;
            ctx.R2 = ctx.R2 >> 24;
            Memory.Write32(ctx.R13 + 116, ctx.R2);
            // R4 becomes the low halfword of the sp+184 argument, zero-extended. It is compared
            // with 0x163 for the second early exit, after which R4 is reused for other values.
            ctx.R0 = ctx.R0 << 16;
            ctx.R4 = ctx.R0 >> 16;
            // The low byte of the sp+188 argument is kept at sp+120 and later tested only for zero
            // or nonzero, as a switch for several branches.
            ctx.R1 = ctx.R1 << 24;
            ctx.R1 = ctx.R1 >> 24;
            Memory.Write32(ctx.R13 + 120, ctx.R1);
            // R10 is loaded from offset 112 of the structure addressed by the first argument. It
            // stays fixed for the rest of the body, and most per-call field reads below are
            // offsets from it.
            ctx.R0 = Word(ctx.R13 + 112, 1182942850u);
            ctx.R0 = Word(ctx.R0 + 112, 1179207241u);
            ctx.R10 = ctx.R0;
            // The same offset-112 field of the structure addressed by R9 is stored at sp+124. It
            // serves as the second base pointer for the mirror-image reads on the other side of
            // the calculation.
            ctx.R1 = ctx.R9;
            ctx.R1 = Word(ctx.R1 + 112, 470817808u);
            Memory.Write32(ctx.R13 + 124, ctx.R1);
            // Adding zero copies R2 into R0 and sets N, Z, C and V the same way the guest
            // instruction would; C and V always come out clear because nothing can carry or
            // overflow. The many add-zero blocks below keep the flags in step with the guest
            // before the next branch or call.
            uint r = ctx.R2;
            uint rm1 = 0;
            uint r2 = r + rm1;
            ctx.N = (int)r2 < 0;
            ctx.Z = r2 == 0;
            ctx.C = r2 < r;
            ctx.V = (int)((r ^ r2) & (rm1 ^ r2)) < 0;
            ctx.R0 = r2;
            // Each guest call follows this pattern. The code charges the branch fetch, sets R14 to
            // the return address with bit 0 set for Thumb state, and calls the C# counterpart. If
            // the callee left an unwind in progress that cannot resume at this return address, the
            // method returns at once so the unwind reaches an outer frame.
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806EB2C + 1;
            Funcs.IsTypePhysical(ctx);
            if (IsUnwinding && !TryResumeAt(0x0806EB2C))
            {
                return;
            }
            Scheduler.Cycles += ROMFetch(3, 1, 1, 0, 0);
            // sp+128 is a 0/1 index. It starts at 0 and becomes 1 only when the low byte of
            // IsTypePhysical's result is zero. Later it picks one of two paired fields, for
            // example the halfwords at R10+28 and R10+30 or the words at R10+44 and R10+48.
            ctx.R2 = 0;
            Memory.Write32(ctx.R13 + 128, ctx.R2);
            // Shifting left 24 leaves only the low byte for the zero test, so a return value of
            // 0x100 counts as zero and sets the index to 1.
            ctx.R0 = ctx.R0 << 24;
            uint r1 = ctx.R0;
            uint r3 = 0;
            uint res = r1 - r3;
            ctx.N = (int)res < 0;
            ctx.Z = res == 0;
            ctx.C = r1 >= r3;
            ctx.V = (int)((r1 ^ r3) & (r1 ^ res)) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // R3 is set to 1 with its N and Z flags, as the guest instruction does, and stored
                // over the zero written to sp+128 just before.
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                uint r11 = 1;
                ctx.N = (int)r11 < 0;
                ctx.Z = r11 == 0;
                ctx.R3 = r11;
                Memory.Write32(ctx.R13 + 128, ctx.R3);
            }
            // Nothing reads sub_806F500's return value, because the next load overwrites R0.
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806EB3E + 1;
            Funcs.sub_806F500(ctx);
            if (IsUnwinding && !TryResumeAt(0x0806EB3E))
            {
                return;
            }
            Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
            // R6 takes R10 and the byte at R10+7 is tested. A zero byte leads to the
            // FixedPointToInt check; any other value skips straight to the 0x163 test.
            ctx.R6 = ctx.R10;
            ctx.R0 = Memory.Read8(ctx.R6 + 7, 3507867925u);
            uint r1l = ctx.R0;
            uint r0 = 0;
            uint restmp = r1l - r0;
            ctx.Z = restmp == 0;
            ctx.V = (int)((r1l ^ r0) & (r1l ^ restmp)) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + ROMFetch(3, 0, 2, 0, 1);
                // 0x9E << 1 is 0x13C, so this reads the word at R10+0x13C and passes it to
                // FixedPointToInt. The shift also sets N, Z and C as the guest shift does; C takes
                // the old bit 31.
                ctx.R0 = 0x9E;
                uint off = ctx.R0 << 1;
                ctx.N = (int)off < 0;
                ctx.Z = off == 0;
                ctx.C = (ctx.R0 & (1U << 31)) != 0;
                ctx.R0 = off;
                ctx.R0 = ctx.R0 + ctx.R10;
                ctx.R0 = Word(ctx.R0, 4236246143u);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0806EB52 + 1;
                Funcs.FixedPointToInt(ctx);
                if (IsUnwinding && !TryResumeAt(0x0806EB52))
                {
                    return;
                }
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                // The FixedPointToInt result moves to R1 and is tested. Only a zero result causes
                // the first early exit; any other value carries on to the 0x163 test.
                ctx.R1 = ctx.R0;
                uint r09 = ctx.R1;
                uint r08 = 0;
                uint restmp1 = r09 - r08;
                ctx.Z = restmp1 == 0;
                ctx.C = r09 >= r08;
                ctx.V = (int)((r09 ^ r08) & (r09 ^ restmp1)) < 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // First early exit. The result record is filled with the words 1, 0 and 2, the
                    // sp+116 byte at offset 12 and zero bytes at offsets 13–15, and control jumps
                    // to the epilogue. R1 equals the zero result here, which is why it supplies
                    // the zero word and bytes.
                    Scheduler.Cycles += 2 + ROMFetch(1, 1, 3, 6, 2);
                    ctx.R0 = 0x1;
                    // The word at sp+176 is the caller's second stack argument: the address of the
                    // result record that every path writes before reaching L6.
                    ctx.R2 = Word(ctx.R13 + 176, 1615945809u);
                    Memory.Write32(ctx.R2, ctx.R0);
                    Memory.Write32(ctx.R2 + 4, ctx.R1);
                    uint r07 = 0x2;
                    ctx.N = (int)r07 < 0;
                    ctx.Z = r07 == 0;
                    ctx.R0 = r07;
                    Memory.Write32(ctx.R2 + 8, ctx.R0);
                    ctx.R3 = ctx.R13 + 116;
                    ctx.R3 = Memory.Read8(ctx.R3, 1934717777u);
                    Memory.Write8(ctx.R2 + 12, (byte)ctx.R3);
                    Memory.Write8(ctx.R2 + 13, (byte)ctx.R1);
                    Memory.Write8(ctx.R2 + 14, (byte)ctx.R1);
                    Memory.Write8(ctx.R2 + 15, (byte)ctx.R1);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L6;
                }
            }
            Scheduler.Cycles += 1 + ROMFetch(2, 1, 1, 0, 1);
            // Second early exit. The halfword argument in R4 is compared with 0x163, and only on
            // equality is AbilityIsActive queried for R9 with 0x35.
            ctx.R0 = 0x163;
            uint r01 = ctx.R4;
            uint r06 = ctx.R0;
            uint restmp2 = r01 - r06;
            ctx.Z = restmp2 == 0;
            ctx.C = r01 >= r06;
            ctx.V = (int)((r01 ^ r06) & (r01 ^ restmp2)) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R9;
                uint r05 = 0x35;
                ctx.N = (int)r05 < 0;
                ctx.Z = r05 == 0;
                ctx.R1 = r05;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0806EB80 + 1;
                Funcs.AbilityIsActive(ctx);
                if (IsUnwinding && !TryResumeAt(0x0806EB80))
                {
                    return;
                }
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint r02 = ctx.R0;
                uint r04 = 0;
                uint restmp3 = r02 - r04;
                ctx.Z = restmp3 == 0;
                ctx.C = r02 >= r04;
                ctx.V = (int)((r02 ^ r04) & (r02 ^ restmp3)) < 0;
                // A nonzero low byte from AbilityIsActive fills the result record with the same 1,
                // 0, 2, sp+116 byte, 0, 0, 0 pattern as the first exit and jumps to the epilogue.
                // R1 is set to 0 explicitly here because nothing in this branch leaves it zero.
                if (ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + ROMFetch(1, 2, 4, 5, 2);
                    ctx.R0 = 0x1;
                    ctx.R6 = Word(ctx.R13 + 176, 553656576u);
                    Memory.Write32(ctx.R6, ctx.R0);
                    ctx.R1 = 0x0;
                    Memory.Write32(ctx.R6 + 4, ctx.R1);
                    uint r03 = 0x2;
                    ctx.N = (int)r03 < 0;
                    ctx.Z = r03 == 0;
                    ctx.R0 = r03;
                    Memory.Write32(ctx.R6 + 8, ctx.R0);
                    ctx.R0 = ctx.R13 + 116;
                    ctx.R0 = Memory.Read8(ctx.R0, 1936814961u);
                    Memory.Write8(ctx.R6 + 12, (byte)ctx.R0);
                    Memory.Write8(ctx.R6 + 13, (byte)ctx.R1);
                    Memory.Write8(ctx.R6 + 14, (byte)ctx.R1);
                    Memory.Write8(ctx.R6 + 15, (byte)ctx.R1);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L6;
                }
            }
            // Main path. The sp+116 byte goes to offset 12 of the result record and to offset
            // 0x134 (0x9A << 1) of the structure addressed by the word at 0x0203B418. The 0/1
            // index from sp+128 goes to offset 0x138 (0x9C << 1) of that structure.
            Scheduler.Cycles += 9 + ROMFetch(12, 1, 5, 7, 5);
            ctx.R1 = ctx.R13 + 116;
            ctx.R2 = Memory.Read8(ctx.R1, 1930064650u);
            ctx.R1 = Word(ctx.R13 + 176, 1232882044u);
            Memory.Write8(ctx.R1 + 12, (byte)ctx.R2);
            ctx.R1 = 0x0203B418;
            ctx.R0 = Word(ctx.R1, 5374034u);
            ctx.R2 = 0x9A;
            ctx.R2 = ctx.R2 << 1;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R3 = ctx.R13 + 116;
            ctx.R3 = Memory.Read8(ctx.R3, 1745512458u);
            Memory.Write8(ctx.R0, (byte)ctx.R3);
            ctx.R2 = Word(ctx.R1, 7733366u);
            ctx.R6 = 0x9C;
            ctx.R6 = ctx.R6 << 1;
            ctx.R0 = ctx.R2 + ctx.R6;
            ctx.R1 = Word(ctx.R13 + 128, 4784201u);
            Memory.Write32(ctx.R0, ctx.R1);
            // Doubling the index picks the signed halfword at R10+28 for index 0 or R10+30 for
            // index 1 as the starting value in R4. R8 keeps the doubled index so the matching
            // halfword can be read from the sp+124 base later.
            ctx.R1 = ctx.R1 << 1;
            ctx.R0 = ctx.R10;
            ctx.R0 = ctx.R0 + 28;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R3 = 0x0;
            ctx.R4 = SignedHalfword(ctx.R0 + ctx.R3, 2652806686u);
            ctx.R8 = ctx.R1;
            // Only when the sp+120 byte is nonzero and the sp+116 byte equals 2 is the signed
            // halfword at R10+0x28 added to R4. The same halfword, read unsigned, is also stored
            // at offset 0x144 (0xA2 << 1) of the 0x0203B418 structure, addressed through the R2
            // loaded above.
            ctx.R6 = Word(ctx.R13 + 120, 3490435083u);
            uint _r06 = ctx.R6;
            ctx.Z = _r06 == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Word(ctx.R13 + 116, 3507015944u);
                uint _r00 = ctx.R0 - 0x2;
                ctx.Z = _r00 == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + ROMFetch(4, 1, 2, 0, 2);
                    ctx.R1 = ctx.R10;
                    ctx.R3 = 0x28;
                    ctx.R0 = SignedHalfword(ctx.R1 + ctx.R3, 2366213385u);
                    ctx.R4 = ctx.R4 + ctx.R0;
                    ctx.R1 = Halfword(ctx.R1 + 40, 7733366u);
                    ctx.R6 = 0xA2;
                    ctx.R6 = ctx.R6 << 1;
                    ctx.R0 = ctx.R2 + ctx.R6;
                    Memory.Write16(ctx.R0, (ushort)ctx.R1);
                }
            }
            // R1 keeps the signed halfword at R10+4 for three equality tests. 0x1A1 adds 2 to R4,
            // 0x1A2 (0xD1 << 1) subtracts 2, and 0x1A3 subtracts 2. All three compare the same
            // value, so at most one adjustment applies.
            Scheduler.Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
            ctx.R0 = ctx.R10;
            ctx.R2 = 0x4;
            ctx.R1 = SignedHalfword(ctx.R0 + ctx.R2, 1115767425u);
            ctx.R0 = 0x1A1;
            uint r00 = ctx.R1 - ctx.R0;
            ctx.Z = r00 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 + 0x2;
            }
            Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0xD1;
            ctx.R0 = ctx.R0 << 1;
            uint r0tmp = ctx.R1 - ctx.R0;
            ctx.Z = r0tmp == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 - 0x2;
            }
            Scheduler.Cycles += 1 + ROMFetch(2, 1, 1, 0, 1);
            ctx.R0 = 0x1A3;
            uint r0asdf = ctx.R1 - ctx.R0;
            ctx.Z = r0asdf == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 - 0x2;
            }
            // Clamps R4 to 0..20 as a signed value. After the compare with 0, N != V is the signed
            // less-than condition and sets 0. The second test sets 20 when the value is signed
            // greater than 20 (Z clear and N == V). For example, -3 becomes 0, 23 becomes 20 and
            // 20 stays. The clamp keeps the table index below in range.
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            uint _r04 = ctx.R4;
            uint _rm1 = 0;
            uint _res04 = _r04 - _rm1;
            ctx.N = (int)_res04 < 0;
            ctx.V = (int)((_r04 ^ _rm1) & (_r04 ^ _res04)) < 0;
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.R4 = 0x0;
            }
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            uint _r04r = ctx.R4;
            uint _r14 = 0x14;
            uint _resr04 = _r04r - _r14;
            ctx.N = (int)_resr04 < 0;
            ctx.Z = _resr04 == 0;
            ctx.V = (int)((_r04r ^ _r14) & (_r04r ^ _resr04)) < 0;
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.R4 = 0x14;
            }
            // The clamped R4 goes to offset 0x13E (0x9F << 1) of the 0x0203B418 structure. R6 now
            // holds 0x0203B418 and is used as that base until it is reassigned inside the index-0
            // check further down.
            Scheduler.Cycles += 8 + ROMFetch(9, 4, 8, 3, 5);
            ctx.R6 = 0x0203B418;
            ctx.R0 = Word(ctx.R6, 5963867u);
            ctx.R3 = 0x9F;
            ctx.R3 = ctx.R3 << 1;
            ctx.R0 = ctx.R0 + ctx.R3;
            Memory.Write8(ctx.R0, (byte)ctx.R4);
            // R5 = R10+20 is a byte array indexed by the 0/1 index. The selected byte plus the
            // fourth register argument in R7 is stored as a halfword at offset 0x140, which is R3
            // (0x13E) plus 2.
            ctx.R1 = Word(ctx.R6, 890516756u);
            ctx.R5 = ctx.R10;
            ctx.R5 = ctx.R5 + 20;
            ctx.R0 = Word(ctx.R13 + 128, 2014345232u);
            ctx.R2 = ctx.R5 + ctx.R0;
            ctx.R0 = Memory.Read8(ctx.R2, 855782146u);
            ctx.R0 = ctx.R0 + ctx.R7;
            ctx.R3 = ctx.R3 + 2;
            ctx.R1 = ctx.R1 + ctx.R3;
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            // Reads the same byte again, adds R7 and shifts left by 8, which scales by 256 for the
            // s24_8_mul step. A byte of 50 with R7 = 3 gives 53 << 8 = 13568.
            ctx.R0 = Memory.Read8(ctx.R2, 33554944u);
            ctx.R0 = ctx.R0 + ctx.R7;
            ctx.R0 = ctx.R0 << 8;
            // R1 is the word at 0x080F504C + 4 * R4. Because R4 was clamped to 0..20, the index
            // covers 21 words, from 0x080F504C through 0x080F509C. The add sets all four flags as
            // the guest add does.
            ctx.R2 = 0x080F504C;
            ctx.R1 = ctx.R4 << 2;
            uint _r1x = ctx.R1;
            uint _r2x = ctx.R2;
            uint _resx = _r1x + _r2x;
            ctx.N = (int)_resx < 0;
            ctx.Z = _resx == 0;
            ctx.C = _resx < _r1x;
            ctx.V = (int)((_r1x ^ _resx) & (_r2x ^ _resx)) < 0;
            ctx.R1 = _resx;
            ctx.R1 = Word(ctx.R1, 4171757735u);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806EC56 + 1;
            Funcs.s24_8_mul(ctx);
            if (IsUnwinding && !TryResumeAt(0x0806EC56))
            {
                return;
            }
            // The first product is multiplied again, by the word at R10+44 + 4 * index: offset 44
            // for index 0 and offset 48 for index 1. R4 now holds 4 * index and keeps it until the
            // matching read from the sp+124 base.
            Scheduler.Cycles += 2 + ROMFetch(6, 0, 2, 0, 2);
            ctx.R2 = ctx.R0;
            ctx.R0 = Word(ctx.R13 + 128, 1179666000u);
            ctx.R4 = ctx.R0 << 2;
            ctx.R0 = ctx.R10;
            ctx.R0 = ctx.R0 + 44;
            ctx.R0 = ctx.R0 + ctx.R4;
            ctx.R1 = Word(ctx.R0, 4154193819u);
            uint _r02 = ctx.R2;
            uint _r00z = 0;
            uint _res = _r02 + _r00z;
            ctx.N = (int)_res < 0;
            ctx.Z = _res == 0;
            ctx.C = _res < _r02;
            ctx.V = (int)((_r02 ^ _res) & (_r00z ^ _res)) < 0;
            ctx.R0 = _res;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806EC6A + 1;
            Funcs.s24_8_mul(ctx);
            if (IsUnwinding && !TryResumeAt(0x0806EC6A))
            {
                return;
            }
            Scheduler.Cycles += ROMFetch(2, 1, 1, 0, 0);
            ctx.R2 = ctx.R0;
            // Saves R10+20 at sp+136, so the index-selected byte can be read again after R5 is
            // reused for the 0x0203B418 base.
            Memory.Write32(ctx.R13 + 136, ctx.R5);
            // Converts the scaled product back to an integer. A negative value gets 0xFF added
            // before the arithmetic shift by 8, so the division rounds toward zero. For -257, a
            // plain shift gives -2 but (-257 + 255) >> 8 = -1; for 640 the result is 2. The
            // integer is stored at sp+8.
            uint _r0 = ctx.R2;
            uint _r1 = 0;
            uint _res2 = _r0 - _r1;
            ctx.N = (int)_res2 < 0;
            ctx.V = (int)((_r0 ^ _r1) & (_r0 ^ _res2)) < 0;
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 + 0xFF;
            }
            Scheduler.Cycles += 3 + ROMFetch(4, 1, 2, 2, 1);
            ctx.R0 = (uint)((int)ctx.R0 >> 8);
            Memory.Write32(ctx.R13 + 8, ctx.R0);
            // For the second side, R3 is the signed halfword at the sp+124 base + 32 plus the
            // doubled index, so offset 32 for index 0 or offset 34 for index 1.
            ctx.R0 = Word(ctx.R13 + 124, 1145062464u);
            ctx.R0 = ctx.R0 + 32;
            ctx.R0 = ctx.R0 + ctx.R8;
            ctx.R1 = 0x0;
            ctx.R3 = SignedHalfword(ctx.R0 + ctx.R1, 704653824u);
            // Only for index 0: when the byte at the sp+124 base + 0xC0 equals 6, R3 is raised by
            // 1 and offset 0x17A (0xBD << 1) of the 0x0203B418 structure is set to 1. R6 still
            // holds 0x0203B418 at this point, which is why it serves as the base.
            ctx.R2 = Word(ctx.R13 + 128, 3507212555u);
            uint _r08 = ctx.R2;
            ctx.Z = _r08 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + ROMFetch(1, 0, 2, 0, 2);
                ctx.R0 = Word(ctx.R13 + 124, 2013296640u);
                ctx.R0 = ctx.R0 + 192;
                ctx.R0 = Memory.Read8(ctx.R0, 3506884870u);
                uint _r00a = ctx.R0 - 0x6;
                ctx.Z = _r00a == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + ROMFetch(3, 1, 2, 0, 1);
                    ctx.R0 = Word(ctx.R6, 7733366u);
                    ctx.R6 = 0xBD;
                    ctx.R6 = ctx.R6 << 1;
                    ctx.R1 = ctx.R0 + ctx.R6;
                    ctx.R0 = 0x1;
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                    ctx.R3 = ctx.R3 + 1;
                }
            }
            // Same three halfword tests as for R4, read at the sp+124 base + 4, but the first two
            // have opposite signs: 0x1A1 subtracts 2, 0x1A2 adds 2 and 0x1A3 subtracts 2.
            Scheduler.Cycles += 3 + ROMFetch(2, 1, 2, 1, 2);
            ctx.R0 = Word(ctx.R13 + 124, 1585536641u);
            ctx.R2 = 0x4;
            ctx.R1 = SignedHalfword(ctx.R0 + ctx.R2, 1115767425u);
            ctx.R0 = 0x1A1;
            uint _r00b = ctx.R1 - ctx.R0;
            ctx.Z = _r00b == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.R3 = ctx.R3 - 0x2;
            }
            Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0xD1;
            ctx.R0 = ctx.R0 << 1;
            uint _r1b = ctx.R1 - ctx.R0;
            ctx.Z = _r1b == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.R3 = ctx.R3 + 0x2;
            }
            Scheduler.Cycles += 1 + ROMFetch(2, 1, 1, 0, 1);
            ctx.R0 = 0x1A3;
            uint _r9 = ctx.R1 - ctx.R0;
            ctx.Z = _r9 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.R3 = ctx.R3 - 0x2;
            }
            // Clamps R3 to 0..20 with the same two signed tests used for R4, which keeps the
            // second table index in range.
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            uint _r3 = ctx.R3;
            uint _rem22 = 0;
            uint _res3z = _r3 - _rem22;
            ctx.N = (int)_res3z < 0;
            ctx.V = (int)((_r3 ^ _rem22) & (_r3 ^ _res3z)) < 0;
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.R3 = 0x0;
            }
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            uint _r3b = ctx.R3;
            uint _r23 = 0x14;
            uint _res3 = _r3b - _r23;
            ctx.N = (int)_res3 < 0;
            ctx.Z = _res3 == 0;
            ctx.V = (int)((_r3b ^ _r23) & (_r3b ^ _res3)) < 0;
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.R3 = 0x14;
            }
            // R5 now holds 0x0203B418 and stays that structure's base through the held-item
            // blocks. The clamped R3 goes to offset 0x13F, and the byte at the sp+124 base + 22 +
            // index goes as a halfword to offset 0x142, which is R6 (0x13F) plus 3.
            Scheduler.Cycles += 10 + ROMFetch(5, 5, 8, 5, 5);
            ctx.R5 = 0x0203B418;
            ctx.R0 = Word(ctx.R5, 427825536u);
            ctx.R6 = 0x13F;
            ctx.R0 = ctx.R0 + ctx.R6;
            Memory.Write8(ctx.R0, (byte)ctx.R3);
            ctx.R2 = Word(ctx.R5, 806760470u);
            ctx.R0 = Word(ctx.R13 + 124, 2569050400u);
            ctx.R0 = ctx.R0 + 22;
            ctx.R1 = Word(ctx.R13 + 128, 2013362177u);
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = Memory.Read8(ctx.R0, 429005202u);
            ctx.R6 = ctx.R6 + 3;
            ctx.R2 = ctx.R2 + ctx.R6;
            Memory.Write16(ctx.R2, (ushort)ctx.R1);
            // Reads the same byte again and scales it by 256. Unlike the first side, nothing from
            // R7 is added.
            ctx.R0 = Memory.Read8(ctx.R0, 1244809778u);
            ctx.R0 = ctx.R0 << 8;
            // The second table: the word at 0x080F50A0 + 4 * R3, 21 entries wide to match the
            // second clamped index.
            ctx.R2 = 0x080F50A0;
            ctx.R1 = ctx.R3 << 2;
            uint _r1t = ctx.R1;
            uint _r2t = ctx.R2;
            uint _rest = _r1t + _r2t;
            ctx.N = (int)_rest < 0;
            ctx.Z = _rest == 0;
            ctx.C = _rest < _r1t;
            ctx.V = (int)((_r1t ^ _rest) & (_r2t ^ _rest)) < 0;
            ctx.R1 = _rest;
            ctx.R1 = Word(ctx.R1, 4166449238u);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806ECF8 + 1;
            Funcs.s24_8_mul(ctx);
            if (IsUnwinding && !TryResumeAt(0x0806ECF8))
            {
                return;
            }
            // This side's second factor is the word at the sp+124 base + 52 + 4 * index, offset 52
            // or 56, using the R4 value set for the first side.
            Scheduler.Cycles += 2 + ROMFetch(4, 0, 2, 0, 2);
            ctx.R2 = ctx.R0;
            ctx.R0 = Word(ctx.R13 + 124, 419436800u);
            ctx.R0 = ctx.R0 + 52;
            ctx.R0 = ctx.R0 + ctx.R4;
            ctx.R1 = Word(ctx.R0, 4154193819u);
            uint _r02c = ctx.R2;
            uint _r00c = 0;
            uint _resc = _r02c + _r00c;
            ctx.N = (int)_resc < 0;
            ctx.Z = _resc == 0;
            ctx.C = _resc < _r02c;
            ctx.V = (int)((_r02c ^ _resc) & (_r00c ^ _resc)) < 0;
            ctx.R0 = _resc;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806ED08 + 1;
            Funcs.s24_8_mul(ctx);
            if (IsUnwinding && !TryResumeAt(0x0806ED08))
            {
                return;
            }
            // Same round-toward-zero conversion as before. C takes bit 7, the last bit shifted out
            // by the arithmetic shift. The integer is stored at sp+12.
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            uint _r0d = ctx.R0;
            uint _r0d0 = 0;
            uint _resd = _r0d - _r0d0;
            ctx.N = (int)_resd < 0;
            ctx.V = (int)((_r0d ^ _r0d0) & (_r0d ^ _resd)) < 0;
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                uint _r0d00 = ctx.R0;
                uint _r2550 = 0xFF;
                uint _resdd = _r0d00 + _r2550;
                ctx.V = (int)((_r0d00 ^ _resdd) & (_r2550 ^ _resdd)) < 0;
                ctx.R0 = _resdd;
            }
            Scheduler.Cycles += ROMFetch(3, 1, 1, 0, 0);
            uint _r0asr = (uint)((int)ctx.R0 >> 8);
            ctx.C = (ctx.R0 & (1U << 7)) != 0;
            ctx.R0 = _r0asr;
            Memory.Write32(ctx.R13 + 12, ctx.R0);
            // DungeonRandInt is called with 100. Its result is kept at sp+132 and later passed as
            // the second stack argument of both ApplyAtkDefStatBoosts calls.
            uint _r100 = 0x64;
            ctx.N = (int)_r100 < 0;
            ctx.Z = _r100 == 0;
            ctx.R0 = _r100;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806ED18 + 1;
            Funcs.DungeonRandInt(ctx);
            if (IsUnwinding && !TryResumeAt(0x0806ED18))
            {
                return;
            }
            Scheduler.Cycles += 1 + ROMFetch(1, 1, 1, 1, 0);
            Memory.Write32(ctx.R13 + 132, ctx.R0);
            // Index 0 takes this block and index 1 the block after it. Here the first argument is
            // checked with HasHeldItem for 0x13 and then 0x2B. Each hit adds a signed halfword
            // from 0x0810AC60 or 0x0810AC68 to sp+8, and adds that halfword's low byte to the byte
            // at offset 0x160 of the 0x0203B418 structure.
            ctx.R0 = Word(ctx.R13 + 128, 3511931219u);
            uint _rr0 = ctx.R0;
            uint _rr0z = 0;
            uint _rr0res = _rr0 - _rr0z;
            ctx.Z = _rr0res == 0;
            ctx.C = _rr0 >= _rr0z;
            ctx.V = (int)((_rr0 ^ _rr0z) & (_rr0 ^ _rr0res)) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                ctx.R0 = Word(ctx.R13 + 112, 4158126039u);
                uint ra0 = 0x13;
                ctx.N = (int)ra0 < 0;
                ctx.Z = ra0 == 0;
                ctx.R1 = ra0;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0806ED28 + 1;
                Funcs.HasHeldItem(ctx);
                if (IsUnwinding && !TryResumeAt(0x0806ED28))
                {
                    return;
                }
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of HasHeldItem's result is tested, because of the shift left
                // by 24.
                ctx.R0 = ctx.R0 << 24;
                uint ra = ctx.R0;
                uint rb0 = 0;
                uint razero = ra - rb0;
                ctx.Z = razero == 0;
                ctx.C = ra >= rb0;
                ctx.V = (int)((ra ^ rb0) & (ra ^ razero)) < 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Adds the signed halfword at 0x0810AC60 to the sp+8 value. It then adds the
                    // byte at the same address (the halfword's low byte, since memory is
                    // little-endian) to the byte at offset 0x160 (0xB0 << 1). The sum is cut to 8
                    // bits when written back, so 200 + 100 stores 44.
                    Scheduler.Cycles += 6 + ROMFetch(3, 3, 4, 3, 3);
                    ctx.R2 = 0x0810AC60;
                    ctx.R3 = 0x0;
                    ctx.R1 = SignedHalfword(ctx.R2 + ctx.R3, 406853696u);
                    ctx.R0 = Word(ctx.R13 + 8, 2416087042u);
                    ctx.R0 = ctx.R0 + ctx.R1;
                    Memory.Write32(ctx.R13 + 8, ctx.R0);
                    ctx.R1 = Word(ctx.R5, 7733366u);
                    ctx.R6 = 0xB0;
                    ctx.R6 = ctx.R6 << 1;
                    ctx.R1 = ctx.R1 + ctx.R6;
                    ctx.R0 = Memory.Read8(ctx.R2, 411048064u);
                    ctx.R2 = Memory.Read8(ctx.R1, 1879601160u);
                    uint r0ee = ctx.R0;
                    uint r2c = ctx.R2;
                    uint rtmp = r0ee + r2c;
                    ctx.C = rtmp < r0ee;
                    ctx.V = (int)((r0ee ^ rtmp) & (r2c ^ rtmp)) < 0;
                    ctx.R0 = rtmp;
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                }
                Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                ctx.R0 = Word(ctx.R13 + 112, 4158126039u);
                uint ra1 = 0x2B;
                ctx.N = (int)ra1 < 0;
                ctx.Z = ra1 == 0;
                ctx.R1 = ra1;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0806ED52 + 1;
                Funcs.HasHeldItem(ctx);
                if (IsUnwinding && !TryResumeAt(0x0806ED52))
                {
                    return;
                }
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint ra2 = ctx.R0;
                ctx.Z = ra2 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Same update as the 0x13 block, but it takes the halfword at 0x0810AC68 and
                    // updates the same sp+8 value and offset 0x160.
                    Scheduler.Cycles += 6 + ROMFetch(3, 3, 4, 3, 3);
                    ctx.R2 = 0x0810AC68;
                    ctx.R3 = 0x0;
                    ctx.R1 = SignedHalfword(ctx.R2 + ctx.R3, 406853696u);
                    ctx.R0 = Word(ctx.R13 + 8, 2416087042u);
                    ctx.R0 = ctx.R0 + ctx.R1;
                    Memory.Write32(ctx.R13 + 8, ctx.R0);
                    ctx.R1 = Word(ctx.R5, 7733366u);
                    ctx.R6 = 0xB0;
                    ctx.R6 = ctx.R6 << 1;
                    ctx.R1 = ctx.R1 + ctx.R6;
                    ctx.R0 = Memory.Read8(ctx.R2, 411048064u);
                    ctx.R2 = Memory.Read8(ctx.R1, 1879601160u);
                    ctx.R0 = ctx.R0 + ctx.R2;
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                }
                // R9 is checked for 0x1E only when the sp+120 byte is nonzero. A hit adds the
                // halfword at 0x0810AC64 to sp+12 and its low byte to offset 0x162 (0xB1 << 1),
                // and the store is done at L0. If either test fails, control jumps to L1.
                Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                ctx.R3 = Word(ctx.R13 + 120, 3496464487u);
                uint r3l0 = ctx.R3;
                uint rz0 = 0;
                uint rcondzero = r3l0 - rz0;
                ctx.Z = rcondzero == 0;
                ctx.C = r3l0 >= rz0;
                ctx.V = (int)((r3l0 ^ rz0) & (r3l0 ^ rcondzero)) < 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L1;
                }
                Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R9;
                uint r2f = 0x1E;
                ctx.N = (int)r2f < 0;
                ctx.Z = r2f == 0;
                ctx.R1 = r2f;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0806ED82 + 1;
                Funcs.HasHeldItem(ctx);
                if (IsUnwinding && !TryResumeAt(0x0806ED82))
                {
                    return;
                }
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint r2e = ctx.R0;
                ctx.Z = r2e == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L1;
                }
                Scheduler.Cycles += 6 + ROMFetch(4, 2, 4, 3, 3);
                ctx.R2 = 0x0810AC64;
                ctx.R6 = 0x0;
                ctx.R1 = SignedHalfword(ctx.R2 + ctx.R6, 406853696u);
                ctx.R0 = Word(ctx.R13 + 12, 2416152579u);
                ctx.R0 = ctx.R0 + ctx.R1;
                Memory.Write32(ctx.R13 + 12, ctx.R0);
                ctx.R0 = Word(ctx.R5, 5963867u);
                ctx.R3 = 0xB1;
                ctx.R3 = ctx.R3 << 1;
                ctx.R1 = ctx.R0 + ctx.R3;
                // The byte sum is left in R0, with R1 pointing at offset 0x162. The jump to L0
                // performs the store shared with the last index-1 block.
                ctx.R0 = Memory.Read8(ctx.R2, 427825536u);
                ctx.R6 = Memory.Read8(ctx.R1, 3763462225u);
                ctx.R0 = ctx.R0 + ctx.R6;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L0;
            }
            // Index-1 block. With the sp+120 byte nonzero, a 0x22 held by R9 adds the halfword at
            // 0x0810AC66 to sp+12 and its low byte to offset 0x163. Offsets 0x161 and 0x163 on
            // this side pair with 0x160 and 0x162 on the index-0 side.
            Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Word(ctx.R13 + 120, 3490959379u);
            uint rf1 = ctx.R0;
            uint rz1 = 0;
            uint condc2 = rf1 - rz1;
            ctx.Z = condc2 == 0;
            ctx.C = rf1 >= rz1;
            ctx.V = (int)((rf1 ^ rz1) & (rf1 ^ condc2)) < 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R9;
                uint r20 = 0x22;
                ctx.N = (int)r20 < 0;
                ctx.Z = r20 == 0;
                ctx.R1 = r20;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0806EDD6 + 1;
                Funcs.HasHeldItem(ctx);
                if (IsUnwinding && !TryResumeAt(0x0806EDD6))
                {
                    return;
                }
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint r21 = ctx.R0;
                uint r0z = 0;
                uint razero3 = r21 - r0z;
                ctx.Z = razero3 == 0;
                ctx.C = r21 >= r0z;
                ctx.V = (int)((r21 ^ r0z) & (r21 ^ razero3)) < 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 7 + ROMFetch(2, 4, 4, 4, 3);
                    ctx.R2 = 0x0810AC66;
                    ctx.R3 = 0x0;
                    ctx.R1 = SignedHalfword(ctx.R2 + ctx.R3, 406853696u);
                    ctx.R0 = Word(ctx.R13 + 12, 2416152579u);
                    ctx.R0 = ctx.R0 + ctx.R1;
                    Memory.Write32(ctx.R13 + 12, ctx.R0);
                    ctx.R0 = Word(ctx.R5, 427891073u);
                    ctx.R6 = 0x163;
                    ctx.R1 = ctx.R0 + ctx.R6;
                    ctx.R0 = Memory.Read8(ctx.R2, 411048064u);
                    ctx.R2 = Memory.Read8(ctx.R1, 1879601160u);
                    uint r2fl = ctx.R0;
                    uint r2gl = ctx.R2;
                    uint gtmp = r2fl + r2gl;
                    ctx.C = gtmp < r2fl;
                    ctx.V = (int)((r2fl ^ gtmp) & (r2gl ^ gtmp)) < 0;
                    ctx.R0 = gtmp;
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                }
            }
            // A 0x21 held by the first argument adds the halfword at 0x0810AC62 to sp+8 and its
            // low byte to offset 0x161, reloading the 0x0203B418 base directly.
            Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
            ctx.R0 = Word(ctx.R13 + 112, 4158126039u);
            uint rr00 = 0x21;
            ctx.N = (int)rr00 < 0;
            ctx.Z = rr00 == 0;
            ctx.R1 = rr00;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806EDFE + 1;
            Funcs.HasHeldItem(ctx);
            if (IsUnwinding && !TryResumeAt(0x0806EDFE))
            {
                return;
            }
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint r2g = ctx.R0;
            uint r2h = 0;
            uint reszeroh = r2g - r2h;
            ctx.Z = reszeroh == 0;
            ctx.C = r2g >= r2h;
            ctx.V = (int)((r2g ^ r2h) & (r2g ^ reszeroh)) < 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 8 + ROMFetch(3, 5, 4, 5, 3);
                ctx.R2 = 0x0810AC62;
                ctx.R3 = 0x0;
                ctx.R1 = SignedHalfword(ctx.R2 + ctx.R3, 406853696u);
                ctx.R0 = Word(ctx.R13 + 8, 2416087042u);
                ctx.R0 = ctx.R0 + ctx.R1;
                Memory.Write32(ctx.R13 + 8, ctx.R0);
                ctx.R0 = 0x0203B418;
                ctx.R0 = Word(ctx.R0, 427891073u);
                ctx.R6 = 0x161;
                ctx.R1 = ctx.R0 + ctx.R6;
                ctx.R0 = Memory.Read8(ctx.R2, 411048064u);
                ctx.R2 = Memory.Read8(ctx.R1, 1879601160u);
                uint r00l = ctx.R0;
                uint r2ll = ctx.R2;
                uint tmph = r00l + r2ll;
                ctx.C = tmph < r00l;
                ctx.V = (int)((r00l ^ tmph) & (r2ll ^ tmph)) < 0;
                ctx.R0 = tmph;
                Memory.Write8(ctx.R1, (byte)ctx.R0);
            }
            // A 0x2B held by the first argument adds the halfword at 0x0810AC68 to sp+8. It then
            // falls into L0, which stores the byte sum at offset 0x161. When the item is not held,
            // L0 is skipped and control goes to L1.
            Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
            ctx.R0 = Word(ctx.R13 + 112, 4158126039u);
            uint rr21 = 0x2B;
            ctx.N = (int)rr21 < 0;
            ctx.Z = rr21 == 0;
            ctx.R1 = rr21;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806EE28 + 1;
            Funcs.HasHeldItem(ctx);
            if (IsUnwinding && !TryResumeAt(0x0806EE28))
            {
                return;
            }
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint r2i = ctx.R0;
            ctx.Z = r2i == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L1;
            }
            Scheduler.Cycles += 8 + ROMFetch(3, 4, 4, 5, 3);
            ctx.R2 = 0x0810AC68;
            ctx.R3 = 0x0;
            ctx.R1 = SignedHalfword(ctx.R2 + ctx.R3, 406853696u);
            ctx.R0 = Word(ctx.R13 + 8, 2416087042u);
            ctx.R0 = ctx.R0 + ctx.R1;
            Memory.Write32(ctx.R13 + 8, ctx.R0);
            ctx.R0 = 0x0203B418;
            ctx.R0 = Word(ctx.R0, 427891073u);
            ctx.R6 = 0x161;
            ctx.R1 = ctx.R0 + ctx.R6;
            ctx.R0 = Memory.Read8(ctx.R2, 411048064u);
            ctx.R2 = Memory.Read8(ctx.R1, 1879601160u);
            ctx.R0 = ctx.R0 + ctx.R2;
            // L0 stores the byte sum prepared by whichever block jumped or fell here: R1 holds the
            // target byte address and R0 the sum.
            L0:
            Scheduler.Cycles += ROMFetch(0, 1, 0, 0, 0);
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            // L1: the sp+8 and sp+12 values, after the item adjustments and before any clamping,
            // are stored as halfwords at offsets 0x146 and 0x148 of the 0x0203B418 structure. R4
            // keeps the address sp+12 for the next ApplyAtkDefStatBoosts call.
            L1:
            Scheduler.Cycles += 5 + ROMFetch(8, 1, 3, 4, 3);
            ctx.R0 = 0x0203B418;
            ctx.R2 = Word(ctx.R0, 5963867u);
            ctx.R3 = 0xA3;
            ctx.R3 = ctx.R3 << 1;
            ctx.R1 = ctx.R2 + ctx.R3;
            ctx.R0 = ctx.R13 + 8;
            ctx.R0 = Halfword(ctx.R0, 648292004u);
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            ctx.R6 = 0xA4;
            ctx.R6 = ctx.R6 << 1;
            ctx.R1 = ctx.R2 + ctx.R6;
            ctx.R4 = ctx.R13 + 12;
            ctx.R0 = Halfword(ctx.R4, 2550306818u);
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            // Clamps sp+8 to 0..999. A negative value becomes 0, and anything signed greater than
            // 998 (0x3E6) becomes 999, so 1200 gives 999 while 998 stays. sp+12 is not clamped.
            ctx.R0 = Word(ctx.R13 + 8, 3657554433u);
            uint _re0 = ctx.R0;
            uint rz2 = 0;
            uint condre0 = _re0 - rz2;
            ctx.N = (int)condre0 < 0;
            ctx.V = (int)((_re0 ^ rz2) & (_re0 ^ condre0)) < 0;
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R0 = 0x0;
                Memory.Write32(ctx.R13 + 8, ctx.R0);
            }
            Scheduler.Cycles += 2 + ROMFetch(2, 1, 1, 1, 1);
            ctx.R1 = 0x3E6;
            ctx.R0 = Word(ctx.R13 + 8, 3707886849u);
            uint _re8 = ctx.R0;
            uint _r1c = ctx.R1;
            uint _resc8 = _re8 - _r1c;
            ctx.N = (int)_resc8 < 0;
            ctx.Z = _resc8 == 0;
            ctx.V = (int)((_re8 ^ _r1c) & (_re8 ^ _resc8)) < 0;
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + ROMFetch(1, 1, 0, 1, 1);
                ctx.R0 = 0x3E7;
                Memory.Write32(ctx.R13 + 8, ctx.R0);
            }
            // Clears bit 8, using the mask 0xFEFF, in the halfwords at R10+0x150 and R10+0x14E.
            // After the add-zero, R1 still holds 0xFEFF, so it can mask the second halfword as
            // well.
            Scheduler.Cycles += 6 + ROMFetch(9, 3, 5, 5, 3);
            ctx.R3 = 0xA8;
            ctx.R3 = ctx.R3 << 1;
            ctx.R3 = ctx.R3 + ctx.R10;
            ctx.R2 = Halfword(ctx.R3, 470293512u);
            ctx.R1 = 0xFEFF;
            uint _rfeff = ctx.R1;
            uint _rzf = 0;
            uint _resf = _rfeff + _rzf;
            ctx.V = (int)((_rfeff ^ _resf) & (_rzf ^ _resf)) < 0;
            ctx.R0 = _resf;
            ctx.R0 = ctx.R0 & ctx.R2;
            Memory.Write16(ctx.R3, (ushort)ctx.R0);
            ctx.R2 = 0xA7;
            uint _r2shl = ctx.R2 << 1;
            ctx.C = (ctx.R2 & (1U << 31)) != 0;
            ctx.R2 = _r2shl;
            ctx.R2 = ctx.R2 + ctx.R10;
            ctx.R0 = Halfword(ctx.R2, 2148630545u);
            uint _r0rr = ctx.R1 & ctx.R0;
            ctx.N = (int)_r0rr < 0;
            ctx.Z = _r0rr == 0;
            ctx.R1 = _r0rr;
            Memory.Write16(ctx.R2, (ushort)ctx.R1);
            // ApplyAtkDefStatBoosts gets the first argument, R9, the sp+116 byte and the address
            // sp+8 in registers. Its two stack arguments, at sp and sp+4, are the address sp+12
            // and the random value from sp+132. The words at sp+8 and sp+12 are read again after
            // it returns.
            Memory.Write32(ctx.R13, ctx.R4);
            ctx.R0 = Word(ctx.R13 + 132, 2552010780u);
            Memory.Write32(ctx.R13 + 4, ctx.R0);
            ctx.R0 = Word(ctx.R13 + 112, 2585631261u);
            ctx.R1 = ctx.R9;
            ctx.R2 = Word(ctx.R13 + 116, 4160747519u);
            ctx.R3 = ctx.R13 + 8;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806EEAA + 1;
            Funcs.ApplyAtkDefStatBoosts(ctx);
            if (IsUnwinding && !TryResumeAt(0x0806EEAA))
            {
                return;
            }
            // The difference sp+8 minus sp+12 is converted by FP48_16_FromS32 into the 8-byte slot
            // at sp+16, and the constant 8 into sp+24. F48_16_SDiv is then called with sp+16,
            // sp+16 and sp+24, and later code reads sp+16 as the value to carry forward.
            Scheduler.Cycles += 2 + ROMFetch(4, 0, 1, 1, 1);
            ctx.R5 = ctx.R13 + 16;
            ctx.R1 = Word(ctx.R13 + 8, 436804105u);
            ctx.R0 = Word(ctx.R13 + 12, 472390696u);
            ctx.R1 = ctx.R1 - ctx.R0;
            uint _r50 = ctx.R5;
            uint _rz3 = 0;
            uint _resr5 = _r50 + _rz3;
            ctx.N = (int)_resr5 < 0;
            ctx.Z = _resr5 == 0;
            ctx.C = _resr5 < _r50;
            ctx.V = (int)((_r50 ^ _resr5) & (_rz3 ^ _resr5)) < 0;
            ctx.R0 = _resr5;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806EEB8 + 1;
            Funcs.FP48_16_FromS32(ctx);
            if (IsUnwinding && !TryResumeAt(0x0806EEB8))
            {
                return;
            }
            Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
            ctx.R4 = ctx.R13 + 24;
            uint _r40 = ctx.R4;
            uint _rrrz = 0;
            uint _resr4 = _r40 + _rrrz;
            ctx.C = _resr4 < _r40;
            ctx.V = (int)((_r40 ^ _resr4) & (_rrrz ^ _resr4)) < 0;
            ctx.R0 = _resr4;
            uint _r150 = 0x8;
            ctx.N = (int)_r150 < 0;
            ctx.Z = _r150 == 0;
            ctx.R1 = _r150;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806EEC2 + 1;
            Funcs.FP48_16_FromS32(ctx);
            if (IsUnwinding && !TryResumeAt(0x0806EEC2))
            {
                return;
            }
            Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R5;
            ctx.R1 = ctx.R5;
            uint _r50r = ctx.R4;
            uint _rzzz = 0;
            uint _reslr4 = _r50r + _rzzz;
            ctx.N = (int)_reslr4 < 0;
            ctx.Z = _reslr4 == 0;
            ctx.C = _reslr4 < _r50r;
            ctx.V = (int)((_r50r ^ _reslr4) & (_rzzz ^ _reslr4)) < 0;
            ctx.R2 = _reslr4;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806EECC + 1;
            Funcs.F48_16_SDiv(ctx);
            if (IsUnwinding && !TryResumeAt(0x0806EECC))
            {
                return;
            }
            // R8 keeps the address sp+16 and R7 the address sp+24. The byte at R10+6 decides how
            // R6 is produced. When the byte is zero, R6 = (2 * byte at R10+9) / 3; otherwise R6 =
            // (byte at R10+20+index, after ApplyAtkDefStatBoosts) / 3. In both cases the sp+24
            // slot is rebuilt from the chosen byte.
            Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
            ctx.R1 = ctx.R10;
            ctx.R6 = Memory.Read8(ctx.R1 + 6, 472325159u);
            ctx.R8 = ctx.R5;
            ctx.R7 = ctx.R4;
            uint _r60 = ctx.R6;
            ctx.Z = _r60 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                // The sp+24 slot, which held the divisor 8, is overwritten with the byte at R10+9
                // converted by FP48_16_FromS32.
                ctx.R1 = Memory.Read8(ctx.R1 + 9, 4154193819u);
                uint _r7 = ctx.R7;
                uint _rz4 = 0;
                uint _res2b = _r7 + _rz4;
                ctx.N = (int)_res2b < 0;
                ctx.Z = _res2b == 0;
                ctx.C = _res2b < _r7;
                ctx.V = (int)((_r7 ^ _res2b) & (_rz4 ^ _res2b)) < 0;
                ctx.R0 = _res2b;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0806EEE0 + 1;
                Funcs.FP48_16_FromS32(ctx);
                if (IsUnwinding && !TryResumeAt(0x0806EEE0))
                {
                    return;
                }
                Scheduler.Cycles += 1 + ROMFetch(4, 3, 2, 1, 0);
                // R6 is zero in this branch, so sp+32..39 becomes the word pair 0 and 0xAAAA. It
                // is the multiplier for the sp+24 slot in the F48_16_SMul call that follows.
                Memory.Write32(ctx.R13 + 32, ctx.R6);
                ctx.R0 = 0xAAAA;
                ctx.R2 = ctx.R13 + 32;
                Memory.Write32(ctx.R2 + 4, ctx.R0);
                ctx.R0 = ctx.R7;
                uint _r700 = ctx.R7;
                uint _r7z = 0;
                uint _res7 = _r700 + _r7z;
                ctx.N = (int)_res7 < 0;
                ctx.Z = _res7 == 0;
                ctx.C = _res7 < _r700;
                ctx.V = (int)((_r700 ^ _res7) & (_r7z ^ _res7)) < 0;
                ctx.R1 = _res7;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0806EEF0 + 1;
                Funcs.F48_16_SMul(ctx);
                if (IsUnwinding && !TryResumeAt(0x0806EEF0))
                {
                    return;
                }
                Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                ctx.R2 = ctx.R10;
                // R0 becomes twice the byte at R10+9, and L2 divides it by 3; a byte of 30 gives
                // 60 / 3 = 20.
                ctx.R0 = Memory.Read8(ctx.R2 + 9, 3761496115u);
                uint _r0p = ctx.R0 << 1;
                ctx.C = (ctx.R0 & (1U << 31)) != 0;
                ctx.R0 = _r0p;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L2;
            }
            // Reads the byte at R10+20+index through the pointer saved at sp+136, stores it at
            // sp+40, and sets sp+44 to 1. ApplyAtkDefStatBoosts then runs with the address sp+40
            // in R3, and with the address sp+44 and the sp+132 random value as its stack
            // arguments. sp+40 is read back afterwards.
            Scheduler.Cycles += 6 + ROMFetch(1, 2, 6, 5, 3);
            ctx.R3 = Word(ctx.R13 + 136, 429398424u);
            ctx.R6 = Word(ctx.R13 + 128, 2013296640u);
            uint _r68 = ctx.R3;
            uint _r6c = ctx.R6;
            uint _res6c = _r68 + _r6c;
            ctx.C = _res6c < _r68;
            ctx.V = (int)((_r68 ^ _res6c) & (_r6c ^ _res6c)) < 0;
            ctx.R0 = _res6c;
            ctx.R0 = Memory.Read8(ctx.R0, 536944641u);
            Memory.Write32(ctx.R13 + 40, ctx.R0);
            uint _r1r = 0x1;
            ctx.N = (int)_r1r < 0;
            ctx.Z = _r1r == 0;
            ctx.R0 = _r1r;
            Memory.Write32(ctx.R13 + 44, ctx.R0);
            ctx.R3 = ctx.R13 + 40;
            ctx.R0 = ctx.R13 + 44;
            Memory.Write32(ctx.R13, ctx.R0);
            ctx.R0 = Word(ctx.R13 + 132, 2552010780u);
            Memory.Write32(ctx.R13 + 4, ctx.R0);
            ctx.R0 = Word(ctx.R13 + 112, 2585631261u);
            ctx.R1 = ctx.R9;
            ctx.R2 = Word(ctx.R13 + 116, 4239916215u);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806EF42 + 1;
            Funcs.ApplyAtkDefStatBoosts(ctx);
            if (IsUnwinding && !TryResumeAt(0x0806EF42))
            {
                return;
            }
            // The word read back from sp+40 becomes the sp+24 slot, and the constant 3 is
            // converted into sp+32. F48_16_SDiv is then called with sp+24, sp+24 and sp+32.
            Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = Word(ctx.R13 + 40, 4154193819u);
            uint _r7r = ctx.R7;
            uint _rzr = 0;
            uint _res7r = _r7r + _rzr;
            ctx.N = (int)_res7r < 0;
            ctx.Z = _res7r == 0;
            ctx.C = _res7r < _r7r;
            ctx.V = (int)((_r7r ^ _res7r) & (_rzr ^ _res7r)) < 0;
            ctx.R0 = _res7r;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806EF4A + 1;
            Funcs.FP48_16_FromS32(ctx);
            if (IsUnwinding && !TryResumeAt(0x0806EF4A))
            {
                return;
            }
            Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
            ctx.R4 = ctx.R13 + 32;
            uint _r4r = ctx.R4;
            uint _rz5 = 0;
            uint _resr4r = _r4r + _rz5;
            ctx.C = _resr4r < _r4r;
            ctx.V = (int)((_r4r ^ _resr4r) & (_rz5 ^ _resr4r)) < 0;
            ctx.R0 = _resr4r;
            uint _r151 = 0x3;
            ctx.N = (int)_r151 < 0;
            ctx.Z = _r151 == 0;
            ctx.R1 = _r151;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806EF54 + 1;
            Funcs.FP48_16_FromS32(ctx);
            if (IsUnwinding && !TryResumeAt(0x0806EF54))
            {
                return;
            }
            Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R7;
            ctx.R1 = ctx.R7;
            uint _r4rr = ctx.R4;
            uint _rzb = 0;
            uint _reslr7 = _r4rr + _rzb;
            ctx.N = (int)_reslr7 < 0;
            ctx.Z = _reslr7 == 0;
            ctx.C = _reslr7 < _r4rr;
            ctx.V = (int)((_r4rr ^ _reslr7) & (_rzb ^ _reslr7)) < 0;
            ctx.R2 = _reslr7;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806EF5E + 1;
            Funcs.F48_16_SDiv(ctx);
            if (IsUnwinding && !TryResumeAt(0x0806EF5E))
            {
                return;
            }
            Scheduler.Cycles += 1 + ROMFetch(0, 0, 0, 0, 1);
            // R0 reloads the word at sp+40, so L2 divides that integer by 3 as well.
            ctx.R0 = Word(ctx.R13 + 40, 4030853185u);
            // L2: __divsi3 divides R0 by 3 as signed integers; 61 gives 20 and -7 gives -2. The
            // quotient is kept in R6 and stored later as a halfword.
            L2:
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            uint _r71 = 0x3;
            ctx.N = (int)_r71 < 0;
            ctx.Z = _r71 == 0;
            ctx.R1 = _r71;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806EF66 + 1;
            Funcs.__divsi3(ctx);
            if (IsUnwinding && !TryResumeAt(0x0806EF66))
            {
                return;
            }
            // FP48_16_Add is called with sp+48 as its first pointer and the sp+16 and sp+24 slots
            // as the other two; sp+48 is then read as the combined value.
            Scheduler.Cycles += ROMFetch(7, 0, 0, 0, 0);
            ctx.R6 = ctx.R0;
            ctx.R5 = ctx.R13 + 48;
            ctx.R0 = ctx.R5;
            ctx.R1 = ctx.R8;
            uint _r7rr = ctx.R7;
            uint _rz6 = 0;
            uint _reslr7a = _r7rr + _rz6;
            ctx.N = (int)_reslr7a < 0;
            ctx.Z = _reslr7a == 0;
            ctx.C = _reslr7a < _r7rr;
            ctx.V = (int)((_r7rr ^ _reslr7a) & (_rz6 ^ _reslr7a)) < 0;
            ctx.R2 = _reslr7a;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806EF74 + 1;
            Funcs.FP48_16_Add(ctx);
            if (IsUnwinding && !TryResumeAt(0x0806EF74))
            {
                return;
            }
            // R6 is stored as a halfword at offset 0x14A (0xA5 << 1) of the 0x0203B418 structure.
            // R8 is set to 0 here; it supplies the zero word written to sp+64 below, and is
            // reassigned to sp+80 later.
            Scheduler.Cycles += 2 + ROMFetch(7, 2, 2, 1, 1);
            ctx.R4 = 0x0203B418;
            ctx.R0 = Word(ctx.R4, 4784201u);
            ctx.R1 = 0xA5;
            ctx.R1 = ctx.R1 << 1;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R2 = 0;
            ctx.R8 = ctx.R2;
            Memory.Write16(ctx.R0, (ushort)ctx.R6);
            uint _r50p = ctx.R5;
            uint _rz7 = 0;
            uint _resr5p = _r50p + _rz7;
            ctx.N = (int)_resr5p < 0;
            ctx.Z = _resr5p == 0;
            ctx.C = _resr5p < _r50p;
            ctx.V = (int)((_r50p ^ _resr5p) & (_rz7 ^ _resr5p)) < 0;
            ctx.R0 = _resr5p;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806EF8A + 1;
            // The sp+48 value, converted by FP48_16_ToS32, is stored as a halfword at offset 0x14C
            // (0xA6 << 1), using the 0x0203B418 base still in R4.
            Funcs.FP48_16_ToS32(ctx);
            if (IsUnwinding && !TryResumeAt(0x0806EF8A))
            {
                return;
            }
            Scheduler.Cycles += 3 + ROMFetch(7, 1, 2, 6, 1);
            ctx.R1 = Word(ctx.R4, 5963867u);
            ctx.R3 = 0xA6;
            ctx.R3 = ctx.R3 << 1;
            ctx.R1 = ctx.R1 + ctx.R3;
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            // The 8-byte value at sp+48 is copied into sp+56 and sp+72, the two working slots for
            // the two terms built next.
            ctx.R0 = Word(ctx.R13 + 48, 2416873486u);
            ctx.R1 = Word(ctx.R13 + 52, 2433716495u);
            Memory.Write32(ctx.R13 + 56, ctx.R0);
            Memory.Write32(ctx.R13 + 60, ctx.R1);
            Memory.Write32(ctx.R13 + 72, ctx.R0);
            Memory.Write32(ctx.R13 + 76, ctx.R1);
            // First term at sp+56: it is multiplied by itself, with all three pointers set to
            // sp+56, and then by the word pair 0 and 0xCCC written at sp+64.
            ctx.R6 = ctx.R13 + 56;
            ctx.R0 = ctx.R6;
            ctx.R1 = ctx.R6;
            uint _r6r = ctx.R6;
            uint _rz8 = 0;
            uint _resr6 = _r6r + _rz8;
            ctx.N = (int)_resr6 < 0;
            ctx.Z = _resr6 == 0;
            ctx.C = _resr6 < _r6r;
            ctx.V = (int)((_r6r ^ _resr6) & (_rz8 ^ _resr6)) < 0;
            ctx.R2 = _resr6;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806EFAC + 1;
            Funcs.F48_16_SMul(ctx);
            if (IsUnwinding && !TryResumeAt(0x0806EFAC))
            {
                return;
            }
            // sp+64 is a scratch operand slot. It holds, in turn, the pair 0 and 0xCCC, then the
            // converted constant 2, the sp+12 integer and the constant 10.
            Scheduler.Cycles += 1 + ROMFetch(6, 3, 2, 1, 0);
            ctx.R0 = ctx.R8;
            Memory.Write32(ctx.R13 + 64, ctx.R0);
            ctx.R0 = 0xCCC;
            ctx.R5 = ctx.R13 + 64;
            Memory.Write32(ctx.R5 + 4, ctx.R0);
            ctx.R0 = ctx.R6;
            ctx.R1 = ctx.R6;
            uint _r6p = ctx.R5;
            uint _rz9 = 0;
            uint _resr6p = _r6p + _rz9;
            ctx.N = (int)_resr6p < 0;
            ctx.Z = _resr6p == 0;
            ctx.C = _resr6p < _r6p;
            ctx.V = (int)((_r6p ^ _resr6p) & (_rz9 ^ _resr6p)) < 0;
            ctx.R2 = _resr6p;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806EFC0 + 1;
            Funcs.F48_16_SMul(ctx);
            if (IsUnwinding && !TryResumeAt(0x0806EFC0))
            {
                return;
            }
            Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
            uint _r5r = ctx.R5;
            uint _rz10 = 0;
            uint _resr5r = _r5r + _rz10;
            ctx.C = _resr5r < _r5r;
            ctx.V = (int)((_r5r ^ _resr5r) & (_rz10 ^ _resr5r)) < 0;
            ctx.R0 = _resr5r;
            uint _r152 = 0x2;
            ctx.N = (int)_r152 < 0;
            ctx.Z = _r152 == 0;
            ctx.R1 = _r152;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806EFC8 + 1;
            Funcs.FP48_16_FromS32(ctx);
            if (IsUnwinding && !TryResumeAt(0x0806EFC8))
            {
                return;
            }
            // Second term at sp+72: multiplied by 2, then minus the sp+12 integer, then plus 10.
            // For a copied value x, the two terms are x * x * (0, 0xCCC) and 2x - sp12 + 10.
            Scheduler.Cycles += ROMFetch(6, 0, 0, 0, 0);
            ctx.R4 = ctx.R13 + 72;
            ctx.R0 = ctx.R4;
            ctx.R1 = ctx.R4;
            uint _r5rr = ctx.R5;
            uint _rz11 = 0;
            uint _resr5rr = _r5rr + _rz11;
            ctx.N = (int)_resr5rr < 0;
            ctx.Z = _resr5rr == 0;
            ctx.C = _resr5rr < _r5rr;
            ctx.V = (int)((_r5rr ^ _resr5rr) & (_rz11 ^ _resr5rr)) < 0;
            ctx.R2 = _resr5rr;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806EFD4 + 1;
            Funcs.F48_16_SMul(ctx);
            if (IsUnwinding && !TryResumeAt(0x0806EFD4))
            {
                return;
            }
            Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = Word(ctx.R13 + 12, 4154193819u);
            uint _r5z = ctx.R5;
            uint _rz0 = 0;
            uint _resr5z = _r5z + _rz0;
            ctx.N = (int)_resr5z < 0;
            ctx.Z = _resr5z == 0;
            ctx.C = _resr5z < _r5z;
            ctx.V = (int)((_r5z ^ _resr5z) & (_rz0 ^ _resr5z)) < 0;
            ctx.R0 = _resr5z;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806EFDC + 1;
            Funcs.FP48_16_FromS32(ctx);
            if (IsUnwinding && !TryResumeAt(0x0806EFDC))
            {
                return;
            }
            Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R4;
            ctx.R1 = ctx.R4;
            uint _r5rq = ctx.R5;
            uint _rzz = 0;
            uint _resr5q = _r5rq + _rzz;
            ctx.N = (int)_resr5q < 0;
            ctx.Z = _resr5q == 0;
            ctx.C = _resr5q < _r5rq;
            ctx.V = (int)((_r5rq ^ _resr5q) & (_rzz ^ _resr5q)) < 0;
            ctx.R2 = _resr5q;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806EFE6 + 1;
            Funcs.FP48_16_Subtract(ctx);
            if (IsUnwinding && !TryResumeAt(0x0806EFE6))
            {
                return;
            }
            Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
            uint _r5rp = ctx.R5;
            uint _rz13 = 0;
            uint _resr5rp = _r5rp + _rz13;
            ctx.C = _resr5rp < _r5rp;
            ctx.V = (int)((_r5rp ^ _resr5rp) & (_rz13 ^ _resr5rp)) < 0;
            ctx.R0 = _resr5rp;
            uint _r154 = 0xA;
            ctx.N = (int)_r154 < 0;
            ctx.Z = _r154 == 0;
            ctx.R1 = _r154;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806EFEE + 1;
            Funcs.FP48_16_FromS32(ctx);
            if (IsUnwinding && !TryResumeAt(0x0806EFEE))
            {
                return;
            }
            Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R4;
            ctx.R1 = ctx.R4;
            uint _r53 = ctx.R5;
            uint _rz12 = 0;
            uint _resr53 = _r53 + _rz12;
            ctx.N = (int)_resr53 < 0;
            ctx.Z = _resr53 == 0;
            ctx.C = _resr53 < _r53;
            ctx.V = (int)((_r53 ^ _resr53) & (_rz12 ^ _resr53)) < 0;
            ctx.R2 = _resr53;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806EFF8 + 1;
            Funcs.FP48_16_Add(ctx);
            if (IsUnwinding && !TryResumeAt(0x0806EFF8))
            {
                return;
            }
            // sp+80 receives the first term plus the second term. R8 is set to sp+80 and carries
            // this running value through to the result record.
            Scheduler.Cycles += ROMFetch(6, 0, 0, 0, 0);
            ctx.R5 = ctx.R13 + 80;
            ctx.R0 = ctx.R5;
            ctx.R1 = ctx.R6;
            uint _r4a = ctx.R4;
            uint _rz14 = 0;
            uint _resr4a = _r4a + _rz14;
            ctx.N = (int)_resr4a < 0;
            ctx.Z = _resr4a == 0;
            ctx.C = _resr4a < _r4a;
            ctx.V = (int)((_r4a ^ _resr4a) & (_rz14 ^ _resr4a)) < 0;
            ctx.R2 = _resr4a;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806F004 + 1;
            Funcs.FP48_16_Add(ctx);
            if (IsUnwinding && !TryResumeAt(0x0806F004))
            {
                return;
            }
            // If FP48_16_SLessThan returns a nonzero low byte for the constant at 0x08106F24 and
            // sp+80, the 8 bytes at 0x08106F24 replace sp+80.
            Scheduler.Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
            ctx.R4 = 0x08106F24;
            ctx.R0 = ctx.R4;
            uint _r55r = ctx.R5;
            uint _rz15 = 0;
            uint _resr55 = _r55r + _rz15;
            ctx.N = (int)_resr55 < 0;
            ctx.Z = _resr55 == 0;
            ctx.C = _resr55 < _r55r;
            ctx.V = (int)((_r55r ^ _resr55) & (_rz15 ^ _resr55)) < 0;
            ctx.R1 = _resr55;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806F00E + 1;
            Funcs.FP48_16_SLessThan(ctx);
            if (IsUnwinding && !TryResumeAt(0x0806F00E))
            {
                return;
            }
            Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.R8 = ctx.R5;
            uint _r0pp = ctx.R0;
            ctx.Z = _r0pp == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + ROMFetch(0, 0, 0, 3, 1);
                ctx.R0 = Word(ctx.R4, 2417266708u);
                ctx.R1 = Word(ctx.R4 + 4, 2434109717u);
                Memory.Write32(ctx.R13 + 80, ctx.R0);
                Memory.Write32(ctx.R13 + 84, ctx.R1);
            }
            // The second bound uses the constant at 0x08106F04, with the operands passed in the
            // opposite order: sp+80 first and the constant second. A nonzero low byte copies that
            // constant into sp+80.
            Scheduler.Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
            ctx.R4 = 0x08106F04;
            ctx.R0 = ctx.R8;
            uint _r5r4 = ctx.R4;
            uint _rz16 = 0;
            uint _resr54 = _r5r4 + _rz16;
            ctx.N = (int)_resr54 < 0;
            ctx.Z = _resr54 == 0;
            ctx.C = _resr54 < _r5r4;
            ctx.V = (int)((_r5r4 ^ _resr54) & (_rz16 ^ _resr54)) < 0;
            ctx.R1 = _resr54;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806F028 + 1;
            Funcs.FP48_16_SLessThan(ctx);
            if (IsUnwinding && !TryResumeAt(0x0806F028))
            {
                return;
            }
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint _r0pn = ctx.R0;
            ctx.Z = _r0pn == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + ROMFetch(0, 0, 0, 3, 1);
                ctx.R0 = Word(ctx.R4, 2417266708u);
                ctx.R1 = Word(ctx.R4 + 4, 2434109717u);
                Memory.Write32(ctx.R13 + 80, ctx.R0);
                Memory.Write32(ctx.R13 + 84, ctx.R1);
            }
            // sub_806E100 gets the address sp+88, the first argument, R9 and the sp+116 byte, and
            // the result-record address as its stack argument at sp. The low byte of its result is
            // kept in R5 and later gates the IqSkillIsEnabled check. R7 keeps the address sp+88
            // for the multiplications that follow.
            Scheduler.Cycles += 3 + ROMFetch(1, 0, 4, 1, 3);
            ctx.R4 = ctx.R13 + 88;
            ctx.R1 = Word(ctx.R13 + 176, 471866400u);
            Memory.Write32(ctx.R13, ctx.R1);
            uint _r4p = ctx.R4;
            uint _rz17 = 0;
            uint _resr4p = _r4p + _rz17;
            ctx.N = (int)_resr4p < 0;
            ctx.Z = _resr4p == 0;
            ctx.C = _resr4p < _r4p;
            ctx.V = (int)((_r4p ^ _resr4p) & (_rz17 ^ _resr4p)) < 0;
            ctx.R0 = _resr4p;
            ctx.R1 = Word(ctx.R13 + 112, 2602408733u);
            ctx.R2 = ctx.R9;
            ctx.R3 = Word(ctx.R13 + 116, 4166842460u);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806F048 + 1;
            Funcs.sub_806E100(ctx);
            if (IsUnwinding && !TryResumeAt(0x0806F048))
            {
                return;
            }
            Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
            ctx.R0 = ctx.R0 << 24;
            ctx.R5 = ctx.R0 >> 24;
            ctx.R7 = ctx.R4;
            // Runs only when the sp+116 byte equals 2. GetFlashFireStatus is called for R9 and its
            // low byte is kept in R4. A nonzero status, with a zero byte at the sp+124 base +
            // 0x152 and a nonzero sp+120 byte, leads to one of two messages.
            ctx.R2 = Word(ctx.R13 + 116, 3509834035u);
            uint _r2r = ctx.R2;
            uint _r2z = 0x2;
            uint _resr2 = _r2r - _r2z;
            ctx.N = (int)_resr2 < 0;
            ctx.Z = _resr2 == 0;
            ctx.C = _r2r >= _r2z;
            ctx.V = (int)((_r2r ^ _r2z) & (_r2r ^ _resr2)) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R9;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0806F05A + 1;
                Funcs.GetFlashFireStatus(ctx);
                if (IsUnwinding && !TryResumeAt(0x0806F05A))
                {
                    return;
                }
                Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.R4 = ctx.R0 >> 24;
                uint _r4ff = ctx.R4;
                ctx.Z = _r4ff == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + ROMFetch(3, 0, 2, 0, 2);
                    ctx.R3 = Word(ctx.R13 + 124, 7733366u);
                    ctx.R6 = 0xA9;
                    ctx.R6 = ctx.R6 << 1;
                    ctx.R1 = ctx.R3 + ctx.R6;
                    ctx.R0 = Memory.Read8(ctx.R1, 3508916517u);
                    uint rff = ctx.R0;
                    ctx.Z = rff == 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                        // A zero sp+120 byte jumps straight to L4. The L3 block tests the same
                        // byte and does nothing when it is zero, so skipping L3 here leaves the
                        // same state.
                        ctx.R0 = Word(ctx.R13 + 120, 3494957136u);
                        uint _r0ff = ctx.R0;
                        uint _rzeroz = 0;
                        uint _resff = _r0ff - _rzeroz;
                        ctx.Z = _resff == 0;
                        ctx.C = _r0ff >= _rzeroz;
                        ctx.V = (int)((_r0ff ^ _rzeroz) & (_r0ff ^ _resff)) < 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto L4;
                        }
                        Scheduler.Cycles += 1 + ROMFetch(5, 2, 1, 1, 0);
                        // Sets the byte at the sp+124 base + 0x152 to 1, so a second pass finds it
                        // nonzero and skips the message. It then calls
                        // SubstitutePlaceholderStringTags with 0x0202DFE8, R9 and 0.
                        ctx.R0 = 0x1;
                        Memory.Write8(ctx.R1, (byte)ctx.R0);
                        ctx.R0 = 0x0202DFE8;
                        ctx.R1 = ctx.R9;
                        uint _z0 = 0;
                        ctx.N = (int)_z0 < 0;
                        ctx.Z = _z0 == 0;
                        ctx.R2 = _z0;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0806F084 + 1;
                        Funcs.SubstitutePlaceholderStringTags(ctx);
                        if (IsUnwinding && !TryResumeAt(0x0806F084))
                        {
                            return;
                        }
                        Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                        // A status of exactly 1 uses the message pointer stored at 0x080FAE00; any
                        // other nonzero status uses the pointer at 0x080FADD8. Both call
                        // TryDisplayDungeonLoggableMessage3_Async with the first argument and R9.
                        uint _r4z = ctx.R4;
                        uint _rz1 = 0x1;
                        uint _ressr4 = _r4z - _rz1;
                        ctx.N = (int)_ressr4 < 0;
                        ctx.Z = _ressr4 == 0;
                        ctx.C = _r4z >= _rz1;
                        ctx.V = (int)((_r4z ^ _rz1) & (_r4z ^ _ressr4)) < 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 3 + ROMFetch(3, 1, 1, 2, 1);
                            ctx.R0 = 0x080FAE00;
                            ctx.R2 = Word(ctx.R0, 1179207241u);
                            ctx.R0 = Word(ctx.R13 + 112, 4158912483u);
                            ctx.R1 = ctx.R9;
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x0806F094 + 1;
                            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                            if (IsUnwinding && !TryResumeAt(0x0806F094))
                            {
                                return;
                            }
                            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto L3;
                        }
                        Scheduler.Cycles += 3 + ROMFetch(3, 1, 1, 2, 1);
                        ctx.R0 = 0x080FADD8;
                        ctx.R2 = Word(ctx.R0, 1179207241u);
                        ctx.R0 = Word(ctx.R13 + 112, 4158912483u);
                        ctx.R1 = ctx.R9;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0806F0BC + 1;
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if (IsUnwinding && !TryResumeAt(0x0806F0BC))
                        {
                            return;
                        }
                    }
                }
            }
            // L3: runs only when sp+120 is nonzero. For index 0, a byte of 1 at the sp+124 base +
            // 0xC4 runs sub_8041B74 on R9, multiplies the sp+88 slot by the constant at
            // 0x08106F1C, and stores R4 at offset 0x166 (0xB3 << 1).
            L3:
            Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            ctx.R1 = Word(ctx.R13 + 120, 3492466730u);
            uint _r1z = ctx.R1;
            uint _rz2 = 0x0;
            uint _resr1 = _r1z - _rz2;
            ctx.Z = _resr1 == 0;
            ctx.C = _r1z >= _rz2;
            ctx.V = (int)((_r1z ^ _rz2) & (_r1z ^ _resr1)) < 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                ctx.R2 = Word(ctx.R13 + 128, 3507671314u);
                uint _r2rr = ctx.R2;
                ctx.Z = _r2rr == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + ROMFetch(1, 0, 2, 0, 2);
                    ctx.R0 = Word(ctx.R13 + 124, 2013558788u);
                    ctx.R0 = ctx.R0 + 196;
                    ctx.R4 = Memory.Read8(ctx.R0, 3507343629u);
                    uint _r4rrr = ctx.R4;
                    uint _r1we = 0x1;
                    uint _resr4h = _r4rrr - _r1we;
                    ctx.N = (int)_resr4h < 0;
                    ctx.Z = _resr4h == 0;
                    ctx.C = _r4rrr >= _r1we;
                    ctx.V = (int)((_r4rrr ^ _r1we) & (_r4rrr ^ _resr4h)) < 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R9;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0806F0D8 + 1;
                        Funcs.sub_8041B74(ctx);
                        if (IsUnwinding && !TryResumeAt(0x0806F0D8))
                        {
                            return;
                        }
                        Scheduler.Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
                        ctx.R2 = 0x08106F1C;
                        ctx.R0 = ctx.R7;
                        uint _r7td = ctx.R7;
                        uint _rzh = 0;
                        uint _resed = _r7td + _rzh;
                        ctx.N = (int)_resed < 0;
                        ctx.Z = _resed == 0;
                        ctx.C = _resed < _r7td;
                        ctx.V = (int)((_r7td ^ _resed) & (_rzh ^ _resed)) < 0;
                        ctx.R1 = _resed;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0806F0E2 + 1;
                        Funcs.F48_16_SMul(ctx);
                        if (IsUnwinding && !TryResumeAt(0x0806F0E2))
                        {
                            return;
                        }
                        Scheduler.Cycles += 2 + ROMFetch(3, 2, 1, 1, 1);
                        ctx.R0 = 0x0203B418;
                        ctx.R0 = Word(ctx.R0, 5963867u);
                        ctx.R3 = 0xB3;
                        ctx.R3 = ctx.R3 << 1;
                        ctx.R0 = ctx.R0 + ctx.R3;
                        Memory.Write8(ctx.R0, (byte)ctx.R4);
                    }
                }
                // For index 1, the same field must equal 3. The branch then runs sub_8041B5C on
                // R9, applies the same 0x08106F1C multiplication, and stores R6, which is 1 on
                // this path, at offset 0x167.
                Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                ctx.R6 = Word(ctx.R13 + 128, 3507605777u);
                uint _r6y = ctx.R6;
                uint _r6z = 0x01;
                uint _resr6h = _r6y - _r6z;
                ctx.Z = _resr6h == 0;
                ctx.C = _r6y >= _r6z;
                ctx.V = (int)((_r6y ^ _r6z) & (_r6y ^ _resr6h)) < 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + ROMFetch(1, 0, 2, 0, 2);
                    ctx.R0 = Word(ctx.R13 + 124, 2013296640u);
                    ctx.R0 = ctx.R0 + 196;
                    ctx.R0 = Memory.Read8(ctx.R0, 3507278092u);
                    uint _r40a = ctx.R0;
                    uint _rzt = 0x3;
                    uint _resrt = _r40a - _rzt;
                    ctx.N = (int)_resrt < 0;
                    ctx.Z = _resrt == 0;
                    ctx.C = _r40a >= _rzt;
                    ctx.V = (int)((_r40a ^ _rzt) & (_r40a ^ _resrt)) < 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R9;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0806F104 + 1;
                        Funcs.sub_8041B5C(ctx);
                        if (IsUnwinding && !TryResumeAt(0x0806F104))
                        {
                            return;
                        }
                        Scheduler.Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
                        ctx.R2 = 0x08106F1C;
                        ctx.R0 = ctx.R7;
                        uint _r7tf = ctx.R7;
                        uint _rzh0 = 0;
                        uint _resedd = _r7tf + _rzh0;
                        ctx.N = (int)_resedd < 0;
                        ctx.Z = _resedd == 0;
                        ctx.C = _resedd < _r7tf;
                        ctx.V = (int)((_r7tf ^ _resedd) & (_rzh0 ^ _resedd)) < 0;
                        ctx.R1 = _resedd;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0806F10E + 1;
                        Funcs.F48_16_SMul(ctx);
                        if (IsUnwinding && !TryResumeAt(0x0806F10E))
                        {
                            return;
                        }
                        Scheduler.Cycles += 3 + ROMFetch(2, 3, 1, 2, 1);
                        ctx.R0 = 0x0203B418;
                        ctx.R0 = Word(ctx.R0, 406853696u);
                        ctx.R1 = 0x167;
                        uint _r0ii = ctx.R0;
                        uint _r1ii = ctx.R1;
                        uint _resii = _r0ii + _r1ii;
                        ctx.C = _resii < _r0ii;
                        ctx.V = (int)((_r0ii ^ _resii) & (_r1ii ^ _resii)) < 0;
                        ctx.R0 = _resii;
                        Memory.Write8(ctx.R0, (byte)ctx.R6);
                    }
                }
            }
            // L4: the threshold checks below run only when AbilityIsActive returns a zero low byte
            // for R9 with both 0xC and 0x13; a nonzero result for either skips to the final
            // stores.
            L4:
            Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R9;
            uint _r140 = 0xC;
            ctx.N = (int)_r140 < 0;
            ctx.Z = _r140 == 0;
            ctx.R1 = _r140;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806F120 + 1;
            Funcs.AbilityIsActive(ctx);
            if (IsUnwinding && !TryResumeAt(0x0806F120))
            {
                return;
            }
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint _r0jj = ctx.R0;
            uint _rzz0 = 0;
            uint _resr0j = _r0jj - _rzz0;
            ctx.N = (int)_resr0j < 0;
            ctx.Z = _resr0j == 0;
            ctx.C = _r0jj >= _rzz0;
            ctx.V = (int)((_r0jj ^ _rzz0) & (_r0jj ^ _resr0j)) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R9;
                uint _r20 = 0x13;
                ctx.N = (int)_r20 < 0;
                ctx.Z = _r20 == 0;
                ctx.R1 = _r20;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0806F12E + 1;
                Funcs.AbilityIsActive(ctx);
                if (IsUnwinding && !TryResumeAt(0x0806F12E))
                {
                    return;
                }
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint _r0last = ctx.R0;
                uint _rzfirst = 0;
                uint _resfirst = _r0last - _rzfirst;
                ctx.N = (int)_resfirst < 0;
                ctx.Z = _resfirst == 0;
                ctx.C = _r0last >= _rzfirst;
                ctx.V = (int)((_r0last ^ _rzfirst) & (_r0last ^ _resfirst)) < 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // R4 becomes a threshold: the caller's first stack argument at sp+172, or 0
                    // when the byte at R10+6 is nonzero.
                    Scheduler.Cycles += 2 + ROMFetch(2, 0, 1, 1, 1);
                    ctx.R3 = ctx.R10;
                    ctx.R0 = Memory.Read8(ctx.R3 + 6, 671098880u);
                    ctx.R4 = Word(ctx.R13 + 172, 3489714176u);
                    uint _r006 = ctx.R0;
                    ctx.Z = _r006 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                        ctx.R4 = 0x0;
                    }
                    // A byte of 4 at R10+0xDC forces the threshold to 999, sets offset 0x168 (0xB4
                    // << 1) to 1, and skips the item and skill adjustments by jumping to L5.
                    Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R10;
                    ctx.R0 = ctx.R0 + 220;
                    ctx.R0 = Memory.Read8(ctx.R0, 3507671314u);
                    uint _r2dd = ctx.R0;
                    uint _rda = 0x4;
                    uint _resrr = _r2dd - _rda;
                    ctx.Z = _resrr == 0;
                    ctx.C = _r2dd >= _rda;
                    ctx.V = (int)((_r2dd ^ _rda) & (_r2dd ^ _resrr)) < 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 3 + ROMFetch(5, 3, 2, 2, 1);
                        ctx.R4 = 0x3E7;
                        ctx.R0 = 0x0203B418;
                        ctx.R0 = Word(ctx.R0, 7733366u);
                        ctx.R6 = 0xB4;
                        ctx.R6 = ctx.R6 << 1;
                        uint _r0mm = ctx.R0;
                        uint _r6m = ctx.R6;
                        uint _resl0 = _r0mm + _r6m;
                        ctx.C = _resl0 < _r0mm;
                        ctx.V = (int)((_r0mm ^ _resl0) & (_r6m ^ _resl0)) < 0;
                        ctx.R0 = _resl0;
                        ctx.R1 = 0x1;
                        Memory.Write8(ctx.R0, (byte)ctx.R1);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L5;
                    }
                    // Each held item adds the signed halfword at 0x080F4DAE to the threshold. 0xC
                    // held by the first argument marks offset 0x164, and 0xD held by R9 marks
                    // offset 0x165, so both hits add the same amount twice.
                    Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                    ctx.R0 = Word(ctx.R13 + 112, 4158126039u);
                    uint _r12h = 0xC;
                    ctx.N = (int)_r12h < 0;
                    ctx.Z = _r12h == 0;
                    ctx.R1 = _r12h;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0806F178 + 1;
                    Funcs.HasHeldItem(ctx);
                    if (IsUnwinding && !TryResumeAt(0x0806F178))
                    {
                        return;
                    }
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    uint _r0k = ctx.R0;
                    uint _rzk = 0;
                    uint _resk = _r0k - _rzk;
                    ctx.Z = _resk == 0;
                    ctx.C = _r0k >= _rzk;
                    ctx.V = (int)((_r0k ^ _rzk) & (_r0k ^ _resk)) < 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 4 + ROMFetch(5, 3, 3, 1, 3);
                        ctx.R0 = 0x080F4DAE;
                        ctx.R1 = 0x0;
                        ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 1212696648u);
                        ctx.R4 = ctx.R4 + ctx.R0;
                        ctx.R0 = 0x0203B418;
                        ctx.R0 = Word(ctx.R0, 5374034u);
                        ctx.R2 = 0xB2;
                        ctx.R2 = ctx.R2 << 1;
                        uint _r0s = ctx.R0;
                        uint _r2s = ctx.R2;
                        uint _ress = _r0s + _r2s;
                        ctx.C = _ress < _r0s;
                        ctx.V = (int)((_r0s ^ _ress) & (_r2s ^ _ress)) < 0;
                        ctx.R0 = _ress;
                        ctx.R1 = 0x1;
                        Memory.Write8(ctx.R0, (byte)ctx.R1);
                    }
                    Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R9;
                    uint _r13h = 0xD;
                    ctx.N = (int)_r13h < 0;
                    ctx.Z = _r13h == 0;
                    ctx.R1 = _r13h;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0806F19C + 1;
                    Funcs.HasHeldItem(ctx);
                    if (IsUnwinding && !TryResumeAt(0x0806F19C))
                    {
                        return;
                    }
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    uint _r0w = ctx.R0;
                    ctx.Z = _r0w == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 5 + ROMFetch(4, 4, 3, 2, 3);
                        ctx.R0 = 0x080F4DAE;
                        ctx.R3 = 0x0;
                        ctx.R0 = SignedHalfword(ctx.R0 + ctx.R3, 1212106815u);
                        ctx.R4 = ctx.R4 + ctx.R0;
                        ctx.R0 = 0x0203B418;
                        ctx.R0 = Word(ctx.R0, 427891073u);
                        ctx.R6 = 0x165;
                        ctx.R1 = ctx.R0 + ctx.R6;
                        ctx.R0 = 0x1;
                        Memory.Write8(ctx.R1, (byte)ctx.R0);
                    }
                    // If the sub_806E100 result in R5 is nonzero and IqSkillIsEnabled returns
                    // nonzero for the first argument with 1, the threshold is replaced (not
                    // increased) by the signed halfword at 0x080F4DB0, and offset 0x169 is set to
                    // 1.
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    uint _r5q = ctx.R5;
                    uint _rzq = 0;
                    uint _resq = _r5q - _rzq;
                    ctx.Z = _resq == 0;
                    ctx.C = _r5q >= _rzq;
                    ctx.V = (int)((_r5q ^ _rzq) & (_r5q ^ _resq)) < 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                        ctx.R0 = Word(ctx.R13 + 112, 4026724354u);
                        uint _r1one = 0x1;
                        ctx.N = (int)_r1one < 0;
                        ctx.Z = _r1one == 0;
                        ctx.R1 = _r1one;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0806F1C2 + 1;
                        Funcs.IqSkillIsEnabled(ctx);
                        if (IsUnwinding && !TryResumeAt(0x0806F1C2))
                        {
                            return;
                        }
                        Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        uint _r0iq = ctx.R0;
                        uint _rziq = 0;
                        uint _resiq = _r0iq - _rziq;
                        ctx.Z = _resiq == 0;
                        ctx.C = _r0iq >= _rziq;
                        ctx.V = (int)((_r0iq ^ _rziq) & (_r0iq ^ _resiq)) < 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 5 + ROMFetch(4, 4, 2, 3, 2);
                            ctx.R0 = 0x080F4DB0;
                            ctx.R1 = 0x0;
                            ctx.R4 = SignedHalfword(ctx.R0 + ctx.R1, 1744857088u);
                            ctx.R0 = 0x0203B418;
                            ctx.R0 = Word(ctx.R0, 411113601u);
                            ctx.R2 = 0x169;
                            uint _r0j = ctx.R0;
                            uint _r2j = ctx.R2;
                            uint _resj = _r0j + _r2j;
                            ctx.C = _resj < _r0j;
                            ctx.V = (int)((_r0j ^ _resj) & (_r2j ^ _resj)) < 0;
                            ctx.R1 = _resj;
                            ctx.R0 = 0x1;
                            Memory.Write8(ctx.R1, (byte)ctx.R0);
                        }
                    }
                    // L5: DungeonRandInt(100) is compared with the threshold as signed values. A
                    // draw below it multiplies the sp+88 slot by the constant at 0x08106F14 and
                    // sets byte 13 of the result record to 1. With a threshold of 999 any draw
                    // below 999 passes; with 0, no draw of 0 or more does.
                    L5:
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    uint _r100b = 0x64;
                    ctx.N = (int)_r100b < 0;
                    ctx.Z = _r100b == 0;
                    ctx.R0 = _r100b;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0806F1E0 + 1;
                    Funcs.DungeonRandInt(ctx);
                    if (IsUnwinding && !TryResumeAt(0x0806F1E0))
                    {
                        return;
                    }
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    uint _r0zAy = ctx.R0;
                    uint _r0zz = ctx.R4;
                    uint _res0z = _r0zAy - _r0zz;
                    ctx.N = (int)_res0z < 0;
                    ctx.Z = _res0z == 0;
                    ctx.C = _r0zAy >= _r0zz;
                    ctx.V = (int)((_r0zAy ^ _r0zz) & (_r0zAy ^ _res0z)) < 0;
                    if (ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
                        ctx.R2 = 0x08106F14;
                        ctx.R0 = ctx.R7;
                        uint _r7u = ctx.R7;
                        uint _rc1c1 = 0x0;
                        uint _resf1 = _r7u + _rc1c1;
                        ctx.N = (int)_resf1 < 0;
                        ctx.Z = _resf1 == 0;
                        ctx.C = _resf1 < _r7u;
                        ctx.V = (int)((_r7u ^ _resf1) & (_rc1c1 ^ _resf1)) < 0;
                        ctx.R1 = _resf1;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0806F1EE + 1;
                        Funcs.F48_16_SMul(ctx);
                        if (IsUnwinding && !TryResumeAt(0x0806F1EE))
                        {
                            return;
                        }
                        Scheduler.Cycles += 1 + ROMFetch(1, 0, 0, 1, 1);
                        uint _r1o = 0x1;
                        ctx.N = (int)_r1o < 0;
                        ctx.Z = _r1o == 0;
                        ctx.R0 = _r1o;
                        ctx.R3 = Word(ctx.R13 + 176, 1178617408u);
                        Memory.Write8(ctx.R3 + 13, (byte)ctx.R0);
                    }
                }
            }
            // The running sp+80 value, converted by FP48_16_ToS32, is stored as a word at offset
            // 0x154 (0xAA << 1) before the last multiplications.
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R8;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806F1FA + 1;
            Funcs.FP48_16_ToS32(ctx);
            if (IsUnwinding && !TryResumeAt(0x0806F1FA))
            {
                return;
            }
            Scheduler.Cycles += 2 + ROMFetch(7, 2, 2, 1, 1);
            ctx.R5 = 0x0203B418;
            ctx.R1 = Word(ctx.R5, 7733366u);
            ctx.R6 = 0xAA;
            ctx.R6 = ctx.R6 << 1;
            ctx.R1 = ctx.R1 + ctx.R6;
            Memory.Write32(ctx.R1, ctx.R0);
            // sp+80 is multiplied by the sp+88 slot, which holds what sub_806E100 wrote there,
            // after any L3 and L5 multiplications.
            ctx.R0 = ctx.R8;
            ctx.R1 = ctx.R8;
            uint _r7gh = ctx.R7;
            uint _rphpr = 0;
            uint _resgh = _r7gh + _rphpr;
            ctx.N = (int)_resgh < 0;
            ctx.Z = _resgh == 0;
            ctx.C = _resgh < _r7gh;
            ctx.V = (int)((_r7gh ^ _resgh) & (_rphpr ^ _resgh)) < 0;
            ctx.R2 = _resgh;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806F210 + 1;
            Funcs.F48_16_SMul(ctx);
            if (IsUnwinding && !TryResumeAt(0x0806F210))
            {
                return;
            }
            // The caller's third stack argument, from sp+180, is stored at offset 0x15C (0xAE <<
            // 1). It is then converted by FP48_16_FromF248 into sp+96, and sp+80 is multiplied by
            // that slot.
            Scheduler.Cycles += 2 + ROMFetch(6, 0, 2, 1, 2);
            ctx.R0 = Word(ctx.R5, 4784201u);
            ctx.R1 = 0xAE;
            ctx.R1 = ctx.R1 << 1;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R2 = Word(ctx.R13 + 180, 2887298072u);
            Memory.Write32(ctx.R0, ctx.R2);
            ctx.R4 = ctx.R13 + 96;
            ctx.R0 = ctx.R4;
            uint _r74 = ctx.R2;
            uint _rz74 = 0x0;
            uint _resr74 = _r74 + _rz74;
            ctx.N = (int)_resr74 < 0;
            ctx.Z = _resr74 == 0;
            ctx.C = _resr74 < _r74;
            ctx.V = (int)((_r74 ^ _resr74) & (_rz74 ^ _resr74)) < 0;
            ctx.R1 = _resr74;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806F226 + 1;
            Funcs.FP48_16_FromF248(ctx);
            if (IsUnwinding && !TryResumeAt(0x0806F226))
            {
                return;
            }
            Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R8;
            ctx.R1 = ctx.R8;
            uint _r45b = ctx.R4;
            uint _rzxzb = 0x0;
            uint _resr45b = _r45b + _rzxzb;
            ctx.N = (int)_resr45b < 0;
            ctx.Z = _resr45b == 0;
            ctx.C = _resr45b < _r45b;
            ctx.V = (int)((_r45b ^ _resr45b) & (_rzxzb ^ _resr45b)) < 0;
            ctx.R2 = _resr45b;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806F230 + 1;
            Funcs.F48_16_SMul(ctx);
            if (IsUnwinding && !TryResumeAt(0x0806F230))
            {
                return;
            }
            // The product so far is converted and stored as a word at offset 0x150 (0xA8 << 1) of
            // the 0x0203B418 structure. This is a different base from the R10+0x150 halfword
            // masked earlier.
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R8;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806F236 + 1;
            Funcs.FP48_16_ToS32(ctx);
            if (IsUnwinding && !TryResumeAt(0x0806F236))
            {
                return;
            }
            Scheduler.Cycles += 1 + ROMFetch(5, 1, 2, 0, 1);
            ctx.R1 = Word(ctx.R5, 5963867u);
            ctx.R3 = 0xA8;
            ctx.R3 = ctx.R3 << 1;
            uint _r0txa = ctx.R1;
            uint _r3hj = ctx.R3;
            uint _resxza = _r0txa + _r3hj;
            ctx.V = (int)((_r0txa ^ _resxza) & (_r3hj ^ _resxza)) < 0;
            ctx.R1 = _resxza;
            Memory.Write32(ctx.R1, ctx.R0);
            // 0x80 << 7 is 0x4000, so DungeonRandInt is called with 16384. C is set from bit 25 of
            // 0x80, which is clear.
            ctx.R0 = 0x80;
            uint _r0shl = ctx.R0 << 7;
            ctx.N = (int)_r0shl < 0;
            ctx.Z = _r0shl == 0;
            ctx.C = (ctx.R0 & (1U << 25)) != 0;
            ctx.R0 = _r0shl;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806F248 + 1;
            Funcs.DungeonRandInt(ctx);
            if (IsUnwinding && !TryResumeAt(0x0806F248))
            {
                return;
            }
            // sp+88 is rebuilt as the word pair 0 and rand + 0xE000; a draw of 8192 puts 0xE000 +
            // 0x2000 = 0x10000 in the second word. R6 stays 0 and later supplies the zero second
            // word of the result record.
            Scheduler.Cycles += ROMFetch(7, 2, 2, 0, 0);
            ctx.R6 = 0x0;
            Memory.Write32(ctx.R13 + 88, ctx.R6);
            ctx.R1 = 0xE0;
            ctx.R1 = ctx.R1 << 8;
            ctx.R0 = ctx.R0 + ctx.R1;
            Memory.Write32(ctx.R7 + 4, ctx.R0);
            ctx.R0 = ctx.R8;
            ctx.R1 = ctx.R8;
            uint _r744 = ctx.R7;
            uint _rzqz = 0x0;
            uint _resr7 = _r744 + _rzqz;
            ctx.N = (int)_resr7 < 0;
            ctx.Z = _resr7 == 0;
            ctx.C = _resr7 < _r744;
            ctx.V = (int)((_r744 ^ _resr7) & (_rzqz ^ _resr7)) < 0;
            ctx.R2 = _resr7;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806F25E + 1;
            Funcs.F48_16_SMul(ctx);
            if (IsUnwinding && !TryResumeAt(0x0806F25E))
            {
                return;
            }
            // The constant 100 is converted into sp+104. The sp+88 slot, which holds the random
            // pair, is multiplied by it, and its integer form is stored at offset 0x158 (0xAC <<
            // 1).
            Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
            ctx.R4 = ctx.R13 + 104;
            uint _r44 = ctx.R4;
            uint _rz44 = 0x0;
            uint _resr44 = _r44 + _rz44;
            ctx.C = _resr44 < _r44;
            ctx.V = (int)((_r44 ^ _resr44) & (_rz44 ^ _resr44)) < 0;
            ctx.R0 = _resr44;
            uint _r156 = 0x64;
            ctx.N = (int)_r156 < 0;
            ctx.Z = _r156 == 0;
            ctx.R1 = _r156;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806F268 + 1;
            Funcs.FP48_16_FromS32(ctx);
            if (IsUnwinding && !TryResumeAt(0x0806F268))
            {
                return;
            }
            Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R7;
            ctx.R1 = ctx.R4;
            uint _r74d = ctx.R7;
            uint _rz74r = 0x0;
            uint _resr74d = _r74d + _rz74r;
            ctx.N = (int)_resr74d < 0;
            ctx.Z = _resr74d == 0;
            ctx.C = _resr74d < _r74d;
            ctx.V = (int)((_r74d ^ _resr74d) & (_rz74r ^ _resr74d)) < 0;
            ctx.R2 = _resr74d;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806F272 + 1;
            Funcs.F48_16_SMul(ctx);
            if (IsUnwinding && !TryResumeAt(0x0806F272))
            {
                return;
            }
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            uint _r7w = ctx.R7;
            uint _rzwp = 0x0;
            uint _resr7w = _r7w + _rzwp;
            ctx.N = (int)_resr7w < 0;
            ctx.Z = _resr7w == 0;
            ctx.C = _resr7w < _r7w;
            ctx.V = (int)((_r7w ^ _resr7w) & (_rzwp ^ _resr7w)) < 0;
            ctx.R0 = _resr7w;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806F278 + 1;
            Funcs.FP48_16_ToS32(ctx);
            if (IsUnwinding && !TryResumeAt(0x0806F278))
            {
                return;
            }
            Scheduler.Cycles += 1 + ROMFetch(4, 1, 2, 0, 1);
            ctx.R1 = Word(ctx.R5, 5374034u);
            ctx.R2 = 0xAC;
            ctx.R2 = ctx.R2 << 1;
            uint _r1777 = ctx.R1;
            uint _r2777 = ctx.R2;
            uint _res777 = _r1777 + _r2777;
            ctx.N = (int)_res777 < 0;
            ctx.Z = _res777 == 0;
            ctx.C = _res777 < _r1777;
            ctx.V = (int)((_r1777 ^ _res777) & (_r2777 ^ _res777)) < 0;
            ctx.R1 = _res777;
            Memory.Write32(ctx.R1, ctx.R0);
            // The final integer from sp+80 goes to word 0 of the result record and R6 (0) goes to
            // word 1.
            ctx.R0 = ctx.R8;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806F288 + 1;
            Funcs.FP48_16_ToS32(ctx);
            if (IsUnwinding && !TryResumeAt(0x0806F288))
            {
                return;
            }
            Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 2, 1);
            ctx.R3 = Word(ctx.R13 + 176, 1616797790u);
            Memory.Write32(ctx.R3, ctx.R0);
            Memory.Write32(ctx.R3 + 4, ctx.R6);
            // A final result of zero writes that zero to byte 13 of the record, overriding a 1
            // that L5 may have stored there.
            uint _r0ks = ctx.R0;
            uint _rzks = 0x0;
            uint _resks = _r0ks - _rzks;
            ctx.N = (int)_resks < 0;
            ctx.Z = _resks == 0;
            ctx.C = _r0ks >= _rzks;
            ctx.V = (int)((_r0ks ^ _rzks) & (_r0ks ^ _resks)) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += ROMFetch(0, 1, 0, 0, 0);
                Memory.Write8(ctx.R3 + 13, (byte)ctx.R0);
            }
            // L6, reached by both early exits and the main path, releases the 140-byte frame. It
            // pops R8–R10 through R3–R5, pops R4–R7, and pops the return address into R0. Because
            // that pop overwrites R0, callers get results only through the record and the
            // structure writes, not in R0.
            L6:
            Scheduler.Cycles += 3 + ROMFetch(3, 0, 2, 1, 2);
            ctx.R13 = ctx.R13 + 140;
            uint _r13msg = ctx.R13;
            uint _r13 = _r13msg;
            ctx.R3 = Memory.Read32(_r13, 1184974497u);
            ctx.R4 = Memory.Read32(_r13 + 4, 1184974497u);
            ctx.R5 = Memory.Read32(_r13 + 8, 1184974497u);
            Scheduler.Cycles -= SequentialSaving(_r13, 3);
            ctx.R13 = _r13msg + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint _r13msg2 = ctx.R13;
            uint _r132 = _r13msg2;
            ctx.R4 = Memory.Read32(_r132, 1191200512u);
            ctx.R5 = Memory.Read32(_r132 + 4, 1191200512u);
            ctx.R6 = Memory.Read32(_r132 + 8, 1191200512u);
            ctx.R7 = Memory.Read32(_r132 + 12, 1191200512u);
            Scheduler.Cycles -= SequentialSaving(_r132, 4);
            ctx.R13 = _r13msg2 + 16;
            uint _r13msg23 = ctx.R13;
            uint _r133 = _r13msg23;
            ctx.R0 = Memory.Read32(_r133, 1303268782u);
            ctx.R13 = _r13msg23 + 4;
            uint _r0ret = ctx.R0;
            // Charges the jump. If the popped address equals the entry R14, returning from this C#
            // method completes the guest return. A different target inside 0x0806EAF6 up to, but
            // not including, 0x0806F2BC throws JumpError. The unsigned subtraction makes addresses
            // below the start wrap to large values, so they fail the range test. Any other target
            // is sent through IndirectJump.
            Scheduler.Cycles += JumpCycles(_r0ret, (_r0ret & 1) != 0);
            if ((_r0ret & 0xFFFFFFFE) != r14)
            {
                if ((_r0ret & 0xFFFFFFFE) - 0x0806EAF6 < 0x7C6)
                {
                    throw JumpError("CalcDamage", 0x0806F2A2, _r0ret);
                }
                IndirectJump(ctx, _r0ret);
            }
        }
    }
}
