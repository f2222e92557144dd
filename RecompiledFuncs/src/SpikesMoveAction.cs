/*
 * Runs a set of move-action routines against a shared RecompContext register file, with Memory as
 * the address space and Scheduler.Cycles as the running cycle count. Each method charges fetch
 * cycles and services pending events once the count reaches Scheduler.NextEvent. It then pushes
 * the registers it must preserve plus R14 onto the stack at R13, loads argument registers, and
 * calls helpers in Funcs with a fixed value placed in R14. After every call an unwinding check can
 * end the method early through TryResumeAt. On exit the saved registers are popped and the result
 * is left in R0. The popped target either matches the caller's R14 and returns normally, or is
 * dispatched through IndirectJump.
 */
using static LibRecomp.Recomp;
using LibRecomp;
using AGBModern;
namespace RecompiledFuncs {
public static partial class Funcs {
    public static partial class Original {
        public static void SpikesMoveAction(RecompContext ctx) {
            // Bit 0 is cleared so the final comparison ignores the mode bit that JumpCycles reads
            // from the popped target.
            var returnAddress = ctx.R14 &~ 1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 1, 1);
            // Pending scheduler events run before this method changes any registers or stack, so
            // they see the caller's state.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            var sp = ctx.R13;
            // Four words are stored below R13 in ascending order: R4, R5, R6 and R14. The epilogue
            // reads them back from the same offsets, so the two layouts must stay in step.
            var frame = sp - 16u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R5);
            Memory.Write32(frame + 8u, ctx.R6);
            Memory.Write32(frame + 12u, ctx.R14);
            // The four consecutive stores are charged as one burst, so the amount SequentialSaving
            // returns is taken back off the count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 4);
            ctx.R13 = sp - 16u;
            // The first two arguments are kept in R4 and R5 because the calls below overwrite R0
            // to R3. R6 holds the result and starts at 0.
            ctx.R4 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R6 = 0u;
            // Follows the word at argument+112 and tests the byte 6 past it. A zero byte gives R2
            // = 1, anything else gives R2 = 2, and that value goes to LayTrap as the third
            // argument.
            ctx.R0 = Loads.Word(ctx.R4 + 112u, 570499585u);
            ctx.R0 = Memory.Read8(ctx.R0 + 6u, 671098880u);
            ctx.R2 = 1u;
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R2 = 2u;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R4 + 4u;
            // R0 = argument + 4, with C and V set as an add would set them. For example, R4 =
            // 4294967294 wraps to R0 = 2, which makes C true.
            ctx.C = ctx.R0 < ctx.R4;
            ctx.V = (((ctx.R4 ^ ctx.R0) & (4u ^ ctx.R0)) >> 31) != 0;
            ctx.R1 = 19u;
            ctx.N = (ctx.R1 >> 31) != 0; ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets a fixed value before each call. If the callee leaves an unwinding state,
            // this method returns at once unless TryResumeAt accepts the address one below that
            // value.
            ctx.R14 = 134591037u;
            Funcs.LayTrap(ctx);
            if (Recomp.IsUnwinding) {
                if (!TryResumeAt(134591036u)) return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of LayTrap's result, so a result of 256
            // counts as zero here.
            ctx.R0 <<= 24;
            ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                // On the zero path, R2 is loaded from a fixed address and the message helper
                // receives the two saved arguments. R6 stays 0.
                ctx.R0 = 135251368u;
                ctx.R2 = Loads.Word(ctx.R0, 472456233u);
                ctx.R0 = ctx.R4;
                ctx.R1 = ctx.R5;
                ctx.N = (ctx.R1 >> 31) != 0; ctx.Z = ctx.R1 == 0; ctx.C = false; ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134591059u;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (Recomp.IsUnwinding) {
                    if (!TryResumeAt(134591058u)) return;
                }
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // On the nonzero path the method will report 1.
                ctx.R6 = 1u;
                ctx.N = (ctx.R6 >> 31) != 0; ctx.Z = ctx.R6 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134591063u;
            // Runs on both paths, with no argument registers set by this method beforehand.
            Funcs.UpdateTrapsVisibility(ctx);
            if (Recomp.IsUnwinding) {
                if (!TryResumeAt(134591062u)) return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // The result comes from R6: 1 when LayTrap's low byte was nonzero, else 0.
            ctx.R0 = ctx.R6;
            ctx.N = (ctx.R0 >> 31) != 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
            var savedRegisters = ctx.R13;
            // Pops R4 to R6 from the frame written at entry, then pops the saved R14 into R1 as
            // the jump target.
            ctx.R4 = Memory.Read32(savedRegisters, 1191724808u);
            ctx.R5 = Memory.Read32(savedRegisters + 4u, 1191724808u);
            ctx.R6 = Memory.Read32(savedRegisters + 8u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(savedRegisters, 3);
            ctx.R13 = savedRegisters + 12u;
            var savedReturn = ctx.R13;
            ctx.R1 = Memory.Read32(savedReturn, 0u);
            ctx.R13 = savedReturn + 4u;
            var target = ctx.R1;
            // The jump cost depends on the target and its bit 0, so it is charged before the
            // target is compared.
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // A target equal to the entry return address returns normally to the C# caller.
            // Otherwise, a target inside the 66-byte window starting at 134591010 throws
            // JumpError; a target below that base wraps to a huge unsigned difference and fails
            // the test. Any other target goes to IndirectJump.
            if ((target&~1u)!=returnAddress) {
                if ((target&~1u)-134591010u<66u) throw JumpError("SpikesMoveAction", 134591068u, target);
                IndirectJump(ctx, target);
            }
        }
        public static void MagnitudeMoveAction(RecompContext ctx) {
            var returnAddress = ctx.R14 &~ 1u;
            Scheduler.Cycles += 11 + CPUTiming.ROMFetch(16, 8, 9, 6, 6);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            var sp = ctx.R13;
            // The frame holds five words: R4 to R7 and R14.
            var frame = sp - 20u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R5);
            Memory.Write32(frame + 8u, ctx.R6);
            Memory.Write32(frame + 12u, ctx.R7);
            Memory.Write32(frame + 16u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = sp - 20u;
            // R8 and R9 are copied into R6 and R7 and pushed as a second two-word frame below the
            // first. The epilogue pops them back through R3 and R4.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            var highSp = ctx.R13;
            var highFrame = highSp - 8u;
            Memory.Write32(highFrame, ctx.R6);
            Memory.Write32(highFrame + 4u, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(highFrame, 2);
            ctx.R13 = highSp - 8u;
            // One extra word is reserved at the new R13 for the stack argument written before the
            // call.
            ctx.R13 = (ctx.R13-4);
            // The four incoming arguments move into R8, R7, R9 and R12 so they survive the table
            // lookups below.
            ctx.R8 = ctx.R0;
            ctx.R7 = ctx.R1;
            ctx.R9 = ctx.R2;
            ctx.R12 = ctx.R3;
            // R4 is the word at second-argument+112, used later as the base for the byte at +192.
            ctx.R4 = Loads.Word(ctx.R7 + 112u, 1745053699u);
            ctx.R0 = 33747492u;
            // R3 is an index read from a fixed address. It selects a word (index times 4) from one
            // table and later a signed halfword (index times 2) from another.
            ctx.R3 = Loads.Word(ctx.R0, 1209354261u);
            ctx.R6 = 0u;
            ctx.R0 = 33797144u;
            ctx.R1 = Loads.Word(ctx.R0, 37749312u);
            // 193 shifted left by 9 is 98816, so R5 = base + 98816. The word from the first table
            // is stored there, and 0 is stored at base + 98820, the next word.
            ctx.R0 = 193u;
            ctx.R0 <<= 9;
            ctx.R5 = ctx.R1 + ctx.R0;
            ctx.R2 = 135293580u;
            ctx.R0 = ctx.R3 << 2;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = Loads.Word(ctx.R0, 1209157650u);
            Memory.Write32(ctx.R5, ctx.R0);
            ctx.R0 = 98820u;
            ctx.R1 = ctx.R1 + ctx.R0;
            Memory.Write32(ctx.R1, ctx.R6);
            ctx.R0 = 135221140u;
            ctx.R3 <<= 1;
            ctx.R3 = ctx.R3 + ctx.R0;
            ctx.R0 = 0u;
            ctx.R3 = Loads.SignedHalfword(ctx.R3 + ctx.R0, 2015393824u);
            ctx.R4 = ctx.R4 + 192u;
            // When the byte at R4+192 equals 10, the halfword from the second table is doubled
            // before the call; for example, 40 becomes 80.
            ctx.R0 = Memory.Read8(ctx.R4, 3506491648u);
            ctx.Z = ctx.R0 - 10u == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R3 <<= 1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            ctx.R0 = ctx.R12;
            // The stack slot gets the incoming fourth argument. R0 to R2 get the first three
            // arguments, and R3 carries the halfword.
            Memory.Write32(ctx.R13, ctx.R0);
            ctx.R0 = ctx.R8;
            ctx.R1 = ctx.R7;
            ctx.N = (ctx.R1 >> 31) != 0; ctx.Z = ctx.R1 == 0; ctx.C = false; ctx.V = false;
            ctx.R2 = ctx.R9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134591163u;
            Funcs.sub_8055864_Async(ctx);
            if (Recomp.IsUnwinding) {
                if (!TryResumeAt(134591162u)) return;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 0, 2, 1, 2);
            // Turns the call result into 0 or 1: -x | x has bit 31 set for any nonzero x. So 5
            // gives 1, 2147483648 gives 1, and 0 gives 0.
            ctx.R1 = 0u - ctx.R0;
            ctx.R1 = ctx.R1 | ctx.R0;
            ctx.R6 = ctx.R1 >> 31;
            ctx.R0 = ctx.R6;
            ctx.N = (ctx.R0 >> 31) != 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
            // Releases the argument slot, restores R8 and R9 through R3 and R4, then pops R4 to R7
            // and the return target.
            ctx.R13 = ctx.R13 + 4u;
            var savedHigh = ctx.R13;
            ctx.R3 = Memory.Read32(savedHigh, 1184974497u);
            ctx.R4 = Memory.Read32(savedHigh + 4u, 1184974497u);
            // The two-word pop is charged as one burst, the same way as the pushes.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(savedHigh, 2);
            ctx.R13 = savedHigh + 8u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            var savedRegisters = ctx.R13;
            ctx.R4 = Memory.Read32(savedRegisters, 1191724808u);
            ctx.R5 = Memory.Read32(savedRegisters + 4u, 1191724808u);
            ctx.R6 = Memory.Read32(savedRegisters + 8u, 1191724808u);
            ctx.R7 = Memory.Read32(savedRegisters + 12u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(savedRegisters, 4);
            ctx.R13 = savedRegisters + 16u;
            var savedReturn = ctx.R13;
            ctx.R1 = Memory.Read32(savedReturn, 4062507556u);
            ctx.R13 = savedReturn + 4u;
            var target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target&~1u)!=returnAddress) {
                // Follows the same return rule as above, with a 126-byte window starting at
                // 134591078.
                if ((target&~1u)-134591078u<126u) throw JumpError("MagnitudeMoveAction", 134591182u, target);
                IndirectJump(ctx, target);
            }
        }
        public static void MagicCoatMoveAction(RecompContext ctx) {
            var returnAddress = ctx.R14 &~ 1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            var sp = ctx.R13;
            // Only R14 is pushed, so R0 to R3 reach MagicCoatStatusTarget unchanged.
            Memory.Write32(sp - 4u, ctx.R14);
            ctx.R13 = sp - 4u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134591211u;
            Funcs.MagicCoatStatusTarget(ctx);
            if (Recomp.IsUnwinding) {
                if (!TryResumeAt(134591210u)) return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Returns 1 in R0 whatever the status helper did.
            ctx.R0 = 1u; ctx.N = (ctx.R0 >> 31) != 0; ctx.Z = ctx.R0 == 0;
            var savedReturn = ctx.R13;
            ctx.R1 = Memory.Read32(savedReturn, 3036722432u);
            ctx.R13 = savedReturn + 4u;
            var target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target&~1u)!=returnAddress) {
                // Follows the same return rule, with a 10-byte window starting at 134591206.
                if ((target&~1u)-134591206u<10u) throw JumpError("MagicCoatMoveAction", 134591214u, target);
                IndirectJump(ctx, target);
            }
        }
        public static void ProtectMoveAction(RecompContext ctx) {
            var returnAddress = ctx.R14 &~ 1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            var sp = ctx.R13;
            // Same shape as the Magic Coat routine: ProtectStatusTarget is called with the
            // arguments unchanged, and the method returns 1.
            Memory.Write32(sp - 4u, ctx.R14);
            ctx.R13 = sp - 4u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134591223u;
            Funcs.ProtectStatusTarget(ctx);
            if (Recomp.IsUnwinding) {
                if (!TryResumeAt(134591222u)) return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = 1u; ctx.N = (ctx.R0 >> 31) != 0; ctx.Z = ctx.R0 == 0;
            var savedReturn = ctx.R13;
            ctx.R1 = Memory.Read32(savedReturn, 3036722432u);
            ctx.R13 = savedReturn + 4u;
            var target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target&~1u)!=returnAddress) {
                // The JumpError window here is 10 bytes starting at 134591218.
                if ((target&~1u)-134591218u<10u) throw JumpError("ProtectMoveAction", 134591226u, target);
                IndirectJump(ctx, target);
            }
        }
        public static void DefenseCurlMoveAction(RecompContext ctx) {
            var returnAddress = ctx.R14 &~ 1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            var sp = ctx.R13;
            Memory.Write32(sp - 4u, ctx.R14);
            ctx.R13 = sp - 4u;
            // R0 and R1 pass through unchanged. R2 becomes the word at a fixed address and R3 = 1
            // before BoostDefensiveStat is called.
            ctx.R2 = 135293516u;
            ctx.R2 = Loads.Word(ctx.R2, 4028362779u);
            ctx.R3 = 1u; ctx.N = (ctx.R3 >> 31) != 0; ctx.Z = ctx.R3 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134591241u;
            Funcs.BoostDefensiveStat(ctx);
            if (Recomp.IsUnwinding) {
                if (!TryResumeAt(134591240u)) return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // The result is 1 on every path that reaches here.
            ctx.R0 = 1u; ctx.N = (ctx.R0 >> 31) != 0; ctx.Z = ctx.R0 == 0;
            var savedReturn = ctx.R13;
            ctx.R1 = Memory.Read32(savedReturn, 0u);
            ctx.R13 = savedReturn + 4u;
            var target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target&~1u)!=returnAddress) {
                // The JumpError window here is 22 bytes starting at 134591230.
                if ((target&~1u)-134591230u<22u) throw JumpError("DefenseCurlMoveAction", 134591244u, target);
                IndirectJump(ctx, target);
            }
        }
        public static void sub_805B314(RecompContext ctx) {
            var returnAddress = ctx.R14 &~ 1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            var sp = ctx.R13;
            Memory.Write32(sp - 4u, ctx.R14);
            ctx.R13 = sp - 4u;
            // Sets only R2 = 1, passes R0, R1 and R3 through unchanged, and returns 1.
            ctx.R2 = 1u; ctx.N = (ctx.R2 >> 31) != 0; ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134591261u;
            Funcs.sub_80783C4(ctx);
            if (Recomp.IsUnwinding) {
                if (!TryResumeAt(134591260u)) return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = 1u; ctx.N = (ctx.R0 >> 31) != 0; ctx.Z = ctx.R0 == 0;
            var savedReturn = ctx.R13;
            ctx.R1 = Memory.Read32(savedReturn, 0u);
            ctx.R13 = savedReturn + 4u;
            var target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target&~1u)!=returnAddress) {
                // The JumpError window here is 12 bytes starting at 134591254.
                if ((target&~1u)-134591254u<12u) throw JumpError("sub_805B314", 134591264u, target);
                IndirectJump(ctx, target);
            }
        }
        public static void MistBallMoveAction(RecompContext ctx) {
            var returnAddress = ctx.R14 &~ 1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            var sp = ctx.R13;
            var frame = sp - 20u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R5);
            Memory.Write32(frame + 8u, ctx.R6);
            Memory.Write32(frame + 12u, ctx.R7);
            Memory.Write32(frame + 16u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = sp - 20u;
            // Eight more bytes hold stack arguments. Before HandleDamagingMove the first slot gets
            // the incoming R3; before LowerOffensiveStat the two slots get 1 and 0.
            ctx.R13 = (ctx.R13-8);
            // R5 and R6 keep the first two arguments, and R7 is the result, starting at 0. R4 =
            // 128 shifted left by 1 = 256, and that value is also passed as R3.
            ctx.R5 = ctx.R0;
            ctx.R6 = ctx.R1;
            ctx.R7 = 0u;
            ctx.R4 = 128u;
            ctx.R4 <<= 1;
            Memory.Write32(ctx.R13, ctx.R3);
            ctx.R3 = ctx.R4;
            ctx.N = (ctx.R3 >> 31) != 0; ctx.Z = ctx.R3 == 0; ctx.C = false; ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134591291u;
            Funcs.HandleDamagingMove(ctx);
            if (Recomp.IsUnwinding) {
                if (!TryResumeAt(134591290u)) return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // A zero result from HandleDamagingMove skips the rest, and the method returns 0.
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                // Any nonzero result sets the result to 1 before the follow-up calls, so their
                // outcomes do not change it.
                ctx.R7 = 1u;
                ctx.R0 = 135220696u;
                ctx.R1 = 0u;
                // R2 becomes a signed halfword from a fixed address and is passed with the two
                // saved arguments to sub_805727C.
                ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 472980529u);
                ctx.R0 = ctx.R5;
                ctx.R1 = ctx.R6;
                ctx.N = (ctx.R1 >> 31) != 0; ctx.Z = ctx.R1 == 0; ctx.C = false; ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134591311u;
                Funcs.sub_805727C(ctx);
                if (Recomp.IsUnwinding) {
                    if (!TryResumeAt(134591310u)) return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of that result decides whether LowerOffensiveStat runs.
                ctx.R0 <<= 24;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 2, 1);
                    ctx.R0 = 135293520u;
                    ctx.R2 = Loads.Word(ctx.R0, 536879104u);
                    // The stack arguments are 1 (from R7) and 0. The register arguments are the
                    // two saved values, the word loaded into R2, and R3 = 1.
                    Memory.Write32(ctx.R13, ctx.R7);
                    ctx.R0 = 0u;
                    Memory.Write32(ctx.R13 + 4u, ctx.R0);
                    ctx.R0 = ctx.R5;
                    ctx.R1 = ctx.R6;
                    ctx.C = false; ctx.V = false;
                    ctx.R3 = 1u; ctx.N = (ctx.R3 >> 31) != 0; ctx.Z = ctx.R3 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134591337u;
                    Funcs.LowerOffensiveStat(ctx);
                    if (Recomp.IsUnwinding) {
                        if (!TryResumeAt(134591336u)) return;
                    }
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            ctx.R0 = ctx.R7;
            ctx.N = (ctx.R0 >> 31) != 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
            // Drops the two argument slots so R13 points at the saved R4 again.
            ctx.R13 = ctx.R13 + 8u;
            var savedRegisters = ctx.R13;
            ctx.R4 = Memory.Read32(savedRegisters, 1191724808u);
            ctx.R5 = Memory.Read32(savedRegisters + 4u, 1191724808u);
            ctx.R6 = Memory.Read32(savedRegisters + 8u, 1191724808u);
            ctx.R7 = Memory.Read32(savedRegisters + 12u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(savedRegisters, 4);
            ctx.R13 = savedRegisters + 16u;
            var savedReturn = ctx.R13;
            ctx.R1 = Memory.Read32(savedReturn, 0u);
            ctx.R13 = savedReturn + 4u;
            var target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target&~1u)!=returnAddress) {
                // The JumpError window here is 86 bytes starting at 134591270.
                if ((target&~1u)-134591270u<86u) throw JumpError("MistBallMoveAction", 134591344u, target);
                IndirectJump(ctx, target);
            }
        }
        public static void DestinyBondMoveAction(RecompContext ctx) {
            var returnAddress = ctx.R14 &~ 1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            var sp = ctx.R13;
            // Same shape as the Magic Coat routine: DestinyBondStatusTarget is called with the
            // arguments unchanged, and the method returns 1.
            Memory.Write32(sp - 4u, ctx.R14);
            ctx.R13 = sp - 4u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134591363u;
            Funcs.DestinyBondStatusTarget(ctx);
            if (Recomp.IsUnwinding) {
                if (!TryResumeAt(134591362u)) return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = 1u; ctx.N = (ctx.R0 >> 31) != 0; ctx.Z = ctx.R0 == 0;
            var savedReturn = ctx.R13;
            ctx.R1 = Memory.Read32(savedReturn, 3037771024u);
            ctx.R13 = savedReturn + 4u;
            var target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target&~1u)!=returnAddress) {
                // The JumpError window here is 10 bytes starting at 134591358.
                if ((target&~1u)-134591358u<10u) throw JumpError("DestinyBondMoveAction", 134591366u, target);
                IndirectJump(ctx, target);
            }
        }
    }
}
}
