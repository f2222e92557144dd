/*
 * Decrements a 16-bit counter in a palette slot record, emulated from Thumb code that also keeps
 * the guest stack, flags and cycle count in step. The slot index is an object's halfword at offset
 * 104 minus 13, or 1 when the object pointer is null. When the counter reaches zero or below,
 * Funcs.Log and sub_80997F4 run and both halfwords of the record are cleared. At the end the saved
 * return address is popped and compared with the entry link register to choose between a plain
 * return and an indirect jump.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void GroundSprite_ExtendPaletteDelete(RecompContext ctx) {
            uint r13 = 0; uint temp = 0;
            ulong temp64 = 0;

            // Entry return address with the Thumb bit cleared; compared with the popped return
            // address at the end.
            uint fnaddr = ctx.R14 & 0xFFFFFFFE;

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);;
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            r13 = ctx.R13;
            r13 = r13 - 16;
            // Pushes r4, r5, r6 and the link register as one 16-byte block, lowest address first,
            // so the pops below restore them in the same order.
            Memory.Write32(r13, ctx.R4);
            Memory.Write32(r13 + 4, ctx.R5);
            Memory.Write32(r13 + 8, ctx.R6);
            Memory.Write32(r13 + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13, 4);
            ctx.R13 = r13;
            // Keeps the object pointer in r2 because r0 is reused for the loaded index and the
            // null check is repeated before clearing.
            ctx.R2 = ctx.R0;
/* cmp r2, #0 */
            ctx.Z = (ctx.R2 == 0);
            if (ctx.Z) { goto L_DefaultIndex; }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R0 = ctx.R0 + 104;
            ctx.R0 = Loads.Halfword(ctx.R0, 0x3D0D3D0D); /* ldrh r0, [r0] */
            ctx.R5 = ctx.R0;
            // Index is the stored halfword minus 13; a value below 13 makes it negative and the
            // function returns without touching any slot, e.g. 12 gives -1.
            ctx.R5 = ctx.R5 - 13;
/* cmp r5, #0 */
            temp = ctx.R5 - 0; ctx.N = ((int)temp) < 0; ctx.Z = (temp == 0); ctx.C = (ctx.R5 >= 0); ctx.V = ((((int)ctx.R5 ^ (int)0) & ((int)ctx.R5 ^ (int)temp)) >> 31) != 0;
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_Return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_Body;

        L_DefaultIndex:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // A null object uses index 1.
            ctx.R5 = 0x00000001;

        L_Body:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 0, 2);
            ctx.R0 = 0x03001B7C;
            ctx.R1 = ctx.R5;
            ctx.R1 = ctx.R1 << 2;
            ctx.R3 = 0x00000084;
            ctx.R3 = ctx.R3 << 1;
            ctx.R1 = ctx.R1 + ctx.R3;
            ctx.R0 = Loads.Word(ctx.R0, 0x2A002A00); /* ldr r0, [r0] */
            // r4 addresses the slot: the word stored at 0x03001B7C, plus 264 (0x84 shifted left
            // once), plus index*4; index 2 gives offset 272.
            ctx.R4 = ctx.R0 + ctx.R1;
/* cmp r2, #0 */
            ctx.Z = (ctx.R2 == 0);
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_ClearDone;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 0, 0, 0);;
            ctx.R1 = ctx.R2;
            ctx.R1 = ctx.R1 + 104;
            ctx.R0 = 0x00000000;
            // Zeroes the object's halfword at offset 104; skipped when the object is null.
            Memory.Write16(ctx.R1, (ushort)ctx.R0); /* strh r0, [r1] */

        L_ClearDone:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
            ctx.R0 = Loads.Halfword(ctx.R4 + 2, 0x26002600); /* ldrh r0, [r4, #2] */
            ctx.R0 = ctx.R0 - 1;
            ctx.R6 = 0x00000000;
            Memory.Write16(ctx.R4 + 2, (ushort)ctx.R0); /* strh r0, [r4, #2] */
            ctx.R0 = ctx.R0 << 8;
            // Two 8-bit shifts move the decremented 16-bit counter into the top half so the signed
            // test reads its sign: 3 becomes 2 and returns early, while 1 becomes 0 and 0 wraps to
            // 0xFFFF, both falling through to the cleanup.
            ctx.R0 = ctx.R0 << 8;
