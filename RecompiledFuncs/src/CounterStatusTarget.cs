/*
 * Two status handlers that run register-level guest code against a RecompContext. Each one saves
 * registers to the emulated stack and checks the R1 target with EntityIsValid. If the low byte of
 * that result is nonzero, it updates status bytes at offsets 196 and 197 of the structure whose
 * address is stored at the target's offset 112, then shows a message. Both add to Scheduler.Cycles
 * for each step, and on entry they call Recomp.HandleEvents once the count reaches
 * Scheduler.NextEvent. After every nested call they check Recomp.IsUnwinding and return at once
 * unless TryResumeAt accepts the resume point.
 */
namespace RecompiledFuncs;

using AGBModern;
using LibRecomp;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void CounterStatusTarget(RecompContext ctx) {
            // Sets flags the way a flag-setting move would: N takes bit 31, Z is set only for
            // zero, and C and V are both cleared. For example, 0x80000000 gives N true and Z
            // false. The value comes back unchanged so it can be assigned straight to a register.
            static uint MoveWithFlags(RecompContext c, uint value) {
                c.N = (int)value < 0;
                c.Z = value == 0u;
                c.C = false;
                c.V = false;
                return value;
            }

            // This is the entry R14 with bit 0 cleared. The epilogue compares the popped return
            // value against it to choose between a plain C# return and an indirect jump.
            uint savedPc = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 2, 2, 0, 0);
            // Pending scheduler events are serviced before any stack write, once the cycle counter
            // has reached NextEvent.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint _sp0 = ctx.R13;
            // Five words go below the current stack pointer in ascending order, with R4 at the
            // lowest address and R14 at SP-4. R13 is lowered only after all five writes, and the
            // epilogue pops this same layout, so the order and count must match.
            uint _addr1 = (ctx.R13 - 20);
            Memory.Write32(_addr1, ctx.R4);
            Memory.Write32((_addr1 + 4), ctx.R5);
            Memory.Write32((_addr1 + 8), ctx.R6);
            Memory.Write32((_addr1 + 12), ctx.R7);
            Memory.Write32((_addr1 + 16), ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr1, 5);
            ctx.R13 = (_sp0 - 20);
            // R8 is saved by copying it through R7 and pushing it as a sixth word at the new stack
            // top. The epilogue pops it first, through R3.
            ctx.R7 = ctx.R8;
            uint _sp2 = ctx.R13;
            Memory.Write32((_sp2 - 4), ctx.R7);
            ctx.R13 = (_sp2 - 4);
            // R8 keeps argument R0 and R4 keeps argument R1 across the nested calls, because R0 to
            // R2 are overwritten for each call.
            ctx.R8 = ctx.R0;
            ctx.R4 = ctx.R1;
            // Shifting left and then right by 24 keeps only the low byte of R2; for example,
            // 0x1234 becomes 0x34. R7 then holds that byte for the comparison and the store at
            // offset 196.
            ctx.R2 = ctx.R2 << 24;
            ctx.R7 = ctx.R2 >> 24;
            ctx.R0 = MoveWithFlags(ctx, ctx.R4);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Before each nested call, R14 gets an odd value, and TryResumeAt is passed that value
            // minus one. If unwinding is active and resumption there is refused, the method
            // returns at once without restoring registers or the stack.
            ctx.R14 = 134715317u;
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134715316u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of EntityIsValid's result matters. Shifting it to the top makes Z
            // true exactly when that byte is zero, and a zero byte skips straight to the epilogue.
            ctx.R0 = ctx.R0 << 24;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                // R6 is the word stored at offset 112 of the R1 argument; the offsets 196 and 197
                // below are relative to it.
                ctx.R6 = Loads.Word(ctx.R4 + 112u, 471931937u);
                ctx.R0 = 33742744u;
                ctx.R1 = MoveWithFlags(ctx, ctx.R4);
                ctx.R2 = MoveWithFlags(ctx, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134715335u;
                Funcs.SubstitutePlaceholderStringTags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134715334u)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R5 = ctx.R6;
                ctx.R5 += 196u;
                // R5 keeps the address R6+196 and is reused after nullsub_57 to reread the same
                // byte.
                ctx.R0 = Memory.Read8(ctx.R5, 3507212555u);
                ctx.Z = ctx.R0 == ctx.R7;
                // If the byte at offset 196 already equals the low byte of R2, only the message
                // loaded from 135246092 is shown. The turn count, the stored byte and
                // UpdateStatusIconFlags are all skipped.
                if (ctx.Z) {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 135246092u;
                    ctx.R2 = Loads.Word(ctx.R0, 471931937u);
                    ctx.R0 = ctx.R8;
                    ctx.R1 = MoveWithFlags(ctx, ctx.R4);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134715357u;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134715356u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = MoveWithFlags(ctx, ctx.R4);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134715375u;
                    Funcs.nullsub_57(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134715374u)) {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // The byte is read again here instead of reusing the value from before the
                    // call, so any change nullsub_57 makes is picked up.
                    ctx.R0 = Memory.Read8(ctx.R5, 3490369546u);
                    ctx.Z = ctx.R0 == 4u;
                    // Values 4 and 10 skip CalculateStatusTurns and leave offset 197 unchanged;
                    // every other value gets a new turn count.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.Z = ctx.R0 == 10u;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                            ctx.R1 = 135220888u;
                            ctx.R0 = MoveWithFlags(ctx, ctx.R4);
                            ctx.R2 = MoveWithFlags(ctx, 0u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134715395u;
                            Funcs.CalculateStatusTurns(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134715394u)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 0, 0, 0);
                            // The stored count is CalculateStatusTurns' result plus one, truncated
                            // to a byte. A result of 5 stores 6, while 255 wraps to 0.
                            ctx.R0 += 1;
                            ctx.R1 = ctx.R6;
                            ctx.R1 += 197u;
                            Memory.Write8(ctx.R1, (byte)(ctx.R0));
                        }
                    }
                    // The skip path and the calculate path rejoin here. Together they write the
                    // new byte into offset 196, show the message loaded from 135246048 and refresh
                    // the status icons.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 1, 2, 0);
                    ctx.R0 = ctx.R6;
                    ctx.R0 += 196u;
                    Memory.Write8(ctx.R0, (byte)(ctx.R7));
                    ctx.R0 = 135246048u;
                    ctx.R2 = Loads.Word(ctx.R0, 471931937u);
                    ctx.R0 = ctx.R8;
                    ctx.R1 = MoveWithFlags(ctx, ctx.R4);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134715421u;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134715420u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = MoveWithFlags(ctx, ctx.R4);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134715427u;
                    Funcs.UpdateStatusIconFlags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134715426u)) {
                        return;
                    }
                }
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            var _sp3 = ctx.R13;
            var _addr4 = _sp3;
            // The epilogue pops the saved R8 copy first, then R4 to R7, then the saved R14 value
            // into R0. This undoes the prologue's 24 bytes in reverse.
            ctx.R3 = Memory.Read32(_addr4, 3169893616u);
            ctx.R13 = _sp3 + 4;
            ctx.R8 = ctx.R3;
            var _sp5 = ctx.R13;
            var _addr6 = _sp5;
            ctx.R4 = Memory.Read32(_addr6, 0x470C2900);
            ctx.R5 = Memory.Read32(_addr6 + 4, 0x470C2900);
            ctx.R6 = Memory.Read32(_addr6 + 8, 0x470C2900);
            ctx.R7 = Memory.Read32(_addr6 + 12, 0x470C2900);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr6, 4);
            ctx.R13 = _sp5 + 16;
            var _sp7 = ctx.R13;
            var _addr8 = _sp7;
            ctx.R0 = Memory.Read32(_addr8, 0x4E971C18);
            ctx.R13 = _sp7 + 4;
            var _jump9 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_jump9, (_jump9 & 1u) != 0u);
            // A popped value equal to the entry R14 means a normal return to the C# caller;
            // anything else is dispatched through Recomp.IndirectJump.
            if ((_jump9 & ~1u) != savedPc) {
                // The unsigned subtraction folds both bounds into one test. Targets from 134715298
                // up to 134715298+145 pass it and throw JumpError, while a lower target wraps to a
                // huge value and fails it.
                if ((_jump9 & ~1u) - 134715298u < 146u) {
                    throw Recomp.JumpError("CounterStatusTarget", 134715434u, _jump9);
                }
                Recomp.IndirectJump(ctx, _jump9);
            }
        }
        
        /// <summary>
        /// Uses the same frame and unwinding pattern as CounterStatusTarget, with R6 holding
        /// argument R0 and R4 holding argument R1. The difference is that the status byte at offset
        /// 196 is compared with the fixed value 2 rather than a caller-supplied byte.
        /// </summary>
        public static void SafeguardStatusTarget(RecompContext ctx) {
            static uint MoveWithFlags(RecompContext c, uint value) {
                c.N = (int)value < 0;
                c.Z = value == 0u;
                c.C = false;
                c.V = false;
                return value;
            }

            uint savedPc = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint _sp0 = ctx.R13;
            // Four words are pushed here: R4 to R6 and R14. They match the three registers and the
            // return value popped in the epilogue; this method uses no R8 slot.
            uint _addr1 = (ctx.R13 - 16);
            Memory.Write32(_addr1, ctx.R4);
            Memory.Write32((_addr1 + 4), ctx.R5);
            Memory.Write32((_addr1 + 8), ctx.R6);
            Memory.Write32((_addr1 + 12), ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr1, 4);
            ctx.R13 = (_sp0 - 16);
            ctx.R6 = ctx.R0;
            ctx.R4 = ctx.R1;
            ctx.R0 = MoveWithFlags(ctx, ctx.R4);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134715457u;
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134715456u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                // R5 is the word at offset 112 of the R1 argument and serves as the base for
                // offsets 196 and 197.
                ctx.R5 = Loads.Word(ctx.R4 + 112u, 471931937u);
                ctx.R0 = 33742744u;
                ctx.R1 = MoveWithFlags(ctx, ctx.R4);
                ctx.R2 = MoveWithFlags(ctx, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134715475u;
                Funcs.SubstitutePlaceholderStringTags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134715474u)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R1 = ctx.R5;
                ctx.R1 += 196u;
                ctx.R0 = Memory.Read8(ctx.R1, 3491483675u);
                ctx.Z = ctx.R0 == 2u;
                // If the byte is already 2, only the message loaded from 135245940 is shown and
                // the turn count is not recalculated.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 135245940u;
                    ctx.R2 = Loads.Word(ctx.R0, 471931937u);
                    ctx.R0 = ctx.R6;
                    ctx.R1 = MoveWithFlags(ctx, ctx.R4);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134715553u;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134715552u)) {
                        return;
                    }
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 1, 1, 0);
                    ctx.R0 = 2;
                    // R1 still holds R5+196 from the read above, so this sets the status byte at
                    // offset 196 to 2 before the turn count is calculated.
                    Memory.Write8(ctx.R1, (byte)(ctx.R0));
                    ctx.R1 = 135220872u;
                    ctx.R0 = MoveWithFlags(ctx, ctx.R4);
                    ctx.R2 = MoveWithFlags(ctx, 0u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134715499u;
                    Funcs.CalculateStatusTurns(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134715498u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                    // As in CounterStatusTarget, offset 197 gets the calculated turns plus one,
                    // truncated to a byte.
                    ctx.R0 += 1;
                    ctx.R1 = ctx.R5;
                    ctx.R1 += 197u;
                    Memory.Write8(ctx.R1, (byte)(ctx.R0));
                    ctx.R0 = MoveWithFlags(ctx, ctx.R4);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134715513u;
                    Funcs.nullsub_58(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134715512u)) {
                        return;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 135245896u;
                    ctx.R2 = Loads.Word(ctx.R0, 471931937u);
                    ctx.R0 = ctx.R6;
                    ctx.R1 = MoveWithFlags(ctx, ctx.R4);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134715525u;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134715524u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // Both branches rejoin here, so UpdateStatusIconFlags runs whenever EntityIsValid
                // returned a nonzero low byte.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = MoveWithFlags(ctx, ctx.R4);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134715559u;
                Funcs.UpdateStatusIconFlags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134715558u)) {
                    return;
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var _sp9 = ctx.R13;
            var _addr10 = _sp9;
            // The pops run in the reverse of the prologue's layout: R4 to R6 first, then the saved
            // R14 value into R0. This restores all 16 bytes.
            ctx.R4 = Memory.Read32(_addr10, 0x470C2900);
            ctx.R5 = Memory.Read32(_addr10 + 4, 0x470C2900);
            ctx.R6 = Memory.Read32(_addr10 + 8, 0x470C2900);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr10, 3);
            ctx.R13 = _sp9 + 12;
            var _sp11 = ctx.R13;
            var _addr12 = _sp11;
            ctx.R0 = Memory.Read32(_addr12, 2960437364u);
            ctx.R13 = _sp11 + 4;
            var _jump13 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_jump13, (_jump13 & 1u) != 0u);
            if ((_jump13 & ~1u) != savedPc) {
                // This is the same single unsigned range test as in CounterStatusTarget, over the
                // window starting at 134715446 with width 122.
                if ((_jump13 & ~1u) - 134715446u < 122u) {
                    throw Recomp.JumpError("SafeguardStatusTarget", 134715562u, _jump13);
                }
                Recomp.IndirectJump(ctx, _jump13);
            }
        }
        
    }
}
