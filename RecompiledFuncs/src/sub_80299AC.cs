/*
 * Five routines that run on an emulated ARM register context, where R13 is the stack pointer, R14
 * the link register, and N, Z, C and V are the condition flags. Each one pushes R14 and reserves a
 * four-byte stack slot. It then calls sub_80144A4 with R0 pointing at that slot, and does its work
 * only when that call leaves zero in R0. sub_80299AC, sub_80299D8 and sub_8029A18 compare the word
 * left in the slot against small constants to choose a code to pass in R0 to
 * SetFriendRescueCounterState. sub_8029A6C passes a fixed code, and sub_8029A88 runs WriteSavePak
 * and FinishWriteSavePak first. Every step adds its cost to Scheduler.Cycles, and each routine
 * ends by popping the saved return address and either returning to its C# caller, throwing
 * JumpError or handing off to IndirectJump.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using static LibRecomp.RecompContext;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Runs its comparisons only when sub_80144A4 returns zero in R0; the word then read from
        /// the stack slot selects the code. A slot word of 10 leads to SetFriendRescueCounterState
        /// with R0 = 1, 18 leads to R0 = 4, and any other value leads to no call at all.
        /// </summary>
        public static void sub_80299AC(RecompContext ctx) {
            // The caller's return address with bit 0 cleared, kept so the epilogue can tell a
            // normal return from a changed one; bit 0 is the Thumb-state marker and is masked out
            // of every comparison against this value.
            uint sub_0x080299ac_ret = ctx.R14 & 0xFFFFFFFEu;
            // Entry cost is charged first, and pending scheduler events are handled once the
            // running count reaches NextEvent, before any register or memory is changed.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                HandleEvents(ctx);
            
            // Pushes R14 at R13 - 4 and then lowers R13 by another 4, so the stack holds the saved
            // return address above one free word. R0 is set to the address of that free word as
            // the argument for sub_80144A4.
            uint var_R13_4 = ctx.R13;
            Memory.Write32(var_R13_4 - 4, ctx.R14);
            ctx.R13 = var_R13_4 - 4;
            ctx.R13 = ctx.R13 - 4;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is loaded with the address following the call, with bit 0 set, so the callee
            // sees a proper link value. After the call, an unwinding state that cannot resume at
            // that address (bit 0 cleared) makes this method return at once.
            ctx.R14 = 0x080299B7u;
            sub_80144A4(ctx);
            if (IsUnwinding && !TryResumeAt(0x080299B6)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Mirrors a compare of R0 with 0: N and Z follow the result, C is always set and V
            // always clear because nothing is subtracted.
            uint __binary_val0 = ctx.R0;
            uint __temp0 = 0u;
            uint __temp1 = __binary_val0 - __temp0;
            ctx.N = (int)__temp1 < 0;
            ctx.Z = __temp1 == 0;
            ctx.C = __binary_val0 >= __temp0;
            ctx.V = (int)((__binary_val0 ^ __temp0) & (__binary_val0 ^ __temp1)) < 0;
            // __cond0 is constant true, so only Z decides the branch; a nonzero R0 goes straight
            // to the epilogue with no further calls.
            bool __cond0 = true;
            if (__cond0 && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Reached only when R0 was zero. Word reads the 32-bit value from the stack slot
                // whose address was passed to sub_80144A4.
                ctx.R0 = Word(ctx.R13, 0xD005D005u);
                uint __binary_val1 = ctx.R0;
                uint __temp2 = 10u;
                // Compare with 10 sets Z, C and V but leaves N as it was; only Z is used by the
                // branch that follows.
                uint __temp3 = __binary_val1 - __temp2;
                ctx.Z = __temp3 == 0;
                ctx.C = __binary_val1 >= __temp2;
                ctx.V = (int)((__binary_val1 ^ __temp2) & (__binary_val1 ^ __temp3)) < 0;
                bool __cond1 = true;
                if (ctx.Z && __cond1) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Loads the code 1 into R0 as the argument and updates N and Z as a
                    // flag-setting move would, while C and V keep their earlier values.
                    ctx.R0 = 1u;
                    ctx.N = ctx.R0 >> 31 != 0;
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // SetFriendRescueCounterState gets R0 = 1; none of its returned registers are
                    // read before the epilogue overwrites R0 with the popped return address.
                    ctx.R14 = 0x080299D3u;
                    SetFriendRescueCounterState(ctx);
                    if (IsUnwinding && !TryResumeAt(0x080299D2)) return;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint __binary_val2 = ctx.R0;
                    // Any value other than 10 is compared with 18. For example, a slot word of 18
                    // gives 18 - 18 = 0, so Z is set and the call gets R0 = 4, while 7 gives a
                    // nonzero result and falls through to the epilogue.
                    uint __temp4 = 18u;
                    uint __temp5 = __binary_val2 - __temp4;
                    ctx.N = (int)__temp5 < 0;
                    ctx.Z = __temp5 == 0;
                    ctx.C = __binary_val2 >= __temp4;
                    ctx.V = (int)((__binary_val2 ^ __temp4) & (__binary_val2 ^ __temp5)) < 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 4u;
                        ctx.N = ctx.R0 >> 31 != 0;
                        ctx.Z = ctx.R0 == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080299CBu;
                        SetFriendRescueCounterState(ctx);
                        if (IsUnwinding && !TryResumeAt(0x080299CA)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            // Epilogue: R13 is raised by 4 to release the slot, the saved R14 is read into R0, and
            // R13 is raised by 4 again, leaving R13 where it was on entry.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = ctx.R13 + 4;
            uint var_R13 = ctx.R13;
            uint var_R13_38 = var_R13;
            ctx.R0 = Memory.Read32(var_R13_38, 0xB500B500u);
            ctx.R13 = var_R13 + 4;
            uint ret = ctx.R0;
            // Branch cost depends on the target and on whether its bit 0 requests Thumb state.
            Scheduler.Cycles += CPUTiming.JumpCycles(ret, (ret & 1) != 0);
            // If the popped address equals the one saved on entry, the method just returns to its
            // C# caller.
            if ((ret & 0xFFFFFFFEu) != sub_0x080299ac_ret) {
                // Otherwise a target inside this routine's own code, from 0x080299AE up to
                // 0x080299D7, raises JumpError. The unsigned subtraction covers both ends with one
                // test: a target of 0x080299A0 wraps to 0xFFFFFFF2 and passes, while 0x080299C0
                // gives 0x12, which is below 0x2A, and throws.
                if ((ret & 0xFFFFFFFEu) - 0x080299AE < 0x2A) {
                    throw JumpError("sub_80299AC", 0x80299D6, ret);
                }
                // Any other target is handed to IndirectJump with the current context.
                IndirectJump(ctx, ret);
                
            }
        }
        
        /// <summary>
        /// Uses the same frame, call and zero check as sub_80299AC, but splits the slot word with a
        /// signed three-way test around 9. A word of 9 gives code 0x32, 10 gives 1 and 8 gives 4;
        /// every other value makes no call.
        /// </summary>
        public static void sub_80299D8(RecompContext ctx) {
            // Return address with bit 0 cleared, compared in the epilogue to decide between a
            // plain return and a redirected jump.
            uint sub_0x080299d8_ret = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                HandleEvents(ctx);
            
            // Frame holds the saved R14 plus one reserved word, and that word's address goes to
            // sub_80144A4 in R0.
            uint var_R13_4 = ctx.R13;
            Memory.Write32(var_R13_4 - 4, ctx.R14);
            ctx.R13 = var_R13_4 - 4;
            ctx.R13 = ctx.R13 - 4;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080299E3u;
            sub_80144A4(ctx);
            if (IsUnwinding && !TryResumeAt(0x080299E2)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // A nonzero R0 from sub_80144A4 skips all selection and goes straight to the epilogue.
            uint __binary_val0 = ctx.R0;
            uint __temp0 = 0u;
            uint __temp1 = __binary_val0 - __temp0;
            ctx.N = (int)__temp1 < 0;
            ctx.Z = __temp1 == 0;
            ctx.C = __binary_val0 >= __temp0;
            ctx.V = (int)((__binary_val0 ^ __temp0) & (__binary_val0 ^ __temp1)) < 0;
            bool __cond0 = true;
            if (__cond0 && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Loads the word left in the reserved slot; it is first compared with 9 for
                // equality only.
                ctx.R0 = Word(ctx.R13, 0xD00BD00Bu);
                uint __binary_val1 = ctx.R0;
                uint __temp2 = 9u;
                uint __temp3 = __binary_val1 - __temp2;
                ctx.Z = __temp3 == 0;
                ctx.C = __binary_val1 >= __temp2;
                ctx.V = (int)((__binary_val1 ^ __temp2) & (__binary_val1 ^ __temp3)) < 0;
                bool __cond1 = true;
                if (ctx.Z && __cond1) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Equal to 9: code 0x32 is passed to SetFriendRescueCounterState.
                    ctx.R0 = 0x32u;
                    ctx.N = ctx.R0 >> 31 != 0;
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08029A0Bu;
                    SetFriendRescueCounterState(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08029A0A)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Second compare with 9, this time for signed ordering. C is not written here,
                    // and the branch needs only N, Z and V.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint __binary_val2 = ctx.R0;
                    uint __temp4 = 9u;
                    uint __temp5 = __binary_val2 - __temp4;
                    ctx.N = (int)__temp5 < 0;
                    ctx.Z = __temp5 == 0;
                    ctx.V = (int)((__binary_val2 ^ __temp4) & (__binary_val2 ^ __temp5)) < 0;
                    // !Z with N == V means the slot word is greater than 9 as a signed value. For
                    // 12, 12 - 9 = 3 with N = V = 0, so this branch is taken. For 5, 5 - 9 =
                    // 0xFFFFFFFC with N = 1 and V = 0, so the else branch is taken.
                    bool __cond2 = !ctx.Z;
                    if (__cond2 && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // Above 9, only exactly 10 leads to a call, with code 1; 11 and higher
                        // fall through with no call.
                        uint __binary_val4 = ctx.R0;
                        uint __temp8 = 0xAu;
                        uint __temp9 = __binary_val4 - __temp8;
                        ctx.N = (int)__temp9 < 0;
                        ctx.Z = __temp9 == 0;
                        ctx.C = __binary_val4 >= __temp8;
                        ctx.V = (int)((__binary_val4 ^ __temp8) & (__binary_val4 ^ __temp9)) < 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 1u;
                            ctx.N = ctx.R0 >> 31 != 0;
                            ctx.Z = ctx.R0 == 0;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08029A13u;
                            SetFriendRescueCounterState(ctx);
                            if (IsUnwinding && !TryResumeAt(0x08029A12)) return;
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // Below 9, including words such as 0xFFFFFFFF that read as -1, only
                        // exactly 8 leads to a call, with code 4.
                        uint __binary_val3 = ctx.R0;
                        uint __temp6 = 8u;
                        uint __temp7 = __binary_val3 - __temp6;
                        ctx.N = (int)__temp7 < 0;
                        ctx.Z = __temp7 == 0;
                        ctx.C = __binary_val3 >= __temp6;
                        ctx.V = (int)((__binary_val3 ^ __temp6) & (__binary_val3 ^ __temp7)) < 0;
                        bool __cond3 = ctx.Z;
                        if (__cond3 && true) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 4u;
                            ctx.N = ctx.R0 >> 31 != 0;
                            ctx.Z = ctx.R0 == 0;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08029A03u;
                            SetFriendRescueCounterState(ctx);
                            if (IsUnwinding && !TryResumeAt(0x08029A02)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
            }
            // Epilogue releases the slot, pops the saved return address into R0 and restores R13
            // to its entry value.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = ctx.R13 + 4;
            uint var_R13 = ctx.R13;
            uint var_R13_44 = var_R13;
            ctx.R0 = Memory.Read32(var_R13_44, 0xB500B500u);
            ctx.R13 = var_R13 + 4;
            uint ret = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(ret, (ret & 1) != 0);
            if ((ret & 0xFFFFFFFEu) != sub_0x080299d8_ret) {
                // A mismatched target from 0x080299DA to 0x08029A17 (0x3E bytes) throws JumpError;
                // any other mismatch goes to IndirectJump.
                if ((ret & 0xFFFFFFFEu) - 0x080299DA < 0x3E) {
                    throw JumpError("sub_80299D8", 0x8029A16, ret);
                }
                IndirectJump(ctx, ret);
                
            }
        }
        
        /// <summary>
        /// Follows the same pattern with 0x11 as the pivot. A word of 0x11 calls sub_8024108 with
        /// R0 = 3 and picks code 0x31 or 0x32 from its result; 0x12 gives code 4, 0xA gives code 1,
        /// and other values make no call.
        /// </summary>
        public static void sub_8029A18(RecompContext ctx) {
            uint sub_0x08029a18_ret = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                HandleEvents(ctx);
            
            uint var_R13_4 = ctx.R13;
            Memory.Write32(var_R13_4 - 4, ctx.R14);
            ctx.R13 = var_R13_4 - 4;
            ctx.R13 = ctx.R13 - 4;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08029A23u;
            sub_80144A4(ctx);
            if (IsUnwinding && !TryResumeAt(0x08029A22)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint __binary_val0 = ctx.R0;
            uint __temp0 = 0u;
            uint __temp1 = __binary_val0 - __temp0;
            ctx.N = (int)__temp1 < 0;
            ctx.Z = __temp1 == 0;
            ctx.C = __binary_val0 >= __temp0;
            ctx.V = (int)((__binary_val0 ^ __temp0) & (__binary_val0 ^ __temp1)) < 0;
            bool __cond0 = true;
            if (__cond0 && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Slot word read after a zero return from sub_80144A4, then compared for equality
                // with 0x11.
                ctx.R0 = Word(ctx.R13, 0xD007D007u);
                uint __binary_val1 = ctx.R0;
                uint __temp2 = 0x11u;
                uint __temp3 = __binary_val1 - __temp2;
                ctx.Z = __temp3 == 0;
                ctx.C = __binary_val1 >= __temp2;
                ctx.V = (int)((__binary_val1 ^ __temp2) & (__binary_val1 ^ __temp3)) < 0;
                bool __cond1 = true;
                if (ctx.Z && __cond1) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Equal to 0x11: R0 = 3 is the argument for sub_8024108, and the R0 it returns
                    // decides which code is passed next.
                    ctx.R0 = 3u;
                    ctx.N = ctx.R0 >> 31 != 0;
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08029A43u;
                    sub_8024108(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08029A42)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Shifting left by 24 keeps only the low byte of the result, now in the top
                    // bits, so the zero test sees that byte alone. For example, 0x00000100 becomes
                    // 0 and counts as zero, while 0x00000001 becomes 0x01000000 and counts as
                    // nonzero.
                    ctx.R0 = ctx.R0 << 24;
                    uint __binary_val5 = ctx.R0;
                    uint __temp10 = 0u;
                    uint __temp11 = __binary_val5 - __temp10;
                    ctx.Z = __temp11 == 0;
                    ctx.C = __binary_val5 >= __temp10;
                    ctx.V = (int)((__binary_val5 ^ __temp10) & (__binary_val5 ^ __temp11)) < 0;
                    bool __cond5 = !ctx.Z;
                    if (__cond5 && true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Nonzero low byte: code 0x31.
                        ctx.R0 = 0x31u;
                        ctx.N = ctx.R0 >> 31 != 0;
                        ctx.Z = ctx.R0 == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08029A4Fu;
                        SetFriendRescueCounterState(ctx);
                        if (IsUnwinding && !TryResumeAt(0x08029A4E)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Zero low byte: code 0x32.
                        ctx.R0 = 0x32u;
                        ctx.N = ctx.R0 >> 31 != 0;
                        ctx.Z = ctx.R0 == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08029A57u;
                        SetFriendRescueCounterState(ctx);
                        if (IsUnwinding && !TryResumeAt(0x08029A56)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                } else {
                    // Signed ordering against 0x11 with C left unchanged; !Z together with N == V
                    // selects values above 0x11.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint __binary_val2 = ctx.R0;
                    uint __temp4 = 0x11u;
                    uint __temp5 = __binary_val2 - __temp4;
                    ctx.N = (int)__temp5 < 0;
                    ctx.Z = __temp5 == 0;
                    ctx.V = (int)((__binary_val2 ^ __temp4) & (__binary_val2 ^ __temp5)) < 0;
                    bool __cond2 = !ctx.Z;
                    if (__cond2 && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // Above 0x11, only 0x12 calls SetFriendRescueCounterState, with code 4.
                        uint __binary_val4 = ctx.R0;
                        uint __temp8 = 0x12u;
                        uint __temp9 = __binary_val4 - __temp8;
                        ctx.N = (int)__temp9 < 0;
                        ctx.Z = __temp9 == 0;
                        ctx.C = __binary_val4 >= __temp8;
                        ctx.V = (int)((__binary_val4 ^ __temp8) & (__binary_val4 ^ __temp9)) < 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 4u;
                            ctx.N = ctx.R0 >> 31 != 0;
                            ctx.Z = ctx.R0 == 0;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08029A5Fu;
                            SetFriendRescueCounterState(ctx);
                            if (IsUnwinding && !TryResumeAt(0x08029A5E)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // Below 0x11, only 0xA calls it, with code 1; for example, 0x10 and 0x0
                        // both end with no call.
                        uint __binary_val3 = ctx.R0;
                        uint __temp6 = 0xAu;
                        uint __temp7 = __binary_val3 - __temp6;
                        ctx.N = (int)__temp7 < 0;
                        ctx.Z = __temp7 == 0;
                        ctx.C = __binary_val3 >= __temp6;
                        ctx.V = (int)((__binary_val3 ^ __temp6) & (__binary_val3 ^ __temp7)) < 0;
                        bool __cond3 = ctx.Z;
                        if (__cond3 && true) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 1u;
                            ctx.N = ctx.R0 >> 31 != 0;
                            ctx.Z = ctx.R0 == 0;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08029A67u;
                            SetFriendRescueCounterState(ctx);
                            if (IsUnwinding && !TryResumeAt(0x08029A66)) return;
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
            }
            // Epilogue pops the saved return address, and R13 ends where it was on entry.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = ctx.R13 + 4;
            uint var_R13 = ctx.R13;
            uint var_R13_85 = var_R13;
            ctx.R0 = Memory.Read32(var_R13_85, 0xB500B500u);
            ctx.R13 = var_R13 + 4;
            uint ret = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(ret, (ret & 1) != 0);
            if ((ret & 0xFFFFFFFEu) != sub_0x08029a18_ret) {
                // Mismatched targets from 0x08029A1A to 0x08029A6B throw JumpError; others go to
                // IndirectJump.
                if ((ret & 0xFFFFFFFEu) - 0x08029A1A < 0x52) {
                    throw JumpError("sub_8029A18", 0x8029A6A, ret);
                }
                IndirectJump(ctx, ret);
                
            }
        }
        
        /// <summary>
        /// Shortest variant: after the same frame and sub_80144A4 call, a zero R0 leads to
        /// SetFriendRescueCounterState with code 0x2e, and no slot word is read. A nonzero R0
        /// returns at once.
        /// </summary>
        public static void sub_8029A6C(RecompContext ctx) {
            uint sub_0x08029a6c_ret = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                HandleEvents(ctx);
            
            uint var_R13_4 = ctx.R13;
            Memory.Write32(var_R13_4 - 4, ctx.R14);
            ctx.R13 = var_R13_4 - 4;
            ctx.R13 = ctx.R13 - 4;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08029A77u;
            sub_80144A4(ctx);
            if (IsUnwinding && !TryResumeAt(0x08029A76)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint __binary_val0 = ctx.R0;
            uint __temp0 = 0u;
            uint __temp1 = __binary_val0 - __temp0;
            ctx.N = (int)__temp1 < 0;
            ctx.Z = __temp1 == 0;
            ctx.C = __binary_val0 >= __temp0;
            ctx.V = (int)((__binary_val0 ^ __temp0) & (__binary_val0 ^ __temp1)) < 0;
            bool __cond0 = true;
            // A nonzero R0 skips the call entirely.
            if (__cond0 && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 0x2eu;
                ctx.N = ctx.R0 >> 31 != 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08029A81u;
                SetFriendRescueCounterState(ctx);
                if (IsUnwinding && !TryResumeAt(0x08029A80)) return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Releases the slot, pops the saved return address into R0 and restores R13 to its
            // entry value.
            ctx.R13 = ctx.R13 + 4;
            uint var_R13 = ctx.R13;
            uint var_R13_34 = var_R13;
            ctx.R0 = Memory.Read32(var_R13_34, 0u);
            ctx.R13 = var_R13 + 4;
            uint ret = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(ret, (ret & 1) != 0);
            if ((ret & 0xFFFFFFFEu) != sub_0x08029a6c_ret) {
                // The range checked for JumpError here is 0x08029A6E to 0x08029A85.
                if ((ret & 0xFFFFFFFEu) - 0x08029A6E < 0x18) {
                    throw JumpError("sub_8029A6C", 0x8029A84, ret);
                }
                IndirectJump(ctx, ret);
            }
        }
        
        /// <summary>
        /// After the same frame and sub_80144A4 call, a zero R0 triggers WriteSavePak. If the low
        /// byte of its R0 result is zero, FinishWriteSavePak follows and then
        /// SetFriendRescueCounterState with code 0x39. A nonzero result at either step goes
        /// straight to the epilogue.
        /// </summary>
        public static void sub_8029A88(RecompContext ctx) {
            uint sub_0x08029a88_ret = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                HandleEvents(ctx);
            
            uint var_R13_4 = ctx.R13;
            Memory.Write32(var_R13_4 - 4, ctx.R14);
            ctx.R13 = var_R13_4 - 4;
            ctx.R13 = ctx.R13 - 4;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08029A93u;
            sub_80144A4(ctx);
            if (IsUnwinding && !TryResumeAt(0x08029A92)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint __binary_val0 = ctx.R0;
            uint __temp0 = 0u;
            uint __temp1 = __binary_val0 - __temp0;
            ctx.N = (int)__temp1 < 0;
            ctx.Z = __temp1 == 0;
            ctx.C = __binary_val0 >= __temp0;
            ctx.V = (int)((__binary_val0 ^ __temp0) & (__binary_val0 ^ __temp1)) < 0;
            bool __cond0 = true;
            if (__cond0 && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // WriteSavePak is called with the registers as they stand; R0 is zero here because
                // this branch is taken only on R0 == 0.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08029A9Bu;
                WriteSavePak(ctx);
                if (IsUnwinding && !TryResumeAt(0x08029A9A)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of WriteSavePak's result is tested: 0x100 counts as zero and
                // continues to FinishWriteSavePak, while 0x01 counts as nonzero and skips it.
                ctx.R0 = ctx.R0 << 24;
                uint __binary_val1 = ctx.R0;
                uint __temp2 = 0u;
                uint __temp3 = __binary_val1 - __temp2;
                ctx.N = (int)__temp3 < 0;
                ctx.Z = __temp3 == 0;
                ctx.C = __binary_val1 >= __temp2;
                ctx.V = (int)((__binary_val1 ^ __temp2) & (__binary_val1 ^ __temp3)) < 0;
                bool __cond1 = !ctx.Z;
                if (__cond1 && true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08029AA5u;
                    FinishWriteSavePak(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08029AA4)) return;
                    // The code 0x39 is loaded after FinishWriteSavePak returns, so that call's own
                    // R0 result is overwritten and not used.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 0x39u;
                    ctx.N = ctx.R0 >> 31 != 0;
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08029AABu;
                    SetFriendRescueCounterState(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08029AAA)) return;
                }
            }
            // Epilogue releases the slot and pops the saved return address, as in the routines
            // above.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = ctx.R13 + 4;
            uint var_R13 = ctx.R13;
            uint var_R13_72 = var_R13;
            ctx.R0 = Memory.Read32(var_R13_72, 0xB500B500u);
            ctx.R13 = var_R13 + 4;
            uint ret = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(ret, (ret & 1) != 0);
            if ((ret & 0xFFFFFFFEu) != sub_0x08029a88_ret) {
                // JumpError covers mismatched targets from 0x08029A8A to 0x08029AAF; any other
                // mismatch goes to IndirectJump.
                if ((ret & 0xFFFFFFFEu) - 0x08029A8A < 0x26) {
                    throw JumpError("sub_8029A88", 0x8029AAE, ret);
                }
                IndirectJump(ctx, ret);
                
            }
        }
    }
}
