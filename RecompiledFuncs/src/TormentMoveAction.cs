/*
 * Runs three Thumb routines against a shared RecompContext register file and charges
 * Scheduler.Cycles block by block, servicing pending events through Recomp.HandleEvents once
 * Cycles reaches Scheduler.NextEvent. TormentMoveAction reads a base pointer from the word at
 * R1+0x70 and walks four 8-byte slots starting at base+0x118. Using bits 0x01, 0x10 and 0x20 of
 * each slot byte, it clears or sets bit 0x20, and every slot it marks also triggers BufferMoveName
 * and TryDisplayDungeonLoggableMessage3_Async. It then applies the same bit rule to one more slot
 * at base+0x138 and returns 1 in R0 if any slot was marked, else 0. StringShotMoveAction and
 * SwaggerMoveAction pass their R0 and R1 to LowerSpeed, or to ConfuseStatusTarget and then
 * BoostOffensiveStat, and return 1. Every call is followed by an unwinding check that may return
 * early, and every method ends by comparing the popped return address with the caller's R14 to
 * choose between a plain return and Recomp.IndirectJump.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{

public static partial class Original
{

/// <summary>
/// Keeps the entry R0 and R1 in R10 and R8 so that every TryDisplayDungeonLoggableMessage3_Async
/// call receives them unchanged. Returns in R0 the flag kept at sp+0xc, which is 1 if any slot
/// gained bit 0x20 and 0 otherwise. The entry values of r4–r10 are restored before leaving.
/// </summary>
public static void TormentMoveAction(RecompContext ctx)
{
    // The caller's return address with the Thumb bit cleared; the final bx compares against it to
    // tell a normal return to the C# caller from a jump elsewhere.
    uint trackedFunction = ctx.R14 & ~1u;

    // The entry block is charged up front; events are checked only here and at the top of each
    // loop pass, not inside the later blocks.
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(10, 3, 4, 1, 1);
    if (Scheduler.Cycles >= Scheduler.NextEvent)
    {
        Recomp.HandleEvents(ctx);
    }
    {
        // push {r4, r5, r6, r7, r14}
        uint _spCurrent = ctx.R13;
        // Five words take 0x14 bytes: SP is lowered first and the registers are stored upward from
        // the new SP, so r4 lands lowest and r14 highest, which is the order the final pops read
        // them back.
        uint _spPostOffset = ctx.R13 = _spCurrent - 0x14u;
        uint addr_1 = _spPostOffset + 0u;
        Memory.Write32(addr_1, ctx.R4);
        uint addr_2 = _spPostOffset + 4u;
        Memory.Write32(addr_2, ctx.R5);
        uint addr_3 = _spPostOffset + 8u;
        Memory.Write32(addr_3, ctx.R6);
        uint addr_4 = _spPostOffset + 12u;
        Memory.Write32(addr_4, ctx.R7);
        uint addr_5 = _spPostOffset + 16u;
        Memory.Write32(addr_5, ctx.R14);
        // Subtracts a credit that SequentialSaving computes from the new SP and the count of five
        // consecutive words.
        Scheduler.Cycles -= CPUTiming.SequentialSaving(_spPostOffset, 5);
    }
    {
        // mov r7, r10
        ctx.R7 = ctx.R10;
    }
    {
        // mov r6, r9
        ctx.R6 = ctx.R9;
    }
    {
        // mov r5, r8
        ctx.R5 = ctx.R8;
    }
    {
        // push {r5, r6, r7}
        uint _spCurrent = ctx.R13;
        // Thumb push lists cannot name r8–r10, so they were first copied into r5–r7; these three
        // words come back through r3–r5 in the matching pop near the end.
        uint _spPostOffset = ctx.R13 = _spCurrent - 0xcu;
        uint addr_1 = _spPostOffset + 0u;
        Memory.Write32(addr_1, ctx.R5);
        uint addr_2 = _spPostOffset + 4u;
        Memory.Write32(addr_2, ctx.R6);
        uint addr_3 = _spPostOffset + 8u;
        Memory.Write32(addr_3, ctx.R7);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(_spPostOffset, 3);
    }
    {
        // sub sp, #0x10
        ctx.R13 -= 0x10u;
    }
    {
        // mov r10, r0
        ctx.R10 = ctx.R0;
    }
    {
        // mov r8, r1
        ctx.R8 = ctx.R1;
    }
    {
        // ldr r0, [r1, #0x70]
        ctx.R0 = Loads.Word(ctx.R1 + 0x70u, 0x21002100u);
    }
    {
        // str r0, [sp, #8]
        Memory.Write32(ctx.R13 + 0x8u, ctx.R0);
    }
    {
        // mov r1, #0
        ctx.R1 = 0x0u;
    }
    {
        // str r1, [sp, #0xc]
        Memory.Write32(ctx.R13 + 0xcu, ctx.R1);
    }
    {
        // mov r1, #0x8c
        ctx.R1 = 0x8cu;
    }
    {
        // lsl r1, #1
        ctx.R1 = ctx.R1 << 1;
    }
    {
        // add r4, r0, r1
        ctx.R4 = ctx.R0 + ctx.R1;
    }
    {
        // add r5, r4, #0
        ctx.R5 = ctx.R4;
    }
    {
        // mov r0, #0x10
        ctx.R0 = 0x10u;
    }
    {
        // mov r9, r0
        ctx.R9 = ctx.R0;
    }
    {
        // mov r7, #3
        ctx.R7 = 0x3u;
    }

    // On entry to the loop, sp+8 holds the base pointer and sp+0xc the cleared flag. R4 and R5
    // both point at base+0x118 (0x8c<<1 = 280), R9 holds the mask 0x10 and R7 the counter 3. Each
    // pass handles the slot byte at R4, so four passes cover base+0x118, +0x120, +0x128 and
    // +0x130.
    do
    {
        // Charged on every pass, and the event check is repeated so pending events are serviced
        // between slots.
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
        if (Scheduler.Cycles >= Scheduler.NextEvent)
        {
            Recomp.HandleEvents(ctx);
        }
        {
            // ldrb r1, [r4]
            ctx.R1 = Memory.Read8(ctx.R4, 0x40084008u);
        }
        {
            // mov r0, #1
            ctx.R0 = 0x1u;
        }
        {
            // and r0, r1
            ctx.R0 = ctx.R0 & ctx.R1;
        }
        {
            // cmp r0, #0
            uint _tmp1 = ctx.R0;
            // Only Z is computed because the branch below reads nothing else.
            ctx.Z = _tmp1 == 0x0u;
        }
        // Slot bit 0x01 clear: the slot is skipped and only the branch cost is charged.
        if (ctx.Z)
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else
        {
            // Bit 0x01 set: R6 gets 0x20, the bit a marked slot receives later in this same pass.
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            {
                // mov r6, #0x20
                ctx.R6 = 0x20u;
            }
            {
                // mov r0, #0x20
                ctx.R0 = 0x20u;
            }
            {
                // and r0, r1
                ctx.R0 = ctx.R0 & ctx.R1;
            }
            {
                // cmp r0, #0
                uint _tmp1 = ctx.R0;
                ctx.Z = _tmp1 == 0x0u;
            }
            // Bit 0x20 already set: nothing changes if bit 0x10 is also set, otherwise bit 0x20 is
            // cleared by ANDing with 0xdf. For example, byte 0x21 becomes 0x01 and byte 0x31 stays
            // 0x31.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                {
                    // mov r0, r9
                    ctx.R0 = ctx.R9;
                }
                {
                    // and r0, r1
                    ctx.R0 = ctx.R0 & ctx.R1;
                }
                {
                    // cmp r0, #0
                    uint _tmp1 = ctx.R0;
                    ctx.Z = _tmp1 == 0x0u;
                }
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Writes the byte back through R4 with only bit 0x20 changed.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);
                    {
                        // mov r0, #0xdf
                        ctx.R0 = 0xdfu;
                    }
                    {
                        // and r0, r1
                        ctx.R0 = ctx.R0 & ctx.R1;
                    }
                    {
                        // strb r0, [r4]
                        Memory.Write8(ctx.R4, (byte)ctx.R0);
                    }
                }
            }
            else
            {
                // Bit 0x20 clear: a slot with bit 0x10 set is marked below, and one without it is
                // left alone.
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                {
                    // mov r0, r9
                    ctx.R0 = ctx.R9;
                }
                {
                    // and r0, r1
                    ctx.R0 = ctx.R0 & ctx.R1;
                }
                {
                    // cmp r0, #0
                    uint _tmp1 = ctx.R0;
                    ctx.Z = _tmp1 == 0x0u;
                }
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Marking path, e.g. for byte 0x11. BufferMoveName gets R0 = 0x202de58, R1 =
                    // the slot address from R5 and R2 = 0, then the message call runs. Finally the
                    // byte becomes 0x31 and the flag at sp+0xc becomes 1.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    {
                        // ldr r0, [pc, #0x138]
                        ctx.R0 = 0x202de58u;
                    }
                    {
                        // add r1, r5, #0
                        uint _tmp1 = ctx.R5;
                        uint _tmp2 = 0u;
                        uint _tmp3 = _tmp1 + _tmp2;
                        // With an addend of 0, both C and V always come out false.
                        ctx.C = _tmp3 < _tmp1;
                        ctx.V = (~(_tmp1 ^ _tmp2) & (_tmp1 ^ _tmp3)) >> 31 != 0u;
                        ctx.R1 = _tmp3;
                    }
                    {
                        // mov r2, #0
                        uint _tmp1 = 0x0u;
                        ctx.N = (int)_tmp1 < 0;
                        ctx.Z = _tmp1 == 0u;
                        ctx.R2 = _tmp1;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R14 gets the return address with the Thumb bit set (0x8057ae5); the resume
                    // check below uses the same address with that bit cleared (0x8057ae4).
                    ctx.R14 = 0x8057ae5u;
                    {
                        // bl #-0x1d6a
                        Funcs.BufferMoveName(ctx);
                    }
                    // If the context is unwinding and cannot resume here, the method returns at
                    // once, skipping the rest of its body and its register restore.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8057ae4u))
                    {
                        return;
                    }
                    // R0 and R1 are reset to the method's entry arguments from R10 and R8, and R2
                    // is read from the word at 0x80fcfbc for the message call.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    {
                        // ldr r0, [pc, #0x78]
                        ctx.R0 = 0x80fcfbcu;
                    }
                    {
                        // ldr r2, [r0, #0]
                        ctx.R2 = Loads.Word(ctx.R0, 0x46414641u);
                    }
                    {
                        // mov r0, r10
                        ctx.R0 = ctx.R10;
                    }
                    {
                        // mov r1, r8
                        ctx.R1 = ctx.R8;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8057af1u;
                    {
                        // bl #0x59a
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    }
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8057af0u))
                    {
                        return;
                    }
                    // The slot byte is read again because R1 no longer holds it. It is ORed with
                    // R6 (0x20) and stored, and writing 1 to sp+0xc records that at least one slot
                    // was marked.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 2, 3, 0, 1);
                    {
                        // ldrb r0, [r4]
                        ctx.R0 = Memory.Read8(ctx.R4, 0x70207020u);
                    }
                    {
                        // orr r0, r6
                        ctx.R0 = ctx.R0 | ctx.R6;
                    }
                    {
                        // strb r0, [r4]
                        Memory.Write8(ctx.R4, (byte)ctx.R0);
                    }
                    {
                        // mov r1, #1
                        ctx.R1 = 0x1u;
                    }
                    {
                        // str r1, [sp, #0xc]
                        Memory.Write32(ctx.R13 + 0xcu, ctx.R1);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
        }

        // Advances both slot pointers by 8 and counts R7 down; this is charged on every pass
        // whichever branch was taken.
        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
        {
            // add r4, #8
            ctx.R4 = ctx.R4 + 0x8u;
        }
        {
            // add r5, #8
            ctx.R5 = ctx.R5 + 0x8u;
        }
        {
            // sub r7, #1
            ctx.R7 = ctx.R7 - 0x1u;
            uint _tmp1 = ctx.R7;
            uint _tmp2 = 0x0u;
            uint _tmp3 = _tmp1 - _tmp2;
            ctx.N = (int)_tmp3 < 0;
            // V is always false because the flags come from R7 minus 0, so the N != V test below
            // means "R7 is negative". Starting from 3, the counter reaches -1 only after the
            // fourth pass.
            ctx.V = ((_tmp1 ^ _tmp2) & (_tmp1 ^ _tmp3)) >> 31 != 0u;
        }
        if (ctx.N != ctx.V)
        {
            break;
        }
        // Cost of the branch back to the loop top, charged only when another pass follows.
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    while (true);

    // Reloads the base pointer from sp+8 and examines one more slot at base+0x138 (0x9c<<1 = 312).
    // Unlike in the loop, bit 0x01 of this slot is not tested.
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 0, 2);
    {
        // ldr r0, [sp, #8]
        ctx.R0 = Loads.Word(ctx.R13 + 0x8u, 0x490049u);
    }
    {
        // mov r1, #0x9c
        ctx.R1 = 0x9cu;
    }
    {
        // lsl r1, #1
        ctx.R1 = ctx.R1 << 1;
    }
    {
        // add r4, r0, r1
        ctx.R4 = ctx.R0 + ctx.R1;
    }
    {
        // ldrb r1, [r4]
        ctx.R1 = Memory.Read8(ctx.R4, 0x40084008u);
    }
    {
        // mov r0, #0x20
        ctx.R0 = 0x20u;
    }
    {
        // and r0, r1
        ctx.R0 = ctx.R0 & ctx.R1;
    }
    {
        // cmp r0, #0
        uint _tmp1 = ctx.R0;
        ctx.Z = _tmp1 == 0x0u;
    }
    // Bit 0x20 set: it is cleared unless bit 0x10 is also set, the same rule as in the loop.
    if (!ctx.Z)
    {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        {
            // mov r0, #0x10
            ctx.R0 = 0x10u;
        }
        {
            // and r0, r1
            ctx.R0 = ctx.R0 & ctx.R1;
        }
        {
            // cmp r0, #0
            uint _tmp1 = ctx.R0;
            ctx.Z = _tmp1 == 0x0u;
        }
        if (!ctx.Z)
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);
            {
                // mov r0, #0xdf
                ctx.R0 = 0xdfu;
            }
            {
                // and r0, r1
                ctx.R0 = ctx.R0 & ctx.R1;
            }
            {
                // strb r0, [r4]
                Memory.Write8(ctx.R4, (byte)ctx.R0);
            }
        }
    }
    else
    {
        // Bit 0x20 clear: only a slot with bit 0x10 set is marked; otherwise nothing happens in
        // this phase.
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        {
            // mov r0, #0x10
            ctx.R0 = 0x10u;
        }
        {
            // and r0, r1
            ctx.R0 = ctx.R0 & ctx.R1;
        }
        {
            // cmp r0, #0
            uint _tmp1 = ctx.R0;
            uint _tmp2 = 0x0u;
            uint _tmp3 = _tmp1 - _tmp2;
            ctx.Z = _tmp3 == 0u;
            ctx.V = ((_tmp1 ^ _tmp2) & (_tmp1 ^ _tmp3)) >> 31 != 0u;
        }
        if (ctx.Z)
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else
        {
            // Marking differs from the loop here. InitPokemonMove first gets R0 = SP and R1 =
            // 0xb0<<1 = 0x160 (352), and BufferMoveName then receives SP as R1 in place of a slot
            // address.
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            {
                // mov r1, #0xb0
                ctx.R1 = 0xb0u;
            }
            {
                // lsl r1, #1
                uint _tmp1 = ctx.R1 << 1;
                ctx.N = (int)_tmp1 < 0;
                ctx.Z = _tmp1 == 0u;
                // C takes bit 31 of the value before the shift, which is 0 for 0xb0.
                ctx.C = (ctx.R1 & 0x80000000u) != 0u;
                ctx.R1 = _tmp1;
            }
            {
                // mov r0, sp
                ctx.R0 = ctx.R13;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8057b41u;
            {
                // bl #-0x1e48
                Funcs.InitPokemonMove(ctx);
            }
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8057b40u))
            {
                return;
            }
            // Reads [R4] again, relying on R4 still pointing at the base+0x138 slot after the
            // call, then sets bit 0x20 and the flag at sp+0xc.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 3, 3, 1, 1);
            {
                // ldrb r1, [r4]
                ctx.R1 = Memory.Read8(ctx.R4, 0x43084308u);
            }
            {
                // mov r0, #0x20
                ctx.R0 = 0x20u;
            }
            {
                // orr r0, r1
                ctx.R0 = ctx.R0 | ctx.R1;
            }
            {
                // strb r0, [r4]
                Memory.Write8(ctx.R4, (byte)ctx.R0);
            }
            {
                // mov r0, #1
                ctx.R0 = 0x1u;
            }
            {
                // str r0, [sp, #0xc]
                Memory.Write32(ctx.R13 + 0xcu, ctx.R0);
            }
            {
                // ldr r0, [pc, #0x54]
                ctx.R0 = 0x202de58u;
            }
            {
                // mov r1, sp
                ctx.R1 = ctx.R13;
            }
            {
                // mov r2, #0
                uint _tmp1 = 0x0u;
                ctx.N = (int)_tmp1 < 0;
                ctx.Z = _tmp1 == 0u;
                ctx.R2 = _tmp1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8057b57u;
            {
                // bl #-0x1d80
                Funcs.BufferMoveName(ctx);
            }
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8057b56u))
            {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            {
                // ldr r0, [pc, #0x24]
                ctx.R0 = 0x80fcfbcu;
            }
            {
                // ldr r2, [r0, #0]
                ctx.R2 = Loads.Word(ctx.R0, 0x46414641u);
            }
            {
                // mov r0, r10
                ctx.R0 = ctx.R10;
            }
            {
                // mov r1, r8
                ctx.R1 = ctx.R8;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8057b63u;
            {
                // bl #0x575
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            }
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8057b62u))
            {
                return;
            }
            // Closing costs of the marking path before it meets the other branches at the flag
            // test.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
    }

    // The flag at sp+0xc decides the ending: 0 means neither phase marked a slot.
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
    {
        // ldr r1, [sp, #0xc]
        ctx.R1 = Loads.Word(ctx.R13 + 0xcu, 0xd007d007u);
    }
    {
        // cmp r1, #0
        uint _tmp1 = ctx.R1;
        uint _tmp2 = 0x0u;
        uint _tmp3 = _tmp1 - _tmp2;
        ctx.N = (int)_tmp3 < 0;
        ctx.Z = _tmp3 == 0u;
        ctx.C = _tmp1 >= _tmp2;
        ctx.V = ((_tmp1 ^ _tmp2) & (_tmp1 ^ _tmp3)) >> 31 != 0u;
    }
    // Nothing was marked: one more message call runs with R2 read from the word at 0x80fcfe4
    // instead of 0x80fcfbc, again with the entry R0 and R1.
    if (ctx.Z)
    {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
        {
            // ldr r0, [pc, #0x18]
            ctx.R0 = 0x80fcfe4u;
        }
        {
            // ldr r2, [r0, #0]
            ctx.R2 = Loads.Word(ctx.R0, 0x46414641u);
        }
        {
            // mov r0, r10
            ctx.R0 = ctx.R10;
        }
        {
            // mov r1, r8
            ctx.R1 = ctx.R8;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x8057b9du;
        {
            // bl #0x536
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
        }
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8057b9cu))
        {
            return;
        }
    }
    else
    {
        // At least one slot was marked: the byte at base+0xc0 is reset to 0 if it equals 1, and
        // any other value is left as is.
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
        {
            // ldr r1, [sp, #8]
            ctx.R1 = Loads.Word(ctx.R13 + 0x8u, 0x78087808u);
        }
        {
            // add r1, #0xc0
            ctx.R1 = ctx.R1 + 0xc0u;
        }
        {
            // ldrb r0, [r1]
            ctx.R0 = Memory.Read8(ctx.R1, 0xd108d108u);
        }
        {
            // cmp r0, #1
            uint _tmp1 = ctx.R0;
            uint _tmp2 = 0x1u;
            uint _tmp3 = _tmp1 - _tmp2;
            ctx.N = (int)_tmp3 < 0;
            ctx.Z = _tmp3 == 0u;
            ctx.C = _tmp1 >= _tmp2;
            ctx.V = ((_tmp1 ^ _tmp2) & (_tmp1 ^ _tmp3)) >> 31 != 0u;
        }
        if (!ctx.Z)
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
            {
                // mov r0, #0
                uint _tmp1 = 0x0u;
                ctx.N = (int)_tmp1 < 0;
                ctx.Z = _tmp1 == 0u;
                ctx.R0 = _tmp1;
            }
            {
                // strb r0, [r1]
                Memory.Write8(ctx.R1, (byte)ctx.R0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
    }

    // R0 takes the flag (0 or 1) as the return value before the frame is released. The 0x10
    // scratch bytes are dropped first so that the pops line up with the two pushes.
    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 0, 3, 1, 3);
    {
        // ldr r0, [sp, #0xc]
        ctx.R0 = Loads.Word(ctx.R13 + 0xcu, 0xbc38bc38u);
    }
    {
        // add sp, #0x10
        ctx.R13 = ctx.R13 + 0x10u;
    }
    {
        // pop {r3, r4, r5}
        uint _spCurrent = ctx.R13;
        // The three words pushed second return through r3–r5 and are then moved into r8–r10, since
        // Thumb pop cannot name high registers either.
        uint _spPostOffset = ctx.R13 = _spCurrent + 0xcu;
        uint addr_1 = _spCurrent + 0u;
        ctx.R3 = Memory.Read32(addr_1, 0x46a146a1u);
        uint addr_2 = _spCurrent + 4u;
        ctx.R4 = Memory.Read32(addr_2, 0x46a146a1u);
        uint addr_3 = _spCurrent + 8u;
        ctx.R5 = Memory.Read32(addr_3, 0x46a146a1u);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(_spCurrent, 3);
    }
    {
        // mov r8, r3
        ctx.R8 = ctx.R3;
    }
    {
        // mov r9, r4
        ctx.R9 = ctx.R4;
    }
    {
        // mov r10, r5
        ctx.R10 = ctx.R5;
    }
    {
        // pop {r4, r5, r6, r7}
        uint _spCurrent = ctx.R13;
        // Restores the entry r4–r7.
        uint _spPostOffset = ctx.R13 = _spCurrent + 0x10u;
        uint addr_1 = _spCurrent + 0u;
        ctx.R4 = Memory.Read32(addr_1, 0x47084708u);
        uint addr_2 = _spCurrent + 4u;
        ctx.R5 = Memory.Read32(addr_2, 0x47084708u);
        uint addr_3 = _spCurrent + 8u;
        ctx.R6 = Memory.Read32(addr_3, 0x47084708u);
        uint addr_4 = _spCurrent + 12u;
        ctx.R7 = Memory.Read32(addr_4, 0x47084708u);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(_spCurrent, 4);
    }
    {
        // pop {r1}
        uint _spCurrent = ctx.R13;
        // The saved return address goes into R1 rather than PC, so the code below decides how to
        // leave.
        uint _spPostOffset = ctx.R13 = _spCurrent + 0x4u;
        uint addr_1 = _spCurrent + 0u;
        ctx.R1 = Memory.Read32(addr_1, 0x0u);
    }
    // bx r1
    uint target = ctx.R1;
    // Charges the branch, with bit 0 telling JumpCycles whether the target is a Thumb address.
    Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
    // A target equal to the caller's return address ends the method as a normal C# return.
    if ((target & ~1u) != trackedFunction)
    {
        // Unsigned wrap-around makes this a single range test. Targets from 0x8057a9a to 0x8057bb3
        // (0x8057a9a + 0x11a - 1), a range containing every resume address used above, raise
        // JumpError. A target below 0x8057a9a wraps to a large value and goes to IndirectJump.
        if ((target & ~1u) - 0x8057a9au < 0x11au)
        {
            throw Recomp.JumpError("TormentMoveAction", 0x8057bacu, target);
        }
        // Any other mismatching target is handed to Recomp.IndirectJump with the current context.
        Recomp.IndirectJump(ctx, target);
    }
}

/// <summary>
/// Passes the caller's R0 and R1 through, adds R2 = 1 and R3 = 1, calls LowerSpeed, and returns 1.
/// Only r14 is saved, so the 4-byte frame holds just the return address.
/// </summary>
public static void StringShotMoveAction(RecompContext ctx)
{
    uint trackedFunction = ctx.R14 & ~1u;

    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent)
    {
        Recomp.HandleEvents(ctx);
    }
    {
        // push {r14}
        uint _spCurrent = ctx.R13;
        // The word is stored below SP before SP is lowered; the memory and SP end up as with the
        // other pushes.
        Memory.Write32(_spCurrent - 0x4u, ctx.R14);
        uint _spPostOffset = ctx.R13 = _spCurrent - 0x4u;
    }
    {
        // mov r2, #1
        ctx.R2 = 0x1u;
    }
    {
        // mov r3, #1
        uint _tmp1 = 0x1u;
        ctx.N = (int)_tmp1 < 0;
        ctx.Z = _tmp1 == 0u;
        ctx.R3 = _tmp1;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8057bbfu;
    {
        // bl #-0x1e86
        Funcs.LowerSpeed(ctx);
    }
    // Same unwinding check, against the even form (0x8057bbe) of the return address set above.
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8057bbeu))
    {
        return;
    }
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
    {
        // mov r0, #1
        uint _tmp1 = 0x1u;
        // R0 = 1 is returned whatever LowerSpeed left in R0.
        ctx.N = (int)_tmp1 < 0;
        ctx.Z = _tmp1 == 0u;
        ctx.R0 = _tmp1;
    }
    {
        // pop {r1}
        uint _spCurrent = ctx.R13;
        uint _spPostOffset = ctx.R13 = _spCurrent + 0x4u;
        uint addr_1 = _spCurrent + 0u;
        ctx.R1 = Memory.Read32(addr_1, 0xb530b530u);
    }
    // bx r1
    uint target = ctx.R1;
    Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
    if ((target & ~1u) != trackedFunction)
    {
        // Targets from 0x8057bb6 to 0x8057bc3 (0x8057bb6 + 0xe - 1) raise JumpError; other
        // mismatching targets go to IndirectJump.
        if ((target & ~1u) - 0x8057bb6u < 0xeu)
        {
            throw Recomp.JumpError("StringShotMoveAction", 0x8057bc2u, target);
        }
        Recomp.IndirectJump(ctx, target);
    }
}

/// <summary>
/// Saves r4 and r5 so the caller's R0 and R1 survive the first call, letting ConfuseStatusTarget
/// and BoostOffensiveStat receive the same first two arguments; returns 1.
/// </summary>
public static void SwaggerMoveAction(RecompContext ctx)
{
    uint trackedFunction = ctx.R14 & ~1u;

    Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent)
    {
        Recomp.HandleEvents(ctx);
    }
    {
        // push {r4, r5, r14}
        uint _spCurrent = ctx.R13;
        uint _spPostOffset = ctx.R13 = _spCurrent - 0xcu;
        uint addr_1 = _spPostOffset + 0u;
        Memory.Write32(addr_1, ctx.R4);
        uint addr_2 = _spPostOffset + 4u;
        Memory.Write32(addr_2, ctx.R5);
        uint addr_3 = _spPostOffset + 8u;
        Memory.Write32(addr_3, ctx.R14);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(_spPostOffset, 3);
    }
    {
        // mov r4, r0
        ctx.R4 = ctx.R0;
    }
    {
        // add r5, r1, #0
        uint _tmp1 = ctx.R1;
        uint _tmp2 = 0x0u;
        uint _tmp3 = _tmp1 + _tmp2;
        // Adding 0 always leaves C and V false.
        ctx.C = _tmp3 < _tmp1;
        ctx.V = (~(_tmp1 ^ _tmp2) & (_tmp1 ^ _tmp3)) >> 31 != 0u;
        ctx.R5 = _tmp3;
    }
    {
        // mov r2, #1
        uint _tmp1 = 0x1u;
        ctx.N = (int)_tmp1 < 0;
        ctx.Z = _tmp1 == 0u;
        ctx.R2 = _tmp1;
    }
    // ConfuseStatusTarget runs with R0 and R1 still holding the entry values and R2 = 1.
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8057bd1u;
    {
        // bl #0x130
        Funcs.ConfuseStatusTarget(ctx);
    }
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8057bd0u))
    {
        return;
    }
    // For the second call, R0 and R1 are restored from R4 and R5, R2 is read from the word at
    // 0x8106a4c, and R3 is set to 2.
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
    {
        // ldr r0, [pc, #0x108]
        ctx.R0 = 0x8106a4cu;
    }
    {
        // ldr r2, [r0, #0]
        ctx.R2 = Loads.Word(ctx.R0, 0x1c291c29u);
    }
    {
        // mov r0, r4
        ctx.R0 = ctx.R4;
    }
    {
        // add r1, r5, #0
        uint _tmp1 = ctx.R5;
        uint _tmp2 = 0x0u;
        uint _tmp3 = _tmp1 + _tmp2;
        ctx.C = _tmp3 < _tmp1;
        ctx.V = (~(_tmp1 ^ _tmp2) & (_tmp1 ^ _tmp3)) >> 31 != 0u;
        ctx.R1 = _tmp3;
    }
    {
        // mov r3, #2
        uint _tmp1 = 0x2u;
        ctx.N = (int)_tmp1 < 0;
        ctx.Z = _tmp1 == 0u;
        ctx.R3 = _tmp1;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8057bdfu;
    {
        // bl #-0x1eae
        Funcs.BoostOffensiveStat(ctx);
    }
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8057bdeu))
    {
        return;
    }
    // R0 = 1 is returned whatever BoostOffensiveStat left in R0.
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
    {
        // mov r0, #1
        uint _tmp1 = 0x1u;
        ctx.N = (int)_tmp1 < 0;
        ctx.Z = _tmp1 == 0u;
        ctx.R0 = _tmp1;
    }
    {
        // pop {r4, r5}
        uint _spCurrent = ctx.R13;
        // Restores r4 and r5; the return address follows in a separate pop into R1.
        uint _spPostOffset = ctx.R13 = _spCurrent + 0x8u;
        uint addr_1 = _spCurrent + 0u;
        ctx.R4 = Memory.Read32(addr_1, 0x47084708u);
        uint addr_2 = _spCurrent + 4u;
        ctx.R5 = Memory.Read32(addr_2, 0x47084708u);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(_spCurrent, 2);
    }
    {
        // pop {r1}
        uint _spCurrent = ctx.R13;
        uint _spPostOffset = ctx.R13 = _spCurrent + 0x4u;
        uint addr_1 = _spCurrent + 0u;
        ctx.R1 = Memory.Read32(addr_1, 0x0u);
    }
    // bx r1
    uint target = ctx.R1;
    Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
    if ((target & ~1u) != trackedFunction)
    {
        // Targets from 0x8057bc6 to 0x8057beb (0x8057bc6 + 0x26 - 1) raise JumpError; other
        // mismatching targets go to IndirectJump.
        if ((target & ~1u) - 0x8057bc6u < 0x26u)
        {
            throw Recomp.JumpError("SwaggerMoveAction", 0x8057be4u, target);
        }
        Recomp.IndirectJump(ctx, target);
    }
}

}
}
