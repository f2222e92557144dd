/*
 * Three routines run on an emulated ARM Thumb CPU: registers and flags live in a shared
 * RecompContext, guest memory is reached through AGBModern.Memory, and cycle costs are charged to
 * AGBModern.Scheduler. Each routine keeps a Thumb push/pop frame on the guest stack at R13 and
 * calls HandleEvents whenever Cycles reaches NextEvent. Before each call it sets R14 to the return
 * address with the Thumb bit, and afterwards stops early if an unwind is in progress that
 * TryResumeAt does not accept at that address. sub_80A62F0 requests 272 bytes from MemoryAlloc,
 * fills them, stores values at fixed addresses and finishes by calling GroundSprite_Reset with -1.
 * GroundSprite_Reset calls several helpers and rewrites bits 10 and 11 of halfwords at 0x02039dc0
 * and 0x02039db0, depending on a byte returned by sub_80A4D48. sub_80A62D0 calls sub_80A49E8 only
 * when a byte read through a stored pointer is nonzero.
 */
namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Reads the word at the address in the ldr comment, treats it as a pointer and tests the
        /// byte at offset 2. If that byte is zero it returns straight away. Otherwise it loads the
        /// word named gRecord_Main into r0 and calls sub_80A49E8 with it. It saves only lr, because
        /// it keeps nothing in r4–r7 across the call.
        /// </summary>
        public static void sub_80A62D0(LibRecomp.RecompContext ctx)
        {
            const uint THUMB = 1;
            // The caller's return address with bit 0 cleared. The final bx compares the popped
            // target against it: a match means an ordinary return to the caller, and the C# method
            // simply ends.
            uint funcExit = ctx.R14 & ~THUMB;
            // sub_80A62D0:
            {
                // The cost of the opening block is added before any of its work is done. If that
                // pushes Cycles to or past NextEvent, pending events run first, while the guest
                // registers still hold their entry values.
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(2, 2, 1, 3, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                uint sp = ctx.R13;
                // push {lr}
                AGBModern.Memory.Write32(sp - 4, ctx.R14);
                // The push stores lr one word below the old stack pointer and then moves R13 down.
                // The pop at the end reads this same slot back, so the two must stay paired.
                ctx.R13 = sp - 4;

                // ldr r0, = gWork_PreviewPal
                ctx.R0 = 50338676;
                // The second argument to Loads.Word is passed through unchanged. Only the first
                // argument, the address, affects which word is read.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 0x28002800);
                // ldrb r0, [r0, 2]
                ctx.R0 = AGBModern.Memory.Read8(ctx.R0 + 2, 0xD003D003);
                // cmp r0, 0
                {
                    uint t8 = ctx.R0;
                    uint tF = 0;
                    uint t10 = t8 - tF;
                    // All four flags are computed as a subtract of 0 from r0. The beq below reads
                    // only Z, which is set exactly when the byte at offset 2 was 0.
                    ctx.N = (int)t10 < 0; ctx.Z = t10 == 0; ctx.C = t8 >= tF; ctx.V = ((t8 ^ tF) & (t8 ^ t10) & 0x80000000) != 0; // Cmp/Subtract (t8, tF, t10)
                }

                // beq
                if (ctx.Z)
                {
                    // Zero byte: only the cost of the taken branch is charged, and control falls
                    // to the shared return path without calling anything.
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                    // ldr r0, = gRecord_Main
                    ctx.R0 = 50338680;
                    // Nonzero byte: r0 becomes the word stored at the gRecord_Main address, which
                    // is the only argument set up for sub_80A49E8.
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 0xFB82FB82);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // bl sub_80A49E8
                    ctx.R14 = 0x080A62E4 | THUMB;
                    Funcs.sub_80A49E8(ctx);
                    // After the callee returns, a pending unwind lets this method go on only if
                    // TryResumeAt accepts 0x080A62E4, the return address set just above. Otherwise
                    // it returns at once so the unwind reaches the callers above it.
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080A62E4))
                    {
                        return;
                    }
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                // pop {r0}
                uint t11 = ctx.R13;
                uint t12 = t11;
                // Thumb pop into a low register, followed by bx, gives the return. The word pushed
                // from lr at entry is read back into r0, and R13 is moved up by 4 to undo the
                // push.
                ctx.R0 = AGBModern.Memory.Read32(t12, 0x1B741B74);
                ctx.R13 = t11 + 4;
                // bx r0
                uint r0 = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(r0, (r0 & 1) != 0);
                // A target that differs from the caller's return address is first checked against
                // this routine's own code. Because the subtraction is unsigned, addresses below
                // the start wrap to huge values and fail the test.
                if ((r0 & ~THUMB) != funcExit)
                {
                    // This test matches only targets from 0x080A62D2 to 0x080A62EF (0x20 − 0x02 =
                    // 0x1E bytes). For example, target 0x080A62E4 gives 0x12 < 0x1E and throws
                    // JumpError, while 0x08000000 wraps to a large value and goes to IndirectJump.
                    if ((r0 & ~THUMB) - 0x080A62D2 < 0x20 - 0x02)
                    {
                        throw LibRecomp.Recomp.JumpError("sub_80A62D0", 0x080A62E6, r0);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, r0);
                }
            }
        }

        /// <summary>
        /// Builds a 272-byte block and records a file data pointer. It also writes fixed setup
        /// values, fills the block with 22 twelve-byte entries and two four-byte entries, and calls
        /// GroundSprite_Reset with -1. r4–r7 are saved because r4, r5 and r6 carry pointers and
        /// counters across calls.
        /// </summary>
        public static void sub_80A62F0(LibRecomp.RecompContext ctx)
        {
            const uint THUMB = 1;
            uint funcExit = ctx.R14 & ~THUMB;
            // sub_80A62F0:
            {
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(5, 2, 1, 1, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                uint sp = ctx.R13;
                // push {r4-r7,lr}
                uint t1 = sp - 20;
                AGBModern.Memory.Write32(t1, ctx.R4);
                AGBModern.Memory.Write32(t1 + 4, ctx.R5);
                AGBModern.Memory.Write32(t1 + 8, ctx.R6);
                AGBModern.Memory.Write32(t1 + 12, ctx.R7);
                AGBModern.Memory.Write32(t1 + 16, ctx.R14);
                // After the five-word store burst, the value SequentialSaving returns for a burst
                // of 5 words at t1 is subtracted from Cycles.
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(t1, 5);
                ctx.R13 = sp - 20;

                // ldr r4, =0x03001b7c
                ctx.R4 = 50338684;
                // movs r0, 0x88
                ctx.R0 = 136;
                // lsls r0, 1
                {
                    // C takes bit 31 of r0 before the shift, which is the bit shifted out. 136 <<
                    // 1 = 272 (0x110), and that becomes the first argument to MemoryAlloc, with 6
                    // in r1 as the second.
                    ctx.C = (ctx.R0 & 0x80000000) != 0; // Logical Shift Left (ctx.R0 = ctx.R0 << 1)
                    ctx.R0 = ctx.R0 << 1;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; // Logical Shift Left Flags (ctx.R0 = ctx.R0 << 1)
                }
                // movs r1, 6
                ctx.R1 = 6;
                // movs sets N and Z from the loaded value. Here they come out as N clear and Z
                // clear, because r1 is 6.
                ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl MemoryAlloc
                ctx.R14 = 0x080A62FE | THUMB;
                Funcs.MemoryAlloc(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080A62FE))
                {
                    return;
                }
                // r0 now holds what MemoryAlloc returned, and the next store keeps it at
                // 0x03001b7c. r4 still holds that address so the value can be reloaded after later
                // calls. The two constants that follow are the arguments for
                // OpenFileAndGetFileDataPtr.
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 3, 2, 2, 0);
                // str r0, [r4]
                AGBModern.Memory.Write32(ctx.R4, ctx.R0);
                // ldr r0, =gExpandedPlaceholder_PicTable_TmWifiPlayer
                ctx.R0 = 135362508;
                // ldr r1, =gResource_TmWifiPlayer_FileDataPtr
                ctx.R1 = 138084352;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl OpenFileAndGetFileDataPtr
                ctx.R14 = 0x080A6308 | THUMB;
                Funcs.OpenFileAndGetFileDataPtr(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080A6308))
                {
                    return;
                }
                // The value returned by OpenFileAndGetFileDataPtr is stored at 0x0203b4b4, and
                // then sub_800DAC0 is called with r0 = 1.
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                // ldr r1, =0x0203b4b4
                ctx.R1 = 33797300;
                // str r0, [r1]
                AGBModern.Memory.Write32(ctx.R1, ctx.R0);
                // movs r0, 1
                ctx.R0 = 1;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl sub_800DAC0
                ctx.R14 = 0x080A6312 | THUMB;
                Funcs.sub_800DAC0(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080A6312))
                {
                    return;
                }
                // r4 is reloaded from 0x03001b7c, so it now points at the start of the 272-byte
                // block. The word 22 goes to 0x02039dd4 and the byte 1 to 0x02039dd0. The loop
                // state is then seeded: r0 = 0, r2 = 0, and r1 = r3 = 128 << 9 = 0x10000.
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(6, 4, 3, 2, 1);
                // ldr r4, [r4]
                ctx.R4 = LibRecomp.Loads.Word(ctx.R4, 0x20162016);
                // ldr r1, =0x02039dd4
                ctx.R1 = 33791444;
                // movs r0, 0x16
                ctx.R0 = 22;
                // str r0, [r1]
                AGBModern.Memory.Write32(ctx.R1, ctx.R0);
                // ldr r1, =0x02039dd0
                ctx.R1 = 33791440;
                // movs r0, 1
                ctx.R0 = 1;
                // strb r0, [r1]
                AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
                // movs r0, 0
                ctx.R0 = 0;
                // movs r2, 0
                ctx.R2 = 0;
                // movs r1, 0x80
                ctx.R1 = 128;
                // lsls r1, 9
                ctx.R1 = ctx.R1 << 9;
                // mov r3, r1
                ctx.R3 = ctx.R1;
                // Each pass writes one 12-byte entry {0, r0 << 4, 0} at r4 and sets r0 to the
                // upper half of r1. r1 steps by 0x10000, so after pass k r0 equals k. Pass 1
                // stores 0, pass 2 stores 16, and so on up to pass 22, which stores 336. r0 then
                // becomes 22, which is greater than 21, so the loop ends after 22 × 12 = 264
                // bytes.
                while (true)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 2, 2, 1, 0);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                    {
                        LibRecomp.Recomp.HandleEvents(ctx);
                    }
                    // str r2, [r4]
                    AGBModern.Memory.Write32(ctx.R4, ctx.R2);
                    // lsls r0, 4
                    {
                        // r0 is the entry index from the previous pass, or 0 on the first pass.
                        // Shifting it left by 4 gives 16 times the index as the middle word.
                        ctx.R0 = ctx.R0 << 4;
                        ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; // Logical Shift Left Flags (ctx.R0 = ctx.R0 << 4)
                    }
                    // str r0, [r4, 4]
                    AGBModern.Memory.Write32(ctx.R4 + 4, ctx.R0);
                    // str r2, [r4, 8]
                    AGBModern.Memory.Write32(ctx.R4 + 8, ctx.R2);
                    // mov r0, r1
                    ctx.R0 = ctx.R1;
                    // add r1, r3
                    {
                        // r1 is copied into r0 before it is advanced, so the shift below sees the
                        // value for this pass (0x10000 × k on pass k), not the next one.
                        uint t8 = ctx.R1;
                        uint t9 = ctx.R3;
                        uint tA = t8 + t9;
                        ctx.V = (((int)t8 >= 0 && (int)t9 >= 0 && (int)tA < 0) || ((int)t8 < 0 && (int)t9 < 0 && (int)tA >= 0)); // Add/Subtract (t8, t9, tA, false)
                        ctx.R1 = tA;
                    }
                    // asrs r0, 16
                    {
                        // An arithmetic shift by 16 turns 0x10000 × k back into k. Because it is
                        // arithmetic, a negative r1 would give a negative r0.
                        ctx.R0 = (uint)((int)ctx.R0 >> 16);
                        ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; // Arithmetic Shift Right Flags (ctx.R0 = ctx.R0 >> 16)
                    }
                    // adds r4, 0xc
                    {
                        uint tA = ctx.R4;
                        uint tB = 12;
                        uint r4 = tA + tB;
                        ctx.V = (((int)tA >= 0 && (int)tB >= 0 && (int)r4 < 0) || ((int)tA < 0 && (int)tB < 0 && (int)r4 >= 0)); // Add/Subtract (tA, tB, r4, false)
                        ctx.R4 = r4;
                    }

                    // cmp r0, 0x15
                    uint rA = ctx.R0;
                    // The ble test continues while r0 ≤ 21 as a signed value. The break condition,
                    // Z clear and N equal to V, means r0 > 21.
                    uint rB = 21;
                    uint tC = rA - rB;
                    ctx.N = (int)tC < 0; ctx.Z = tC == 0; ctx.V = ((rA ^ rB) & (rA ^ tC) & 0x80000000) != 0; // Cmp/Subtract (rA, rB, tC)
                    // ble
                    if (!ctx.Z && ctx.N == ctx.V)
                        break;
                    // Looping back costs an extra fetch, which is charged only on passes that go
                    // round again.
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // r0 is reloaded with the block pointer, and r1 = 132 << 1 = 264, so r4 points
                // right after the 22 entries. The two 4-byte entries that follow end exactly at
                // 264 + 8 = 272, the size requested from MemoryAlloc. r6 counts passes, r7 is the
                // zero to store, and r5 = 232 << 13 = 0x1D0000.
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(7, 1, 1, 1, 1);
                // ldr r0, =0x03001b7c
                ctx.R0 = 50338684;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 0x00490049);
                // movs r1, 0x84
                ctx.R1 = 132;
                // lsls r1, 1
                {
                    ctx.C = (ctx.R1 & 0x80000000) != 0; // Logical Shift Left (ctx.R1 = ctx.R1 << 1)
                    ctx.R1 = ctx.R1 << 1;
                    ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0; // Logical Shift Left Flags (ctx.R1 = ctx.R1 << 1)
                }
                // adds r4, r0, r1
                {
                    uint t3 = ctx.R0;
                    uint t4 = ctx.R1;
                    uint t5 = t3 + t4;
                    ctx.V = (((int)t3 >= 0 && (int)t4 >= 0 && (int)t5 < 0) || ((int)t3 < 0 && (int)t4 < 0 && (int)t5 >= 0)); // Add/Subtract (t3, t4, t5, false)
                    ctx.R4 = t5;
                }
                // movs r6, 0
                ctx.R6 = 0;
                // movs r7, 0
                ctx.R7 = 0;
                // movs r5, 0xe8
                ctx.R5 = 232;
                // lsls r5, 13
                ctx.R5 = ctx.R5 << 13;
                // Each pass zeroes two halfwords at r4 and calls sub_80997F4 with r0 = r5 >> 16
                // and r1 = 0. The first pass passes 29 (0x1D) and the second 30. Passes stop once
                // r6 exceeds 1, so exactly two run. The loop reuses r4–r7 after the call, so it
                // depends on the callee leaving them unchanged.
                while (true)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 1, 0);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                    {
                        LibRecomp.Recomp.HandleEvents(ctx);
                    }
                    // strh r7, [r4]
                    AGBModern.Memory.Write16(ctx.R4, (ushort)ctx.R7);
                    // strh r7, [r4, 2]
                    AGBModern.Memory.Write16(ctx.R4 + 2, (ushort)ctx.R7);
                    // lsrs r0, r5, 16
                    {
                        uint t8 = ctx.R5;
                        {
                            // For a right shift by 16, the carry is bit 15 of r5, the last bit
                            // shifted out.
                            ctx.C = (t8 & 0x00008000) != 0; // Logical Shift Right (ctx.R0 = t8 >> 16)
                            ctx.R0 = t8 >> 16;
                            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; // Logical Shift Right Flags (ctx.R0 = t8 >> 16)
                        }
                    }
                    // movs r1, 0
                    ctx.R1 = 0;
                    ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // bl sub_80997F4
                    ctx.R14 = 0x080A635C | THUMB;
                    Funcs.sub_80997F4(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080A635C))
                    {
                        return;
                    }
                    // Adding 0x10000 to r5 raises the next upper half by one. r6 counts passes and
                    // r4 moves on to the next 4-byte entry.
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                    // movs r0, 0x80
                    ctx.R0 = 128;
                    // lsls r0, 9
                    ctx.R0 = ctx.R0 << 9;
                    // adds r5, r5, r0
                    {
                        uint t9 = ctx.R5;
                        uint tA = ctx.R0;
                        uint tB = t9 + tA;
                        ctx.V = (((int)t9 >= 0 && (int)tA >= 0 && (int)tB < 0) || ((int)t9 < 0 && (int)tA < 0 && (int)tB >= 0)); // Add/Subtract (t9, tA, tB, false)
                        ctx.R5 = tB;
                    }
                    // adds r6, 1
                    {
                        uint t9 = ctx.R6;
                        uint tA = 1;
                        uint tB = t9 + tA;
                        ctx.V = (((int)t9 >= 0 && (int)tA >= 0 && (int)tB < 0) || ((int)t9 < 0 && (int)tA < 0 && (int)tB >= 0)); // Add/Subtract (t9, tA, tB, false)
                        ctx.R6 = tB;
                    }
                    // adds r4, 0x4
                    {
                        uint tA = ctx.R4;
                        uint tB = 4;
                        uint rC = tA + tB;
                        ctx.V = (((int)tA >= 0 && (int)tB >= 0 && (int)rC < 0) || ((int)tA < 0 && (int)tB < 0 && (int)rC >= 0)); // Add/Subtract (tA, tB, rC, false)
                        ctx.R4 = rC;
                    }

                    // cmp r6, 1
                    uint rD = ctx.R6;
                    uint rE = 1;
                    uint tF = rD - rE;
                    // The same signed ble test as the first loop. It breaks when r6 > 1, so r6 = 1
                    // goes round once more and r6 = 2 ends the loop.
                    ctx.N = (int)tF < 0; ctx.Z = tF == 0; ctx.V = ((rD ^ rE) & (rD ^ tF) & 0x80000000) != 0; // Cmp/Subtract (rD, rE, tF)
                    // ble
                    if (!ctx.Z && ctx.N == ctx.V)
                        break;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // negs computes 0 − 1 = 0xFFFFFFFF, so GroundSprite_Reset receives -1. C ends up
                // clear because 0 < 1.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // movs r0, 1
                ctx.R0 = 1;
                // negs r0, r0
                {
                    uint t10 = ctx.R0;
                    uint t11 = 0;
                    uint t12 = t11 - t10;
                    ctx.N = (int)t12 < 0; ctx.Z = t12 == 0; ctx.C = t11 >= t10; ctx.V = ((t11 ^ t10) & (t11 ^ t12) & 0x80000000) != 0; // Cmp/Subtract (t11, t10, t12)
                    ctx.R0 = t12;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl GroundSprite_Reset
                ctx.R14 = 0x080A6372 | THUMB;
                Funcs.GroundSprite_Reset(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080A6372))
                {
                    return;
                }
                // The pop reverses the entry push. r4–r7 come back from the four lowest words, and
                // the saved lr is then read into r0 for the bx.
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // pop {r4-r7}
                uint t13 = ctx.R13;
                uint t14 = t13;
                ctx.R4 = AGBModern.Memory.Read32(t14, 0x47004700);
                ctx.R5 = AGBModern.Memory.Read32(t14 + 4, 0x47004700);
                ctx.R6 = AGBModern.Memory.Read32(t14 + 8, 0x47004700);
                ctx.R7 = AGBModern.Memory.Read32(t14 + 12, 0x47004700);
                // After the four-word pop burst, the value SequentialSaving returns for a burst of
                // 4 words at t14 is subtracted from Cycles.
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(t14, 4);
                ctx.R13 = t13 + 16;
                // pop {r0}
                uint t15 = ctx.R13;
                uint t16 = t15;
                ctx.R0 = AGBModern.Memory.Read32(t16, 0x1B7C1B7C);
                ctx.R13 = t15 + 4;
                // bx r0
                uint r1 = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(r1, (r1 & 1) != 0);
                if ((r1 & ~THUMB) != funcExit)
                {
                    // Only targets from 0x080A62F2 to 0x080A638F (0xA0 − 0x02 = 0x9E bytes) throw
                    // JumpError. Any other target that is not the caller's return address goes to
                    // IndirectJump.
                    if ((r1 & ~THUMB) - 0x080A62F2 < 0xA0 - 0x02)
                    {
                        throw LibRecomp.Recomp.JumpError("sub_80A62F0", 0x080A6376, r1);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, r1);
                }
            }
        }

        /// <summary>
        /// Takes a signed 16-bit value in r0, which it keeps in r9 across calls. It calls Log,
        /// sub_80A6460, InitShadowSprites, sub_8004E8C on two addresses, ResetSprites and
        /// nullsub_10. Between those calls it rewrites bits 10 and 11 of halfwords at
        /// 0x02039dc4/0x02039dca and 0x02039db4/0x02039dba, based on the low byte of sub_80A4D48's
        /// result. r4–r9 are all restored before returning.
        /// </summary>
        public static void GroundSprite_Reset(LibRecomp.RecompContext ctx)
        {
            const uint THUMB = 1;
            uint funcExit = ctx.R14 & ~THUMB;
            // GroundSprite_Reset:
            {
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(6, 3, 3, 0, 1);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                uint sp = ctx.R13;
                // push {r4-r7,lr}
                uint t2 = sp - 20;
                AGBModern.Memory.Write32(t2, ctx.R4);
                AGBModern.Memory.Write32(t2 + 4, ctx.R5);
                AGBModern.Memory.Write32(t2 + 8, ctx.R6);
                AGBModern.Memory.Write32(t2 + 12, ctx.R7);
                AGBModern.Memory.Write32(t2 + 16, ctx.R14);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(t2, 5);
                // Thumb push can store only low registers and lr. r8 and r9 are therefore first
                // copied into r6 and r7, whose own values are already saved, and pushed from
                // there.
                ctx.R13 = sp - 20;

                // mov r7, r9
                ctx.R7 = ctx.R9;
                // mov r6, r8
                ctx.R6 = ctx.R8;
                // push {r6,r7}
                uint t5 = ctx.R13;
                uint t6 = t5 - 8;
                AGBModern.Memory.Write32(t6, ctx.R6);
                AGBModern.Memory.Write32(t6 + 4, ctx.R7);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(t6, 2);
                // This frame pushes old r8 at the lower address and old r9 above it. The pop
                // {r3,r4} near the end depends on that order to put each value back in the right
                // register.
                ctx.R13 = t5 - 8;

                // lsls r0, 16
                {
                    uint t8 = ctx.R0;
                    {
                        ctx.C = (t8 & 0x00008000) != 0; // Logical Shift Left (ctx.R0 = t8 << 16)
                        ctx.R0 = t8 << 16;
                        ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; // Logical Shift Left Flags (ctx.R0 = t8 << 16)
                    }
                }
                // asrs r0, 16
                {
                    uint t9 = ctx.R0;
                    {
                        ctx.C = (t9 & 0x00008000) != 0; // Arithmetic Shift Right (ctx.R0 = (uint)((int)t9 >> 16))
                        // Shifting left 16 and then arithmetic right 16 sign-extends the low
                        // halfword. For example, 0xFFFFFFFF gives -1, 0x00018000 gives 0xFFFF8000
                        // (-32768) and 0x00000005 gives 5. The result is kept in r9 for both
                        // sub_80A4D48 calls.
                        ctx.R0 = (uint)((int)t9 >> 16);
                        ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; // Arithmetic Shift Right Flags (ctx.R0 = (uint)((int)t9 >> 16))
                    }
                }
                // mov r9, r0
                ctx.R9 = ctx.R0;
                // ldr r1, =0x081177d8
                ctx.R1 = 135362520;
                // movs r0, 0
                ctx.R0 = 0;
                // Log is called with r0 = 0 and r1 = the address literal loaded just above.
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl Log
                ctx.R14 = 0x080A63A6 | THUMB;
                Funcs.Log(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080A63A6))
                {
                    return;
                }
                // r1 is set to 0 and copied into r8, and then both halfwords at 0x02039dcc and
                // 0x02039dce are cleared before sub_80A6460 is called.
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 3, 3, 2, 1);
                // ldr r0, =0x02039dcc
                ctx.R0 = 33791436;
                // movs r1, 0
                ctx.R1 = 0;
                ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0;
                // mov r8, r1
                ctx.R8 = ctx.R1;
                // strh r1, [r0]
                AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R1);
                // ldr r0, =0x02039dce
                ctx.R0 = 33791438;
                // strh r1, [r0]
                AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R1);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl sub_80A6460
                ctx.R14 = 0x080A63B6 | THUMB;
                Funcs.sub_80A6460(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080A63B6))
                {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // mov r0, r9
                ctx.R0 = ctx.R9;
                // sub_80A4D48 receives the sign-extended argument saved in r9, not whatever the
                // earlier calls left in r0.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl sub_80A4D48
                ctx.R14 = 0x080A63BC | THUMB;
                Funcs.sub_80A4D48(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080A63BC))
                {
                    return;
                }
                // Shifting left 24 keeps only the low byte, at the top of the word. Z is therefore
                // set exactly when that byte is 0, whatever the upper bits of the result were.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // lsls r0, 24
                {
                    uint t12 = ctx.R0;
                    {
                        ctx.C = (t12 & 0x00000001) != 0; // Logical Shift Left (ctx.R0 = t12 << 24)
                        ctx.R0 = t12 << 24;
                        ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; // Logical Shift Left Flags (ctx.R0 = t12 << 24)
                    }
                }
                // movs r1, 2
                ctx.R1 = 2;
                {
                    // A compare with 0 is done again on the shifted value. The beq reads only its
                    // Z flag. r1, already set to 2, is kept when the byte was 0.
                    uint t14 = ctx.R0;
                    uint t15 = 0;
                    uint t16 = t14 - t15;
                    ctx.N = (int)t16 < 0; ctx.Z = t16 == 0; ctx.C = t14 >= t15; ctx.V = ((t14 ^ t15) & (t14 ^ t16) & 0x80000000) != 0; // Cmp/Subtract (t14, t15, t16)
                }
                // beq
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // A nonzero low byte replaces the second argument for InitShadowSprites with
                    // 3.
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // movs r1, 3
                    ctx.R1 = 3;
                }
                // r0 = 248 << 1 = 496, so InitShadowSprites receives 496 and either 2 or 3.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // movs r0, 0xf8
                ctx.R0 = 248;
                // lsls r0, 1
                {
                    // Logical Shift Left (ctx.R0 = ctx.R0 << 1)
                    uint t10 = ctx.R0 << 1;
                    // The flags are computed from the pre-shift r0 and the shifted result before
                    // r0 is overwritten, so C gets the old bit 31.
                    ctx.C = (ctx.R0 & 0x80000000) != 0;
                    ctx.N = (int)t10 < 0; ctx.Z = t10 == 0; // Logical Shift Left Flags (ctx.R0 = ctx.R0 << 1)
                    ctx.R0 = t10;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl InitShadowSprites
                ctx.R14 = 0x080A63CE | THUMB;
                Funcs.InitShadowSprites(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080A63CE))
                {
                    return;
                }
                // r5 = 0x02039db0 is passed to sub_8004E8C. It stays in r5 because the later bit
                // edits use it as their base.
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                // ldr r5, =0x02039db0
                ctx.R5 = 33791408;
                // adds r0, r5, 0
                {
                    uint t15 = ctx.R5;
                    uint t16 = 0;
                    uint t17 = t15 + t16;
                    ctx.N = (int)t17 < 0; ctx.Z = t17 == 0; ctx.C = t17 < t15; ctx.V = ((t15 ^ t17) & (t16 ^ t17) & 0x80000000) != 0; // Add/Subtract (t15, t16, t17, false)
                    ctx.R0 = t17;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl sub_8004E8C
                ctx.R14 = 0x080A63D6 | THUMB;
                Funcs.sub_8004E8C(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080A63D6))
                {
                    return;
                }
                // The same call is made for 0x02039dc0, which is kept in r4 as the base for the
                // halfword edits that follow.
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                // ldr r4, =0x02039dc0
                ctx.R4 = 33791424;
                // adds r0, r4, 0
                {
                    uint t16 = ctx.R4;
                    uint t17 = 0;
                    uint t18 = t16 + t17;
                    ctx.N = (int)t18 < 0; ctx.Z = t18 == 0; ctx.C = t18 < t16; ctx.V = ((t16 ^ t18) & (t17 ^ t18) & 0x80000000) != 0; // Add/Subtract (t16, t17, t18, false)
                    ctx.R0 = t18;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl sub_8004E8C
                ctx.R14 = 0x080A63DE | THUMB;
                Funcs.sub_8004E8C(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080A63DE))
                {
                    return;
                }
                // Halfword at r4+4: AND with 0xF3FF clears bits 10 and 11. For example, 0xFFFF
                // becomes 0xF3FF. Halfword at r4+10: it is masked the same way and then ORed with
                // r7.
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(9, 3, 3, 2, 1);
                // ldrh r1, [r4, 4]
                ctx.R1 = LibRecomp.Loads.Halfword(ctx.R4 + 4, 0x1C301C30);
                // ldr r6, =0x0000f3ff
                ctx.R6 = 62463;
                // mov r0, r6
                ctx.R0 = ctx.R6;
                // ands r0, r1
                ctx.R0 = ctx.R0 & ctx.R1;
                // strh r0, [r4, 4]
                AGBModern.Memory.Write16(ctx.R4 + 4, (ushort)ctx.R0);
                // ldrh r1, [r4, 0xa]
                ctx.R1 = LibRecomp.Loads.Halfword(ctx.R4 + 10, 0x40084008);
                // mov r0, r6
                ctx.R0 = ctx.R6;
                // ands r0, r1
                ctx.R0 = ctx.R0 & ctx.R1;
                // movs r2, 0x80
                ctx.R2 = 128;
                // lsls r2, 4
                ctx.R2 = ctx.R2 << 4;
                // adds r7, r2, 0
                {
                    // r2 = 128 << 4 = 0x800 (bit 11). It is copied to r7 so the r5 edit below can
                    // reuse it without rebuilding the constant. For example, an old value of
                    // 0xFFFF at r4+10 becomes 0xFBFF.
                    uint t1F = ctx.R2;
                    uint t20 = 0;
                    uint t21 = t1F + t20;
                    ctx.C = t21 < t1F; ctx.V = ((t1F ^ t21) & (t20 ^ t21) & 0x80000000) != 0; // Add/Subtract (t1F, t20, t21, false)
                    ctx.R7 = t21;
                }
                // orrs r0, r7
                {
                    uint t8 = ctx.R0;
                    uint t9 = ctx.R7;
                    uint tA = t8 | t9;
                    ctx.N = (int)tA < 0; ctx.Z = tA == 0; // OR (t8, t9, tA, false)
                    ctx.R0 = tA;
                }
                // strh r0, [r4, 0xa]
                AGBModern.Memory.Write16(ctx.R4 + 10, (ushort)ctx.R0);
                // mov r0, r9
                ctx.R0 = ctx.R9;
                // sub_80A4D48 is called again with r9 as the argument. Its low byte selects which
                // bits are set in the r5 halfword at offset 10.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl sub_80A4D48
                ctx.R14 = 0x080A63FE | THUMB;
                Funcs.sub_80A4D48(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080A63FE))
                {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // lsls r0, 24
                {
                    uint t11 = ctx.R0;
                    {
                        ctx.C = (t11 & 0x00000001) != 0; // Logical Shift Left (ctx.R0 = t11 << 24)
                        ctx.R0 = ctx.R0 << 24;
                        ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; // Logical Shift Left Flags (ctx.R0 = t11 << 24)
                    }
                }
                // cmp r0, 0
                {
                    uint t13 = ctx.R0;
                    uint t14 = 0;
                    uint t15 = t13 - t14;
                    ctx.N = (int)t15 < 0; ctx.Z = t15 == 0; ctx.C = t13 >= t14; ctx.V = ((t13 ^ t14) & (t13 ^ t15) & 0x80000000) != 0; // Cmp/Subtract (t13, t14, t15)
                }
                // beq
                if (ctx.Z)
                {
                    // Zero byte: the charge for the taken branch and the charge for the block are
                    // both added here. The r5 halfwords then get the same edit as the r4 ones:
                    // bits 10 and 11 cleared at +4, and bit 11 (0x800) set at +10.
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 1, 2, 1, 1);
                    // ldrh r1, [r5, 4]
                    ctx.R1 = LibRecomp.Loads.Halfword(ctx.R5 + 4, 0x40084008);
                    // mov r0, r6
                    ctx.R0 = ctx.R6;
                    // ands r0, r1
                    ctx.R0 = ctx.R0 & ctx.R1;
                    // strh r0, [r5, 4]
                    AGBModern.Memory.Write16(ctx.R5 + 4, (ushort)ctx.R0);
                    // ldrh r1, [r5, 0xa]
                    ctx.R1 = LibRecomp.Loads.Halfword(ctx.R5 + 10, 0x40084008);
                    // adds r0, r6, 0
                    {
                        uint t25 = ctx.R6;
                        uint t26 = 0;
                        uint t27 = t25 + t26;
                        ctx.C = t27 < t25; ctx.V = ((t25 ^ t27) & (t26 ^ t27) & 0x80000000) != 0; // Add/Subtract (t25, t26, t27, false)
                        ctx.R0 = t27;
                    }
                    // ands r0, r1
                    ctx.R0 = ctx.R0 & ctx.R1;
                    // orrs r0, r7
                    ctx.R0 = ctx.R0 | ctx.R7;
                }
                else
                {
                    // Nonzero byte: +4 is masked as before, but +10 has 0xC00 (192 << 4, bits 10
                    // and 11) ORed in instead of 0x800. For example, 0x0000 becomes 0x0C00.
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(7, 1, 2, 1, 1);
                    // ldrh r1, [r5, 4]
                    ctx.R1 = LibRecomp.Loads.Halfword(ctx.R5 + 4, 0x40084008);
                    // mov r0, r6
                    ctx.R0 = ctx.R6;
                    // ands r0, r1
                    ctx.R0 = ctx.R0 & ctx.R1;
                    // strh r0, [r5, 4]
                    AGBModern.Memory.Write16(ctx.R5 + 4, (ushort)ctx.R0);
                    // ldrh r1, [r5, 0xa]
                    ctx.R1 = LibRecomp.Loads.Halfword(ctx.R5 + 10, 0x40084008);
                    // mov r0, r6
                    ctx.R0 = ctx.R6;
                    // ands r0, r1
                    ctx.R0 = ctx.R0 & ctx.R1;
                    // movs r2, 0xc0
                    ctx.R2 = 192;
                    // lsls r2, 4
                    ctx.R2 = ctx.R2 << 4;
                    // adds r1, r2, 0
                    {
                        uint t22 = ctx.R2;
                        uint t23 = 0;
                        uint t24 = t22 + t23;
                        ctx.C = t24 < t22; ctx.V = ((t22 ^ t24) & (t23 ^ t24) & 0x80000000) != 0; // Add/Subtract (t22, t23, t24, false)
                        ctx.R1 = t24;
                    }
                    // orrs r0, r1
                    ctx.R0 = ctx.R0 | ctx.R1;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // Both branches leave the new value for r5+10 in r0, so the single store here
                // finishes either one.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                // strh r0, [r5, 0xa]
                AGBModern.Memory.Write16(ctx.R5 + 10, (ushort)ctx.R0);
                // movs r0, 1
                ctx.R0 = 1;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
                // ResetSprites and then nullsub_10 are each called with r0 = 1. Any unwind after
                // either call stops the routine before r4–r9 are restored.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl ResetSprites
                ctx.R14 = 0x080A644C | THUMB;
                Funcs.ResetSprites(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080A644C))
                {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // movs r0, 1
                ctx.R0 = 1;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl nullsub_10
                ctx.R14 = 0x080A6452 | THUMB;
                Funcs.nullsub_10(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080A6452))
                {
                    return;
                }
                // Restore in the reverse order of the entry pushes. The copies of r8 and r9 come
                // off first into r3 and r4 and are moved back up. Then the real r4–r7 are
                // restored, and last the saved lr comes off for the bx.
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(1, 0, 2, 1, 2);
                // pop {r3,r4}
                uint t19 = ctx.R13;
                uint t1A = t19;
                ctx.R3 = AGBModern.Memory.Read32(t1A, 0x46A146A1);
                ctx.R4 = AGBModern.Memory.Read32(t1A + 4, 0x46A146A1);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(t1A, 2);
                ctx.R13 = t19 + 8;
                // mov r8, r3
                ctx.R8 = ctx.R3;
                // mov r9, r4
                ctx.R9 = ctx.R4;
                // pop {r4-r7}
                uint t1B = ctx.R13;
                uint t1C = t1B;
                ctx.R4 = AGBModern.Memory.Read32(t1C, 0x47004700);
                ctx.R5 = AGBModern.Memory.Read32(t1C + 4, 0x47004700);
                ctx.R6 = AGBModern.Memory.Read32(t1C + 8, 0x47004700);
                ctx.R7 = AGBModern.Memory.Read32(t1C + 12, 0x47004700);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(t1C, 4);
                ctx.R13 = t1B + 16;
                // pop {r0}
                uint t1D = ctx.R13;
                uint t1E = t1D;
                ctx.R0 = AGBModern.Memory.Read32(t1E, 0);
                ctx.R13 = t1D + 4;
                // bx r0
                uint r1 = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(r1, (r1 & 1) != 0);
                if ((r1 & ~THUMB) != funcExit)
                {
                    // Only targets from 0x080A6392 to 0x080A645D (0xCE − 0x02 = 0xCC bytes) throw
                    // JumpError. Any other target that is not the caller's return address goes to
                    // IndirectJump.
                    if ((r1 & ~THUMB) - 0x080A6392 < 0xCE - 0x02)
                    {
                        throw LibRecomp.Recomp.JumpError("GroundSprite_Reset", 0x080A645C, r1);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, r1);
                }
            }
        }
    }
}
