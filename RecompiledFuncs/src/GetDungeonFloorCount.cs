/*
 * Emulated Thumb routines run against a RecompContext: arguments come in R0 and R1, results go
 * back in R0, and R13 is an emulated stack in Memory. Two routines map a byte id to a value using
 * a range test plus a byte table. Two pass their R0 argument and a byte address to WriteBits or
 * ReadBits twice, with 7 in R2. One reads a byte from a table with a 16-byte stride. Each routine
 * adds its instruction cost to Scheduler.Cycles, runs pending events at entry, and ends by
 * comparing its return target with the entry R14, sending any other target to Recomp.IndirectJump.
 */
using System;
using System.Numerics;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using System.Runtime;
using LibRecomp;
using AGBModern;

#pragma warning disable CS8602, CS8604, 1616

namespace RecompiledFuncs {
    public static partial class Funcs {
        // Define original methods for hooks
        public static partial class Original {
            /// <summary>
            /// Returns 4 when the low byte of R0 is in 75..97. Otherwise it returns the table byte
            /// at 135296936 plus that value when the value is at most 62, and 1 for anything else.
            /// For example, R0 = 80 gives 4, R0 = 10 reads the byte at 135296946, and R0 = 70 gives
            /// 1.
            /// </summary>
            public static void GetDungeonFloorCount(RecompContext ctx) {
                // Captured before anything overwrites R14, with bit 0 cleared so it can be
                // compared with the popped target at the end.
                uint returnAddress = ctx.R14 & ~1U;  // return from our function
                Scheduler.Cycles += CPUTiming.ROMFetch(7, 1, 1, 0, 0);
                // Pending scheduler events are serviced only here at entry; the rest of the
                // routine runs without another check.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes the link register: the stack grows down by 4, and the saved value is
                // popped at the end to decide where execution continues.
                uint v13 = ctx.R13;
                Memory.Write32(v13 - 4, ctx.R14);
                ctx.R13 = v13 - 4;
                // Shifting the unsigned value left and then right by 24 keeps only bits 0-7, so R0
                // and its copy in R1 hold a byte 0..255.
                ctx.R0 = (ctx.R0 << 24) >> 24;
                ctx.R1 = ctx.R0;
                // Subtracting and then masking turns the test 75 <= id <= 97 into one unsigned
                // compare. Ids below 75 wrap: for example, 10 - 75 masked gives 191, which fails
                // the next test.
                ctx.R0 = ctx.R0 - 75;
                ctx.R0 = (ctx.R0 << 24) >> 24;
                {
                    // Emulates CMP with 22. Z means equal, C is set when no borrow occurs, and V
                    // uses the signed-overflow rule: the operands differ in sign and the result's
                    // sign differs from the first operand.
                    uint v24 = ctx.R0;
                    uint v25 = 22; // 0x16
                    uint v26 = v24 - v25;
                    ctx.Z = v26 == 0;
                    ctx.C = v24 >= v25;
                    ctx.V = (((int)((v24 ^ v25) & (v24 ^ v26))) < 0);
                }
                // Not C, or Z, means R0 <= 22 unsigned, which is the in-range case that returns 4.
                if (!ctx.C || ctx.Z) { goto L_80635CC; }

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80635D0;

                L_80635CC:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint v22 = 4;
                    ctx.N = (int)v22 < 0;
                    ctx.Z = v22 == 0;
                    ctx.R0 = v22;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80635DC;

                L_80635D0:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // This second test uses the original byte: ids up to 62 index the table, and
                    // larger ones fall through to the default result.
                    uint v27 = ctx.R1;
                    uint v28 = 62; // 0x3e
                    uint v29 = v27 - v28;
                    ctx.Z = v29 == 0;
                    ctx.C = v27 >= v28;
                    ctx.V = (((int)((v27 ^ v28) & (v27 ^ v29))) < 0);
                }
                if (!ctx.C || ctx.Z) { goto L_80635D4; }

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80635DA;

