/*
 * Models one emulated routine that runs a dialogue step chosen by a state value, plus a second
 * routine that advances an MR object. TYM_InitStateDialogue saves R4, R5 and R14 on the emulated
 * stack and reads a state index through the pointer at 33796860. For indices 0 to 7 it dispatches
 * through an in-memory jump table to a handler, and larger indices skip straight to the exit. The
 * handlers either buffer names and species strings and then set a follow-up state, show one of
 * four messages, remove an item and show a dialogue, or create an MR object. sub_802DE44 calls
 * MR_Update and, when it reports 2 or 3, destroys the object and sets state 7.
 */
using System;
using static AGBModern.Memory;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using static AGBModern.Scheduler;
namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        public static void TYM_InitStateDialogue(RecompContext ctx) {
            // Bit 0 is cleared so the address popped at exit can be compared to the caller's link
            // without the mode bit.
            uint returnAddress = ctx.R14 & ~1u;
            Cycles += 3 + ROMFetch(3, 2, 1, 3, 0);
            // Pending scheduler events are serviced before the body runs whenever the cycle
            // counter has reached NextEvent.
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint frame = ctx.R13 - 12;
            // R4 and R5 are saved because the handlers overwrite them, and R14 is saved because
            // every nested call replaces it.
            Write32(frame + 0, ctx.R4); Write32(frame + 4, ctx.R5); Write32(frame + 8, ctx.R14);
            Cycles -= SequentialSaving(frame, 3);
            ctx.R13 = frame;
            ctx.R1 = 33796860;
            ctx.R0 = Word(ctx.R1, 470621197);
            ctx.R0 = Word(ctx.R0, 671557639);
            // R5 keeps the base pointer address for the whole routine; the handlers reload their
            // data through it rather than through R1, which the calls clobber.
            ctx.R5 = ctx.R1;
            CompareWithFlags(ctx, ctx.R0, 7);
            // The flag pair matches an unsigned "lower or same" test, so states 0 to 7 run the
            // table; for example state 9 leaves C set and Z clear and skips it.
            if (!ctx.C || ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // A false result means a nested call is unwinding and could not resume here, so
                // the epilogue is skipped entirely.
                if (!RunStateDialogue(ctx)) return;
            } else {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }

            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            uint saved = ctx.R13;
            // The two loads undo the push in order, R4 from the lower word and R5 from the next,
            // and the saved R14 is popped last into R0.
            ctx.R4 = Read32(saved, 1191200512); ctx.R5 = Read32(saved + 4, 1191200512);
            Cycles -= SequentialSaving(saved, 2);
            ctx.R13 = saved + 8;
            ctx.R0 = Read32(ctx.R13, 3036722432);
            ctx.R13 += 4;
            uint target = ctx.R0;
            Cycles += JumpCycles(target, (target & 1) != 0);
            // A popped address equal to the caller's link is an ordinary return and needs no jump.
            if ((target & ~1u) != returnAddress) {
                // Targets falling in the 422-byte range starting at 134405278 raise JumpError
                // instead of being followed indirectly.
                if ((target & ~1u) - 134405278u < 422u) throw JumpError("TYM_InitStateDialogue", 134405698, target);
                IndirectJump(ctx, target);
            }

            static bool RunStateDialogue(RecompContext ctx) {
                Cycles += 2 + ROMFetch(2, 1, 2, 0, 2);
                // The index is scaled by 4 to select a word entry; state 3, for example, reads the
                // entry at 134405312 + 12.
                ctx.R0 <<= 2;
                ctx.R1 = 134405312;
                ctx.R0 = AddWithFlags(ctx, ctx.R0, ctx.R1);
                ctx.R0 = Word(ctx.R0, 0x00000000);
                uint target = ctx.R0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // Each table entry is matched with bit 0 cleared, and any value outside the listed
                // addresses throws SwitchError.
                switch (target & ~1u) {
                    case 134405344: return BufferNamesAndPickState(ctx);
                    case 134405596: return ShowMessage(ctx, 135135620);
                    case 134405604: return ShowMessage(ctx, 135135648);
                    case 134405612: return ShowMessage(ctx, 135135684);
                    case 134405620: return ShowMessage(ctx, 135135728);
                    case 134405628: return RemoveItemAndShowDialogue(ctx);
                    case 134405684:
                        Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                        ctx.R0 = Word(ctx.R5, 553722113);
                        ctx.R0 = AddWithFlags(ctx, ctx.R0, 8);
                        ctx.R1 = Immediate(ctx, 1);
                        // MR_Create resumes at 134405694, which is also the table entry that
                        // simply returns true.
                        return CallFunction(ctx, MR_Create, 134405694);
                    case 134405694: return true;
                    default: throw SwitchError("TYM_InitStateDialogue", 134405300, target);
                }
            }

            static bool BufferNamesAndPickState(RecompContext ctx) {
                Cycles += 4 + ROMFetch(1, 1, 3, 2, 2);
                ctx.R0 = 33744344;
                ctx.R1 = Word(ctx.R5, 571220492);
                // Each of these chains follows the pointer held at offset 52 of the structure
                // reached through R5, then reads a signed halfword at offset 12 or 14.
                ctx.R1 = Word(ctx.R1 + 52, 1586060937);
                ctx.R2 = Immediate(ctx, 12);
                ctx.R1 = SignedHalfword(ctx.R1 + ctx.R2, 4261019129);
                if (!CallFunction(ctx, CopyYellowMonsterNametoBuffer, 134405358)) return false;

                Cycles += 4 + ROMFetch(3, 1, 2, 2, 2);
                ctx.R4 = 33743304;
                ctx.R0 = Word(ctx.R5, 571220492);
                ctx.R0 = Word(ctx.R0 + 52, 1585536641);
                ctx.R2 = 12;
                ctx.R1 = SignedHalfword(ctx.R0 + ctx.R2, 4032819295);
                // Adding zero copies R4 into R0 as the destination and sets N and Z the way a
                // flag-setting move would.
                ctx.R0 = AddWithFlags(ctx, ctx.R4, 0);
                if (!CallFunction(ctx, CopyYellowMonsterNametoBuffer, 134405374)) return false;

                Cycles += 3 + ROMFetch(0, 0, 3, 1, 2);
                ctx.R0 = Word(ctx.R5, 554443020);
                ctx.R0 = Word(ctx.R0 + 52, 1581276736);
                ctx.R1 = Immediate(ctx, 12);
                ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 4265999941);
                if (!CallFunction(ctx, GetMonSpecies, 134405386)) return false;
                Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
                ctx.R1 = ctx.R0;
                // As a 32-bit value this equals -560, so the first strcpy writes to R4 minus 560
                // while R4 itself is left unchanged.
                ctx.R2 = 4294966736;
                ctx.R0 = AddWithFlags(ctx, ctx.R4, ctx.R2);
                if (!CallFunction(ctx, strcpy, 134405396)) return false;

                Cycles += 3 + ROMFetch(0, 0, 3, 1, 2);
                ctx.R0 = Word(ctx.R5, 554574094);
                ctx.R0 = Word(ctx.R0 + 52, 1581276736);
                ctx.R1 = Immediate(ctx, 14);
                ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 4265279034);
                if (!CallFunction(ctx, GetMonSpecies, 134405408)) return false;
                Cycles += 1 + ROMFetch(5, 1, 1, 0, 1);
                ctx.R1 = ctx.R0;
                ctx.R2 = 4294966816;
                // Here R4 itself moves down by 480 (4294966816 as a signed value), and the second
                // strcpy writes to that adjusted address.
                ctx.R4 += ctx.R2;
                ctx.R0 = AddWithFlags(ctx, ctx.R4, 0);
                if (!CallFunction(ctx, strcpy, 134405420)) return false;

                Cycles += 3 + ROMFetch(0, 0, 3, 1, 2);
                ctx.R0 = Word(ctx.R5, 554443020);
                ctx.R0 = Word(ctx.R0 + 52, 1581276736);
                ctx.R1 = Immediate(ctx, 12);
                ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 4201577070);
                if (!CallFunction(ctx, UnlockExclusivePokemon, 134405432)) return false;

                Cycles += 4 + ROMFetch(3, 1, 1, 3, 1);
                ctx.R0 = 33742424;
                ctx.R1 = Word(ctx.R5, 2080996361);
                ctx.R1 = Word(ctx.R1 + 52, 570434048);
                ctx.R1 = Read8(ctx.R1 + 16, 4033081443);
                ctx.R2 = Immediate(ctx, 0);
                if (!CallFunction(ctx, BufferItemName, 134405446)) return false;

                Cycles += 3 + ROMFetch(1, 1, 2, 2, 1);
                ctx.R1 = Word(ctx.R5, 1615355976);
                ctx.R0 = 6;
                // The constant 6 is stored at offset 4 of the structure before its byte at offset
                // 1 of the offset-52 object is read.
                Write32(ctx.R1 + 4, ctx.R0);
                ctx.R0 = Word(ctx.R1 + 52, 671361028);
                ctx.R0 = Read8(ctx.R0 + 1, 3628062783);
                CompareWithFlags(ctx, ctx.R0, 4);
                // Values above 4 bypass the second table and go directly to state 1.
                if (ctx.C && !ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    return EnterStateAndFinish(ctx, 1, 134405594);
                }

                Cycles += 2 + ROMFetch(2, 1, 2, 0, 2);
                ctx.R0 <<= 2;
                // The second table has five entries, so valid indices are 0 to 4.
                ctx.R1 = 134405496;
                ctx.R0 = AddWithFlags(ctx, ctx.R0, ctx.R1);
                ctx.R0 = Word(ctx.R0, 0x00000000);
                uint target = ctx.R0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                switch (target & ~1u) {
                    case 134405516: return EnterStateAndFinish(ctx, 5, 134405522);
                    case 134405524: return EnterStateAndFinish(ctx, 4, 134405530);
                    case 134405532:
                        // The state is set first, then the species at offset 14 is unlocked; a
                        // failed unwind at either call stops the handler.
                        if (!EnterState(ctx, 2, 134405538)) return false;
                        Cycles += 4 + ROMFetch(1, 1, 3, 2, 2);
                        ctx.R0 = 33796860;
                        ctx.R0 = Word(ctx.R0, 571351566);
                        ctx.R0 = Word(ctx.R0 + 52, 1585471104);
                        ctx.R2 = Immediate(ctx, 14);
                        ctx.R0 = SignedHalfword(ctx.R0 + ctx.R2, 4197644850);
                        if (!CallFunction(ctx, UnlockExclusivePokemon, 134405552)) return false;
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        return true;
                    case 134405560:
                        if (!EnterState(ctx, 3, 134405566)) return false;
                        Cycles += 4 + ROMFetch(1, 1, 3, 2, 2);
                        ctx.R0 = 33796860;
                        ctx.R0 = Word(ctx.R0, 554574094);
                        ctx.R0 = Word(ctx.R0 + 52, 1581276736);
                        ctx.R1 = Immediate(ctx, 14);
                        ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 4196727332);
                        if (!CallFunction(ctx, UnlockExclusivePokemon, 134405580)) return false;
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        return true;
                    case 134405588: return EnterStateAndFinish(ctx, 1, 134405594);
                    default: throw SwitchError("TYM_InitStateDialogue", 134405468, target);
                }
            }

            // Loads the state into R0 with N and Z set, then calls TYM_SetState, which resumes at
            // the given address.
            static bool EnterState(RecompContext ctx, uint state, uint resumeAddress) {
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = Immediate(ctx, state);
                return CallFunction(ctx, TYM_SetState, resumeAddress);
            }

            static bool EnterStateAndFinish(RecompContext ctx, uint state, uint resumeAddress) {
                if (!EnterState(ctx, state, resumeAddress)) return false;
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                return true;
            }

            // The message value becomes R0 for ShowDialogue, which fills in the other three
            // arguments.
            static bool ShowMessage(RecompContext ctx, uint message) {
                Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = message;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                return ShowDialogue(ctx);
            }

            static bool RemoveItemAndShowDialogue(RecompContext ctx) {
                Cycles += 3 + ROMFetch(0, 0, 2, 2, 1);
                ctx.R0 = Word(ctx.R5, 2080406528);
                ctx.R0 = Word(ctx.R0 + 52, 4033081443);
                ctx.R0 = Read8(ctx.R0 + 16, 4187355541);
                // The byte at offset 16 of the offset-52 object is passed as the item for
                // FindItemInInventory.
                if (!CallFunction(ctx, FindItemInInventory, 134405638)) return false;
                Cycles += ROMFetch(5, 0, 0, 0, 0);
                ctx.R1 = ctx.R0;
                ctx.R0 = 1;
                // Subtracting 1 from 0 wraps to 0xFFFFFFFF, so Z is set only when
                // FindItemInInventory returned -1.
                ctx.R0 = 0 - ctx.R0;
                ctx.Z = ctx.R1 - ctx.R0 == 0;
                // When the item is not found, shifting and gap filling are skipped, but the
                // dialogue at 135135768 is still shown.
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = AddWithFlags(ctx, ctx.R1, 0);
                    if (!CallFunction(ctx, ShiftItemsDownFrom, 134405654)) return false;
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    if (!CallFunction(ctx, FillInventoryGaps, 134405658)) return false;
                }
                Cycles += 1 + ROMFetch(1, 1, 0, 0, 1);
                ctx.R0 = 135135768;
                return ShowDialogue(ctx);
            }

            static bool ShowDialogue(RecompContext ctx) {
                Cycles += 2 + ROMFetch(3, 1, 2, 0, 2);
                ctx.R2 = Word(ctx.R5, 1258507011);
                // The dialogue data pointer is the value loaded through R5 plus 56.
                ctx.R2 = AddWithFlags(ctx, ctx.R2, 56);
                ctx.R3 = 269;
                ctx.R1 = Immediate(ctx, 0);
                if (!CallFunction(ctx, CreateDialogueBoxAndPortrait, 134405672)) return false;
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                return true;
            }

            // R14 gets the resume address with bit 0 set, so the callee returns in the same mode.
            // The result is true unless the call left an unwind in progress that TryResumeAt could
            // not take up here.
            static bool CallFunction(RecompContext ctx, Action<RecompContext> function, uint resumeAddress) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = resumeAddress + 1;
                function(ctx);
                return !(IsUnwinding && !TryResumeAt(resumeAddress));
            }

            // Only N and Z are updated, and C and V keep their earlier values, just as a
            // flag-setting move of an immediate does.
            static uint Immediate(RecompContext ctx, uint value) {
                ctx.N = (int)value < 0;
                ctx.Z = value == 0;
                return value;
            }

            static uint AddWithFlags(RecompContext ctx, uint left, uint right) {
                uint result = left + right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                // An unsigned carry out shows up as the wrapped sum being smaller than the left
                // operand, as with 0xFFFFFFFF + 2 giving 1.
                ctx.C = result < left;
                // Overflow is set when both operands differ in sign from the result, as with
                // 0x7FFFFFFF + 1 giving 0x80000000.
                ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                return result;
            }

            static void CompareWithFlags(RecompContext ctx, uint left, uint right) {
                uint result = left - right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                // C means no borrow, so comparing 5 with 7 gives C false, N true and Z false.
                ctx.C = left >= right;
                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
            }
        }
        /// <summary>
        /// Saves R14 and calls MR_Update, treating a result of 2 or 3 as finished: it destroys the
        /// MR object and sets state 7 before returning through the popped link address.
        /// </summary>
        public static void sub_802DE44(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Cycles += ROMFetch(0, 1, 2, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint frame = ctx.R13 - 4;
            Write32(frame, ctx.R14);
            ctx.R13 = frame;
            if (!CallFunction(ctx, MR_Update, 134405706)) return;
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            CompareWithFlags(ctx, ctx.R0, 1);
            // A result of 0 or 1 counts as lower or same and leaves the object alone.
            if (!ctx.C || ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                CompareWithFlags(ctx, ctx.R0, 3);
                // A result above 3 is also left alone, so only 2 and 3 reach MR_Destroy.
                if (ctx.C && !ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    if (!CallFunction(ctx, MR_Destroy, 134405718)) return;
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 7;
                    // N and Z are cleared by hand because loading the nonzero constant 7 would
                    // leave both false.
                    ctx.N = false; ctx.Z = false;
                    if (!CallFunction(ctx, TYM_SetState, 134405724)) return;
                }
            }
            Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            ctx.R0 = Read32(ctx.R13, 3036722432);
            ctx.R13 += 4;
            uint target = ctx.R0;
            Cycles += JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != returnAddress) {
                // As in the first routine, targets in the 26 bytes starting at 134405702 raise
                // JumpError instead of being jumped to.
                if ((target & ~1u) - 134405702u < 26u) throw JumpError("sub_802DE44", 134405726, target);
                IndirectJump(ctx, target);
            }

            // Local functions are scoped to their enclosing method, so this method declares its
            // own copies of the call and compare helpers.
            static bool CallFunction(RecompContext ctx, Action<RecompContext> function, uint resumeAddress) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = resumeAddress + 1;
                function(ctx);
                return !(IsUnwinding && !TryResumeAt(resumeAddress));
            }

            static void CompareWithFlags(RecompContext ctx, uint left, uint right) {
                uint result = left - right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = left >= right;
                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
            }
        }
    }
}
