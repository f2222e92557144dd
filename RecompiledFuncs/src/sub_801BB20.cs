/*
 * Five routines run against a shared register context (ctx) and emulated memory. Each adds cycle
 * costs to Scheduler.Cycles as it goes and calls HandleEvents once Cycles reaches NextEvent.
 * sub_801BB20, sub_801BB5C and sub_801BC24 load a base pointer from the word at 0x203B234 and fill
 * words at offsets 0xCC to 0xE8 from that base with constants or words read from fixed addresses;
 * sub_801BB5C also calls sub_801ADA0 and then chooses a value for offset 0xC8. sub_801BC64 and
 * sub_801BC94 reserve a four-byte stack slot, pass its address to sub_80144A4, and when that
 * returns zero, turn the slot's value into an argument for sub_801B748. Each routine returns by
 * leaving the C# method when its final branch target is the address it was entered with, and
 * passes any other target to IndirectJump.
 */
using LibRecomp;
using AGBModern;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Fills the block behind the base pointer. At base+0xCC to 0xD8 it writes 0x80DBD58, 4,
        /// 0x80DBD6C and 5, an 8-byte stride where each address word is followed by a small number.
        /// Then it writes 0 at base+0xDC and 0xFFFFFFFF at base+0xE0.
        /// </summary>
        public static void sub_801BB20(RecompContext ctx)
        {
            // The entry return address is kept with bit 0 (the Thumb state bit) cleared, so the
            // final branch can be checked against it. A plain return then needs no dispatch.
            var bx_lr = ctx.R14 & ~1u;
            // The whole straight-line body is charged in one amount before it runs, and pending
            // events are serviced before any memory is touched.
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(10, 7, 7, 3, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                HandleEvents(ctx);
            // 801bb20: ldr r0,=0x203b234
            ctx.R0 = (0x203B234u);
            // 801bb22: ldr r3,[r0,#0x0]
            ctx.R3 = Loads.Word(ctx.R0, (0x1C191C19u));
            // 801bb24: mov r2,#0x0
            ctx.R2 = (0x0u);
            // 801bb26: mov r1,r3
            ctx.R1 = (ctx.R3);
            // 801bb28: add r1,#0xcc
            ctx.R1 = (uint)(ctx.R1 + 0xCCu);
            // 801bb2a: ldr r0,=0x80dbd58
            ctx.R0 = (0x80DBD58u);
            // 801bb2c: str r0,[r1,#0x0]
            Memory.Write32(ctx.R1, ctx.R0);
            // 801bb2e: add r1,#0x4
            ctx.R1 = (uint)(ctx.R1 + 0x4u);
            // 801bb30: mov r0,#0x4
            ctx.R0 = (0x4u);
            // 801bb32: str r0,[r1,#0x0]
            Memory.Write32(ctx.R1, ctx.R0);
            // 801bb34: add r1,#0x4
            ctx.R1 = (uint)(ctx.R1 + 0x4u);
            // 801bb36: ldr r0,=0x80dbd6c
            ctx.R0 = (0x80DBD6Cu);
            // 801bb38: str r0,[r1,#0x0]
            Memory.Write32(ctx.R1, ctx.R0);
            // 801bb3a: add r1,#0x4
            ctx.R1 = (uint)(ctx.R1 + 0x4u);
            // 801bb3c: mov r0,#0x5
            ctx.R0 = (0x5u);
            // 801bb3e: str r0,[r1,#0x0]
            Memory.Write32(ctx.R1, ctx.R0);
            // 801bb40: mov r0,r3
            ctx.R0 = (ctx.R3);
            // 801bb42: add r0,#0xdc
            ctx.R0 = (uint)(ctx.R0 + 0xDCu);
            // 801bb44: str r2,[r0,#0x0]
            Memory.Write32(ctx.R0, ctx.R2);
            // 801bb46: add r1,#0x8
            ctx.R1 = (uint)(ctx.R1 + 0x8u);
            // 801bb48: mov r0,#0x1
            ctx.R0 = (0x1u);
            // This is NEG as 0 - 1 = 0xFFFFFFFF. The flags come out as N=1, Z=0, C=0 (C is set
            // only when the operand is 0) and V=0. R1 has moved from 0xD8 to 0xE0, so the -1 lands
            // at base+0xE0.
            var v = (uint)ctx.R0;
            var v1 = (uint)0x0u;
            var v2 = (uint)(v1 - v);
            ctx.N = (int)v2 < 0;
            ctx.Z = v2 == 0;
            ctx.C = v1 >= v;
            ctx.V = ((int)((v1 ^ v) & (v1 ^ v2)) < 0);
            // 801bb4a: neg r0,r0
            ctx.R0 = (v2);
            // 801bb4c: str r0,[r1,#0x0]
            Memory.Write32(ctx.R1, ctx.R0);
            // 801bb4e: bx lr
            var bx_target = (uint)(ctx.R14);
            // The jump cost depends on the target and on whether bit 0 asks for Thumb state.
            Scheduler.Cycles += CPUTiming.JumpCycles(bx_target, (bx_target & 1) != 0);
            // A target equal to the entry return address means a normal return, handled by leaving
            // this method.
            if ((bx_target & ~1u) != bx_lr)
            {
                // A target inside this routine's own address range cannot be re-entered partway
                // through a C# method, so it raises JumpError naming the branch address.
                if ((bx_target & ~1u) >= 0x801BB22u && (bx_target & ~1u) < 0x801BB5Cu)
                {
                    throw JumpError("sub_801BB20", 0x0801BB4Eu, bx_target);
                }
                else
                {
                    // Any other target is dispatched by address through IndirectJump.
                    IndirectJump(ctx, bx_target);
                }
            }
        }

        /// <summary>
        /// Writes 0x80DBD80 and 6 at base+0xCC/0xD0. It calls sub_801ADA0 with the word at
        /// base+0x24, and if the low byte of the result is zero, overwrites base+0xD0 with
        /// 0xFFFFFFFF. It fills 0xD4 to 0xE8, then scans the three value slots at 0xD0, 0xD8 and
        /// 0xE0 for the value already at base+0xC8. If none matches, it copies the first slot that
        /// is not 0xFFFFFFFF into 0xC8.
        /// </summary>
        public static void sub_801BB5C(RecompContext ctx)
        {
            var bx_lr = ctx.R14 & ~1u;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 4, 4, 4, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                HandleEvents(ctx);
            // push {r4,r5,r6,r7,lr}
            {
                // PUSH {r4-r7,lr} stores 20 bytes below SP: R4 at the lowest address, R14 at SP-4.
                // SP is lowered only after all five writes.
                var sp = ctx.R13;
                var addr = sp - 20u;
                Memory.Write32(addr + 0x0, ctx.R4);
                Memory.Write32(addr + 0x4, ctx.R5);
                Memory.Write32(addr + 0x8, ctx.R6);
                Memory.Write32(addr + 0xC, ctx.R7);
                Memory.Write32(addr + 0x10, ctx.R14);
                // The saving for sequential stores is subtracted from the cycle count rather than
                // added.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 5);
                ctx.R13 = sp - 20u;
            }
            ctx.R4 = (0x203B234u);
            ctx.R2 = Loads.Word(ctx.R4, (0x31CC31CCu));
            ctx.R1 = (ctx.R2);
            ctx.R1 = (uint)(ctx.R1 + 0xCCu);
            ctx.R0 = (0x80DBD80u);
            Memory.Write32(ctx.R1, ctx.R0);
            {
                // ADD R1,#4 moves from base+0xCC to base+0xD0. The MOV of 6 that follows supplies
                // N and Z, so slot 0xD0 starts as 6.
                var v = (uint)ctx.R1;
                var v1 = (uint)0x4u;
                var v2 = (uint)(v + v1);
                ctx.C = v2 < v;
                ctx.V = (int)(((v ^ v2) & (v1 ^ v2)) & 0x80000000u) != 0;
                ctx.R1 = v2;
            }
            {
                var v4 = 0x6u;
                ctx.N = (int)v4 < 0;
                ctx.Z = v4 == 0;
                ctx.R0 = v4;
            }
            Memory.Write32(ctx.R1, ctx.R0);
            // The argument passed in R0 is the word at base+0x24. R2 still holds the base here,
            // but the call may change it.
            ctx.R0 = Loads.Word(ctx.R2 + (0x24u), 0xF915F915u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return address 0x801BB76 is stored with bit 0 set to mark Thumb state, matching
            // the resume point checked below.
            ctx.R14 = (0x801BB77u);
            Funcs.sub_801ADA0(ctx);
            // While an unwind is in progress this routine stops here unless the unwind can resume
            // at its return address.
            if (IsUnwinding && !TryResumeAt(0x801BB76u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte for the zero test. For example, a result
            // of 0x100 becomes 0 and takes the zero path.
            ctx.R0 <<= 24;
            var v3 = (uint)ctx.R0;
            ctx.Z = v3 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // On a zero low byte, slot base+0xD0 goes from 6 to 0xFFFFFFFF. Both loops below
                // skip a slot holding that value.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R4, (0x21012101u));
                ctx.R0 = (uint)(ctx.R0 + 0xD0u);
                ctx.R1 = (0x1u);
                ctx.R1 = (uint)(0x0u - ctx.R1);
                Memory.Write32(ctx.R0, ctx.R1);
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(17, 6, 7, 3, 3);
            // The base is reloaded because the call may have changed R2, and R12 then holds it for
            // the rest of the fill.
            ctx.R0 = Loads.Word(ctx.R4, (0x23012301u));
            ctx.R12 = (ctx.R0);
            ctx.R3 = (0x1u);
            ctx.R2 = (0x8u);
            ctx.R1 = (ctx.R12);
            ctx.R1 = (uint)(ctx.R1 + 0xD4u);
            ctx.R0 = (0x80DBD88u);
            // These writes set base+0xD4 = 0x80DBD88, 0xD8 = 7, 0xDC = word read from 0x80D4970,
            // 0xE0 = 8, 0xE4 = 0 and 0xE8 = 1. The slots at 0xD0, 0xD8 and 0xE0 then hold 6 (or
            // -1), 7 and 8.
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R1 = (uint)(ctx.R1 + 0x4u);
            ctx.R0 = (0x7u);
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R1 = (uint)(ctx.R1 + 0x4u);
            ctx.R0 = (0x80D4970u);
            ctx.R0 = Loads.Word(ctx.R0, (0x46604660u));
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R0 = (ctx.R12);
            ctx.R0 = (uint)(ctx.R0 + 0xE0u);
            Memory.Write32(ctx.R0, ctx.R2);
            ctx.R5 = (0x3u);
            // R1 goes from 0xDC to 0xE4, which receives the 0 stored next.
            ctx.R1 = (uint)(ctx.R1 + 0x8u);
            ctx.R0 = (0x0u);
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R0 = (ctx.R12);
            ctx.R0 = (uint)(ctx.R0 + 0xE8u);
            Memory.Write32(ctx.R0, ctx.R3);
            ctx.R3 = (0x0u);
            // Loop setup: R6 keeps the address of the global pointer, R7 = 0xFFFFFFFF is the skip
            // value, R4 points at base+0xC8, and R3 is the slot index, bounded by R5 = 3.
            ctx.R6 = (ctx.R4);
            ctx.R7 = (0x1u);
            ctx.R7 = (uint)(0x0u - ctx.R7);
            ctx.R4 = (ctx.R12);
            ctx.R4 = (uint)(ctx.R4 + 0xC8u);
            // R1 goes from base+0xE4 back by 0x14 to base+0xD0, the first of the three slots.
            ctx.R1 = (uint)(ctx.R1 - 0x14u);
            // Set only when a slot equals the current base+0xC8 value, which then stays unchanged.
            var matched = false;
            while (true)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    HandleEvents(ctx);
                // Reads the slot at base+0xD0 + 8*index.
                ctx.R2 = Loads.Word(ctx.R1, (0xD002D002u));
                {
                    var v5 = (uint)ctx.R2;
                    var v6 = (uint)ctx.R7;
                    var v7 = (uint)(v5 - v6);
                    ctx.Z = v7 == 0;
                }
                // A slot holding 0xFFFFFFFF is never compared and falls through to the next index.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // A slot is compared with the word at base+0xC8. Equality ends the search with
                    // base+0xC8 untouched.
                    ctx.R0 = Loads.Word(ctx.R4, (0xD024D024u));
                    {
                        var v8 = (uint)ctx.R2;
                        var v9 = (uint)ctx.R0;
                        var v10 = (uint)(v8 - v9);
                        ctx.N = (int)v10 < 0;
                        ctx.Z = v10 == 0;
                        ctx.C = v8 >= v9;
                        ctx.V = ((int)((v8 ^ v9) & (v8 ^ v10)) < 0);
                    }
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        matched = true;
                        break;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Advances one 8-byte pair, from 0xD0 to 0xD8 to 0xE0.
                ctx.R1 = (uint)(ctx.R1 + 8u);
                ctx.R3 = (uint)(ctx.R3 + 1u);
                {
                    var v11 = (uint)ctx.R3;
                    var v12 = (uint)ctx.R5;
                    var v13 = (uint)(v11 - v12);
                    ctx.N = (int)v13 < 0;
                    ctx.V = (int)((v11 ^ v12) & (v11 ^ v13)) < 0;
                }
                // N == V after R3 - R5 is a signed "greater or equal", so the scan stops after
                // index 2, having checked three slots.
                if (ctx.N == ctx.V)
                    break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // No slot matched, so base+0xC8 is replaced by the first slot value that is not
            // 0xFFFFFFFF.
            if (!matched)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The fallback pass restarts at index 0, and the compare against R5 = 3 sends it
                // into the scan.
                ctx.R3 = (0x0u);
                {
                    var v14 = (uint)ctx.R3;
                    var v15 = (uint)ctx.R5;
                    var v16 = (uint)(v14 - v15);
                    ctx.N = (int)v16 < 0;
                    ctx.Z = v16 == 0;
                    ctx.C = v14 >= v15;
                    ctx.V = ((int)((v14 ^ v15) & (v14 ^ v16)) < 0);
                }
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                    // The base is reloaded through R6, and R1 takes the slot at base+0xD0.
                    ctx.R2 = Loads.Word(ctx.R6, (0x30D030D0u));
                    ctx.R0 = (ctx.R2);
                    ctx.R0 = (uint)(ctx.R0 + 0xD0u);
                    ctx.R1 = Loads.Word(ctx.R0, (0x0u));
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    while (true)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = (0x1u);
                        ctx.R0 = (uint)(0x0u - ctx.R0);
                        {
                            var v17 = (uint)(ctx.R1 - ctx.R0);
                            ctx.Z = v17 == 0;
                        }
                        // Worked case: base+0xC8 holds 5, 0xD0 is -1 after a zero low byte, 0xD8
                        // holds 7. The first loop finds no match. Here index 0 is skipped, index 1
                        // reads 7 and stores it at base+200.
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);
                            ctx.R0 = (ctx.R2);
                            {
                                var v18 = (uint)ctx.R0;
                                // Decimal 200 is offset 0xC8, the same word the first loop
                                // compared against.
                                var v19 = (uint)200u;
                                var v20 = (uint)(v18 + v19);
                                ctx.N = (int)v20 < 0;
                                ctx.Z = v20 == 0;
                                ctx.C = v20 < v18;
                                ctx.V = ((int)((v18 ^ v20) & (v19 ^ v20)) < 0);
                                ctx.R0 = v20;
                            }
                            Memory.Write32(ctx.R0, ctx.R1);
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                            HandleEvents(ctx);
                        ctx.R3 = (uint)(ctx.R3 + 1u);
                        {
                            var v21 = (uint)ctx.R3;
                            var v22 = (uint)ctx.R5;
                            var v23 = (uint)(v21 - v22);
                            ctx.N = (int)v23 < 0;
                            ctx.Z = v23 == 0;
                            ctx.C = v21 >= v22;
                            ctx.V = ((int)((v21 ^ v22) & (v21 ^ v23)) < 0);
                        }
                        // After index 2 the loop exits. If all three slots hold 0xFFFFFFFF,
                        // base+0xC8 keeps its value.
                        if (ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 0, 2);
                        // Each pass reloads the base and addresses slot base+0xD0 + (R3 << 3).
                        ctx.R2 = Loads.Word(ctx.R6, (0x1C111C11u));
                        ctx.R0 = ctx.R3 << 3;
                        ctx.R1 = (ctx.R2);
                        ctx.R1 = (uint)(ctx.R1 + 0xD0u);
                        ctx.R1 = (uint)(ctx.R1 + ctx.R0);
                        ctx.R1 = Loads.Word(ctx.R1, (0x42404240u));
                    }
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // pop {r4,r5,r6,r7}
            {
                // Restores R4 to R7 from the four words pushed at entry, in the same order, and
                // raises SP by 16.
                var r13 = (uint)ctx.R13;
                var addr = (uint)r13;
                ctx.R4 = Memory.Read32(addr, (0x47004700u));
                ctx.R5 = Memory.Read32(addr + (4u), (0x47004700u));
                ctx.R6 = Memory.Read32(addr + (8u), (0x47004700u));
                ctx.R7 = Memory.Read32(addr + (12u), (0x47004700u));
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);
                ctx.R13 = (uint)(r13 + 16u);
            }
            // pop {r0}
            {
                // The saved R14 is popped into R0 and used as the branch target instead of being
                // written back to R14.
                var addr1 = (uint)ctx.R13;
                ctx.R0 = Memory.Read32(addr1, (0x0u));
                ctx.R13 = (uint)(addr1 + 4u);
            }
            // bx r0
            var bx_target = (uint)(ctx.R0);
            Scheduler.Cycles += CPUTiming.JumpCycles(bx_target, (bx_target & 1) != 0);
            if ((bx_target & ~1u) != bx_lr)
            {
                // The same range check as the other routines, covering this routine's own address
                // span.
                if ((bx_target & ~1u) >= 0x801BB5Eu && (bx_target & ~1u) < 0x801BC22u)
                {
                    throw JumpError("sub_801BB5C", 0x0801BC20u, bx_target);
                }
                else
                {
                    IndirectJump(ctx, bx_target);
                }
            }
        }

        /// <summary>
        /// Fills the same block as sub_801BB20. It writes the word read from 0x80D4920 with 2 at
        /// base+0xCC/0xD0, and the word read from 0x80D4928 with 3 at 0xD4/0xD8. It writes 0 at
        /// 0xDC and 1 at 0xE0, and makes no calls.
        /// </summary>
        public static void sub_801BC24(RecompContext ctx)
        {
            var bx_lr = ctx.R14 & ~1u;
            // The whole body, including its two loads from fixed addresses, is charged before it
            // runs.
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(10, 7, 7, 5, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                HandleEvents(ctx);
            // 801bc24: ldr r0,=0x203b234
            ctx.R0 = (0x203B234u);
            // 801bc26: ldr r0,[r0,#0x0]
            ctx.R0 = Loads.Word(ctx.R0, (0x23002300u));
            // 801bc28: mov r12,r0
            ctx.R12 = (ctx.R0);
            // 801bc2a: mov r3,#0x0
            ctx.R3 = (0x0u);
            // 801bc2c: mov r1,r12
            ctx.R1 = (ctx.R12);
            // 801bc2e: add r1,#0xcc
            ctx.R1 = (uint)(ctx.R1 + 0xCCu);
            // 801bc30: ldr r0,=0x80d4920
            ctx.R0 = (0x80D4920u);
            // 801bc32: ldr r0,[r0,#0x0]
            ctx.R0 = Loads.Word(ctx.R0, (0x31043104u));
            // 801bc34: str r0,[r1,#0x0]
            Memory.Write32(ctx.R1, ctx.R0);
            // 801bc36: add r1,#0x4
            ctx.R1 = (uint)(ctx.R1 + 0x4u);
            // 801bc38: mov r0,#0x2
            ctx.R0 = (0x2u);
            // 801bc3a: str r0,[r1,#0x0]
            Memory.Write32(ctx.R1, ctx.R0);
            // 801bc3c: mov r2,#0x1
            ctx.R2 = (0x1u);
            // 801bc3e: add r1,#0x4
            ctx.R1 = (uint)(ctx.R1 + 0x4u);
            // 801bc40: ldr r0,=0x80d4928
            ctx.R0 = (0x80D4928u);
            // 801bc42: ldr r0,[r0,#0x0]
            ctx.R0 = Loads.Word(ctx.R0, (0x31043104u));
            // 801bc44: str r0,[r1,#0x0]
            Memory.Write32(ctx.R1, ctx.R0);
            // 801bc46: add r1,#0x4
            ctx.R1 = (uint)(ctx.R1 + 0x4u);
            // 801bc48: mov r0,#0x3
            ctx.R0 = (0x3u);
            // 801bc4a: str r0,[r1,#0x0]
            Memory.Write32(ctx.R1, ctx.R0);
            // 801bc4c: mov r0,r12
            ctx.R0 = (ctx.R12);
            // 801bc4e: add r0,#0xdc
            ctx.R0 = (uint)(ctx.R0 + 0xDCu);
            // 801bc50: str r3,[r0,#0x0]
            Memory.Write32(ctx.R0, ctx.R3);
            // 801bc52: add r0,#0x4
            {
                // ADD R0,#4 moves from base+0xDC to base+0xE0, where R2 = 1 is stored next. The
                // flags follow unsigned carry and signed overflow of the addition.
                var v = (uint)ctx.R0;
                var v1 = (uint)0x4u;
                var v2 = (uint)(v + v1);
                ctx.N = (int)v2 < 0;
                ctx.Z = v2 == 0;
                ctx.C = v2 < v;
                ctx.V = ((int)((v ^ v2) & (v1 ^ v2)) < 0);
                ctx.R0 = v2;
            }
            // 801bc54: str r2,[r0,#0x0]
            Memory.Write32(ctx.R0, ctx.R2);
            // 801bc56: bx lr
            var bx_target = (uint)(ctx.R14);
            Scheduler.Cycles += CPUTiming.JumpCycles(bx_target, (bx_target & 1) != 0);
            if ((bx_target & ~1u) != bx_lr)
            {
                if ((bx_target & ~1u) >= 0x801BC26u && (bx_target & ~1u) < 0x801BC64u)
                {
                    throw JumpError("sub_801BC24", 0x0801BC56u, bx_target);
                }
                else
                {
                    IndirectJump(ctx, bx_target);
                }
            }
        }

        /// <summary>
        /// Calls sub_80144A4 with a pointer to a local word. A nonzero result skips everything. On
        /// zero, a local value of 4 calls sub_801B748 with 8, a value of 5 calls it with 7, and any
        /// other value calls nothing.
        /// </summary>
        public static void sub_801BC64(RecompContext ctx)
        {
            var bx_lr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                HandleEvents(ctx);
            // 801bc64: push {r14}
            {
                // Pushes the return address, and the SUB below reserves one more word. The slot
                // passed to the callee sits at the new SP, just below the saved R14.
                var sp = ctx.R13;
                Memory.Write32(sp - 4u, ctx.R14);
                ctx.R13 = sp - 4u;
            }
            // 801bc66: sub sp,#0x4
            ctx.R13 = (uint)(ctx.R13 - 0x4u);
            // 801bc68: mov r0,sp
            ctx.R0 = (ctx.R13);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return address 0x801BC6E is stored with bit 0 set, and the resume check uses the
            // same address without it.
            ctx.R14 = (0x801BC6Fu);
            Funcs.sub_80144A4(ctx);
            if (IsUnwinding && !TryResumeAt(0x801BC6Eu)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // Compares the result with 0, and only a zero result goes on to read the stack
                // slot.
                var v = (uint)ctx.R0;
                var v1 = (uint)0x0u;
                var v2 = (uint)(v - v1);
                ctx.N = (int)v2 < 0;
                ctx.Z = v2 == 0;
                ctx.C = v >= v1;
                ctx.V = ((int)((v ^ v1) & (v ^ v2)) < 0);
            }
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Reads the word in the stack slot whose address was passed in R0.
                ctx.R0 = Loads.Word(ctx.R13, (0xD002D002u));
                {
                    var v3 = (uint)ctx.R0;
                    var v4 = (uint)0x4u;
                    var v5 = (uint)(v3 - v4);
                    ctx.Z = v5 == 0;
                    ctx.C = v3 >= v4;
                    ctx.V = ((int)((v3 ^ v4) & (v3 ^ v5)) < 0);
                }
                // A slot value of 4 selects argument 8 for sub_801B748.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        var v9 = 0x8u;
                        ctx.N = (int)v9 < 0;
                        ctx.Z = v9 == 0;
                        ctx.R0 = v9;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (0x801BC85u);
                    Funcs.sub_801B748(ctx);
                    if (IsUnwinding && !TryResumeAt(0x801BC84u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        var v6 = (uint)ctx.R0;
                        var v7 = (uint)0x5u;
                        var v8 = (uint)(v6 - v7);
                        ctx.N = (int)v8 < 0;
                        ctx.Z = v8 == 0;
                        ctx.C = v6 >= v7;
                        ctx.V = ((int)((v6 ^ v7) & (v6 ^ v8)) < 0);
                    }
                    // A slot value of 5 selects argument 7.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            var v10 = 0x7u;
                            ctx.N = (int)v10 < 0;
                            ctx.Z = v10 == 0;
                            ctx.R0 = v10;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = (0x801BC8Du);
                        Funcs.sub_801B748(ctx);
                        if (IsUnwinding && !TryResumeAt(0x801BC8Cu)) return;
                    }
                    else
                    {
                        // Every other slot value charges the skipped branch and calls nothing.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // add sp,#0x4
            ctx.R13 = (uint)(ctx.R13 + 0x4u);
            // pop {r0}
            {
                // The popped return address becomes the branch target checked below.
                var addr = (uint)ctx.R13;
                ctx.R0 = Memory.Read32(addr, (0x0u));
                ctx.R13 = (uint)(addr + 4u);
            }
            // 801bc90: bx r0
            var bx_target = (uint)(ctx.R0);
            Scheduler.Cycles += CPUTiming.JumpCycles(bx_target, (bx_target & 1) != 0);
            if ((bx_target & ~1u) != bx_lr)
            {
                if ((bx_target & ~1u) >= 0x801BC66u && (bx_target & ~1u) < 0x801BC92u)
                {
                    throw JumpError("sub_801BC64", 0x0801BC90u, bx_target);
                }
                else
                {
                    IndirectJump(ctx, bx_target);
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as sub_801BC64 with a different mapping. When sub_80144A4
        /// returns zero, a slot value of 2 calls sub_801B748 with 13, a value of 3 or 1 calls it
        /// with 6, and other values call nothing.
        /// </summary>
        public static void sub_801BC94(RecompContext ctx)
        {
            var bx_lr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                HandleEvents(ctx);
            // 801bc94: push {r14}
            {
                var sp = ctx.R13;
                Memory.Write32(sp - 4u, ctx.R14);
                ctx.R13 = sp - 4u;
            }
            // 801bc96: sub sp,#0x4
            ctx.R13 = (uint)(ctx.R13 - 0x4u);
            // 801bc98: mov r0,sp
            ctx.R0 = (ctx.R13);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (0x801BC9Fu);
            Funcs.sub_80144A4(ctx);
            if (IsUnwinding && !TryResumeAt(0x801BC9Eu)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                var v = (uint)ctx.R0;
                var v1 = (uint)0x0u;
                var v2 = (uint)(v - v1);
                ctx.N = (int)v2 < 0;
                ctx.Z = v2 == 0;
                ctx.C = v >= v1;
                ctx.V = ((int)((v ^ v1) & (v ^ v2)) < 0);
            }
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Reads the local word whose address was passed to sub_80144A4.
                ctx.R0 = Loads.Word(ctx.R13, (0xD007D007u));
                {
                    var v3 = (uint)ctx.R0;
                    var v4 = (uint)0x2u;
                    var v5 = (uint)(v3 - v4);
                    ctx.Z = v5 == 0;
                    ctx.C = v3 >= v4;
                    ctx.V = ((int)((v3 ^ v4) & (v3 ^ v5)) < 0);
                }
                // A slot value of 2 selects argument 0xD (13).
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        var v15 = 0xDu;
                        ctx.N = (int)v15 < 0;
                        ctx.Z = v15 == 0;
                        ctx.R0 = v15;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (0x801BCBFu);
                    Funcs.sub_801B748(ctx);
                    if (IsUnwinding && !TryResumeAt(0x801BCBEu)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        var v6 = (uint)ctx.R0;
                        var v7 = (uint)0x2u;
                        var v8 = (uint)(v6 - v7);
                        ctx.N = (int)v8 < 0;
                        ctx.Z = v8 == 0;
                        ctx.V = ((int)((v6 ^ v7) & (v6 ^ v8)) < 0);
                    }
                    // !Z && N == V is a signed "greater than". Values above 2 are next compared
                    // with 3, and values below 2 with 1.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            var v9 = (uint)ctx.R0;
                            var v10 = (uint)0x3u;
                            var v11 = (uint)(v9 - v10);
                            ctx.N = (int)v11 < 0;
                            ctx.Z = v11 == 0;
                            ctx.C = v9 >= v10;
                            ctx.V = ((int)((v9 ^ v10) & (v9 ^ v11)) < 0);
                        }
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            var v12 = (uint)ctx.R0;
                            var v13 = (uint)0x1u;
                            var v14 = (uint)(v12 - v13);
                            ctx.N = (int)v14 < 0;
                            ctx.Z = v14 == 0;
                            ctx.C = v12 >= v13;
                            ctx.V = ((int)((v12 ^ v13) & (v12 ^ v14)) < 0);
                        }
                    }
                    // Z here means the value was 3 on the upper path or 1 on the lower path. Both
                    // select argument 6, so 4 or 0 select nothing.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            var v16 = 0x6u;
                            ctx.N = (int)v16 < 0;
                            ctx.Z = v16 == 0;
                            ctx.R0 = v16;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = (0x801BCC7u);
                        Funcs.sub_801B748(ctx);
                        if (IsUnwinding && !TryResumeAt(0x801BCC6u)) return;
                    }
                    else
                    {
                        // Values that match neither compare fall through without calling
                        // sub_801B748.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // add sp,#0x4
            ctx.R13 = (uint)(ctx.R13 + 0x4u);
            // pop {r0}
            {
                var addr = (uint)ctx.R13;
                ctx.R0 = Memory.Read32(addr, (0xB500B500u));
                ctx.R13 = (uint)(addr + 4u);
            }
            // 801bcca: bx r0
            var bx_target = (uint)(ctx.R0);
            Scheduler.Cycles += CPUTiming.JumpCycles(bx_target, (bx_target & 1) != 0);
            if ((bx_target & ~1u) != bx_lr)
            {
                if ((bx_target & ~1u) >= 0x801BC96u && (bx_target & ~1u) < 0x801BCCCu)
                {
                    throw JumpError("sub_801BC94", 0x0801BCCAu, bx_target);
                }
                else
                {
                    IndirectJump(ctx, bx_target);
                }
            }
        }
    }
}
