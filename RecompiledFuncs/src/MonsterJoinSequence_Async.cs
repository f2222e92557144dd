/*
 * Asks a yes/no question and, on acceptance, looks for the first of four 100-byte records whose
 * first byte has bit 0 clear. It fills that record field by field from the record passed as the
 * third argument, then hands it to a spawn helper, and may run a second prompt that leads to a
 * naming loop. The three arguments arrive in R0, R1 and R2, and the result leaves in R0: 0 when
 * the prompt is declined or no record is free, 1 otherwise. All state lives in ctx registers,
 * flags and a guest stack in Memory. Each helper is called with its arguments placed in registers
 * and R14 set to a resume address, followed by an unwinding check. Scheduler.Cycles is charged per
 * block, and events are serviced at entry and on every loop pass.
 */
using System;
using AGBModern;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Parameters and result pass through ctx, not C# arguments. R8 and R6 keep the first and
        /// third arguments for the whole body. R5 holds the second argument until a free record is
        /// chosen and holds that record's address afterwards.
        /// </summary>
        public static void MonsterJoinSequence_Async(global::LibRecomp.RecompContext ctx)
        {
            // Keeps the caller's return address with bit 0 cleared. The epilogue compares the
            // popped return address with this value to choose between a plain return and an
            // indirect jump.
            uint r14 = ctx.R14 & ~1u;
            // The prologue's fetch cost is charged before the deadline check, so an event that
            // falls due during these instructions is serviced before the guest stack is written.
            Scheduler.Cycles += ROMFetch(10, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                global::LibRecomp.Recomp.HandleEvents(ctx);
            uint r13 = ctx.R13;
            // Pushes R4, R5, R6, R7 and R14 as one full-descending block: the lowest register goes
            // to the lowest address, and R13 is lowered only after all five writes. For example,
            // with R13 = 0x03007F00 the words land at 0x03007EEC through 0x03007EFC, and R13 ends
            // at 0x03007EEC.
            Memory.Write32(r13 - 20u + 0u, ctx.R4);
            Memory.Write32(r13 - 20u + 4u, ctx.R5);
            Memory.Write32(r13 - 20u + 8u, ctx.R6);
            Memory.Write32(r13 - 20u + 12u, ctx.R7);
            Memory.Write32(r13 - 20u + 16u, ctx.R14);
            // SequentialSaving is subtracted rather than added. The cycle total for the five-word
            // store is reduced by whatever that helper returns for consecutive words starting at
            // the lowest address.
            Scheduler.Cycles -= SequentialSaving(r13 - 20u, 5);
            ctx.R13 = r13 - 20u;
            // R8–R10 cannot go in the same block store, so they are first copied into R5–R7, which
            // are already saved, and then pushed as a second three-word block. The epilogue undoes
            // the two pushes in the reverse order.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint r13_1 = ctx.R13;
            Memory.Write32(r13_1 - 12u + 0u, ctx.R5);
            Memory.Write32(r13_1 - 12u + 4u, ctx.R6);
            Memory.Write32(r13_1 - 12u + 8u, ctx.R7);
            Scheduler.Cycles -= SequentialSaving(r13_1 - 12u, 3);
            ctx.R13 = r13_1 - 12u;
            // Reserves 16 bytes of locals below the saved registers. SpawnTeamMember later
            // receives three of these words as stack arguments and a pointer to the fourth, at
            // R13+12.
            ctx.R13 -= 16u;
            // Moves the incoming arguments out of the argument registers that later calls
            // overwrite: R8 = first argument, R5 = second, R6 = third. The caller's R5, R6 and R8
            // come back from the stack at the end.
            ctx.R8 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R6 = ctx.R2;
            // GetDirectionTowardsPosition receives the second argument plus 4 in R0 and, from the
            // block below, the first argument plus 4 in R1.
            ctx.R0 = ctx.R5 + 4u;
            ctx.R1 = ctx.R8;
            uint op = ctx.R1;
            {
                uint op2 = 4u;
                uint result = op + op2;
                // Full flag emulation for an add. C is set when the unsigned sum wraps: 0xFFFFFFFC
                // + 4 gives 0, and 0 < 0xFFFFFFFC. V is set when both operands share a sign that
                // the result lacks: 0x7FFFFFFE + 4 gives 0x80000002.
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0u;
                ctx.C = result < op;
                ctx.V = ((int)((op ^ result) & (op2 ^ result)) < 0);
                ctx.R1 = result;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // The guest link register is set to the address after the call, with bit 0 set. That
            // address minus 1 is the value TryResumeAt checks below: 134675065 here becomes
            // 134675064.
            ctx.R14 = 134675065u;
            Funcs.GetDirectionTowardsPosition(ctx);
            // If the callee left the runtime unwinding, execution continues only when TryResumeAt
            // accepts this call's resume address. Otherwise the method returns at once, with its
            // guest stack frame still pushed and ctx as the callee left it.
            if (global::LibRecomp.Recomp.IsUnwinding)
            { if (!global::LibRecomp.Recomp.TryResumeAt(134675064u)) return; }
            Scheduler.Cycles += 1 + ROMFetch(4, 0, 2, 0, 1);
            // The direction result is moved from R0 to R4 and read back from R4 as the second
            // argument to sub_806CE68. Adding zero also sets C and V the same way the other adds
            // do.
            uint op3 = ctx.R0;
            {
                uint op4 = 0u;
                uint result = op3 + op4;
                ctx.C = result < op3;
                ctx.V = ((int)((op3 ^ result) & (op4 ^ result)) < 0);
                ctx.R4 = result;
            }
            // R10 starts at 0 and becomes 1 only when the status check below reads a zero low byte
            // and UnlockFriendArea runs. Its initial 0 is also what gets stored at byte 34 of the
            // second argument.
            ctx.R0 = 0u;
            ctx.R10 = ctx.R0;
            {
                uint result = 0u;
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0u;
                ctx.R1 = result;
            }
            // Reads the signed 16-bit value at offset 0 of the third argument (R6 + R1, with R1
            // just set to 0). The same halfword is read again several times below and is compared
            // with 0x19D and 151.
            ctx.R0 = (uint)SignedHalfword(ctx.R6 + ctx.R1, 4170315921u);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134675079u;
            Funcs.GetFriendArea(ctx);
            if (global::LibRecomp.Recomp.IsUnwinding)
            { if (!global::LibRecomp.Recomp.TryResumeAt(134675078u)) return; }
            Scheduler.Cycles += ROMFetch(9, 1, 1, 0, 0);
            // On an unsigned value, shifting left then right by 24 keeps only the low byte, so R9
            // holds the helper's result in the range 0..255. For example, 0x00000123 becomes 0x23.
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            ctx.R9 = ctx.R0;
            ctx.R0 = ctx.R5;
            ctx.R0 = ctx.R0 + 34u;
            ctx.R2 = ctx.R10;
            // Stores the low byte of R10, still 0 here, at offset 34 of the second argument.
            Memory.Write8(ctx.R0, (byte)ctx.R2);
            // sub_807A0CC receives the first argument in R0 and the second argument in R1.
            ctx.R0 = ctx.R8;
            uint op5 = ctx.R5;
            {
                uint op6 = 0u;
                uint result = op5 + op6;
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0u;
                ctx.C = result < op5;
                ctx.V = ((int)((op5 ^ result) & (op6 ^ result)) < 0);
                ctx.R1 = result;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134675101u;
            Funcs.sub_807A0CC(ctx);
            if (global::LibRecomp.Recomp.IsUnwinding)
            { if (!global::LibRecomp.Recomp.TryResumeAt(134675100u)) return; }
            Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
            // sub_806CE68 receives the second argument in R0 and the direction result held in R4
            // in R1.
            ctx.R0 = ctx.R5;
            uint op7 = ctx.R4;
            {
                uint op8 = 0u;
                uint result = op7 + op8;
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0u;
                ctx.C = result < op7;
                ctx.V = ((int)((op7 ^ result) & (op8 ^ result)) < 0);
                ctx.R1 = result;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134675109u;
            Funcs.sub_806CE68(ctx);
            if (global::LibRecomp.Recomp.IsUnwinding)
            { if (!global::LibRecomp.Recomp.TryResumeAt(134675108u)) return; }
            Scheduler.Cycles += 2 + ROMFetch(1, 1, 3, 0, 2);
            // CopyCyanMonsterNametoBuffer receives a fixed guest address in R0 and the signed
            // halfword at offset 0 of the third argument in R1, with R3 = 0 serving as the offset.
            ctx.R0 = 33742744u;
            {
                uint result = 0u;
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0u;
                ctx.R3 = result;
            }
            ctx.R1 = (uint)SignedHalfword(ctx.R6 + ctx.R3, 4281204525u);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134675119u;
            Funcs.CopyCyanMonsterNametoBuffer(ctx);
            if (global::LibRecomp.Recomp.IsUnwinding)
            { if (!global::LibRecomp.Recomp.TryResumeAt(134675118u)) return; }
            Scheduler.Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
            // The message argument in R1 is a 32-bit word read from a fixed guest address. R0 = 0
            // and R2 = 1 complete the arguments for the yes/no prompt.
            ctx.R0 = 135241704u;
            ctx.R1 = Word(ctx.R0, 570499585u);
            ctx.R0 = 0u;
            {
                uint result = 1u;
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0u;
                ctx.R2 = result;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134675131u;
            Funcs.DisplayDungeonYesNoMessage_Async(ctx);
            if (global::LibRecomp.Recomp.IsUnwinding)
            { if (!global::LibRecomp.Recomp.TryResumeAt(134675130u)) return; }
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            // A zero result in R0 takes the rejection path. Any nonzero value leaves accepted true
            // and moves on to the record search.
            uint r0_1 = ctx.R0;
            ctx.Z = r0_1 == 0u;
            // accepted stands in for branches that jump to a shared exit. Once it is false, the
            // record search and filling are skipped and R0 is set to 0 before the epilogue.
            bool accepted = true;
            if (ctx.Z == false)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + ROMFetch(3, 1, 1, 1, 1);
                ctx.R4 = 0u;
                // On rejection, the signed halfword at offset 0 of the third argument is compared
                // with 0x19D. If they are equal, nothing is logged; otherwise a message id read
                // from a fixed word is logged with the first argument in R0. In both cases the
                // method returns 0.
                ctx.R1 = (uint)SignedHalfword(ctx.R6 + ctx.R4, 1115767425u);
                ctx.R0 = 0x19Du;
                uint op9 = ctx.R1;
                uint op10 = ctx.R0;
                {
                    uint result = op9 - op10;
                    ctx.N = ((int)result < 0);
                    ctx.Z = result == 0u;
                    // For a subtraction, C means no borrow (op9 >= op10 unsigned). Only Z decides
                    // the branch here.
                    ctx.C = (op9 >= op10);
                    ctx.V = ((int)((op9 ^ op10) & (op9 ^ result)) < 0);
                }
                if (ctx.Z == true)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + ROMFetch(3, 1, 1, 1, 1);
                    // The message id is loaded from a fixed guest word and passed in R1, with the
                    // first argument in R0.
                    ctx.R0 = 135241732u;
                    ctx.R1 = Word(ctx.R0, 4158846946u);
                    ctx.R0 = ctx.R8;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134675155u;
                    Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                    if (global::LibRecomp.Recomp.IsUnwinding)
                    { if (!global::LibRecomp.Recomp.TryResumeAt(134675154u)) return; }
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                accepted = false;
            }
            if (accepted)
            {
                Scheduler.Cycles += 4 + ROMFetch(6, 2, 2, 2, 2);
                // Starts the search for a free record. R7 counts from 0. Each record is 100 bytes
                // long, and record R7 begins at the pointer stored at a fixed address plus 36344
                // plus 100 * R7. A record is taken when bit 0 of its first byte is clear.
                ctx.R7 = 0u;
                ctx.R3 = 33797212u;
                ctx.R0 = Word(ctx.R3, 411048064u);
                ctx.R2 = 36344u;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R1 = Memory.Read8(ctx.R0, 1074282504u);
                ctx.R0 = 1u;
                ctx.R0 = ctx.R0 & ctx.R1;
                uint r0_2 = ctx.R0;
                ctx.Z = r0_2 == 0u;
                // If record 0 already has bit 0 clear, the loop is skipped and R7 stays 0.
                if (ctx.Z == true)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                    // R12 keeps the address that holds the base pointer, and R4 keeps the 36344
                    // offset, so each pass reloads the pointer through R12 before indexing. R2 is
                    // the byte offset of the current record and R3 is the bit-0 mask.
                    ctx.R12 = ctx.R3;
                    ctx.R4 = ctx.R2;
                    ctx.R2 = 0u;
                    ctx.R3 = 1u;
                    while (true)
                    {
                        Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                        // The loop services pending events on every pass, so a long wait here
                        // still lets scheduled work run.
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                            global::LibRecomp.Recomp.HandleEvents(ctx);
                        // Moves to the next record before the bound check, so R2 equals 100 * R7
                        // at the compare.
                        ctx.R2 = ctx.R2 + 100u;
                        ctx.R7 = ctx.R7 + 1u;
                        uint op11 = ctx.R7;
                        uint op12 = 3u;
                        {
                            uint result = op11 - op12;
                            ctx.N = ((int)result < 0);
                            ctx.Z = result == 0u;
                            ctx.V = ((int)((op11 ^ op12) & (op11 ^ result)) < 0);
                        }
                        // Z clear together with N equal to V means signed greater-than, so the
                        // loop stops once R7 exceeds 3. With R7 = 3, 3 - 3 = 0 sets Z, and record
                        // 3 is still tested. With R7 = 4, the result is 1 with N and V clear, so
                        // the loop ends with R7 = 4.
                        if ((ctx.Z == false) && (ctx.N == ctx.V))
                        {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Scheduler.Cycles += 2 + ROMFetch(5, 0, 2, 0, 2);
                        ctx.R1 = ctx.R12;
                        ctx.R0 = Word(ctx.R1, 419436800u);
                        // Address of record R7: base pointer + 100 * R7 + 36344. For R7 = 2 this
                        // is base + 36544.
                        ctx.R0 = ctx.R2 + ctx.R0;
                        ctx.R0 = ctx.R0 + ctx.R4;
                        ctx.R1 = Memory.Read8(ctx.R0, 1074282504u);
                        ctx.R0 = ctx.R3;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        uint r0_3 = ctx.R0;
                        ctx.Z = r0_3 == 0u;
                        // A clear bit 0 ends the search, leaving R7 as the index of that record.
                        if (ctx.Z == true) break;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                // R7 = 4 means records 0 to 3 all had bit 0 set. A message is logged, accepted
                // becomes false, and the method returns 0 without writing any record.
                uint op13 = ctx.R7;
                uint op14 = 4u;
                {
                    uint result = op13 - op14;
                    ctx.N = ((int)result < 0);
                    ctx.Z = result == 0u;
                    ctx.C = (op13 >= op14);
                    ctx.V = ((int)((op13 ^ op14) & (op13 ^ result)) < 0);
                }
                if (ctx.Z == false)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + ROMFetch(3, 1, 1, 1, 1);
                    ctx.R0 = 135241776u;
                    ctx.R1 = Word(ctx.R0, 4158846946u);
                    ctx.R0 = ctx.R8;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134675241u;
                    Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                    if (global::LibRecomp.Recomp.IsUnwinding)
                    { if (!global::LibRecomp.Recomp.TryResumeAt(134675240u)) return; }
                    accepted = false;
                }
            }
            if (!accepted)
            {
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                {
                    // The result 0 in R0 is the declined or no-free-record outcome. N and Z are
                    // set as a flag-setting move of zero would leave them.
                    uint result = 0u;
                    ctx.N = (int)(result) < 0;
                    ctx.Z = result == 0u;
                    ctx.R0 = result;
                }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                // The byte from GetFriendArea, kept in R9, is passed to GetFriendAreaStatus.
                // Because of the shift by 24 before the compare, only the low byte of the result
                // is tested.
                ctx.R0 = ctx.R9;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134675263u;
                Funcs.GetFriendAreaStatus(ctx);
                if (global::LibRecomp.Recomp.IsUnwinding)
                { if (!global::LibRecomp.Recomp.TryResumeAt(134675262u)) return; }
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint op15 = ctx.R0;
                {
                    uint op16 = 0u;
                    uint result = op15 - op16;
                    ctx.N = ((int)result < 0);
                    ctx.Z = result == 0u;
                    ctx.C = (op15 >= op16);
                    ctx.V = ((int)((op15 ^ op16) & (op15 ^ result)) < 0);
                }
                if (ctx.Z == false)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // A zero low byte causes UnlockFriendArea to be called with the same R9 value,
                    // and sets R10 to 1, which enables the extra announcement near the end.
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R9;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134675275u;
                    Funcs.UnlockFriendArea(ctx);
                    if (global::LibRecomp.Recomp.IsUnwinding)
                    { if (!global::LibRecomp.Recomp.TryResumeAt(134675274u)) return; }
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    ctx.R2 = 1u;
                    ctx.R10 = ctx.R2;
                }
                Scheduler.Cycles += ROMFetch(6, 0, 0, 0, 0);
                // R1 = 250 << 1 = 500 is passed to HandleFaint_Async, with the second argument in
                // R0 and the first argument in R2.
                ctx.R1 = 250u;
                ctx.R1 = ctx.R1 << 1;
                uint op17 = ctx.R5;
                {
                    uint op18 = 0u;
                    uint result = op17 + op18;
                    ctx.N = (int)(result) < 0;
                    ctx.Z = result == 0u;
                    ctx.C = result < op17;
                    ctx.V = ((int)((op17 ^ result) & (op18 ^ result)) < 0);
                    ctx.R0 = result;
                }
                ctx.R2 = ctx.R8;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134675291u;
                Funcs.HandleFaint_Async(ctx);
                if (global::LibRecomp.Recomp.IsUnwinding)
                { if (!global::LibRecomp.Recomp.TryResumeAt(134675290u)) return; }
                Scheduler.Cycles += 4 + ROMFetch(8, 4, 5, 4, 3);
                // Recomputes the chosen record's address as base pointer + 100 * R7 + 36344. From
                // here on, R5 is the record being filled and R6 is the source record.
                ctx.R1 = 33797212u;
                ctx.R0 = 0x64u;
                Scheduler.Cycles += Multiply(ctx.R0);
                ctx.R0 = ctx.R7 * ctx.R0;
                ctx.R3 = 36344u;
                ctx.R0 = ctx.R0 + ctx.R3;
                ctx.R1 = Word(ctx.R1, 603988992u);
                ctx.R5 = ctx.R1 + ctx.R0;
                ctx.R4 = 0u;
                ctx.R0 = 3u;
                // Writes the record header: halfword 3 at offset 0, byte 0 at offset 2, the low
                // byte of the source halfword at offset 14 into offset 3, and halfword 1 at offset
                // 8.
                Memory.Write16(ctx.R5 + 0u, (ushort)ctx.R0);
                Memory.Write8(ctx.R5 + 2u, (byte)ctx.R4);
                ctx.R0 = (uint)Halfword(ctx.R6 + 14u, 536944641u);
                Memory.Write8(ctx.R5 + 3u, (byte)ctx.R0);
                ctx.R0 = 1u;
                Memory.Write16(ctx.R5 + 8u, (ushort)ctx.R0);
                // SetDefaultIQSkills receives the record address plus 76, with R1 = 0.
                ctx.R0 = ctx.R5;
                uint op19 = ctx.R0;
                {
                    uint op20 = 76u;
                    uint result = op19 + op20;
                    ctx.C = result < op19;
                    ctx.V = ((int)((op19 ^ result) & (op20 ^ result)) < 0);
                    ctx.R0 = result;
                }
                {
                    uint result = 0u;
                    ctx.N = (int)(result) < 0;
                    ctx.Z = result == 0u;
                    ctx.R1 = result;
                }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134675331u;
                Funcs.SetDefaultIQSkills(ctx);
                if (global::LibRecomp.Recomp.IsUnwinding)
                { if (!global::LibRecomp.Recomp.TryResumeAt(134675330u)) return; }
                Scheduler.Cycles += 11 + ROMFetch(12, 4, 3, 18, 2);
                // Copies the word at source+68 to record+84. It then stores the low byte of R4,
                // which was set to 0 before SetDefaultIQSkills, at record+80.
                ctx.R0 = (uint)Word(ctx.R6 + 68u, 472390696u);
                Memory.Write32(ctx.R5 + 84u, ctx.R0);
                ctx.R0 = ctx.R5;
                ctx.R0 = ctx.R0 + 80u;
                Memory.Write8(ctx.R0, (byte)ctx.R4);
                ctx.R0 = 65535u;
                // Writes 0xFFFF to the halfword at record+10, the record index R7 to record+12,
                // and the halfword at source+0 to record+14.
                Memory.Write16(ctx.R5 + 10u, (ushort)ctx.R0);
                Memory.Write16(ctx.R5 + 12u, (ushort)ctx.R7);
                ctx.R0 = (uint)Halfword(ctx.R6 + 0u, 1210927149u);
                Memory.Write16(ctx.R5 + 14u, (ushort)ctx.R0);
                // Reads a pointer from a fixed guest address, adds 0x644, and stores the word
                // found there at record+4.
                ctx.R0 = 33797144u;
                ctx.R0 = (uint)Word(ctx.R0, 419436800u);
                ctx.R4 = 0x644u;
                ctx.R0 = ctx.R0 + ctx.R4;
                ctx.R0 = (uint)Word(ctx.R0, 2301659440u);
                Memory.Write32(ctx.R5 + 4u, ctx.R0);
                // The same source halfword at offset 8 is written to both record+16 and record+18.
                ctx.R0 = (uint)Halfword(ctx.R6 + 8u, 2301659440u);
                Memory.Write16(ctx.R5 + 16u, (ushort)ctx.R0);
                ctx.R0 = (uint)Halfword(ctx.R6 + 8u, 1768974704u);
                Memory.Write16(ctx.R5 + 18u, (ushort)ctx.R0);
                ctx.R0 = (uint)Word(ctx.R6 + 20u, 1773169072u);
                Memory.Write32(ctx.R5 + 68u, ctx.R0);
                ctx.R0 = (uint)Word(ctx.R6 + 24u, 570434048u);
                Memory.Write32(ctx.R5 + 72u, ctx.R0);
                // Sets up a two-pass byte copy: R4 points at source+10, R3 at source+12, R1 at
                // record+20, and R2 is the index. R7 is reused to hold source+32, where the block
                // copied after the loop starts.
                ctx.R2 = 0u;
                ctx.R7 = ctx.R6;
                ctx.R7 = ctx.R7 + 32u;
                ctx.R4 = ctx.R6;
                ctx.R4 = ctx.R4 + 10u;
                ctx.R3 = ctx.R6;
                ctx.R3 = ctx.R3 + 12u;
                ctx.R1 = ctx.R5;
                ctx.R1 = ctx.R1 + 20u;
                while (true)
                {
                    Scheduler.Cycles += 2 + ROMFetch(4, 0, 2, 2, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                        global::LibRecomp.Recomp.HandleEvents(ctx);
                    ctx.R0 = ctx.R4 + ctx.R2;
                    ctx.R0 = Memory.Read8(ctx.R0, 412620952u);
                    Memory.Write8(ctx.R1 + 0u, (byte)ctx.R0);
                    ctx.R0 = ctx.R3 + ctx.R2;
                    ctx.R0 = Memory.Read8(ctx.R0, 822161665u);
                    Memory.Write8(ctx.R1 + 2u, (byte)ctx.R0);
                    ctx.R1 = ctx.R1 + 1u;
                    ctx.R2 = ctx.R2 + 1u;
                    uint op21 = ctx.R2;
                    uint op22 = 1u;
                    {
                        uint result = op21 - op22;
                        ctx.N = ((int)result < 0);
                        ctx.Z = result == 0u;
                        ctx.V = ((int)((op21 ^ op22) & (op21 ^ result)) < 0);
                    }
                    // Uses the same signed greater-than exit as the search, so exactly two passes
                    // run. Index 0 copies source+10 to record+20 and source+12 to record+22. Index
                    // 1 copies source+11 to record+21 and source+13 to record+23.
                    if ((ctx.Z == false) && (ctx.N == ctx.V))
                        break;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 6 + ROMFetch(4, 0, 4, 8, 3);
                // Copies the word at source+16 to record+24.
                ctx.R0 = (uint)Word(ctx.R6 + 16u, 472456233u);
                Memory.Write32(ctx.R5 + 24u, ctx.R0);
                ctx.R1 = ctx.R5;
                ctx.R1 = ctx.R1 + 28u;
                ctx.R0 = ctx.R7;
                uint r0_4 = ctx.R0;
                uint ptr = r0_4;
                // Moves 36 bytes from source+32 to record+28 in three load-multiple/store-multiple
                // steps of three words each. R0 and R1 advance by 12 after each step, so the copy
                // ends at record+63, just before the word written to record+64.
                ctx.R2 = Memory.Read32(ptr + 0u, 3357329436u);
                ctx.R3 = Memory.Read32(ptr + 4u, 3357329436u);
                ctx.R4 = Memory.Read32(ptr + 8u, 3357329436u);
                Scheduler.Cycles -= SequentialSaving(ptr, 3);
                ctx.R0 = r0_4 + 12u;
                uint r1 = ctx.R1;
                uint ptr1 = r1;
                Memory.Write32(ptr1 + 0u, ctx.R2);
                Memory.Write32(ptr1 + 4u, ctx.R3);
                Memory.Write32(ptr1 + 8u, ctx.R4);
                Scheduler.Cycles -= SequentialSaving(ptr1, 3);
                ctx.R1 = r1 + 12u;
                uint r0_5 = ctx.R0;
                uint ptr2 = r0_5;
                ctx.R2 = Memory.Read32(ptr2 + 0u, 3357329436u);
                ctx.R3 = Memory.Read32(ptr2 + 4u, 3357329436u);
                ctx.R4 = Memory.Read32(ptr2 + 8u, 3357329436u);
                Scheduler.Cycles -= SequentialSaving(ptr2, 3);
                ctx.R0 = r0_5 + 12u;
                uint r1_1 = ctx.R1;
                uint ptr3 = r1_1;
                Memory.Write32(ptr3 + 0u, ctx.R2);
                Memory.Write32(ptr3 + 4u, ctx.R3);
                Memory.Write32(ptr3 + 8u, ctx.R4);
                Scheduler.Cycles -= SequentialSaving(ptr3, 3);
                ctx.R1 = r1_1 + 12u;
                uint r0_6 = ctx.R0;
                uint ptr4 = r0_6;
                ctx.R2 = Memory.Read32(ptr4 + 0u, 1777363440u);
                ctx.R3 = Memory.Read32(ptr4 + 4u, 1777363440u);
                ctx.R4 = Memory.Read32(ptr4 + 8u, 1777363440u);
                Scheduler.Cycles -= SequentialSaving(ptr4, 3);
                ctx.R0 = r0_6 + 12u;
                uint r1_2 = ctx.R1;
                uint ptr5 = r1_2;
                Memory.Write32(ptr5 + 0u, ctx.R2);
                Memory.Write32(ptr5 + 4u, ctx.R3);
                Memory.Write32(ptr5 + 8u, ctx.R4);
                Scheduler.Cycles -= SequentialSaving(ptr5, 3);
                ctx.R1 = r1_2 + 12u;
                // Copies the word at source+28 to record+64.
                ctx.R0 = (uint)Word(ctx.R6 + 28u, 472652844u);
                Memory.Write32(ctx.R5 + 64u, ctx.R0);
                // R4 = record+88. This address is the destination for BoundedCopyStringtoBuffer
                // and later the argument to DungeonGiveNameToRecruitedMon.
                ctx.R4 = ctx.R5;
                uint op23 = ctx.R4;
                {
                    uint op24 = 88u;
                    uint result = op23 + op24;
                    ctx.C = result < op23;
                    ctx.V = ((int)((op23 ^ result) & (op24 ^ result)) < 0);
                    ctx.R4 = result;
                }
                {
                    uint result = 0u;
                    ctx.N = (int)(result) < 0;
                    ctx.Z = result == 0u;
                    ctx.R1 = result;
                }
                // The signed halfword at source offset 0 is passed to GetMonSpecies. Its result in
                // R0 then becomes the copy source in R1.
                ctx.R0 = (uint)SignedHalfword(ctx.R6 + ctx.R1, 4274781899u);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134675455u;
                Funcs.GetMonSpecies(ctx);
                if (global::LibRecomp.Recomp.IsUnwinding)
                { if (!global::LibRecomp.Recomp.TryResumeAt(134675454u)) return; }
                Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
                ctx.R1 = ctx.R0;
                uint op25 = ctx.R4;
                {
                    uint op26 = 0u;
                    uint result = op25 + op26;
                    ctx.C = result < op25;
                    ctx.V = ((int)((op25 ^ result) & (op26 ^ result)) < 0);
                    ctx.R0 = result;
                }
                {
                    // R2 = 10 is the bound passed with the record+88 destination in R0.
                    uint result = 10u;
                    ctx.N = (int)(result) < 0;
                    ctx.Z = result == 0u;
                    ctx.R2 = result;
                }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134675465u;
                Funcs.BoundedCopyStringtoBuffer(ctx);
                if (global::LibRecomp.Recomp.IsUnwinding)
                { if (!global::LibRecomp.Recomp.TryResumeAt(134675464u)) return; }
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134675469u;
                Funcs.IncrementAdventureNumJoined(ctx);
                if (global::LibRecomp.Recomp.IsUnwinding)
                { if (!global::LibRecomp.Recomp.TryResumeAt(134675468u)) return; }
                Scheduler.Cycles += 3 + ROMFetch(3, 3, 6, 0, 3);
                // Builds the SpawnTeamMember call: the signed halfwords at source offsets 0, 4 and
                // 6 go in R0–R2 and the record goes in R3. Three stack words at R13, R13+4 and
                // R13+8 hold a pointer to the local word at R13+12, then 0, then 1.
                ctx.R2 = 0u;
                ctx.R0 = (uint)SignedHalfword(ctx.R6 + ctx.R2, 1592876785u);
                ctx.R3 = 4u;
                ctx.R1 = (uint)SignedHalfword(ctx.R6 + ctx.R3, 1592942322u);
                ctx.R3 = 6u;
                ctx.R2 = (uint)SignedHalfword(ctx.R6 + ctx.R3, 2466288384u);
                ctx.R3 = ctx.R13 + 12u;
                Memory.Write32(ctx.R13, ctx.R3);
                ctx.R3 = 0u;
                Memory.Write32(ctx.R13 + 4u, ctx.R3);
                ctx.R3 = 1u;
                Memory.Write32(ctx.R13 + 8u, ctx.R3);
                uint op28 = ctx.R5;
                {
                    uint op29 = 0u;
                    uint result = op28 + op29;
                    ctx.N = (int)(result) < 0;
                    ctx.Z = result == 0u;
                    ctx.C = result < op28;
                    ctx.V = ((int)((op28 ^ result) & (op29 ^ result)) < 0);
                    ctx.R3 = result;
                }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134675499u;
                Funcs.SpawnTeamMember(ctx);
                if (global::LibRecomp.Recomp.IsUnwinding)
                { if (!global::LibRecomp.Recomp.TryResumeAt(134675498u)) return; }
                // Only the low byte of the spawn result is kept in R7. Zero takes the failure
                // branch.
                Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.R7 = ctx.R0 >> 24;
                uint op30 = ctx.R7;
                {
                    uint op31 = 0u;
                    uint result = op30 - op31;
                    ctx.N = ((int)result < 0);
                    ctx.Z = result == 0u;
                    ctx.C = (op30 >= op31);
                    ctx.V = ((int)((op30 ^ op31) & (op30 ^ result)) < 0);
                }
                if (ctx.Z == true)
                {
                    // On spawn failure, a message is logged with the first argument in R0. The
                    // zero in R7 is then stored to the record's first halfword, replacing the 3
                    // written earlier. This path still returns 1.
                    Scheduler.Cycles += 2 + ROMFetch(3, 1, 1, 1, 1);
                    ctx.R0 = 135241816u;
                    ctx.R1 = Word(ctx.R0, 4158846946u);
                    ctx.R0 = ctx.R8;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134675517u;
                    Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                    if (global::LibRecomp.Recomp.IsUnwinding)
                    { if (!global::LibRecomp.Recomp.TryResumeAt(134675516u)) return; }
                    Scheduler.Cycles += ROMFetch(0, 1, 1, 0, 0);
                    Memory.Write16(ctx.R5 + 0u, (ushort)ctx.R7);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134675549u;
                    Funcs.sub_8083D88(ctx);
                    if (global::LibRecomp.Recomp.IsUnwinding)
                    { if (!global::LibRecomp.Recomp.TryResumeAt(134675548u)) return; }
                    Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                    // Waits with R0 = 0xA0 and R1 = 70 before a second yes/no prompt built the
                    // same way as the first.
                    ctx.R0 = 0xA0u;
                    {
                        uint result = 70u;
                        ctx.N = (int)(result) < 0;
                        ctx.Z = result == 0u;
                        ctx.R1 = result;
                    }
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134675557u;
                    Funcs.DungeonWaitFrames_Async(ctx);
                    if (global::LibRecomp.Recomp.IsUnwinding)
                    { if (!global::LibRecomp.Recomp.TryResumeAt(134675556u)) return; }
                    Scheduler.Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 135241872u;
                    ctx.R1 = Word(ctx.R0, 570499585u);
                    ctx.R0 = 0u;
                    {
                        uint result = 1u;
                        ctx.N = (int)(result) < 0;
                        ctx.Z = result == 0u;
                        ctx.R2 = result;
                    }
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134675569u;
                    Funcs.DisplayDungeonYesNoMessage_Async(ctx);
                    if (global::LibRecomp.Recomp.IsUnwinding)
                    { if (!global::LibRecomp.Recomp.TryResumeAt(134675568u)) return; }
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    // The naming loop runs only when the prompt result is exactly 1. A result of 0
                    // or any other value skips it.
                    uint op32 = ctx.R0 - 1u;
                    ctx.Z = op32 == 0u;
                    if (ctx.Z == false)
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        // Calls DungeonGiveNameToRecruitedMon on record+88 until its result has a
                        // nonzero low byte. After each zero result, a fixed message is shown and
                        // the call is tried again, with an event check on every pass.
                        while (true)
                        {
                            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                            {
                                uint op33 = ctx.R4;
                                uint op34 = 0u;
                                uint result = op33 + op34;
                                ctx.N = (int)(result) < 0;
                                ctx.Z = result == 0u;
                                ctx.C = result < op33;
                                ctx.V = ((int)((op33 ^ result) & (op34 ^ result)) < 0);
                                ctx.R0 = result;
                            }
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134675599u;
                            Funcs.DungeonGiveNameToRecruitedMon(ctx);
                            if (global::LibRecomp.Recomp.IsUnwinding)
                            { if (!global::LibRecomp.Recomp.TryResumeAt(134675598u)) return; }
                            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                            // Shifting left by 24 makes Z test only the low byte, so a result of
                            // 0x100 counts as zero and the loop runs again.
                            ctx.R0 = ctx.R0 << 24;
                            uint op35 = ctx.R0;
                            {
                                uint op36 = 0u;
                                uint result = op35 - op36;
                                ctx.Z = result == 0u;
                                ctx.C = (op35 >= op36);
                                ctx.V = ((int)((op35 ^ op36) & (op35 ^ result)) < 0);
                            }
                            if (ctx.Z == false)
                                break;
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                                global::LibRecomp.Recomp.HandleEvents(ctx);
                            ctx.R0 = 135241928u;
                            ctx.R1 = Word(ctx.R0, 570499585u);
                            ctx.R0 = 0u;
                            {
                                uint result = 1u;
                                ctx.N = (int)(result) < 0;
                                ctx.Z = result == 0u;
                                ctx.R2 = result;
                            }
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134675593u;
                            Funcs.DisplayDungeonMessage_Async(ctx);
                            if (global::LibRecomp.Recomp.IsUnwinding)
                            { if (!global::LibRecomp.Recomp.TryResumeAt(134675592u)) return; }
                        }
                    }
                    Scheduler.Cycles += 1 + ROMFetch(5, 1, 1, 0, 1);
                    // R4 becomes a fixed guest address and is passed in R0 to sub_808D9DC, with
                    // the record in R1 and R2 = 0. The same R4 value is passed to
                    // SubstitutePlaceholderStringTags below.
                    ctx.R4 = 33742744u;
                    ctx.R0 = ctx.R4;
                    {
                        uint op37 = ctx.R5;
                        uint op38 = 0u;
                        uint result = op37 + op38;
                        ctx.C = result < op37;
                        ctx.V = ((int)((op37 ^ result) & (op38 ^ result)) < 0);
                        ctx.R1 = result;
                    }
                    {
                        uint result = 0u;
                        ctx.N = (int)(result) < 0;
                        ctx.Z = result == 0u;
                        ctx.R2 = result;
                    }
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134675617u;
                    Funcs.sub_808D9DC(ctx);
                    if (global::LibRecomp.Recomp.IsUnwinding)
                    { if (!global::LibRecomp.Recomp.TryResumeAt(134675616u)) return; }
                    Scheduler.Cycles += 2 + ROMFetch(3, 1, 1, 1, 1);
                    // Logs a fixed message id with the first argument in R0. This happens whether
                    // or not the naming loop ran.
                    ctx.R0 = 135241968u;
                    ctx.R1 = Word(ctx.R0, 4158846946u);
                    ctx.R0 = ctx.R8;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134675627u;
                    Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                    if (global::LibRecomp.Recomp.IsUnwinding)
                    { if (!global::LibRecomp.Recomp.TryResumeAt(134675626u)) return; }
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // R10 is nonzero only if UnlockFriendArea ran earlier in this call. Only then
                    // do the leader lookup, tag substitution, sub_8092558 with the R9 byte, sound
                    // 206 and one more message run.
                    ctx.R0 = ctx.R10;
                    uint op39 = ctx.R0;
                    {
                        uint op40 = 0u;
                        uint result = op39 - op40;
                        ctx.N = ((int)result < 0);
                        ctx.Z = result == 0u;
                        ctx.C = (op39 >= op40);
                        ctx.V = ((int)((op39 ^ op40) & (op39 ^ result)) < 0);
                    }
                    if (ctx.Z == true)
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134675637u;
                        Funcs.CutsceneGetLeader(ctx);
                        if (global::LibRecomp.Recomp.IsUnwinding)
                        { if (!global::LibRecomp.Recomp.TryResumeAt(134675636u)) return; }
                        Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
                        // The leader returned in R0 becomes R1 for
                        // SubstitutePlaceholderStringTags, with the fixed address in R4 as R0 and
                        // R2 = 0.
                        ctx.R1 = ctx.R0;
                        uint op41 = ctx.R4;
                        {
                            uint op42 = 0u;
                            uint result = op41 + op42;
                            ctx.C = result < op41;
                            ctx.V = ((int)((op41 ^ result) & (op42 ^ result)) < 0);
                            ctx.R0 = result;
                        }
                        {
                            uint result = 0u;
                            ctx.N = (int)(result) < 0;
                            ctx.Z = result == 0u;
                            ctx.R2 = result;
                        }
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134675647u;
                        Funcs.SubstitutePlaceholderStringTags(ctx);
                        if (global::LibRecomp.Recomp.IsUnwinding)
                        { if (!global::LibRecomp.Recomp.TryResumeAt(134675646u)) return; }
                        Scheduler.Cycles += 1 + ROMFetch(3, 1, 1, 0, 1);
                        // sub_8092558 receives another fixed guest address in R0 and the byte kept
                        // in R9 in R1.
                        ctx.R0 = 33744424u;
                        ctx.R1 = ctx.R9;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134675655u;
                        Funcs.sub_8092558(ctx);
                        if (global::LibRecomp.Recomp.IsUnwinding)
                        { if (!global::LibRecomp.Recomp.TryResumeAt(134675654u)) return; }
                        Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                        {
                            uint result = 206u;
                            ctx.N = (int)(result) < 0;
                            ctx.Z = result == 0u;
                            ctx.R0 = result;
                        }
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134675661u;
                        Funcs.PlaySound(ctx);
                        if (global::LibRecomp.Recomp.IsUnwinding)
                        { if (!global::LibRecomp.Recomp.TryResumeAt(134675660u)) return; }
                        Scheduler.Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                        ctx.R0 = 135242016u;
                        ctx.R1 = Word(ctx.R0, 570499585u);
                        ctx.R0 = 0u;
                        {
                            uint result1 = 1u;
                            ctx.N = (int)(result1) < 0;
                            ctx.Z = result1 == 0u;
                            ctx.R2 = result1;
                        }
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134675673u;
                        Funcs.DisplayDungeonMessage_Async(ctx);
                        if (global::LibRecomp.Recomp.IsUnwinding)
                        { if (!global::LibRecomp.Recomp.TryResumeAt(134675672u)) return; }
                    }
                    Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                    ctx.R1 = 0u;
                    // When the source halfword at offset 0 equals 151, a pointer is read twice
                    // from the same fixed address, and bytes are written through it: 1 at offset 4
                    // and 3 at offset 17.
                    ctx.R0 = (uint)SignedHalfword(ctx.R6 + ctx.R1, 3506884870u);
                    uint op43 = ctx.R0;
                    {
                        uint op44 = 151u;
                        uint result = op43 - op44;
                        ctx.Z = result == 0u;
                        ctx.C = (op43 >= op44);
                        ctx.V = ((int)((op43 ^ op44) & (op43 ^ result)) < 0);
                    }
                    if (ctx.Z == false)
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 3 + ROMFetch(1, 3, 2, 2, 1);
                        ctx.R2 = 33797144u;
                        ctx.R1 = Word(ctx.R2, 1896378632u);
                        ctx.R0 = 1u;
                        Memory.Write8(ctx.R1 + 4u, (byte)ctx.R0);
                        ctx.R1 = Word(ctx.R2, 1950905416u);
                        ctx.R0 = 3u;
                        Memory.Write8(ctx.R1 + 17u, (byte)ctx.R0);
                    }
                }
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                {
                    // Every path after a free record is found, including a failed spawn, returns 1
                    // in R0.
                    uint result = 1u;
                    ctx.N = (int)(result) < 0;
                    ctx.Z = result == 0u;
                    ctx.R0 = result;
                }
            }
            Scheduler.Cycles += 3 + ROMFetch(3, 0, 2, 1, 2);
            // Releases the 16-byte local area. It then pops the three words saved from R8–R10 into
            // R3–R5 and copies them back, and finally pops R4–R7, undoing the prologue's pushes in
            // reverse.
            ctx.R13 += 16u;
            uint r13_s5 = ctx.R13;
            uint ptr6 = r13_s5;
            ctx.R3 = Memory.Read32(ptr6 + 0u, 1184974497u);
            ctx.R4 = Memory.Read32(ptr6 + 4u, 1184974497u);
            ctx.R5 = Memory.Read32(ptr6 + 8u, 1184974497u);
            Scheduler.Cycles -= SequentialSaving(ptr6, 3);
            ctx.R13 = r13_s5 + 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint r13_s6 = ctx.R13;
            uint ptr7 = r13_s6;
            ctx.R4 = Memory.Read32(ptr7 + 0u, 1191724808u);
            ctx.R5 = Memory.Read32(ptr7 + 4u, 1191724808u);
            ctx.R6 = Memory.Read32(ptr7 + 8u, 1191724808u);
            ctx.R7 = Memory.Read32(ptr7 + 12u, 1191724808u);
            Scheduler.Cycles -= SequentialSaving(ptr7, 4);
            ctx.R13 = r13_s6 + 16u;
            // The saved R14 is popped into R1, not R0, so the result in R0 survives. Jump cycles
            // are then charged, with bit 0 of the address as the mode flag.
            uint pc = ctx.R13;
            ctx.R1 = Memory.Read32(pc, 2697502920u);
            ctx.R13 = pc + 4u;
            uint returnAddress = ctx.R1;
            Scheduler.Cycles += JumpCycles(returnAddress, (returnAddress & 1u) != 0u);
            // A return address equal to the entry R14 returns normally.
            if ((returnAddress & ~1u) != r14)
            {
                // An unsigned difference below 698 means the address lies inside this method's own
                // range, 134675038 up to but not including 134675736; such an address throws
                // JumpError. Addresses below the start wrap to large values: 134675000 - 134675038
                // gives 4294967258, which is sent to IndirectJump.
                if ((returnAddress & ~1u) - 134675038u < 698u)
                {
                    throw global::LibRecomp.Recomp.JumpError("MonsterJoinSequence_Async", 134675710u, returnAddress);
                }
                global::LibRecomp.Recomp.IndirectJump(ctx, returnAddress);
            }
        }
    }
}
