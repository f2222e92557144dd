/*
 * Resets the entity in R0 to the species in R1, using the emulated ARM registers, flags and stack
 * held in RecompContext, with all memory going through Memory. It saves R4–R7, LR and R8–R10 on
 * the emulated stack and reserves 28 bytes of locals. It then calls DeletePokemonDungeonSprite,
 * GetMonsterApparentID, GetSpriteData, sometimes sub_8076CB4, InitEntityFromSpawnInfo,
 * sub_806AED8, sub_80429E8 and UpdateStatusIconFlags in that order, writing entity fields between
 * the calls. Scheduler.Cycles is charged before each step, and every call site checks the
 * unwinding state before going on.
 */
#nullable enable
using LibRecomp;
using AGBModern;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using System.Runtime.CompilerServices;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void UpdateEntitySpecies(RecompContext ctx)
        {
            // Bit 0 of LR is cleared so the popped return value can be compared with it whatever
            // its Thumb-state bit.
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + ROMFetch(7, 2, 5, 0, 2);
            // Pending scheduled events are handled as soon as the cycle count reaches the next
            // event time, before the body runs.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                // Stores R4–R7 and LR as five consecutive words below SP, lowest register at the
                // lowest address, then lowers SP by 20; SequentialSaving's amount for the
                // five-word burst is taken back off the charged cycles.
                uint u = ctx.R13, sp = u - 20u;
                Memory.Write32(sp, ctx.R4);
                Memory.Write32(sp + 4, ctx.R5);
                Memory.Write32(sp + 8, ctx.R6);
                Memory.Write32(sp + 12, ctx.R7);
                Memory.Write32(sp + 16, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(sp, 5);
                ctx.R13 = u - 20u;
            }
            // R8–R10 are copied into R5–R7 so the next store block can push them; the epilogue
            // reverses this through R3–R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            {
                uint u = ctx.R13, sp = u - 12u;
                Memory.Write32(sp, ctx.R5);
                Memory.Write32(sp + 4, ctx.R6);
                Memory.Write32(sp + 8, ctx.R7);
                Scheduler.Cycles -= SequentialSaving(sp, 3);
                ctx.R13 = u - 12u;
            }
            // Reserves 28 bytes of locals: SP+0 and SP+4 later hold the stack arguments for
            // sub_806AED8, and the block from SP+8 is a record whose address goes to
            // InitEntityFromSpawnInfo.
            ctx.R13 -= 28u;
            ctx.R7 = ctx.R0;
            // Shifting left then arithmetic right by 16 sign-extends R1's low halfword: 0x0001FFFF
            // becomes 0xFFFFFFFF (-1), while 0x00000123 stays 0x123.
            ctx.R4 = ctx.R1 << 16;
            ctx.R4 = unchecked((uint)((int)ctx.R4 >> 16));
            // R7 keeps the entity pointer for the whole body, and the word at entity+112 is kept
            // in both R9 and R8; R0 then becomes the word at that pointer+152, the argument to
            // DeletePokemonDungeonSprite.
            ctx.R0 = Loads.Word(ctx.R7 + 112u, 0x46C846C8u);
            ctx.R9 = ctx.R0;
            ctx.R8 = ctx.R9;
            {
                uint a1 = ctx.R0;
                uint imm = 152;
                uint res = a1 + imm;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = res < a1;
                ctx.V = (int)((a1 ^ res) & (imm ^ res)) < 0;
                ctx.R0 = res;
            }
            ctx.R0 = Loads.Word(ctx.R0, 0xFED4FED4);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // LR gets the address after the call with bit 0 set; the resume point passed to
            // TryResumeAt is that address with bit 0 clear.
            ctx.R14 = 0x0806BB8D;
            DeletePokemonDungeonSprite(ctx);
            // If the callee leaves the context unwinding, execution continues only when
            // TryResumeAt accepts this resume point; otherwise the method returns at once so the
            // unwind passes outward.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0806BB8C)) return;
            Scheduler.Cycles += 1 + ROMFetch(9, 2, 2, 4, 0);
            ctx.R0 = ctx.R13 + 8u;
            // R10 is zeroed here and serves as the zero source for later byte stores; the caller's
            // value stays saved on the stack.
            ctx.R1 = 0;
            ctx.R10 = ctx.R1;
            ctx.R6 = 0;
            // Zero-extends the species halfword: a sign-extended -1 (0xFFFFFFFF) becomes 0xFFFF.
            ctx.R5 = ctx.R4 << 16;
            ctx.R5 = ctx.R5 >> 16;
            // With R0 = SP+8 this fills the record: halfword species at +0, halfword 0 at +8, byte
            // 0 at +2, then the word from entity+4 at +12 (SP+20) and word 0 at +4 (SP+12).
            Memory.Write16(ctx.R0, (ushort)ctx.R5);
            Memory.Write16(ctx.R0 + 8, (ushort)ctx.R6);
            ctx.R2 = ctx.R10;
            Memory.Write8(ctx.R0 + 2, (byte)ctx.R2);
            ctx.R0 = Loads.Word(ctx.R7 + 4, 0x96039603);
            Memory.Write32(ctx.R13 + 20, ctx.R0);
            Memory.Write32(ctx.R13 + 12, ctx.R6);
            ctx.R0 = 0;
            {
                // Adding zero copies R4 into R1 while setting flags; C and V always come out
                // false.
                uint a1 = ctx.R4;
                uint imm = 0;
                uint res = a1 + imm;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = res < a1;
                ctx.V = (int)((a1 ^ res) & (imm ^ res)) < 0;
                ctx.R1 = res;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806BBAF;
            GetMonsterApparentID(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0806BBAE)) return;
            Scheduler.Cycles += 2 + ROMFetch(7, 2, 2, 3, 0);
            // Only the low halfword of GetMonsterApparentID's result is kept. It is stored at
            // [entity+112]+4 and, sign-extended, becomes GetSpriteData's R0. The zero-extended
            // species goes to [entity+112]+2.
            ctx.R0 = ctx.R0 << 16;
            ctx.R1 = ctx.R7;
            ctx.R1 += 34;
            ctx.R2 = ctx.R10;
            // Clears the byte at entity+34 using the zero in R10.
            Memory.Write8(ctx.R1, (byte)ctx.R2);
            ctx.R1 = Loads.Word(ctx.R7 + 112, 0x0C000C00);
            ctx.R2 = unchecked((uint)((int)ctx.R0 >> 16));
            ctx.R0 = ctx.R0 >> 16;
            Memory.Write16(ctx.R1 + 4, (ushort)ctx.R0);
            ctx.R0 = Loads.Word(ctx.R7 + 112, 0x1C101C10);
            Memory.Write16(ctx.R0 + 2, (ushort)ctx.R5);
            {
                uint a1 = ctx.R2;
                uint imm = 0;
                uint res = a1 + imm;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = res < a1;
                ctx.V = (int)((a1 ^ res) & (imm ^ res)) < 0;
                ctx.R0 = res;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806BBCB;
            GetSpriteData(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0806BBCA)) return;
            Scheduler.Cycles += 1 + ROMFetch(11, 6, 7, 1, 1);
            // Stores GetSpriteData's result at entity+100, then bytes 7 at +106, 0 at +108, 0xFF
            // at +107, 1 at +109 and 1 at +111. R1 steps through 106, 107, 109 and 111.
            Memory.Write32(ctx.R7 + 100, ctx.R0);
            ctx.R1 = ctx.R7;
            ctx.R1 += 106;
            ctx.R0 = 7;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            ctx.R0 = ctx.R7;
            ctx.R0 += 108;
            ctx.R5 = ctx.R10;
            Memory.Write8(ctx.R0, (byte)ctx.R5);
            ctx.R1 += 1;
            ctx.R0 = 0xFF;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            ctx.R1 += 2;
            ctx.R0 = 1;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            ctx.R1 += 2;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            // R6 has held 0 since the record setup, so the word at entity+28 is cleared.
            Memory.Write32(ctx.R7 + 28, ctx.R6);
            ctx.R0 = ctx.R9;
            ctx.R0 += 176;
            // The byte at R9+176 minus 3, truncated to 8 bits, is compared with 1, and C && !Z
            // holds only for results above 1. So sub_8076CB4 runs only when the byte is 3 or 4; a
            // byte of 0 wraps to 0xFD and skips it.
            ctx.R0 = Memory.Read8(ctx.R0, 0x06000600);
            ctx.R0 -= 3;
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            {
                uint a1 = ctx.R0;
                uint imm = 1;
                uint res = a1 - imm;
                ctx.Z = res == 0;
                ctx.C = a1 >= imm;
            }
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + ROMFetch(2, 0, 2, 0, 1);
                // The argument to sub_8076CB4 is the word at R9+156.
                ctx.R0 = ctx.R9;
                {
                    uint a1 = ctx.R0;
                    uint imm = 156;
                    uint res = a1 + imm;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = res < a1;
                    ctx.V = (int)((a1 ^ res) & (imm ^ res)) < 0;
                    ctx.R0 = res;
                }
                ctx.R0 = Loads.Word(ctx.R0, 0xF856F856);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0806BC09;
                sub_8076CB4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0806BC08)) return;
            }
            Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            ctx.R1 = 0;
            ctx.R6 = ctx.R9;
            // R0 ends up 1 when the byte at R9+6 is zero and 0 otherwise; the two paths charge
            // different fetch cycles.
            ctx.R0 = Memory.Read8(ctx.R6 + 6, 0xD100D100);
            if (!(ctx.Z = (ctx.R0 == 0))) Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            else
            {
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = 1;
            }
            Scheduler.Cycles += ROMFetch(6, 0, 0, 0, 0);
            ctx.R0 = ctx.R1;
            {
                // Only C and V are written here, so N and Z keep their values from the byte test.
                // InitEntityFromSpawnInfo receives the entity in R1, the SP+8 record in R2 and 0
                // in R3.
                uint a1 = ctx.R7;
                uint imm = 0;
                uint res = a1 + imm;
                ctx.C = res < a1;
                ctx.V = (int)((a1 ^ res) & (imm ^ res)) < 0;
                ctx.R1 = res;
            }
            ctx.R2 = ctx.R13 + 8u;
            {
                uint a1 = 0;
                uint imm = 0;
                uint res = a1 | imm;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.R3 = res;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806BC21;
            InitEntityFromSpawnInfo(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0806BC20)) return;
            Scheduler.Cycles += 2 + ROMFetch(11, 0, 2, 3, 1);
            // 0x8C << 1 = 0x118, so R0 = R8 + 280. With R1 = R8+16, R2 = R8+20, R3 = R8+22 and the
            // two stack words, these are sub_806AED8's six arguments.
            ctx.R0 = 0x8C;
            ctx.R0 = ctx.R0 << 1;
            ctx.R0 = ctx.R0 + ctx.R8;
            ctx.R1 = ctx.R8;
            ctx.R1 += 16;
            ctx.R2 = ctx.R8;
            ctx.R2 += 20;
            ctx.R3 = ctx.R8;
            {
                uint a1 = ctx.R3;
                uint imm = 22;
                uint res = a1 + imm;
                ctx.C = res < a1;
                ctx.V = (int)((a1 ^ res) & (imm ^ res)) < 0;
                ctx.R3 = res;
            }
            ctx.R5 = ctx.R8;
            {
                uint imm = 0x02;
                ctx.N = (int)imm < 0;
                ctx.Z = imm == 0;
                ctx.R6 = imm;
            }
            // R6 = 2, so this loads the signed halfword at R8+2 as the stack word at SP+0. The
            // byte at R8+9 becomes the word at SP+4.
            ctx.R4 = Loads.SignedHalfword(ctx.R5 + ctx.R6, 0x7A6C7A6C);
            Memory.Write32(ctx.R13, ctx.R4);
            ctx.R4 = Memory.Read8(ctx.R5 + 9, 0xF7FFF7FF);
            Memory.Write32(ctx.R13 + 4, ctx.R4);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806BC43;
            sub_806AED8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0806BC42)) return;
            Scheduler.Cycles += 1 + ROMFetch(2, 1, 2, 1, 1);
            // R5 was set to R8's pointer before the call and is read as that pointer: the halfword
            // at +16 is copied to +14 and the byte at +8 is cleared.
            ctx.R0 = Loads.Halfword(ctx.R5 + 16, 0x46504650);
            Memory.Write16(ctx.R5 + 14, (ushort)ctx.R0);
            ctx.R0 = ctx.R10;
            Memory.Write8(ctx.R5 + 8, (byte)ctx.R0);
            {
                uint a1 = ctx.R7;
                uint imm = 0;
                uint res = a1 + imm;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = res < a1;
                ctx.V = (int)((a1 ^ res) & (imm ^ res)) < 0;
                ctx.R0 = res;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806BC51;
            sub_80429E8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0806BC50)) return;
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            {
                uint a1 = ctx.R7;
                uint imm = 0;
                uint res = a1 + imm;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = res < a1;
                ctx.V = (int)((a1 ^ res) & (imm ^ res)) < 0;
                ctx.R0 = res;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806BC57;
            UpdateStatusIconFlags(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0806BC56)) return;
            Scheduler.Cycles += 3 + ROMFetch(3, 0, 2, 1, 2);
            // Releases the 28 local bytes, then pops the saved R8–R10 values into R3–R5 and moves
            // them back before R4–R7 are restored.
            ctx.R13 += 28;
            {
                uint u = ctx.R13, sp = u;
                ctx.R3 = Memory.Read32(sp, 0x46A146A1);
                ctx.R4 = Memory.Read32(sp + 4, 0x46A146A1);
                ctx.R5 = Memory.Read32(sp + 8, 0x46A146A1);
                Scheduler.Cycles -= SequentialSaving(sp, 3);
                ctx.R13 = u + 12u;
            }
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            {
                uint u = ctx.R13, sp = u;
                ctx.R4 = Memory.Read32(sp, 0x47004700);
                ctx.R5 = Memory.Read32(sp + 4, 0x47004700);
                ctx.R6 = Memory.Read32(sp + 8, 0x47004700);
                ctx.R7 = Memory.Read32(sp + 12, 0x47004700);
                Scheduler.Cycles -= SequentialSaving(sp, 4);
                ctx.R13 = u + 16u;
            }
            {
                uint u = ctx.R13, sp = u;
                // The saved LR is popped into R0 and charged jump cycles according to its bit 0.
                // If it matches the caller's return address the method just returns; otherwise
                // control moves by IndirectJump.
                ctx.R0 = Memory.Read32(sp, 0);
                ctx.R13 = u + 4u;
              var t_final = ctx.R0;
              Scheduler.Cycles += JumpCycles(t_final, (t_final & 1) != 0);
              if ((t_final & ~1u) != returnAddress)
              {
                // Targets within the 0xF8 bytes starting at 0x0806BB6E raise a JumpError naming
                // this method instead of jumping.
                if ((t_final & ~1u) - 0x0806BB6E < 0xF8) throw Recomp.JumpError("UpdateEntitySpecies", 0x0806BC64, t_final);
                Recomp.IndirectJump(ctx, t_final);
              }
            }
        }
    }
}
