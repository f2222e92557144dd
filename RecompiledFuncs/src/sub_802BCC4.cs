/*
 * Breaks a text into segments. The byte at offset 4 of the record whose address is stored at
 * 0x0203B2D4 is passed to GetPokemonMailText, and the returned address is then scanned one byte at
 * a time until a zero byte. The record's word at offset 12 is set to 0 and serves as a segment
 * count, while its word at offset 16 starts a table of 4-byte text addresses whose first entry is
 * the start of the text. Each byte 35 followed by 80 or 112 increments the count and stores the
 * address just past that pair at offset 16 + 4 × count. r4 keeps the address 0x0203B2D4 so the
 * record pointer can be read again after the call and inside the loop.
 */
using System;
using System.Runtime.CompilerServices;

using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static RecompiledFuncs.Funcs;
using static LibRecomp.Recomp;
namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void sub_802BCC4(RecompContext ctx) {
                // The caller's return address with the Thumb bit cleared, for the check in the
                // epilogue.
                uint savedLR = ctx.R14 & ~1U;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 2, 2, 3, 0);

                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    HandleEvents(ctx);

                // push {r4, lr}
                var oldSP = ctx.R13;
                uint newSP = oldSP - 8U;
                Write32(newSP + 0U, ctx.R4);
                Write32(newSP + 4U, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(newSP, 2);
                ctx.R13 = newSP;

                // ldr r4, =0x0203B2D4
                ctx.R4 = 0x0203B2D4U;

                // ldr r0, [r4]
                ctx.R0 = Loads.Word(ctx.R4, 4027641872U);

                // ldrb r0, [r0, 4]
                ctx.R0 = Read8(ctx.R0 + 4U, 4201183848U);

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // bl GetPokemonMailText
                ctx.R14 = 0x0802BCD1U;
                Funcs.GetPokemonMailText(ctx);
                // If the runtime is unwinding and TryResumeAt does not accept this return point,
                // the method returns at once.
                if (IsUnwinding && !TryResumeAt(0x0802BCD0U))
                    return;
                // The returned text address stays in r3 as the scan position; the count is reset
                // to 0, and the start of the text becomes table entry 0.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);

                // mov r3, r0
                ctx.R3 = ctx.R0;

                // ldr r1, [r4]
                ctx.R1 = Loads.Word(ctx.R4, 1623744712U);

                // movs r0, 0
                ctx.R0 = 0U;

                // str r0, [r1, 12]
                Write32(ctx.R1 + 12U, ctx.R0);

                // str r3, [r1, 16]
                Write32(ctx.R1 + 16U, ctx.R3);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // Scan loop: r3 is the current position, and each pass that does not end the scan
                // moves it forward by 1 or 2 bytes.
                while (true) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);

                    // ldrb r0, [r3]
                    ctx.R0 = Read8(ctx.R3, 3521696232U);

                    // cmp r0, 0
                    ctx.N = ((int)(ctx.R0 - 0U)) < 0;
                    ctx.Z = (ctx.R0 - 0U) == 0U;
                    ctx.C = ctx.R0 >= 0U;
                    ctx.V = (int)((ctx.R0 ^ 0U) & (ctx.R0 ^ (ctx.R0 - 0U))) < 0;

                    // A zero byte ends the scan and leads to the epilogue.
                    if (ctx.Z)
                        break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                    // Events are checked on every pass that continues, so a long text does not
                    // hold back scheduled work.
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                        HandleEvents(ctx);

                    // cmp r0, 35
                    ctx.Z = (ctx.R0 - 35U) == 0U;

                    // bne
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);

                        // adds r3, 1
                        ctx.R3 = ctx.R3 + 1U;
                        // Any byte other than 35 moves r3 forward by one.
                        continue;
                    }
                    // Byte 35 was found; the byte after it decides whether a new segment starts
                    // here.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);

                    // ldrb r2, [r3, 1]
                    ctx.R2 = Read8(ctx.R3 + 1U, 3489845250U);

                    // cmp r2, 80
                    ctx.Z = (ctx.R2 - 80U) == 0U;

                    // beq
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        // Second byte not 80: r1 is set to the address past the pair before the
                        // 112 test. If that test also fails, Z stays clear and the pair is skipped
                        // without being recorded.
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                        // adds r1, r3, 2
                        ctx.R1 = ctx.R3 + 2U;

                        // cmp r2, 112
                        ctx.Z = (ctx.R2 - 112U) == 0U;

                        // bne
                        if (!ctx.Z)
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    // Z is set here only when the second byte was 80 or 112, whichever branch the
                    // previous test took.
                    if (ctx.Z) {
                        // The count at offset 12 is incremented and stored, and r3 + 2 is written
                        // at record + 16 + count × 4. Example: a text at T holding 65, 35, 80, 66,
                        // 0 ends with count 1, entry 0 = T and entry 1 = T + 3 at record + 20.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);

                        // ldr r0, [r4]
                        ctx.R0 = Loads.Word(ctx.R4, 822161665U);

                        // ldr r1, [r0, 12]
                        ctx.R1 = Loads.Word(ctx.R0 + 12U, 1623285953U);

                        // adds r1, 1
                        ctx.R1 = ctx.R1 + 1U;

                        // str r1, [r0, 12]
                        Write32(ctx.R0 + 12U, ctx.R1);

                        // lsls r1, r1, 2
                        ctx.R1 = ctx.R1 << 2;

                        // adds r0, 16
                        ctx.R0 = ctx.R0 + 16U;

                        // adds r0, r0, r1
                        ctx.R0 = ctx.R0 + ctx.R1;

                        // adds r1, r3, 2
                        ctx.R1 = ctx.R3 + 2U;

                        // str r1, [r0]
                        Write32(ctx.R0, ctx.R1);
                    }
                    // On every path that reaches here, r1 holds r3 + 2, so the scan continues just
                    // past the two-byte pair.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                    // mov r3, r1
                    ctx.R3 = ctx.R1;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // Reached only through the zero-byte exit; r4 and the return address are restored
                // next.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);

                // pop {r4}
                ctx.R4 = Read32(ctx.R13, 1191200512U);
                ctx.R13 += 4U;

                // pop {r0}
                ctx.R0 = Read32(ctx.R13, 3052451312U);
                ctx.R13 += 4U;

                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1U) != 0U);
                // If the popped address equals the caller's saved one, the method returns
                // normally. Otherwise, an address inside this function raises JumpError, and any
                // other address goes through IndirectJump.
                if ((ctx.R0 & ~1U) != savedLR) {
                    if ((ctx.R0 & ~1U) >= 0x0802BCC6U && (ctx.R0 & ~1U) < 0x0802BD14U)
                        throw JumpError("sub_802BCC4", 0x0802BD12U, ctx.R0);
                    IndirectJump(ctx, ctx.R0);
                }
            }
        }
    }
}
