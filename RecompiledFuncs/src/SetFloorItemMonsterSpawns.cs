/*
 * Fills several regions of a large structure in emulated memory, using the emulated registers,
 * flags, stack and memory held in the context. If the halfword at base + 116080 already equals the
 * one at base + 1608, it goes straight to the epilogue. Otherwise it caches that 32-bit value and
 * opens a file. It then walks tables in the file's data to fill a 28-byte record, 20 halfwords, up
 * to 32 eight-byte slots, and four 504-byte blocks, the blocks decoded from a run-length format
 * through a stack buffer. Helpers receive arguments in R0 and R1 and a return address in R14, and
 * cycle counts are charged throughout, with pending events handled at entry and on every loop
 * pass.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Works only through the shared context and emulated memory: R0–R3 are each overwritten
        /// before being read, and the epilogue restores R4–R10 and the stack pointer to their entry
        /// values.
        /// </summary>
        public static void SetFloorItemMonsterSpawns(RecompContext ctx)
        {
            // Keeps the caller's return address with bit 0 cleared so the final jump can tell a
            // normal return, which just leaves this method, from a jump elsewhere.
            uint var_80412E2 = ctx.R14 & ~(uint)1;
            // Charges the entry cycles; if the running total has reached the next scheduled event,
            // events are serviced before any work is done.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 4, 4, 1, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {Recomp.HandleEvents(ctx);}
            // Pushes R4–R7 and the return address as five words, lowest address first, into the 20
            // bytes below the old stack pointer.
            ctx.R13 = ctx.R13 - 20;
            Memory.Write32(ctx.R13, ctx.R4);
            Memory.Write32((ctx.R13 + 4), ctx.R5);
            Memory.Write32((ctx.R13 + 8), ctx.R6);
            Memory.Write32((ctx.R13 + 12), ctx.R7);
            Memory.Write32((ctx.R13 + 16), ctx.R14);
            // The multi-word store is charged less than separate accesses, so the sequential
            // saving is taken back off the total.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
            // R8–R10 are saved through R5–R7, which were already pushed, and the epilogue restores
            // them the same way in reverse.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            ctx.R13 = ctx.R13 - 12;
            Memory.Write32(ctx.R13, ctx.R5);
            Memory.Write32((ctx.R13 + 4), ctx.R6);
            Memory.Write32((ctx.R13 + 8), ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            // Reserves 508 bytes of locals: offsets 0 to 501 hold up to 251 decoded halfwords per
            // block, and offset 504 holds a saved record pointer.
            ctx.R13 = ctx.R13 - 508;
            // R6 holds the address of a pointer cell; the structure base is re-read from it after
            // each call and on each loop pass rather than kept in a register.
            ctx.R6 = 33797144;
            ctx.R1 = Loads.Word(ctx.R6, 14942436);
            // 201 shifted left by 3 gives 1608, so R0 = base + 1608 and R1 becomes base + 1604 as
            // the two arguments of the first call.
            ctx.R4 = 201;
            ctx.R4 = ctx.R4 << 3;
            ctx.R0 = ctx.R1 + ctx.R4;
            ctx.R2 = 1604;
            {
                uint left = ctx.R1;
                uint right = ctx.R2;
                uint result = left + right;
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0;
                ctx.C = result < left;
                ctx.V = (((left ^ result) & (right ^ result)) >> 31) != 0;
                ctx.R1 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the return address with bit 0 set. After the call, if unwinding is under
            // way and cannot resume at that address with bit 0 cleared, the method returns at
            // once, skipping every later step including the epilogue.
            ctx.R14 = 134468847;
            Funcs.GeneralizeMazeDungeonLoc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134468846)) {return;}
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 1, 2, 2, 2);
            // R4 still holds 1608 from before the call, so this compares the halfword at base +
            // 116080 with the one at base + 1608.
            ctx.R0 = Loads.Word(ctx.R6, 415373506);
            ctx.R3 = 116080;
            ctx.R2 = ctx.R0 + ctx.R3;
            ctx.R1 = ctx.R0 + ctx.R4;
            ctx.R0 = Loads.Halfword(ctx.R2, 1117799072);
            ctx.R4 = Loads.Halfword(ctx.R1, 3506491648);
            {
                uint left = ctx.R0;
                uint right = ctx.R4;
                uint result = left - right;
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0;
                ctx.C = left >= right;
                ctx.V = (((left ^ right) & (left ^ result)) >> 31) != 0;
            }
            // Equal halfwords lead straight to the epilogue, so on that path no file is opened and
            // none needs closing.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0809FAB8;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 2, 3, 1);
            // Copies the whole 32-bit word at base + 1608 over base + 116080, updating both
            // halfwords there so a later call finds the first pair equal.
            ctx.R0 = Loads.Word(ctx.R1, 1213614166);
            Memory.Write32(ctx.R2, ctx.R0);
            ctx.R0 = 135220620;
            ctx.R1 = 138084352;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134468877;
            Funcs.OpenFileAndGetFileDataPtr(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134468876)) {return;}
            Scheduler.Cycles += 10 + CPUTiming.ROMFetch(6, 3, 8, 3, 7);
            // The pointer returned in R0 is kept in R9 for every later table lookup and is handed
            // to the closing call at the end; the word at R9 + 4 is called the data pointer below.
            ctx.R9 = ctx.R0;
            // Picks a record: the byte at base + 116080 indexes a word table addressed by the word
            // at data + 0, and the byte at base + 116081 times 16 is added to that entry. For
            // bytes 2 and 3 the record is at (word at table + 8) + 48, and R8 keeps this record
            // pointer.
            ctx.R3 = Loads.Word((ctx.R0 + 4), 1330794322);
            ctx.R2 = Loads.Word(ctx.R6, 433068496);
            ctx.R7 = 116080;
            ctx.R0 = ctx.R2 + ctx.R7;
            ctx.R1 = Memory.Read8(ctx.R0, 8978569);
            ctx.R0 = Loads.Word(ctx.R3, 403249161);
            ctx.R1 = ctx.R1 << 2;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R3 = 116081;
            ctx.R0 = ctx.R2 + ctx.R3;
            ctx.R0 = Memory.Read8(ctx.R0, 1745446921);
            ctx.R0 = ctx.R0 << 4;
            ctx.R1 = Loads.Word(ctx.R1, 1183336072);
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R8 = ctx.R1;
            // R4 = 1604 serves the next two calls, whose only argument is the byte at base + 1604.
            ctx.R4 = 1604;
            {
                uint left = ctx.R2;
                uint right = ctx.R4;
                uint result = left + right;
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0;
                ctx.C = result < left;
                ctx.V = (((left ^ result) & (right ^ result)) >> 31) != 0;
                ctx.R2 = result;
            }
            ctx.R0 = Memory.Read8(ctx.R2, 4273077937);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134468919;
            Funcs.GetDungeonFloorCount(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134468918)) {return;}
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(1, 2, 4, 2, 2);
            // The second call's result is stored as one byte at base + 118472.
            ctx.R1 = Loads.Word(ctx.R6, 432609737);
            ctx.R7 = 118472;
            ctx.R1 = ctx.R1 + ctx.R7;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            // R4 is read here as the 1604 set before the previous call, so R0 becomes base + 1604
            // again.
            ctx.R0 = Loads.Word(ctx.R6, 2013296640);
            {
                uint left = ctx.R0;
                uint right = ctx.R4;
                uint result = left + right;
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0;
                ctx.C = result < left;
                ctx.V = (((left ^ result) & (right ^ result)) >> 31) != 0;
                ctx.R0 = result;
            }
            ctx.R0 = Memory.Read8(ctx.R0, 4274060992);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134468937;
            Funcs.GetDungeonStartingFloor(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134468936)) {return;}
            Scheduler.Cycles += 9 + CPUTiming.ROMFetch(7, 2, 5, 7, 6);
            // The third call's result is stored as a halfword at base + 20; R1 keeps the base for
            // the copy below.
            ctx.R1 = Loads.Word(ctx.R6, 1179272778);
            Memory.Write16((ctx.R1 + 20), (ushort)ctx.R0);
            ctx.R2 = ctx.R9;
            ctx.R0 = Loads.Word((ctx.R2 + 4), 603988992);
            ctx.R3 = ctx.R8;
            ctx.R4 = 0;
            // The signed halfword at record + 0 picks one 28-byte entry from the table addressed
            // by the word at data + 4. The shifts give (x*8 - x)*4 = 28x, so index 5 starts 140
            // bytes in.
            ctx.R2 = Loads.SignedHalfword((ctx.R3 + ctx.R4), 13631696);
            ctx.R3 = Loads.Word((ctx.R0 + 4), 444603008);
            ctx.R0 = ctx.R2 << 3;
            ctx.R0 = ctx.R0 - ctx.R2;
            ctx.R0 = ctx.R0 << 2;
            ctx.R7 = 116084;
            // The destination is base + 116084; the 28 bytes move as three words, three words,
            // then one, ending just before base + 116112.
            ctx.R1 = ctx.R1 + ctx.R7;
            ctx.R0 = ctx.R0 + ctx.R3;
            uint var_81D49A8 = ctx.R0;
            uint var_81D49AC = var_81D49A8;
            ctx.R2 = Memory.Read32(var_81D49AC, 3364669580);
            ctx.R3 = Memory.Read32((var_81D49AC + 4), 3364669580);
            ctx.R4 = Memory.Read32((var_81D49AC + 8), 3364669580);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_81D49AC, 3);
            ctx.R0 = var_81D49A8 + 12;
            uint var_81D49B0 = ctx.R1;
            uint var_81D49B4 = var_81D49B0;
            Memory.Write32(var_81D49B4, ctx.R2);
            Memory.Write32((var_81D49B4 + 4), ctx.R3);
            Memory.Write32((var_81D49B4 + 8), ctx.R4);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_81D49B4, 3);
            ctx.R1 = var_81D49B0 + 12;
            uint var_81D49B8 = ctx.R0;
            uint var_81D49BC = var_81D49B8;
            ctx.R2 = Memory.Read32(var_81D49BC, 1744857088);
            ctx.R3 = Memory.Read32((var_81D49BC + 4), 1744857088);
            ctx.R7 = Memory.Read32((var_81D49BC + 8), 1744857088);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_81D49BC, 3);
            ctx.R0 = var_81D49B8 + 12;
            uint var_81D49C0 = ctx.R1;
            uint var_81D49C4 = var_81D49C0;
            Memory.Write32(var_81D49C4, ctx.R2);
            Memory.Write32((var_81D49C4 + 4), ctx.R3);
            Memory.Write32((var_81D49C4 + 8), ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_81D49C4, 3);
            ctx.R1 = var_81D49C0 + 12;
            ctx.R0 = Loads.Word(ctx.R0, 620766464);
            Memory.Write32(ctx.R1, ctx.R0);
            // Copies halfwords R5 = 0 upward into base + 118128 + 2*R5. The source table is chosen
            // by the signed halfword at record + 4, indexing the word table addressed by the word
            // at data + 16.
            ctx.R5 = 0;
            ctx.R10 = ctx.R6;
            ctx.R4 = 118128;
            while (true)
            {
                // The base is re-read through the pointer cell kept in R10 on every pass.
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(8, 0, 5, 2, 5);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {Recomp.HandleEvents(ctx);}
                ctx.R6 = ctx.R10;
                ctx.R2 = Loads.Word(ctx.R6, 420616466);
                ctx.R3 = ctx.R5 << 1;
                ctx.R2 = ctx.R2 + ctx.R4;
                ctx.R2 = ctx.R2 + ctx.R3;
                ctx.R7 = ctx.R9;
                ctx.R1 = Loads.Word((ctx.R7 + 4), 654583556);
                ctx.R6 = ctx.R8;
                ctx.R7 = 4;
                ctx.R0 = Loads.SignedHalfword((ctx.R6 + ctx.R7), 8388736);
                ctx.R1 = Loads.Word((ctx.R1 + 16), 406853696);
                ctx.R0 = ctx.R0 << 2;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = Loads.Word(ctx.R0, 2283309080);
                ctx.R3 = ctx.R3 + ctx.R0;
                ctx.R0 = Loads.Halfword(ctx.R3, 889271553);
                Memory.Write16(ctx.R2, (ushort)ctx.R0);
                ctx.R5 = ctx.R5 + 1;
                {
                    uint left = ctx.R5;
                    uint right = 19;
                    uint result = left - right;
                    ctx.N = (int)(result) < 0;
                    ctx.Z = result == 0;
                    ctx.V = (((left ^ right) & (left ^ result)) >> 31) != 0;
                }
                // Signed greater-than: the loop stops when R5 reaches 20, so exactly 20 halfwords
                // (40 bytes) are written, ending right before base + 118168.
                if (!ctx.Z && (ctx.N == ctx.V)) {break;}
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 1, 1, 0);
            ctx.R5 = 0;
            // After the loop R6 holds the record pointer copied from R8. Record + 6 is saved at
            // stack offset 504 because the block loop below reuses R6.
            ctx.R6 = ctx.R6 + 6;
            Memory.Write32(ctx.R13 + 504, ctx.R6);
            // R6 and R10 track the slot offset, starting at 118168 and stepping by 8 per slot.
            ctx.R6 = 118168;
            ctx.R10 = ctx.R6;
            while (true)
            {
                // Each pass copies one 8-byte entry into the slot at base + 118168 + 8*R5, then
                // passes that slot to ExtractSpeciesIndex.
                Scheduler.Cycles += 8 + CPUTiming.ROMFetch(10, 2, 6, 4, 5);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {Recomp.HandleEvents(ctx);}
                ctx.R1 = 33797144;
                ctx.R0 = Loads.Word(ctx.R1, 1179797074);
                ctx.R3 = ctx.R5 << 3;
                ctx.R2 = ctx.R10;
                ctx.R4 = ctx.R0 + ctx.R2;
                ctx.R4 = ctx.R4 + ctx.R3;
                ctx.R12 = ctx.R4;
                ctx.R4 = ctx.R9;
                ctx.R2 = Loads.Word((ctx.R4 + 4), 604120066);
                ctx.R7 = ctx.R8;
                ctx.R4 = 2;
                // The source table is chosen by the signed halfword at record + 2, indexing the
                // word table addressed by the word at data + 12.
                ctx.R1 = Loads.SignedHalfword((ctx.R7 + ctx.R4), 8978569);
                ctx.R2 = Loads.Word((ctx.R2 + 12), 411637897);
                ctx.R1 = ctx.R1 << 2;
                ctx.R1 = ctx.R1 + ctx.R2;
                ctx.R1 = Loads.Word(ctx.R1, 1746495513);
                // R3 already holds 8*R5, so the source is the R5-th 8-byte entry of the chosen
                // table.
                ctx.R3 = ctx.R3 + ctx.R1;
                ctx.R1 = Loads.Word(ctx.R3, 1181173351);
                ctx.R2 = Loads.Word((ctx.R3 + 4), 1614372921);
                ctx.R7 = ctx.R12;
                Memory.Write32(ctx.R7, ctx.R1);
                Memory.Write32((ctx.R7 + 4), ctx.R2);
                {
                    // R0 = base + R6, the slot just written, because R6 advances by 8 in step with
                    // R5.
                    uint left = ctx.R0;
                    uint right = ctx.R6;
                    uint result = left + right;
                    ctx.N = (int)(result) < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < left;
                    ctx.V = (((left ^ result) & (right ^ result)) >> 31) != 0;
                    ctx.R0 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134469083;
                Funcs.ExtractSpeciesIndex(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134469082)) {return;}
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low 16 bits of the result count: shifting them to the top makes Z true
                // exactly when they are zero, and a zero ends the scan with R5 at that slot's
                // index.
                ctx.R0 = ctx.R0 << 16;
                uint left16 = ctx.R0;
                ctx.Z = left16 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R6 = ctx.R6 + 8;
                ctx.R5 = ctx.R5 + 1;
                {
                    uint left = ctx.R5;
                    uint right = 30;
                    uint result = left - right;
                    ctx.N = (int)(result) < 0;
                    ctx.Z = result == 0;
                    ctx.V = (((left ^ right) & (left ^ result)) >> 31) != 0;
                }
                // Without a zero, the scan stops after slot 30 with R5 = 31, so at most 31 slots
                // are copied.
                if (!ctx.Z && (ctx.N == ctx.V)) {break;}
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // R5 here is either the index of the first slot giving zero (0–30) or 31, so the
                // else branch runs the clearing loop from slot R5.
                uint left = ctx.R5;
                uint right = 31;
                uint result = left - right;
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0;
                ctx.V = (((left ^ right) & (left ^ result)) >> 31) != 0;
            }
            if (!ctx.Z && (ctx.N == ctx.V)) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 0, 2);
                // Calls SetSpeciesToExtract with R1 = 0 on every slot from R5 through 31. A zero
                // at slot 5 gives slots 5 to 31, 27 calls; when 31 slots were filled, only slot 31
                // is cleared.
                ctx.R6 = 33797144;
                ctx.R0 = ctx.R5 << 3;
                ctx.R1 = 118168;
                ctx.R4 = ctx.R0 + ctx.R1;
                while (true)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {Recomp.HandleEvents(ctx);}
                    ctx.R0 = Loads.Word(ctx.R6, 553656576);
                    {
                        uint left = ctx.R0;
                        uint right = ctx.R4;
                        uint result = left + right;
                        ctx.C = result < left;
                        ctx.V = (((left ^ result) & (right ^ result)) >> 31) != 0;
                        ctx.R0 = result;
                    }
                    ctx.R1 = 0;
                    // N and Z are set as a move of 0 would set them, just before the call.
                    ctx.N = (int)ctx.R1 < 0;
                    ctx.Z = ctx.R1 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134469119;
                    Funcs.SetSpeciesToExtract(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134469118)) {return;}
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 + 8;
                    ctx.R5 = ctx.R5 + 1;
                    {
                        uint left = ctx.R5;
                        uint right = 31;
                        uint result = left - right;
                        ctx.N = (int)(result) < 0;
                        ctx.Z = result == 0;
                        ctx.V = (((left ^ right) & (left ^ result)) >> 31) != 0;
                    }
                    if (!ctx.Z && (ctx.N == ctx.V)) {break;}
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
            ctx.R5 = 0;
            // R10 = 29999 is the threshold the decoder uses to separate literal halfwords from run
            // codes.
            ctx.R2 = 29999;
            ctx.R10 = ctx.R2;
            // Decodes and stores four blocks, R5 = 0 to 3; R8 carries R5 + 1 because R5 is reused
            // as a destination offset in the second copy loop.
            while (true)
            {
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(8, 0, 4, 1, 4);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {Recomp.HandleEvents(ctx);}
                ctx.R3 = ctx.R9;
                ctx.R1 = Loads.Word((ctx.R3 + 4), 2625543294);
                ctx.R0 = ctx.R5 << 1;
                // The block's source is chosen by the signed halfword at record + 6 + 2*R5,
                // indexing the word table addressed by the word at data + 8.
                ctx.R4 = Loads.Word(ctx.R13 + 504, 637543936);
                ctx.R0 = ctx.R4 + ctx.R0;
                ctx.R6 = 0;
                ctx.R0 = Loads.SignedHalfword((ctx.R0 + ctx.R6), 8388736);
                ctx.R1 = Loads.Word((ctx.R1 + 8), 406853696);
                ctx.R0 = ctx.R0 << 2;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R4 = 0;
                ctx.R7 = ctx.R5 + 1;
                ctx.R8 = ctx.R7;
                // R12 = 64*R5 is kept so that (R12 - R5)*8 = 504*R5 gives the block's destination
                // offset; block 2 lands 1008 bytes in.
                ctx.R1 = ctx.R5 << 6;
                ctx.R12 = ctx.R1;
                ctx.R3 = Loads.Word(ctx.R0, 2283309080);
                // R2 is the write cursor into the stack buffer and R4 counts halfwords written, so
                // R2 stays equal to stack pointer + 2*R4.
                ctx.R2 = ctx.R13;
                while (true)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {Recomp.HandleEvents(ctx);}
                    // A source halfword of 29999 or less is a literal and is appended as is. A
                    // larger value v stands for v - 30000 zero halfwords, so 30003 writes three
                    // zeros and 30000 writes nothing.
                    ctx.R0 = Loads.Halfword(ctx.R3, 3643267367);
                    {
                        uint left = ctx.R0;
                        uint right = ctx.R10;
                        uint result = left - right;
                        ctx.Z = result == 0;
                        ctx.C = left >= right;
                    }
                    if (!ctx.C || ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                        ctx.R0 = Loads.Halfword(ctx.R3, 427891073);
                        // 4294937296 is 2^32 - 30000, so adding it subtracts 30000 with
                        // wraparound.
                        ctx.R6 = 4294937296;
                        ctx.R1 = ctx.R0 + ctx.R6;
                        {
                            uint result = ctx.R1;
                            ctx.Z = result == 0;
                        }
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_0809FC4E;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R6 = 0;
                        // The zero run writes at stack pointer + 2*R4 and advances R2 in step,
                        // keeping the cursor rule intact.
                        ctx.R0 = ctx.R4 << 1;
                        ctx.R0 = ctx.R0 + ctx.R13;
                        while (true)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) {Recomp.HandleEvents(ctx);}
                            Memory.Write16(ctx.R0, (ushort)ctx.R6);
                            ctx.R0 = ctx.R0 + 2;
                            ctx.R2 = ctx.R2 + 2;
                            ctx.R4 = ctx.R4 + 1;
                            ctx.R1 = ctx.R1 - 1;
                            {
                                uint result = ctx.R1;
                                ctx.Z = result == 0;
                            }
                            if (ctx.Z) {break;}
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_0809FC4E;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                    Memory.Write16(ctx.R2, (ushort)ctx.R0);
                    ctx.R2 = ctx.R2 + 2;
                    ctx.R4 = ctx.R4 + 1;
                    L_0809FC4E:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Each source halfword, literal or run code, consumes two bytes of input.
                    ctx.R3 = ctx.R3 + 2;
                    {
                        uint left = ctx.R4;
                        uint right = 251;
                        uint result = left - right;
                        ctx.N = (int)(result) < 0;
                        ctx.Z = result == 0;
                        ctx.V = (((left ^ right) & (left ^ result)) >> 31) != 0;
                    }
                    // Decoding stops once at least 251 halfwords are in the buffer; the count is
                    // checked only after a whole run has been written.
                    if (!ctx.Z && (ctx.N == ctx.V)) {break;}
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 1, 0, 2);
                ctx.R7 = 33797144;
                ctx.R1 = ctx.R12;
                ctx.R0 = ctx.R1 - ctx.R5;
                // Copies 12 halfwords from the buffer start to base + 116112 + 504*R5; R4 counts
                // down from 11 and the loop ends when it goes negative.
                ctx.R4 = 11;
                ctx.R3 = ctx.R13;
                ctx.R2 = ctx.R0 << 3;
                ctx.R6 = 116112;
                while (true)
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 1, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {Recomp.HandleEvents(ctx);}
                    ctx.R0 = Loads.Word(ctx.R7, 411048064);
                    ctx.R0 = ctx.R0 + ctx.R6;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R1 = Loads.Halfword(ctx.R3, 855782146);
                    Memory.Write16(ctx.R0, (ushort)ctx.R1);
                    ctx.R3 = ctx.R3 + 2;
                    ctx.R2 = ctx.R2 + 2;
                    ctx.R4 = ctx.R4 - 1;
                    {
                        uint left = ctx.R4;
                        uint right = 0;
                        uint result = left - right;
                        ctx.N = (int)(result) < 0;
                        ctx.V = (((left ^ right) & (left ^ result)) >> 31) != 0;
                    }
                    if ((ctx.N != ctx.V)) {break;}
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 0, 2);
                ctx.R6 = 33797144;
                ctx.R2 = ctx.R12;
                ctx.R0 = ctx.R2 - ctx.R5;
                ctx.R3 = ctx.R0 << 3;
                // Copies the next 240 halfwords, from buffer offset 24 to base + 116136 + 504*R5,
                // continuing right after the first 24 bytes. Together the two loops move 252
                // halfwords, one 504-byte block.
                ctx.R2 = ctx.R13 + 24;
                ctx.R5 = 116136;
                ctx.R4 = 239;
                while (true)
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 1, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {Recomp.HandleEvents(ctx);}
                    ctx.R0 = Loads.Word(ctx.R6, 415242432);
                    ctx.R0 = ctx.R0 + ctx.R5;
                    ctx.R0 = ctx.R0 + ctx.R3;
                    ctx.R1 = Loads.Halfword(ctx.R2, 839004674);
                    Memory.Write16(ctx.R0, (ushort)ctx.R1);
                    ctx.R2 = ctx.R2 + 2;
                    ctx.R3 = ctx.R3 + 2;
                    ctx.R4 = ctx.R4 - 1;
                    {
                        uint left = ctx.R4;
                        uint right = 0;
                        uint result = left - right;
                        ctx.N = (int)(result) < 0;
                        ctx.V = (((left ^ right) & (left ^ result)) >> 31) != 0;
                    }
                    if ((ctx.N != ctx.V)) {break;}
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R5 is restored from R8, and the outer loop ends once it passes 3.
                ctx.R5 = ctx.R8;
                uint var_81D4A74 = ctx.R5;
                uint var_81D4A78 = 3;
                uint var_81D4A7C = var_81D4A74 - var_81D4A78;
                ctx.N = (int)(var_81D4A7C) < 0;
                ctx.Z = var_81D4A7C == 0;
                ctx.C = var_81D4A74 >= var_81D4A78;
                ctx.V = (((var_81D4A74 ^ var_81D4A78) & (var_81D4A74 ^ var_81D4A7C)) >> 31) != 0;
                if (!ctx.Z && (ctx.N == ctx.V)) {break;}
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Hands the pointer from the open call to CloseFile after all four blocks are stored.
            ctx.R0 = ctx.R9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134469345;
            Funcs.CloseFile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134469344)) {return;}
            L_0809FAB8:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Common exit for both paths: frees the 508 bytes of locals, then pops the saved
            // R8–R10 through R3–R5 and after them the saved R4–R7.
            ctx.R13 = ctx.R13 + 508;
            uint var_81D4D54 = ctx.R13;
            uint var_81D4D58 = var_81D4D54;
            ctx.R3 = Memory.Read32(var_81D4D58, 1184974497);
            ctx.R4 = Memory.Read32((var_81D4D58 + 4), 1184974497);
            ctx.R5 = Memory.Read32((var_81D4D58 + 8), 1184974497);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_81D4D58, 3);
            ctx.R13 = var_81D4D54 + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint var_81D4D5C = ctx.R13;
            uint var_81D4D60 = var_81D4D5C;
            ctx.R4 = Memory.Read32(var_81D4D60, 1191200512);
            ctx.R5 = Memory.Read32((var_81D4D60 + 4), 1191200512);
            ctx.R6 = Memory.Read32((var_81D4D60 + 8), 1191200512);
            ctx.R7 = Memory.Read32((var_81D4D60 + 12), 1191200512);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_81D4D60, 4);
            ctx.R13 = var_81D4D5C + 16;
            uint var_81D4D64 = ctx.R13;
            uint var_81D4D68 = var_81D4D64;
            // The pushed return address is popped into R0.
            ctx.R0 = Memory.Read32(var_81D4D68, 3021517848);
            ctx.R13 = var_81D4D64 + 4;
            {
                uint jumpAddress = ctx.R0;
                // The target address and its bit 0 are passed to the cycle charge for the jump.
                Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddress, (jumpAddress & 1) != 0);
                // When the target matches the caller's return address, the method simply returns.
                // Any other target inside one fixed address window raises a jump error naming this
                // function, and every other target goes through IndirectJump.
                if ((jumpAddress & ~(uint)1) != var_80412E2) {
                    if ((jumpAddress & ~(uint)1) - 0x0803D4D2 < 0x22A) throw Recomp.JumpError("SetFloorItemMonsterSpawns", 0x0803D6EE, jumpAddress);
                    Recomp.IndirectJump(ctx, jumpAddress);
                }
            }
        }
    }
}
