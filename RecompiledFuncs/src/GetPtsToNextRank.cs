/*
 * Emulates a group of game routines around a record reached through the pointer stored at
 * 0x0203B464. The record holds a 32-bit value at offset 12, which GetRescueTeamRank turns into a
 * rank from 0 to 6 using a word table at 0x08109810, and a byte flag at offset 16; the record can
 * also be saved and loaded bit by bit. Each method works on the shared RecompContext registers and
 * flags, adds its fetch costs to Scheduler.Cycles and services pending events once that count
 * reaches Scheduler.NextEvent. Arguments arrive in R0 to R2 and results leave in R0, and routines
 * that call others push R14 on the emulated stack first and pop it at exit. GetPtsToNextRank
 * depends on GetRescueTeamRank, and SaveRescueTeamInfo and ReadRescueTeamInfo drive the bit writer
 * and reader helpers in a fixed order: init, transfers, finish.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using static LibRecomp.CPUTiming;
using static AGBModern.Memory;
using Scheduler = AGBModern.Scheduler;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
        /// <summary>
        /// Returns in R0 how far the value at offset 12 is below the next rank threshold:
        /// GetRescueTeamRank gives rank r, and unless r is 6 the result is table word r at
        /// 0x08109810 minus the current value. Example: rank 2 reads the word at 0x08109818, and if
        /// that word is 500 and the current value is 320, R0 becomes 180.
        /// </summary>
        public static void GetPtsToNextRank(RecompContext ctx)
        {
            // The caller's return address with the Thumb bit cleared, kept so the exit can tell a
            // plain return from a jump elsewhere.
            uint r14_0 = ctx.R14 & ~1u;
            Scheduler.Cycles += ROMFetch(0, 1, 2, 0, 0);
            // Events are serviced only when accumulated cycles reach the next scheduled event, so
            // interrupts and timers stay in step with this code.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint r13_0 = ctx.R13;
            // Pushes the incoming return address, because the call below overwrites R14.
            Write32(r13_0 - 4, ctx.R14);
            ctx.R13 = r13_0 - 4;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // Bit 0 set marks the return address as Thumb code; the same address without that bit
            // is passed to TryResumeAt after the call.
            ctx.R14 = (uint)(0x08092122 + 1);
            // If the callee started unwinding and execution cannot resume at this address, this
            // method stops at once and leaves the rest to the unwinding logic.
            Funcs.GetRescueTeamRank(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08092122)) return;
            Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
            // Shifting left and then right by 24 keeps only the low byte, treating the rank as an
            // unsigned 8-bit value.
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            {
                uint a = ctx.R0;
                uint b = (6);
                uint c = a - b;
                ctx.Z = c == 0;
                ctx.C = a >= b;
                ctx.V = ((int)((a ^ b) & (a ^ c)) < 0);
            }
            // Rank 6 has no next threshold, so the result is 0 with Z set.
            if (ctx.Z)
            {
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 0;
            ctx.N = false;
            ctx.Z = true;
            } else {
            Scheduler.Cycles += 5 + ROMFetch(4, 2, 2, 3, 2);
            ctx.R1 = (uint)0x08109810;
            // Rank times 4 indexes the word table at 0x08109810, the same table GetRescueTeamRank
            // walks.
            ctx.R0 = ctx.R0 << 2;
            ctx.R0 = (uint)(ctx.R0 + ctx.R1);
            ctx.R1 = 0x0203B464;
            // R1 becomes the record pointer held at 0x0203B464, and the value at offset 12 is read
            // through it two lines down.
            ctx.R1 = Loads.Word(ctx.R1, 1758030025u);
            ctx.R0 = Loads.Word(ctx.R0, 440408640u);
            ctx.R1 = Loads.Word((uint)((ctx.R1 + 12)), 3758415876u);
            {
                uint a = ctx.R0;
                uint b = ctx.R1;
                // Unsigned subtraction; GetRescueTeamRank only stops below rank 6 when the value
                // compared below this table word, so the threshold is the one being counted
                // toward.
                uint c = a - b;
                ctx.N = (int)c < 0;
                ctx.Z = c == 0;
                ctx.C = a >= b;
                ctx.V = ((int)((a ^ b) & (a ^ c)) < 0);
                ctx.R0 = c;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            {
                // Pops the pushed return address into R1 rather than R14, so R0 keeps the result.
                uint spAddr = ctx.R13;
                ctx.R1 = Read32(spAddr, 0u);
                ctx.R13 = spAddr + 4;
                uint pcVal = ctx.R1;
                Scheduler.Cycles += JumpCycles(pcVal, (pcVal & 1) != 0);
                // Returning to the address the caller passed needs no work, because the C# call
                // simply returns. Any other target inside this routine's own address range throws
                // JumpError, and targets outside it go through IndirectJump.
                if ((pcVal & ~1u) != r14_0) {
                    if ((pcVal & ~1u) >= 0x0809211Eu && (pcVal & ~1u) < 0x0809214Au) throw Recomp.JumpError("GetPtsToNextRank", 0x08092148u, pcVal);
                    Recomp.IndirectJump(ctx, pcVal);
                }
            }
        }
        /// <summary>
        /// Stores R0 as the 32-bit value at offset 12 of the record pointed to from 0x0203B464;
        /// being a leaf routine, it pushes nothing and returns through R14 directly.
        /// </summary>
        public static void SetTeamRankPoints(RecompContext ctx)
        {
            uint r14_0 = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + ROMFetch(1, 1, 1, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R1 = 0x0203B464;
            ctx.R1 = Loads.Word(ctx.R1, 1198540656u);
            Write32(ctx.R1 + 12, ctx.R0);
            { //by_r14
                // Returns through R14 unchanged; only a target other than the entry return address
                // needs the range check or IndirectJump.
                uint target = ctx.R14;
                Scheduler.Cycles += JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != r14_0) {
                if ((target & ~1u) >= 0x0809214Eu && (target & ~1u) < 0x08092158u) throw Recomp.JumpError("SetTeamRankPoints", 0x08092152u, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
        /// <summary>
        /// Adds R0 to the value at offset 12 and caps the stored total at 99999999. Example:
        /// 99999990 plus 20 gives 100000010, which is over the cap, so 99999999 is written instead;
        /// 100 plus 20 stays 120.
        /// </summary>
        public static void AddToTeamRankPts(RecompContext ctx)
        {
            uint r14_0 = ctx.R14 & ~1u;
            Scheduler.Cycles += 4 + ROMFetch(3, 4, 2, 4, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint r13_0 = ctx.R13;
            Write32(r13_0 - 4, ctx.R14);
            ctx.R13 = r13_0 - 4;
            ctx.R1 = 0x0203B464;
            // R2 keeps the record pointer so both the sum and the possible cap can be written
            // without reloading it.
            ctx.R2 = Loads.Word(ctx.R1, 403249161u);
            ctx.R1 = Loads.Word((uint)((ctx.R2 + 12)), 1624334545u);
            ctx.R1 = ctx.R1 + ctx.R0;
            // The uncapped sum is written first and replaced below only when it is too large.
            Write32(ctx.R2 + 12, ctx.R1);
            ctx.R0 = 99999999;
            {
                uint a = ctx.R1;
                uint b = ctx.R0;
                uint c = a - b;
                ctx.N = (int)c < 0;
                ctx.Z = c == 0;
                ctx.C = a >= b;
                ctx.V = ((int)((a ^ b) & (a ^ c)) < 0);
            }
            // Z set or N != V is signed less-or-equal, so a total equal to 99999999, or a total
            // that is negative as a signed value, is kept as written.
            if (ctx.Z || ctx.N != ctx.V)
            {
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
            Scheduler.Cycles += ROMFetch(0, 1, 0, 0, 0);
            Write32(ctx.R2 + 12, ctx.R0);
            }
            Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            {
                uint addr = ctx.R13;
                // The pop lands in R0, so on return R0 holds the popped return address rather than
                // the sum.
                ctx.R0 = Read32(addr, 3026498660u);
                ctx.R13 = addr + 4;
                Scheduler.Cycles += JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
                if ((ctx.R0 & ~1u) != r14_0) {
                    if ((ctx.R0 & ~1u) >= 0x0809215Au && (ctx.R0 & ~1u) < 0x08092178u) throw Recomp.JumpError("AddToTeamRankPts", 0x0809216Eu, ctx.R0);
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }
        }
        /// <summary>
        /// Finds the rank for the value at offset 12 by walking the word table at 0x08109810 and
        /// returning in R0 the first index whose word is greater than the value, compared as
        /// signed, or 6 if no word is. Indices 0 through 6 are tested, so up to seven words are
        /// read. Example: if words 0 and 1 are at most 150 and word 2 is above it, a value of 150
        /// gives rank 2.
        /// </summary>
        public static void GetRescueTeamRank(RecompContext ctx)
        {
            uint r14_0 = ctx.R14 & ~1u;
            Scheduler.Cycles += 4 + ROMFetch(2, 3, 1, 3, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint r13_0 = ctx.R13;
            Write32(r13_0 - 4, ctx.R14);
            ctx.R13 = r13_0 - 4;
            // R1 is the index being tested and R2 the address of its table word; both advance
            // together at the end of each pass.
            ctx.R1 = 0;
            ctx.R0 = 0x0203B464;
            ctx.R0 = Loads.Word(ctx.R0, 1241795076u);
            ctx.R3 = Loads.Word((uint)((ctx.R0 + 12)), 1745905680u);
            ctx.R2 = (uint)0x08109810;
            bool rankFound = false;
            while (true)
            {
                Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = Loads.Word(ctx.R2, 3657882118u);
                {
                    uint a = ctx.R3;
                    uint b = ctx.R0;
                    uint c = a - b;
                    ctx.N = (int)c < 0;
                    ctx.V = ((int)((a ^ b) & (a ^ c)) < 0);
                }
                // N == V means the value is signed greater than or equal to this threshold, so the
                // search moves on to the next word.
                if (ctx.N == ctx.V)
                {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                // The found index is narrowed to its low byte; C ends cleared because bit 23 of
                // the shifted value is always zero.
                ctx.R0 = ctx.R1 << 24;
                {
                    uint a = ctx.R0 >> 24;
                    ctx.N = (int)a < 0;
                    ctx.Z = a == 0;
                    ctx.C = (ctx.R0 & (1u << 23)) != 0;
                    ctx.R0 = a;
                }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // rankFound separates this exit from running off the end of the table, which
                // instead returns 6.
                rankFound = true;
                break;
                }
                Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R2 = ctx.R2 + 4u;
                ctx.R1 = ctx.R1 + 1u;
                {
                    uint a = ctx.R1;
                    uint b = (6);
                    uint c = a - b;
                    ctx.N = (int)c < 0;
                    ctx.Z = c == 0;
                    ctx.C = a >= b;
                    ctx.V = ((int)((a ^ b) & (a ^ c)) < 0);
                }
                // Exits only once the index passes 6, so index 6 is still tested; failing that
                // last test reaches the fallback below.
                if (!ctx.Z && ctx.N == ctx.V) break;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            if (!rankFound)
            {
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            // No table word exceeded the value, so the highest rank, 6, is returned.
            ctx.R0 = 6u;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            }
            Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            {
                uint spAddr = ctx.R13;
                ctx.R1 = Read32(spAddr, 0u);
                ctx.R13 = spAddr + 4;
                uint pcVal = ctx.R1;
                Scheduler.Cycles += JumpCycles(pcVal, (pcVal & 1) != 0);
                if ((pcVal & ~1u) != r14_0) {
                    if ((pcVal & ~1u) >= 0x0809217Au && (pcVal & ~1u) < 0x080921A6u) throw Recomp.JumpError("GetRescueTeamRank", 0x080921A4u, pcVal);
                    Recomp.IndirectJump(ctx, pcVal);
                }
            }
        }
        /// <summary>
        /// Returns the word at 0x0810B44C plus four times the low byte of R0, a word table indexed
        /// by rank. Example: R0 = 3 reads from 0x0810B458.
        /// </summary>
        public static void GetTeamRankString(RecompContext ctx)
        {
            uint r14_0 = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + ROMFetch(3, 1, 2, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R0 = ctx.R0 << 24;
            ctx.R1 = (uint)0x0810B44C;
            // Shifting left 24 and then right 22 both drops the upper bytes and multiplies the
            // remaining byte by 4.
            ctx.R0 = ctx.R0 >> 22;
            {
                uint a = ctx.R0;
                uint b = ctx.R1;
                uint c = a + b;
                ctx.N = (int)c < 0;
                ctx.Z = c == 0;
                ctx.C = c < a;
                ctx.V = ((int)((a ^ c) & (b ^ c)) < 0);
                ctx.R0 = c;
            }
            ctx.R0 = Loads.Word(ctx.R0, 3024925772u);
            { //by_r14
                uint target = ctx.R14;
                Scheduler.Cycles += JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != r14_0) {
                if ((target & ~1u) >= 0x080921AAu && (target & ~1u) < 0x080921B8u) throw Recomp.JumpError("GetTeamRankString", 0x080921B2u, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
        /// <summary>
        /// Returns in R0 the byte at offset 16 of the record pointed to from 0x0203B464, then
        /// returns through R14.
        /// </summary>
        public static void GetIsTeamRenamed(RecompContext ctx)
        {
            uint r14_0 = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + ROMFetch(1, 1, 1, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R0 = 0x0203B464;
            ctx.R0 = Loads.Word(ctx.R0, 1198540656u);
            ctx.R0 = Read8(ctx.R0 + 16, 3026498660u);
            { //by_r14
                uint target = ctx.R14;
                Scheduler.Cycles += JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != r14_0) {
                if ((target & ~1u) >= 0x080921BAu && (target & ~1u) < 0x080921C4u) throw Recomp.JumpError("GetIsTeamRenamed", 0x080921BEu, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
        /// <summary>
        /// Serializes the record through a bit writer whose state sits at the bottom of a 20-byte
        /// stack frame. It writes 88 bits from offset 0, then 32 bits from offset 12, then one bit
        /// for the offset-16 flag, after first replacing that flag with the result of
        /// CheckQuest(0). R0 and R1 go to InitBitWriter as its second and third arguments, and the
        /// word the writer state holds at stack offset 8 is returned in R0.
        /// </summary>
        public static void SaveRescueTeamInfo(RecompContext ctx)
        {
            uint r14_0 = ctx.R14 & ~1u;
            Scheduler.Cycles += ROMFetch(9, 3, 3, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint r13_0 = ctx.R13;
            Write32(r13_0 - 16, ctx.R4);
            Write32(r13_0 - 12, ctx.R5);
            Write32(r13_0 - 8, ctx.R6);
            Write32(r13_0 - 4, ctx.R14);
            // The four pushes are charged as one sequential burst, so the saved amount is taken
            // off the cycle count.
            Scheduler.Cycles -= SequentialSaving(r13_0 - 16, 4);
            ctx.R13 = r13_0 - 16;
            // 20 bytes of locals: the bit writer state at offset 0 and two one-byte sources at
            // offsets 16 and 17.
            ctx.R13 = ctx.R13 - 20u;
            ctx.R3 = ctx.R0;
            ctx.R2 = ctx.R1;
            ctx.R6 = ctx.R13 + 16;
            ctx.R0 = 255;
            // Offset 16 holds 0xFF and offset 17 holds 0; one of them is later chosen as the
            // source for the single flag bit, giving either a set bit or a clear bit.
            Write8(ctx.R6, (byte)ctx.R0);
            ctx.R5 = ctx.R13;
            ctx.R5 = ctx.R5 + 17u;
            ctx.R0 = 0;
            Write8(ctx.R5, (byte)ctx.R0);
            ctx.R0 = ctx.R13;
            {
                uint a = ctx.R3;
                uint b = 0;
                uint c = a + b;
                ctx.N = (int)c < 0;
                ctx.Z = c == 0;
                ctx.C = c < a;
                ctx.V = ((int)((a ^ c) & (b ^ c)) < 0);
                ctx.R1 = c;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)0x080921E3; //Bl_Thumb InitBitWriter
            Funcs.InitBitWriter(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080921E2)) return;
            Scheduler.Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
            // R4 holds the fixed address, not the pointer, so the pointer is loaded again before
            // each use and picks up any change a callee makes to it.
            ctx.R4 = 0x0203B464;
            ctx.R1 = Loads.Word(ctx.R4, 576201304u);
            ctx.R0 = ctx.R13;
            ctx.N = false;
            ctx.Z = false;
            // 88 bits is 11 bytes taken from the start of the record.
            ctx.R2 = (uint)0 + 88u;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)0x080921EF; //Bl_Thumb WriteBits
            Funcs.WriteBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080921EE)) return;
            Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
            ctx.R1 = Loads.Word(ctx.R4, 1181238888u);
            {
                uint a = ctx.R1;
                uint b = 12;
                uint c = a + b;
                ctx.C = c < a;
                ctx.V = ((int)((a ^ c) & (b ^ c)) < 0);
                ctx.R1 = c;
            }
            ctx.R0 = ctx.R13;
            ctx.N = false;
            ctx.Z = false;
            // The full 32-bit value at offset 12 follows.
            ctx.R2 = (uint)0 + 32u;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)0x080921FB; //Bl_Thumb WriteBits
            Funcs.WriteBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080921FA)) return;
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 0;
            ctx.N = false;
            ctx.Z = true;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)0x08092201; //Bl_Thumb CheckQuest
            // CheckQuest is called with 0, and its result byte is then stored at offset 16, so
            // saving also refreshes that flag before it is written.
            Funcs.CheckQuest(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08092200)) return;
            Scheduler.Cycles += 3 + ROMFetch(2, 0, 1, 3, 1);
            ctx.R1 = Loads.Word(ctx.R4, 1746954272u);
            Write8(ctx.R1 + 16, (byte)ctx.R0);
            ctx.R0 = Loads.Word(ctx.R4, 472456233u);
            ctx.R0 = Read8(ctx.R0 + 16, 671098880u);
            ctx.R1 = ctx.R5;
            {
                uint a = ctx.R0;
                uint b = 0;
                uint c = a - b;
                ctx.Z = c == 0;
                ctx.C = a >= b;
                ctx.V = ((int)((a ^ b) & (a ^ c)) < 0);
            }
            // A zero flag keeps R1 on the 0 byte, and any nonzero flag switches R1 to the 0xFF
            // byte, so exactly one bit is written for the flag.
            if (ctx.Z)
            {
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            {
                uint a = ctx.R6;
                uint b = 0;
                uint c = a + b;
                ctx.C = c < a;
                ctx.V = ((int)((a ^ c) & (b ^ c)) < 0);
                ctx.R1 = c;
            }
            }
            Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R13;
            ctx.N = false;
            ctx.Z = false;
            ctx.R2 = (uint)0 + 1u;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)0x08092219; //Bl_Thumb WriteBits
            Funcs.WriteBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08092218)) return;
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)0x0809221F; //Bl_Thumb FinishBitSerializer
            // The result is read from the state's word at offset 8 only after FinishBitSerializer
            // returns.
            Funcs.FinishBitSerializer(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0809221E)) return;
            Scheduler.Cycles += 3 + ROMFetch(0, 0, 2, 1, 2);
            ctx.R0 = Loads.Word(ctx.R13 + 8, 3161504880u);
            // Frees the 20-byte frame, then pops R4 to R6 and finally the return address into R1.
            ctx.R13 = ctx.R13 + 20u;
            {
                uint spAddr = ctx.R13;
                ctx.R4 = Read32(spAddr, 1191724808u);
                ctx.R5 = Read32(spAddr + 4, 1191724808u);
                ctx.R6 = Read32(spAddr + 8, 1191724808u);
                Scheduler.Cycles -= SequentialSaving(spAddr, 3);
                ctx.R13 = spAddr + 12;
            }
            {
                uint spAddr = ctx.R13;
                ctx.R1 = Read32(spAddr, 3026498660u);
                ctx.R13 = spAddr + 4;
                uint target = ctx.R1;
                Scheduler.Cycles += JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != r14_0) {
                if ((target & ~1u) >= 0x080921C6u && (target & ~1u) < 0x0809222Cu) throw Recomp.JumpError("SaveRescueTeamInfo", 0x08092226u, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
        /// <summary>
        /// Reads the record back with a bit reader in a 20-byte frame. It reads 88 bits to offset 0
        /// and 32 bits to offset 12 of the record, then reads one bit into a scratch stack byte
        /// whose low bit becomes the byte at offset 16. The two arguments go to InitBitReader, and
        /// the word at stack offset 8 is returned in R0 after FinishBitSerializer.
        /// </summary>
        public static void ReadRescueTeamInfo(RecompContext ctx)
        {
            uint r14_0 = ctx.R14 & ~1u;
            Scheduler.Cycles += ROMFetch(6, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint r13_0 = ctx.R13;
            Write32(r13_0 - 12, ctx.R4);
            Write32(r13_0 - 8, ctx.R5);
            Write32(r13_0 - 4, ctx.R14);
            Scheduler.Cycles -= SequentialSaving(r13_0 - 12, 3);
            ctx.R13 = r13_0 - 12;
            ctx.R13 = ctx.R13 - 20u;
            ctx.R3 = ctx.R0;
            ctx.R2 = ctx.R1;
            ctx.R0 = ctx.R13;
            {
                uint a = ctx.R3;
                uint b = 0;
                uint c = a + b;
                ctx.N = (int)c < 0;
                ctx.Z = c == 0;
                ctx.C = c < a;
                ctx.V = ((int)((a ^ c) & (b ^ c)) < 0);
                ctx.R1 = c;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)0x0809223D; //Bl_Thumb InitBitReader
            Funcs.InitBitReader(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0809223C)) return;
            Scheduler.Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
            ctx.R5 = 0x0203B464;
            ctx.R1 = Loads.Word(ctx.R5, 576201304u);
            ctx.R0 = ctx.R13;
            ctx.N = false;
            ctx.Z = false;
            // Sizes and order match SaveRescueTeamInfo, 88 then 32 then 1 bits, so data written by
            // it reads back into the same fields.
            ctx.R2 = (uint)0 + 88u;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)0x08092249; //Bl_Thumb ReadBits
            Funcs.ReadBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08092248)) return;
            Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
            ctx.R1 = Loads.Word(ctx.R5, 1181238888u);
            {
                uint a = ctx.R1;
                uint b = 12;
                uint c = a + b;
                ctx.C = c < a;
                ctx.V = ((int)((a ^ c) & (b ^ c)) < 0);
                ctx.R1 = c;
            }
            ctx.R0 = ctx.R13;
            ctx.N = false;
            ctx.Z = false;
            ctx.R2 = (uint)0 + 32u;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)0x08092255; //Bl_Thumb ReadBits
            Funcs.ReadBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08092254)) return;
            Scheduler.Cycles += ROMFetch(6, 0, 0, 0, 0);
            // The single bit is read into the scratch byte at stack offset 16 rather than straight
            // into the record.
            ctx.R4 = ctx.R13 + 16;
            ctx.R0 = ctx.R13;
            {
                uint a = ctx.R4;
                uint b = 0;
                uint c = a + b;
                ctx.C = c < a;
                ctx.V = ((int)((a ^ c) & (b ^ c)) < 0);
                ctx.R1 = c;
            }
            ctx.N = false;
            ctx.Z = false;
            ctx.R2 = (uint)0 + 1u;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)0x08092261; //Bl_Thumb ReadBits
            Funcs.ReadBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08092260)) return;
            Scheduler.Cycles += 2 + ROMFetch(3, 1, 2, 1, 1);
            ctx.R2 = Loads.Word(ctx.R5, 536944641u);
            ctx.R1 = Read8(ctx.R4, 1074282504u);
            ctx.R0 = 1;
            // Masking with 1 keeps only bit 0, so the stored flag is always 0 or 1, whatever else
            // the scratch byte held.
            ctx.R0 = ctx.R0 & ctx.R1;
            {
                uint a = ctx.R0;
                ctx.N = (int)a < 0;
                ctx.Z = a == 0;
                ctx.R0 = a;
            }
            Write8(ctx.R2 + 16, (byte)ctx.R0);
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)0x08092271; //Bl_Thumb FinishBitSerializer
            Funcs.FinishBitSerializer(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08092270)) return;
            Scheduler.Cycles += 3 + ROMFetch(0, 0, 2, 1, 2);
            // The result word at offset 8 of the reader state is taken before the frame is freed.
            ctx.R0 = Loads.Word(ctx.R13 + 8, 3157310512u);
            ctx.R13 = ctx.R13 + 20u;
            {
                uint spAddr = ctx.R13;
                ctx.R4 = Read32(spAddr, 1191724808u);
                ctx.R5 = Read32(spAddr + 4, 1191724808u);
                Scheduler.Cycles -= SequentialSaving(spAddr, 2);
                ctx.R13 = spAddr + 8;
            }
            {
                uint spAddr = ctx.R13;
                ctx.R1 = Read32(spAddr, 0u);
                ctx.R13 = spAddr + 4;
                uint target = ctx.R1;
                Scheduler.Cycles += JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != r14_0) {
                if ((target & ~1u) >= 0x0809222Eu && (target & ~1u) < 0x08092280u) throw Recomp.JumpError("ReadRescueTeamInfo", 0x08092278u, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
        /// <summary>
        /// Returns the low byte of R0 with the upper bits cleared, N cleared, Z set only for a zero
        /// byte and C cleared. Example: 0x1234 gives 0x34.
        /// </summary>
        public static void ReturnIntFromChar(RecompContext ctx)
        {
            uint r14_0 = ctx.R14 & ~1u;
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R0 = ctx.R0 << 24;
            {
            uint a = ctx.R0 >> 24;
            ctx.N = (int)a < 0;
            ctx.Z = a == 0;
            ctx.C = (ctx.R0 & (1u << 23)) != 0;
            ctx.R0 = a;
            }
            { //by_r14
                uint target = ctx.R14;
                Scheduler.Cycles += JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != r14_0) {
                if ((target & ~1u) >= 0x08092282u && (target & ~1u) < 0x08092286u) throw Recomp.JumpError("ReturnIntFromChar", 0x08092284u, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
        /// <summary>
        /// Same low-byte truncation as ReturnIntFromChar; 0x1FF becomes 0xFF.
        /// </summary>
        public static void GetCharId(RecompContext ctx)
        {
            uint r14_0 = ctx.R14 & ~1u;
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R0 = ctx.R0 << 24;
            {
            uint a = ctx.R0 >> 24;
            ctx.N = (int)a < 0;
            ctx.Z = a == 0;
            ctx.C = (ctx.R0 & (1u << 23)) != 0;
            ctx.R0 = a;
            }
            { //by_r14
                uint target = ctx.R14;
                Scheduler.Cycles += JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != r14_0) {
                if ((target & ~1u) >= 0x0809228Au && (target & ~1u) < 0x0809228Eu) throw Recomp.JumpError("GetCharId", 0x0809228Cu, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
    }
}
