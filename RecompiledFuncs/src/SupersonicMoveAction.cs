/*
 * Runs five move-effect handlers on an emulated CPU context, where R13 is the stack pointer, R14
 * the return address and N, Z, C, V the condition flags. Each method pushes R14 (and any registers
 * it reuses), calls helper routines with R14 set to a resume address, puts its result in R0 and
 * pops the saved return address. Cycles is charged before each block of work, and pending
 * scheduler events run only at entry, once Cycles reaches NextEvent. After every call, an
 * unwinding scheduler that does not accept the resume point makes the method return at once. The
 * popped return address decides the exit: a match with the entry R14 returns normally, an address
 * inside the method's own range throws, and any other address goes to IndirectJump.
 */
namespace RecompiledFuncs;

using System;
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Calls ConfuseStatusTarget with R2 = 1 added to the caller's R0 and R1, and returns 1 in
        /// R0.
        /// </summary>
        public static void SupersonicMoveAction(RecompContext ctx)
        {
            // Entry return address with bit 0 cleared; comparing the popped address against it is
            // how a plain C# return is chosen.
            var reachedEndPC = ctx.R14 & ~1u;
            Cycles += ROMFetch(2, 1, 1, 0, 0);
            if (Cycles >= NextEvent)
                HandleEvents(ctx);
            // R14 is saved because the call below overwrites it.
            Write32(ctx.R13 - 4, ctx.R14); ctx.R13 -= 4;
            ctx.R2 = 1; ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // Resume address with bit 0 set; TryResumeAt takes the same address with bit 0 clear
            // (134585009 versus 134585008).
            ctx.R14 = 134585009;
            Funcs.ConfuseStatusTarget(ctx);
            // While unwinding, the rest of the body is skipped unless execution is allowed to
            // resume right after this call.
            if (IsUnwinding && !TryResumeAt(134585008)) { return; }
            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = 1; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
            // Pops the return address pushed at entry into R1.
            ctx.R1 = Read32(ctx.R13, 0u); ctx.R13 += 4;
            Cycles += JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0u);
            if (((uint)ctx.R1 & ~1u) != reachedEndPC) {
                // The unsigned subtraction wraps addresses below the start to huge values, so only
                // 134585002 to 134585013 (12 addresses) throw.
                if (((uint)ctx.R1 & ~1u) - 134585002u < 12u) throw JumpError("SupersonicMoveAction", 134585012, (uint)ctx.R1);
                IndirectJump(ctx, ctx.R1);
            }
        }

        /// <summary>
        /// Same shape as SupersonicMoveAction but calls TauntStatusTarget with the caller's
        /// registers unchanged and no added argument; returns 1.
        /// </summary>
        public static void TauntMoveAction(RecompContext ctx)
        {
            var reachedEndPC = ctx.R14 & ~1u;
            Cycles += ROMFetch(0, 1, 2, 0, 0);
            if (Cycles >= NextEvent)
                HandleEvents(ctx);
            Write32(ctx.R13 - 4, ctx.R14); ctx.R13 -= 4;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134585023;
            Funcs.TauntStatusTarget(ctx);
            if (IsUnwinding && !TryResumeAt(134585022)) { return; }
            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = 1; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
            ctx.R1 = Read32(ctx.R13, 3044062576u); ctx.R13 += 4;
            Cycles += JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0u);
            if (((uint)ctx.R1 & ~1u) != reachedEndPC) {
                // Throws only for 134585018 to 134585027.
                if (((uint)ctx.R1 & ~1u) - 134585018u < 10u) throw JumpError("TauntMoveAction", 134585026, (uint)ctx.R1);
                IndirectJump(ctx, ctx.R1);
            }
        }

        /// <summary>
        /// Looks up a signed halfword by the apparent weather, passes it with the caller's R0 and
        /// R1 to HealTargetHP, and returns 1.
        /// </summary>
        public static void MoonlightMoveAction(RecompContext ctx)
        {
            var reachedEndPC = ctx.R14 & ~1u;
            Cycles += 1 + ROMFetch(3, 2, 3, 0, 1);
            if (Cycles >= NextEvent)
                HandleEvents(ctx);
            {
                // Pushes R4, R5, R6 and R14 as one block, and Cycles is reduced by
                // SequentialSaving for the four sequential words.
                var addr = ctx.R13 - 16;
                Write32(addr + 0, ctx.R4);
                Write32(addr + 4, ctx.R5);
                Write32(addr + 8, ctx.R6);
                Write32(addr + 12, ctx.R14);
                Cycles -= SequentialSaving(addr, 4);
            }
            ctx.R13 -= 16;
            // Four more bytes hold the stack argument stored before HealTargetHP.
            ctx.R13 -= 4;
            ctx.R5 = ctx.R0;
            {
                // Copying R1 with +0 keeps the value in R6 across the call; N and Z follow the
                // value, while C and V always come out false.
                var val = ctx.R1 + 0;
                ctx.N = (int)val < 0;
                ctx.Z = val == 0;
                ctx.C = val < ctx.R1;
                ctx.V = (int)((ctx.R1 ^ val) & (0u ^ val)) < 0;
                ctx.R6 = val;
            }
            // Table base kept in R4 so it survives GetApparentWeather.
            ctx.R4 = 135221274;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134585043;
            Funcs.GetApparentWeather(ctx);
            if (IsUnwinding && !TryResumeAt(134585042)) { return; }
            Cycles += 1 + ROMFetch(8, 1, 2, 0, 1);
            // Shifting left 24 then right 23 keeps the low byte times two, a halfword offset; a
            // weather value of 3 gives offset 6.
            ctx.R0 <<= 24;
            ctx.R0 >>= 23;
            ctx.R0 += ctx.R4;
            ctx.R1 = 0;
            ctx.R2 = (uint)SignedHalfword(ctx.R0 + ctx.R1, 2415955968u);
            ctx.R0 = 1;
            // The value 1 at [R13] is the stack argument after R0 to R3.
            Write32(ctx.R13 + 0, ctx.R0);
            ctx.R0 = ctx.R5;
            ctx.R1 = ctx.R6 + 0;
            ctx.C = ctx.R1 < ctx.R6;
            ctx.V = (int)((ctx.R6 ^ ctx.R1) & (0u ^ ctx.R1)) < 0;
            ctx.R3 = 0; ctx.N = (int)ctx.R3 < 0; ctx.Z = ctx.R3 == 0;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134585067;
            Funcs.HealTargetHP(ctx);
            if (IsUnwinding && !TryResumeAt(134585066)) { return; }
            Cycles += 2 + ROMFetch(2, 0, 1, 1, 1);
            ctx.R0 = 1; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
            // Drops the stack argument first, so the pops below mirror the entry push.
            ctx.R13 += 4;
            {
                var addr = ctx.R13 + 0;
                ctx.R4 = Read32(addr + 0, 1191724808u);
                ctx.R5 = Read32(addr + 4, 1191724808u);
                ctx.R6 = Read32(addr + 8, 1191724808u);
                Cycles -= SequentialSaving(addr, 3);
            }
            ctx.R13 += 12;
            ctx.R1 = Read32(ctx.R13 + 0, 1343901722u); ctx.R13 += 4;
            Cycles += JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0u);
            if (((uint)ctx.R1 & ~1u) != reachedEndPC) {
                // Throws only for 134585030 to 134585079.
                if (((uint)ctx.R1 & ~1u) - 134585030u < 50u) throw JumpError("MoonlightMoveAction", 134585074, (uint)ctx.R1);
                IndirectJump(ctx, ctx.R1);
            }
        }

        /// <summary>
        /// Returns 0 after displaying a message when sub_806F4A4 gives zero; otherwise runs
        /// sub_806F370_Async and returns the inverted flag byte.
        /// </summary>
        public static void HornDrillMoveAction(RecompContext ctx)
        {
            var reachedEndPC = ctx.R14 & ~1u;
            Cycles += ROMFetch(9, 3, 3, 0, 0);
            if (Cycles >= NextEvent)
                HandleEvents(ctx);
            {
                var addr = ctx.R13 - 20;
                Write32(addr + 0, ctx.R4);
                Write32(addr + 4, ctx.R5);
                Write32(addr + 8, ctx.R6);
                Write32(addr + 12, ctx.R7);
                Write32(addr + 16, ctx.R14);
                Cycles -= SequentialSaving(addr, 5);
            }
            ctx.R13 -= 20;
            // R8 and R9 are copied into R6 and R7 and pushed as a second block, so the exit
            // restores them in the reverse order.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            {
                var addr = ctx.R13 - 8;
                Write32(addr + 0, ctx.R6);
                Write32(addr + 4, ctx.R7);
                Cycles -= SequentialSaving(addr, 2);
            }
            ctx.R13 -= 8;
            // Reserves 28 bytes: 24 for six stack arguments and a flag byte at R13 + 24.
            ctx.R13 -= 28;
            // Incoming R0 to R3 move into R9, R6, R5 and R8, which keep their values across the
            // calls.
            ctx.R9 = ctx.R0;
            ctx.R6 = ctx.R1;
            ctx.R5 = ctx.R2;
            ctx.R8 = ctx.R3;
            ctx.R7 = 0;
            ctx.R0 = ctx.R13 + 24;
            // The flag byte starts at zero.
            Write8(ctx.R0, (byte)ctx.R7);
            {
                var val = ctx.R5 + 0;
                ctx.N = (int)val < 0;
                ctx.Z = val == 0;
                ctx.C = val < ctx.R5;
                ctx.V = (int)((ctx.R5 ^ val) & (0u ^ val)) < 0;
                ctx.R0 = val;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134585111;
            Funcs.GetMoveType(ctx);
            if (IsUnwinding && !TryResumeAt(134585110)) { return; }
            Cycles += ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R0;
            // Keeps only the low byte of the move type.
            ctx.R1 <<= 24;
            ctx.R1 >>= 24;
            {
                var val = ctx.R6 + 0;
                ctx.N = (int)val < 0;
                ctx.Z = val == 0;
                ctx.C = val < ctx.R6;
                ctx.V = (int)((ctx.R6 ^ val) & (0u ^ val)) < 0;
                ctx.R0 = val;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134585123;
            Funcs.sub_806F4A4(ctx);
            if (IsUnwinding && !TryResumeAt(134585122)) { return; }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // Shifting left 24 tests only the low byte of the result.
            ctx.R0 <<= 24;
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z)
            {
                Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                // R2 is a word loaded from a fixed address; R0 and R1 are the saved first and
                // second arguments.
                ctx.R0 = 135261072;
                ctx.R2 = Word(ctx.R0, 472980529u);
                ctx.R0 = ctx.R9;
                {
                    var val = ctx.R6 + 0;
                    ctx.N = (int)val < 0;
                    ctx.Z = val == 0;
                    ctx.C = val < ctx.R6;
                    ctx.V = (int)((ctx.R6 ^ val) & (0u ^ val)) < 0;
                    ctx.R1 = val;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134585141;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (IsUnwinding && !TryResumeAt(134585140)) { return; }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                // The message path returns 0 and skips the flag handling.
                ctx.R0 = 0; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L23;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            {
                var val = ctx.R5 + 0;
                ctx.N = (int)val < 0;
                ctx.Z = val == 0;
                ctx.C = val < ctx.R5;
                ctx.V = (int)((ctx.R5 ^ val) & (0u ^ val)) < 0;
                ctx.R0 = val;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134585155;
            Funcs.GetMoveType(ctx);
            if (IsUnwinding && !TryResumeAt(134585154)) { return; }
            Cycles += ROMFetch(7, 0, 0, 0, 0);
            // The low byte of the move type becomes stack argument two.
            ctx.R4 = ctx.R0;
            ctx.R4 <<= 24;
            ctx.R4 >>= 24;
            {
                var val = ctx.R5 + 0;
                ctx.N = (int)val < 0;
                ctx.Z = val == 0;
                ctx.C = val < ctx.R5;
                ctx.V = (int)((ctx.R5 ^ val) & (0u ^ val)) < 0;
                ctx.R0 = val;
            }
            ctx.R1 = ctx.R8;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134585169;
            Funcs.GetDungeonExitReasonFromMoveOrItem(ctx);
            if (IsUnwinding && !TryResumeAt(134585168)) { return; }
            Cycles += 1 + ROMFetch(7, 2, 2, 5, 1);
            // Sign-extends the low halfword; 0xFFFF becomes -1.
            ctx.R0 <<= 16;
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            ctx.R2 = 9999;
            // Stack arguments: pointer to the flag byte, move type, exit reason, then three zeros
            // from R7.
            ctx.R1 = ctx.R13 + 24;
            Write32(ctx.R13, ctx.R1);
            Write32(ctx.R13 + 4, ctx.R4);
            Write32(ctx.R13 + 8, ctx.R0);
            Write32(ctx.R13 + 12, ctx.R7);
            Write32(ctx.R13 + 16, ctx.R7);
            Write32(ctx.R13 + 20, ctx.R7);
            ctx.R0 = ctx.R9;
            ctx.R1 = ctx.R6 + 0;
            ctx.C = ctx.R1 < ctx.R6;
            ctx.V = (int)((ctx.R6 ^ ctx.R1) & (0u ^ ctx.R1)) < 0;
            // With R2 = 9999 and R3 = 1, the register arguments are complete.
            ctx.R3 = 1; ctx.N = (int)ctx.R3 < 0; ctx.Z = ctx.R3 == 0;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134585199;
            Funcs.sub_806F370_Async(ctx);
            if (IsUnwinding && !TryResumeAt(134585198)) { return; }
            Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
            ctx.R1 = ctx.R13 + 24;
            ctx.R2 = 0;
            ctx.R0 = ctx.R1;
            ctx.R0 = Read8(ctx.R0, 3506491648u);
            {
                // Subtracting 0 sets Z when the flag byte is zero.
                var val = ctx.R0 - 0u;
                ctx.N = (int)val < 0;
                ctx.Z = val == 0;
                ctx.C = ctx.R0 >= 0u;
                ctx.V = (int)((ctx.R0 ^ 0u) & (ctx.R0 ^ val)) < 0;
            }
            // The new flag is 1 when the byte was zero and 0 otherwise.
            if (!ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.R2 = 1; ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0;
            }
            Cycles += 1 + ROMFetch(0, 1, 1, 0, 1);
            Write8(ctx.R1, (byte)ctx.R2);
            ctx.R0 = ctx.R13 + 24;
            // The returned value is the flag just written, so a byte left at 0 returns 1.
            ctx.R0 = Read8(ctx.R0, 3155737624u);
        // Both paths meet here with R0 already holding the result.
        L23:
            Cycles += 3 + ROMFetch(2, 0, 2, 1, 2);
            // Frees the 28-byte frame, then pops the second block into R3 and R4 and moves those
            // into R8 and R9.
            ctx.R13 += 28;
            {
                var addr = ctx.R13 + 0;
                ctx.R3 = Read32(addr + 0, 1184974497u);
                ctx.R4 = Read32(addr + 4, 1184974497u);
                Cycles -= SequentialSaving(addr, 2);
            }
            ctx.R13 += 8;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            {
                var addr = ctx.R13 + 0;
                // Restores R4 to R7 from the first block before the return address is popped.
                ctx.R4 = Read32(addr + 0, 1191724808u);
                ctx.R5 = Read32(addr + 4, 1191724808u);
                ctx.R6 = Read32(addr + 8, 1191724808u);
                ctx.R7 = Read32(addr + 12, 1191724808u);
                Cycles -= SequentialSaving(addr, 4);
            }
            ctx.R13 += 16;
            ctx.R1 = Read32(ctx.R13 + 0, 655304463u); ctx.R13 += 4;
            Cycles += JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0u);
            if (((uint)ctx.R1 & ~1u) != reachedEndPC) {
                // Throws only for 134585082 to 134585235.
                if (((uint)ctx.R1 & ~1u) - 134585082u < 154u) throw JumpError("HornDrillMoveAction", 134585230, (uint)ctx.R1);
                IndirectJump(ctx, ctx.R1);
            }
        }

        /// <summary>
        /// Calls BoostOffensiveStat with a loaded word in R2 and 2 in R3, leaving the caller's R0
        /// and R1 unchanged, and returns 1.
        /// </summary>
        public static void SwordsDanceMoveAction(RecompContext ctx)
        {
            var reachedEndPC = ctx.R14 & ~1u;
            Cycles += 2 + ROMFetch(3, 2, 1, 2, 0);
            if (Cycles >= NextEvent)
                HandleEvents(ctx);
            Write32(ctx.R13 - 4, ctx.R14); ctx.R13 -= 4;
            ctx.R2 = 135293516;
            // R2 becomes the word stored at that address, not the address itself.
            ctx.R2 = Word(ctx.R2, 4028493853u);
            ctx.R3 = 2; ctx.N = (int)ctx.R3 < 0; ctx.Z = ctx.R3 == 0;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134585249;
            Funcs.BoostOffensiveStat(ctx);
            if (IsUnwinding && !TryResumeAt(134585248)) { return; }
            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = 1; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
            ctx.R1 = Read32(ctx.R13, 0u); ctx.R13 += 4;
            Cycles += JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0u);
            if (((uint)ctx.R1 & ~1u) != reachedEndPC) {
                // Throws only for 134585238 to 134585259.
                if (((uint)ctx.R1 & ~1u) - 134585238u < 22u) throw JumpError("SwordsDanceMoveAction", 134585252, (uint)ctx.R1);
                IndirectJump(ctx, ctx.R1);
            }
        }

    }

}
