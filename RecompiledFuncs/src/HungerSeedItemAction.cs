/*
 * Two item-effect routines run on a shared register context, emulated memory and a cycle
 * scheduler: HungerSeedItemAction and GinsengItemAction. Both charge cycles as they go and save
 * their registers on the stack at R13. They pass arguments in R0–R3 and read results from R0 when
 * calling other Funcs routines. After every such call they check Recomp.IsUnwinding and
 * TryResumeAt, so an unwinding context can leave early. HungerSeedItemAction either hands off to
 * sub_8078A58 or shows a message that depends on an IQ skill check and a field it may overwrite.
 * GinsengItemAction rolls a boost size, raises the upgrade level of qualifying move slots and
 * shows messages based on whether any level changed.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// R0 is kept in R6 and becomes the first argument of the later calls. R1 is kept in R4
            /// as the user and passed again as R1. The word at R1+112 points to a structure whose
            /// byte at +7 picks the path.
            /// </summary>
            public static void HungerSeedItemAction(RecompContext ctx) {
                // The return address with its low (Thumb) bit cleared. At exit it tells an
                // ordinary return apart from a jump to some other address.
                uint entryLR = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 3, 0, 2);
                // Pending scheduler events are handled before any state is changed, so they see
                // the caller's registers.
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                uint stack0 = ctx.R13;
                // Pushes R4, R5, R6 and R14 as one 16-byte block below the current stack pointer.
                // The epilogue pops them in the same order.
                uint saveBase = stack0 - 16u;
                Memory.Write32(saveBase, ctx.R4);
                Memory.Write32(saveBase + 4u, ctx.R5);
                Memory.Write32(saveBase + 8u, ctx.R6);
                Memory.Write32(saveBase + 12u, ctx.R14);
                // The sequential-access discount is subtracted because the four stores go to
                // consecutive words.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(saveBase, 4);
                ctx.R13 = stack0 - 16u;
                // Reserves one scratch word at R13. IntToFixedPoint later writes its result into
                // this slot.
                ctx.R13 = ctx.R13 - 4u;
                ctx.R6 = ctx.R0;
                ctx.R4 = ctx.R1;
                // R5 becomes the structure pointer. It stays live through the message path, where
                // it is turned into a field pointer.
                ctx.R0 = Loads.Word(ctx.R4 + 112u, 2045278696u);
                ctx.R5 = ctx.R0;
                ctx.R0 = Memory.Read8(ctx.R5 + 7u, 3490041861u);
                ctx.Z = ctx.R0 == 0u;
                // A nonzero byte at +7 sends the call to sub_8078A58. R1 still holds the original
                // second argument, and R2=0 and R3=5 are set below. A zero byte takes the message
                // path.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    uint target = ctx.R6;
                    // Adding zero is only a register move. C and V come out false for any input,
                    // and they are set so the flags match what later code may read.
                    uint targetSum = target + 0u;
                    ctx.C = targetSum < target;
                    ctx.V = (int)((target ^ targetSum) & (0u ^ targetSum)) < 0;
                    ctx.R0 = targetSum;
                    ctx.R2 = 0u;
                    ctx.R3 = 5u;
                    ctx.N = (int)ctx.R3 < 0;
                    ctx.Z = ctx.R3 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134513985u;
                    Funcs.sub_8078A58(ctx);
                    // The resume address is the R14 value minus one. If unwinding is in progress
                    // and execution cannot resume here, the method returns at once and skips its
                    // epilogue.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134513984u)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    // A fixed value in R0, the user in R1 and 0 in R2 are the arguments to
                    // SubstitutePlaceholderStringTags.
                    ctx.R0 = 33742744u;
                    uint user = ctx.R4;
                    uint userSum = user + 0u;
                    ctx.C = userSum < user;
                    ctx.V = (int)((user ^ userSum) & (0u ^ userSum)) < 0;
                    ctx.R1 = userSum;
                    ctx.R2 = 0u;
                    ctx.N = (int)ctx.R2 < 0;
                    ctx.Z = ctx.R2 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134513997u;
                    Funcs.SubstitutePlaceholderStringTags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134513996u)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    uint entity = ctx.R4;
                    uint entitySum = entity + 0u;
                    ctx.C = entitySum < entity;
                    ctx.V = (int)((entity ^ entitySum) & (0u ^ entitySum)) < 0;
                    ctx.R0 = entitySum;
                    // Calls IqSkillIsEnabled(user, 18). The result comes back in R0.
                    ctx.R1 = 18u;
                    ctx.N = (int)ctx.R1 < 0;
                    ctx.Z = ctx.R1 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134514005u;
                    Funcs.IqSkillIsEnabled(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134514004u)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Shifting left by 24 keeps only the low byte, so only that byte decides the
                    // test. For example, a result of 0x100 becomes 0 and counts as disabled.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.Z = ctx.R0 == 0u;
                    bool showMessage = true;
                    // With the skill enabled, R0 is loaded with a fixed address and the shared
                    // display step below reads the message word from it.
                    if (!ctx.Z) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        ctx.R0 = 135266968u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 2, 0, 1);
                        // 158 << 1 gives 316, so R5 becomes the structure pointer plus 316. That
                        // word is both read here and possibly overwritten below.
                        ctx.R0 = 158u;
                        ctx.R0 = ctx.R0 << 1;
                        uint basePtr = ctx.R5;
                        uint offset = ctx.R0;
                        uint fieldPtr = basePtr + offset;
                        ctx.N = (int)fieldPtr < 0;
                        ctx.Z = fieldPtr == 0u;
                        ctx.C = fieldPtr < basePtr;
                        ctx.V = (int)((basePtr ^ fieldPtr) & (offset ^ fieldPtr)) < 0;
                        ctx.R5 = fieldPtr;
                        // The field is converted by FixedPointToInt so the zero test below works
                        // on the integer value.
                        ctx.R0 = Loads.Word(ctx.R5, 4285464430u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134514037u;
                        Funcs.FixedPointToInt(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134514036u)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint belly = ctx.R0;
                        uint bellyDiff = belly - 0u;
                        ctx.Z = bellyDiff == 0u;
                        ctx.C = belly >= 0u;
                        ctx.V = (int)((belly ^ 0u) & (belly ^ bellyDiff)) < 0;
                        // Despite the flag's name, a zero field still displays a message, just
                        // through a different fixed address in the else branch below.
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            showMessage = false;
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            // IntToFixedPoint is called with the scratch slot in R0 and 0 in R1.
                            // The word it leaves in the slot is then copied into the field at R5.
                            ctx.R0 = ctx.R13;
                            ctx.R1 = 0u;
                            ctx.N = (int)ctx.R1 < 0;
                            ctx.Z = ctx.R1 == 0u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134514049u;
                            Funcs.IntToFixedPoint(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134514048u)) { return; }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 0, 2, 1);
                            ctx.R0 = Loads.Word(ctx.R13, 1208174595u);
                            Memory.Write32(ctx.R5, ctx.R0);
                            // This address is used only when the field was nonzero and has just
                            // been rewritten.
                            ctx.R0 = 135239488u;
                        }
                    }
                    // Shared display step. R2 is the word at the address chosen above, R0 is the
                    // saved first argument and R1 is the user.
                    if (showMessage) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R2 = Loads.Word(ctx.R0, 471931937u);
                        ctx.R0 = ctx.R6;
                        uint messageUser = ctx.R4;
                        uint messageUserSum = messageUser + 0u;
                        ctx.N = (int)messageUserSum < 0;
                        ctx.Z = messageUserSum == 0u;
                        ctx.C = messageUserSum < messageUser;
                        ctx.V = (int)((messageUser ^ messageUserSum) & (0u ^ messageUserSum)) < 0;
                        ctx.R1 = messageUserSum;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134514065u;
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134514064u)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // This path runs when the IQ skill is off and the field was already zero.
                        // Its message word is loaded from its own fixed address.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        ctx.R0 = 135239520u;
                        ctx.R2 = Loads.Word(ctx.R0, 471931937u);
                        ctx.R0 = ctx.R6;
                        uint messageUser = ctx.R4;
                        uint messageUserSum = messageUser + 0u;
                        ctx.N = (int)messageUserSum < 0;
                        ctx.Z = messageUserSum == 0u;
                        ctx.C = messageUserSum < messageUser;
                        ctx.V = (int)((messageUser ^ messageUserSum) & (0u ^ messageUserSum)) < 0;
                        ctx.R1 = messageUserSum;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134514085u;
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134514084u)) { return; }
                    }
                }
                // Epilogue. It drops the scratch word, pops R4–R6 and then pops the saved return
                // address into R0.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R13 = ctx.R13 + 4u;
                uint stackPtr1 = ctx.R13;
                uint stackAddr1 = stackPtr1;
                ctx.R4 = Memory.Read32(stackAddr1, 1191200512u);
                ctx.R5 = Memory.Read32(stackAddr1 + 4u, 1191200512u);
                ctx.R6 = Memory.Read32(stackAddr1 + 8u, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(stackAddr1, 3);
                ctx.R13 = stackPtr1 + 12u;
                uint stackPtr2 = ctx.R13;
                uint stackAddr2 = stackPtr2;
                ctx.R0 = Memory.Read32(stackAddr2, 2539689824u);
                ctx.R13 = stackPtr2 + 4u;
                uint jumpTarget = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
                // Control jumps elsewhere only when the popped address differs from the entry
                // return address. A target inside the 138-byte window starting at 134513958 throws
                // JumpError; any other target goes to IndirectJump.
                if ((jumpTarget & ~1u) != entryLR) {
                    // Unsigned subtraction makes one compare cover both bounds. A lower target
                    // such as 134513900 wraps to a value near 2^32, fails the test and goes to
                    // IndirectJump.
                    if ((jumpTarget & ~1u) - 134513958u < 138u) {
                        throw Recomp.JumpError(nameof(HungerSeedItemAction), 134514090u, jumpTarget);
                    }
                    Recomp.IndirectJump(ctx, jumpTarget);
                }
            }
            /// <summary>
            /// R0 is kept in R9 and R1 in R8, and both are passed again to each message call. The
            /// word at R1+112 points to a structure with a flag byte at +7 and move slots from
            /// +280.
            /// </summary>
            public static void GinsengItemAction(RecompContext ctx) {
                uint entryLR = ctx.R14 & ~1u;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 3, 4, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                uint stack0 = ctx.R13;
                // Pushes R4–R7 and R14 as a 20-byte block.
                uint saveBase = stack0 - 20u;
                Memory.Write32(saveBase, ctx.R4);
                Memory.Write32(saveBase + 4u, ctx.R5);
                Memory.Write32(saveBase + 8u, ctx.R6);
                Memory.Write32(saveBase + 12u, ctx.R7);
                Memory.Write32(saveBase + 16u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(saveBase, 5);
                ctx.R13 = stack0 - 20u;
                // R8–R10 are copied into R5–R7 and pushed as a second 12-byte block, so they can
                // be restored after R8–R10 are reused below.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                uint stackPtr0 = ctx.R13;
                uint stackAddr0 = stackPtr0 - 12u;
                Memory.Write32(stackAddr0, ctx.R5);
                Memory.Write32(stackAddr0 + 4u, ctx.R6);
                Memory.Write32(stackAddr0 + 8u, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(stackAddr0, 3);
                ctx.R13 = stackPtr0 - 12u;
                // The scratch word at R13 is set to 0. It becomes 1 when any slot's level changes.
                ctx.R13 = ctx.R13 - 4u;
                ctx.R9 = ctx.R0;
                ctx.R8 = ctx.R1;
                ctx.R0 = 0u;
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R2 = 1u;
                // R10 holds the level boost. It is 1 by default and becomes 3 when the roll falls
                // below the chance value.
                ctx.R10 = ctx.R2;
                ctx.R4 = Loads.Word(ctx.R1 + 112u, 4030459963u);
                ctx.R0 = 100u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134514129u;
                // DungeonRandInt(100) returns the roll in R0.
                Funcs.DungeonRandInt(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134514128u)) { return; }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                ctx.R1 = 135221062u;
                ctx.R2 = 0u;
                // The chance is read as a signed halfword from a fixed address. A signed compare
                // follows: N equal to V means roll ≥ chance, so the boost stays 1. If the chance
                // were 25 and the roll 10, the boost would become 3.
                ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 3657554433u);
                uint roll = ctx.R0;
                uint chance = ctx.R1;
                uint rollDiff = roll - chance;
                ctx.N = (int)rollDiff < 0;
                ctx.V = (int)((roll ^ chance) & (roll ^ rollDiff)) < 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 3u;
                    ctx.R10 = ctx.R0;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // The random roll happens before this check. A zero flag byte skips every move
                // slot and shows only the message whose word is read from 135259148.
                ctx.R0 = Memory.Read8(ctx.R4 + 7u, 3494629451u);
                uint isValid = ctx.R0;
                uint isValidDiff = isValid - 0u;
                ctx.N = (int)isValidDiff < 0;
                ctx.Z = isValidDiff == 0u;
                ctx.C = isValid >= 0u;
                ctx.V = (int)((isValid ^ 0u) & (isValid ^ isValidDiff)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 135259148u;
                    ctx.R2 = Loads.Word(ctx.R0, 1178682945u);
                    ctx.R0 = ctx.R9;
                    ctx.R1 = ctx.R8;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134514313u;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134514312u)) { return; }
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // 140 << 1 gives 280, so R4 and R5 both point at the first move slot. R7 is
                    // the loop counter.
                    ctx.R2 = 140u;
                    ctx.R2 = ctx.R2 << 1;
                    ctx.R4 = ctx.R4 + ctx.R2;
                    ctx.R5 = ctx.R4;
                    ctx.R7 = 3u;
                    while (true) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // Events are checked on every pass so a long loop cannot delay them.
                        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                        // A slot qualifies only if bit 0 and bit 3 of its first byte are both set,
                        // and GetMoveBasePower on the slot returns a nonzero value.
                        ctx.R1 = Memory.Read8(ctx.R4, 1074282504u);
                        ctx.R0 = 1u;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = ctx.R0 == 0u;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = 8u;
                            ctx.R0 = ctx.R0 & ctx.R1;
                            ctx.Z = ctx.R0 == 0u;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                uint move = ctx.R5;
                                uint moveSum = move + 0u;
                                ctx.N = (int)moveSum < 0;
                                ctx.Z = moveSum == 0u;
                                ctx.C = moveSum < move;
                                ctx.V = (int)((move ^ moveSum) & (0u ^ moveSum)) < 0;
                                ctx.R0 = moveSum;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134514183u;
                                Funcs.GetMoveBasePower(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134514182u)) { return; }
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                ctx.Z = ctx.R0 == 0u;
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                    // The old level byte at +5 is kept in R6 so it can be compared
                                    // after clamping.
                                    ctx.R6 = Memory.Read8(ctx.R4 + 5u, 4031443018u);
                                    uint upgradeMove = ctx.R5;
                                    uint upgradeMoveSum = upgradeMove + 0u;
                                    ctx.N = (int)upgradeMoveSum < 0;
                                    ctx.Z = upgradeMoveSum == 0u;
                                    ctx.C = upgradeMoveSum < upgradeMove;
                                    ctx.V = (int)((upgradeMove ^ upgradeMoveSum) & (0u ^ upgradeMoveSum)) < 0;
                                    ctx.R0 = upgradeMoveSum;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134514195u;
                                    Funcs.GetMoveMaxUpgradeLevel(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134514194u)) { return; }
                                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 1, 1);
                                    ctx.R1 = ctx.R0;
                                    // The boost is added and written back as a byte. The byte is
                                    // reread so the signed comparison against the maximum uses the
                                    // stored value.
                                    ctx.R0 = Memory.Read8(ctx.R4 + 5u, 1902145888u);
                                    ctx.R0 = ctx.R0 + ctx.R10;
                                    Memory.Write8(ctx.R4 + 5u, (byte)(ctx.R0));
                                    ctx.R0 = Memory.Read8(ctx.R4 + 5u, 3674266368u);
                                    uint level = ctx.R0;
                                    uint maxLevel = ctx.R1;
                                    uint levelDiff = level - maxLevel;
                                    ctx.N = (int)levelDiff < 0;
                                    ctx.V = (int)((level ^ maxLevel) & (level ^ levelDiff)) < 0;
                                    // If the new level is not below the maximum, it is clamped to
                                    // it. For example, old level 8, boost 3 and maximum 10 give
                                    // 11, which is stored as 10.
                                    if (ctx.N != ctx.V) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                        Memory.Write8(ctx.R4 + 5u, (byte)(ctx.R1));
                                    }
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                    ctx.R0 = Memory.Read8(ctx.R4 + 5u, 3489779713u);
                                    // Only a real change sets the scratch flag. For example, a
                                    // slot already at its maximum is raised and then clamped back,
                                    // so it leaves the flag untouched.
                                    uint levelChange = ctx.R6 - ctx.R0;
                                    ctx.Z = levelChange == 0u;
                                    if (ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R2 = 1u;
                                        Memory.Write32(ctx.R13, ctx.R2);
                                    }
                                }
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        // Each slot is 8 bytes. The loop stops once the counter goes negative, so
                        // counting down from 3 through 2, 1, 0 to −1 processes four slots.
                        ctx.R4 = ctx.R4 + 8u;
                        ctx.R5 = ctx.R5 + 8u;
                        ctx.R7 = ctx.R7 - 1u;
                        uint counter = ctx.R7;
                        uint counterDiff = counter - 0u;
                        ctx.N = (int)counterDiff < 0;
                        ctx.V = (int)((counter ^ 0u) & (counter ^ counterDiff)) < 0;
                        if (ctx.N != ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // A zero flag means no level changed, and the message whose word is read from
                    // 135259148 is shown.
                    ctx.R0 = Loads.Word(ctx.R13, 3491090453u);
                    uint anyRaised = ctx.R0;
                    uint anyRaisedDiff = anyRaised - 0u;
                    ctx.N = (int)anyRaisedDiff < 0;
                    ctx.Z = anyRaisedDiff == 0u;
                    ctx.C = anyRaised >= 0u;
                    ctx.V = (int)((anyRaised ^ 0u) & (anyRaised ^ anyRaisedDiff)) < 0;
                    bool showMessage = true;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                        ctx.R0 = 135259148u;
                    } else {
                        // When some level changed, the message whose word is read from 135259220
                        // is shown first.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        ctx.R0 = 135259220u;
                        ctx.R2 = Loads.Word(ctx.R0, 1178682945u);
                        ctx.R0 = ctx.R9;
                        ctx.R1 = ctx.R8;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134514249u;
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134514248u)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R2 = ctx.R10;
                        uint boost = ctx.R2;
                        uint boostDiff = boost - 1u;
                        ctx.N = (int)boostDiff < 0;
                        ctx.Z = boostDiff == 0u;
                        ctx.C = boost >= 1u;
                        ctx.V = (int)((boost ^ 1u) & (boost ^ boostDiff)) < 0;
                        // With a boost of 1 nothing more is shown. With a boost of 3 it waits via
                        // DungeonWaitFrames_Async(10, 64) and then shows the message whose word is
                        // read from 135259188.
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            showMessage = false;
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = 10u;
                            ctx.R1 = 64u;
                            ctx.N = (int)ctx.R1 < 0;
                            ctx.Z = ctx.R1 == 0u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134514263u;
                            Funcs.DungeonWaitFrames_Async(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134514262u)) { return; }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                            ctx.R0 = 135259188u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    // Shared display step. R2 is the word at R0, with the saved R9 and R8 as the
                    // first two arguments.
                    if (showMessage) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R2 = Loads.Word(ctx.R0, 1178682945u);
                        ctx.R0 = ctx.R9;
                        ctx.R1 = ctx.R8;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134514293u;
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134514292u)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // Epilogue, in reverse push order. It drops the scratch word, pops the saved
                // R8–R10 values through R3–R5 and moves them back, then pops R4–R7 and finally the
                // return address into R0.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                ctx.R13 = ctx.R13 + 4u;
                uint stackPtr1 = ctx.R13;
                uint stackAddr1 = stackPtr1;
                ctx.R3 = Memory.Read32(stackAddr1, 1184974497u);
                ctx.R4 = Memory.Read32(stackAddr1 + 4u, 1184974497u);
                ctx.R5 = Memory.Read32(stackAddr1 + 8u, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(stackAddr1, 3);
                ctx.R13 = stackPtr1 + 12u;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                uint stackPtr2 = ctx.R13;
                uint stackAddr2 = stackPtr2;
                ctx.R4 = Memory.Read32(stackAddr2, 1191200512u);
                ctx.R5 = Memory.Read32(stackAddr2 + 4u, 1191200512u);
                ctx.R6 = Memory.Read32(stackAddr2 + 8u, 1191200512u);
                ctx.R7 = Memory.Read32(stackAddr2 + 12u, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(stackAddr2, 4);
                ctx.R13 = stackPtr2 + 16u;
                uint stackPtr3 = ctx.R13;
                uint stackAddr3 = stackPtr3;
                ctx.R0 = Memory.Read32(stackAddr3, 3826050060u);
                ctx.R13 = stackPtr3 + 4u;
                uint jumpTarget = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
                if ((jumpTarget & ~1u) != entryLR) {
                    // Same check as in the other method, here with a 234-byte window starting at
                    // 134514098. A target inside it throws; any other differing target is reached
                    // through IndirectJump.
                    if ((jumpTarget & ~1u) - 134514098u < 234u) {
                        throw Recomp.JumpError(nameof(GinsengItemAction), 134514326u, jumpTarget);
                    }
                    Recomp.IndirectJump(ctx, jumpTarget);
                }
            }
        }
    }
}
