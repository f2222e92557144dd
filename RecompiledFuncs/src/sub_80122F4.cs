/*
 * These routines run on a shared RecompContext register set, the emulated Memory and the Scheduler
 * cycle counter. Each one adds ROMFetch costs for its steps and runs pending events once on entry,
 * when Cycles has reached NextEvent. A routine that calls others first places the return address
 * in R14 and saves R14 on the stack at R13. At the end it pops a word into R0 and uses it as the
 * jump target. After every nested call the code checks Recomp.IsUnwinding and leaves at once
 * unless TryResumeAt accepts that call site, so an unwind passes up through these methods to their
 * callers.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using CPUTiming = LibRecomp.CPUTiming;
using Loads = LibRecomp.Loads;
using Memory = AGBModern.Memory;
using Recomp = LibRecomp.Recomp;
using Scheduler = AGBModern.Scheduler;
using Stores = LibRecomp.Stores;
namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Saves R14, calls ThoroughlyResetScriptVars and returns through the popped address, so R0
        /// ends up holding that address rather than anything the callee left there.
        /// </summary>
        public static void sub_80122F4(RecompContext ctx) {
            // lr keeps the entry return address with its low bit cleared, so the exit can tell a
            // plain return from a jump elsewhere; the popped target's low bit is passed separately
            // to JumpCycles as a flag.
            uint lr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            // Pending events run only here at entry, not between later steps, so cycles charged
            // further down are left for the next check in another routine.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // Push: R14 goes to the word just below R13 and R13 drops by 4; the pop at the end
            // reads that same word, so anything pushed in between must be popped before it.
            uint r13 = ctx.R13;
            Memory.Write32(r13 - 4, ctx.R14);
            ctx.R13 = r13 - 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return address handed to the callee has its low bit set, while TryResumeAt below
            // is given the same value minus one, 134292218.
            ctx.R14 = 134292219u;
            Funcs.ThoroughlyResetScriptVars(ctx);
            // If an unwind is under way and this call site is not where it resumes, return at once
            // without popping the stack, so the unwind continues in this method's caller.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292218u))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint sp = ctx.R13;
            uint addr = sp;
            ctx.R0 = Memory.Read32(addr, 0u);
            ctx.R13 = sp + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (int)(target & 1u) != 0);
            // A target equal to lr is a plain return, so nothing more happens here; any other
            // target is handed to IndirectJump.
            if ((target & ~1u) != lr) {
                // Unsigned range test: subtracting 134292214 wraps for lower addresses, so one
                // comparison checks 134292214 <= target < 134292222. A target of 134292216 gives 2
                // and throws JumpError, while 134292000 wraps to a value far above 8 and goes to
                // IndirectJump.
                if ((target & ~1u) - 134292214u < 8u)
                    throw Recomp.JumpError("sub_80122F4", 134292220u, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Makes eight initializer calls in a fixed order, then InitializeGameOptions with R0 set
        /// to 1, then InitializeExclusivePokemon. Each call is followed by the same unwind check,
        /// and the saved R14 is popped into R0 at the end to return.
        /// </summary>
        public static void InitializePlayerData(RecompContext ctx) {
            uint lr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint r13 = ctx.R13;
            Memory.Write32(r13 - 4, ctx.R14);
            ctx.R13 = r13 - 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134292231u;
            Funcs.InitializeFriendAreas(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292230u))
                return;
            // Two fetch charges are added between one call and the next, and the same pair comes
            // before each later call in this chain.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134292235u;
            Funcs.InitializeRecruitedPokemon(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292234u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134292239u;
            Funcs.InitializeMoneyItems(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292238u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134292243u;
            Funcs.InitializeRescueTeamInfo(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292242u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134292247u;
            Funcs.sub_80972F4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292246u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134292251u;
            Funcs.sub_8095118(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292250u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134292255u;
            Funcs.InitializeMailJobsNews(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292254u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134292259u;
            Funcs.sub_80974E8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292258u))
                return;
            // R0 = 1 is the only argument set up in this chain, and InitializeGameOptions receives
            // it; N and Z are set from the value, so both end false.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint imm = 1u;
                ctx.N = (int)imm < 0;
                ctx.Z = imm == 0;
                ctx.R0 = imm;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134292265u;
            Funcs.InitializeGameOptions(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292264u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134292269u;
            Funcs.InitializeExclusivePokemon(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292268u))
                return;
            // Pop: the word saved at entry is read back into R0 and R13 rises by 4 before it is
            // used as the jump target.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint sp = ctx.R13;
            uint addr = sp;
            ctx.R0 = Memory.Read32(addr, 1198540656u);
            ctx.R13 = sp + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (int)(target & 1u) != 0);
            if ((target & ~1u) != lr) {
                // The same unsigned range test, here throwing JumpError for targets from 134292226
                // up to but not including 134292272.
                if ((target & ~1u) - 134292226u < 46u)
                    throw Recomp.JumpError("InitializePlayerData", 134292270u, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Charges one fetch, runs pending events and jumps to R14 without touching the stack. It
        /// returns directly when R14 still equals the entry value, and otherwise IndirectJump takes
        /// it, with no JumpError range test here.
        /// </summary>
        public static void nullsub_200(RecompContext ctx) {
            uint lr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint target = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (int)(target & 1u) != 0);
            if ((target & ~1u) != lr) {
                Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Takes a pointer in R0, stores it at the fixed word 33796484, then fills thirteen fixed
        /// words. It copies them from the thirteen consecutive words at the pointer when the
        /// pointer is non-zero, or from thirteen getter calls when it is zero. Both branches fill
        /// the same slots in the same order: offset 0 and GetMoneyItemsInfo both go to 33797216,
        /// and offset 48 and GetPlayTime both go to 33797244.
        /// </summary>
        public static void sub_8012334(RecompContext ctx) {
            uint lr = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint r13 = ctx.R13;
            Memory.Write32(r13 - 4, ctx.R14);
            ctx.R13 = r13 - 4;
            // R2 keeps the argument because R0 and R1 are reused as value and address for every
            // copy. The pointer is recorded before the zero test, so a zero argument leaves zero
            // at 33796484.
            ctx.R2 = ctx.R0;
            ctx.R0 = 33796484u;
            Memory.Write32(ctx.R0, ctx.R2);
            {
                // Flags of a compare against zero: with rhs 0, C always ends true and V false, and
                // only Z decides the branch below.
                uint lhs = ctx.R2;
                uint rhs = 0u;
                uint diff = lhs - rhs;
                ctx.N = (int)diff < 0;
                ctx.Z = diff == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
            }

            // Non-zero pointer: words at offsets 0 to 48, in steps of 4, go straight into the
            // slots. The slot addresses are not ascending, so each offset must stay paired with
            // the getter at the same position in the other branch.
            if (!ctx.Z) {
                Scheduler.Cycles += 26 + CPUTiming.ROMFetch(13, 13, 1, 37, 1);
                ctx.R1 = 33797216u;
                ctx.R0 = Loads.Word(ctx.R2, 1226066196u);
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R1 = 33797212u;
                ctx.R0 = Loads.Word(ctx.R2 + 4, 1226000659u);
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R1 = 33797248u;
                ctx.R0 = Loads.Word(ctx.R2 + 8, 1226000659u);
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R1 = 33797252u;
                ctx.R0 = Loads.Word(ctx.R2 + 12, 1225935122u);
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R1 = 33797256u;
                ctx.R0 = Loads.Word(ctx.R2 + 16, 1225935122u);
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R1 = 33797260u;
                ctx.R0 = Loads.Word(ctx.R2 + 20, 1225869585u);
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R1 = 33797264u;
                ctx.R0 = Loads.Word(ctx.R2 + 24, 1225869585u);
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R1 = 33797220u;
                ctx.R0 = Loads.Word(ctx.R2 + 28, 1225804048u);
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R1 = 33797268u;
                ctx.R0 = Loads.Word(ctx.R2 + 32, 1225804048u);
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R1 = 33797272u;
                ctx.R0 = Loads.Word(ctx.R2 + 36, 1225738511u);
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R1 = 33797224u;
                ctx.R0 = Loads.Word(ctx.R2 + 40, 1225738511u);
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R1 = 33797228u;
                ctx.R0 = Loads.Word(ctx.R2 + 44, 1225672974u);
                Memory.Write32(ctx.R1, ctx.R0);
                // The thirteenth copy is only prepared here: R1 holds its slot and R0 the word at
                // offset 48, and the store after the branches writes it.
                ctx.R1 = 33797244u;
                ctx.R0 = Loads.Word(ctx.R2 + 48, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134292429u;
                Funcs.GetMoneyItemsInfo(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292428u))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                ctx.R1 = 33797216u;
                Memory.Write32(ctx.R1, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134292437u;
                Funcs.GetRecruitedPokemon(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292436u))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                ctx.R1 = 33797212u;
                Memory.Write32(ctx.R1, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134292445u;
                Funcs.sub_80950F8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292444u))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                ctx.R1 = 33797248u;
                Memory.Write32(ctx.R1, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134292453u;
                Funcs.sub_8095100(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292452u))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                ctx.R1 = 33797252u;
                Memory.Write32(ctx.R1, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134292461u;
                Funcs.sub_8095108(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292460u))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                ctx.R1 = 33797256u;
                Memory.Write32(ctx.R1, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134292469u;
                Funcs.sub_8095110(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292468u))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                ctx.R1 = 33797260u;
                Memory.Write32(ctx.R1, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134292477u;
                Funcs.GetMailInfo(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292476u))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                ctx.R1 = 33797264u;
                Memory.Write32(ctx.R1, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134292485u;
                Funcs.GetRescueTeamInfo(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292484u))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                ctx.R1 = 33797220u;
                Memory.Write32(ctx.R1, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134292493u;
                Funcs.sub_8097680(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292492u))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                ctx.R1 = 33797268u;
                Memory.Write32(ctx.R1, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134292501u;
                Funcs.GetExclusivePokemon(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292500u))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                ctx.R1 = 33797272u;
                Memory.Write32(ctx.R1, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134292509u;
                Funcs.GetBoughtFriendAreas(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292508u))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                ctx.R1 = 33797224u;
                Memory.Write32(ctx.R1, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134292517u;
                Funcs.GetGameOptions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292516u))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                ctx.R1 = 33797228u;
                Memory.Write32(ctx.R1, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134292525u;
                Funcs.GetPlayTime(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292524u))
                    return;
                // As in the other branch, the last store is deferred: R0 holds GetPlayTime's
                // result and R1 its slot.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                ctx.R1 = 33797244u;
            }

            // Join point: this store completes the thirteenth slot for whichever branch ran, so
            // both branches must leave R0 and R1 set on the way here.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 1, 0);
            Memory.Write32(ctx.R1, ctx.R0);
            uint sp = ctx.R13;
            uint addr = sp;
            ctx.R0 = Memory.Read32(addr, 3026236512u);
            ctx.R13 = sp + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (int)(target & 1u) != 0);
            if ((target & ~1u) != lr) {
                // Targets from 134292278 up to but not including 134292584 throw JumpError;
                // anything else other than lr goes to IndirectJump.
                if ((target & ~1u) - 134292278u < 306u)
                    throw Recomp.JumpError("sub_8012334", 134292530u, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Calls MemoryAlloc with R0 = 8 and R1 = 5 and stores the returned pointer at the fixed
        /// word 33796488, four bytes above the word sub_8012334 writes. It then writes 1 into the
        /// block's first word. R4 holds that fixed address across the call and is saved and
        /// restored around this use.
        /// </summary>
        public static void PrepareSavePakRead(RecompContext ctx) {
            uint lr = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 1, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // Pushes two words, R4 at R13-8 and R14 at R13-4, and subtracts the SequentialSaving
            // amount for the pair from Cycles.
            uint r13 = ctx.R13;
            uint addr = r13 - 8;
            Memory.Write32(addr, ctx.R4);
            Memory.Write32(addr + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2);
            ctx.R13 = r13 - 8;
            // R4, not R0, carries the address across MemoryAlloc, because R0 holds the call's
            // result afterwards.
            ctx.R4 = 33796488u;
            ctx.R0 = 8u;
            {
                uint imm = 5u;
                ctx.N = (int)imm < 0;
                ctx.Z = imm == 0;
                ctx.R1 = imm;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134292597u;
            Funcs.MemoryAlloc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292596u))
                return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 2, 2, 2, 0);
            // R0 is the pointer MemoryAlloc returned: it is saved at 33796488 and then used as the
            // address that receives the value 1.
            Memory.Write32(ctx.R4, ctx.R0);
            {
                uint imm = 1u;
                ctx.N = (int)imm < 0;
                ctx.Z = imm == 0;
                ctx.R1 = imm;
            }

            Memory.Write32(ctx.R0, ctx.R1);
            // Pops in push order: the lower word restores the caller's R4, and the higher one is
            // the return address, loaded into R0 as the jump target.
            uint sp = ctx.R13;
            uint addr2 = sp;
            ctx.R4 = Memory.Read32(addr2, 1191200512u);
            ctx.R13 = sp + 4;
            uint sp2 = ctx.R13;
            uint addr3 = sp2;
            ctx.R0 = Memory.Read32(addr3, 2978525576u);
            ctx.R13 = sp2 + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (int)(target & 1u) != 0);
            if ((target & ~1u) != lr) {
                // Targets from 134292586 up to but not including 134292612 throw JumpError.
                if ((target & ~1u) - 134292586u < 26u)
                    throw Recomp.JumpError("PrepareSavePakRead", 134292606u, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
