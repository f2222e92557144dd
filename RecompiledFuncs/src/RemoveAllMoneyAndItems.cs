/*
 * Runs guest routines against the emulated registers and memory held in ctx. The first routine
 * zeroes the first three bytes of twenty 4-byte entries and calls FillInventoryGaps. It then
 * clears one byte in qualifying 88-byte records and zeroes a word. Smaller routines chain calls
 * into the dungeon, overlay and script routines, or simply return. Every routine charges
 * Scheduler.Cycles per step and calls HandleEvents once the count reaches Scheduler.NextEvent, so
 * events fire in instruction order. Each call stores an odd return address in R14, and an
 * unwinding check after it can end the caller early.
 */
#pragma warning disable CS0109 // Member does not hide an accessible member
#pragma warning disable SYSLIB1045

using System;
using System.Runtime;
using LibRecomp;
using AGBModern;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Builds a 12-byte frame holding R4, R5 and R14, at SP-12, SP-8 and SP-4. R4 and R5 are
        /// reloaded from it at the end, so the caller gets them back even though both serve as base
        /// registers here.
        /// </summary>
        public static void RemoveAllMoneyAndItems(RecompContext ctx) {
        // ra is the caller's return address with the low instruction-set bit cleared. Later return
        // checks compare against it with that bit masked off as well.
        uint ra = ctx.R14 & ~1u;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 0, 1);
        if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
        uint sp = ctx.R13;
        uint pushBase = sp - 12u;
        Memory.Write32(pushBase, ctx.R4);
        Memory.Write32(pushBase + 4u, ctx.R5);
        Memory.Write32(pushBase + 8u, ctx.R14);
        // Three back-to-back stores cost less than three separate ones, so the saving for a
        // sequential burst is subtracted after they are charged.
        Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 3);
        ctx.R13 = sp - 12u;
        ctx.R3 = 0u;
        ctx.R4 = 0x0203B460u;
        ctx.R2 = 0u;
        // Clears entries 0 through 19. R3 is the index, and each entry is 4 bytes past the base
        // pointer read from the word R4 names. Only bytes 0 to 2 are zeroed; byte 3 keeps its
        // value. Example: at R3 = 5 the bytes at base+20, +21 and +22 become 0.
        while (true) {
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            ctx.R1 = ctx.R3 << 2;
            ctx.R0 = Loads.Word(ctx.R4, 1888120970u);
            ctx.R1 = ctx.R1 + ctx.R0;
            Memory.Write8(ctx.R1 + 2u, (byte)ctx.R2);
            Memory.Write8(ctx.R1 + 1u, (byte)ctx.R2);
            Memory.Write8(ctx.R1, (byte)ctx.R2);
            ctx.R3 = ctx.R3 + 1u;
            uint slot = ctx.R3;
            uint slotLimit = 19u;
            uint slotDiff = slot - slotLimit;
            ctx.N = (int)slotDiff < 0;
            ctx.Z = slotDiff == 0u;
            ctx.C = slot >= slotLimit;
            ctx.V = (int)((slot ^ slotLimit) & (slot ^ slotDiff)) < 0;
            // This is a signed greater-than test (Z clear and N equal to V). The loop exits only
            // when the incremented index reaches 20, so 20 entries are written, not 19.
            if (!ctx.Z && ctx.N == ctx.V) break;
            // Extra cost of the taken backward branch; the exit path does not pay it.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // The odd value marks the instruction set at the resume point. TryResumeAt below gets the
        // same address with the low bit cleared.
        ctx.R14 = 0x080012DFu;
        Funcs.FillInventoryGaps(ctx);
        // While unwinding, the routine stops here unless TryResumeAt accepts this call's return
        // point; if it accepts, execution continues below.
        if (IsUnwinding && !TryResumeAt(0x080012DEu)) return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
        ctx.R3 = 0;
        ctx.R5 = 0x0203B45Cu;
        ctx.R4 = 1u;
        // Walks records 0 through 412, each 88 bytes past the base pointer stored at the word R5
        // names. A record whose leading halfword has both bit 0 and bit 1 set gets its byte at
        // offset 40 cleared. Example: R3 = 3 gives offset 264; a halfword of 3 clears base+304,
        // while 1 or 2 leaves it alone.
        while (true) {
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 1, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            ctx.R0 = 88u;
            ctx.R1 = ctx.R3;
            // Multiply timing depends on the multiplier's value, so it is charged from R1 (the
            // index) before the product overwrites it.
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
            ctx.R1 = ctx.R0 * ctx.R1;
            ctx.R0 = Loads.Word(ctx.R5, 2282391562u);
            ctx.R1 = ctx.R0 + ctx.R1;
            ctx.R2 = Loads.Halfword(ctx.R1, 1074806800u);
            // R4 holds 1 for the whole loop and serves as the mask for both bit tests.
            ctx.R0 = ctx.R4;
            ctx.R0 &= ctx.R2;
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R2 >> 1;
                ctx.R0 &= ctx.R4;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);
                    // R1 still points at the record start, so adding 40 reaches the byte to clear.
                    ctx.R1 = ctx.R1 + 40;
                    ctx.R0 = 0;
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R3 = ctx.R3 + 1;
            ctx.R0 = 206u;
            // 206 << 1 = 412 is the last index visited; the signed greater-than exit leaves when
            // R3 becomes 413.
            ctx.R0 <<= 1;
            ctx.N = ((ctx.R3 - ctx.R0) & 0x80000000u) == 0x80000000u;
            ctx.Z = ctx.R3 == ctx.R0;
            ctx.V = (int)((ctx.R3 ^ ctx.R0) & (ctx.R3 ^ (ctx.R3 - ctx.R0))) < 0;
            if (!ctx.Z && ctx.N == ctx.V) break;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 2, 3, 1);
        ctx.R0 = 0x0203B460u;
        ctx.R0 = Loads.Word(ctx.R0, 8978569u);
        ctx.R1 = 152u;
        // 152 << 2 = 608. The word at that offset past the first loop's base pointer is set to 0.
        ctx.R1 <<= 2;
        uint sum = ctx.R0 + ctx.R1;
        ctx.C = sum < ctx.R0;
        ctx.V = (int)((ctx.R0 ^ sum) & (ctx.R1 ^ sum)) < 0;
        ctx.R0 = sum;
        // N and Z are set as a flag-setting move of 0 into R1 leaves them, while C and V keep the
        // values from the add.
        ctx.N = false;
        ctx.Z = true;
        ctx.R1 = 0u;
        Memory.Write32(ctx.R0, ctx.R1);
        uint popBase = ctx.R13;
        // Pops R4 and R5, then the saved R14 into R0, releasing all 12 bytes. Because the return
        // address lands in R0, R0 carries no result back to the caller.
        ctx.R4 = Memory.Read32(popBase, 1191200512u);
        ctx.R5 = Memory.Read32(popBase + 4u, 1191200512u);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 2);
        ctx.R13 = popBase + 8u;
        ctx.R0 = Memory.Read32(ctx.R13, 3026236512u);
        ctx.R13 += 4u;
        uint target = ctx.R0;
        Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
        // A target equal to ra is a plain return. One inside the 106-byte span checked next raises
        // JumpError instead of being followed, and any other goes to IndirectJump.
        if ((target & ~1u) != ra) {
            if ((target & ~1u) - 0x080012C2u < 106u) {
                throw JumpError("RemoveAllMoneyAndItems", 0x08001322u, target);
            }
            IndirectJump(ctx, target);
        }
        }

        /// <summary>
        /// Does no work of its own: it charges one fetch, services due events and returns through
        /// R14.
        /// </summary>
        public static void NDS_LoadOverlay_GroundMain(RecompContext ctx) {
        uint ra = ctx.R14 & ~1u;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
        uint target = ctx.R14;
        Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
        if ((target & ~1u) != ra) {
            IndirectJump(ctx, target);
        }
        }

        /// <summary>
        /// Has the same return-only shape; LoadAndRunDungeon_Async calls it before
        /// RunDungeon_Async.
        /// </summary>
        public static void nullsub_2(RecompContext ctx) {
        uint ra = ctx.R14 & ~1u;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
        uint target = ctx.R14;
        Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
        if ((target & ~1u) != ra) {
            IndirectJump(ctx, target);
        }
        }

        /// <summary>
        /// Saves R14 in a 4-byte frame and calls xxx_script_related_8098468_Async. It then pops the
        /// saved value into R1 to return, leaving R0 as the callee set it.
        /// </summary>
        public static void xxx_script_related_8001334_Async(RecompContext ctx) {
        uint ra = ctx.R14 & ~1u;
        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
        uint sp = ctx.R13;
        Memory.Write32(sp - 4u, ctx.R14);
        ctx.R13 = sp - 4u;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0800133Bu;
        Funcs.xxx_script_related_8098468_Async(ctx);
        // If this returns early, the pop below is skipped and R13 stays 4 bytes lower.
        if (IsUnwinding && !TryResumeAt(0x0800133Au)) return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
        ctx.R1 = Memory.Read32(ctx.R13, 0u);
        ctx.R13 += 4u;
        uint target = ctx.R1;
        Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
        if ((target & ~1u) != ra) {
            // Targets within the 8 bytes checked here raise JumpError rather than being jumped to.
            if ((target & ~1u) - 0x08001336u < 8u) {
                throw JumpError("xxx_script_related_8001334_Async", 0x0800133Cu, target);
            }
            IndirectJump(ctx, target);
        }
        }

        /// <summary>
        /// Keeps the incoming R0 in R4 across nullsub_2 and passes it to RunDungeon_Async as R0. It
        /// then calls NDS_LoadOverlay_GroundMain before popping R4 and the return address from its
        /// 8-byte frame.
        /// </summary>
        public static void LoadAndRunDungeon_Async(RecompContext ctx) {
        uint ra = ctx.R14 & ~1u;
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
        uint sp = ctx.R13;
        uint pushBase = sp - 8u;
        Memory.Write32(pushBase, ctx.R4);
        Memory.Write32(pushBase + 4u, ctx.R14);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 2);
        ctx.R13 = sp - 8u;
        uint source = ctx.R0;
        uint zero = 0u;
        // Adding 0 copies R0 while setting flags: N and Z follow the value, and C and V always end
        // clear. Example: R0 = 0 sets Z and clears N.
        uint result = source + zero;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0u;
        ctx.C = result < source;
        ctx.V = (int)((source ^ result) & (zero ^ result)) < 0;
        ctx.R4 = result;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08001349u;
        Funcs.nullsub_2(ctx);
        if (IsUnwinding && !TryResumeAt(0x08001348u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // Restores the saved argument from R4 into R0 the same way, for RunDungeon_Async.
        source = ctx.R4;
        result = source + zero;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0u;
        ctx.C = result < source;
        ctx.V = (int)((source ^ result) & (zero ^ result)) < 0;
        ctx.R0 = result;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0800134Fu;
        Funcs.RunDungeon_Async(ctx);
        if (IsUnwinding && !TryResumeAt(0x0800134Eu)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08001353u;
        Funcs.NDS_LoadOverlay_GroundMain(ctx);
        if (IsUnwinding && !TryResumeAt(0x08001352u)) return;
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
        ctx.R4 = Memory.Read32(ctx.R13, 1191200512u);
        ctx.R13 += 4u;
        // The return address is popped into R0, so whatever the callees left in R0 does not reach
        // the caller.
        ctx.R0 = Memory.Read32(ctx.R13, 1198540656u);
        ctx.R13 += 4u;
        uint target = ctx.R0;
        Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
        if ((target & ~1u) != ra) {
            // Only a 22-byte span is guarded here before falling back to IndirectJump.
            if ((target & ~1u) - 0x08001342u < 22u) {
                throw JumpError("LoadAndRunDungeon_Async", 0x08001356u, target);
            }
            IndirectJump(ctx, target);
        }
        }

        /// <summary>
        /// Return-only routine of the same shape: one fetch charge, an event check, then a return
        /// via R14.
        /// </summary>
        public static void nullsub_3(RecompContext ctx) {
        uint ra = ctx.R14 & ~1u;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
        uint target = ctx.R14;
        Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
        if ((target & ~1u) != ra) {
            IndirectJump(ctx, target);
        }
        }
    }
}
