/*
 * Resets and starts script state kept in an object whose base address arrives in R0. Arguments,
 * results and saved registers travel through the RecompContext registers and the stack at R13, not
 * through C# parameters. The two ActionReset routines call InitScriptData on the blocks at offsets
 * 36 and 132 and return 1. The ForDeletion variant also stores 4 at offset 38.
 * GroundScript_ExecutePP picks an action from a halfword in a record passed in R2, which can copy
 * or reset those blocks; it then loads record fields into the object and may call a function
 * pointer reached through the object's first word. Each step charges CPUTiming costs to
 * Scheduler.Cycles, and each call that comes back here is followed by an unwinding check.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;
namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void ActionResetScriptData(RecompContext ctx) {
            // The entry return address with bit 0 cleared. The exit compares the popped target
            // with it to tell an ordinary return to the C# caller from a jump elsewhere.
            uint r14_fixed = ctx.R14 & ~1U;
            // Charges the entry fetch cost. Only at this entry point does the method let the
            // scheduler run pending events, and only once Cycles has reached NextEvent.
            if ((Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0)) >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                uint indirect_temp;
                indirect_temp = ctx.R13;
                // Pushes R4 and R14 into the 8 bytes below the stack pointer, with R4 at the lower
                // address. The exit reads them back in that same order.
                uint spill0 = indirect_temp - 8;
                Memory.Write32(spill0, ctx.R4);
                Memory.Write32(spill0 + 4, ctx.R14);
                // The saving for the two sequential stores is taken back off the cycles already
                // charged.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(spill0, 2);
            }
            // R13 is lowered only after both stores, so the saved pair ends up on the new stack
            // top.
            ctx.R13 = ctx.R13 - 8;
            // R4 holds the object base because R0 is overwritten with each call's argument, and
            // R4's own old value is restored at exit.
            ctx.R4 = ctx.R0;
            {
                // The first argument is base plus 36, with N, Z, C and V set as a flag-setting add
                // would set them. V is set only when both operands have the same sign and the
                // sum's sign differs; for example, 0x7FFFFFF0 + 36 sets V and N.
                uint _Sum;
                uint _Addend = 36;
                uint _Augend = ctx.R0;
                _Sum = (uint)(_Augend + _Addend);
                ctx.N = (int)_Sum < 0;
                ctx.Z = _Sum == 0;
                ctx.C = (_Sum < _Augend);
                ctx.V = (int)(~(int)(_Augend ^ _Addend) & (int)(_Augend ^ _Sum)) < 0;
                ctx.R0 = _Sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the resume value plus one. The unwinding check below uses the same value
            // with bit 0 clear.
            ctx.R14 = 134862687;
            Funcs.InitScriptData(ctx);
            // If an unwind is in progress and TryResumeAt rejects this point, the method returns
            // at once, so the unwind carries on through its own caller.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134862686)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // R4 now points at the block at offset 132 and no longer at the base, which is not
            // needed again before the exit restores R4.
            ctx.R4 = ctx.R4 + 132;
            {
                // Adding zero only copies R4 into R0 and refreshes the flags. With a zero addend,
                // C and V always come out false.
                uint _Sum;
                uint _Addend = 0;
                uint _Augend = ctx.R4;
                _Sum = (uint)(_Augend + _Addend);
                ctx.N = (int)_Sum < 0;
                ctx.Z = _Sum == 0;
                ctx.C = (_Sum < _Augend);
                ctx.V = (int)(~(int)(_Augend ^ _Addend) & (int)(_Augend ^ _Sum)) < 0;
                ctx.R0 = _Sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134862695;
            Funcs.InitScriptData(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134862694)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // The result 1 goes in R0. Only N and Z change; C and V keep their values from the
            // last add.
            ctx.N = (int)1U < 0; ctx.Z = 1U == 0; ctx.R0 = 1U;
            {
                uint indirect_temp;
                indirect_temp = ctx.R13;
                // Pops the saved R4 and then the saved return address into R1, which brings R13
                // back to its entry value.
                ctx.R4 = Memory.Read32(indirect_temp, 1191724808); indirect_temp += 4;
                ctx.R1 = Memory.Read32(indirect_temp, 0); indirect_temp += 4;
                ctx.R13 = indirect_temp;
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1U) != 0);
                // If the target matches the entry R14 (bit 0 ignored), the method simply returns.
                // A target inside the window tested next throws JumpError; any other target goes
                // to IndirectJump before the return.
                if ((target & ~1U) != r14_fixed) {
                    if ((target & ~1U) - 134862678U < 24U) throw Recomp.JumpError("ActionResetScriptData", 134862700, target);
                    Recomp.IndirectJump(ctx, target);
                }
                return;
            }
        }
        /// <summary>
        /// Runs the same save, double InitScriptData and restore sequence as ActionResetScriptData,
        /// with one extra store after both calls.
        /// </summary>
        public static void ActionResetScriptDataForDeletion(RecompContext ctx) {
            uint r14_fixed = ctx.R14 & ~1U;
            if ((Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0)) >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                uint indirect_temp;
                indirect_temp = ctx.R13;
                uint spill0 = indirect_temp - 8;
                Memory.Write32(spill0, ctx.R4);
                Memory.Write32(spill0 + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(spill0, 2);
            }
            ctx.R13 = ctx.R13 - 8;
            ctx.R4 = ctx.R0;
            {
                uint _Sum;
                uint _Addend = 36;
                uint _Augend = ctx.R0;
                _Sum = (uint)(_Augend + _Addend);
                ctx.N = (int)_Sum < 0;
                ctx.Z = _Sum == 0;
                ctx.C = (_Sum < _Augend);
                ctx.V = (int)(~(int)(_Augend ^ _Addend) & (int)(_Augend ^ _Sum)) < 0;
                ctx.R0 = _Sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134862715;
            Funcs.InitScriptData(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134862714)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // This time the second argument is built in R0 from R4 plus 132, so R4 keeps the base
            // that the store at offset 38 needs after the call.
            ctx.R0 = ctx.R4;
            {
                uint _Sum;
                uint _Addend = 132;
                uint _Augend = ctx.R0;
                _Sum = (uint)(_Augend + _Addend);
                ctx.N = (int)_Sum < 0;
                ctx.Z = _Sum == 0;
                ctx.C = (_Sum < _Augend);
                ctx.V = (int)(~(int)(_Augend ^ _Addend) & (int)(_Augend ^ _Sum)) < 0;
                ctx.R0 = _Sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134862723;
            Funcs.InitScriptData(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134862722)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
            // The halfword at base+38 lies 2 bytes into the block at offset 36. Storing 4 after
            // both InitScriptData calls leaves 4 there whatever those calls wrote.
            ctx.R0 = 4;
            Memory.Write16(ctx.R4 + 38, (ushort)ctx.R0);
            ctx.N = (int)1U < 0; ctx.Z = 1U == 0; ctx.R0 = 1U;
            {
                uint indirect_temp;
                indirect_temp = ctx.R13;
                ctx.R4 = Memory.Read32(indirect_temp, 1191724808); indirect_temp += 4;
                ctx.R1 = Memory.Read32(indirect_temp, 0); indirect_temp += 4;
                ctx.R13 = indirect_temp;
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1U) != 0);
                if ((target & ~1U) != r14_fixed) {
                    // Same exit test as above, but the window tested before IndirectJump is 28
                    // wide here.
                    if ((target & ~1U) - 134862706U < 28U) throw Recomp.JumpError("ActionResetScriptDataForDeletion", 134862732, target);
                    Recomp.IndirectJump(ctx, target);
                }
                return;
            }
        }
        /// <summary>
        /// Takes R0 as the object base (kept in R5), R1 as an optional pointer (R7) and R2 as a
        /// record pointer (R6). It returns 0 in R0 when the record is null or its first word is
        /// zero, and 1 when setup finishes; the FatalError paths end without a result.
        /// </summary>
        public static void GroundScript_ExecutePP(RecompContext ctx) {
            uint r14_fixed = ctx.R14 & ~1U;
            if ((Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0)) >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                uint indirect_temp;
                indirect_temp = ctx.R13;
                // Pushes R4 to R7 and R14, 20 bytes in all, in the order the shared exit pops
                // them.
                uint spill0 = indirect_temp - 20;
                Memory.Write32(spill0, ctx.R4);
                Memory.Write32(spill0 + 4, ctx.R5);
                Memory.Write32(spill0 + 8, ctx.R6);
                Memory.Write32(spill0 + 12, ctx.R7);
                Memory.Write32(spill0 + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(spill0, 5);
            }
            ctx.R13 = ctx.R13 - 20;
            ctx.R5 = ctx.R0;
            ctx.R7 = ctx.R1;
            ctx.R6 = ctx.R2;
            {
                // A null record (R2 == 0) goes straight to the path that returns 0.
                uint _Subtractend = 0;
                uint _Subtrahend = ctx.R6;
                uint _Result = (uint)(_Subtrahend - _Subtractend);
                ctx.Z = _Result == 0;
                ctx.C = (_Subtrahend >= _Subtractend);
                ctx.V = (((int)(_Subtrahend ^ _Subtractend) & (int)(_Subtrahend ^ _Result)) < 0);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_080A95FC;
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            {
                // The record's first word must be nonzero; zero also returns 0.
                ctx.R0 = Loads.Word(ctx.R6, 3506557185);
            }
            {
                uint _Subtractend = 0;
                uint _Subtrahend = ctx.R0;
                uint _Result = (uint)(_Subtrahend - _Subtractend);
                ctx.Z = _Result == 0;
                ctx.C = (_Subtrahend >= _Subtractend);
                ctx.V = (((int)(_Subtrahend ^ _Subtractend) & (int)(_Subtrahend ^ _Result)) < 0);
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_080A9600;
                }
            }
            L_080A95FC:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Result 0. The branch below reaches the common exit, which restores the registers.
            ctx.N = (int)0U < 0; ctx.Z = 0U == 0; ctx.R0 = 0U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_080A982C;
            L_080A9600:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = 4;
            {
                uint load_address;
                load_address = ctx.R6 + ctx.R1;
                // The sign-extended halfword at record+4 is the action selector that picks the
                // branch.
                ctx.R0 = Loads.SignedHalfword(load_address, 3629439060);
            }
            {
                uint _Subtractend = 5;
                uint _Subtrahend = ctx.R0;
                uint _Result = (uint)(_Subtrahend - _Subtractend);
                ctx.Z = _Result == 0;
                ctx.C = (_Subtrahend >= _Subtractend);
                ctx.V = (((int)(_Subtrahend ^ _Subtractend) & (int)(_Subtrahend ^ _Result)) < 0);
                // This is an unsigned-higher test. A selector of 6 or more, or any negative one
                // (for example -1, which sign-extends to 0xFFFFFFFF), goes to the fatal path; 0 to
                // 5 index the table.
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_080A9750;
                }
            }
            // The selector becomes a byte offset into a table of words whose base is loaded into
            // R1. For example, selector 3 gives offset 12, the fourth entry.
            ctx.R0 = ctx.R0 << 2;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            ctx.R1 = 134862780;
            {
                uint _Sum;
                _Sum = ctx.R0 + ctx.R1;
                ctx.C = (_Sum < ctx.R0);
                ctx.V = (int)((int)(ctx.R0 ^ _Sum) & (int)(ctx.R1 ^ _Sum)) < 0;
                ctx.R0 = _Sum;
            }
            {
                uint load_address;
                load_address = ctx.R0;
                ctx.R0 = Loads.Word(load_address, 3619477436);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The fetched entry is matched with bit 0 cleared. The five known targets continue
            // inside this method, and any other word throws SwitchError.
            uint r0_hi = ctx.R0 & ~1U;
            switch (r0_hi) {
                case 134862804U: goto L_080A9684;
                case 134862830U: goto L_080A96B8;
                case 134862896U: goto L_080A9706;
                case 134862922U: goto L_080A9738;
                case 134862936U: goto L_080A9750;
                default: throw Recomp.SwitchError("GroundScript_ExecutePP", 134862774, ctx.R0);
            }
            // Reads the state halfword at base+36. A value of 1 takes the copy path, 5 resets the
            // block at offset 132 first, and anything else only reinitialises the block at offset
            // 36.
            L_080A9684:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R3 = 36;
            {
                uint load_address;
                load_address = ctx.R5 + ctx.R3;
                ctx.R0 = Loads.SignedHalfword(load_address, 3492663341);
            }
            {
                uint _Subtractend = 1U;
                uint _Subtrahend = ctx.R0;
                uint _Result = (uint)(_Subtrahend - _Subtractend);
                ctx.Z = _Result == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_080A9714;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // R4 is set to base+36 before the second test, so both outcomes reach L_080A976E with
            // that argument ready.
            ctx.R4 = ctx.R5;
            ctx.R4 = ctx.R4 + 36;
            {
                uint _Subtractend = 5U;
                uint _Subtrahend = ctx.R0;
                uint _Result = (uint)(_Subtrahend - _Subtractend);
                ctx.Z = _Result == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_080A976E;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R5;
            {
                uint _Sum;
                uint _Addend = 132;
                uint _Augend = ctx.R0;
                _Sum = (uint)(_Augend + _Addend);
                ctx.C = (_Sum < _Augend);
                ctx.V = (int)(~(int)(_Augend ^ _Addend) & (int)(_Augend ^ _Sum)) < 0;
                ctx.N = (int)_Sum < 0;
                ctx.Z = _Sum == 0;
                ctx.R0 = _Sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134862829;
            Funcs.InitScriptData(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134862828)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_080A976E;
            // This action requires state 2 at base+36. Any other value calls FatalError with two
            // fixed pointers in R0 and R1, and the path ends there.
            L_080A96B8:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = 36;
            {
                uint load_address;
                load_address = ctx.R5 + ctx.R1;
                ctx.R0 = Loads.SignedHalfword(load_address, 3490238472);
            }
            {
                uint _Subtractend = 2;
                uint _Subtrahend = ctx.R0;
                uint _Result = (uint)(_Subtrahend - _Subtractend);
                ctx.N = (int)_Result < 0;
                ctx.Z = _Result == 0;
                ctx.C = (_Subtrahend >= _Subtractend);
                ctx.V = (((int)(_Subtrahend ^ _Subtractend) & (int)(_Subtrahend ^ _Result)) < 0);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_080A96D4;
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
            ctx.R0 = 135357752;
            ctx.R1 = 135357764;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134862847;
            Funcs.FatalError(ctx);
            return;
            // With state 2, the first halfword of the block at offset 132 must be -1. R0 = 0 - 1 =
            // 0xFFFFFFFF, which equals the sign-extended halfword only when that halfword is
            // 0xFFFF.
            L_080A96D4:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
            ctx.R2 = ctx.R5;
            ctx.R2 = ctx.R2 + 132;
            ctx.R3 = 0;
            {
                uint load_address;
                load_address = ctx.R2 + ctx.R3;
                ctx.R1 = Loads.SignedHalfword(load_address, 1111507520);
            }
            ctx.R0 = 1;
            ctx.R0 = (uint)(0 - ctx.R0);
            {
                uint _Subtractend = ctx.R0;
                uint _Subtrahend = ctx.R1;
                uint _Result = (uint)(_Subtrahend - _Subtractend);
                ctx.N = (int)_Result < 0;
                ctx.Z = _Result == 0;
                ctx.C = (_Subtrahend >= _Subtractend);
                ctx.V = (((int)(_Subtrahend ^ _Subtractend) & (int)(_Subtrahend ^ _Result)) < 0);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_080A974E;
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
            ctx.R0 = 135357792;
            ctx.R1 = 135357804;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134862881;
            Funcs.FatalError(ctx);
            return;
            // Passes R2 (base+132) as the destination and sets R4 to base+36, then joins the copy
            // at L_080A9720.
            L_080A974E:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R4 = ctx.R5;
            ctx.R4 = ctx.R4 + 36;
            ctx.R0 = ctx.R2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_080A9720;
            // State 1 falls into the copy path; any other state resets the block at offset 132
            // instead.
            L_080A9706:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = 36;
            {
                uint load_address;
                load_address = ctx.R5 + ctx.R1;
                ctx.R0 = Loads.SignedHalfword(load_address, 3507015944);
            }
            {
                uint _Subtractend = 1U;
                uint _Subtrahend = ctx.R0;
                uint _Result = (uint)(_Subtrahend - _Subtractend);
                ctx.Z = _Result == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_080A9738;
                }
            }
            // Builds the copy arguments following the standard memcpy order: destination base+132
            // in R0, and R4 = base+36, which becomes the source below.
            L_080A9714:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R5;
            ctx.R0 = ctx.R0 + 132;
            ctx.R4 = ctx.R5;
            ctx.R4 = ctx.R4 + 36;
            L_080A9720:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            {
                // Moves the source into R1, and R2 is set to 96 as the byte count. The whole
                // 96-byte block at offset 36 is copied over the block at offset 132.
                uint _Sum;
                uint _Addend = 0;
                uint _Augend = ctx.R4;
                _Sum = (uint)(_Augend + _Addend);
                ctx.C = (_Sum < _Augend);
                ctx.V = (int)(~(int)(_Augend ^ _Addend) & (int)(_Augend ^ _Sum)) < 0;
                ctx.R1 = _Sum;
            }
            ctx.N = (int)96U < 0; ctx.Z = 96U == 0; ctx.R2 = 96U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134862921;
            Funcs.memcpy(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134862920)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_080A976E;
            // Reinitialises the block at offset 132 and then points R4 at base+36 for the shared
            // reset that follows.
            L_080A9738:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R5;
            {
                uint _Sum;
                uint _Addend = 132;
                uint _Augend = ctx.R0;
                _Sum = (uint)(_Augend + _Addend);
                ctx.C = (_Sum < _Augend);
                ctx.V = (int)(~(int)(_Augend ^ _Addend) & (int)(_Augend ^ _Sum)) < 0;
                ctx.N = (int)_Sum < 0;
                ctx.Z = _Sum == 0;
                ctx.R0 = _Sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134862931;
            Funcs.InitScriptData(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134862930)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R4 = ctx.R5;
            ctx.R4 = ctx.R4 + 36;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_080A976E;
            // Reached for an out-of-range selector or through its table entry. FatalError receives
            // two fixed pointers plus the selector re-read as a signed halfword from record+4 in
            // R2.
            L_080A9750:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 3, 1, 2);
            ctx.R0 = 135357832;
            ctx.R1 = 135357844;
            ctx.N = (int)4U < 0; ctx.Z = 4U == 0; ctx.R3 = 4U;
            {
                uint load_address;
                load_address = ctx.R6 + ctx.R3;
                ctx.R2 = Loads.SignedHalfword(load_address, 4190435780);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134862949;
            Funcs.FatalError(ctx);
            return;
            // Every non-fatal action path joins here with R4 = base+36, and the block at offset 36
            // is reinitialised. Any copy into offset 132 has already taken that block's contents
            // before this reset.
            L_080A976E:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint _Sum;
                uint _Addend;
                uint _Augend = ctx.R4;
                _Addend = 0;
                _Sum = (uint)(_Augend + _Addend);
                ctx.N = (int)_Sum < 0;
                ctx.Z = _Sum == 0;
                ctx.C = (_Sum < _Augend);
                ctx.V = (int)(~(int)(_Augend ^ _Addend) & (int)(_Augend ^ _Sum)) < 0;
                ctx.R0 = _Sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134862963;
            Funcs.InitScriptData(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134862962)) return;
            // If the R1 argument (R7) is null, sub_809D520 is called with base+12; otherwise the
            // word that R7 points to is stored at base+12.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint _Subtractend = 0;
                uint _Subtrahend = ctx.R7;
                uint _Result = (uint)(_Subtrahend - _Subtractend);
                ctx.Z = _Result == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_080A9790;
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                ctx.R0 = Loads.Word(ctx.R7, 3758350339);
            }
            Memory.Write32((uint)(ctx.R5 + 12), ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_080A9798;
            L_080A9790:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R5;
            {
                uint _Sum;
                uint _Addend = 12;
                uint _Augend = ctx.R0;
                _Sum = (uint)(_Augend + _Addend);
                ctx.N = (int)_Sum < 0;
                ctx.Z = _Sum == 0;
                ctx.C = (_Sum < _Augend);
                ctx.V = (int)(~(int)(_Augend ^ _Addend) & (int)(_Augend ^ _Sum)) < 0;
                ctx.R0 = _Sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134862981;
            Funcs.sub_809D520(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134862980)) return;
            L_080A9798:
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(2, 3, 4, 10, 1);
            {
                uint load_address;
                load_address = ctx.R6 + 4;
                ctx.R0 = Loads.Halfword(load_address, 2225636520);
            }
            ctx.R1 = 0;
            Memory.Write16((uint)(ctx.R5 + 36), (ushort)ctx.R0);
            // Fixes the halfword at base+38 to 3.
            ctx.R0 = 3;
            Memory.Write16((uint)(ctx.R5 + 38), (ushort)ctx.R0);
            {
                uint load_address;
                load_address = ctx.R6 + 6;
                ctx.R0 = Loads.Halfword(load_address, 2049997360);
            }
            Memory.Write16((uint)(ctx.R5 + 48), (ushort)ctx.R0);
            {
                uint load_address;
                load_address = ctx.R6 + 8;
                ctx.R0 = Memory.Read8(load_address, 842150450);
            }
            ctx.R2 = ctx.R5;
            ctx.R2 = ctx.R2 + 50;
            // The byte from record+8 goes to base+50, through R2 set to that address.
            Memory.Write8((uint)(ctx.R2 + 0), (byte)ctx.R0);
            {
                uint load_address;
                load_address = ctx.R6;
                ctx.R0 = Loads.Word(load_address, 1659396840);
            }
            // The record's first word is stored twice, at base+40 and base+44. R1, still 0, clears
            // the words at +52 and +56.
            Memory.Write32((uint)(ctx.R5 + 40), ctx.R0);
            Memory.Write32((uint)(ctx.R5 + 44), ctx.R0);
            Memory.Write32((uint)(ctx.R5 + 52), ctx.R1);
            Memory.Write32((uint)(ctx.R5 + 56), ctx.R1);
            {
                // Follows the object's first word to a structure and reads a function pointer at
                // its offset 20. A zero pointer skips the call.
                uint load_address;
                load_address = ctx.R5;
                ctx.R0 = Loads.Word(load_address, 704653824);
            }
            {
                uint load_address;
                load_address = ctx.R0 + 20;
                ctx.R2 = Loads.Word(load_address, 3489976324);
            }
            {
                uint _Subtractend = 0;
                uint _Subtrahend = ctx.R2;
                uint _Result = (uint)(_Subtrahend - _Subtractend);
                ctx.Z = _Result == 0;
                ctx.C = (_Subtrahend >= _Subtractend);
                ctx.V = (((int)(_Subtrahend ^ _Subtractend) & (int)(_Subtrahend ^ _Result)) < 0);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_080A9814;
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // Call arguments are the word at base+4 in R0 and base+74 in R1; _call_via_r2 then
            // transfers to the pointer held in R2.
            ctx.R0 = Loads.Word((uint)(ctx.R5 + 4), 826945866);
            {
                uint _Sum;
                uint _Addend = 74;
                uint _Augend = (ctx.R5);
                _Sum = (uint)(_Augend + _Addend);
                ctx.N = (int)_Sum < 0;
                ctx.Z = _Sum == 0;
                ctx.C = (_Sum < _Augend);
                ctx.V = (int)(~(int)(_Augend ^ _Addend) & (int)(_Augend ^ _Sum)) < 0;
                ctx.R1 = _Sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134863031;
            Funcs._call_via_r2(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134863030)) return;
            L_080A9814:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // Success result 1, which falls through to the same exit as the 0 result.
            ctx.N = (int)1U < 0; ctx.Z = 1U == 0; ctx.R0 = 1U;
            L_080A982C:
            {
                // Pops R4 to R7 and subtracts the saving for four sequential reads. It then pops
                // the return address into R1, leaving R13 20 bytes above its value after the push.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint indirect_temp;
                indirect_temp = ctx.R13;
                ctx.R4 = Memory.Read32(indirect_temp, 1191724808); indirect_temp += 4;
                ctx.R5 = Memory.Read32(indirect_temp, 1191724808); indirect_temp += 4;
                ctx.R6 = Memory.Read32(indirect_temp, 1191724808); indirect_temp += 4;
                ctx.R7 = Memory.Read32(indirect_temp, 1191724808); indirect_temp += 4;
                Scheduler.Cycles -= CPUTiming.SequentialSaving(indirect_temp - 16, 4);
                ctx.R13 = indirect_temp;
                uint spill0 = indirect_temp;
                ctx.R1 = Memory.Read32(spill0, 0); indirect_temp += 4;
                ctx.R13 = indirect_temp;
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1U) != 0);
                if ((target & ~1U) != r14_fixed) {
                    // Same return-or-jump decision as the other exits, with a window 300 wide
                    // tested before IndirectJump.
                    if ((target & ~1U) - 134862738U < 300U) throw Recomp.JumpError("GroundScript_ExecutePP", 134863036, target);
                    Recomp.IndirectJump(ctx, target);
                }
                return;
            }
        }
    }
}
