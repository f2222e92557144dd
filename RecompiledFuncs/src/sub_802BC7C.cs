/*
 * Fills a text buffer at 0x0202DF98. The value returned by GetLeaderMon2 and the buffer address
 * are passed to PrintPokeNameToBuffer, and then one of two ROM strings is copied to offset 80 of
 * the same buffer. The choice depends on the byte at offset 11 of the record whose address is
 * stored at 0x0203B46C: a value of 1 copies the string at 0x080DFC4C, and any other value copies
 * the string at 0x080DFC50. r4 holds the buffer address across every call, which is why it is
 * pushed here and restored at the end.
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
            public static void sub_802BC7C(RecompContext ctx) {
                // The caller's return address without the Thumb bit, used by the epilogue to tell
                // a normal return from a jump elsewhere.
                uint savedLR = ctx.R14 & ~1U;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 1, 0);

                // Events that are already due are handled before any work starts.
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    HandleEvents(ctx);

                // push {r4, lr}
                var oldSP = ctx.R13;
                uint newSP = oldSP - 8U;
                Write32(newSP + 0U, ctx.R4);
                Write32(newSP + 4U, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(newSP, 2);
                ctx.R13 = newSP;

                // ldr r4, =0x0202DF98
                ctx.R4 = 0x0202DF98U;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // bl GetLeaderMon2
                ctx.R14 = 0x0802BC85U;
                Funcs.GetLeaderMon2(ctx);
                // If the runtime is unwinding and TryResumeAt does not accept this return point,
                // the method returns at once.
                if (IsUnwinding && !TryResumeAt(0x0802BC84U))
                    return;
                // GetLeaderMon2's result moves into r1 as the second argument, and the buffer
                // address kept in r4 becomes the first argument in r0.
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);

                // mov r1, r0
                ctx.R1 = ctx.R0;

                // adds r0, r4, 0
                uint sum = ctx.R4 + 0U;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0U;
                ctx.C = sum < ctx.R4;
                // Adding 0 leaves the value unchanged, so C and V always end up clear, and N and Z
                // reflect the buffer address.
                ctx.V = (int)((ctx.R4 ^ sum) & (0U ^ sum)) < 0;
                ctx.R0 = sum;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // bl PrintPokeNameToBuffer
                ctx.R14 = 0x0802BC8DU;
                Funcs.PrintPokeNameToBuffer(ctx);
                if (IsUnwinding && !TryResumeAt(0x0802BC8CU))
                    return;
                // The record pointer is read fresh from 0x0203B46C, and only its byte at offset 11
                // is examined; only Z is set because the bne tests nothing else.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);

                // ldr r0, =0x0203B46C
                ctx.R0 = 0x0203B46CU;

                // ldr r0, [r0]
                ctx.R0 = Loads.Word(ctx.R0, 671164417U);

                // ldrb r0, [r0, 11]
                ctx.R0 = Read8(ctx.R0 + 11U, 3507278092U);

                // cmp r0, 1
                ctx.Z = (ctx.R0 - 1U) == 0U;

                // bne
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Byte not equal to 1: the destination is buffer + 80 = 0x0202DFE8 and the
                    // source is 0x080DFC50.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);

                    // mov r0, r4
                    ctx.R0 = ctx.R4;

                    // adds r0, 80
                    uint result = ctx.R0 + 80U;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0U;
                    ctx.C = result < ctx.R0;
                    ctx.V = (int)((ctx.R0 ^ result) & (80U ^ result)) < 0;
                    ctx.R0 = result;

                    // ldr r1, =0x080DFC50
                    ctx.R1 = 0x080DFC50U;

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    // bl strcpy
                    ctx.R14 = 0x0802BCBBU;
                    // strcpy takes the destination in r0 and the source in r1.
                    Funcs.strcpy(ctx);
                    if (IsUnwinding && !TryResumeAt(0x0802BCBAU))
                        return;
                }
                else {
                    // Byte equal to 1: same destination 0x0202DFE8, but the source is 0x080DFC4C.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);

                    // mov r0, r4
                    ctx.R0 = ctx.R4;

                    // adds r0, 80
                    uint result = ctx.R0 + 80U;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0U;
                    ctx.C = result < ctx.R0;
                    ctx.V = (int)((ctx.R0 ^ result) & (80U ^ result)) < 0;
                    ctx.R0 = result;

                    // ldr r1, =0x080DFC4C
                    ctx.R1 = 0x080DFC4CU;

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    // bl strcpy
                    ctx.R14 = 0x0802BCA1U;
                    Funcs.strcpy(ctx);
                    if (IsUnwinding && !TryResumeAt(0x0802BCA0U))
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // Both branches join here before r4 and the return address are popped.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);

                // pop {r4}
                ctx.R4 = Read32(ctx.R13, 1191200512U);
                ctx.R13 += 4U;

                // pop {r0}
                ctx.R0 = Read32(ctx.R13, 4233165904U);
                ctx.R13 += 4U;

                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1U) != 0U);
                // If the popped address equals the caller's saved one, the method returns
                // normally. Otherwise, an address inside this function raises JumpError, and any
                // other address goes through IndirectJump.
                if ((ctx.R0 & ~1U) != savedLR) {
                    if ((ctx.R0 & ~1U) >= 0x0802BC7EU && (ctx.R0 & ~1U) < 0x0802BCC4U)
                        throw JumpError("sub_802BC7C", 0x0802BCBEU, ctx.R0);
                    IndirectJump(ctx, ctx.R0);
                }
            }
        }
    }
}
