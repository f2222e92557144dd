/*
 * Three recompiled Thumb routines, each of which raises one byte-sized stat of a target by an
 * amount and reports the result. Each routine keeps R0 in R6 for the message call, the target from
 * R1 in R4 and the amount from R2 in R5. It asks EntityIsValid about the target and stops there if
 * the low byte of the answer is zero. Otherwise it fills placeholder tags at 0x0202DF98, adds the
 * amount to a byte reached through the word at target+0x70, caps the sum at 255 and stores it. It
 * then shows one of two messages depending on whether the byte grew, and calls
 * UpdateStatusIconFlags. Cycle costs go to Scheduler throughout, and after every call an active
 * unwind either resumes at the matching address or leaves the method at once.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Models a flag-setting Thumb add: N from bit 31, Z on a zero result, C when the 32-bit
        /// sum wrapped below left (0xFFFFFFFF + 2 = 1), and V when both operands share a sign that
        /// the result lacks. With right = 0 it acts as a register copy that clears C and V.
        /// </summary>
        private static uint AddSetFlags(RecompContext ctx, uint left, uint right) {
            uint result = left + right;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0u;
            ctx.C = result < left;
            ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
            return result;
        }

        /// <summary>
        /// Models a flag-setting Thumb subtract or compare. C means no borrow (left &gt;= right
        /// unsigned), and V is set when the operands differ in sign and the result's sign differs
        /// from left, so N != V afterwards means left &lt; right as signed values. Callers often
        /// discard the result and use only the flags.
        /// </summary>
        private static uint SubSetFlags(RecompContext ctx, uint left, uint right) {
            uint result = left - right;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0u;
            ctx.C = left >= right;
            ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
            return result;
        }

        /// <summary>
        /// Raises the byte at offset 0x15 of the block that target+0x70 points to.
        /// </summary>
        public static void RaiseSpAtkStatTarget(RecompContext ctx) {
            // Captured before any call overwrites R14, with bit 0 (the Thumb marker) cleared, so
            // that the value popped at the end can be compared with it.
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            // Charges the entry fetch cost, then lets pending scheduler events run once the cycle
            // count has reached NextEvent.
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            
            // Thumb prologue (function-specific)
            uint sp = ctx.R13;
            // Pushes R4, R5, R6 and LR as four words, lowest address first; the epilogue reads
            // them back from the same slots, so this layout and the 0x10 reservation must stay
            // matched with it.
            sp -= 0x10u;
            Memory.Write32(sp + 0x0, ctx.R4);
            Memory.Write32(sp + 0x4, ctx.R5);
            Memory.Write32(sp + 0x8, ctx.R6);
            Memory.Write32(sp + 0xC, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
            ctx.R13 = sp;
            // Moves the arguments into callee-saved registers so they survive the calls below: R6
            // gets R0, R4 gets the target in R1, and R5 gets the amount in R2.
            ctx.R6 = ctx.R0;
            ctx.R4 = ctx.R1;
            ctx.R5 = ctx.R2;
            ctx.R0 = AddSetFlags(ctx, ctx.R4, 0u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // LR holds the resume address with bit 0 set for Thumb. If the call starts an unwind,
            // TryResumeAt gets the same address without that bit, and a false answer makes this
            // method return at once, with no epilogue.
            ctx.R14 = 0x0807942F;
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x0807942E)) return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of EntityIsValid's result counts: shifting it into the top byte
            // makes Z true exactly when that byte is zero, so a result of 0x100 becomes 0 and the
            // whole body is skipped.
            ctx.R0 = (uint)((int)ctx.R0 << 24);
            SubSetFlags(ctx, ctx.R0, 0u);
            // Invalid target: nothing is changed and control goes straight to the epilogue.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                // Arguments for SubstitutePlaceholderStringTags: R0 = 0x0202DF98, R1 = target, R2
                // = 0.
                ctx.R0 = 0x0202DF98;
                ctx.R1 = AddSetFlags(ctx, ctx.R4, 0u);
                ctx.R2 = 0u;
                // Mirrors the flags that a flag-setting move of zero into R2 leaves.
                ctx.N = false;
                ctx.Z = true;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0807943F;
                Funcs.SubstitutePlaceholderStringTags(ctx);
                if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x0807943E)) return; }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                // Follows the pointer stored at target+0x70. R1 keeps it, so the later store
                // writes the same byte that is read into R2 here.
                ctx.R0 = Loads.Word(ctx.R4 + 0x70, 0x7D487D48);
                ctx.R1 = ctx.R0;
                ctx.R0 = Memory.Read8(ctx.R1 + 0x15, 0x19501950);
                ctx.R2 = ctx.R0;
                // R0 = old value + amount in 32 bits. The signed compare with 254 below keeps any
                // sum up to 254 and replaces larger ones with 0xFF, so the stored byte tops out at
                // 255.
                ctx.R0 = ctx.R2 + ctx.R5;
                SubSetFlags(ctx, ctx.R0, 254u);
                // Signed less-or-equal test. Old 250 plus 10 gives 260; 260 - 254 = 6 leaves Z, N
                // and V clear, so the else branch clamps the value to 0xFF. Old 200 plus 10 gives
                // 210, which is kept.
                if (ctx.Z || (ctx.N != ctx.V))
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 0xff;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                // The new value is written before any message is shown, and R0 is then
                // zero-extended to exactly the byte that was stored.
                Memory.Write8(ctx.R1 + 0x15, (byte)ctx.R0);
                ctx.R0 = (ctx.R0 << 24) >> 24;
                // C is set when the old value is not below the stored one (unsigned). Old 255 plus
                // 1 clamps to 255, so C is set and the second message is used; old 250 clamped to
                // 255 clears C, and the raised branch runs.
                ctx.C = ctx.R2 >= ctx.R0;
                if (!ctx.C)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Raised branch: passes the target to sub_8041E74, then shows the message
                    // whose pointer is read from 0x080FC388.
                    ctx.R0 = AddSetFlags(ctx, ctx.R4, 0u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0807945F;
                    Funcs.sub_8041E74(ctx);
                    if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x0807945E)) return; }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 0x080FC388;
                    ctx.R2 = Loads.Word(ctx.R0, 0x1C211C21);
                    // TryDisplayDungeonLoggableMessage3_Async gets R0 = the first argument saved
                    // in R6, R1 = target, and R2 = the word just loaded.
                    ctx.R0 = ctx.R6;
                    ctx.R1 = AddSetFlags(ctx, ctx.R4, 0u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0807946B;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x0807946A)) return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Unchanged branch: the same message call, but with the pointer read from
                    // 0x080FC3B4 and without the sub_8041E74 call.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 0x080FC3B4;
                    ctx.R2 = Loads.Word(ctx.R0, 0x1C211C21);
                    ctx.R0 = ctx.R6;
                    ctx.R1 = AddSetFlags(ctx, ctx.R4, 0u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08079481;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x08079480)) return; }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Both branches end by passing the target to UpdateStatusIconFlags.
                ctx.R0 = AddSetFlags(ctx, ctx.R4, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08079487;
                Funcs.UpdateStatusIconFlags(ctx);
                if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x08079486)) return; }
            }
            // Shared epilogue for every path that does not unwind: pops R4 to R6 from the
            // prologue's slots, then pops the saved LR into R0, leaving R13 16 bytes higher, as it
            // was on entry.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint oldSp = ctx.R13;
            ctx.R4 = Memory.Read32(oldSp + 0x0, 0x47004700);
            ctx.R5 = Memory.Read32(oldSp + 0x4, 0x47004700);
            ctx.R6 = Memory.Read32(oldSp + 0x8, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(oldSp, 3);
            ctx.R13 = oldSp + 12;
            uint popNewSp = ctx.R13;
            // This is the LR stored by the prologue, so it normally matches returnAddress apart
            // from bit 0.
            ctx.R0 = Memory.Read32(popNewSp + 0x0, 0xC3B4C3B4);
            // Thumb epilogue
            ctx.R13 = popNewSp + 4;
            uint popTarget = ctx.R0;
            // Charges the branch cost; bit 0 tells JumpCycles whether the target is Thumb.
            Scheduler.Cycles += CPUTiming.JumpCycles(popTarget, (popTarget & 1u) != 0u);
            // Return to the caller, otherwise jump to popTarget
            if ((popTarget & 0xFFFFFFFE) != returnAddress) {
                // The unsigned subtraction checks both bounds at once, because a target below
                // 0x08079422 wraps to a huge value. Only targets from 0x08079422 through
                // 0x0807948F raise JumpError.
                if ((popTarget & 0xFFFFFFFE) - 0x08079422 < 0x6Eu) {
                    throw Recomp.JumpError("RaiseSpAtkStatTarget", 0x0807948A, popTarget);
                }
                // Any other mismatching target is dispatched through IndirectJump, after which
                // this method returns.
                Recomp.IndirectJump(ctx, popTarget);
            }
            
            return;
        }
        

        /// <summary>
        /// Same steps as RaiseSpAtkStatTarget with different constants: it raises offset 0x16,
        /// calls sub_8041E84 when the byte grows, and reads message pointers from 0x080FC3D8
        /// (raised) and 0x080FC3FC (unchanged).
        /// </summary>
        public static void RaiseDefStatTarget(RecompContext ctx) {
            // Captured before the calls below overwrite R14, for the check after the final pop.
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            
            // Thumb prologue (function-specific)
            uint sp = ctx.R13;
            sp -= 0x10u;
            Memory.Write32(sp + 0x0, ctx.R4);
            Memory.Write32(sp + 0x4, ctx.R5);
            Memory.Write32(sp + 0x8, ctx.R6);
            Memory.Write32(sp + 0xC, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
            ctx.R13 = sp;
            ctx.R6 = ctx.R0;
            ctx.R4 = ctx.R1;
            ctx.R5 = ctx.R2;
            ctx.R0 = AddSetFlags(ctx, ctx.R4, 0u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0807949F;
            // Resume address 0x0807949F with the Thumb bit; an unwind that cannot resume at
            // 0x0807949E leaves without restoring registers.
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x0807949E)) return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Skips everything but the epilogue when the low byte of EntityIsValid's result is
            // zero.
            ctx.R0 = (uint)((int)ctx.R0 << 24);
            SubSetFlags(ctx, ctx.R0, 0u);
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                ctx.R0 = 0x0202DF98;
                ctx.R1 = AddSetFlags(ctx, ctx.R4, 0u);
                ctx.R2 = 0u;
                ctx.N = false;
                ctx.Z = true;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080794AF;
                Funcs.SubstitutePlaceholderStringTags(ctx);
                if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x080794AE)) return; }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                ctx.R0 = Loads.Word(ctx.R4 + 0x70, 0x7D887D88);
                ctx.R1 = ctx.R0;
                // Offset 0x16 of the pointed-to block. The add, clamp, store and compare below
                // work as in the first routine.
                ctx.R0 = Memory.Read8(ctx.R1 + 0x16, 0x19501950);
                ctx.R2 = ctx.R0;
                ctx.R0 = ctx.R2 + ctx.R5;
                SubSetFlags(ctx, ctx.R0, 254u);
                // A sum of 255 still takes the clamp branch (255 - 254 = 1), but storing 0xFF
                // leaves the value unchanged.
                if (ctx.Z || (ctx.N != ctx.V))
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 0xff;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                // Stores through the pointer kept in R1, at the same offset that was read.
                Memory.Write8(ctx.R1 + 0x16, (byte)ctx.R0);
                ctx.R0 = (ctx.R0 << 24) >> 24;
                // R2 holds the old byte and R0 the stored one. Any real increase selects the
                // sub_8041E84 branch; an amount of 0, or a byte already at 255, selects the
                // message from 0x080FC3FC.
                ctx.C = ctx.R2 >= ctx.R0;
                if (!ctx.C)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = AddSetFlags(ctx, ctx.R4, 0u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080794CF;
                    Funcs.sub_8041E84(ctx);
                    if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x080794CE)) return; }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 0x080FC3D8;
                    ctx.R2 = Loads.Word(ctx.R0, 0x1C211C21);
                    ctx.R0 = ctx.R6;
                    ctx.R1 = AddSetFlags(ctx, ctx.R4, 0u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080794DB;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x080794DA)) return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 0x080FC3FC;
                    ctx.R2 = Loads.Word(ctx.R0, 0x1C211C21);
                    ctx.R0 = ctx.R6;
                    ctx.R1 = AddSetFlags(ctx, ctx.R4, 0u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080794F1;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x080794F0)) return; }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = AddSetFlags(ctx, ctx.R4, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080794F7;
                // Runs for every valid target, whichever message was shown.
                Funcs.UpdateStatusIconFlags(ctx);
                if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x080794F6)) return; }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint oldSp = ctx.R13;
            ctx.R4 = Memory.Read32(oldSp + 0x0, 0x47004700);
            ctx.R5 = Memory.Read32(oldSp + 0x4, 0x47004700);
            ctx.R6 = Memory.Read32(oldSp + 0x8, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(oldSp, 3);
            ctx.R13 = oldSp + 12;
            uint popNewSp = ctx.R13;
            // Pops the LR saved by the prologue into R0.
            ctx.R0 = Memory.Read32(popNewSp + 0x0, 0xC3FCC3FC);
            // Thumb epilogue
            ctx.R13 = popNewSp + 4;
            uint popTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(popTarget, (popTarget & 1u) != 0u);
            // Return to the caller, otherwise jump to popTarget
            if ((popTarget & 0xFFFFFFFE) != returnAddress) {
                // Rejects targets from 0x08079492 through 0x080794FF with JumpError; below the
                // base, the subtraction wraps and fails the test.
                if ((popTarget & 0xFFFFFFFE) - 0x08079492 < 0x6Eu) {
                    throw Recomp.JumpError("RaiseDefStatTarget", 0x080794FA, popTarget);
                }
                Recomp.IndirectJump(ctx, popTarget);
            }
            
            return;
        }
        

        /// <summary>
        /// Same steps again for offset 0x17: sub_8041E94 runs when the byte grows, and message
        /// pointers come from 0x080FC428 (raised) and 0x080FC454 (unchanged).
        /// </summary>
        public static void RaiseSpDefStatTarget(RecompContext ctx) {
            // Taken before any call changes R14, with the Thumb bit cleared.
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            
            // Thumb prologue (function-specific)
            uint sp = ctx.R13;
            sp -= 0x10u;
            Memory.Write32(sp + 0x0, ctx.R4);
            Memory.Write32(sp + 0x4, ctx.R5);
            Memory.Write32(sp + 0x8, ctx.R6);
            Memory.Write32(sp + 0xC, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
            ctx.R13 = sp;
            ctx.R6 = ctx.R0;
            ctx.R4 = ctx.R1;
            ctx.R5 = ctx.R2;
            ctx.R0 = AddSetFlags(ctx, ctx.R4, 0u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0807950F;
            // An unwind that cannot resume at 0x0807950E returns at once, with the pushed
            // registers still on the stack.
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x0807950E)) return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Zero in the low byte of the result means an invalid target, and only the epilogue
            // runs.
            ctx.R0 = (uint)((int)ctx.R0 << 24);
            SubSetFlags(ctx, ctx.R0, 0u);
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                ctx.R0 = 0x0202DF98;
                ctx.R1 = AddSetFlags(ctx, ctx.R4, 0u);
                ctx.R2 = 0u;
                ctx.N = false;
                ctx.Z = true;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0807951F;
                Funcs.SubstitutePlaceholderStringTags(ctx);
                if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x0807951E)) return; }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                ctx.R0 = Loads.Word(ctx.R4 + 0x70, 0x7DC87DC8);
                ctx.R1 = ctx.R0;
                // Offset 0x17: old value plus amount, kept up to 254 and otherwise stored as 0xFF.
                ctx.R0 = Memory.Read8(ctx.R1 + 0x17, 0x19501950);
                ctx.R2 = ctx.R0;
                ctx.R0 = ctx.R2 + ctx.R5;
                SubSetFlags(ctx, ctx.R0, 254u);
                if (ctx.Z || (ctx.N != ctx.V))
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 0xff;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                // R1 still holds the pointer loaded from target+0x70, so the write goes to the
                // byte that was read.
                Memory.Write8(ctx.R1 + 0x17, (byte)ctx.R0);
                ctx.R0 = (ctx.R0 << 24) >> 24;
                // Unsigned compare of the old byte in R2 with the stored byte in R0; clear C means
                // the stat actually rose.
                ctx.C = ctx.R2 >= ctx.R0;
                if (!ctx.C)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = AddSetFlags(ctx, ctx.R4, 0u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0807953F;
                    Funcs.sub_8041E94(ctx);
                    if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x0807953E)) return; }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 0x080FC428;
                    ctx.R2 = Loads.Word(ctx.R0, 0x1C211C21);
                    ctx.R0 = ctx.R6;
                    ctx.R1 = AddSetFlags(ctx, ctx.R4, 0u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0807954B;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x0807954A)) return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    // Unchanged branch: its pointer comes from 0x080FC454, and sub_8041E94 is not
                    // called.
                    ctx.R0 = 0x080FC454;
                    ctx.R2 = Loads.Word(ctx.R0, 0x1C211C21);
                    ctx.R0 = ctx.R6;
                    ctx.R1 = AddSetFlags(ctx, ctx.R4, 0u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08079561;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x08079560)) return; }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = AddSetFlags(ctx, ctx.R4, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08079567;
                // Final call for a valid target, taking the target in R0.
                Funcs.UpdateStatusIconFlags(ctx);
                if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x08079566)) return; }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint oldSp = ctx.R13;
            ctx.R4 = Memory.Read32(oldSp + 0x0, 0x47004700);
            ctx.R5 = Memory.Read32(oldSp + 0x4, 0x47004700);
            ctx.R6 = Memory.Read32(oldSp + 0x8, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(oldSp, 3);
            ctx.R13 = oldSp + 12;
            uint popNewSp = ctx.R13;
            // Pops the saved LR into R0 as the jump target.
            ctx.R0 = Memory.Read32(popNewSp + 0x0, 0xC454C454);
            // Thumb epilogue
            ctx.R13 = popNewSp + 4;
            uint popTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(popTarget, (popTarget & 1u) != 0u);
            // Return to the caller, otherwise jump to popTarget
            if ((popTarget & 0xFFFFFFFE) != returnAddress) {
                // Rejects targets from 0x08079502 through 0x0807956F with JumpError; any other
                // address that differs from returnAddress goes to IndirectJump.
                if ((popTarget & 0xFFFFFFFE) - 0x08079502 < 0x6Eu) {
                    throw Recomp.JumpError("RaiseSpDefStatTarget", 0x0807956A, popTarget);
                }
                Recomp.IndirectJump(ctx, popTarget);
            }
            
            return;
        }
    }
}
