/*
 * Stops sound playback on the emulated CPU registers held in ctx. The path depends on the 16-bit
 * ID passed in R0. ID 997 stops five music players and resets their 8-byte status records. An ID
 * that IsSoundEffect accepts stops the single player that GetMusicPlayerIndex selects, and only
 * when that player's record still holds the ID. ID 998, or any other ID that IsFanfare accepts,
 * may stop the player at 0x2000970 and rewrite the halfword at 0x202D68E. The method saves R4–R10
 * and the return address on the emulated stack, adds to Scheduler.Cycles as it runs, and restores
 * the registers before jumping to the popped address.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void StopFanfareSE(RecompContext ctx) {
            // Expected return address with bit 0 cleared. The epilogue compares the popped return
            // target with it to tell a plain return from a jump elsewhere.
            ulong normalResult = ctx.R14 & ~1u;
            // Add the entry cost, then run any scheduler events already due before guest state is
            // touched.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 3, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Push R4–R7 and R14 as five words (20 bytes). The epilogue reads R4–R7 from SP+0 to
            // SP+0xC and the return address from SP+0x10, so these offsets must stay matched.
            ctx.R13 -= 20;
            Memory.Write32(ctx.R13 + 0x0, ctx.R4);
            Memory.Write32(ctx.R13 + 0x4, ctx.R5);
            Memory.Write32(ctx.R13 + 0x8, ctx.R6);
            Memory.Write32(ctx.R13 + 0xC, ctx.R7);
            Memory.Write32(ctx.R13 + 0x10, ctx.R14);
            // Scheduler.Cycles is reduced by SequentialSaving for the five consecutive words just
            // written at the new SP.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
            // R8–R10 are copied through R5–R7 so they can be pushed as a second 12-byte block. The
            // epilogue reads them back into R3–R5 and copies them to R8–R10 in the same order.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            ctx.R13 -= 12;
            Memory.Write32(ctx.R13 + 0x0, ctx.R5);
            Memory.Write32(ctx.R13 + 0x4, ctx.R6);
            Memory.Write32(ctx.R13 + 0x8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            // Shifting left and then right by 16 zero-extends the argument. For example, R0 =
            // 0x123403E5 gives R5 = 0x03E5 (997). R5 holds this ID for the rest of the method.
            ctx.R0 = ctx.R0 << 16;
            ctx.R5 = ctx.R0 >> 16;
            // R8 keeps 997 until the end. It is both the value compared next and the value written
            // into every status halfword this method resets.
            ctx.R0 = 997;
            ctx.R8 = ctx.R0;
            {
                // Compare the ID with 997; only Z is tested afterwards. Equal takes the stop-all
                // path in the final else, and any other ID goes through IsSoundEffect.
                var op1 = ctx.R5;
                var op2 = ctx.R8;
                var result = op1 - op2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = op1 >= op2;
                ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    // Adding zero with flags copies the ID into R0 as the argument for the next
                    // call.
                    var op1 = ctx.R5;
                    var op2 = (uint)0;
                    var result = op1 + op2;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < op1;
                    ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
                    ctx.R0 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 receives the return address with bit 0 set, and TryResumeAt receives the
                // same address with bit 0 cleared, so each such pair of constants must change
                // together.
                ctx.R14 = 0x800C303;
                Funcs.IsSoundEffect(ctx);
                // If the callee began an unwind, this method continues only when Recomp can resume
                // at this call site. Otherwise it returns at once and skips its own epilogue.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800C302)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the result counts. Shifting left by 24 gives zero when that
                // byte is zero (0x00000100 becomes 0), which leads to the fanfare checks; a
                // non-zero byte leads to the sound-effect branch.
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                    // The second special ID, 998, is compared against the same R5 without
                    // reloading it.
                    ctx.R0 = 998;
                    {
                        var op1 = ctx.R5;
                        var op2 = ctx.R0;
                        var result = op1 - op2;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = op1 >= op2;
                        ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
                    }
                    // IDs other than 998 must pass IsFanfare before anything is stopped.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            var op1 = ctx.R5;
                            var op2 = (uint)0;
                            var result_1 = op1 + op2;
                            ctx.N = (int)result_1 < 0;
                            ctx.Z = result_1 == 0;
                            ctx.C = result_1 < op1;
                            ctx.V = (int)((op1 ^ result_1) & (op2 ^ result_1)) < 0;
                            ctx.R0 = result_1;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x800C3AF;
                        Funcs.IsFanfare(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800C3AE)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Same low-byte test as for IsSoundEffect. A zero byte falls through to
                        // the epilogue with nothing stopped.
                        ctx.R0 = ctx.R0 << 24;
                        {
                            var op1 = ctx.R0;
                            var op2 = (uint)0;
                            var result = op1 - op2;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = op1 >= op2;
                            ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
                        }
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x800C3B9;
                            // The low byte returned here is kept in R4 and later decides whether
                            // EnableInterrupts runs, so R4 must survive the stop below.
                            Funcs.DisableInterrupts(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800C3B8)) return;
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                            ctx.R0 = ctx.R0 << 24;
                            ctx.R4 = ctx.R0 >> 24;
                            // The halfword at 0x202D690 gates the stop. Zero skips straight to the
                            // interrupt check.
                            ctx.R0 = 0x202D690;
                            ctx.R0 = Loads.Halfword(ctx.R0, 3490238472u);
                            ctx.Z = ctx.R0 == 0;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else {
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                                ctx.R1 = 0x202D68E;
                                // The halfword at 0x202D68E is compared with the requested ID, and
                                // only a match stops the player.
                                ctx.R0 = Loads.Halfword(ctx.R1, 3506753796u);
                                {
                                    var op1 = ctx.R0;
                                    var op2 = ctx.R5;
                                    var result_1 = op1 - op2;
                                    ctx.N = (int)result_1 < 0;
                                    ctx.Z = result_1 == 0;
                                    ctx.C = op1 >= op2;
                                    ctx.V = (int)((op1 ^ op2) & (op1 ^ result_1)) < 0;
                                }
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 2, 1, 0);
                                    // The halfword is overwritten with 997 from R8 before
                                    // 0x2000970 is passed in R0 to m4aMPlayStop. A second call
                                    // with the same ID then no longer matches.
                                    ctx.R2 = ctx.R8;
                                    Memory.Write16(ctx.R1, (ushort)ctx.R2);
                                    ctx.R0 = 0x2000970;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x800C3D7;
                                    Funcs.m4aMPlayStop(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800C3D6)) return;
                                }
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            {
                                // R4 holds the low byte saved from DisableInterrupts; zero skips
                                // EnableInterrupts.
                                var op1 = ctx.R4;
                                var op2 = (uint)0;
                                var result_1 = op1 - op2;
                                ctx.N = (int)result_1 < 0;
                                ctx.Z = result_1 == 0;
                                ctx.C = op1 >= op2;
                                ctx.V = (int)((op1 ^ op2) & (op1 ^ result_1)) < 0;
                            }
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x800C3DF;
                                Funcs.EnableInterrupts(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800C3DE)) return;
                            }
                        }
                    }
                    else {
                        // Path for ID 998. It has the same guard on 0x202D690 as the IsFanfare
                        // path, but the test on 0x202D68E below is different.
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x800C36F;
                        Funcs.DisableInterrupts(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800C36E)) return;
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.R4 = ctx.R0 >> 24;
                        ctx.R0 = 0x202D690;
                        ctx.R0 = Loads.Halfword(ctx.R0, 3490238472u);
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                            ctx.R1 = 0x202D68E;
                            ctx.R0 = Loads.Halfword(ctx.R1, 3489976324u);
                            {
                                // Here the stop happens whenever the halfword at 0x202D68E is not
                                // already 997, whatever value it holds. A value equal to 997 skips
                                // the stop.
                                var op1 = ctx.R0;
                                var op2 = ctx.R8;
                                var result_1 = op1 - op2;
                                ctx.N = (int)result_1 < 0;
                                ctx.Z = result_1 == 0;
                                ctx.C = op1 >= op2;
                                ctx.V = (int)((op1 ^ op2) & (op1 ^ result_1)) < 0;
                            }
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 2, 1, 0);
                                ctx.R0 = ctx.R8;
                                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                                ctx.R0 = 0x2000970;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x800C38D;
                                Funcs.m4aMPlayStop(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800C38C)) return;
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            // As on the other paths, the saved low byte in R4 decides whether
                            // EnableInterrupts runs.
                            var op1 = ctx.R4;
                            var op2 = (uint)0;
                            var result_1 = op1 - op2;
                            ctx.N = (int)result_1 < 0;
                            ctx.Z = result_1 == 0;
                            ctx.C = op1 >= op2;
                            ctx.V = (int)((op1 ^ op2) & (op1 ^ result_1)) < 0;
                        }
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x800C395;
                            Funcs.EnableInterrupts(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800C394)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        // Sound-effect path: the ID is passed to GetMusicPlayerIndex.
                        var op1 = ctx.R5;
                        var op2 = (uint)0;
                        var result = op1 + op2;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < op1;
                        ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
                        ctx.R0 = result;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x800C30F;
                    Funcs.GetMusicPlayerIndex(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800C30E)) return;
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(9, 2, 3, 0, 3);
                    // The index is zero-extended to 16 bits and selects entries in two parallel
                    // tables. It picks a 12-byte entry at 0x9E8665C, whose first word is loaded
                    // into R7, and an 8-byte record at 0x3000FD8, whose address is kept in R4. For
                    // index 3, R1 = 0x9E8665C + 36 = 0x9E86680 and R4 = 0x3000FD8 + 24 =
                    // 0x3000FF0.
                    ctx.R0 = ctx.R0 << 16;
                    ctx.R0 = ctx.R0 >> 16;
                    ctx.R2 = 0x9E8665C;
                    // The shifts and adds compute (R0*2 + R0)*4, which equals R0*12.
                    ctx.R1 = ctx.R0 << 1;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R1 = ctx.R1 << 2;
                    ctx.R1 = ctx.R1 + ctx.R2;
                    ctx.R7 = Loads.Word(ctx.R1, 1225017604u);
                    ctx.R2 = ctx.R0 << 3;
                    ctx.R1 = 0x3000FD8;
                    ctx.R4 = ctx.R2 + ctx.R1;
                    {
                        // After subtracting 1, C set and Z clear means the index is above 1
                        // (unsigned). Indices 0 and 1 go to nullsub_21 instead.
                        var op1 = ctx.R0;
                        var op2 = (uint)1;
                        var result_1 = op1 - op2;
                        ctx.N = (int)result_1 < 0;
                        ctx.Z = result_1 == 0;
                        ctx.C = op1 >= op2;
                        ctx.V = (int)((op1 ^ op2) & (op1 ^ result_1)) < 0;
                    }
                    if (ctx.C && !ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x800C33D;
                        Funcs.DisableInterrupts(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800C33C)) return;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.R6 = ctx.R0 >> 24;
                        // The record's halfword at +2 must equal the requested ID; any other value
                        // leaves the player running.
                        ctx.R0 = Loads.Halfword(ctx.R4 + 0x2, 3507081481u);
                        ctx.Z = ctx.R0 == ctx.R5;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // The word loaded from the 12-byte entry is the argument passed to
                            // m4aMPlayStop.
                            ctx.R0 = ctx.R7;
                            {
                                var op1 = ctx.R0;
                                var op2 = (uint)0;
                                var result_1 = op1 + op2;
                                ctx.N = (int)result_1 < 0;
                                ctx.Z = result_1 == 0;
                                ctx.C = result_1 < op1;
                                ctx.V = (int)((op1 ^ result_1) & (op2 ^ result_1)) < 0;
                                ctx.R0 = result_1;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x800C34D;
                            Funcs.m4aMPlayStop(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800C34C)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 2, 1, 2, 0);
                            // Reset the 8-byte record. The halfwords at +0 and +4 become 0, the
                            // halfword at +2 becomes 997 from R8, and the byte at +6 becomes 0;
                            // the byte at +7 is not written.
                            ctx.R1 = 0;
                            ctx.R0 = 0;
                            Memory.Write16(ctx.R4 + 0x0, (ushort)ctx.R0);
                            ctx.R2 = ctx.R8;
                            Memory.Write16(ctx.R4 + 0x2, (ushort)ctx.R2);
                            Memory.Write16(ctx.R4 + 0x4, (ushort)ctx.R0);
                            Memory.Write8(ctx.R4 + 0x6, (byte)ctx.R1);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            // R6 holds the low byte from DisableInterrupts and decides whether
                            // EnableInterrupts runs.
                            var op1 = ctx.R6;
                            var op2 = (uint)0;
                            var result_1 = op1 - op2;
                            ctx.N = (int)result_1 < 0;
                            ctx.Z = result_1 == 0;
                            ctx.C = op1 >= op2;
                            ctx.V = (int)((op1 ^ op2) & (op1 ^ result_1)) < 0;
                        }
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x800C363;
                            Funcs.EnableInterrupts(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800C362)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            // For indices 0 and 1, the ID is passed to nullsub_21 and this method
                            // changes nothing else.
                            var op1 = ctx.R5;
                            var op2 = (uint)0;
                            var result_1 = op1 + op2;
                            ctx.N = (int)result_1 < 0;
                            ctx.Z = result_1 == 0;
                            ctx.C = result_1 < op1;
                            ctx.V = (int)((op1 ^ result_1) & (op2 ^ result_1)) < 0;
                            ctx.R0 = result_1;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x800C32F;
                        Funcs.nullsub_21(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800C32E)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x800C2B3;
                // Stop-all path for ID 997, run with interrupts disabled. The returned low byte is
                // kept in R9 because R4–R7 are all used by the loop.
                Funcs.DisableInterrupts(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800C2B2)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(10, 2, 1, 1, 1);
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = ctx.R0 >> 24;
                ctx.R9 = ctx.R0;
                // Loop setup. R4 points at the record for index 2 (0x3000FD8 + 2*8 = 0x3000FE8)
                // and R6 at the 12-byte entry for index 2 (0x9E8665C + 24). R5 counts down from 4,
                // and R7 and R10 hold the zeros to store.
                ctx.R4 = 0x3000FE8;
                ctx.R0 = 0x9E8665C;
                ctx.R1 = 0;
                ctx.R10 = ctx.R1;
                ctx.R7 = 0;
                ctx.R6 = ctx.R0;
                {
                    var op1 = ctx.R6;
                    var op2 = (uint)24;
                    var result = op1 + op2;
                    ctx.C = result < op1;
                    ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
                    ctx.R6 = result;
                }
                ctx.R5 = 4;
                ctx.N = (int)ctx.R5 < 0;
                ctx.Z = ctx.R5 == 0;
                // Each pass stops the player whose pointer is the first word of the current
                // 12-byte entry. It then resets the matching 8-byte record the same way as the
                // single-player path and advances R6 by 12 and R4 by 8.
                while (true) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                    // Pending events are checked on every pass of the loop, not only at entry.
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R0 = Loads.Word(ctx.R6, 4202297977u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x800C2CF;
                    Funcs.m4aMPlayStop(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800C2CE)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 3, 3, 1, 0);
                    Memory.Write16(ctx.R4 + 0x0, (ushort)ctx.R7);
                    ctx.R2 = ctx.R8;
                    Memory.Write16(ctx.R4 + 0x2, (ushort)ctx.R2);
                    Memory.Write16(ctx.R4 + 0x4, (ushort)ctx.R7);
                    ctx.R0 = ctx.R10;
                    Memory.Write8(ctx.R4 + 0x6, (byte)ctx.R0);
                    ctx.R6 = ctx.R6 + 12;
                    ctx.R5 = ctx.R5 - 1;
                    ctx.R4 = ctx.R4 + 8;
                    {
                        var op1 = ctx.R5;
                        var op2 = (uint)0;
                        var result = op1 - op2;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = op1 >= op2;
                        ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
                    }
                    // The loop exits when N != V, meaning R5 is below zero as a signed value. R5
                    // goes 4, 3, 2, 1, 0, -1, so the body runs five times and covers indices 2
                    // through 6.
                    if (ctx.N != ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R9, saved from DisableInterrupts before the loop, decides whether
                // EnableInterrupts runs.
                ctx.R1 = ctx.R9;
                {
                    var op1 = ctx.R1;
                    var op2 = (uint)0;
                    var result = op1 - op2;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = op1 >= op2;
                    ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x800C2EF;
                    Funcs.EnableInterrupts(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800C2EE)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // Epilogue reached by every path that is not cut short by an unwind. It pops the three
            // high-register words, then R4–R7, then the return address.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            // The pop order mirrors the second push: SP+0, SP+4 and SP+8 hold the saved R8, R9 and
            // R10.
            ctx.R3 = Memory.Read32(ctx.R13 + 0x0, 1184974497u);
            ctx.R4 = Memory.Read32(ctx.R13 + 0x4, 1184974497u);
            ctx.R5 = Memory.Read32(ctx.R13 + 0x8, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            ctx.R13 += 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            ctx.R4 = Memory.Read32(ctx.R13 + 0x0, 1191200512u);
            ctx.R5 = Memory.Read32(ctx.R13 + 0x4, 1191200512u);
            ctx.R6 = Memory.Read32(ctx.R13 + 0x8, 1191200512u);
            ctx.R7 = Memory.Read32(ctx.R13 + 0xC, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
            ctx.R13 += 16;
            // The return address is popped into R0, so R0 is overwritten on the way out.
            ctx.R0 = Memory.Read32(ctx.R13, 3599816336u);
            ctx.R13 += 4;
            var jumpTarget = ctx.R0;
            // Bit 0 of the target is passed to JumpCycles along with the address to price the
            // jump.
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) == 1);
            // A target equal to normalResult simply ends this C# method, returning to its caller.
            // Any other target counts as a jump elsewhere.
            if ((jumpTarget & ~1u) != normalResult) {
                // The unsigned subtraction checks both bounds at once, because a target below
                // 0x800C29A wraps to a huge value. Only targets in [0x800C29A, 0x800C3F8) throw,
                // and that range contains every return address this method places in R14.
                if ((jumpTarget & ~1u) - 0x800C29Au < 350u) throw Recomp.JumpError("StopFanfareSE", 0x800C3EAu, jumpTarget);
                // Any other mismatched target is handed to Recomp.IndirectJump together with ctx.
                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }
    }
}