/* cmp r0, #0 */
            temp = ctx.R0 - 0; ctx.N = ((int)temp) < 0; ctx.Z = (temp == 0); ctx.C = (ctx.R0 >= 0); ctx.V = ((((int)ctx.R0 ^ (int)0) & ((int)ctx.R0 ^ (int)temp)) >> 31) != 0;
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_Return;
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            ctx.R1 = 0x081178C0;
            ctx.R3 = Loads.Halfword(ctx.R4, 0x1C2A1C2A); /* ldrh r3, [r4] */
            ctx.R0 = 0x00000000;
/* add r2, r5, #0 */
            temp64 = (ulong)ctx.R5 + (ulong)0; temp = (uint)temp64; ctx.N = ((int)temp) < 0; ctx.Z = (temp == 0); ctx.C = (temp64 >> 32) != 0; ctx.V = ((((int)ctx.R5 ^ (int)temp) & ((int)0 ^ (int)temp)) >> 31) != 0; ctx.R2 = temp;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);;
            ctx.R14 = 0x080A6CD4 | 1;
            Funcs.Log(ctx);
            // If an unwind is in progress and cannot resume at this call's return address, stop
            // here.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A6CD4)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 1, 0);
            // r6 was zeroed before the call and is not touched after it here, so both slot
            // halfwords are cleared.
            Memory.Write16(ctx.R4, (ushort)ctx.R6); /* strh r6, [r4] */
            Memory.Write16(ctx.R4 + 2, (ushort)ctx.R6); /* strh r6, [r4, #2] */
            ctx.R0 = ctx.R5;
/* add r0, #29 */
            temp = ctx.R0; temp64 = (ulong)temp + (ulong)29; ctx.R0 = (uint)temp64; ctx.V = ((((int)temp ^ (int)ctx.R0) & ((int)29 ^ (int)ctx.R0)) >> 31) != 0;
            ctx.R0 = ctx.R0 << 16;
/* lsr r0, r0, #16 */
            ctx.C = (ctx.R0 & 0x8000) != 0;
            // r0 becomes (index + 29) masked to 16 bits, the first argument for sub_80997F4, with
            // r1 = 0 as the second.
            ctx.R0 = ctx.R0 >> 16;
/* mov r1, #0 */
            ctx.N = false; ctx.Z = true; ctx.R1 = 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080A6CE6 | 1;
            Funcs.sub_80997F4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A6CE6)) { return; }

        L_Return:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
/* pop {r4, r5, r6} */
            r13 = ctx.R13;
            ctx.R4 = Memory.Read32(r13, 0x47004700);
            ctx.R5 = Memory.Read32(r13 + 4, 0x47004700);
            ctx.R6 = Memory.Read32(r13 + 8, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13, 3);
            ctx.R13 = r13 + 12;
/* pop {r0} */
            ctx.R0 = Memory.Read32(ctx.R13, 0x1B7C1B7C);
            ctx.R13 = ctx.R13 + 4;
/* bx r0 */
            temp = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp, (temp & 1) != 0);
            // A popped address equal to the entry address returns to the C# caller; one inside
            // this function's own range throws, and any other is dispatched as an indirect jump.
            if ((temp & 0xFFFFFFFE) != fnaddr) {
                if ((temp & 0xFFFFFFFE) >= 0x080A6C8A && (temp & 0xFFFFFFFE) < 0x080A6CF4) {
                    throw Recomp.JumpError("GroundSprite_ExtendPaletteDelete", 0x080A6CEA, temp);
                }
                Recomp.IndirectJump(ctx, temp);
            }
        }
    }
}
