/*
 * Runs five Thumb routines against the RecompContext registers and the emulated Memory, and every
 * one uses the same frame. Each charges cycles to Scheduler and calls Recomp.HandleEvents once
 * Cycles reaches NextEvent. It then pushes callee-saved registers, runs its body, pops them and
 * returns through the popped address. Arguments arrive in R0–R3 and results leave in R0; before
 * each call R14 is set to a guest return address, and afterwards the routine returns early if
 * Recomp is unwinding and will not resume there. GetEvolutionSequence and sub_808E400 feed values
 * through GetPokemonEvolveFrom, InitializeLevel1MovesBySpecies fills 8-byte slots from a halfword
 * list, and the last two routines index a word table and dereference a word left in a stack buffer
 * by PrepareStatusStringArrays.
 */
namespace RecompiledFuncs;

using AGBModern;
using LibRecomp;

public static partial class Funcs {
    public static partial class Original {
        public static void GetEvolutionSequence(RecompContext ctx) {
            // savedR14 keeps the caller's return address with bit 0 cleared; the final jump
            // compares the popped target with it to choose between a plain C# return and
            // Recomp.IndirectJump.
            var savedR14 = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 2, 4, 1);
            // Pending events run before the prologue, while every register still holds the
            // caller's value.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var r13 = ctx.R13;

            // Prologue — push {r4-r7, lr}
            ctx.R13 = r13 - 20;
            {
                // Frame layout after the push: R4 at SP, R5 at +4, R6 at +8, R7 at +12 and the
                // return address at +16; the epilogue reads them back from the same offsets.
                var frameAddr = ctx.R13;
                Memory.Write32(frameAddr, ctx.R4);
                Memory.Write32((uint)(frameAddr + 4), ctx.R5);
                Memory.Write32((uint)(frameAddr + 8), ctx.R6);
                Memory.Write32((uint)(frameAddr + 12), ctx.R7);
                Memory.Write32((uint)(frameAddr + 16), ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frameAddr, 5);
            }

            // Body: ldrh r2, [r0,#8]; strh r2, [r1]
            ctx.R2 = (uint)Loads.Halfword(ctx.R0 + 8, 0x78C278C2);
            Memory.Write16(ctx.R1, (ushort)ctx.R2);
            // ldrb r2, [r0,#3]; strb r2, [r1,#2]
            ctx.R2 = Memory.Read8(ctx.R0 + 3, 0x27012701);
            Memory.Write8((uint)(ctx.R1 + 2), (byte)ctx.R2);
            // movs r7, #1; movs r3, #8; ldrsh r2, [r0,r3]
            ctx.R7 = 1;
            ctx.R3 = 8;
            // The same source+8 halfword is reloaded sign-extended into R2, because R2 is both the
            // argument to GetPokemonEvolveFrom and the halfword written into later entries.
            ctx.R2 = (uint)Loads.SignedHalfword(ctx.R0 + ctx.R3, 0x1C051C05);
            // R7 counts entries and starts at 1 for the entry already written; R6 counts extra
            // steps, R5 walks source bytes from +12 in steps of 4, and R4 walks output entries
            // from out+4.
            ctx.R6 = 0;        // r6 = slot index
            ctx.R5 = ctx.R0;
            ctx.R5 += 12;      // r5 = r0 + 12
            ctx.R4 = ctx.R1 + 4;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Entry goes straight to the check, which exits once R6 exceeds 1, so at most two
            // extra entries are added.
            goto L_loopCheck;

