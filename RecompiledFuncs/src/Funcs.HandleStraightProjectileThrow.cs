/*
 * Moves an entity block across a grid one cell per pass and reports an outcome. The block sits at
 * offset 192 of a global structure, and it starts on the cell given through R2. Each pass steps
 * along an entry of a table of signed (x, y) halfword pairs chosen by R8, draws the step as six
 * sub-moves, then looks at the tile it lands on. Occupants found on tiles go into a list of up to
 * 64 eight-byte stack records. The loop leaves an outcome of 0, 1 or 2 in R10; then every record
 * gets its messages, and the outcome picks SpawnDroppedItem, a logged message or nothing. All
 * callees share the ctx registers, so each call's inputs are loaded into R0-R3 and stack slots
 * just before it.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Entry contract as the body uses it: R0 is an entity pointer kept in R9 throughout; R1 is
        /// kept at sp+532 and passed on to several callees; R2 points at two signed halfwords
        /// giving the starting x and y; R3 is the first table index and is kept in R8. A fifth
        /// argument sits at the caller's stack top. Its byte 0 and byte 1 steer branches, and its
        /// signed halfword at +2 caps the number of passes.
        /// </summary>
        public static void HandleStraightProjectileThrow(RecompContext ctx)
        {
            // Return address with bit 0 cleared. The epilogue compares the popped address against
            // it to choose between a plain C# return and an indirect jump.
            uint _return = ctx.R14 & ~1U;
            // Cycles are charged per block of guest work; whenever the running count reaches
            // Scheduler.NextEvent, pending events run before going on. The same check sits at the
            // top of every loop, so long loops still let events fire.
            Scheduler.Cycles += 9 + CPUTiming.ROMFetch(22, 10, 10, 10, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Stores R4-R7 and R14 in ascending order starting 20 bytes below the current stack
            // pointer. R13 is moved only after all five stores, and the epilogue pops them in the
            // same order.
            uint sp_20 = ctx.R13;
            uint lr_20 = sp_20 - 20;
            Memory.Write32(lr_20, ctx.R4);
            Memory.Write32(lr_20 + 4, ctx.R5);
            Memory.Write32(lr_20 + 8, ctx.R6);
            Memory.Write32(lr_20 + 12, ctx.R7);
            Memory.Write32(lr_20 + 16, ctx.R14);
            // The multi-word store gets a cycle adjustment from CPUTiming.SequentialSaving, which
            // is subtracted from the running count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(lr_20, 5);
            ctx.R13 = sp_20 - 20;
            // R8-R10 are copied through R5-R7 and pushed as a second 12-byte block. The epilogue
            // pops this block into R3-R5 and moves it back into R8-R10, so the caller gets its
            // R8-R10 back even though this method uses them as working state.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint sp_12 = ctx.R13;
            uint lr_12 = sp_12 - 12;
            Memory.Write32(lr_12, ctx.R5);
            Memory.Write32(lr_12 + 4, ctx.R6);
            Memory.Write32(lr_12 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(lr_12, 3);
            ctx.R13 = sp_12 - 12;
            // 4294966720 is 2^32 - 576, so adding it wraps and lowers R13 by 576. The epilogue
            // adds 144 << 2 = 576 back. The frame holds the outgoing stacked arguments at sp+0 and
            // sp+4, the record list at sp+8 up to sp+519 (64 x 8 bytes), a buffer at sp+520, a
            // packed word at sp+528, and scalars from sp+532 to sp+572.
            ctx.R4 = 4294966720U;
            ctx.R13 = ctx.R13 + ctx.R4;
            // The incoming R0 entity moves to R9, which callees receive as R0 again and again
            // below.
            ctx.R9 = ctx.R0;
            // sp+532 keeps the incoming R1 for the whole call. It is copied into the entity block
            // and passed to sub_8045BF8, sub_8045C08, sub_80479B8 and SpawnDroppedItem.
            Memory.Write32(ctx.R13 + 532, ctx.R1);
            // R6 holds the address of a global pointer; the word loaded through it is the base of
            // the structure that every fixed offset below is added to. The same address is used
            // again just before the stepping loop.
            ctx.R6 = 33797144U;
            ctx.R1 = Loads.Word(ctx.R6, 419961096U);
            ctx.R4 = 98832U;
            ctx.R0 = ctx.R1 + ctx.R4;
            // A byte at base+98832 is read once here and stored at sp+544. Every animation
            // sub-step passes it as R1 to sub_80462AC.
            ctx.R0 = Memory.Read8(ctx.R0, 1184384664U);
            Memory.Write32(ctx.R13 + 544, ctx.R0);
            ctx.R8 = ctx.R3;
            ctx.R7 = ctx.R1;
            // R7 = base+192 is the entity block for the rest of the method. Its word at +0 is set
            // to 3 and its bytes at +32, +34 and +36 are set to 1, 0 and 0. The 0 in R4 is reused
            // for the byte stores and for the word at +28.
            ctx.R7 = ctx.R7 + 192;
            ctx.R0 = 3U;
            Memory.Write32(ctx.R7, ctx.R0);
            ctx.R0 = ctx.R1;
            ctx.R0 = ctx.R0 + 228;
            ctx.R4 = 0U;
            Memory.Write8(ctx.R0, (byte)ctx.R4);
            ctx.R0 = ctx.R0 - 4;
            ctx.R5 = 1U;
            Memory.Write8(ctx.R0, (byte)ctx.R5);
            ctx.R0 = ctx.R0 + 2;
            Memory.Write8(ctx.R0, (byte)ctx.R4);
            ctx.R0 = Loads.Word(ctx.R13 + 532, 1643930108U);
            // The incoming R1, reloaded from its stack slot, is stored at R7+112.
            Memory.Write32(ctx.R7 + 112, ctx.R0);
            Memory.Write32(ctx.R7 + 28, ctx.R4);
            ctx.R0 = Loads.Word(ctx.R2, 553656576U);
            // A single word copy takes both start halfwords: x lands at R7+4 and y at R7+6. The
            // stepping code later reads and writes those two halfwords separately.
            Memory.Write32(ctx.R7 + 4, ctx.R0);
            ctx.R1 = 0U;
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R1, 403249161U);
            // x becomes ((x*3) << 3 + 4) << 8 = x*6144 + 1024. For x = 2: 6, then 48, then 52,
            // then 13312.
            ctx.R1 = ctx.R0 << 1;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R1 = ctx.R1 << 3;
            ctx.R1 = ctx.R1 + 4;
            ctx.R1 = ctx.R1 << 8;
            ctx.R3 = 2U;
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 403838994U);
            // y becomes (y*3) << 11 = y*6144, so y = 1 gives 6144. Only x gets the extra 1024.
            ctx.R2 = ctx.R0 << 1;
            ctx.R2 = ctx.R2 + ctx.R0;
            ctx.R2 = ctx.R2 << 11;
            // R0 = R7 is the entity block handed to SetEntityPixelPos, with the x and y values
            // computed above in R1 and R2.
            uint d_0 = ctx.R7;
            uint d_1 = 0U;
            uint res_2 = d_0 + d_1;
            ctx.N = (int)res_2 < 0;
            ctx.Z = res_2 == 0;
            ctx.C = res_2 < d_0;
            ctx.V = ((((d_0 ^ res_2) & (d_1 ^ res_2))) >> 31) != 0;
            ctx.R0 = res_2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the resume address with bit 0 set. After the call, if Recomp is unwinding
            // and TryResumeAt rejects that same address without bit 0, the method returns at once.
            // That skips everything after, including the stack restore. Every call below follows
            // this pattern.
            ctx.R14 = 134509043U;
            Funcs.SetEntityPixelPos(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134509042U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 1, 0);
            // R4 still holds the 0 set before SetEntityPixelPos, because this method does not
            // reassign it in between. That 0 clears the halfword at R7+38 and the flag at sp+548.
            Memory.Write16(ctx.R7 + 38, (ushort)ctx.R4);
            Memory.Write32(ctx.R13 + 548, ctx.R4);
            ctx.R0 = ctx.R9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134509053U;
            // The flag at sp+548 can become 1 only when GetEntityType(R9) returns exactly 1. Any
            // other type leaves it 0.
            Funcs.GetEntityType(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134509052U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint d_3 = ctx.R0;
            uint d_4 = 1U;
            uint res_5 = d_3 - d_4;
            ctx.Z = res_5 == 0;
            ctx.C = d_3 >= d_4;
            ctx.V = ((((d_3 ^ d_4) & (d_3 ^ res_5))) >> 31) != 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R9;
                // HasHeldItem is called with R9 and the constant 42.
                uint d_6 = 42U;
                ctx.N = (int)d_6 < 0;
                ctx.Z = d_6 == 0;
                ctx.R1 = d_6;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134509065U;
                Funcs.HasHeldItem(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134509064U)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 0, 0, 0);
                // Keeps only the low result byte v, then (-v | v) >> 31 gives 1 for any nonzero v
                // and 0 for zero. For v = 5, -5 = 0xFFFFFFFB, and OR with 5 keeps bit 31 set, so
                // the result is 1. The 0/1 value goes into sp+548, which later sets sub_80479B8's
                // R1.
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = ctx.R0 >> 24;
                ctx.R1 = (uint)(-ctx.R0);
                ctx.R1 = ctx.R1 | ctx.R0;
                ctx.R1 = ctx.R1 >> 31;
                Memory.Write32(ctx.R13 + 548, ctx.R1);
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(1, 3, 3, 3, 2);
            // The pass budget is the signed halfword at fifth argument +2, kept at sp+536. It is
            // decremented at the end of each pass that does not exit earlier. A budget of 3 allows
            // at most three passes, and a budget of 0 or less still runs one full pass.
            ctx.R0 = Loads.Word(ctx.R13 + 608, 1581276736U);
            ctx.R1 = 2U;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 570434048U);
            Memory.Write32(ctx.R13 + 536, ctx.R0);
            ctx.R2 = 0U;
            // sp+540 is the count of occupant records written so far. It starts at 0 and later
            // decides how many times the message loop runs.
            Memory.Write32(ctx.R13 + 540, ctx.R2);
            ctx.R0 = Loads.Word(ctx.R6, 415242432U);
            ctx.R3 = 114782U;
            ctx.R0 = ctx.R0 + ctx.R3;
            // The byte at base+114782 gets R5, still 1 from the entity setup. The same byte is
            // cleared to 0 right after the stepping loop, so it is 1 for the whole loop.
            Memory.Write8(ctx.R0, (byte)ctx.R5);
            while (true)
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // R10 keeps the packed x/y word from before this pass's step. The blocked-tile
                // exit writes it back to R7+4.
                ctx.R4 = Loads.Word(ctx.R7 + 4, 2576914840U);
                ctx.R10 = ctx.R4;
                ctx.R1 = Loads.Word(ctx.R13 + 608, 671098880U);
                // Byte 1 of the fifth argument is nonzero and byte 0 is zero: only in that case is
                // the cell ahead probed and R8 possibly changed before stepping.
                ctx.R0 = Memory.Read8(ctx.R1 + 1, 3493646396U);
                uint d_7 = ctx.R0;
                ctx.Z = d_7 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Memory.Read8(ctx.R1, 3510227257U);
                    uint d_8 = ctx.R0;
                    ctx.Z = d_8 == 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // Probes the cell one step ahead: x = signed halfword at R7+4 plus entry
                        // R8's first halfword, and y = R7+6 plus its second. The table at
                        // 135218248 has 4-byte entries, so R8 << 2 is the byte offset.
                        Scheduler.Cycles += 5 + CPUTiming.ROMFetch(8, 1, 4, 1, 4);
                        ctx.R2 = 4U;
                        ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R2, 1178814019U);
                        ctx.R2 = 135218248U;
                        ctx.R3 = ctx.R8;
                        ctx.R4 = ctx.R3 << 2;
                        ctx.R2 = ctx.R4 + ctx.R2;
                        ctx.R3 = 0U;
                        ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 587604742U);
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R3 = 6U;
                        ctx.R1 = Loads.SignedHalfword(ctx.R7 + ctx.R3, 1590845138U);
                        ctx.R3 = 2U;
                        ctx.R2 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 4026724354U);
                        uint d_9 = ctx.R1;
                        uint d_10 = ctx.R2;
                        uint res_11 = d_9 + d_10;
                        ctx.N = (int)res_11 < 0;
                        ctx.Z = res_11 == 0;
                        ctx.C = res_11 < d_9;
                        ctx.V = ((((d_9 ^ res_11) & (d_10 ^ res_11))) >> 31) != 0;
                        ctx.R1 = res_11;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134509147U;
                        Funcs.GetTile(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134509146U)) return;
                        // GetTile's result is used as a pointer: the low two bits of its first
                        // halfword are tested. R8*4 is saved at sp+560 for the search below.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                        ctx.R5 = ctx.R0;
                        ctx.R1 = Loads.Halfword(ctx.R5, 1074282504U);
                        ctx.R0 = 3U;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        Memory.Write32(ctx.R13 + 560, ctx.R4);
                        uint d_12 = ctx.R0;
                        ctx.Z = d_12 == 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            // Search setup when the cell ahead has both low bits clear. R5 walks a
                            // 4-byte row at 135220580 + R8*4, and R6 counts candidates. The
                            // current cell comes from splitting R10: the low half is sign-extended
                            // with << 16 then an arithmetic >> 16, and the high half uses an
                            // arithmetic >> 16. So 0xFFFF0005 gives x = 5 and y = -1.
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 1, 1);
                            ctx.R6 = 0U;
                            ctx.R1 = 135220580U;
                            ctx.R4 = ctx.R10;
                            ctx.R0 = ctx.R4 << 16;
                            ctx.R0 = (uint)((int)ctx.R0 >> 16);
                            Memory.Write32(ctx.R13 + 572, ctx.R0);
                            ctx.R0 = Loads.Word(ctx.R13 + 560, 337777698U);
                            ctx.R5 = ctx.R0 + ctx.R1;
                            ctx.R2 = (uint)((int)ctx.R4 >> 16);
                            while (true)
                            {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                                // Candidate bytes above 7 are skipped without a probe, so only 0-7
                                // are used as table indices.
                                ctx.R4 = Memory.Read8(ctx.R5, 3692223506U);
                                uint d_13 = ctx.R4;
                                uint d_14 = 7U;
                                uint res_15 = d_13 - d_14;
                                ctx.N = (int)res_15 < 0;
                                ctx.Z = res_15 == 0;
                                ctx.V = ((((d_13 ^ d_14) & (d_13 ^ res_15))) >> 31) != 0;
                                if (!ctx.Z && ctx.N == ctx.V)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    // Probes the cell at the current position plus the candidate's
                                    // table entry. R2 (y) is saved at sp+564 around GetTile and
                                    // reloaded afterwards, because the call receives new arguments
                                    // in the same registers.
                                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 5, 1, 3);
                                    ctx.R0 = 135218248U;
                                    ctx.R1 = ctx.R4 << 2;
                                    ctx.R1 = ctx.R1 + ctx.R0;
                                    ctx.R3 = 0U;
                                    ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 415242432U);
                                    ctx.R3 = Loads.Word(ctx.R13 + 572, 587342594U);
                                    ctx.R0 = ctx.R0 + ctx.R3;
                                    ctx.R3 = 2U;
                                    ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 2458751629U);
                                    uint d_16 = ctx.R1;
                                    uint d_17 = ctx.R2;
                                    uint res_18 = d_16 + d_17;
                                    ctx.N = (int)res_18 < 0;
                                    ctx.Z = res_18 == 0;
                                    ctx.C = res_18 < d_16;
                                    ctx.V = ((((d_16 ^ res_18) & (d_17 ^ res_18))) >> 31) != 0;
                                    ctx.R1 = res_18;
                                    Memory.Write32(ctx.R13 + 564, ctx.R2);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134509211U;
                                    Funcs.GetTile(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134509210U)) return;
                                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                                    ctx.R1 = Loads.Halfword(ctx.R0, 1074282504U);
                                    ctx.R0 = 3U;
                                    ctx.R0 = ctx.R0 & ctx.R1;
                                    ctx.R2 = Loads.Word(ctx.R13 + 564, 3509375276U);
                                    uint d_19 = ctx.R0;
                                    ctx.Z = d_19 == 0;
                                    // The first candidate whose tile has either low bit set
                                    // becomes the new R8 and ends the search. If none qualifies,
                                    // R8 keeps its value.
                                    if (!ctx.Z)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        ctx.R8 = ctx.R4;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        break;
                                    }
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R5 = ctx.R5 + 1;
                                ctx.R6 = ctx.R6 + 1;
                                uint d_20 = ctx.R6;
                                uint d_21 = 3U;
                                uint res_22 = d_20 - d_21;
                                ctx.N = (int)res_22 < 0;
                                ctx.Z = res_22 == 0;
                                ctx.V = ((((d_20 ^ d_21) & (d_20 ^ res_22))) >> 31) != 0;
                                // R6 is checked after its increment, so the search stops once R6
                                // exceeds 3: at most four candidates per row, at offsets 0-3.
                                if (!ctx.Z && ctx.N == ctx.V)
                                {
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                    }
                }
                // Commits the step by adding entry R8's halfwords to R7+4 and R7+6. Each sum is
                // written back as 16 bits, so it wraps within a halfword.
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(5, 4, 5, 3, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = 135218248U;
                ctx.R4 = ctx.R8;
                ctx.R2 = ctx.R4 << 2;
                ctx.R3 = ctx.R2 + ctx.R0;
                ctx.R1 = Loads.Halfword(ctx.R3, 403249161U);
                ctx.R0 = Loads.Halfword(ctx.R7 + 4, 2159640761U);
                ctx.R1 = ctx.R1 + ctx.R0;
                Memory.Write16(ctx.R7 + 4, (ushort)ctx.R1);
                ctx.R0 = Loads.Halfword(ctx.R3 + 2, 419436800U);
                ctx.R4 = Loads.Halfword(ctx.R7 + 6, 2163769592U);
                ctx.R0 = ctx.R0 + ctx.R4;
                Memory.Write16(ctx.R7 + 6, (ushort)ctx.R0);
                ctx.R1 = ctx.R1 << 16;
                ctx.R1 = (uint)((int)ctx.R1 >> 16);
                // sp+560 = R8*4 for the packing step after the loop. Every exit except the budget
                // exit leaves this value as the one the method uses.
                Memory.Write32(ctx.R13 + 560, ctx.R2);
                // The new cell passes only if x is within 0..55 and y within 0..31 inclusive, both
                // read as signed 16-bit. For example x = 56 or y = -1 leaves inBounds false.
                bool inBounds = false;
                uint d_23 = ctx.R1;
                uint d_24 = 0U;
                uint res_25 = d_23 - d_24;
                ctx.N = (int)res_25 < 0;
                ctx.V = ((((d_23 ^ d_24) & (d_23 ^ res_25))) >> 31) != 0;
                if (ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 16;
                    ctx.R0 = (uint)((int)ctx.R0 >> 16);
                    uint d_26 = ctx.R0;
                    uint d_27 = 0U;
                    uint res_28 = d_26 - d_27;
                    ctx.N = (int)res_28 < 0;
                    ctx.V = ((((d_26 ^ d_27) & (d_26 ^ res_28))) >> 31) != 0;
                    if (ctx.N != ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint d_29 = ctx.R1;
                        uint d_30 = 55U;
                        uint res_31 = d_29 - d_30;
                        ctx.N = (int)res_31 < 0;
                        ctx.Z = res_31 == 0;
                        ctx.V = ((((d_29 ^ d_30) & (d_29 ^ res_31))) >> 31) != 0;
                        if (!ctx.Z && ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            uint d_32 = ctx.R0;
                            uint d_33 = 31U;
                            uint res_34 = d_32 - d_33;
                            ctx.N = (int)res_34 < 0;
                            ctx.Z = res_34 == 0;
                            ctx.V = ((((d_32 ^ d_33) & (d_32 ^ res_34))) >> 31) != 0;
                            if (ctx.Z || ctx.N != ctx.V)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                inBounds = true;
                            }
                        }
                    }
                }
                // Out of bounds ends the loop with outcome 2. The position at R7+4 stays on the
                // off-grid cell and is not rolled back.
                if (!inBounds)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 2U;
                    ctx.R10 = ctx.R0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 4, 0, 2);
                ctx.R1 = 0U;
                // Sub-step deltas are the table halfwords shifted left by 10. A step of -1 gives
                // 0xFFFFFC00, which is -1024.
                ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R1, 2425000074U);
                ctx.R0 = ctx.R0 << 10;
                Memory.Write32(ctx.R13 + 552, ctx.R0);
                ctx.R2 = 2U;
                ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R2, 2425065611U);
                ctx.R0 = ctx.R0 << 10;
                Memory.Write32(ctx.R13 + 556, ctx.R0);
                ctx.R3 = ctx.R8;
                // R8 is parked in R6's top byte, and R6 >> 24 brings back its low byte as R3 for
                // sub_80462AC each sub-step.
                ctx.R6 = ctx.R3 << 24;
                // R5 counts down from 5 and the loop exits once it goes negative, so the body runs
                // six times. Six moves of 1024 add up to 6144, the same per-cell scale the
                // starting position used.
                ctx.R5 = 5U;
                while (true)
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 1, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    // R4 collects whether either check in this sub-step returned a nonzero low
                    // byte. It is reset at the start of every sub-step.
                    ctx.R4 = 0U;
                    uint d_35 = ctx.R7;
                    uint d_36 = 0U;
                    uint res_37 = d_35 + d_36;
                    ctx.N = (int)res_37 < 0;
                    ctx.Z = res_37 == 0;
                    ctx.C = res_37 < d_35;
                    ctx.V = ((((d_35 ^ res_37) & (d_36 ^ res_37))) >> 31) != 0;
                    ctx.R0 = res_37;
                    ctx.R1 = Loads.Word(ctx.R13 + 552, 4160681982U);
                    ctx.R2 = Loads.Word(ctx.R13 + 556, 4164679739U);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134509351U;
                    Funcs.IncreaseEntityPixelPos(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134509350U)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134509355U;
                    Funcs.IsWaterTileset(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134509354U)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // R2 = 3 when IsWaterTileset returns a nonzero low byte, else 0. It becomes
                    // sub_8083568's third argument.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R2 = 0U;
                    uint d_38 = ctx.R0;
                    ctx.Z = d_38 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R2 = 3U;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // Signed division of the word at R7+12 by 256, rounding toward zero, then +8.
                    // Negative values get +255 before the arithmetic shift: -300 gives -45, then
                    // -1, then 7. A plain shift would give -2. For 300 the result is 1, then 9.
                    ctx.R0 = Loads.Word(ctx.R7 + 12, 3657488896U);
                    uint d_39 = ctx.R0;
                    uint d_40 = 0U;
                    uint res_41 = d_39 - d_40;
                    ctx.N = (int)res_41 < 0;
                    ctx.V = ((((d_39 ^ d_40) & (d_39 ^ res_41))) >> 31) != 0;
                    if (ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 + 255;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = (uint)((int)ctx.R0 >> 8);
                    ctx.R0 = ctx.R0 + 8;
                    // The word at R7+16 gets the same signed division by 256, then +16, to form
                    // sub_8083568's R1.
                    ctx.R1 = Loads.Word(ctx.R7 + 16, 3657488896U);
                    uint d_42 = ctx.R1;
                    uint d_43 = 0U;
                    uint res_44 = d_42 - d_43;
                    ctx.N = (int)res_44 < 0;
                    ctx.V = ((((d_42 ^ d_43) & (d_42 ^ res_44))) >> 31) != 0;
                    if (ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = ctx.R1 + 255;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R1 = (uint)((int)ctx.R1 >> 8);
                    uint d_45 = ctx.R1;
                    uint d_46 = 16U;
                    uint res_47 = d_45 + d_46;
                    ctx.N = (int)res_47 < 0;
                    ctx.Z = res_47 == 0;
                    ctx.C = res_47 < d_45;
                    ctx.V = ((((d_45 ^ res_47) & (d_46 ^ res_47))) >> 31) != 0;
                    ctx.R1 = res_47;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134509393U;
                    Funcs.sub_8083568(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134509392U)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    uint d_48 = ctx.R0;
                    ctx.Z = d_48 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R4 = 1U;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                    // sp+0 = 1 is sub_80462AC's stacked fifth argument. Registers are R7, the byte
                    // kept at sp+544, 0, and R8's low byte.
                    ctx.R0 = 1U;
                    Memory.Write32(ctx.R13, ctx.R0);
                    uint d_49 = ctx.R7;
                    uint d_50 = 0U;
                    uint res_51 = d_49 + d_50;
                    ctx.V = ((((d_49 ^ res_51) & (d_50 ^ res_51))) >> 31) != 0;
                    ctx.R0 = res_51;
                    ctx.R1 = Loads.Word(ctx.R13 + 544, 238226995U);
                    ctx.R2 = 0U;
                    uint res_52 = ctx.R6 >> 24;
                    ctx.N = (int)res_52 < 0;
                    ctx.Z = res_52 == 0;
                    ctx.C = (ctx.R6 & 8388608U) != 0;
                    ctx.R3 = res_52;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134509417U;
                    Funcs.sub_80462AC(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134509416U)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    uint d_53 = ctx.R0;
                    ctx.Z = d_53 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R4 = 1U;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint d_54 = ctx.R4;
                    uint d_55 = 0U;
                    uint res_56 = d_54 - d_55;
                    ctx.Z = res_56 == 0;
                    ctx.C = d_54 >= d_55;
                    ctx.V = ((((d_54 ^ d_55) & (d_54 ^ res_56))) >> 31) != 0;
                    // DungeonRunFrameActions(18) runs for this sub-step only if sub_8083568 or
                    // sub_80462AC returned a nonzero low byte.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        uint d_57 = 18U;
                        ctx.N = (int)d_57 < 0;
                        ctx.Z = d_57 == 0;
                        ctx.R0 = d_57;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134509435U;
                        Funcs.DungeonRunFrameActions(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134509434U)) return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Decrements the sub-step counter. When R5 drops below zero the sixth sub-step
                    // is done and the pass goes on to inspect the new cell.
                    ctx.R5 = ctx.R5 - 1;
                    uint d_58 = ctx.R5;
                    uint d_59 = 0U;
                    uint res_60 = d_58 - d_59;
                    ctx.N = (int)res_60 < 0;
                    ctx.C = d_58 >= d_59;
                    ctx.V = ((((d_58 ^ d_59) & (d_58 ^ res_60))) >> 31) != 0;
                    if (ctx.N != ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 3, 0, 2);
                ctx.R4 = 4U;
                // Looks up the tile of the cell just reached, using the updated halfwords at R7+4
                // and R7+6. The returned pointer is kept in R5 for the occupant checks.
                ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R4, 1589206713U);
                uint d_61 = 6U;
                ctx.N = (int)d_61 < 0;
                ctx.Z = d_61 == 0;
                ctx.R2 = d_61;
                ctx.R1 = Loads.SignedHalfword(ctx.R7 + ctx.R2, 4175493344U);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134509453U;
                Funcs.GetTile(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134509452U)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R5 = ctx.R0;
                ctx.R1 = Loads.Halfword(ctx.R5, 1074282504U);
                ctx.R0 = 3U;
                ctx.R0 = ctx.R0 & ctx.R1;
                uint d_62 = ctx.R0;
                ctx.Z = d_62 == 0;
                // A tile with both low bits clear ends the loop only when fifth argument byte 0 is
                // zero. The packed word at R7+4 is rolled back to R10, the cell before this step,
                // and the outcome is 1. Otherwise the step stands.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    ctx.R3 = Loads.Word(ctx.R13 + 608, 671098880U);
                    ctx.R0 = Memory.Read8(ctx.R3, 3506491648U);
                    uint d_63 = ctx.R0;
                    ctx.Z = d_63 == 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                        ctx.R2 = ctx.R10;
                        Memory.Write32(ctx.R7 + 4, ctx.R2);
                        ctx.R3 = 1U;
                        ctx.R10 = ctx.R3;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // The word at tile+16 is the occupant checked below. Zero skips all occupant
                // handling and goes straight to the budget decrement.
                ctx.R1 = Loads.Word(ctx.R5 + 16, 3494301766U);
                uint d_64 = ctx.R1;
                ctx.Z = d_64 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // R4 is the exclusion flag. It becomes 1 only when fifth argument byte 0 is
                    // zero, GetEntityType(occupant) is 1, and HasHeldItem(occupant, 38) returns a
                    // nonzero low byte.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                    ctx.R4 = 0U;
                    ctx.R2 = Loads.Word(ctx.R13 + 608, 671098880U);
                    ctx.R0 = Memory.Read8(ctx.R2, 3507343629U);
                    uint d_65 = ctx.R0;
                    ctx.Z = d_65 == 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        uint d_66 = ctx.R1;
                        uint d_67 = 0U;
                        uint res_68 = d_66 + d_67;
                        ctx.N = (int)res_68 < 0;
                        ctx.Z = res_68 == 0;
                        ctx.C = res_68 < d_66;
                        ctx.V = ((((d_66 ^ res_68) & (d_67 ^ res_68))) >> 31) != 0;
                        ctx.R0 = res_68;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134509497U;
                        Funcs.GetEntityType(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134509496U)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint d_69 = ctx.R0;
                        uint d_70 = 1U;
                        uint res_71 = d_69 - d_70;
                        ctx.Z = res_71 == 0;
                        ctx.C = d_69 >= d_70;
                        ctx.V = ((((d_69 ^ d_70) & (d_69 ^ res_71))) >> 31) != 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            ctx.R0 = Loads.Word(ctx.R5 + 16, 4160747519U);
                            uint d_72 = 38U;
                            ctx.N = (int)d_72 < 0;
                            ctx.Z = d_72 == 0;
                            ctx.R1 = d_72;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134509509U;
                            Funcs.HasHeldItem(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134509508U)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                            // The same (-v | v) >> 31 step turns any nonzero low byte into 1.
                            ctx.R0 = ctx.R0 << 24;
                            ctx.R0 = ctx.R0 >> 24;
                            ctx.R1 = (uint)(-ctx.R0);
                            ctx.R1 = ctx.R1 | ctx.R0;
                            ctx.R4 = ctx.R1 >> 31;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint d_73 = ctx.R4;
                    uint d_74 = 0U;
                    uint res_75 = d_73 - d_74;
                    ctx.Z = res_75 == 0;
                    ctx.C = d_73 >= d_74;
                    ctx.V = ((((d_73 ^ d_74) & (d_73 ^ res_75))) >> 31) != 0;
                    // A non-excluded occupant is recorded unless R6 gets cleared. R6 starts at 1
                    // for that.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                        uint d_76 = 1U;
                        ctx.N = (int)d_76 < 0;
                        ctx.Z = d_76 == 0;
                        ctx.R6 = d_76;
                        ctx.R0 = Loads.Word(ctx.R5 + 16, 4270390920U);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134509545U;
                        Funcs.GetEntityType(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134509544U)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint res_77 = ctx.R0 - 1;
                        ctx.Z = res_77 == 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            // For an occupant of type 1, InitPokemonMove(sp+520, 405) fills the
                            // stack buffer, and sub_80571F0 receives the occupant and that buffer.
                            // A nonzero low byte from it clears R6, so nothing is recorded.
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                            ctx.R4 = ctx.R13 + 520;
                            uint d_78 = ctx.R4;
                            uint d_79 = 0U;
                            uint res_80 = d_78 + d_79;
                            ctx.N = (int)res_80 < 0;
                            ctx.Z = res_80 == 0;
                            ctx.C = res_80 < d_78;
                            ctx.V = ((((d_78 ^ res_80) & (d_79 ^ res_80))) >> 31) != 0;
                            ctx.R0 = res_80;
                            ctx.R1 = 405U;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134509559U;
                            Funcs.InitPokemonMove(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134509558U)) return;
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            ctx.R0 = Loads.Word(ctx.R5 + 16, 4027576335U);
                            uint d_81 = ctx.R4;
                            uint d_82 = 0U;
                            uint res_83 = d_81 + d_82;
                            ctx.N = (int)res_83 < 0;
                            ctx.Z = res_83 == 0;
                            ctx.C = res_83 < d_81;
                            ctx.V = ((((d_81 ^ res_83) & (d_82 ^ res_83))) >> 31) != 0;
                            ctx.R1 = res_83;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134509567U;
                            Funcs.sub_80571F0(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134509566U)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            uint d_84 = ctx.R0;
                            ctx.Z = d_84 == 0;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.R6 = 0U;
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint d_85 = ctx.R6;
                        ctx.Z = d_85 == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            // A record is written only while the count is 63 or less, so at most
                            // 64 are written and they end just below the sp+520 buffer.
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = Loads.Word(ctx.R13 + 540, 3691895821U);
                            uint d_86 = ctx.R0;
                            uint d_87 = 63U;
                            uint res_88 = d_86 - d_87;
                            ctx.N = (int)res_88 < 0;
                            ctx.Z = res_88 == 0;
                            ctx.V = ((((d_86 ^ d_87) & (d_86 ^ res_88))) >> 31) != 0;
                            if (!ctx.Z && ctx.N == ctx.V)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 0, 1, 2, 1);
                                // The record address is sp+8 + count*8, so count 2 gives sp+24.
                                // The word holds the occupant, and the byte at +4 holds the low
                                // byte of CanProjectileHitTarget(R9, occupant).
                                ctx.R0 = ctx.R0 << 3;
                                ctx.R4 = ctx.R13;
                                ctx.R4 = ctx.R4 + ctx.R0;
                                uint d_89 = ctx.R4;
                                uint d_90 = 8U;
                                uint res_91 = d_89 + d_90;
                                ctx.N = (int)res_91 < 0;
                                ctx.Z = res_91 == 0;
                                ctx.C = res_91 < d_89;
                                ctx.V = ((((d_89 ^ res_91) & (d_90 ^ res_91))) >> 31) != 0;
                                ctx.R4 = res_91;
                                ctx.R0 = Loads.Word(ctx.R5 + 16, 1764321577U);
                                Memory.Write32(ctx.R4, ctx.R0);
                                ctx.R1 = Loads.Word(ctx.R5 + 16, 4026593280U);
                                ctx.R0 = ctx.R9;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134509605U;
                                Funcs.CanProjectileHitTarget(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134509604U)) return;
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 2, 1, 1, 0);
                                Memory.Write8(ctx.R4 + 4, (byte)ctx.R0);
                                ctx.R1 = Loads.Word(ctx.R13 + 540, 2441580935U);
                                ctx.R1 = ctx.R1 + 1;
                                Memory.Write32(ctx.R13 + 540, ctx.R1);
                            }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                            // After an occupant that was not excluded (recorded or not), fifth
                            // argument byte 0 being zero ends the loop with outcome 0. A nonzero
                            // byte lets stepping go on past it.
                            ctx.R2 = Loads.Word(ctx.R13 + 608, 671098880U);
                            ctx.R0 = Memory.Read8(ctx.R2, 3506491648U);
                            uint d_92 = ctx.R0;
                            ctx.Z = d_92 == 0;
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R1 = 0U;
                                ctx.R10 = ctx.R1;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                        }
                    }
                    else
                    {
                        // An excluded occupant moves the index four entries on, wrapping within
                        // 0-7: 6 becomes 10 & 7 = 2, and 1 becomes 5. Stepping then goes on along
                        // that entry.
                        Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                        ctx.R3 = 4U;
                        ctx.R8 = ctx.R8 + ctx.R3;
                        ctx.R0 = 7U;
                        ctx.R4 = ctx.R8;
                        ctx.R4 = ctx.R4 & ctx.R0;
                        ctx.R8 = ctx.R4;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                // Spends one pass of budget. Reaching zero or below gives outcome 1, and sp+560 is
                // refreshed from R8 because the +4 rule may have changed R8 since the step.
                ctx.R3 = Loads.Word(ctx.R13 + 536, 2475070342U);
                ctx.R3 = ctx.R3 - 1;
                Memory.Write32(ctx.R13 + 536, ctx.R3);
                uint d_93 = ctx.R3;
                uint d_94 = 0U;
                uint res_95 = d_93 - d_94;
                ctx.N = (int)res_95 < 0;
                ctx.Z = res_95 == 0;
                ctx.V = ((((d_93 ^ d_94) & (d_93 ^ res_95))) >> 31) != 0;
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 0, 0, 0);
                    ctx.R4 = 1U;
                    ctx.R10 = ctx.R4;
                    ctx.R0 = ctx.R8;
                    ctx.R0 = ctx.R0 << 2;
                    Memory.Write32(ctx.R13 + 560, ctx.R0);
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 3, 2, 3, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // The global pointer is reloaded from its fixed address instead of from R6, because R6
            // has since served as a search counter and as the parked R8. The flag byte is then
            // cleared to 0.
            ctx.R0 = 33797144U;
            ctx.R0 = Loads.Word(ctx.R0, 406853696U);
            ctx.R1 = 114782U;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = 0U;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            // The message loop runs only for a positive record count. R5 walks the records from
            // sp+8 and R6 counts down from the count, so each record is visited exactly once.
            ctx.R2 = Loads.Word(ctx.R13 + 540, 3714506086U);
            uint d_96 = ctx.R2;
            uint d_97 = 0U;
            uint res_98 = d_96 - d_97;
            ctx.N = (int)res_98 < 0;
            ctx.Z = res_98 == 0;
            ctx.V = ((((d_96 ^ d_97) & (d_96 ^ res_98))) >> 31) != 0;
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R5 = ctx.R13 + 8;
                ctx.R6 = ctx.R2;
                while (true)
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    // R4 is the recorded occupant and the byte at +4 is its stored
                    // CanProjectileHitTarget result. That byte picks between the two message paths
                    // below.
                    ctx.R4 = Loads.Word(ctx.R5, 671098880U);
                    ctx.R0 = Memory.Read8(ctx.R5 + 4, 3492991026U);
                    uint d_99 = ctx.R0;
                    ctx.Z = d_99 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // When fifth argument byte 0 is zero and exactly one record exists, the
                        // outcome becomes 1, which later selects SpawnDroppedItem.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                        ctx.R1 = Loads.Word(ctx.R13 + 608, 671098880U);
                        ctx.R0 = Memory.Read8(ctx.R1, 3506753796U);
                        uint d_100 = ctx.R0;
                        ctx.Z = d_100 == 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R2 = Loads.Word(ctx.R13 + 540, 3506557185U);
                            uint res_101 = ctx.R2 - 1;
                            ctx.Z = res_101 == 0;
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                ctx.R3 = 1U;
                                ctx.R10 = ctx.R3;
                            }
                        }
                        // The occupant goes to SubstitutePlaceholderStringTags with the fixed
                        // first argument 33742744 and a zero R2. Then sub_8045BF8 gets 33742424
                        // and the value kept at sp+532.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                        ctx.R0 = 33742744U;
                        uint d_102 = ctx.R4;
                        uint d_103 = 0U;
                        uint res_104 = d_102 + d_103;
                        ctx.C = res_104 < d_102;
                        ctx.V = ((((d_102 ^ res_104) & (d_103 ^ res_104))) >> 31) != 0;
                        ctx.R1 = res_104;
                        uint d_105 = 0U;
                        ctx.N = (int)d_105 < 0;
                        ctx.Z = d_105 == 0;
                        ctx.R2 = d_105;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134509805U;
                        Funcs.SubstitutePlaceholderStringTags(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134509804U)) return;
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                        ctx.R0 = 33742424U;
                        ctx.R1 = Loads.Word(ctx.R13 + 532, 4219665282U);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134509813U;
                        Funcs.sub_8045BF8(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134509812U)) return;
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                        // The message id word is loaded from 135238896 when fifth argument byte 0
                        // is zero, otherwise from 135238872. Either way it goes to
                        // TryDisplayDungeonLoggableMessage3_Async with R9 and the occupant.
                        ctx.R1 = Loads.Word(ctx.R13 + 608, 671098880U);
                        ctx.R0 = Memory.Read8(ctx.R1, 3490566157U);
                        uint d_106 = ctx.R0;
                        ctx.Z = d_106 == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                            ctx.R0 = 135238896U;
                            ctx.R2 = Loads.Word(ctx.R0, 471931937U);
                            ctx.R0 = ctx.R9;
                            uint d_107 = ctx.R4;
                            uint d_108 = 0U;
                            uint res_109 = d_107 + d_108;
                            ctx.N = (int)res_109 < 0;
                            ctx.Z = res_109 == 0;
                            ctx.C = res_109 < d_107;
                            ctx.V = ((((d_107 ^ res_109) & (d_108 ^ res_109))) >> 31) != 0;
                            ctx.R1 = res_109;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134509861U;
                            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134509860U)) return;
                        }
                        else
                        {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                            ctx.R0 = 135238872U;
                            ctx.R2 = Loads.Word(ctx.R0, 471931937U);
                            ctx.R0 = ctx.R9;
                            uint d_110 = ctx.R4;
                            uint d_111 = 0U;
                            uint res_112 = d_110 + d_111;
                            ctx.N = (int)res_112 < 0;
                            ctx.Z = res_112 == 0;
                            ctx.C = res_112 < d_110;
                            ctx.V = ((((d_110 ^ res_112) & (d_111 ^ res_112))) >> 31) != 0;
                            ctx.R1 = res_112;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134509833U;
                            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134509832U)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    else
                    {
                        // Records with a nonzero stored byte use sub_8045C08 instead of
                        // sub_8045BF8, and the message id word from 135238852.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                        ctx.R0 = 33742744U;
                        uint d_113 = ctx.R4;
                        uint d_114 = 0U;
                        uint res_115 = d_113 + d_114;
                        ctx.C = res_115 < d_113;
                        ctx.V = ((((d_113 ^ res_115) & (d_114 ^ res_115))) >> 31) != 0;
                        ctx.R1 = res_115;
                        uint d_116 = 0U;
                        ctx.N = (int)d_116 < 0;
                        ctx.Z = d_116 == 0;
                        ctx.R2 = d_116;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134509685U;
                        Funcs.SubstitutePlaceholderStringTags(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134509684U)) return;
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                        ctx.R0 = 33742424U;
                        ctx.R1 = Loads.Word(ctx.R13 + 532, 4224121798U);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134509693U;
                        Funcs.sub_8045C08(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134509692U)) return;
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        ctx.R0 = 135238852U;
                        ctx.R2 = Loads.Word(ctx.R0, 471931937U);
                        ctx.R0 = ctx.R9;
                        uint d_117 = ctx.R4;
                        uint d_118 = 0U;
                        uint res_119 = d_117 + d_118;
                        ctx.N = (int)res_119 < 0;
                        ctx.Z = res_119 == 0;
                        ctx.C = res_119 < d_117;
                        ctx.V = ((((d_117 ^ res_119) & (d_118 ^ res_119))) >> 31) != 0;
                        ctx.R1 = res_119;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134509705U;
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134509704U)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R9;
                        uint d_120 = ctx.R4;
                        uint d_121 = 0U;
                        uint res_122 = d_120 + d_121;
                        ctx.N = (int)res_122 < 0;
                        ctx.Z = res_122 == 0;
                        ctx.C = res_122 < d_120;
                        ctx.V = ((((d_120 ^ res_122) & (d_121 ^ res_122))) >> 31) != 0;
                        ctx.R1 = res_122;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134509713U;
                        // TrySendImmobilizeSleepEndMsg(R9, occupant); its low result byte becomes
                        // sub_80479B8's R2.
                        Funcs.TrySendImmobilizeSleepEndMsg(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134509712U)) return;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.R2 = ctx.R0 >> 24;
                        ctx.R1 = 0U;
                        // R1 for sub_80479B8 is 1 when the flag at sp+548 is set or fifth argument
                        // byte 0 is nonzero, else 0.
                        ctx.R3 = Loads.Word(ctx.R13 + 548, 3506688259U);
                        uint d_123 = ctx.R3;
                        uint d_124 = 0U;
                        uint res_125 = d_123 - d_124;
                        ctx.Z = res_125 == 0;
                        ctx.C = d_123 >= d_124;
                        ctx.V = ((((d_123 ^ d_124) & (d_123 ^ res_125))) >> 31) != 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R1 = 1U;
                        }
                        else
                        {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                            ctx.R3 = Loads.Word(ctx.R13 + 608, 671098880U);
                            ctx.R0 = Memory.Read8(ctx.R3, 3489714176U);
                            uint d_126 = ctx.R0;
                            uint d_127 = 0U;
                            uint res_128 = d_126 - d_127;
                            ctx.Z = res_128 == 0;
                            ctx.C = d_126 >= d_127;
                            ctx.V = ((((d_126 ^ d_127) & (d_126 ^ res_128))) >> 31) != 0;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.R1 = 1U;
                            }
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 2, 0);
                        // Stacked arguments for sub_80479B8: sp+0 gets the occupant and sp+4 the
                        // value kept at sp+532. R4 is overwritten here because it is reloaded from
                        // the next record at the top of each pass.
                        Memory.Write32(ctx.R13, ctx.R4);
                        ctx.R4 = Loads.Word(ctx.R13 + 532, 536944641U);
                        Memory.Write32(ctx.R13 + 4, ctx.R4);
                        uint d_129 = 1U;
                        ctx.N = (int)d_129 < 0;
                        ctx.Z = d_129 == 0;
                        ctx.R0 = d_129;
                        ctx.R3 = ctx.R9;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134509749U;
                        Funcs.sub_80479B8(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134509748U)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Moves to the next 8-byte record. The loop stops when R6 reaches zero.
                    ctx.R5 = ctx.R5 + 8;
                    ctx.R6 = ctx.R6 - 1;
                    uint d_130 = ctx.R6;
                    ctx.Z = d_130 == 0;
                    if (ctx.Z)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 7 + CPUTiming.ROMFetch(9, 5, 8, 1, 6);
            // Packs table entry R8 (taken from sp+560) times 8 into the word at sp+528. The low
            // halfword is (x << 19) >> 16 and the high halfword is y << 19, and the masks keep the
            // other half. For x = 1 and y = -1 the word is 0xFFF80008.
            ctx.R2 = 135218248U;
            ctx.R3 = Loads.Word(ctx.R13 + 560, 603988992U);
            ctx.R2 = ctx.R3 + ctx.R2;
            ctx.R4 = 0U;
            ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R4, 201919497U);
            ctx.R1 = ctx.R1 << 19;
            ctx.R1 = ctx.R1 >> 16;
            ctx.R4 = 4294901760U;
            ctx.R3 = ctx.R13 + 528;
            ctx.R0 = Loads.Word(ctx.R3, 1124614920U);
            ctx.R0 = ctx.R0 & ctx.R4;
            ctx.R0 = ctx.R0 | ctx.R1;
            Memory.Write32(ctx.R3, ctx.R0);
            ctx.R4 = 2U;
            ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R4, 1242057224U);
            ctx.R1 = ctx.R1 << 19;
            ctx.R2 = 65535U;
            ctx.R0 = ctx.R0 & ctx.R2;
            ctx.R0 = ctx.R0 | ctx.R1;
            Memory.Write32(ctx.R3, ctx.R0);
            ctx.R0 = ctx.R10;
            uint res_131 = ctx.R0 - 1;
            ctx.Z = res_131 == 0;
            // Outcome 1 calls SpawnDroppedItem with R9, the entity block, the value kept at sp+532
            // and 1, plus a pointer to the packed word at sp+528 as the stacked argument.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                ctx.R0 = ctx.R13 + 528;
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = ctx.R9;
                uint d_132 = ctx.R7;
                uint d_133 = 0U;
                uint res_134 = d_132 + d_133;
                ctx.C = res_134 < d_132;
                ctx.V = ((((d_132 ^ res_134) & (d_133 ^ res_134))) >> 31) != 0;
                ctx.R1 = res_134;
                ctx.R2 = Loads.Word(ctx.R13 + 532, 4160681982U);
                uint d_135 = 1U;
                ctx.N = (int)d_135 < 0;
                ctx.Z = d_135 == 0;
                ctx.R3 = d_135;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134509973U;
                Funcs.SpawnDroppedItem(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134509972U)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint d_136 = ctx.R0;
                uint d_137 = 1U;
                uint res_138 = d_136 - d_137;
                ctx.C = d_136 >= d_137;
                ctx.V = ((((d_136 ^ d_137) & (d_136 ^ res_138))) >> 31) != 0;
                // The unsigned compare with 1 clears the carry only for 0, so outcome 0 skips both
                // the spawn and the logged message.
                if (!ctx.C)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint d_139 = ctx.R0;
                    uint d_140 = 2U;
                    uint res_141 = d_139 - d_140;
                    ctx.N = (int)res_141 < 0;
                    ctx.Z = res_141 == 0;
                    ctx.C = d_139 >= d_140;
                    ctx.V = ((((d_139 ^ d_140) & (d_139 ^ res_141))) >> 31) != 0;
                    // Outcome 2 runs sub_8045C08(33742424, value at sp+532) and then logs the
                    // message id word read from 135238960 for R9. Any outcome other than 0, 1 or 2
                    // does nothing here.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                        ctx.R0 = 33742424U;
                        ctx.R1 = Loads.Word(ctx.R13 + 532, 4214618933U);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134509983U;
                        Funcs.sub_8045C08(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134509982U)) return;
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                        ctx.R0 = 135238960U;
                        ctx.R1 = Loads.Word(ctx.R0, 4027248650U);
                        ctx.R0 = ctx.R9;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134509993U;
                        Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134509992U)) return;
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 0, 2, 1, 2);
            // 144 << 2 = 576 releases the frame reserved at entry.
            ctx.R3 = 144U;
            uint d_142 = ctx.R3 << 2;
            ctx.N = (int)d_142 < 0;
            ctx.Z = d_142 == 0;
            ctx.C = (ctx.R3 << 1 >> 31) != 0;
            ctx.R3 = d_142;
            ctx.R13 = ctx.R13 + ctx.R3;
            uint lr_3 = ctx.R13;
            uint lr_4 = lr_3;
            // Pops the high-register block into R3-R5 and moves it back into R8-R10. This
            // overwrites the outcome held in R10.
            ctx.R3 = Memory.Read32(lr_4, 1184974497U);
            ctx.R4 = Memory.Read32(lr_4 + 4, 1184974497U);
            ctx.R5 = Memory.Read32(lr_4 + 8, 1184974497U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(lr_4, 3);
            ctx.R13 = lr_3 + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint lr_5 = ctx.R13;
            uint lr_6 = lr_5;
            // Pops the saved R4-R7 in the order they were pushed.
            ctx.R4 = Memory.Read32(lr_6, 1191200512U);
            ctx.R5 = Memory.Read32(lr_6 + 4, 1191200512U);
            ctx.R6 = Memory.Read32(lr_6 + 8, 1191200512U);
            ctx.R7 = Memory.Read32(lr_6 + 12, 1191200512U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(lr_6, 4);
            ctx.R13 = lr_5 + 16;
            uint lr_7 = ctx.R13;
            uint lr_8 = lr_7;
            // The saved R14 is popped into R0 as the jump target. If it matches _return, the C#
            // method simply returns. Otherwise, an address inside the 1074 bytes starting at
            // 134508946 throws JumpError; that range holds every resume address used above. Any
            // other address goes to Recomp.IndirectJump.
            ctx.R0 = Memory.Read32(lr_8, 3730366040U);
            ctx.R13 = lr_7 + 4;
            uint i_9 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(i_9, (i_9 & 1U) != 0);
            if ((i_9 & ~1U) != _return)
            {
                if (((i_9 & ~1U) - 134508946U) < 1074U) throw Recomp.JumpError("HandleStraightProjectileThrow", 134510010U, i_9);
                Recomp.IndirectJump(ctx, i_9);
            }
        }
    }
}
