/*
 * Runs three guest ARM-style routines as C# against a shared register context ctx, with guest
 * memory in AGBModern.Memory and a global cycle count in AGBModern.Scheduler. Each routine adds
 * cycles for its instruction fetches, runs pending events once the count reaches NextEvent, saves
 * registers on the guest stack at R13, and restores them before leaving through the saved R14. All
 * three reach one structure through a pointer stored at a single fixed address.
 * DebugFieldMapWindow_Free copies 24 bytes into it, shows windows, frees it and zeroes the
 * pointer. ShowWindowsWithHeader sets byte and halfword fields around its window calls, and
 * PrintCurrentPageText prints a header, a number and two strings per entry.
 */
namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// If the word at the fixed address loaded into R4 is zero, only R4, R5 and the return
        /// address are saved and restored. Otherwise the routine copies two 12-byte blocks into the
        /// structure, shows windows, frees the structure and stores zero back, so a second call
        /// finds the pointer cleared and does nothing.
        /// </summary>
        public static void DebugFieldMapWindow_Free(LibRecomp.RecompContext ctx) {
            // ra is the caller's return address with bit 0 cleared. The exit path compares the
            // popped target against it to tell a plain return from a jump elsewhere.
            uint ra = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 2, 1, 2, 0);
            // Pending scheduler events run here, before any guest memory is touched, once the
            // cycle count has reached NextEvent.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            // Pushes R4, R5 and R14 as three words below the stack pointer, lowest address first.
            // SequentialSaving takes back cycles because the three stores are consecutive.
            uint _sp_0 = ctx.R13;
            uint _addr_1 = _sp_0 - 12;
            AGBModern.Memory.Write32(_addr_1, ctx.R4);
            AGBModern.Memory.Write32(_addr_1 + 4, ctx.R5);
            AGBModern.Memory.Write32(_addr_1 + 8, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_addr_1, 3);
            ctx.R13 = _sp_0 - 12;
            // R4 keeps the address of the global pointer for the whole body, and the code relies
            // on R4 surviving the calls below. Each use reloads the pointer from memory rather
            // than holding it in a register.
            ctx.R4 = 33796696;
            ctx.R2 = LibRecomp.Loads.Word(ctx.R4, 3491221527u);
            // Compares the pointer with zero. Only Z is read, and a zero pointer skips straight to
            // the epilogue.
            uint _rd_2 = ctx.R2;
            uint _rs_3 = 0;
            uint _res_4 = _rd_2 - _rs_3;
            ctx.N = (int)_res_4 < 0;
            ctx.Z = _res_4 == 0;
            ctx.C = _rd_2 >= _rs_3;
            ctx.V = (int)((_rd_2 ^ _rs_3) & (_rd_2 ^ _res_4)) < 0;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
            AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(5, 1, 3, 4, 2);
            // The word at offset 52 is an index i. The shift and add give 3*i, the next shift
            // gives 24*i, and 60 is added, so R1 = pointer + 24*i + 60. For i = 2 that is pointer
            // + 108.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R2 + 52, 403249161u);
            ctx.R1 = ctx.R0 << 1;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R1 = ctx.R1 << 3;
            ctx.R1 = ctx.R2 + ctx.R1;
            { uint _lr = ctx.R1;
            uint _rd_5 = _lr;
            uint _rs_6 = 60;
            uint _res_7 = _rd_5 + _rs_6;
            ctx.N = (int)_res_7 < 0;
            ctx.Z = _res_7 == 0;
            ctx.C = _res_7 < _rd_5;
            ctx.V = (int)((_rd_5 ^ _res_7) & (_rs_6 ^ _res_7)) < 0;
            ctx.R1 = _res_7; }
            // Copies 24 bytes from a fixed source address to the entry at R1 in two rounds of
            // three words, using R2, R3 and R5 for transfer. R0 and R1 advance by 12 after each
            // round, so the second round picks up where the first stopped.
            ctx.R0 = 135118704u;
            { uint _base = ctx.R0;
            uint _addr_8 = _base;
            ctx.R2 = AGBModern.Memory.Read32(_addr_8, 3358378028u);
            ctx.R3 = AGBModern.Memory.Read32(_addr_8 + 4, 3358378028u);
            ctx.R5 = AGBModern.Memory.Read32(_addr_8 + 8, 3358378028u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_addr_8, 3);
            ctx.R0 = _base + 12; }
            { uint _base = ctx.R1;
            uint _addr_9 = _base;
            AGBModern.Memory.Write32(_addr_9, ctx.R2);
            AGBModern.Memory.Write32(_addr_9 + 4, ctx.R3);
            AGBModern.Memory.Write32(_addr_9 + 8, ctx.R5);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_addr_9, 3);
            ctx.R1 = _base + 12; }
            { uint _base = ctx.R0;
            uint _addr_10 = _base;
            ctx.R2 = AGBModern.Memory.Read32(_addr_10, 4159109094u);
            ctx.R3 = AGBModern.Memory.Read32(_addr_10 + 4, 4159109094u);
            ctx.R5 = AGBModern.Memory.Read32(_addr_10 + 8, 4159109094u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_addr_10, 3);
            ctx.R0 = _base + 12; }
            { uint _base = ctx.R1;
            uint _addr_11 = _base;
            AGBModern.Memory.Write32(_addr_11, ctx.R2);
            AGBModern.Memory.Write32(_addr_11 + 4, ctx.R3);
            AGBModern.Memory.Write32(_addr_11 + 8, ctx.R5);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_addr_11, 3);
            ctx.R1 = _base + 12; }
            // R14 is set to the return point with bit 0 set. After the call, execution continues
            // only if no unwind is in progress or TryResumeAt accepts this site, whose address is
            // R14 minus 1 (134339377 becomes 134339376). Otherwise the routine returns at once
            // without restoring its registers.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl ResetUnusedInputStruct
            { ctx.R14 = 134339377u; Funcs.ResetUnusedInputStruct(ctx); if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134339376)) { return; } }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // ShowWindows gets R0 = pointer + 60, independent of the index at offset 52, with R1
            // and R2 both 1.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 553722113u);
            { uint _lr = ctx.R0;
            uint _rd_12 = _lr;
            uint _rs_13 = 60;
            uint _res_14 = _rd_12 + _rs_13;
            ctx.C = _res_14 < _rd_12;
            ctx.V = (int)((_rd_12 ^ _res_14) & (_rs_13 ^ _res_14)) < 0;
            ctx.R0 = _res_14; }
            ctx.R1 = 1;
            uint _mov_15 = 1;
            ctx.N = (int)_mov_15 < 0; ctx.Z = _mov_15 == 0; ctx.R2 = _mov_15;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl ShowWindows
            { ctx.R14 = 134339389u; Funcs.ShowWindows(ctx); if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134339388)) { return; } }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 2, 0, 1);
            // MemoryFree receives the pointer freshly reloaded through R4.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 4233493589u);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl MemoryFree
            { ctx.R14 = 134339395u; Funcs.MemoryFree(ctx); if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134339394)) { return; } }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // After the free, zero is stored to the global pointer so the entry check of the next
            // call sees null.
            uint _mov_16 = 0;
            ctx.N = (int)_mov_16 < 0; ctx.Z = _mov_16 == 0; ctx.R0 = _mov_16;
            AGBModern.Memory.Write32(ctx.R4, ctx.R0);
            }
            // Both paths meet here: R4 and R5 are popped, then the return target.
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // pop {r4,r5}
            { uint _base = ctx.R13;
            uint _addr_17 = _base;
            ctx.R4 = AGBModern.Memory.Read32(_addr_17, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(_addr_17 + 4, 1191200512u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_addr_17, 2);
            ctx.R13 = _base + 8; }
            { uint _base = ctx.R13;
            uint _addr_18 = _base;
            // The saved R14 is popped into R0. A target equal to ra returns normally, a
            // cleared-bit target within 70 bytes from 134339342 throws JumpError, and any other
            // goes to IndirectJump. The subtraction is unsigned, so targets below that start wrap
            // to large values and fail the range test.
            ctx.R0 = AGBModern.Memory.Read32(_addr_18, 2992157272u);
            ctx.R13 = _base + 4;
            uint _tgt_19 = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(_tgt_19, (_tgt_19 & 1) != 0);
            if ((_tgt_19 & ~1u) != ra) {
                if ((_tgt_19 & ~1u) - 134339342u < 70u) { throw LibRecomp.Recomp.JumpError("DebugFieldMapWindow_Free", 134339402, _tgt_19); }
                LibRecomp.Recomp.IndirectJump(ctx, _tgt_19); } }
        }

        /// <summary>
        /// Sets the bytes at offsets 156 to 159 of the structure behind the global pointer to 1, 0,
        /// 8 and 0, then shows windows. It then writes two halfwords derived from
        /// CalcEntriesTotalHeight into the indexed entry and shows windows again.
        /// </summary>
        public static void ShowWindowsWithHeader(LibRecomp.RecompContext ctx) {
            uint ra = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += 5 + LibRecomp.CPUTiming.ROMFetch(4, 6, 6, 5, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            // Saves R4 and R14. R4 then holds the address of the global pointer across all the
            // calls.
            uint _sp_0 = ctx.R13;
            uint _addr_1 = _sp_0 - 8;
            AGBModern.Memory.Write32(_addr_1, ctx.R4);
            AGBModern.Memory.Write32(_addr_1 + 4, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_addr_1, 2);
            ctx.R13 = _sp_0 - 8;
            ctx.R4 = 33796696;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 570434048u);
            uint _base_5 = ctx.R0;
            uint _baseImm_6 = 156u;
            ctx.R0 = _base_5 + _baseImm_6;
            // R1 is 1 for the store at offset 156, and R2 stays 0 to clear offsets 157 and 159.
            ctx.R2 = 0;
            ctx.R1 = 1;
            uint _off = 0;
            AGBModern.Memory.Write8(ctx.R0 + _off, (byte)ctx.R1);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 1879207938u);
            uint _base_7 = ctx.R0;
            uint _baseImm_8 = 157u;
            ctx.R0 = _base_7 + _baseImm_8;
            uint _off_9 = 0;
            AGBModern.Memory.Write8(ctx.R0 + _off_9, (byte)ctx.R2);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 554180872u);
            uint _base_10 = ctx.R0;
            uint _baseImm_11 = 158u;
            ctx.R0 = _base_10 + _baseImm_11;
            ctx.R1 = 8;
            uint _off_12 = 0;
            AGBModern.Memory.Write8(ctx.R0 + _off_12, (byte)ctx.R1);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 1879207938u);
            uint _rd_13 = ctx.R0;
            uint _rs_14 = 159;
            uint _res_15 = _rd_13 + _rs_14;
            ctx.N = (int)_res_15 < 0;
            ctx.Z = _res_15 == 0;
            ctx.C = _res_15 < _rd_13;
            ctx.V = (int)((_rd_13 ^ _res_15) & (_rs_14 ^ _res_15)) < 0;
            ctx.R0 = _res_15;
            uint _off_16 = 0;
            AGBModern.Memory.Write8(ctx.R0 + _off_16, (byte)ctx.R2);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl ResetUnusedInputStruct
            { ctx.R14 = 134339451u; Funcs.ResetUnusedInputStruct(ctx); if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134339450)) { return; } }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // ShowWindows is called with R0 = pointer + 60, R1 = 1 and R2 = 1, the same arguments
            // DebugFieldMapWindow_Free passes.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 553722113u);
            uint _rd_17 = ctx.R0;
            uint _rs_18 = 60;
            uint _res_19 = _rd_17 + _rs_18;
            ctx.C = _res_19 < _rd_17;
            ctx.V = (int)((_rd_17 ^ _res_19) & (_rs_18 ^ _res_19)) < 0;
            ctx.R0 = _res_19;
            ctx.R1 = 1;
            uint _mov_20 = 1;
            ctx.N = (int)_mov_20 < 0; ctx.Z = _mov_20 == 0; ctx.R2 = _mov_20;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl ShowWindows
            { ctx.R14 = 134339463u; Funcs.ShowWindows(ctx); if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134339462)) { return; } }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 0, 2, 0, 2);
            // CalcEntriesTotalHeight gets the signed halfword at offset 26 in R0 and 12 in R1, and
            // its result comes back in R0.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 1581276736u);
            uint _off_21 = 26u;
            ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R0 + _off_21, 4159436779u);
            uint _mov_22 = 12;
            ctx.N = (int)_mov_22 < 0; ctx.Z = _mov_22 == 0; ctx.R1 = _mov_22;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl CalcEntriesTotalHeight
            { ctx.R14 = 134339475u; Funcs.CalcEntriesTotalHeight(ctx); if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134339474)) { return; } }
            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(13, 2, 4, 2, 1);
            // The height h becomes h + 2, cut to 16 bits: the left shift drops the upper half,
            // then the arithmetic shift gives a sign-extended copy in R3 and the logical shift a
            // zero-extended one in R0. Both store the same low 16 bits. For h = 40, the halfword
            // at entry + 74 becomes 42 and the one at entry + 76 becomes 44.
            ctx.R0 = ctx.R0 + 2u;
            ctx.R0 = ctx.R0 << 16;
            // The entry address is pointer + 24*i + offset, where i is the word at offset 52,
            // recomputed for each of the two stores.
            ctx.R2 = LibRecomp.Loads.Word(ctx.R4, 5832793u);
            ctx.R3 = LibRecomp.Loads.Word(ctx.R2 + 52, 415832265u);
            ctx.R1 = ctx.R3 << 1;
            ctx.R1 = ctx.R1 + ctx.R3;
            ctx.R1 = ctx.R1 << 3;
            ctx.R1 = ctx.R2 + ctx.R1;
            ctx.R1 = ctx.R1 + 74;
            ctx.R3 = (uint)((int)ctx.R0 >> 16);
            ctx.R0 = ctx.R0 >> 16;
            AGBModern.Memory.Write16(ctx.R1, (ushort)ctx.R0);
            ctx.R1 = LibRecomp.Loads.Word(ctx.R2 + 52, 406853696u);
            ctx.R0 = ctx.R1 << 1;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 << 3;
            ctx.R2 = ctx.R2 + ctx.R0;
            ctx.R3 = ctx.R3 + 2u;
            uint _rd_23 = ctx.R2;
            uint _rs_24 = 76;
            uint _res_25 = _rd_23 + _rs_24;
            ctx.N = (int)_res_25 < 0;
            ctx.Z = _res_25 == 0;
            ctx.C = _res_25 < _rd_23;
            ctx.V = (int)((_rd_23 ^ _res_25) & (_rs_24 ^ _res_25)) < 0;
            ctx.R2 = _res_25;
            AGBModern.Memory.Write16(ctx.R2, (ushort)ctx.R3);
            // The input reset and window show run again after the halfwords are written.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl ResetUnusedInputStruct
            { ctx.R14 = 134339519u; Funcs.ResetUnusedInputStruct(ctx); if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134339518)) { return; } }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 553722113u);
            uint _rd_26 = ctx.R0;
            uint _rs_27 = 60;
            uint _res_28 = _rd_26 + _rs_27;
            ctx.C = _res_28 < _rd_26;
            ctx.V = (int)((_rd_26 ^ _res_28) & (_rs_27 ^ _res_28)) < 0;
            ctx.R0 = _res_28;
            ctx.R1 = 1;
            uint _mov_29 = 1;
            ctx.N = (int)_mov_29 < 0; ctx.Z = _mov_29 == 0; ctx.R2 = _mov_29;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            { ctx.R14 = 134339531u; Funcs.ShowWindows(ctx); if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134339530)) { return; } }
            // Pops R4 and then the return target, which is checked as in DebugFieldMapWindow_Free
            // but against a 126-byte span from 134339414.
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // pop r4
            { uint _base = ctx.R13;
            uint _addr_30 = _base;
            ctx.R4 = AGBModern.Memory.Read32(_addr_30, 1191200512u);
            ctx.R13 = _base + 4; }
            { uint _base = ctx.R13;
            uint _addr_31 = _base;
            ctx.R0 = AGBModern.Memory.Read32(_addr_31, 2992157272u);
            ctx.R13 = _base + 4;
            uint _tgt_32 = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(_tgt_32, (_tgt_32 & 1) != 0);
            if ((_tgt_32 & ~1u) != ra) {
                if ((_tgt_32 & ~1u) - 134339414u < 126u) { throw LibRecomp.Recomp.JumpError("ShowWindowsWithHeader", 134339534, _tgt_32); }
                LibRecomp.Recomp.IndirectJump(ctx, _tgt_32); } }
        }

        /// <summary>
        /// Prints a header string and a number, then two strings for each entry in a loop. The loop
        /// count is the signed halfword at offset 26 of the structure behind the global pointer,
        /// and every print passes the word at offset 52.
        /// </summary>
        public static void PrintCurrentPageText(LibRecomp.RecompContext ctx) {
            uint ra = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(1, 3, 4, 2, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            // Saves R4 to R7 and R14, then R8 by copying it into R7 and pushing that. A further 8
            // bytes are reserved for the stack arguments written at R13 and R13 + 4.
            uint _sp_0 = ctx.R13;
            uint _addr_1 = _sp_0 - 20;
            AGBModern.Memory.Write32(_addr_1, ctx.R4);
            AGBModern.Memory.Write32(_addr_1 + 4, ctx.R5);
            AGBModern.Memory.Write32(_addr_1 + 8, ctx.R6);
            AGBModern.Memory.Write32(_addr_1 + 12, ctx.R7);
            AGBModern.Memory.Write32(_addr_1 + 16, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_addr_1, 5);
            ctx.R13 = _sp_0 - 20;
            ctx.R7 = ctx.R8;
            uint _sp_2 = ctx.R13;
            AGBModern.Memory.Write32(_sp_2 - 4, ctx.R7);
            ctx.R13 = _sp_2 - 4;
            ctx.R13 = ctx.R13 - 8;
            ctx.R5 = 33796696;
            // CallPrepareTextbox_8008C54 and sub_80073B8 each receive the word at offset 52 in R0,
            // with the pointer reloaded before each.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R5, 4159436779u);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0 + 52, 4164417591u);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl CallPrepareTextbox_8008C54
            { ctx.R14 = 134339559u; Funcs.CallPrepareTextbox_8008C54(ctx); if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134339558)) { return; } }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 2, 1, 1);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R5, 4159305705u);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0 + 52, 4226153445u);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl sub_80073B8
            { ctx.R14 = 134339567u; Funcs.sub_80073B8(ctx); if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134339566)) { return; } }
            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(4, 2, 2, 2, 1);
            // The first PrintStringOnWindow gets R0 = 10, R1 = 0, R2 = a fixed address, R3 = the
            // word at offset 52, and a zero stack word as its fifth argument.
            ctx.R2 = 135118752u;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R5, 536879104u);
            ctx.R3 = LibRecomp.Loads.Word(ctx.R0 + 52, 2415955968u);
            ctx.R0 = 0;
            AGBModern.Memory.Write32(ctx.R13, ctx.R0);
            ctx.R0 = 10;
            uint _mov_3 = 0;
            ctx.N = (int)_mov_3 < 0; ctx.Z = _mov_3 == 0; ctx.R1 = _mov_3;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl PrintStringOnWindow
            { ctx.R14 = 134339585u; Funcs.PrintStringOnWindow(ctx); if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134339584)) { return; } }
            AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(8, 1, 4, 2, 3);
            ctx.R1 = LibRecomp.Loads.Word(ctx.R5, 815673502u);
            ctx.R0 = ctx.R1;
            uint _base_4 = ctx.R0;
            uint _baseImm_5 = 158u;
            ctx.R0 = _base_4 + _baseImm_5;
            // The byte b at offset 158 gives R0 = 8*b - 2, so the 8 stored by
            // ShowWindowsWithHeader yields 62. R2 is the signed halfword at offset 30 plus 1, R3
            // is 2, and the two stack words are 7 and the word at offset 52.
            ctx.R4 = AGBModern.Memory.Read8(ctx.R0, 1006779394u);
            ctx.R4 = ctx.R4 << 3;
            ctx.R4 = ctx.R4 - 2u;
            ctx.R0 = 30;
            ctx.R2 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R0, 537337863u);
            ctx.R2 = ctx.R2 + 1u;
            ctx.R0 = 7;
            AGBModern.Memory.Write32(ctx.R13, ctx.R0);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R1 + 52, 471866400u);
            AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R0);
            uint _rd_6 = ctx.R4;
            uint _rs_7 = 0;
            uint _res_8 = _rd_6 + _rs_7;
            ctx.C = _res_8 < _rd_6;
            ctx.V = (int)((_rd_6 ^ _res_8) & (_rs_7 ^ _res_8)) < 0;
            ctx.R0 = _res_8;
            ctx.R1 = 0;
            uint _mov_9 = 2;
            ctx.N = (int)_mov_9 < 0; ctx.Z = _mov_9 == 0; ctx.R3 = _mov_9;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl PrintNumOnWindow
            { ctx.R14 = 134339621u; Funcs.PrintNumOnWindow(ctx); if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134339620)) { return; } }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 0, 2, 0, 2);
            // R6 is the loop counter i, starting at 0. The signed compare with the count at offset
            // 26 skips the loop when the count is zero or negative.
            ctx.R6 = 0;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R5, 1581276736u);
            ctx.R1 = 26u;
            ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R1, 3660962357u);
            uint _rd_10 = ctx.R6;
            uint _rs_11 = ctx.R0;
            uint _res_12 = _rd_10 - _rs_11;
            ctx.N = (int)_res_12 < 0;
            ctx.Z = _res_12 == 0;
            ctx.C = _rd_10 >= _rs_11;
            ctx.V = (int)((_rd_10 ^ _rs_11) & (_rd_10 ^ _res_12)) < 0;
            if (ctx.N == ctx.V) {
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Inside the loop R5 is reused as a table pointer, so R7 keeps the global pointer's
            // address. R8 holds 0, written as the stack argument of each string print. The loop
            // relies on R4 to R8 surviving the calls.
            ctx.R7 = ctx.R5;
            ctx.R8 = ctx.R6;
            while (true)
            {
            AGBModern.Scheduler.Cycles += 6 + LibRecomp.CPUTiming.ROMFetch(14, 2, 5, 2, 5);
            // Events are checked at the top of every iteration, not only once on entry.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            // The halfwords at offsets 28 and 30 are multiplied and i is added. The sum is
            // sign-extended from 16 bits to k, and R5 = 135379700 + 12*k. With halfwords 2 and 5
            // and i = 1, k = 11 and R5 is 132 bytes past that base.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R7, 2340522881u);
            ctx.R2 = LibRecomp.Loads.Halfword(ctx.R0 + 30, 471014419u);
            ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0 + 28, 1129005899u);
            ctx.R3 = ctx.R2;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.Multiply(ctx.R3);
            uint _mul_13 = ctx.R1 * ctx.R3;
            ctx.R3 = _mul_13;
            ctx.R1 = ctx.R3;
            ctx.R1 = ctx.R1 + ctx.R6;
            ctx.R1 = ctx.R1 << 16;
            ctx.R1 = (uint)((int)ctx.R1 >> 16);
            ctx.R5 = ctx.R1 << 1;
            ctx.R5 = ctx.R5 + ctx.R1;
            ctx.R5 = ctx.R5 << 2;
            ctx.R1 = 135379700u;
            ctx.R5 = ctx.R5 + ctx.R1;
            ctx.R2 = 4u;
            // The signed halfword j at R5 + 4 selects a 28-byte record: j*8 - j gives 7*j, and the
            // shift by 2 gives 28*j. For j = 3, R4 is 84 bytes past 135366896.
            ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R5 + ctx.R2, 442767972u);
            ctx.R4 = ctx.R1 << 3;
            ctx.R4 = ctx.R4 - ctx.R1;
            ctx.R4 = ctx.R4 << 2;
            ctx.R1 = 135366896u;
            ctx.R4 = ctx.R4 + ctx.R1;
            uint _rd_14 = ctx.R6;
            uint _rs_15 = 0;
            uint _res_16 = _rd_14 + _rs_15;
            ctx.N = (int)_res_16 < 0;
            ctx.Z = _res_16 == 0;
            ctx.C = _res_16 < _rd_14;
            ctx.V = (int)((_rd_14 ^ _res_16) & (_rs_15 ^ _res_16)) < 0;
            ctx.R1 = _res_16;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl GetMenuEntryYCoord
            { ctx.R14 = 134339685u; Funcs.GetMenuEntryYCoord(ctx); if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134339684)) { return; } }
            // GetMenuEntryYCoord got the pointer in R0 and i in R1, and its result is passed on as
            // R1. The first string is the word at R4, printed with R0 = 8.
            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 1, 2, 2, 1);
            uint _rd_17 = ctx.R0;
            uint _rs_18 = 0;
            uint _res_19 = _rd_17 + _rs_18;
            ctx.C = _res_19 < _rd_17;
            ctx.V = (int)((_rd_17 ^ _res_19) & (_rs_18 ^ _res_19)) < 0;
            ctx.R1 = _res_19;
            ctx.R2 = LibRecomp.Loads.Word(ctx.R4, 1799580483u);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R7, 1178617408u);
            ctx.R3 = LibRecomp.Loads.Word(ctx.R0 + 52, 2415955968u);
            ctx.R0 = ctx.R8;
            AGBModern.Memory.Write32(ctx.R13, ctx.R0);
            uint _mov_20 = 8;
            ctx.N = (int)_mov_20 < 0; ctx.Z = _mov_20 == 0; ctx.R0 = _mov_20;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl PrintStringOnWindow
            { ctx.R14 = 134339703u; Funcs.PrintStringOnWindow(ctx); if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134339702)) { return; } }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // GetMenuEntryYCoord is called again because the first result in R1 does not survive
            // the print call. The second string is the word at R5 + 8, printed with R0 = 62.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R7, 4160092149u);
            uint _rd_21 = ctx.R6;
            uint _rs_22 = 0;
            uint _res_23 = _rd_21 + _rs_22;
            ctx.N = (int)_res_23 < 0;
            ctx.Z = _res_23 == 0;
            ctx.C = _res_23 < _rd_21;
            ctx.V = (int)((_rd_21 ^ _res_23) & (_rs_22 ^ _res_23)) < 0;
            ctx.R1 = _res_23;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            { ctx.R14 = 134339711u; Funcs.GetMenuEntryYCoord(ctx); if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134339710)) { return; } }
            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 1, 2, 2, 1);
            uint _rd_24 = ctx.R0;
            uint _rs_25 = 0;
            uint _res_26 = _rd_24 + _rs_25;
            ctx.C = _res_26 < _rd_24;
            ctx.V = (int)((_rd_24 ^ _res_26) & (_rs_25 ^ _res_26)) < 0;
            ctx.R1 = _res_26;
            ctx.R2 = LibRecomp.Loads.Word(ctx.R5 + 8, 1799580483u);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R7, 1178617408u);
            ctx.R3 = LibRecomp.Loads.Word(ctx.R0 + 52, 2415955968u);
            ctx.R0 = ctx.R8;
            AGBModern.Memory.Write32(ctx.R13, ctx.R0);
            uint _mov_27 = 62;
            ctx.N = (int)_mov_27 < 0; ctx.Z = _mov_27 == 0; ctx.R0 = _mov_27;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl PrintStringOnWindow
            { ctx.R14 = 134339729u; Funcs.PrintStringOnWindow(ctx); if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134339728)) { return; } }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 0, 2, 0, 2);
            // i is incremented and compared with the count, which is reloaded from offset 26 on
            // each pass. The loop ends once i >= count as a signed compare (N == V).
            ctx.R6 = ctx.R6 + 1u;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R7, 1581276736u);
            ctx.R1 = 26u;
            ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R1, 3687570379u);
            uint _rd_28 = ctx.R6;
            uint _rs_29 = ctx.R0;
            uint _res_30 = _rd_28 - _rs_29;
            ctx.N = (int)_res_30 < 0;
            ctx.Z = _res_30 == 0;
            ctx.C = _rd_28 >= _rs_29;
            ctx.V = (int)((_rd_28 ^ _rs_29) & (_rd_28 ^ _res_30)) < 0;
            if (ctx.N == ctx.V) {
            break;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            }
            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 2, 1);
            // sub_80073E0 receives the word at offset 52, loaded through the fixed address because
            // R5 no longer holds it.
            ctx.R0 = 33796696;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 4159305705u);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0 + 52, 4221434781u);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl sub_80073E0
            { ctx.R14 = 134339751u; Funcs.sub_80073E0(ctx); if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134339750)) { return; } }
            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            // Releases the 8 argument bytes, restores R8 by way of R3, and pops R4 to R7. The
            // return target is then popped and checked against a 238-byte span from 134339542.
            ctx.R13 = ctx.R13 + 8u;
            { uint _base = ctx.R13;
            uint _addr_31 = _base;
            ctx.R3 = AGBModern.Memory.Read32(_addr_31, 3169893616u);
            ctx.R13 = _base + 4;
            ctx.R8 = ctx.R3; }
            { uint _base = ctx.R13;
            uint _addr_32 = _base;
            ctx.R4 = AGBModern.Memory.Read32(_addr_32, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(_addr_32 + 4, 1191200512u);
            ctx.R6 = AGBModern.Memory.Read32(_addr_32 + 8, 1191200512u);
            ctx.R7 = AGBModern.Memory.Read32(_addr_32 + 12, 1191200512u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_addr_32, 4);
            ctx.R13 = _base + 16; }
            { uint _base = ctx.R13;
            uint _addr_33 = _base;
            ctx.R0 = AGBModern.Memory.Read32(_addr_33, 0u);
            ctx.R13 = _base + 4;
            uint _tgt_34 = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(_tgt_34, (_tgt_34 & 1) != 0);
            if ((_tgt_34 & ~1u) != ra) {
                if ((_tgt_34 & ~1u) - 134339542u < 238u) { throw LibRecomp.Recomp.JumpError("PrintCurrentPageText", 134339760, _tgt_34); }
                LibRecomp.Recomp.IndirectJump(ctx, _tgt_34); } }
        }
    }
}
