/*
 * Runs a mode loop on an emulated ARM register context. RunGameMode_Async saves R4–R10 and the
 * return address and reserves a 556-byte stack frame. It reads script variable 24 to pick a
 * starting mode in R7, then loops: each pass shows the friend-area map, runs the world-map dungeon
 * pick, or runs xxx_script_related_8001334_Async, leaving a result code in R5. A second dispatch
 * on R5 prepares the argument blocks in the frame, and most codes then run
 * LoadAndRunQuickSaveDungeon_Async, whose halfword outcome picks the next R7 through a table in
 * emulated memory or ends the loop. Every call charges Scheduler.Cycles, and the method returns at
 * once if the runtime is unwinding and cannot resume at the call site.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Takes one argument in R0, copied to R4 and read only by the start-mode dispatch, and
            /// returns a value in R0. In the loop R7 is the current mode and R5 the last result
            /// code; R8, R9 and R10 hold values that must survive the calls made within a pass. The
            /// argument only matters when variable 24 reads 7: 2 turns the start mode into 8, 3
            /// turns it into 11 with a quick save, and any other value keeps 7.
            /// </summary>
            public static void RunGameMode_Async(RecompContext ctx) {
                // Bit 0 of R14 is the interworking bit that selects the caller's instruction set,
                // so it is cleared here. The epilogue compares the popped return address against
                // this value to tell a plain return from a jump anywhere else.
                uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
                uint lhs, rhs, res;
                // Charges the entry cost before any work and lets due scheduler events run if
                // Cycles has reached NextEvent. The same check is repeated at the head of the main
                // loop, at the head of the inner table loop and before the two result-code exits,
                // so events still fall due while the loop keeps spinning.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 3, 2, 1, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Stores R4–R7 and R14 as five words below the stack pointer, lowest register at
                // the lowest address, and only then lowers R13; SequentialSaving credits back
                // cycles for the burst store. Example: R13 = 1000 puts R4 at 980 and R14 at 996,
                // and leaves R13 = 980.
                uint frame = ctx.R13 - 20u;
                Memory.Write32(frame, ctx.R4);
                Memory.Write32(frame + 4u, ctx.R5);
                Memory.Write32(frame + 8u, ctx.R6);
                Memory.Write32(frame + 12u, ctx.R7);
                Memory.Write32(frame + 16u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
                ctx.R13 = frame;
                // R8–R10 are copied into R5–R7 and stored as a second block of three words below
                // the first. The epilogue must undo the two blocks in reverse: it pops these three
                // words through R3–R5 back into R8–R10 before it pops R4–R7.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                frame = ctx.R13 - 12u;
                Memory.Write32(frame, ctx.R5);
                Memory.Write32(frame + 4u, ctx.R6);
                Memory.Write32(frame + 8u, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
                ctx.R13 = frame;
                // 0xFFFFFDD4 is -556 in two's complement, so adding it reserves a 556-byte local
                // frame. The epilogue adds back 139 << 2 = 556. Every sp+N offset named in the
                // comments below is relative to this new R13, from sp+4 up to sp+554.
                ctx.R4 = 0xFFFFFDD4u;
                ctx.R13 = ctx.R13 + ctx.R4;
                // Adding zero moves the argument into R4 the way a flag-setting add would, so C, V
                // and the registers match the emulated instruction. R4 is read by the start-mode
                // dispatch and is reused as scratch afterwards.
                lhs = ctx.R0;
                rhs = 0u;
                res = lhs + rhs;
                // ARM add flags: C is set when the 32-bit sum wraps (res < lhs), and V when both
                // operands share a sign that the result lacks. With rhs = 0 neither can be set, so
                // the add only copies the value.
                ctx.C = res < lhs;
                ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                ctx.R4 = res;
                // Calls GetScriptVarValue with R0 = 0 and R1 = 24 as its arguments; the result in
                // R0 becomes the starting mode in R7.
                ctx.R0 = 0u;
                ctx.R1 = 24u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Each call first stores the return site in R14 with bit 0 set (here 134220265).
                // Then, if the runtime is unwinding, it asks to resume at the same site with bit 0
                // clear (134220264). When that fails the method returns at once, without running
                // its epilogue or restoring any register.
                ctx.R14 = 134220265u;
                Funcs.GetScriptVarValue(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220264u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // R7 receives the value through a flag-setting add of zero. R10 is zeroed here and
                // is the value R0 returns, unless a later exit sets it to 1.
                lhs = ctx.R0;
                rhs = 0u;
                res = lhs + rhs;
                ctx.C = res < lhs;
                ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                ctx.R7 = res;
                ctx.R0 = 0u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                ctx.R10 = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134220275u;
                Funcs.ResetSoundEffectCounters(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220274u)) return;
                // FadeOutAllMusic is called with 16 in R0 after the sound-effect counters are
                // reset.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 16u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134220281u;
                Funcs.FadeOutAllMusic(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220280u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Start-mode normalisation for values other than 7: 0 and 11 are kept and anything
                // else is forced to 1. Example: variable 24 = 4 gives R7 = 1, 0 stays 0, and 11
                // stays 11.
                res = ctx.R7 - 7u;
                ctx.Z = res == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    lhs = ctx.R7;
                    rhs = 0u;
                    res = lhs - rhs;
                    ctx.Z = res == 0u;
                    // ARM compare flags: C means no borrow (lhs >= rhs unsigned), and V is signed
                    // overflow, which happens when the operands differ in sign and the result's
                    // sign differs from lhs. Many of these flags are only written to keep ctx in
                    // step; the branch here reads only Z.
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        lhs = ctx.R7;
                        rhs = 11u;
                        res = lhs - rhs;
                        ctx.Z = res == 0u;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R7 = 1u;
                        }
                    }
                } else {
                    // Mode 7 depends on the argument saved in R4: 2 switches to mode 8, 3 to mode
                    // 11, and anything else keeps 7.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    lhs = ctx.R4;
                    rhs = 2u;
                    res = lhs - rhs;
                    ctx.Z = res == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R7 = 8u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        lhs = ctx.R4;
                        rhs = 3u;
                        res = lhs - rhs;
                        ctx.Z = res == 0u;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            // With argument 3, variable 24 is rewritten to 11 (R0 = 0, R1 = 24, R2
                            // = 11). sub_8096BD0 then runs with whatever R0 the setter returned,
                            // and QuickSave_Async is called with 3, all before the loop starts.
                            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                            ctx.R7 = 11u;
                            ctx.R0 = 0u;
                            ctx.R1 = 24u;
                            ctx.R2 = 11u;
                            ctx.N = (int)ctx.R2 < 0;
                            ctx.Z = ctx.R2 == 0u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134220313u;
                            Funcs.SetScriptVarValue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220312u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134220317u;
                            Funcs.sub_8096BD0(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220316u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 3u;
                            ctx.N = (int)ctx.R0 < 0;
                            ctx.Z = ctx.R0 == 0u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134220323u;
                            Funcs.QuickSave_Async(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220322u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                // ClearScriptVarArray is called with 0 and 65 before the first pass. The same call
                // follows each dungeon run below that does not end the loop.
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0u;
                ctx.R1 = 65u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134220355u;
                Funcs.ClearScriptVarArray(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220354u)) return;
                // Main dispatch loop; R7 is this pass's mode. Mode 4 shows the friend-area map and
                // mode 5 runs the world-map dungeon pick. Modes 8 and 7 go straight to the result
                // handling with R5 = 0 and 2. Any other mode runs xxx_script_related_8001334_Async
                // with R7 as its argument, after a money-and-item removal for modes 11 and 12.
                // continue starts a new pass with the updated R7; break leaves with R10 as the
                // return value.
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    lhs = ctx.R7;
                    rhs = 4u;
                    res = lhs - rhs;
                    ctx.Z = res == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    // Mode 4: friend-area map.
                    if (ctx.Z) {
                        // Reads variable 13 (R0 = 0, R1 = 13), sign-extends its low 16 bits and
                        // converts the result with MapIdToFriendAreaId. The low byte of that
                        // result is kept in R4 and later stored at sp+4.
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = 0u;
                        ctx.R1 = 13u;
                        ctx.N = (int)ctx.R1 < 0;
                        ctx.Z = ctx.R1 == 0u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134220367u;
                        Funcs.GetScriptVarValue(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220366u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // Shifting left 16 and then arithmetic right 16 sign-extends the low
                        // halfword. Example: 0x0000FFFE becomes 0xFFFFFFFE (-2), and 0x00000005
                        // stays 5.
                        ctx.R0 = ctx.R0 << 16;
                        res = (uint)((int)ctx.R0 >> 16);
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0u;
                        ctx.C = (ctx.R0 & 0x8000u) != 0u;
                        ctx.R0 = res;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134220375u;
                        Funcs.MapIdToFriendAreaId(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220374u)) return;
                        // Adding zero copies the friend-area id into R4. The left and right shifts
                        // by 24 then keep only its low byte: 0x00000123 becomes 0x23.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 1, 0, 1);
                        lhs = ctx.R0;
                        rhs = 0u;
                        res = lhs + rhs;
                        ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                        ctx.R4 = res;
                        ctx.R4 = ctx.R4 << 24;
                        res = ctx.R4 >> 24;
                        ctx.C = (ctx.R4 & 0x800000u) != 0u;
                        ctx.R4 = res;
                        // MemoryAlloc gets a size of 20016 in R0 and 8 in R1. The returned pointer
                        // is kept at sp+8 so that it can be read back and passed to MemoryFree
                        // after the map screen returns.
                        ctx.R0 = 20016u;
                        ctx.R1 = 8u;
                        ctx.N = (int)ctx.R1 < 0;
                        ctx.Z = ctx.R1 == 0u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134220389u;
                        Funcs.MemoryAlloc(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220388u)) return;
                        // The block at sp is the map's argument: byte sp+4 holds the friend-area
                        // id, byte sp+5 the result of CheckQuest(9), and word sp+8 the allocation.
                        // ShowFriendAreasMap_Async receives R0 = sp and, as the reads below show,
                        // leaves its result in byte sp+12.
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 2, 2, 0, 0);
                        Memory.Write32(ctx.R13 + 8u, ctx.R0);
                        ctx.R0 = ctx.R13;
                        Memory.Write8(ctx.R0 + 4u, (byte)ctx.R4);
                        ctx.R0 = 9u;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134220401u;
                        Funcs.CheckQuest(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220400u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                        ctx.R1 = ctx.R13;
                        Memory.Write8(ctx.R1 + 5u, (byte)ctx.R0);
                        ctx.R0 = ctx.R13;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134220411u;
                        Funcs.ShowFriendAreasMap_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220410u)) return;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                        // The allocation is released straight after the map returns, so its
                        // pointer at sp+8 is not used again in this pass.
                        ctx.R0 = Loads.Word(ctx.R13 + 8u, 4239850678u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134220417u;
                        Funcs.MemoryFree(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220416u)) return;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R0 = ctx.R13;
                        // Byte sp+12 is tested twice. 58 leaves variables 13 and 14 untouched. 0
                        // stores 9 into variable 13. Any other value is converted by
                        // FriendAreaIdToMapId, sign-extended from 16 bits and stored into variable
                        // 13. In the last two cases variable 14 is then set to 0.
                        ctx.R0 = Memory.Read8(ctx.R0 + 12u, 3497250931u);
                        res = ctx.R0 - 58u;
                        ctx.Z = res == 0u;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            ctx.R0 = ctx.R13;
                            ctx.R0 = Memory.Read8(ctx.R0 + 12u, 3490172935u);
                            lhs = ctx.R0;
                            rhs = 0u;
                            res = lhs - rhs;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0u;
                            ctx.C = lhs >= rhs;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.R2 = 9u;
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134220437u;
                                Funcs.FriendAreaIdToMapId(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220436u)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                // FriendAreaIdToMapId receives the byte still in R0 from the
                                // second read; its 16-bit sign-extended result becomes the third
                                // argument, R2, of the setter.
                                ctx.R0 = ctx.R0 << 16;
                                res = (uint)((int)ctx.R0 >> 16);
                                ctx.C = (ctx.R0 & 0x8000u) != 0u;
                                ctx.R2 = res;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = 0u;
                            ctx.R1 = 13u;
                            ctx.N = (int)ctx.R1 < 0;
                            ctx.Z = ctx.R1 == 0u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134220459u;
                            // Variable 13 gets R2 (9 or the converted id); the next call clears
                            // variable 14 with R2 = 0.
                            Funcs.SetScriptVarValue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220458u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                            ctx.R0 = 0u;
                            ctx.R1 = 14u;
                            ctx.R2 = 0u;
                            ctx.N = (int)ctx.R2 < 0;
                            ctx.Z = ctx.R2 == 0u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134220469u;
                            Funcs.SetScriptVarValue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220468u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        // Every mode-4 pass ends in mode 2, which takes the general script path on
                        // the next pass.
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R7 = 2u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        continue;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Mode 5: world-map dungeon pick.
                    lhs = ctx.R7;
                    rhs = 5u;
                    res = lhs - rhs;
                    ctx.Z = res == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    if (ctx.Z) {
                        // Variable 18, sign-extended from 16 bits, is kept in R8 across every call
                        // below and is written to variable 19 if a dungeon is chosen.
                        // ScriptDungeonIdToDungeonId turns it into a dungeon byte, kept in R6
                        // after the 24-bit shift pair.
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = 0u;
                        ctx.R1 = 18u;
                        ctx.N = (int)ctx.R1 < 0;
                        ctx.Z = ctx.R1 == 0u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134220483u;
                        Funcs.GetScriptVarValue(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220482u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 16;
                        res = (uint)((int)ctx.R0 >> 16);
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0u;
                        ctx.C = (ctx.R0 & 0x8000u) != 0u;
                        ctx.R0 = res;
                        ctx.R8 = ctx.R0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134220493u;
                        Funcs.ScriptDungeonIdToDungeonId(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220492u)) return;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.R6 = ctx.R0 >> 24;
                        ctx.R4 = 0u;
                        // R5 = sp+297 is the base of a 63-byte table filled by the inner loop; R4
                        // counts from 0.
                        ctx.R5 = 297u;
                        ctx.R5 = ctx.R5 + ctx.R13;
                        // Inner loop: for R4 = 0..62, sub_80A28F0 is called with R4's low byte and
                        // its result byte is stored at sp+297+R4. The last store is for R4 = 62,
                        // at sp+359, just below the word at sp+360.
                        while (true) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }
                            ctx.R0 = ctx.R4 << 24;
                            res = ctx.R0 >> 24;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0u;
                            ctx.C = (ctx.R0 & 0x800000u) != 0u;
                            ctx.R0 = res;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134220511u;
                            Funcs.sub_80A28F0(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220510u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                            ctx.R1 = ctx.R5 + ctx.R4;
                            Memory.Write8(ctx.R1, (byte)ctx.R0);
                            ctx.R4 = ctx.R4 + 1u;
                            lhs = ctx.R4;
                            rhs = 62u;
                            res = lhs - rhs;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0u;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                            // Z clear with N equal to V is the signed greater-than test, so the
                            // loop ends once R4 passes 62. Example: after index 62 is stored, R4
                            // becomes 63, 63 - 62 = 1 is positive and non-zero, and the loop
                            // exits.
                            if (!ctx.Z && ctx.N == ctx.V) {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // Dungeon byte 99 skips the world map entirely and drops back to mode 2. A
                        // zero byte at sp+364 after the map closes does the same.
                        res = ctx.R6 - 99u;
                        ctx.Z = res == 0u;
                        bool dungeonChosen = false;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            // The map's argument block starts at sp+184, kept in R5 for the call.
                            // Byte sp+188 is set to 63, and sp+192 is filled by sub_80011CC from
                            // the dungeon byte in R6. Byte sp+197 of that result is copied to
                            // sp+296, just before the 63-byte table.
                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                            ctx.R4 = ctx.R13 + 184u;
                            ctx.R0 = 63u;
                            Memory.Write8(ctx.R4 + 4u, (byte)ctx.R0);
                            ctx.R0 = ctx.R13 + 192u;
                            lhs = ctx.R6;
                            rhs = 0u;
                            res = lhs + rhs;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0u;
                            ctx.C = res < lhs;
                            ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                            ctx.R1 = res;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134220539u;
                            Funcs.sub_80011CC(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220538u)) return;
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                            ctx.R1 = Memory.Read8(ctx.R4 + 13u, 1879142401u);
                            ctx.R0 = ctx.R13 + 296u;
                            Memory.Write8(ctx.R0, (byte)ctx.R1);
                            // sub_80A2750 takes variable 18 from R8. Its result, sign-extended
                            // from 16 bits, picks how byte sp+204 and the 88-byte area at sp+208
                            // are prepared: 1 consults sub_80990EC, 2 consults sub_8096A08, and
                            // any other value leaves them as they are.
                            ctx.R0 = ctx.R8;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134220551u;
                            Funcs.sub_80A2750(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220550u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 16;
                            ctx.R0 = (uint)((int)ctx.R0 >> 16);
                            ctx.R5 = ctx.R4;
                            lhs = ctx.R0;
                            rhs = 1u;
                            res = lhs - rhs;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0u;
                            ctx.C = lhs >= rhs;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                // For result 1, sub_80990EC gets R0 = sp+372 and R1 = variable 18,
                                // and only the low byte of its result is tested. If it is nonzero,
                                // byte sp+384 is copied to sp+204 and memcpy copies 88 bytes from
                                // sp+396 to sp+208.
                                ctx.R4 = ctx.R13 + 368u;
                                ctx.R0 = ctx.R13 + 372u;
                                ctx.R1 = ctx.R8;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134220583u;
                                Funcs.sub_80990EC(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220582u)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = ctx.R0 << 24;
                                lhs = ctx.R0;
                                rhs = 0u;
                                res = lhs - rhs;
                                ctx.Z = res == 0u;
                                ctx.C = lhs >= rhs;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 1, 1);
                                    ctx.R0 = Memory.Read8(ctx.R4 + 16u, 2822023220u);
                                    Memory.Write8(ctx.R5 + 20u, (byte)ctx.R0);
                                    ctx.R0 = ctx.R13 + 208u;
                                    ctx.R1 = ctx.R13 + 396u;
                                    ctx.R2 = 88u;
                                    ctx.N = (int)ctx.R2 < 0;
                                    ctx.Z = ctx.R2 == 0u;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134220603u;
                                    Funcs.memcpy(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220602u)) return;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                lhs = ctx.R0;
                                rhs = 2u;
                                res = lhs - rhs;
                                ctx.N = (int)res < 0;
                                ctx.Z = res == 0u;
                                ctx.C = lhs >= rhs;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    // For result 2, sub_8096A08 gets the byte at sp+192 and the
                                    // buffer sp+208. The low byte of its result is folded to 0 or
                                    // 1 and written to sp+204. Example: 0x0000010C gives 0x0C,
                                    // which is nonzero, so 1 is stored; 0x00000100 gives 0 and
                                    // stores 0.
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                    ctx.R0 = Memory.Read8(ctx.R5 + 8u, 4036358293u);
                                    ctx.R1 = ctx.R13 + 208u;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134220613u;
                                    Funcs.sub_8096A08(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220612u)) return;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R0 << 24;
                                    ctx.R0 = ctx.R0 >> 24;
                                    lhs = ctx.R0;
                                    rhs = 0u;
                                    res = lhs - rhs;
                                    ctx.Z = res == 0u;
                                    ctx.C = lhs >= rhs;
                                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                    if (ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        ctx.R0 = 1u;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                    Memory.Write8(ctx.R5 + 20u, (byte)ctx.R0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                            }
                            // A 25716-byte block from MemoryAlloc (second argument 8) is parked at
                            // sp+360, ShowWorldMap_Async runs with R0 = sp+184, and the block is
                            // freed right after. Within this method the allocation lives only for
                            // that one call.
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                            ctx.R0 = 25716u;
                            ctx.R1 = 8u;
                            ctx.N = (int)ctx.R1 < 0;
                            ctx.Z = ctx.R1 == 0u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134220633u;
                            Funcs.MemoryAlloc(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220632u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                            ctx.R4 = ctx.R13 + 360u;
                            Memory.Write32(ctx.R4, ctx.R0);
                            lhs = ctx.R5;
                            rhs = 0u;
                            res = lhs + rhs;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0u;
                            ctx.C = res < lhs;
                            ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                            ctx.R0 = res;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134220643u;
                            Funcs.ShowWorldMap_Async(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220642u)) return;
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                            ctx.R0 = Loads.Word(ctx.R4, 4232248386u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134220649u;
                            Funcs.MemoryFree(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220648u)) return;
                            // A nonzero byte at sp+364 marks that the map returned a choice; zero
                            // leaves dungeonChosen false.
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            ctx.R0 = ctx.R13 + 364u;
                            ctx.R0 = Memory.Read8(ctx.R0, 3506688259u);
                            lhs = ctx.R0;
                            rhs = 0u;
                            res = lhs - rhs;
                            ctx.Z = res == 0u;
                            ctx.C = lhs >= rhs;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                dungeonChosen = true;
                            }
                        }
                        // Without a choice the pass ends in mode 2, the same fallback as dungeon
                        // byte 99.
                        if (!dungeonChosen) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.R7 = 2u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            continue;
                        }
                        // With a choice, variable 19 gets variable 18 from R8, the word at
                        // 33796156 is set to 2, SetFileSystemUnk gets 4, and
                        // xxx_script_related_8001334_Async runs with 5. Its result becomes R5 for
                        // the result handling below; this path skips the 14, 5 and 6 checks that
                        // the general script path makes.
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        ctx.R0 = 0u;
                        ctx.R1 = 19u;
                        ctx.N = (int)ctx.R1 < 0;
                        ctx.Z = ctx.R1 == 0u;
                        ctx.R2 = ctx.R8;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134220675u;
                        Funcs.SetScriptVarValue(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220674u)) return;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 2, 0, 1);
                        ctx.R1 = 33796156u;
                        ctx.R0 = 2u;
                        Memory.Write32(ctx.R1, ctx.R0);
                        ctx.R0 = 4u;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134220687u;
                        Funcs.SetFileSystemUnk(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220686u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 5u;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134220693u;
                        Funcs.xxx_script_related_8001334_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220692u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        lhs = ctx.R0;
                        rhs = 0u;
                        res = lhs + rhs;
                        ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                        ctx.R5 = res;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // Modes other than 4 and 5: 8 sets R5 = 0 and 7 sets R5 = 2, and both go
                        // to the result handling without running a script.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        lhs = ctx.R7;
                        rhs = 8u;
                        res = lhs - rhs;
                        ctx.Z = res == 0u;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.R5 = 0u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            lhs = ctx.R7;
                            rhs = 7u;
                            res = lhs - rhs;
                            ctx.Z = res == 0u;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                ctx.R5 = 2u;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                // Mode 11 calls RemoveAllMoneyAndItems and mode 12 calls
                                // RemoveMoneyAndRandomItems before the script; any other mode goes
                                // to the script directly.
                                lhs = ctx.R7;
                                rhs = 11u;
                                res = lhs - rhs;
                                ctx.N = (int)res < 0;
                                ctx.Z = res == 0u;
                                ctx.C = lhs >= rhs;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134220725u;
                                    Funcs.RemoveAllMoneyAndItems(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220724u)) return;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    lhs = ctx.R7;
                                    rhs = 12u;
                                    res = lhs - rhs;
                                    ctx.N = (int)res < 0;
                                    ctx.Z = res == 0u;
                                    ctx.C = lhs >= rhs;
                                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                    if (!ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 134220735u;
                                        Funcs.RemoveMoneyAndRandomItems(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220734u)) return;
                                    }
                                }
                                // Shared script path: the same setup as mode 5 (word 33796156 = 2,
                                // then SetFileSystemUnk(4)), after which the script runs with the
                                // mode number in R0 and returns the next result code. Example:
                                // mode 11 removes money and items, then runs the script with R0 =
                                // 11.
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 2, 0, 1);
                                ctx.R1 = 33796156u;
                                ctx.R0 = 2u;
                                Memory.Write32(ctx.R1, ctx.R0);
                                ctx.R0 = 4u;
                                ctx.N = (int)ctx.R0 < 0;
                                ctx.Z = ctx.R0 == 0u;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134220747u;
                                Funcs.SetFileSystemUnk(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220746u)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                lhs = ctx.R7;
                                rhs = 0u;
                                res = lhs + rhs;
                                ctx.N = (int)res < 0;
                                ctx.Z = res == 0u;
                                ctx.C = res < lhs;
                                ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                                ctx.R0 = res;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134220753u;
                                Funcs.xxx_script_related_8001334_Async(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220752u)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                // Result 14 leaves the main loop with R10 unchanged. Result 5 goes
                                // to mode 4 and result 6 to mode 5 on the next pass. Any other
                                // code goes on to the result handling below.
                                ctx.R5 = ctx.R0;
                                lhs = ctx.R5;
                                rhs = 14u;
                                res = lhs - rhs;
                                ctx.Z = res == 0u;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                res = ctx.R5 - 5u;
                                ctx.Z = res == 0u;
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    ctx.R7 = 4u;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    continue;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                lhs = ctx.R5;
                                rhs = 6u;
                                res = lhs - rhs;
                                ctx.Z = res == 0u;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    ctx.R7 = 5u;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    continue;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                    }
                    // Result handling uses a second argument block at sp+368, kept in R6. Bytes
                    // sp+384 and sp+385 are cleared, and MemoryFill8 zeroes the 88 bytes at sp+396
                    // (198 << 1 = 396, kept in R8). R9 is set to 0 for use as a zero source in
                    // later stores, and halfword sp+404 is cleared.
                    Scheduler.Cycles += CPUTiming.ROMFetch(10, 1, 1, 1, 0);
                    ctx.R6 = ctx.R13 + 368u;
                    ctx.R4 = 0u;
                    Memory.Write8(ctx.R6 + 17u, (byte)ctx.R4);
                    Memory.Write8(ctx.R6 + 16u, (byte)ctx.R4);
                    ctx.R3 = 198u;
                    res = ctx.R3 << 1;
                    ctx.C = (ctx.R3 & 0x80000000u) != 0u;
                    ctx.R3 = res;
                    ctx.R3 = ctx.R3 + ctx.R13;
                    ctx.R8 = ctx.R3;
                    ctx.R0 = ctx.R8;
                    ctx.R1 = 0u;
                    ctx.R2 = 88u;
                    ctx.N = (int)ctx.R2 < 0;
                    ctx.Z = ctx.R2 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134220807u;
                    Funcs.MemoryFill8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220806u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                    ctx.R0 = 0u;
                    ctx.R9 = ctx.R0;
                    Memory.Write16(ctx.R6 + 36u, (ushort)ctx.R4);
                    lhs = ctx.R5;
                    rhs = 7u;
                    res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    // recheckSave and restartMenu route several branches onto two shared tails.
                    // The first calls sub_80991E0 once more; the second forces R5 = 13 and R7 = 9.
                    bool recheckSave = false;
                    bool restartMenu = false;
                    // Result 7 takes only the recheck tail.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        recheckSave = true;
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        lhs = ctx.R5;
                        rhs = 8u;
                        res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0u;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        if (ctx.Z) {
                            // Result 8: if sub_80991E0(sp+372, sp+552) returns a zero low byte,
                            // the restart tail runs. Otherwise sub_8096A08 gets byte sp+372 and
                            // the buffer at sp+396, and a nonzero low byte from it sets byte
                            // sp+384 to 1.
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R13 + 372u;
                            ctx.R1 = ctx.R13 + 552u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134220829u;
                            Funcs.sub_80991E0(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220828u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            lhs = ctx.R0;
                            rhs = 0u;
                            res = lhs - rhs;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0u;
                            ctx.C = lhs >= rhs;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                restartMenu = true;
                            } else {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                ctx.R0 = Memory.Read8(ctx.R6 + 4u, 4036358293u);
                                ctx.R1 = ctx.R8;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134220843u;
                                Funcs.sub_8096A08(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220842u)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = ctx.R0 << 24;
                                ctx.Z = ctx.R0 == 0u;
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                                    ctx.R0 = 1u;
                                    Memory.Write8(ctx.R6 + 16u, (byte)ctx.R0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                            }
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // Result 10 shares the recheck tail with result 7.
                            lhs = ctx.R5;
                            rhs = 10u;
                            res = lhs - rhs;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0u;
                            ctx.C = lhs >= rhs;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                            if (ctx.Z) {
                                recheckSave = true;
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                lhs = ctx.R5;
                                rhs = 9u;
                                res = lhs - rhs;
                                ctx.N = (int)res < 0;
                                ctx.Z = res == 0u;
                                ctx.C = lhs >= rhs;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                if (ctx.Z) {
                                    // Result 9 makes the same sub_80991E0 test, but a zero low
                                    // byte here sets R5 = 11 and R7 = 12 instead of restarting.
                                    // Example: with R5 = 11, the range test below restarts the
                                    // loop in mode 12, which runs RemoveMoneyAndRandomItems and
                                    // then the script with 12. A nonzero low byte keeps R5 = 9 for
                                    // the save step.
                                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R13 + 372u;
                                    ctx.R1 = ctx.R13 + 552u;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134220895u;
                                    Funcs.sub_80991E0(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220894u)) return;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R0 << 24;
                                    ctx.Z = ctx.R0 == 0u;
                                    if (ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                        ctx.R5 = 11u;
                                        ctx.R7 = 12u;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    lhs = ctx.R5;
                                    rhs = 0u;
                                    res = lhs - rhs;
                                    ctx.N = (int)res < 0;
                                    ctx.Z = res == 0u;
                                    ctx.C = lhs >= rhs;
                                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                    if (ctx.Z) {
                                        // Result 0: the value from sub_8011FA8 is moved to R1 and
                                        // compared with 987655. A result of 987656, or any other
                                        // result that is not 987655, sets R5 = 1 and R7 = 11 and
                                        // calls sub_8096BD0 with R0 = 987656.
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 134220917u;
                                        Funcs.sub_8011FA8(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220916u)) return;
                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                                        ctx.R1 = ctx.R0;
                                        ctx.R0 = 987655u;
                                        res = ctx.R1 - ctx.R0;
                                        ctx.Z = res == 0u;
                                        if (!ctx.Z) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                                            ctx.R0 = 987656u;
                                            lhs = ctx.R1;
                                            rhs = ctx.R0;
                                            res = lhs - rhs;
                                            ctx.Z = res == 0u;
                                            ctx.C = lhs >= rhs;
                                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                            if (ctx.Z) {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                                ctx.R5 = 1u;
                                                ctx.R7 = 11u;
                                                ctx.N = (int)ctx.R7 < 0;
                                                ctx.Z = ctx.R7 == 0u;
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                ctx.R14 = 134221015u;
                                                Funcs.sub_8096BD0(ctx);
                                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221014u)) return;
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            } else {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                                ctx.R5 = 1u;
                                                ctx.R7 = 11u;
                                                ctx.N = (int)ctx.R7 < 0;
                                                ctx.Z = ctx.R7 == 0u;
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                ctx.R14 = 134221029u;
                                                Funcs.sub_8096BD0(ctx);
                                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221028u)) return;
                                            }
                                        } else {
                                            // For 987655: bytes sp+385 and sp+376 become 1, sp+383
                                            // becomes 0, and the word at 33797252 is read as a
                                            // pointer. If the signed halfword at pointer+12 is
                                            // zero, sp+384 is set to 0. Otherwise sp+384 is set to
                                            // 1 and memcpy copies 88 bytes from pointer+4 into
                                            // sp+396.
                                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 3, 3, 3, 1);
                                            ctx.R2 = 1u;
                                            Memory.Write8(ctx.R6 + 17u, (byte)ctx.R2);
                                            Memory.Write8(ctx.R6 + 8u, (byte)ctx.R2);
                                            ctx.R3 = ctx.R9;
                                            Memory.Write8(ctx.R6 + 15u, (byte)ctx.R3);
                                            ctx.R0 = 33797252u;
                                            ctx.R1 = Loads.Word(ctx.R0, 1590189768u);
                                            ctx.R3 = 12u;
                                            ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 3490369546u);
                                            ctx.Z = ctx.R0 == 0u;
                                            if (ctx.Z) {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                ctx.R0 = ctx.R9;
                                                Memory.Write8(ctx.R6 + 16u, (byte)ctx.R0);
                                            } else {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                                                Memory.Write8(ctx.R6 + 16u, (byte)ctx.R2);
                                                lhs = ctx.R1;
                                                rhs = 4u;
                                                res = lhs + rhs;
                                                ctx.C = res < lhs;
                                                ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                                                ctx.R1 = res;
                                                ctx.R0 = ctx.R8;
                                                ctx.R2 = 88u;
                                                ctx.N = (int)ctx.R2 < 0;
                                                ctx.Z = ctx.R2 == 0u;
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                ctx.R14 = 134220959u;
                                                Funcs.memcpy(ctx);
                                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220958u)) return;
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            }
                                            // After either case, MemoryFill8 zeroes 88 bytes from
                                            // pointer+4, and the halfword at pointer+12 is written
                                            // 0. The pointer is read again from 33797252 after
                                            // MemoryFill8 returns.
                                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
                                            ctx.R4 = 33797252u;
                                            ctx.R0 = Loads.Word(ctx.R4, 553656576u);
                                            lhs = ctx.R0;
                                            rhs = 4u;
                                            res = lhs + rhs;
                                            ctx.C = res < lhs;
                                            ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                                            ctx.R0 = res;
                                            ctx.R1 = 0u;
                                            ctx.R2 = 88u;
                                            ctx.N = (int)ctx.R2 < 0;
                                            ctx.Z = ctx.R2 == 0u;
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 134220987u;
                                            Funcs.MemoryFill8(ctx);
                                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220986u)) return;
                                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 2, 0, 1);
                                            ctx.R1 = Loads.Word(ctx.R4, 2173206920u);
                                            ctx.R0 = 0u;
                                            Memory.Write16(ctx.R1 + 12u, (ushort)ctx.R0);
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        // R5 is still 0 after the 987655 branch and 1 after the
                                        // others, so this clear of pointer+4 and pointer+12 runs
                                        // only for the results that are not 987655.
                                        res = ctx.R5 - 1u;
                                        ctx.Z = res == 0u;
                                        if (!ctx.Z) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
                                            ctx.R4 = 33797252u;
                                            ctx.R0 = Loads.Word(ctx.R4, 553656576u);
                                            lhs = ctx.R0;
                                            rhs = 4u;
                                            res = lhs + rhs;
                                            ctx.C = res < lhs;
                                            ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                                            ctx.R0 = res;
                                            ctx.R1 = 0u;
                                            ctx.R2 = 88u;
                                            ctx.N = (int)ctx.R2 < 0;
                                            ctx.Z = ctx.R2 == 0u;
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 134221047u;
                                            Funcs.MemoryFill8(ctx);
                                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221046u)) return;
                                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 2, 0, 1);
                                            ctx.R1 = Loads.Word(ctx.R4, 2173206920u);
                                            ctx.R0 = 0u;
                                            Memory.Write16(ctx.R1 + 12u, (ushort)ctx.R0);
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                    } else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        // Result 2: sub_8011C1C runs first, and a result other
                                        // than 2 sets R5 = 3. For 2, sub_8011FA8 is compared with
                                        // 987655 as above, after sp+376 is set to 1 and sp+385 to
                                        // 0. 987655 leaves R5 = 2; any other value sets R5 = 1 and
                                        // R7 = 11 and calls sub_8096BD0 with R0 = 987656.
                                        lhs = ctx.R5;
                                        rhs = 2u;
                                        res = lhs - rhs;
                                        ctx.N = (int)res < 0;
                                        ctx.Z = res == 0u;
                                        ctx.C = lhs >= rhs;
                                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                        if (!ctx.Z) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 134221069u;
                                            Funcs.sub_8011C1C(ctx);
                                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221068u)) return;
                                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                            lhs = ctx.R0;
                                            rhs = 2u;
                                            res = lhs - rhs;
                                            ctx.N = (int)res < 0;
                                            ctx.Z = res == 0u;
                                            ctx.C = lhs >= rhs;
                                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                            if (!ctx.Z) {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                                ctx.R5 = 3u;
                                            } else {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                ctx.R14 = 134221077u;
                                                Funcs.sub_8011FA8(ctx);
                                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221076u)) return;
                                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 3, 2, 1, 0);
                                                ctx.R1 = ctx.R0;
                                                ctx.R0 = 1u;
                                                Memory.Write8(ctx.R6 + 8u, (byte)ctx.R0);
                                                ctx.R3 = ctx.R9;
                                                Memory.Write8(ctx.R6 + 17u, (byte)ctx.R3);
                                                ctx.R0 = 987655u;
                                                res = ctx.R1 - ctx.R0;
                                                ctx.Z = res == 0u;
                                                if (ctx.Z) {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                } else {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                                    lhs = ctx.R0;
                                                    rhs = 1u;
                                                    res = lhs + rhs;
                                                    ctx.C = res < lhs;
                                                    ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                                                    ctx.R0 = res;
                                                    ctx.R5 = 1u;
                                                    ctx.R7 = 11u;
                                                    ctx.N = (int)ctx.R7 < 0;
                                                    ctx.Z = ctx.R7 == 0u;
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    ctx.R14 = 134221103u;
                                                    Funcs.sub_8096BD0(ctx);
                                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221102u)) return;
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                }
                                            }
                                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                            lhs = ctx.R5;
                                            rhs = 3u;
                                            res = lhs - rhs;
                                            ctx.N = (int)res < 0;
                                            ctx.Z = res == 0u;
                                            ctx.C = lhs >= rhs;
                                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                            // R5 = 3: the low byte of sub_8001170's result goes to
                                            // R4, then R5 = 1 and R7 = 11 are set and sub_8096BD0
                                            // is called. If that byte is neither 63 nor 99 and
                                            // IsEnterWithoutGameSave returns a nonzero low byte
                                            // for it, sub_8011C1C is consulted again. A result of
                                            // 2 then gives R5 = 3 and R7 = 7; anything else gives
                                            // R5 = 12 and R7 = 10.
                                            if (ctx.Z) {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                ctx.R14 = 134221119u;
                                                Funcs.sub_8001170(ctx);
                                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221118u)) return;
                                                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                                                ctx.R0 = ctx.R0 << 24;
                                                res = ctx.R0 >> 24;
                                                ctx.C = (ctx.R0 & 0x800000u) != 0u;
                                                ctx.R4 = res;
                                                ctx.R5 = 1u;
                                                ctx.R7 = 11u;
                                                ctx.N = (int)ctx.R7 < 0;
                                                ctx.Z = ctx.R7 == 0u;
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                ctx.R14 = 134221131u;
                                                Funcs.sub_8096BD0(ctx);
                                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221130u)) return;
                                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                                res = ctx.R4 - 63u;
                                                ctx.Z = res == 0u;
                                                if (ctx.Z) {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                } else {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                                    res = ctx.R4 - 99u;
                                                    ctx.Z = res == 0u;
                                                    if (ctx.Z) {
                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    } else {
                                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                                        lhs = ctx.R4;
                                                        rhs = 0u;
                                                        res = lhs + rhs;
                                                        ctx.N = (int)res < 0;
                                                        ctx.Z = res == 0u;
                                                        ctx.C = res < lhs;
                                                        ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                                                        ctx.R0 = res;
                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                        ctx.R14 = 134221145u;
                                                        Funcs.IsEnterWithoutGameSave(ctx);
                                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221144u)) return;
                                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                                        ctx.R0 = ctx.R0 << 24;
                                                        lhs = ctx.R0;
                                                        rhs = 0u;
                                                        res = lhs - rhs;
                                                        ctx.N = (int)res < 0;
                                                        ctx.Z = res == 0u;
                                                        ctx.C = lhs >= rhs;
                                                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                                        if (ctx.Z) {
                                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                        } else {
                                                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                            ctx.R14 = 134221155u;
                                                            Funcs.sub_8011C1C(ctx);
                                                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221154u)) return;
                                                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                                            res = ctx.R0 - 2u;
                                                            ctx.Z = res == 0u;
                                                            if (ctx.Z) {
                                                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                                                ctx.R5 = 3u;
                                                                ctx.R7 = 7u;
                                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                            } else {
                                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                                                ctx.R5 = 12u;
                                                                ctx.R7 = 10u;
                                                            }
                                                        }
                                                    }
                                                }
                                                // If R5 is still 1 at this point, sub_8011C1C is
                                                // called once more.
                                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                                lhs = ctx.R5;
                                                rhs = 1u;
                                                res = lhs - rhs;
                                                ctx.N = (int)res < 0;
                                                ctx.Z = res == 0u;
                                                ctx.C = lhs >= rhs;
                                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                                if (!ctx.Z) {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                } else {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    ctx.R14 = 134221177u;
                                                    Funcs.sub_8011C1C(ctx);
                                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221176u)) return;
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                }
                                            } else {
                                                // Otherwise R5 = 4 sets R5 = 1 and R7 = 11 and calls
                                                // sub_8096BD0 and then sub_80008C0_Async with 1. R5
                                                // = 1 sets R7 = 11 and calls sub_8096BD0.
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                                lhs = ctx.R5;
                                                rhs = 4u;
                                                res = lhs - rhs;
                                                ctx.Z = res == 0u;
                                                ctx.C = lhs >= rhs;
                                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                                if (ctx.Z) {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                                    ctx.R5 = 1u;
                                                    ctx.R7 = 11u;
                                                    ctx.N = (int)ctx.R7 < 0;
                                                    ctx.Z = ctx.R7 == 0u;
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    ctx.R14 = 134221191u;
                                                    Funcs.sub_8096BD0(ctx);
                                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221190u)) return;
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                                    ctx.R0 = 1u;
                                                    ctx.N = (int)ctx.R0 < 0;
                                                    ctx.Z = ctx.R0 == 0u;
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    ctx.R14 = 134221197u;
                                                    Funcs.sub_80008C0_Async(ctx);
                                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221196u)) return;
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                } else {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                                    lhs = ctx.R5;
                                                    rhs = 1u;
                                                    res = lhs - rhs;
                                                    ctx.Z = res == 0u;
                                                    ctx.C = lhs >= rhs;
                                                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                                    if (!ctx.Z) {
                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    } else {
                                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                                        ctx.R7 = 11u;
                                                        ctx.N = (int)ctx.R7 < 0;
                                                        ctx.Z = ctx.R7 == 0u;
                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                        ctx.R14 = 134221209u;
                                                        Funcs.sub_8096BD0(ctx);
                                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221208u)) return;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Shared recheck for results 7 and 10: a zero low byte from
                    // sub_80991E0(sp+372, sp+552) sends the pass to the restart tail; otherwise R5
                    // keeps its value.
                    if (recheckSave) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R13 + 372u;
                        ctx.R1 = ctx.R13 + 552u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134220869u;
                        Funcs.sub_80991E0(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220868u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.Z = ctx.R0 == 0u;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            restartMenu = true;
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    // Restart tail: R5 = 13 fails the range test below, so the loop continues in
                    // mode 9, which runs the script with 9.
                    if (restartMenu) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R5 = 13u;
                        ctx.R7 = 9u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    // Range test on R5 - 7, unsigned. Results 0..3, which mean R5 = 7..10, go to
                    // the save step. Of the rest, R5 = 0 goes on with skipSaveCheck set, 2 and 3
                    // go on without a save, and anything else continues the loop with the current
                    // R7. Example: R5 = 6 gives 0xFFFFFFFF, above 3, and the loop restarts; R5 =
                    // 12 gives 5 and also restarts.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5 - 7u;
                    lhs = ctx.R0;
                    rhs = 3u;
                    res = lhs - rhs;
                    ctx.Z = res == 0u;
                    ctx.C = lhs >= rhs;
                    bool skipSaveCheck = false;
                    // !C || Z is the unsigned lower-or-same condition, so this branch covers R5 -
                    // 7 <= 3.
                    if (!ctx.C || ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        lhs = ctx.R5;
                        rhs = 0u;
                        res = lhs - rhs;
                        ctx.Z = res == 0u;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            skipSaveCheck = true;
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            res = ctx.R5 - 2u;
                            ctx.Z = res == 0u;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                res = ctx.R5 - 3u;
                                ctx.Z = res == 0u;
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    continue;
                                }
                            }
                        }
                    }
                    // Only R5 = 7..10 reach the body of this block; 0, 2 and 3 pass it without
                    // action. The body keeps the low byte of sub_8001170's result in R6, calls
                    // IncrementNumAdventures, handles the mail counter for R5 = 9, and then
                    // decides whether to quick-save.
                    if (!skipSaveCheck) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        lhs = ctx.R5;
                        rhs = 0u;
                        res = lhs - rhs;
                        ctx.Z = res == 0u;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            lhs = ctx.R5;
                            rhs = 2u;
                            res = lhs - rhs;
                            ctx.Z = res == 0u;
                            ctx.C = lhs >= rhs;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                lhs = ctx.R5;
                                rhs = 3u;
                                res = lhs - rhs;
                                ctx.N = (int)res < 0;
                                ctx.Z = res == 0u;
                                ctx.C = lhs >= rhs;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134221245u;
                                    Funcs.sub_8001170(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221244u)) return;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R0 << 24;
                                    res = ctx.R0 >> 24;
                                    ctx.N = (int)res < 0;
                                    ctx.Z = res == 0u;
                                    ctx.C = (ctx.R0 & 0x800000u) != 0u;
                                    ctx.R6 = res;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134221253u;
                                    Funcs.IncrementNumAdventures(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221252u)) return;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    res = ctx.R5 - 9u;
                                    ctx.Z = res == 0u;
                                    if (!ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                                        // R5 = 9: sp+554 is given to sub_8099394. If the low byte
                                        // of its result is nonzero, the byte at sp+554 is passed
                                        // to GetMailatIndex, and the byte at offset 44 of the
                                        // returned record is decremented with a floor of 0.
                                        ctx.R4 = 554u;
                                        ctx.R4 = ctx.R4 + ctx.R13;
                                        lhs = ctx.R4;
                                        rhs = 0u;
                                        res = lhs + rhs;
                                        ctx.N = (int)res < 0;
                                        ctx.Z = res == 0u;
                                        ctx.C = res < lhs;
                                        ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                                        ctx.R0 = res;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 134221267u;
                                        Funcs.sub_8099394(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221266u)) return;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                        ctx.R0 = ctx.R0 << 24;
                                        lhs = ctx.R0;
                                        rhs = 0u;
                                        res = lhs - rhs;
                                        ctx.N = (int)res < 0;
                                        ctx.Z = res == 0u;
                                        ctx.C = lhs >= rhs;
                                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                        if (ctx.Z) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                                            ctx.R0 = Memory.Read8(ctx.R4, 4196792869u);
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 134221279u;
                                            Funcs.GetMailatIndex(ctx);
                                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221278u)) return;
                                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 1, 1, 1);
                                            // The byte is read twice, once as a plain value and
                                            // once for a signed test. A signed value of 1 or less,
                                            // which includes 128..255 read as negative, stores 0;
                                            // a larger value stores one less. Example: 5 becomes
                                            // 4, 1 becomes 0, and 200 (signed -56) becomes 0.
                                            ctx.R2 = ctx.R0;
                                            ctx.R0 = ctx.R0 + 44u;
                                            ctx.R1 = Memory.Read8(ctx.R0, 100664832u);
                                            ctx.R0 = Memory.Read8(ctx.R0, 369104384u);
                                            ctx.R0 = ctx.R0 << 24;
                                            ctx.R0 = (uint)((int)ctx.R0 >> 24);
                                            lhs = ctx.R0;
                                            rhs = 1u;
                                            res = lhs - rhs;
                                            ctx.N = (int)res < 0;
                                            ctx.Z = res == 0u;
                                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                            // Z || N != V is the signed less-than-or-equal
                                            // condition against 1.
                                            if (ctx.Z || ctx.N != ctx.V) {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                                ctx.R1 = 0u;
                                            } else {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                                ctx.R1 = ctx.R1 - 1u;
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            }
                                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);
                                            ctx.R0 = ctx.R2;
                                            ctx.R0 = ctx.R0 + 44u;
                                            Memory.Write8(ctx.R0, (byte)ctx.R1);
                                        }
                                    }
                                    // A dungeon byte of 63 always quick-saves with 0. Any other
                                    // byte quick-saves only when IsEnterWithoutGameSave returns a
                                    // zero low byte for it.
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    lhs = ctx.R6;
                                    rhs = 63u;
                                    res = lhs - rhs;
                                    ctx.Z = res == 0u;
                                    ctx.C = lhs >= rhs;
                                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                    if (ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                        ctx.R0 = 0u;
                                        ctx.N = (int)ctx.R0 < 0;
                                        ctx.Z = ctx.R0 == 0u;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 134221323u;
                                        Funcs.QuickSave_Async(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221322u)) return;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                        lhs = ctx.R6;
                                        rhs = 0u;
                                        res = lhs + rhs;
                                        ctx.N = (int)res < 0;
                                        ctx.Z = res == 0u;
                                        ctx.C = res < lhs;
                                        ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                                        ctx.R0 = res;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 134221331u;
                                        Funcs.IsEnterWithoutGameSave(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221330u)) return;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                        ctx.R0 = ctx.R0 << 24;
                                        lhs = ctx.R0;
                                        rhs = 0u;
                                        res = lhs - rhs;
                                        ctx.Z = res == 0u;
                                        ctx.C = lhs >= rhs;
                                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                        if (!ctx.Z) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                            ctx.R0 = 0u;
                                            ctx.N = (int)ctx.R0 < 0;
                                            ctx.Z = ctx.R0 == 0u;
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 134221343u;
                                            Funcs.QuickSave_Async(ctx);
                                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221342u)) return;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Every path that gets here, with R5 = 0, 2, 3 or 7..10, prepares and runs the
                    // dungeon. The word at 33796156 becomes 1, SetFileSystemUnk gets 3, word
                    // sp+368 is set to 1, and sub_80011E8 is called on sp+372.
                    // LoadAndRunQuickSaveDungeon_Async then receives the whole block at sp+368.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 2, 0, 1);
                    ctx.R0 = 33796156u;
                    ctx.R4 = 1u;
                    Memory.Write32(ctx.R0, ctx.R4);
                    ctx.R0 = 3u;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134221355u;
                    Funcs.SetFileSystemUnk(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221354u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                    ctx.R5 = ctx.R13 + 368u;
                    Memory.Write32(ctx.R5, ctx.R4);
                    ctx.R0 = ctx.R13 + 372u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134221365u;
                    Funcs.sub_80011E8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221364u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    lhs = ctx.R5;
                    rhs = 0u;
                    res = lhs + rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0u;
                    ctx.C = res < lhs;
                    ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                    ctx.R0 = res;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134221371u;
                    Funcs.LoadAndRunQuickSaveDungeon_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221370u)) return;
                    // The run's outcome is read as the signed halfword at sp+492, and R4 keeps
                    // that address for the reload below. An outcome of 3 or -2 sets R10 = 1 and
                    // leaves the loop after one more event check.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R4 = ctx.R13 + 492u;
                    ctx.R0 = 0u;
                    ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 3506491648u);
                    lhs = ctx.R1;
                    rhs = 3u;
                    res = lhs - rhs;
                    ctx.Z = res == 0u;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        ctx.R3 = 1u;
                        ctx.R10 = ctx.R3;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // 0 - 2 builds -2 (0xFFFFFFFE) to compare with the sign-extended halfword.
                    ctx.R0 = 2u;
                    ctx.R0 = 0u - ctx.R0;
                    lhs = ctx.R1;
                    rhs = ctx.R0;
                    res = lhs - rhs;
                    ctx.Z = res == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        ctx.R0 = 1u;
                        ctx.R10 = ctx.R0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    // Any other outcome clears the script var array again and maps outcome + 1
                    // through a seven-entry table.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 0u;
                    ctx.R1 = 65u;
                    ctx.N = (int)ctx.R1 < 0;
                    ctx.Z = ctx.R1 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134221401u;
                    Funcs.ClearScriptVarArray(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221400u)) return;
                    // The halfword is reloaded unsigned, incremented and sign-extended, so outcome
                    // -1 (0xFFFF) wraps to index 0 and outcome 5 gives index 6. The unsigned test
                    // sends any index above 6, including every negative one, to the mode-11 tail.
                    // Example: outcome 9 gives 10 and mode 11; outcome -5 gives 0xFFFFFFFC, also
                    // mode 11.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    ctx.R0 = Loads.Halfword(ctx.R4, 67109888u);
                    ctx.R0 = ctx.R0 + 1u;
                    ctx.R0 = ctx.R0 << 16;
                    ctx.R0 = (uint)((int)ctx.R0 >> 16);
                    lhs = ctx.R0;
                    rhs = 6u;
                    res = lhs - rhs;
                    ctx.Z = res == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    // C && !Z is the unsigned higher-than condition.
                    if (ctx.C && !ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // The index times 4 is added to 134221432, and the word there is read as a
                        // code address. Example: index 2 reads the word at 134221440. Bit 0 is
                        // masked off before the address is matched against the four handled
                        // targets; any other value throws Recomp.SwitchError with the raw entry.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                        ctx.R0 = ctx.R0 << 2;
                        ctx.R1 = 134221432u;
                        lhs = ctx.R0;
                        rhs = ctx.R1;
                        res = lhs + rhs;
                        ctx.C = res < lhs;
                        ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                        ctx.R0 = res;
                        ctx.R0 = Loads.Word(ctx.R0, 0u);
                        uint tableEntry = ctx.R0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        switch (tableEntry & 0xFFFFFFFEu) {
                            // Target 134221460 sets mode 9 and calls SetScriptVarArrayValue with
                            // R0 = 0, R1 = 65 and R2 = 0. R3 is 1 when the byte at sp+494 (247 <<
                            // 1) is zero, and 2 otherwise.
                            case 134221460u:
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                                ctx.R7 = 9u;
                                ctx.R0 = 247u;
                                ctx.R0 = ctx.R0 << 1;
                                ctx.R0 = ctx.R0 + ctx.R13;
                                ctx.R0 = Memory.Read8(ctx.R0, 671098880u);
                                ctx.R3 = 1u;
                                lhs = ctx.R0;
                                rhs = 0u;
                                res = lhs - rhs;
                                ctx.Z = res == 0u;
                                ctx.C = lhs >= rhs;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R3 = 2u;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                ctx.R0 = 0u;
                                ctx.R1 = 65u;
                                ctx.R2 = 0u;
                                ctx.N = (int)ctx.R2 < 0;
                                ctx.Z = ctx.R2 == 0u;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134221489u;
                                Funcs.SetScriptVarArrayValue(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221488u)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                continue;
                            // Target 134221490 continues in mode 10.
                            case 134221490u:
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                ctx.R7 = 10u;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                continue;
                            // Target 134221494 sets mode 12, calls sub_8096BD0, and continues.
                            case 134221494u:
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R7 = 12u;
                                ctx.N = (int)ctx.R7 < 0;
                                ctx.Z = ctx.R7 == 0u;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134221501u;
                                Funcs.sub_8096BD0(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221500u)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                continue;
                            // Target 134221502 leaves the switch and shares the out-of-range tail
                            // below.
                            case 134221502u:
                                break;
                            default:
                                throw Recomp.SwitchError("RunGameMode_Async", 134221420u, tableEntry);
                        }
                    }
                    // Out-of-range indices and target 134221502 end here in mode 11 after a call
                    // to sub_8096BD0. On the next pass mode 11 runs RemoveAllMoneyAndItems and
                    // then the script with 11.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R7 = 11u;
                    ctx.N = (int)ctx.R7 < 0;
                    ctx.Z = ctx.R7 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134221509u;
                    Funcs.sub_8096BD0(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221508u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // Epilogue: R0 takes R10 first, because the pop below restores R10 to the caller's
                // value. R13 then goes back up by 139 << 2 = 556, releasing the frame.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 0, 2, 1, 2);
                ctx.R0 = ctx.R10;
                ctx.R3 = 139u;
                res = ctx.R3 << 2;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0u;
                ctx.C = (ctx.R3 & 0x40000000u) != 0u;
                ctx.R3 = res;
                ctx.R13 = ctx.R13 + ctx.R3;
                frame = ctx.R13;
                // The three words saved from R8–R10 pass through R3–R5 into place, since that is
                // the block that sits lowest on the stack; R4–R7 are popped next, then the return
                // word.
                ctx.R3 = Memory.Read32(frame, 1184974497u);
                ctx.R4 = Memory.Read32(frame + 4u, 1184974497u);
                ctx.R5 = Memory.Read32(frame + 8u, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
                ctx.R13 = frame + 12u;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                frame = ctx.R13;
                ctx.R4 = Memory.Read32(frame, 1191724808u);
                ctx.R5 = Memory.Read32(frame + 4u, 1191724808u);
                ctx.R6 = Memory.Read32(frame + 8u, 1191724808u);
                ctx.R7 = Memory.Read32(frame + 12u, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 4);
                ctx.R13 = frame + 16u;
                frame = ctx.R13;
                // The return address is popped into R1 rather than straight into R14, and
                // JumpCycles charges the branch by its target and its Thumb bit.
                ctx.R1 = Memory.Read32(frame, 3052451312u);
                ctx.R13 = frame + 4u;
                uint returnTarget = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, (returnTarget & 1u) != 0u);
                // A popped address equal to the entry R14, ignoring bit 0, is a plain return. Any
                // other target within the 1290 bytes starting at 134220242 throws
                // Recomp.JumpError, and a target outside that range is handed to
                // Recomp.IndirectJump.
                if ((returnTarget & 0xFFFFFFFEu) != returnAddress) {
                    if ((returnTarget & 0xFFFFFFFEu) - 134220242u < 1290u) {
                        throw Recomp.JumpError("RunGameMode_Async", 134221530u, returnTarget);
                    }
                    Recomp.IndirectJump(ctx, returnTarget);
                }
            }
        }
    }
}
