/*
 * Selects and runs one dialogue routine for an upcoming fight, then runs three follow-up calls
 * that every path shares. The choice comes from a byte read through a pointer stored at 0x203B418.
 * All values live in the emulated CPU state in ctx: registers R0–R14 and the N, Z, C, V flags are
 * read and written step by step, and Scheduler.Cycles is charged for each step. Control goes from
 * a push of LR, through a bounds check and a jump-table dispatch, to calls of sub_8085764,
 * sub_80857B8 and FlushTempCutsceneFlags. It ends by popping the saved LR and returning to it. Any
 * callee that starts unwinding through ctx can end this method early.
 */
namespace RecompiledFuncs;

using System;
using AGBModern;
using LibRecomp;

public static partial class Funcs {
    public static partial class Original {
            /// <summary>
            /// Expects ctx.R14 to hold the caller's return address, with bit 0 marking Thumb state.
            /// It also expects ctx.R13 to point just above writable stack memory, because four
            /// bytes are stored below it. On a normal run R13 ends at its entry value and R0 ends
            /// holding the popped return address.
            /// </summary>
            public static void DisplayPreFightDialogue(RecompContext ctx) {
                // Keeps the caller's return address with the Thumb bit cleared. The epilogue
                // compares the popped address with it to decide whether a plain C# return is
                // enough. Example: R14 = 0x08001235 gives R15 = 0x08001234.
                uint R15 = ctx.R14 & ~1u;
                // Charges the cost of the entry instruction group before anything else.
                Scheduler.Cycles += 4u + CPUTiming.ROMFetch(3,3,2,3,1);
                // If the cycle count has reached the next scheduled event, pending events run
                // here. This is the only event check in this method; the later cycle charges below
                // are not followed by one.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Saves LR on the guest stack, because every call below overwrites R14 and the
                // epilogue needs the original value back.
                uint m = ctx.R13; /*push {lr}*/
                // The stack grows downward: the word is stored at SP-4 first, and SP is then moved
                // down to that address, so SP always points at the saved word.
                Memory.Write32(m - 4u, ctx.R14);
                ctx.R13 = m - 4u;
                
                // Loads the pointer stored at 0x203B418. It is loaded again near the end because
                // R0 no longer holds it by then.
                ctx.R0 = 33797144u /* 0x203b418 */;
                ctx.R0 = Loads.Word(unchecked((uint)((int)(ctx.R0 + 0u /* 0x0 */))),406853696u);
                // 0x3A0D is the offset, from that pointer, of the byte that chooses the dialogue.
                ctx.R1 = 14861u /* 0x3a0d */;
                ctx.R0 = ctx.R0 + ctx.R1;
                // Reads a single byte, so the dispatch index is 0..255 before the range check
                // below.
                ctx.R0 = Memory.Read8(unchecked(ctx.R0 + 0u /* 0x0 */),3640711424u);
                {
                    // Compares the index with 60 by doing a subtraction, keeping only the flags
                    // and discarding the difference.
                    uint _value = ctx.R0; uint _imm = 60u; uint _result = _value - _imm;
                    // N is the sign bit of the 32-bit difference. For an index of 0..59 the
                    // difference wraps to a large unsigned value with bit 31 set, so N is 1 there.
                    ctx.N = (int)(_result) < 0;
                    ctx.Z = _result == 0;
                    // C means no borrow, that is, value >= 60 unsigned. Z is set only when the
                    // byte is exactly 60.
                    ctx.C = _value >= _imm;
                    // V follows the signed-overflow rule for subtraction: it is set when the
                    // operand signs differ and the result's sign differs from the first operand.
                    // With a byte and 60 it always ends 0.
                    ctx.V = (int)((_value ^ _imm) & (_value ^ _result)) < 0;
                }
                // Unsigned lower-or-same test: indices 0 through 60 take the jump table. Examples:
                // 5 gives C=0 and dispatches; 60 gives C=1, Z=1 and dispatches; 61 gives C=1, Z=0
                // and goes to the else branch, straight to the shared follow-up calls.
                if (!ctx.C || ctx.Z) {
                    // These two charges only add to Scheduler.Cycles and touch no register or
                    // flag. Moving them relative to the arithmetic below changes no results, only
                    // the cycle count seen by a later event check.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2u + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    // Multiplies the index by 4 because each table entry is a 32-bit word. No bits
                    // are lost: the index is at most 60 here, so the result is at most 240.
                    ctx.R0 = unchecked(ctx.R0 << 2);
                    // 0x8084B8C is the start of the table of code addresses used for the dispatch.
                    ctx.R1 = 134761356u /* 0x8084b8c */;
                    {
                        // Sets the flags as a flag-setting add would. Example: index 2 gives 8 +
                        // 0x8084B8C = 0x8084B94, the third entry. With operands this small there
                        // is no carry or overflow, so N, Z, C and V all end 0.
                        uint _lhs = ctx.R0; uint _rhs = ctx.R1; uint _result = unchecked(_lhs + _rhs);
                        ctx.N = (int)(_result) < 0;
                        ctx.Z = _result == 0;
                        // Carry out of an unsigned 32-bit add shows as a result smaller than the
                        // first operand.
                        ctx.C = _result < _lhs;
                        ctx.V = (int)((_lhs ^ _result) & (_rhs ^ _result)) < 0;
                        ctx.R0 = _result;
                    }
                    // Reads the table entry, which is the code address to branch to.
                    ctx.R0 = Loads.Word(unchecked((uint)((int)(ctx.R0 + 0u /* 0x0 */))),3021517848u);
                    // The entry is kept in r so that an error report can show the value exactly as
                    // it was read.
                    uint r = ctx.R0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Branches on the entry with bit 0 masked off, so an entry with or without the
                    // Thumb bit reaches the same case. Each case label is a code address. The call
                    // cases start at 0x8084C80 (0x8084B8C + 0xF4) and are 6 bytes apart: a 4-byte
                    // call followed by a 2-byte branch to the join point.
                    switch (~1u & r) {
                        case 134761600u:
                            // Every call case repeats this pattern. First the call's fetch cycles
                            // are charged. Then R14 is set to the case address + 5, which is the
                            // address just after the 4-byte call with bit 0 set for Thumb. Then
                            // the routine is called.
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // Worked example: 134761600 + 5 = 134761605, that is 0x8084C85.
                            ctx.R14 = 134761605u;
                            // The callee receives the same ctx, so it shares the stack, the
                            // registers and the flags with this method. Registers other than the
                            // saved LR may come back changed.
                            Funcs.SkarmoryPreFightDialogue(ctx);
                            // If the callee began unwinding, TryResumeAt is asked whether
                            // execution can continue at the return point, which is R14 without bit
                            // 0, here 134761604. When it cannot, this method returns at once. The
                            // follow-up calls, the clearing store and the pop are then skipped,
                            // and R13 stays four bytes below its entry value.
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761604u)) return;
                            // After the call returns, the cost of the branch to the join point is
                            // charged. The break then takes control to the shared calls below the
                            // switch.
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        // The next entry sits 6 bytes on: 134761600 + 6 = 134761606, with return
                        // address 134761606 + 5 = 134761611 and resume point 134761610.
                        case 134761606u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761611u;
                            Funcs.SkarmoryReFightDialogue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761610u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        // Which case a given index reaches depends only on the word stored in the
                        // table, not on where the case sits in this list.
                        case 134761612u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761617u;
                            Funcs.sub_8086E40(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761616u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761618u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761623u;
                            Funcs.TeamMeaniesPreFightDialogue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761622u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761624u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761629u;
                            Funcs.TeamMeaniesReFightDialogue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761628u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761630u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761635u;
                            Funcs.sub_8087130(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761634u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761636u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761641u;
                            Funcs.ZapdosPreFightDialogue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761640u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761642u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761647u;
                            Funcs.ZapdosReFightDialogue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761646u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        // Still the same layout: 134761648 - 134761600 = 48, or 8 steps of 6, so
                        // this is the ninth call case.
                        case 134761648u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761653u;
                            Funcs.ZapdosPostStoryPreFightDialogue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761652u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761654u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761659u;
                            Funcs.MoltresPreFightDialogue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761658u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761660u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761665u;
                            Funcs.MoltresReFightDialogue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761664u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761666u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761671u;
                            Funcs.MoltresPostStoryPreFightDialogue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761670u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761672u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761677u;
                            Funcs.ArticunoPreFightDialogue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761676u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761678u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761683u;
                            Funcs.ArticunoReFightDialogue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761682u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761684u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761689u;
                            Funcs.ArticunoPostStoryPreFightDialogue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761688u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761690u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761695u;
                            Funcs.sub_8088608(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761694u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761696u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761701u;
                            Funcs.sub_8088618(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761700u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761702u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761707u;
                            Funcs.GroudonPreFightDialogue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761706u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761708u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761713u;
                            Funcs.GroudonReFightDialogue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761712u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761714u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761719u;
                            Funcs.GroudonPostStoryPreFightDialogue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761718u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        // 134761720 - 134761600 = 120, or 20 steps of 6, so this is the
                        // twenty-first call case. Its R14 is 134761725 and its resume point is
                        // 134761724.
                        case 134761720u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761725u;
                            Funcs.MagmaCavernMidDialogue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761724u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761726u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761731u;
                            Funcs.sub_8089168(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761730u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761732u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761737u;
                            Funcs.RayquazaPreFightDialogue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761736u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761738u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761743u;
                            Funcs.RayquazaReFightDialogue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761742u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761744u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761749u;
                            Funcs.RayquazaPostStoryPreFightDialogue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761748u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761750u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761755u;
                            Funcs.sub_80897F0(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761754u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761756u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761761u;
                            Funcs.sub_8089878(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761760u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761762u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761767u;
                            Funcs.sub_80898E4(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761766u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761768u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761773u;
                            Funcs.MewtwoPreFightDialogue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761772u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761774u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761779u;
                            Funcs.MewtwoReFightDialogue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761778u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761780u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761785u;
                            Funcs.EnteiPreFightDialogue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761784u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761786u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761791u;
                            Funcs.EnteiReFightDialogue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761790u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761792u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761797u;
                            Funcs.EnteiPostStoryPreFightDialogue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761796u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761798u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761803u;
                            Funcs.RaikouPreFightDialogue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761802u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761804u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761809u;
                            Funcs.RaikouReFightDialogue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761808u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761810u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761815u;
                            Funcs.RaikouPostStoryPreFightDialogue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761814u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761816u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761821u;
                            Funcs.SuicunePreFightDialogue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761820u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761822u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761827u;
                            Funcs.SuicuneReFightDialogue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761826u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761828u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761833u;
                            Funcs.SuicunePostStoryPreFightDialogue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761832u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        // 134761834 - 134761600 = 234, or 39 steps of 6. The return address
                        // follows the +5 rule again: 134761839.
                        case 134761834u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761839u;
                            Funcs.HoOhPreFightDialogue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761838u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761840u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761845u;
                            Funcs.HoOhReFightDialogue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761844u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761846u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761851u;
                            Funcs.LatiosPreFightDialogue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761850u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761852u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761857u;
                            Funcs.LatiosReFightDialogue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761856u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761858u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761863u;
                            Funcs.sub_808AC3C(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761862u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761864u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761869u;
                            Funcs.RegirockPreFightDialogue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761868u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761870u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761875u;
                            Funcs.RegicePreFightDialogue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761874u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761876u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761881u;
                            Funcs.RegisteelPreFightDialogue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761880u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761882u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761887u;
                            Funcs.JirachiPreFightDialogue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761886u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761888u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761893u;
                            Funcs.JirachiReFightDialogue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761892u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761894u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761899u;
                            Funcs.LugiaPreFightDialogue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761898u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761900u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761905u;
                            Funcs.KyogrePreFightDialogue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761904u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761906u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761911u;
                            Funcs.DeoxysPreFightDialogue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761910u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        // 134761912 - 134761600 = 312, or 52 steps of 6. Removing a case would
                        // only change dispatch for table entries that hold its address.
                        case 134761912u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761917u;
                            Funcs.CelebiJoinDialogue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761916u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761918u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761923u;
                            Funcs.sub_808C998(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761922u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761924u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761929u;
                            Funcs.MedichamRescueDialogue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761928u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761930u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761935u;
                            Funcs.DummyFightDialogue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761934u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134761936u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761941u;
                            Funcs.SmeargleRescueDialogue(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761940u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        // The last call case has no branch charge after the call. Its code runs
                        // straight on into the join point at 134761946 (134761942 + 4), so only
                        // the call and the unwinding check remain.
                        case 134761942u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134761947u;
                            Funcs.sub_808CD9C(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761946u)) return;
                            break;
                        // A table entry may point straight at the join point. Then no dialogue
                        // routine runs and only the shared follow-up calls execute, with R0 still
                        // holding that entry.
                        case 134761946u:
                            break;
                        // An entry that is neither a call case nor the join point stops execution
                        // with an error. The error names this method, the dispatch address
                        // 134761342 and the raw entry r with its bit 0 intact.
                        default: throw Recomp.SwitchError("DisplayPreFightDialogue", 134761342u, r);
                    }
                } else {
                    // For an index of 61..255 only the cost of the branch past the dispatch is
                    // charged. R0 keeps the index byte and the flags keep the comparison result
                    // when the follow-up calls start.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // Join point, reached by every path that has not returned early. sub_8085764 runs
                // first and sub_80857B8 second. Each is set up and checked for unwinding by the
                // same +5 / +4 rule, here from call sites 134761946 and 134761950.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134761951u;
                Funcs.sub_8085764(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761950u)) return;
                // The second follow-up call; its return address 134761955 is 134761950 + 5.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134761955u;
                Funcs.sub_80857B8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761954u)) return;
                // Charges the whole next group of steps at once, before the pointer load, the add
                // and the store.
                Scheduler.Cycles += 3u + CPUTiming.ROMFetch(3, 3, 3, 2, 1);
                // Loads the pointer at 0x203B418 again and prepares offset 0x1356C, which names
                // the byte to clear.
                ctx.R0 = 33797144u /* 0x203b418 */;
                ctx.R0 = Loads.Word(unchecked((uint)((int)(ctx.R0 + 0u /* 0x0 */))),406853696u);
                ctx.R1 = 79212u /* 0x1356c */;
                {
                    // Only C and V are kept from this add. The zero move into R1 right after it
                    // also sets flags, and that overwrites N and Z. Example: for a pointer P the
                    // target is P + 0x1356C, and C stays 0 unless that sum passes 0xFFFFFFFF.
                    uint _lhs = ctx.R0; uint _rhs = ctx.R1; uint _result = unchecked(_lhs + _rhs);
                    ctx.C = _result < _lhs;
                    ctx.V = (int)((_lhs ^ _result) & (_rhs ^ _result)) < 0;
                    ctx.R0 = _result;
                }
                // The value moved into R1 is 0, so N is cleared and Z set.
                ctx.N = false;
                ctx.Z = true;
                ctx.R1 = 0u;
                // Stores the low byte of R1, which is zero, at pointer + 0x1356C. Only that one
                // byte changes.
                Memory.Write8(unchecked(ctx.R0 + 0u /* 0x0 */),(byte)(ctx.R1));
                // Charges the fetch for the last call.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // FlushTempCutsceneFlags is the last call. Its R14 and resume point follow the
                // same rule from call site 134761966: 134761971 and 134761970.
                ctx.R14 = 134761971u;
                Funcs.FlushTempCutsceneFlags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134761970u)) return;
                // Epilogue: pops the word pushed at entry.
                Scheduler.Cycles += 1u + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint sp = ctx.R13;
                // The saved LR is read into R0, replacing whatever FlushTempCutsceneFlags left
                // there. SP then returns to its entry value.
                ctx.R0 = Memory.Read32(sp,0u);
                ctx.R13 = sp + 4u;
                uint returnAddress = ctx.R0;
                // Charges the cost of the return jump. Thumb state is taken from bit 0 of the
                // popped address.
                Scheduler.Cycles += CPUTiming.JumpCycles(returnAddress, (returnAddress & 1u) != 0u);
                // In the usual case the popped address equals the caller's LR once bit 0 is
                // ignored, so leaving this C# method performs the return. A target inside this
                // routine's own range, 134761318 up to 134761984, raises JumpError with the pop
                // site 134761972. Any other target goes to Recomp.IndirectJump with ctx.
                if ((returnAddress & ~1u) != R15) {
                    if ((returnAddress & ~1u) >= 134761318u && (returnAddress & ~1u) < 134761984u) {
                        throw Recomp.JumpError("DisplayPreFightDialogue", 134761972u, returnAddress);
                    }
                    Recomp.IndirectJump(ctx, returnAddress);
                }
            }
        }
    }
