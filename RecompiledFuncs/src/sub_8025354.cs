/*
 * Recompiled Thumb routines that work on a block whose pointer is kept at guest address 0x203B2B4.
 * Each routine first charges its instruction timing to Scheduler.Cycles and services pending
 * events once the next event is due. It then saves registers on the emulated stack, does its work,
 * and restores them. sub_8025354 branches on the word at offset 4 of the block, which
 * SetFriendListMenuState writes. sub_802540C reads the byte at offset 0xD, and CleanFriendListMenu
 * frees the block and clears the pointer. Every routine returns normally when the popped target
 * matches the entry link register; otherwise it jumps indirectly.
 */
#pragma warning disable CS0164 // Unused labels are expected in recompiled code
#pragma warning disable CS0219 // PSR flags initialized but not read are common in recompiled code
#pragma warning disable CS8625 // Null literals for unused stack args are common in recompiled code

namespace RecompiledFuncs;

using System;
using AGBModern;
using LibRecomp;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Returns 3 in R0 for one table entry and 0 after calling a handler; the handler is chosen
        /// by the state word at offset 4 of the block.
        /// </summary>
        public static void sub_8025354(RecompContext ctx) {
            // The entry return address with its Thumb bit cleared, compared at exit to decide
            // between a plain return and an indirect jump.
            uint lr_t = ctx.R14 & ~1U;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 1, 3, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            Memory.Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;
            ctx.R0 = 0x203B2B4;
            ctx.R0 = Loads.Word(ctx.R0, 0x38013801);
            ctx.R0 = Loads.Word(ctx.R0 + 0x4, 0x28122812);
            // The state is made zero-based so it can index the table directly; a state of 0 wraps
            // to 0xFFFFFFFF and so counts as out of range.
            ctx.R0 = ctx.R0 - 1;
            uint current = ctx.R0;
            uint substart = 18;
            uint result = current - substart;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = current >= substart;
            ctx.V = (int)((current ^ substart) & (current ^ result)) < 0;

            bool returnsThree = false;
            bool fromTable = false;
            Action<RecompContext> handler = Funcs.FriendListMenu_GotoFallbackState;
            uint resumeAddr = 0x8025404;
            // C set and Z clear means an unsigned (state - 1) greater than 18, so states 0 and 20
            // and above skip the table and keep the fallback handler and resume address.
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                /* Jump Table */
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Each table entry is one 32-bit word; for example, state 3 gives index 2 and
                // reads the entry at 0x8025374 + 8 = 0x802537C.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 0x8025374;
                uint offset = ctx.R0;
                uint tableBase = ctx.R1;
                uint entryAddr = offset + tableBase;
                ctx.N = (int)entryAddr < 0;
                ctx.Z = entryAddr == 0;
                ctx.C = entryAddr < offset;
                ctx.V = (int)((offset ^ entryAddr) & (tableBase ^ entryAddr)) < 0;
                ctx.R0 = entryAddr;
                ctx.R0 = Loads.Word(ctx.R0, 0xB2B4B2B4);
                uint entry = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                fromTable = true;
                // The Thumb bit is masked so that the entry matches the case labels; any entry not
                // listed throws, naming the site of the table branch.
                switch (entry & ~1U) {
                    case 0x80253C0: returnsThree = true; break;
                    case 0x80253C4: handler = Funcs.sub_80259F0; resumeAddr = 0x80253C8; break;
                    case 0x80253CA: handler = Funcs.sub_8025A84; resumeAddr = 0x80253CE; break;
                    case 0x80253D0: handler = Funcs.sub_8025BCC; resumeAddr = 0x80253D4; break;
                    case 0x80253D6: handler = Funcs.sub_8025BE8; resumeAddr = 0x80253DA; break;
                    case 0x80253DC: handler = Funcs.sub_8025C04; resumeAddr = 0x80253E0; break;
                    case 0x80253E2: handler = Funcs.sub_8025CB4; resumeAddr = 0x80253E6; break;
                    case 0x80253E8: handler = Funcs.sub_8025D90; resumeAddr = 0x80253EC; break;
                    case 0x80253EE: handler = Funcs.sub_8025DAC; resumeAddr = 0x80253F2; break;
                    case 0x80253F4: handler = Funcs.sub_8025E08; resumeAddr = 0x80253F8; break;
                    case 0x80253FA: handler = Funcs.sub_8025E24; resumeAddr = 0x80253FE; break;
                    // This entry runs the same fallback call as the out-of-range path, so the
                    // extra table-exit timing below is skipped for it too.
                    case 0x8025400: fromTable = false; break;
                    default: throw Recomp.SwitchError("sub_8025354", 0x802536A, entry);
                }
            }

            if (returnsThree) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint value = 3;
                ctx.N = (int)value < 0;
                ctx.Z = value == 0;
                ctx.R0 = value;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The handler sees R14 set to the resume address with the Thumb bit, so its own
                // return check passes when it comes back here.
                ctx.R14 = resumeAddr | 1;
                handler(ctx);
                // If an unwind is in progress and cannot resume here, the routine leaves at once,
                // without setting R0 and without popping its frame.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(resumeAddr)) return;
                // Only the table handlers pay the cost of the branch back to the common exit.
                if (fromTable) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                uint zero = 0;
                ctx.N = (int)zero < 0;
                ctx.Z = zero == 0;
                ctx.R0 = zero;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint popSp = ctx.R13;
            // The saved return address is popped into R1, so R0 keeps the result 3 or 0.
            ctx.R1 = Memory.Read32(popSp, 0);
            ctx.R13 = popSp + 4;
            uint targetAddr = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(targetAddr, (targetAddr & 1) != 0);
            if ((targetAddr & ~1U) != lr_t) {
                // The unsigned subtraction covers both bounds at once: a target inside this
                // routine's own code (0x8025356 to 0x8025409) counts as an error, and lower
                // addresses wrap to large values and pass through to IndirectJump.
                if ((targetAddr & ~1U) - 0x8025356 < 0xB4) throw Recomp.JumpError("sub_8025354", 0x8025408, targetAddr);
                Recomp.IndirectJump(ctx, targetAddr);
            }
        }
        /// <summary>
        /// A leaf routine with no stack frame: it returns the byte at offset 0xD of the block in R0
        /// and returns through R14 directly.
        /// </summary>
        public static void sub_802540C(RecompContext ctx) {
            uint lr_t = ctx.R14 & ~1U;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 1, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R0 = 0x203B2B4;
            ctx.R0 = Loads.Word(ctx.R0, 0x47704770);
            ctx.R0 = Memory.Read8(ctx.R0 + 0xD, 0xB2B4B2B4);
            uint targetAddr = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(targetAddr, (targetAddr & 1) != 0);
            if ((targetAddr & ~1U) != lr_t) {
                if ((targetAddr & ~1U) - 0x802540E < 0xA) throw Recomp.JumpError("sub_802540C", 0x8025412, targetAddr);
                Recomp.IndirectJump(ctx, targetAddr);
            }
        }
        /// <summary>
        /// Pushes R4 and the return address, both 4 bytes below each other, then frees the block
        /// only if the stored pointer is nonzero.
        /// </summary>
        public static void CleanFriendListMenu(RecompContext ctx) {
            uint lr_t = ctx.R14 & ~1U;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            uint pushAddr = sp - 8;
            Memory.Write32(pushAddr, ctx.R4);
            Memory.Write32(pushAddr + 4, ctx.R14);
            // The second store is sequential, so the saving in its cost is taken off the cycles
            // already charged.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushAddr, 2);
            ctx.R13 = sp - 8;
            ctx.R4 = 0x203B2B4;
            ctx.R0 = Loads.Word(ctx.R4, 0xD003D003);
            uint current = ctx.R0;
            uint substart = 0;
            uint result = current - substart;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = current >= substart;
            ctx.V = (int)((current ^ substart) & (current ^ result)) < 0;
            // A null pointer goes straight to the exit, so calling this twice frees the block only
            // once.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8025426 | 1;
                // R0 still holds the loaded pointer and is passed to MemoryFree as its argument.
                Funcs.MemoryFree(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025426)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                uint zero = 0;
                ctx.N = (int)zero < 0;
                ctx.Z = zero == 0;
                ctx.R0 = zero;
                // R4 is expected to still hold 0x203B2B4 after the call, so the null result is
                // stored back into the pointer slot.
                Memory.Write32(ctx.R4, ctx.R0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint popSp = ctx.R13;
            // R4 is restored first; the return address is popped into R0 and not into PC, matching
            // the Thumb pop-then-branch pattern.
            ctx.R4 = Memory.Read32(popSp, 0x47004700);
            ctx.R13 = popSp + 4;
            uint pcSp = ctx.R13;
            ctx.R0 = Memory.Read32(pcSp, 0xB2B4B2B4);
            ctx.R13 = pcSp + 4;
            uint targetAddr = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(targetAddr, (targetAddr & 1) != 0);
            if ((targetAddr & ~1U) != lr_t) {
                if ((targetAddr & ~1U) - 0x802541A < 0x1A) throw Recomp.JumpError("CleanFriendListMenu", 0x802542E, targetAddr);
                Recomp.IndirectJump(ctx, targetAddr);
            }
        }
        /// <summary>
        /// Stores R0 as the new state word at offset 4 of the block, then calls sub_802544C and
        /// then sub_8025518 in that order; each call has its own resume point.
        /// </summary>
        public static void SetFriendListMenuState(RecompContext ctx) {
            uint lr_t = ctx.R14 & ~1U;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 3, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            Memory.Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;
            ctx.R1 = 0x203B2B4;
            ctx.R1 = Loads.Word(ctx.R1, 0xF000F000);
            // This is the word that sub_8025354 reads and decrements to pick its table entry, so
            // values from 1 to 19 select table entries.
            Memory.Write32(ctx.R1 + 4, ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8025440 | 1;
            // R0 still holds the new state value and R1 the block pointer when this call is made.
            Funcs.sub_802544C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025440)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8025444 | 1;
            Funcs.sub_8025518(ctx);
            // A failed resume after the second call skips the frame pop, just as after the first
            // call.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025444)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint popSp = ctx.R13;
            ctx.R0 = Memory.Read32(popSp, 0xB2B4B2B4);
            ctx.R13 = popSp + 4;
            uint targetAddr = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(targetAddr, (targetAddr & 1) != 0);
            if ((targetAddr & ~1U) != lr_t) {
                // Targets from 0x8025436 up to 0x802544B fall inside this routine and throw; all
                // other mismatches go through IndirectJump.
                if ((targetAddr & ~1U) - 0x8025436 < 0x16) throw Recomp.JumpError("SetFriendListMenuState", 0x8025446, targetAddr);
                Recomp.IndirectJump(ctx, targetAddr);
            }
        }
    }
}
