/*
 * Emulates one Thumb routine that sets up a menu by allocating a 1384-byte block, zero-filling it,
 * publishing its pointer at 0x0203B33C and then filling fields of that block through the pointer.
 * Registers, condition flags and memory live in the shared RecompContext and memory helpers, and
 * each instruction group adds its cost to the Scheduler's Cycles. Each call out sets R14 to the
 * address of the next instruction with bit 0 set, and returns early when Recomp is unwinding and
 * cannot resume there. The allocation must come before every later write, since all of them go
 * through the stored pointer.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Takes no arguments from the caller beyond the context and leaves 1 in R0. R4 and R5
            /// are restored on the way out, and the caller's R14 is used as the return target.
            /// </summary>
            public static void CreateFriendRescueMenu(RecompContext ctx)
            {
                // Bit 0 is cleared so the popped return value can be compared against this
                // address, whatever its Thumb bit.
                uint retAddr = ctx.R14 & 0xFFFFFFFE;
                Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                // Pending scheduler events are run before any state changes, once the cycle budget
                // reaches NextEvent.
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                uint r_sp = ctx.R13;
                // R4, R5 and R14 are pushed as three words, lowest address first. The epilogue
                // pops them in the same order.
                uint r_addr = r_sp - 12;
                Write32(r_addr, ctx.R4);
                Write32(r_addr + 4, ctx.R5);
                Write32(r_addr + 8, ctx.R14);
                // The three stores fall on consecutive words, so SequentialSaving reduces the cost
                // already counted.
                Cycles -= CPUTiming.SequentialSaving(r_addr, 3);
                ctx.R13 = r_sp - 12;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08032263;
                Funcs.ResetUnusedInputStruct(ctx);
                // On an unwind that cannot resume at 0x08032262, the rest of the routine is
                // skipped. The same pattern follows every later call.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08032262))
                    return;
                Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // ShowWindows receives R0 = 0, R1 = 1 and R2 = 1.
                ctx.R0 = 0;
                ctx.R1 = 1;
                uint r_2_1 = 1u;
                // These flags mirror the ARM N and Z bits that a flag-setting move leaves behind.
                ctx.N = (int)r_2_1 < 0;
                ctx.Z = r_2_1 == 0;
                ctx.R2 = r_2_1;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803226D;
                Funcs.ShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803226C))
                    return;
                Cycles += 1 + CPUTiming.ROMFetch(6, 1, 1, 0, 1);
                // R5 holds the address of the slot that keeps the allocated block's pointer. R4
                // becomes 0xAD << 3 = 0x568 = 1384, the block size.
                ctx.R5 = 0x0203B33C;
                ctx.R4 = 0xAD;
                ctx.R4 = ctx.R4 << 3;
                uint r_u = ctx.R4;
                uint r_0 = 0u;
                uint r_0_2 = r_u + r_0;
                ctx.C = r_0_2 < r_u;
                // Adding zero to a value can never carry or overflow, so C and V always come out
                // false here.
                ctx.V = (int)((r_u ^ r_0_2) & (r_0 ^ r_0_2)) < 0;
                ctx.R0 = r_0_2;
                uint r_1 = 8u;
                ctx.N = (int)r_1 < 0;
                ctx.Z = r_1 == 0;
                ctx.R1 = r_1;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803227B;
                // Called with size 1384 in R0 and 8 in R1. It returns the block address in R0.
                Funcs.MemoryAlloc(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803227A))
                    return;
                Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                // The pointer is stored before the fill, so every later access can reload it from
                // 0x0203B33C.
                Write32(ctx.R5, ctx.R0);
                ctx.R1 = 0;
                uint r_4_3 = ctx.R4;
                uint r_0_4 = 0u;
                uint r_0_5 = r_4_3 + r_0_4;
                ctx.N = (int)r_0_5 < 0;
                ctx.Z = r_0_5 == 0;
                ctx.C = r_0_5 < r_4_3;
                ctx.V = (int)((r_4_3 ^ r_0_5) & (r_0_4 ^ r_0_5)) < 0;
                ctx.R2 = r_0_5;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08032285;
                // Fills the whole block with zero, passing pointer, value 0 and length 1384 in R0
                // to R2.
                Funcs.MemoryFill8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08032284))
                    return;
                Cycles += 4 + CPUTiming.ROMFetch(14, 4, 4, 3, 2);
                ctx.R1 = Loads.Word(ctx.R5, 0x00C000C0);
                ctx.R0 = 0xA6;
                ctx.R0 = ctx.R0 << 3;
                // 0xA6 << 3 = 0x530, so a zero word is written at block + 0x530.
                ctx.R2 = ctx.R1 + ctx.R0;
                ctx.R0 = 0;
                Write32(ctx.R2, ctx.R0);
                ctx.R2 = 0x86;
                // 0x86 << 2 = 0x218, the offset that receives the byte 255.
                ctx.R2 = ctx.R2 << 2;
                ctx.R1 = ctx.R1 + ctx.R2;
                ctx.R0 = 255;
                Write8(ctx.R1, (byte)ctx.R0);
                ctx.R0 = Loads.Word(ctx.R5, 0x00C900C9);
                ctx.R1 = 0xA7;
                // 0xA7 << 3 = 0x538. The halfword 0xFFFF is stored there.
                ctx.R1 = ctx.R1 << 3;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = 65535;
                Write16(ctx.R0, (ushort)ctx.R1);
                ctx.R0 = 0x0202E5D8;
                ctx.R4 = 0x98;
                // 0x98 << 1 = 0x130 = 304. It stays in R4 because GetMonSpecies is passed the same
                // value afterward.
                ctx.R4 = ctx.R4 << 1;
                uint r_u_5 = ctx.R4;
                uint r_0_6 = 0u;
                uint r_0_7 = r_u_5 + r_0_6;
                ctx.N = (int)r_0_7 < 0;
                ctx.Z = r_0_7 == 0;
                ctx.C = r_0_7 < r_u_5;
                ctx.V = (int)((r_u_5 ^ r_0_7) & (r_0_6 ^ r_0_7)) < 0;
                ctx.R1 = r_0_7;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080322B3;
                Funcs.CopyYellowMonsterNametoBuffer(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080322B2))
                    return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint r_u_6 = ctx.R4;
                uint r_0_8 = 0u;
                uint r_0_9 = r_u_6 + r_0_8;
                ctx.N = (int)r_0_9 < 0;
                ctx.Z = r_0_9 == 0;
                ctx.C = r_0_9 < r_u_6;
                ctx.V = (int)((r_u_6 ^ r_0_9) & (r_0_8 ^ r_0_9)) < 0;
                ctx.R0 = r_0_9;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080322B9;
                Funcs.GetMonSpecies(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080322B8))
                    return;
                Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                uint r_0_10 = ctx.R0;
                uint r_0_11 = 0u;
                uint r_0_12 = r_0_10 + r_0_11;
                ctx.N = (int)r_0_12 < 0;
                ctx.Z = r_0_12 == 0;
                ctx.C = r_0_12 < r_0_10;
                ctx.V = (int)((r_0_10 ^ r_0_12) & (r_0_11 ^ r_0_12)) < 0;
                ctx.R1 = r_0_12;
                // The string returned by GetMonSpecies is copied into the fixed buffer at
                // 0x0202DF98.
                ctx.R0 = 0x0202DF98;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080322C1;
                Funcs.strcpy(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080322C0))
                    return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = 0;
                ctx.R2 = 0;
                // R4 now holds the pointer slot address, since R5 is not reloaded after the loop.
                ctx.R4 = ctx.R5;
                while (true)
                {
                    Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                    if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                    // The pointer is reloaded on each pass, and the byte at block + 8 + R1 is
                    // cleared.
                    ctx.R0 = Loads.Word(ctx.R5, 0x18401840);
                    ctx.R0 = ctx.R0 + 8;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    Write8(ctx.R0, (byte)ctx.R2);
                    ctx.R1 = ctx.R1 + 1;
                    uint r_1_7 = ctx.R1;
                    uint r_imm_2 = 53u;
                    uint r_1_8 = r_1_7 - r_imm_2;
                    ctx.N = (int)r_1_8 < 0;
                    ctx.Z = r_1_8 == 0;
                    ctx.C = r_1_7 >= r_imm_2;
                    ctx.V = (int)((r_1_7 ^ r_imm_2) & (r_1_7 ^ r_1_8)) < 0;
                    // Exits only when R1 > 53 signed, so R1 runs 0 to 53 and 54 bytes at offsets 8
                    // to 61 are zeroed.
                    if (!ctx.Z && ctx.N == ctx.V)
                        break;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += 1 + CPUTiming.ROMFetch(0, 1, 3, 0, 1);
                ctx.R1 = Loads.Word(ctx.R4, 0x60486048);
                uint r_u_7 = 126u;
                ctx.N = (int)r_u_7 < 0;
                ctx.Z = r_u_7 == 0;
                ctx.R0 = r_u_7;
                // The value 126 goes to block + 4. It also stays in R0 as the argument for
                // sub_8039880.
                Write32(ctx.R1 + 4, ctx.R0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080322DF;
                Funcs.sub_8039880(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080322DE))
                    return;
                Cycles += 5 + CPUTiming.ROMFetch(4, 4, 4, 3, 2);
                ctx.R1 = Loads.Word(ctx.R4, 0x18891889);
                ctx.R2 = 0x52C;
                ctx.R1 = ctx.R1 + ctx.R2;
                // The byte returned by sub_8039880 is stored at block + 0x52C.
                Write8(ctx.R1, (byte)ctx.R0);
                ctx.R0 = Loads.Word(ctx.R4, 0x78117811);
                ctx.R2 = ctx.R0 + ctx.R2;
                // That byte is read back and copied to the next offset, 0x52D, so both bytes end
                // up equal.
                ctx.R1 = Read8(ctx.R2, 0x18801880);
                ctx.R2 = 0x52D;
                uint r_2_17 = ctx.R0;
                uint r_1_9 = ctx.R2;
                uint r_0_13 = r_2_17 + r_1_9;
                ctx.C = r_0_13 < r_2_17;
                ctx.V = (int)((r_2_17 ^ r_0_13) & (r_1_9 ^ r_0_13)) < 0;
                ctx.R0 = r_0_13;
                Write8(ctx.R0, (byte)ctx.R1);
                uint r_0_15 = 0u;
                ctx.N = (int)r_0_15 < 0;
                ctx.Z = r_0_15 == 0;
                ctx.R0 = r_0_15;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080322F9;
                // Called with R0 = 0.
                Funcs.SetFriendRescueMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080322F8))
                    return;
                Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // R0 = 1 is the value returned to the caller.
                uint r_0_16 = 1u;
                ctx.N = (int)r_0_16 < 0;
                ctx.Z = r_0_16 == 0;
                ctx.R0 = r_0_16;
                uint r_sp_5 = ctx.R13;
                uint r_addr_6 = r_sp_5;
                // R4 and R5 are restored from the two lowest words of the frame.
                ctx.R4 = Read32(r_addr_6, 0x47084708);
                ctx.R5 = Read32(r_addr_6 + 4, 0x47084708);
                Cycles -= CPUTiming.SequentialSaving(r_addr_6, 2);
                ctx.R13 = r_sp_5 + 8;
                uint r_sp_7 = ctx.R13;
                uint r_addr_8 = r_sp_7;
                // The saved R14 is popped into R1 rather than the PC, and then used as the branch
                // target.
                ctx.R1 = Read32(r_addr_8, 0xB33CB33C);
                ctx.R13 = r_sp_7 + 4;
                uint r_15 = ctx.R1;
                Cycles += CPUTiming.JumpCycles(r_15, (r_15 & 1) != 0);
                // A mismatch means the stored return address no longer matches the caller's R14,
                // so control goes elsewhere.
                if ((r_15 & ~1u) != retAddr)
                {
                    // The unsigned subtraction wraps addresses below 0x0803225E to large values.
                    // Only targets inside this routine, 0x0803225E up to but not including
                    // 0x08032318, fail with JumpError. For example, 0x08032300 gives 0xA2 < 0xBA.
                    // Any other target is passed to IndirectJump.
                    if ((r_15 & ~1u) - 0x0803225Eu < 0xBAu)
                        throw Recomp.JumpError(nameof(CreateFriendRescueMenu), 0x080322FEu, r_15);
                    Recomp.IndirectJump(ctx, r_15);
                }
            }
        }
    }
}
