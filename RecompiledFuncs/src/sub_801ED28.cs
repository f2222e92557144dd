/*
 * These routines run machine-level code against a shared RecompContext of registers and flags.
 * Each one adds fetch and access costs to Scheduler.Cycles, may run pending events at entry, saves
 * registers on a stack addressed by R13, and calls other Funcs routines with a link value in R14.
 * At the end each pops a return target and compares it with the link value it was entered with.
 * sub_801ED28 and sub_801EDC0 reserve a one-word local slot, get a status from a callee, and
 * choose a SetGulpinShopState argument from that slot. sub_801EDA4 chooses from sub_801F890's
 * returned R0. After any callee, if Recomp.IsUnwinding holds, a routine continues only when
 * TryResumeAt accepts its resume point.
 */
using LibRecomp;
using AGBModern;
using static AGBModern.Memory;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Maps the local slot's value to an action. 1 or 5 sets shop state 1. 2 plays sound 307,
        /// stores a linked-move byte and sets state 4. 3 sets state 3. Any other value does
        /// nothing.
        /// </summary>
        public static void sub_801ED28(RecompContext ctx) {
            // popTo1 keeps the caller's link value with bit 0 cleared, so the final pop can tell
            // an ordinary return from a jump elsewhere.
            uint popTo1 = ctx.R14 & 4294967294U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 2, 3, 0, 0);
            // This is the method's only event check; cycles charged later in the body are not
            // tested against NextEvent here.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            uint sp = ctx.R13;
            // Pushes R4 and R14 as a pair below the stack pointer, with R4 at the lower address;
            // SequentialSaving then subtracts an adjustment for the two consecutive stores at sp -
            // 8.
            Write32((uint)(sp - 8), ctx.R4);
            Write32((uint)(sp - 4), ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(sp - 8), 2);
            ctx.R13 = sp - 8;
            // Reserves one more word; the slot at the new R13 is the local value read back after
            // the calls.
            ctx.R13 = ctx.R13 - 4;
            ctx.R0 = 0;
            // Flags are set as for a move of zero: N cleared, Z set, while C and V keep their
            // earlier values.
            ctx.N = false; ctx.Z = true;
            ctx.R0 = 0;
            // Zeroes the slot, so the later read yields 0, and no state change, unless a callee
            // writes into it.
            Write32((uint)ctx.R13, ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the link value for the call; after the callee returns, TryResumeAt is given
            // that same value minus one.
            ctx.R14 = 134343989U;
            Funcs.sub_801EF38(ctx);
            // While unwinding, the rest of the method runs only if TryResumeAt accepts this point;
            // otherwise it returns at once with the pushed words still on the stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134343988U)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);   
            // R4 is the base for every later Word load in this method, so the code relies on
            // callees leaving R4 unchanged.
            ctx.R4 = 33796716;
            ctx.R0 = Word(ctx.R4, 4160026612U);
            uint val_29 = ctx.R0;
            uint val_30 = 120;
            uint sum_29 = (uint)(val_29 + val_30);
            // Flags as for an add. C is the unsigned carry: 0xFFFFFFF0 + 120 gives 0x68 with C
            // set. V is set when both operands share a sign bit that the sum lacks.
            ctx.N = (int)sum_29 < 0; ctx.Z = sum_29 == 0; ctx.C = sum_29 < val_29; ctx.V = (((val_29 ^ sum_29) & (val_30 ^ sum_29)) & 0x80000000) != 0;
            ctx.R0 = sum_29;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134343999U;
            Funcs.sub_8012FD8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134343998U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);   
            // Shifting left by 24 keeps only the low byte, so Z tests that byte alone. For
            // example, 0x00000100 becomes 0 and takes the else branch, while 0x00000001 becomes
            // 0x01000000 and skips it.
            ctx.R0 = (uint)(ctx.R0 << 24);
            uint val_30_2 = ctx.R0;
            ctx.Z = val_30_2 == 0;
            // A nonzero low byte skips sub_8013114 and leaves the slot as stored earlier.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);   
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);   
                ctx.R0 = Word(ctx.R4, 1181304425U);
                uint val_31 = ctx.R0;
                uint val_32 = 120;
                uint sum_31 = (uint)(val_31 + val_32);
                ctx.N = (int)sum_31 < 0; ctx.Z = sum_31 == 0; ctx.C = sum_31 < val_31; ctx.V = (((val_31 ^ sum_31) & (val_32 ^ sum_31)) & 0x80000000) != 0;
                ctx.R0 = sum_31;
                // R1 carries the address of the local slot, so sub_8013114 can store the value
                // that is read after this block.
                ctx.R1 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134344015U;
                Funcs.sub_8013114(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134344014U)) return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);   
            // Reads the local slot; the comparisons below form a small decision tree on this
            // value.
            ctx.R0 = Word(ctx.R13, 3490697231U);
            uint val_33 = ctx.R0;
            uint sum_33 = (uint)(val_33 - 2);
            // Z marks equality with 2, which selects the sound path; C is unsigned R0 >= 2.
            ctx.N = (int)sum_33 < 0; ctx.Z = sum_33 == 0; ctx.C = val_33 >= 2; ctx.V = (((val_33 ^ 2) & (val_33 ^ sum_33)) & 0x80000000) != 0;
            bool playSound = false;
            bool setStateOne = false;
            bool setStateThree = false;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);   
                playSound = true;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint val_34 = ctx.R0;
                uint sum_34 = (uint)(val_34 - 2);
                // C is left over from the previous compare, which this signed test does not use.
                ctx.N = (int)sum_34 < 0; ctx.Z = sum_34 == 0; ctx.V = (((val_34 ^ 2) & (val_34 ^ sum_34)) & 0x80000000) != 0;
                // !Z with N equal to V is a signed greater-than. Values above 2 go on to test 3
                // and 5, and the rest test 1. For example, 0xFFFFFFFF is -1: N is set and V clear,
                // so it goes to the test for 1 and matches nothing.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);   
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint val_36 = ctx.R0;
                    uint sum_36 = (uint)(val_36 - 3);
                    ctx.Z = sum_36 == 0; ctx.C = val_36 >= 3; ctx.V = (((val_36 ^ 3) & (val_36 ^ sum_36)) & 0x80000000) != 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);   
                        setStateThree = true;
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint val_37 = ctx.R0;
                        uint sum_37 = (uint)(val_37 - 5);
                        ctx.N = (int)sum_37 < 0; ctx.Z = sum_37 == 0; ctx.C = val_37 >= 5; ctx.V = (((val_37 ^ 5) & (val_37 ^ sum_37)) & 0x80000000) != 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);   
                        } else {
                            // A slot value of 5 selects state 1, the same as 1.
                            setStateOne = true;
                        }
                    }
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint val_35 = ctx.R0;
                    uint sum_35 = (uint)(val_35 - 1);
                    ctx.N = (int)sum_35 < 0; ctx.Z = sum_35 == 0; ctx.C = val_35 >= 1; ctx.V = (((val_35 ^ 1) & (val_35 ^ sum_35)) & 0x80000000) != 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);   
                        setStateOne = true;
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);   
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);   
                    }
                }
            }
            // Each of the three flags is set on at most one path, so at most one of the blocks
            // below runs; a slot value other than 1, 2, 3 or 5 runs none of them.
            if (setStateOne) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);   
                // R0 carries the argument to SetGulpinShopState.
                ctx.R0 = 1;
                ctx.N = false; ctx.Z = false;
                ctx.R0 = 1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134344051U;
                Funcs.SetGulpinShopState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134344050U)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);   
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);   
            }
            if (playSound) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);   
                // 307 is passed in R0 as the argument to PlaySound.
                ctx.R0 = 307U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134344059U;
                Funcs.PlaySound(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134344058U)) return;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 2, 1);
                // Loads a pointer through R4, then the words at offsets 32 and 16 from it as R0
                // and R1 for IsNextMoveLinked.
                ctx.R1 = Word(ctx.R4, 1762224393U);
                ctx.R0 = Word(ctx.R1 + 32U, 4034195572U);
                ctx.R1 = Word(ctx.R1 + 16U, 4220976022U);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134344069U;
                Funcs.IsNextMoveLinked(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134344068U)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                ctx.R1 = Word(ctx.R4, 537141252U);
                // Only the low byte of IsNextMoveLinked's R0 is stored, at offset 14 from a
                // pointer freshly loaded through R4.
                Write8(ctx.R1 + 14U, (byte)ctx.R0);
                ctx.R0 = 4;
                ctx.N = false; ctx.Z = false;
                ctx.R0 = 4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134344079U;
                // State 4 is set only after the sound call and the byte store.
                Funcs.SetGulpinShopState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134344078U)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);   
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);   
            }
            if (setStateThree) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);   
                ctx.R0 = 3;
                ctx.N = false; ctx.Z = false;
                ctx.R0 = 3;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134344091U;
                Funcs.SetGulpinShopState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134344090U)) return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Releases the local slot, then pops the saved R4 and the return target, reversing the
            // push order.
            ctx.R13 = ctx.R13 + 4;
            uint r13_3 = ctx.R13;
            uint sp_3 = r13_3;
            ctx.R4 = Read32(sp_3, 1191200512U);
            ctx.R13 = r13_3 + 4;
            uint r13_4 = ctx.R13;
            uint sp_4 = r13_4;
            // The saved R14 is popped into R0, so R0 does not carry a result back to the caller.
            ctx.R0 = Read32(sp_4, 0U);
            ctx.R13 = r13_4 + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // Bit 0 is ignored when comparing with popTo1; a match is an ordinary return.
            if ((target & 0xFFFFFFFE) != popTo1) {
                // Unsigned subtraction makes this a range check. Targets from 134343978 through
                // 134344097 throw JumpError; for example, 134343988 gives 10, which is under 120.
                // A lower target wraps to a huge value and goes to IndirectJump.
                if ((target & 0xFFFFFFFE) - 134343978U < 120U) {
                    throw Recomp.JumpError("sub_801ED28", 134344096U, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
            return;
        }
        
        /// <summary>
        /// Calls sub_801F890. When its R0 is 2 or 3, it calls sub_801F8D0 and sets shop state 1;
        /// any other result just returns.
        /// </summary>
        public static void sub_801EDA4(RecompContext ctx) {
            uint popTo1 = ctx.R14 & 4294967294U;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            uint sp = ctx.R13;
            // Only R14 is pushed, and R4 is never changed here, so the exit pops a single word.
            Write32((uint)(sp - 4), ctx.R14);
            ctx.R13 = sp - 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134344107U;
            Funcs.sub_801F890(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134344106U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);   
            uint val_17 = ctx.R0;
            uint sum_17 = (uint)(val_17 - 1);
            ctx.N = (int)sum_17 < 0; ctx.Z = sum_17 == 0; ctx.C = val_17 >= 1; ctx.V = (((val_17 ^ 1) & (val_17 ^ sum_17)) & 0x80000000) != 0;
            // !C or Z means unsigned "at most 1": 0 leaves C clear and 1 sets Z, so both skip.
            if (!(ctx.C) || ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);   
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint val_18 = ctx.R0;
                uint sum_18 = (uint)(val_18 - 3);
                ctx.N = (int)sum_18 < 0; ctx.Z = sum_18 == 0; ctx.C = val_18 >= 3; ctx.V = (((val_18 ^ 3) & (val_18 ^ sum_18)) & 0x80000000) != 0;
                // C with !Z means unsigned "above 3", so only 2 and 3 get through. For example, 4
                // minus 3 is 1, with C set and Z clear, so it is skipped.
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);   
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);   
                    ctx.R14 = 134344119U;
                    Funcs.sub_801F8D0(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134344118U)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);   
                    ctx.R0 = 1;
                    ctx.N = false; ctx.Z = false;
                    ctx.R0 = 1;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134344125U;
                    Funcs.SetGulpinShopState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134344124U)) return;
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint r13_1 = ctx.R13;
            uint sp_1 = r13_1;
            // Pops the saved R14 into R0, so R0 no longer holds sub_801F890's result at return.
            ctx.R0 = Read32(sp_1, 3037771024U);
            ctx.R13 = r13_1 + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & 0xFFFFFFFE) != popTo1) {
                // Same range check as the other methods, here over the 26 values starting at
                // 134344102.
                if ((target & 0xFFFFFFFE) - 134344102U < 26U) {
                    throw Recomp.JumpError("sub_801EDA4", 134344126U, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
            return;
        }
        
        /// <summary>
        /// Passes the address of a local slot to sub_80144A4; every slot test below runs only when
        /// that call returns 0 in R0. Slot value 4 runs sub_801F214, then
        /// RemoveLinkSequenceFromMoves8, then stores 5 at offset 4 of a loaded pointer. Values 1 or
        /// 5 set shop state 1.
        /// </summary>
        public static void sub_801EDC0(RecompContext ctx) {
            uint popTo1 = ctx.R14 & 4294967294U;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            uint sp = ctx.R13;
            Write32((uint)(sp - 8), ctx.R4);
            Write32((uint)(sp - 4), ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(sp - 8), 2);
            ctx.R13 = sp - 8;
            ctx.R13 = ctx.R13 - 4;
            // R0 is the address of the new slot. The slot is not zeroed first, so after a zero
            // return the value read is whatever that address holds then.
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134344139U;
            Funcs.sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134344138U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);   
            uint val_19 = ctx.R0;
            uint sum_19 = (uint)(val_19 - 0);
            // Subtracting zero always sets C and clears V, so only Z matters: a nonzero result
            // skips everything up to the exit.
            ctx.N = (int)sum_19 < 0; ctx.Z = sum_19 == 0; ctx.C = val_19 >= 0; ctx.V = (((val_19 ^ 0) & (val_19 ^ sum_19)) & 0x80000000) != 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);   
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);   
                ctx.R0 = Word(ctx.R13, 3490172935U);
                uint val_20 = ctx.R0;
                uint sum_20 = (uint)(val_20 - 4);
                ctx.N = (int)sum_20 < 0; ctx.Z = sum_20 == 0; ctx.C = val_20 >= 4; ctx.V = (((val_20 ^ 4) & (val_20 ^ sum_20)) & 0x80000000) != 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);   
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);   
                    ctx.R14 = 134344169U;
                    Funcs.sub_801F214(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134344168U)) return;
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(1, 1, 2, 3, 1);
                    // R4 is set only on the value-4 path, as the base for the loads that follow;
                    // on other paths R4 keeps its saved value, and it is restored at exit either
                    // way.
                    ctx.R4 = 33796716U;
                    ctx.R1 = Word(ctx.R4, 1779001865U);
                    // The offsets are the reverse of sub_801ED28's IsNextMoveLinked setup: here R0
                    // comes from +16 and R1 from +32.
                    ctx.R0 = Word(ctx.R1 + 16U, 4034195572U);
                    ctx.R1 = Word(ctx.R1 + 32U, 4286775170U);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134344181U;
                    Funcs.RemoveLinkSequenceFromMoves8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134344180U)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 2, 0, 1);
                    ctx.R1 = Word(ctx.R4, 1615355976U);
                    ctx.R0 = 5;
                    ctx.N = false; ctx.Z = false;
                    ctx.R0 = 5;
                    // Stores 5 as a whole word at offset 4 from the pointer loaded through R4;
                    // this path makes no SetGulpinShopState call.
                    Write32((uint)(ctx.R1 + 4U), ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);   
                } else {
                    bool setStateOne = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint val_21 = ctx.R0;
                    uint sum_21 = (uint)(val_21 - 4);
                    ctx.N = (int)sum_21 < 0; ctx.Z = sum_21 == 0; ctx.V = (((val_21 ^ 4) & (val_21 ^ sum_21)) & 0x80000000) != 0;
                    // Signed greater-than again: values above 4 test for 5, values below test for
                    // 1, and either match sets state 1.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);   
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint val_23 = ctx.R0;
                        uint sum_23 = (uint)(val_23 - 5);
                        ctx.N = (int)sum_23 < 0; ctx.Z = sum_23 == 0; ctx.C = val_23 >= 5; ctx.V = (((val_23 ^ 5) & (val_23 ^ sum_23)) & 0x80000000) != 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);   
                            setStateOne = true;
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);   
                        }
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint val_22 = ctx.R0;
                        uint sum_22 = (uint)(val_22 - 1);
                        ctx.N = (int)sum_22 < 0; ctx.Z = sum_22 == 0; ctx.C = val_22 >= 1; ctx.V = (((val_22 ^ 1) & (val_22 ^ sum_22)) & 0x80000000) != 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);   
                            setStateOne = true;
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);   
                        }
                    }
                    if (setStateOne) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);   
                        ctx.R0 = 1;
                        ctx.N = false; ctx.Z = false;
                        ctx.R0 = 1;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134344199U;
                        Funcs.SetGulpinShopState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134344198U)) return;
                    }
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 = ctx.R13 + 4;
            uint r13_2 = ctx.R13;
            uint sp_2 = r13_2;
            // Restores R4 from the word pushed at entry, after the local word has been discarded.
            ctx.R4 = Read32(sp_2, 1191200512U);
            ctx.R13 = r13_2 + 4;
            uint r13_3 = ctx.R13;
            uint sp_3 = r13_3;
            ctx.R0 = Read32(sp_3, 0U);
            ctx.R13 = r13_3 + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & 0xFFFFFFFE) != popTo1) {
                // Range check over the 76 values starting at 134344130; targets outside it go to
                // IndirectJump.
                if ((target & 0xFFFFFFFE) - 134344130U < 76U) {
                    throw Recomp.JumpError("sub_801EDC0", 134344204U, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
            return;
        }
    }
}
