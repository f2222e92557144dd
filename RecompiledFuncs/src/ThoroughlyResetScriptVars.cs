/*
 * Runs one guest routine against the register context ctx and the shared Memory and Scheduler. It
 * saves R4–R7 and R14 on the guest stack and zeroes 1024 bytes from 0x2000A88. It then walks 81
 * 16-byte records from 0x80B7394; for each record whose first halfword is neither 0 nor 8, it
 * calls SetScriptVarArrayValue once per element counted at offset 8. A fixed run of
 * ClearScriptVarArray, ScenarioCalc and SetScriptVarValue calls follows, then sub_80972F4, with
 * arguments passed in R0–R3. Cycle costs are added to Scheduler.Cycles throughout, and pending
 * events are handled at several points once Cycles reaches NextEvent. At the end the saved
 * registers are popped and control returns through the saved R14, or jumps elsewhere if the popped
 * address differs.
 */
using System;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using System.Runtime.Intrinsics.Arm;
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void ThoroughlyResetScriptVars(RecompContext ctx) {
            // Return address with bit 0, the Thumb state bit, cleared. The epilogue compares the
            // popped return target against it to decide between ending normally and calling
            // IndirectJump.
            uint old_dest = ctx.R14 & ~1u;
            // Charges the entry cost to the shared cycle counter. When the counter reaches
            // Scheduler.NextEvent, HandleEvents runs with ctx before any guest state changes, and
            // the same check follows later cycle charges.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 3, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Push of R4, R5, R6, R7 and R14: five words are stored upward from SP - 0x14, so R4
            // lands at the lowest address and R14 at SP - 4. The epilogue reads them back in the
            // same order.
            uint temp_r13 = ctx.R13;
            uint temp_r0 = temp_r13 - 0x14;
            Memory.Write32(temp_r0, ctx.R4);
            Memory.Write32(temp_r0 + 4, ctx.R5);
            Memory.Write32(temp_r0 + 8, ctx.R6);
            Memory.Write32(temp_r0 + 12, ctx.R7);
            Memory.Write32(temp_r0 + 16, ctx.R14);
            // Subtracts the cycle saving that CPUTiming.SequentialSaving computes for the five
            // consecutive stores.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r0, 5);
            // SP now points at the saved R4 and must stay there until the epilogue, which reads
            // from R13 and adds back 0x14 in total.
            ctx.R13 -= 0x14;
            // Setup for the fill loop: R1 is the byte offset, R2 the byte value 0, R3 the base
            // address and R4 the last offset 0x3FF.
            ctx.R1 = 0x0;
            ctx.R4 = 0x3FF;
            ctx.R3 = 0x2000A88;
            ctx.R2 = 0x0;
            // Fill loop; events are checked at the top of each pass, so HandleEvents may run
            // between any two byte stores.
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Stores the low byte of R2, which is 0, at base + offset.
                ctx.R0 = ctx.R1 + ctx.R3;
                Memory.Write8(ctx.R0, (byte)ctx.R2);
                ctx.R1 += 0x1;
                // Compares R1 with R4 as a subtraction, setting N, Z and V like a CMP; C is not
                // updated here.
                uint maskedLhsOP = ctx.R1;
                uint maskedRhsOP = ctx.R4;
                uint resultOP = maskedLhsOP - maskedRhsOP;
                ctx.N = (int)resultOP < 0;
                ctx.Z = resultOP == 0;
                ctx.V = (int)((maskedLhsOP ^ maskedRhsOP) & (maskedLhsOP ^ resultOP)) < 0;
                // Exits only when R1 > R4 as signed numbers, that is Z clear and N == V. Trace:
                // after the store at offset 0x3FF, R1 becomes 0x400, and 0x400 - 0x3FF = 1 gives
                // Z=0, N=0, V=0. The loop therefore stops having written offsets 0 through 0x3FF,
                // 1024 bytes ending at 0x2000E87.
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                // Cost of the branch back to the loop top, charged only when the loop continues.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // R6 is the record index for the table walk; each pass rebuilds it from R7 = R6 + 1.
            ctx.R6 = 0x0;

            // Table walk over the records; R5, R6 and R7 carry the state across the nested element
            // loop and its calls.
            while (true) {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Record address = 0x80B7394 + index * 16; for example, index 3 gives 0x80B73C4.
                // R5 keeps this base for the offset-8 and offset-0xA loads below.
                ctx.R1 = ctx.R6 << 0x4;
                ctx.R0 = 0x80B7394;
                ctx.R5 = ctx.R1 + ctx.R0;
                ctx.R1 = 0x0;
                // First halfword of the record, sign-extended to 32 bits; only its comparisons
                // with 0 and 8 are used.
                ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 0x28002800);
                // The next index is held in R7 for the loop footer. R6 stays the current index and
                // is passed as R1 to each SetScriptVarArrayValue call.
                ctx.R7 = ctx.R6 + 0x1;
                uint var185B26 = ctx.R0;
                ctx.Z = var185B26 == 0;
                // A first halfword of 0 skips the record entirely and goes straight to the index
                // increment.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // A value of 8 also skips the record; any other value, negatives included,
                    // goes on to the element loop.
                    uint difOP185b2b = ctx.R0 - 8;
                    ctx.Z = difOP185b2b == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // R4 is the element counter and starts at 0 for each record.
                        ctx.R4 = 0x0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // Element loop for one record, with R4 running upward from 0. Its event
                        // check comes only after the compare, so the pass that ends the loop
                        // charges cycles without handling events.
                        while (true) {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            ctx.R1 = 0x8;
                            // Element count, read from the record's signed halfword at offset 8.
                            // It is reloaded every pass because the call setup overwrites R0.
                            ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 0xDBF1DBF1);
                            uint var357B6D = ctx.R4;
                            uint var49E7D3 = ctx.R0;
                            // The loop ends once R4 >= count as signed values, that is N == V
                            // after R4 - count. A count of 0 or a negative count gives no calls; a
                            // count of 3 gives calls for R4 = 0, 1 and 2.
                            uint var5B991F = var357B6D - var49E7D3;
                            ctx.N = (int)var5B991F < 0;
                            ctx.V = (int)((var357B6D ^ var49E7D3) & (var357B6D ^ var5B991F)) < 0;
                            if (ctx.N == ctx.V) {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                            // Per-element cost and event check, done before the argument registers
                            // are loaded.
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }
                            ctx.R0 = 0xA;
                            // Each element's value is the sign-extended halfword at offset 0xA,
                            // the same for every element of the record. The arguments become R0 =
                            // 0, R1 = record index, R2 = element counter and R3 = this value.
                            ctx.R3 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 0x1C311C31);
                            ctx.R0 = 0x0;
                            ctx.R1 = ctx.R6;
                            // R2 = R4 + 0 with add-style flags. R4 is a zero-extended counter no
                            // larger than 0x7FFF here, so N, C and V end up 0, and Z is set only
                            // for element 0.
                            uint lhsMaskedOP = ctx.R4;
                            uint rhsMaskedOP = 0;
                            uint sumOP = lhsMaskedOP + rhsMaskedOP;
                            ctx.N = (int)sumOP < 0;
                            ctx.Z = sumOP == 0;
                            ctx.C = sumOP < lhsMaskedOP;
                            ctx.V = (int)((lhsMaskedOP ^ sumOP) & (rhsMaskedOP ^ sumOP)) < 0;
                            ctx.R2 = sumOP;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // R14 gets the return address with bit 0 set. After the call,
                            // TryResumeAt is given the same address with bit 0 clear, and this
                            // pattern repeats for every call below.
                            ctx.R14 = 0x80013A7;
                            Funcs.SetScriptVarArrayValue(ctx);
                            // If the callee left the runtime unwinding and resuming at this return
                            // address fails, the method returns at once and skips the epilogue.
                            // The guest stack then still holds the five saved words, and R4–R7 are
                            // not restored.
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80013A6)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // Increments R4, truncated to 16 bits by shifting left then logically
                            // right by 16; for example, 0xFFFF + 1 = 0x10000 becomes 0. The count
                            // is a signed halfword of at most 0x7FFF, so the loop exits before any
                            // wrap.
                            ctx.R0 = ctx.R4 + 0x1;
                            ctx.R0 = ctx.R0 << 0x10;
                            ctx.R4 = (ushort)(ctx.R0 >> 0x10);
                        }
                    }
                }
                // Loop footer, reached both by skipped records and by records whose element loop
                // has finished.
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // R6 = R7 sign-extended from 16 bits through a left shift and an arithmetic right
                // shift; for indices up to 0x51 this is simply the old R6 + 1.
                ctx.R0 = ctx.R7 << 0x10;
                ctx.R6 = (uint)((int)ctx.R0 >> 0x10);
                // Compares the new index with 0x50 and stops when it is signed-greater. Index 0x50
                // gives Z=1 and one more pass, and index 0x51 ends the walk. Records 0 through
                // 0x50 are visited: 81 records, 1296 bytes.
                uint var739437 = ctx.R6;
                uint imm2AC182 = 0x50;
                uint var6F9E12 = var739437 - imm2AC182;
                ctx.N = (int)var6F9E12 < 0;
                ctx.Z = var6F9E12 == 0;
                ctx.C = var739437 >= imm2AC182;
                ctx.V = (int)((var739437 ^ imm2AC182) & (var739437 ^ var6F9E12)) < 0;
                if (!ctx.Z && (ctx.N == ctx.V)) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // The table walk is done. From here on, each block of a fixed sequence loads its
            // arguments, sets R14, makes its call and checks for unwinding.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // ClearScriptVarArray arguments are R0 = 0 and R1 = 1; the flag-setting move into R1
            // updates only N and Z.
            ctx.R0 = 0x0;
            uint movResultOP = 0x1;
            ctx.N = (int)movResultOP < 0;
            ctx.Z = movResultOP == 0;
            ctx.R1 = movResultOP;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80013C5;
            Funcs.ClearScriptVarArray(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80013C4)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // ScenarioCalc is called eleven times in a row, with R0 = 2, 3, … 0xC and R1 = R2 = 0;
            // the blocks differ only in R0 and the return address.
            ctx.R0 = 0x2;
            ctx.R1 = 0x0;
            uint mov2FE9DD = 0x0;
            ctx.N = (int)mov2FE9DD < 0;
            ctx.Z = mov2FE9DD == 0;
            ctx.R2 = mov2FE9DD;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80013CF;
            Funcs.ScenarioCalc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80013CE)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0x3;
            ctx.R1 = 0x0;
            uint mov18CE41 = 0x0;
            ctx.N = (int)mov18CE41 < 0;
            ctx.Z = mov18CE41 == 0;
            ctx.R2 = mov18CE41;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80013D9;
            Funcs.ScenarioCalc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80013D8)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0x4;
            ctx.R1 = 0x0;
            uint mov11EA33 = 0x0;
            ctx.N = (int)mov11EA33 < 0;
            ctx.Z = mov11EA33 == 0;
            ctx.R2 = mov11EA33;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80013E3;
            Funcs.ScenarioCalc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80013E2)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0x5;
            ctx.R1 = 0x0;
            uint mov181DC7 = 0x0;
            ctx.N = (int)mov181DC7 < 0;
            ctx.Z = mov181DC7 == 0;
            ctx.R2 = mov181DC7;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80013ED;
            Funcs.ScenarioCalc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80013EC)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0x6;
            ctx.R1 = 0x0;
            uint mov1221D8 = 0x0;
            ctx.N = (int)mov1221D8 < 0;
            ctx.Z = mov1221D8 == 0;
            ctx.R2 = mov1221D8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80013F7;
            Funcs.ScenarioCalc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80013F6)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0x7;
            ctx.R1 = 0x0;
            uint mov1EF598 = 0x0;
            ctx.N = (int)mov1EF598 < 0;
            ctx.Z = mov1EF598 == 0;
            ctx.R2 = mov1EF598;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8001401;
            Funcs.ScenarioCalc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8001400)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0x8;
            ctx.R1 = 0x0;
            uint mov20F24E = 0x0;
            ctx.N = (int)mov20F24E < 0;
            ctx.Z = mov20F24E == 0;
            ctx.R2 = mov20F24E;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800140B;
            Funcs.ScenarioCalc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800140A)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0x9;
            ctx.R1 = 0x0;
            uint mov91E3A = 0x0;
            ctx.N = (int)mov91E3A < 0;
            ctx.Z = mov91E3A == 0;
            ctx.R2 = mov91E3A;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8001415;
            Funcs.ScenarioCalc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8001414)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0xA;
            ctx.R1 = 0x0;
            uint mov11D5D9 = 0x0;
            ctx.N = (int)mov11D5D9 < 0;
            ctx.Z = mov11D5D9 == 0;
            ctx.R2 = mov11D5D9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800141F;
            Funcs.ScenarioCalc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800141E)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0xB;
            ctx.R1 = 0x0;
            uint mov579E3 = 0x0;
            ctx.N = (int)mov579E3 < 0;
            ctx.Z = mov579E3 == 0;
            ctx.R2 = mov579E3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8001429;
            Funcs.ScenarioCalc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8001428)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0xC;
            ctx.R1 = 0x0;
            uint mov109F1A = 0x0;
            ctx.N = (int)mov109F1A < 0;
            ctx.Z = mov109F1A == 0;
            ctx.R2 = mov109F1A;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8001433;
            Funcs.ScenarioCalc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8001432)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // SetScriptVarValue calls follow, with R0 = 0, R1 the variable number and R2 the
            // value; here variable 0xD is set to 0xA2, 0xE to 0 and 0xF to 0xA2.
            ctx.R0 = 0x0;
            ctx.R1 = 0xD;
            uint mov35E67 = 0xA2;
            ctx.N = (int)mov35E67 < 0;
            ctx.Z = mov35E67 == 0;
            ctx.R2 = mov35E67;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800143D;
            Funcs.SetScriptVarValue(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800143C)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0x0;
            ctx.R1 = 0xE;
            uint mov5DFF8 = 0x0;
            ctx.N = (int)mov5DFF8 < 0;
            ctx.Z = mov5DFF8 == 0;
            ctx.R2 = mov5DFF8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8001447;
            Funcs.SetScriptVarValue(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8001446)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0x0;
            ctx.R1 = 0xF;
            uint mov2A9443 = 0xA2;
            ctx.N = (int)mov2A9443 < 0;
            ctx.Z = mov2A9443 == 0;
            ctx.R2 = mov2A9443;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8001451;
            Funcs.SetScriptVarValue(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8001450)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
            // R4 = 0 - 1 = 0xFFFFFFFF, which is -1 as a signed value. R4 is callee-saved under the
            // ARM procedure call standard. The blocks for variables 0x12, 0x14 and 0x1B read it
            // again as their value after intervening calls.
            ctx.R4 = 0x1;
            ctx.R4 = 0x0 - ctx.R4;
            ctx.R0 = 0x0;
            ctx.R1 = 0x10;
            // R2 = R4 + 0 with add flags; for 0xFFFFFFFF this gives N=1, Z=0, C=0 and V=0.
            // Variable 0x10 is set to -1.
            uint var21C867 = ctx.R4;
            uint mov13E4CB = 0x0;
            uint var2E439F = var21C867 + mov13E4CB;
            ctx.N = (int)var2E439F < 0;
            ctx.Z = var2E439F == 0;
            ctx.C = var2E439F < var21C867;
            ctx.V = (int)((var21C867 ^ var2E439F) & (mov13E4CB ^ var2E439F)) < 0;
            ctx.R2 = var2E439F;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800145F;
            Funcs.SetScriptVarValue(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800145E)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // Variable 0x11 gets 0x24. Below, variables 0x13, 0x16, 0x18, 0x19 and 0x1C through
            // 0x1F get 0, while 0x12, 0x14 and 0x1B get R4, that is -1.
            ctx.R0 = 0x0;
            ctx.R1 = 0x11;
            uint mov13200 = 0x24;
            ctx.N = (int)mov13200 < 0;
            ctx.Z = mov13200 == 0;
            ctx.R2 = mov13200;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8001469;
            Funcs.SetScriptVarValue(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8001468)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0x0;
            ctx.R1 = 0x12;
            uint var1AA3A7 = ctx.R4;
            uint mov838B6 = 0x0;
            uint var3D83A9 = var1AA3A7 + mov838B6;
            ctx.N = (int)var3D83A9 < 0;
            ctx.Z = var3D83A9 == 0;
            ctx.C = var3D83A9 < var1AA3A7;
            ctx.V = (int)((var1AA3A7 ^ var3D83A9) & (mov838B6 ^ var3D83A9)) < 0;
            ctx.R2 = var3D83A9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8001473;
            Funcs.SetScriptVarValue(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8001472)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0x0;
            ctx.R1 = 0x13;
            uint mov8573C = 0x0;
            ctx.N = (int)mov8573C < 0;
            ctx.Z = mov8573C == 0;
            ctx.R2 = mov8573C;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800147D;
            Funcs.SetScriptVarValue(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800147C)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0x0;
            ctx.R1 = 0x14;
            uint var1A62D7 = ctx.R4;
            uint mov11DE17 = 0x0;
            uint var1BF0EE = var1A62D7 + mov11DE17;
            ctx.N = (int)var1BF0EE < 0;
            ctx.Z = var1BF0EE == 0;
            ctx.C = var1BF0EE < var1A62D7;
            ctx.V = (int)((var1A62D7 ^ var1BF0EE) & (mov11DE17 ^ var1BF0EE)) < 0;
            ctx.R2 = var1BF0EE;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8001487;
            Funcs.SetScriptVarValue(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8001486)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0x0;
            ctx.R1 = 0x16;
            uint mov177C2 = 0x0;
            ctx.N = (int)mov177C2 < 0;
            ctx.Z = mov177C2 == 0;
            ctx.R2 = mov177C2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8001491;
            Funcs.SetScriptVarValue(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8001490)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0x0;
            ctx.R1 = 0x18;
            uint movE4B60 = 0x0;
            ctx.N = (int)movE4B60 < 0;
            ctx.Z = movE4B60 == 0;
            ctx.R2 = movE4B60;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800149B;
            Funcs.SetScriptVarValue(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800149A)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0x0;
            ctx.R1 = 0x19;
            uint mov4B9C3 = 0x0;
            ctx.N = (int)mov4B9C3 < 0;
            ctx.Z = mov4B9C3 == 0;
            ctx.R2 = mov4B9C3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80014A5;
            Funcs.SetScriptVarValue(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80014A4)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0x0;
            ctx.R1 = 0x1B;
            uint var356E9B = ctx.R4;
            uint mov3AE2DE = 0x0;
            uint var6FA19C = var356E9B + mov3AE2DE;
            ctx.N = (int)var6FA19C < 0;
            ctx.Z = var6FA19C == 0;
            ctx.C = var6FA19C < var356E9B;
            ctx.V = (int)((var356E9B ^ var6FA19C) & (mov3AE2DE ^ var6FA19C)) < 0;
            ctx.R2 = var6FA19C;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80014AF;
            Funcs.SetScriptVarValue(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80014AE)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0x0;
            ctx.R1 = 0x1C;
            uint mov9A8B = 0x0;
            ctx.N = (int)mov9A8B < 0;
            ctx.Z = mov9A8B == 0;
            ctx.R2 = mov9A8B;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80014B9;
            Funcs.SetScriptVarValue(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80014B8)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0x0;
            ctx.R1 = 0x1D;
            uint mov128738 = 0x0;
            ctx.N = (int)mov128738 < 0;
            ctx.Z = mov128738 == 0;
            ctx.R2 = mov128738;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80014C3;
            Funcs.SetScriptVarValue(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80014C2)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0x0;
            ctx.R1 = 0x1E;
            uint mov17DEB7 = 0x0;
            ctx.N = (int)mov17DEB7 < 0;
            ctx.Z = mov17DEB7 == 0;
            ctx.R2 = mov17DEB7;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80014CD;
            Funcs.SetScriptVarValue(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80014CC)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0x0;
            ctx.R1 = 0x1F;
            uint mov11DAAF = 0x0;
            ctx.N = (int)mov11DAAF < 0;
            ctx.Z = mov11DAAF == 0;
            ctx.R2 = mov11DAAF;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80014D7;
            Funcs.SetScriptVarValue(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80014D6)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // ClearScriptVarArray is called with R0 = 0 and R1 = 0x24; only R1 is set by a
            // flag-setting move.
            ctx.R0 = 0x0;
            uint mov17AAE7 = 0x24;
            ctx.N = (int)mov17AAE7 < 0;
            ctx.Z = mov17AAE7 == 0;
            ctx.R1 = mov17AAE7;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80014DF;
            Funcs.ClearScriptVarArray(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80014DE)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // Variables 0x25 through 0x2A are each set to 0 in turn.
            ctx.R0 = 0x0;
            ctx.R1 = 0x25;
            uint mov27B88 = 0x0;
            ctx.N = (int)mov27B88 < 0;
            ctx.Z = mov27B88 == 0;
            ctx.R2 = mov27B88;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80014E9;
            Funcs.SetScriptVarValue(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80014E8)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0x0;
            ctx.R1 = 0x26;
            uint mov29CEC = 0x0;
            ctx.N = (int)mov29CEC < 0;
            ctx.Z = mov29CEC == 0;
            ctx.R2 = mov29CEC;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80014F3;
            Funcs.SetScriptVarValue(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80014F2)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0x0;
            ctx.R1 = 0x27;
            uint mov8F6D2 = 0x0;
            ctx.N = (int)mov8F6D2 < 0;
            ctx.Z = mov8F6D2 == 0;
            ctx.R2 = mov8F6D2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80014FD;
            Funcs.SetScriptVarValue(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80014FC)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0x0;
            ctx.R1 = 0x28;
            uint movVar28 = 0x0;
            ctx.N = (int)movVar28 < 0;
            ctx.Z = movVar28 == 0;
            ctx.R2 = movVar28;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8001507;
            Funcs.SetScriptVarValue(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8001506)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0x0;
            ctx.R1 = 0x29;
            uint movVar29 = 0x0;
            ctx.N = (int)movVar29 < 0;
            ctx.Z = movVar29 == 0;
            ctx.R2 = movVar29;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8001511;
            Funcs.SetScriptVarValue(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8001510)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0x0;
            ctx.R1 = 0x2A;
            uint movVar2A = 0x0;
            ctx.N = (int)movVar2A < 0;
            ctx.Z = movVar2A == 0;
            ctx.R2 = movVar2A;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800151B;
            Funcs.SetScriptVarValue(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800151A)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // ClearScriptVarArray is then called eight times with R0 = 0, in this order: R1 =
            // 0x2B, 0x2C, 0x2D, 0x2E, 0x2F, 0x30, 0x31 and finally 0x41.
            ctx.R0 = 0x0;
            uint mov317A8 = 0x2B;
            ctx.N = (int)mov317A8 < 0;
            ctx.Z = mov317A8 == 0;
            ctx.R1 = mov317A8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8001523;
            Funcs.ClearScriptVarArray(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8001522)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0x0;
            uint mov1714F = 0x2C;
            ctx.N = (int)mov1714F < 0;
            ctx.Z = mov1714F == 0;
            ctx.R1 = mov1714F;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800152B;
            Funcs.ClearScriptVarArray(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800152A)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0x0;
            uint mov26EBE = 0x2D;
            ctx.N = (int)mov26EBE < 0;
            ctx.Z = mov26EBE == 0;
            ctx.R1 = mov26EBE;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8001533;
            Funcs.ClearScriptVarArray(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8001532)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0x0;
            uint mov16D8E = 0x2E;
            ctx.N = (int)mov16D8E < 0;
            ctx.Z = mov16D8E == 0;
            ctx.R1 = mov16D8E;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800153B;
            Funcs.ClearScriptVarArray(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800153A)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0x0;
            uint mov43598 = 0x2F;
            ctx.N = (int)mov43598 < 0;
            ctx.Z = mov43598 == 0;
            ctx.R1 = mov43598;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8001543;
            Funcs.ClearScriptVarArray(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8001542)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0x0;
            uint mov39356 = 0x30;
            ctx.N = (int)mov39356 < 0;
            ctx.Z = mov39356 == 0;
            ctx.R1 = mov39356;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800154B;
            Funcs.ClearScriptVarArray(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800154A)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0x0;
            uint mov505F0 = 0x31;
            ctx.N = (int)mov505F0 < 0;
            ctx.Z = mov505F0 == 0;
            ctx.R1 = mov505F0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8001553;
            Funcs.ClearScriptVarArray(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8001552)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0x0;
            uint mov5A367 = 0x41;
            ctx.N = (int)mov5A367 < 0;
            ctx.Z = mov5A367 == 0;
            ctx.R1 = mov5A367;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800155B;
            Funcs.ClearScriptVarArray(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800155A)) {
                return;
            }
            // sub_80972F4 is called with no new argument setup, so R0–R3 hold whatever the last
            // ClearScriptVarArray call left in them.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800155F;
            Funcs.sub_80972F4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800155E)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Epilogue pop: R4–R7 are read from SP upward in the order they were pushed, restoring
            // the caller's values.
            uint bx_pop_to = ctx.R13;
            uint _temp_r13 = bx_pop_to;
            ctx.R4 = Memory.Read32(_temp_r13, 0x47004700);
            ctx.R5 = Memory.Read32(_temp_r13 + 4, 0x47004700);
            ctx.R6 = Memory.Read32(_temp_r13 + 8, 0x47004700);
            ctx.R7 = Memory.Read32(_temp_r13 + 12, 0x47004700);
            // The cycle saving for the four consecutive reads is subtracted, matching the
            // prologue's treatment of the stores.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_temp_r13, 4);
            // SP moves past the four restored words. The fifth word, the saved R14, is then popped
            // into R0, and SP ends 0x14 higher, back at its value on entry.
            ctx.R13 = bx_pop_to + 0x10;
            uint temp_r13_2 = ctx.R13;
            uint _temp_r13_2 = temp_r13_2;
            ctx.R0 = Memory.Read32(_temp_r13_2, 0xB500B500);
            ctx.R13 = temp_r13_2 + 0x4;
            // The popped return address is the branch target. Its bit 0 is passed to JumpCycles as
            // the state flag for the jump cost.
            uint bx_reg = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(bx_reg, (bx_reg & 0b1) != 0);
            // When the target with bit 0 cleared equals the entry R14, the method simply ends and
            // the caller continues. Otherwise, a target inside 0x800135E–0x8001563, the range
            // holding every resume address used above, throws JumpError naming this method and
            // 0x8001562. Any other target goes to IndirectJump, and the method returns.
            if ((bx_reg & ~1u) != old_dest) {
                if ((bx_reg & ~1u) >= 0x800135E && (bx_reg & ~1u) <= 0x8001563) {
                    throw JumpError("ThoroughlyResetScriptVars", 0x8001562, bx_reg);
                }
                IndirectJump(ctx, bx_reg);
                return;
            }
        }
    }
}
