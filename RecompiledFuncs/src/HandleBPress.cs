/*
 * Deletes a character from an entered name held in a byte buffer, working on emulated ARM
 * registers in ctx and charging Cycles as it goes. It reads a structure pointer from a fixed
 * address, then takes the cursor index from offset 0x1c and the buffer pointer from offset 0xf8.
 * If the byte under the cursor is nonzero, the later bytes shift left over it and the last one is
 * zeroed. If that byte is zero, the cursor steps back and the byte there is zeroed. At index 0
 * only a sound plays. Each edit then calls PlayMenuSoundEffect, UpdateNameWindow and
 * UpdateLetterWidths, and R0 returns 0 after an edit or 1 otherwise.
 */
using LibRecomp;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.Arm;
using System.Runtime.Intrinsics.X86;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static unsafe partial class Original
    {
        public static void HandleBPress(RecompContext ctx)
        {
            // Return address from R14 with bit 0 cleared; the epilogue compares the popped address
            // with it to choose between a plain C# return and an indirect jump.
            uint addr_0x80F0F50 = (ctx.R14 & ~1u);
            // Charges the entry block's fetch cost; once Cycles reaches NextEvent, pending
            // scheduler events run before the body starts.
            Cycles += 5 + ROMFetch(3, 2, 3, 3, 2);
            if (Cycles >= NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4 and R14 as two words below R13, with R4 at the lower address, matching the
            // two pops in the epilogue.
            uint var_1200 = ctx.R13;
            Write32(var_1200 - 8, ctx.R4);
            Write32(var_1200 - 4, ctx.R14);
            Cycles -= SequentialSaving(var_1200 - 8, 2);
            ctx.R13 = var_1200 - 8;
            // R4 keeps this fixed address through the body, and the structure pointer is read
            // again from it at each later step.
            ctx.R4 = 0x203b1fc;
            ctx.R2 = Word(ctx.R4, 0x1c101c10);
            // R1 is the cursor index, the byte at offset 0x1c; R0 becomes the buffer base from
            // offset 0xf8 plus that index, and R3 receives the byte under the cursor.
            ctx.R1 = Read8(ctx.R2 + 0x1c, 0x30f830f8);
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + 0xf8;
            ctx.R0 = Word(ctx.R0, 0x78037803);
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R3 = Read8(ctx.R0, 0xd118d118);
            uint var_1565 = ctx.R3;
            // Compares R3 with zero. Only Z drives the branch; the other flags are stored in ctx
            // the way a compare would set them.
            uint op_1734 = 0;
            uint op_354 = var_1565 - op_1734;
            ctx.N = (int) op_354 < 0;
            ctx.Z = op_354 == 0;
            ctx.C = var_1565 >= op_1734;
            ctx.V = (int) ((var_1565 ^ op_1734) & (var_1565 ^ op_354)) < 0;
            // A nonzero byte under the cursor skips past the else block to the shifting path; a
            // zero byte takes the else block.
            if (!ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint var_1567 = ctx.R1;
                uint op_1738 = 0;
                uint op_356 = var_1567 - op_1738;
                ctx.Z = op_356 == 0;
                ctx.C = var_1567 >= op_1738;
                ctx.V = (int) ((var_1567 ^ op_1738) & (var_1567 ^ op_356)) < 0;
                // A nonzero index continues to the decrement after this if. Index zero has nothing
                // to delete, so it plays sound 2 and leaves through the shared epilogue with R0 =
                // 1, skipping the line that sets R0 to 0.
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    uint op_360 = 2;
                    ctx.N = (int) op_360 < 0;
                    ctx.Z = op_360 == 0;
                    ctx.R0 = op_360;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // R14 holds the resume address with bit 0 set. After the call, if unwinding is
                    // in progress and TryResumeAt for the even address fails, the method returns
                    // at once.
                    ctx.R14 = 0x8015769;
                    Funcs.PlayMenuSoundEffect(ctx);
                    if (Recomp.IsUnwinding) { if (Recomp.TryResumeAt(0x8015768)) {} else return; };
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    uint op_362 = 1;
                    ctx.N = (int) op_362 < 0;
                    ctx.Z = op_362 == 0;
                    ctx.R0 = op_362;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto LABEL_LPlayAudioEffect_013c;
                }
                Cycles += 3 + ROMFetch(3, 2, 3, 2, 1);
                // Zero byte under a nonzero cursor: the index is decremented and stored back, then
                // the byte at the new index is set to R3, which is still 0. Example: index 3
                // becomes 2 and buffer[2] is cleared.
                ctx.R0 = ctx.R1 - 1;
                Write8(ctx.R2 + 0x1c, (byte) ctx.R0);
                ctx.R0 = Word(ctx.R4, 0x30f830f8);
                ctx.R1 = Read8(ctx.R0 + 0x1c, 0x68006800);
                ctx.R0 = ctx.R0 + 0xf8;
                ctx.R0 = Word(ctx.R0, 0x70037003);
                uint op_0_381 = ctx.R0;
                uint op_1_381 = ctx.R1;
                uint op_384 = op_0_381 + op_1_381;
                ctx.C = op_384 < op_0_381;
                ctx.V = (int) ((op_0_381 ^ op_384) & (op_1_381 ^ op_384)) < 0;
                ctx.R0 = op_384;
                Write8(ctx.R0, (byte) ctx.R3);
                // Edit path: plays sound 1, refreshes the name window and the letter widths, then
                // joins the common tail that returns 0.
                uint op_386 = 1;
                ctx.N = (int) op_386 < 0;
                ctx.Z = op_386 == 0;
                ctx.R0 = op_386;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8015787;
                Funcs.PlayMenuSoundEffect(ctx);
                if (Recomp.IsUnwinding) { if (Recomp.TryResumeAt(0x8015786)) {} else return; };
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801578b;
                Funcs.UpdateNameWindow(ctx);
                if (Recomp.IsUnwinding) { if (Recomp.TryResumeAt(0x801578a)) {} else return; };
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801578f;
                Funcs.UpdateLetterWidths(ctx);
                if (Recomp.IsUnwinding) { if (Recomp.TryResumeAt(0x801578e)) {} else return; };
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto join_0x0f0f27;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8015795;
            // R0 on return is used as the name length, so R3 = length - 1 is the last index; R2 is
            // the cursor index.
            Funcs.GetEnteredNameLength(ctx);
            if (Recomp.IsUnwinding) { if (Recomp.TryResumeAt(0x8015794)) {} else return; };
            Cycles += 2 + ROMFetch(2, 0, 1, 1, 1);
            ctx.R3 = ctx.R0 - 1;
            ctx.R0 = Word(ctx.R4, 0x429a429a);
            ctx.R2 = Read8(ctx.R0 + 0x1c, 0xda08da08);
            uint var_1576 = ctx.R2;
            uint var_1577 = ctx.R3;
            uint op_2_398 = var_1576 - var_1577;
            ctx.N = (int) op_2_398 < 0;
            ctx.V = (int) ((var_1576 ^ var_1577) & (var_1576 ^ op_2_398)) < 0;
            // Signed compare: N == V means cursor >= last index, so no shifting is needed and only
            // the last byte is cleared below.
            if (ctx.N == ctx.V)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // Do-while shift: buffer[i] = buffer[i+1] for i from the cursor up to R3 - 1.
                // Example: length 4 and cursor 1 give R3 = 3; bytes 2 and 3 move to 1 and 2, the
                // loop stops at i = 3, and the code after it zeroes buffer[3].
                while (true)
                {
                    Cycles += 3 + ROMFetch(2, 0, 3, 1, 3);
                    // Each pass may run pending events, so a long shift keeps in step with the
                    // scheduler.
                    if (Cycles >= NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = Word(ctx.R4, 0x68006800);
                    ctx.R0 = ctx.R0 + 0xf8;
                    ctx.R0 = Word(ctx.R0, 0x78417841);
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R1 = Read8(ctx.R0 + 1, 0x32013201);
                    Write8(ctx.R0, (byte) ctx.R1);
                    ctx.R2 = ctx.R2 + 1;
                    op_2_398 = ctx.R2 - ctx.R3;
                    ctx.V = (int) ((ctx.R2 ^ ctx.R3) & (ctx.R2 ^ op_2_398)) < 0;
                    ctx.N = (int) op_2_398 < 0;
                    if (ctx.N == ctx.V) break;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Cycles += 3 + ROMFetch(4, 2, 3, 1, 2);
            // Reloads the structure through the fixed address and writes 0 at buffer[length - 1],
            // clearing the byte the shift left duplicated.
            ctx.R0 = 0x203b1fc;
            ctx.R0 = Word(ctx.R0, 0x68006800);
            ctx.R0 = ctx.R0 + 0xf8;
            ctx.R0 = Word(ctx.R0, 0x21002100);
            uint op_0_409 = ctx.R0;
            uint op_1_409 = ctx.R3;
            uint op_412 = op_0_409 + op_1_409;
            ctx.C = op_412 < op_0_409;
            ctx.V = (int) ((op_0_409 ^ op_412) & (op_1_409 ^ op_412)) < 0;
            ctx.R0 = op_412;
            ctx.R1 = 0;
            Write8(ctx.R0, (byte) ctx.R1);
            uint op_414 = 1;
            ctx.N = (int) op_414 < 0;
            ctx.Z = op_414 == 0;
            ctx.R0 = op_414;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80157c5;
            Funcs.PlayMenuSoundEffect(ctx);
            if (Recomp.IsUnwinding) { if (Recomp.TryResumeAt(0x80157c4)) {} else return; };
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80157c9;
            Funcs.UpdateNameWindow(ctx);
            if (Recomp.IsUnwinding) { if (Recomp.TryResumeAt(0x80157c8)) {} else return; };
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80157cd;
            Funcs.UpdateLetterWidths(ctx);
            if (Recomp.IsUnwinding) { if (Recomp.TryResumeAt(0x80157cc)) {} else return; };
            // Common tail of both edit paths, returning R0 = 0; the index-zero path enters at the
            // next label with R0 = 1 instead.
            join_0x0f0f27:;
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            uint op_428 = 0;
            ctx.N = (int) op_428 < 0;
            ctx.Z = op_428 == 0;
            ctx.R0 = op_428;
            LABEL_LPlayAudioEffect_013c:;
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            // Pops R4, then pops the saved return address into R1, raising R13 by 8; the jump cost
            // depends on bit 0 of that address.
            uint var_1206 = ctx.R13;
            ctx.R4 = Read32(var_1206, 0x47084708);
            ctx.R13 = var_1206 + 4;
            uint var_1207 = ctx.R13;
            ctx.R1 = Read32(var_1207, 0xb1fcb1fc);
            ctx.R13 = var_1207 + 4;
            uint var_1207_end = ctx.R1;
            Cycles += JumpCycles(var_1207_end, (var_1207_end & 1) != 0);
            // Returning to the caller's address is a normal C# return. Any other address inside
            // this method's own range throws JumpError; otherwise control passes to IndirectJump
            // and this method returns.
            if ((var_1207_end & ~1u) != addr_0x80F0F50)
            {
                if ((var_1207_end & ~1u) >= 0x801574a && (var_1207_end & ~1u) < 0x80157d8) throw Recomp.JumpError("HandleBPress", 0x80157d2, var_1207_end);
                Recomp.IndirectJump(ctx, var_1207_end);
                return;
            }
        }
    }
}