                L_80635D4:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 0, 2);
                // Base of a byte table indexed directly by the id, so id 10 reads address
                // 135296946.
                ctx.R0 = 135296936;
                {
                    // Flags are computed as for ADDS, although only the sum placed in R0 is used
                    // afterward.
                    uint v32 = ctx.R1;
                    uint v33 = ctx.R0;
                    uint v34 = v32 + v33;
                    ctx.N = ((int)v34 < 0);
                    ctx.Z = v34 == 0;
                    ctx.C = v34 < v32;
                    ctx.V = (((int)((v32 ^ v34) & (v33 ^ v34))) < 0);
                    ctx.R0 = v34;
                }
                ctx.R0 = Memory.Read8(ctx.R0, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80635DC;

                L_80635DA:
                Scheduler.Cycles += CPUTiming.ROMFetch(1 , 0, 0, 0, 0);
                // Default result 1, used for ids above 62 that are not in 75..97.
                uint v23 = 1;
                ctx.N = (int)(uint)v23 < 0;
                ctx.Z = (uint)v23 == 0;
                ctx.R0 = v23;

                L_80635DC:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0 , 0, 1, 0, 1);
                // Pops the saved link value into R1 rather than R0, so the result in R0 stays
                // intact while it returns through R1.
                uint v17 = ctx.R13;
                uint v18 = v17;
                ctx.R1 = Memory.Read32(v18, 0u);
                ctx.R13 = v17 + 4;
                uint r = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(r, (r & 1) != 0);
                // When the popped target matches the entry return address, the C# method simply
                // returns to its caller.
                if ((r & ~1U) != returnAddress) {
                    // Unsigned subtraction makes any target below 134808218 wrap to a huge value,
                    // so this single compare catches only 134808218..134808261. Such targets raise
                    // a jump error instead of being dispatched.
                    if (((r & ~1U) - 134808218) < 44) {
                        throw Recomp.JumpError("GetDungeonFloorCount", 134808260U, r);
                    }

                    // Any other target continues through the generic dispatcher.
                    Recomp.IndirectJump(ctx, r);
                }
            }

            /// <summary>
            /// Same shape as GetDungeonFloorCount, but it uses a table at 135297000 and returns 0
            /// both for ids 75..97 and for ids above 62. For example, id 80 gives 0 and id 5 reads
            /// the byte at 135297005.
            /// </summary>
            public static void GetDungeonStartingFloor(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1U;  // return from our function
                Scheduler.Cycles += CPUTiming.ROMFetch(7, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint v13 = ctx.R13;
                Memory.Write32(v13 - 4, ctx.R14);
                ctx.R13 = v13 - 4;
                ctx.R0 = (ctx.R0 << 24) >> 24;
                ctx.R1 = ctx.R0;
                ctx.R0 = ctx.R0 - 75;
                ctx.R0 = (ctx.R0 << 24) >> 24;
                {
                    uint v24 = ctx.R0;
                    uint v25 = 22; // 0x16
                    uint v26 = v24 - v25;
                    ctx.Z = v26 == 0;
                    ctx.C = v24 >= v25;
                    ctx.V = (((int)((v24 ^ v25) & (v24 ^ v26))) < 0);
                }
                // The branch sense is inverted compared with GetDungeonFloorCount: values with R0
                // > 22 go on to the next test, and in-range ones fall through to the 0 result.
                if (ctx.C && !ctx.Z) { goto L_80635AC; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80635BA;
                L_80635AC:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint v27 = ctx.R1;
                    uint v28 = 62; // 0x3e
                    uint v29 = v27 - v28;
                    ctx.Z = v29 == 0;
                    ctx.C = v27 >= v28;
                    ctx.V = (((int)((v27 ^ v28) & (v27 ^ v29))) < 0);
                }
                // Ids 63..255 outside 75..97 also end at the shared zero result.
                if (!ctx.C || ctx.Z) { goto L_80635B0; }

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80635BA;

                L_80635B0:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 0, 2);
                ctx.R0 = 135297000;
                {
                    uint v32 = ctx.R1;
                    uint v33 = ctx.R0;
                    uint v34 = v32 + v33;
                    ctx.N = ((int)v34 < 0);
                    ctx.Z = v34 == 0;
                    ctx.C = v34 < v32;
                    ctx.V = (((int)((v32 ^ v34) & (v33 ^ v34))) < 0);
                    ctx.R0 = v34;
                }
                ctx.R0 = Memory.Read8(ctx.R0, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80635BC;
                L_80635BA:
                Scheduler.Cycles += CPUTiming.ROMFetch(1 , 0, 0, 0, 0);
                uint v23 = 0;
                ctx.N = (int)(uint)v23 < 0;
                ctx.Z = (uint)v23 == 0;
                ctx.R0 = v23;
                L_80635BC:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0 , 0, 1, 0, 1);
                uint v17 = ctx.R13;
                uint v18 = v17;
                ctx.R1 = Memory.Read32(v18, 0u);
                ctx.R13 = v17 + 4;
                uint r = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(r, (r & 1) != 0);
                if ((r & ~1U) != returnAddress) {
                    // The rejected window here is 134808266..134808305.
                    if (((r & ~1U) - 134808266) < 40) {
                        throw Recomp.JumpError("GetDungeonStartingFloor", 134808304U, r);
                    }

                    Recomp.IndirectJump(ctx, r);
                }
            }

