/*
 * Two routines run Thumb-style register code against a shared RecompContext, emulated memory and a
 * cycle-counting Scheduler. SetMainMenuText looks up a word through a table reached from the
 * pointer stored at 0x203B34C. When that word differs from the one cached at offset 0x1A4 of the
 * pointed-to block, it stores the new word and calls sub_8035CC0 twice; for words 3 through 16 it
 * may also pass a per-value text address to SetMenuItems. sub_803623C sets the cache to 0xFFFFFFFF
 * before calling SetMainMenuText, then calls sub_8035CF4 once or twice depending on the result.
 * Both keep saved registers on the emulated stack and return either to their C# caller or through
 * an indirect jump.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static unsafe partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Returns R0 = 0 when the cached word already matches the looked-up one and R0 = 1 after a
        /// refresh; R4, R5 and R6 are restored from the stack before returning.
        /// </summary>
        public static void SetMainMenuText(RecompContext ctx) {
            // Entry R14 with the Thumb bit cleared; at exit, a popped return address equal to this
            // means a plain C# return, and anything else is dispatched as a jump.
            var callbackPtr = ctx.R14 & ~1u;
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(5, 2, 5, 2, 4);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                // Pending scheduler events are serviced only here at entry, not after the later
                // calls add cycles.
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4, R5, R6 and R14 as a 16-byte block, lowest address first, matching a Thumb
            // push.
            var sp = ctx.R13;
            sp -= 4 * 4;
            Memory.Write32(sp + 0x0, ctx.R4);
            Memory.Write32(sp + 0x4, ctx.R5);
            Memory.Write32(sp + 0x8, ctx.R6);
            Memory.Write32(sp + 0xC, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
            // The first 16 bytes account for the push; the second 16 reserve four outgoing stack
            // argument words that are filled before the SetMenuItems call.
            ctx.R13 -= 16;
            ctx.R13 -= 16;
            ctx.R6 = 0x203B34C;
            // R2 holds the pointer stored at 0x203B34C (p below); R6 keeps 0x203B34C across the
            // calls, which is possible because it is restored on exit.
            ctx.R2 = Loads.Word(ctx.R6, 590357296u);
            ctx.R0 = Loads.Word(ctx.R2 + 8, 1590779601u);
            ctx.R3 = 0x00000030;
            // The index is the signed halfword at p+0x30, each table entry is 8 bytes (shift by
            // 3), and the word at +4 of the entry becomes R5; for example, index 2 with the table
            // at T reads T+20.
            ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 403249161u);
            ctx.R1 <<= 3;
            ctx.R1 += ctx.R0;
            ctx.R5 = Loads.Word(ctx.R1 + 4, 4194368u);
            ctx.R0 = 0x000000D2;
            // 0xD2 << 1 = 0x1A4, so R1 = p+0x1A4, the cached word compared against R5.
            ctx.R0 <<= 1;
            ctx.R1 = ctx.R2 + ctx.R0;
            ctx.R0 = Loads.Word(ctx.R1, 3506688259u);
            {
                // Emulated CMP R0,R5; only Z is consulted next, and C set means no borrow.
                var old = ctx.R0;
                var res = ctx.R0 - ctx.R5;
                ctx.Z = res == 0;
                ctx.C = old >= ctx.R5;
                ctx.V = ((old ^ ctx.R5) & (old ^ res)) >> 31 != 0;
            }
            // Unchanged value: returns 0 without writing memory or calling anything.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0;
                ctx.Z = ctx.R0 == 0;
                ctx.N = ctx.R0 >> 31 != 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                // Caches the new value, so a repeated call with the same index returns 0.
                Memory.Write32(ctx.R1, ctx.R5);
                ctx.R4 = 0x000000A2;
                // 0xA2 << 1 = 0x144; R4 keeps this offset across the calls, so both sub_8035CC0
                // calls get p+0x144 in R0, the first with R1 = 2 and the second with R1 = 3.
                ctx.R4 <<= 1;
                {
                    var x = ctx.R2;
                    var y = ctx.R4;
                    var res = x + y;
                    ctx.C = res < x;
                    ctx.V = ((x ^ res) & (y ^ res)) >> 31 != 0;
                    ctx.R0 = res;
                }
                ctx.R1 = 0x2;
                ctx.Z = ctx.R1 == 0;
                ctx.N = ctx.R1 >> 31 != 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The link value carries the Thumb bit; the resume address passed to TryResumeAt
                // is the same address without it.
                ctx.R14 = 0x803605B;
                Funcs.sub_8035CC0(ctx);
                // When the callee leaves the runtime unwinding and execution cannot resume at the
                // instruction after this call, the function returns at once and skips its
                // epilogue.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803605A)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // R0 is reloaded from 0x203B34C instead of being reused, because the callee may
                // change R0 to R3.
                ctx.R0 = Loads.Word(ctx.R6, 553853187u);
                {
                    var x = ctx.R0;
                    var y = ctx.R4;
                    var res = x + y;
                    ctx.C = res < x;
                    ctx.V = ((x ^ res) & (y ^ res)) >> 31 != 0;
                    ctx.R0 = res;
                }
                ctx.R1 = 0x3;
                ctx.Z = ctx.R1 == 0;
                ctx.N = ctx.R1 >> 31 != 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8036065;
                Funcs.sub_8035CC0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8036064)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Subtracting 3 and then comparing with 13 unsigned: C set with Z clear means R0 >
                // 13, which skips the table. Words below 3 wrap to large numbers and are skipped
                // too; for example, R5 = 2 gives 0xFFFFFFFF.
                ctx.R0 = ctx.R5 - 3;
                {
                    var old = ctx.R0;
                    var res = ctx.R0 - 0xD;
                    ctx.Z = res == 0;
                    ctx.C = old >= 0xD;
                    ctx.V = ((old ^ 0xD) & (old ^ res)) >> 31 != 0;
                }
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    // Indexes a table of 14 words at 0x803607C; for example, R5 = 5 gives R0 = 2
                    // and reads the entry at 0x8036084.
                    ctx.R0 <<= 2;
                    ctx.R1 = 0x803607C;
                    {
                        var x = ctx.R0;
                        var y = ctx.R1;
                        var res = x + y;
                        ctx.C = res < x;
                        ctx.V = ((x ^ res) & (y ^ res)) >> 31 != 0;
                        ctx.R0 = res;
                    }
                    ctx.R0 = Loads.Word(ctx.R0, 0u);
                    uint switchVariable = ctx.R0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    // textPtr stays 0 for target 0x8036224, which skips SetMenuItems and falls
                    // through to returning 1. textTag is only the tag handed to the load from
                    // 0x203B34C, and it differs between cases.
                    uint textPtr = 0;
                    uint textTag = 581051042u;
                    bool directCall = false;
                    bool skipsBranchFetch = false;
                    // Bit 0 of the loaded target is masked off, and any target not listed throws a
                    // SwitchError naming 0x8036074.
                    switch (switchVariable & ~1u) {
                    case 0x80360B4:
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 3, 2, 2, 2);
                        textPtr = 0x80E6030;
                        break;
                    case 0x80360D4:
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 3, 2, 2, 2);
                        textPtr = 0x80E5F80;
                        textTag = 597828514u;
                        break;
                    case 0x80360F4:
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 3, 2, 2, 2);
                        textPtr = 0x80E5F1C;
                        break;
                    case 0x8036114:
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 3, 2, 2, 2);
                        textPtr = 0x80E5CCC;
                        textTag = 597828514u;
                        break;
                    case 0x8036134:
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 3, 2, 2, 2);
                        textPtr = 0x80E5DA0;
                        break;
                    case 0x8036154:
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 3, 2, 2, 2);
                        textPtr = 0x80E5DF0;
                        textTag = 597828514u;
                        break;
                    case 0x8036174:
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 3, 2, 2, 2);
                        textPtr = 0x80E5D0C;
                        break;
                    case 0x8036194:
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 3, 2, 2, 2);
                        textPtr = 0x80E5E5C;
                        textTag = 597828514u;
                        break;
                    case 0x80361B4:
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 3, 2, 2, 2);
                        textPtr = 0x80E5EBC;
                        break;
                    case 0x80361D4:
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 3, 1, 2, 2);
                        textPtr = 0x80E5FCC;
                        textTag = 597828514u;
                        // skipsBranchFetch drops only the extra branch fetch before the call.
                        // directCall, set only for 0x8036204, skips both pre-call fetch groups and
                        // links back to 0x8036225.
                        skipsBranchFetch = true;
                        break;
                    case 0x8036204:
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(8, 4, 3, 5, 2);
                        textPtr = 0x80E5D48;
                        directCall = true;
                        break;
                    case 0x8036224:
                        break;
                    default: throw Recomp.SwitchError("SetMainMenuText", 0x8036074, switchVariable);
                    }

                    if (textPtr != 0) {
                        ctx.R0 = 0x203B34C;
                        // Arguments for SetMenuItems: R0 = p+4, R1 = p+0x144, R3 = 0x80E5CB4, R2
                        // ends as 2, and the four stack words are textPtr followed by three zeros.
                        ctx.R1 = Loads.Word(ctx.R0, textTag);
                        ctx.R0 = ctx.R1 + 4;
                        ctx.R2 = 0x000000A2;
                        ctx.R2 <<= 1;
                        {
                            var x = ctx.R1;
                            var y = ctx.R2;
                            var res = x + y;
                            ctx.C = res < x;
                            ctx.V = ((x ^ res) & (y ^ res)) >> 31 != 0;
                            ctx.R1 = res;
                        }
                        ctx.R3 = 0x80E5CB4;
                        ctx.R2 = textPtr;
                        if (!directCall) {
                            if (!skipsBranchFetch) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 2, 2, 2, 0);
                        }
                        // The stack word must be written while R2 still holds textPtr, before R2
                        // is reused for the zeros and then set to 2.
                        Memory.Write32(ctx.R13, ctx.R2);
                        ctx.R2 = 0x0;
                        Memory.Write32(ctx.R13 + 4, ctx.R2);
                        Memory.Write32(ctx.R13 + 8, ctx.R2);
                        Memory.Write32(ctx.R13 + 12, ctx.R2);
                        ctx.R2 = 0x2;
                        ctx.Z = ctx.R2 == 0;
                        ctx.N = ctx.R2 >> 31 != 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = directCall ? 0x8036225u : 0x80361F5u;
                        Funcs.SetMenuItems(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(directCall ? 0x8036224u : 0x80361F4u)) return;
                        if (!directCall) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // Every path that reached the store returns 1, whether or not SetMenuItems ran.
                ctx.R0 = 1;
                ctx.Z = ctx.R0 == 0;
                ctx.N = ctx.R0 >> 31 != 0;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Drops the argument area first, then pops R4 to R6; the saved R14 is read separately
            // into R1.
            ctx.R13 += 4 * 4;
            var restore = ctx.R13;
            ctx.R4 = Memory.Read32(restore + 0x0, 1191724808u);
            ctx.R5 = Memory.Read32(restore + 0x4, 1191724808u);
            ctx.R6 = Memory.Read32(restore + 0x8, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(restore, 3);
            ctx.R13 = restore + 4 * 3;
            ctx.R1 = Memory.Read32(ctx.R13, 0u);
            ctx.R13 += 4;
            uint returnAddress = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(returnAddress, (returnAddress & 1) != 0);
            if ((returnAddress & ~1u) != callbackPtr) {
                // A return address inside this function's own range, 0x8036026 through 0x803623B,
                // is not a valid target and throws a JumpError; other addresses go through
                // IndirectJump.
                if ((returnAddress & ~1u) - 0x8036026u < 0x216u) throw Recomp.JumpError("SetMainMenuText", 0x803622C, returnAddress);
                Recomp.IndirectJump(ctx, returnAddress);
            }
        }
    
        /// <summary>
        /// Pushes only R4 and R14, and keeps 0x203B34C in R4 across all five calls.
        /// </summary>
        public static void sub_803623C(RecompContext ctx) {
            var callbackPtr = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            var sp = ctx.R13;
            sp -= 4 * 2;
            Memory.Write32(sp + 0x0, ctx.R4);
            Memory.Write32(sp + 0x4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
            ctx.R13 -= 8;
            ctx.R4 = 0x203B34C;
            // The first call passes sub_8035CC0 the pointer stored at 0x203B34C plus 0x144, with
            // R1 = 1.
            ctx.R0 = Loads.Word(ctx.R4, 4784201u);
            ctx.R1 = 0x000000A2;
            ctx.R1 <<= 1;
            {
                var x = ctx.R0;
                var y = ctx.R1;
                var res = x + y;
                ctx.C = res < x;
                ctx.V = ((x ^ res) & (y ^ res)) >> 31 != 0;
                ctx.R0 = res;
            }
            ctx.R1 = 1;
            ctx.Z = ctx.R1 == 0;
            ctx.N = ctx.R1 >> 31 != 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x803624F;
            Funcs.sub_8035CC0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803624E)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8036253;
            Funcs.SetMainMenuItems(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8036252)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 3, 0, 1);
            ctx.R0 = Loads.Word(ctx.R4, 4784201u);
            ctx.R1 = 0x000000D2;
            ctx.R1 <<= 1;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = 0x1;
            {
                // 0 - 1 = 0xFFFFFFFF, with flags set as for a NEG. Storing it at p+0x1A4 makes the
                // SetMainMenuText call below see a mismatch unless the looked-up word is itself
                // 0xFFFFFFFF.
                var old = 0u;
                var res = old - ctx.R1;
                ctx.N = res >> 31 != 0;
                ctx.Z = res == 0;
                ctx.C = old >= ctx.R1;
                ctx.V = ((old ^ ctx.R1) & (old ^ res)) >> 31 != 0;
                ctx.R1 = res;
            }
            Memory.Write32(ctx.R0, ctx.R1);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8036265;
            Funcs.SetMainMenuText(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8036264)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of SetMainMenuText's result, so a return
            // of 1 takes the else branch and 0 skips it.
            ctx.R0 <<= 24;
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                // After a refresh, sub_8035CF4 is called with the pointer stored at 0x203B34C plus
                // 4, R1 = 2 and R2 = 0.
                ctx.R0 = Loads.Word(ctx.R4, 553787650u);
                {
                    var x = ctx.R0;
                    var y = 4u;
                    var res = x + y;
                    ctx.C = res < x;
                    ctx.V = ((x ^ res) & (y ^ res)) >> 31 != 0;
                    ctx.R0 = res;
                }
                ctx.R1 = 0x2;
                ctx.R2 = 0;
                ctx.Z = ctx.R2 == 0;
                ctx.N = ctx.R2 >> 31 != 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8036277;
                Funcs.sub_8035CF4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8036276)) return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // This call always follows, with the same pointer plus 4, R1 = 0 and R2 = 1.
            ctx.R0 = Loads.Word(ctx.R4, 553656576u);
            {
                var x = ctx.R0;
                var y = 4u;
                var res = x + y;
                ctx.C = res < x;
                ctx.V = ((x ^ res) & (y ^ res)) >> 31 != 0;
                ctx.R0 = res;
            }
            ctx.R1 = 0;
            ctx.R2 = 0x1;
            ctx.Z = ctx.R2 == 0;
            ctx.N = ctx.R2 >> 31 != 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8036283;
            Funcs.sub_8035CF4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8036282)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Pops R4, then the saved R14 into R0, so at exit R0 holds the return address rather
            // than a callee result.
            ctx.R4 = Memory.Read32(ctx.R13, 1191200512u);
            ctx.R13 += 4;
            ctx.R0 = Memory.Read32(ctx.R13, 3008148300u);
            ctx.R13 += 4;
            uint returnAddress = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(returnAddress, (returnAddress & 1) != 0);
            if ((returnAddress & ~1u) != callbackPtr) {
                // The self-range check covers 0x803623E through 0x803628B; a return address in it
                // throws instead of jumping.
                if ((returnAddress & ~1u) - 0x803623Eu < 0x4Eu) throw Recomp.JumpError("sub_803623C", 0x8036286, returnAddress);
                Recomp.IndirectJump(ctx, returnAddress);
            }
        }
    }
}
