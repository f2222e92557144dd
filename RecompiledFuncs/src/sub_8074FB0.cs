/*
 * Fills a 28-byte record inside a structure found through the word at offset 0x70 of the R0
 * object, at the index given by the signed halfword at offset 0x1F4 of that structure. If that
 * index is above 3, it only clears the halfword at offset 0x44. The record is built from the
 * object's halfwords, the pair that R2 points to, the R1 argument, and two table halfwords scaled
 * by a factor of 1 or 2. Then sub_8075050 receives the structure. R4 to R6 and the return address
 * are pushed at entry and popped at the shared exit.
 */
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

#pragma warning disable CS8600, CS8602, CS8604, CS0164
public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_8074FB0(RecompContext ctx) {
            // Bit 0 is cleared so the final check can compare this address with the popped return
            // address, which is masked the same way.
            uint local_R14 = ctx.R14 & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += 0x2 + CPUTiming.ROMFetch(5, 1, 3, 0, 2);
            // Pending scheduler events run as soon as the accumulated cycle count reaches the next
            // event time.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            // R4, R5, R6 and R14 are pushed at descending addresses, so the pop at the end finds
            // R4 at the lowest word and the return address at the highest.
            uint tmp400 = ctx.R13;
            Write32(tmp400 - 0x10, ctx.R4);
            Write32(tmp400 - 0xC, ctx.R5);
            Write32(tmp400 - 0x8, ctx.R6);
            Write32(tmp400 - 0x4, ctx.R14);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp400 - 0x10, 4);
            ctx.R13 = tmp400 - 0x10;
            // The object and the R1 argument move into R3 and R5 because R0 and R1 are reused as
            // scratch below.
            ctx.R3 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R4 = Loads.Word(ctx.R3 + 0x70, 4784201u);
            ctx.R1 = 0xFA;
            // 0xFA shifted left once gives 0x1F4, the offset of the signed halfword used below as
            // the record index.
            ctx.R1 = ctx.R1 << 1;
            ctx.R0 = ctx.R4 + ctx.R1;
            ctx.R1 = 0x00000000;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 3708083460u);
            var tmp440 = ctx.R0;
            var tmp441 = 3u;
            var tmp442 = tmp440 - tmp441;
            ctx.N = (int)tmp442 < 0;
            ctx.Z = tmp442 == 0;
            ctx.V = (int)((tmp440 ^ tmp441) & (tmp440 ^ tmp442)) < 0;
            // Z set or N differing from V means signed less-or-equal. So indexes of 3 or less,
            // including negative ones, go to L3. Indexes of 4 or more only clear the halfword at
            // 0x44 and skip to the exit.
            if (ctx.Z || (ctx.N != ctx.V)) goto L3;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            ctx.R1 = ctx.R4;
            var tmp470 = ctx.R1;
            var tmp471 = 0x44u;
            var tmp472 = tmp470 + tmp471;
            ctx.C = (uint)tmp472 < tmp470;
            ctx.V = (int)((tmp470 ^ tmp472) & (tmp471 ^ tmp472)) < 0;
            ctx.R1 = tmp472;
            ctx.R0 = 0x00000000;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Write16(ctx.R1, (ushort)ctx.R0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L1;
        L3:
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            AGBModern.Scheduler.Cycles += 0x3;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 2, 1);
            // The byte behind the pointer stored here picks the factor: nonzero gives 2, and zero
            // gives 1 in L2.
            ctx.R0 = 0x0203B46C;
            ctx.R0 = Loads.Word(ctx.R0, 671098880u);
            ctx.R0 = Read8(ctx.R0, 3490107398u);
            var tmp487 = ctx.R0;
            ctx.Z = tmp487 == 0;
            if (ctx.Z) goto L2;
            AGBModern.Scheduler.Cycles += 0x1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
            ctx.R1 = 0x0202F378;
            ctx.R0 = 0x2;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L4;
        L2:
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            AGBModern.Scheduler.Cycles += 0x1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
            ctx.R1 = 0x0202F378;
            ctx.R0 = 0x1;
        L4:
            AGBModern.Scheduler.Cycles += 0x9 + CPUTiming.ROMFetch(16, 3, 7, 13, 5);
            // The factor is stored at 0x0202F378, and that address stays in R6 so the word can be
            // reread for both multiplications.
            Write32(ctx.R1, ctx.R0);
            ctx.R6 = ctx.R1;
            ctx.R1 = 0xFA;
            ctx.R1 = ctx.R1 << 1;
            ctx.R0 = ctx.R4 + ctx.R1;
            ctx.R1 = 0x00000000;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 436804105u);
            // Index times 8 minus index, times 4, is index times 28. Adding 0x184 (0xC2 shifted
            // left) gives the record offset, so index 2 gives 0x184 + 56 = 0x1BC.
            ctx.R1 = ctx.R0 << 3;
            ctx.R1 = ctx.R1 - ctx.R0;
            ctx.R1 = ctx.R1 << 2;
            ctx.R0 = 0xC2;
            ctx.R0 = ctx.R0 << 1;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R1 = ctx.R4 + ctx.R1;
            ctx.R0 = 0x00000000;
            Write8(ctx.R1 + 0x1A, (byte)ctx.R0);
            Write32(ctx.R1 + 0xC, ctx.R5);
            ctx.R0 = Loads.Halfword(ctx.R3 + 0x4, 2295892184u);
            Write16(ctx.R1, (ushort)ctx.R0);
            ctx.R0 = Loads.Halfword(ctx.R3 + 0x6, 587211520u);
            Write16(ctx.R1 + 0x2, (ushort)ctx.R0);
            ctx.R3 = 0x00000000;
            // R2 points to two signed halfwords, which are sign-extended to words at record
            // offsets 4 and 8.
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 587342594u);
            Write32(ctx.R1 + 0x4, ctx.R0);
            ctx.R3 = 0x00000002;
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 1208633354u);
            Write32(ctx.R1 + 0x8, ctx.R0);
            ctx.R0 = 0x080F4D44;
            // The R1 argument selects a four-byte table row of two signed halfwords, each
            // multiplied by the factor. A row value of -3 with factor 2 stores -6 at offset 0x10.
            ctx.R2 = ctx.R5 << 2;
            ctx.R2 = ctx.R2 + ctx.R0;
            ctx.R5 = 0x00000000;
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R5, 1129857880u);
            ctx.R3 = Loads.Word(ctx.R6, 1627939080u);
            AGBModern.Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
            ctx.R0 = ctx.R3 * ctx.R0;
            Write32(ctx.R1 + 0x10, ctx.R0);
            ctx.R5 = 0x00000002;
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R5, 1632133448u);
            AGBModern.Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
            ctx.R0 = ctx.R3 * ctx.R0;
            Write32(ctx.R1 + 0x14, ctx.R0);
            // Adding zero copies the structure pointer into R0 as the argument for sub_8075050 and
            // sets the flags from it.
            var tmp549 = ctx.R4;
            var tmp550 = 0x00000000u;
            var tmp551 = tmp549 + tmp550;
            ctx.N = (int)tmp551 < 0;
            ctx.Z = tmp551 == 0;
            ctx.C = (uint)tmp551 < tmp549;
            ctx.V = (int)((tmp549 ^ tmp551) & (tmp550 ^ tmp551)) < 0;
            ctx.R0 = tmp551;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // If the callee is unwinding and this point cannot be resumed, the function returns at
            // once without popping its saved registers.
            ctx.R14 = 0x08075041;
            Funcs.sub_8075050(ctx);
            if (IsUnwinding && !TryResumeAt(0x08075040)) {
                return;
            }
        L1:
            AGBModern.Scheduler.Cycles += 0x2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var tmp590 = ctx.R13;
            var tmp591 = tmp590;
            ctx.R4 = Read32(tmp591, 1191200512u);
            ctx.R5 = Read32(tmp591 + 0x4, 1191200512u);
            ctx.R6 = Read32(tmp591 + 0x8, 1191200512u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp591, 3);
            ctx.R13 = tmp590 + 0xC;
            var tmp594 = ctx.R13;
            var tmp595 = tmp594;
            ctx.R0 = Read32(tmp595, 0u);
            ctx.R13 = tmp594 + 4;
            var tmp596 = ctx.R0;
            // A popped address equal to the caller's return ends the call normally. One inside
            // this function's own range throws, and any other is followed as an indirect jump.
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(tmp596, (tmp596 & 1) != 0);
            if ((tmp596 & ~1u) == local_R14) return;
            if ((tmp596 & ~1u) - 0x08074FB2u < (0x08075050u - 0x08074FB2u)) throw JumpError("sub_8074FB0", 0x08075044, tmp596);
            IndirectJump(ctx, tmp596);
        }
    }
}
#pragma warning restore CS8600, CS8602, CS8604, CS0164
