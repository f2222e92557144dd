/*
 * Reads and writes small records through an emulated ARM register context. Arguments arrive in
 * R0–R2, R13 is the stack pointer into emulated memory and R14 is the return link. The reading
 * methods keep a source in R4 and a destination in R5, call reader routines in Funcs with that
 * source in R0, and store each result at fixed offsets from the destination. InitWriter and
 * InitReader fill a three-word cursor that WriteBytes advances. Every method adds to
 * Scheduler.Cycles as it runs, and returns by comparing its final jump target with the R14 it
 * entered with.
 */
using System;
using LibRecomp;
using AGBModern;

using WU = System.UInt32;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Fills a record at R1 from the source in R0: a byte at +0, a byte at +1, a ReadBytes
            /// call aimed at +2 with count 2, a byte at +4 and a byte at +5. R4 and R5 are pushed
            /// with R14 because they hold the source and destination across the nested calls.
            /// </summary>
            public static void ReadMove(RecompContext ctx) {
                // Entry link with bit 0 cleared. Bit 0 only marks the Thumb instruction set, so
                // the final comparison against this value decides whether the method simply
                // returns to its C# caller.
                WU ret = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                // Pending scheduler events are serviced once the entry fetch cost has been charged
                // and before any state is touched.
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                WU sp = ctx.R13;
                WU frame = sp - 0xc;
                // Pushes R4, R5 and R14 in ascending order, so the pops find R4 at sp, R5 at sp+4
                // and the link at sp+8. The subtraction takes back a saving computed from the
                // frame address and the word count.
                Memory.Write32(frame, ctx.R4); Memory.Write32(frame + 4, ctx.R5); Memory.Write32(frame + 8, ctx.R14); Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
                ctx.R13 = (WU)(sp - 0xc);
                ctx.R4 = ctx.R0;
                WU temp28 = ctx.R1;
                uint temp22 = 0;
                var cy12 = temp28;
                // Adding zero acts as a flag-setting move. N and Z follow the value, C is never
                // set because the sum cannot be below the operand, and V is always clear because
                // (0 ^ t) & (t ^ t) is 0. Example: R1 = 0x80000000 gives N true, Z false, and C
                // and V false.
                ctx.N = (int)(temp28 += temp22) < 0; ctx.Z = temp28 == 0; ctx.C = temp28 < cy12;
                ctx.V = (int)((temp22 ^ temp28) & (cy12 ^ temp28)) < 0; ctx.R5 = temp28;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The link is the resume address plus one. The odd value marks a Thumb return, and
                // TryResumeAt below receives the same address without that bit (134754035 versus
                // 134754034).
                ctx.R14 = 134754035u;
                Funcs.ReadU8(ctx);
                // If the callee started unwinding and this frame is not the place to resume,
                // return at once so the unwinding keeps moving up the C# stack. Otherwise continue
                // as after a normal return.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134754034u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                Memory.Write8(ctx.R5, (byte)ctx.R0);
                // R0 now holds the previous result, so the source is copied back from R4 before
                // the next reader call.
                WU temp36 = ctx.R4;
                uint temp34 = 0;
                var cy18 = temp36;
                ctx.N = (int)(temp36 += temp34) < 0; ctx.Z = temp36 == 0; ctx.C = temp36 < cy18;
                ctx.V = (int)((temp34 ^ temp36) & (cy18 ^ temp36)) < 0; ctx.R0 = temp36;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134754043u;
                Funcs.ReadU8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134754042u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                Memory.Write8(ctx.R5 + 0x1, (byte)ctx.R0);
                // ReadBytes receives the source in R0, the destination R5+2 in R1 and the count 2
                // in R2.
                ctx.R1 = ctx.R5 + 2; WU temp48 = ctx.R4;
                uint temp46 = 0;
                var cy24 = temp48;
                temp48 += temp46;
                ctx.C = temp48 < cy24;
                ctx.V = (int)((temp46 ^ temp48) & (cy24 ^ temp48)) < 0; ctx.R0 = temp48; uint temp54 = 2;
                // C and V come from the add on the line above, and N and Z come from loading the
                // constant 2. Each flag keeps the value from the last instruction that set it.
                ctx.N = (int)temp54 < 0; ctx.Z = temp54 == 0; ctx.R2 = temp54;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134754055u;
                Funcs.ReadBytes(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134754054u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); WU temp58 = ctx.R4;
                uint temp56 = 0;
                var cy30 = temp58;
                ctx.N = (int)(temp58 += temp56) < 0; ctx.Z = temp58 == 0; ctx.C = temp58 < cy30;
                ctx.V = (int)((temp56 ^ temp58) & (cy30 ^ temp58)) < 0; ctx.R0 = temp58;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134754061u;
                Funcs.ReadU8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134754060u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                Memory.Write8(ctx.R5 + 0x4, (byte)ctx.R0);
                WU temp68 = ctx.R4;
                uint temp66 = 0;
                var cy36 = temp68;
                ctx.N = (int)(temp68 += temp66) < 0; ctx.Z = temp68 == 0; ctx.C = temp68 < cy36;
                ctx.V = (int)((temp66 ^ temp68) & (cy36 ^ temp68)) < 0; ctx.R0 = temp68;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134754069u;
                Funcs.ReadU8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134754068u)) return;
                // The final stores and the pop below are charged as one block before the last byte
                // is written.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 1, 2, 0);
                Memory.Write8(ctx.R5 + 0x5, (byte)ctx.R0);
                WU temp74 = ctx.R13;
                // Restores R4 and R5 from sp and sp+4, then moves sp past them so the saved link
                // is next.
                ctx.R4 = Memory.Read32(temp74, 1191200512u);
                ctx.R5 = Memory.Read32(temp74 + 4, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp74, 2);
                ctx.R13 = (WU)(temp74 + 8);
                WU temp4 = ctx.R13;
                // The saved link is popped into R0, replacing the last ReadU8 result, and becomes
                // the jump target.
                ctx.R0 = Memory.Read32(temp4, 3052451312u);
                ctx.R13 = (WU)(temp4 + 4);
                uint target1 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target1, (target1 & 1) != 0);
                // A target equal to the entry link means a plain return to the C# caller. Any
                // other target is followed as a tail jump.
                if ((target1 & ~1u) != ret) {
                    // Tail call/return
                    if ((target1 & ~1u) - 134754026u < 50u) {
                        // Thrown when the target, with bit 0 cleared, lies within the 50 bytes
                        // starting at 134754026. The subtraction is unsigned, so targets below
                        // that start wrap to a large value and pass. Example: 134754050 gives 24,
                        // which throws.
                        throw Recomp.JumpError("ReadMove", 134754074u, target1);
                    }
                    // Hands control to the other target through the dispatcher instead of
                    // returning.
                    Recomp.IndirectJump(ctx, target1);
                }
            }
            /// <summary>
            /// Reads four records and one trailing byte. ReadMove is called with destinations R1,
            /// R1+8, R1+16 and R1+24, and then a ReadU8 result is stored at R1+32. The source and
            /// base are kept in R6 and R7, and the current slot and counter in R4 and R5, so all
            /// four registers are pushed with the link.
            /// </summary>
            public static void ReadMoves(RecompContext ctx) {
                WU ret = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                WU sp = ctx.R13;
                WU frame = sp - 0x14;
                Memory.Write32(frame, ctx.R4); Memory.Write32(frame + 4, ctx.R5); Memory.Write32(frame + 8, ctx.R6); Memory.Write32(frame + 12, ctx.R7); Memory.Write32(frame + 16, ctx.R14); Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
                ctx.R13 = (WU)(sp - 0x14);
                ctx.R6 = ctx.R0;
                ctx.R7 = ctx.R1;
                ctx.R4 = ctx.R7;
                // R5 is the loop counter. Starting at 3, it runs the body four times and exits
                // when it drops below zero.
                ctx.R5 = 3;
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Events are checked on every pass because each pass makes a nested call that
                    // may run for many cycles.
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    // The source goes to R0 and the current slot R4 goes to R1 as the arguments
                    // for ReadMove.
                    ctx.R0 = ctx.R6; WU temp34 = ctx.R4;
                    uint temp32 = 0;
                    var cy18 = temp34;
                    ctx.N = (int)(temp34 += temp32) < 0; ctx.Z = temp34 == 0; ctx.C = temp34 < cy18;
                    ctx.V = (int)((temp32 ^ temp34) & (cy18 ^ temp34)) < 0; ctx.R1 = temp34;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134754095u;
                    Funcs.ReadMove(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134754094u)) return;
                    // Advances R4 to the next 8-byte slot.
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0); ctx.R4 = (WU)(ctx.R4 + 8);
                    ctx.R5 = (WU)(ctx.R5 - 1); WU temp36 = ctx.R5;
                    uint temp38 = 0;
                    var cy24 = temp36;
                    ctx.N = (int)(temp36 -= temp38) < 0; ctx.V = (int)((cy24 ^ temp38) & (cy24 ^ temp36)) < 0;
                    // Compare with zero: N != V means R5 is negative as a signed value. Trace:
                    // 3→2, 2→1 and 1→0 continue; 0→-1 gives N true and V false, so the loop exits
                    // after the fourth call.
                    if (ctx.N != ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); WU temp54 = ctx.R6;
                uint temp52 = 0;
                var cy30 = temp54;
                ctx.N = (int)(temp54 += temp52) < 0; ctx.Z = temp54 == 0; ctx.C = temp54 < cy30;
                ctx.V = (int)((temp52 ^ temp54) & (cy30 ^ temp54)) < 0; ctx.R0 = temp54;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134754109u;
                Funcs.ReadU8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134754108u)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 2, 0);
                ctx.R1 = ctx.R7; WU temp58 = ctx.R1;
                uint temp56 = 32;
                var cy36 = temp58;
                ctx.N = (int)(temp58 += temp56) < 0; ctx.Z = temp58 == 0; ctx.C = temp58 < cy36;
                // Offset 32 is four slots of 8 bytes, directly after the last slot at R7+24.
                ctx.V = (int)((temp56 ^ temp58) & (cy36 ^ temp58)) < 0; ctx.R1 = temp58;
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                WU temp64 = ctx.R13;
                ctx.R4 = Memory.Read32(temp64, 1191200512u);
                ctx.R5 = Memory.Read32(temp64 + 4, 1191200512u);
                ctx.R6 = Memory.Read32(temp64 + 8, 1191200512u);
                ctx.R7 = Memory.Read32(temp64 + 12, 1191200512u);
                // R4 through R7 are restored from four consecutive words, and sp then skips those
                // 16 bytes to reach the link.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp64, 4);
                ctx.R13 = (WU)(temp64 + 16);
                WU temp8 = ctx.R13;
                // The link is popped into R0 and used as the jump target, as in ReadMove.
                ctx.R0 = Memory.Read32(temp8, 3039868208u);
                ctx.R13 = (WU)(temp8 + 4);
                uint target1 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target1, (target1 & 1) != 0);
                if ((target1 & ~1u) != ret) {
                    // Tail call/return
                    if ((target1 & ~1u) - 134754078u < 42u) {
                        // Thrown for targets within the 42 bytes starting at 134754078; other
                        // targets go to the dispatcher.
                        throw Recomp.JumpError("ReadMoves", 134754118u, target1);
                    }
                    Recomp.IndirectJump(ctx, target1);
                }
            }
            /// <summary>
            /// Stores two ReadS16 results as halfwords at R1 and R1+2, using the same push, call,
            /// store and pop sequence as ReadMove with a three-word frame.
            /// </summary>
            public static void ReadBelly(RecompContext ctx) {
                WU ret = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                WU sp = ctx.R13;
                WU frame = sp - 0xc;
                Memory.Write32(frame, ctx.R4); Memory.Write32(frame + 4, ctx.R5); Memory.Write32(frame + 8, ctx.R14); Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
                ctx.R13 = (WU)(sp - 0xc);
                ctx.R4 = ctx.R0;
                WU temp26 = ctx.R1;
                uint temp20 = 0;
                var cy10 = temp26;
                ctx.N = (int)(temp26 += temp20) < 0; ctx.Z = temp26 == 0; ctx.C = temp26 < cy10;
                ctx.V = (int)((temp20 ^ temp26) & (cy10 ^ temp26)) < 0; ctx.R5 = temp26;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134754131u;
                Funcs.ReadS16(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134754130u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                // The cast keeps only the low 16 bits of R0.
                Memory.Write16(ctx.R5, (ushort)ctx.R0);
                WU temp34 = ctx.R4;
                uint temp32 = 0;
                var cy18 = temp34;
                ctx.N = (int)(temp34 += temp32) < 0; ctx.Z = temp34 == 0; ctx.C = temp34 < cy18;
                ctx.V = (int)((temp32 ^ temp34) & (cy18 ^ temp34)) < 0; ctx.R0 = temp34;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134754139u;
                Funcs.ReadS16(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134754138u)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 1, 2, 0);
                Memory.Write16(ctx.R5 + 0x2, (ushort)ctx.R0);
                WU temp52 = ctx.R13;
                ctx.R4 = Memory.Read32(temp52, 1191200512u);
                ctx.R5 = Memory.Read32(temp52 + 4, 1191200512u);
                // Two words are restored, so the saving covers two sequential reads.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp52, 2);
                ctx.R13 = (WU)(temp52 + 8);
                WU temp0 = ctx.R13;
                // Pops the saved link into R0 as the jump target.
                ctx.R0 = Memory.Read32(temp0, 0u);
                ctx.R13 = (WU)(temp0 + 4);
                uint target1 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target1, (target1 & 1) != 0);
                if ((target1 & ~1u) != ret) {
                    // Tail call/return
                    if ((target1 & ~1u) - 134754122u < 24u) {
                        // Thrown for targets within the 24 bytes starting at 134754122.
                        throw Recomp.JumpError("ReadBelly", 134754144u, target1);
                    }
                    Recomp.IndirectJump(ctx, target1);
                }
            }
            /// <summary>
            /// Stores two ReadU8 results in the destination's bytes 0 and 1, with the same frame
            /// and return handling as ReadBelly.
            /// </summary>
            public static void ReadDungeonLocation(RecompContext ctx) {
                WU ret = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                WU sp = ctx.R13;
                WU frame = sp - 0xc;
                Memory.Write32(frame, ctx.R4); Memory.Write32(frame + 4, ctx.R5); Memory.Write32(frame + 8, ctx.R14); Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
                ctx.R13 = (WU)(sp - 0xc);
                ctx.R4 = ctx.R0;
                WU temp26 = ctx.R1;
                uint temp20 = 0;
                var cy10 = temp26;
                ctx.N = (int)(temp26 += temp20) < 0; ctx.Z = temp26 == 0; ctx.C = temp26 < cy10;
                ctx.V = (int)((temp20 ^ temp26) & (cy10 ^ temp26)) < 0; ctx.R5 = temp26;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134754159u;
                Funcs.ReadU8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134754158u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                // The first ReadU8 result becomes byte 0 of the destination held in R5.
                Memory.Write8(ctx.R5, (byte)ctx.R0);
                WU temp34 = ctx.R4;
                uint temp32 = 0;
                var cy18 = temp34;
                ctx.N = (int)(temp34 += temp32) < 0; ctx.Z = temp34 == 0; ctx.C = temp34 < cy18;
                ctx.V = (int)((temp32 ^ temp34) & (cy18 ^ temp34)) < 0; ctx.R0 = temp34;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134754167u;
                Funcs.ReadU8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134754166u)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 1, 2, 0);
                Memory.Write8(ctx.R5 + 0x1, (byte)ctx.R0);
                WU temp50 = ctx.R13;
                ctx.R4 = Memory.Read32(temp50, 1191200512u);
                ctx.R5 = Memory.Read32(temp50 + 4, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp50, 2);
                ctx.R13 = (WU)(temp50 + 8);
                WU temp0 = ctx.R13;
                ctx.R0 = Memory.Read32(temp0, 0u);
                ctx.R13 = (WU)(temp0 + 4);
                uint target1 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target1, (target1 & 1) != 0);
                if ((target1 & ~1u) != ret) {
                    // Tail call/return
                    if ((target1 & ~1u) - 134754150u < 24u) {
                        // Thrown for targets within the 24 bytes starting at 134754150.
                        throw Recomp.JumpError("ReadDungeonLocation", 134754172u, target1);
                    }
                    Recomp.IndirectJump(ctx, target1);
                }
            }
            /// <summary>
            /// Stores a ReadS16 result as a halfword at R1 and a ReadType result as a byte at R1+2.
            /// </summary>
            public static void ReadHiddenPower(RecompContext ctx) {
                WU ret = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                WU sp = ctx.R13;
                WU frame = sp - 0xc;
                Memory.Write32(frame, ctx.R4); Memory.Write32(frame + 4, ctx.R5); Memory.Write32(frame + 8, ctx.R14); Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
                ctx.R13 = (WU)(sp - 0xc);
                ctx.R4 = ctx.R0;
                WU temp26 = ctx.R1;
                uint temp20 = 0;
                var cy10 = temp26;
                ctx.N = (int)(temp26 += temp20) < 0; ctx.Z = temp26 == 0; ctx.C = temp26 < cy10;
                ctx.V = (int)((temp20 ^ temp26) & (cy10 ^ temp26)) < 0; ctx.R5 = temp26;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134754187u;
                Funcs.ReadS16(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134754186u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                Memory.Write16(ctx.R5, (ushort)ctx.R0);
                WU temp34 = ctx.R4;
                uint temp32 = 0;
                var cy18 = temp34;
                ctx.N = (int)(temp34 += temp32) < 0; ctx.Z = temp34 == 0; ctx.C = temp34 < cy18;
                ctx.V = (int)((temp32 ^ temp34) & (cy18 ^ temp34)) < 0; ctx.R0 = temp34;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134754195u;
                // ReadType gets the source in R0, the same as the other readers.
                Funcs.ReadType(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134754194u)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 1, 2, 0);
                // The cast keeps only the low byte of ReadType's result.
                Memory.Write8(ctx.R5 + 0x2, (byte)ctx.R0);
                WU temp50 = ctx.R13;
                ctx.R4 = Memory.Read32(temp50, 1191200512u);
                ctx.R5 = Memory.Read32(temp50 + 4, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp50, 2);
                ctx.R13 = (WU)(temp50 + 8);
                WU temp0 = ctx.R13;
                ctx.R0 = Memory.Read32(temp0, 0u);
                ctx.R13 = (WU)(temp0 + 4);
                uint target1 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target1, (target1 & 1) != 0);
                if ((target1 & ~1u) != ret) {
                    // Tail call/return
                    if ((target1 & ~1u) - 134754178u < 24u) {
                        // Thrown for targets within the 24 bytes starting at 134754178.
                        throw Recomp.JumpError("ReadHiddenPower", 134754200u, target1);
                    }
                    Recomp.IndirectJump(ctx, target1);
                }
            }
            /// <summary>
            /// Fills the cursor at R0 from a start R1 and a length R2: word 0 holds the start, word
            /// 4 holds start + length and word 8 holds 0. It pushes nothing and returns straight
            /// through R14, leaving R1 holding the end and R3 holding 0.
            /// </summary>
            public static void InitWriter(RecompContext ctx) {
                WU ret = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 3, 3, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                Memory.Write32(ctx.R0, ctx.R1);
                // R3 is zeroed so it can be stored as the counter at offset 8.
                ctx.R3 = 0;
                Memory.Write32((WU)(ctx.R0 + 8), ctx.R3);
                WU temp18 = ctx.R1;
                uint temp16 = ctx.R2;
                var cy6 = temp18;
                // The add sets flags, and C is set on unsigned wrap. Example: start 0xFFFFFFF0 and
                // length 0x20 give the end 0x10, which is below the start.
                ctx.N = (int)(temp18 += temp16) < 0; ctx.Z = temp18 == 0; ctx.C = temp18 < cy6;
                ctx.V = (int)((cy6 ^ temp18) & (temp16 ^ temp18)) < 0; ctx.R1 = temp18;
                Memory.Write32((WU)(ctx.R0 + 4), ctx.R1);
                uint target1 = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(target1, (target1 & 1) != 0);
                if ((target1 & ~1u) != ret) {
                    // Tail call/return
                    if ((target1 & ~1u) - 134754206u < 10u) {
                        // Thrown for targets within the 10 bytes starting at 134754206.
                        throw Recomp.JumpError("InitWriter", 134754214u, target1);
                    }
                    Recomp.IndirectJump(ctx, target1);
                }
            }
            /// <summary>
            /// Copies R2 bytes from R1 through the cursor at R0. Each byte is stored at the address
            /// held in word 0, and then word 0 and the counter at word 8 each go up by one. Only R4
            /// and the link are pushed.
            /// </summary>
            public static void WriteBytes(RecompContext ctx) {
                WU ret = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                WU sp = ctx.R13;
                WU frame = sp - 0x8;
                Memory.Write32(frame, ctx.R4); Memory.Write32(frame + 4, ctx.R14); Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 2);
                ctx.R13 = (WU)(sp - 0x8);
                // The cursor moves to R3 and the source to R4, freeing R0 and R1 for the loaded
                // pointer and byte.
                ctx.R3 = ctx.R0;
                ctx.R4 = ctx.R1;
                WU temp22 = ctx.R2;
                uint temp20 = 0;
                var cy10 = temp22;
                ctx.N = (int)(temp22 -= temp20) < 0; ctx.Z = temp22 == 0; ctx.C = cy10 >= temp20;
                ctx.V = (int)((cy10 ^ temp20) & (cy10 ^ temp22)) < 0;
                // A count of 0 skips the loop entirely, so nothing is written and the cursor is
                // unchanged.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Runs exactly R2 times for a non-zero count, decrementing once per pass and
                    // stopping at zero. Example: R2 = 3 writes three bytes and leaves words 0 and
                    // 8 each three higher.
                    while (true) {
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 2, 4, 3, 2);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        // Word 0 is reloaded on every pass, so the destination follows the cursor
                        // as it is stored in memory.
                        ctx.R1 = Loads.Word(ctx.R3, 1879601160u);
                        ctx.R0 = Memory.Read8(ctx.R4, 1746429976u);
                        Memory.Write8(ctx.R1, (byte)ctx.R0);
                        ctx.R0 = Loads.Word(ctx.R3, 1612210200u);
                        ctx.R0 = (WU)(ctx.R0 + 1);
                        Memory.Write32(ctx.R3, ctx.R0);
                        ctx.R4 = (WU)(ctx.R4 + 1);
                        ctx.R2 = (WU)(ctx.R2 - 1);
                        // Word 8 grows by one per byte on top of whatever value it already held.
                        ctx.R0 = Loads.Word(ctx.R3 + 8, 1620598936u);
                        ctx.R0 = (WU)(ctx.R0 + 1);
                        Memory.Write32((WU)(ctx.R3 + 8), ctx.R0);
                        WU temp72 = ctx.R2;
                        uint temp70 = 0;
                        var cy30 = temp72;
                        ctx.N = (int)(temp72 -= temp70) < 0; ctx.Z = temp72 == 0; ctx.C = cy30 >= temp70;
                        ctx.V = (int)((cy30 ^ temp70) & (cy30 ^ temp72)) < 0;
                        if (ctx.Z) break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // Both paths join here to pop R4 and then the link.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                WU temp74 = ctx.R13;
                ctx.R4 = Memory.Read32(temp74, 1191200512u);
                ctx.R13 = (WU)(temp74 + 4);
                WU temp6 = ctx.R13;
                ctx.R0 = Memory.Read32(temp6, 0u);
                ctx.R13 = (WU)(temp6 + 4);
                uint target1 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target1, (target1 & 1) != 0);
                if ((target1 & ~1u) != ret) {
                    // Tail call/return
                    if ((target1 & ~1u) - 134754218u < 40u) {
                        // Thrown for targets within the 40 bytes starting at 134754218.
                        throw Recomp.JumpError("WriteBytes", 134754256u, target1);
                    }
                    Recomp.IndirectJump(ctx, target1);
                }
            }
            /// <summary>
            /// Sets up a cursor in the same way as InitWriter: word 0 holds the start R1, word 4
            /// holds R1 + R2 and word 8 holds 0, and it returns straight through R14.
            /// </summary>
            public static void InitReader(RecompContext ctx) {
                WU ret = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 3, 3, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                Memory.Write32(ctx.R0, ctx.R1);
                ctx.R3 = 0;
                Memory.Write32((WU)(ctx.R0 + 8), ctx.R3);
                WU temp18 = ctx.R1;
                uint temp16 = ctx.R2;
                var cy6 = temp18;
                ctx.N = (int)(temp18 += temp16) < 0; ctx.Z = temp18 == 0; ctx.C = temp18 < cy6;
                ctx.V = (int)((cy6 ^ temp18) & (temp16 ^ temp18)) < 0; ctx.R1 = temp18;
                Memory.Write32((WU)(ctx.R0 + 4), ctx.R1);
                uint target1 = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(target1, (target1 & 1) != 0);
                if ((target1 & ~1u) != ret) {
                    // Tail call/return
                    if ((target1 & ~1u) - 134754262u < 10u) {
                        // Thrown for targets within the 10 bytes starting at 134754262.
                        throw Recomp.JumpError("InitReader", 134754270u, target1);
                    }
                    Recomp.IndirectJump(ctx, target1);
                }
            }
        }
    }
}
