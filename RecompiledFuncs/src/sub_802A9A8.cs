/*
 * Four ARM Thumb routines are modelled here as C# methods, all working on one shared RecompContext
 * register file, on Memory and on the Scheduler cycle counter. Each method pushes its link
 * register and reserves one stack word, then calls sub_80144A4 with that word's address in R0.
 * Only when that call returns zero does the method act. Three of them then read the word back and
 * map it to a SetThankYouMailMenuState argument, and the last sets state 1 without reading it.
 * HandleMailCommunicationMenu also writes into a structure reached through the pointer at
 * 0x203B2C4 and can look up a mail record through GetFirstIndexofMailType and GetMailatIndex.
 * Every call stores a return address in R14 and checks for unwinding, and every method ends with
 * the same pop, which either returns or jumps indirectly.
 */
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using Memory = AGBModern.Memory;
using RecompContext = LibRecomp.RecompContext;
using Scheduler = AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        // 0x802A9A8
        public static void sub_802A9A8(RecompContext ctx) {
            // The return address is taken from R14 with the Thumb bit cleared before any call
            // overwrites R14. The epilogue compares the popped target with it to choose between a
            // plain C# return and an IndirectJump.
            var returnAddress = ctx.R14 & 0xFFFFFFFEu;
            // The prologue's cycle cost is added first. Pending scheduler events are handled once
            // the counter reaches NextEvent, before any register or memory is changed.
            Scheduler.Cycles += ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            var stackPointer = ctx.R13;
            // This pushes the link register just below the stack pointer. A second 4-byte
            // decrement then reserves one local word, and R0 becomes that word's address, so
            // sub_80144A4 receives a pointer to it.
            Memory.Write32(stackPointer - 4u, ctx.R14);
            ctx.R13 = stackPointer - 4u;
            ctx.R13 = ctx.R13 - 4u;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the address after the call with bit 0 set, as a Thumb return address
            // would. TryResumeAt below is given the same address without that bit.
            ctx.R14 = 0x802A9B3;
            Funcs.sub_80144A4(ctx);
            // If the callee left the context unwinding, this method continues only when
            // TryResumeAt accepts this return point. Otherwise it returns at once, so the
            // unwinding carries on up the C# stack and this method's epilogue is skipped.
            if (IsUnwinding && !TryResumeAt(0x802A9B2)) { return; }
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            // These flags come from comparing R0 with zero. Subtracting zero never borrows or
            // overflows, so C is fixed true and V false. A nonzero result skips all handling and
            // goes straight to the epilogue.
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = true;
            ctx.V = false;
            if (!ctx.Z) {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                // Each branch path adds its own cycle cost, so the total matches the path actually
                // taken.
                Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                // The reserved stack word is read only after sub_80144A4 returned zero. Its value
                // decides which SetThankYouMailMenuState argument is used, if any.
                ctx.R0 = Word(ctx.R13, 0xD019D019);
                ctx.Z = ctx.R0 == 0u;
                ctx.C = true;
                ctx.V = false;
                if (ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.N = false;
                    ctx.Z = false;
                    // A stored word of zero sets menu state 1 and then falls to the epilogue.
                    ctx.R0 = 1u;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x802A9F7;
                    Funcs.SetThankYouMailMenuState(ctx);
                    if (IsUnwinding && !TryResumeAt(0x802A9F6)) { return; }
                } else {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    var value = ctx.R0;
                    // The word is compared with 7. Only an exact match goes further; every other
                    // nonzero word leaves the state unchanged.
                    var diff7 = value - 7u;
                    ctx.N = (int)diff7 < 0;
                    ctx.Z = diff7 == 0u;
                    ctx.C = value >= 7u;
                    // V is the signed overflow of value minus 7. It is set when the operands
                    // differ in sign and the result's sign differs from value. Example: 0x80000000
                    // - 7 = 0x7FFFFFF9 gives N clear and V set.
                    ctx.V = (int)((value ^ 7u) & (value ^ diff7)) < 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 4 + ROMFetch(3, 2, 2, 2, 2);
                        // This is a double indirection. The word at 0x203B2C4 is a pointer, and
                        // the word 0x534 bytes past where it points is the state tested below.
                        ctx.R0 = 0x203B2C4;
                        ctx.R0 = Word(ctx.R0, 0x18401840);
                        ctx.R1 = 0x534;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R0 = Word(ctx.R0, 0xDB13DB13);
                        var state = ctx.R0;
                        var diff3 = state - 3u;
                        ctx.N = (int)diff3 < 0;
                        ctx.Z = diff3 == 0u;
                        ctx.C = state >= 3u;
                        ctx.V = (int)((state ^ 3u) & (state ^ diff3)) < 0;
                        // N != V means signed less-than, so any state below 3, including a
                        // negative word, changes nothing.
                        if (ctx.N != ctx.V) {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                            state = ctx.R0;
                            var diff4 = state - 4u;
                            ctx.N = (int)diff4 < 0;
                            ctx.Z = diff4 == 0u;
                            ctx.C = state >= 4u;
                            ctx.V = (int)((state ^ 4u) & (state ^ diff4)) < 0;
                            // This is reached only with a state of at least 3. Z or N != V means
                            // signed less-or-equal, so states 3 and 4 both set menu state 0x1D.
                            if (ctx.Z || ctx.N != ctx.V) {
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                                ctx.N = false;
                                ctx.Z = false;
                                ctx.R0 = 0x1Du;
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x802A9E7;
                                Funcs.SetThankYouMailMenuState(ctx);
                                if (IsUnwinding && !TryResumeAt(0x802A9E6)) { return; }
                                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                                state = ctx.R0;
                                var diff5 = state - 5u;
                                ctx.N = (int)diff5 < 0;
                                ctx.Z = diff5 == 0u;
                                ctx.C = state >= 5u;
                                ctx.V = (int)((state ^ 5u) & (state ^ diff5)) < 0;
                                // Only a state of exactly 5 sets menu state 0x19, and anything
                                // above 5 falls through with no call. Example: state 6 gives 6 - 5
                                // = 1, so Z is clear.
                                if (ctx.Z) {
                                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                                    ctx.N = false;
                                    ctx.Z = false;
                                    ctx.R0 = 0x19u;
                                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x802A9EF;
                                    Funcs.SetThankYouMailMenuState(ctx);
                                    if (IsUnwinding && !TryResumeAt(0x802A9EE)) { return; }
                                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                }
                            }
                        }
                    }
                }
            }
            // In the epilogue, adding 4 discards the local word. The saved link register is then
            // popped into R0 and the stack pointer moves past it, which restores R13 to its value
            // on entry.
            Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = ctx.R13 + 4u;
            var popAddress = ctx.R13;
            ctx.R0 = Memory.Read32(popAddress, 0xB500B500);
            ctx.R13 = popAddress + 4u;
            var target = ctx.R0;
            // Bit 0 of the popped target is passed to JumpCycles to mark whether the jump lands in
            // Thumb state.
            Scheduler.Cycles += JumpCycles(target, (target & 1u) != 0u);
            // A target equal to the entry return address ends this method normally, so the C#
            // caller resumes. Any other target is sent through IndirectJump.
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                // The unsigned subtraction makes addresses below 0x802A9AA wrap to large values.
                // The test therefore catches only targets from 0x802A9AA to 0x802A9FB, inside this
                // routine's own body, and throws JumpError for them.
                if ((target & 0xFFFFFFFEu) - 0x802A9AAu < 0x52u) { throw JumpError("sub_802A9A8", 0x802A9FA, target); }
                IndirectJump(ctx, target);
            }
        }
        
        // 0x802A9FC
        public static void sub_802A9FC(RecompContext ctx) {
            // Entry works as in sub_802A9A8: the return address is captured before R14 is reused,
            // events are serviced, the link is pushed and one local word is reserved for
            // sub_80144A4.
            var returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            var stackPointer = ctx.R13;
            Memory.Write32(stackPointer - 4u, ctx.R14);
            ctx.R13 = stackPointer - 4u;
            ctx.R13 = ctx.R13 - 4u;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802AA07;
            Funcs.sub_80144A4(ctx);
            if (IsUnwinding && !TryResumeAt(0x802AA06)) { return; }
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            // The callee's result is compared with zero, and a nonzero result leaves the menu
            // state unchanged.
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = true;
            ctx.V = false;
            if (!ctx.Z) {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                // On a zero result the local word decides the outcome. Here 0 sets menu state 1
                // and 7 sets 0x26 directly, with no lookup through the pointer at 0x203B2C4.
                ctx.R0 = Word(ctx.R13, 0xD005D005);
                ctx.Z = ctx.R0 == 0u;
                ctx.C = true;
                ctx.V = false;
                if (ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R0 = 1u;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x802AA23;
                    Funcs.SetThankYouMailMenuState(ctx);
                    if (IsUnwinding && !TryResumeAt(0x802AA22)) { return; }
                } else {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    var value = ctx.R0;
                    var diff7 = value - 7u;
                    ctx.N = (int)diff7 < 0;
                    ctx.Z = diff7 == 0u;
                    ctx.C = value >= 7u;
                    ctx.V = (int)((value ^ 7u) & (value ^ diff7)) < 0;
                    // Any nonzero word other than 7 falls through without a call.
                    if (!ctx.Z) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.N = false;
                        ctx.Z = false;
                        ctx.R0 = 0x26u;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x802AA1B;
                        Funcs.SetThankYouMailMenuState(ctx);
                        if (IsUnwinding && !TryResumeAt(0x802AA1A)) { return; }
                        Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            // The epilogue is the same as in sub_802A9A8, and the pop leaves R13 at its entry
            // value.
            Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = ctx.R13 + 4u;
            var popAddress = ctx.R13;
            ctx.R0 = Memory.Read32(popAddress, 0xB500B500);
            ctx.R13 = popAddress + 4u;
            var target = ctx.R0;
            Scheduler.Cycles += JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                // The guard range 0x802A9FE plus 0x2A ends at 0x802AA28, where
                // HandleMailCommunicationMenu begins, so only jumps back into this body throw.
                if ((target & 0xFFFFFFFEu) - 0x802A9FEu < 0x2Au) { throw JumpError("sub_802A9FC", 0x802AA26, target); }
                IndirectJump(ctx, target);
            }
        }
        
        // 0x802AA28
        public static void HandleMailCommunicationMenu(RecompContext ctx) {
            // The prologue and the sub_80144A4 call match the other methods, including the
            // reserved local word passed in R0.
            var returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            var stackPointer = ctx.R13;
            Memory.Write32(stackPointer - 4u, ctx.R14);
            ctx.R13 = stackPointer - 4u;
            ctx.R13 = ctx.R13 - 4u;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802AA33;
            Funcs.sub_80144A4(ctx);
            if (IsUnwinding && !TryResumeAt(0x802AA32)) { return; }
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = true;
            ctx.V = false;
            if (!ctx.Z) {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                // The local word is read into R2 rather than R0, so it survives in R2 while R0, R1
                // and R3 are reused for address arithmetic further down.
                ctx.R2 = Word(ctx.R13, 0xD031D031);
                ctx.Z = ctx.R2 == 0u;
                ctx.C = true;
                ctx.V = false;
                if (ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.N = false;
                    ctx.Z = false;
                    // A word of zero sets menu state 1, as in the other methods.
                    ctx.R0 = 1u;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x802AAA7;
                    Funcs.SetThankYouMailMenuState(ctx);
                    if (IsUnwinding && !TryResumeAt(0x802AAA6)) { return; }
                } else {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    // Comparing R2 with zero leaves V false, so N != V holds only for a negative
                    // word. Such a word returns with nothing changed.
                    ctx.N = (int)ctx.R2 < 0;
                    ctx.Z = ctx.R2 == 0u;
                    ctx.C = true;
                    ctx.V = false;
                    if (ctx.N != ctx.V) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                        var mode = ctx.R2;
                        var diff5 = mode - 5u;
                        ctx.N = (int)diff5 < 0;
                        ctx.Z = diff5 == 0u;
                        ctx.C = mode >= 5u;
                        ctx.V = (int)((mode ^ 5u) & (mode ^ diff5)) < 0;
                        // Not zero and N == V means signed greater-than, so words above 5 are
                        // skipped. Combined with the next test, only the values 3, 4 and 5 reach
                        // the update below.
                        if (!ctx.Z && ctx.N == ctx.V) {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                            mode = ctx.R2;
                            var diff3 = mode - 3u;
                            ctx.N = (int)diff3 < 0;
                            ctx.Z = diff3 == 0u;
                            ctx.C = mode >= 3u;
                            ctx.V = (int)((mode ^ 3u) & (mode ^ diff3)) < 0;
                            // Words 1 and 2 stop here without any write or call.
                            if (ctx.N != ctx.V) {
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += 4 + ROMFetch(5, 3, 3, 2, 2);
                                // Through the pointer at 0x203B2C4, the word (3, 4 or 5) is stored
                                // at offset 0x534. sub_802A9A8 reads that same offset as its
                                // state. The neighbouring word is examined only after this store.
                                ctx.R0 = 0x203B2C4;
                                ctx.R0 = Word(ctx.R0, 0x18C118C1);
                                ctx.R3 = 0x534;
                                ctx.R1 = ctx.R0 + ctx.R3;
                                Memory.Write32(ctx.R1, ctx.R2);
                                ctx.R1 = 0xA7;
                                // 0xA7 shifted left by 3 gives 0x538, so the word read next lies
                                // directly after the field just written.
                                ctx.R1 = ctx.R1 << 3;
                                ctx.R0 = ctx.R0 + ctx.R1;
                                ctx.R0 = Word(ctx.R0, 0xD116D116);
                                var state = ctx.R0;
                                var diff1 = state - 1u;
                                ctx.Z = diff1 == 0u;
                                ctx.C = state >= 1u;
                                ctx.V = (int)((state ^ 1u) & (state ^ diff1)) < 0;
                                // If that word is not 1, the choice rests on the value just
                                // written: 5 sets menu state 0x26, and 3 or 4 set 0x1D. Example:
                                // word 2 with R2 = 4 leads to 0x1D.
                                if (!ctx.Z) {
                                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                                    mode = ctx.R2;
                                    var modeDiff5 = mode - 5u;
                                    ctx.Z = modeDiff5 == 0u;
                                    ctx.C = mode >= 5u;
                                    ctx.V = (int)((mode ^ 5u) & (mode ^ modeDiff5)) < 0;
                                    if (!ctx.Z) {
                                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                                        ctx.N = false;
                                        ctx.Z = false;
                                        ctx.R0 = 0x1Du;
                                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x802AA9F;
                                        Funcs.SetThankYouMailMenuState(ctx);
                                        if (IsUnwinding && !TryResumeAt(0x802AA9E)) { return; }
                                        Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                                        ctx.N = false;
                                        ctx.Z = false;
                                        ctx.R0 = 0x26u;
                                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x802AA97;
                                        Funcs.SetThankYouMailMenuState(ctx);
                                        if (IsUnwinding && !TryResumeAt(0x802AA96)) { return; }
                                        Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    }
                                } else {
                                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                                    ctx.N = false;
                                    ctx.Z = false;
                                    // When the word equals 1, GetFirstIndexofMailType is called
                                    // with 5 in R0, and its result is then handed to
                                    // GetMailatIndex.
                                    ctx.R0 = 5u;
                                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x802AA65;
                                    Funcs.GetFirstIndexofMailType(ctx);
                                    if (IsUnwinding && !TryResumeAt(0x802AA64)) { return; }
                                    Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                                    // Shifting left and then right by 24 keeps only the low byte
                                    // of the returned index before it is passed on in R0. For
                                    // example, 0x1234 becomes 0x34.
                                    ctx.R0 = ctx.R0 << 24;
                                    var index = ctx.R0 >> 24;
                                    ctx.N = (int)index < 0;
                                    ctx.Z = index == 0u;
                                    ctx.C = (ctx.R0 & 0x800000u) != 0u;
                                    ctx.R0 = index;
                                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x802AA6D;
                                    Funcs.GetMailatIndex(ctx);
                                    if (IsUnwinding && !TryResumeAt(0x802AA6C)) { return; }
                                    Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                                    // The byte at offset 0x22 of the address GetMailatIndex
                                    // returned picks the state: zero sets menu state 9 and nonzero
                                    // sets 7.
                                    ctx.R0 = ctx.R0 + 0x22u;
                                    ctx.R0 = Memory.Read8(ctx.R0, 0xD007D007);
                                    ctx.Z = ctx.R0 == 0u;
                                    ctx.C = true;
                                    ctx.V = false;
                                    if (ctx.Z) {
                                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                                        ctx.N = false;
                                        ctx.Z = false;
                                        ctx.R0 = 9u;
                                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x802AA8B;
                                        Funcs.SetThankYouMailMenuState(ctx);
                                        if (IsUnwinding && !TryResumeAt(0x802AA8A)) { return; }
                                        Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                                        ctx.N = false;
                                        ctx.Z = false;
                                        ctx.R0 = 7u;
                                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x802AA7B;
                                        Funcs.SetThankYouMailMenuState(ctx);
                                        if (IsUnwinding && !TryResumeAt(0x802AA7A)) { return; }
                                        Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The shared epilogue drops the local word, pops the saved link into R0 and restores
            // R13.
            Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = ctx.R13 + 4u;
            var popAddress = ctx.R13;
            ctx.R0 = Memory.Read32(popAddress, 0xB500B500);
            ctx.R13 = popAddress + 4u;
            var target = ctx.R0;
            Scheduler.Cycles += JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                // 0x802AA2A + 0x82 = 0x802AAAC, so the self-jump guard stops exactly where
                // ReturnToThankYouMailMainMenu begins.
                if ((target & 0xFFFFFFFEu) - 0x802AA2Au < 0x82u) { throw JumpError("HandleMailCommunicationMenu", 0x802AAAA, target); }
                IndirectJump(ctx, target);
            }
        }
        
        // 0x802AAAC
        public static void ReturnToThankYouMailMainMenu(RecompContext ctx) {
            // The prologue is the same as in the other methods. The reserved word is handed to
            // sub_80144A4 but is never read afterwards.
            var returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            var stackPointer = ctx.R13;
            Memory.Write32(stackPointer - 4u, ctx.R14);
            ctx.R13 = stackPointer - 4u;
            ctx.R13 = ctx.R13 - 4u;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802AAB7;
            Funcs.sub_80144A4(ctx);
            if (IsUnwinding && !TryResumeAt(0x802AAB6)) { return; }
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            // Only the callee's result matters here: zero sets menu state 1, nonzero changes
            // nothing, and the local word is ignored.
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = true;
            ctx.V = false;
            if (!ctx.Z) {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 1u;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802AAC1;
                Funcs.SetThankYouMailMenuState(ctx);
                if (IsUnwinding && !TryResumeAt(0x802AAC0)) { return; }
            }
            // The epilogue discards the unused word and pops the saved link into R0.
            Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = ctx.R13 + 4u;
            var popAddress = ctx.R13;
            ctx.R0 = Memory.Read32(popAddress, 0u);
            ctx.R13 = popAddress + 4u;
            var target = ctx.R0;
            Scheduler.Cycles += JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                // The guard covers 0x802AAAE through 0x802AAC5, this routine's own body. Targets
                // there throw JumpError, and other foreign targets go through IndirectJump.
                if ((target & 0xFFFFFFFEu) - 0x802AAAEu < 0x18u) { throw JumpError("ReturnToThankYouMailMainMenu", 0x802AAC4, target); }
                IndirectJump(ctx, target);
            }
        }
    }
}
