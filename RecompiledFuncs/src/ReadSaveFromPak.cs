/*
 * Runs a Thumb routine on the shared RecompContext registers. It allocates a buffer, fills it
 * through ReadSaveSector, hands fixed-size slices of it to a chain of restore routines, frees the
 * buffer and returns a status in R0. Each step adds CPU cycles to Scheduler.Cycles. Each call to
 * another routine goes through the local Call helper, which sets the link register to a resume
 * address and stops this frame if the stack is unwinding. R7 carries the status through every
 * stage, and R4-R8 are saved on the emulated stack at entry and reloaded before the final jump.
 */
using System;
using AGBModern;
using LibRecomp;
using System.Runtime;
using System.Runtime.Intrinsics.Arm;
using System.Runtime.Intrinsics.X86;
using static AGBModern.Memory;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void ReadSaveFromPak(RecompContext ctx)
        {
            // Captured before any call overwrites R14, with the Thumb bit cleared, so the final
            // pop can be compared against it.
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 3, 3, 0, 1);
            // Pending scheduler events are handled before the routine does any work once the cycle
            // budget has run out.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }

            // push {r4-r7, lr}
            uint frame = ctx.R13 - 20u;
            // Words are stored in ascending address order R4, R5, R6, R7, LR, matching a Thumb
            // push, so the later pops read them back at the same offsets.
            Write32(frame, ctx.R4);
            Write32(frame + 4u, ctx.R5);
            Write32(frame + 8u, ctx.R6);
            Write32(frame + 12u, ctx.R7);
            Write32(frame + 16u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = frame;

            // push {r8}
            ctx.R7 = ctx.R8;
            // R8 is copied through R7 first because Thumb push only takes low registers; this word
            // sits just below the five saved by the previous push.
            uint saved = ctx.R13 - 4u;
            Write32(saved, ctx.R7);
            ctx.R13 = saved;

            // R6 keeps the incoming R0 argument for both ReadSaveSector calls and sub_8011CA8.
            ctx.R6 = ctx.R0;
            // MemoryAlloc gets R0 = 22484 and R1 = 5. The 22484 value is also kept in R8 and later
            // passed as R2 to ReadSaveSector and as R1 to sub_8011CA8.
            ctx.R0 = 22484u;
            ctx.R8 = ctx.R0;
            ctx.R1 = Adds(5u, 0u);
            if (!Call(Funcs.MemoryAlloc, 134290878u))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(9, 0, 0, 0, 0);
            // R5 holds the buffer address returned by MemoryAlloc. All header words and checksums
            // are read at fixed offsets from R5.
            ctx.R5 = ctx.R0;
            // 137 << 3 = 1096, so R4 points at buffer + 1096, where the first restored section
            // starts.
            ctx.R1 = 137u << 3;
            ctx.R4 = ctx.R5 + ctx.R1;
            ctx.R0 = ctx.R6;
            ctx.R1 = Adds(ctx.R5, 0u);
            ctx.R2 = ctx.R8;
            if (!Call(Funcs.ReadSaveSector, 134290896u))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // A zero result calls sub_8011CA8 and leaves R7 at 0. A non-zero result reads the
            // sector a second time, and that second result becomes the status.
            ctx.R7 = ctx.R0;
            ctx.Z = ctx.R7 == 0u;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = Adds(ctx.R6, 0u);
                ctx.R1 = ctx.R8;
                if (!Call(Funcs.sub_8011CA8, 134290928u))
                {
                    return;
                }
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R6;
                ctx.R1 = Adds(ctx.R5, 0u);
                ctx.R2 = ctx.R8;
                if (!Call(Funcs.ReadSaveSector, 134290912u))
                {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R7 = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            // RestoreSaveData returns false only when a nested call unwinds, and then this frame
            // exits at once without freeing the buffer or popping the stack.
            if (!RestoreSaveData())
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // The buffer is freed whatever status R7 holds, because every non-unwinding path
            // through RestoreSaveData reaches this point.
            ctx.R0 = Adds(ctx.R5, 0u);
            if (!Call(Funcs.MemoryFree, 134291316u))
            {
                return;
            }

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            // The status in R7 becomes the return value: 0 if every step passed, 3 after a
            // checksum mismatch, 4 after a failed header or script-variable check, or the second
            // ReadSaveSector result.
            ctx.R0 = Adds(ctx.R7, 0u);

            // pop {r8}
            ctx.R3 = Read32(ctx.R13, 3169893616u);
            ctx.R13 += 4u;
            ctx.R8 = ctx.R3;

            // pop {r4-r7}
            uint restore = ctx.R13;
            ctx.R4 = Read32(restore, 1191724808u);
            ctx.R5 = Read32(restore + 4u, 1191724808u);
            ctx.R6 = Read32(restore + 8u, 1191724808u);
            ctx.R7 = Read32(restore + 12u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(restore, 4);
            ctx.R13 = restore + 16u;

            // pop {r1}; bx r1
            ctx.R1 = Read32(ctx.R13, 1179666000u);
            ctx.R13 += 4u;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // A matching target is a plain return to the caller. Otherwise the target is checked
            // against this routine's own address range and then jumped to indirectly.
            if ((target & ~1u) != returnAddress)
            {
                // The unsigned subtraction makes any address below 134290862 wrap to a large
                // value. The test therefore holds only for addresses from 134290862 up to
                // 134291355, a range that contains every resume address used here.
                if ((target & ~1u) - 134290862u < 494u)
                {
                    throw JumpError("ReadSaveFromPak", 134291326u, target);
                }
                IndirectJump(ctx, target);
            }

            // Returns false when the call stack is unwinding and this frame must exit.
            bool RestoreSaveData()
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Each R7 test gives a way out: any non-zero status skips the rest of the restore
                // work and keeps R7 as the result.
                ctx.Z = ctx.R7 == 0u;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return true;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // Version check
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 1, 2);
                ctx.R2 = 1044u;
                // 1044 bytes into the buffer is the word compared with 84349970. A mismatch sets
                // status 4, which the next R7 test turns into an early return.
                ctx.R0 = ctx.R5 + ctx.R2;
                ctx.R1 = Word(ctx.R0, 1115767425u);
                ctx.R0 = 84349970u;
                ctx.Z = ctx.R1 == ctx.R0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R7 = 4u;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R7 == 0u;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return true;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                // The word at address 33796484 is read as a pointer. When it is zero, the three
                // buffer words go to sub_8011C28, sub_8011C40 and SetRNGSeed; otherwise they are
                // stored into the pointed-to structure.
                ctx.R0 = 33796484u;
                ctx.R1 = Word(ctx.R0, 3508195610u);
                ctx.Z = ctx.R1 == 0u;
                if (ctx.Z)
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 3, 0, 2);
                    ctx.R1 = 1052u;
                    // The three words are at buffer offsets 1052, 1048 (131 << 3) and 1056 (132 <<
                    // 3).
                    ctx.R0 = Word(Adds(ctx.R5, ctx.R1), 4278648582u);
                    if (!Call(Funcs.sub_8011C28, 134290972u))
                    {
                        return false;
                    }

                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 2, 0, 1);
                    ctx.R2 = 131u << 3;
                    ctx.R0 = Word(Adds(ctx.R5, ctx.R2), 4279041804u);
                    if (!Call(Funcs.sub_8011C40, 134290984u))
                    {
                        return false;
                    }

                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 2, 0, 1);
                    ctx.R1 = 132u << 3;
                    ctx.R0 = Word(Adds(ctx.R5, ctx.R1), 4192664038u);
                    if (!Call(Funcs.SetRNGSeed, 134290996u))
                    {
                        return false;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 1, 3, 3, 4);
                    // R1 still holds the non-zero pointer. R2 steps 1052 → 1048 → 1056, so the
                    // words land at pointer + 84, + 80 and + 88, the same three words the other
                    // branch passes to the calls.
                    ctx.R2 = 1052u;
                    ctx.R0 = Word(ctx.R5 + ctx.R2, 973355524u);
                    Write32(ctx.R1 + 84u, ctx.R0);
                    ctx.R2 -= 4u;
                    ctx.R0 = Word(ctx.R5 + ctx.R2, 839397896u);
                    Write32(ctx.R1 + 80u, ctx.R0);
                    ctx.R2 += 8u;
                    ctx.R0 = Word(ctx.R5 + ctx.R2, 788541184u);
                    Write32(ctx.R1 + 88u, ctx.R0);
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R7 == 0u;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return true;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                // The same pointer is read again. When it is null, the 1024 bytes at buffer + 4 go
                // to RestoreGlobalScriptVars; otherwise they are copied to the address stored at
                // pointer + 76.
                ctx.R0 = Word(33796484u, 3507278092u);
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = Adds(ctx.R5, 4u);
                    if (!Call(Funcs.RestoreGlobalScriptVars, 134291060u))
                    {
                        return false;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of the returned value counts; shifting it to the top makes
                    // a zero byte set Z, which marks a failure with status 4.
                    ctx.R0 <<= 24;
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R7 = 4u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return true;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    ctx.R0 = Word(ctx.R0 + 76u, 578822784u);
                    ctx.R1 = Adds(ctx.R5, 4u);
                    ctx.R2 = 128u;
                    // 128 << 3 = 1024 is the copy length. The flags copy a Thumb LSL: C takes bit
                    // 29 of R2, the last bit shifted out.
                    uint length = ctx.R2 << 3;
                    ctx.N = (int)length < 0;
                    ctx.Z = length == 0u;
                    ctx.C = (ctx.R2 & 0x20000000u) != 0u;
                    ctx.R2 = length;
                    if (!Call(Funcs.MemoryCopy8, 134291092u))
                    {
                        return false;
                    }
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R7 == 0u;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return true;
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                // From here R4 walks the buffer from offset 1096, and R6 is both the length passed
                // to each restore call and the step added to R4 afterwards. Sections run 18000,
                // 600, 472, 16, 8, 256, 1428 and 545 bytes, so the last one ends at offset 22421.
                ctx.R6 = 18000u;
                ctx.R0 = ctx.R4;
                ctx.R1 = Adds(ctx.R6, 0u);
                if (!Call(Funcs.RestoreRecruitedPokemon, 134291106u))
                {
                    return false;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                // Checksums are stored at 1060, 1064 (133 << 3), 1072 (134 << 3), 1076, 1080 (135
                // << 3), 1084, 1088 (136 << 3) and 1092. A mismatch does not stop later sections
                // from being restored.
                VerifySection(1060u);

                Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                ctx.R4 += ctx.R6;
                ctx.R6 = 150u << 2;
                ctx.R0 = ctx.R4;
                ctx.R1 = Adds(ctx.R6, 0u);
                if (!Call(Funcs.RestorePoke2s, 134291134u))
                {
                    return false;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                // 133 << 3 = 1064.
                VerifySection(133u << 3);

                Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                ctx.R4 += ctx.R6;
                ctx.R6 = 236u << 1;
                ctx.R0 = ctx.R4;
                ctx.R1 = Adds(ctx.R6, 0u);
                if (!Call(Funcs.RestoreTeamInventory, 134291164u))
                {
                    return false;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                VerifySection(134u << 3);

                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R4 += ctx.R6;
                ctx.R0 = ctx.R4;
                // The 16- and 8-byte sections use literal lengths, so R6 keeps 600 << 0 from
                // before only until it is reloaded with 128 << 1 = 256.
                ctx.R1 = Adds(16u, 0u);
                if (!Call(Funcs.ReadRescueTeamInfo, 134291190u))
                {
                    return false;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                VerifySection(1076u);

                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R4 += 16u;
                ctx.R0 = ctx.R4;
                ctx.R1 = Adds(8u, 0u);
                if (!Call(Funcs.ReadSavedFriendAreas, 134291214u))
                {
                    return false;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                VerifySection(135u << 3);

                Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                ctx.R4 += 8u;
                ctx.R6 = 128u << 1;
                ctx.R0 = ctx.R4;
                ctx.R1 = Adds(ctx.R6, 0u);
                if (!Call(Funcs.RestoreAdventureData, 134291244u))
                {
                    return false;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                VerifySection(1084u);

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                ctx.R4 += ctx.R6;
                // R6 is loaded directly with 1428, and the mail section length 545 goes straight
                // into R1 without updating R6.
                ctx.R6 = 1428u;
                ctx.R0 = ctx.R4;
                ctx.R1 = Adds(ctx.R6, 0u);
                if (!Call(Funcs.sub_80954CC, 134291270u))
                {
                    return false;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                VerifySection(136u << 3);

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                ctx.R4 += ctx.R6;
                ctx.R1 = 545u;
                ctx.R0 = Adds(ctx.R4, 0u);
                if (!Call(Funcs.RestoreMailInfo, 134291296u))
                {
                    return false;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                VerifySection(1092u);

                return true;
            }

            // Compares the checksum returned in r0 with the one stored at the given offset.
            void VerifySection(uint checksumOffset)
            {
                // The restore routine's result in R0 is moved to R1 so R0 can load the stored word
                // at buffer + checksumOffset; a mismatch sets R7 to 3 and otherwise leaves R7 as
                // it was.
                ctx.R1 = ctx.R0;
                ctx.R2 = checksumOffset;
                ctx.R0 = Word(ctx.R5 + ctx.R2, 3489714176u);
                ctx.Z = ctx.R1 == ctx.R0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R7 = 3u;
                }
            }

            // Emulates a Thumb ADDS: N and Z from the 32-bit result, C when the unsigned sum wraps
            // (result < left), and V when both operands share a sign the result lacks. With right
            // = 0 it acts as a flag-setting move, so C and V come out clear.
            uint Adds(uint left, uint right)
            {
                uint result = left + right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = result < left;
                ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                return result;
            }

            bool Call(Action<RecompContext> callee, uint resumeAddress)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The link register gets the resume address with bit 0 set, so the callee returns
                // in Thumb state.
                ctx.R14 = resumeAddress | 1u;
                callee(ctx);
                // Without unwinding the call always counts as successful; during unwinding
                // TryResumeAt decides whether this frame carries on from resumeAddress.
                return !IsUnwinding || TryResumeAt(resumeAddress);
            }
        }
    }
}
