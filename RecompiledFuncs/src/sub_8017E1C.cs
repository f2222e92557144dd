/*
 * Four routines drive a storage-menu state machine on an emulated CPU context, whose registers,
 * flags and stack live in ctx and Memory. They share one pointer word at 33796620. sub_8017E1C
 * allocates a block, stores its address in that word, zeroes three of its fields and sets state 0.
 * sub_8017E54 reads the state from the block's first word and dispatches to a handler through a
 * jump table. UpdateKangaskhanStorage2State writes a new state and runs two follow-up routines.
 * sub_8017EF4 frees the block and clears the pointer, so the setup routine must run before
 * dispatch or state updates dereference it.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_8017E1C(RecompContext ctx) {
            // The caller's link address with the Thumb bit cleared; at the end it is compared with
            // the popped return address to tell a normal return from an indirect jump.
            uint JumpAddr = ctx.R14 & ~1u;
            // Charges the fetch cost, then services any scheduler events that have come due before
            // continuing.
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4 and the link register as an 8-byte frame: R4 at the lower address and the
            // return address above it, so the pops at the end read them back in that order.
            ctx.R13 = ctx.R13 - 8;
            Memory.Write32(ctx.R13 + 0, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The link value is the resume address 134315554 plus one; the low bit marks a Thumb
            // return.
            ctx.R14 = 134315555u;
            ResetUnusedInputStruct(ctx);
            // If a callee is unwinding and this is not the resume point being sought, the whole
            // routine returns immediately without running the rest.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134315554u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // Arguments for ShowWindows: R0 = 0, R1 = 1, R2 = 1; the R2 move also updates N and Z,
            // leaving N clear and Z clear.
            ctx.R0 = 0u;
            ctx.R1 = 1u;
            {
                uint Rd = 1;
                ctx.N = (Rd & 0x80000000) != 0;
                ctx.Z = Rd == 0;
                ctx.R2 = Rd;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134315565u;
            ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134315564u)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
            // R4 keeps the address of the shared pointer word across the MemoryAlloc call, because
            // R4 was saved in this frame and is reloaded only on exit.
            ctx.R4 = 33796620u;
            // The size argument is 168 shifted left by one, i.e. 336; C receives bit 31 of 168,
            // which is 0.
            ctx.R0 = 168u;
            {
                uint Rd = ctx.R0 << 1;
                ctx.C = (ctx.R0 & 0x80000000) != 0;
                ctx.R0 = Rd;
            }
            {
                // Second allocation argument, 8; this move also sets N and Z from the value.
                uint Rd = 8;
                ctx.N = (Rd & 0x80000000) != 0;
                ctx.Z = Rd == 0;
                ctx.R1 = Rd;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134315577u;
            MemoryAlloc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134315576u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 2, 2, 2, 0);
            // Publishes the new block through the shared word, then zeroes the words at byte
            // offsets 20, 24 and 28 of the block.
            Memory.Write32(ctx.R4 + 0, ctx.R0);
            ctx.R1 = 0u;
            Memory.Write32(ctx.R0 + 20, ctx.R1);
            Memory.Write32(ctx.R0 + 24, ctx.R1);
            Memory.Write32(ctx.R0 + 28, ctx.R1);
            // State 0 is passed in R0 to UpdateKangaskhanStorage2State, which stores it in the
            // block's first word.
            ctx.R0 = 0u;
            {
                uint Rd = 0;
                ctx.N = (Rd & 0x80000000) != 0;
                ctx.Z = Rd == 0;
                ctx.R0 = Rd;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134315593u;
            UpdateKangaskhanStorage2State(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134315592u)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Returns 1 in R0 to the caller.
            ctx.R0 = 1u;
            {
                uint Rd = 1;
                ctx.N = (Rd & 0x80000000) != 0;
                ctx.Z = Rd == 0;
                ctx.R0 = Rd;
            }
            // Pops the saved R4, then the return address into R1.
            ctx.R4 = Memory.Read32(ctx.R13 + 0, 1191724808u);
            ctx.R13 = ctx.R13 + 4;
            ctx.R1 = Memory.Read32(ctx.R13 + 0, 2987176460u);
            ctx.R13 = ctx.R13 + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
            // A return address that matches the link is a plain return. One that points back
            // inside this routine's own range raises JumpError. Any other address is followed
            // through IndirectJump.
            if ((ctx.R1 & ~1u) != JumpAddr) {
                if ((ctx.R1 & ~1u) >= 134315550u && (ctx.R1 & ~1u) < 134315604u) {
                    throw Recomp.JumpError("sub_8017E1C", 134315598u, ctx.R1);
                }
                Recomp.IndirectJump(ctx, ctx.R1);
                return;
            }
        }
        public static void sub_8017E54(RecompContext ctx) {
            uint JumpAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 1, 3, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes only the link register; this routine needs no callee-saved register.
            Memory.Write32(ctx.R13 - 4, ctx.R14);
            ctx.R13 = ctx.R13 - 4;
            // Two loads: first the block pointer from the shared word, then the state from the
            // block's first word.
            ctx.R0 = 33796620u;
            ctx.R0 = Loads.Word(ctx.R0 + 0, 672016398u);
            ctx.R0 = Loads.Word(ctx.R0 + 0, 3628456005u);
            {
                // Compares the state with 14. C && !Z means unsigned higher, so any state above 14
                // skips the table and falls to case_10, returning 0.
                uint Rn = ctx.R0;
                uint Rm = 14;
                uint Rd = Rn - Rm;
                ctx.Z = Rd == 0;
                ctx.C = Rn >= Rm;
                ctx.V = (((Rn ^ Rm) & (Rn ^ Rd)) & 0x80000000) != 0;
            }
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Each table entry is 4 bytes. For example, state 3 gives 3 << 2 = 12, so the
                // entry is read at 134315636 + 12 = 134315648.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 134315636u;
                {
                    uint Rd = ctx.R0 + ctx.R1;
                    uint Rn = ctx.R0;
                    uint Rm = ctx.R1;
                    ctx.N = (Rd & 0x80000000) != 0;
                    ctx.Z = Rd == 0;
                    ctx.C = Rd < Rn;
                    ctx.V = (((Rn ^ Rd) & (Rm ^ Rd)) & 0x80000000) != 0;
                    ctx.R0 = Rd;
                }
                // The loaded entry is a code address. With 15 possible states and 11 listed
                // targets, several states share a target, and an address not listed raises
                // SwitchError.
                ctx.R0 = Loads.Word(ctx.R0 + 0, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                switch (ctx.R0 & ~1u) {
                    case 134315696u: goto case_0;
                    case 134315704u: goto case_1;
                    case 134315710u: goto case_2;
                    case 134315716u: goto case_3;
                    case 134315722u: goto case_4;
                    case 134315728u: goto case_5;
                    case 134315734u: goto case_6;
                    case 134315740u: goto case_7;
                    case 134315746u: goto case_8;
                    case 134315752u: goto case_9;
                    case 134315756u: goto case_10;
                    default: throw Recomp.SwitchError("sub_8017E54", 134315624u, ctx.R0);
                }
                // Handler for one table target: it sets the state to 1 through
                // UpdateKangaskhanStorage2State and then joins the common tail at case_10.
                case_0:;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 1u;
                {
                    uint Rd = 1;
                    ctx.N = (Rd & 0x80000000) != 0;
                    ctx.Z = Rd == 0;
                    ctx.R0 = Rd;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Resume address plus one, as elsewhere. Each handler below uses its own resume
                // point so that unwinding can re-enter after that specific call.
                ctx.R14 = 134315702u + 1;
                UpdateKangaskhanStorage2State(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134315702u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto case_10;
                // The targets from here to case_8 each call one routine and then jump to case_10,
                // so they all return 0 in R0.
                case_1:;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134315708u + 1;
                HandleKangaskhanStorage2MainMenu(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134315708u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto case_10;
                case_2:;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134315714u + 1;
                sub_8018620(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134315714u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto case_10;
                case_3:;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134315720u + 1;
                HandleKangaskhanStorage2StoreMenu(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134315720u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto case_10;
                case_4:;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134315726u + 1;
                sub_8018AC8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134315726u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto case_10;
                case_5:;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134315732u + 1;
                sub_80186F8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134315732u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto case_10;
                case_6:;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134315738u + 1;
                sub_8018854(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134315738u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto case_10;
                case_7:;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134315744u + 1;
                HandleKangaskhanStorage2TakeMenu(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134315744u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto case_10;
                case_8:;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134315750u + 1;
                sub_8018AE4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134315750u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto case_10;
                // The only listed target that skips case_10; it returns 3 instead of 0.
                case_9:;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R0 = 3u;
                {
                    uint Rd = 3;
                    ctx.N = (Rd & 0x80000000) != 0;
                    ctx.Z = Rd == 0;
                    ctx.R0 = Rd;
                }
                goto post_switch;
            }
            // Also a table target in its own right, reached directly for that state, from the
            // handlers above, or when the state is above 14.
            case_10:;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 0u;
            {
                uint Rd = 0;
                ctx.N = (Rd & 0x80000000) != 0;
                ctx.Z = Rd == 0;
                ctx.R0 = Rd;
            }
            // R0 holds the routine's result here: 0, or 3 when it arrives from case_9.
            post_switch:;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // Pops the return address into R1, leaving the result in R0 untouched.
            ctx.R1 = Memory.Read32(ctx.R13 + 0, 0u);
            ctx.R13 = ctx.R13 + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
            // Same return check as above, using this routine's own address range.
            if ((ctx.R1 & ~1u) != JumpAddr) {
                if ((ctx.R1 & ~1u) >= 134315606u && (ctx.R1 & ~1u) < 134315762u) {
                    throw Recomp.JumpError("sub_8017E54", 134315760u, ctx.R1);
                }
                Recomp.IndirectJump(ctx, ctx.R1);
                return;
            }
        }
        public static void sub_8017EF4(RecompContext ctx) {
            uint JumpAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Saves R4 and the link, so R4 can hold the shared word's address across the
            // MemoryFree call.
            ctx.R13 = ctx.R13 - 8;
            Memory.Write32(ctx.R13 + 0, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
            ctx.R4 = 33796620u;
            // Loads the block pointer; a zero pointer means no block is held, and the free is
            // skipped.
            ctx.R0 = Loads.Word(ctx.R4 + 0, 3489910787u);
            {
                uint Rn = ctx.R0;
                uint Rm = 0;
                uint Rd = Rn - Rm;
                ctx.N = (Rd & 0x80000000) != 0;
                ctx.Z = Rd == 0;
                ctx.C = Rn >= Rm;
                ctx.V = (((Rn ^ Rm) & (Rn ^ Rd)) & 0x80000000) != 0;
            }
            // Z set means the pointer is zero: nothing is freed and the shared word is left
            // unchanged.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134315779u;
                // R0 still holds the loaded pointer and is the argument to MemoryFree.
                MemoryFree(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134315778u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R0 = 0u;
                {
                    uint Rd = 0;
                    ctx.N = (Rd & 0x80000000) != 0;
                    ctx.Z = Rd == 0;
                    ctx.R0 = Rd;
                }
                // Clears the shared word after freeing, so a second call finds zero and does not
                // free the same block again.
                Memory.Write32(ctx.R4 + 0, ctx.R0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Restores R4, then pops the return address into R0, so R0 on exit holds that address
            // rather than a result.
            ctx.R4 = Memory.Read32(ctx.R13 + 0, 1191200512u);
            ctx.R13 = ctx.R13 + 4;
            ctx.R0 = Memory.Read32(ctx.R13 + 0, 2987176460u);
            ctx.R13 = ctx.R13 + 4;
            // Same return check as above, with this routine's range.
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & ~1u) != JumpAddr) {
                if ((ctx.R0 & ~1u) >= 134315766u && (ctx.R0 & ~1u) < 134315792u) {
                    throw Recomp.JumpError("sub_8017EF4", 134315786u, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
                return;
            }
        }
        public static void UpdateKangaskhanStorage2State(RecompContext ctx) {
            uint JumpAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 3, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes the link. R0 carries the new state value in and is not changed before the
            // store.
            Memory.Write32(ctx.R13 - 4, ctx.R14);
            ctx.R13 = ctx.R13 - 4;
            // Loads the block pointer from the shared word and writes R0 into the block's first
            // word. This is the state that sub_8017E54 reads and compares with 14.
            ctx.R1 = 33796620u;
            ctx.R1 = Loads.Word(ctx.R1 + 0, 4026593280u);
            Memory.Write32(ctx.R1 + 0, ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134315805u;
            // The two follow-up calls run in this order after the store, so both can see the new
            // state.
            sub_8017F28(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134315804u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134315809u;
            sub_8018100(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134315808u)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // The return address is popped into R0, so callers get that address in R0 rather than
            // the state. Both callers shown set R0 again afterward.
            ctx.R0 = Memory.Read32(ctx.R13 + 0, 2987176460u);
            ctx.R13 = ctx.R13 + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            // Same return check as above, with this routine's range.
            if ((ctx.R0 & ~1u) != JumpAddr) {
                if ((ctx.R0 & ~1u) >= 134315794u && (ctx.R0 & ~1u) < 134315816u) {
                    throw Recomp.JumpError("UpdateKangaskhanStorage2State", 134315810u, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
                return;
            }
        }
    }
}
