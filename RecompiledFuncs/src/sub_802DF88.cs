/*
 * Translated Thumb routines that manage a heap block whose pointer is kept at the fixed address
 * 33796868. One routine allocates the block and clears parts of it, one frees it, one writes a
 * state word into its first field, and one dispatches on that state through a jump table. A
 * further routine reads a structure pointer at 33796864 and passes its fields to three calls. Each
 * routine charges cycles to Scheduler, services due events on entry, saves R14 (and sometimes R4)
 * on the emulated stack, and passes arguments and results in ctx registers. The allocator must run
 * before SetMailboxState or the dispatcher, because both dereference the stored pointer.
 */
namespace RecompiledFuncs;

using System;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using System.Runtime.Intrinsics.Arm;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static LibRecomp.CPUTiming;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Reloads the pointer at 33796864 before each of three calls and passes one field of the
        /// structure it points to. Offset 16 goes to sub_80073B8, offset 12 to
        /// CreateRescueDescription, and offset 16 again to sub_80073E0. Because the pointer is
        /// re-read each time, a callee that replaces it affects the later calls. On exit R0 holds
        /// the popped return address, not a result.
        /// </summary>
        public static void sub_802DF88(RecompContext ctx) {
            // The entry return address with bit 0 cleared. At the end it is compared with the
            // popped address to choose between a plain return and an indirect jump.
            uint LR_ = ctx.R14 & 0xFFFFFFFEU;
            Scheduler.Cycles += 3 + ROMFetch(1, 2, 2, 3, 0);
            // Cycles for the first block are charged first, so an event that falls due is handled
            // before the body runs.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Emulates PUSH {R4, LR}: R4 goes to SP-8 and R14 to SP-4, matching the two pops at
            // the end. SequentialSaving subtracts cycles for the two consecutive stores.
            uint ___SP_Z = ctx.R13;
            uint ___SP_ = ___SP_Z - 8;
            Write32(___SP_, (uint)ctx.R4);
            Write32(___SP_ + 4, (uint)ctx.R14);
            Scheduler.Cycles -= SequentialSaving(___SP_, 2);
            ctx.R13 = ___SP_Z - 8;
            ctx.R4 = 33796864U;
            ctx.R0 = Word(ctx.R4, 4158257113U);
            ctx.R0 = Word(ctx.R0 + 16, 4195547666U);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to the address just past the call, with bit 0 set. If Recomp is unwinding
            // and cannot resume at that address (bit 0 cleared), this routine returns at once and
            // skips its tail.
            ctx.R14 = 134406037U;
            sub_80073B8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134406036U)) {
                return;
            }
            Scheduler.Cycles += 2 + ROMFetch(0, 0, 2, 1, 1);
            ctx.R0 = Word(ctx.R4, 4027445261U);
            ctx.R0 = Word(ctx.R0 + 12, 4244176120U);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134406045U;
            Funcs.CreateRescueDescription(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134406044U)) {
                return;
            }
            Scheduler.Cycles += 2 + ROMFetch(0, 0, 2, 1, 1);
            ctx.R0 = Word(ctx.R4, 4158257113U);
            ctx.R0 = Word(ctx.R0 + 16, 4196334110U);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134406053U;
            sub_80073E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134406052U)) {
                return;
            }
            Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            // Emulates POP {R4}; POP {R0}. R4 comes back from the lower slot, and the return
            // address lands in R0, overwriting whatever the last callee returned.
            uint ___SP_Z_1 = ctx.R13;
            uint ___SP = ___SP_Z_1;
            ctx.R4 = Read32(___SP, 1191200512U);
            ctx.R13 = ___SP_Z_1 + 4;
            uint ___SP_1 = ctx.R13;
            uint ___SP_2 = ___SP_1;
            ctx.R0 = Read32(___SP_2, 0U);
            ctx.R13 = ___SP_1 + 4;
            uint LR = ctx.R0;
            Scheduler.Cycles += JumpCycles(LR, (LR & 1) != 0);
            // When the popped address equals the entry R14, the method simply ends and returns to
            // its C# caller.
            if ((LR & 0xFFFFFFFEU) != LR_) {
                // Unsigned range test lo <= target < hi. A target below lo wraps to a huge value
                // and fails; for example, lo-2 gives 0xFFFFFFFE. A target inside this routine
                // raises JumpError, and any other target is handed to Recomp.IndirectJump, after
                // which this method returns.
                if ((LR & 0xFFFFFFFEU) - 134406026U < (134406064U-134406026U)){
                    throw Recomp.JumpError("sub_802DF88", 134406056U, LR);
                }
                Recomp.IndirectJump(ctx, LR);
                return;
            }
        }
        
        /// <summary>
        /// Calls MemoryAlloc with R0 = 364 and R1 = 8 and stores the result at 33796868. It then
        /// zeroes offsets 100 and 104 of the new block, sets state 0 through SetMailboxState, and
        /// returns 1 in R0.
        /// </summary>
        public static void sub_802DFB0(RecompContext ctx) {
            uint LR_ = ctx.R14 & 0xFFFFFFFEU;
            Scheduler.Cycles += 1 + ROMFetch(5, 2, 1, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint ___SP_Z = ctx.R13;
            uint ___SP_ = ___SP_Z - 8;
            Write32(___SP_, (uint)ctx.R4);
            Write32(___SP_ + 4, (uint)ctx.R14);
            Scheduler.Cycles -= SequentialSaving(___SP_, 2);
            ctx.R13 = ___SP_Z - 8;
            ctx.R4 = 33796868U;
            ctx.R0 = 182U;
            {
                // LSLS by 1: C takes the old bit 31 (0 here), and R0 becomes 182*2 = 364.
                var temp = ctx.R0;
                ctx.C = (temp & 0x80000000) != 0;
                
                ctx.R0 = temp << 1;
            }
            {
                // Reproduces MOVS R1, #8, which updates only N and Z; C and V keep their values.
                var temp = 8U;
                ctx.N = (int)temp < 0;
                ctx.Z = temp == 0U;
                
                ctx.R1 = temp;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134406079U;
            Funcs.MemoryAlloc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134406078U)) {
                return;
            }
            Scheduler.Cycles += ROMFetch(2, 2, 2, 1, 0);
            // The store must come before the SetMailboxState call, because SetMailboxState reads
            // this slot to find the block it writes into.
            Write32(ctx.R4, (uint)ctx.R0);
            // Only offsets 100 and 104 are cleared here. Offset 0 is written by SetMailboxState,
            // and the rest stays as MemoryAlloc left it.
            ctx.R1 = 0U;
            Write32(ctx.R0 + 100, (uint)ctx.R1);
            Write32(ctx.R0 + 104, (uint)ctx.R1);
            {
                // State 0 is passed to SetMailboxState in R0.
                var temp = 0U;
                ctx.N = (int)temp < 0;
                ctx.Z = temp == 0U;
                
                ctx.R0 = temp;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134406093U;
            Funcs.SetMailboxState(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134406092U)) {
                return;
            }
            Scheduler.Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            {
                // The result 1 is set before the pops. The return address is then popped into R1
                // so that R0 keeps this value.
                var temp = 1U;
                ctx.N = (int)temp < 0;
                ctx.Z = temp == 0U;
                
                ctx.R0 = temp;
            }
            uint ___SP_Z_1 = ctx.R13;
            uint ___SP = ___SP_Z_1;
            ctx.R4 = Read32(___SP, 1191724808U);
            ctx.R13 = ___SP_Z_1 + 4;
            uint ___SP_1 = ctx.R13;
            uint ___SP_2 = ___SP_1;
            ctx.R1 = Read32(___SP_2, 3003429636U);
            ctx.R13 = ___SP_1 + 4;
            uint LR = ctx.R1;
            Scheduler.Cycles += JumpCycles(LR, (LR & 1) != 0);
            if ((LR & 0xFFFFFFFEU) != LR_) {
                // The same range test as in sub_802DF88, over this routine's own bounds.
                if ((LR & 0xFFFFFFFEU) - 134406066U < (134406104U-134406066U)){
                    throw Recomp.JumpError("sub_802DFB0", 134406098U, LR);
                }
                Recomp.IndirectJump(ctx, LR);
                return;
            }
        }
        
        /// <summary>
        /// Dispatches on the state word at offset 0 of the block. States 0 to 11 index a table of
        /// handler addresses, and a state above 11 is returned unchanged in R0. Nine of the ten
        /// recognised targets make one call and then return 0. One target returns 3 without calling
        /// anything, and a table word matching no target throws SwitchError.
        /// </summary>
        public static void sub_802DFD8(RecompContext ctx) {
            uint LR_ = ctx.R14 & 0xFFFFFFFEU;
            Scheduler.Cycles += 3 + ROMFetch(2, 2, 1, 3, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint ___SP = ctx.R13;
            Write32(___SP - 4, (uint)ctx.R14);
            ctx.R13 = ___SP - 4;
            // Two loads: first the block pointer from its slot, then the state word at offset 0 of
            // the block.
            ctx.R0 = 33796868U;
            ctx.R0 = Word(ctx.R0, 671819787U);
            ctx.R0 = Word(ctx.R0, 3627931709U);
            {
                // CMP R0, #11. N is not computed here; only Z, C and V are updated for the test
                // below.
                var lhs = ctx.R0;
                var rhs = 11U;
                var res = lhs-rhs;
                ctx.Z = res == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }
            // C set with Z clear means the state is unsigned-higher than 11. For example, state 12
            // gives C=1 and Z=0, so it skips the table, while state 11 gives Z=1 and is
            // dispatched.
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 2 + ROMFetch(2, 1, 2, 0, 2);
                // Computes the table entry address as state*4 + 134406136; for example, state 2
                // reads the word at 134406144.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 134406136U;
                {
                    var lhs = ctx.R0;
                    var rhs = ctx.R1;
                    var res = lhs+rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = res < lhs;
                    ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                    ctx.R0 = res;
                }
                ctx.R0 = Word(ctx.R0, 0U);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // Bit 0 of the loaded entry is cleared before matching, so Thumb-tagged entries
                // compare equal to the even label addresses.
                switch (ctx.R0 & 0xFFFFFFFEU) {
                    case 134406184U: goto label_802DFF8;
                    case 134406192U: goto label_802E00C;
                    case 134406198U: goto label_802E020;
                    case 134406204U: goto label_802E040;
                    case 134406210U: goto label_802E060;
                    case 134406216U: goto label_802E074;
                    case 134406222U: goto label_802E088;
                    case 134406228U: goto label_802E09C;
                    case 134406234U: goto label_802E0B4;
                    case 134406240U: goto label_802E0CC;
                }
                // Reached when the table word is none of the ten listed targets.
                throw Recomp.SwitchError("sub_802DFD8", 134406124U, ctx.R0);
                label_802DFF8:
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                {
                    // Sets state 1 through SetMailboxState, which overwrites the word this
                    // dispatch just read.
                    var temp = 1U;
                    ctx.N = (int)temp < 0;
                    ctx.Z = temp == 0U;
                    
                    ctx.R0 = temp;
                }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134406191U;
                Funcs.SetMailboxState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134406190U)) {
                    return;
                }
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // Every handler that makes a call ends at label_802E0E4, which sets R0 to 0
                // regardless of what the handler returned.
                goto label_802E0E4;
                label_802E00C:
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134406197U;
                Funcs.HandleMailboxMenu(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134406196U)) {
                    return;
                }
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_802E0E4;
                label_802E020:
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134406203U;
                Funcs.nullsub_133(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134406202U)) {
                    return;
                }
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_802E0E4;
                label_802E040:
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134406209U;
                Funcs.sub_802E578(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134406208U)) {
                    return;
                }
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_802E0E4;
                label_802E060:
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134406215U;
                Funcs.HandleMailActionMenu(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134406214U)) {
                    return;
                }
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_802E0E4;
                label_802E074:
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134406221U;
                Funcs.sub_802E73C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134406220U)) {
                    return;
                }
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_802E0E4;
                label_802E088:
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134406227U;
                Funcs.sub_802E758(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134406226U)) {
                    return;
                }
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_802E0E4;
                label_802E09C:
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134406233U;
                Funcs.sub_802E774(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134406232U)) {
                    return;
                }
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_802E0E4;
                label_802E0B4:
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134406239U;
                Funcs.sub_802E7D0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134406238U)) {
                    return;
                }
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_802E0E4;
                label_802E0CC:
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                {
                    // This target returns 3 directly and jumps past the zeroing at label_802E0E4.
                    var temp = 3U;
                    ctx.N = (int)temp < 0;
                    ctx.Z = temp == 0U;
                    
                    ctx.R0 = temp;
                }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_802E0E6;
                label_802E0E4:
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                {
                    var temp = 0U;
                    ctx.N = (int)temp < 0;
                    ctx.Z = temp == 0U;
                    
                    ctx.R0 = temp;
                }
            }
            // Common exit, where R0 is 0, 3 or the out-of-range state. The return address is
            // popped into R1 so that this value survives.
            label_802E0E6:
            Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            uint ___SP_Z = ctx.R13;
            uint ___SP_ = ___SP_Z;
            ctx.R1 = Read32(___SP_, 0U);
            ctx.R13 = ___SP_Z + 4;
            uint LR = ctx.R1;
            Scheduler.Cycles += JumpCycles(LR, (LR & 1) != 0);
            if ((LR & 0xFFFFFFFEU) != LR_) {
                // The same range test, spanning this routine and its inline labels.
                if ((LR & 0xFFFFFFFEU) - 134406106U < (134406250U-134406106U)){
                    throw Recomp.JumpError("sub_802DFD8", 134406248U, LR);
                }
                Recomp.IndirectJump(ctx, LR);
                return;
            }
        }
        
        /// <summary>
        /// Frees the block at 33796868 and clears the slot. A zero slot skips the call, so calling
        /// this again after a free does nothing more. On exit R0 holds the popped return address in
        /// both paths.
        /// </summary>
        public static void sub_802E06C(RecompContext ctx) {
            uint LR_ = ctx.R14 & 0xFFFFFFFEU;
            Scheduler.Cycles += 2 + ROMFetch(2, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint ___SP_Z = ctx.R13;
            uint ___SP_ = ___SP_Z - 8;
            Write32(___SP_, (uint)ctx.R4);
            Write32(___SP_ + 4, (uint)ctx.R14);
            Scheduler.Cycles -= SequentialSaving(___SP_, 2);
            ctx.R13 = ___SP_Z - 8;
            ctx.R4 = 33796868U;
            ctx.R0 = Word(ctx.R4, 3489910787U);
            {
                // CMP R0, #0: Z set means no block is currently held.
                var lhs = ctx.R0;
                var rhs = 0U;
                var res = lhs-rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134406267U;
                // MemoryFree receives the block pointer in R0. The store below relies on R4 still
                // holding the slot address, which the ARM calling convention preserves across
                // calls.
                Funcs.MemoryFree(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134406266U)) {
                    return;
                }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                {
                    var temp = 0U;
                    ctx.N = (int)temp < 0;
                    ctx.Z = temp == 0U;
                    
                    ctx.R0 = temp;
                }
                // Clearing the slot means a second call finds zero and does not free the same
                // block again.
                Write32(ctx.R4, (uint)ctx.R0);
            }
            Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            uint ___SP_Z_1 = ctx.R13;
            uint ___SP = ___SP_Z_1;
            ctx.R4 = Read32(___SP, 1191200512U);
            ctx.R13 = ___SP_Z_1 + 4;
            uint ___SP_1 = ctx.R13;
            uint ___SP_2 = ___SP_1;
            // The return address is popped into R0, overwriting the 0 written above.
            ctx.R0 = Read32(___SP_2, 3003429636U);
            ctx.R13 = ___SP_1 + 4;
            uint LR = ctx.R0;
            Scheduler.Cycles += JumpCycles(LR, (LR & 1) != 0);
            if ((LR & 0xFFFFFFFEU) != LR_) {
                if ((LR & 0xFFFFFFFEU) - 134406254U < (134406280U-134406254U)){
                    throw Recomp.JumpError("sub_802E06C", 134406274U, LR);
                }
                Recomp.IndirectJump(ctx, LR);
                return;
            }
        }
        
        /// <summary>
        /// Writes R0 as the new state into offset 0 of the block whose pointer is at 33796868, then
        /// calls sub_802E0A0 and sub_802E1AC. The block must already be allocated. R0 is not
        /// changed between the store and the first call, so sub_802E0A0 receives the new state in
        /// R0 and the block pointer in R1.
        /// </summary>
        public static void SetMailboxState(RecompContext ctx) {
            uint LR_ = ctx.R14 & 0xFFFFFFFEU;
            Scheduler.Cycles += 2 + ROMFetch(1, 2, 2, 3, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint ___SP = ctx.R13;
            Write32(___SP - 4, (uint)ctx.R14);
            ctx.R13 = ___SP - 4;
            ctx.R1 = 33796868U;
            ctx.R1 = Word(ctx.R1, 4026593280U);
            Write32(ctx.R1, (uint)ctx.R0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134406293U;
            Funcs.sub_802E0A0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134406292U)) {
                return;
            }
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134406297U;
            // No registers are set up between the two calls, so sub_802E1AC receives whatever
            // sub_802E0A0 left in them.
            Funcs.sub_802E1AC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134406296U)) {
                return;
            }
            Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            uint ___SP_Z = ctx.R13;
            uint ___SP_ = ___SP_Z;
            // Popping into R0 means R0 holds the return address on exit, not the state.
            ctx.R0 = Read32(___SP_, 3003429636U);
            ctx.R13 = ___SP_Z + 4;
            uint LR = ctx.R0;
            Scheduler.Cycles += JumpCycles(LR, (LR & 1) != 0);
            if ((LR & 0xFFFFFFFEU) != LR_) {
                // The same range test over this routine's bounds before any indirect jump.
                if ((LR & 0xFFFFFFFEU) - 134406282U < (134406304U-134406282U)){
                    throw Recomp.JumpError("SetMailboxState", 134406298U, LR);
                }
                Recomp.IndirectJump(ctx, LR);
                return;
            }
        }
    }
}
