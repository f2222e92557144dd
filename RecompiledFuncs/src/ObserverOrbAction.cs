/*
 * Four routines each run a fixed instruction sequence against a shared RecompContext register set,
 * memory reached through Memory and Loads, and the global Scheduler cycle counter. Each follows
 * the same shape. It charges cycles and services due events, then pushes the registers it
 * preserves below R13. It stages arguments in R0–R3 and stack slots, and calls helpers with a
 * resume address in R14. Finally it pops its saved registers and sends the popped return address
 * to the caller, to Recomp.IndirectJump or to a JumpError. After every helper call an unwinding
 * state is checked, and the routine returns at once unless TryResumeAt accepts its resume point.
 * ObserverOrbAction and FeatherDanceMoveAction leave 1 in R0; the other two return a computed 0 or
 * 1.
 */
using System;
using AGBModern;
using System.Runtime.CompilerServices;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Calls CalculateStatusTurns with entry R1 and 1, then PausedStatusTarget with entry R0,
        /// entry R1, 1, the first call's result and a stack word holding 1; R0 is always 1 on exit.
        /// </summary>
        public static void ObserverOrbAction(LibRecomp.RecompContext ctx) {
            // Masking bit 0 lets the exit compare the popped return address against this value
            // regardless of that address's low bit.
            uint rGlobalReturnAddress = ctx.R14 & ~(uint)1;
            // Cycles for the entry instructions are charged first; if the counter has reached the
            // next scheduled event, events are serviced before any register or memory state
            // changes.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch((uint)6, (uint)2, (uint)2, (uint)0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint rStackPointer = ctx.R13;
            // Pushes R4, R5 and R14 as a 12-byte block, lowest address first, so the exit finds R4
            // at the new top, R5 four bytes above and the return address eight above.
            // SequentialSaving is subtracted after the writes to adjust the cost already charged
            // for three consecutive stores.
            uint rSavedStackAddress = rStackPointer - (uint)12;
            Memory.Write32(rSavedStackAddress, ctx.R4);
            Memory.Write32(rSavedStackAddress + (uint)4, ctx.R5);
            Memory.Write32(rSavedStackAddress + (uint)8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(rSavedStackAddress, 3);
            ctx.R13 = rStackPointer - (uint)12;
            ctx.R13 = ctx.R13 - (uint)4;
            // R5 and R4 hold entry R0 and R1 for reuse after the first call; their caller values
            // were pushed above and are restored at the end.
            ctx.R5 = ctx.R0;
            ctx.R4 = ctx.R1;
            ctx.R1 = (uint)135220960;
            // Adding zero copies R4 into R0, and with a zero operand both the C and V updates
            // always come out false. Example: 7 + 0 = 7, 7 < 7 is false, and (7^7)&(0^7) is 0.
            uint operandA74 = ctx.R4;
            uint operandB74 = (uint)0;
            uint arithmeticResult74 = operandA74 + operandB74;
            ctx.C = arithmeticResult74 < operandA74;
            ctx.V = (((Int32)(((operandA74 ^ arithmeticResult74) & (operandB74 ^ arithmeticResult74)))) < 0);
            ctx.R0 = arithmeticResult74;
            // R2 = 1 with N and Z cleared, since 1 is neither negative nor zero.
            uint logicalResult77 = (uint)1;
            ctx.N = ((Int32)logicalResult77) < 0;
            ctx.Z = logicalResult77 == 0U;
            ctx.R2 = logicalResult77;
            Scheduler.Cycles += CPUTiming.ROMFetch((uint)1, (uint)1, (uint)0, (uint)0, (uint)0);
            // R14 carries the resume address for the call. If the call leaves the system
            // unwinding, TryResumeAt gets the same address with bit 0 cleared (134589719 becomes
            // 134589718). A refusal makes this method return without restoring its stack frame.
            ctx.R14 = (uint)134589719;
            Funcs.CalculateStatusTurns(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134589718)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch((uint)6, (uint)1, (uint)1, (uint)0, (uint)0);
            // R3 takes CalculateStatusTurns' result and the scratch slot gets 1.
            // PausedStatusTarget then sees entry R0 in R0, entry R1 in R1, 1 in R2, that result in
            // R3 and 1 at the stack top.
            ctx.R3 = ctx.R0;
            ctx.R0 = (uint)1;
            Memory.Write32(ctx.R13, ctx.R0);
            ctx.R0 = ctx.R5;
            uint operandA80 = ctx.R4;
            uint operandB80 = (uint)0;
            uint arithmeticResult80 = operandA80 + operandB80;
            ctx.C = arithmeticResult80 < operandA80;
            ctx.V = (((Int32)(((operandA80 ^ arithmeticResult80) & (operandB80 ^ arithmeticResult80)))) < 0);
            ctx.R1 = arithmeticResult80;
            uint logicalResult83 = (uint)1;
            ctx.N = ((Int32)logicalResult83) < 0;
            ctx.Z = logicalResult83 == 0U;
            ctx.R2 = logicalResult83;
            Scheduler.Cycles += CPUTiming.ROMFetch((uint)1, (uint)1, (uint)0, (uint)0, (uint)0);
            ctx.R14 = (uint)134589735;
            Funcs.PausedStatusTarget(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134589734)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch((uint)2, (uint)0, (uint)1, (uint)1, (uint)1);
            // R0 is set to 1 whatever either call returned, and that is the value left for the
            // caller.
            uint logicalResult88 = (uint)1;
            ctx.N = ((Int32)logicalResult88) < 0;
            ctx.Z = logicalResult88 == 0U;
            ctx.R0 = logicalResult88;
            // Releases the scratch slot, then pops R4 and R5 in push order; the saved return
            // address goes into R1 rather than R14 so it can be routed below.
            ctx.R13 = ctx.R13 + (uint)4;
            uint rLocalStackAddress90 = ctx.R13;
            uint rLoadAddress90 = rLocalStackAddress90;
            ctx.R4 = Memory.Read32(rLoadAddress90, (uint)1191724808);
            ctx.R5 = Memory.Read32(rLoadAddress90 + (uint)4, (uint)1191724808);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(rLoadAddress90, 2);
            ctx.R13 = rLocalStackAddress90 + (uint)8;
            uint rLocalStackAddress92 = ctx.R13;
            uint rLoadAddress92 = rLocalStackAddress92;
            ctx.R1 = Memory.Read32(rLoadAddress92, (uint)1323323104);
            ctx.R13 = rLocalStackAddress92 + (uint)4;
            // A popped target equal to the masked entry return address is an ordinary return, and
            // nothing more happens. A target inside this routine's own range [134589702,
            // 134589748) raises JumpError. Any other target is handed to IndirectJump with the
            // current context.
            uint callTargetAddress = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(callTargetAddress, (callTargetAddress & 1) != 0);
            if (((uint)(callTargetAddress & ~1)) != rGlobalReturnAddress) {
                if (((uint)(callTargetAddress & ~1)) >= 134589702 && ((uint)(callTargetAddress & ~1)) < 134589748) {
                    throw Recomp.JumpError("ObserverOrbAction", (uint)134589742, callTargetAddress);
                }
                Recomp.IndirectJump(ctx, callTargetAddress);
            }
        }
        /// <summary>
        /// Calls LowerOffensiveStat with entry R0 and R1 unchanged, R2 loaded from a fixed word
        /// address, R3 = 2 and two stack words both set to 1, then returns 1.
        /// </summary>
        public static void FeatherDanceMoveAction(LibRecomp.RecompContext ctx) {
            uint rGlobalReturnAddress = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch((uint)3, (uint)3, (uint)3, (uint)2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Only R14 is pushed, since nothing but the constant return value is needed after the
            // call; eight more bytes are then reserved for the two stack words.
            uint rStackPointer = ctx.R13;
            uint rSavedStackAddress = rStackPointer - (uint)4;
            Memory.Write32(rSavedStackAddress, ctx.R14);
            ctx.R13 = rStackPointer - (uint)4;
            ctx.R13 = ctx.R13 - (uint)8;
            // R2 receives the word stored at the fixed address, not the address itself.
            ctx.R2 = (uint)135293516;
            ctx.R2 = Loads.Word(ctx.R2, (uint)2466288384);
            ctx.R3 = (uint)1;
            // Both reserved words get 1 before R3 is reused for the value 2.
            Memory.Write32(ctx.R13, ctx.R3);
            Memory.Write32(ctx.R13 + (uint)4, ctx.R3);
            uint logicalResult236 = (uint)2;
            ctx.N = ((Int32)logicalResult236) < 0;
            ctx.Z = logicalResult236 == 0U;
            ctx.R3 = logicalResult236;
            Scheduler.Cycles += CPUTiming.ROMFetch((uint)1, (uint)1, (uint)0, (uint)0, (uint)0);
            ctx.R14 = (uint)134589769;
            Funcs.LowerOffensiveStat(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134589768)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch((uint)2, (uint)0, (uint)1, (uint)0, (uint)1);
            // The result of LowerOffensiveStat is discarded; R0 is overwritten with 1.
            uint logicalResult240 = (uint)1;
            ctx.N = ((Int32)logicalResult240) < 0;
            ctx.Z = logicalResult240 == 0U;
            ctx.R0 = logicalResult240;
            // Drops the two argument words, then pops the saved return address into R1 for
            // routing.
            ctx.R13 = ctx.R13 + (uint)8;
            uint rLocalStackAddress242 = ctx.R13;
            uint rLoadAddress242 = rLocalStackAddress242;
            ctx.R1 = Memory.Read32(rLoadAddress242, (uint)1783392844);
            ctx.R13 = rLocalStackAddress242 + (uint)4;
            uint callTargetAddress = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(callTargetAddress, (callTargetAddress & 1) != 0);
            // Exit routing matches the other routines, with this routine's range [134589750,
            // 134589780) treated as an invalid target.
            if (((uint)(callTargetAddress & ~1)) != rGlobalReturnAddress) {
                if (((uint)(callTargetAddress & ~1)) >= 134589750 && ((uint)(callTargetAddress & ~1)) < 134589780) {
                    throw Recomp.JumpError("FeatherDanceMoveAction", (uint)134589774, callTargetAddress);
                }
                Recomp.IndirectJump(ctx, callTargetAddress);
            }
        }
        /// <summary>
        /// Walks a table of 4 or 16 word entries. For each entry that passes the checks below, it
        /// calls WarpTarget and records success in R10. If no entry was warped, a message call
        /// follows. Returns 1 in R0 if any WarpTarget call happened, otherwise 0.
        /// </summary>
        public static void BeatUpMoveAction(LibRecomp.RecompContext ctx) {
            uint rGlobalReturnAddress = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch((uint)7, (uint)2, (uint)4, (uint)0, (uint)2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint rStackPointer = ctx.R13;
            // Pushes R4–R7 and R14 (20 bytes), then copies R8–R10 into R5–R7 and pushes those too.
            // The body overwrites R8–R10, and the exit restores them through low registers.
            uint rSavedStackAddress = rStackPointer - (uint)20;
            Memory.Write32(rSavedStackAddress, ctx.R4);
            Memory.Write32(rSavedStackAddress + (uint)4, ctx.R5);
            Memory.Write32(rSavedStackAddress + (uint)8, ctx.R6);
            Memory.Write32(rSavedStackAddress + (uint)12, ctx.R7);
            Memory.Write32(rSavedStackAddress + (uint)16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(rSavedStackAddress, 5);
            ctx.R13 = rStackPointer - (uint)20;
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint rStackPointer75 = ctx.R13;
            uint rSavedStackAddress75 = rStackPointer75 - (uint)12;
            Memory.Write32(rSavedStackAddress75, ctx.R5);
            Memory.Write32(rSavedStackAddress75 + (uint)4, ctx.R6);
            Memory.Write32(rSavedStackAddress75 + (uint)8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(rSavedStackAddress75, 3);
            ctx.R13 = rStackPointer75 - (uint)12;
            // Reserves a 4-byte slot that holds the loop count.
            ctx.R13 = ctx.R13 - (uint)4;
            // R5 keeps entry R0, R9 keeps entry R1, and R10 starts at 0 as the any-warped result.
            ctx.R5 = ctx.R0;
            ctx.R9 = ctx.R1;
            ctx.R0 = (uint)0;
            ctx.R10 = ctx.R0;
            // R8 = the word at R5+112, and its byte at +6 selects the table. Zero gives offset
            // 79228 and count 4; nonzero gives offset 79244 and count 16. Both add the offset to
            // the word stored at a fixed address. Example: if that word were 1000, a zero byte
            // gives R7 = 80228 and a nonzero one gives R7 = 80244.
            uint rAddress88 = ctx.R5 + (uint)112;
            ctx.R1 = Loads.Word(rAddress88, (uint)2038987144);
            ctx.R8 = ctx.R1;
            uint rLoadAddress92 = ctx.R1 + (uint)6;
            ctx.R0 = Memory.Read8(rLoadAddress92, (uint)3490369546);
            uint unaryResult89 = ctx.R0;
            ctx.Z = unaryResult89 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch((uint)1, (uint)1, (uint)0, (uint)0, (uint)0);
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch((uint)3, (uint)2, (uint)1, (uint)2, 1);
                ctx.R0 = (uint)33797144;
                ctx.R0 = Loads.Word(ctx.R0, (uint)407312455);
                ctx.R1 = (uint)79228;
                ctx.R7 = ctx.R0 + ctx.R1;
                ctx.R0 = (uint)4;
            }
            else {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch((uint)4, (uint)2, (uint)1, (uint)2, 1);
                ctx.R0 = (uint)33797144;
                ctx.R0 = Loads.Word(ctx.R0, (uint)407312455);
                ctx.R1 = (uint)79244;
                ctx.R7 = ctx.R0 + ctx.R1;
                ctx.R0 = (uint)16;
                Scheduler.Cycles += CPUTiming.ROMFetch((uint)1, (uint)1, (uint)0, (uint)0, (uint)0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch((uint)1, (uint)1, (uint)1, (uint)0, (uint)0);
            // The count is kept in the stack slot and reloaded each iteration, because R0 and R1
            // are overwritten inside the loop body.
            Memory.Write32(ctx.R13, ctx.R0);
            ctx.R6 = (uint)0;
            Scheduler.Cycles += CPUTiming.ROMFetch((uint)1, (uint)1, (uint)0, (uint)0, (uint)0);
            // Loops over index R6 from 0 while R6 < count as signed values. The subtraction's N
            // and V are compared, and N == V means R6 >= count, which ends the loop. Example with
            // count 4: R6 = 4 gives 0 with N and V false, so the loop exits after indices 0–3.
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch((uint)1, (uint)0, (uint)1, (uint)0, 1);
                uint rAddress266 = ctx.R13;
                ctx.R1 = Loads.Word(rAddress266, (uint)3687177157);
                uint operandA274 = ctx.R6;
                uint operandB274 = ctx.R1;
                uint logicalResult274 = operandA274 - operandB274;
                ctx.N = ((Int32)logicalResult274) < 0;
                ctx.V = ((((operandA274 ^ operandB274) & (operandA274 ^ logicalResult274)) >> 31) != 0U);
                if (ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch((uint)1, (uint)1, (uint)0, (uint)0, (uint)0);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch((uint)4, (uint)0, (uint)1, (uint)0, 1);
                // Events are checked on every iteration so a long table walk cannot run past a
                // scheduled event.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // The entry address is R7 + R6*4, so index 2 reads the word at R7 + 8 into R4.
                ctx.R0 = ctx.R6 << 2;
                ctx.R0 = ctx.R0 + ctx.R7;
                uint rAddress207 = ctx.R0;
                ctx.R4 = Loads.Word(rAddress207, (uint)4159371242);
                uint operandA208 = ctx.R4;
                uint operandB208 = (uint)0;
                uint arithmeticResult208 = operandA208 + operandB208;
                ctx.N = ((Int32)arithmeticResult208) < 0;
                ctx.Z = arithmeticResult208 == 0U;
                ctx.C = arithmeticResult208 < operandA208;
                ctx.V = (((Int32)(((operandA208 ^ arithmeticResult208) & (operandB208 ^ arithmeticResult208)))) < 0);
                ctx.R0 = arithmeticResult208;
                Scheduler.Cycles += CPUTiming.ROMFetch((uint)1, (uint)1, (uint)0, (uint)0, (uint)0);
                ctx.R14 = (uint)134589869;
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134589868)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch((uint)3, (uint)0, (uint)0, (uint)0, (uint)0);
                // Shifting left by 24 keeps only the low byte of EntityIsValid's result, so that
                // byte alone decides; zero skips the entry.
                ctx.R0 = ctx.R0 << 24;
                uint operandA217 = ctx.R0;
                ctx.Z = operandA217 == 0U;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch((uint)1, (uint)1, (uint)0, (uint)0, (uint)0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch((uint)2, (uint)0, (uint)0, (uint)0, (uint)0);
                    // An entry equal to entry R0 (held in R5) is skipped.
                    uint logicalResult218 = ctx.R5 - ctx.R4;
                    ctx.Z = logicalResult218 == 0U;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch((uint)1, (uint)1, (uint)0, (uint)0, (uint)0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch((uint)6, (uint)0, (uint)0, (uint)0, (uint)0);
                        // Calls GetTreatmentBetweenMonsters with R5, the entry, 0 and 0; only a
                        // result whose low byte is zero continues to the byte checks.
                        ctx.R0 = ctx.R5;
                        uint operandA220 = ctx.R4;
                        uint operandB220 = (uint)0;
                        uint arithmeticResult220 = operandA220 + operandB220;
                        ctx.C = arithmeticResult220 < operandA220;
                        ctx.V = (((Int32)(((operandA220 ^ arithmeticResult220) & (operandB220 ^ arithmeticResult220)))) < 0);
                        ctx.R1 = arithmeticResult220;
                        ctx.R2 = (uint)0;
                        uint logicalResult224 = (uint)0;
                        ctx.N = ((Int32)logicalResult224) < 0;
                        ctx.Z = logicalResult224 == 0U;
                        ctx.R3 = logicalResult224;
                        Scheduler.Cycles += CPUTiming.ROMFetch((uint)1, (uint)1, (uint)0, (uint)0, (uint)0);
                        ctx.R14 = (uint)134589891;
                        Funcs.GetTreatmentBetweenMonsters(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134589890)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch((uint)3, (uint)0, (uint)0, (uint)0, (uint)0);
                        ctx.R0 = ctx.R0 << 24;
                        uint operandA227 = ctx.R0;
                        ctx.Z = operandA227 == 0U;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch((uint)1, (uint)1, (uint)0, (uint)0, (uint)0);
                        }
                        else {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch((uint)2, (uint)0, (uint)2, (uint)0, (uint)2);
                            // Reads the entry's word at +112 into R1; a byte of 1 at R1+164 skips
                            // the entry.
                            ctx.R1 = Loads.Word(ctx.R4 + 112, (uint)816066724);
                            ctx.R0 = ctx.R1;
                            ctx.R0 = ctx.R0 + (uint)164;
                            ctx.R0 = Memory.Read8(ctx.R0, (uint)3491483675);
                            uint unaryResult231 = ctx.R0 - 1;
                            ctx.Z = unaryResult231 == 0U;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch((uint)1, (uint)1, (uint)0, (uint)0, (uint)0);
                            }
                            else {
                                // The byte at R1+64 is compared to 74 and then to 71, and
                                // isMatchingId records a match from either test. A match sets R0 =
                                // 1 and skips the entry; any other value sets R0 = 0 and proceeds
                                // to the warp.
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch((uint)3, (uint)0, (uint)1, (uint)0, 1);
                                ctx.R0 = ctx.R1;
                                ctx.R0 = ctx.R0 + (uint)64;
                                ctx.R0 = Memory.Read8(ctx.R0, (uint)3489779713);
                                uint unaryResult233 = ctx.R0 - 74;
                                ctx.Z = unaryResult233 == 0U;
                                bool isMatchingId = ctx.Z;
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch((uint)1, (uint)1, (uint)0, (uint)0, (uint)0);
                                }
                                else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch((uint)2, (uint)0, (uint)0, (uint)0, (uint)0);
                                    uint unaryResult234 = ctx.R0 - 71;
                                    ctx.Z = unaryResult234 == 0U;
                                    isMatchingId = ctx.Z;
                                    if (!ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch((uint)1, (uint)1, (uint)0, (uint)0, (uint)0);
                                    }
                                }
                                if (isMatchingId) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch((uint)2, (uint)0, (uint)0, (uint)0, (uint)0);
                                    ctx.R0 = (uint)1;
                                    Scheduler.Cycles += CPUTiming.ROMFetch((uint)1, (uint)1, (uint)0, (uint)0, (uint)0);
                                }
                                else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch((uint)1, (uint)0, (uint)0, (uint)0, (uint)0);
                                    ctx.R0 = (uint)0;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch((uint)2, (uint)0, (uint)0, (uint)0, (uint)0);
                                uint operandA238 = ctx.R0;
                                ctx.Z = operandA238 == 0U;
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch((uint)1, (uint)1, (uint)0, (uint)0, (uint)0);
                                }
                                else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch((uint)7, (uint)0, (uint)0, (uint)0, (uint)0);
                                    // WarpTarget receives R5, the entry, 2, and entry R1 plus 4
                                    // (R9 + 4).
                                    ctx.R0 = ctx.R5;
                                    ctx.R1 = ctx.R4;
                                    ctx.R2 = (uint)2;
                                    ctx.R3 = ctx.R9;
                                    uint operandA242 = ctx.R3;
                                    uint operandB242 = (uint)4;
                                    uint arithmeticResult242 = operandA242 + operandB242;
                                    ctx.N = ((Int32)arithmeticResult242) < 0;
                                    ctx.Z = arithmeticResult242 == 0U;
                                    ctx.C = arithmeticResult242 < operandA242;
                                    ctx.V = (((Int32)(((operandA242 ^ arithmeticResult242) & (operandB242 ^ arithmeticResult242)))) < 0);
                                    ctx.R3 = arithmeticResult242;
                                    Scheduler.Cycles += CPUTiming.ROMFetch((uint)1, (uint)1, (uint)0, (uint)0, (uint)0);
                                    ctx.R14 = (uint)134589947;
                                    Funcs.WarpTarget(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134589946)) {
                                        return;
                                    }
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch((uint)5, (uint)0, (uint)1, (uint)0, 1);
                                    // After a warp, R10 becomes 1. If the byte at R8+251 is still
                                    // zero it is set to that 1, so it is written at most once per
                                    // call and never cleared here.
                                    ctx.R0 = (uint)1;
                                    ctx.R10 = ctx.R0;
                                    ctx.R1 = ctx.R8;
                                    ctx.R1 = ctx.R1 + (uint)251;
                                    ctx.R0 = Memory.Read8(ctx.R1, (uint)3506557185);
                                    uint logicalResult254 = ctx.R0;
                                    ctx.Z = logicalResult254 == 0U;
                                    if (!ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch((uint)1, (uint)1, (uint)0, (uint)0, (uint)0);
                                    }
                                    else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch((uint)1, (uint)1, (uint)0, (uint)0, (uint)0);
                                        ctx.R0 = ctx.R10;
                                        Memory.Write8(ctx.R1, (byte)ctx.R0);
                                    }
                                }
                            }
                        }
                    }
                }
                // Every path through the body, including skipped entries, reaches this index
                // increment.
                Scheduler.Cycles += CPUTiming.ROMFetch((uint)1, (uint)0, (uint)0, (uint)0, (uint)0);
                ctx.R6 = ctx.R6 + (uint)1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch((uint)3, (uint)0, (uint)0, (uint)0, (uint)0);
            // Compares R10 with 0; C always comes out set because any unsigned value is >= 0. A
            // nonzero R10 skips the message.
            ctx.R0 = ctx.R10;
            uint operandA277 = ctx.R0;
            uint operandB277 = (uint)0;
            uint unaryResult277 = operandA277 - operandB277;
            ctx.N = ((Int32)unaryResult277) < 0;
            ctx.Z = unaryResult277 == 0U;
            ctx.C = operandA277 >= operandB277;
            ctx.V = (((Int32)(((operandA277 ^ operandB277) & (operandA277 ^ unaryResult277)))) < 0);
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch((uint)1, (uint)1, (uint)0, (uint)0, (uint)0);
            }
            else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch((uint)4, (uint)1, (uint)1, (uint)1, (uint)1);
                // With no warps, TryDisplayDungeonLoggableMessage3_Async gets R5, entry R1, and R2
                // loaded from a fixed word address.
                ctx.R0 = (uint)135267564;
                ctx.R2 = Loads.Word(ctx.R0, (uint)1179207241);
                uint operandA281 = ctx.R5;
                uint operandB281 = (uint)0;
                uint arithmeticResult281 = operandA281 + operandB281;
                ctx.N = ((Int32)arithmeticResult281) < 0;
                ctx.Z = arithmeticResult281 == 0U;
                ctx.C = arithmeticResult281 < operandA281;
                ctx.V = (((Int32)(((operandA281 ^ arithmeticResult281) & (operandB281 ^ arithmeticResult281)))) < 0);
                ctx.R0 = arithmeticResult281;
                ctx.R1 = ctx.R9;
                Scheduler.Cycles += CPUTiming.ROMFetch((uint)1, (uint)1, (uint)0, (uint)0, (uint)0);
                ctx.R14 = (uint)134589991;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134589990)) {
                    return;
                }
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch((uint)4, (uint)0, (uint)2, (uint)1, (uint)2);
            // R10 becomes the return value before the high registers are restored.
            ctx.R0 = ctx.R10;
            // Releases the count slot and pops the three saved high-register copies through R3–R5
            // into R8–R10. It then pops R4–R7 and finally the return address into R1, reversing
            // the two pushes.
            ctx.R13 = ctx.R13 + (uint)4;
            uint rLocalStackAddress288 = ctx.R13;
            uint rLoadAddress288 = rLocalStackAddress288;
            ctx.R3 = Memory.Read32(rLoadAddress288, (uint)1184974497);
            ctx.R4 = Memory.Read32(rLoadAddress288 + (uint)4, (uint)1184974497);
            ctx.R5 = Memory.Read32(rLoadAddress288 + (uint)8, (uint)1184974497);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(rLoadAddress288, 3);
            ctx.R13 = rLocalStackAddress288 + (uint)12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint rLocalStackAddress291 = ctx.R13;
            uint rLoadAddress291 = rLocalStackAddress291;
            ctx.R4 = Memory.Read32(rLoadAddress291, (uint)1191724808);
            ctx.R5 = Memory.Read32(rLoadAddress291 + (uint)4, (uint)1191724808);
            ctx.R6 = Memory.Read32(rLoadAddress291 + (uint)8, (uint)1191724808);
            ctx.R7 = Memory.Read32(rLoadAddress291 + (uint)12, (uint)1191724808);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(rLoadAddress291, 4);
            ctx.R13 = rLocalStackAddress291 + (uint)16;
            uint rLocalStackAddress295 = ctx.R13;
            uint rLoadAddress295 = rLocalStackAddress295;
            ctx.R1 = Memory.Read32(rLoadAddress295, (uint)82576620);
            ctx.R13 = rLocalStackAddress295 + (uint)4;
            uint callTargetAddress = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(callTargetAddress, (callTargetAddress & 1) != 0);
            // Routing uses this routine's range [134589782, 134590012) as the invalid-target
            // window.
            if (((uint)(callTargetAddress & ~1)) != rGlobalReturnAddress) {
                if (((uint)(callTargetAddress & ~1)) >= 134589782 && ((uint)(callTargetAddress & ~1)) < 134590012) {
                    throw Recomp.JumpError("BeatUpMoveAction", (uint)134590006, callTargetAddress);
                }
                Recomp.IndirectJump(ctx, callTargetAddress);
            }
        }
        /// <summary>
        /// Calls SendThawedMessage with all four entry arguments unchanged. Then it calls
        /// HandleDamagingMove with entry R0–R2, 512 in R3 and entry R3 in a stack slot. Returns 1
        /// if that call's result is nonzero, else 0.
        /// </summary>
        public static void BlastBurnMoveAction(LibRecomp.RecompContext ctx) {
            uint rGlobalReturnAddress = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += CPUTiming.ROMFetch((uint)6, (uint)2, (uint)2, (uint)0, (uint)0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint rStackPointer = ctx.R13;
            // Pushes R4–R6 and R14, then pushes R8 by way of R6 and reserves a 4-byte argument
            // slot.
            uint rSavedStackAddress = rStackPointer - (uint)16;
            Memory.Write32(rSavedStackAddress, ctx.R4);
            Memory.Write32(rSavedStackAddress + (uint)4, ctx.R5);
            Memory.Write32(rSavedStackAddress + (uint)8, ctx.R6);
            Memory.Write32(rSavedStackAddress + (uint)12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(rSavedStackAddress, 4);
            ctx.R13 = rStackPointer - (uint)16;
            ctx.R6 = ctx.R8;
            uint rStackPointer210 = ctx.R13;
            uint rSavedStackAddress210 = rStackPointer210 - (uint)4;
            Memory.Write32(rSavedStackAddress210, ctx.R6);
            ctx.R13 = rStackPointer210 - (uint)4;
            ctx.R13 = ctx.R13 - (uint)4;
            // Entry R0–R3 are copied into R5, R6, R8 and R4 so they are still available for the
            // second call; R8's caller value was pushed above.
            ctx.R5 = ctx.R0;
            ctx.R6 = ctx.R1;
            ctx.R8 = ctx.R2;
            uint operandA125 = ctx.R3;
            uint operandB125 = (uint)0;
            uint arithmeticResult125 = operandA125 + operandB125;
            ctx.N = ((Int32)arithmeticResult125) < 0;
            ctx.Z = arithmeticResult125 == 0U;
            ctx.C = arithmeticResult125 < operandA125;
            ctx.V = (((Int32)(((operandA125 ^ arithmeticResult125) & (operandB125 ^ arithmeticResult125)))) < 0);
            ctx.R4 = arithmeticResult125;
            Scheduler.Cycles += CPUTiming.ROMFetch((uint)1, (uint)1, (uint)0, (uint)0, (uint)0);
            ctx.R14 = (uint)134590033;
            Funcs.SendThawedMessage(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134590032)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch((uint)6, (uint)1, (uint)1, (uint)0, (uint)0);
            // R3 = 128 << 2 = 512 for the second call, and entry R3, held in R4, goes to the stack
            // slot.
            ctx.R3 = (uint)128;
            ctx.R3 = ctx.R3 << 2;
            Memory.Write32(ctx.R13, ctx.R4);
            ctx.R0 = ctx.R5;
            uint operandA133 = ctx.R6;
            uint operandB133 = (uint)0;
            uint arithmeticResult133 = operandA133 + operandB133;
            ctx.N = ((Int32)arithmeticResult133) < 0;
            ctx.Z = arithmeticResult133 == 0U;
            ctx.C = arithmeticResult133 < operandA133;
            ctx.V = (((Int32)(((operandA133 ^ arithmeticResult133) & (operandB133 ^ arithmeticResult133)))) < 0);
            ctx.R1 = arithmeticResult133;
            ctx.R2 = ctx.R8;
            Scheduler.Cycles += CPUTiming.ROMFetch((uint)1, (uint)1, (uint)0, (uint)0, (uint)0);
            ctx.R14 = (uint)134590049;
            Funcs.HandleDamagingMove(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134590048)) {
                return;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch((uint)5, (uint)0, (uint)2, (uint)1, (uint)2);
            // Turns the result r into 0 or 1: OR-ing r with its negation sets bit 31 for every
            // nonzero r, and shifting right by 31 keeps only that bit. Example: r = 5 gives -5 =
            // 0xFFFFFFFB, the OR has bit 31 set, so R0 = 1; r = 0 gives 0.
            ctx.R1 = ctx.R0;
            uint operandA145 = ctx.R1;
            uint operandB145 = (uint)0;
            uint unaryResult145 = operandB145 - operandA145;
            ctx.V = (((Int32)(((operandB145 ^ operandA145) & (operandB145 ^ unaryResult145)))) < 0);
            ctx.R0 = unaryResult145;
            ctx.R0 = ctx.R0 | ctx.R1;
            uint operandA146 = ctx.R0 >> 31;
            ctx.N = ((Int32)operandA146) < 0;
            ctx.Z = operandA146 == 0U;
            ctx.C = (ctx.R0 & (1 << 30)) != 0U;
            ctx.R0 = operandA146;
            // Releases the argument slot, pops the saved R8 value through R3, then R4–R6, then the
            // return address into R1.
            ctx.R13 = ctx.R13 + (uint)4;
            uint rLocalStackAddress155 = ctx.R13;
            uint rLoadAddress155 = rLocalStackAddress155;
            ctx.R3 = Memory.Read32(rLoadAddress155, (uint)3161504880);
            ctx.R13 = rLocalStackAddress155 + (uint)4;
            ctx.R8 = ctx.R3;
            uint rLocalStackAddress158 = ctx.R13;
            uint rLoadAddress158 = rLocalStackAddress158;
            ctx.R4 = Memory.Read32(rLoadAddress158, (uint)1191724808);
            ctx.R5 = Memory.Read32(rLoadAddress158 + (uint)4, (uint)1191724808);
            ctx.R6 = Memory.Read32(rLoadAddress158 + (uint)8, (uint)1191724808);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(rLoadAddress158, 3);
            ctx.R13 = rLocalStackAddress158 + (uint)12;
            uint rLocalStackAddress161 = ctx.R13;
            uint rLoadAddress161 = rLocalStackAddress161;
            ctx.R1 = Memory.Read32(rLoadAddress161, (uint)3052451312);
            ctx.R13 = rLocalStackAddress161 + (uint)4;
            uint callTargetAddress = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(callTargetAddress, (callTargetAddress & 1) != 0);
            // Routing uses this routine's range [134590014, 134590068) as the invalid-target
            // window.
            if (((uint)(callTargetAddress & ~1)) != rGlobalReturnAddress) {
                if (((uint)(callTargetAddress & ~1)) >= 134590014 && ((uint)(callTargetAddress & ~1)) < 134590068) {
                    throw Recomp.JumpError("BlastBurnMoveAction", (uint)134590066, callTargetAddress);
                }
                Recomp.IndirectJump(ctx, callTargetAddress);
            }
        }
    }
}
