/*
 * Two methods carry out ARM Thumb routines step by step on a shared RecompContext that holds
 * registers R0–R14 and the N, Z, C and V flags, while adding CPU cycles to Cycles and letting the
 * scheduler handle events once Cycles reaches NextEvent. Each method pushes R4 and R14 onto the
 * emulated stack at entry. At exit each pops the saved return value into R0 and either returns
 * normally, when that value matches the entry return address, or passes it to IndirectJump. Each
 * call to another routine receives its arguments in R0–R2 and sets R14 to the address after the
 * call, and the method returns early if unwinding cannot resume there. Both methods work through
 * the pointer stored at 0x0203B2C4: sub_802A174 picks one of four call sequences from a status
 * word, and one of them stores 43 at offset 4 of that structure, the offset and value sub_802A230
 * tests to choose its final call.
 */
using LibRecomp;
using System;
using System.Diagnostics.CodeAnalysis;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using static LibRecomp.Stores;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Reserves one stack word as a local status slot set to -1 and calls sub_8012FD8 with a
        /// field address inside the structure. When the low byte of the result is zero, it passes
        /// the slot's address to sub_8013114. It then dispatches on the slot's value: 11, 12, 0 and
        /// 13 each run a fixed call sequence, and any other value goes straight to the epilogue.
        /// </summary>
        [SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Must maintain pascal case!")]
        public static void sub_802A174(RecompContext ctx) {
            // Path codes for the dispatch below: PathEleven for 11, PathTwelve for 12,
            // PathZeroOrThirteen shared by 0 and 13, and PathExit for every other value.
            const int PathEleven = 0, PathTwelve = 1, PathZeroOrThirteen = 2, PathExit = 3;
            // The caller's return address with bit 0 cleared, kept so that the epilogue can tell a
            // plain return from a transfer elsewhere.
            uint r14 = ctx.R14 & ~1U;
            Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
            // Pending events are handled before any register or memory work, once the cycle count
            // has reached the scheduler's next event time.
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint r13 = ctx.R13;
            uint address = r13 - 8U;
            // R4 goes to the lower address and R14 above it, so the epilogue pops R4 first and
            // then the saved R14, which it loads into R0; the SequentialSaving result is
            // subtracted from Cycles for this pair of stores.
            Write32(address, ctx.R4);
            Write32(address + 4U, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(address, 2);
            ctx.R13 = r13 - 8U;
            // The extra 4 bytes reserve the local status slot at the new R13; the epilogue
            // releases it before popping R4.
            ctx.R13 -= 4;
            ctx.R0 = 1U;
            {
                // Computes 0 - 1 = 0xFFFFFFFF with C and V both false, so the slot stored below
                // starts at -1; N and Z keep their earlier values.
                uint value1 = ctx.R0;
                uint value2 = 0U;
                uint result = value2 - value1;
                ctx.C = value2 >= value1;
                ctx.V = (((value2 ^ value1) & (value2 ^ result)) >> 31) != 0;
                ctx.R0 = result;
            }
            Write32(ctx.R13, ctx.R0);
            {
                // R0 = 0, with N false and Z true, is the argument passed to sub_8030768.
                uint value = 0U;
                ctx.N = (((int)value) < 0);
                ctx.Z = (value == 0);
                ctx.R0 = value;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the next address with bit 0 set for Thumb, and TryResumeAt receives the
            // same address with bit 0 clear; if it refuses during unwinding, the rest of this
            // method, epilogue included, is skipped.
            ctx.R14 = 0x0802A185;
            Funcs.sub_8030768(ctx);
            if (IsUnwinding && !TryResumeAt(0x0802A184)) return;
            Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
            // R4 is set to 0x0203B2C4 here and later paths read through it again, while the
            // pointer stored at that address is reloaded on each use.
            ctx.R4 = 0x0203B2C4;
            ctx.R0 = Word(ctx.R4, 0x890089);
            // 0xC3 << 2 = 780 (0x30C), so sub_8012FD8 receives the structure pointer plus 0x30C.
            ctx.R1 = (0xC3 << 2);
            {
                uint value1 = ctx.R0;
                uint value2 = ctx.R1;
                uint result = value1 + value2;
                ctx.N = (((int)result) < 0);
                ctx.Z = (result == 0);
                ctx.C = result < value1;
                ctx.V = (((value1 ^ result) & (value2 ^ result)) >> 31) != 0;
                ctx.R0 = result;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0802A193;
            Funcs.sub_8012FD8(ctx);
            if (IsUnwinding && !TryResumeAt(0x0802A192)) return;
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 leaves only the returned low byte, so Z is set exactly when that
            // byte is 0; for example, 0x100 gives 0 and takes the branch, while 0x101 does not.
            ctx.R0 = ctx.R0 << (0x18 & 0x1F);
            ctx.Z = (ctx.R0 == 0);
            if (ctx.Z == true) {
                Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                ctx.R0 = Word(ctx.R4, 0x890089);
                ctx.R1 = (0xC3 << 2);
                {
                    uint value1 = ctx.R0;
                    uint value2 = ctx.R1;
                    uint result = value1 + value2;
                    ctx.N = (((int)result) < 0);
                    ctx.Z = (result == 0);
                    ctx.C = result < value1;
                    ctx.V = (((value1 ^ result) & (value2 ^ result)) >> 31) != 0;
                    ctx.R0 = result;
                }
                // R1 is the stack address of the local slot, passed to sub_8013114 together with
                // the same pointer plus 0x30C in R0.
                ctx.R1 = ctx.R13;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0802A1A7;
                Funcs.sub_8013114(ctx);
                if (IsUnwinding && !TryResumeAt(0x0802A1A6)) return;
            }
            else {
                // sub_8013114 is not called on this path, so the slot is read below without being
                // handed to it.
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Reads the local slot back into R0; the comparisons below treat it as a signed value.
            ctx.R0 = Word(ctx.R13, 0xD00CD00C);
            {
                uint value1 = ctx.R0;
                uint value2 = 0xB;
                uint result = value1 - value2;
                ctx.N = (((int)result) < 0);
                ctx.Z = (result == 0);
                ctx.C = value1 >= value2;
                ctx.V = (((value1 ^ value2) & (value1 ^ result)) >> 31) != 0;
            }
            // Dispatch: 11 selects PathEleven; a signed value above 11 is tested against 12 and
            // then 13; a value below 11 is tested against 0; any value that matches none of these
            // ends in PathExit. For example, the initial -1 gives 0xFFFFFFF4 with N set and V
            // clear, so it goes to the lower side, fails the zero test and exits.
            int path;
            if (ctx.Z == true) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                path = PathEleven;
            }
            else {
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint value1 = ctx.R0;
                    uint value2 = 0xB;
                    uint result = value1 - value2;
                    ctx.N = (((int)result) < 0);
                    ctx.Z = (result == 0);
                    ctx.V = (((value1 ^ value2) & (value1 ^ result)) >> 31) != 0;
                }
                // Z clear with N equal to V is the signed greater-than condition, so only values
                // from 12 upward take this side.
                if (ctx.Z == false && ctx.N == ctx.V) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint value1 = ctx.R0;
                        uint value2 = 12;
                        uint result = value1 - value2;
                        ctx.Z = (result == 0);
                    }
                    if (ctx.Z == true) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        path = PathTwelve;
                    }
                    else {
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint value1 = ctx.R0;
                            uint value2 = 0xD;
                            uint result = value1 - value2;
                            ctx.N = (((int)result) < 0);
                            ctx.Z = (result == 0);
                            ctx.C = value1 >= value2;
                            ctx.V = (((value1 ^ value2) & (value1 ^ result)) >> 31) != 0;
                        }
                        if (ctx.Z == true) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            path = PathZeroOrThirteen;
                        }
                        else {
                            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            path = PathExit;
                        }
                    }
                }
                else {
                    // Every value below 11 in signed order arrives here, negative values included,
                    // and only 0 leads to a call sequence.
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint value1 = ctx.R0;
                        uint value2 = 0;
                        uint result = value1 - value2;
                        ctx.N = (((int)result) < 0);
                        ctx.Z = (result == 0);
                        ctx.C = value1 >= value2;
                        ctx.V = (((value1 ^ value2) & (value1 ^ result)) >> 31) != 0;
                    }
                    if (ctx.Z == true) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        path = PathZeroOrThirteen;
                    }
                    else {
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        path = PathExit;
                    }
                }
            }
            // For 11, R0 still holds 11 from the slot when sub_803084C is called;
            // SetThankYouMailMenuState then gets R0 = 14.
            if (path == PathEleven) {
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0802A1CB;
                Funcs.sub_803084C(ctx);
                if (IsUnwinding && !TryResumeAt(0x0802A1CA)) return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint value = 0xE;
                    ctx.N = (((int)value) < 0);
                    ctx.Z = (value == 0);
                    ctx.R0 = value;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0802A1D1;
                Funcs.SetThankYouMailMenuState(ctx);
                if (IsUnwinding && !TryResumeAt(0x0802A1D0)) return;
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else if (path == PathTwelve) {
                Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                // Reads the structure pointer through R4 again, so this path depends on the calls
                // above leaving R4 holding 0x0203B2C4.
                ctx.R0 = Word(ctx.R4, 0x60416041);
                ctx.R1 = 0x2B;
                // Stores 43 (0x2B) at offset 4 of the structure, the same offset and value that
                // sub_802A230 compares to pick its branch.
                Write32(ctx.R0 + 4U, ctx.R1);
                // 0xEF << 2 = 956 (0x3BC); RestoreSavedWindows gets the pointer plus 0x3BC, the
                // same offset sub_802A230 passes to ShowWindows.
                ctx.R1 = (0xEF << 2);
                {
                    uint value1 = ctx.R0;
                    uint value2 = ctx.R1;
                    uint result = value1 + value2;
                    ctx.N = (((int)result) < 0);
                    ctx.Z = (result == 0);
                    ctx.C = result < value1;
                    ctx.V = (((value1 ^ result) & (value2 ^ result)) >> 31) != 0;
                    ctx.R0 = result;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0802A1E3;
                Funcs.RestoreSavedWindows(ctx);
                if (IsUnwinding && !TryResumeAt(0x0802A1E2)) return;
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0802A1E7;
                Funcs.ResetUnusedInputStruct(ctx);
                if (IsUnwinding && !TryResumeAt(0x0802A1E6)) return;
                Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // ShowWindows gets R0 = 0, R1 = 1 and R2 = 1; only N and Z are updated, from the
                // value 1.
                ctx.R0 = 0U;
                ctx.R1 = 1U;
                ctx.N = (((int)1U) < 0);
                ctx.Z = (1U == 0);
                ctx.R2 = 1U;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0802A1F1;
                Funcs.ShowWindows(ctx);
                if (IsUnwinding && !TryResumeAt(0x0802A1F0)) return;
                Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                ctx.R0 = Word(ctx.R4, 0x890089);
                // 0x86 << 2 = 536 (0x218); the byte at the pointer plus 0x218, zero-extended into
                // R0, becomes sub_8030D40's first argument, with R1 = 0.
                ctx.R1 = (0x86 << 2);
                {
                    uint value1 = ctx.R0;
                    uint value2 = ctx.R1;
                    uint result = value1 + value2;
                    ctx.C = result < value1;
                    ctx.V = (((value1 ^ result) & (value2 ^ result)) >> 31) != 0;
                    ctx.R0 = result;
                }
                ctx.R0 = Read8(ctx.R0, 0xF006F006);
                ctx.N = (((int)0) < 0);
                ctx.Z = (0 == 0);
                ctx.R1 = 0;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0802A201;
                Funcs.sub_8030D40(ctx);
                if (IsUnwinding && !TryResumeAt(0x0802A200)) return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    // This path ends by giving SetThankYouMailMenuState the value 18.
                    uint value = 0x12;
                    ctx.N = (((int)value) < 0);
                    ctx.Z = (value == 0);
                    ctx.R0 = value;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0802A207;
                Funcs.SetThankYouMailMenuState(ctx);
                if (IsUnwinding && !TryResumeAt(0x0802A206)) return;
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else if (path == PathZeroOrThirteen) {
                Cycles += 2 + CPUTiming.ROMFetch(6, 1, 1, 1, 1);
                // This path reloads 0x0203B2C4 into R0 directly instead of reading through R4.
                ctx.R0 = 0x0203B2C4;
                ctx.R0 = Word(ctx.R0, 0x890089);
                // 0xD7 << 2 = 860 (0x35C); sub_8035CC0 gets the pointer plus 0x35C with R1 = 2,
                // then sub_8030810 gets R0 = 1, and SetThankYouMailMenuState gets 16.
                ctx.R1 = (0xD7 << 2);
                {
                    uint value1 = ctx.R0;
                    uint value2 = ctx.R1;
                    uint result = value1 + value2;
                    ctx.C = result < value1;
                    ctx.V = (((value1 ^ result) & (value2 ^ result)) >> 31) != 0;
                    ctx.R0 = result;
                }
                ctx.N = (((int)2) < 0);
                ctx.Z = (2 == 0);
                ctx.R1 = 2;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0802A219;
                Funcs.sub_8035CC0(ctx);
                if (IsUnwinding && !TryResumeAt(0x0802A218)) return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.N = (((int)1) < 0);
                ctx.Z = (1 == 0);
                ctx.R0 = 1;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0802A21F;
                Funcs.sub_8030810(ctx);
                if (IsUnwinding && !TryResumeAt(0x0802A21E)) return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint value = 0x10;
                    ctx.N = (((int)value) < 0);
                    ctx.Z = (value == 0);
                    ctx.R0 = value;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0802A225;
                Funcs.SetThankYouMailMenuState(ctx);
                if (IsUnwinding && !TryResumeAt(0x0802A224)) return;
            }
            // Epilogue shared by every path, including PathExit, which reaches it without any
            // further calls.
            Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // The first 4 bytes drop the local slot, then R4 and the saved return address are
            // popped; R0 is overwritten with that address, so no value returned by the last call
            // survives in R0.
            ctx.R13 += 4U;
            {
                uint slot = ctx.R13;
                ctx.R4 = Read32(slot, 0x47004700);
            }
            ctx.R13 += 4U;
            {
                uint slot = ctx.R13;
                ctx.R0 = Read32(slot, 0xB2C4B2C4);
            }
            ctx.R13 += 4U;
            uint sp0 = ctx.R0;
            // The jump cost depends on the target and on whether bit 0 marks it as Thumb.
            Cycles += CPUTiming.JumpCycles(sp0, (sp0 & 1U) != 0);
            // A popped address equal to the entry return address needs nothing more, because the
            // C# caller resumes there when this method returns.
            if ((sp0 & ~1U) != r14) {
                // A target inside this routine's own address range is not passed on; it raises
                // JumpError instead.
                if (0x0802A176U <= (sp0 & ~1U) && (sp0 & ~1U) <= 0x0802A22FU) throw JumpError(nameof(sub_802A174), 0x0802A22AU, sp0);
                // Any other target is handed to IndirectJump with the full popped value, bit 0
                // included.
                IndirectJump(ctx, sp0);
            }
        }
        
        /// <summary>
        /// Calls sub_8030DA0 and continues only when it returns 2 or 3 as an unsigned value. It
        /// then runs a fixed setup sequence and calls SetThankYouMailMenuState with a value chosen
        /// from the word at offset 4 of the structure at 0x0203B2C4. No local slot is reserved, so
        /// only R4 and R14 are on the stack.
        /// </summary>
        [SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Must maintain pascal case!")]
        public static void sub_802A230(RecompContext ctx) {
            uint r14 = ctx.R14 & ~1U;
            Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint r13 = ctx.R13;
            uint address = r13 - 8U;
            Write32(address, ctx.R4);
            Write32(address + 4U, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(address, 2);
            ctx.R13 = r13 - 8U;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0802A237;
            Funcs.sub_8030DA0(ctx);
            if (IsUnwinding && !TryResumeAt(0x0802A236)) return;
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // C set with Z clear means R0 is unsigned-above 3 and the method goes straight to
                // the epilogue. For example, 5 gives C set and Z clear and skips; 3 sets Z and
                // goes on; 0xFFFFFFFF also counts as large and skips.
                uint value1 = ctx.R0;
                uint value2 = 0x3;
                uint result = value1 - value2;
                ctx.N = (((int)result) < 0);
                ctx.Z = (result == 0);
                ctx.C = value1 >= value2;
                ctx.V = (((value1 ^ value2) & (value1 ^ result)) >> 31) != 0;
            }
            if (ctx.C == true && ctx.Z == false) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint value1 = ctx.R0;
                    uint value2 = 0x2;
                    uint result = value1 - value2;
                    ctx.N = (((int)result) < 0);
                    ctx.Z = (result == 0);
                    ctx.C = value1 >= value2;
                    ctx.V = (((value1 ^ value2) & (value1 ^ result)) >> 31) != 0;
                }
                // C clear means R0 is unsigned-below 2, so 0 and 1 skip the work; the else branch
                // is reached only for 2 or 3.
                if (ctx.C == false) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0802A243;
                    Funcs.sub_8030DE4(ctx);
                    if (IsUnwinding && !TryResumeAt(0x0802A242)) return;
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0802A247;
                    Funcs.ResetUnusedInputStruct(ctx);
                    if (IsUnwinding && !TryResumeAt(0x0802A246)) return;
                    // R4 is set to 0x0203B2C4 only after sub_8030DE4 and ResetUnusedInputStruct,
                    // and is read again after ShowWindows and sub_803092C.
                    Cycles += 2 + CPUTiming.ROMFetch(7, 1, 1, 1, 1);
                    ctx.R4 = 0x0203B2C4;
                    ctx.R0 = Word(ctx.R4, 0x890089);
                    // ShowWindows receives the pointer plus 0x3BC in R0, with R1 = 1 and R2 = 1.
                    ctx.R1 = (0xEF << 2);
                    {
                        uint value1 = ctx.R0;
                        uint value2 = ctx.R1;
                        uint result = value1 + value2;
                        ctx.C = result < value1;
                        ctx.V = (((value1 ^ result) & (value2 ^ result)) >> 31) != 0;
                        ctx.R0 = result;
                    }
                    ctx.R1 = 1;
                    ctx.N = (((int)1) < 0);
                    ctx.Z = (1 == 0);
                    ctx.R2 = 1;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0802A259;
                    Funcs.ShowWindows(ctx);
                    if (IsUnwinding && !TryResumeAt(0x0802A258)) return;
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0802A25D;
                    Funcs.sub_803092C(ctx);
                    if (IsUnwinding && !TryResumeAt(0x0802A25C)) return;
                    Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    // R4 now becomes the structure pointer itself, and the word at the pointer
                    // plus 4 is loaded to be compared with 43 (0x2B).
                    ctx.R4 = Word(ctx.R4, 0x282B282BU);
                    ctx.R0 = Word(ctx.R4 + 4U, 0xD10DD10D);
                    {
                        uint value1 = ctx.R0;
                        uint value2 = 0x2B;
                        uint result = value1 - value2;
                        ctx.N = (((int)result) < 0);
                        ctx.Z = (result == 0);
                        ctx.C = value1 >= value2;
                        ctx.V = (((value1 ^ value2) & (value1 ^ result)) >> 31) != 0;
                    }
                    // When the word is not 43, R0 still holds that word, so
                    // SetThankYouMailMenuState receives it unchanged.
                    if (ctx.Z == false) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0802A285;
                        Funcs.SetThankYouMailMenuState(ctx);
                        if (IsUnwinding && !TryResumeAt(0x0802A284)) return;
                    }
                    else {
                        Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                        // When the word is 43: 0x87 << 2 = 540 (0x21C), so sub_8035CF4 gets the
                        // pointer plus 0x21C with R1 = 3 and R2 = 1, and SetThankYouMailMenuState
                        // then gets 17.
                        ctx.R1 = (0x87 << 2);
                        {
                            uint value1 = ctx.R4;
                            uint value2 = ctx.R1;
                            uint result = value1 + value2;
                            ctx.C = result < value1;
                            ctx.V = (((value1 ^ result) & (value2 ^ result)) >> 31) != 0;
                            ctx.R0 = result;
                        }
                        ctx.R1 = 3;
                        ctx.N = (((int)1) < 0);
                        ctx.Z = (1 == 0);
                        ctx.R2 = 1;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0802A273;
                        Funcs.sub_8035CF4(ctx);
                        if (IsUnwinding && !TryResumeAt(0x0802A272)) return;
                        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            uint value = 0x11;
                            ctx.N = (((int)value) < 0);
                            ctx.Z = (value == 0);
                            ctx.R0 = value;
                        }
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0802A279;
                        Funcs.SetThankYouMailMenuState(ctx);
                        if (IsUnwinding && !TryResumeAt(0x0802A278)) return;
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            // With no local slot, R4 is popped straight from the current R13, then the saved
            // return address is popped into R0.
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                uint slot = ctx.R13;
                ctx.R4 = Read32(slot, 0x47004700);
            }
            ctx.R13 += 4U;
            {
                uint slot = ctx.R13;
                ctx.R0 = Read32(slot, 0U);
            }
            ctx.R13 += 4U;
            uint sp0 = ctx.R0;
            Cycles += CPUTiming.JumpCycles(sp0, (sp0 & 1U) != 0);
            // Same return check as in sub_802A174: a matching address simply returns, a target
            // inside this routine's own range raises JumpError, and any other target goes to
            // IndirectJump.
            if ((sp0 & ~1U) != r14) {
                if (0x0802A232U <= (sp0 & ~1U) && (sp0 & ~1U) <= 0x0802A289U) throw JumpError(nameof(sub_802A230), 0x0802A288U, sp0);
                IndirectJump(ctx, sp0);
            }
        }
    }
}
