/*
 * Builds a set of decoded buffers and file handles for one dungeon floor, writing the results
 * through pointers and stack arguments the caller supplies. It first normalises a dungeon location
 * and clamps it to a valid floor. It then reads a byte index from a table in an opened file, uses
 * it to pick several resource names formatted with sprintf, and decompresses each resource into
 * caller buffers or a scratch allocation. A nested loop then fills a caller array of 16-bit
 * values, one per (row, column), from sub_80ADFB8. Every helper goes through the local Call
 * wrapper, and the function returns at once whenever an unwind cannot resume at the expected
 * return point.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Arguments beyond R0-R3 come from the caller's stack. Once the 32 bytes of pushed
        /// registers and the 48-byte frame are in place, the first such argument sits at sp+80, and
        /// the next five follow at sp+84 through sp+100.
        /// </summary>
        public static void sub_80ADD9C(RecompContext ctx) {
            // Bit 0 is cleared so this can be compared with the popped return target at the end,
            // whatever its Thumb bit.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;

            // Sets N and Z from the value and clears C and V, the flag state that moves and shifts
            // leave for the condition checks that follow.
            uint SetMoveFlags(uint value) {
                ctx.N = (int)value < 0;
                ctx.Z = value == 0u;
                ctx.C = false;
                ctx.V = false;
                return value;
            }

            // Models a compare: C means no borrow (lhs >= rhs unsigned), and V is signed overflow
            // of lhs - rhs. Later, N == V is read as signed >= and N != V as signed <.
            void Compare(uint lhs, uint rhs) {
                uint result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            }

            // Charges the call's fetch cost, sets R14 to the resume address with the Thumb bit
            // set, and runs the target. It returns false only when an unwind is in progress and
            // TryResumeAt fails, and each caller then returns straight away.
            bool Call(Action<RecompContext> target, uint resumeAddress) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = resumeAddress | 1u;
                target(ctx);
                return !Recomp.IsUnwinding || Recomp.TryResumeAt(resumeAddress);
            }

            // Adds the entry cost and services pending scheduler events before any guest state is
            // touched.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 3, 3, 5, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            // push {r4, r5, r6, r7, lr}
            uint stackTop = ctx.R13;
            // Five words go below the current stack pointer, with R14 at the highest address, so
            // the final pops can read them back in the same order.
            uint pushBase = stackTop - 20u;
            Memory.Write32(pushBase, ctx.R4);
            Memory.Write32(pushBase + 4u, ctx.R5);
            Memory.Write32(pushBase + 8u, ctx.R6);
            Memory.Write32(pushBase + 12u, ctx.R7);
            Memory.Write32(pushBase + 16u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 5);
            ctx.R13 = stackTop - 20u;

            // push {r8, r9, r10}
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            // R5-R7 now hold copies of R8-R10, so these three stores save the high registers; the
            // original R5-R7 were already saved by the first push.
            stackTop = ctx.R13;
            pushBase = stackTop - 12u;
            Memory.Write32(pushBase, ctx.R5);
            Memory.Write32(pushBase + 4u, ctx.R6);
            Memory.Write32(pushBase + 8u, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 3);
            ctx.R13 = stackTop - 12u;

            // Reserves 48 bytes. The outgoing stack arguments use sp+0..12, a text buffer starts
            // at sp+16, a location record sits at sp+28, and the incoming R0-R3 are kept at
            // sp+32..44 for use after the calls overwrite them.
            ctx.R13 = ctx.R13 - 48u;
            Memory.Write32(ctx.R13 + 32u, ctx.R0);
            Memory.Write32(ctx.R13 + 36u, ctx.R1);
            Memory.Write32(ctx.R13 + 40u, ctx.R2);
            Memory.Write32(ctx.R13 + 44u, ctx.R3);
            // R5 takes the second stack argument, and R9 takes the fourth, which stays the inner
            // loop's bound until the end.
            ctx.R5 = Loads.Word(ctx.R13 + 84u, 1182877313u);
            ctx.R0 = Loads.Word(ctx.R13 + 92u, 546513043u);
            ctx.R9 = ctx.R0;

            // 147 << 4 = 2352 bytes, the size later handed to DecompressATFile on the else branch;
            // R1 = 7 is passed unchanged.
            ctx.R0 = 147u << 4;
            ctx.C = false;
            ctx.R1 = 7u;
            ctx.N = false;
            ctx.Z = false;
            if (!Call(Funcs.MemoryAlloc, 0x80ADDC0u)) {
                return;
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 1, 1);
            // R10 keeps the allocated buffer through every later call until MemoryFree releases
            // it.
            ctx.R10 = ctx.R0;
            ctx.R0 = 0x8118890u;
            // R7 keeps this value as the second argument to each later OpenFileAndGetFileDataPtr
            // call, until the loop reuses R7.
            ctx.R7 = 0x83B0000u;
            ctx.R1 = SetMoveFlags(ctx.R7);
            if (!Call(Funcs.OpenFileAndGetFileDataPtr, 0x80ADDCCu)) {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R6 = ctx.R0;
            // The location record is written to sp+28, and its first two bytes are read back just
            // below.
            ctx.R4 = ctx.R13 + 28u;
            ctx.R0 = ctx.R4;
            ctx.R1 = SetMoveFlags(ctx.R5);
            if (!Call(Funcs.GeneralizeMazeDungeonLoc, 0x80ADDD8u)) {
                return;
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R5 = Memory.Read8(ctx.R4, 759049534u);
            ctx.R4 = Memory.Read8(ctx.R4 + 1u, 3640711424u);
            // The unsigned compare leaves R5 as it is when R5 <= 62, so values 63..255 become 62.
            // For example, 70 becomes 62.
            Compare(ctx.R5, 62u);
            if (!ctx.C || ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R5 = 62u;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Because R4 is a byte, the signed "<= 0" test only catches 0, which becomes 1.
            Compare(ctx.R4, 0u);
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R4 = 1u;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = SetMoveFlags(ctx.R5);
            if (!Call(Funcs.GetDungeonFloorCount, 0x80ADDEEu)) {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // When R4 >= the floor count (signed), it is set to count - 1. For example, with 5
            // floors a floor byte of 7 becomes 4. GetDungeonFloorCount is called again because R0
            // holds that count.
            Compare(ctx.R4, ctx.R0);
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = SetMoveFlags(ctx.R5);
                if (!Call(Funcs.GetDungeonFloorCount, 0x80ADDF8u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R4 = ctx.R0 - 1u;
            }

            // Look up the tileset of the selected floor.
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(9, 0, 4, 2, 4);
            // A chain of loads from the file data at R6+4: R0 = word[word[R2] + R5*4] + R4*16. The
            // signed halfword there then indexes a second table based at word[R2+4].
            ctx.R2 = Loads.Word(ctx.R6 + 4u, 11010216u);
            ctx.R1 = Loads.Word(ctx.R2, 406853696u);
            ctx.R0 = ctx.R5 << 2;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = ctx.R4 << 4;
            ctx.R0 = Loads.Word(ctx.R0, 587211520u);
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R3 = 0u;
            ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 13107400u);
            ctx.R2 = Loads.Word(ctx.R2 + 4u, 440408640u);
            // (x << 3) - x, shifted left by 2, equals x * 28, so the record stride is 28 bytes.
            // For index 3 this gives offset 84, and the byte read comes from offset 86.
            ctx.R0 = ctx.R1 << 3;
            ctx.R0 = ctx.R0 - ctx.R1;
            ctx.R0 = ctx.R0 << 2;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = Memory.Read8(ctx.R0 + 2u, 472914992u);
            // R8 holds the looked-up byte and serves as the index for the rest of the function, so
            // it must be taken before CloseFile releases the data.
            ctx.R8 = ctx.R0;
            ctx.R0 = SetMoveFlags(ctx.R6);
            if (!Call(Funcs.CloseFile, 0x80ADE20u)) {
                return;
            }

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 2, 1, 2);
            ctx.R1 = 0x811889Cu;
            ctx.R0 = 0x8108EC0u;
            // R5 becomes a byte from a table at 0x8108EC0 indexed by R8. It feeds the formatted
            // names below in place of the clamped value.
            ctx.R0 = ctx.R0 + ctx.R8;
            ctx.R5 = Memory.Read8(ctx.R0, 472521770u);
            ctx.R0 = ctx.R13 + 16u;
            ctx.R2 = SetMoveFlags(ctx.R5);
            // Formats into the buffer at sp+16, which each following open then uses as the name.
            if (!Call(Funcs.sprintf, 0x80ADE30u)) {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R13 + 16u;
            ctx.R1 = SetMoveFlags(ctx.R7);
            if (!Call(Funcs.OpenFileAndGetFileDataPtr, 0x80ADE38u)) {
                return;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R4 = ctx.R0;
            // The data is decompressed into the pointer the caller passed in R2 (saved at sp+40),
            // with 0 as the second argument.
            ctx.R0 = Loads.Word(ctx.R13 + 40u, 471997474u);
            ctx.R1 = 0u;
            ctx.R2 = SetMoveFlags(ctx.R4);
            if (!Call(Funcs.DecompressATGlobalFile, 0x80ADE44u)) {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = SetMoveFlags(ctx.R4);
            if (!Call(Funcs.CloseFile, 0x80ADE4Au)) {
                return;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            ctx.R1 = 0x81188A8u;
            ctx.R0 = ctx.R13 + 16u;
            ctx.R2 = ctx.R8;
            if (!Call(Funcs.sprintf, 0x80ADE54u)) {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R13 + 16u;
            ctx.R1 = SetMoveFlags(ctx.R7);
            if (!Call(Funcs.OpenFile, 0x80ADE5Cu)) {
                return;
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 2, 1);
            // The handle from OpenFile is stored through the pointer the caller passed in R0
            // (saved at sp+32).
            ctx.R1 = Loads.Word(ctx.R13 + 32u, 1226393881u);
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R1 = 0x81188B4u;
            ctx.R0 = ctx.R13 + 16u;
            ctx.R2 = SetMoveFlags(ctx.R5);
            if (!Call(Funcs.sprintf, 0x80ADE6Au)) {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R13 + 16u;
            ctx.R1 = SetMoveFlags(ctx.R7);
            if (!Call(Funcs.OpenFileAndGetFileDataPtr, 0x80ADE72u)) {
                return;
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            ctx.R4 = ctx.R0;
            // This one decompresses into the caller's R3 pointer (saved at sp+44) with a size
            // argument of 4500.
            ctx.R1 = 4500u;
            ctx.R0 = Loads.Word(ctx.R13 + 44u, 4150064988u);
            ctx.R2 = SetMoveFlags(ctx.R4);
            if (!Call(Funcs.DecompressATFile, 0x80ADE7Eu)) {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = SetMoveFlags(ctx.R4);
            if (!Call(Funcs.CloseFile, 0x80ADE84u)) {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R2 = ctx.R8;
            // Signed test: R8 > 63 takes the first branch, which formats with the third stack
            // argument as well. Otherwise the name is formatted from R5.
            Compare(ctx.R2, 63u);
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 3, 0, 2);
                ctx.R1 = 0x81188CCu;
                ctx.R0 = ctx.R13 + 16u;
                ctx.R2 = ctx.R8;
                ctx.R3 = Loads.Word(ctx.R13 + 88u, 4234738792u);
                if (!Call(Funcs.sprintf, 0x80ADEE0u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R13 + 16u;
                ctx.R1 = SetMoveFlags(ctx.R7);
                if (!Call(Funcs.OpenFileAndGetFileDataPtr, 0x80ADEE8u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                ctx.R4 = ctx.R0;
                // 144 << 2 = 576 is passed as the size for the scratch buffer on this branch, in
                // place of 2352.
                ctx.R1 = 144u << 2;
                ctx.R0 = ctx.R10;
                ctx.R2 = SetMoveFlags(ctx.R4);
                if (!Call(Funcs.DecompressATFile, 0x80ADEF6u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = SetMoveFlags(ctx.R4);
                if (!Call(Funcs.CloseFile, 0x80ADEFCu)) {
                    return;
                }
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                ctx.R1 = 0x81188C0u;
                ctx.R0 = ctx.R13 + 16u;
                ctx.R2 = SetMoveFlags(ctx.R5);
                if (!Call(Funcs.sprintf, 0x80ADE94u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R13 + 16u;
                ctx.R1 = SetMoveFlags(ctx.R7);
                if (!Call(Funcs.OpenFileAndGetFileDataPtr, 0x80ADE9Cu)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                ctx.R4 = ctx.R0;
                ctx.R0 = ctx.R10;
                // 2352 matches the allocation made at entry.
                ctx.R1 = 147u << 4;
                ctx.R2 = SetMoveFlags(ctx.R4);
                if (!Call(Funcs.DecompressATFile, 0x80ADEAAu)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = SetMoveFlags(ctx.R4);
                if (!Call(Funcs.CloseFile, 0x80ADEB0u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // The two fetch charges stand for this branch's closing steps and bring it to the
                // same point as the first branch.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R5 = 0u;
            // Outer loop bound is the fifth stack argument. Because the compare is signed, a zero
            // or negative count skips both loops entirely.
            ctx.R3 = Loads.Word(ctx.R13 + 96u, 3659979302u);
            Compare(ctx.R5, ctx.R3);
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = ctx.R8;
                    if (!Call(Funcs.IsWaterDungeon, 0x80ADF0Au)) {
                        return;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Only the low byte of IsWaterDungeon's result counts: when it is nonzero R7
                    // becomes 3, otherwise 0. The value is recomputed for each row.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R7 = 0u;
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R7 = 3u;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R4 = 0u;
                    // R6 keeps the next row index, because R5 is passed to sub_80ADFB8 and is
                    // advanced only once the row is done.
                    ctx.R6 = ctx.R5 + 1u;
                    Compare(ctx.R4, ctx.R9);
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        while (true) {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 5, 2, 2);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }
                            // These four words are sub_80ADFB8's stack arguments: the sixth
                            // incoming stack argument, the R7 flag, the scratch buffer and R8.
                            ctx.R0 = Loads.Word(ctx.R13 + 100u, 2533463809u);
                            Memory.Write32(ctx.R13, ctx.R0);
                            Memory.Write32(ctx.R13 + 4u, ctx.R7);
                            ctx.R1 = ctx.R10;
                            Memory.Write32(ctx.R13 + 8u, ctx.R1);
                            ctx.R2 = ctx.R8;
                            Memory.Write32(ctx.R13 + 12u, ctx.R2);
                            ctx.R0 = ctx.R4;
                            ctx.R1 = SetMoveFlags(ctx.R5);
                            ctx.R2 = ctx.R9;
                            ctx.R3 = Loads.Word(ctx.R13 + 96u, 4165072961u);
                            // Register arguments are column R4, row R5, column count R9 and the
                            // fifth stack argument.
                            if (!Call(Funcs.sub_80ADFB8, 0x80ADF36u)) {
                                return;
                            }

                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 3, 0, 2);
                            ctx.R1 = ctx.R9;
                            Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
                            // The result is stored as a halfword at first stack argument +
                            // 2*(row*R9 + column). For example, with R9 = 10, row 2 and column 3,
                            // element 23 lands at byte offset 46.
                            ctx.R1 = ctx.R5 * ctx.R1;
                            ctx.R1 = ctx.R1 + ctx.R4;
                            ctx.R1 = ctx.R1 << 1;
                            ctx.R3 = Loads.Word(ctx.R13 + 80u, 2148040712u);
                            ctx.R1 = ctx.R1 + ctx.R3;
                            Memory.Write16(ctx.R1, (ushort)ctx.R0);
                            ctx.R4 = ctx.R4 + 1u;
                            Compare(ctx.R4, ctx.R9);
                            if (ctx.N == ctx.V) {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }

                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R5 = ctx.R6;
                    // The bound is reloaded from the stack on each pass, because the calls reuse
                    // the registers.
                    ctx.R0 = Loads.Word(ctx.R13 + 96u, 3688422360u);
                    Compare(ctx.R5, ctx.R0);
                    if (ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            ctx.R1 = 0x81188DCu;
            ctx.R0 = ctx.R13 + 16u;
            ctx.R2 = ctx.R8;
            if (!Call(Funcs.sprintf, 0x80ADF5Cu)) {
                return;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            // The same value as R7 earlier is loaded directly, since the loop has overwritten R7.
            ctx.R1 = 0x83B0000u;
            ctx.R0 = ctx.R13 + 16u;
            if (!Call(Funcs.OpenFile, 0x80ADF64u)) {
                return;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            // This handle goes through the pointer the caller passed in R1 (saved at sp+36).
            ctx.R1 = Loads.Word(ctx.R13 + 36u, 1179666000u);
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R0 = ctx.R10;
            // The scratch buffer is released only after its last use by sub_80ADFB8.
            if (!Call(Funcs.MemoryFree, 0x80ADF6Eu)) {
                return;
            }

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Dropping the 48-byte frame puts sp back on the saved high registers.
            ctx.R13 = ctx.R13 + 48u;

            // pop {r3, r4, r5} into r8, r9, r10
            uint popBase = ctx.R13;
            // These three words are the saved R8-R10. They pass through R3-R5 and are copied into
            // the high registers, and the pop below then restores R4-R5.
            ctx.R3 = Memory.Read32(popBase, 1184974497u);
            ctx.R4 = Memory.Read32(popBase + 4u, 1184974497u);
            ctx.R5 = Memory.Read32(popBase + 8u, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 3);
            ctx.R13 = popBase + 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;

            // pop {r4, r5, r6, r7}
            popBase = ctx.R13;
            ctx.R4 = Memory.Read32(popBase, 1191200512u);
            ctx.R5 = Memory.Read32(popBase + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(popBase + 8u, 1191200512u);
            ctx.R7 = Memory.Read32(popBase + 12u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 4);
            ctx.R13 = popBase + 16u;

            popBase = ctx.R13;
            // The saved R14 is loaded into R0 and used as the branch target, so the function's
            // result in R0 is not kept.
            ctx.R0 = Memory.Read32(popBase, 0u);
            ctx.R13 = popBase + 4u;

            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // A target equal to the entry return address simply returns to the host caller. A
            // target inside this function's own body cannot be resumed and raises JumpError. Any
            // other target goes through IndirectJump.
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                if ((target & 0xFFFFFFFEu) - 0x80ADD9Eu < 494u) {
                    throw Recomp.JumpError("sub_80ADD9C", 0x80ADF7Cu, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
