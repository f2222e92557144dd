using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Copies the name of the item with id R1 &amp; 0xFF into an 80-byte stack buffer. It then
        /// passes the incoming R0, that buffer, a record at sp+80 and the incoming R2 on to
        /// sub_8090F58.
        /// </summary>
        public static void BufferItemName(RecompContext ctx) {
            uint lr = ctx.R14 & ~1u; // return LR
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(10, 3, 4, 1, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // push {r4, r5, r6, lr}
            {
                uint sp = ctx.R13 - 16;
                Memory.Write32(sp, ctx.R4);
                Memory.Write32(sp + 4, ctx.R5);
                Memory.Write32(sp + 8, ctx.R6);
                Memory.Write32(sp + 12, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
                ctx.R13 = sp;
            }
            // mov r6, r8
            ctx.R6 = ctx.R8;
            // push {r6}
            {
                // R8 is saved through R6 because Thumb push cannot name high registers. On exit it
                // comes back through R3.
                uint sp = ctx.R13;
                Memory.Write32(sp -= 4, ctx.R6);
                ctx.R13 = sp;
            }
            // sub sp, #0x54
            ctx.R13 = ctx.R13 - 84;
            // adds r6, r0, #0
            ctx.R6 = ctx.R0;
            // adds r4, r1, #0
            ctx.R4 = ctx.R1;
            // mov r8, r2
            ctx.R8 = ctx.R2;
            // lsls r4, r4, #0x18
            ctx.R4 = ctx.R4 << 24;
            // lsrs r4, r4, #0x18
            ctx.R4 = ctx.R4 >> 24;
            // ldr r0, =0x20389a4
            ctx.R0 = 0x20389a4;
            // ldr r1, [r0]
            // loaded value is a pointer
            ctx.R1 = Loads.Word(ctx.R0, 0x1840_1840);
            // lsls r0, r4, #5
            ctx.R0 = ctx.R4 << 5;
            // adds r0, r0, r1
            {
                // The entry offset is id * 32, with the id already masked to a byte, so 5 gives
                // 160. The entry's first word is the name pointer.
                uint left = ctx.R0, right = ctx.R1;
                uint res = left + right;
                ctx.C = res < left;
                ctx.V = (int)((left ^ res) & (right ^ res)) < 0;
                ctx.R0 = res;
            }
            // ldr r1, [r0]
            ctx.R1 = Loads.Word(ctx.R0, 0x2250_2250);
            // mov r0, sp
            ctx.R0 = ctx.R13;
            // movs r2, #0x50
            {
                // strncpy fills at most sp..sp+79. The other 4 of the 84 reserved bytes hold the
                // record built at sp+80.
                uint res = 80;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.R2 = res;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl strncpy
            ctx.R14 = 0x08090de9;
            Funcs.strncpy(ctx);
            // If unwinding cannot resume at the even return address, this exits without restoring
            // SP or the saved registers.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08090de8)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // add r5, sp, #0x50
            ctx.R5 = ctx.R13 + 80;
            // adds r0, r5, #0
            ctx.R0 = ctx.R5;
            // adds r1, r4, #0
            {
                uint left = ctx.R4, right = 0;
                uint res = left + right;
                ctx.C = res < left;
                ctx.V = (int)((left ^ res) & (right ^ res)) < 0;
                ctx.R1 = res;
            }
            // movs r2, #0
            {
                uint res = 0;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.R2 = res;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl ItemIdToItem
            ctx.R14 = 0x08090df5;
            Funcs.ItemIdToItem(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08090df4)) return;
            // After ItemIdToItem fills the record at sp+80, its second byte is set to 1 before the
            // record is passed on.
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            // movs r0, #1
            ctx.R0 = 1;
            // strb r0, [r5, #1]
            Memory.Write8(ctx.R5 + 1, (byte)ctx.R0);
            // adds r0, r6, #0
            ctx.R0 = ctx.R6;
            // mov r1, sp
            ctx.R1 = ctx.R13;
            // adds r2, r5, #0
            {
                uint left = ctx.R5, right = 0;
                uint res = left + right;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = res < left;
                ctx.V = (int)((left ^ res) & (right ^ res)) < 0;
                ctx.R2 = res;
            }
            // mov r3, r8
            ctx.R3 = ctx.R8;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x8090f58
            ctx.R14 = 0x08090e05;
            Funcs.sub_8090F58(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08090e04)) return;
            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            // add sp, #0x54
            ctx.R13 = ctx.R13 + 84;
            // pop {r3}
            {
                // Pops run in reverse push order, so the saved R8, pushed last, comes off first.
                uint sp = ctx.R13;
                ctx.R3 = Memory.Read32(sp, 0xbc70_bc70);
                ctx.R13 = sp += 4;
            }
            // mov r8, r3
            ctx.R8 = ctx.R3;
            // pop {r4, r5, r6}
            {
                uint sp = ctx.R13;
                ctx.R4 = Memory.Read32(sp, 0x4700_4700);
                ctx.R5 = Memory.Read32(sp + 4, 0x4700_4700);
                ctx.R6 = Memory.Read32(sp + 8, 0x4700_4700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
                ctx.R13 = sp += 12;
            }
            // pop {r1}
            {
                uint sp = ctx.R13;
                // The saved LR lies 100 bytes above the lowest SP: 84 bytes of buffer, 4 for R8
                // and 12 for R4-R6.
                ctx.R1 = Memory.Read32(sp, 0x89a4_89a4);
                ctx.R13 = sp += 4;
            }
            // bx r1
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
            // A target inside this routine's 78 bytes from 0x08090dc6 throws rather than jumping
            // back into it.
            if ((ctx.R1 & ~1u) != lr) {
                if (((ctx.R1 & ~1u) - 0x08090dc6u) < 78u) {
                    // recomp: intra-function jump out of range, won't recompile
                    throw Recomp.JumpError("BufferItemName", 0x08090e0e, ctx.R1);
                } else {
                    Recomp.IndirectJump(ctx, ctx.R1); // return
                }
            }
        }
    }
}
