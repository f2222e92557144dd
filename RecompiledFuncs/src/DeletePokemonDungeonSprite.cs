/*
 * Three routines run ARM Thumb-style code against a shared RecompContext. They use R0–R3 for
 * arguments, R13 as the stack pointer and R14 as the return address, and they charge every step to
 * Scheduler.Cycles so timed events fire on schedule. DeletePokemonDungeonSprite and
 * UpdateDungeonPokemonSprite2 first check the global word at 0x203B0D8, then look a sprite up by
 * id and either clear it or copy values into it. ShowFriendAreasMap_Async sets up state reached
 * through the word at 0x203B0E4, loops over location and area choices until one ends the loop, and
 * then runs its teardown calls. Each call site sets R14 first, and afterwards returns early if
 * Recomp.IsUnwinding is set and TryResumeAt rejects that resume address.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes a sprite id in R0. When the word at 0x203B0D8 is non-zero, it calls GetSpriteById
        /// with that id; if the returned value is non-zero, it calls MemoryClear8 with that value
        /// and 0x40. R14 is pushed and later popped into R0 for the return jump, so at exit R0
        /// holds the return address, not a result.
        /// </summary>
        public static void DeletePokemonDungeonSprite(RecompContext ctx)
        {
            // Incoming return address
            uint Stack0000 = ctx.R14 & ~1u;
            // Cycles are charged before any work. If the total has reached the next scheduled
            // event, HandleEvents runs first so timed work is not held back by this call.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            {
                uint r13 = ctx.R13;
                // Pushes the return address one word below the stack pointer; the epilogue reads
                // it back from the same slot.
                Memory.Write32(r13 - 4, ctx.R14);
                ctx.R13 = r13 - 4;
                // The id moves to R1 because R0 is about to hold the global word; it is copied
                // back before GetSpriteById.
                ctx.R1 = ctx.R0;
                ctx.R0 = 0x203B0D8;
                ctx.R0 = Loads.Word(ctx.R0, 0xD007D007);
            }
            {
                // Compare with zero: only Z decides the branch. With a zero subtrahend, C always
                // comes out set and V always clear.
                uint result0 = ctx.R0;
                uint value1 = 0;
                uint result1 = result0 - value1;
                ctx.N = (int)result1 < 0;
                ctx.Z = result1 == 0;
                ctx.C = result0 >= value1;
                ctx.V = (((result0 ^ value1) & (result0 ^ result1)) >> 31) != 0;
            }
            // When the global word is 0, both calls are skipped and control goes straight to the
            // epilogue.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    // Adding 0 copies R1 into R0 while setting flags, which restores the id as
                    // GetSpriteById's argument.
                    uint value0 = ctx.R1;
                    uint value1 = 0;
                    uint result0 = value0 + value1;
                    ctx.N = (int)result0 < 0;
                    ctx.Z = result0 == 0;
                    ctx.C = result0 < value0;
                    ctx.V = (((value0 ^ result0) & (value1 ^ result0)) >> 31) != 0;
                    ctx.R0 = result0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 is set to the address just after the call with bit 0 set; the unwinding
                // check below uses the same address with bit 0 cleared.
                ctx.R14 = 0x800F947;
                Funcs.GetSpriteById(ctx);
// If an unwind is under way and TryResumeAt does not accept this resume point, control leaves at
// once and skips the rest of the method, including the epilogue.
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800F946U)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint result0 = ctx.R0;
                    uint value1 = 0;
                    uint result1 = result0 - value1;
                    ctx.N = (int)result1 < 0;
                    ctx.Z = result1 == 0;
                    ctx.C = result0 >= value1;
                    ctx.V = (((result0 ^ value1) & (result0 ^ result1)) >> 31) != 0;
                }
                // A zero result from GetSpriteById means there is no sprite, so MemoryClear8 is
                // skipped.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint value0 = 0x40;
                        ctx.N = (int)value0 < 0;
                        ctx.Z = value0 == 0;
                        // R0 still holds the value from GetSpriteById, so MemoryClear8 gets that
                        // value in R0 and 0x40 (64) in R1.
                        ctx.R1 = value0;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x800F951;
                    Funcs.MemoryClear8(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800F950U)) { return; }
                }
            }
            // Pops the saved return address into R0 and raises R13 by 4, balancing the push at
            // entry.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            {
                uint r13 = ctx.R13;
                uint address0 = r13;
                ctx.R0 = Memory.Read32(address0, 0xB0D8B0D8);
                ctx.R13 = r13 + 4;
                uint ReturnDest = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(ReturnDest, (ReturnDest & 1) != 0);
                // A popped address equal to the one seen on entry is a normal return to the
                // caller. Any other address from 0x800F936 to 0x800F957 raises JumpError; anything
                // else goes to IndirectJump.
                if ((ReturnDest & ~1u) != Stack0000)
                {
                    if ((ReturnDest & ~1u) >= 0x800F936 && (ReturnDest & ~1u) < 0x800F958)
                    {
                        throw Recomp.JumpError("DeletePokemonDungeonSprite", 0x800F952, ReturnDest);
                    }
                    Recomp.IndirectJump(ctx, ReturnDest);
                }
            }
        }
        /// <summary>
        /// Takes a sprite id in R0 and three more values in R1–R3, parking them in R4, R6, R5 and
        /// R7 so they survive the call to GetSpriteById. If the word at 0x203B0D8 is non-zero and a
        /// sprite is found, it copies a word read through R1 to offset 20 and the low byte of R3 to
        /// offset 17. It also copies the words at R2 and R2+12 to offsets 24 and 28 of that sprite.
        /// </summary>
        public static void UpdateDungeonPokemonSprite2(RecompContext ctx)
        {
            // Incoming return address
            uint Stack0000 = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            {
                // Pushes R4–R7 and R14 in ascending order from R13-20. With R13 = 0x3007F00, R4
                // goes to 0x3007EEC and R14 to 0x3007EFC.
                uint r13 = ctx.R13;
                uint address0 = r13 - 20;
                Memory.Write32(address0, ctx.R4);
                Memory.Write32(address0 + 4, ctx.R5);
                Memory.Write32(address0 + 8, ctx.R6);
                Memory.Write32(address0 + 12, ctx.R7);
                Memory.Write32(address0 + 16, ctx.R14);
                // Consecutive stores cost less than separate ones, so CPUTiming's discount for
                // five words from this address is subtracted.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(address0, 5);
                ctx.R13 = r13 - 20;
                // The order matters: the writes below read R6 for offset 20, R5 for offsets 24 and
                // 28, and R7 for offset 17.
                ctx.R4 = ctx.R0;
                ctx.R6 = ctx.R1;
                ctx.R5 = ctx.R2;
                ctx.R7 = ctx.R3;
                ctx.R0 = 0x203B0D8;
                ctx.R0 = Loads.Word(ctx.R0, 0xD00CD00C);
            }
            {
                uint result0 = ctx.R0;
                uint value1 = 0;
                uint result1 = result0 - value1;
                ctx.N = (int)result1 < 0;
                ctx.Z = result1 == 0;
                ctx.C = result0 >= value1;
                ctx.V = (((result0 ^ value1) & (result0 ^ result1)) >> 31) != 0;
            }
            // A zero global word means no lookup and no writes.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint value0 = ctx.R4;
                    uint value1 = 0;
                    uint result0 = value0 + value1;
                    ctx.N = (int)result0 < 0;
                    ctx.Z = result0 == 0;
                    ctx.C = result0 < value0;
                    ctx.V = (((value0 ^ result0) & (value1 ^ result0)) >> 31) != 0;
                    ctx.R0 = result0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x800F971;
                Funcs.GetSpriteById(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800F970U)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The sprite value moves to R3 because R0 is reused for each loaded word below.
                ctx.R3 = ctx.R0;
                {
                    uint result0 = ctx.R3;
                    uint value1 = 0;
                    uint result1 = result0 - value1;
                    ctx.N = (int)result1 < 0;
                    ctx.Z = result1 == 0;
                    ctx.C = result0 >= value1;
                    ctx.V = (((result0 ^ value1) & (result0 ^ result1)) >> 31) != 0;
                }
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 0, 6, 1);
                    // Only the low byte of R7 is stored at offset 17; for example, R7 = 0x1234
                    // stores 0x34. The two reads through R5 use offsets 0 and 12.
                    ctx.R0 = Loads.Word(ctx.R6, 0x745F745Fu);
                    Memory.Write32(ctx.R3 + 20, ctx.R0);
                    Memory.Write8(ctx.R3 + 17, (byte)ctx.R7);
                    ctx.R0 = Loads.Word(ctx.R5, 0x68E868E8);
                    Memory.Write32(ctx.R3 + 24, ctx.R0);
                    ctx.R0 = Loads.Word(ctx.R5 + 12, 0xBCF0BCF0);
                    Memory.Write32(ctx.R3 + 28, ctx.R0);
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                // Restores R4–R7 from the four words pushed at entry, then pops the saved R14
                // separately into R0 for the return jump. R13 ends 20 above its value after the
                // push.
                uint r13 = ctx.R13;
                uint address0 = r13;
                ctx.R4 = Memory.Read32(address0, 0x47004700);
                ctx.R5 = Memory.Read32(address0 + 4, 0x47004700);
                ctx.R6 = Memory.Read32(address0 + 8, 0x47004700);
                ctx.R7 = Memory.Read32(address0 + 12, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(address0, 4);
                ctx.R13 = r13 + 16;
                uint address1 = ctx.R13;
                ctx.R0 = Memory.Read32(address1, 0x0);
                ctx.R13 = address1 + 4;
                uint ReturnDest = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(ReturnDest, (ReturnDest & 1) != 0);
                if ((ReturnDest & ~1u) != Stack0000)
                {
                    // Same return check as the first routine, with 0x800F95A to 0x800F98F as the
                    // JumpError range.
                    if ((ReturnDest & ~1u) >= 0x800F95A && (ReturnDest & ~1u) < 0x800F990)
                    {
                        throw Recomp.JumpError("UpdateDungeonPokemonSprite2", 0x800F988, ReturnDest);
                    }
                    Recomp.IndirectJump(ctx, ReturnDest);
                }
            }
        }
        /// <summary>
        /// Takes a pointer in R0, kept in R6, to a record. The bytes at offsets 4 and 5 and the
        /// word at offset 8 feed the setup, and the byte at offset 12 receives the outcome. After a
        /// chain of setup calls, it repeats ChooseLocation_Async and acts on results 1, 2 and 3
        /// until an area is chosen or two words of the shared block match. It then runs the
        /// fade-out and teardown calls.
        /// </summary>
        public static void ShowFriendAreasMap_Async(RecompContext ctx)
        {
            // Incoming return address
            uint Stack0000 = ctx.R14 & ~1u;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(7, 5, 3, 4, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            {
                // Pushes R4–R7 and R14 as UpdateDungeonPokemonSprite2 does, then lowers R13 by
                // another 8. This leaves two local words, at R13 and R13+4, that the loop passes
                // to ChooseLocation_Async.
                uint r13 = ctx.R13;
                uint address0 = r13 - 20;
                Memory.Write32(address0, ctx.R4);
                Memory.Write32(address0 + 4, ctx.R5);
                Memory.Write32(address0 + 8, ctx.R6);
                Memory.Write32(address0 + 12, ctx.R7);
                Memory.Write32(address0 + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(address0, 5);
                ctx.R13 = r13 - 20;
                ctx.R13 = ctx.R13 - 8;
                ctx.R6 = ctx.R0;
                // The word at record offset 8 is stored at 0x203B0E4. Later steps reload it
                // through R4 as the base for every 0x4xxx offset, so this store has to come first.
                ctx.R4 = 0x203B0E4;
                ctx.R0 = Loads.Word(ctx.R6 + 8, 0x49214921u);
                Memory.Write32(ctx.R4, ctx.R0);
                ctx.R1 = 0x2026E4E;
                ctx.R2 = 0x1010;
            }
            {
                // Adding 0 copies 0x1010 into R0 for the halfword store to 0x2026E4E; only C and V
                // are updated here.
                uint value0 = ctx.R2;
                uint value1 = 0;
                uint result0 = value0 + value1;
                ctx.C = result0 < value0;
                ctx.V = (((value0 ^ result0) & (value1 ^ result0)) >> 31) != 0;
                ctx.R0 = result0;
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                // Sets the arguments for sub_80095CC: R0 = 0 here and R1 = 0x14 just below.
                ctx.R0 = 0;
            }
            {
                uint value0 = 0x14;
                ctx.N = (int)value0 < 0;
                ctx.Z = value0 == 0;
                ctx.R1 = value0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800F9AD;
            Funcs.sub_80095CC(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800F9ACU)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                // UpdateFadeInTile receives 2 in R0.
                uint value0 = 0x2;
                ctx.N = (int)value0 < 0;
                ctx.Z = value0 == 0;
                ctx.R0 = value0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800F9B3;
            Funcs.UpdateFadeInTile(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800F9B2U)) { return; }
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(4, 4, 4, 4, 2);
            // Loads the base word from 0x203B0E4. The constant 0x80D3570 goes to base+0x4014, and
            // the byte at record offset 5 goes to base+0x4A2C.
            ctx.R1 = Loads.Word(ctx.R4, 0x180A180A);
            ctx.R0 = 0x4014;
            ctx.R2 = ctx.R1 + ctx.R0;
            ctx.R0 = 0x80D3570;
            Memory.Write32(ctx.R2, ctx.R0);
            ctx.R0 = Memory.Read8(ctx.R6 + 5, 0x18891889);
            ctx.R2 = 0x4A2C;
            {
                uint value0 = ctx.R1;
                uint value1 = ctx.R2;
                uint result0 = value0 + value1;
                ctx.C = result0 < value0;
                ctx.V = (((value0 ^ result0) & (value1 ^ result0)) >> 31) != 0;
                ctx.R1 = result0;
            }
            {
                uint value0 = 0;
                ctx.N = (int)value0 < 0;
                ctx.Z = value0 == 0;
                // R5 is set to 0 here; it is later written as a zero byte to 0x202DE19.
                ctx.R5 = value0;
                Memory.Write8(ctx.R1, (byte)ctx.R0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800F9CB;
            Funcs.FriendAreasMap_InitGfx(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800F9CAU)) { return; }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 4, 4, 3, 1);
            // R0–R3 are not kept across calls, so the base is reloaded from 0x203B0E4 after each
            // call that needs it.
            ctx.R0 = Loads.Word(ctx.R4, 0x18811881);
            ctx.R2 = 0x4A28;
            ctx.R1 = ctx.R0 + ctx.R2;
            ctx.R2 = 0x1;
            // 0 - 1 wraps to 0xFFFFFFFF, which is stored as a word at base+0x4A28 and at
            // base+0x4A1C.
            ctx.R2 = 0 - ctx.R2;
            Memory.Write32(ctx.R1, ctx.R2);
            ctx.R1 = 0x4A1C;
            {
                uint value0 = ctx.R0;
                uint value1 = ctx.R1;
                uint result0 = value0 + value1;
                ctx.N = (int)result0 < 0;
                ctx.Z = result0 == 0;
                ctx.C = result0 < value0;
                ctx.V = (((value0 ^ result0) & (value1 ^ result0)) >> 31) != 0;
                ctx.R0 = result0;
                Memory.Write32(ctx.R0, ctx.R2);
                // The byte at record offset 4 becomes InitMapLocations' argument in R0.
                ctx.R0 = Memory.Read8(ctx.R6 + 4, 0xF93DF93D);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800F9E3;
            Funcs.InitMapLocations(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800F9E2U)) { return; }
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(5, 4, 4, 5, 2);
            ctx.R0 = Loads.Word(ctx.R4, 0x18811881);
            // R2 becomes 0x4A24, so the word at base+0x4A24 is copied to base+0x4A20.
            ctx.R2 = 0x4A20;
            ctx.R1 = ctx.R0 + ctx.R2;
            ctx.R2 = ctx.R2 + 4;
            {
                uint value0 = ctx.R0;
                uint value1 = ctx.R2;
                uint result0 = value0 + value1;
                ctx.C = result0 < value0;
                ctx.V = (((value0 ^ result0) & (value1 ^ result0)) >> 31) != 0;
                ctx.R0 = result0;
                ctx.R0 = Loads.Word(ctx.R0, 0x49144914);
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R1 = 0x202DE18;
            }
            {
                // Stores 0xFF at 0x202DE18 and the zero in R5 at the next byte, 0x202DE19.
                uint value0 = 0xff;
                ctx.N = (int)value0 < 0;
                ctx.Z = value0 == 0;
                ctx.R0 = value0;
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                ctx.R0 = 0x202DE19;
                Memory.Write8(ctx.R0, (byte)ctx.R5);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800F9FF;
            Funcs.PlayFriendAreasMapBGM(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800F9FEU)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // R7 holds the address of the second local word for the whole loop; the first local
            // word is at R13 itself.
            ctx.R7 = ctx.R13 + 4;
            // Tells the exit code whether an area byte was stored at record offset 12. The only
            // other way out of the loop stores a zero byte there instead.
            bool areaChosen = false;
            while (true)
            {
                // Each pass is charged and checks pending events before calling
                // ChooseLocation_Async, so scheduled events still run however many passes the loop
                // takes.
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 1, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                // Both local words are zeroed on every pass, then their addresses go to
                // ChooseLocation_Async in R0 and R1.
                ctx.R5 = 0;
                Memory.Write32(ctx.R13, ctx.R5);
                Memory.Write32(ctx.R13 + 4, ctx.R5);
                ctx.R0 = ctx.R13;
                {
                    uint value0 = ctx.R7;
                    uint value1 = 0;
                    uint result0 = value0 + value1;
                    ctx.N = (int)result0 < 0;
                    ctx.Z = result0 == 0;
                    ctx.C = result0 < value0;
                    ctx.V = (((value0 ^ result0) & (value1 ^ result0)) >> 31) != 0;
                    ctx.R1 = result0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x800FA0F;
                Funcs.ChooseLocation_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800FA0EU)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // Result 1: the two local words are read back and passed with R2 = 0x32 (50)
                    // to MoveToNewLocation_Async, and the loop starts over.
                    uint result0 = ctx.R0;
                    uint value1 = 1;
                    uint result1 = result0 - value1;
                    ctx.Z = result1 == 0;
                    ctx.C = result0 >= value1;
                    ctx.V = (((result0 ^ value1) & (result0 ^ result1)) >> 31) != 0;
                }
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                    ctx.R0 = Loads.Word(ctx.R13, 0x22322232);
                    ctx.R1 = Loads.Word(ctx.R13 + 4, 0xF000F000);
                    {
                        uint value0 = 0x32;
                        ctx.N = (int)value0 < 0;
                        ctx.Z = value0 == 0;
                        ctx.R2 = value0;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x800FA1D;
                    Funcs.MoveToNewLocation_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800FA1CU)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    continue;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // Result 2: ChooseAreaInLocation_Async decides whether the loop ends.
                    uint result0 = ctx.R0;
                    uint value1 = 2;
                    uint result1 = result0 - value1;
                    ctx.N = (int)result1 < 0;
                    ctx.Z = result1 == 0;
                    ctx.C = result0 >= value1;
                    ctx.V = (((result0 ^ value1) & (result0 ^ result1)) >> 31) != 0;
                }
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x800FA55;
                    Funcs.ChooseAreaInLocation_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800FA54U)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Shifting left by 24 keeps just the low byte for the zero test. For example,
                    // 0x100 becomes 0 and the loop repeats, while 0x01 becomes 0x01000000 and an
                    // area counts as chosen.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        continue;
                    }
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 2);
                    ctx.R0 = Loads.Word(ctx.R4, 0x18401840);
                    ctx.R1 = 0x4DF4;
                    {
                        uint value0 = ctx.R0;
                        uint value1 = ctx.R1;
                        uint result0 = value0 + value1;
                        ctx.N = (int)result0 < 0;
                        ctx.Z = result0 == 0;
                        ctx.C = result0 < value0;
                        ctx.V = (((value0 ^ result0) & (value1 ^ result0)) >> 31) != 0;
                        ctx.R0 = result0;
                    }
                    // The chosen area is the byte at base+0x4DF4, copied to record offset 12.
                    ctx.R0 = Memory.Read8(ctx.R0, 0xE015E015);
                    Memory.Write8(ctx.R6 + 12, (byte)ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    areaChosen = true;
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Result 3 compares the words at base+0x4A18 and base+0x4A20, with R2 = 0x4A18 +
                // 8. Only Z is set here; the other flags keep their values from the compare with
                // 2.
                ctx.Z = ctx.R0 - 3 == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 1, 2, 2, 2);
                    ctx.R0 = Loads.Word(ctx.R4, 0x18811881);
                    ctx.R2 = 0x4A18;
                    ctx.R1 = ctx.R0 + ctx.R2;
                    ctx.R2 = ctx.R2 + 8;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R1 = Loads.Word(ctx.R1, 0x42814281);
                    ctx.R0 = Loads.Word(ctx.R0, 0xD006D006);
                    {
                        uint result0 = ctx.R1;
                        uint value1 = ctx.R0;
                        uint result1 = result0 - value1;
                        ctx.N = (int)result1 < 0;
                        ctx.Z = result1 == 0;
                        ctx.C = result0 >= value1;
                        ctx.V = (((result0 ^ value1) & (result0 ^ result1)) >> 31) != 0;
                    }
                    // Equal words end the loop without a choice, so the zero byte is written to
                    // offset 12 below.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    // Otherwise MoveToNewLocation_Async runs with R0 = the word from base+0x4A20,
                    // R1 = 0 and R2 = 0xA (10), and the loop repeats. Any result other than 1, 2
                    // or 3 also repeats the loop.
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R1 = 0;
                    {
                        uint value0 = 0xA;
                        ctx.N = (int)value0 < 0;
                        ctx.Z = value0 == 0;
                        ctx.R2 = value0;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x800FA8B;
                    Funcs.MoveToNewLocation_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800FA8AU)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // Stores the low byte of R5, which the last loop pass set to 0.
            if (!areaChosen)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                Memory.Write8(ctx.R6 + 12, (byte)ctx.R5);
            }
            // Teardown runs in a fixed order: FriendAreasMap_FadeOut_Async, then
            // FriendAreasMap_CloseFiles, then nullsub_16.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800FA97;
            Funcs.FriendAreasMap_FadeOut_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800FA96U)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800FA9B;
            Funcs.FriendAreasMap_CloseFiles(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800FA9AU)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800FA9F;
            Funcs.nullsub_16(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800FA9EU)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Drops the two local words before popping R4–R7 and the return address.
            ctx.R13 = ctx.R13 + 8;
            {
                uint r13 = ctx.R13;
                uint address0 = r13;
                ctx.R4 = Memory.Read32(address0, 0x47004700);
                ctx.R5 = Memory.Read32(address0 + 4, 0x47004700);
                ctx.R6 = Memory.Read32(address0 + 8, 0x47004700);
                ctx.R7 = Memory.Read32(address0 + 12, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(address0, 4);
                ctx.R13 = r13 + 16;
                uint address1 = ctx.R13;
                ctx.R0 = Memory.Read32(address1, 0x0);
                ctx.R13 = address1 + 4;
                uint ReturnDest = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(ReturnDest, (ReturnDest & 1) != 0);
                if ((ReturnDest & ~1u) != Stack0000)
                {
                    // Addresses from 0x800F992 to 0x800FAA5 that differ from the entry address
                    // raise JumpError; any other mismatch goes to IndirectJump.
                    if ((ReturnDest & ~1u) >= 0x800F992 && (ReturnDest & ~1u) < 0x800FAA6)
                    {
                        throw Recomp.JumpError("ShowFriendAreasMap_Async", 0x800FAA4, ReturnDest);
                    }
                    Recomp.IndirectJump(ctx, ReturnDest);
                }
            }
        }
    }
}
