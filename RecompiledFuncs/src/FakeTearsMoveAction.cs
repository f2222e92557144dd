/*
 * Six move-action routines run on a shared RecompContext, with R13 used as a downward-growing
 * stack pointer. Each routine works the same way. It charges cycles to Scheduler and lets due
 * events run. It then pushes the registers it will reuse and calls one or more helpers, with
 * arguments in R0–R3 and R14 set to a resume address. Each helper returns its result in R0. At the
 * end the routine pops the saved return address and either returns to its caller or jumps there
 * through Recomp.IndirectJump. Four routines always hand back 1 in R0; SpiteMoveAction and
 * OverheatMoveAction hand back 0 or 1 depending on what their helpers reported.
 */
using LibRecomp;
using AGBModern;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Calls LowerDefensiveStat with R0 and R1 as received, R2 loaded from a table word, R3 = 2
        /// and two stack words of 1, then returns 1 in R0.
        /// </summary>
        public static void FakeTearsMoveAction(RecompContext ctx)
        {
            // The caller's return address with bit 0 cleared. The exit masks bit 0 on both sides
            // before comparing, so 0x08057D91 and 0x08057D90 count as the same target.
            uint _r14 = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 3, 3, 2, 1);
            // Checked on entry, so due events run before this call changes any register or memory.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint v0 = ctx.R13;
            // Pushes R14 one word below R13; the final pop reads it back as the jump target, so
            // every push here needs a matching pop.
            Memory.Write32(v0 - 4, ctx.R14);
            ctx.R13 = v0 - 4;
            // Reserves two words for LowerDefensiveStat's stack arguments; they are released after
            // the call, before the return address is popped.
            ctx.R13 -= 8;
            ctx.R2 = 0x08106A50;
            ctx.R2 = Word(ctx.R2, 0x93009300);
            ctx.R3 = 0x00000001;
            // Both reserved words get 1: the first at R13, the second at R13 + 4.
            Memory.Write32(ctx.R13, ctx.R3);
            Memory.Write32(ctx.R13 + 4, ctx.R3);
            uint v1 = 0x00000002;
            // The flag writes model a flag-setting move; with the constant 2, N and Z both end up
            // false.
            ctx.N = (int)v1 < 0;
            ctx.Z = v1 == 0u;
            ctx.R3 = v1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 carries the resume address with bit 0 set, and TryResumeAt gets the same address
            // with bit 0 cleared. If unwinding is under way and TryResumeAt refuses, the routine
            // returns at once with R13 still 12 bytes lower.
            ctx.R14 = 0x08057D91;
            Funcs.LowerDefensiveStat(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08057D90)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            uint v2 = 0x00000001;
            ctx.N = (int)v2 < 0;
            ctx.Z = v2 == 0u;
            // R0 = 1 is the value handed back to the caller.
            ctx.R0 = v2;
            ctx.R13 += 8;
            uint v3 = ctx.R13;
            uint ea = v3;
            ctx.R1 = Memory.Read32(ea, 0x6A506A50);
            ctx.R13 = v3 + 4;
            uint v4 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(v4, (v4 & 1u) != 0);
            // A target equal to the entry R14 is an ordinary return, handled by returning from the
            // C# method.
            if ((v4 & ~1u) == _r14) return;
            // The unsigned subtraction wraps for targets below 0x08057D7E, so one compare tests
            // 0x08057D7E ≤ target < 0x08057D9C. That span holds the resume address 0x08057D90, and
            // any target inside it throws instead of jumping.
            if ((v4 & ~1u) - 0x08057D7EU < 0x1Eu) throw Recomp.JumpError("FakeTearsMoveAction", 0x08057D96, v4);
            // Any other target is dispatched through Recomp.IndirectJump.
            Recomp.IndirectJump(ctx, v4);
        }
        /// <summary>
        /// Scans four 8-byte records at 280 bytes past the word at the second argument + 112. For
        /// each record whose flag byte has bits 0 and 4 both set, it zeroes the byte 4 past the
        /// flag byte. It then calls SubstitutePlaceholderStringTags and shows one of two messages,
        /// picked by whether any record was cleared. That outcome, 0 or 1, is returned in R0.
        /// </summary>
        public static void SpiteMoveAction(RecompContext ctx)
        {
            uint _r14 = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(9, 3, 4, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint v0 = ctx.R13;
            // Saves R4–R7 and R14 as five consecutive words; SequentialSaving then credits back
            // cycles for the run of sequential writes.
            uint ea = v0 - 20;
            Memory.Write32(ea, ctx.R4);
            Memory.Write32(ea + 4, ctx.R5);
            Memory.Write32(ea + 8, ctx.R6);
            Memory.Write32(ea + 12, ctx.R7);
            Memory.Write32(ea + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, (4 + 1));
            ctx.R13 = v0 - 20;
            // R8 is copied through R7 and pushed as a sixth word; the exit pops it back through R3
            // before the other registers.
            ctx.R7 = ctx.R8;
            uint v1 = ctx.R13;
            Memory.Write32(v1 - 4, ctx.R7);
            ctx.R13 = v1 - 4;
            // The arguments are kept in registers that survive the calls: R6 holds the first, R4
            // the second.
            ctx.R6 = ctx.R0;
            ctx.R4 = ctx.R1;
            ctx.R0 = Word(ctx.R4 + 112, 0x49134913);
            ctx.R5 = 0;
            ctx.R1 = 0x0202DFE8;
            ctx.R8 = ctx.R1;
            // 140 << 1 = 280, so R2 = base + 280, the first record. Example: a base of 0x02001000
            // puts the first record at 0x02001118.
            ctx.R1 = 140;
            ctx.R1 <<= 1;
            ctx.R2 = ctx.R0 + ctx.R1;
            // R12 = 1 and R7 = 16 are the masks for bits 0 and 4. R3 = 3 is the loop counter. R5,
            // zeroed above, becomes 1 on any clear.
            ctx.R0 = 1;
            ctx.R12 = ctx.R0;
            ctx.R7 = 16;
            ctx.R3 = 3;
            uint v2, v3, v4, v5, v6;
            while (true)
            {
                // Events are checked on every pass as well as on entry.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                // Reads the record's flag byte; only bits 0 and 4 are tested.
                ctx.R1 = Memory.Read8(ctx.R2, 0x40084008);
                ctx.R0 = ctx.R12;
                ctx.R0 &= ctx.R1;
                v2 = ctx.R0;
                ctx.Z = v2 == 0u;
                // Bit 0 clear: the record is left alone.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R7;
                    ctx.R0 &= ctx.R1;
                    v3 = ctx.R0;
                    ctx.Z = v3 == 0u;
                    // Bit 4 clear: the record is left alone too.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                        ctx.R0 = 0x00000000;
                        // Both bits set: the byte 4 past the flag byte is zeroed and R5 records
                        // that a clear happened.
                        Memory.Write8(ctx.R2 + 4, (byte)ctx.R0);
                        ctx.R5 = 1;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Steps to the next 8-byte record.
                ctx.R2 += 8;
                ctx.R3 -= 1;
                v4 = ctx.R3;
                v5 = 0x00000000;
                v6 = v4 - v5;
                ctx.N = (int)v6 < 0;
                ctx.V = (int)((v4 ^ v5) & (v4 ^ v6)) < 0;
                // N != V is a signed "counter < 0" test; subtracting 0 never overflows, so the
                // loop ends once R3 goes negative. From 3 the counter reaches 2, 1, 0 and then -1,
                // so the body runs four times, at offsets 280, 288, 296 and 304.
                if (ctx.N != ctx.V)
                    break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // SubstitutePlaceholderStringTags gets R0 = 0x0202DFE8, R1 = the second argument and
            // R2 = 0. Adding 0 copies R4 into R1 while clearing C and V.
            ctx.R0 = ctx.R8;
            uint v7 = ctx.R4;
            uint v8 = 0x00000000;
            uint v9 = v7 + v8;
            ctx.C = v9 < v7;
            ctx.V = (int)((v7 ^ v9) & (v8 ^ v9)) < 0;
            ctx.R1 = v9;
            uint v10 = 0x00000000;
            ctx.N = (int)v10 < 0;
            ctx.Z = v10 == 0u;
            ctx.R2 = v10;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08057DE7;
            Funcs.SubstitutePlaceholderStringTags(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08057DE6)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint v11 = ctx.R5;
            ctx.Z = v11 == 0u;
            // R5 picks the message word: nonzero loads R2 from 0x080FD350, zero loads it from
            // 0x080FD370. Both branches pass the original first and second arguments in R0 and R1.
            if (!ctx.Z)
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x080FD350;
                ctx.R2 = Word(ctx.R0, 0x1C211C21);
                ctx.R0 = ctx.R6;
                uint v12 = ctx.R4;
                uint v13 = 0x00000000;
                uint v14 = v12 + v13;
                ctx.N = (int)v14 < 0;
                ctx.Z = v14 == 0u;
                ctx.C = v14 < v12;
                ctx.V = (int)((v12 ^ v14) & (v13 ^ v14)) < 0;
                ctx.R1 = v14;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08057DF7;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08057DF6)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // The zero branch first charges the cost of the taken branch, then the same setup
                // cost as the other branch.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x080FD370;
                ctx.R2 = Word(ctx.R0, 0x1C211C21);
                ctx.R0 = ctx.R6;
                uint v15 = ctx.R4;
                uint v16 = 0x00000000;
                uint v17 = v15 + v16;
                ctx.N = (int)v17 < 0;
                ctx.Z = v17 == 0u;
                ctx.C = v17 < v15;
                ctx.V = (int)((v15 ^ v17) & (v16 ^ v17)) < 0;
                ctx.R1 = v17;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08057E0D;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08057E0C)) return;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            uint v18 = ctx.R5;
            uint v19 = 0x00000000;
            uint v20 = v18 + v19;
            ctx.N = (int)v20 < 0;
            ctx.Z = v20 == 0u;
            ctx.C = v20 < v18;
            ctx.V = (int)((v18 ^ v20) & (v19 ^ v20)) < 0;
            // The result in R5 is copied into R0 before the registers are restored.
            ctx.R0 = v20;
            uint v21 = ctx.R13;
            uint ec = v21;
            // Pops the saved R8 first, since it was pushed last, then R4–R7, then the return
            // address.
            ctx.R3 = Memory.Read32(ec, 0xBCF0BCF0);
            ctx.R13 = v21 + 4;
            ctx.R8 = ctx.R3;
            uint v22 = ctx.R13;
            uint ed = v22;
            ctx.R4 = Memory.Read32(ed, 0x47084708);
            ctx.R5 = Memory.Read32(ed + 4, 0x47084708);
            ctx.R6 = Memory.Read32(ed + 8, 0x47084708);
            ctx.R7 = Memory.Read32(ed + 12, 0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ed, 4);
            ctx.R13 = v22 + 16;
            uint v23 = ctx.R13;
            uint ef = v23;
            ctx.R1 = Memory.Read32(ef, 0xD370D370);
            ctx.R13 = v23 + 4;
            uint v24 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(v24, (v24 & 1u) != 0);
            if ((v24 & ~1u) == _r14) return;
            // Throws for targets from 0x08057D9E up to, but not including, 0x08057E1C. That span
            // holds all three resume addresses used above.
            if ((v24 & ~1u) - 0x08057D9EU < 0x7eU) throw Recomp.JumpError("SpiteMoveAction", 0x08057E16, v24);
            Recomp.IndirectJump(ctx, v24);
        }
        /// <summary>
        /// Pushes R14, calls FocusEnergyStatusTarget with R0–R3 exactly as received, and returns 1
        /// in R0.
        /// </summary>
        public static void FocusEnergyMoveAction(RecompContext ctx)
        {
            uint _r14 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint v0 = ctx.R13;
            Memory.Write32(v0 - 4, ctx.R14);
            ctx.R13 = v0 - 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08057E23;
            Funcs.FocusEnergyStatusTarget(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08057E22)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            uint v1 = 0x00000001;
            ctx.N = (int)v1 < 0;
            ctx.Z = v1 == 0u;
            ctx.R0 = v1;
            uint v2 = ctx.R13;
            uint ea = v2;
            ctx.R1 = Memory.Read32(ea, 0xB530B530);
            ctx.R13 = v2 + 4;
            uint v3 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(v3, (v3 & 1u) != 0);
            if ((v3 & ~1u) == _r14) return;
            // Throws for targets from 0x08057E1E to 0x08057E27 inclusive, which holds the resume
            // address 0x08057E22.
            if ((v3 & ~1u) - 0x08057E1EU < 0xAu) throw Recomp.JumpError("FocusEnergyMoveAction", 0x08057E26, v3);
            Recomp.IndirectJump(ctx, v3);
        }
        /// <summary>
        /// Computes a turn count with CalculateStatusTurns and passes it as the third argument of
        /// WhifferStatusTarget for the same two arguments, then returns 1.
        /// </summary>
        public static void SmokescreenMoveAction(RecompContext ctx)
        {
            uint _r14 = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint v0 = ctx.R13;
            uint ea = v0 - 12;
            Memory.Write32(ea, ctx.R4);
            Memory.Write32(ea + 4, ctx.R5);
            Memory.Write32(ea + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, (2 + 1));
            ctx.R13 = v0 - 12;
            // R5 keeps the first argument and R4 the second, because R0–R2 are reloaded for the
            // first call and R0 comes back holding its result.
            ctx.R5 = ctx.R0;
            ctx.R4 = ctx.R1;
            // CalculateStatusTurns is called with R0 = the second argument, R1 = 0x080F4EDC and R2
            // = 1.
            ctx.R1 = 0x080F4EDC;
            uint v1 = ctx.R4;
            uint v2 = 0x00000000;
            uint v3 = v1 + v2;
            ctx.C = v3 < v1;
            ctx.V = (int)((v1 ^ v3) & (v2 ^ v3)) < 0;
            ctx.R0 = v3;
            uint v4 = 0x00000001;
            ctx.N = (int)v4 < 0;
            ctx.Z = v4 == 0u;
            ctx.R2 = v4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08057E39;
            Funcs.CalculateStatusTurns(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08057E38)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // The turn count returned in R0 moves to R2, and the first and second arguments are
            // put back into R0 and R1.
            ctx.R2 = ctx.R0;
            ctx.R0 = ctx.R5;
            uint v5 = ctx.R4;
            uint v6 = 0x00000000;
            uint v7 = v5 + v6;
            ctx.N = (int)v7 < 0;
            ctx.Z = v7 == 0u;
            ctx.C = v7 < v5;
            ctx.V = (int)((v5 ^ v7) & (v6 ^ v7)) < 0;
            ctx.R1 = v7;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08057E43;
            Funcs.WhifferStatusTarget(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08057E42)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            uint v8 = 0x00000001;
            ctx.N = (int)v8 < 0;
            ctx.Z = v8 == 0u;
            ctx.R0 = v8;
            uint v9 = ctx.R13;
            uint ef = v9;
            // Restores R4 and R5, crediting back cycles for the two-word sequential read, and then
            // pops the return address.
            ctx.R4 = Memory.Read32(ef, 0x47084708);
            ctx.R5 = Memory.Read32(ef + 4, 0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ef, 2);
            ctx.R13 = v9 + 8;
            uint v10 = ctx.R13;
            uint f0 = v10;
            ctx.R1 = Memory.Read32(f0, 0);
            ctx.R13 = v10 + 4;
            uint v11 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(v11, (v11 & 1u) != 0);
            if ((v11 & ~1u) == _r14) return;
            // Throws for targets from 0x08057E2A up to, but not including, 0x08057E50.
            if ((v11 & ~1u) - 0x08057E2AU < 0x26U) throw Recomp.JumpError("SmokescreenMoveAction", 0x08057E48, v11);
            Recomp.IndirectJump(ctx, v11);
        }
        /// <summary>
        /// Calls SendThawedMessage and then MirrorMoveStatusTarget with the same two arguments, and
        /// returns 1.
        /// </summary>
        public static void MirrorMoveMoveAction(RecompContext ctx)
        {
            uint _r14 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint v0 = ctx.R13;
            uint ea = v0 - 12;
            Memory.Write32(ea, ctx.R4);
            Memory.Write32(ea + 4, ctx.R5);
            Memory.Write32(ea + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, (2 + 1));
            ctx.R13 = v0 - 12;
            // R4 and R5 hold the arguments across the first call, which receives R0 and R1
            // unchanged.
            ctx.R4 = ctx.R0;
            uint v1 = ctx.R1;
            uint v2 = 0x00000000;
            uint v3 = v1 + v2;
            ctx.N = (int)v3 < 0;
            ctx.Z = v3 == 0u;
            ctx.C = v3 < v1;
            ctx.V = (int)((v1 ^ v3) & (v2 ^ v3)) < 0;
            ctx.R5 = v3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08057E5B;
            Funcs.SendThawedMessage(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08057E5A)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // The second call gets the saved first and second arguments, as the first call's
            // return values may have replaced R0 and R1.
            ctx.R0 = ctx.R4;
            uint v4 = ctx.R5;
            uint v5 = 0x00000000;
            uint v6 = v4 + v5;
            ctx.N = (int)v6 < 0;
            ctx.Z = v6 == 0u;
            ctx.C = v6 < v4;
            ctx.V = (int)((v4 ^ v6) & (v5 ^ v6)) < 0;
            ctx.R1 = v6;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08057E63;
            Funcs.MirrorMoveStatusTarget(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08057E62)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            uint v7 = 0x00000001;
            ctx.N = (int)v7 < 0;
            ctx.Z = v7 == 0u;
            ctx.R0 = v7;
            uint v8 = ctx.R13;
            uint ef = v8;
            ctx.R4 = Memory.Read32(ef, 0x47084708);
            ctx.R5 = Memory.Read32(ef + 4, 0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ef, 2);
            ctx.R13 = v8 + 8;
            uint v9 = ctx.R13;
            uint f0 = v9;
            ctx.R1 = Memory.Read32(f0, 0);
            ctx.R13 = v9 + 4;
            uint v10 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(v10, (v10 & 1u) != 0);
            if ((v10 & ~1u) == _r14) return;
            // Throws for targets from 0x08057E52 up to, but not including, 0x08057E6A.
            if ((v10 & ~1u) - 0x08057E52U < 0x18U) throw Recomp.JumpError("MirrorMoveMoveAction", 0x08057E68, v10);
            Recomp.IndirectJump(ctx, v10);
        }
        /// <summary>
        /// Sends the thaw message and runs HandleDamagingMove. When that returns nonzero, it rolls
        /// a secondary effect, and if the roll's low byte is nonzero it writes 1 to the byte 0x155
        /// past the word at the first argument + 112. Returns 1 in R0 when HandleDamagingMove
        /// returned nonzero, else 0.
        /// </summary>
        public static void OverheatMoveAction(RecompContext ctx)
        {
            uint _r14 = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(11, 2, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint v0 = ctx.R13;
            uint ea = v0 - 20;
            Memory.Write32(ea, ctx.R4);
            Memory.Write32(ea + 4, ctx.R5);
            Memory.Write32(ea + 8, ctx.R6);
            Memory.Write32(ea + 12, ctx.R7);
            Memory.Write32(ea + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, (4 + 1));
            ctx.R13 = v0 - 20;
            // R8 and R9 are saved by copying them into R6 and R7 and pushing them as two more
            // words after R4–R7 and R14; the exit pops them first.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            uint v1 = ctx.R13;
            uint ef = v1 - 8;
            Memory.Write32(ef, ctx.R6);
            Memory.Write32(ef + 4, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ef, 2);
            ctx.R13 = v1 - 8;
            // One more word is reserved for the stack argument of HandleDamagingMove.
            ctx.R13 -= 4;
            // The arguments move to registers that survive the calls: R7 = first, R5 = second, R6
            // = third, R4 = fourth.
            ctx.R7 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R6 = ctx.R2;
            ctx.R4 = ctx.R3;
            ctx.R0 = 0x00000000;
            // R8 is the result, left at 0 unless HandleDamagingMove returns nonzero.
            ctx.R8 = ctx.R0;
            // R9 = the word at the first argument + 112, the base for the final byte write.
            ctx.R1 = Word(ctx.R7 + 112, 0x1C381C38);
            ctx.R9 = ctx.R1;
            ctx.R0 = ctx.R7;
            uint v2 = ctx.R5;
            uint v3 = 0x00000000;
            uint v4 = v2 + v3;
            ctx.N = (int)v4 < 0;
            ctx.Z = v4 == 0u;
            ctx.C = v4 < v2;
            ctx.V = (int)((v2 ^ v4) & (v3 ^ v4)) < 0;
            ctx.R1 = v4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08057E8F;
            Funcs.SendThawedMessage(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08057E8E)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            // 0x80 << 1 = 0x100 = 256 becomes the fourth register argument, while the caller's own
            // fourth argument goes into the reserved stack word.
            ctx.R3 = 0x00000080;
            ctx.R3 <<= 1;
            Memory.Write32(ctx.R13, ctx.R4);
            ctx.R0 = ctx.R7;
            ctx.R1 = ctx.R5;
            uint v5 = ctx.R6;
            uint v6 = 0x00000000;
            uint v7 = v5 + v6;
            ctx.N = (int)v7 < 0;
            ctx.Z = v7 == 0u;
            ctx.C = v7 < v5;
            ctx.V = (int)((v5 ^ v7) & (v6 ^ v7)) < 0;
            ctx.R2 = v7;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08057E9F;
            Funcs.HandleDamagingMove(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08057E9E)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint v8 = ctx.R0;
            uint v9 = 0x00000000;
            uint v10 = v8 - v9;
            ctx.N = (int)v10 < 0;
            ctx.Z = v10 == 0u;
            ctx.C = v8 >= v9;
            ctx.V = (int)((v8 ^ v9) & (v8 ^ v10)) < 0;
            // A zero result skips the secondary effect and leaves R8 = 0.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R0 = 0x00000001;
                ctx.R8 = ctx.R0;
                uint v11 = ctx.R7;
                uint v12 = 0x00000000;
                uint v13 = v11 + v12;
                ctx.C = v13 < v11;
                ctx.V = (int)((v11 ^ v13) & (v12 ^ v13)) < 0;
                ctx.R0 = v13;
                uint v14 = 0x00000000;
                ctx.N = (int)v14 < 0;
                ctx.Z = v14 == 0u;
                ctx.R1 = v14;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08057EAF;
                // RollSecondaryEffect gets R0 = the first argument and R1 = 0.
                Funcs.RollSecondaryEffect(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08057EAE)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte. So a result of 0x101 counts as
                // nonzero, while 0x100 counts as zero.
                ctx.R0 = ctx.R0 << 24;
                uint v15 = ctx.R0;
                uint v16 = 0x00000000;
                uint v17 = v15 - v16;
                ctx.N = (int)v17 < 0;
                ctx.Z = v17 == 0u;
                ctx.C = v15 >= v16;
                ctx.V = (int)((v15 ^ v16) & (v15 ^ v17)) < 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 1, 0, 1);
                    // Writes R8, which is 1 on this path, to R9 + 0x155 (341 bytes past the base).
                    ctx.R0 = 0x00000155;
                    ctx.R0 += ctx.R9;
                    ctx.R1 = ctx.R8;
                    Memory.Write8(ctx.R0, (byte)ctx.R1);
                }
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // R8 becomes the return value, then the 4-byte argument slot is released.
            ctx.R0 = ctx.R8;
            ctx.R13 += 4;
            uint v18 = ctx.R13;
            uint ec = v18;
            // The two saved high registers come back through R3 and R4 into R8 and R9 before R4–R7
            // are reloaded, reversing the push order.
            ctx.R3 = Memory.Read32(ec, 0x46A146A1);
            ctx.R4 = Memory.Read32(ec + 4, 0x46A146A1);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ec, 2);
            ctx.R13 = v18 + 8;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            uint v19 = ctx.R13;
            uint ed = v19;
            ctx.R4 = Memory.Read32(ed, 0x47084708);
            ctx.R5 = Memory.Read32(ed + 4, 0x47084708);
            ctx.R6 = Memory.Read32(ed + 8, 0x47084708);
            ctx.R7 = Memory.Read32(ed + 12, 0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ed, 4);
            ctx.R13 = v19 + 16;
            uint v20 = ctx.R13;
            uint ee = v20;
            ctx.R1 = Memory.Read32(ee, 0x01550155);
            ctx.R13 = v20 + 4;
            uint v21 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(v21, (v21 & 1u) != 0);
            if ((v21 & ~1u) == _r14) return;
            // Throws for targets from 0x08057E6E up to, but not including, 0x08057ED0. That span
            // holds the resume addresses of all three calls.
            if ((v21 & ~1u) - 0x08057E6EU < 0x62U) throw Recomp.JumpError("OverheatMoveAction", 0x08057ECA, v21);
            Recomp.IndirectJump(ctx, v21);
        }
    }
}
