/*
 * Chooses a species for the current dungeon floor from a table reached through the pointer stored
 * at 0x0203B418, and finds the level stored for a given species in the same table. The table holds
 * 8-byte entries starting at offset 13372 from that pointer, and the entry count is the word at
 * offset 14308. Both methods run Thumb code on a RecompContext: they keep registers and flags
 * there, add cycle costs to Scheduler, and call Recomp.HandleEvents once Cycles reaches NextEvent.
 * Each save R4–R7 and LR on the emulated stack, call helpers with R14 set to the resume address,
 * and return through the popped address.
 */
namespace RecompiledFuncs;

using AGBModern;
using LibRecomp;

public static partial class Funcs {
    public static partial class Original {
        /* 0x0803D972 GetRandomFloorMonsterId */
        /// <summary>Get a random monster species index for the current dungeon floor.</summary>
        public static void GetRandomFloorMonsterId(RecompContext ctx) {
            // ra is compared at the end with the popped return address to tell a plain return from
            // a redirected one.
            uint ra = ctx.R14 & ~1u; // Return address with Thumb bit cleared.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Prologue: 20 bytes hold R4–R7 and the incoming LR, restored in reverse at the end.
            ctx.R13 -= 20;
            Memory.Write32(ctx.R13 + 0, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            Memory.Write32(ctx.R13 + 8, ctx.R6);
            Memory.Write32(ctx.R13 + 12, ctx.R7);
            Memory.Write32(ctx.R13 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
            // R5 keeps the argument for the whole first pass; it selects which halfword column of
            // each entry is read.
            ctx.R5 = ctx.R0;
            ctx.N = (int)ctx.R5 < 0;
            ctx.Z = ctx.R5 == 0;
            ctx.C = false;
            ctx.V = false;
            // The random draw gets 10000 as its argument in R0, and R14 points just past the call.
            ctx.R0 = 10000;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0803D97A | 1;
            Funcs.DungeonRandInt(ctx);
            // If the callee left the recompiler unwinding, execution goes on here only when
            // TryResumeAt accepts this address; otherwise the method returns at once.
            if (Recomp.IsUnwinding) {
                if (!Recomp.TryResumeAt(0x0803D97A)) return;
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 2, 2, 2);
            // R6 holds the roll and R3 is the entry index, starting at 0.
            ctx.R6 = ctx.R0;
            ctx.R3 = 0;
            ctx.R1 = 0x0203B418;
            ctx.R0 = Loads.Word(ctx.R1, 411048064u);
            ctx.R2 = 14308;
            ctx.R0 += ctx.R2;
            // The count is the word at base+14308, read through the pointer at 0x0203B418.
            ctx.R0 = Loads.Word(ctx.R0, 3658930710u);
            uint diff = ctx.R3 - ctx.R0;
            ctx.N = (int)diff < 0;
            ctx.V = (int)((ctx.R3 ^ ctx.R0) & (ctx.R3 ^ diff)) < 0;
            bool found = false;
            // N==V is a signed "greater or equal" test, so a count of zero or below skips the loop
            // entirely.
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                // R4 is the byte offset of the current entry from the base, advancing by 8 per
                // entry.
                ctx.R4 = 13372;
                while (true)
                {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 3, 0, 3);
                    // Events are checked on every pass so a long table cannot hold them back.
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R2 = Loads.Word(ctx.R1, 14155992u);
                    // Column address is base + 13374 + R5*2 + R3*8; with R5 = 2 and R3 = 3 that is
                    // base + 13378 + 24 = base + 13402, the halfword at offset 6 of entry 3.
                    ctx.R1 = ctx.R5 << 1;
                    ctx.R0 = ctx.R3 << 3;
                    ctx.R1 += ctx.R0;
                    ctx.R7 = 13374;
                    ctx.R0 = ctx.R2 + ctx.R7;
                    ctx.R1 = ctx.R0 + ctx.R1;
                    ctx.R7 = 0;
                    // The column value is sign-extended; a zero value means the entry is skipped
                    // without comparing it to the roll.
                    ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R7, 3489779713u);
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        diff = ctx.R0 - ctx.R6;
                        ctx.N = (int)diff < 0;
                        ctx.V = (int)((ctx.R0 ^ ctx.R6) & (ctx.R0 ^ diff)) < 0;
                        // An entry is taken when its value is at least the roll, signed. With a
                        // roll of 4500 and values 3000, 0, 6000, entry 2 is chosen, leaving R2 =
                        // base and R4 = 13388.
                        if (ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            found = true;
                            break;
                        }
                    }
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 2, 2, 2);
                    ctx.R4 += 8;
                    ctx.R3 += 1;
                    // The count is read again through the pointer on every pass rather than kept
                    // in a register.
                    ctx.R1 = 0x0203B418;
                    ctx.R0 = Loads.Word(ctx.R1, 411048064u);
                    ctx.R2 = 14308;
                    ctx.R0 += ctx.R2;
                    ctx.R0 = Loads.Word(ctx.R0, 3689536489u);
                    diff = ctx.R3 - ctx.R0;
                    ctx.N = (int)diff < 0;
                    ctx.V = (int)((ctx.R3 ^ ctx.R0) & (ctx.R3 ^ diff)) < 0;
                    if (ctx.N == ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // Second pass: takes the first entry whose column value is nonzero, ignoring the roll.
            if (!found)
            {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 2, 2, 2);
                ctx.R3 = 0;
                ctx.R0 = 0x0203B418;
                ctx.R1 = Loads.Word(ctx.R0, 432609737u);
                ctx.R7 = 14308;
                ctx.R1 += ctx.R7;
                ctx.R1 = Loads.Word(ctx.R1, 1116422795u);
                // R6 now holds the pointer slot address, reloaded into R2 each pass.
                ctx.R6 = ctx.R0;
                diff = ctx.R3 - ctx.R1;
                ctx.N = (int)diff < 0;
                ctx.V = (int)((ctx.R3 ^ ctx.R1) & (ctx.R3 ^ diff)) < 0;
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R4 = 13372;
                    // R1 carries the column offset and grows by 8 per entry, because R5 is reused
                    // as scratch inside this loop.
                    ctx.R1 = ctx.R5 << 1;
                    while (true)
                    {
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        ctx.R2 = Loads.Word(ctx.R6, 424679760u);
                        ctx.R5 = 13374;
                        ctx.R0 = ctx.R2 + ctx.R5;
                        ctx.R0 += ctx.R1;
                        ctx.R7 = 0;
                        ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R7, 3490697231u);
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z)
                        {
                            found = true;
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                        ctx.R4 += 8;
                        ctx.R1 += 8;
                        ctx.R3 += 1;
                        ctx.R5 = 14308;
                        ctx.R0 = ctx.R2 + ctx.R5;
                        ctx.R0 = Loads.Word(ctx.R0, 3688881119u);
                        diff = ctx.R3 - ctx.R0;
                        ctx.N = (int)diff < 0;
                        ctx.V = (int)((ctx.R3 ^ ctx.R0) & (ctx.R3 ^ diff)) < 0;
                        if (ctx.N == ctx.V) break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            // For both passes R2 holds the base and R4 the chosen entry's offset here.
            if (found)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Entry address for ExtractSpeciesIndex is base + R4, e.g. base + 13388 for entry
                // 2.
                uint entry = ctx.R2 + ctx.R4;
                ctx.N = (int)entry < 0;
                ctx.Z = entry == 0;
                ctx.C = entry < ctx.R2;
                ctx.V = (int)((ctx.R2 ^ entry) & (ctx.R4 ^ entry)) < 0;
                ctx.R0 = entry;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803D9E6 | 1;
                Funcs.ExtractSpeciesIndex(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(0x0803D9E6)) return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shift left then arithmetic shift right sign-extends the low 16 bits: 0x00018000
                // becomes 0xFFFF8000.
                ctx.R0 <<= 16;
                uint species = (uint)((int)ctx.R0 >> 16);
                ctx.N = (int)species < 0;
                ctx.Z = species == 0;
                ctx.C = (ctx.R0 & 0x8000u) != 0;
                ctx.R0 = species;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Reached when the count is zero or below or no entry has a nonzero column value;
                // the result is 190 << 1 = 380.
                ctx.R0 = 190;
                uint fallback = ctx.R0 << 1;
                ctx.N = (int)fallback < 0;
                ctx.Z = fallback == 0;
                ctx.C = (ctx.R0 & 0x80000000u) != 0;
                ctx.R0 = fallback;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Epilogue restores R4–R7 from the frame built by the prologue.
            ctx.R4 = Memory.Read32(ctx.R13 + 0, 1191724808u);
            ctx.R5 = Memory.Read32(ctx.R13 + 4, 1191724808u);
            ctx.R6 = Memory.Read32(ctx.R13 + 8, 1191724808u);
            ctx.R7 = Memory.Read32(ctx.R13 + 12, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
            ctx.R13 += 16;
            // The saved LR is popped into R1 and becomes the jump target.
            ctx.R1 = Memory.Read32(ctx.R13, 0u);
            ctx.R13 += 4;
            var __target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(__target, (__target & 1) != 0);

            // A target equal to the entry return address means a normal return to the C# caller.
            if ((__target & ~1u) != ra)
            {
                // Unsigned subtraction wraps for targets below the start, so only 0x0803D972 to
                // 0x0803DA1F (174 bytes) counts as a jump into this method and throws.
                if ((__target & ~1u) - 0x0803D972u < 174u)
                {
                    throw Recomp.JumpError("GetRandomFloorMonsterId", 0x0803DA18u, __target);
                }
                // Any other target is dispatched through Recomp.IndirectJump.
                Recomp.IndirectJump(ctx, __target);
            }
        }

        /* 0x0803DA22 GetSpawnedMonsterLevel */
        /// <summary>Get the level of a spawned monster by matching its species.</summary>
        public static void GetSpawnedMonsterLevel(RecompContext ctx) {
            uint ra = ctx.R14 & ~1u; // Return address with Thumb bit cleared.
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 3, 3, 2, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R13 -= 20;
            Memory.Write32(ctx.R13 + 0, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            Memory.Write32(ctx.R13 + 8, ctx.R6);
            Memory.Write32(ctx.R13 + 12, ctx.R7);
            Memory.Write32(ctx.R13 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
            // The species argument is sign-extended from 16 bits into R7 for matching.
            ctx.R0 = (ctx.R0 << 16);
            ctx.R7 = (uint)((int)ctx.R0 >> 16);
            ctx.R5 = 0;
            ctx.R1 = 0x0203B418;
            ctx.R0 = Loads.Word(ctx.R1, 411048064u);
            ctx.R2 = 14308;
            ctx.R0 += ctx.R2;
            ctx.R0 = Loads.Word(ctx.R0, 3659323932u);
            // Signed compare of index 0 with the count; the loop is skipped when the count is zero
            // or below.
            uint diff = ctx.R5 - ctx.R0;
            ctx.N = (int)diff < 0;
            ctx.C = ctx.R5 >= ctx.R0;
            ctx.V = (int)((ctx.R5 ^ ctx.R0) & (ctx.R5 ^ diff)) < 0;
            bool found = false;
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 0, 0, 1);
                // R6 keeps the pointer slot address, and the base is reread from it on each pass.
                ctx.R6 = ctx.R1;
                ctx.R4 = 13372;
                while (true)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R0 = Loads.Word(ctx.R6, 4031836240u);
                    // Entry address is base + R4, starting at base + 13372 for entry 0.
                    uint entry = ctx.R0 + ctx.R4;
                    ctx.N = (int)entry < 0;
                    ctx.Z = entry == 0;
                    ctx.C = entry < ctx.R0;
                    ctx.V = (int)((ctx.R0 ^ entry) & (ctx.R4 ^ entry)) < 0;
                    ctx.R0 = entry;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0803DA42 | 1;
                    Funcs.ExtractSpeciesIndex(ctx);
                    if (Recomp.IsUnwinding) {
                        if (!Recomp.TryResumeAt(0x0803DA42)) return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // The extracted species is sign-extended the same way as the argument, so both
                    // compare as 16-bit signed values; the first match wins.
                    ctx.R0 = (ctx.R0 << 16);
                    ctx.R0 = (uint)((int)ctx.R0 >> 16);
                    ctx.Z = ctx.R0 == ctx.R7;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        // The entry address is rebuilt because R0 now holds the species rather
                        // than the address.
                        ctx.R0 = Loads.Word(ctx.R6, 4031836240u);
                        entry = ctx.R0 + ctx.R4;
                        ctx.N = (int)entry < 0;
                        ctx.Z = entry == 0;
                        ctx.C = entry < ctx.R0;
                        ctx.V = (int)((ctx.R0 ^ entry) & (ctx.R4 ^ entry)) < 0;
                        ctx.R0 = entry;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0803DA52 | 1;
                        // Whatever ExtractLevel leaves in R0 is returned unchanged.
                        Funcs.ExtractLevel(ctx);
                        if (Recomp.IsUnwinding) {
                            if (!Recomp.TryResumeAt(0x0803DA52)) return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        found = true;
                        break;
                    }
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                    ctx.R4 += 8;
                    ctx.R5 = ctx.R5 + 1;
                    // R5 counts entries and the count is reread through the pointer each pass.
                    ctx.R0 = Loads.Word(ctx.R6, 406853696u);
                    ctx.R1 = 14308;
                    ctx.R0 += ctx.R1;
                    ctx.R0 = Loads.Word(ctx.R0, 3689208804u);
                    diff = ctx.R5 - ctx.R0;
                    ctx.N = (int)diff < 0;
                    ctx.C = ctx.R5 >= ctx.R0;
                    ctx.V = (int)((ctx.R5 ^ ctx.R0) & (ctx.R5 ^ diff)) < 0;
                    if (ctx.N == ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // With no matching species or a count of zero or below, the result is 1.
            if (!found)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 1;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            ctx.R4 = Memory.Read32(ctx.R13 + 0, 1191724808u);
            ctx.R5 = Memory.Read32(ctx.R13 + 4, 1191724808u);
            ctx.R6 = Memory.Read32(ctx.R13 + 8, 1191724808u);
            ctx.R7 = Memory.Read32(ctx.R13 + 12, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
            ctx.R13 += 16;
            // The saved LR is popped into R1 as the return target.
            ctx.R1 = Memory.Read32(ctx.R13, 937703396u);
            ctx.R13 += 4;
            var __target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(__target, (__target & 1) != 0);

            if ((__target & ~1u) != ra)
            {
                // Only targets from 0x0803DA22 to 0x0803DA7B (90 bytes) count as a jump back into
                // this method.
                if ((__target & ~1u) - 0x0803DA22u < 90u)
                {
                    throw Recomp.JumpError("GetSpawnedMonsterLevel", 0x0803DA76u, __target);
                }
                Recomp.IndirectJump(ctx, __target);
            }
        }
    }
}
