/*
 * Runs one whole session of a map-and-script loop on the emulated ARM machine. The entry value in
 * R0 is saved to the word at 33790132, and when it is 13 to 17 it sets the starting values of the
 * flag bytes at 33790136 to 33790138. The method then makes a fixed run of setup calls and enters
 * an outer loop; each pass resets per-pass state, starts an event through GroundMap_ExecuteEvent
 * and runs an inner loop of per-frame calls. After the loops, a fixed run of teardown calls is
 * made, and a result code (5 to 10, 14, 15 or 16) is left in R0, chosen from the byte at 33790137
 * and the word at 33790120. Registers live in ctx, guest memory is reached through Memory and
 * Loads, cycle costs are added to Scheduler.Cycles, and every call is followed by an unwinding
 * check that can leave the method early.
 */
using static LibRecomp.Recomp;
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using Memory = AGBModern.Memory;
using Scheduler = AGBModern.Scheduler;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Entry point with the usual ARM register roles: R0 carries the entry value, R13 is
            /// the stack pointer and R14 the return address. On a normal exit, R4 to R7 and R13
            /// hold their entry values again and R0 holds the result code. The method throws
            /// through Recomp.SwitchError if a jump-table word matches none of its cases. An
            /// unwinding check can also make it return early, and then the saved registers are left
            /// on the guest stack and are not restored.
            /// </summary>
            public static void xxx_script_related_8098468_Async(RecompContext ctx)
            {
                // Clears bit 0 of the return address, the ARM instruction-set state bit. The
                // epilogue clears the same bit on the popped link value before comparing the two,
                // so a Thumb-style odd return address still counts as a plain return to the
                // caller.
                uint returnAddress = ctx.R14 & ~1u;
                // Charges the prologue's cost before any guest memory is touched. If the running
                // cycle count has reached Scheduler.NextEvent, Recomp.HandleEvents is called here.
                // The same check is repeated at the top of each outer and inner loop pass, so
                // long-running loops keep handing control to the scheduler.
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(7, 7, 4, 5, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes R4, R5, R6, R7 and R14 at ascending addresses starting 20 bytes below the
                // stack pointer, so R4 lands at the lowest address and R14 at the highest. The
                // epilogue reads them back in the same layout: first the four working registers
                // from the low end, then the link value from the top slot.
                uint var_R13 = ctx.R13;
                uint ea = var_R13 - 20;
                Memory.Write32(ea, ctx.R4);
                Memory.Write32(ea + 4, ctx.R5);
                Memory.Write32(ea + 8, ctx.R6);
                Memory.Write32(ea + 12, ctx.R7);
                Memory.Write32(ea + 16, ctx.R14);
                // SequentialSaving takes back part of the cycles for the five consecutive word
                // stores, because their addresses run one after another. The epilogue does the
                // same for its four consecutive reloads.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 5);
                // The stack pointer drops 20 bytes for the saved registers and then another 8 for
                // a scratch area. One case of the first jump table passes the two 4-byte scratch
                // slots to a callee as R1 and R2. The epilogue adds the 8 back before it reloads
                // anything.
                ctx.R13 = var_R13 - 20;
                ctx.R13 = ctx.R13 - 8;
                // Keeps the entry value in the word at 33790132. Later code reads this word as the
                // selector for the 18-entry table inside the outer loop, and as the value written
                // back to script variables. Several cases overwrite it, for example with 1, and
                // every pass ends by setting it to 2.
                ctx.R1 = 33790132;
                Memory.Write32(ctx.R1, ctx.R0);
                // Sets the starting flags: byte 33790137 = 0, byte 33790136 = 1, byte 33790138 =
                // 0. R4, R3 and R2 keep these three addresses as pointers, so the table cases
                // below can store through them without loading the constants again.
                ctx.R4 = 33790137;
                ctx.R2 = 0;
                Memory.Write8(ctx.R4, (byte)(ctx.R2 & 0xFF));
                ctx.R3 = 33790136;
                ctx.R1 = 1;
                Memory.Write8(ctx.R3, (byte)(ctx.R1 & 0xFF));
                ctx.R1 = 33790138;
                Memory.Write8(ctx.R1, (byte)(ctx.R2 & 0xFF));
                // Range check for the first jump table. Subtracting 13 and comparing unsigned with
                // 4 keeps only entry values 13 to 17. For example, 15 gives 2, which is within
                // range, so table entry 2 is used. An entry of 20 gives 7, which is too high, so
                // the table is skipped. An entry of 5 gives 0xFFFFFFF8 through unsigned
                // wraparound, which also skips, so no negative index can reach the table.
                ctx.R0 = ctx.R0 - 13;
                ctx.R2 = ctx.R1;
                uint var_R0 = ctx.R0;
                uint var_R1 = 4;
                uint ObjectDisp = var_R0 - var_R1;
                // The flag fields mirror the ARM N, Z, C and V condition codes of a compare. The
                // branch below tests only C && !Z, which is the unsigned "higher" condition.
                ctx.N = ((int)ObjectDisp) < 0;
                ctx.Z = ObjectDisp == 0;
                ctx.C = var_R0 >= var_R1;
                ctx.V = (int)(((var_R0 ^ var_R1) & (var_R0 ^ ObjectDisp)) & 0x80000000) != 0;
                uint var_R3;
                if (ctx.C && !ctx.Z)
                {
                    // Out-of-range entry value: only the branch cost is charged, and the three
                    // flag bytes keep their starting values of 0, 1 and 0.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    // Builds the table address as index times 4 plus the base 134841512, then
                    // loads one word of the table. Which of the five case bodies each index
                    // selects depends on the table contents in guest memory, not on anything in
                    // this method.
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R1 = 134841512;
                    uint var_R0_1 = ctx.R0;
                    uint var_R1_3 = ctx.R1;
                    uint var_R0_3 = var_R0_1 + var_R1_3;
                    ctx.C = var_R0_3 < var_R0_1;
                    ctx.V = (int)(((var_R0_1 ^ var_R0_3) & (var_R1_3 ^ var_R0_3)) & 0x80000000) != 0;
                    ctx.R0 = var_R0_3;
                    ctx.R0 = Loads.Word(ctx.R0, 0);
                    uint var_R0_4 = ctx.R0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Bit 0 of the loaded target is cleared before matching. If the word matches
                    // no case label, Recomp.SwitchError is thrown, naming this method, the table's
                    // own address and the raw word.
                    switch (var_R0_4 & ~1u)
                    {
                        // This target stores 1 to byte 33790138, 0 to byte 33790136 and 1 to byte
                        // 33790137, so after it all three starting flags are reversed.
                        case 134841532:
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 2, 2, 1, 0);
                            ctx.R1 = 1;
                            Memory.Write8(ctx.R2, (byte)(ctx.R1 & 0xFF));
                            var_R0 = 0;
                            ctx.N = ((int)var_R0) < 0;
                            ctx.Z = var_R0 == 0;
                            ctx.R0 = var_R0;
                            Memory.Write8(ctx.R3, (byte)(ctx.R0 & 0xFF));
                            Memory.Write8(ctx.R4, (byte)(ctx.R1 & 0xFF));
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        // Two table targets share this body. It stores 1 to byte 33790136 and to
                        // byte 33790137, and leaves byte 33790138 at 0.
                        case 134841544:
                        case 134841550:
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                            var_R0 = 1;
                            ctx.N = ((int)var_R0) < 0;
                            ctx.Z = var_R0 == 0;
                            ctx.R0 = var_R0;
                            Memory.Write8(ctx.R3, (byte)(ctx.R0 & 0xFF));
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                            Memory.Write8(ctx.R4, (byte)(ctx.R0 & 0xFF));
                            break;
                        // This target calls GetScriptVarScenario with R0 = 3, R1 = the stack
                        // pointer and R2 = the stack pointer plus 4, which are the two 4-byte
                        // slots of the scratch area reserved in the prologue.
                        case 134841556:
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                            ctx.R2 = ctx.R13 + 4;
                            var_R0 = 3;
                            ctx.N = ((int)var_R0) < 0;
                            ctx.Z = var_R0 == 0;
                            ctx.R0 = var_R0;
                            ctx.R1 = ctx.R13;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134841567;
                            Funcs.GetScriptVarScenario(ctx);
                            // Each call follows the same pattern. R14 is set to the resume address
                            // with bit 0 set. After the call, if Recomp.IsUnwinding is true and
                            // Recomp.TryResumeAt with that even address fails, the method returns
                            // at once. That early return skips the epilogue, so R13 stays lowered
                            // and R4 to R7 are not restored from the stack.
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134841566)) { return; }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                            ctx.R2 = 33790136;
                            ctx.R1 = 0;
                            // Reads the first scratch slot that the call above could fill. If the
                            // word is zero, R1 becomes 1; otherwise R1 stays 0. That value goes to
                            // byte 33790136, so a slot value of 0 stores 1 and a slot value of 7
                            // stores 0.
                            ctx.R0 = Loads.Word(ctx.R13, 3506491648);
                            uint var_R0_5 = ctx.R0;
                            uint var_R1_4 = 0;
                            uint ObjectDisp_2 = var_R0_5 - var_R1_4;
                            ctx.Z = ObjectDisp_2 == 0;
                            ctx.C = var_R0_5 >= var_R1_4;
                            ctx.V = (int)(((var_R0_5 ^ var_R1_4) & (var_R0_5 ^ ObjectDisp_2)) & 0x80000000) != 0;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.R1 = 1;
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 3, 2, 1, 0);
                            Memory.Write8(ctx.R2, (byte)(ctx.R1 & 0xFF));
                            // Like every other case of this table, this one finishes by storing 1
                            // to byte 33790137.
                            ctx.R1 = 33790137;
                            var_R0 = 1;
                            ctx.N = ((int)var_R0) < 0;
                            ctx.Z = var_R0 == 0;
                            ctx.R0 = var_R0;
                            Memory.Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        // This target stores 0 to byte 33790136 and 1 to byte 33790137, and leaves
                        // byte 33790138 at 0.
                        case 134841596:
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                            ctx.R0 = 0;
                            Memory.Write8(ctx.R3, (byte)(ctx.R0 & 0xFF));
                            var_R0 = 1;
                            ctx.N = ((int)var_R0) < 0;
                            ctx.Z = var_R0 == 0;
                            ctx.R0 = var_R0;
                            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                            Memory.Write8(ctx.R4, (byte)(ctx.R0 & 0xFF));
                            break;
                        default:
                            // A table word that is not one of the five known targets ends the
                            // method with an exception. The method does not fall through here.
                            throw Recomp.SwitchError("xxx_script_related_8098468_Async", 134841488, var_R0_4);
                    }
                }
                // The paths from the range check meet here, so ResetSoundEffectCounters is called
                // on every path.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134841609;
                Funcs.ResetSoundEffectCounters(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134841608)) { return; }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                // Every case of the table above stores 1 to byte 33790137, while the start of the
                // method stored 0. Within this method, therefore, the byte is still zero only when
                // the range check skipped the table, and only then does the CheckQuest branch run.
                ctx.R0 = 33790137;
                ctx.R0 = Memory.Read8(ctx.R0, 3507015944);
                uint var_R0_6 = ctx.R0;
                uint var_R1_7 = 0;
                uint ObjectDisp_3 = var_R0_6 - var_R1_7;
                ctx.Z = ObjectDisp_3 == 0;
                ctx.C = var_R0_6 >= var_R1_7;
                ctx.V = (int)(((var_R0_6 ^ var_R1_7) & (var_R0_6 ^ ObjectDisp_3)) & 0x80000000) != 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Calls CheckQuest with R0 = 13 and then tests the low byte of the value it
                    // returns.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    var_R3 = 13;
                    ctx.N = ((int)var_R3) < 0;
                    ctx.Z = var_R3 == 0;
                    ctx.R0 = var_R3;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134841623;
                    Funcs.CheckQuest(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134841622)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Shifting left by 24 keeps only bits 0 to 7 for the zero test. A return of
                    // 0x100 therefore counts as zero, and a return of 1 counts as nonzero.
                    ctx.R0 = ctx.R0 << 24;
                    uint var_R0_7 = ctx.R0;
                    uint var_R1_8 = 0;
                    uint ObjectDisp_4 = var_R0_7 - var_R1_8;
                    ctx.Z = ObjectDisp_4 == 0;
                    ctx.C = var_R0_7 >= var_R1_8;
                    ctx.V = (int)(((var_R0_7 ^ var_R1_8) & (var_R0_7 ^ ObjectDisp_4)) & 0x80000000) != 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // When the low byte of CheckQuest's result is zero, FadeOutAllMusic is
                        // called with R0 = 16. Otherwise the call is skipped.
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        var_R3 = 16;
                        ctx.N = ((int)var_R3) < 0;
                        ctx.Z = var_R3 == 0;
                        ctx.R0 = var_R3;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134841635;
                        Funcs.FadeOutAllMusic(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134841634)) { return; }
                    }
                }
                // Stores the halfword 2056 to 33713742. Adding 0 to R2 only copies 2056 into R0
                // and sets C and V from an addition that cannot overflow. Then UpdateFadeInTile is
                // called with R0 = 0.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 3, 2, 1, 1);
                ctx.R1 = 33713742;
                ctx.R2 = 2056;
                uint var_R2_3 = ctx.R2;
                uint var_R1_10 = 0;
                uint var_R2_4 = var_R2_3 + var_R1_10;
                ctx.C = var_R2_4 < var_R2_3;
                ctx.V = (int)(((var_R2_3 ^ var_R2_4) & (var_R1_10 ^ var_R2_4)) & 0x80000000) != 0;
                ctx.R0 = var_R2_4;
                Memory.Write16(ctx.R1, (ushort)(ctx.R0 & 0xFFFF));
                var_R0 = 0;
                ctx.N = ((int)var_R0) < 0;
                ctx.Z = var_R0 == 0;
                ctx.R0 = var_R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134841649;
                Funcs.UpdateFadeInTile(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134841648)) { return; }
                // A fixed run of setup calls, made once per session before the outer loop. No
                // argument register is set between them, so each callee gets whatever R0 to R3 the
                // previous call left behind.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134841653;
                Funcs.sub_8099648(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134841652)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134841657;
                Funcs.sub_809975C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134841656)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134841661;
                Funcs.sub_809D0AC(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134841660)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134841665;
                Funcs.sub_80A7744(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134841664)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134841669;
                Funcs.sub_809D490(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134841668)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134841673;
                Funcs.sub_80A62F0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134841672)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134841677;
                Funcs.sub_809C5C4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134841676)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134841681;
                Funcs.TextboxInit(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134841680)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134841685;
                Funcs.InitInternalScriptItemsData(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134841684)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134841689;
                Funcs.AllocGroundMapAction(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134841688)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134841693;
                Funcs.nullsub_117(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134841692)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134841697;
                Funcs.AllocGroundEvents(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134841696)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134841701;
                Funcs.AllocGroundLives(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134841700)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134841705;
                Funcs.AllocGroundObjects(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134841704)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134841709;
                Funcs.AllocGroundEffects(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134841708)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134841713;
                Funcs.TextboxResetAll(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134841712)) { return; }
                // Per-session state: bytes 33797276 and 33797277 become 0, the word at 33790120
                // becomes 1 and the word at 33790124 becomes 0. The 1 at 33790120 is what lets the
                // outer loop's test admit the first pass.
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(10, 10, 5, 6, 1);
                ctx.R0 = 33797276;
                ctx.R1 = 0;
                Memory.Write8(ctx.R0, (byte)(ctx.R1 & 0xFF));
                ctx.R0 = 33797277;
                Memory.Write8(ctx.R0, (byte)(ctx.R1 & 0xFF));
                ctx.R6 = 33790120;
                ctx.R0 = 1;
                Memory.Write32(ctx.R6, ctx.R0);
                ctx.R1 = 33790124;
                ctx.R0 = 0;
                Memory.Write32(ctx.R1, ctx.R0);
                // 0 minus 1 gives 0xFFFFFFFF, which is -1, stored to the word at 33790128. R4
                // keeps -1 as a marker: its low half 0xFFFF goes to 33790148 below, and it is
                // copied into R7.
                ctx.R0 = 33790128;
                ctx.R4 = 1;
                uint var_R4 = ctx.R4;
                uint var_R0_8 = 0;
                uint var_R4_2 = var_R0_8 - var_R4;
                ctx.C = var_R0_8 >= var_R4;
                ctx.V = (int)(((var_R0_8 ^ var_R4) & (var_R0_8 ^ var_R4_2)) & 0x80000000) != 0;
                ctx.R4 = var_R4_2;
                Memory.Write32(ctx.R0, ctx.R4);
                // Calls GetScriptVarValue with R0 = 0 and R1 = 13, and stores the low 16 bits of
                // its result as the halfword at 33790142. R5 holds that address across the call.
                ctx.R5 = 33790142;
                ctx.R0 = 0;
                var_R3 = 13;
                ctx.N = ((int)var_R3) < 0;
                ctx.Z = var_R3 == 0;
                ctx.R1 = var_R3;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134841753;
                Funcs.GetScriptVarValue(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134841752)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                Memory.Write16(ctx.R5, (ushort)(ctx.R0 & 0xFFFF));
                // Calls GetScriptVarValue with R0 = 0 and R1 = 14, and stores the whole 32-bit
                // result as the word at 33790144.
                ctx.R0 = 0;
                var_R3 = 14;
                ctx.N = ((int)var_R3) < 0;
                ctx.Z = var_R3 == 0;
                ctx.R1 = var_R3;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134841763;
                Funcs.GetScriptVarValue(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134841762)) { return; }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 2, 3, 2);
                // Stores the halfword 0xFFFF, the low half of -1, to 33790148. The result tables
                // after the loops read it back as signed -1 or unsigned 65535.
                ctx.R1 = 33790144;
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R0 = 33790148;
                Memory.Write16(ctx.R0, (ushort)(ctx.R4 & 0xFFFF));
                // R7 = -1 means no event has been picked for the first pass. Table cases may
                // replace it, and the comparison of R7 with -1 before GroundMap_ExecuteEvent then
                // selects event 102 or the picked value.
                ctx.R7 = ctx.R4;
                // Loads the 1 just stored at 33790120 into R0 for the first loop test. Every later
                // pass reloads R0 from the same word just before looping back.
                ctx.R0 = Loads.Word(ctx.R6, 2562300089);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Outer loop test: R0 minus 1 is compared unsigned with 1, and the loop ends when
                // the difference is higher. The loop therefore continues only while the word at
                // 33790120 is 1 or 2. For example, 1 gives 0 and continues, 2 gives 1 and
                // continues, 0 gives 0xFFFFFFFF and ends, and 3 gives 2 and ends.
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 - 1;
                    uint var_R0_50 = ctx.R0;
                    uint var_R1_43 = 1;
                    uint ObjectDisp_49 = var_R0_50 - var_R1_43;
                    ctx.N = ((int)ObjectDisp_49) < 0;
                    ctx.Z = ObjectDisp_49 == 0;
                    ctx.C = var_R0_50 >= var_R1_43;
                    ctx.V = (int)(((var_R0_50 ^ var_R1_43) & (var_R0_50 ^ ObjectDisp_49)) & 0x80000000) != 0;
                    if (ctx.C && !ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    // Once per outer pass, Recomp.HandleEvents is called if Scheduler.Cycles has
                    // reached Scheduler.NextEvent.
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    // Computes 0 minus 1, giving 0xFFFFFFFF, as the R0 argument to
                    // SetAutoPressTextboxFrames. The flags come from a subtraction, and nothing
                    // below reads them before they are set again.
                    ctx.R0 = 1;
                    uint var_R0_10 = ctx.R0;
                    uint var_R1_11 = 0;
                    uint ObjectDisp_6 = var_R1_11 - var_R0_10;
                    ctx.N = ((int)ObjectDisp_6) < 0;
                    ctx.Z = ObjectDisp_6 == 0;
                    ctx.C = var_R1_11 >= var_R0_10;
                    ctx.V = (int)(((var_R1_11 ^ var_R0_10) & (var_R1_11 ^ ObjectDisp_6)) & 0x80000000) != 0;
                    ctx.R0 = ObjectDisp_6;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134841829;
                    Funcs.SetAutoPressTextboxFrames(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134841828)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134841833;
                    Funcs.ScriptClearTextbox(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134841832)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134841837;
                    Funcs.sub_809977C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134841836)) { return; }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                    // Reads the selector word at 33790132: the entry value on the first pass, and
                    // later whatever the cases or the per-pass reset stored there. Only values 0
                    // to 17, compared unsigned, index the 18-entry table at 134841864. Larger
                    // values, including negative ones, skip it.
                    ctx.R0 = 33790132;
                    ctx.R0 = Loads.Word(ctx.R0, 3640711424);
                    uint var_R0_12 = ctx.R0;
                    uint var_R1_13 = 17;
                    uint ObjectDisp_8 = var_R0_12 - var_R1_13;
                    ctx.Z = ObjectDisp_8 == 0;
                    ctx.C = var_R0_12 >= var_R1_13;
                    if (!ctx.C || ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                        // The table address is the selector times 4 plus 134841864. For example,
                        // selector 2 reads the word at 134841872.
                        ctx.R0 = ctx.R0 << 2;
                        ctx.R1 = 134841864;
                        uint var_R0_13 = ctx.R0;
                        uint var_R1_14 = ctx.R1;
                        uint var_R0_14 = var_R0_13 + var_R1_14;
                        ctx.N = ((int)var_R0_14) < 0;
                        ctx.Z = var_R0_14 == 0;
                        ctx.C = var_R0_14 < var_R0_13;
                        ctx.V = (int)(((var_R0_13 ^ var_R0_14) & (var_R1_14 ^ var_R0_14)) & 0x80000000) != 0;
                        ctx.R0 = var_R0_14;
                        ctx.R0 = Loads.Word(ctx.R0, 2561972404);
                        uint var_R0_15 = ctx.R0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // Bit 0 of the loaded word is cleared before it is matched against the
                        // case labels. A word that matches no label throws Recomp.SwitchError.
                        switch (var_R0_15 & ~1u)
                        {
                            // This case calls sub_8098C58 and then sets the selector word at
                            // 33790132 to 1, so that a later dispatch in this pass or the
                            // write-back below sees 1.
                            case 134841936:
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134841941;
                                Funcs.sub_8098C58(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134841940)) { return; }
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 0, 1);
                                ctx.R1 = 33790132;
                                ctx.R0 = 1;
                                Memory.Write32(ctx.R1, ctx.R0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            // This case only calls sub_8001D88. R7 stays -1, so this pass falls
                            // back to event 102.
                            case 134841952:
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134841957;
                                Funcs.sub_8001D88(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134841956)) { return; }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            // This case picks event 112 for the GroundMap_ExecuteEvent call of
                            // this pass.
                            case 134841958:
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                ctx.R7 = 112;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            // This case passes the current selector word as R2 to
                            // SetScriptVarValue with R0 = 0 and R1 = 22. It then makes a second
                            // call with R1 = 37 and R2 = 0, calls sub_8098C58, and calls
                            // UpdateScriptVarWithImmediate with R0 = 0, R1 = 21, R2 = 1 and R3 =
                            // 2.
                            case 134841962:
                            {
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                                ctx.R0 = 33790132;
                                ctx.R2 = Loads.Word(ctx.R0, 555098390);
                                ctx.R0 = 0;
                                var_R3 = 22;
                                ctx.N = ((int)var_R3) < 0;
                                ctx.Z = var_R3 == 0;
                                ctx.R1 = var_R3;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134841975;
                                Funcs.SetScriptVarValue(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134841974)) { return; }
                                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                ctx.R0 = 0;
                                ctx.R1 = 37;
                                var_R3 = 0;
                                ctx.N = ((int)var_R3) < 0;
                                ctx.Z = var_R3 == 0;
                                ctx.R2 = var_R3;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134841985;
                                Funcs.SetScriptVarValue(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134841984)) { return; }
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134841989;
                                Funcs.sub_8098C58(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134841988)) { return; }
                                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                                ctx.R0 = 0;
                                ctx.R1 = 21;
                                ctx.R2 = 1;
                                var_R3 = 2;
                                ctx.N = ((int)var_R3) < 0;
                                ctx.Z = var_R3 == 0;
                                ctx.R3 = var_R3;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134842001;
                                Funcs.UpdateScriptVarWithImmediate(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842000)) { return; }
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R0 = 0;
                                var_R3 = 19;
                                ctx.N = ((int)var_R3) < 0;
                                ctx.Z = var_R3 == 0;
                                ctx.R1 = var_R3;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134842009;
                                Funcs.GetScriptVarValue(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842008)) { return; }
                                // Calls GetScriptVarValue with R0 = 0 and R1 = 19, then
                                // sign-extends bits 0 to 15 of the result into R4 by shifting left
                                // 16 and then arithmetically right 16. For example, 0xFFFF becomes
                                // -1 and 0x0051 becomes 81.
                                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                                ctx.R0 = ctx.R0 << 16;
                                ctx.R4 = (uint)((int)ctx.R0 >> 16);
                                ctx.R0 = 1;
                                ctx.R0 = 0 - ctx.R0;
                                uint ObjectDisp_13 = ctx.R4 - ctx.R0;
                                ctx.Z = ObjectDisp_13 == 0;
                                // R4 is compared with -1. If equal, the rest of this case is
                                // skipped, R7 stays -1, and the pass later uses event 102.
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    // For any value other than -1 and 81, GetScriptDungeonInfo is
                                    // called with R4 as R0. For exactly 81, GetScriptVarValue is
                                    // first called with R0 = 0 and R1 = 20, and that result,
                                    // sign-extended from 16 bits, is passed instead.
                                    uint var_R0_19 = ctx.R4;
                                    uint var_R1_17 = 81;
                                    uint ObjectDisp_14 = var_R0_19 - var_R1_17;
                                    ctx.Z = ObjectDisp_14 == 0;
                                    ctx.C = var_R0_19 >= var_R1_17;
                                    ctx.V = (int)(((var_R0_19 ^ var_R1_17) & (var_R0_19 ^ ObjectDisp_14)) & 0x80000000) != 0;
                                    if (!ctx.Z)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                        uint var_R0_23 = ctx.R4;
                                        uint var_R1_18 = 0;
                                        uint var_R0_24 = var_R0_23 + var_R1_18;
                                        ctx.N = ((int)var_R0_24) < 0;
                                        ctx.Z = var_R0_24 == 0;
                                        ctx.C = var_R0_24 < var_R0_23;
                                        ctx.V = (int)(((var_R0_23 ^ var_R0_24) & (var_R1_18 ^ var_R0_24)) & 0x80000000) != 0;
                                        ctx.R0 = var_R0_24;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 134842055;
                                        Funcs.GetScriptDungeonInfo(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842054)) { return; }
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                        ctx.R0 = 0;
                                        var_R3 = 20;
                                        ctx.N = ((int)var_R3) < 0;
                                        ctx.Z = var_R3 == 0;
                                        ctx.R1 = var_R3;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 134842033;
                                        Funcs.GetScriptVarValue(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842032)) { return; }
                                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                        // Sign-extends the var-20 value the same way as R4 above.
                                        // The carry copies bit 15 of the shifted value, as an ARM
                                        // shift would set it.
                                        ctx.R0 = ctx.R0 << 16;
                                        uint var_R17 = (uint)((int)ctx.R0 >> 16);
                                        ctx.N = ((int)var_R17) < 0;
                                        ctx.Z = var_R17 == 0;
                                        ctx.C = (ctx.R0 & 0x8000) != 0;
                                        ctx.R0 = var_R17;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 134842041;
                                        Funcs.GetScriptDungeonInfo(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842040)) { return; }
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 1, 2, 1);
                                    ctx.R1 = 10;
                                    // The value in R0 after GetScriptDungeonInfo is used as an
                                    // address. The signed halfword at that address plus 10 becomes
                                    // R7, the event number for this pass. For example, a stored
                                    // 0xFFFE gives R7 = -2.
                                    ctx.R7 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 1747478568);
                                    // R5 keeps the address 33790132 for the two reads below.
                                    // SetScriptVarArrayValue is called only when the selector word
                                    // there equals 9.
                                    ctx.R5 = 33790132;
                                    ctx.R0 = Loads.Word(ctx.R5, 3506884870);
                                    uint var_R0_25 = ctx.R0;
                                    uint var_R1_19 = 9;
                                    uint ObjectDisp_16 = var_R0_25 - var_R1_19;
                                    ctx.N = ((int)ObjectDisp_16) < 0;
                                    ctx.Z = ObjectDisp_16 == 0;
                                    ctx.C = var_R0_25 >= var_R1_19;
                                    ctx.V = (int)(((var_R0_25 ^ var_R1_19) & (var_R0_25 ^ ObjectDisp_16)) & 0x80000000) != 0;
                                    if (!ctx.Z)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        // Shifting left 16 and then logically right 16
                                        // zero-extends R4's low half for R2. For example, R4 = 81
                                        // stays 81 and a value of -2 becomes 65534. The other
                                        // arguments are R0 = 0, R1 = 49 and R3 = 1.
                                        Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                                        ctx.R2 = ctx.R4 << 16;
                                        uint var_R2_6 = ctx.R2 >> 16;
                                        ctx.C = (ctx.R2 & 0x8000) != 0;
                                        ctx.R2 = var_R2_6;
                                        ctx.R0 = 0;
                                        ctx.R1 = 49;
                                        var_R3 = 1;
                                        ctx.N = ((int)var_R3) < 0;
                                        ctx.Z = var_R3 == 0;
                                        ctx.R3 = var_R3;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 134842081;
                                        Funcs.SetScriptVarArrayValue(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842080)) { return; }
                                    }
                                    // Passes the selector word as R0 to GetReturnMap.
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                                    ctx.R0 = Loads.Word(ctx.R5, 4235459699);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134842087;
                                    Funcs.GetReturnMap(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842086)) { return; }
                                    // Sign-extends GetReturnMap's result from 16 bits and compares
                                    // it with -1. For any other value, the value is stored as the
                                    // halfword at 33790142 and the word at 33790144 is set to 0.
                                    // These two stores feed the script-variable write-back later
                                    // in the pass.
                                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R0 << 16;
                                    ctx.R1 = (uint)((int)ctx.R0 >> 16);
                                    ctx.R0 = 1;
                                    ctx.R0 = 0 - ctx.R0;
                                    uint ObjectDisp_21 = ctx.R1 - ctx.R0;
                                    ctx.Z = ObjectDisp_21 == 0;
                                    if (ctx.Z)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 3, 2, 2, 1);
                                        ctx.R0 = 33790142;
                                        Memory.Write16(ctx.R0, (ushort)(ctx.R1 & 0xFFFF));
                                        ctx.R1 = 33790144;
                                        ctx.R0 = 0;
                                        Memory.Write32(ctx.R1, ctx.R0);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                }
                                break;
                            }
                            // This case calls sub_8098C58 and sets the selector word to 1. It then
                            // calls SetScriptVarValue four times with R0 = 0: R1 = 24 with R2 = 1,
                            // then R1 = 15, 13 and 14 each with R2 = 0. Finally it picks event
                            // 113.
                            case 134842124:
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134842129;
                                Funcs.sub_8098C58(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842128)) { return; }
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 2, 0, 1);
                                ctx.R1 = 33790132;
                                ctx.R0 = 1;
                                Memory.Write32(ctx.R1, ctx.R0);
                                // R0 = 0 goes with each of these calls. Only R1 and R2 change
                                // between them.
                                ctx.R0 = 0;
                                ctx.R1 = 24;
                                var_R3 = 1;
                                ctx.N = ((int)var_R3) < 0;
                                ctx.Z = var_R3 == 0;
                                ctx.R2 = var_R3;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134842145;
                                Funcs.SetScriptVarValue(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842144)) { return; }
                                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                ctx.R0 = 0;
                                ctx.R1 = 15;
                                var_R3 = 0;
                                ctx.N = ((int)var_R3) < 0;
                                ctx.Z = var_R3 == 0;
                                ctx.R2 = var_R3;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134842155;
                                Funcs.SetScriptVarValue(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842154)) { return; }
                                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                ctx.R0 = 0;
                                ctx.R1 = 13;
                                var_R3 = 0;
                                ctx.N = ((int)var_R3) < 0;
                                ctx.Z = var_R3 == 0;
                                ctx.R2 = var_R3;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134842165;
                                Funcs.SetScriptVarValue(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842164)) { return; }
                                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                ctx.R0 = 0;
                                ctx.R1 = 14;
                                var_R3 = 0;
                                ctx.N = ((int)var_R3) < 0;
                                ctx.Z = var_R3 == 0;
                                ctx.R2 = var_R3;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134842175;
                                Funcs.SetScriptVarValue(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842174)) { return; }
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                ctx.R7 = 113;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            // Each of these one-line cases only picks an event number for the
                            // pass: 115, 116, 117 and, in the shorter form below, 118.
                            case 134842184:
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                ctx.R7 = 115;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            case 134842188:
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                ctx.R7 = 116;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            case 134842192:
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                ctx.R7 = 117;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            case 134842196:
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.R7 = 118;
                                break;
                            // This case does nothing, so R7 keeps whatever value it had before the
                            // dispatch, which is -1 at the start of a pass.
                            case 134842198:
                                break;
                            default:
                                // A table word outside the listed targets throws
                                // Recomp.SwitchError, naming this method and the table's own
                                // address.
                                throw Recomp.SwitchError("xxx_script_related_8098468_Async", 134841854, var_R0_15);
                        }
                    }
                    else
                    {
                        // A selector above 17 skips the table. Only the branch cost is charged,
                        // and R7 is unchanged.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                    // When byte 33790137 is nonzero, the write-back of script variables below is
                    // skipped. It runs only while that byte is zero.
                    ctx.R0 = 33790137;
                    ctx.R0 = Memory.Read8(ctx.R0, 3509637424);
                    uint var_R0_31 = ctx.R0;
                    uint var_R1_22 = 0;
                    uint ObjectDisp_26 = var_R0_31 - var_R1_22;
                    ctx.Z = ObjectDisp_26 == 0;
                    ctx.C = var_R0_31 >= var_R1_22;
                    ctx.V = (int)(((var_R0_31 ^ var_R1_22) & (var_R0_31 ^ ObjectDisp_26)) & 0x80000000) != 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // Calls GetScriptVarValue with R0 = 0 and R1 = 13, and copies the result
                        // into R5 through an add of 0. R5 survives the next call on the ARM rule
                        // that callees keep R4 to R7, which this method also follows by saving
                        // those registers on entry.
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = 0;
                        var_R3 = 13;
                        ctx.N = ((int)var_R3) < 0;
                        ctx.Z = var_R3 == 0;
                        ctx.R1 = var_R3;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134842215;
                        Funcs.GetScriptVarValue(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842214)) { return; }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
                        uint var_R0_33 = ctx.R0;
                        uint var_R2_12 = 0;
                        uint var_R5 = var_R0_33 + var_R2_12;
                        ctx.C = var_R5 < var_R0_33;
                        ctx.V = (int)(((var_R0_33 ^ var_R5) & (var_R2_12 ^ var_R5)) & 0x80000000) != 0;
                        ctx.R5 = var_R5;
                        // Passes the selector word at 33790132 as R2 to SetScriptVarValue with R0
                        // = 0 and R1 = 24. Then R4 reloads the selector word, so the test below
                        // sees its value after the call.
                        ctx.R4 = 33790132;
                        ctx.R2 = Loads.Word(ctx.R4, 555229464);
                        ctx.R0 = 0;
                        var_R3 = 24;
                        ctx.N = ((int)var_R3) < 0;
                        ctx.Z = var_R3 == 0;
                        ctx.R1 = var_R3;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134842229;
                        Funcs.SetScriptVarValue(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842228)) { return; }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // A selector of 1 skips the var-15 write. A selector of 3 writes the
                        // signed halfword at 33790142. Any other value writes the var-13 value
                        // saved in R5.
                        ctx.R4 = Loads.Word(ctx.R4, 3491090453);
                        uint var_R4_4 = ctx.R4;
                        uint var_R1_26 = 1;
                        uint ObjectDisp_30 = var_R4_4 - var_R1_26;
                        ctx.Z = ObjectDisp_30 == 0;
                        ctx.C = var_R4_4 >= var_R1_26;
                        ctx.V = (int)(((var_R4_4 ^ var_R1_26) & (var_R4_4 ^ ObjectDisp_30)) & 0x80000000) != 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            uint var_R4_5 = ctx.R4;
                            uint var_R1_27 = 3;
                            uint ObjectDisp_31 = var_R4_5 - var_R1_27;
                            ctx.Z = ObjectDisp_31 == 0;
                            ctx.C = var_R4_5 >= var_R1_27;
                            ctx.V = (int)(((var_R4_5 ^ var_R1_27) & (var_R4_5 ^ ObjectDisp_31)) & 0x80000000) != 0;
                            if (!ctx.Z)
                            {
                                // Passes R0 = 0, R1 = 15 and R2 = R5, which holds the var-13 value
                                // read before the selector-24 write. The add of 0 only copies it.
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                ctx.R0 = 0;
                                ctx.R1 = 15;
                                uint var_R0_34 = ctx.R5;
                                uint var_R4_1 = 0;
                                uint var_R0_35 = var_R0_34 + var_R4_1;
                                ctx.N = ((int)var_R0_35) < 0;
                                ctx.Z = var_R0_35 == 0;
                                ctx.C = var_R0_35 < var_R0_34;
                                ctx.V = (int)(((var_R0_34 ^ var_R0_35) & (var_R4_1 ^ var_R0_35)) & 0x80000000) != 0;
                                ctx.R2 = var_R0_35;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134842279;
                                Funcs.SetScriptVarValue(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842278)) { return; }
                            }
                            else
                            {
                                // For selector 3, passes the signed halfword at 33790142 as R2
                                // with R0 = 0 and R1 = 15. For example, 0xFFFF is passed as -1.
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 0, 2);
                                ctx.R0 = 33790142;
                                ctx.R1 = 0;
                                ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 554639631);
                                ctx.R0 = 0;
                                var_R3 = 15;
                                ctx.N = ((int)var_R3) < 0;
                                ctx.Z = var_R3 == 0;
                                ctx.R1 = var_R3;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134842253;
                                Funcs.SetScriptVarValue(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842252)) { return; }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        // On every write-back path, passes the signed halfword at 33790142 as R2
                        // with R0 = 0 and R1 = 13.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 0, 2);
                        ctx.R0 = 33790142;
                        ctx.R1 = 0;
                        ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 554508557);
                        ctx.R0 = 0;
                        var_R3 = 13;
                        ctx.N = ((int)var_R3) < 0;
                        ctx.Z = var_R3 == 0;
                        ctx.R1 = var_R3;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134842293;
                        Funcs.SetScriptVarValue(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842292)) { return; }
                        // Passes the word at 33790144 as R2 with R0 = 0 and R1 = 14.
                        // GetReturnMap's path above may have set this word to 0.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        ctx.R0 = 33790144;
                        ctx.R2 = Loads.Word(ctx.R0, 554574094);
                        ctx.R0 = 0;
                        var_R3 = 14;
                        ctx.N = ((int)var_R3) < 0;
                        ctx.Z = var_R3 == 0;
                        ctx.R1 = var_R3;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134842305;
                        Funcs.SetScriptVarValue(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842304)) { return; }
                    }
                    // Per-pass reset: the selector word becomes 2, the words at 33790120 and
                    // 33790124 become 0, and the word at 33790128 becomes -1. Because 33790120 is
                    // now 0, the outer loop ends after this pass unless code reached from the
                    // inner loop stores 1 or 2 there before the re-read at the end of the pass.
                    Scheduler.Cycles += 7 + CPUTiming.ROMFetch(7, 9, 5, 9, 1);
                    ctx.R1 = 33790132;
                    ctx.R0 = 2;
                    Memory.Write32(ctx.R1, ctx.R0);
                    ctx.R0 = 33790120;
                    ctx.R1 = 0;
                    Memory.Write32(ctx.R0, ctx.R1);
                    ctx.R0 = 33790124;
                    Memory.Write32(ctx.R0, ctx.R1);
                    ctx.R0 = 33790128;
                    ctx.R4 = 1;
                    uint var_R47 = ctx.R4;
                    uint var_R0_37 = 0;
                    uint var_R46 = var_R0_37 - var_R47;
                    ctx.N = ((int)var_R46) < 0;
                    ctx.Z = var_R46 == 0;
                    ctx.C = var_R0_37 >= var_R47;
                    ctx.V = (int)(((var_R0_37 ^ var_R47) & (var_R0_37 ^ var_R46)) & 0x80000000) != 0;
                    ctx.R4 = var_R46;
                    Memory.Write32(ctx.R0, ctx.R4);
                    // Copies the halfword at 33790142 into 33790140, then stores 0xFFFF, the low
                    // half of R4 = -1, to 33790142. The old value is kept one slot lower before it
                    // is marked empty.
                    ctx.R2 = 33790140;
                    ctx.R1 = 33790142;
                    ctx.R0 = Loads.Halfword(ctx.R1, 2148302860);
                    Memory.Write16(ctx.R2, (ushort)(ctx.R0 & 0xFFFF));
                    Memory.Write16(ctx.R1, (ushort)(ctx.R4 & 0xFFFF));
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // A fixed run of per-pass reset calls. GroundSprite_Reset receives R0 = R4 =
                    // -1, copied with an add of 0. The other calls set no argument registers.
                    ctx.R14 = 134842343;
                    Funcs.sub_809977C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842342)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134842347;
                    Funcs.sub_809D4B0(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842346)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint var_R4_6 = ctx.R4;
                    uint var_R1_28 = 0;
                    uint var_R4_7 = var_R4_6 + var_R1_28;
                    ctx.N = ((int)var_R4_7) < 0;
                    ctx.Z = var_R4_7 == 0;
                    ctx.C = var_R4_7 < var_R4_6;
                    ctx.V = (int)(((var_R4_6 ^ var_R4_7) & (var_R1_28 ^ var_R4_7)) & 0x80000000) != 0;
                    ctx.R0 = var_R4_7;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134842353;
                    Funcs.GroundSprite_Reset(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842352)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134842357;
                    Funcs.sub_809C63C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842356)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134842361;
                    Funcs.TextboxResetAll(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842360)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134842365;
                    Funcs.GroundMap_Reset(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842364)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134842369;
                    Funcs.sub_809D0BC(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842368)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134842373;
                    Funcs.DeleteGroundEvents(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842372)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134842377;
                    Funcs.DeleteGroundLives(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842376)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134842381;
                    Funcs.DeleteGroundObjects(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842380)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134842385;
                    Funcs.DeleteGroundEffects(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842384)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134842389;
                    Funcs.sub_809C658(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842388)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134842393;
                    Funcs.nullsub_16(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842392)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134842397;
                    Funcs.UpdateAdventureAchievements(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842396)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Compares R7 with R4. R4 still holds the -1 set in the reset above, on the
                    // ARM rule that callees keep R4. If no case picked an event, or a case left R7
                    // at -1, the two are equal.
                    uint var_R7 = ctx.R7;
                    uint var_R4_8 = ctx.R4;
                    uint ObjectDisp_35 = var_R7 - var_R4_8;
                    ctx.Z = ObjectDisp_35 == 0;
                    ctx.C = var_R7 >= var_R4_8;
                    ctx.V = (int)(((var_R7 ^ var_R4_8) & (var_R7 ^ ObjectDisp_35)) & 0x80000000) != 0;
                    // When R7 is -1, GroundMap_ExecuteEvent is called with R0 = 102 and R1 = 0.
                    // Otherwise it is called with R0 = R7, for example 112 from the table, and R1
                    // = 0.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = 102;
                        var_R1 = 0;
                        ctx.N = ((int)var_R1) < 0;
                        ctx.Z = var_R1 == 0;
                        ctx.R1 = var_R1;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134842449;
                        Funcs.GroundMap_ExecuteEvent(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842448)) { return; }
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        uint var_R07 = ctx.R7;
                        uint var_R0_39 = 0;
                        uint var_R0_40 = var_R07 + var_R0_39;
                        ctx.C = var_R0_40 < var_R07;
                        ctx.V = (int)(((var_R07 ^ var_R0_40) & (var_R0_39 ^ var_R0_40)) & 0x80000000) != 0;
                        ctx.R0 = var_R0_40;
                        var_R1 = 0;
                        ctx.N = ((int)var_R1) < 0;
                        ctx.Z = var_R1 == 0;
                        ctx.R1 = var_R1;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134842409;
                        Funcs.GroundMap_ExecuteEvent(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842408)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134842453;
                    // After the event is started, GroundMap_Action runs once, CopyWindowBgBuffer
                    // gets R0 = 0 and R1 = 0, and ToggleWindowBgBuffer and
                    // xxx_call_update_bg_sound_input run once each, all before the first frame
                    // pass.
                    Funcs.GroundMap_Action(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842452)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 0;
                    var_R1 = 0;
                    ctx.N = ((int)var_R1) < 0;
                    ctx.Z = var_R1 == 0;
                    ctx.R1 = var_R1;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134842461;
                    Funcs.CopyWindowBgBuffer(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842460)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134842465;
                    Funcs.ToggleWindowBgBuffer(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842464)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134842469;
                    Funcs.xxx_call_update_bg_sound_input(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842468)) { return; }
                    // Inner per-frame loop. Its only exit is the break taken when the word at
                    // 33790120 is nonzero, the counter at 33790124 is at most zero, sub_8099B94
                    // returns a zero low byte and sub_809C740 returns a nonzero low byte.
                    while (true)
                    {
                        // Once per frame, Recomp.HandleEvents is called if the cycle count has
                        // reached Scheduler.NextEvent.
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                        {
                            Recomp.HandleEvents(ctx);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134842473;
                        Funcs.xxx_call_update_bg_sound_input(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842472)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134842477;
                        Funcs.sub_80A6E68(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842476)) { return; }
                        // The word at 33790120 picks the branch for this frame. Zero runs the
                        // cancel checks; nonzero runs the counter at 33790124.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                        ctx.R0 = 33790120;
                        ctx.R0 = Loads.Word(ctx.R0, 3491680286);
                        uint var_R0_45 = ctx.R0;
                        ctx.Z = var_R0_45 == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // When byte 33790137 is zero, the cancel checks are skipped
                            // altogether.
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                            ctx.R0 = 33790137;
                            ctx.R0 = Memory.Read8(ctx.R0, 3491680286);
                            uint var_R0_48 = ctx.R0;
                            uint var_R1_37 = 0;
                            uint ObjectDisp_44 = var_R0_48 - var_R1_37;
                            ctx.N = ((int)ObjectDisp_44) < 0;
                            ctx.Z = ObjectDisp_44 == 0;
                            ctx.C = var_R0_48 >= var_R1_37;
                            ctx.V = (int)(((var_R0_48 ^ var_R1_37) & (var_R0_48 ^ ObjectDisp_44)) & 0x80000000) != 0;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                // When byte 33790136 is nonzero, the cancel checks are skipped as
                                // well.
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                                ctx.R0 = 33790136;
                                ctx.R0 = Memory.Read8(ctx.R0, 3508195610);
                                uint var_R0_49 = ctx.R0;
                                uint var_R1_38 = 0;
                                uint ObjectDisp_45 = var_R0_49 - var_R1_38;
                                ctx.N = ((int)ObjectDisp_45) < 0;
                                ctx.Z = ObjectDisp_45 == 0;
                                ctx.C = var_R0_49 >= var_R1_38;
                                ctx.V = (int)(((var_R0_49 ^ var_R1_38) & (var_R0_49 ^ ObjectDisp_45)) & 0x80000000) != 0;
                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    // When sub_809AFAC returns a nonzero low byte, no cancel
                                    // happens this frame.
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134842567;
                                    Funcs.sub_809AFAC(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842566)) { return; }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R0 << 24;
                                    uint var_R0_52 = ctx.R0;
                                    uint var_R1_39 = 0;
                                    uint ObjectDisp_46 = var_R0_52 - var_R1_39;
                                    ctx.N = ((int)ObjectDisp_46) < 0;
                                    ctx.Z = ObjectDisp_46 == 0;
                                    ctx.C = var_R0_52 >= var_R1_39;
                                    ctx.V = (int)(((var_R0_52 ^ var_R1_39) & (var_R0_52 ^ ObjectDisp_46)) & 0x80000000) != 0;
                                    if (!ctx.Z)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        // cancelGame starts true. It is cleared only when the
                                        // masked halfword below is zero and sub_80048BC then
                                        // returns a zero low byte.
                                        bool cancelGame = true;
                                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 1, 2, 1);
                                        // Reads the halfword at 33707506 and keeps the bits of 783
                                        // (0x30F: bits 0 to 3, 8 and 9). For example, 0x0001 keeps
                                        // 1 and goes straight to the cancel without calling
                                        // sub_80048BC, while 0x0010 keeps 0 and leads to that
                                        // call.
                                        ctx.R0 = 33707504;
                                        ctx.R0 = Loads.Halfword(ctx.R0 + 2, 470883345);
                                        ctx.R2 = 783;
                                        ctx.R1 = ctx.R2;
                                        ctx.R0 = ctx.R0 & ctx.R1;
                                        uint var_R09 = ctx.R0;
                                        uint var_R1_40 = 0;
                                        uint ObjectDisp_47 = var_R09 - var_R1_40;
                                        ctx.N = ((int)ObjectDisp_47) < 0;
                                        ctx.Z = ObjectDisp_47 == 0;
                                        ctx.C = var_R09 >= var_R1_40;
                                        ctx.V = (int)(((var_R09 ^ var_R1_40) & (var_R09 ^ ObjectDisp_47)) & 0x80000000) != 0;
                                        if (!ctx.Z)
                                        {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        else
                                        {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 134842591;
                                            Funcs.sub_80048BC(ctx);
                                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842590)) { return; }
                                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                            ctx.R0 = ctx.R0 << 24;
                                            uint var_R010 = ctx.R0;
                                            uint var_R1_42 = 0;
                                            uint ObjectDisp_48 = var_R010 - var_R1_42;
                                            ctx.N = ((int)ObjectDisp_48) < 0;
                                            ctx.Z = ObjectDisp_48 == 0;
                                            ctx.C = var_R010 >= var_R1_42;
                                            ctx.V = (int)(((var_R010 ^ var_R1_42) & (var_R010 ^ ObjectDisp_48)) & 0x80000000) != 0;
                                            // A zero low byte from sub_80048BC clears cancelGame.
                                            // Any nonzero low byte leaves it true.
                                            if (ctx.Z)
                                            {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                cancelGame = false;
                                            }
                                        }
                                        // The cancel path calls GroundMap_ExecuteEvent with R0 =
                                        // 114 and R1 = 0, then GroundMainGameCancelRequest with R0
                                        // = 30, then FadeOutAllMusic with R0 = 30. It does not
                                        // break the inner loop, so the frame goes on to the
                                        // per-frame calls.
                                        if (cancelGame)
                                        {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                            ctx.R0 = 114;
                                            var_R1 = 0;
                                            ctx.N = ((int)var_R1) < 0;
                                            ctx.Z = var_R1 == 0;
                                            ctx.R1 = var_R1;
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 134842605;
                                            Funcs.GroundMap_ExecuteEvent(ctx);
                                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842604)) { return; }
                                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                            var_R3 = 30;
                                            ctx.N = ((int)var_R3) < 0;
                                            ctx.Z = var_R3 == 0;
                                            ctx.R0 = var_R3;
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 134842611;
                                            Funcs.GroundMainGameCancelRequest(ctx);
                                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842610)) { return; }
                                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                            var_R3 = 30;
                                            ctx.N = ((int)var_R3) < 0;
                                            ctx.Z = var_R3 == 0;
                                            ctx.R0 = var_R3;
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 134842617;
                                            Funcs.FadeOutAllMusic(ctx);
                                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842616)) { return; }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // R1 keeps the address 33790124, so the positive branch can store the
                            // decremented counter back without reloading the address.
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                            ctx.R1 = 33790124;
                            ctx.R0 = Loads.Word(ctx.R1, 3708804367);
                            uint var_R0_46 = ctx.R0;
                            uint var_R1_31 = 0;
                            uint ObjectDisp_40 = var_R0_46 - var_R1_31;
                            ctx.N = ((int)ObjectDisp_40) < 0;
                            ctx.Z = ObjectDisp_40 == 0;
                            ctx.C = var_R0_46 >= var_R1_31;
                            ctx.V = (int)(((var_R0_46 ^ var_R1_31) & (var_R0_46 ^ ObjectDisp_40)) & 0x80000000) != 0;
                            // Z || N != V after subtracting 0 is the signed less-or-equal test.
                            // Counters of 0 or 0xFFFFFFFF (-1) take this branch; 1 and above go to
                            // the countdown.
                            if (ctx.Z || ctx.N != ctx.V)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134842529;
                                // When sub_8099B94 returns a nonzero low byte, the frame simply
                                // continues. Only a zero low byte goes on to the sub_809C740 test.
                                Funcs.sub_8099B94(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842528)) { return; }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = ctx.R0 << 24;
                                uint var_R06 = ctx.R0;
                                uint var_R1_34 = 0;
                                uint ObjectDisp_42 = var_R06 - var_R1_34;
                                ctx.N = ((int)ObjectDisp_42) < 0;
                                ctx.Z = ObjectDisp_42 == 0;
                                ctx.C = var_R06 >= var_R1_34;
                                ctx.V = (int)(((var_R06 ^ var_R1_34) & (var_R06 ^ ObjectDisp_42)) & 0x80000000) != 0;
                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134842539;
                                    Funcs.sub_809C740(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842538)) { return; }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R0 << 24;
                                    uint var_R08 = ctx.R0;
                                    uint var_R1_36 = 0;
                                    uint ObjectDisp_43 = var_R08 - var_R1_36;
                                    ctx.N = ((int)ObjectDisp_43) < 0;
                                    ctx.Z = ObjectDisp_43 == 0;
                                    ctx.C = var_R08 >= var_R1_36;
                                    ctx.V = (int)(((var_R08 ^ var_R1_36) & (var_R08 ^ ObjectDisp_43)) & 0x80000000) != 0;
                                    // A nonzero low byte from sub_809C740 leaves the inner loop,
                                    // skipping the rest of this frame's calls.
                                    if (!ctx.Z)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        break;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                            }
                            else
                            {
                                // Counts down and stores the new value. If it is still above zero
                                // signed, nothing else happens. For example, 3 becomes 2 and
                                // nothing more; 1 becomes 0 and sub_80999D4 is called; on the next
                                // frame the 0 takes the less-or-equal branch.
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                                ctx.R0 = ctx.R0 - 1;
                                Memory.Write32(ctx.R1, ctx.R0);
                                uint var_R0_47 = ctx.R0;
                                uint var_R1_32 = 0;
                                uint ObjectDisp_41 = var_R0_47 - var_R1_32;
                                ctx.N = ((int)ObjectDisp_41) < 0;
                                ctx.Z = ObjectDisp_41 == 0;
                                ctx.C = var_R0_47 >= var_R1_32;
                                ctx.V = (int)(((var_R0_47 ^ var_R1_32) & (var_R0_47 ^ ObjectDisp_41)) & 0x80000000) != 0;
                                if (!ctx.Z && ctx.N == ctx.V)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    // Passes the word at 33790128 as R0 to sub_80999D4. The
                                    // per-pass reset set that word to -1, unless code since then
                                    // changed it.
                                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                                    ctx.R0 = 33790128;
                                    ctx.R0 = Loads.Word(ctx.R0, 4171561124);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134842509;
                                    Funcs.sub_80999D4(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842508)) { return; }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                            }
                        }
                        // A fixed run of per-frame calls made every pass of the inner loop, after
                        // the branch above. No argument registers are set between them except
                        // before IncrementPlayTime.
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134842621;
                        Funcs.GroundMap_Action(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842620)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134842625;
                        Funcs.nullsub_124(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842624)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134842629;
                        Funcs.GroundLives_Action(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842628)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134842633;
                        Funcs.GroundObject_Action(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842632)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134842637;
                        Funcs.GroundEffect_Action(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842636)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134842641;
                        Funcs.nullsub_105(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842640)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134842645;
                        Funcs.sub_809B474_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842644)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134842649;
                        Funcs.GroundScript_Unlock(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842648)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134842653;
                        Funcs.sub_809D25C(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842652)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134842657;
                        Funcs.sub_80A59DC(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842656)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134842661;
                        Funcs.sub_809B614(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842660)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134842665;
                        Funcs.sub_809CA20(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842664)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134842669;
                        Funcs.sub_80A6E80(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842668)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134842673;
                        Funcs.sub_8099BE4(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842672)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134842677;
                        Funcs.sub_8099744(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842676)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134842681;
                        Funcs.UpdateSoundEffectCounters(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842680)) { return; }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                        // Passes the word at 33797244 as R0 to IncrementPlayTime.
                        ctx.R0 = 33797244;
                        ctx.R0 = Loads.Word(ctx.R0, 4214946618);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134842689;
                        Funcs.IncrementPlayTime(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842688)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134842693;
                        Funcs.WaitForNextFrameAndAdvanceRNG(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842692)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134842697;
                        Funcs.LoadBufferedInputs(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842696)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134842701;
                        Funcs.nullsub_120(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842700)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134842705;
                        Funcs.sub_80A5E70(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842704)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134842709;
                        Funcs.sub_809B638(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842708)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134842713;
                        Funcs.nullsub_106(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842712)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134842717;
                        Funcs.sub_80A73EC(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842716)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134842721;
                        Funcs.sub_8099750(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842720)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134842725;
                        Funcs.DoScheduledMemCopies(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842724)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    // After the inner loop exits, GroundMap_Reset is called. R7 goes back to -1 so
                    // the next pass starts with no event picked, and R0 reloads the word at
                    // 33790120 for the outer loop test.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134842753;
                    Funcs.GroundMap_Reset(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842752)) { return; }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 0, 1, 1);
                    ctx.R7 = 1;
                    ctx.R7 = 0 - ctx.R7;
                    ctx.R0 = 33790120;
                    ctx.R0 = Loads.Word(ctx.R0, 671164417);
                }
                // A fixed run of teardown calls, made once after the outer loop ends, in the order
                // listed. No argument registers are set between them.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134842773;
                Funcs.FreeGroundMapAction(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842772)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134842777;
                Funcs.nullsub_118(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842776)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134842781;
                Funcs.FreeGroundLives(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842780)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134842785;
                Funcs.FreeGroundObjects(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842784)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134842789;
                Funcs.FreeGroundEffects(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842788)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134842793;
                Funcs.FreeGroundEvents(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842792)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134842797;
                Funcs.FreeInternalScriptItemsData(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842796)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134842801;
                Funcs.TextboxFree(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842800)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134842805;
                Funcs.sub_809C618(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842804)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134842809;
                Funcs.sub_80A658C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842808)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134842813;
                Funcs.sub_809D508(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842812)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134842817;
                Funcs.sub_80A7754(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842816)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134842821;
                Funcs.nullsub_119(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842820)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134842825;
                Funcs.sub_8099768(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842824)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134842829;
                Funcs.nullsub_103(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842828)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134842833;
                Funcs.nullsub_16(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842832)) { return; }
                // Byte 33790137 picks how the result code is chosen. Zero uses the second jump
                // table, and nonzero uses the tests of the word at 33790120.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                ctx.R0 = 33790137;
                ctx.R0 = Memory.Read8(ctx.R0, 3490762768);
                uint var_R0_57 = ctx.R0;
                ctx.Z = var_R0_57 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Subtracting 3 from the word at 33790120 and comparing unsigned with 5 admits
                    // only the values 3 to 8 to the 6-entry table at 134842904. For example, 5
                    // gives index 2, while 0 gives 0xFFFFFFFD, which goes to the fallback.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                    ctx.R0 = 33790120;
                    ctx.R0 = Loads.Word(ctx.R0, 671426565);
                    ctx.R0 = ctx.R0 - 3;
                    uint var_R0_61 = ctx.R0;
                    uint var_R1_49 = 5;
                    uint ObjectDisp_60 = var_R0_61 - var_R1_49;
                    ctx.Z = ObjectDisp_60 == 0;
                    ctx.C = var_R0_61 >= var_R1_49;
                    ctx.V = (int)(((var_R0_61 ^ var_R1_49) & (var_R0_61 ^ ObjectDisp_60)) & 0x80000000) != 0;
                    if (!ctx.C || ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // The table address is the index times 4 plus 134842904, and bit 0 of the
                        // loaded word is cleared before matching.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                        ctx.R0 = ctx.R0 << 2;
                        ctx.R1 = 134842904;
                        uint var_R0_62 = ctx.R0;
                        uint var_R1_50 = ctx.R1;
                        uint var_R0_63 = var_R0_62 + var_R1_50;
                        ctx.C = var_R0_63 < var_R0_62;
                        ctx.V = (int)(((var_R0_62 ^ var_R0_63) & (var_R1_50 ^ var_R0_63)) & 0x80000000) != 0;
                        ctx.R0 = var_R0_63;
                        ctx.R0 = Loads.Word(ctx.R0, 2561185960);
                        uint var_R0_64 = ctx.R0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        switch (var_R0_64 & ~1u)
                        {
                            // This target sets vars 19 and 20 to -1 and vars 24 and 22 to 4. It
                            // then reads var 13 and writes that value to var 15, and finally
                            // leaves 5 in R0 as the result. Every call passes R0 = 0.
                            case 134842928:
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                                // 0 minus 1 gives -1 in R4. The add of 0 copies it into R2 for
                                // both the var-19 and the var-20 writes.
                                ctx.R4 = 1;
                                ctx.R4 = 0 - ctx.R4;
                                ctx.R0 = 0;
                                ctx.R1 = 19;
                                uint var_R4_10 = ctx.R4;
                                uint var_R0_65 = 0;
                                uint var_R4_11 = var_R4_10 + var_R0_65;
                                ctx.N = ((int)var_R4_11) < 0;
                                ctx.Z = var_R4_11 == 0;
                                ctx.C = var_R4_11 < var_R4_10;
                                ctx.V = (int)(((var_R4_10 ^ var_R4_11) & (var_R0_65 ^ var_R4_11)) & 0x80000000) != 0;
                                ctx.R2 = var_R4_11;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134842943;
                                Funcs.SetScriptVarValue(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842942)) { return; }
                                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                ctx.R0 = 0;
                                ctx.R1 = 20;
                                uint var_R4_12 = ctx.R4;
                                uint var_R0_66 = 0;
                                uint var_R4_13 = var_R4_12 + var_R0_66;
                                ctx.N = ((int)var_R4_13) < 0;
                                ctx.Z = var_R4_13 == 0;
                                ctx.C = var_R4_13 < var_R4_12;
                                ctx.V = (int)(((var_R4_12 ^ var_R4_13) & (var_R0_66 ^ var_R4_13)) & 0x80000000) != 0;
                                ctx.R2 = var_R4_13;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134842953;
                                Funcs.SetScriptVarValue(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842952)) { return; }
                                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                ctx.R0 = 0;
                                ctx.R1 = 24;
                                var_R3 = 4;
                                ctx.N = ((int)var_R3) < 0;
                                ctx.Z = var_R3 == 0;
                                ctx.R2 = var_R3;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134842963;
                                Funcs.SetScriptVarValue(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842962)) { return; }
                                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                ctx.R0 = 0;
                                ctx.R1 = 22;
                                var_R3 = 4;
                                ctx.N = ((int)var_R3) < 0;
                                ctx.Z = var_R3 == 0;
                                ctx.R2 = var_R3;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134842973;
                                Funcs.SetScriptVarValue(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842972)) { return; }
                                // The value read from var 13 is copied with an add of 0 into R2
                                // for the var-15 write.
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R0 = 0;
                                var_R3 = 13;
                                ctx.N = ((int)var_R3) < 0;
                                ctx.Z = var_R3 == 0;
                                ctx.R1 = var_R3;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134842981;
                                Funcs.GetScriptVarValue(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842980)) { return; }
                                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                uint var_R0_70 = ctx.R0;
                                uint var_R2_15 = 0;
                                uint var_R2_16 = var_R0_70 + var_R2_15;
                                ctx.C = var_R2_16 < var_R0_70;
                                ctx.V = (int)(((var_R0_70 ^ var_R2_16) & (var_R2_15 ^ var_R2_16)) & 0x80000000) != 0;
                                ctx.R2 = var_R2_16;
                                ctx.R0 = 0;
                                var_R3 = 15;
                                ctx.N = ((int)var_R3) < 0;
                                ctx.Z = var_R3 == 0;
                                ctx.R1 = var_R3;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134842991;
                                Funcs.SetScriptVarValue(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842990)) { return; }
                                // The result code 5 is left in R0 for the epilogue.
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                var_R3 = 5;
                                ctx.N = ((int)var_R3) < 0;
                                ctx.Z = var_R3 == 0;
                                ctx.R0 = var_R3;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            // This target writes var 19 = 0, vars 24 and 22 = 5, and then var 19 =
                            // -1, so var 19 ends at -1. The result code is 6.
                            case 134842994:
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                ctx.R0 = 0;
                                ctx.R1 = 19;
                                var_R3 = 0;
                                ctx.N = ((int)var_R3) < 0;
                                ctx.Z = var_R3 == 0;
                                ctx.R2 = var_R3;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134843005;
                                Funcs.SetScriptVarValue(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843004)) { return; }
                                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                ctx.R0 = 0;
                                ctx.R1 = 24;
                                var_R3 = 5;
                                ctx.N = ((int)var_R3) < 0;
                                ctx.Z = var_R3 == 0;
                                ctx.R2 = var_R3;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134843015;
                                Funcs.SetScriptVarValue(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843014)) { return; }
                                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                ctx.R0 = 0;
                                ctx.R1 = 22;
                                var_R3 = 5;
                                ctx.N = ((int)var_R3) < 0;
                                ctx.Z = var_R3 == 0;
                                ctx.R2 = var_R3;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134843025;
                                Funcs.SetScriptVarValue(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843024)) { return; }
                                // R2 = 0 minus 1 = 0xFFFFFFFF. This second write replaces the 0
                                // stored in var 19 just above.
                                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                                ctx.R2 = 1;
                                uint var_R2_18 = ctx.R2;
                                uint var_R0_67 = 0;
                                uint var_R2_19 = var_R0_67 - var_R2_18;
                                ctx.C = var_R0_67 >= var_R2_18;
                                ctx.V = (int)(((var_R0_67 ^ var_R2_18) & (var_R0_67 ^ var_R2_19)) & 0x80000000) != 0;
                                ctx.R2 = var_R2_19;
                                ctx.R0 = 0;
                                var_R3 = 19;
                                ctx.N = ((int)var_R3) < 0;
                                ctx.Z = var_R3 == 0;
                                ctx.R1 = var_R3;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134843037;
                                Funcs.SetScriptVarValue(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843036)) { return; }
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                var_R3 = 6;
                                ctx.N = ((int)var_R3) < 0;
                                ctx.Z = var_R3 == 0;
                                ctx.R0 = var_R3;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            // R5 keeps 33790148. The signed halfword there is passed to
                            // ScriptDungeonIDToRescueDungeonID. The session start stored 0xFFFF
                            // there, which reads as -1 unless other code changed it.
                            case 134843040:
                            {
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 3, 0, 2);
                                ctx.R5 = 33790148;
                                var_R3 = 0;
                                ctx.N = ((int)var_R3) < 0;
                                ctx.Z = var_R3 == 0;
                                ctx.R1 = var_R3;
                                ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 4258659797);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134843051;
                                Funcs.ScriptDungeonIDToRescueDungeonID(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843050)) { return; }
                                // The callee's result is sign-extended from 16 bits into R4, which
                                // later becomes the var-20 value. For example, 0x00FF stays 255
                                // and 0xFF00 becomes -256.
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1);
                                uint var_R0_71 = ctx.R0;
                                uint var_R2_17 = 0;
                                uint var_R4_14 = var_R0_71 + var_R2_17;
                                ctx.V = (int)(((var_R0_71 ^ var_R4_14) & (var_R2_17 ^ var_R4_14)) & 0x80000000) != 0;
                                ctx.R4 = var_R4_14;
                                ctx.R4 = ctx.R4 << 16;
                                uint var_R411 = (uint)((int)ctx.R4 >> 16);
                                ctx.C = (ctx.R4 & 0x8000) != 0;
                                ctx.R4 = var_R411;
                                ctx.R0 = 0;
                                // Var 19 gets the signed halfword at 33790148, while the array
                                // write below gets the same halfword unsigned. For example, 0xFFFF
                                // is passed as -1 to the first and as 65535 to the second.
                                ctx.R2 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 554901779);
                                ctx.R0 = 0;
                                var_R3 = 19;
                                ctx.N = ((int)var_R3) < 0;
                                ctx.Z = var_R3 == 0;
                                ctx.R1 = var_R3;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134843069;
                                Funcs.SetScriptVarValue(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843068)) { return; }
                                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                ctx.R0 = 0;
                                ctx.R1 = 20;
                                uint var_R413 = ctx.R4;
                                uint var_R0_72 = 0;
                                uint var_R414 = var_R413 + var_R0_72;
                                ctx.N = ((int)var_R414) < 0;
                                ctx.Z = var_R414 == 0;
                                ctx.C = var_R414 < var_R413;
                                ctx.V = (int)(((var_R413 ^ var_R414) & (var_R0_72 ^ var_R414)) & 0x80000000) != 0;
                                ctx.R2 = var_R414;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134843079;
                                Funcs.SetScriptVarValue(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843078)) { return; }
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                                // Calls SetScriptVarArrayValue with R0 = 0, R1 = 48, R2 = the
                                // unsigned halfword at 33790148 and R3 = 1. Vars 24 and 22 are
                                // then set to 7.
                                ctx.R2 = Loads.Halfword(ctx.R5, 556802352);
                                ctx.R0 = 0;
                                ctx.R1 = 48;
                                var_R3 = 1;
                                ctx.N = ((int)var_R3) < 0;
                                ctx.Z = var_R3 == 0;
                                ctx.R3 = var_R3;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134843091;
                                Funcs.SetScriptVarArrayValue(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843090)) { return; }
                                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                ctx.R0 = 0;
                                ctx.R1 = 24;
                                var_R3 = 7;
                                ctx.N = ((int)var_R3) < 0;
                                ctx.Z = var_R3 == 0;
                                ctx.R2 = var_R3;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134843101;
                                Funcs.SetScriptVarValue(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843100)) { return; }
                                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                ctx.R0 = 0;
                                ctx.R1 = 22;
                                var_R3 = 7;
                                ctx.N = ((int)var_R3) < 0;
                                ctx.Z = var_R3 == 0;
                                ctx.R2 = var_R3;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134843111;
                                Funcs.SetScriptVarValue(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843110)) { return; }
                                // Reads var 17 and sign-extends it from 16 bits. If it equals 10,
                                // var 17 is written back as 0; any other value is left as it is.
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R0 = 0;
                                var_R3 = 17;
                                ctx.N = ((int)var_R3) < 0;
                                ctx.Z = var_R3 == 0;
                                ctx.R1 = var_R3;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134843119;
                                Funcs.GetScriptVarValue(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843118)) { return; }
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R0 = ctx.R0 << 16;
                                ctx.R0 = (uint)((int)ctx.R0 >> 16);
                                uint var_R0_76 = ctx.R0;
                                uint var_R1_54 = 10;
                                uint ObjectDisp_68 = var_R0_76 - var_R1_54;
                                ctx.Z = ObjectDisp_68 == 0;
                                ctx.C = var_R0_76 >= var_R1_54;
                                ctx.V = (int)(((var_R0_76 ^ var_R1_54) & (var_R0_76 ^ ObjectDisp_68)) & 0x80000000) != 0;
                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                    ctx.R0 = 0;
                                    ctx.R1 = 17;
                                    var_R3 = 0;
                                    ctx.N = ((int)var_R3) < 0;
                                    ctx.Z = var_R3 == 0;
                                    ctx.R2 = var_R3;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134843137;
                                    Funcs.SetScriptVarValue(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843136)) { return; }
                                }
                                // The result code 7 is left in R0.
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                var_R3 = 7;
                                ctx.N = ((int)var_R3) < 0;
                                ctx.Z = var_R3 == 0;
                                ctx.R0 = var_R3;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            // This target writes var 19 = 81, var 20 = the signed halfword at
                            // 33790148, and vars 24 and 22 = 7. It resets var 17 to 0 when it
                            // reads 10, and the result code is 8.
                            case 134843144:
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                ctx.R0 = 0;
                                ctx.R1 = 19;
                                var_R3 = 81;
                                ctx.N = ((int)var_R3) < 0;
                                ctx.Z = var_R3 == 0;
                                ctx.R2 = var_R3;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134843155;
                                Funcs.SetScriptVarValue(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843154)) { return; }
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 0, 2);
                                ctx.R0 = 33790148;
                                ctx.R1 = 0;
                                ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 554967316);
                                ctx.R0 = 0;
                                var_R3 = 20;
                                ctx.N = ((int)var_R3) < 0;
                                ctx.Z = var_R3 == 0;
                                ctx.R1 = var_R3;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134843169;
                                Funcs.SetScriptVarValue(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843168)) { return; }
                                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                ctx.R0 = 0;
                                ctx.R1 = 24;
                                var_R3 = 7;
                                ctx.N = ((int)var_R3) < 0;
                                ctx.Z = var_R3 == 0;
                                ctx.R2 = var_R3;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134843179;
                                Funcs.SetScriptVarValue(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843178)) { return; }
                                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                ctx.R0 = 0;
                                ctx.R1 = 22;
                                var_R3 = 7;
                                ctx.N = ((int)var_R3) < 0;
                                ctx.Z = var_R3 == 0;
                                ctx.R2 = var_R3;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134843189;
                                Funcs.SetScriptVarValue(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843188)) { return; }
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R0 = 0;
                                var_R3 = 17;
                                ctx.N = ((int)var_R3) < 0;
                                ctx.Z = var_R3 == 0;
                                ctx.R1 = var_R3;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134843197;
                                Funcs.GetScriptVarValue(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843196)) { return; }
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R0 = ctx.R0 << 16;
                                ctx.R0 = (uint)((int)ctx.R0 >> 16);
                                uint var_R0_79 = ctx.R0;
                                uint var_R1_57 = 10;
                                uint ObjectDisp_71 = var_R0_79 - var_R1_57;
                                ctx.Z = ObjectDisp_71 == 0;
                                ctx.C = var_R0_79 >= var_R1_57;
                                ctx.V = (int)(((var_R0_79 ^ var_R1_57) & (var_R0_79 ^ ObjectDisp_71)) & 0x80000000) != 0;
                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                    ctx.R0 = 0;
                                    ctx.R1 = 17;
                                    var_R3 = 0;
                                    ctx.N = ((int)var_R3) < 0;
                                    ctx.Z = var_R3 == 0;
                                    ctx.R2 = var_R3;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134843215;
                                    Funcs.SetScriptVarValue(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843214)) { return; }
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                var_R3 = 8;
                                ctx.N = ((int)var_R3) < 0;
                                ctx.Z = var_R3 == 0;
                                ctx.R0 = var_R3;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            // This target writes var 19 = 80, var 20 = the byte at 33790288
                            // zero-extended, and vars 24 and 22 = 7. The result code is 9.
                            case 134843224:
                                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                ctx.R0 = 0;
                                ctx.R1 = 19;
                                var_R3 = 80;
                                ctx.N = ((int)var_R3) < 0;
                                ctx.Z = var_R3 == 0;
                                ctx.R2 = var_R3;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134843235;
                                Funcs.SetScriptVarValue(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843234)) { return; }
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                                ctx.R0 = 33790288;
                                ctx.R2 = Memory.Read8(ctx.R0, 554967316);
                                ctx.R0 = 0;
                                var_R3 = 20;
                                ctx.N = ((int)var_R3) < 0;
                                ctx.Z = var_R3 == 0;
                                ctx.R1 = var_R3;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134843247;
                                Funcs.SetScriptVarValue(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843246)) { return; }
                                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                ctx.R0 = 0;
                                ctx.R1 = 24;
                                var_R3 = 7;
                                ctx.N = ((int)var_R3) < 0;
                                ctx.Z = var_R3 == 0;
                                ctx.R2 = var_R3;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134843257;
                                Funcs.SetScriptVarValue(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843256)) { return; }
                                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                ctx.R0 = 0;
                                ctx.R1 = 22;
                                var_R3 = 7;
                                ctx.N = ((int)var_R3) < 0;
                                ctx.Z = var_R3 == 0;
                                ctx.R2 = var_R3;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134843267;
                                Funcs.SetScriptVarValue(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843266)) { return; }
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                var_R3 = 9;
                                ctx.N = ((int)var_R3) < 0;
                                ctx.Z = var_R3 == 0;
                                ctx.R0 = var_R3;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            // This target writes var 19 = 82, var 20 = the signed halfword at
                            // 33790148, and vars 24 and 22 = 7. The result code is 10.
                            case 134843276:
                                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                ctx.R0 = 0;
                                ctx.R1 = 19;
                                var_R3 = 82;
                                ctx.N = ((int)var_R3) < 0;
                                ctx.Z = var_R3 == 0;
                                ctx.R2 = var_R3;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134843287;
                                Funcs.SetScriptVarValue(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843286)) { return; }
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 0, 2);
                                ctx.R0 = 33790148;
                                ctx.R1 = 0;
                                ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 554967316);
                                ctx.R0 = 0;
                                var_R3 = 20;
                                ctx.N = ((int)var_R3) < 0;
                                ctx.Z = var_R3 == 0;
                                ctx.R1 = var_R3;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134843301;
                                Funcs.SetScriptVarValue(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843300)) { return; }
                                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                ctx.R0 = 0;
                                ctx.R1 = 24;
                                var_R3 = 7;
                                ctx.N = ((int)var_R3) < 0;
                                ctx.Z = var_R3 == 0;
                                ctx.R2 = var_R3;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134843311;
                                Funcs.SetScriptVarValue(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843310)) { return; }
                                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                ctx.R0 = 0;
                                ctx.R1 = 22;
                                var_R3 = 7;
                                ctx.N = ((int)var_R3) < 0;
                                ctx.Z = var_R3 == 0;
                                ctx.R2 = var_R3;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134843321;
                                Funcs.SetScriptVarValue(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843320)) { return; }
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                var_R3 = 10;
                                ctx.N = ((int)var_R3) < 0;
                                ctx.Z = var_R3 == 0;
                                ctx.R0 = var_R3;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            default:
                                // A word from the second table that matches none of its six
                                // targets throws Recomp.SwitchError.
                                throw Recomp.SwitchError("xxx_script_related_8098468_Async", 134842894, var_R0_64);
                        }
                    }
                    else
                    {
                        // Fallback for values outside 3 to 8 (for example 0, 1, 2 or 9): var 24 is
                        // set to 1, FadeOutAllMusic is called with R0 = 16, and the result code 14
                        // is left in R0.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        ctx.R0 = 0;
                        ctx.R1 = 24;
                        var_R3 = 1;
                        ctx.N = ((int)var_R3) < 0;
                        ctx.Z = var_R3 == 0;
                        ctx.R2 = var_R3;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134843339;
                        Funcs.SetScriptVarValue(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843338)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        var_R3 = 16;
                        ctx.N = ((int)var_R3) < 0;
                        ctx.Z = var_R3 == 0;
                        ctx.R0 = var_R3;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134843345;
                        Funcs.FadeOutAllMusic(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843344)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        var_R3 = 14;
                        ctx.N = ((int)var_R3) < 0;
                        ctx.Z = var_R3 == 0;
                        ctx.R0 = var_R3;
                    }
                }
                else
                {
                    // fadeOut starts true and is cleared only when the word at 33790120 equals 10.
                    // For example, 10 gives result 16 with no fade, while 9, 0 or any other value
                    // calls FadeOutAllMusic with R0 = 30 and gives result 15.
                    bool fadeOut = true;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                    ctx.R0 = 33790120;
                    ctx.R0 = Loads.Word(ctx.R0, 3490172935);
                    uint var_R0_58 = ctx.R0;
                    uint var_R1_46 = 9;
                    uint ObjectDisp_57 = var_R0_58 - var_R1_46;
                    ctx.Z = ObjectDisp_57 == 0;
                    ctx.C = var_R0_58 >= var_R1_46;
                    ctx.V = (int)(((var_R0_58 ^ var_R1_46) & (var_R0_58 ^ ObjectDisp_57)) & 0x80000000) != 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint var_R0_59 = ctx.R0;
                        uint var_R1_47 = 10;
                        uint ObjectDisp_58 = var_R0_59 - var_R1_47;
                        ctx.Z = ObjectDisp_58 == 0;
                        ctx.C = var_R0_59 >= var_R1_47;
                        ctx.V = (int)(((var_R0_59 ^ var_R1_47) & (var_R0_59 ^ ObjectDisp_58)) & 0x80000000) != 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            // For a word of exactly 10, R0 = 16 is the result, and the fade-out
                            // below is skipped.
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            var_R3 = 16;
                            ctx.N = ((int)var_R3) < 0;
                            ctx.Z = var_R3 == 0;
                            ctx.R0 = var_R3;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            fadeOut = false;
                        }
                    }
                    // Every value other than 10 reaches this fade with R0 = 30, and 15 is then
                    // left in R0.
                    if (fadeOut)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        var_R3 = 30;
                        ctx.N = ((int)var_R3) < 0;
                        ctx.Z = var_R3 == 0;
                        ctx.R0 = var_R3;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134842871;
                        Funcs.FadeOutAllMusic(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134842870)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        var_R3 = 15;
                        ctx.N = ((int)var_R3) < 0;
                        ctx.Z = var_R3 == 0;
                        ctx.R0 = var_R3;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // The epilogue first drops the 8-byte scratch area, then reloads R4 to R7 from the
                // four low slots written in the prologue. R0 is not touched, so the result code
                // survives.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R13 = ctx.R13 + 8;
                ea = ctx.R13;
                ctx.R4 = Memory.Read32(ea, 1191724808);
                ctx.R5 = Memory.Read32(ea + 4, 1191724808);
                ctx.R6 = Memory.Read32(ea + 8, 1191724808);
                ctx.R7 = Memory.Read32(ea + 12, 1191724808);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 4);
                // Steps past the four reloaded slots and reads the saved R14 into R1. The final
                // add of 4 puts R13 back at its entry value: 8 + 16 + 4 = 28, matching the 20 + 8
                // taken on entry.
                ctx.R13 = ctx.R13 + 16;
                ea = ctx.R13;
                ctx.R1 = Memory.Read32(ea, 0);
                ctx.R13 = ctx.R13 + 4;
                uint var_R1_51 = ctx.R1;
                // Charges the cost of the return jump. Bit 0 of the popped value is passed as the
                // instruction-set state of the target.
                Scheduler.Cycles += CPUTiming.JumpCycles(var_R1_51, (var_R1_51 & 1) != 0);
                // The usual case: the popped value with bit 0 cleared equals the entry return
                // address, so the C# method simply returns to its caller with R0 set.
                if ((var_R1_51 & ~1u) != returnAddress)
                {
                    // The unsigned subtraction finds targets inside the 1904 bytes starting at
                    // 134841450, the span in which this method's table and jump addresses lie, and
                    // throws Recomp.JumpError for them. For example, 134842000 gives 550, which
                    // throws, while anything below 134841450 wraps to a huge value and goes on to
                    // the indirect jump.
                    if ((var_R1_51 & ~1u) - 134841450 < 1904)
                    {
                        throw Recomp.JumpError("xxx_script_related_8098468_Async", 134843352, var_R1_51);
                    }
                    // Any other target goes to Recomp.IndirectJump with the full popped value, bit
                    // 0 included.
                    Recomp.IndirectJump(ctx, var_R1_51);
                }
            }
        }
    }
}
