using AGBModern;
using LibRecomp;
using static AGBModern.Memory;

namespace RecompiledFuncs
{

    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Fills the render context at R0 from the map data at R1. R2 is the first slot index
            /// and R3 the slot count; the caller's first stack argument ends up as a byte at +6.
            /// The halfword at map+0x528 (0xA5&lt;&lt;3) goes to +0, where UpdateMapCameraPosition
            /// reads it as its mode. The bytes at map+0x44C and map+0x44D become words +8 and +0xC.
            /// The bytes at map+0x448 and map+0x449 are multiplied by 8 into +0x10 and +0x14. The
            /// word at map+0x548 goes to +0x1C.
            /// </summary>
            public static void InitMapTilemapRenderContext(RecompContext ctx) {
                // The Thumb bit is masked off so that the address popped at the end can be
                // compared with the caller's return address.
                uint return_addr = ctx.R14 & ~1U;

                // Cycles are charged on entry, and any scheduled events that are now due run
                // before the body.
                Scheduler.Cycles += 8 + CPUTiming.ROMFetch(13, 6, 12, 7, 7);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }

                // push {r4-r7, lr}
                uint addr = ctx.R13;
                addr -= sizeof(uint) * 5;
                Write32(addr, ctx.R4);
                Write32(addr + sizeof(uint) * 1, ctx.R5);
                Write32(addr + sizeof(uint) * 2, ctx.R6);
                Write32(addr + sizeof(uint) * 3, ctx.R7);
                Write32(addr + sizeof(uint) * 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 5);
                ctx.R13 = ctx.R13 - 0x00000014;
                // r7 = r9;
                ctx.R7 = ctx.R9;
                // r6 = r8;
                ctx.R6 = ctx.R8;
                // push {r6, r7}
                addr = ctx.R13;
                // R8 and R9 are saved through R6/R7 because a Thumb push names only low registers.
                // The pop {r3, r4} near the end undoes this.
                addr -= sizeof(uint) * 2;
                Write32(addr, ctx.R6);
                Write32(addr + sizeof(uint) * 1, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2);
                ctx.R13 = ctx.R13 - 0x00000008;
                // r4 = r0;
                ctx.R4 = ctx.R0;
                // r5 = r1;
                ctx.R5 = ctx.R1;
                // r8 = r3;
                ctx.R8 = ctx.R3;
                // ldr r1, [r13, #0x1C]
                ctx.R1 = Loads.Word(ctx.R13 + 0x0000001C, 14352603u);
                // r3 = 0x000000A5;
                ctx.R3 = 0x000000A5;
                // r3 = r3 << 3;
                ctx.R3 = (uint)(ctx.R3 << 3);
                // r0 = r5 + r3;
                ctx.R0 = ctx.R5 + ctx.R3;
                // ldrh r0, [r0, #0x0]
                ctx.R0 = Loads.Halfword(ctx.R0, 2153939042u);
                // strh r0, [r4, #0x0]
                Write16(ctx.R4, (ushort)(ctx.R0));
                // strh r2, [r4, #0x2]
                Write16(ctx.R4 + 0x00000002, (ushort)(ctx.R2));
                // r7 = r8;
                ctx.R7 = ctx.R8;
                // strh r7, [r4, #0x4]
                Write16(ctx.R4 + 0x00000004, (ushort)(ctx.R7));
                // strb r1, [r4, #0x6]
                Write8(ctx.R4 + 0x00000006, (byte)(ctx.R1));
                // r1 = 0x0000044C;
                ctx.R1 = 0x0000044C;
                // r0 = r5 + r1;
                ctx.R0 = ctx.R5 + ctx.R1;
                // ldrb r0, [r0, #0x0]
                ctx.R0 = Read8(ctx.R0, 1004223451u);
                // str r0, [r4, #0x8]
                Write32(ctx.R4 + 0x00000008, ctx.R0);
                // r3 = r3 - 0x000000DB;
                ctx.R3 = (uint)(ctx.R3 - 0x000000DB);
                // r0 = r5 + r3;
                ctx.R0 = ctx.R5 + ctx.R3;
                // ldrb r0, [r0, #0x0]
                ctx.R0 = Read8(ctx.R0, 663299977u);
                // str r0, [r4, #0xC]
                Write32(ctx.R4 + 0x0000000C, ctx.R0);
                // r7 = 0x00000089;
                ctx.R7 = 0x00000089;
                // r7 = r7 << 3;
                ctx.R7 = (uint)(ctx.R7 << 3);
                // r0 = r5 + r7;
                ctx.R0 = ctx.R5 + ctx.R7;
                // ldrb r0, [r0, #0x0]
                ctx.R0 = Read8(ctx.R0, 1629511968u);
                // r0 = (u32)r0 << 3;
                ctx.R0 = (uint)((uint)ctx.R0 << 3);
                // str r0, [r4, #0x10]
                Write32(ctx.R4 + 0x00000010, ctx.R0);
                // r1 = r1 - 0x00000003;
                ctx.R1 = (uint)(ctx.R1 - 0x00000003);
                // r0 = r5 + r1;
                ctx.R0 = ctx.R5 + ctx.R1;
                // ldrb r0, [r0, #0x0]
                ctx.R0 = Read8(ctx.R0, 1633706336u);
                // r0 = (u32)r0 << 3;
                ctx.R0 = (uint)((uint)ctx.R0 << 3);
                // str r0, [r4, #0x14]
                Write32(ctx.R4 + 0x14, ctx.R0);
                // r3 = r3 + 0x000000FB;
                ctx.R3 = (uint)(ctx.R3 + 0x000000FB);
                // r0 = r5 + r3;
                ctx.R0 = ctx.R5 + ctx.R3;
                // ldr r0, [r0, #0x0]
                ctx.R0 = Loads.Word(ctx.R0, 587211520u);
                // str r0, [r4, #0x1C]
                Write32(ctx.R4 + 0x1C, ctx.R0);
                // r3 = 0x00000000;
                ctx.R3 = 0x0;
                // cmp r3, r8
                uint lhs = ctx.R3;
                // This is a signed compare of 0 with the count. A count of zero or less skips the
                // copy, and both slots are then zeroed below.
                uint rhs = ctx.R8;
                uint result = lhs - rhs;
                ctx.N = (int)result < 0;
                // Only N and V are needed for a signed less-than, so Z and C keep their earlier
                // values.
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // R6 points at the signed halfword at map+0x538 ((0x89<<3)+0xF0). The copy
                    // runs only while the start index in R2 is below it.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    // r7 = r7 + 0x000000F0;
                    ctx.R7 = (uint)(ctx.R7 + 0x000000F0);
                    // r6 = r5 + r7;
                    ctx.R6 = ctx.R5 + ctx.R7;
                    // r1 = 0x00000000;
                    ctx.R1 = 0x0;
                    // ldrsh r0, [r6, r1]
                    ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 3659455006u);
                    // cmp r2, r0
                    lhs = ctx.R2;
                    rhs = ctx.R0;
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // R1 = map + 0x54C + start*4; for example, start 1 gives map+0x550. Each
                        // pass copies one word from R1 into the next slot at context+0x20, and one
                        // word from R1+8 into the next slot at context+0x28.
                        Scheduler.Cycles += CPUTiming.ROMFetch(10, 0, 0, 0, 0);
                        // r0 = (u32)r2 << 2;
                        ctx.R0 = (uint)((uint)ctx.R2 << 2);
                        // r7 = r7 + 0x00000014;
                        ctx.R7 = (uint)(ctx.R7 + 0x00000014);
                        // r0 = r0 + r7;
                        ctx.R0 = ctx.R0 + ctx.R7;
                        // r1 = r0 + r5;
                        ctx.R1 = ctx.R0 + ctx.R5;
                        // r0 = 0x00000020;
                        ctx.R0 = 0x00000020;
                        // r0 = r0 + r4;
                        ctx.R0 = ctx.R0 + ctx.R4;
                        // r12 = r0;
                        ctx.R12 = ctx.R0;
                        // r7 = 0x00000028;
                        ctx.R7 = 0x00000028;
                        // r7 = r7 + r4;
                        ctx.R7 = ctx.R7 + ctx.R4;
                        // r9 = r7;
                        ctx.R9 = ctx.R7;
                        // The loop ends when R3 reaches the count or R2 reaches the limit,
                        // whichever comes first. R3 is then the number of slots copied.
                        while (true)
                        {
                            // Events are checked on every pass, so they can run partway through
                            // the copy.
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(10, 2, 3, 1, 1);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }
                            // ldr r0, [r1, #0x0]
                            ctx.R0 = Loads.Word(ctx.R1, 923023108u);
                            // r7 = r12;
                            ctx.R7 = ctx.R12;
                            // r7 = r7 + 0x00000004;
                            ctx.R7 = (uint)(ctx.R7 + 0x00000004);
                            // r12 = r7;
                            ctx.R12 = ctx.R7;
                            // r7 = r7 - 0x00000004;
                            ctx.R7 = (uint)(ctx.R7 - 0x00000004);
                            // R12 and R9 hold the next destination in each array. They are
                            // advanced before the store, which gives post-increment behaviour.
                            uint addr_1 = ctx.R7;
                            // str r0, [r7, #0x0]
                            Write32(addr_1, ctx.R0);
                            // r7 = r7 + 0x00000004;
                            ctx.R7 = (uint)(addr_1 + 0x00000004);
                            // ldr r0, [r1, #0x8]
                            ctx.R0 = Loads.Word(ctx.R1 + 0x00000008, 923023108u);
                            // r7 = r9;
                            ctx.R7 = ctx.R9;
                            // r7 = r7 + 0x00000004;
                            ctx.R7 = (uint)(ctx.R7 + 0x00000004);
                            // r9 = r7;
                            ctx.R9 = ctx.R7;
                            // r7 = r7 - 0x00000004;
                            ctx.R7 = (uint)(ctx.R7 - 0x00000004);
                            uint addr_2 = ctx.R7;
                            // str r0, [r7, #0x0]
                            Write32(addr_2, ctx.R0);
                            // r7 = r7 + 0x00000004;
                            ctx.R7 = (uint)(addr_2 + 0x00000004);
                            // r3 = r3 + 0x00000001;
                            ctx.R3 = (uint)(ctx.R3 + 0x00000001);
                            // r1 = r1 + 0x00000004;
                            ctx.R1 = (uint)(ctx.R1 + 0x00000004);
                            // r2 = r2 + 0x00000001;
                            ctx.R2 = (uint)(ctx.R2 + 0x00000001);
                            // cmp r3, r8
                            lhs = ctx.R3;
                            rhs = ctx.R8;
                            result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                            if (ctx.N == ctx.V)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            // The limit at map+0x538 is read again on each pass, not cached.
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            // r7 = 0x00000000;
                            ctx.R7 = 0x00000000;
                            // ldrsh r0, [r6, r7]
                            ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R7, 3689602026u);
                            // cmp r2, r0
                            lhs = ctx.R2;
                            rhs = ctx.R0;
                            result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                            if (ctx.N == ctx.V)
                            {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                // Slots 0 and 1 of both arrays must end up defined, so every slot from R3 through
                // 1 is zeroed. If R3 is already 2 or more, nothing is cleared. For example, a
                // count of 1 copies slot 0 and zeroes slot 1.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r3, #0x1
                lhs = ctx.R3;
                rhs = 0x00000001;
                result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // R0 = context + 0x20 + R3*4. Each pass zeroes R0 and R0+8, the same slot in
                    // both arrays.
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // r1 = 0x00000000;
                    ctx.R1 = 0x0;
                    // r0 = r3 << 2;
                    ctx.R0 = (uint)(ctx.R3 << 2);
                    // r0 = r0 + 0x00000020;
                    ctx.R0 = (uint)(ctx.R0 + 0x00000020);
                    // r0 = r0 + r4;
                    ctx.R0 = ctx.R0 + ctx.R4;
                    while (true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 1, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        // str r1, [r0, #0x0]
                        Write32(ctx.R0, ctx.R1);
                        // str r1, [r0, #0x8]
                        Write32(ctx.R0 + 0x8, ctx.R1);
                        // r0 = r0 + 0x00000004;
                        ctx.R0 = (uint)(ctx.R0 + 0x00000004);
                        // r3 = r3 + 0x00000001;
                        ctx.R3 = (uint)(ctx.R3 + 0x00000001);
                        // cmp r3, #0x1
                        lhs = ctx.R3;
                        rhs = 0x00000001;
                        result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (!ctx.Z && ctx.N == ctx.V)
                        {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // The camera update receives the context in R0 and map+0x478 (0x8F<<3) in R1,
                // where it reads the x and y words.
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // r0 = 0x0000008F;
                ctx.R0 = 0x0000008F;
                // r0 = r0 << 3;
                ctx.R0 = (uint)(ctx.R0 << 3);
                // r1 = r5 + r0;
                ctx.R1 = ctx.R5 + ctx.R0;
                // r0 = r4 + 0x00000000;
                lhs = ctx.R4;
                // Adding zero only copies R4 to R0. It is a flag-setting add, though, so N, Z, C
                // and V are all updated.
                rhs = 0x00000000;
                result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                ctx.R0 = result;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // r14 = 0x080A3E05;
                ctx.R14 = 0x080A3E05;
                // R14 carries the Thumb bit, and TryResumeAt takes the address without it. If an
                // outer frame is the unwind target, this returns at once without touching the
                // stack.
                Funcs.UpdateMapCameraPosition(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A3E04))
                    return; // unwind: deeper return_target pending
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
                // pop {r3, r4}
                addr = ctx.R13;
                // These are the R8 and R9 values that were pushed through R6/R7.
                ctx.R3 = Read32(addr, 1184974497u);
                ctx.R4 = Read32(addr + 0x00000004, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2);
                ctx.R13 = ctx.R13 + 0x00000008;
                // r8 = r3;
                ctx.R8 = ctx.R3;
                // r9 = r4;
                ctx.R9 = ctx.R4;
                // pop {r4-r7}
                addr = ctx.R13;
                ctx.R4 = Read32(addr, 1191200512u);
                ctx.R5 = Read32(addr + 0x00000004, 1191200512u);
                ctx.R6 = Read32(addr + 0x00000008, 1191200512u);
                ctx.R7 = Read32(addr + 0x0000000C, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);
                ctx.R13 = ctx.R13 + 0x00000010;
                // Pop return address
                addr = ctx.R13;
                // The return address is popped into R0, so R0 does not survive this routine.
                ctx.R0 = Read32(addr, 72090700u);
                ctx.R13 = ctx.R13 + sizeof(uint);
                uint target_addr = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target_addr, (target_addr & 1) != 0);
                // ret
                if ((target_addr & ~1U) != return_addr)
                {
                    // An address that differs from the entry LR but falls inside this routine
                    // cannot be followed, so it throws. Any other address becomes an indirect
                    // jump.
                    if ((target_addr & ~1U) >= 0x080A3D42 && (target_addr & ~1U) <= 0x080A3E13)
                    {
                        throw Recomp.JumpError(nameof(InitMapTilemapRenderContext), 0x080A3E0E, target_addr);
                    }
                    Recomp.IndirectJump(ctx, target_addr);
                }
                else
                {
                    return;
                }
            }
        }
    }
}
