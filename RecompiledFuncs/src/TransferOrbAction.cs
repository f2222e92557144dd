/*
 * Searches for a random replacement value for the object passed in R1. If one is accepted, it
 * hands the value to UpdateEntitySpecies and returns 1 in R0; every other outcome shows a failure
 * message and returns 0. R0 is only forwarded to the message calls. A record reached through
 * offset 112 of the second argument controls the attempt: its byte at offset 6 must be non-zero
 * and its byte at 164 zero for a search to run, and its halfword at offset 2 is the current value.
 * Up to 30 draws are tested, and callee-saved registers plus a one-word result sit on the guest
 * stack.
 */
using System.Runtime.CompilerServices;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Loads;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static unsafe partial class Funcs
{
    public static partial class Original
    {
        public static void TransferOrbAction(RecompContext ctx)
        {
            // Masks the Thumb bit off the caller's return address for the comparison at the end.
            var return_address = ctx.R14 & ~1u;
            // Charges the entry block's fetch cost and handles any scheduler event already due
            // before guest state changes.
            Cycles += 2 + CPUTiming.ROMFetch(6, 3, 3, 2, 0);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint r13 = ctx.R13;
            // Pushes R4–R7 and the link register as one 20-byte block with R4 at the lowest
            // address; SequentialSaving lowers the charged cycles for the consecutive stores.
            r13 = r13 - 20;
            Write32(r13, ctx.R4);
            Write32(r13 + 4, ctx.R5);
            Write32(r13 + 8, ctx.R6);
            Write32(r13 + 12, ctx.R7);
            Write32(r13 + 16, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(r13, 5);
            ctx.R13 = r13;
            // R8–R10 cannot be pushed directly, so they are copied into R5–R7 and pushed as a
            // second 12-byte block below the first; block_10 reverses this.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint r131 = ctx.R13;
            r131 = r131 - 12;
            Write32(r131, ctx.R5);
            Write32(r131 + 4, ctx.R6);
            Write32(r131 + 8, ctx.R7);
            Cycles -= CPUTiming.SequentialSaving(r131, 3);
            ctx.R13 = r131;
            // Reserves one local word at the stack top and zeroes it. block_9 returns this word,
            // and only block_8 changes it to 1.
            r131 = r131 - 4;
            ctx.R13 = r131;
            // The first argument stays in R10 and the second in R7 for the whole method, since the
            // calls below are free to change R0–R3.
            ctx.R10 = ctx.R0;
            ctx.R7 = ctx.R1;
            ctx.R0 = 0x0;
            Write32(r131, ctx.R0);
            // Loads the pointer at offset 112 of the second argument and tests the byte at offset
            // 6 of the record it points to.
            ctx.R1 = Word(ctx.R7 + 112, 671098880u);
            ctx.R0 = Read8(ctx.R1 + 6, 3495809117u);
            var temp_r0 = ctx.R0;
            ctx.Z = temp_r0 == 0;
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 0, 2);
                // R9 keeps the record pointer and R8 the sign-extended halfword at record offset
                // 2, the value candidates are compared against. R5 gets the same value but is
                // overwritten by each draw.
                ctx.R9 = ctx.R1;
                ctx.R2 = 0x2;
                ctx.R5 = SignedHalfword(ctx.R1 + ctx.R2, 1208502280u);
                ctx.R8 = ctx.R5;
                // Every path makes this call with 0x202df98, the second argument and 0 before any
                // message is shown.
                ctx.R0 = 0x202df98;
                var temp_r01 = ctx.R7;
                var temp_r11 = 0x0u;
                var temp_r21 = temp_r01 + temp_r11;
                ctx.C = temp_r21 < temp_r01;
                ctx.V = (int)((temp_r01 ^ temp_r21) & (temp_r11 ^ temp_r21)) < 0;
                ctx.R1 = temp_r21;
                var temp_r02 = 0x0u;
                ctx.N = (int)temp_r02 < 0;
                ctx.Z = temp_r02 == 0;
                ctx.R2 = temp_r02;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // E_S
                ctx.R14 = 0x805bdb7;
                Funcs.SubstitutePlaceholderStringTags(ctx);
                // If the callee left the context unwinding and TryResumeAt rejects the resume
                // point, the method returns at once with its pushed registers still on the guest
                // stack.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805bdb6u))
                    return;
                Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R9;
                ctx.R0 = ctx.R0 + 164;
                // A non-zero byte at record offset 164 skips the search: the failure message is
                // shown and 0 goes straight to block_10, bypassing the local word.
                ctx.R0 = Read8(ctx.R0, 3490435083u);
                var temp_r03 = ctx.R0;
                ctx.Z = temp_r03 == 0;
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    // The message pointer stored at 0x80fd450 goes in R2, with the two arguments
                    // in R0 and R1. The same call forms the failure message on all three failing
                    // paths.
                    ctx.R0 = 0x80fd450;
                    ctx.R2 = Word(ctx.R0, 473504825u);
                    ctx.R0 = ctx.R10;
                    var temp_r04 = ctx.R7;
                    var temp_r12 = 0x0u;
                    var temp_r22 = temp_r04 + temp_r12;
                    ctx.N = (int)temp_r22 < 0;
                    ctx.Z = temp_r22 == 0;
                    ctx.C = temp_r22 < temp_r04;
                    ctx.V = (int)((temp_r04 ^ temp_r22) & (temp_r12 ^ temp_r22)) < 0;
                    ctx.R1 = temp_r22;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // E_S
                    ctx.R14 = 0x805bdcd;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805bdccu))
                        return;
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    var temp_r05 = 0x0u;
                    ctx.N = (int)temp_r05 < 0;
                    ctx.Z = temp_r05 == 0;
                    ctx.R0 = temp_r05;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto block_10;
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // R6 counts attempts from 0. block_4 runs the body for R6 from 0 to 29, so at most
                // 30 candidates are drawn.
                ctx.R6 = 0x0;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto block_4;
            // Rejected candidates arrive here: pending scheduler events are handled inside the
            // loop before the count moves on.
            block_3:
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R6 = ctx.R6 + 1;
            block_4:
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                var temp_r13 = ctx.R6;
                var temp_r14 = 0x1du;
                var temp_r06 = temp_r13 - temp_r14;
                ctx.N = (int)temp_r06 < 0;
                ctx.Z = temp_r06 == 0;
                ctx.C = temp_r13 >= temp_r14;
                ctx.V = (int)((temp_r13 ^ temp_r14) & (temp_r13 ^ temp_r06)) < 0;
                // This is a signed greater-than against 29, taken when Z is clear and N equals V.
                // R6 = 30 leaves the loop: 30 - 29 = 1 leaves Z, N and V all clear.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    var temp_r07 = 0x0u;
                    ctx.N = (int)temp_r07 < 0;
                    ctx.Z = temp_r07 == 0;
                    ctx.R0 = temp_r07;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // E_S
                    ctx.R14 = 0x805bde9;
                    // Draws a candidate with argument 0. The shift pair sign-extends its low 16
                    // bits into R5, so a result of 0x0000FFFF becomes -1.
                    Funcs.GetRandomFloorMonsterId(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805bde8u))
                        return;
                    Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 16;
                    ctx.R5 = (uint)((int)ctx.R0 >> 16);
                    var temp_r08 = ctx.R5;
                    var temp_r15 = 0x0u;
                    var temp_r23 = temp_r08 + temp_r15;
                    ctx.C = temp_r23 < temp_r08;
                    ctx.V = (int)((temp_r08 ^ temp_r23) & (temp_r15 ^ temp_r23)) < 0;
                    ctx.R0 = temp_r23;
                    var temp_r09 = 0x0u;
                    ctx.N = (int)temp_r09 < 0;
                    ctx.Z = temp_r09 == 0;
                    ctx.R1 = temp_r09;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // E_S
                    ctx.R14 = 0x805bdf5;
                    // sub_806AA0C gets the candidate and 0. Shifting its result left by 24 keeps
                    // only the low byte, and a zero byte rejects the candidate.
                    Funcs.sub_806AA0C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805bdf4u))
                        return;
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    var temp_r010 = ctx.R0;
                    ctx.Z = temp_r010 == 0;
                    if (ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // E_S
                        goto block_3;
                    }
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // A candidate equal to the current halfword in R8 is rejected, so only a
                    // different value can be accepted.
                    var temp_r011 = ctx.R8;
                    var temp_r16 = ctx.R5;
                    var temp_r017 = temp_r011 - temp_r16;
                    ctx.N = (int)temp_r017 < 0;
                    ctx.Z = temp_r017 == 0;
                    ctx.C = temp_r011 >= temp_r16;
                    ctx.V = (int)((temp_r011 ^ temp_r16) & (temp_r011 ^ temp_r017)) < 0;
                    if (ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // E_S
                        goto block_3;
                    }
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R8;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // E_S
                    ctx.R14 = 0x805be05;
                    // GetBodySize runs on the current value and then on the candidate. R4 holds
                    // the first result because it survives the second call.
                    Funcs.GetBodySize(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805be04u))
                        return;
                    Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R4 = ctx.R0;
                    var temp_r012 = ctx.R5;
                    var temp_r18 = 0x0u;
                    var temp_r024 = temp_r012 + temp_r18;
                    ctx.N = (int)temp_r024 < 0;
                    ctx.Z = temp_r024 == 0;
                    ctx.C = temp_r024 < temp_r012;
                    ctx.V = (int)((temp_r012 ^ temp_r024) & (temp_r18 ^ temp_r024)) < 0;
                    ctx.R0 = temp_r024;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // E_S
                    ctx.R14 = 0x805be0d;
                    Funcs.GetBodySize(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805be0cu))
                        return;
                    Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Only the low bytes of the two results are compared: a mismatch retries, and
                    // a match exits the loop with R6 below 30.
                    ctx.R4 = ctx.R4 << 24;
                    ctx.R0 = ctx.R0 << 24;
                    var temp_r019 = ctx.R4 - ctx.R0;
                    ctx.Z = temp_r019 == 0;
                    if (!ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // E_S
                        goto block_3;
                    }
                }
                // R6 = 30 means every attempt was rejected. Otherwise the halfword at record
                // offset 2 is read again after the calls, and control reaches block_8 only if it
                // still differs from the candidate.
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                var temp_r043 = ctx.R6 - 30;
                ctx.Z = temp_r043 == 0;
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R1 = ctx.R9;
                    ctx.R2 = 0x2;
                    ctx.R0 = SignedHalfword(ctx.R1 + ctx.R2, 3507015944u);
                    var temp_r044 = ctx.R0 - ctx.R5;
                    ctx.Z = temp_r044 == 0;
                    if (!ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto block_8;
                    }
                }
                // Failure message, shown after exhaustion or when the reread halfword equals the
                // candidate; the local word stays 0.
                Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x80fd450;
                ctx.R2 = Word(ctx.R0, 473504825u);
                ctx.R0 = ctx.R10;
                var temp_r020 = ctx.R7;
                var temp_r111 = 0x0u;
                var temp_r025 = temp_r020 + temp_r111;
                ctx.N = (int)temp_r025 < 0;
                ctx.Z = temp_r025 == 0;
                ctx.C = temp_r025 < temp_r020;
                ctx.V = (int)((temp_r020 ^ temp_r025) & (temp_r111 ^ temp_r025)) < 0;
                ctx.R1 = temp_r025;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // E_S
                ctx.R14 = 0x805be2f;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805be2eu))
                    return;
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto block_9;
            // Success path. The candidate is passed to CopyCyanMonsterNametoBuffer with 0x202dfe8,
            // then the message from the pointer at 0x80fd434 is shown, then UpdateEntitySpecies
            // receives the second argument and the candidate.
            block_8:
                Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                ctx.R0 = 0x202dfe8;
                var temp_r021 = ctx.R5;
                var temp_r112 = 0x0u;
                var temp_r026 = temp_r021 + temp_r112;
                ctx.N = (int)temp_r026 < 0;
                ctx.Z = temp_r026 == 0;
                ctx.C = temp_r026 < temp_r021;
                ctx.V = (int)((temp_r021 ^ temp_r026) & (temp_r112 ^ temp_r026)) < 0;
                ctx.R1 = temp_r026;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // E_S
                ctx.R14 = 0x805be3d;
                Funcs.CopyCyanMonsterNametoBuffer(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805be3cu))
                    return;
                Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x80fd434;
                ctx.R2 = Word(ctx.R0, 473504825u);
                ctx.R0 = ctx.R10;
                var temp_r015 = ctx.R7;
                var temp_r113 = 0x0u;
                var temp_r027 = temp_r015 + temp_r113;
                ctx.N = (int)temp_r027 < 0;
                ctx.Z = temp_r027 == 0;
                ctx.C = temp_r027 < temp_r015;
                ctx.V = (int)((temp_r015 ^ temp_r027) & (temp_r113 ^ temp_r027)) < 0;
                ctx.R1 = temp_r027;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // E_S
                ctx.R14 = 0x805be49;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805be48u))
                    return;
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R7;
                var temp_r016 = ctx.R5;
                var temp_r114 = 0x0u;
                var temp_r028 = temp_r016 + temp_r114;
                ctx.N = (int)temp_r028 < 0;
                ctx.Z = temp_r028 == 0;
                ctx.C = temp_r028 < temp_r016;
                ctx.V = (int)((temp_r016 ^ temp_r028) & (temp_r114 ^ temp_r028)) < 0;
                ctx.R1 = temp_r028;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // E_S
                ctx.R14 = 0x805be51;
                Funcs.UpdateEntitySpecies(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805be50u))
                    return;
                Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                var temp_r029 = 0x1u;
                ctx.N = (int)temp_r029 < 0;
                ctx.Z = temp_r029 == 0;
                ctx.R0 = temp_r029;
                // Storing 1 in the local word makes block_9 return 1.
                Write32(ctx.R13, ctx.R0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto block_9;
            }
            // Reached only when the byte at record offset 6 is zero. No candidate is drawn, and
            // after the placeholder call and failure message block_9 returns 0.
            Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            ctx.R0 = 0x202df98;
            var temp_r038 = ctx.R7;
            var temp_r117 = 0x0u;
            var temp_r039 = temp_r038 + temp_r117;
            ctx.C = temp_r039 < temp_r038;
            ctx.V = (int)((temp_r038 ^ temp_r039) & (temp_r117 ^ temp_r039)) < 0;
            ctx.R1 = temp_r039;
            var temp_r040 = 0x0u;
            ctx.N = (int)temp_r040 < 0;
            ctx.Z = temp_r040 == 0;
            ctx.R2 = temp_r040;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // E_S
            ctx.R14 = 0x805be6b;
            Funcs.SubstitutePlaceholderStringTags(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805be6au))
                return;
            Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            ctx.R0 = 0x80fd450;
            ctx.R2 = Word(ctx.R0, 473504825u);
            ctx.R0 = ctx.R10;
            var temp_r041 = ctx.R7;
            var temp_r118 = 0x0u;
            var temp_r042 = temp_r041 + temp_r118;
            ctx.N = (int)temp_r042 < 0;
            ctx.Z = temp_r042 == 0;
            ctx.C = temp_r042 < temp_r041;
            ctx.V = (int)((temp_r041 ^ temp_r042) & (temp_r118 ^ temp_r042)) < 0;
            ctx.R1 = temp_r042;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // E_S
            ctx.R14 = 0x805be77;
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805be76u))
                return;
        // Every path except the offset-164 one loads its result here from the local word.
        block_9:
            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 0, 1);
            ctx.R0 = Word(ctx.R13, 3157834808u);
        block_10:
            Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Drops the local word, then pops the saved R8–R10 through R3–R5 and moves them back,
            // since high registers cannot be popped directly.
            ctx.R13 = ctx.R13 + 4;
            var temp_r031 = ctx.R13;
            var temp_r032 = temp_r031;
            ctx.R3 = Read32(temp_r032, 1184974497u);
            ctx.R4 = Read32(temp_r032 + 4, 1184974497u);
            ctx.R5 = Read32(temp_r032 + 8, 1184974497u);
            Cycles -= CPUTiming.SequentialSaving(temp_r032, 3);
            ctx.R13 = temp_r031 + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            var temp_r033 = ctx.R13;
            var temp_r034 = temp_r033;
            // Restores R4–R7 from the first block pushed at entry.
            ctx.R4 = Read32(temp_r034, 1191724808u);
            ctx.R5 = Read32(temp_r034 + 4, 1191724808u);
            ctx.R6 = Read32(temp_r034 + 8, 1191724808u);
            ctx.R7 = Read32(temp_r034 + 12, 1191724808u);
            Cycles -= CPUTiming.SequentialSaving(temp_r034, 4);
            ctx.R13 = temp_r033 + 16;
            var temp_r035 = ctx.R13;
            var temp_r036 = temp_r035;
            // The return address is popped into R1, leaving R0 holding the result.
            ctx.R1 = Read32(temp_r036, 3751337880u);
            ctx.R13 = temp_r035 + 4;
            var temp_r037 = ctx.R1;
            Cycles += CPUTiming.JumpCycles(temp_r037, (temp_r037 & 1u) != 0);
            // Returning to the caller's address just ends the method. The unsigned subtraction
            // makes one compare cover 0x805bd8a to 0x805be8f, which throws, and other targets go
            // to IndirectJump.
            if ((temp_r037 & ~1u) != return_address) {
                if (((temp_r037 & ~1u) - 0x805bd8a) < 0x106u)
                    throw Recomp.JumpError(nameof(TransferOrbAction), 0x805be86u, temp_r037);
                Recomp.IndirectJump(ctx, temp_r037);
            }
        }
    }
}
