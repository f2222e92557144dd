/*
 * Emulates two Thumb-mode routines on a shared RecompContext. Its R0–R14 and N/Z/C/V fields stand
 * in for the ARM registers and flags, Memory and Loads serve as the address space, and
 * Scheduler.Cycles accumulates the timing cost of each step. sub_8066BD4_Async fetches two objects
 * through sub_8044DA4 and sub_8044D90 and tests flag bits in their bytes. It then either calls
 * sub_8045BF8 and logs one message, or clears those bits, swaps two words, plays a sound, logs,
 * may warp, and calls TriggerMonsterHouse_Async. HandleUseItemAction sets a single byte flag
 * inside the structure reached through sub_8044DA4. Each nested call loads R14 with a return point
 * and then checks Recomp.IsUnwinding, so an unwinding callee can abort the rest of its caller.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Takes its input in R0 and keeps it in R7 for the whole body, because R4–R7 are
            /// preserved across calls. R9 holds the sub_8044DA4 result, R8 and R10 hold the word at
            /// offset 112 of that result, and R5 holds the sub_8044D90 result. R4–R7 and R8–R10 are
            /// saved on entry and restored at the end; R3 is not preserved, and R0 ends up holding
            /// the popped return address.
            /// </summary>
            public static void sub_8066BD4_Async(RecompContext ctx)
            {
                // Captures the caller's return address with bit 0 cleared, so the exit can tell an
                // ordinary return from a jump elsewhere.
                uint r0A11116 = ctx.R14 & ~1U;
                // Charges the prologue fetch cost and services any due scheduler event before any
                // register or memory is touched.
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 2, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes R4–R7 and R14 as one 20-byte block, lowest address first. The epilogue
                // pops them back in the same layout.
                ctx.R13 = ctx.R13 - 20U;
                uint r13A11700 = ctx.R13;
                uint e0 = r13A11700 + 0U;
                Memory.Write32(e0, ctx.R4);
                Memory.Write32(e0 + 4, ctx.R5);
                Memory.Write32(e0 + 8, ctx.R6);
                Memory.Write32(e0 + 12, ctx.R7);
                Memory.Write32(e0 + 16, ctx.R14);
                // The sequential-access saving is subtracted once for the whole block, so the
                // cycle total assumes the five words are written as one burst.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(e0, 5);
                // Thumb pushes reach only low registers, so R8–R10 are first copied into R5–R7,
                // whose own values are already on the stack, and then pushed as a second 12-byte
                // block.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                ctx.R13 = ctx.R13 - 12U;
                uint r13A12100 = ctx.R13;
                uint e1 = r13A12100 + 0U;
                Memory.Write32(e1, ctx.R5);
                Memory.Write32(e1 + 4, ctx.R6);
                Memory.Write32(e1 + 8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(e1, 3);
                uint tmp13A12409;
                uint res13A12412;
                tmp13A12409 = 0U;
                // Adding zero copies R0 into R7 while updating flags. Because the addend is 0, C
                // and V always come out false here, and the next move sets N and Z.
                res13A12412 = ctx.R0 + tmp13A12409;
                ctx.C = res13A12412 < ctx.R0;
                ctx.V = (((ctx.R0 ^ res13A12412) & (tmp13A12409 ^ res13A12412)) & (1 << 31)) != 0;
                ctx.R7 = res13A12412;
                uint tmp13A12515;
                uint res13A12518;
                tmp13A12515 = 0U;
                res13A12518 = tmp13A12515;
                ctx.N = (int)res13A12518 < 0;
                ctx.Z = res13A12518 == 0;
                ctx.R1 = res13A12518;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the return point with bit 0 set for Thumb state, and TryResumeAt is
                // given the matching even value if the callee unwinds. If resuming fails, this
                // routine returns at once and skips its own epilogue.
                ctx.R14 = 134638567U;
                // sub_8044DA4 receives the original R0 and 0 in R1; its result becomes R9.
                Funcs.sub_8044DA4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134638566))
                    return;
                Scheduler.Cycles += (2 + CPUTiming.ROMFetch(8, 1, 2, 0, 2));
                ctx.R9 = ctx.R0;
                // The word at offset 112 of the returned object is copied to R8 and R10, and R6
                // points 96 bytes into it. All three survive the later calls and are reused to
                // read and write that structure.
                ctx.R0 = Loads.Word(ctx.R0 + 112U, 1187137218U);
                ctx.R8 = ctx.R0;
                ctx.R10 = ctx.R8;
                ctx.R6 = ctx.R8;
                ctx.R6 = ctx.R6 + 96U;
                // sub_8044D90 receives the saved input in R0, 1 in R1 and 5477 in R2. Its result
                // becomes R5, the second structure whose flag byte is examined below.
                ctx.R2 = 5477U;
                uint tmp13A13007;
                uint res13A13010;
                tmp13A13007 = 0U;
                res13A13010 = ctx.R7 + tmp13A13007;
                ctx.C = res13A13010 < ctx.R7;
                ctx.V = (((ctx.R7 ^ res13A13010) & (tmp13A13007 ^ res13A13010)) & (1 << 31)) != 0;
                ctx.R0 = res13A13010;
                uint tmp13A13117;
                uint res13A13120;
                tmp13A13117 = 1U;
                res13A13120 = tmp13A13117;
                ctx.N = (int)res13A13120 < 0;
                ctx.Z = res13A13120 == 0;
                ctx.R1 = res13A13120;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134638589U;
                Funcs.sub_8044D90(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134638588))
                    return;
                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1));
                ctx.R5 = ctx.R0;
                // The byte at R6 stays in R2 through the path that clears bit 4, since no call
                // happens before it is masked and stored back.
                ctx.R2 = Memory.Read8(ctx.R6, 1074806800U);
                ctx.R0 = 8U;
                // Tests bit 3 (value 8) of that byte. A set bit goes straight to the blocked path
                // with R6 as the argument; a clear bit moves on to test the second structure.
                ctx.R0 = ctx.R0 & ctx.R2;
                uint origR0A13724 = ctx.R0;
                ctx.Z = origR0A13724 == 0;
                // Records which of the two outcomes the flag tests chose; every branch above
                // assigns it before it is read.
                bool blocked;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += (1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1));
                    ctx.R1 = Memory.Read8(ctx.R5, 1074282504U);
                    ctx.R0 = 24U;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    uint origR0A14116;
                    uint res13A14119;
                    origR0A14116 = ctx.R0;
                    // Blocks only when bits 3 and 4 (mask 24) of the byte at R5 are both set. For
                    // example, a byte of 31 gives 24 − 24 = 0 and blocks, while a byte of 8 gives
                    // 8 − 24, which is nonzero, and continues.
                    res13A14119 = origR0A14116 - 24U;
                    ctx.Z = res13A14119 == 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        blocked = false;
                    }
                    else
                    {
                        Scheduler.Cycles += (1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1));
                        ctx.R0 = 33742424U;
                        uint r5A14137 = ctx.R5;
                        uint tmp13A14144;
                        uint res13A14147;
                        tmp13A14144 = 0U;
                        res13A14147 = r5A14137 + tmp13A14144;
                        ctx.N = (int)res13A14147 < 0;
                        ctx.Z = res13A14147 == 0;
                        ctx.C = res13A14147 < r5A14137;
                        ctx.V = (((r5A14137 ^ res13A14147) & (tmp13A14144 ^ res13A14147)) & (1 << 31)) != 0;
                        ctx.R1 = res13A14147;
                        blocked = true;
                    }
                }
                else
                {
                    Scheduler.Cycles += (1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1));
                    ctx.R0 = 33742424U;
                    uint r6A13807 = ctx.R6;
                    uint tmp13A13814;
                    uint res13A13817;
                    tmp13A13814 = 0U;
                    res13A13817 = r6A13807 + tmp13A13814;
                    ctx.N = (int)res13A13817 < 0;
                    ctx.Z = res13A13817 == 0;
                    ctx.C = res13A13817 < r6A13807;
                    ctx.V = (((r6A13807 ^ res13A13817) & (tmp13A13814 ^ res13A13817)) & (1 << 31)) != 0;
                    ctx.R1 = res13A13817;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    blocked = true;
                }
                // Calls sub_8045BF8 with R0 set to a fixed address and R1 set to whichever
                // structure caused the block. It then logs a message with the saved input in R0
                // and, in R1, the word read from a fixed address.
                if (blocked)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134638635U;
                    Funcs.sub_8045BF8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134638634))
                        return;
                    Scheduler.Cycles += (2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1));
                    ctx.R0 = 135236576U;
                    ctx.R1 = Loads.Word(ctx.R0, 4159436779U);
                    uint tmp13A14332;
                    uint res13A14335;
                    tmp13A14332 = 0U;
                    res13A14335 = ctx.R7 + tmp13A14332;
                    ctx.N = (int)res13A14335 < 0;
                    ctx.Z = res13A14335 == 0;
                    ctx.C = res13A14335 < ctx.R7;
                    ctx.V = (((ctx.R7 ^ res13A14335) & (tmp13A14332 ^ res13A14335)) & (1 << 31)) != 0;
                    ctx.R0 = res13A14335;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134638645U;
                    Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134638644))
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += (2 + CPUTiming.ROMFetch(7, 3, 2, 2, 0));
                    // Keeps 239 in R1 as a mask that clears only bit 4 (value 16), for example 24
                    // & 239 = 8. It is applied first to the byte already held in R2 and then to
                    // the freshly read byte at R5, so both structures lose that bit and keep all
                    // others.
                    ctx.R1 = 239U;
                    ctx.R0 = ctx.R1;
                    ctx.R0 = ctx.R0 & ctx.R2;
                    Memory.Write8(ctx.R6, (byte)ctx.R0);
                    ctx.R0 = Memory.Read8(ctx.R5, 1881763881U);
                    ctx.R1 = ctx.R1 & ctx.R0;
                    Memory.Write8(ctx.R5, (byte)ctx.R1);
                    // The fixed address is placed in R4 because R4 survives the call. The second
                    // sub_8045BF8 call reuses it plus 80, with R5 as the structure.
                    ctx.R4 = 33742424U;
                    ctx.R0 = ctx.R4;
                    uint tmp13A14721;
                    uint res13A14724;
                    tmp13A14721 = 0U;
                    res13A14724 = ctx.R6 + tmp13A14721;
                    ctx.N = (int)res13A14724 < 0;
                    ctx.Z = res13A14724 == 0;
                    ctx.C = res13A14724 < ctx.R6;
                    ctx.V = (((ctx.R6 ^ res13A14724) & (tmp13A14721 ^ res13A14724)) & (1 << 31)) != 0;
                    ctx.R1 = res13A14724;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134638681U;
                    Funcs.sub_8045BF8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134638680))
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 + 80U;
                    ctx.R0 = ctx.R4;
                    uint tmp13A14904;
                    uint res13A14907;
                    tmp13A14904 = 0U;
                    res13A14907 = ctx.R5 + tmp13A14904;
                    ctx.N = (int)res13A14907 < 0;
                    ctx.Z = res13A14907 == 0;
                    ctx.C = res13A14907 < ctx.R5;
                    ctx.V = (((ctx.R5 ^ res13A14907) & (tmp13A14904 ^ res13A14907)) & (1 << 31)) != 0;
                    ctx.R1 = res13A14907;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134638691U;
                    Funcs.sub_8045BF8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134638690))
                        return;
                    Scheduler.Cycles += (1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1));
                    // SubstitutePlaceholderStringTags receives a fixed address in R0, the first
                    // object in R1 and 0 in R2.
                    ctx.R0 = 33742824U;
                    ctx.R1 = ctx.R9;
                    uint tmp13A14919;
                    tmp13A14919 = 0U;
                    ctx.N = (int)tmp13A14919 < 0;
                    ctx.Z = tmp13A14919 == 0;
                    ctx.R2 = tmp13A14919;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134638701U;
                    Funcs.SubstitutePlaceholderStringTags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134638700))
                        return;
                    Scheduler.Cycles += (3 + CPUTiming.ROMFetch(2, 1, 2, 4, 1));
                    // Reads both the word at offset 96 of the R8 structure and the word at R5
                    // before writing either, so the two values are exchanged. Writing one first
                    // would copy a single value into both places.
                    ctx.R2 = ctx.R8;
                    ctx.R1 = Loads.Word(ctx.R2 + 96U, 1712350736U);
                    ctx.R0 = Loads.Word(ctx.R5, 1613324329U);
                    Memory.Write32(ctx.R2 + 96, ctx.R0);
                    Memory.Write32(ctx.R5, ctx.R1);
                    // PlaySoundEffect is called with 333 in R0.
                    ctx.R0 = 333U;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134638717U;
                    Funcs.PlaySoundEffect(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134638716))
                        return;
                    Scheduler.Cycles += (2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1));
                    // A second message is logged with the word at another fixed address in R1 and
                    // the saved input in R0.
                    ctx.R0 = 135237044U;
                    ctx.R1 = Loads.Word(ctx.R0, 4159436779U);
                    uint tmp13A15433;
                    uint res13A15436;
                    tmp13A15433 = 0U;
                    res13A15436 = ctx.R7 + tmp13A15433;
                    ctx.N = (int)res13A15436 < 0;
                    ctx.Z = res13A15436 == 0;
                    ctx.C = res13A15436 < ctx.R7;
                    ctx.V = (((ctx.R7 ^ res13A15436) & (tmp13A15433 ^ res13A15436)) & (1 << 31)) != 0;
                    ctx.R0 = res13A15436;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134638727U;
                    Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134638726))
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // sub_80706A4 gets the first object in R0 and the address 4 bytes into it in
                    // R1.
                    ctx.R1 = ctx.R9;
                    uint origR1A15639;
                    uint tmp13A15640;
                    uint res13A15643;
                    origR1A15639 = ctx.R1;
                    tmp13A15640 = 4U;
                    res13A15643 = origR1A15639 + tmp13A15640;
                    ctx.N = (int)res13A15643 < 0;
                    ctx.Z = res13A15643 == 0;
                    ctx.C = res13A15643 < origR1A15639;
                    ctx.V = (((origR1A15639 ^ res13A15643) & (tmp13A15640 ^ res13A15643)) & (1 << 31)) != 0;
                    ctx.R1 = res13A15643;
                    ctx.R0 = ctx.R9;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134638737U;
                    Funcs.sub_80706A4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134638736))
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Shifting left by 24 keeps only the low byte of the result, so Z is set
                    // exactly when that byte is zero. For example, a return of 256 counts as zero
                    // and skips the warp.
                    ctx.R0 = ctx.R0 << 24;
                    uint origR0A15912 = ctx.R0;
                    ctx.Z = origR0A15912 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        uint r7A15914 = ctx.R7;
                        uint tmp13A15915;
                        uint res13A15918;
                        tmp13A15915 = 0U;
                        res13A15918 = r7A15914 + tmp13A15915;
                        ctx.C = res13A15918 < r7A15914;
                        ctx.V = (((r7A15914 ^ res13A15918) & (tmp13A15915 ^ res13A15918)) & (1 << 31)) != 0;
                        ctx.R0 = res13A15918;
                        // WarpTarget is reached only when that byte is nonzero. It receives the
                        // saved input in R0, the first object in R1 and 0 in both R2 and R3.
                        ctx.R1 = ctx.R9;
                        ctx.R2 = 0U;
                        uint tmp13A16019;
                        uint res13A16022;
                        tmp13A16019 = 0U;
                        res13A16022 = tmp13A16019;
                        ctx.N = (int)res13A16022 < 0;
                        ctx.Z = res13A16022 == 0;
                        ctx.R3 = res13A16022;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134638755U;
                        Funcs.WarpTarget(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134638754))
                            return;
                    }
                    Scheduler.Cycles += (1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1));
                    ctx.R1 = ctx.R10;
                    // A zero byte at offset 7 of the R10 structure causes bit 14 of its first
                    // halfword to be set: 128 << 7 = 16384 is ORed with the loaded halfword and
                    // written back. A nonzero byte leaves the halfword untouched.
                    ctx.R0 = Memory.Read8(ctx.R1 + 7, 3506884870U);
                    uint origR0A16103 = ctx.R0;
                    ctx.Z = origR0A16103 == 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += (1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1));
                        ctx.R1 = Loads.Halfword(ctx.R1, 30540242U);
                        ctx.R2 = 128U;
                        ctx.R2 = ctx.R2 << 7;
                        ctx.R0 = ctx.R2;
                        ctx.R0 = ctx.R0 | ctx.R1;
                        ctx.R1 = ctx.R10;
                        Memory.Write16(ctx.R1, (ushort)ctx.R0);
                    }
                    Scheduler.Cycles += (4 + CPUTiming.ROMFetch(4, 2, 2, 2, 2));
                    // The byte passed in R1 to TriggerMonsterHouse_Async is read 14856 bytes past
                    // the pointer stored at a fixed address, so it reflects all the earlier
                    // updates.
                    ctx.R0 = 33797144U;
                    ctx.R0 = Loads.Word(ctx.R0, 411048064U);
                    ctx.R2 = 14856U;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R1 = Memory.Read8(ctx.R0, 4027838483U);
                    uint tmp13A16356;
                    uint res13A16359;
                    tmp13A16356 = 0U;
                    res13A16359 = ctx.R7 + tmp13A16356;
                    ctx.N = (int)res13A16359 < 0;
                    ctx.Z = res13A16359 == 0;
                    ctx.C = res13A16359 < ctx.R7;
                    ctx.V = (((ctx.R7 ^ res13A16359) & (tmp13A16356 ^ res13A16359)) & (1 << 31)) != 0;
                    ctx.R0 = res13A16359;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134638793U;
                    Funcs.TriggerMonsterHouse_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134638792))
                        return;
                }
                // Pops the saved high registers through R3–R5 and moves them into R8–R10 before
                // popping R4–R7, because Thumb pops reach only low registers. Popping R4–R7 first
                // would let the R4 and R5 contents be overwritten.
                Scheduler.Cycles += (3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2));
                uint r13A16657 = ctx.R13;
                uint e4 = r13A16657;
                ctx.R3 = Memory.Read32(e4, 1184974497U);
                ctx.R4 = Memory.Read32(e4 + 4, 1184974497U);
                ctx.R5 = Memory.Read32(e4 + 8, 1184974497U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(e4, 3);
                ctx.R13 = ctx.R13 + 12U;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                uint r13A16708 = ctx.R13;
                uint e5 = r13A16708;
                ctx.R4 = Memory.Read32(e5, 1191200512U);
                ctx.R5 = Memory.Read32(e5 + 4, 1191200512U);
                ctx.R6 = Memory.Read32(e5 + 8, 1191200512U);
                ctx.R7 = Memory.Read32(e5 + 12, 1191200512U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(e5, 4);
                ctx.R13 = ctx.R13 + 16U;
                uint r13A16763 = ctx.R13;
                uint e6 = r13A16763;
                // The saved R14 is popped into R0 rather than into the program counter, so the
                // code below decides how to leave.
                ctx.R0 = Memory.Read32(e6, 0U);
                ctx.R13 = ctx.R13 + 4U;
                uint loc13A16779 = ctx.R0;
                // Jump cost depends on bit 0 of the target, which is passed as the Thumb-state
                // flag.
                Scheduler.Cycles += CPUTiming.JumpCycles(loc13A16779, (loc13A16779 & 1) != 0);
                // A popped address equal to the entry return address is an ordinary return to the
                // C# caller.
                if ((loc13A16779 & ~1U) == r0A11116)
                    return;
                // Unsigned subtraction folds the range check into one compare. Targets from
                // 134638550 to 134638831 yield 0–281 and throw, while lower targets wrap to huge
                // values and pass; for example, 134638560 gives 10 and throws.
                if (((loc13A16779 & ~1U) - 134638550U) < 282U)
                    throw Recomp.JumpError("sub_8066BD4_Async", 134638804, loc13A16779);
                // Any other target goes to Recomp.IndirectJump with bit 0 unchanged.
                Recomp.IndirectJump(ctx, loc13A16779);
            }
            /// <summary>
            /// Pushes only R14 and calls sub_8044DA4 with the caller's R0 and 0 in R1. It then
            /// writes the byte 1 at 252 bytes past the pointer stored at offset 112 of the returned
            /// object. On exit R1 holds 1 and R0 holds the popped return address.
            /// </summary>
            public static void HandleUseItemAction(RecompContext ctx)
            {
                uint r0A17032 = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                uint r13A16990 = ctx.R13;
                // Writes the return address just below the stack pointer before lowering it, which
                // has the same effect as a one-register push.
                Memory.Write32(r13A16990 - 4U, ctx.R14);
                ctx.R13 = r13A16990 - 4U;
                uint res13A17001 = 0U;
                ctx.N = (int)res13A17001 < 0;
                ctx.Z = res13A17001 == 0;
                ctx.R1 = res13A17001;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134638841U;
                Funcs.sub_8044DA4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134638840))
                    return;
                Scheduler.Cycles += (2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1));
                ctx.R0 = Loads.Word(ctx.R0 + 112U, 553722113U);
                uint origR0A17184 = ctx.R0;
                uint tmp13A17185;
                uint res13A17188;
                tmp13A17185 = 252U;
                res13A17188 = origR0A17184 + tmp13A17185;
                // Only C and V come from adding 252; N and Z are then set by the move of 1, so
                // they always end as not negative and not zero.
                ctx.C = res13A17188 < origR0A17184;
                ctx.V = (((origR0A17184 ^ res13A17188) & (tmp13A17185 ^ res13A17188)) & (1 << 31)) != 0;
                ctx.R0 = res13A17188;
                ctx.R1 = 1U;
                uint tmp13A17289;
                tmp13A17289 = ctx.R1;
                ctx.N = (int)tmp13A17289 < 0;
                ctx.Z = tmp13A17289 == 0;
                ctx.R1 = tmp13A17289;
                // Only the low byte of R1 is stored, so the flag byte becomes exactly 1 whatever
                // it held before.
                Memory.Write8(ctx.R0, (byte)ctx.R1);
                uint r13A17296 = ctx.R13;
                uint e8 = r13A17296;
                ctx.R0 = Memory.Read32(e8, 3044062576U);
                ctx.R13 = ctx.R13 + 4U;
                uint loc13A17310 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(loc13A17310, (loc13A17310 & 1) != 0);
                if ((loc13A17310 & ~1U) == r0A17032)
                    return;
                // Applies the same unsigned range check to an 18-byte window. Targets from
                // 134638834 to 134638851 throw; for example, 134638840 gives 6.
                if (((loc13A17310 & ~1U) - 134638834U) < 18U)
                    throw Recomp.JumpError("HandleUseItemAction", 134638850, loc13A17310);
                Recomp.IndirectJump(ctx, loc13A17310);
            }
        }
    }
}
