/*
 * Runs a group of sound routines as emulated ARM Thumb code, using the registers and flags in
 * RecompContext and memory reached through AGBModern.Memory. m4aSoundInit calls CpuSet, SoundInit,
 * MPlayExtender and m4aSoundMode in that order, then opens players from a table of 12-byte
 * records. m4aSoundMain only calls SoundMain. Each m4aSongNum method maps a 16-bit number to an
 * 8-byte entry, follows it to a record holding a player pointer, then starts, continues or stops
 * that player. Every method charges Scheduler.Cycles, pushes R14 on the emulated stack and ends by
 * popping it into R0 to return or jump.
 */
using static AGBModern.Memory;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void m4aSoundInit(RecompContext ctx) {
                // Captured before any call overwrites R14. Bit 0 is the Thumb state bit, so it is
                // cleared here to match the popped address, which is also compared with bit 0
                // cleared.
                uint returnAddress = ctx.R14 & ~1U;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 4, 3, 2, 1);
                // Once the running cycle count reaches Scheduler.NextEvent, pending events are
                // handled before the body runs.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                
                uint sp = ctx.R13;
                
                // Push {R4, R5, R6, LR}: four words are stored upward from sp - 0x10, with R4
                // lowest and the saved R14 at sp - 4. The pops at the end read them back in this
                // same order.
                uint addr = sp - 0x10U;
                Write32(addr, ctx.R4);
                Write32(addr + 0x4U, ctx.R5);
                Write32(addr + 0x8U, ctx.R6);
                Write32(addr + 0xCU, ctx.R14);
                // The four stores are consecutive words, so the amount CPUTiming.SequentialSaving
                // gives for that run is taken back off the cycles charged at entry.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);
                // The stack pointer is lowered only after the stores, which gives a
                // full-descending stack. The pops later raise it by the same 0x10 in total.
                ctx.R13 = sp - 0x10U;
                
                ctx.R0 = 0x80AE2F9U;
                
                ctx.R1 = 2U;
            
                // Negation as 0 - 2 = 0xFFFFFFFE. C is the no-borrow flag, so it comes out false
                // because 0 < 2. V uses the signed-overflow rule for subtraction, which gives
                // false here.
                uint op1 = ctx.R1, op2 = 0U, res = op2 - op1;
            
                ctx.C = op2 >= op1;
                ctx.V = (int)((op2 ^ op1) & (op2 ^ res)) < 0;
            
                ctx.R1 = res;
                
                // The AND clears bit 0: 0x80AE2F9 & 0xFFFFFFFE = 0x80AE2F8. N and Z follow that
                // result, so CpuSet receives R0 = 0x80AE2F8, R1 = 0x3000000 and R2 = 0x4000200.
                ctx.R1 = ctx.R1 & ctx.R0;
            
                ctx.N = (int)(ctx.R1) < 0;
                ctx.Z = ctx.R1 == 0U;
                
                ctx.R0 = ctx.R1;
                
                ctx.R1 = 0x3000000U;
                
                ctx.R2 = 0x4000200U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The return address carries bit 0 set for a Thumb return. Its even form,
                // 0x80AEF36, is the call site handed to TryResumeAt below.
                ctx.R14 = 0x80AEF37U;
                Funcs.CpuSet(ctx);
                // When the callee leaves Recomp.IsUnwinding set, execution continues only if
                // TryResumeAt accepts this call site. Otherwise the method returns at once and
                // passes the unwind to its own caller, skipping every step that follows.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80AEF36U)) { return; }
                
                // The cost of the instructions between two calls is charged after each call comes
                // back, before the next argument is loaded.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0x2039ED0U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80AEF3DU;
                // SoundInit receives R0 = 0x2039ED0. This call runs only after CpuSet has returned
                // without unwinding.
                Funcs.SoundInit(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80AEF3CU)) { return; }
                
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0x203AF10U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80AEF43U;
                // MPlayExtender receives R0 = 0x203AF10.
                Funcs.MPlayExtender(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80AEF42U)) { return; }
                
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0x96E500U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80AEF49U;
                // m4aSoundMode receives R0 = 0x96E500, the last of the four setup calls before the
                // player loop.
                Funcs.m4aSoundMode(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80AEF48U)) { return; }
                
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                // The count is 8. Shifting left and then right by 16 zero-fills, so only the low
                // 16 bits survive and 8 stays 8.
                ctx.R0 = 8U;
                
                ctx.R0 = ctx.R0 << 16;
                ctx.R0 = ctx.R0 >> 16;
                
                    // Compare with zero: C is always true and V always false here, and Z is set
                    // only when the 16-bit count is zero.
                    uint op10 = ctx.R0, op20 = 0U, res2 = op10 - op20;
                
                    ctx.N = (int)res2 < 0;
                    ctx.Z = res2 == 0U;
                    ctx.C = op10 >= op20;
                    ctx.V = (int)((op10 ^ op20) & (op10 ^ res2)) < 0;
                
                // A zero count skips the loop entirely and opens no players. With the count of 8
                // used here, the else branch runs.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                
                    // R5 walks the 12-byte records starting at 0x9E8665C, and R6 counts down from
                    // the value in R0. With 8, the last record opened is at 0x9E8665C + 7 * 12 =
                    // 0x9E866B0.
                    ctx.R5 = 0x9E8665CU;
                
                    ctx.R6 = ctx.R0;
                    do {
                        // The cost of each pass is charged at the top of the loop, and events are
                        // checked on every pass, not only at entry.
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 1, 2, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                    
                        // Record layout: the word at +0 goes to R4 and becomes MPlayOpen's R0, the
                        // word at +4 goes to R1, and the byte at +8 goes to R2. The second
                        // arguments to the loads are passed through unchanged.
                        ctx.R4 = LibRecomp.Loads.Word(ctx.R5, 0x7A2A7A2AU);
                        ctx.R1 = LibRecomp.Loads.Word(ctx.R5 + 0x4U, 0x1C201C20U);
                        ctx.R2 = Read8(ctx.R5 + 0x8U, 0xF000F000U);
                
                            // Adding zero copies R4 into R0 and sets N and Z from it. C and V
                            // always come out false, because the sum equals the operand.
                            uint op11 = ctx.R4, op21 = 0U, res3 = op11 + op21;
                
                            ctx.N = (int)res3 < 0;
                            ctx.Z = res3 == 0U;
                            ctx.C = res3 < op11;
                            ctx.V = (int)((op11 ^ res3) & (op21 ^ res3)) < 0;
                
                        ctx.R0 = res3;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80AEF63U;
                        Funcs.MPlayOpen(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80AEF62U)) { return; }
                    
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 3, 1);
                        // After MPlayOpen, the halfword at record + 0xA is cut to its low byte and
                        // stored at R4 + 0xB, and the word 0x2000A30 goes to R4 + 0x18. Both
                        // stores write through R4 as it stands after the call.
                        ctx.R0 = LibRecomp.Loads.Halfword(ctx.R5 + 0xAU, 0x480C480CU);
                        Write8(ctx.R4 + 0xBU, (byte)(ctx.R0));
                        ctx.R0 = 0x2000A30U;
                        Write32(ctx.R4 + 0x18U, ctx.R0);
                        // Steps to the next 12-byte record. R5 survives the calls only through the
                        // push at entry and the pop at exit around this method.
                        ctx.R5 = (ctx.R5 + 0xCU);
                
                        // Decrements the count and compares it with zero. The loop repeats while Z
                        // is false, so a count of 8 gives exactly eight passes.
                        ctx.R6 = ctx.R6 - 1U;
                
                        uint op12 = ctx.R6, op22 = 0U, res4 = op12 - op22;
                
                        ctx.N = (int)res4 < 0;
                        ctx.Z = res4 == 0U;
                        ctx.C = op12 >= op22;
                        ctx.V = (int)((op12 ^ op22) & (op12 ^ res4)) < 0;
                
                        // The taken-branch cost is charged only when the loop jumps back.
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    } while (!ctx.Z);
                }
                
                // Epilogue: the registers saved at entry are restored from the stack before
                // returning.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // Pop {R4, R5, R6}
                uint sp3 = ctx.R13;
                uint addr3 = sp3;
                // Pop {R4, R5, R6} reads the three lowest words pushed at entry, which restores
                // the caller's values.
                ctx.R4 = Read32(addr3, 0x47004700U);
                ctx.R5 = Read32(addr3 + 0x4U, 0x47004700U);
                ctx.R6 = Read32(addr3 + 0x8U, 0x47004700U);
                // The three reads are consecutive, so the sequential saving for a run of 3 is
                // deducted.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr3, 3);
                ctx.R13 = sp3 + 0xCU;
                
                // Pop {R0}
                uint sp4 = ctx.R13;
                uint addr4 = sp4;
                // This slot held R14 at entry, so R0 now carries the caller's return address
                // rather than any value left by the calls.
                ctx.R0 = Read32(addr4, 0xE2F9E2F9U);
                ctx.R13 = sp4 + 0x4U;
                
                // The jump cost depends on the target, and bit 0 of R0 tells JumpCycles whether
                // the target is Thumb code.
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1U) != 0);
                // When the popped address matches the one captured at entry, the method simply
                // falls off its end and returns to its C# caller.
                if ((ctx.R0 & ~1U) != returnAddress) {
                    // Unsigned range test: subtracting the start 0x80AEF26 wraps lower addresses
                    // to huge values, so a single compare with 0x76 matches only 0x80AEF26 to
                    // 0x80AEF9B. A return into the middle of this method cannot be continued, so
                    // it raises JumpError.
                    if (((ctx.R0 & ~1U) - 0x80AEF26U) < 0x76U) {
                        throw Recomp.JumpError("m4aSoundInit", 0x80AEF76U, ctx.R0);
                    }
                    // Any other target is dispatched through Recomp.IndirectJump instead of
                    // returning normally.
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }
            /// <summary>
            /// Pushes only R14, calls SoundMain with the return set to 0x80AEFA3, then pops the
            /// saved address into R0. It returns, throws or jumps by the same rules as
            /// m4aSoundInit, with its own range 0x80AEF9E to 0x80AEFA5.
            /// </summary>
            public static void m4aSoundMain(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                
                uint sp = ctx.R13;
                
                uint addr = sp - 4U;
                Write32(addr, ctx.R14);
                ctx.R13 = sp - 4U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80AEFA3U;
                Funcs.SoundMain(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80AEFA2U)) { return; }
                
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                // Pop {R0}
                uint sp2 = ctx.R13;
                uint addr2 = sp2;
                // Reads back the R14 pushed four bytes below the entry stack pointer, which also
                // restores R13 to its entry value.
                ctx.R0 = Read32(addr2, 0);
                ctx.R13 = sp2 + 0x4U;
                
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1U) != 0);
                if ((ctx.R0 & ~1U) != returnAddress) {
                    if (((ctx.R0 & ~1U) - 0x80AEF9EU) < 0x8U) {
                        throw Recomp.JumpError("m4aSoundMain", 0x80AEFA4U, ctx.R0);
                    }
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }
            /// <summary>
            /// Looks up the number in R0 and calls MPlayStart with R0 set to the player pointer
            /// from the record and R1 set to the entry's first word. It makes no check of the
            /// player's current state.
            /// </summary>
            public static void m4aSongNumStart(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1U;
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(8, 3, 4, 2, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                
                uint sp = ctx.R13;
                
                uint addr = sp - 4U;
                Write32(addr, ctx.R14);
                ctx.R13 = sp - 4U;
                // (R0 << 16) >> 13 keeps the low 16 bits and multiplies by 8. For example, number
                // 3 gives 0x30000 >> 13 = 0x18, so the entry is at 0x9E866BC + 0x18.
                ctx.R0 = ctx.R0 << 16;
                ctx.R2 = 0x9E8665CU;
                ctx.R1 = 0x9E866BCU;
                ctx.R0 = ctx.R0 >> 13;
                ctx.R0 = ctx.R0 + ctx.R1;
                // The halfword at entry + 4 is a record index, and the next four lines compute
                // index * 12 as ((i << 1) + i) << 2. For i = 2: 4 + 2 = 6, and 6 << 2 = 24.
                ctx.R3 = LibRecomp.Loads.Halfword(ctx.R0 + 0x4U, 0x18C918C9U);
                ctx.R1 = ctx.R3 << 1;
                ctx.R1 = ctx.R1 + ctx.R3;
                ctx.R1 = ctx.R1 << 2;
                ctx.R1 = ctx.R1 + ctx.R2;
                // R2 takes the player pointer from record word 0, and R1 takes the entry's first
                // word.
                ctx.R2 = LibRecomp.Loads.Word(ctx.R1, 0x1C101C10U);
                ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 0xF000F000U);
                
                    // Adding zero moves the player pointer into R0 and sets N and Z. The flags are
                    // not read before the call.
                    uint op13 = ctx.R2, op23 = 0U, res5 = op13 + op23;
                
                    ctx.N = (int)res5 < 0;
                    ctx.Z = res5 == 0U;
                    ctx.C = res5 < op13;
                    ctx.V = (int)((op13 ^ res5) & (op23 ^ res5)) < 0;
                
                ctx.R0 = res5;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80AEFC9U;
                Funcs.MPlayStart(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80AEFC8U)) { return; }
                
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                // Pop {R0}
                uint sp3 = ctx.R13;
                uint addr3 = sp3;
                ctx.R0 = Read32(addr3, 0x665C665CU);
                ctx.R13 = sp3 + 0x4U;
                
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1U) != 0);
                if ((ctx.R0 & ~1U) != returnAddress) {
                    // A return target inside 0x80AEFAA to 0x80AEFD3 throws; any other mismatch
                    // jumps.
                    if (((ctx.R0 & ~1U) - 0x80AEFAAU) < 0x2AU) {
                        throw Recomp.JumpError("m4aSongNumStart", 0x80AEFCAU, ctx.R0);
                    }
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }
            /// <summary>
            /// Uses the same lookup as m4aSongNumStart, then skips MPlayStart only when the
            /// player's first word already equals the entry's first word, the halfword at player +
            /// 4 is nonzero, and the word at player + 4 has bit 31 clear.
            /// </summary>
            public static void m4aSongNumStartOrChange(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1U;
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(7, 3, 4, 3, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                
                uint sp = ctx.R13;
                
                uint addr = sp - 4U;
                Write32(addr, ctx.R14);
                ctx.R13 = sp - 4U;
                ctx.R0 = ctx.R0 << 16;
                ctx.R2 = 0x9E8665CU;
                ctx.R1 = 0x9E866BCU;
                ctx.R0 = ctx.R0 >> 13;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R3 = LibRecomp.Loads.Halfword(ctx.R0 + 0x4U, 0x18C918C9U);
                ctx.R1 = ctx.R3 << 1;
                ctx.R1 = ctx.R1 + ctx.R3;
                ctx.R1 = ctx.R1 << 2;
                ctx.R1 = ctx.R1 + ctx.R2;
                // R1 becomes the player pointer and R3 the player's first word. R2 is the entry's
                // first word, and the two are compared next.
                ctx.R1 = LibRecomp.Loads.Word(ctx.R1, 0x68026802U);
                ctx.R3 = LibRecomp.Loads.Word(ctx.R1, 0x42934293U);
                ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 0xD009D009U);
                
                    // Only Z is computed, because the branch that follows reads nothing else.
                    uint res6 = ctx.R3 - ctx.R2;
                
                    ctx.Z = res6 == 0U;
                
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    // Both loads read player + 4: R2 gets the full word and R0 gets the halfword
                    // at that same address.
                    ctx.R2 = LibRecomp.Loads.Word(ctx.R1 + 4U, 0x28002800U);
                    ctx.R0 = LibRecomp.Loads.Halfword(ctx.R1 + 4U, 0xD001D001U);
                
                    ctx.Z = ctx.R0 == 0U;
                
                    // startSong becomes false only on the path through the nonzero halfword with a
                    // non-negative word. A zero halfword always starts the song.
                    bool startSong = true;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                
                            uint op17 = ctx.R2, op27 = 0U, res9 = op17 - op27;
                
                            ctx.N = (int)res9 < 0;
                            ctx.Z = res9 == 0U;
                            ctx.C = op17 >= op27;
                            ctx.V = (int)((op17 ^ op27) & (op17 ^ res9)) < 0;
                
                        // After comparing with zero, V is false, so N == V means bit 31 is clear
                        // and nothing is started. For example, the word 0x80000001 gives N true,
                        // so the song starts.
                        if (ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            startSong = false;
                        }
                    }
                
                    if (startSong) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // R0 becomes the player pointer and R1 becomes R3. On this path R3 equals
                        // the entry word R2, because the earlier compare found them equal.
                        ctx.R0 = ctx.R1;
                
                            uint op18 = ctx.R3, op28 = 0U, res10 = op18 + op28;
                
                            ctx.N = (int)res10 < 0;
                            ctx.Z = res10 == 0U;
                            ctx.C = res10 < op18;
                            ctx.V = (int)((op18 ^ res10) & (op28 ^ res10)) < 0;
                
                        ctx.R1 = res10;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80AF01DU;
                        Funcs.MPlayStart(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80AF01CU)) { return; }
                    }
                } else {
                    // The words differ, so the song is started with the entry's first word in R1.
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                
                    ctx.R0 = ctx.R1;
                
                        uint op15 = ctx.R2, op25 = 0U, res7 = op15 + op25;
                
                        ctx.N = (int)res7 < 0;
                        ctx.Z = res7 == 0U;
                        ctx.C = res7 < op15;
                        ctx.V = (int)((op15 ^ res7) & (op25 ^ res7)) < 0;
                
                    ctx.R1 = res7;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80AEFFDU;
                    Funcs.MPlayStart(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80AEFFCU)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                // Pop {R0}
                uint sp3 = ctx.R13;
                uint addr3 = sp3;
                ctx.R0 = Read32(addr3, 0xB500B500U);
                ctx.R13 = sp3 + 0x4U;
                
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1U) != 0);
                if ((ctx.R0 & ~1U) != returnAddress) {
                    // A return target inside 0x80AEFD6 to 0x80AF01F throws; any other mismatch
                    // jumps.
                    if (((ctx.R0 & ~1U) - 0x80AEFD6U) < 0x4AU) {
                        throw Recomp.JumpError("m4aSongNumStartOrChange", 0x80AF01EU, ctx.R0);
                    }
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }
            /// <summary>
            /// Uses the same lookup. If the words differ, or the halfword at player + 4 is zero, it
            /// calls MPlayStart. If the halfword is nonzero and the word at player + 4 has bit 31
            /// set, it calls MPlayContinue. Otherwise it calls nothing.
            /// </summary>
            public static void m4aSongNumStartOrContinue(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1U;
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(7, 3, 4, 3, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                
                uint sp = ctx.R13;
                
                uint addr = sp - 4U;
                Write32(addr, ctx.R14);
                ctx.R13 = sp - 4U;
                ctx.R0 = ctx.R0 << 16;
                ctx.R2 = 0x9E8665CU;
                ctx.R1 = 0x9E866BCU;
                ctx.R0 = ctx.R0 >> 13;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R3 = LibRecomp.Loads.Halfword(ctx.R0 + 0x4U, 0x18C918C9U);
                ctx.R1 = ctx.R3 << 1;
                ctx.R1 = ctx.R1 + ctx.R3;
                ctx.R1 = ctx.R1 << 2;
                ctx.R1 = ctx.R1 + ctx.R2;
                ctx.R1 = LibRecomp.Loads.Word(ctx.R1, 0x68026802U);
                ctx.R3 = LibRecomp.Loads.Word(ctx.R1, 0x42934293U);
                ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 0xD009D009U);
                
                    uint res11 = ctx.R3 - ctx.R2;
                
                    ctx.Z = res11 == 0U;
                
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    ctx.R2 = LibRecomp.Loads.Word(ctx.R1 + 4U, 0x28002800U);
                    // The same paired reads of player + 4 decide between continue, start and doing
                    // nothing.
                    ctx.R0 = LibRecomp.Loads.Halfword(ctx.R1 + 4U, 0xD104D104U);
                
                    ctx.Z = ctx.R0 == 0U;
                
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                
                            uint op19 = ctx.R2, op29 = 0U, res13 = op19 - op29;
                
                            ctx.N = (int)res13 < 0;
                            ctx.Z = res13 == 0U;
                            ctx.C = op19 >= op29;
                            ctx.V = (int)((op19 ^ op29) & (op19 ^ res13)) < 0;
                
                        // When bit 31 of the word at player + 4 is clear, N == V holds and neither
                        // routine is called.
                        if (ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                
                                // Adding zero moves the player pointer into R0 for MPlayContinue.
                                // R1 is left unchanged.
                                uint op110 = ctx.R1, op211 = 0U, res14 = op110 + op211;
                
                                ctx.N = (int)res14 < 0;
                                ctx.Z = res14 == 0U;
                                ctx.C = res14 < op110;
                                ctx.V = (int)((op110 ^ res14) & (op211 ^ res14)) < 0;
                
                            ctx.R0 = res14;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x80AF071U;
                            Funcs.MPlayContinue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80AF070U)) { return; }
                        }
                    } else {
                        // A zero halfword restarts the player with R1 = R3, the player's own first
                        // word, which equals the entry word on this path.
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R1;
                
                            uint op18 = ctx.R3, op28 = 0U, res10 = op18 + op28;
                
                            ctx.N = (int)res10 < 0;
                            ctx.Z = res10 == 0U;
                            ctx.C = res10 < op18;
                            ctx.V = (int)((op18 ^ res10) & (op28 ^ res10)) < 0;
                
                        ctx.R1 = res10;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80AF065U;
                        Funcs.MPlayStart(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80AF064U)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                } else {
                    // The player's first word differs from the entry word, so the song is started
                    // with the entry word.
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                
                    ctx.R0 = ctx.R1;
                
                        uint op20 = ctx.R2, op210 = 0U, res12 = op20 + op210;
                
                        ctx.N = (int)res12 < 0;
                        ctx.Z = res12 == 0U;
                        ctx.C = res12 < op20;
                        ctx.V = (int)((op20 ^ res12) & (op210 ^ res12)) < 0;
                
                    ctx.R1 = res12;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80AF049U;
                    Funcs.MPlayStart(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80AF048U)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                // Pop {R0}
                uint sp3 = ctx.R13;
                uint addr3 = sp3;
                ctx.R0 = Read32(addr3, 0xB500B500U);
                ctx.R13 = sp3 + 0x4U;
                
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1U) != 0);
                if ((ctx.R0 & ~1U) != returnAddress) {
                    // A return target inside 0x80AF022 to 0x80AF073 throws; any other mismatch
                    // jumps.
                    if (((ctx.R0 & ~1U) - 0x80AF022U) < 0x52U) {
                        throw Recomp.JumpError("m4aSongNumStartOrContinue", 0x80AF072U, ctx.R0);
                    }
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }
            /// <summary>
            /// Uses the same lookup. It calls m4aMPlayStop on the player only when the player's
            /// first word equals the entry's first word, and otherwise returns without a call.
            /// </summary>
            public static void m4aSongNumStop(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1U;
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(7, 3, 4, 3, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                
                uint sp = ctx.R13;
                
                uint addr = sp - 4U;
                Write32(addr, ctx.R14);
                ctx.R13 = sp - 4U;
                ctx.R0 = ctx.R0 << 16;
                ctx.R2 = 0x9E8665CU;
                ctx.R1 = 0x9E866BCU;
                ctx.R0 = ctx.R0 >> 13;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R3 = LibRecomp.Loads.Halfword(ctx.R0 + 0x4U, 0x18C918C9U);
                ctx.R1 = ctx.R3 << 1;
                ctx.R1 = ctx.R1 + ctx.R3;
                ctx.R1 = ctx.R1 << 2;
                ctx.R1 = ctx.R1 + ctx.R2;
                // R2 becomes the player pointer, R1 the player's first word and R0 the entry's
                // first word. The compare sets all four flags, but only Z selects the path.
                ctx.R2 = LibRecomp.Loads.Word(ctx.R1, 0x68006800U);
                ctx.R1 = LibRecomp.Loads.Word(ctx.R2, 0x42814281U);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 0xD102D102U);
                
                    uint op21 = ctx.R1, op212 = ctx.R0, res14 = op21 - op212;
                
                    ctx.N = (int)res14 < 0;
                    ctx.Z = res14 == 0U;
                    ctx.C = op21 >= op212;
                    ctx.V = (int)((op21 ^ op212) & (op21 ^ res14)) < 0;
                
                // Mismatched words leave the player untouched.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                
                        // Adding zero moves the player pointer into R0, the only argument set up
                        // for m4aMPlayStop.
                        uint op213 = ctx.R2, op214 = 0U, res15 = op213 + op214;
                
                        ctx.N = (int)res15 < 0;
                        ctx.Z = res15 == 0U;
                        ctx.C = res15 < op213;
                        ctx.V = (int)((op213 ^ res15) & (op214 ^ res15)) < 0;
                
                    ctx.R0 = res15;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80AF09BU;
                    Funcs.m4aMPlayStop(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80AF09AU)) { return; }
                }
                
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                // Pop {R0}
                uint sp2 = ctx.R13;
                uint addr2 = sp2;
                ctx.R0 = Read32(addr2, 0);
                ctx.R13 = sp2 + 0x4U;
                
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1U) != 0);
                if ((ctx.R0 & ~1U) != returnAddress) {
                    // A return target inside 0x80AF076 to 0x80AF0A7 throws; any other mismatch
                    // jumps.
                    if (((ctx.R0 & ~1U) - 0x80AF076U) < 0x32U) {
                        throw Recomp.JumpError("m4aSongNumStop", 0x80AF09CU, ctx.R0);
                    }
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }
            /// <summary>
            /// Uses the same lookup and comparison as m4aSongNumStop, but calls MPlayContinue on
            /// the player when the two words match.
            /// </summary>
            public static void m4aSongNumContinue(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1U;
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(7, 3, 4, 3, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                
                uint sp = ctx.R13;
                
                uint addr = sp - 4U;
                Write32(addr, ctx.R14);
                ctx.R13 = sp - 4U;
                ctx.R0 = ctx.R0 << 16;
                ctx.R2 = 0x9E8665CU;
                ctx.R1 = 0x9E866BCU;
                ctx.R0 = ctx.R0 >> 13;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R3 = LibRecomp.Loads.Halfword(ctx.R0 + 0x4U, 0x18C918C9U);
                ctx.R1 = ctx.R3 << 1;
                ctx.R1 = ctx.R1 + ctx.R3;
                ctx.R1 = ctx.R1 << 2;
                ctx.R1 = ctx.R1 + ctx.R2;
                // R2 becomes the player pointer, R1 the player's first word and R0 the entry's
                // first word, exactly as in m4aSongNumStop.
                ctx.R2 = LibRecomp.Loads.Word(ctx.R1, 0x68006800U);
                ctx.R1 = LibRecomp.Loads.Word(ctx.R2, 0x42814281U);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 0xD102D102U);
                
                    uint op21 = ctx.R1, op212 = ctx.R0, res14 = op21 - op212;
                
                    ctx.N = (int)res14 < 0;
                    ctx.Z = res14 == 0U;
                    ctx.C = op21 >= op212;
                    ctx.V = (int)((op21 ^ op212) & (op21 ^ res14)) < 0;
                
                // Mismatched words skip the call, and the method goes straight to the epilogue.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                
                        uint op213 = ctx.R2, op214 = 0U, res15 = op213 + op214;
                
                        ctx.N = (int)res15 < 0;
                        ctx.Z = res15 == 0U;
                        ctx.C = res15 < op213;
                        ctx.V = (int)((op213 ^ res15) & (op214 ^ res15)) < 0;
                
                    ctx.R0 = res15;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80AF0CFU;
                    Funcs.MPlayContinue(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80AF0CEU)) { return; }
                }
                
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                // Pop {R0}
                uint sp2 = ctx.R13;
                uint addr2 = sp2;
                ctx.R0 = Read32(addr2, 0);
                ctx.R13 = sp2 + 0x4U;
                
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1U) != 0);
                if ((ctx.R0 & ~1U) != returnAddress) {
                    // A return target inside 0x80AF0AA to 0x80AF0DB throws; any other mismatch
                    // jumps.
                    if (((ctx.R0 & ~1U) - 0x80AF0AAU) < 0x32U) {
                        throw Recomp.JumpError("m4aSongNumContinue", 0x80AF0D0U, ctx.R0);
                    }
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }
        }
    }
}