            /// <summary>
            /// Calls WriteBits twice with R0 unchanged and 7 in R2, first with R1 and then with R1
            /// + 1. It returns with R4 and R5 restored to their entry values.
            /// </summary>
            public static void WriteDungeonLocationBits(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1U;  // return from our function
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Stores R4, R5 and R14 as three ascending words below the old stack pointer.
                // SequentialSaving then lowers the charged cycles for these back-to-back stores.
                uint v13 = ctx.R13;
                uint v14 = v13 - 12;
                Memory.Write32(v14, ctx.R4);
                Memory.Write32((uint)((int)v14 + 4), ctx.R5);
                Memory.Write32((uint)((int)v14 + 8), ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(v14, 3);
                ctx.R13 = v13 - 12;
                // The arguments are parked in R5 and R4, which are pushed above and restored at
                // the end. R0 is reloaded from R5 after the first call, so the argument survives
                // whatever WriteBits leaves in R0.
                ctx.R5 = ctx.R0;
                {
                    uint v18 = ctx.R1;
                    uint v19 = 0;
                    uint v20 = v18 + v19;
                    ctx.C = v20 < v18;
                    ctx.V = (((int)((v18 ^ v20) & (v19 ^ v20))) < 0);
                    ctx.R4 = v20;
                }
                {
                    uint v22 = 7;
                    ctx.N = (int)(uint)v22 < 0;
                    ctx.Z = (uint)v22 == 0;
                    ctx.R2 = v22;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The return address has bit 0 set; TryResumeAt below is given the same address
                // with bit 0 cleared.
                ctx.R14 = (uint)134808321;  // returnAddress
                Funcs.WriteBits(ctx);
                // If an unwind is in progress and cannot resume at this call's return point, the
                // method exits at once so the unwind continues outward.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134808320U)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // The second call gets the next byte address in R1, with the same R0 argument.
                ctx.R4 = ctx.R4 + 1;
                ctx.R0 = ctx.R5;
                {
                    uint v25 = ctx.R4;
                    uint v26 = 0;
                    uint v27 = v25 + v26;
                    ctx.C = v27 < v25;
                    ctx.V = (((int)((v25 ^ v27) & (v26 ^ v27))) < 0);
                    ctx.R1 = v27;
                }
                {
                    uint v29 = 7;
                    ctx.N = (int)(uint)v29 < 0;
                    ctx.Z = (uint)v29 == 0;
                    ctx.R2 = v29;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)134808333;  // returnAddress
                Funcs.WriteBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134808332U)) return;
                // Restores R4 and R5 from the two lowest stack words, then pops the saved R14 into
                // R0 to use as the return target.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0 , 0, 1, 1, 1);
                uint v32 = ctx.R13;
                uint v33 = v32;
                ctx.R4 = Memory.Read32(v33, 1191200512u);
                ctx.R5 = Memory.Read32((uint)((int)v33 + 4), 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(v33, 2);
                ctx.R13 = v32 + 8;
                uint v34 = ctx.R13;
                uint v35 = v34;
                ctx.R0 = Memory.Read32(v35, 0u);
                ctx.R13 = v34 + 4;
                uint r = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(r, (r & 1) != 0);
                if ((r & ~1U) != returnAddress) {
                    // The rejected window here is 134808310..134808337.
                    if (((r & ~1U) - 134808310) < 28) {
                        throw Recomp.JumpError("WriteDungeonLocationBits", 134808336U, r);
                    }

                    Recomp.IndirectJump(ctx, r);
                }
            }

            /// <summary>
            /// Zeroes the two bytes at R1 and R1 + 1, then calls ReadBits once for each address,
            /// with R0 unchanged and 7 in R2.
            /// </summary>
            public static void ReadDungeonLocationBits(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1U;  // return from our function
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 2, 2, 1, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint v14 = ctx.R13;
                uint v15 = v14 - 12;
                Memory.Write32(v15, ctx.R4);
                Memory.Write32((uint)((int)v15 + 4), ctx.R5);
                Memory.Write32((uint)((int)v15 + 8), ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(v15, 3);
                ctx.R13 = v14 - 12;
                ctx.R5 = ctx.R0;
                ctx.R4 = ctx.R1;
                ctx.R0 = 0;
                // Both destination bytes are cleared before ReadBits runs, using the zero just
                // placed in R0.
                Memory.Write8(ctx.R4, (byte)ctx.R0);
                Memory.Write8((uint)((int)ctx.R4 + 1), (byte)ctx.R0);
                {
                    uint v22 = ctx.R5;
                    uint v23 = 0;
                    uint v24 = v22 + v23;
                    ctx.C = v24 < v22;
                    ctx.V = (((int)((v22 ^ v24) & (v23 ^ v24))) < 0);
                    ctx.R0 = v24;
                }
                {
                    uint v26 = 7;
                    ctx.N = (int)(uint)v26 < 0;
                    ctx.Z = (uint)v26 == 0;
                    ctx.R2 = v26;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Follows the same call pattern as WriteDungeonLocationBits: a return address with
                // bit 0 set goes in R14, then the unwind check runs after the call.
                ctx.R14 = (uint)134808361;  // returnAddress
                Funcs.ReadBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134808360U)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // The second ReadBits call receives R1 + 1, with the same R0 argument.
                ctx.R4 = ctx.R4 + 1;
                ctx.R0 = ctx.R5;
                {
                    uint v34 = ctx.R4;
                    uint v35 = 0;
                    uint v36 = v34 + v35;
                    ctx.C = v36 < v34;
                    ctx.V = (((int)((v34 ^ v36) & (v35 ^ v36))) < 0);
                    ctx.R1 = v36;
                }
                {
                    uint v38 = 7;
                    ctx.N = (int)(uint)v38 < 0;
                    ctx.Z = (uint)v38 == 0;
                    ctx.R2 = v38;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)134808373;  // returnAddress
                Funcs.ReadBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134808372U)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0 , 0, 1, 1, 1);
                uint v41 = ctx.R13;
                uint v42 = v41;
                ctx.R4 = Memory.Read32(v42, 1191200512u);
                ctx.R5 = Memory.Read32((uint)((int)v42 + 4), 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(v42, 2);
                ctx.R13 = v41 + 8;
                uint v43 = ctx.R13;
                uint v44 = v43;
                ctx.R0 = Memory.Read32(v44, 0u);
                ctx.R13 = v43 + 4;
                uint r = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(r, (r & 1) != 0);
                if ((r & ~1U) != returnAddress) {
                    // The rejected window here is 134808342..134808377.
                    if (((r & ~1U) - 134808342) < 36) {
                        throw Recomp.JumpError("ReadDungeonLocationBits", 134808376U, r);
                    }

                    Recomp.IndirectJump(ctx, r);
                }
            }

            /// <summary>
            /// A routine with no stack frame: it returns the byte at offset 1 of a 16-byte record,
            /// chosen by the low byte of R0, from a table at 135306544.
            /// </summary>
            public static void DoEnemiesEvolveWhenKOed(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1U;  // return from our function
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Shifting left by 24 and then unsigned right by 20 keeps the low byte and
                // multiplies it by 16. For example, R0 = 3 becomes 0x03000000 and then 48, so the
                // byte is read from 135306593.
                ctx.R0 = ctx.R0 << 24;
                ctx.R1 = 135306544;
                ctx.R0 = ctx.R0 >> 20;
                {
                    uint v18 = ctx.R0;
                    uint v19 = ctx.R1;
                    uint v20 = v18 + v19;
                    ctx.N = ((int)v20 < 0);
                    ctx.Z = v20 == 0;
                    ctx.C = v20 < v18;
                    ctx.V = (((int)((v18 ^ v20) & (v19 ^ v20))) < 0);
                    ctx.R0 = v20;
                }
                ctx.R0 = Memory.Read8(ctx.R0 + 1, 2637208880u);
                // No frame was pushed, so the return target comes straight from R14 and normally
                // equals returnAddress.
                uint r = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(r, (r & 1) != 0);
                if ((r & ~1U) != returnAddress) {
                    // The rejected window here is 134808382..134808395.
                    if (((r & ~1U) - 134808382) < 14) {
                        throw Recomp.JumpError("DoEnemiesEvolveWhenKOed", 134808390U, r);
                    }

                    Recomp.IndirectJump(ctx, r);
                }
            }
        }
    }
}

#pragma warning restore CS8602, CS8604, 1616
