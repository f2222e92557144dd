/*
 * Builds a 0xa8-byte heap block for the slot number given in R0's low byte, after sub_8096AF8 has
 * filled an eight-byte stack buffer from that number and R1's low byte. If the buffer's first byte
 * is zero, it returns 0 without allocating or writing 0x203b2fc. Otherwise it calls
 * ResetUnusedInputStruct and ShowWindows, then allocates the block and stores its pointer at
 * 0x203b2fc. The GetJobSlotInfo pointer saved at offset 0x34 is passed to sub_8096EEC, sub_803C21C
 * and GetDialogueSpriteDataPtr in that order, and fixed starting values fill offsets 0x38 to 0x46.
 * It then calls TYM_SetState with 0 and returns 1 in R0.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static AGBModern.Scheduler;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        // Address: 0x802db28
        public static void TYM_Create(RecompContext ctx)
        {
            uint lr = ctx.R14 & ~1u;
            Cycles += CPUTiming.ROMFetch(9, 1, 1, 0, 0);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            uint addr = ctx.R13;
            { uint stack_addr = addr - 0x10; Memory.Write32(stack_addr, ctx.R4); Memory.Write32(stack_addr + 4, ctx.R5); Memory.Write32(stack_addr + 8, ctx.R6); Memory.Write32(stack_addr + 12, ctx.R14); Cycles -= CPUTiming.SequentialSaving(stack_addr, 4); }
            ctx.R13 = addr - 0x10;
            // After R4–R6 and R14 are pushed, eight more bytes are reserved; their address goes to
            // sub_8096AF8 in R0, and their first byte is read after the call.
            ctx.R13 = ctx.R13 - 8;
            ctx.R2 = ctx.R1;
            // Only the low byte of each argument is kept. For example, R0 = 0x1234 leaves R6 =
            // 0x34, and R1 is reduced the same way into R2 as sub_8096AF8's third argument.
            ctx.R0 = ctx.R0 << 24;
            ctx.R6 = ctx.R0 >> 24;
            ctx.R2 = ctx.R2 << 24;
            ctx.R2 = ctx.R2 >> 24;
            ctx.R0 = ctx.R13;
            uint tmp1 = ctx.R6;
            uint tmp2 = (uint)(0);
            // Adding zero copies R6 into R1 and sets the flags, which nothing tests before the
            // call.
            uint result1 = tmp1 + tmp2;
            ctx.N = ((int)(result1) < 0);
            ctx.Z = result1 == 0;
            ctx.C = result1 < tmp1;
            ctx.V = ((int)((tmp1 ^ result1) & (tmp2 ^ result1)) < 0);
            ctx.R1 = result1;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802db3f;
            Funcs.sub_8096AF8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802db3e)) return;
            Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R0 = ctx.R13;
            ctx.R0 = Memory.Read8(ctx.R0, 0xd101d101);
            uint tmp3 = ctx.R0;
            uint tmp4 = (uint)(0);
            uint result2 = tmp3 - tmp4;
            ctx.N = ((int)(result2) < 0);
            ctx.Z = result2 == 0;
            ctx.C = tmp3 >= tmp4;
            ctx.V = ((int)((tmp3 ^ tmp4) & (tmp3 ^ result2)) < 0);
            // A zero first byte returns 0 at once, skipping every later call and allocation.
            if (ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint tmp5 = (uint)(0);
                ctx.N = ((int)(tmp5) < 0);
                ctx.Z = tmp5 == 0;
                ctx.R0 = tmp5;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto block_L0;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802db4f;
            Funcs.ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802db4e)) return;
            Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // ShowWindows receives 0, 1 and 1 in R0 to R2.
            ctx.R0 = 0;
            ctx.R1 = 1;
            uint tmp6 = (uint)(1);
            ctx.N = ((int)(tmp6) < 0);
            ctx.Z = tmp6 == 0;
            ctx.R2 = tmp6;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802db59;
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802db58)) return;
            Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            // R4 holds 0x203b2fc from here on, and every later use rereads the block pointer
            // stored there instead of keeping it in a register.
            ctx.R4 = 0x203b2fcu;
            // MemoryAlloc is asked for 0xa8 (168) bytes, with 8 as its second argument.
            ctx.R0 = 0xa8;
            uint tmp7 = (uint)(8);
            ctx.N = ((int)(tmp7) < 0);
            ctx.Z = tmp7 == 0;
            ctx.R1 = tmp7;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802db63;
            Funcs.MemoryAlloc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802db62)) return;
            Cycles += CPUTiming.ROMFetch(3, 2, 2, 0, 0);
            // The block pointer is stored at 0x203b2fc before any field is written. The slot
            // number is kept as a byte at offset 0x30, and R5 = 0 supplies the zero fills below.
            Memory.Write32(ctx.R4, ctx.R0);
            ctx.R0 = ctx.R0 + 0x30;
            ctx.R5 = 0;
            Memory.Write8(ctx.R0, (byte)(ctx.R6));
            uint tmp10 = ctx.R6;
            uint tmp11 = (uint)(0);
            uint result3 = tmp10 + tmp11;
            ctx.N = ((int)(result3) < 0);
            ctx.Z = result3 == 0;
            ctx.C = result3 < tmp10;
            ctx.V = ((int)((tmp10 ^ result3) & (tmp11 ^ result3)) < 0);
            // GetJobSlotInfo takes the slot number in R0.
            ctx.R0 = result3;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802db71;
            Funcs.GetJobSlotInfo(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802db70)) return;
            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
            ctx.R1 = Word(ctx.R4, 0xf069f069);
            // The slot pointer is saved at offset 0x34 and is still in R0 as sub_8096EEC's
            // argument.
            Memory.Write32(ctx.R1 + 0x34, ctx.R0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802db79;
            Funcs.sub_8096EEC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802db78)) return;
            Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            ctx.R1 = Word(ctx.R4, 0x31083108);
            // sub_803C21C gets the slot pointer in R0 and the address of offset 8 inside the block
            // in R1.
            ctx.R0 = Word(ctx.R1 + 0x34, 0xf00ef00e);
            uint tmp12 = ctx.R1;
            uint tmp13 = (uint)(8);
            uint result4 = tmp12 + tmp13;
            ctx.N = ((int)(result4) < 0);
            ctx.Z = result4 == 0;
            ctx.C = result4 < tmp12;
            ctx.V = ((int)((tmp12 ^ result4) & (tmp13 ^ result4)) < 0);
            ctx.R1 = result4;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802db83;
            Funcs.sub_803C21C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802db82)) return;
            Cycles += 3 + CPUTiming.ROMFetch(0, 0, 3, 1, 2);
            ctx.R0 = Word(ctx.R4, 0x210c210c);
            ctx.R0 = Word(ctx.R0 + 0x34, 0x5e405e40);
            uint tmp14 = (uint)(0xc);
            ctx.N = ((int)(tmp14) < 0);
            ctx.Z = tmp14 == 0;
            ctx.R1 = tmp14;
            // The slot's halfword at offset 0x0c is read as signed and passed to
            // GetDialogueSpriteDataPtr.
            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 0xf921f921);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802db8f;
            Funcs.GetDialogueSpriteDataPtr(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802db8e)) return;
            Cycles += 5 + CPUTiming.ROMFetch(4, 5, 6, 6, 1);
            ctx.R1 = Word(ctx.R4, 0x63cd63cd);
            // The returned pointer goes to offset 0x38. Offset 0x3c and the bytes at 0x44, 0x45
            // and 0x46 are zeroed from R5.
            Memory.Write32(ctx.R1 + 0x38, ctx.R0);
            Memory.Write32(ctx.R1 + 0x3c, ctx.R5);
            ctx.R1 = ctx.R1 + 0x44;
            Memory.Write8(ctx.R1, (byte)(ctx.R5));
            ctx.R0 = Word(ctx.R4, 0x70057005);
            ctx.R0 = ctx.R0 + 0x45;
            Memory.Write8(ctx.R0, (byte)(ctx.R5));
            ctx.R0 = Word(ctx.R4, 0x70057005);
            ctx.R0 = ctx.R0 + 0x46;
            Memory.Write8(ctx.R0, (byte)(ctx.R5));
            ctx.R2 = Word(ctx.R4, 0x31403140);
            ctx.R1 = ctx.R2;
            ctx.R1 = ctx.R1 + 0x40;
            ctx.R0 = 2;
            // Halfwords 2 and 8 are written at offsets 0x40 and 0x42.
            Memory.Write16(ctx.R1, (ushort)(ctx.R0));
            ctx.R1 = ctx.R1 + 2;
            ctx.R0 = 8;
            Memory.Write16(ctx.R1, (ushort)(ctx.R0));
            ctx.R0 = Word(ctx.R2 + 0x38, 0xd001d001);
            uint tmp15 = ctx.R0;
            uint tmp16 = (uint)(0);
            uint result5 = tmp15 - tmp16;
            ctx.Z = result5 == 0;
            ctx.C = tmp15 >= tmp16;
            ctx.V = ((int)((tmp15 ^ tmp16) & (tmp15 ^ result5)) < 0);
            // When offset 0x38 holds 0, offset 0x3c stays 0; otherwise it takes the word at offset
            // 4 of the returned data.
            if (ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
                ctx.R0 = Word(ctx.R0 + 0x4, 0x20002000);
                Memory.Write32(ctx.R2 + 0x3c, ctx.R0);
            }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint tmp17 = (uint)(0);
            ctx.N = ((int)(tmp17) < 0);
            ctx.Z = tmp17 == 0;
            ctx.R0 = tmp17;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802dbc5;
            // TYM_SetState is called with 0, and only on the success path.
            Funcs.TYM_SetState(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802dbc4)) return;
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint tmp18 = (uint)(1);
            ctx.N = ((int)(tmp18) < 0);
            ctx.Z = tmp18 == 0;
            // R0 = 1 marks success; block_L0 is also reached from the zero-byte case with R0 = 0.
            ctx.R0 = tmp18;
block_L0:
            Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Drops the eight-byte buffer and restores R4–R6, so the 0x203b2fc value in R4 does
            // not outlive the call.
            ctx.R13 = ctx.R13 + 0x8;
            uint load_source1 = ctx.R13;
            ctx.R4 = Memory.Read32(load_source1, 0x47084708);
            ctx.R5 = Memory.Read32(load_source1 + 4, 0x47084708);
            ctx.R6 = Memory.Read32(load_source1 + 8, 0x47084708);
            Cycles -= CPUTiming.SequentialSaving(load_source1, 3);
            ctx.R13 = load_source1 + 12;
            uint load_source2 = ctx.R13;
            // The return address is popped into R1 so that R0 keeps the 0 or 1 result.
            ctx.R1 = Memory.Read32(load_source2, 0x0);
            ctx.R13 = load_source2 + 4;
            uint jumpAddr = ctx.R1;
            Cycles += CPUTiming.JumpCycles(jumpAddr, (jumpAddr & 1) != 0);
            if ((jumpAddr & ~1u) != lr)
            {
                // A return target inside this routine's own range, other than the entry R14,
                // raises a JumpError; any other target goes to Recomp.IndirectJump.
                if ((jumpAddr & ~1u) >= 0x802db2a && (jumpAddr & ~1u) < 0x802dbd4) throw Recomp.JumpError("TYM_Create", 0x802dbccu, jumpAddr);
                Recomp.IndirectJump(ctx, jumpAddr);
            }
        }
    }
}
