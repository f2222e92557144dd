using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using Scheduler = AGBModern.Scheduler;
using Memory = AGBModern.Memory;

#pragma warning disable CS0649
#pragma warning disable CS8981
#pragma warning disable IDE0048
#pragma warning disable IDE1006

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_802BE74(RecompContext ctx) {
            // This is the link register with the Thumb bit cleared. A final branch to exactly this
            // address ends the method normally, and any other target is treated as an indirect
            // jump.
            uint retAddr = ctx.R14 & 0xFFFFFFFE;
            // The whole block's cost is charged before the first instruction runs. Pending
            // scheduler events run first once the count reaches NextEvent.
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(2, 1, 5, 2, 5);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // 0x0802BE74: ldr r0, =0x0203B2D8
            ctx.R0 = 0x0203B2D8;
            // 0x0802BE76: ldr r1, [r0, #0]
            ctx.R1 = Loads.Word(ctx.R0, 0x5E0A5E0A);
            // 0x0802BE78: mov r0, #0x22
            ctx.R0 = 0x22;
            // 0x0802BE7A: ldrsh r2, [r1, r0]
            ctx.R2 = Loads.SignedHalfword(ctx.R1 + ctx.R0, 0x5EC85EC8);
            // 0x0802BE7C: mov r3, #0x20
            ctx.R3 = 0x20;
            // 0x0802BE7E: ldrsh r0, [r1, r3]
            ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 0x231C231C);
            // Multiply timing depends on the operand value, so it must be charged from R0 before
            // the mul overwrites it.
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
            // 0x0802BE80: mul r0, r2
            ctx.R0 = unchecked(ctx.R0 * ctx.R2);
            // 0x0802BE82: mov r3, #0x1c
            ctx.R3 = 0x1C;
            // 0x0802BE84: ldrsh r2, [r1, r3]
            ctx.R2 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 0x18091809);
            // 0x0802BE86: add r0, r0, r2
            ctx.R0 = ctx.R0 + ctx.R2;
            // 0x0802BE88: adds r1, r1, r0
            {
                // Returns the byte at base + h20 * h22 + h1C, where base is the pointer held at
                // 0x0203B2D8. For example, h20=3, h22=2 and h1C=1 read the byte at base+7. The
                // halfwords are sign-extended, so a negative sum indexes below base.
                uint sum = ctx.R1 + ctx.R0;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0;
                ctx.C = sum < ctx.R1;
                ctx.V = (int)((ctx.R1 ^ sum) & (ctx.R0 ^ sum)) < 0;
                ctx.R1 = sum;
            }
            // 0x0802BE8A: ldrb r0, [r1, #0]
            ctx.R0 = Memory.Read8(ctx.R1, 0);
            // 0x0802BE8C: bx lr
            uint target = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFE) != retAddr) {
                // Unsigned subtraction makes targets below 0x0802BE76 wrap to large values, so one
                // compare covers both bounds. The window of 30 bytes ends at 0x0802BE94, so only a
                // jump back into this body throws.
                if ((target & 0xFFFFFFFE) - 0x0802BE76u < 30u) {
                    throw Recomp.JumpError("sub_802BE74", 0x802BE8C, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        public static void sub_802BE94(RecompContext ctx) {
            uint retAddr = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // 0x0802BE94: push {r4, r5, lr}
            uint addr3008 = (ctx.R13 - 12u);
            Memory.Write32(addr3008, ctx.R4);
            Memory.Write32(addr3008 + 4u, ctx.R5);
            Memory.Write32(addr3008 + 8u, ctx.R14);
            // The first word of the three-word burst is charged in full, and this subtracts the
            // saving for the sequential accesses after it.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr3008, 3);
            ctx.R13 = (ctx.R13 - 12u);
            // 0x0802BE96: adds r4, r0, #0
            {
                // N, Z and C from this add are overwritten by the lsrs two steps later, so only V
                // survives from it.
                uint sum = ctx.R0 + 0u;
                ctx.V = (int)((ctx.R0 ^ sum) & (0u ^ sum)) < 0;
                ctx.R4 = sum;
            }
            // 0x0802BE98: lsls r4, r4, #0x18
            ctx.R4 = unchecked(ctx.R4 << 0x18);
            // 0x0802BE9A: lsrs r4, r4, #0x18
            {
                uint shifted = ctx.R4 >> 0x18;
                ctx.N = (int)shifted < 0;
                ctx.Z = shifted == 0;
                // C is the last bit shifted out, which is bit 23 of R4 before the shift.
                ctx.C = (ctx.R4 & 0x800000u) != 0;
                ctx.R4 = shifted;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0802BE9C: bl ResetUnusedInputStruct
            ctx.R14 = 0x0802BEA0 | 1;
            Funcs.ResetUnusedInputStruct(ctx);
            // If an unwind is in progress and cannot resume at the instruction after this call,
            // the frame is abandoned. The registers pushed above are not restored here.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802BEA0)) return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
            // 0x0802BEA0: ldr r5, =0x0203B2D8
            ctx.R5 = 0x0203B2D8;
            // 0x0802BEA2: ldr r0, [r5, #0]
            ctx.R0 = Loads.Word(ctx.R5, 0x21002100);
            // 0x0802BEA4: adds r0, #0x40
            {
                // N and Z are set by the movs r2, #0 below before anything reads them, so only C
                // and V are kept here.
                uint sum = ctx.R0 + 0x40u;
                ctx.C = sum < ctx.R0;
                ctx.V = (int)((ctx.R0 ^ sum) & (0x40u ^ sum)) < 0;
                ctx.R0 = sum;
            }
            // 0x0802BEA6: movs r1, #0
            ctx.R1 = 0;
            // 0x0802BEA8: movs r2, #0
            ctx.N = false;
            ctx.Z = true;
            ctx.R2 = 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0802BEAA: bl ShowWindows
            ctx.R14 = 0x0802BEAE | 1;
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802BEAE)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0802BEAE: bl CountEmptyMailSlots
            ctx.R14 = 0x0802BEB2 | 1;
            Funcs.CountEmptyMailSlots(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802BEB2)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
            // 0x0802BEB2: mov r1, r0
            ctx.R1 = ctx.R0;
            // 0x0802BEB4: ldr r0, [r5, #0]
            ctx.R0 = Loads.Word(ctx.R5, 0x30043004);
            // 0x0802BEB6: strh r1, [r0, #0x26]
            Memory.Write16(ctx.R0 + 38, (ushort)ctx.R1);
            // 0x0802BEB8: adds r0, #4
            {
                uint sum = ctx.R0 + 4u;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0;
                ctx.C = sum < ctx.R0;
                ctx.V = (int)((ctx.R0 ^ sum) & (4u ^ sum)) < 0;
                ctx.R0 = sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0802BEBA: bl MenuUpdatePagesData
            ctx.R14 = 0x0802BEBE | 1;
            Funcs.MenuUpdatePagesData(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802BEBE)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0802BEBE: bl sub_802BF30
            ctx.R14 = 0x0802BEC2 | 1;
            Funcs.sub_802BF30(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802BEC2)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0802BEC2: bl CreateMailMenu
            ctx.R14 = 0x0802BEC6 | 1;
            Funcs.CreateMailMenu(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802BEC6)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // 0x0802BEC6: cmp r4, #0
            {
                // Comparing with zero always leaves C set and V clear, so only Z decides the
                // branch below.
                uint shortV = (ctx.R4) - (0);
                ctx.N = (int)shortV < 0;
                ctx.Z = shortV == 0;
                ctx.C = (ctx.R4) >= (0);
                ctx.V = (int)(((ctx.R4 ^ 0) & (ctx.R4 ^ shortV))) < 0;
            }
            // 0x0802BEC8: beq 0x0802BED2
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // 0x0802BECA: ldr r0, [r5, #0]
                ctx.R0 = Loads.Word(ctx.R5, 0xF7E7F7E7);
                // 0x0802BECC: adds r0, #4
                {
                    uint sum = ctx.R0 + 4u;
                    ctx.N = (int)sum < 0;
                    ctx.Z = sum == 0;
                    ctx.C = sum < ctx.R0;
                    ctx.V = (int)((ctx.R0 ^ sum) & (4u ^ sum)) < 0;
                    ctx.R0 = sum;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // 0x0802BECE: bl AddMenuCursorSprite
                ctx.R14 = 0x0802BED2 | 1;
                Funcs.AddMenuCursorSprite(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802BED2)) return;
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // 0x0802BED2: pop {r4, r5}
            uint popAddr = ctx.R13;
            ctx.R4 = Memory.Read32(popAddr, 0x47004700);
            ctx.R5 = Memory.Read32(popAddr + 4u, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddr, 2);
            ctx.R13 = popAddr + 8u;
            // 0x0802BED4: pop {r0}
            ctx.R0 = Memory.Read32(ctx.R13, 0xB2D8B2D8);
            ctx.R13 = ctx.R13 + 4u;
            // 0x0802BED6: bx r0
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFE) != retAddr) {
                // The window runs from 0x0802BE96 for 70 bytes to 0x0802BEDC, the end of this
                // body. The entry address itself wraps out of range and goes to IndirectJump.
                if ((target & 0xFFFFFFFE) - 0x0802BE96u < 70u) {
                    throw Recomp.JumpError("sub_802BE94", 0x802BED6, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        public static void sub_802BEDC(RecompContext ctx) {
            uint retAddr = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // 0x0802BEDC: push {r4, r5, lr}
            uint addr4480 = (ctx.R13 - 12u);
            Memory.Write32(addr4480, ctx.R4);
            Memory.Write32(addr4480 + 4u, ctx.R5);
            Memory.Write32(addr4480 + 8u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr4480, 3);
            ctx.R13 = (ctx.R13 - 12u);
            // 0x0802BEDE: ldr r4, =0x0203B2D8
            ctx.R4 = 0x0203B2D8;
            // 0x0802BEE0: ldr r2, [r4, #0]
            ctx.R2 = Loads.Word(ctx.R4, 0xD01AD01A);
            // 0x0802BEE2: cmp r2, #0
            {
                uint shortV = (ctx.R2) - (0);
                ctx.N = (int)shortV < 0;
                ctx.Z = shortV == 0;
                ctx.C = (ctx.R2) >= (0);
                ctx.V = (int)(((ctx.R2 ^ 0) & (ctx.R2 ^ shortV))) < 0;
            }
            // 0x0802BEE4: beq 0x0802BF1C
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(6, 2, 3, 7, 2);
                // 0x0802BEE6: ldr r1, =0x0203B2DC
                ctx.R1 = 0x0203B2DC;
                // 0x0802BEE8: ldrh r0, [r2, #0x1c]
                ctx.R0 = Loads.Halfword(ctx.R2 + 0x1C, 0x6B906B90);
                // 0x0802BEEA: strh r0, [r1, #0]
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                // 0x0802BEEC: ldr r0, [r2, #0x38]
                ctx.R0 = Loads.Word(ctx.R2 + 0x38, 0x18091809);
                // 0x0802BEEE: lsls r1, r0, #1
                ctx.R1 = unchecked(ctx.R0 << 1);
                // 0x0802BEF0: adds r1, r1, r0
                ctx.R1 = unchecked((ctx.R1) + (ctx.R0));
                // 0x0802BEF2: lsls r1, r1, #3
                ctx.R1 = unchecked(ctx.R1 << 3);
                // 0x0802BEF4: adds r1, r2, r1
                ctx.R1 = unchecked((ctx.R2) + (ctx.R1));
                // 0x0802BEF6: adds r1, #0x40
                {
                    uint sum = ctx.R1 + 0x40u;
                    ctx.N = (int)sum < 0;
                    ctx.Z = sum == 0;
                    ctx.C = sum < ctx.R1;
                    ctx.V = (int)((ctx.R1 ^ sum) & (0x40u ^ sum)) < 0;
                    ctx.R1 = sum;
                }
                // 0x0802BEF8: ldr r0, =0x080DFC5C
                ctx.R0 = 0x080DFC5C;
                // 0x0802BEFA: ldm r0!, {r2, r3, r5}
                ctx.R2 = Memory.Read32(ctx.R0, 0xC82CC82C);
                ctx.R3 = Memory.Read32(ctx.R0 + 4, 0xC82CC82C);
                ctx.R5 = Memory.Read32(ctx.R0 + 8, 0xC82CC82C);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R0, 3);
                ctx.R0 = ctx.R0 + 12;
                // 0x0802BEFC: stm r1!, {r2, r3, r5}
                Memory.Write32(ctx.R1, ctx.R2);
                Memory.Write32(ctx.R1 + 4, ctx.R3);
                Memory.Write32(ctx.R1 + 8, ctx.R5);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R1, 3);
                ctx.R1 = ctx.R1 + 12;
                // 0x0802BEFE: ldm r0!, {r2, r3, r5}
                ctx.R2 = Memory.Read32(ctx.R0, 0xF7D8F7D8);
                ctx.R3 = Memory.Read32(ctx.R0 + 4, 0xF7D8F7D8);
                ctx.R5 = Memory.Read32(ctx.R0 + 8, 0xF7D8F7D8);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R0, 3);
                ctx.R0 = ctx.R0 + 12;
                // 0x0802BF00: stm r1!, {r2, r3, r5}
                Memory.Write32(ctx.R1, ctx.R2);
                Memory.Write32(ctx.R1 + 4, ctx.R3);
                Memory.Write32(ctx.R1 + 8, ctx.R5);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R1, 3);
                ctx.R1 = ctx.R1 + 12;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // 0x0802BF02: bl ResetUnusedInputStruct
                ctx.R14 = 0x0802BF06 | 1;
                Funcs.ResetUnusedInputStruct(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802BF06)) return;

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                // 0x0802BF06: ldr r0, [r4, #0]
                ctx.R0 = Loads.Word(ctx.R4, 0x21012101);
                // 0x0802BF08: adds r0, #0x40
                {
                    uint sum = ctx.R0 + 0x40u;
                    ctx.C = sum < ctx.R0;
                    ctx.V = (int)((ctx.R0 ^ sum) & (0x40u ^ sum)) < 0;
                    ctx.R0 = sum;
                }
                // 0x0802BF0A: movs r1, #1
                ctx.R1 = 1;
                // 0x0802BF0C: movs r2, #1
                ctx.N = false;
                ctx.Z = false;
                ctx.R2 = 1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // 0x0802BF0E: bl ShowWindows
                ctx.R14 = 0x0802BF12 | 1;
                Funcs.ShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802BF12)) return;

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // 0x0802BF12: ldr r0, [r4, #0]
                ctx.R0 = Loads.Word(ctx.R4, 0xFA6AFA6A);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // 0x0802BF14: bl MemoryFree
                ctx.R14 = 0x0802BF18 | 1;
                // MemoryFree receives the block pointer itself, so the halfword at +0x1C and the
                // slot must be written before this call.
                Funcs.MemoryFree(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802BF18)) return;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // 0x0802BF18: movs r0, #0
                ctx.N = false;
                ctx.Z = true;
                ctx.R0 = 0;
                // 0x0802BF1A: str r0, [r4, #0]
                Memory.Write32(ctx.R4, ctx.R0);
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // 0x0802BF1C: pop {r4, r5}
            uint popAddr = ctx.R13;
            ctx.R4 = Memory.Read32(popAddr, 0x47004700);
            ctx.R5 = Memory.Read32(popAddr + 4u, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddr, 2);
            ctx.R13 = popAddr + 8u;
            // 0x0802BF1E: pop {r0}
            ctx.R0 = Memory.Read32(ctx.R13, 0);
            ctx.R13 = ctx.R13 + 4u;
            // 0x0802BF20: bx r0
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFE) != retAddr) {
                // The window runs from 0x0802BEDE for 82 bytes to 0x0802BF30, the end of this
                // body.
                if ((target & 0xFFFFFFFE) - 0x0802BEDEu < 82u) {
                    throw Recomp.JumpError("sub_802BEDC", 0x802BF20, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        public static void sub_802BF30(RecompContext ctx) {
            uint retAddr = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += 7 + CPUTiming.ROMFetch(6, 6, 6, 6, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // 0x0802BF30: push {r4, lr}
            uint addr1592 = (ctx.R13 - 8u);
            Memory.Write32(addr1592, ctx.R4);
            Memory.Write32(addr1592 + 4u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr1592, 2);
            ctx.R13 = (ctx.R13 - 8u);
            // 0x0802BF32: ldr r4, =0x0203B2D8
            ctx.R4 = 0x0203B2D8;
            // 0x0802BF34: ldr r0, [r4, #0]
            ctx.R0 = Loads.Word(ctx.R4, 0x22002200);
            // 0x0802BF36: adds r0, #0xa0
            ctx.R0 = unchecked((ctx.R0) + (0xA0));
            // 0x0802BF38: movs r2, #0
            ctx.R2 = 0;
            // 0x0802BF3A: movs r1, #1
            ctx.R1 = 1;
            // 0x0802BF3C: strb r1, [r0, #0]
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            // 0x0802BF3E: ldr r0, [r4, #0]
            ctx.R0 = Loads.Word(ctx.R4, 0x70027002);
            // 0x0802BF40: adds r0, #0xa1
            ctx.R0 = unchecked((ctx.R0) + (0xA1));
            // 0x0802BF42: strb r2, [r0, #0]
            Memory.Write8(ctx.R0, (byte)ctx.R2);
            // 0x0802BF44: ldr r0, [r4, #0]
            ctx.R0 = Loads.Word(ctx.R4, 0x210C210C);
            // 0x0802BF46: adds r0, #0xa2
            ctx.R0 = unchecked((ctx.R0) + (0xA2));
            // 0x0802BF48: movs r1, #0xc
            ctx.R1 = 0xC;
            // 0x0802BF4A: strb r1, [r0, #0]
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            // 0x0802BF4C: ldr r0, [r4, #0]
            ctx.R0 = Loads.Word(ctx.R4, 0x70027002);
            // 0x0802BF4E: adds r0, #0xa3
            {
                // N and Z from this add are set by the movs r1, #0x18 below before any flag is
                // read.
                uint sum = ctx.R0 + 0xA3u;
                ctx.C = sum < ctx.R0;
                ctx.V = (int)((ctx.R0 ^ sum) & (0xA3u ^ sum)) < 0;
                ctx.R0 = sum;
            }
            // 0x0802BF50: strb r2, [r0, #0]
            Memory.Write8(ctx.R0, (byte)ctx.R2);
            // 0x0802BF52: ldr r0, [r4, #0]
            ctx.R0 = Loads.Word(ctx.R4, 0x5E405E40);
            // 0x0802BF54: movs r1, #0x1e
            ctx.R1 = 0x1E;
            // 0x0802BF56: ldrsh r0, [r0, r1]
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0xF7DDF7DD);
            // 0x0802BF58: movs r1, #0x18
            ctx.N = false;
            ctx.Z = false;
            ctx.R1 = 0x18;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0802BF5A: bl CalcTwoLinesEntriesTotalHeight
            ctx.R14 = 0x0802BF5E | 1;
            Funcs.CalcTwoLinesEntriesTotalHeight(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802BF5E)) return;

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(13, 2, 4, 2, 1);
            // 0x0802BF5E: adds r0, #2
            ctx.R0 = unchecked((ctx.R0) + (2));
            // 0x0802BF60: lsls r0, r0, #0x10
            ctx.R0 = unchecked(ctx.R0 << 0x10);
            // 0x0802BF62: ldr r2, [r4, #0]
            ctx.R2 = Loads.Word(ctx.R4, 0x00590059);
            // 0x0802BF64: ldr r3, [r2, #0x38]
            ctx.R3 = Loads.Word(ctx.R2 + 0x38, 0x18C918C9);
            // 0x0802BF66: lsls r1, r3, #1
            ctx.R1 = unchecked(ctx.R3 << 1);
            // 0x0802BF68: adds r1, r1, r3
            ctx.R1 = unchecked((ctx.R1) + (ctx.R3));
            // 0x0802BF6A: lsls r1, r1, #3
            ctx.R1 = unchecked(ctx.R1 << 3);
            // 0x0802BF6C: adds r1, r2, r1
            ctx.R1 = unchecked((ctx.R2) + (ctx.R1));
            // 0x0802BF6E: adds r1, #0x4e
            ctx.R1 = unchecked((ctx.R1) + (0x4E));
            // 0x0802BF70: asrs r3, r0, #0x10
            ctx.R3 = (uint)((int)ctx.R0 >> 0x10);
            // 0x0802BF72: lsrs r0, r0, #0x10
            ctx.R0 = ctx.R0 >> 0x10;
            // 0x0802BF74: strh r0, [r1, #0]
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            // 0x0802BF76: ldr r1, [r2, #0x38]
            ctx.R1 = Loads.Word(ctx.R2 + 0x38, 0x18401840);
            // 0x0802BF78: lsls r0, r1, #1
            ctx.R0 = unchecked(ctx.R1 << 1);
            // 0x0802BF7A: adds r0, r0, r1
            ctx.R0 = unchecked((ctx.R0) + (ctx.R1));
            // 0x0802BF7C: lsls r0, r0, #3
            ctx.R0 = unchecked(ctx.R0 << 3);
            // 0x0802BF7E: adds r2, r2, r0
            ctx.R2 = unchecked((ctx.R2) + (ctx.R0));
            // 0x0802BF80: adds r3, #2
            ctx.R3 = unchecked((ctx.R3) + (2));
            // 0x0802BF82: adds r2, #0x50
            {
                uint sum = ctx.R2 + 0x50u;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0;
                ctx.C = sum < ctx.R2;
                ctx.V = (int)((ctx.R2 ^ sum) & (0x50u ^ sum)) < 0;
                ctx.R2 = sum;
            }
            // 0x0802BF84: strh r3, [r2, #0]
            Memory.Write16(ctx.R2, (ushort)ctx.R3);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0802BF86: bl ResetUnusedInputStruct
            ctx.R14 = 0x0802BF8A | 1;
            Funcs.ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802BF8A)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // 0x0802BF8A: ldr r0, [r4, #0]
            ctx.R0 = Loads.Word(ctx.R4, 0x21012101);
            // 0x0802BF8C: adds r0, #0x40
            {
                uint sum = ctx.R0 + 0x40u;
                ctx.C = sum < ctx.R0;
                ctx.V = (int)((ctx.R0 ^ sum) & (0x40u ^ sum)) < 0;
                ctx.R0 = sum;
            }
            // 0x0802BF8E: movs r1, #1
            ctx.R1 = 1;
            // 0x0802BF90: movs r2, #1
            ctx.N = false;
            ctx.Z = false;
            ctx.R2 = 1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x0802BF92: bl ShowWindows
            ctx.R14 = 0x0802BF96 | 1;
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802BF96)) return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // 0x0802BF96: pop {r4}
            ctx.R4 = Memory.Read32(ctx.R13, 0x47004700);
            ctx.R13 = ctx.R13 + 4u;
            // 0x0802BF98: pop {r0}
            ctx.R0 = Memory.Read32(ctx.R13, 0xB2D8B2D8);
            ctx.R13 = ctx.R13 + 4u;
            // 0x0802BF9A: bx r0
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFE) != retAddr) {
                // The window runs from 0x0802BF32 for 110 bytes to 0x0802BFA0.
                if ((target & 0xFFFFFFFE) - 0x0802BF32u < 110u) {
                    throw Recomp.JumpError("sub_802BF30", 0x802BF9A, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
