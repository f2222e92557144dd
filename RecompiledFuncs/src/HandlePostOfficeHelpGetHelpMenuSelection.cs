/*
 * Runs a set of Thumb routines for a help menu and for a menu block whose pointer is kept in one
 * fixed memory slot. Each routine reads and writes RecompContext registers and flags, and charges
 * cycles to AGBModern.Scheduler as it goes. sub_80319A4 allocates the block, stores its arguments
 * in it and works out an entry address from an index. sub_80319F8 reads that index back, calls
 * sub_8012A64 and turns the result into a sound and a code. sub_8031A3C fills the entry, shows
 * windows, frees the block and zeroes the slot. The two help-menu handlers ask sub_80144A4 for a
 * selection through a stack local and send a state code to UpdateHelperPelipperState; every method
 * pushes LR on entry, pops it at the end and compares it with the caller's R14 to pick a plain
 * return or Recomp.IndirectJump.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Reserves a 4-byte stack local, passes its address in R0 to sub_80144A4, and acts
            /// only when that call returns 0; the word in the local is then tested as a signed
            /// selection. A value of 5 sends state 4 to UpdateHelperPelipperState. A value from 15
            /// to 18 inclusive is first stored at offset 4 of a structure reached through a fixed
            /// pointer, and then state 9 is sent. Any other value, such as 3 or 20, goes to the
            /// epilogue with no call.
            /// </summary>
            public static void HandlePostOfficeHelpGetHelpMenuSelection(RecompContext ctx)
            {
                // Return address without the Thumb bit
                uint retAddr = ctx.R14 & ~1u;
                // The entry cost is charged before the event check, so a scheduler event whose
                // deadline this fetch crosses is handled before any register or memory work in the
                // routine.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // PUSH {LR}
                uint __pushTmp = ctx.R13;
                // LR is written below SP before SP moves. The epilogue reads this same word back
                // as the branch target, so the push and the pop must stay balanced on every path
                // that reaches the end.
                AGBModern.Memory.Write32(__pushTmp - 4, ctx.R14);
                ctx.R13 = __pushTmp - 4;
                // SUB SP, 0x4; ADD R0, SP
                ctx.R13 = ctx.R13 - 4U;
                // R0 becomes the address of the new 4-byte local, which the LDR R1, [SP, 0x0]
                // below reads back after the call.
                ctx.R0 = ctx.R13;
                // Fetch: BL GetHelpMenuSelectionAndCheckType
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 holds the address just past the call with its low bit set. The value given
                // to TryResumeAt below is the same address with that bit clear.
                ctx.R14 = 134420819U;
                Funcs.sub_80144A4(ctx);
                // If the callee is unwinding, execution carries on here only when TryResumeAt
                // accepts this point. Otherwise the method returns at once and skips its epilogue,
                // so the local and the saved LR stay on the emulated stack.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134420818U)) {
                    return;
                }
                // Fetch: CMP R0, 0x0
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint __cmpLhs = ctx.R0;
                    uint __cmpRhs = 0U;
                    uint __cmpRes = __cmpLhs - __cmpRhs;
                    // The flags are set as SUB would set them. With a right operand of 0 the
                    // subtraction cannot borrow or overflow, so C ends true, V ends false, and
                    // only Z matters to the branch below.
                    ctx.N = (int)__cmpRes < 0; ctx.Z = __cmpRes == 0; ctx.C = __cmpLhs >= __cmpRhs;
                    ctx.V = (((__cmpLhs ^ __cmpRhs) & (__cmpLhs ^ __cmpRes)) >> 31) != 0;
                }
                // A nonzero result from sub_80144A4 skips all selection handling and only charges
                // the fetch for the taken branch.
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Fetch: LDR R1, [SP, 0x0]
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // The selection comes from the stack local whose address was passed in R0,
                    // read back after sub_80144A4 returns.
                    ctx.R1 = Loads.Word(ctx.R13, 3506688259U);
                    // Fetch: CMP R1, 0x5
                    {
                        uint __cmpLhs = ctx.R1;
                        uint __cmpRhs = 0x5U;
                        uint __cmpRes = __cmpLhs - __cmpRhs;
                        ctx.Z = __cmpRes == 0; ctx.C = __cmpLhs >= __cmpRhs;
                        ctx.V = (((__cmpLhs ^ __cmpRhs) & (__cmpLhs ^ __cmpRes)) >> 31) != 0;
                    }
                    // Exactly 5 is tested first; the signed range checks in the else branch run
                    // only for other values.
                    if (ctx.Z) {
                        // Fetch: MOV R0, 0x4
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.N = false;   // 4 is positive; sign flag cleared
                        ctx.Z = false;   // 4 != 0
                        // State code 4 in R0 is what UpdateHelperPelipperState receives for
                        // selection 5.
                        ctx.R0 = 0x4U;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134420835U;
                        Funcs.UpdateHelperPelipperState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134420834U)) {
                            return;
                        }
                        // After the call, this path charges its own fetch costs before it joins
                        // the shared epilogue.
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        // Fetch: ADD SP, 0x4
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // Fetch: CMP R1, 0x5
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint __cmpLhs = ctx.R1;
                            uint __cmpRhs = 0x5U;
                            uint __cmpRes = __cmpLhs - __cmpRhs;
                            // These flags drive a signed less-than test. For R1 = 3, 3 - 5 is
                            // negative with no overflow, so N=1 and V=0 and the branch below
                            // leaves.
                            ctx.N = (int)__cmpRes < 0; ctx.Z = __cmpRes == 0; ctx.C = __cmpLhs >= __cmpRhs;
                            ctx.V = (((__cmpLhs ^ __cmpRhs) & (__cmpLhs ^ __cmpRes)) >> 31) != 0;
                        }
                        // N != V is signed R1 < 5, so words with bit 31 set also leave here. For
                        // 0xFFFFFFFF (-1), the result 0xFFFFFFFA gives N=1 and V=0.
                        if (ctx.N != ctx.V) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            // Fetch: CMP R1, 0x12
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            {
                                uint __cmpLhs = ctx.R1;
                                uint __cmpRhs = 0x12U;
                                uint __cmpRes = __cmpLhs - __cmpRhs;
                                ctx.N = (int)__cmpRes < 0; ctx.Z = __cmpRes == 0; ctx.C = __cmpLhs >= __cmpRhs;
                                ctx.V = (((__cmpLhs ^ __cmpRhs) & (__cmpLhs ^ __cmpRes)) >> 31) != 0;
                            }
                            // Signed greater-than needs Z clear and N equal to V. For R1 = 20, 20
                            // - 18 = 2 gives Z=0, N=0, V=0, so 20 leaves; for 18 itself Z=1, so it
                            // stays.
                            if (!ctx.Z && ctx.N == ctx.V) {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                // Fetch: CMP R1, 0xf
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                {
                                    uint __cmpLhs = ctx.R1;
                                    uint __cmpRhs = 0xfU;
                                    uint __cmpRes = __cmpLhs - __cmpRhs;
                                    ctx.N = (int)__cmpRes < 0; ctx.Z = __cmpRes == 0; ctx.C = __cmpLhs >= __cmpRhs;
                                    ctx.V = (((__cmpLhs ^ __cmpRhs) & (__cmpLhs ^ __cmpRes)) >> 31) != 0;
                                }
                                // Values 6 to 14 pass this signed R1 < 15 test and leave, which
                                // keeps only 15, 16, 17 and 18 for the store and state 9 below.
                                if (ctx.N != ctx.V) {
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    // The cost of the literal load, the pointer load, the store
                                    // and the move is charged as one amount before any of them
                                    // run.
                                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 2, 1);
                                    // R0 is a fixed address that holds a pointer. The word loaded
                                    // from it is the structure base, and the selection is stored 4
                                    // bytes into that structure.
                                    ctx.R0 = 33796908U;
                                    ctx.R0 = Loads.Word(ctx.R0, 537468937U);
                                    // Fetch: STR R1, [R0, 0x4]
                                    AGBModern.Memory.Write32(ctx.R0 + 4, ctx.R1);
                                    // Fetch: MOV R0, 0x9
                                    ctx.N = false;   // 9 is positive
                                    ctx.Z = false;   // 9 != 0
                                    // State code 9 in R0 is what UpdateHelperPelipperState
                                    // receives for the 15 to 18 range.
                                    ctx.R0 = 0x9U;
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134420861U;
                                    Funcs.UpdateHelperPelipperState(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134420860U)) {
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
                // Fetch: ADD SP, 0x4; POP {R0}
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Adding 4 drops the local. The next word is the LR pushed on entry, and it is
                // popped into R0, so R0 holds no call result when the method ends.
                ctx.R13 = ctx.R13 + 4;
                uint __popaddr = ctx.R13;
                ctx.R0 = AGBModern.Memory.Read32(__popaddr, 0U);
                ctx.R13 = __popaddr + 4U;
                // Fetch: BX R0
                uint __bxTarget = ctx.R0;
                // JumpCycles charges the branch from the target and its low bit, which BX uses to
                // select Thumb state.
                AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(__bxTarget, (__bxTarget & 1) != 0);
                // When the popped address equals the caller's R14 with bit 0 cleared, returning
                // from this C# method is the emulated return and nothing more is done.
                if ((__bxTarget & ~1u) != retAddr) {
                    // Unsigned subtraction makes this one range test. A target below the constant
                    // wraps to a huge value, so only targets in [constant, constant + 62) pass.
                    // For example, constant + 10 gives 10 and throws, while constant - 2 gives
                    // 0xFFFFFFFE and goes on.
                    if ((__bxTarget & ~1u) - 134420810U < 62U) {
                        throw Recomp.JumpError("HandlePostOfficeHelpGetHelpMenuSelection", 134420864U, __bxTarget);
                    }
                    // A target outside this routine's own span goes to Recomp.IndirectJump with
                    // its low bit still set.
                    Recomp.IndirectJump(ctx, __bxTarget);
                }
            }
            /// <summary>
            /// Makes the same stack-local call to sub_80144A4 as
            /// HandlePostOfficeHelpGetHelpMenuSelection but never reads the local. A zero result
            /// sends state 8 to UpdateHelperPelipperState, and a nonzero result returns with no
            /// state change.
            /// </summary>
            public static void ReturnToGetHelpMenu(RecompContext ctx)
            {
                // Return address without the Thumb bit
                uint retAddr = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // PUSH {LR}
                uint __pushTmp = ctx.R13;
                AGBModern.Memory.Write32(__pushTmp - 4, ctx.R14);
                ctx.R13 = __pushTmp - 4;
                // SUB SP, 0x4; ADD R0, SP
                ctx.R13 = ctx.R13 - 4U;
                // R0 points at the new local, as in the handler above, so sub_80144A4 gets the
                // same argument shape.
                ctx.R0 = ctx.R13;
                // Fetch: BL GetHelpMenuSelectionAndCheckType
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134420883U;
                Funcs.sub_80144A4(ctx);
                // An unwinding callee that TryResumeAt does not accept ends this method here,
                // leaving the local and the saved LR pushed.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134420882U)) {
                    return;
                }
                // Fetch: CMP R0, 0x0
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint __cmpLhs = ctx.R0;
                    uint __cmpRhs = 0U;
                    uint __cmpRes = __cmpLhs - __cmpRhs;
                    ctx.N = (int)__cmpRes < 0; ctx.Z = __cmpRes == 0; ctx.C = __cmpLhs >= __cmpRhs;
                    ctx.V = (((__cmpLhs ^ __cmpRhs) & (__cmpLhs ^ __cmpRes)) >> 31) != 0;
                }
                // Only a zero R0 from sub_80144A4 reaches the state change, and Z is the only flag
                // this branch reads.
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Fetch: MOV R0, 0x8
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.N = false;   // 8 is positive
                    ctx.Z = false;   // 8 != 0
                    // State code 8 in R0 is the argument to UpdateHelperPelipperState on this
                    // path.
                    ctx.R0 = 0x8U;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134420893U;
                    Funcs.UpdateHelperPelipperState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134420892U)) {
                        return;
                    }
                }
                // Fetch: ADD SP, 0x4; POP {R0}
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // The local is dropped before the saved LR is popped into R0, in reverse of the
                // prologue's order.
                ctx.R13 = ctx.R13 + 4;
                uint __popaddr = ctx.R13;
                ctx.R0 = AGBModern.Memory.Read32(__popaddr, 0U);
                ctx.R13 = __popaddr + 4U;
                // Fetch: BX R0
                uint __bxTarget = ctx.R0;
                AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(__bxTarget, (__bxTarget & 1) != 0);
                if ((__bxTarget & ~1u) != retAddr) {
                    // The same wrap-around range test as in the handler above, here over 24 bytes
                    // from this routine's constant.
                    if ((__bxTarget & ~1u) - 134420874U < 24U) {
                        throw Recomp.JumpError("ReturnToGetHelpMenu", 134420896U, __bxTarget);
                    }
                    Recomp.IndirectJump(ctx, __bxTarget);
                }
            }
            /// <summary>
            /// Allocates the shared block and fills it from three arguments: the low bytes of R0
            /// and R1 go to offsets 12 and 13, and R2 goes to offset 16 as an index. Offset 20
            /// receives block + 24 + index * 24, and then sub_8031A2C runs; R0 is 1 on return. R8
            /// is saved through R6 and restored through R3, because Thumb PUSH and POP cannot name
            /// high registers.
            /// </summary>
            public static void sub_80319A4(RecompContext ctx)
            {
                // Return address without the Thumb bit
                uint retAddr = ctx.R14 & ~1u;
                // The cost of the prologue and the argument setup is charged as one amount before
                // the event check.
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(10, 3, 3, 0, 1);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Fetch: PUSH {R4, R5, R6, LR}
                uint __pushTmp = ctx.R13;
                uint __pushBase = __pushTmp - 16U;
                AGBModern.Memory.Write32(__pushBase, ctx.R4);
                AGBModern.Memory.Write32(__pushBase + 4, ctx.R5);
                AGBModern.Memory.Write32(__pushBase + 8, ctx.R6);
                AGBModern.Memory.Write32(__pushBase + 12, ctx.R14);
                // CPUTiming.SequentialSaving for the four-word run at pushBase is subtracted, the
                // same adjustment made for each multi-word transfer in these methods.
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__pushBase, 4);
                ctx.R13 = __pushTmp - 16;
                // Fetch: MOV R6, R8
                ctx.R6 = ctx.R8;
                // Fetch: PUSH {R6}
                uint __pushTmp2 = ctx.R13;
                AGBModern.Memory.Write32(__pushTmp2 - 4, ctx.R6);
                ctx.R13 = __pushTmp2 - 4;
                // Fetch: MOV R4, R0
                ctx.R4 = ctx.R0;
                // Fetch: ADD R5, R1, 0x0
                {
                    uint __addLhs = ctx.R1;
                    uint __addRhs = 0x0U;
                    uint __addRes = __addLhs + __addRhs;
                    // Adding 0 leaves R1 unchanged and can never overflow, so V always ends false.
                    ctx.V = (((__addLhs ^ __addRes) & (__addRhs ^ __addRes)) >> 31) != 0;
                    ctx.R5 = __addRes;
                }
                // Fetch: MOV R8, R2
                ctx.R8 = ctx.R2;
                // Fetch: LSL R4, R4, 0x18
                ctx.R4 = ctx.R4 << 24;
                // Fetch: LSR R4, R4, 0x18
                ctx.R4 = ctx.R4 >> 24;
                // Fetch: LSL R5, R5, 0x18
                ctx.R5 = ctx.R5 << 24;
                // Fetch: LSR R5, R5, 0x18 (carry from bit 23)
                uint __lsrRes = ctx.R5 >> 24;
                // The left shift then right shift by 24 keeps only bits 0 to 7, so R1 = 0x1234
                // gives R5 = 0x34. After the left shift bits 0 to 23 are zero, so C always ends
                // false.
                ctx.C = (ctx.R5 & 0x800000U) != 0U;
                ctx.R5 = __lsrRes;
                // R6 holds the address of the slot that keeps the block pointer. R6 was pushed on
                // entry and keeps this value across the calls below.
                ctx.R6 = 33796912U;
                // Fetch: MOV R0, 0x78
                ctx.R0 = 0x78U;
                // Fetch: MOV R1, 0x8
                ctx.N = false;   // 8 is positive
                ctx.Z = false;   // 8 != 0
                ctx.R1 = 0x8U;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134420931U;
                // MemoryAlloc gets 0x78 in R0 and 8 in R1, and its result in R0 is the block
                // pointer used for every field write that follows.
                Funcs.MemoryAlloc(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134420930U)) {
                    return;
                }
                // Fetch: STR R0, [R6, 0x0] -> WriteWord(R6+0, R0)
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 2, 4, 0);
                // The pointer is stored to the slot first, so sub_80319F8 and sub_8031A3C can
                // later reach the block by loading from that same slot.
                AGBModern.Memory.Write32(ctx.R6, ctx.R0);
                // Fetch: STRB R4, [R0, 0xc] -> WriteByte(R0+12, R4)
                AGBModern.Memory.Write8(ctx.R0 + 12, (byte)ctx.R4);
                // Fetch: LDR R0, [R6, 0x0] -> ReadWord(R6+0)
                ctx.R0 = Loads.Word(ctx.R6, 1748002864U);
                // Fetch: STRB R5, [R0, 0xd] -> WriteByte(R0+13, R5)
                AGBModern.Memory.Write8(ctx.R0 + 13, (byte)ctx.R5);
                // Fetch: LDR R0, [R6, 0x0] -> ReadWord(R6+0)
                ctx.R0 = Loads.Word(ctx.R6, 4225170390U);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134420945U;
                // ResetTouchScreenMenuInput receives the block pointer, just reloaded from the
                // slot, in R0.
                Funcs.ResetTouchScreenMenuInput(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134420944U)) {
                    return;
                }
                // Fetch: LDR R1, [R6, 0x0] -> ReadWord(R6+0)
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 4, 0, 1);
                // The block pointer is reloaded after the call because callees may change R0 to
                // R3.
                ctx.R1 = Loads.Word(ctx.R6, 1627939080U);
                // Fetch: MOV R0, R8
                ctx.R0 = ctx.R8;
                // Fetch: STR R0, [R1, 0x10] -> WriteWord(R1+16, R0)
                AGBModern.Memory.Write32(ctx.R1 + 16, ctx.R0);
                // Fetch: LSL R0, R0, 0x1
                ctx.R0 = ctx.R0 << 1;
                // Fetch: ADD R0, R0, R8
                ctx.R0 = ctx.R0 + ctx.R8;
                // Fetch: LSL R0, R0, 0x3
                ctx.R0 = ctx.R0 << 3;
                // Fetch: ADD R0, 0x18
                ctx.R0 = ctx.R0 + 24U;
                // Fetch: ADD R0, R1, R0
                {
                    // R0 holds R8 * 24 + 24, built as ((R8 << 1) + R8) << 3 plus 24. For index 2
                    // that is 6 << 3 = 48, plus 24 gives 72, so block + 72 is written to offset
                    // 20; index 0 gives block + 24.
                    uint __addLhs = ctx.R1;
                    uint __addRhs = ctx.R0;
                    uint __addRes = __addLhs + __addRhs;
                    ctx.N = (int)__addRes < 0; ctx.Z = __addRes == 0; ctx.C = __addRes < __addLhs;
                    ctx.V = (((__addLhs ^ __addRes) & (__addRhs ^ __addRes)) >> 31) != 0;
                    ctx.R0 = __addRes;
                }
                // Fetch: STR R0, [R1, 0x14] -> WriteWord(R1+20, R0)
                AGBModern.Memory.Write32(ctx.R1 + 20, ctx.R0);
                // sub_8031A2C runs once the block is fully set up, with the entry address still in
                // R0.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134420967U;
                Funcs.sub_8031A2C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134420966U)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
                // Fetch: MOV R0, 0x1
                ctx.N = false;   // 1 is positive
                ctx.Z = false;   // 1 != 0
                // The return value 1 is placed in R0 before the restores, which touch only R1, R3
                // to R6 and R8.
                ctx.R0 = 0x1U;
                // Fetch: POP {R3}
                uint __popaddr = ctx.R13;
                // The first pop returns the word saved from R8, which goes back to R8 through R3.
                ctx.R3 = AGBModern.Memory.Read32(__popaddr, 3161504880U);
                ctx.R13 = __popaddr + 4U;
                // Fetch: MOV R8, R3
                ctx.R8 = ctx.R3;
                // Fetch: POP {R4, R5, R6}
                uint __popaddr2 = ctx.R13;
                ctx.R4 = AGBModern.Memory.Read32(__popaddr2, 1191724808U);
                ctx.R5 = AGBModern.Memory.Read32(__popaddr2 + 4, 1191724808U);
                ctx.R6 = AGBModern.Memory.Read32(__popaddr2 + 8, 1191724808U);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__popaddr2, 3);
                ctx.R13 = __popaddr2 + 12U;
                // Fetch: POP {R1}
                uint __popaddr3 = ctx.R13;
                // The saved LR is popped into R1 rather than R0, so the return value 1 survives
                // the BX.
                ctx.R1 = AGBModern.Memory.Read32(__popaddr3, 0U);
                ctx.R13 = __popaddr3 + 4U;
                // Fetch: BX R1
                uint __bxTarget = ctx.R1;
                AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(__bxTarget, (__bxTarget & 1) != 0);
                if ((__bxTarget & ~1u) != retAddr) {
                    // Targets inside this routine's 82-byte span, other than the expected return,
                    // raise JumpError.
                    if ((__bxTarget & ~1u) - 134420902U < 82U) {
                        throw Recomp.JumpError("sub_80319A4", 134420976U, __bxTarget);
                    }
                    Recomp.IndirectJump(ctx, __bxTarget);
                }
            }
            /// <summary>
            /// Loads the block pointer from the shared slot and the index at offset 16 of the
            /// block, and passes them to sub_8012A64 in R0 and R1. A result of 1 plays menu sound 0
            /// and returns 3, a result of 2 plays sound 1 and returns 2, and any other value
            /// returns 0 with no sound.
            /// </summary>
            public static void sub_80319F8(RecompContext ctx)
            {
                // Return address without the Thumb bit
                uint retAddr = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 2, 2, 3, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // PUSH {LR}
                uint __pushTmp = ctx.R13;
                AGBModern.Memory.Write32(__pushTmp - 4, ctx.R14);
                ctx.R13 = __pushTmp - 4;
                ctx.R0 = 33796912U;
                // The word at the fixed slot is the block pointer. Offset 16 is where sub_80319A4
                // stored its R2 argument.
                ctx.R0 = Loads.Word(ctx.R0, 4158781409U);
                // Fetch: LDR R1, [R0, 0x10] -> ReadWord(R0+16)
                ctx.R1 = Loads.Word(ctx.R0 + 16, 4163958832U);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134420997U;
                Funcs.sub_8012A64(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134420996U)) {
                    return;
                }
                // Fetch: CMP R0, 0x1
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint __cmpLhs = ctx.R0;
                    uint __cmpRhs = 0x1U;
                    uint __cmpRes = __cmpLhs - __cmpRhs;
                    ctx.Z = __cmpRes == 0; ctx.C = __cmpLhs >= __cmpRhs;
                    ctx.V = (((__cmpLhs ^ __cmpRhs) & (__cmpLhs ^ __cmpRes)) >> 31) != 0;
                }
                // Result 1 is checked first; other results go on to the test against 2.
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Fetch: MOV R0, 0x0
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.N = false;   // 0 is positive (trivial)
                    ctx.Z = true;    // 0 == 0
                    // PlayMenuSoundEffect gets 0 in R0 on this path.
                    ctx.R0 = 0x0U;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134421027U;
                    Funcs.PlayMenuSoundEffect(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134421026U)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Fetch: MOV R0, 0x3
                    ctx.N = false;   // 3 is positive
                    ctx.Z = false;   // 3 != 0
                    // The code 3 set after the sound call is what the caller sees in R0.
                    ctx.R0 = 0x3U;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Fetch: CMP R0, 0x2
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint __cmpLhs = ctx.R0;
                        uint __cmpRhs = 0x2U;
                        uint __cmpRes = __cmpLhs - __cmpRhs;
                        ctx.Z = __cmpRes == 0; ctx.C = __cmpLhs >= __cmpRhs;
                        ctx.V = (((__cmpLhs ^ __cmpRhs) & (__cmpLhs ^ __cmpRes)) >> 31) != 0;
                    }
                    if (ctx.Z) {
                        // Fetch: MOV R0, 0x1
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.N = false;   // 1 is positive
                        ctx.Z = false;   // 1 != 0
                        // Result 2 plays sound 1 here, and code 2 is set after the call.
                        ctx.R0 = 0x1U;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134421011U;
                        Funcs.PlayMenuSoundEffect(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134421010U)) {
                            return;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // Fetch: MOV R0, 0x2
                        ctx.N = false;   // 2 is positive
                        ctx.Z = false;   // 2 != 0
                        ctx.R0 = 0x2U;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // Fetch: MOV R0, 0x0
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.N = false;   // 0 is positive (trivial)
                        ctx.Z = true;    // 0 == 0
                        // Every other result, including 0 and values above 2, returns 0 without a
                        // sound.
                        ctx.R0 = 0x0U;
                    }
                }
                // Fetch: POP {R1} (loads return address from stack)
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint __popaddr = ctx.R13;
                // Popping into R1 leaves the mapped code in R0 for the caller.
                ctx.R1 = AGBModern.Memory.Read32(__popaddr, 3036722432U);
                ctx.R13 = __popaddr + 4U;
                // Fetch: BX R1
                uint __bxTarget = ctx.R1;
                AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(__bxTarget, (__bxTarget & 1) != 0);
                if ((__bxTarget & ~1u) != retAddr) {
                    // Targets inside this routine's 50-byte span, other than the expected return,
                    // raise JumpError.
                    if ((__bxTarget & ~1u) - 134420986U < 50U) {
                        throw Recomp.JumpError("sub_80319F8", 134421034U, __bxTarget);
                    }
                    Recomp.IndirectJump(ctx, __bxTarget);
                }
            }
            /// <summary>
            /// Calls sub_8031A84 and then DisplayMissionObjectives with no argument register set
            /// between them. sub_8031A84 receives the caller's R0 to R3 unchanged; when it is
            /// called from sub_80319A4, R0 is the entry address computed there.
            /// DisplayMissionObjectives sees whatever sub_8031A84 leaves in those registers.
            /// </summary>
            public static void sub_8031A2C(RecompContext ctx)
            {
                // Return address without the Thumb bit
                uint retAddr = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // PUSH {LR}
                uint __pushTmp = ctx.R13;
                AGBModern.Memory.Write32(__pushTmp - 4, ctx.R14);
                ctx.R13 = __pushTmp - 4;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134421043U;
                // The caller's R0 to R3 pass straight through to sub_8031A84.
                Funcs.sub_8031A84(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134421042U)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134421047U;
                Funcs.DisplayMissionObjectives(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134421046U)) {
                    return;
                }
                // Fetch: POP {R0} (loads return address from stack)
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint __popaddr = ctx.R13;
                // R0 receives the popped LR, so no callee result survives in R0 past this return.
                ctx.R0 = AGBModern.Memory.Read32(__popaddr, 0U);
                ctx.R13 = __popaddr + 4U;
                // Fetch: BX R0
                uint __bxTarget = ctx.R0;
                AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(__bxTarget, (__bxTarget & 1) != 0);
                if ((__bxTarget & ~1u) != retAddr) {
                    // Targets inside this routine's 12-byte span, other than the expected return,
                    // raise JumpError.
                    if ((__bxTarget & ~1u) - 134421038U < 12U) {
                        throw Recomp.JumpError("sub_8031A2C", 134421048U, __bxTarget);
                    }
                    Recomp.IndirectJump(ctx, __bxTarget);
                }
            }
            /// <summary>
            /// Tears down the shared block; when the slot holds 0 it only returns. Otherwise it
            /// copies 24 bytes from a fixed address into the entry at block + 24 + index * 24,
            /// calls ResetUnusedInputStruct, and calls ShowWindows with block + 24, 1 and 1. It
            /// then frees the block and stores 0 to the slot, so a second call finds 0 and skips
            /// the body.
            /// </summary>
            public static void sub_8031A3C(RecompContext ctx)
            {
                // Return address without the Thumb bit
                uint retAddr = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Fetch: PUSH {R4, R5, LR}
                uint __pushTmp = ctx.R13;
                uint __pushBase = __pushTmp - 12U;
                AGBModern.Memory.Write32(__pushBase, ctx.R4);
                AGBModern.Memory.Write32(__pushBase + 4, ctx.R5);
                AGBModern.Memory.Write32(__pushBase + 8, ctx.R14);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__pushBase, 3);
                ctx.R13 = __pushTmp - 12;
                // R4 holds the slot address across the calls below; it was pushed on entry and is
                // restored on exit.
                ctx.R4 = 33796912U;
                // Fetch: LDR R2, [R4, 0x0] -> ReadWord(R4)
                ctx.R2 = Loads.Word(ctx.R4, 3491221527U);
                // Fetch: CMP R2, 0x0
                {
                    uint __cmpLhs = ctx.R2;
                    uint __cmpRhs = 0U;
                    uint __cmpRes = __cmpLhs - __cmpRhs;
                    ctx.N = (int)__cmpRes < 0; ctx.Z = __cmpRes == 0; ctx.C = __cmpLhs >= __cmpRhs;
                    ctx.V = (((__cmpLhs ^ __cmpRhs) & (__cmpLhs ^ __cmpRes)) >> 31) != 0;
                }
                // A zero pointer means there is no block, so the whole body, including MemoryFree,
                // is skipped.
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 1, 3, 4, 2);
                    // Fetch: LDR R0, [R2, 0x10] -> ReadWord(R2+16)
                    ctx.R0 = Loads.Word(ctx.R2 + 16, 403249161U);
                    // Fetch: LSL R1, R0, 0x1
                    ctx.R1 = ctx.R0 << 1;
                    // Fetch: ADD R1, R1, R0
                    ctx.R1 = ctx.R1 + ctx.R0;
                    // Fetch: LSL R1, R1, 0x3
                    ctx.R1 = ctx.R1 << 3;
                    // Fetch: ADD R1, R2, R1
                    ctx.R1 = ctx.R2 + ctx.R1;
                    // Fetch: ADD R1, 0x18
                    {
                        // The entry address is rebuilt the same way sub_80319A4 computed its
                        // offset 20 value. Index 1 gives ((1 << 1) + 1) << 3 = 24, so R1 ends at
                        // block + 24 + 24 = block + 48.
                        uint __addLhs = ctx.R1;
                        uint __addRhs = 0x00000018U;
                        uint __addRes = __addLhs + __addRhs;
                        ctx.N = (int)__addRes < 0; ctx.Z = __addRes == 0; ctx.C = __addRes < __addLhs;
                        ctx.V = (((__addLhs ^ __addRes) & (__addRhs ^ __addRes)) >> 31) != 0;
                        ctx.R1 = __addRes;
                    }
                    // R0 points at 24 bytes of fixed data, copied in two runs of three words
                    // through R2, R3 and R5. The write-back forms move R0 and R1 on by 12 each
                    // time.
                    ctx.R0 = 135143164U;
                    // Fetch: LDMIA R0!, {R2, R3, R5}
                    uint __ldmBase = ctx.R0;
                    ctx.R2 = AGBModern.Memory.Read32(__ldmBase, 3358378028U);
                    ctx.R3 = AGBModern.Memory.Read32(__ldmBase + 4, 3358378028U);
                    ctx.R5 = AGBModern.Memory.Read32(__ldmBase + 8, 3358378028U);
                    AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__ldmBase, 3);
                    ctx.R0 = __ldmBase + 12U;
                    // Fetch: STMIA R1!, {R2, R3, R5}
                    uint __stmBase = ctx.R1;
                    AGBModern.Memory.Write32(__stmBase, ctx.R2);
                    AGBModern.Memory.Write32(__stmBase + 4, ctx.R3);
                    AGBModern.Memory.Write32(__stmBase + 8, ctx.R5);
                    AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__stmBase, 3);
                    ctx.R1 = __stmBase + 12U;
                    // Fetch: LDMIA R0!, {R2, R3, R5}
                    uint __ldmBase2 = ctx.R0;
                    ctx.R2 = AGBModern.Memory.Read32(__ldmBase2, 4157798354U);
                    ctx.R3 = AGBModern.Memory.Read32(__ldmBase2 + 4, 4157798354U);
                    ctx.R5 = AGBModern.Memory.Read32(__ldmBase2 + 8, 4157798354U);
                    AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__ldmBase2, 3);
                    ctx.R0 = __ldmBase2 + 12U;
                    // Fetch: STMIA R1!, {R2, R3, R5}
                    uint __stmBase2 = ctx.R1;
                    AGBModern.Memory.Write32(__stmBase2, ctx.R2);
                    AGBModern.Memory.Write32(__stmBase2 + 4, ctx.R3);
                    AGBModern.Memory.Write32(__stmBase2 + 8, ctx.R5);
                    AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__stmBase2, 3);
                    ctx.R1 = __stmBase2 + 12U;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134421089U;
                    // When ResetUnusedInputStruct is called, the copy has left R0 and R1 24 bytes
                    // past the source and the entry start.
                    Funcs.ResetUnusedInputStruct(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134421088U)) {
                        return;
                    }
                    // Fetch: LDR R0, [R4, 0x0] -> ReadWord(R4)
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    // The block pointer is reloaded from the slot after each call, since R0 to R3
                    // may have changed.
                    ctx.R0 = Loads.Word(ctx.R4, 553722113U);
                    // Fetch: ADD R0, 0x18
                    {
                        uint __addLhs = ctx.R0;
                        uint __addRhs = 0x00000018U;
                        uint __addRes = __addLhs + __addRhs;
                        ctx.C = __addRes < __addLhs;
                        ctx.V = (((__addLhs ^ __addRes) & (__addRhs ^ __addRes)) >> 31) != 0;
                        ctx.R0 = __addRes;
                    }
                    ctx.R1 = 0x1U;
                    // Fetch: MOV R2, 0x1
                    ctx.N = false;   // 1 is positive
                    ctx.Z = false;   // 1 != 0
                    // ShowWindows receives block + 24 in R0 and 1 in both R1 and R2.
                    ctx.R2 = 0x1U;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134421101U;
                    Funcs.ShowWindows(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134421100U)) {
                        return;
                    }
                    // Fetch: LDR R0, [R4, 0x0] -> ReadWord(R4)
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R4, 4240309437U);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134421107U;
                    // MemoryFree receives the block pointer freshly loaded from the slot.
                    Funcs.MemoryFree(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134421106U)) {
                        return;
                    }
                    // Fetch: MOV R0, 0x0
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.N = false;   // 0 is positive (trivial)
                    ctx.Z = true;    // 0 == 0
                    // The slot is zeroed only after MemoryFree returns, using the R4 slot address
                    // that was kept across all the calls.
                    ctx.R0 = 0x0U;
                    // Fetch: STR R0, [R4, 0x0] -> WriteWord(R4+0, R0)
                    AGBModern.Memory.Write32(ctx.R4, ctx.R0);
                }
                // Fetch: POP {R4, R5}
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint __popaddr = ctx.R13;
                // R5 is restored with R4 here, undoing its use as scratch in the copy.
                ctx.R4 = AGBModern.Memory.Read32(__popaddr, 1191200512U);
                ctx.R5 = AGBModern.Memory.Read32(__popaddr + 4, 1191200512U);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__popaddr, 2);
                ctx.R13 = __popaddr + 8U;
                // Fetch: POP {R0}
                uint __popaddr2 = ctx.R13;
                // The saved LR is popped into R0, so R0 holds the return address rather than a
                // result.
                ctx.R0 = AGBModern.Memory.Read32(__popaddr2, 3006313264U);
                ctx.R13 = __popaddr2 + 4U;
                // Fetch: BX R0
                uint __bxTarget = ctx.R0;
                AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(__bxTarget, (__bxTarget & 1) != 0);
                if ((__bxTarget & ~1u) != retAddr) {
                    // Targets inside this routine's 70-byte span, other than the expected return,
                    // raise JumpError.
                    if ((__bxTarget & ~1u) - 134421054U < 70U) {
                        throw Recomp.JumpError("sub_8031A3C", 134421114U, __bxTarget);
                    }
                    Recomp.IndirectJump(ctx, __bxTarget);
                }
            }
        }
    }
}
