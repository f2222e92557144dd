/*
 * Builds a list of 8-byte entries at the address passed in R0 from four 100-byte records, reached
 * through a pointer read from a fixed word, and returns the final entry count in R0. A record is
 * considered only when its first halfword has bits 0 and 1 set. Its signed halfword at offset 14
 * is then compared with ExtractSpeciesIndex of every entry added so far, and only values with no
 * match are appended through SetSpeciesLevelToExtract. The list then goes to
 * SetMonsterSpawnsArray, whose return value replaces the count. If the low byte of the incoming R1
 * is nonzero, one more entry with value 421 is appended. Guest cycles are charged throughout, and
 * due scheduler events run whenever the total reaches the next event time.
 */
namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_806B09C(LibRecomp.RecompContext ctx) {
            // This is the link register with its Thumb bit cleared; the final pop compares the
            // restored target against it to choose between a plain return and an indirect jump.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            // Charges the prologue's fetch cost and runs any scheduler events that are now due
            // before memory is touched.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(9, 3, 3, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            // Saves R4-R7 and LR in a 20-byte block below the stack pointer, with the lowest
            // register at the lowest address, as a descending push does.
            uint stackTop = ctx.R13;
            uint pushBase = stackTop - 20u;
            AGBModern.Memory.Write32(pushBase, ctx.R4);
            AGBModern.Memory.Write32(pushBase + 4u, ctx.R5);
            AGBModern.Memory.Write32(pushBase + 8u, ctx.R6);
            AGBModern.Memory.Write32(pushBase + 12u, ctx.R7);
            AGBModern.Memory.Write32(pushBase + 16u, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(pushBase, 5);
            ctx.R13 = stackTop - 20u;
            // Thumb push cannot take R8-R10 directly, so they are copied into R5-R7 and pushed as
            // a second 12-byte block; the epilogue reverses this through R3-R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint highStackTop = ctx.R13;
            uint highPushBase = highStackTop - 12u;
            AGBModern.Memory.Write32(highPushBase, ctx.R5);
            AGBModern.Memory.Write32(highPushBase + 4u, ctx.R6);
            AGBModern.Memory.Write32(highPushBase + 8u, ctx.R7);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(highPushBase, 3);
            ctx.R13 = highStackTop - 12u;
            // Reserves one stack word for the flag byte written just below.
            ctx.R13 = ctx.R13 - 4u;
            ctx.R8 = ctx.R0;
            // Shifting left and then right by 24 keeps only the low byte of R1, so 0x1FF becomes
            // 0xFF; this word is read back after the loop to decide the extra append.
            ctx.R1 = (uint)(ctx.R1 << 24);
            ctx.R1 = ctx.R1 >> 24;
            AGBModern.Memory.Write32(ctx.R13, ctx.R1);
            // R7 counts the entries appended so far and R2 is the record index. R9 points to the
            // next free 8-byte entry, and R6 points two bytes into that same entry.
            ctx.R7 = 0u;
            ctx.R2 = 0u;
            ctx.R6 = ctx.R8;
            ctx.R6 = ctx.R6 + 2u;
            ctx.R9 = ctx.R8;
            // Runs for record indices 0 to 3. R10 holds the incremented index, and the loop exits
            // once it is greater than 3, which is after four passes.
            while (true) {
                AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(8, 2, 3, 2, 3);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                // Record address = pointer loaded from the fixed word + 36344 + index*100; for
                // index 2 the added offset is 36544.
                ctx.R0 = 100u;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.Multiply(ctx.R0);
                uint product = ctx.R2 * ctx.R0;
                ctx.R0 = product;
                ctx.R1 = 36344u;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R3 = 33797212u;
                ctx.R1 = LibRecomp.Loads.Word(ctx.R3, 2284423209u);
                ctx.R5 = ctx.R1 + ctx.R0;
                // Bit 0 of the record's first halfword gates all further work on the record; if it
                // is clear, control goes straight to the loop test.
                ctx.R1 = LibRecomp.Loads.Halfword(ctx.R5, 1074282504u);
                ctx.R0 = 1u;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R2 = ctx.R2 + 1u;
                ctx.R10 = ctx.R2;
                uint enabledBit = ctx.R0;
                ctx.Z = (enabledBit == 0u);
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // Bit 1 must also be set, so a record is searched only when both low bits are
                    // 1.
                    ctx.R0 = (uint)(ctx.R1 >> 1);
                    ctx.R1 = 1u;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    uint flagBit = ctx.R0;
                    ctx.Z = (flagBit == 0u);
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R4 = 0u;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // Linear search over the appended entries. It exits with R4 equal to R7
                        // when nothing matches, or with R4 below R7 on a match. With R7 = 0 it
                        // exits at once, so the first qualifying record is always appended.
                        while (true) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            uint index = ctx.R4;
                            uint count = ctx.R7;
                            uint indexDiff = index - count;
                            ctx.N = ((int)(indexDiff)) < 0;
                            ctx.V = (int)((index ^ count) & (index ^ indexDiff)) < 0;
                            if (ctx.N == ctx.V) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            // Entry i lives at R8 + i*8. The flags follow a shift left by 3, with
                            // carry taken from bit 29, the last bit shifted out.
                            uint entryOffset = (uint)(ctx.R4 << 3);
                            ctx.N = ((int)(entryOffset)) < 0;
                            ctx.Z = entryOffset == 0u;
                            ctx.C = (ctx.R4 & 0x20000000u) != 0u;
                            ctx.R0 = entryOffset;
                            ctx.R0 = ctx.R0 + ctx.R8;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // The odd link value marks a Thumb return. If the callee is unwinding,
                            // execution continues here only when the resume address (the same
                            // value with bit 0 cleared) is accepted.
                            ctx.R14 = 134656251u;
                            Funcs.ExtractSpeciesIndex(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134656250u)) {
                                return;
                            }
                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                            // Sign-extends the low 16 bits of the callee's result so it compares
                            // correctly with the signed halfword at record offset 14; for example,
                            // 0xFFFF becomes -1 on both sides.
                            ctx.R0 = (uint)(ctx.R0 << 16);
                            ctx.R0 = (uint)((int)ctx.R0 >> 16);
                            ctx.R2 = 14u;
                            ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R5 + ctx.R2, 3522351602u);
                            uint speciesDiff = ctx.R0 - ctx.R1;
                            ctx.Z = (speciesDiff == 0u);
                            // A match means the value is already listed, so the search stops early
                            // and the record is not appended.
                            if (ctx.Z) {
                                break;
                            }
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            // Due events are also checked before each further search step, so a
                            // long search still lets scheduled events run.
                            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                                LibRecomp.Recomp.HandleEvents(ctx);
                            }
                            ctx.R4 = ctx.R4 + 1u;
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint foundIndex = ctx.R4;
                        uint foundCount = ctx.R7;
                        uint foundDiff = foundIndex - foundCount;
                        // Equality with the count means the search ran off the end without a
                        // match.
                        ctx.Z = (foundDiff == 0u);
                        ctx.C = foundIndex >= foundCount;
                        ctx.V = (int)((foundIndex ^ foundCount) & (foundIndex ^ foundDiff)) < 0;
                        if (!ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                            ctx.R3 = 14u;
                            // Appends at R9 with R1 = 0 and R2 = the record's halfword at offset
                            // 14. The halfwords at entry offsets 2 and 4 are then zeroed through
                            // R6.
                            ctx.R2 = LibRecomp.Loads.SignedHalfword(ctx.R5 + ctx.R3, 553656576u);
                            ctx.R0 = ctx.R9;
                            uint zero = 0u;
                            ctx.N = ((int)(zero)) < 0;
                            ctx.Z = zero == 0u;
                            ctx.R1 = zero;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134656279u;
                            Funcs.SetSpeciesLevelToExtract(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134656278u)) {
                                return;
                            }
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 1, 0);
                            ctx.R0 = 0u;
                            AGBModern.Memory.Write16(ctx.R6, (ushort)ctx.R0);
                            AGBModern.Memory.Write16(ctx.R6 + 2u, (ushort)ctx.R0);
                            // R6 and R9 both advance by one 8-byte entry, keeping them in step
                            // with R7.
                            ctx.R6 = ctx.R6 + 8u;
                            ctx.R0 = 8u;
                            ctx.R9 = ctx.R9 + ctx.R0;
                            ctx.R7 = ctx.R7 + 1u;
                        }
                    }
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Restores the incremented index kept in R10, because R2 was overwritten inside
                // the search.
                ctx.R2 = ctx.R10;
                uint loopCounter = ctx.R2;
                uint loopLimit = 3u;
                uint loopDiff = loopCounter - loopLimit;
                ctx.N = ((int)(loopDiff)) < 0;
                ctx.Z = (loopDiff == 0u);
                ctx.V = (int)((loopCounter ^ loopLimit) & (loopCounter ^ loopDiff)) < 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Passes the list base and current count. The returned R0 becomes the new count, so a
            // later append lands right after whatever length the call reports.
            ctx.R0 = ctx.R8;
            uint spawnCount = ctx.R7;
            uint spawnAddend = 0u;
            uint spawnSum = spawnCount + spawnAddend;
            ctx.N = ((int)(spawnSum)) < 0;
            ctx.Z = (spawnSum == 0u);
            ctx.C = spawnSum < spawnCount;
            ctx.V = (int)((spawnCount ^ spawnSum) & (spawnAddend ^ spawnSum)) < 0;
            ctx.R1 = spawnSum;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134656307u;
            Funcs.SetMonsterSpawnsArray(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134656306u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R7 = ctx.R0;
            // Reads back the byte saved at entry; zero skips the extra entry.
            ctx.R1 = LibRecomp.Loads.Word(ctx.R13, 3490369546u);
            uint extraFlag = ctx.R1;
            ctx.Z = (extraFlag == 0u);
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(6, 1, 1, 0, 1);
                // The extra entry goes at R8 + count*8 with R1 = 1 and R2 = 421. Its halfwords at
                // offsets 2 and 4 are then zeroed and the count grows by one. For a count of 3 it
                // lands at R8 + 24.
                ctx.R4 = (uint)(ctx.R7 << 3);
                ctx.R4 = ctx.R4 + ctx.R8;
                ctx.R2 = 421u;
                uint entryAddress = ctx.R4;
                uint entryAddend = 0u;
                uint entrySum = entryAddress + entryAddend;
                ctx.C = entrySum < entryAddress;
                ctx.V = (int)((entryAddress ^ entrySum) & (entryAddend ^ entrySum)) < 0;
                ctx.R0 = entrySum;
                uint one = 1u;
                ctx.N = ((int)(one)) < 0;
                ctx.Z = one == 0u;
                ctx.R1 = one;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134656329u;
                Funcs.SetSpeciesLevelToExtract(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134656328u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 1, 0);
                ctx.R0 = 0u;
                AGBModern.Memory.Write16(ctx.R4 + 2u, (ushort)ctx.R0);
                AGBModern.Memory.Write16(ctx.R4 + 4u, (ushort)ctx.R0);
                ctx.R7 = ctx.R7 + 1u;
            }
            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(4, 0, 2, 1, 2);
            // The final count is returned in R0; adding zero only sets the flags as the
            // instruction would.
            uint resultCount = ctx.R7;
            uint resultAddend = 0u;
            uint resultSum = resultCount + resultAddend;
            ctx.N = ((int)(resultSum)) < 0;
            ctx.Z = (resultSum == 0u);
            ctx.C = resultSum < resultCount;
            ctx.V = (int)((resultCount ^ resultSum) & (resultAddend ^ resultSum)) < 0;
            ctx.R0 = resultSum;
            // Drops the flag-byte word, then pops the saved R8-R10 values through R3-R5 and
            // restores them before popping R4-R7.
            ctx.R13 = ctx.R13 + 4u;
            uint highPopTop = ctx.R13;
            uint highPopBase = highPopTop;
            ctx.R3 = AGBModern.Memory.Read32(highPopBase, 1184974497u);
            ctx.R4 = AGBModern.Memory.Read32(highPopBase + 4u, 1184974497u);
            ctx.R5 = AGBModern.Memory.Read32(highPopBase + 8u, 1184974497u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(highPopBase, 3);
            ctx.R13 = highPopTop + 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint lowPopTop = ctx.R13;
            uint lowPopBase = lowPopTop;
            ctx.R4 = AGBModern.Memory.Read32(lowPopBase, 1191724808u);
            ctx.R5 = AGBModern.Memory.Read32(lowPopBase + 4u, 1191724808u);
            ctx.R6 = AGBModern.Memory.Read32(lowPopBase + 8u, 1191724808u);
            ctx.R7 = AGBModern.Memory.Read32(lowPopBase + 12u, 1191724808u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(lowPopBase, 4);
            ctx.R13 = lowPopTop + 16u;
            uint linkPopTop = ctx.R13;
            uint linkPopBase = linkPopTop;
            // The saved LR is popped into R1 and used as the branch target.
            ctx.R1 = AGBModern.Memory.Read32(linkPopBase, 0u);
            ctx.R13 = linkPopTop + 4u;
            uint target = ctx.R1;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // A target equal to the entry return address is a normal return. Any other target
            // within the 202 bytes starting at 134656158 raises JumpError, and targets elsewhere
            // go through IndirectJump.
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                if ((target & 0xFFFFFFFEu) - 134656158u < 202u) {
                    throw LibRecomp.Recomp.JumpError("sub_806B09C", 134656352u, target);
                }
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
