/*
 * These two methods manage a 0x504-byte heap block whose pointer is kept in the word at 0x203B35C.
 * sub_8036FDC keeps its R0 argument and resets input, windows and sprites. It allocates and
 * zero-fills the block only when that word is 0, then stores the argument at offset 0, clears some
 * fields and fills a table at 0x15C from a ROM record. It then passes block offsets to
 * ShowWindows, SetMenuItems, sub_8035CF4 and sub_80376CC. sub_80370D4 frees the block and zeroes
 * the pointer word, so the next sub_8036FDC call allocates afresh.
 */
using System;
using System.Runtime.CompilerServices;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Builds the block state from the R0 argument. R4-R8 and SP are restored before returning,
        /// while R0-R3 and R12 are left clobbered.
        /// </summary>
        public static void sub_8036FDC(LibRecomp.RecompContext ctx) {
            // Bit 0 (the Thumb state bit) is cleared so this can be compared with the popped
            // return address at the end, choosing between a plain C# return and an indirect jump.
            uint ra = (ctx.R14 & 0xFFFFFFFEU);
    {
        // Charges the prologue's fetch cost and runs any scheduler events that are already due
        // before any guest state changes.
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 2, 2, 0, 0);

        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
        {
            LibRecomp.Recomp.HandleEvents(ctx);
        }
    }
            // Emulates PUSH {R4-R7, LR}: a 20-byte block with the lowest register at the lowest
            // address, which the epilogue reads back in the same layout.
            uint vR13_0 = ctx.R13;
            uint vR13_20 = vR13_0 - 0x14U;
            AGBModern.Memory.Write32(vR13_20, ctx.R4);
            AGBModern.Memory.Write32(vR13_20 + 4U, ctx.R5);
            AGBModern.Memory.Write32(vR13_20 + 8U, ctx.R6);
            AGBModern.Memory.Write32(vR13_20 + 12U, ctx.R7);
            AGBModern.Memory.Write32(vR13_20 + 16U, ctx.R14);
            // Subtracts the timing adjustment for the five-word sequential store.
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(vR13_20, 5);
            ctx.R13 = vR13_0 - 0x14U;
            // R8 is a high register that PUSH cannot name, so it goes through R7 and is pushed as
            // its own word, making 24 saved bytes in all.
            ctx.R7 = ctx.R8;
            uint vR13_24 = ctx.R13;
            AGBModern.Memory.Write32(vR13_24 - 4U, ctx.R7);
            ctx.R13 = vR13_24 - 0x4U;
            // Reserves 16 bytes that later hold the four stack arguments for SetMenuItems.
            ctx.R13 = ctx.R13 - 0x10U;
            // ADDS R6, R0, #0 keeps the caller's argument in callee-saved R6 across the next
            // calls, so it can be written to offset 0 of the block later.
            uint vR0_8036FE8 = ctx.R0;
            uint vR1_8036FE8 = 0U;
            uint vR2_8036FE8 = vR0_8036FE8 + vR1_8036FE8;
            ctx.N = (int)(vR2_8036FE8) < 0;
            ctx.Z = vR2_8036FE8 == 0U;
            ctx.C = vR2_8036FE8 < vR0_8036FE8;
            ctx.V = (int)((vR0_8036FE8 ^ vR2_8036FE8) & (vR1_8036FE8 ^ vR2_8036FE8)) < 0;
            ctx.R6 = vR2_8036FE8;
    {
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
            // R14 gets the return address with bit 0 set. After the call, if an unwind is running
            // and TryResumeAt cannot resume at this call site, the method returns at once so the
            // unwind keeps going up.
            ctx.R14 = 0x8036FEBU;
            Funcs.ResetUnusedInputStruct(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8036FEA)) return;
    {
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
    }
            // Sets up ShowWindows with R0=0, R1=1 and R2=1.
            ctx.R0 = 0x0U;
            ctx.R1 = 0x1U;
            uint vR2_8036FEE = 0x1U;
            ctx.N = (int)(vR2_8036FEE) < 0;
            ctx.Z = vR2_8036FEE == 0U;
            ctx.R2 = vR2_8036FEE;
    {
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
            ctx.R14 = 0x8036FF5U;
            Funcs.ShowWindows(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8036FF4)) return;
    {
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    }
            uint vR0_8036FF8 = 0x0U;
            ctx.N = (int)(vR0_8036FF8) < 0;
            ctx.Z = vR0_8036FF8 == 0U;
            ctx.R0 = vR0_8036FF8;
    {
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
            ctx.R14 = 0x8036FFBU;
            Funcs.ResetSprites(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8036FFA)) return;
    {
        AGBModern.Scheduler.Cycles += 0x2;
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 1, 1);
    }
            // A nonzero pointer word means the block already exists. In that case allocation and
            // zero-fill are skipped, and the block keeps its earlier contents except for the
            // fields rewritten below.
            ctx.R5 = 0x203B35CU;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R5, 0xD109D109U);
            uint vR0_803699C = ctx.R0;
            ctx.Z = vR0_803699C == 0U;
            if (!ctx.Z)
            {
    {
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
            }
            else
            {
    {
        AGBModern.Scheduler.Cycles += 0x1;
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 1);
    }
                // R0=0x504 is the size and R1=8 the second argument to MemoryAlloc. R4 keeps the
                // size because the fill needs it after the call.
                ctx.R4 = 0x504U;
                uint vR4_803699E = ctx.R4;
                uint vR1_803699E = 0x0U;
                uint vR0_803699E = vR4_803699E + vR1_803699E;
                ctx.C = vR0_803699E < vR4_803699E;
                ctx.V = (int)((vR4_803699E ^ vR0_803699E) & (vR1_803699E ^ vR0_803699E)) < 0;
                ctx.R0 = vR0_803699E;
                uint vR1_803699A = 0x8U;
                ctx.N = (int)(vR1_803699A) < 0;
                ctx.Z = vR1_803699A == 0U;
                ctx.R1 = vR1_803699A;
    {
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
                ctx.R14 = 0x803700DU;
                Funcs.MemoryAlloc(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x803700C)) return;
    {
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 0);
    }
                // The returned pointer is saved to 0x203B35C, then MemoryFill8(pointer, 0, 0x504)
                // zeroes the whole new block.
                AGBModern.Memory.Write32(ctx.R5, ctx.R0);
                ctx.R1 = 0x0U;
                uint vR4_80369B6 = ctx.R4;
                uint vR1_80369B6 = 0x0U;
                uint vR2_80369B6 = vR4_80369B6 + vR1_80369B6;
                ctx.N = (int)(vR2_80369B6) < 0;
                ctx.Z = vR2_80369B6 == 0U;
                ctx.C = vR2_80369B6 < vR4_80369B6;
                ctx.V = (int)((vR4_80369B6 ^ vR2_80369B6) & (vR1_80369B6 ^ vR2_80369B6)) < 0;
                ctx.R2 = vR2_80369B6;
    {
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
                ctx.R14 = 0x8037017U;
                Funcs.MemoryFill8(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8037016)) return;
            }
    {
        AGBModern.Scheduler.Cycles += 0x1;
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 1, 2, 2, 1);
    }
            // The pointer is reloaded from its word because R0 was clobbered. Offset 0 gets the
            // saved argument, and offsets 4 and 8 get 0.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R5, 0x21002100U);
            AGBModern.Memory.Write32(ctx.R0, ctx.R6);
            ctx.R1 = 0x0U;
            AGBModern.Memory.Write32(ctx.R0 + 4U, ctx.R1);
            AGBModern.Memory.Write32(ctx.R0 + 8U, ctx.R1);
            ctx.R3 = 0x0U;
            // R7 keeps the pointer-word address. R6=0x1C0 and R5=0x1BC are built with a shift
            // because a Thumb immediate move holds only 8 bits.
            ctx.R7 = ctx.R5;
            ctx.R6 = 0xE0U;
            ctx.R6 <<= 0x1;
            ctx.R4 = 0x0U;
            ctx.R5 = 0xDEU;
            ctx.R5 <<= 0x1;
            // Clears 8-byte entries: pass i writes word 0 at 0x1C0+8i and byte 0 at 0x1BC+8i,
            // reloading the block pointer on every pass.
            do
            {
    {
        AGBModern.Scheduler.Cycles += 0x1;
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 2, 3, 0, 1);

        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
        {
            LibRecomp.Recomp.HandleEvents(ctx);
        }
    }
            ctx.R0 = LibRecomp.Loads.Word(ctx.R7, 0x19811981U);
            ctx.R2 = ctx.R3 << 0x3;
            ctx.R1 = ctx.R0 + ctx.R6;
            ctx.R1 = ctx.R1 + ctx.R2;
            AGBModern.Memory.Write32(ctx.R1, ctx.R4);
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = ctx.R0 + ctx.R5;
            AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R4);
            ctx.R3 = ctx.R3 + 0x1;
            uint vR3_80369FE = ctx.R3;
            uint vR1_80369FE = 0x1U;
            uint vR0_80369FE = vR3_80369FE - vR1_80369FE;
            ctx.N = (int)(vR0_80369FE) < 0;
            ctx.Z = vR0_80369FE == 0U;
            ctx.V = (int)((vR3_80369FE ^ vR1_80369FE) & (vR3_80369FE ^ vR0_80369FE)) < 0;
            // This is a signed "R3 > 1" exit test. After the first pass R3=1 gives zero and the
            // loop repeats. After the second pass R3=2 gives 1 and the loop exits. So exactly two
            // entries are cleared: words at 0x1C0 and 0x1C8, and bytes at 0x1BC and 0x1C4.
            if (!ctx.Z && ctx.N == ctx.V) break;
    {
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
            } while (true);
    {
        AGBModern.Scheduler.Cycles += 0x2;
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 2, 2, 0, 2);
    }
            // Sets up the copy loop. R12 holds the pointer-word address, R8=0x15C is the
            // destination offset, R4 is the ROM source 0x80E653C, R3 is the running byte offset
            // and R2 is the counter starting at 3.
            ctx.R0 = 0x203B35CU;
            ctx.R12 = ctx.R0;
            ctx.R5 = 0xAEU;
            ctx.R5 <<= 0x1;
            ctx.R8 = ctx.R5;
            ctx.R4 = 0x80E653CU;
            ctx.R3 = 0x0U;
            ctx.R2 = 0x3U;
            do
            {
    {
        AGBModern.Scheduler.Cycles += 0x3;
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 2, 3, 2);

        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
        {
            LibRecomp.Recomp.HandleEvents(ctx);
        }
    }
            ctx.R6 = ctx.R12;
            ctx.R1 = LibRecomp.Loads.Word(ctx.R6, 0x44414441U);
            ctx.R1 = ctx.R1 + ctx.R3;
            ctx.R1 = ctx.R1 + ctx.R8;
            // R0 is reset from R4 on each pass and R4 never changes inside the loop, so every pass
            // copies the same 24 bytes, as two LDMIA/STMIA triples of 12 bytes each.
            ctx.R0 = ctx.R4;
            uint vR0_8036A28 = ctx.R0;
            uint vR6_8036A28 = vR0_8036A28;
            ctx.R5 = AGBModern.Memory.Read32(vR6_8036A28, 0xC8E0C8E0U);
            ctx.R6 = AGBModern.Memory.Read32(vR6_8036A28 + 4U, 0xC8E0C8E0U);
            ctx.R7 = AGBModern.Memory.Read32(vR6_8036A28 + 8U, 0xC8E0C8E0U);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(vR6_8036A28, 3);
            ctx.R0 = vR0_8036A28 + 0xCU;
            uint vR1_8036A28 = ctx.R1;
            uint vR1_8036A2A = vR1_8036A28;
            AGBModern.Memory.Write32(vR1_8036A2A, ctx.R5);
            AGBModern.Memory.Write32(vR1_8036A2A + 4U, ctx.R6);
            AGBModern.Memory.Write32(vR1_8036A2A + 8U, ctx.R7);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(vR1_8036A2A, 3);
            ctx.R1 = vR1_8036A28 + 0xCU;
            uint vR0_8036A2A = ctx.R0;
            uint vR6_8036A2A = vR0_8036A2A;
            ctx.R5 = AGBModern.Memory.Read32(vR6_8036A2A, 0x33183318U);
            ctx.R6 = AGBModern.Memory.Read32(vR6_8036A2A + 4U, 0x33183318U);
            ctx.R7 = AGBModern.Memory.Read32(vR6_8036A2A + 8U, 0x33183318U);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(vR6_8036A2A, 3);
            ctx.R0 = vR0_8036A2A + 0xCU;
            uint vR1_8036A2C = ctx.R1;
            uint vR1_8036A2E = vR1_8036A2C;
            AGBModern.Memory.Write32(vR1_8036A2E, ctx.R5);
            AGBModern.Memory.Write32(vR1_8036A2E + 4U, ctx.R6);
            AGBModern.Memory.Write32(vR1_8036A2E + 8U, ctx.R7);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(vR1_8036A2E, 3);
            ctx.R1 = vR1_8036A2C + 0xCU;
            // Moves the destination on by one 24-byte record.
            ctx.R3 = ctx.R3 + 0x18;
            ctx.R2 = ctx.R2 - 0x1;
            uint vR2_8036A32 = ctx.R2;
            uint vR1_8036A32 = 0x0U;
            uint vR0_8036A32 = vR2_8036A32 - vR1_8036A32;
            ctx.N = (int)(vR0_8036A32) < 0;
            ctx.C = vR2_8036A32 >= vR1_8036A32;
            ctx.V = (int)((vR2_8036A32 ^ vR1_8036A32) & (vR2_8036A32 ^ vR0_8036A32)) < 0;
            // Exits once R2 is signed-negative. R2 runs 2, 1, 0, -1, giving four passes that write
            // 4×24 = 96 bytes over offsets 0x15C to 0x1BB, ending just before the byte cleared at
            // 0x1BC.
            if (ctx.N != ctx.V) break;
    {
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
            } while (true);
    {
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    }
            // R6 becomes 0 and, as a callee-saved register, is still 0 when it fills two of the
            // stack arguments below.
            uint vR6_8036A38 = 0x0U;
            ctx.N = (int)(vR6_8036A38) < 0;
            ctx.Z = vR6_8036A38 == 0U;
            ctx.R6 = vR6_8036A38;
    {
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
            ctx.R14 = 0x8037075U;
            Funcs.ResetUnusedInputStruct(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8037074)) return;
    {
        AGBModern.Scheduler.Cycles += 0x2;
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(7, 1, 1, 1, 1);
    }
            // R4=0x15C survives ShowWindows and is reused for SetMenuItems. ShowWindows receives
            // block+0x15C (the copied records), 1 and 1.
            ctx.R5 = 0x203B35CU;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R5, 0x640064U);
            ctx.R4 = 0xAEU;
            ctx.R4 <<= 0x1;
            uint vR0_8036A48 = ctx.R0;
            uint vR4_8036A48 = ctx.R4;
            uint vR0_8036A4A = vR0_8036A48 + vR4_8036A48;
            ctx.C = vR0_8036A4A < vR0_8036A48;
            ctx.V = (int)((vR0_8036A48 ^ vR0_8036A4A) & (vR4_8036A48 ^ vR0_8036A4A)) < 0;
            ctx.R0 = vR0_8036A4A;
            ctx.R1 = 0x1U;
            uint vR2_8036A4A = 0x1U;
            ctx.N = (int)(vR2_8036A4A) < 0;
            ctx.Z = vR2_8036A4A == 0U;
            ctx.R2 = vR2_8036A4A;
    {
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
            ctx.R14 = 0x8037087U;
            Funcs.ShowWindows(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8037086)) return;
    {
        AGBModern.Scheduler.Cycles += 0x3;
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 3, 3, 4, 2);
    }
            // SetMenuItems gets R0=block+0x1C, R1=block+0x15C, R2=0 and R3=0x80E6CD0. Four more
            // words go at SP: 0x80E6CE8, 0, 6, 0, in the area reserved in the prologue.
            ctx.R1 = LibRecomp.Loads.Word(ctx.R5, 0x301C301CU);
            ctx.R0 = ctx.R1;
            ctx.R0 = ctx.R0 + 0x1CU;
            uint vR1_8036A58 = ctx.R1;
            uint vR4_8036A58 = ctx.R4;
            uint vR0_8036A5A = vR1_8036A58 + vR4_8036A58;
            ctx.C = vR0_8036A5A < vR1_8036A58;
            ctx.V = (int)((vR1_8036A58 ^ vR0_8036A5A) & (vR4_8036A58 ^ vR0_8036A5A)) < 0;
            ctx.R1 = vR0_8036A5A;
            ctx.R3 = 0x80E6CD0U;
            ctx.R2 = 0x80E6CE8U;
            AGBModern.Memory.Write32(ctx.R13, ctx.R2);
            AGBModern.Memory.Write32(ctx.R13 + 4U, ctx.R6);
            ctx.R2 = 0x6U;
            AGBModern.Memory.Write32(ctx.R13 + 8U, ctx.R2);
            AGBModern.Memory.Write32(ctx.R13 + 0xCU, ctx.R6);
            uint vR0_8036A76 = 0x0U;
            uint vR2_8036A76 = vR0_8036A76;
            ctx.N = (int)(vR2_8036A76) < 0;
            ctx.Z = vR2_8036A76 == 0U;
            ctx.R2 = vR2_8036A76;
    {
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
            ctx.R14 = 0x80370A3U;
            Funcs.SetMenuItems(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80370A2)) return;
    {
        AGBModern.Scheduler.Cycles += 0x1;
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
    }
            // sub_8035CF4 receives block+0x1C, 0 and 1.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R5, 0x21002100U);
            uint vR0_8036A80 = ctx.R0;
            uint vR1_8036A80 = 0x1CU;
            uint vR0_8036A82 = vR0_8036A80 + vR1_8036A80;
            ctx.C = vR0_8036A82 < vR0_8036A80;
            ctx.V = (int)((vR0_8036A80 ^ vR0_8036A82) & (vR1_8036A80 ^ vR0_8036A82)) < 0;
            ctx.R0 = vR0_8036A82;
            ctx.R1 = 0x0U;
            uint vR2_8036A80 = 0x1U;
            ctx.N = (int)(vR2_8036A80) < 0;
            ctx.Z = vR2_8036A80 == 0U;
            ctx.R2 = vR2_8036A80;
    {
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
            ctx.R14 = 0x80370AFU;
            Funcs.sub_8035CF4(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80370AE)) return;
    {
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
            // sub_80376CC gets no new arguments and sees whatever R0-R3 sub_8035CF4 left behind.
            ctx.R14 = 0x80370B3U;
            Funcs.sub_80376CC(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80370B2)) return;
    {
        AGBModern.Scheduler.Cycles += 0x3;
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 2, 1, 2);
    }
            // The epilogue drops the 16-byte argument area, pops the saved R8 through R3, pops
            // R4-R7, then pops the saved LR into R0, reversing the prologue's 0x28 bytes.
            ctx.R13 = ctx.R13 + 0x10;
            uint vR13_8036A98 = ctx.R13;
            uint vR13_18 = vR13_8036A98;
            ctx.R3 = AGBModern.Memory.Read32(vR13_18, 0xBCF0BCF0U);
            ctx.R13 = vR13_8036A98 + 0x4U;
            ctx.R8 = ctx.R3;
            uint vR13_8036A9C = ctx.R13;
            uint vR13_1C = vR13_8036A9C;
            ctx.R4 = AGBModern.Memory.Read32(vR13_1C, 0x47004700U);
            ctx.R5 = AGBModern.Memory.Read32(vR13_1C + 4U, 0x47004700U);
            ctx.R6 = AGBModern.Memory.Read32(vR13_1C + 8U, 0x47004700U);
            ctx.R7 = AGBModern.Memory.Read32(vR13_1C + 0xCU, 0x47004700U);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(vR13_1C, 4);
            ctx.R13 = vR13_8036A9C + 0x10U;
            uint vR13_8036AA0 = ctx.R13;
            uint vR13_20b = vR13_8036AA0;
            ctx.R0 = AGBModern.Memory.Read32(vR13_20b, 0x0U);
            ctx.R13 = vR13_8036AA0 + 0x4U;
            uint vR0_8036AA4 = ctx.R0;
            // Charges the branch cost, with bit 0 of the target selecting Thumb or ARM state.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(vR0_8036AA4, (vR0_8036AA4 & 0x1U) != 0U);
            // A popped address equal to the entry return address ends with an ordinary C# return.
            if ((vR0_8036AA4 & 0xFFFFFFFEU) != ra)
            {
                // The unsigned subtraction lets one compare cover a whole window. Targets from
                // 0x8036FDE up to but not including 0x80370D4 (0x8036FDE + 0xF6) throw JumpError.
                // Lower targets wrap to large values and, like higher ones, go to IndirectJump.
                if ((vR0_8036AA4 & 0xFFFFFFFEU) - 0x8036FDEU < 0xF6U)
                {
                    throw LibRecomp.Recomp.JumpError("sub_8036FDC", 0x80370BCU, vR0_8036AA4);
                }

                LibRecomp.Recomp.IndirectJump(ctx, vR0_8036AA4);
            }
        }
        
        /// <summary>
        /// Releases the block at 0x203B35C. When the pointer word is already 0, only the prologue,
        /// epilogue and cycle accounting run.
        /// </summary>
        public static void sub_80370D4(LibRecomp.RecompContext ctx) {
            uint ra = (ctx.R14 & 0xFFFFFFFEU);
    {
        AGBModern.Scheduler.Cycles += 0x2;
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 2, 1, 2, 0);

        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
        {
            LibRecomp.Recomp.HandleEvents(ctx);
        }
    }
            // Emulates PUSH {R4, LR} into 8 bytes below SP.
            uint vR13_0 = ctx.R13;
            uint vR13_8 = vR13_0 - 0x8U;
            AGBModern.Memory.Write32(vR13_8, ctx.R4);
            AGBModern.Memory.Write32(vR13_8 + 4U, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(vR13_8, 2);
            ctx.R13 = vR13_0 - 0x8U;
            ctx.R4 = 0x203B35CU;
            // The pointer word is loaded and compared with 0, and a zero pointer skips the free.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 0xD003D003U);
            uint vR0_80370D8 = ctx.R0;
            uint vR1_80370D8 = 0x0U;
            uint vR0_80370DA = vR0_80370D8 - vR1_80370D8;
            ctx.N = (int)(vR0_80370DA) < 0;
            ctx.Z = vR0_80370DA == 0U;
            ctx.C = vR0_80370D8 >= vR1_80370D8;
            ctx.V = (int)((vR0_80370D8 ^ vR1_80370D8) & (vR0_80370D8 ^ vR0_80370DA)) < 0;
            if (ctx.Z)
            {
    {
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
            }
            else
            {
    {
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
                // MemoryFree gets the block pointer in R0. The word is zeroed afterwards so that
                // sub_8036FDC allocates a new block instead of reusing freed memory.
                ctx.R14 = 0x80370E3U;
                Funcs.MemoryFree(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80370E2)) return;
    {
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
                uint vR0_80370DE = 0x0U;
                ctx.N = (int)(vR0_80370DE) < 0;
                ctx.Z = vR0_80370DE == 0U;
                ctx.R0 = vR0_80370DE;
                AGBModern.Memory.Write32(ctx.R4, ctx.R0);
            }
    {
        AGBModern.Scheduler.Cycles += 0x2;
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
    }
            // Pops R4, then the saved LR into R0 for the return check.
            uint vR13_80370E6 = ctx.R13;
            uint vR13_10 = vR13_80370E6;
            ctx.R4 = AGBModern.Memory.Read32(vR13_10, 0x47004700U);
            ctx.R13 = vR13_80370E6 + 0x4U;
            uint vR13_80370E8 = ctx.R13;
            uint vR13_14 = vR13_80370E8;
            ctx.R0 = AGBModern.Memory.Read32(vR13_14, 0xB35CB35CU);
            ctx.R13 = vR13_80370E8 + 0x4U;
            uint vR0_80370EA = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(vR0_80370EA, (vR0_80370EA & 0x1U) != 0U);
            if ((vR0_80370EA & 0xFFFFFFFEU) != ra)
            {
                // Targets from 0x80370D6 up to but not including 0x80370F0 (0x80370D6 + 0x1A)
                // throw JumpError, and any other mismatched target goes to IndirectJump.
                if ((vR0_80370EA & 0xFFFFFFFEU) - 0x80370D6U < 0x1AU)
                {
                    throw LibRecomp.Recomp.JumpError("sub_80370D4", 0x80370EAU, vR0_80370EA);
                }

                LibRecomp.Recomp.IndirectJump(ctx, vR0_80370EA);
            }
        }
    }
}