            L_loop:
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 2, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Writes R2 into the next entry with the byte at R5 beside it; R4 and R5 both step
                // by 4, so extra entry n (from 1) takes source byte 12+4(n-1) and lands at out+4n.
                Memory.Write16(ctx.R4, (ushort)ctx.R2);
                ctx.R0 = Memory.Read8(ctx.R5, 0x34043404);
                Memory.Write8((uint)(ctx.R4 + 2), (byte)ctx.R0);
                ctx.R4 += 4;
                ctx.R7 = ctx.R7 + 1;
                ctx.R5 += 4;
                ctx.R6 = ctx.R6 + 1;
            }
            L_loopCheck:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // cmp r6, #1; bgt L_exit
            {
                // Only N, Z and V are set because the signed greater-than test below reads nothing
                // else. Example: R6=0 gives d=0xFFFFFFFF, N=1 and V=0, so the loop goes on; R6=2
                // gives d=1 with N=0 and Z=0, so it exits.
                var a = ctx.R6; var b = 1u; var d = a - b;
                ctx.N = (int)d < 0; ctx.Z = d == 0;
                ctx.V = (int)(((a ^ b) & (a ^ d))) < 0;
            }
            uint tmp_559, tmp_560;
            // !Z && N==V is signed greater-than; this path goes to the count after two extra
            // entries.
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // L_loopBody
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // A zero byte at R5 ends the sequence without calling GetPokemonEvolveFrom; a
                // nonzero byte is read again at L_loop when its entry is written.
                ctx.R0 = Memory.Read8(ctx.R5, 0xD006D006);
                tmp_559 = ctx.R0;
                // cmp r0, #0
                ctx.Z = tmp_559 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // adds r0, r2, #0
                    uint tmp_565 = ctx.R2; uint imm_565 = 0u;
                    uint res_565 = tmp_565 + imm_565;
                    ctx.N = (int)res_565 < 0; ctx.Z = res_565 == 0;
                    ctx.C = res_565 < tmp_565;
                    ctx.V = (int)(((tmp_565 ^ res_565) & (imm_565 ^ res_565))) < 0;
                    ctx.R0 = res_565;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R14 carries the return address with bit 0 set; if the call is unwinding and
                    // TryResumeAt declines the same address without that bit, the routine returns
                    // at once, skipping its epilogue.
                    ctx.R14 = 0x0808E3F1;
                    GetPokemonEvolveFrom(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808E3F0)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // lsls r0, r0, #16
                    ctx.R0 = ctx.R0 << 16;
                    // asrs r2, r0, #16
                    ctx.R2 = (uint)((int)ctx.R0 >> 16);
                    tmp_560 = ctx.R2;
                    // cmp r2, #0
                    ctx.Z = tmp_560 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_loop;
                    }
                }
            }
            // counting:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // adds r0, r7, #0  (r0 = count)
            {
                // R0 becomes R7, the number of entries written, which is 1 to 3.
                var a = ctx.R7; var b = 0u; var r = a + b;
                ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = r < a;
                ctx.V = (int)(((a ^ r) & (b ^ r))) < 0;
                ctx.R0 = r;
            }
            // epilogue — pop {r4-r7}; pop {r1}; bx r1
            {
                // Restores R4–R7 from the prologue's offsets; the next block pops the saved return
                // address into R1.
                var frameAddr = ctx.R13;
                ctx.R4 = Memory.Read32(frameAddr, 0x47084708);
                ctx.R5 = Memory.Read32((uint)(frameAddr + 4), 0x47084708);
                ctx.R6 = Memory.Read32((uint)(frameAddr + 8), 0x47084708);
                ctx.R7 = Memory.Read32((uint)(frameAddr + 12), 0x47084708);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frameAddr, 4);
                ctx.R13 = frameAddr + 16;
            }
            {
                var lrAddr = ctx.R13;
                ctx.R1 = Memory.Read32(lrAddr, 0xB5F0B5F0);
                ctx.R13 = lrAddr + 4;
            }
            {
                var target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                // A target equal to the caller's R14 ends in a plain return; a target inside this
                // routine's own 70-byte range throws a JumpError, and any other target goes to
                // Recomp.IndirectJump.
                if ((target & ~1u) != savedR14) {
                    if ((target & ~1u) is >= 0x0808E3BA and < 0x0808E3BA + 70) throw Recomp.JumpError("GetEvolutionSequence", 0x0808E3FE, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }

        // ============ sub_808E400 ============
        public static void sub_808E400(RecompContext ctx) {
            var savedR14 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(11, 4, 4, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var r13 = ctx.R13;

            // --- Phase 1 prologue: push {r4-r7, lr} ---
            ctx.R13 = r13 - 20;
            {
                var frameAddr = ctx.R13;
                Memory.Write32(frameAddr, ctx.R4);
                Memory.Write32((uint)(frameAddr + 4), ctx.R5);
                Memory.Write32((uint)(frameAddr + 8), ctx.R6);
                Memory.Write32((uint)(frameAddr + 12), ctx.R7);
                Memory.Write32((uint)(frameAddr + 16), ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frameAddr, 5);
            }

            // --- Phase 1 body: save extra high regs ---
            ctx.R7 = ctx.R10; ctx.R6 = ctx.R9; ctx.R5 = ctx.R8;
            // push {r5, r6, r7}
            {
                var frameAddr = ctx.R13 - 12;
                Memory.Write32(frameAddr, ctx.R5);
                Memory.Write32((uint)(frameAddr + 4), ctx.R6);
                Memory.Write32((uint)(frameAddr + 8), ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frameAddr, 3);
                ctx.R13 -= 12;
            }

            // --- Save args r2, r3 at sp[0], sp[4] ---
            ctx.R13 -= 8;
            // R0 is sign-extended from 16 bits and kept in R9 as the value that each
            // GetPokemonEvolveFrom result must equal.
            ctx.R0 = ctx.R0 << 16; ctx.R0 = (uint)((int)ctx.R0 >> 16);
            ctx.R9 = ctx.R0;                  // r9 = halfword0
            ctx.R2 = ctx.R2 << 24; ctx.R2 = ctx.R2 >> 24;       // r2 = byte1
            Memory.Write32(ctx.R13, ctx.R2);   // *(sp) = byte1
            ctx.R3 = ctx.R3 << 24; ctx.R3 = ctx.R3 >> 24;       // r3 = byte2
            Memory.Write32((uint)(ctx.R13 + 4), ctx.R3); // sp[4] = byte2
            // R10 counts accepted indices and becomes the return value; R6 moves 2 bytes per
            // accepted index, so the buffer at R1 gets one halfword for each.
            ctx.R0 = 0; ctx.R10 = ctx.R0;     // r10 = outputCount = 0
            ctx.R7 = 1;                       // r7 = loop counter = 1
            ctx.R6 = ctx.R1;                  // r6 = output pointer

            uint tmp_639, tmp_640, tmp_641, tmp_642, tmp_643,
                 tmp_644, tmp_645, tmp_646;
            // Each pass tests index R7; the exit test after the increment is signed greater-than
            // 423, so indices 1 through 423 are all tried and the buffer can receive up to 423
            // halfwords.
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // r5 = r8 = r7 as s16
                ctx.R0 = ctx.R7 << 16;
                // R5 and R8 both hold the sign-extended index: R5 is the call argument and is
                // later compared with 317, and R8 is the value stored.
                ctx.R5 = (uint)((int)ctx.R0 >> 16);
                ctx.R8 = ctx.R5;
                // adds r0, r5, #0 → evolveFrom = r5
                {
                    var a = ctx.R5; var b = 0u; var r = a + b;
                    ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = r < a;
                    ctx.V = (int)(((a ^ r) & (b ^ r))) < 0;
                    ctx.R0 = r;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808E433;
                GetPokemonEvolveFrom(ctx);
                // Returning here leaves the three-word and two-slot areas on the guest stack,
                // since no epilogue runs.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808E432)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // r0 = r0<<16 >>16; cmp r9, r0
                ctx.R0 = ctx.R0 << 16; ctx.R0 = (uint)((int)ctx.R0 >> 16);
                // Only equality matters, so only Z is set; a result other than R9 skips to the
                // increment without storing.
                tmp_639 = ctx.R9 - ctx.R0;
                ctx.Z = tmp_639 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_loopEnd;
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // A zero byte at SP+0 turns on the GetBodySize comparison; a nonzero byte
                    // skips it and goes straight to the SP+4 check.
                    ctx.R0 = Loads.Word(ctx.R13, 0xD10AD10A);
                    tmp_640 = ctx.R0;
                    // cmp r0, #0
                    {
                        var a = tmp_640; var b = 0u; var r = a - b;
                        ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = a >= b;
                        ctx.V = (int)(((a ^ b) & (a ^ r))) < 0;
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R9;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0808E447;
                        // GetBodySize is called first for R9 and then for the index; R4 holds the
                        // first result while R0 receives the second.
                        GetBodySize(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808E446)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R4 = ctx.R0;
                        // adds r0, r5, #0
                        {
                            var a = ctx.R5; var b = 0u; var r = a + b;
                            ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = r < a;
                            ctx.V = (int)(((a ^ r) & (b ^ r))) < 0;
                            ctx.R0 = r;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0808E44F;
                        GetBodySize(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808E44E)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // Shifting both left by 24 compares only their low bytes, so 0x102 and
                        // 0x002 count as equal and let the index through.
                        ctx.R4 = ctx.R4 << 24;
                        ctx.R0 = ctx.R0 << 24;
                        tmp_641 = ctx.R4 - ctx.R0;
                        ctx.Z = tmp_641 == 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_loopEnd;
                        }
                    }
                }
                // L_match check #1
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // A nonzero byte at SP+4 accepts any index that got this far; when it is zero,
                // index 317 alone is rejected.
                ctx.R0 = Loads.Word(ctx.R13 + 4, 0xD102D102);
                tmp_642 = ctx.R0;
                ctx.Z = tmp_642 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                    ctx.R0 = 317u;
                    tmp_643 = ctx.R5 - ctx.R0;
                    ctx.Z = tmp_643 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_loopEnd;
                    }
                }
                // L_store
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                // Stores the low halfword of R8 at R6, then advances R6 and adds one to R10.
                ctx.R0 = ctx.R8;
                Memory.Write16(ctx.R6, (ushort)ctx.R0);
                // adds r6, r6, #2
                ctx.R6 = ctx.R6 + 2;
                // movs r0, #1; add r10, r0
                ctx.R0 = 1;
                ctx.R10 = ctx.R10 + ctx.R0;
                // The label sits inside the loop body, so every rejection path still increments R7
                // and runs the exit test.
                L_loopEnd:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                // adds r7, #1
                ctx.R7 = ctx.R7 + 1;
                // cmp r7, r0 (423)
                ctx.R0 = 423;
                tmp_644 = ctx.R7; tmp_645 = ctx.R0; tmp_646 = tmp_644 - tmp_645;
                ctx.N = (int)tmp_646 < 0; ctx.Z = tmp_646 == 0;
                ctx.C = tmp_644 >= tmp_645;
                ctx.V = (int)(((tmp_644 ^ tmp_645) & (tmp_644 ^ tmp_646))) < 0;
                // !Z && N==V is signed greater-than, so the loop ends when R7 reaches 424.
                if (!ctx.Z && ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            // --- Counting: movs r0, r10 ; add sp,#8 ; pop {r3,r4,r5} ---
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 0, 2, 1, 2);
            // The return value is the count of halfwords stored.
            ctx.R0 = ctx.R10;
            ctx.R13 = ctx.R13 + 8;
            {
                var frameAddr = ctx.R13;
                // These words were pushed from R5–R7 holding R8, R9 and R10, so R3, R4 and R5 are
                // copied back into R8–R10 before the next pop overwrites R4 and R5.
                ctx.R3 = Memory.Read32(frameAddr, 0x46A146A1);
                ctx.R4 = Memory.Read32((uint)(frameAddr + 4), 0x46A146A1);
                ctx.R5 = Memory.Read32((uint)(frameAddr + 8), 0x46A146A1);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frameAddr, 3);
                ctx.R13 += 12;
            }
            ctx.R8 = ctx.R3; ctx.R9 = ctx.R4; ctx.R10 = ctx.R5;
            // pop {r4-r7}
            {
                var frameAddr = ctx.R13;
                ctx.R4 = Memory.Read32(frameAddr, 0x47084708);
                ctx.R5 = Memory.Read32((uint)(frameAddr + 4), 0x47084708);
                ctx.R6 = Memory.Read32((uint)(frameAddr + 8), 0x47084708);
                ctx.R7 = Memory.Read32((uint)(frameAddr + 12), 0x47084708);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frameAddr, 4);
                ctx.R13 += 16;
            }
            // pop {r1}; bx r1
            {
                var lrAddr = ctx.R13;
                ctx.R1 = Memory.Read32(lrAddr, 0x00000000);
                ctx.R13 = lrAddr + 4;
            }
            {
                var target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                // Same return check as above, with a 142-byte range for this routine.
                if ((target & ~1u) != savedR14) {
                    if ((target & ~1u) is >= 0x0808E402 and < 0x0808E402 + 142) throw Recomp.JumpError("sub_808E400", 0x0808E484, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }

        // ============ InitializeLevel1MovesBySpecies ============
        public static void InitializeLevel1MovesBySpecies(RecompContext ctx) {
            var savedR14 = ctx.R14 & ~1u;
            // Prologue: push {r4-r7, lr}
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 3, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var r13 = ctx.R13;
            ctx.R13 = r13 - 20;
            {
                var frameAddr = ctx.R13;
                Memory.Write32(frameAddr, ctx.R4);
                Memory.Write32((uint)(frameAddr + 4), ctx.R5);
                Memory.Write32((uint)(frameAddr + 8), ctx.R6);
                Memory.Write32((uint)(frameAddr + 12), ctx.R7);
                Memory.Write32((uint)(frameAddr + 16), ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frameAddr, 5);
            }
            // Save r8, push r7
            ctx.R7 = ctx.R8;
            { var f = ctx.R13; Memory.Write32(f - 4, ctx.R7); ctx.R13 = f - 4; }
            // Move buffer on the stack: r13 -= 32
            ctx.R13 = ctx.R13 - 32;
            // R8 keeps the first argument, the base of an array of 8-byte slots, for the rest of
            // the routine.
            ctx.R8 = ctx.R0;                // save first argument
            // sign-extend r1 (species)
            ctx.R1 = ctx.R1 << 16;
            var signExtended = (uint)((int)ctx.R1 >> 16);
            ctx.C = (ctx.R1 & 0x8000u) != 0;
            ctx.R1 = signExtended;
            // Call arguments: R0 is the buffer at SP, R1 the sign-extended value, R2 is 1 and R3
            // is 999.
            ctx.R3 = 0x3E7;                   // r3 = 999
            ctx.R0 = ctx.R13;                 // dst = r13
            {
                var a = 1u; var r = a + 0u;   // r2 = 1
                ctx.N = (int)r < 0; ctx.Z = r == 0;
                ctx.R2 = r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808E4A9;
            Funcs.GetMovesLearnedAtLevel(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808E4A8)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R7 = ctx.R0;
            // cmp r7, #0
            uint tmp_587 = ctx.R7;
            ctx.Z = tmp_587 == 0;
            // When the returned count is zero, one halfword 0x198 is written at SP and the count
            // becomes 1, so the loop below has an entry to use.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 0, 0, 0);
                ctx.R7 = 1;
                ctx.R1 = ctx.R13;             // R1 = frame base
                ctx.R0 = 0xCC << 1;           // 0x198
                Memory.Write16(ctx.R1, (ushort)ctx.R0);  // *sp = 0x198
            }
            // L_after_fix:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R4 = 0;
            // cmp r4, r7; bge
            {
                // Signed test of 0 against R7: the initialisation loop is skipped only when R7 is
                // zero or negative, and after the fix-up that needs a negative return value.
                var a = ctx.R4; var b = ctx.R7; var r = a - b;
                ctx.N = (int)r < 0; ctx.V = (int)(((a ^ b) & (a ^ r))) < 0;
            }
            uint tmp_588, tmp_589, tmp_590, tmp_591;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R6 reads the buffer two bytes per entry and R5 moves eight bytes per slot, so
                // entry i goes to slot R8+8i.
                ctx.R6 = ctx.R13;               // r6 = cursor through the learned move ids (u16)
                ctx.R5 = ctx.R8;                // r5 = move slot pointer
                ctx.R4 = ctx.R7;                // r4 = number of moves
                // For each move: InitZeroedPPPokemonMove(r5, *r6); r6 += 2; r5 += 8
                while (true) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    // Each call gets R0 as the slot address and R1 as the zero-extended halfword
                    // from the buffer.
                    ctx.R1 = Loads.Halfword(ctx.R6, 0xF004F004);
                    tmp_588 = ctx.R5;
                    { var a = tmp_588; var b = 0u; var r = a + b;
                      ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = r < a;
                      ctx.V = (int)(((a ^ r) & (b ^ r))) < 0; ctx.R0 = r; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808E4CD;
                    InitZeroedPPPokemonMove(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808E4CC)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R6 = ctx.R6 + 2;  ctx.R5 = ctx.R5 + 8;
                    ctx.R4 = ctx.R4 - 1;
                    // bne L_read
                    tmp_589 = ctx.R4;
                    ctx.Z = tmp_589 == 0;
                    // R4 counts down from R7, and the loop stops when it reaches zero.
                    if (ctx.Z) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // R4 is reset to the count so clearing starts at the first slot that was not
                // filled.
                ctx.R4 = ctx.R7;
            }
            // cmp r4, #3; bgt
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Signed R4 greater than 3 skips clearing; otherwise the first byte of each slot from
            // R4 through 3 is zeroed. Example: count 1 clears R8+8, R8+16 and R8+24; a count of 4
            // or more clears nothing.
            tmp_590 = ctx.R4; tmp_591 = 3u; { var r = tmp_590 - tmp_591;
                ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = tmp_590 >= tmp_591;
                ctx.V = (int)(((tmp_590 ^ tmp_591) & (tmp_590 ^ r))) < 0; }
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = 0;
                ctx.R0 = ctx.R4 << 3; ctx.R0 = ctx.R0 + ctx.R8;
                // The body runs before its test, so once R4 is at most 3 at least one byte is
                // cleared; the test after the increment stops after slot 3.
                for (;;) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    Memory.Write8(ctx.R0, (byte)ctx.R1);
                    ctx.R0 = ctx.R0 + 8;
                    ctx.R4 = ctx.R4 + 1;
                    {
                        var a = ctx.R4; var b = 3u; var r = a - b;
                        ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = a >= b;
                        ctx.V = (int)(((a ^ b) & (a ^ r))) < 0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // Epilogue: add sp, #32; pop {r3}; mov r8,r3; pop {r4-r7}; pop {r0}; bx r0
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            // Drops the 32-byte buffer, then pops the saved R8 through R3.
            ctx.R13 = ctx.R13 + 32;
            {
                var frameAddr = ctx.R13;
                ctx.R3 = Memory.Read32(frameAddr, 0xBCF0BCF0);
                ctx.R13 = frameAddr + 4;
            }
            ctx.R8 = ctx.R3;
            {
                var frameAddr = ctx.R13;
                ctx.R4 = Memory.Read32(frameAddr, 0x47004700);
                ctx.R5 = Memory.Read32((uint)(frameAddr + 4), 0x47004700);
                ctx.R6 = Memory.Read32((uint)(frameAddr + 8), 0x47004700);
                ctx.R7 = Memory.Read32((uint)(frameAddr + 12), 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frameAddr, 4);
                ctx.R13 = frameAddr + 16;
            }
            {
                var lrAddr = ctx.R13;
                ctx.R0 = Memory.Read32(lrAddr, 0x03E703E7);
                ctx.R13 = lrAddr + 4;
            }
            {
                var target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != savedR14) {
                    // Same return check, with a 106-byte range for this routine.
                    if ((target & ~1u) is >= 0x0808E492 and < 0x0808E492 + 106) throw Recomp.JumpError("InitializeLevel1MovesBySpecies", 0x0808E4F6, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }

        // ============ sub_808E4FC ============
        public static void sub_808E4FC(RecompContext ctx) {
            var savedR14 = ctx.R14 & ~1u;
            // Prologue: push {lr}; sub sp, #16
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 3, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var r13 = ctx.R13;
            { var f = r13 - 4; Memory.Write32(f, ctx.R14); ctx.R13 = f; }
            ctx.R13 = ctx.R13 - 16;
            // r1 = 0x0810D628; r0 = r0<<2 (lsls); add r0, r1
            ctx.R1 = 0x0810D628;
            // R0 is scaled by 4 to index a word table at 0x0810D628; for example R0=3 reads the
            // word at 0x0810D634, which becomes the first argument to PrepareStatusStringArrays.
            ctx.R0 = ctx.R0 << 2;
            {
                var a = ctx.R0; var b = ctx.R1; var r = a + b;
                ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = r < a;
                ctx.V = (int)(((a ^ r) & (b ^ r))) < 0;
                ctx.R0 = r;
            }
            ctx.R0 = Loads.Word(ctx.R0, 0xF009F009);    // r0 = table[r0]
            ctx.R1 = ctx.R13;                            // r1 = sp
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808E50F;
            Funcs.PrepareStatusStringArrays(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808E50E)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            // After the call, the word at SP is used as an address and the word it points to
            // becomes the result; the 16-byte buffer is then released.
            ctx.R0 = Loads.Word(ctx.R13, 0xB004B004); ctx.R0 = Loads.Word(ctx.R0, 0xBC02BC02);
            ctx.R13 = ctx.R13 + 16;
            // pop {r1}; bx r1
            {
                var lrAddr = ctx.R13;
                ctx.R1 = Memory.Read32(lrAddr, 0xD628D628);
                ctx.R13 = lrAddr + 4;
            }
            {
                var target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != savedR14) {
                    // Same return check, with a 30-byte range for this routine.
                    if ((target & ~1u) is >= 0x0808E4FE and < 0x0808E4FE + 30) throw Recomp.JumpError("sub_808E4FC", 0x0808E516, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }

        // ============ sub_808E51C ============
        public static void sub_808E51C(RecompContext ctx) {
            var savedR14 = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 3, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var r13 = ctx.R13;
            { var f = r13 - 4; Memory.Write32(f, ctx.R14); ctx.R13 = f; }
            ctx.R13 = ctx.R13 - 16;
            // Same table lookup and call as sub_808E4FC: R0 times 4 plus 0x0810D628 gives the
            // first argument, and the stack buffer is the second.
            ctx.R1 = 0x0810D628;
            ctx.R0 = ctx.R0 << 2;
            {
                var a = ctx.R0; var b = ctx.R1; var r = a + b;
                ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = r < a;
                ctx.V = (int)(((a ^ r) & (b ^ r))) < 0;
                ctx.R0 = r;
            }
            ctx.R0 = Loads.Word(ctx.R0, 0xF009F009);
            ctx.R1 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808E52F;
            Funcs.PrepareStatusStringArrays(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808E52E)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            // Unlike sub_808E4FC, the second load reads at pointer+4, so the result is the second
            // word behind the address at SP instead of the first.
            ctx.R0 = Loads.Word(ctx.R13, 0xB004B004); ctx.R0 = Loads.Word(ctx.R0 + 4, 0xBC02BC02);
            ctx.R13 = ctx.R13 + 16;
            {
                var lrAddr = ctx.R13;
                ctx.R1 = Memory.Read32(lrAddr, 0xD628D628);
                ctx.R13 = lrAddr + 4;
            }
            {
                var target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != savedR14) {
                    // Same return check, with a 30-byte range for this routine.
                    if ((target & ~1u) is >= 0x0808E51E and < 0x0808E51E + 30) throw Recomp.JumpError("sub_808E51C", 0x0808E536, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
