/*
 * Runs one update step for an object whose base address arrives in R0, on an emulated ARM context
 * whose registers, flags and stack all live in guest memory. The number in R1 picks one of ten
 * handlers through a 20-entry table in the cartridge ROM area. Most handlers either build a
 * displacement with SetVecFromDirectionSpeed and test it with sub_80AA074 or sub_80A9F94, or run
 * script helpers. Handlers leave a chosen value in the stack slot sp+0x78 (-1 meaning none) and a
 * step count in sp+0x7c. A shared tail compares that value with a cached halfword in the object
 * and calls sub_80A6EFC when it or a cached byte changed. Every guest call sets R14 first and
 * checks for unwinding afterwards, and cycle costs are charged to the Scheduler throughout.
 */
using System;
using LibRecomp;
using AGBModern;
namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Inputs are guest registers: R0 is the object base (kept in R5 for the whole body), R1
        /// the case number (moved to R3), and the low byte of R2 sign-extended into R4. R13 is the
        /// guest stack pointer and R14 the return address. The work is done through side effects on
        /// guest memory; on exit R0 holds the popped return address, not a computed result.
        /// </summary>
        public static void sub_80AAAE8(RecompContext ctx)
        {
            // The return address is captured with the Thumb bit cleared, so the final jump check
            // can compare a popped target against it directly.
            uint r14 = ctx.R14 & ~1u;
            uint tmp;
            uint cmp;
            uint r0_or_tmp;
            uint r1_or_tmp;
            uint tmp_0;
            // The entry cost is charged before any work, and pending scheduler events are serviced
            // when the cycle count has reached the next event.
            Scheduler.Cycles += 1 + (CPUTiming.ROMFetch(16, 5, 5, 1, 0));
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            // Pushes R4–R7 and the return address as five words just below the current stack
            // pointer; the stack pointer itself is only lowered after the stores.
            uint r13 = ctx.R13;
            uint r13_0 = (r13 - 0x00000014);
            Memory.Write32(r13_0 + 0x00000000, ctx.R4);
            Memory.Write32(r13_0 + 0x00000004, ctx.R5);
            Memory.Write32(r13_0 + 0x00000008, ctx.R6);
            Memory.Write32(r13_0 + 0x0000000c, ctx.R7);
            Memory.Write32(r13_0 + 0x00000010, ctx.R14);
            Scheduler.Cycles -= (CPUTiming.SequentialSaving(r13_0, 5));
            ctx.R13 = ((r13 - 0x00000014));
            // R10, R9 and R8 are staged through R7, R6 and R5 and then pushed as three words, so
            // the frame holds saved R8, R9, R10 in that order. The epilogue pops them back through
            // R3–R5 in the same order.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint r13_1 = ctx.R13;
            uint r13_2 = (r13_1 - 0x0000000c);
            Memory.Write32(r13_2 + 0x00000000, ctx.R5);
            Memory.Write32(r13_2 + 0x00000004, ctx.R6);
            Memory.Write32(r13_2 + 0x00000008, ctx.R7);
            Scheduler.Cycles -= (CPUTiming.SequentialSaving(r13_2, 3));
            ctx.R13 = ((r13_1 - 0x0000000c));
            // Reserves 0x80 bytes of locals. In total the stack drops 0x14 + 0xc + 0x80 = 0xa0
            // bytes, and the epilogue raises it by 0x80 + 0xc + 0x10 + 0x4 = 0xa0 bytes, so the
            // frame balances on every path that reaches it.
            ctx.R13 = (ctx.R13 - 0x00000080);
            // Example of the sign extension: R2 = 0x1FF becomes 0xFF000000 after the left shift,
            // and the arithmetic right shift gives 0xFFFFFFFF, which is -1. R2 = 0x7F stays 0x7F.
            ctx.R5 = ctx.R0;
            ctx.R3 = ctx.R1;
            ctx.R2 = (ctx.R2 << 24);
            ctx.R4 = (uint)((int)(ctx.R2) >> 24);
            // Seeds sp+0x78 with -1. Unless a handler overwrites it, the tail reads -1 and skips
            // straight to the cached-byte check.
            ctx.R0 = 0x00000001;
            ctx.R0 = (0u - ctx.R0);
            Memory.Write32((ctx.R13 + 0x00000078), ctx.R0);
            // 0xaf << 1 = 0x15E and 0xc0 << 2 = 0x300, so the halfword at object+0x15E is set to
            // 0x300 on every call, before the handler runs.
            ctx.R2 = 0x000000af;
            ctx.R2 = (ctx.R2 << 1);
            ctx.R1 = (ctx.R5 + ctx.R2);
            ctx.R0 = 0x000000c0;
            ctx.R0 = (ctx.R0 << 2);
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            // 0xb0 << 1 = 0x160; the halfword there is set to 1. R6 only serves as the offset here
            // and is overwritten by later handlers.
            ctx.R6 = 0x000000b0;
            ctx.R6 = (ctx.R6 << 1);
            ctx.R1 = (ctx.R5 + ctx.R6);
            ctx.R0 = 0x00000001;
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            // Reading back the -1 just stored gives the compare value. The byte at object+0x142 is
            // written only when R4 is not -1, so a -1 input leaves the previous byte in place.
            ctx.R0 = Loads.Word((ctx.R13 + 0x00000078), 3489910787u);
            tmp = (ctx.R4 - ctx.R0);
            ctx.Z = (tmp == 0x0);
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 0, 0, 0);
                // 0xa1 << 1 = 0x142. Only R4's low byte is stored, which is the original byte of
                // R2.
                ctx.R1 = 0x000000a1;
                ctx.R1 = (ctx.R1 << 1);
                ctx.R0 = (ctx.R5 + ctx.R1);
                Memory.Write8(ctx.R0, (byte)ctx.R4);
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // The case number is made zero-based. The unsigned test below sends anything above
            // 0x13 to the default handler. R1 = 0 wraps to 0xFFFFFFFF and fails, and R1 = 20 gives
            // 0x13, the last valid index.
            ctx.R0 = (ctx.R3 - 0x00000001);
            uint r0_1 = ctx.R0;
            uint tmp_1 = 0x00000013;
            cmp = (r0_1 - tmp_1);
            ctx.Z = (cmp == 0x0);
            ctx.C = (r0_1 >= tmp_1);
            // Goes on to the table when the index is below 0x13 (carry clear) or equal to it (zero
            // set), which together form an unsigned "at most 19".
            if ((!ctx.C || ctx.Z))
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_0eb8;
            }

            // Each table entry is one word. For example, case 3 reads index 2 at 0x080aab3c + 8 =
            // 0x080aab44.
            Scheduler.Cycles += 2 + (CPUTiming.ROMFetch(2, 1, 2, 0, 2));
            ctx.R0 = (ctx.R0 << 2);
            ctx.R1 = 0x080aab3c;
            ctx.R0 = (ctx.R0 + ctx.R1);
            ctx.R0 = Loads.Word(ctx.R0, 2872879932u);
            uint switch_on_r3 = ctx.R0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The table word is matched with its Thumb bit cleared, because that bit only marks
            // the instruction set and is not part of the target address. Twenty table slots share
            // these ten targets.
            switch (switch_on_r3 & ~1u)
            {
                case 0x080aab8c:
                    goto label_0b8c;
                case 0x080aab9e:
                    goto label_0b9e;
                case 0x080aac9c:
                    goto label_0c9c;
                case 0x080aad60:
                    goto label_0d60;
                case 0x080aad7c:
                    goto label_0d7c;
                case 0x080aadf4:
                    goto label_0df4;
                case 0x080aae06:
                    goto label_0e06;
                case 0x080aae32:
                    goto label_0e32;
                case 0x080aae9c:
                    goto label_0e9c;
                case 0x080aaeb8:
                    goto label_0eb8;
                default:
                    // Raised when the table yields an address outside the ten handler starts; the
                    // error carries the function name, the address of the dispatching instruction
                    // and the raw word read.
                    throw Recomp.SwitchError("sub_80AAAE8", 0x080aab36, switch_on_r3);
            }

            // Handler: clears the word at object+0x164 (0xb2 << 1), sets the chosen value to 0x300
            // and takes the common finish, which calls sub_80AAF68 with 0.
            label_0b8c:
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 2, 2, 0, 0);
            ctx.R4 = 0x000000b2;
            ctx.R4 = (ctx.R4 << 1);
            ctx.R1 = (ctx.R5 + ctx.R4);
            ctx.R0 = 0x00000000;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R6 = 0x000000c0;
            ctx.R6 = (ctx.R6 << 2);
            Memory.Write32((ctx.R13 + 0x00000078), ctx.R6);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label_finish;

            // Handler: with R4 equal to -1 it skips the movement code and lands in the block after
            // this if/else, which clears object+0x164 and picks 0x807.
            label_0b9e:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0x00000001;
            ctx.R0 = (0u - ctx.R0);
            tmp = ctx.R4 - ctx.R0;
            ctx.Z = (tmp == 0x0);
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                // R6 starts at 0 so that a zero-step loop exits with a result other than 2 and
                // reaches the success call instead of the blocked path.
                ctx.R6 = 0x00000000;
                ctx.R0 = 0x000000b2;
                ctx.R0 = (ctx.R0 << 1);
                ctx.R1 = (ctx.R5 + ctx.R0);
                // Marks the object with 4 at object+0x164; the no-movement path below resets it to
                // 0.
                ctx.R0 = 0x00000004;
                Memory.Write32(ctx.R1, ctx.R0);
                // Picks the value and step count from the case number: 7 gives 0x800 with 2 steps,
                // 6 gives 0x900 with 1 step, 8 gives 0xA00 with 4 steps, and any other number that
                // reaches here gives 0x807 with no steps.
                cmp = ctx.R3 - 0x00000007;
                ctx.Z = (cmp == 0x0);
                if ((ctx.Z))
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    r0_or_tmp = ctx.R3;
                    r1_or_tmp = 0x00000007;
                    cmp = r0_or_tmp - r1_or_tmp;
                    ctx.Z = (cmp == 0x0);
                    ctx.C = (r0_or_tmp >= r1_or_tmp);
                    // The unsigned compare splits the remaining numbers into those above 7 (only 8
                    // is accepted there) and those below it (only 6 is accepted there).
                    if ((ctx.C && !ctx.Z))
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        cmp = ctx.R3 - 0x00000006;
                        ctx.Z = (cmp == 0x0);
                        if ((ctx.Z))
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto label_speed900;
                        }

                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label_noMove;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    cmp = ctx.R3 - 0x00000008;
                    ctx.Z = (cmp == 0x0);
                    if ((ctx.Z))
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label_speedA00;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_noMove;
                    // 0x90 << 4 = 0x900; one probe step is stored in sp+0x7c.
                    label_speed900:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 2, 2, 0, 0);
                    ctx.R1 = 0x00000090;
                    ctx.R1 = (ctx.R1 << 4);
                    Memory.Write32((ctx.R13 + 0x00000078), ctx.R1);
                    ctx.R2 = 0x00000001;
                    Memory.Write32((ctx.R13 + 0x0000007c), ctx.R2);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_setVector;
                }

                // Case number 7: 0x80 << 4 = 0x800 with two probe steps.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 2, 2, 0, 0);
                ctx.R3 = 0x00000080;
                ctx.R3 = (ctx.R3 << 4);
                Memory.Write32((ctx.R13 + 0x00000078), ctx.R3);
                ctx.R0 = 0x00000002;
                Memory.Write32((ctx.R13 + 0x0000007c), ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_setVector;
                // 0xa0 << 4 = 0xA00 with four probe steps.
                label_speedA00:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 2, 2, 0, 0);
                ctx.R1 = 0x000000a0;
                ctx.R1 = (ctx.R1 << 4);
                Memory.Write32((ctx.R13 + 0x00000078), ctx.R1);
                ctx.R2 = 0x00000004;
                Memory.Write32((ctx.R13 + 0x0000007c), ctx.R2);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_setVector;
                // Clears object+0x164 again and stores 0x807 with a step count of 0. The step loop
                // then exits at once with R6 still 0, and control reaches the call that passes 1
                // to sub_80AAF68.
                label_noMove:
                Scheduler.Cycles += 1 + (CPUTiming.ROMFetch(5, 3, 1, 2, 0));
                ctx.R3 = 0x000000b2;
                ctx.R3 = (ctx.R3 << 1);
                ctx.R1 = (ctx.R5 + ctx.R3);
                ctx.R0 = 0x00000000;
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R0 = 0x00000807;
                Memory.Write32((ctx.R13 + 0x00000078), ctx.R0);
                ctx.R1 = 0x00000000;
                Memory.Write32((ctx.R13 + 0x0000007c), ctx.R1);
                // Calls SetVecFromDirectionSpeed with R0 = sp+0x28 as the output, R1 = R4 and R2 =
                // 0x80 << 1 = 0x100. The two words written at sp+0x28 and sp+0x2c are read back
                // afterwards.
                label_setVector:
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R2 = 0x00000080;
                ctx.R2 = (ctx.R2 << 1);
                ctx.R0 = (ctx.R13 + 0x00000028);
                r0_or_tmp = ctx.R4;
                r1_or_tmp = 0x00000000;
                tmp_0 = r0_or_tmp + r1_or_tmp;
                // These flags describe R4 plus zero. Carry and overflow therefore always come out
                // false, and N and Z follow R4's sign and zero.
                ctx.N = ((int)(tmp_0) < 0);
                ctx.Z = (tmp_0 == 0x0);
                ctx.C = (tmp_0 < r0_or_tmp);
                ctx.V = ((int)((r0_or_tmp ^ tmp_0) & (r1_or_tmp ^ tmp_0)) < 0);
                ctx.R1 = tmp_0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 is set to the return address with the Thumb bit, 0x080aac09. The resume
                // address passed afterwards is the same value with that bit cleared.
                ctx.R14 = 0x080aac09;
                Funcs.SetVecFromDirectionSpeed(ctx);
                // If the callee started an unwind and this method cannot resume at the given
                // return address, the method returns at once without running the rest of its body
                // or its epilogue.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080aac08))
                {
                    return;
                }

                // The computed vector is copied from sp+0x28 to sp+0x38, which the probes read as
                // the full displacement. R10 becomes the step counter, and R9 and R8 point at the
                // two axis-only scratch vectors at sp+0x40 and sp+0x30.
                Scheduler.Cycles += 2 + (CPUTiming.ROMFetch(6, 0, 1, 3, 1));
                ctx.R0 = Loads.Word((ctx.R13 + 0x00000028), 2416873486u);
                ctx.R1 = Loads.Word((ctx.R13 + 0x0000002c), 2433716495u);
                Memory.Write32((ctx.R13 + 0x00000038), ctx.R0);
                Memory.Write32((ctx.R13 + 0x0000003c), ctx.R1);
                ctx.R2 = 0x00000000;
                ctx.R10 = ctx.R2;
                ctx.R3 = (ctx.R13 + 0x00000040);
                ctx.R9 = ctx.R3;
                ctx.R4 = (ctx.R13 + 0x00000030);
                ctx.R8 = ctx.R4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_stepLoop;
                // Reached only after the second probe returned something other than 2. With result
                // 1 a third probe is tried; any other result moves on to the next step.
                label_retryCheck:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Services scheduler events on this backward path, so a long probe loop cannot
                // hold off pending events.
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }

                cmp = (ctx.R6 - 0x00000001);
                ctx.Z = (cmp == 0x0);
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + (CPUTiming.ROMFetch(3, 1, 2, 1, 1));
                    // Builds the third candidate at sp+0x30: the first word of the full vector
                    // and, for the second word, R7, which was set to 0 before the second probe.
                    // The probe therefore tests only the first component.
                    ctx.R0 = Loads.Word((ctx.R13 + 0x00000038), 1179010630u);
                    Memory.Write32((ctx.R13 + 0x00000030), ctx.R0);
                    // R6 briefly holds the scratch pointer; it is replaced by the probe result
                    // right after the call.
                    ctx.R6 = ctx.R8;
                    Memory.Write32((ctx.R6 + 0x00000004), ctx.R7);
                    r0_or_tmp = ctx.R5;
                    r1_or_tmp = 0x00000000;
                    tmp_0 = r0_or_tmp + r1_or_tmp;
                    ctx.N = ((int)(tmp_0) < 0);
                    ctx.Z = (tmp_0 == 0x0);
                    ctx.C = (tmp_0 < r0_or_tmp);
                    ctx.V = ((int)((r0_or_tmp ^ tmp_0) & (r1_or_tmp ^ tmp_0)) < 0);
                    ctx.R0 = tmp_0;
                    ctx.R1 = ctx.R8;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080aac39;
                    Funcs.sub_80AA074(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080aac38))
                    {
                        return;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // A result of 2 from any probe means the move is blocked: the chosen value
                    // becomes -1 and the finish call gets 0.
                    ctx.R6 = ctx.R0;
                    cmp = ctx.R6 - 0x00000002;
                    ctx.Z = (cmp == 0x0);
                    if ((ctx.Z))
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label_blocked;
                    }
                }

                // Increments the step counter and re-tests it against the step count, servicing
                // events on the way round.
                label_nextStep:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }

                ctx.R0 = 0x00000001;
                ctx.R10 = (ctx.R10 + ctx.R0);
                // The step count is reloaded from sp+0x7c on each pass. N == V after R10 - R1
                // means R10 >= R1 as signed numbers. Example with 2 steps: R10 = 0 gives -2 (N
                // set, V clear) and runs a step; R10 = 2 gives 0 and exits.
                label_stepLoop:
                Scheduler.Cycles += 1 + (CPUTiming.ROMFetch(1, 0, 1, 0, 1));
                ctx.R1 = Loads.Word((ctx.R13 + 0x0000007c), 3658865173u);
                r0_or_tmp = ctx.R10;
                r1_or_tmp = ctx.R1;
                tmp_0 = r0_or_tmp - r1_or_tmp;
                ctx.N = ((int)(tmp_0) < 0);
                ctx.V = ((int)((r0_or_tmp ^ r1_or_tmp) & (r0_or_tmp ^ tmp_0)) < 0);
                if ((ctx.N == ctx.V))
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // First probe of a step: sub_80AA074(object, sp+0x38) with the full vector. R4
                    // keeps the pointer so the second word can be read from it below.
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R4 = (ctx.R13 + 0x00000038);
                    ctx.R0 = ctx.R5;
                    r0_or_tmp = ctx.R4;
                    r1_or_tmp = 0x00000000;
                    tmp_0 = r0_or_tmp + r1_or_tmp;
                    ctx.N = ((int)(tmp_0) < 0);
                    ctx.Z = (tmp_0 == 0x0);
                    ctx.C = (tmp_0 < r0_or_tmp);
                    ctx.V = ((int)((r0_or_tmp ^ tmp_0) & (r1_or_tmp ^ tmp_0)) < 0);
                    ctx.R1 = tmp_0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080aac53;
                    Funcs.sub_80AA074(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080aac52))
                    {
                        return;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R6 = ctx.R0;
                    cmp = ctx.R6 - 0x00000002;
                    ctx.Z = (cmp == 0x0);
                    if ((ctx.Z))
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label_blocked;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    cmp = (ctx.R6 - 0x00000001);
                    ctx.Z = (cmp == 0x0);
                    // Results other than 1 and 2 count as a finished step. Result 1 goes on to try
                    // the second component alone.
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label_nextStep;
                    }

                    // The second candidate at sp+0x40 is (0, second word of the full vector). R7 =
                    // 0 supplies the zero here and is reused by the third candidate.
                    Scheduler.Cycles += 1 + (CPUTiming.ROMFetch(4, 2, 2, 1, 0));
                    ctx.R7 = 0x00000000;
                    Memory.Write32((ctx.R13 + 0x00000040), ctx.R7);
                    ctx.R0 = Loads.Word((ctx.R4 + 0x00000004), 1615880272u);
                    ctx.R2 = ctx.R9;
                    Memory.Write32((ctx.R2 + 0x00000004), ctx.R0);
                    r0_or_tmp = ctx.R5;
                    r1_or_tmp = 0x00000000;
                    tmp_0 = r0_or_tmp + r1_or_tmp;
                    ctx.N = ((int)(tmp_0) < 0);
                    ctx.Z = (tmp_0 == 0x0);
                    ctx.C = (tmp_0 < r0_or_tmp);
                    ctx.V = ((int)((r0_or_tmp ^ tmp_0) & (r1_or_tmp ^ tmp_0)) < 0);
                    ctx.R0 = tmp_0;
                    ctx.R1 = ctx.R9;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080aac6f;
                    Funcs.sub_80AA074(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080aac6e))
                    {
                        return;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R6 = ctx.R0;
                    cmp = (ctx.R6 - 0x00000002);
                    ctx.Z = (cmp == 0x0);
                    // A second-probe result other than 2 goes to the third-probe check. A result
                    // of 2 falls through to the test below and then to the blocked path.
                    if ((!ctx.Z))
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label_retryCheck;
                    }
                }

                // After the loop R6 is never 2, because every result of 2 jumps to the blocked
                // path, so only the fall-through from the second probe reaches that path from
                // here.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                cmp = (ctx.R6 - 0x00000002);
                ctx.Z = (cmp == 0x0);
                if ((!ctx.Z))
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_finishMove;
                }

                // Sets R3 to -1 and stores it through the shared slot-store, so the tail sees -1
                // and skips the value comparison.
                label_blocked:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R3 = 0x00000001;
                ctx.R3 = (0u - ctx.R3);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_storeSpeed;
                // Success path of the step loop: calls sub_80AAF68(object, 1). N and Z here come
                // from loading the constant 1, not from the object address.
                label_finishMove:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                r0_or_tmp = ctx.R5;
                r1_or_tmp = 0x00000000;
                tmp_0 = r0_or_tmp + r1_or_tmp;
                ctx.C = (tmp_0 < r0_or_tmp);
                ctx.V = ((int)((r0_or_tmp ^ tmp_0) & (r1_or_tmp ^ tmp_0)) < 0);
                ctx.R0 = tmp_0;
                tmp = 0x00000001;
                ctx.N = ((int)(tmp) < 0);
                ctx.Z = (tmp == 0x0);
                ctx.R1 = tmp;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080aac87;
                Funcs.sub_80AAF68(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080aac86))
                {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_updateAnimation;
            }

            // Reached by the stepping handler when R4 was -1: clears object+0x164, picks 0x807 and
            // takes the common finish without any probing.
            Scheduler.Cycles += 1 + (CPUTiming.ROMFetch(5, 2, 1, 2, 0));
            ctx.R4 = 0x000000b2;
            ctx.R4 = (ctx.R4 << 1);
            ctx.R1 = (ctx.R5 + ctx.R4);
            ctx.R0 = 0x00000000;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R6 = 0x00000807;
            Memory.Write32((ctx.R13 + 0x00000078), ctx.R6);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label_finish;

            // Handler: same shape as the stepping handler, but the number of passes goes in R9
            // rather than the stack, and the probes go through sub_80A9F94. With R4 equal to -1 it
            // falls through to the next handler's code, which clears object+0x164 and picks 0x807.
            label_0c9c:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0x00000001;
            ctx.R0 = (0u - ctx.R0);
            tmp = ctx.R4 - ctx.R0;
            ctx.Z = (tmp == 0x0);
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                ctx.R0 = 0x000000b2;
                ctx.R0 = (ctx.R0 << 1);
                ctx.R1 = (ctx.R5 + ctx.R0);
                ctx.R0 = 0x00000004;
                Memory.Write32(ctx.R1, ctx.R0);
                // Choice by case number: 4 gives 0x800 with 2 passes, 3 gives 0x900 with 1, 5
                // gives 0xA00 with 4, and any other number gives 0x807 with 0 passes.
                cmp = ctx.R3 - 0x00000004;
                ctx.Z = (cmp == 0x0);
                if ((ctx.Z))
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    r0_or_tmp = ctx.R3;
                    r1_or_tmp = 0x00000004;
                    cmp = r0_or_tmp - r1_or_tmp;
                    ctx.Z = (cmp == 0x0);
                    ctx.C = (r0_or_tmp >= r1_or_tmp);
                    if ((ctx.C && !ctx.Z))
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        cmp = ctx.R3 - 0x00000003;
                        ctx.Z = (cmp == 0x0);
                        if ((ctx.Z))
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto label_scanSpeed900;
                        }

                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label_scanNoMove;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    cmp = ctx.R3 - 0x00000005;
                    ctx.Z = (cmp == 0x0);
                    if ((ctx.Z))
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label_scanSpeedA00;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_scanNoMove;
                    // 0x900 with one pass; R9 holds the pass count that the scan loop and the
                    // final call both read.
                    label_scanSpeed900:
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                    ctx.R1 = 0x00000090;
                    ctx.R1 = (ctx.R1 << 4);
                    Memory.Write32((ctx.R13 + 0x00000078), ctx.R1);
                    ctx.R2 = 0x00000001;
                    ctx.R9 = ctx.R2;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_scanVector;
                }

                // Case number 4: 0x800 with two passes.
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                ctx.R3 = 0x00000080;
                ctx.R3 = (ctx.R3 << 4);
                Memory.Write32((ctx.R13 + 0x00000078), ctx.R3);
                ctx.R6 = 0x00000002;
                ctx.R9 = ctx.R6;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_scanVector;
                label_scanSpeedA00:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                ctx.R0 = 0x000000a0;
                ctx.R0 = (ctx.R0 << 4);
                Memory.Write32((ctx.R13 + 0x00000078), ctx.R0);
                ctx.R1 = 0x00000004;
                ctx.R9 = ctx.R1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_scanVector;
                // Clears object+0x164, stores 0x807 and sets R9 to 0 by copying R0, which was just
                // set to 0. The scan loop is then skipped, and sub_80AAF68 receives 0.
                label_scanNoMove:
                Scheduler.Cycles += 1 + (CPUTiming.ROMFetch(5, 2, 1, 2, 0));
                ctx.R2 = 0x000000b2;
                ctx.R2 = (ctx.R2 << 1);
                ctx.R1 = (ctx.R5 + ctx.R2);
                ctx.R0 = 0x00000000;
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R3 = 0x00000807;
                Memory.Write32((ctx.R13 + 0x00000078), ctx.R3);
                ctx.R9 = ctx.R0;
                // Same vector setup as the stepping handler, writing into sp+0x48 with R1 = R4 and
                // R2 = 0x100.
                label_scanVector:
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R2 = 0x00000080;
                ctx.R2 = (ctx.R2 << 1);
                ctx.R0 = (ctx.R13 + 0x00000048);
                r0_or_tmp = ctx.R4;
                r1_or_tmp = 0x00000000;
                tmp_0 = r0_or_tmp + r1_or_tmp;
                ctx.N = ((int)(tmp_0) < 0);
                ctx.Z = (tmp_0 == 0x0);
                ctx.C = (tmp_0 < r0_or_tmp);
                ctx.V = ((int)((r0_or_tmp ^ tmp_0) & (r1_or_tmp ^ tmp_0)) < 0);
                ctx.R1 = tmp_0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080aad03;
                Funcs.SetVecFromDirectionSpeed(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080aad02))
                {
                    return;
                }

                // Copies the vector to sp+0x50 and starts the pass counter R6 at 0.
                Scheduler.Cycles += 2 + (CPUTiming.ROMFetch(2, 0, 1, 3, 1));
                ctx.R0 = Loads.Word((ctx.R13 + 0x00000048), 2417266708u);
                ctx.R1 = Loads.Word((ctx.R13 + 0x0000004c), 2434109717u);
                Memory.Write32((ctx.R13 + 0x00000050), ctx.R0);
                Memory.Write32((ctx.R13 + 0x00000054), ctx.R1);
                ctx.R6 = 0x00000000;
                r0_or_tmp = ctx.R6;
                r1_or_tmp = ctx.R9;
                tmp_0 = r0_or_tmp - r1_or_tmp;
                ctx.N = ((int)(tmp_0) < 0);
                ctx.V = ((int)((r0_or_tmp ^ r1_or_tmp) & (r0_or_tmp ^ tmp_0)) < 0);
                // Skips the loop when 0 >= R9 as signed numbers, so no probe runs for 0 passes. A
                // positive count runs the body at least once.
                if ((ctx.N == ctx.V))
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // R8 points at the full vector and R7 at the scratch vector at sp+0x58 that
                    // holds only the second component.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = (ctx.R13 + 0x00000050);
                    ctx.R8 = ctx.R4;
                    ctx.R7 = (ctx.R13 + 0x00000058);
                    // Each pass probes the full vector. A nonzero result tries (0, second word),
                    // and a second nonzero tries (first word, 0). If all three are nonzero R9 is
                    // set to 0, which ends the loop at the next test and makes the final call
                    // receive 0.
                    while (true)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                        {
                            Recomp.HandleEvents(ctx);
                        }

                        r0_or_tmp = ctx.R5;
                        r1_or_tmp = 0x00000000;
                        tmp_0 = r0_or_tmp + r1_or_tmp;
                        ctx.N = ((int)(tmp_0) < 0);
                        ctx.Z = (tmp_0 == 0x0);
                        ctx.C = (tmp_0 < r0_or_tmp);
                        ctx.V = ((int)((r0_or_tmp ^ tmp_0) & (r1_or_tmp ^ tmp_0)) < 0);
                        ctx.R0 = tmp_0;
                        ctx.R1 = ctx.R8;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080aad1f;
                        // sub_80A9F94(object, sp+0x50). A zero result skips the narrower probes
                        // and counts the pass as done.
                        Funcs.sub_80A9F94(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080aad1e))
                        {
                            return;
                        }

                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        tmp = ctx.R0;
                        ctx.Z = (tmp == 0x0);
                        if ((ctx.Z))
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            // R4 = 0 is used for the zeroed component of both narrower candidates
                            // and as the value copied into R9 when all three probes report
                            // nonzero.
                            Scheduler.Cycles += 1 + (CPUTiming.ROMFetch(4, 1, 2, 1, 1));
                            ctx.R4 = 0x00000000;
                            Memory.Write32((ctx.R13 + 0x00000058), ctx.R4);
                            ctx.R1 = ctx.R8;
                            ctx.R0 = Loads.Word((ctx.R1 + 0x00000004), 472390696u);
                            Memory.Write32((ctx.R7 + 0x00000004), ctx.R0);
                            ctx.R0 = ctx.R5;
                            r0_or_tmp = ctx.R7;
                            r1_or_tmp = 0x00000000;
                            tmp_0 = r0_or_tmp + r1_or_tmp;
                            ctx.N = ((int)(tmp_0) < 0);
                            ctx.Z = (tmp_0 == 0x0);
                            ctx.C = (tmp_0 < r0_or_tmp);
                            ctx.V = ((int)((r0_or_tmp ^ tmp_0) & (r1_or_tmp ^ tmp_0)) < 0);
                            ctx.R1 = tmp_0;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x080aad35;
                            Funcs.sub_80A9F94(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080aad34))
                            {
                                return;
                            }

                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            tmp = ctx.R0;
                            ctx.Z = (tmp == 0x0);
                            if ((ctx.Z))
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += 1 + (CPUTiming.ROMFetch(2, 1, 2, 1, 1));
                                // The third candidate at sp+0x60 takes the first word of the full
                                // vector and 0 as its second word.
                                ctx.R0 = Loads.Word((ctx.R13 + 0x00000050), 2836965656u);
                                Memory.Write32((ctx.R13 + 0x00000060), ctx.R0);
                                ctx.R1 = (ctx.R13 + 0x00000060);
                                Memory.Write32((ctx.R1 + 0x00000004), ctx.R4);
                                r0_or_tmp = ctx.R5;
                                r1_or_tmp = 0x00000000;
                                tmp_0 = r0_or_tmp + r1_or_tmp;
                                ctx.N = ((int)(tmp_0) < 0);
                                ctx.Z = (tmp_0 == 0x0);
                                ctx.C = (tmp_0 < r0_or_tmp);
                                ctx.V = ((int)((r0_or_tmp ^ tmp_0) & (r1_or_tmp ^ tmp_0)) < 0);
                                ctx.R0 = tmp_0;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x080aad47;
                                Funcs.sub_80A9F94(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080aad46))
                                {
                                    return;
                                }

                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                tmp = ctx.R0;
                                ctx.Z = (tmp == 0x0);
                                if ((ctx.Z))
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    // Clearing the pass count makes the signed test below pass at
                                    // once. Example: with R6 becoming 1 and R9 0, 1 - 0 = 1 gives
                                    // N == V and the loop ends.
                                    ctx.R9 = ctx.R4;
                                }
                            }
                        }

                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Example with R9 = 2 and every first probe returning 0: R6 goes to 1 (1 -
                        // 2 < 0, keep going) and then to 2 (2 - 2 = 0, stop).
                        ctx.R6 = ctx.R6 + 1;
                        r0_or_tmp = ctx.R6;
                        r1_or_tmp = ctx.R9;
                        tmp_0 = r0_or_tmp - r1_or_tmp;
                        ctx.N = ((int)(tmp_0) < 0);
                        ctx.V = ((int)((r0_or_tmp ^ r1_or_tmp) & (r0_or_tmp ^ tmp_0)) < 0);
                        if (ctx.N == ctx.V)
                        {
                            break;
                        }

                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }

                // Calls sub_80AAF68(object, R9), passing the pass count, or 0 if every probe of a
                // pass reported nonzero.
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                r0_or_tmp = ctx.R5;
                r1_or_tmp = 0x00000000;
                tmp_0 = r0_or_tmp + r1_or_tmp;
                ctx.N = ((int)(tmp_0) < 0);
                ctx.Z = (tmp_0 == 0x0);
                ctx.C = (tmp_0 < r0_or_tmp);
                ctx.V = ((int)((r0_or_tmp ^ tmp_0) & (r1_or_tmp ^ tmp_0)) < 0);
                ctx.R0 = tmp_0;
                ctx.R1 = ctx.R9;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080aad5b;
                Funcs.sub_80AAF68(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080aad5a))
                {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_updateAnimation;
            }

            // Handler: clears object+0x164 and picks 0x807. The previous handler also reaches it
            // when R4 is -1, and it continues into the slot-store shared with the blocked path.
            label_0d60:
            Scheduler.Cycles += 1 + (CPUTiming.ROMFetch(5, 2, 0, 1, 0));
            ctx.R2 = 0x000000b2;
            ctx.R2 = (ctx.R2 << 1);
            ctx.R1 = (ctx.R5 + ctx.R2);
            ctx.R0 = 0x00000000;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R3 = 0x00000807;
            // Shared slot-store: R3 holds 0x807 from the code just above, or -1 from the blocked
            // path.
            label_storeSpeed:
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
            Memory.Write32((ctx.R13 + 0x00000078), ctx.R3);
            // Common finish for several handlers: calls sub_80AAF68(object, 0). N and Z reflect
            // the constant 0, and C and V are false because only zero is added to the address.
            label_finish:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            r0_or_tmp = ctx.R5;
            r1_or_tmp = 0x00000000;
            tmp_0 = r0_or_tmp + r1_or_tmp;
            ctx.C = (tmp_0 < r0_or_tmp);
            ctx.V = ((int)((r0_or_tmp ^ tmp_0) & (r1_or_tmp ^ tmp_0)) < 0);
            ctx.R0 = tmp_0;
            tmp = 0x00000000;
            ctx.N = ((int)(tmp) < 0);
            ctx.Z = (tmp == 0x0);
            ctx.R1 = tmp;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080aad77;
            Funcs.sub_80AAF68(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080aad76))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label_updateAnimation;

            // Handler: tests bit 0x80 << 5 = 0x1000 of the word at object+0x11C (0x8e << 1) to
            // choose what goes into a byte elsewhere.
            label_0d7c:
            Scheduler.Cycles += 1 + (CPUTiming.ROMFetch(7, 0, 1, 0, 1));
            ctx.R6 = 0x0000008e;
            ctx.R6 = (ctx.R6 << 1);
            ctx.R0 = (ctx.R5 + ctx.R6);
            ctx.R0 = Loads.Word(ctx.R0, 21561673u);
            ctx.R1 = 0x00000080;
            ctx.R1 = (ctx.R1 << 5);
            ctx.R0 = (ctx.R0 & ctx.R1);
            tmp = ctx.R0;
            ctx.Z = (tmp == 0x0);
            if ((ctx.Z))
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // With the bit set, loads the word stored at guest address 0x03001b80 and writes
                // R4's low byte 0x28 bytes past that value.
                Scheduler.Cycles += 2 + (CPUTiming.ROMFetch(1, 2, 2, 1, 1));
                ctx.R0 = 0x03001b80;
                ctx.R0 = Loads.Word(ctx.R0, 1879339012u);
                ctx.R0 = (ctx.R0 + 0x00000028);
                Memory.Write8(ctx.R0, (byte)ctx.R4);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_setupFacing;
            }

            // With the bit clear, the same byte is set to 0xFF instead of R4's byte.
            Scheduler.Cycles += 2 + (CPUTiming.ROMFetch(2, 2, 1, 1, 1));
            ctx.R0 = 0x03001b80;
            ctx.R0 = Loads.Word(ctx.R0, 570368511u);
            ctx.R0 = (ctx.R0 + 0x00000028);
            ctx.R1 = 0x000000ff;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            // Clears object+0x164, picks 0x800 and overwrites the byte at object+0x142 with 4,
            // replacing whatever the entry code stored there.
            label_setupFacing:
            Scheduler.Cycles += CPUTiming.ROMFetch(11, 3, 3, 0, 0);
            ctx.R1 = 0x000000b2;
            ctx.R1 = (ctx.R1 << 1);
            ctx.R0 = (ctx.R5 + ctx.R1);
            ctx.R1 = 0x00000000;
            Memory.Write32(ctx.R0, ctx.R1);
            ctx.R2 = 0x00000080;
            ctx.R2 = (ctx.R2 << 4);
            Memory.Write32((ctx.R13 + 0x00000078), ctx.R2);
            ctx.R3 = 0x000000a1;
            ctx.R3 = (ctx.R3 << 1);
            ctx.R1 = (ctx.R5 + ctx.R3);
            ctx.R0 = 0x00000004;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            // R6 = -1 serves both for comparing R4 and as the value stored into the slot when the
            // probe reports a block.
            ctx.R6 = 0x00000001;
            ctx.R6 = (0u - ctx.R6);
            tmp = ctx.R4 - ctx.R6;
            ctx.Z = (tmp == 0x0);
            if ((!ctx.Z))
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_updateAnimation;
            }

            // Builds a vector at sp+0x68 from R4 and 0x100, copies it to sp+0x70 and probes it
            // once with sub_80AA074. A result of 2 turns the chosen 0x800 back into -1.
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R2 = 0x00000080;
            ctx.R2 = (ctx.R2 << 1);
            ctx.R0 = (ctx.R13 + 0x00000068);
            r0_or_tmp = ctx.R4;
            r1_or_tmp = 0x00000000;
            tmp_0 = r0_or_tmp + r1_or_tmp;
            ctx.N = ((int)(tmp_0) < 0);
            ctx.Z = (tmp_0 == 0x0);
            ctx.C = (tmp_0 < r0_or_tmp);
            ctx.V = ((int)((r0_or_tmp ^ tmp_0) & (r1_or_tmp ^ tmp_0)) < 0);
            ctx.R1 = tmp_0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080aadd7;
            Funcs.SetVecFromDirectionSpeed(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080aadd6))
            {
                return;
            }

            Scheduler.Cycles += 2 + (CPUTiming.ROMFetch(3, 0, 1, 3, 1));
            ctx.R0 = Loads.Word((ctx.R13 + 0x00000068), 2417791004u);
            ctx.R1 = Loads.Word((ctx.R13 + 0x0000006c), 2434634013u);
            Memory.Write32((ctx.R13 + 0x00000070), ctx.R0);
            Memory.Write32((ctx.R13 + 0x00000074), ctx.R1);
            ctx.R1 = (ctx.R13 + 0x00000070);
            r0_or_tmp = ctx.R5;
            r1_or_tmp = 0x00000000;
            tmp_0 = r0_or_tmp + r1_or_tmp;
            ctx.N = ((int)(tmp_0) < 0);
            ctx.Z = (tmp_0 == 0x0);
            ctx.C = (tmp_0 < r0_or_tmp);
            ctx.V = ((int)((r0_or_tmp ^ tmp_0) & (r1_or_tmp ^ tmp_0)) < 0);
            ctx.R0 = tmp_0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080aade7;
            Funcs.sub_80AA074(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080aade6))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            cmp = ctx.R0 - 0x00000002;
            ctx.Z = (cmp == 0x0);
            if ((!ctx.Z))
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_updateAnimation;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
            Memory.Write32((ctx.R13 + 0x00000078), ctx.R6);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label_updateAnimation;

            // Handler: calls sub_80AA3F8(object, signed byte at object+0x142); the result is not
            // used.
            label_0df4:
            Scheduler.Cycles += 1 + (CPUTiming.ROMFetch(6, 0, 1, 0, 1));
            ctx.R4 = 0x000000a1;
            ctx.R4 = (ctx.R4 << 1);
            ctx.R0 = (ctx.R5 + ctx.R4);
            ctx.R1 = 0x00000000;
            ctx.R1 = (uint)((sbyte)(Memory.Read8(ctx.R0 + ctx.R1, 4160747519u)));
            r0_or_tmp = ctx.R5;
            r1_or_tmp = 0x00000000;
            tmp_0 = r0_or_tmp + r1_or_tmp;
            ctx.N = ((int)(tmp_0) < 0);
            ctx.Z = (tmp_0 == 0x0);
            ctx.C = (tmp_0 < r0_or_tmp);
            ctx.V = ((int)((r0_or_tmp ^ tmp_0) & (r1_or_tmp ^ tmp_0)) < 0);
            ctx.R0 = tmp_0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080aae05;
            Funcs.sub_80AA3F8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080aae04))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label_updateAnimation;

            // Handler: calls sub_80AA690(object, signed byte at object+0x142) and runs a script
            // only when the low byte of the result is zero.
            label_0e06:
            Scheduler.Cycles += 1 + (CPUTiming.ROMFetch(6, 0, 1, 0, 1));
            ctx.R6 = 0x000000a1;
            ctx.R6 = (ctx.R6 << 1);
            ctx.R0 = (ctx.R5 + ctx.R6);
            ctx.R1 = 0x00000000;
            ctx.R1 = (uint)((sbyte)(Memory.Read8(ctx.R0 + ctx.R1, 4160747519u)));
            r0_or_tmp = ctx.R5;
            r1_or_tmp = 0x00000000;
            tmp_0 = r0_or_tmp + r1_or_tmp;
            ctx.N = ((int)(tmp_0) < 0);
            ctx.Z = (tmp_0 == 0x0);
            ctx.C = (tmp_0 < r0_or_tmp);
            ctx.V = ((int)((r0_or_tmp ^ tmp_0) & (r1_or_tmp ^ tmp_0)) < 0);
            ctx.R0 = tmp_0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080aae17;
            Funcs.sub_80AA690(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080aae16))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low 8 bits, so a result such as 0x100 counts as
            // zero and the script runs.
            ctx.R0 = (ctx.R0 << 24);
            r0_or_tmp = ctx.R0;
            r1_or_tmp = 0x00000000;
            tmp_0 = r0_or_tmp - r1_or_tmp;
            ctx.Z = (tmp_0 == 0x0);
            ctx.C = (r0_or_tmp >= r1_or_tmp);
            ctx.V = ((int)((r0_or_tmp ^ r1_or_tmp) & (r0_or_tmp ^ tmp_0)) < 0);
            if ((!ctx.Z))
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_updateAnimation;
            }

            // Calls GetFunctionScript with R0 = 0, R1 = the stack pointer (a buffer at sp+0) and
            // R2 = 9, then passes that same buffer as R2 to _ExecutePlayerScript(object, 0,
            // buffer).
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0x00000000;
            ctx.R1 = ctx.R13;
            tmp = 0x00000009;
            ctx.N = ((int)(tmp) < 0);
            ctx.Z = (tmp == 0x0);
            ctx.R2 = tmp;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080aae27;
            Funcs.GetFunctionScript(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080aae26))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            r0_or_tmp = ctx.R5;
            r1_or_tmp = 0x00000000;
            tmp_0 = r0_or_tmp + r1_or_tmp;
            ctx.C = (tmp_0 < r0_or_tmp);
            ctx.V = ((int)((r0_or_tmp ^ tmp_0) & (r1_or_tmp ^ tmp_0)) < 0);
            ctx.R0 = tmp_0;
            tmp = 0x00000000;
            ctx.N = ((int)(tmp) < 0);
            ctx.Z = (tmp == 0x0);
            ctx.R1 = tmp;
            ctx.R2 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080aae31;
            Funcs._ExecutePlayerScript(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080aae30))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label_updateAnimation;

            // Handler: calls sub_80AA8BC(object, sp+0xc, signed byte at object+0x142). The signed
            // halfword later read from sp+0xc comes from the slot passed in R1.
            label_0e32:
            Scheduler.Cycles += 1 + (CPUTiming.ROMFetch(8, 0, 1, 0, 1));
            ctx.R6 = (ctx.R13 + 0x0000000c);
            ctx.R1 = 0x000000a1;
            ctx.R1 = (ctx.R1 << 1);
            ctx.R0 = (ctx.R5 + ctx.R1);
            ctx.R2 = 0x00000000;
            ctx.R2 = (uint)((sbyte)(Memory.Read8(ctx.R0 + ctx.R2, 472980529u)));
            ctx.R0 = ctx.R5;
            r0_or_tmp = ctx.R6;
            r1_or_tmp = 0x00000000;
            tmp_0 = r0_or_tmp + r1_or_tmp;
            ctx.N = ((int)(tmp_0) < 0);
            ctx.Z = (tmp_0 == 0x0);
            ctx.C = (tmp_0 < r0_or_tmp);
            ctx.V = ((int)((r0_or_tmp ^ tmp_0) & (r1_or_tmp ^ tmp_0)) < 0);
            ctx.R1 = tmp_0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080aae47;
            Funcs.sub_80AA8BC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080aae46))
            {
                return;
            }

            // Only the low byte of the result decides the branch. Nonzero runs the full script
            // sequence; zero calls only the text handler with a third argument of 0.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = (ctx.R0 << 24);
            r0_or_tmp = ctx.R0;
            r1_or_tmp = 0x00000000;
            tmp_0 = r0_or_tmp - r1_or_tmp;
            ctx.Z = (tmp_0 == 0x0);
            ctx.C = (r0_or_tmp >= r1_or_tmp);
            ctx.V = ((int)((r0_or_tmp ^ r1_or_tmp) & (r0_or_tmp ^ tmp_0)) < 0);
            if ((ctx.Z))
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // Fills a script buffer at sp+0x10 through GetFunctionScript(0, sp+0x10, 6); R4
                // keeps the buffer address for the next call.
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R4 = (ctx.R13 + 0x00000010);
                ctx.R0 = 0x00000000;
                r0_or_tmp = ctx.R4;
                r1_or_tmp = 0x00000000;
                tmp_0 = r0_or_tmp + r1_or_tmp;
                ctx.C = (tmp_0 < r0_or_tmp);
                ctx.V = ((int)((r0_or_tmp ^ tmp_0) & (r1_or_tmp ^ tmp_0)) < 0);
                ctx.R1 = tmp_0;
                tmp = 0x00000006;
                ctx.N = ((int)(tmp) < 0);
                ctx.Z = (tmp == 0x0);
                ctx.R2 = tmp;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080aae59;
                Funcs.GetFunctionScript(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080aae58))
                {
                    return;
                }

                // Calls GroundLives_ExecuteScript with R0 = signed halfword at sp+0xc, R1 =
                // object+0x40 and R2 = the buffer at sp+0x10.
                Scheduler.Cycles += 1 + (CPUTiming.ROMFetch(5, 0, 1, 0, 1));
                ctx.R2 = 0x00000000;
                ctx.R0 = Loads.SignedHalfword((ctx.R6 + ctx.R2), 826290496u);
                ctx.R1 = ctx.R5;
                ctx.R1 = (ctx.R1 + 0x00000040);
                r0_or_tmp = ctx.R4;
                r1_or_tmp = 0x00000000;
                tmp_0 = r0_or_tmp + r1_or_tmp;
                ctx.N = ((int)(tmp_0) < 0);
                ctx.Z = (tmp_0 == 0x0);
                ctx.C = (tmp_0 < r0_or_tmp);
                ctx.V = ((int)((r0_or_tmp ^ tmp_0) & (r1_or_tmp ^ tmp_0)) < 0);
                ctx.R2 = tmp_0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080aae67;
                Funcs.GroundLives_ExecuteScript(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080aae66))
                {
                    return;
                }

                // Calls _ExecutePlayerScript(object, 0, 0), unlike the other handlers, which pass
                // a filled buffer as the third argument.
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                r0_or_tmp = ctx.R5;
                r1_or_tmp = 0x00000000;
                tmp_0 = r0_or_tmp + r1_or_tmp;
                ctx.C = (tmp_0 < r0_or_tmp);
                ctx.V = ((int)((r0_or_tmp ^ tmp_0) & (r1_or_tmp ^ tmp_0)) < 0);
                ctx.R0 = tmp_0;
                ctx.R1 = 0x00000000;
                tmp = 0x00000000;
                ctx.N = ((int)(tmp) < 0);
                ctx.Z = (tmp == 0x0);
                ctx.R2 = tmp;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080aae71;
                Funcs._ExecutePlayerScript(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080aae70))
                {
                    return;
                }

                // Reloads the signed halfword from sp+0xc for sub_80A8E9C; R3 is zeroed just
                // before the call.
                Scheduler.Cycles += 1 + (CPUTiming.ROMFetch(1, 0, 2, 0, 1));
                tmp = 0x00000000;
                ctx.N = ((int)(tmp) < 0);
                ctx.Z = (tmp == 0x0);
                ctx.R3 = tmp;
                ctx.R0 = Loads.SignedHalfword((ctx.R6 + ctx.R3), 4161992722u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080aae79;
                Funcs.sub_80A8E9C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080aae78))
                {
                    return;
                }

                // The result of sub_80A8E9C becomes R2 for ScriptSpecialTextHandler2(7, 0,
                // result).
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                r0_or_tmp = ctx.R0;
                r1_or_tmp = 0x00000000;
                tmp_0 = r0_or_tmp + r1_or_tmp;
                ctx.C = (tmp_0 < r0_or_tmp);
                ctx.V = ((int)((r0_or_tmp ^ tmp_0) & (r1_or_tmp ^ tmp_0)) < 0);
                ctx.R2 = tmp_0;
                ctx.R0 = 0x00000007;
                tmp = 0x00000000;
                ctx.N = ((int)(tmp) < 0);
                ctx.Z = (tmp == 0x0);
                ctx.R1 = tmp;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080aae83;
                Funcs.ScriptSpecialTextHandler2(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080aae82))
                {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_afterScript;
            }

            // Zero-result path: ScriptSpecialTextHandler2(7, 0, 0) with nothing else run first.
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0x00000007;
            ctx.R1 = 0x00000000;
            tmp = 0x00000000;
            ctx.N = ((int)(tmp) < 0);
            ctx.Z = (tmp == 0x0);
            ctx.R2 = tmp;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080aae8f;
            Funcs.ScriptSpecialTextHandler2(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080aae8e))
            {
                return;
            }

            // Both script paths end with sub_809CD8C(object+0x120, 5), where 0x90 << 1 = 0x120.
            label_afterScript:
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R4 = 0x00000090;
            ctx.R4 = (ctx.R4 << 1);
            r0_or_tmp = ctx.R5;
            r1_or_tmp = ctx.R4;
            tmp_0 = r0_or_tmp + r1_or_tmp;
            ctx.C = (tmp_0 < r0_or_tmp);
            ctx.V = ((int)((r0_or_tmp ^ tmp_0) & (r1_or_tmp ^ tmp_0)) < 0);
            ctx.R0 = tmp_0;
            tmp = 0x00000005;
            ctx.N = ((int)(tmp) < 0);
            ctx.Z = (tmp == 0x0);
            ctx.R1 = tmp;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080aae9b;
            Funcs.sub_809CD8C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080aae9a))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label_updateAnimation;

            // Handler: GetFunctionScript(0, sp+0x1c, 0x195) fills a buffer, and
            // _ExecutePlayerScript(object, 0, that buffer) runs it.
            label_0e9c:
            Scheduler.Cycles += 1 + (CPUTiming.ROMFetch(5, 1, 1, 0, 1));
            ctx.R4 = (ctx.R13 + 0x0000001c);
            ctx.R2 = 0x00000195;
            ctx.R0 = 0x00000000;
            r0_or_tmp = ctx.R4;
            r1_or_tmp = 0x00000000;
            tmp_0 = r0_or_tmp + r1_or_tmp;
            ctx.N = ((int)(tmp_0) < 0);
            ctx.Z = (tmp_0 == 0x0);
            ctx.C = (tmp_0 < r0_or_tmp);
            ctx.V = ((int)((r0_or_tmp ^ tmp_0) & (r1_or_tmp ^ tmp_0)) < 0);
            ctx.R1 = tmp_0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080aaea9;
            Funcs.GetFunctionScript(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080aaea8))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R5;
            ctx.R1 = 0x00000000;
            r0_or_tmp = ctx.R4;
            r1_or_tmp = 0x00000000;
            tmp_0 = r0_or_tmp + r1_or_tmp;
            ctx.N = ((int)(tmp_0) < 0);
            ctx.Z = (tmp_0 == 0x0);
            ctx.C = (tmp_0 < r0_or_tmp);
            ctx.V = ((int)((r0_or_tmp ^ tmp_0) & (r1_or_tmp ^ tmp_0)) < 0);
            ctx.R2 = tmp_0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080aaeb3;
            Funcs._ExecutePlayerScript(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080aaeb2))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label_updateAnimation;

            // Default handler, also used for case numbers 0 and above 20: calls
            // sub_80AAF68(object, 0) and falls straight into the shared tail.
            label_0eb8:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            r0_or_tmp = ctx.R5;
            r1_or_tmp = 0x00000000;
            tmp_0 = r0_or_tmp + r1_or_tmp;
            ctx.C = (tmp_0 < r0_or_tmp);
            ctx.V = ((int)((r0_or_tmp ^ tmp_0) & (r1_or_tmp ^ tmp_0)) < 0);
            ctx.R0 = tmp_0;
            tmp = 0x00000000;
            ctx.N = ((int)(tmp) < 0);
            ctx.Z = (tmp == 0x0);
            ctx.R1 = tmp;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080aaec1;
            Funcs.sub_80AAF68(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080aaec0))
            {
                return;
            }

            // Shared tail. A chosen value of -1 skips to the cached-byte check. Otherwise the
            // value is compared with the signed halfword at object+0x168 (0xb4 << 1), and an equal
            // value also skips to that check.
            label_updateAnimation:
            Scheduler.Cycles += 1 + (CPUTiming.ROMFetch(3, 0, 1, 0, 1));
            ctx.R0 = 0x00000001;
            ctx.R0 = (0u - ctx.R0);
            ctx.R6 = Loads.Word((ctx.R13 + 0x00000078), 3491549212u);
            tmp = ctx.R6 - ctx.R0;
            ctx.Z = (tmp == 0x0);
            if ((ctx.Z))
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + (CPUTiming.ROMFetch(5, 0, 1, 0, 1));
                ctx.R0 = 0x000000b4;
                ctx.R0 = (ctx.R0 << 1);
                ctx.R2 = (ctx.R5 + ctx.R0);
                ctx.R1 = 0x00000000;
                ctx.R0 = Loads.SignedHalfword((ctx.R2 + ctx.R1), 3491090453u);
                tmp = ctx.R6 - ctx.R0;
                ctx.Z = (tmp == 0x0);
                if ((ctx.Z))
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // The value changed: clears the byte at object+0x15C, stores the new value at
                    // object+0x168 and copies the byte at object+0x142 into object+0x15D. Example:
                    // chosen 0x800 against a stored 0x300 takes this path.
                    Scheduler.Cycles += 3 + (CPUTiming.ROMFetch(9, 3, 6, 1, 2));
                    ctx.R3 = 0x000000ae;
                    ctx.R3 = (ctx.R3 << 1);
                    ctx.R1 = (ctx.R5 + ctx.R3);
                    ctx.R0 = 0x00000000;
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                    ctx.R4 = 0x000000b8;
                    ctx.R4 = (ctx.R4 << 1);
                    // R0 = object+0x170 (0xb8 << 1) is the first argument of sub_80A6EFC. R2 still
                    // points at object+0x168 for the halfword store.
                    ctx.R0 = (ctx.R5 + ctx.R4);
                    Memory.Write16(ctx.R2, (ushort)ctx.R6);
                    ctx.R1 = 0x000000a1;
                    ctx.R1 = (ctx.R1 << 1);
                    ctx.R3 = (ctx.R5 + ctx.R1);
                    ctx.R1 = Memory.Read8(ctx.R3, 422189354u);
                    // 0x170 - 0x13 = 0x15D, the cache byte that remembers the last byte passed
                    // along.
                    ctx.R4 = (ctx.R4 - 0x00000013);
                    r0_or_tmp = ctx.R5;
                    r1_or_tmp = ctx.R4;
                    tmp_0 = r0_or_tmp + r1_or_tmp;
                    ctx.C = (tmp_0 < r0_or_tmp);
                    ctx.V = ((int)((r0_or_tmp ^ tmp_0) & (r1_or_tmp ^ tmp_0)) < 0);
                    ctx.R2 = tmp_0;
                    Memory.Write8(ctx.R2, (byte)ctx.R1);
                    tmp = 0x00000000;
                    ctx.N = ((int)(tmp) < 0);
                    ctx.Z = (tmp == 0x0);
                    ctx.R2 = tmp;
                    // The third argument is the signed byte at object+0x142, read again after
                    // copying, and the second is the chosen value reloaded from sp+0x78.
                    ctx.R2 = (uint)((sbyte)(Memory.Read8(ctx.R3 + ctx.R2, 4160485371u)));
                    ctx.R1 = Loads.Word((ctx.R13 + 0x00000078), 4294836221u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080aaf03;
                    Funcs.sub_80A6EFC(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080aaf02))
                    {
                        return;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_return;
                }
            }

            // No new value to apply. A nonzero byte at object+0x15C forces a refresh. A zero byte
            // refreshes only if the cached byte at object+0x15D differs from object+0x142; both
            // are compared as signed bytes.
            Scheduler.Cycles += 1 + (CPUTiming.ROMFetch(4, 0, 1, 0, 1));
            ctx.R6 = 0x000000ae;
            ctx.R6 = (ctx.R6 << 1);
            ctx.R2 = (ctx.R5 + ctx.R6);
            ctx.R0 = Memory.Read8(ctx.R2, 3507278092u);
            tmp = ctx.R0;
            ctx.Z = (tmp == 0x0);
            if ((!ctx.Z))
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 3 + (CPUTiming.ROMFetch(8, 1, 3, 0, 3));
                ctx.R0 = 0x0000015d;
                ctx.R1 = (ctx.R5 + ctx.R0);
                ctx.R3 = 0x000000a1;
                ctx.R3 = (ctx.R3 << 1);
                ctx.R0 = (ctx.R5 + ctx.R3);
                ctx.R1 = Memory.Read8(ctx.R1, 369694217u);
                ctx.R1 = (ctx.R1 << 24);
                ctx.R1 = (uint)((int)(ctx.R1) >> 24);
                ctx.R0 = Memory.Read8(ctx.R0, 369104384u);
                ctx.R0 = (ctx.R0 << 24);
                ctx.R0 = (uint)((int)(ctx.R0) >> 24);
                r0_or_tmp = ctx.R1;
                r1_or_tmp = ctx.R0;
                tmp_0 = r0_or_tmp - r1_or_tmp;
                ctx.N = ((int)(tmp_0) < 0);
                ctx.Z = (tmp_0 == 0x0);
                ctx.C = (r0_or_tmp >= r1_or_tmp);
                ctx.V = ((int)((r0_or_tmp ^ r1_or_tmp) & (r0_or_tmp ^ tmp_0)) < 0);
                // The bytes match, so the method returns without calling sub_80A6EFC.
                if ((ctx.Z))
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_return;
                }
            }

            // Refresh: clears object+0x15C, updates the cache at object+0x15D (0x168 - 0xb) and
            // calls sub_80A6EFC(object+0x170, stored halfword at object+0x168, signed byte at
            // object+0x142). The halfword comes from the object, not from the stack slot.
            Scheduler.Cycles += 3 + (CPUTiming.ROMFetch(10, 2, 6, 0, 3));
            ctx.R0 = 0x00000000;
            Memory.Write8(ctx.R2, (byte)ctx.R0);
            ctx.R4 = 0x000000b8;
            ctx.R4 = (ctx.R4 << 1);
            ctx.R0 = (ctx.R5 + ctx.R4);
            ctx.R6 = 0x000000b4;
            ctx.R6 = (ctx.R6 << 1);
            ctx.R1 = (ctx.R5 + ctx.R6);
            ctx.R2 = 0x00000000;
            ctx.R1 = Loads.SignedHalfword((ctx.R1 + ctx.R2), 5963867u);
            ctx.R3 = 0x000000a1;
            ctx.R3 = (ctx.R3 << 1);
            ctx.R4 = (ctx.R5 + ctx.R3);
            ctx.R2 = Memory.Read8(ctx.R4, 430643627u);
            ctx.R6 = (ctx.R6 - 0x0000000b);
            r0_or_tmp = ctx.R5;
            r1_or_tmp = ctx.R6;
            tmp_0 = r0_or_tmp + r1_or_tmp;
            ctx.C = (tmp_0 < r0_or_tmp);
            ctx.V = ((int)((r0_or_tmp ^ tmp_0) & (r1_or_tmp ^ tmp_0)) < 0);
            ctx.R3 = tmp_0;
            Memory.Write8(ctx.R3, (byte)ctx.R2);
            tmp = 0x00000000;
            ctx.N = ((int)(tmp) < 0);
            ctx.Z = (tmp == 0x0);
            ctx.R2 = tmp;
            ctx.R2 = (uint)((sbyte)(Memory.Read8(ctx.R4 + ctx.R2, 4292149204u)));
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080aaf55;
            Funcs.sub_80A6EFC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080aaf54))
            {
                return;
            }

            // Epilogue: releases the 0x80 locals, pops the saved R8–R10 through R3–R5, restores
            // R4–R7, then pops the saved return address into R0.
            label_return:
            Scheduler.Cycles += 3 + (CPUTiming.ROMFetch(3, 0, 2, 1, 2));
            ctx.R13 = (ctx.R13 + 0x00000080);
            uint r13_3 = ctx.R13;
            uint r13_4 = (r13_3 - 0x00000000);
            ctx.R3 = Memory.Read32(r13_4 + 0x00000000, 1184974497u);
            ctx.R4 = Memory.Read32(r13_4 + 0x00000004, 1184974497u);
            ctx.R5 = Memory.Read32(r13_4 + 0x00000008, 1184974497u);
            Scheduler.Cycles -= (CPUTiming.SequentialSaving(r13_4, 3));
            ctx.R13 = ((r13_3 - 0x00000000)) + (0x0000000c);
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint r13_5 = ctx.R13;
            uint r13_6 = (r13_5 - 0x00000000);
            ctx.R4 = Memory.Read32(r13_6 + 0x00000000, 1191200512u);
            ctx.R5 = Memory.Read32(r13_6 + 0x00000004, 1191200512u);
            ctx.R6 = Memory.Read32(r13_6 + 0x00000008, 1191200512u);
            ctx.R7 = Memory.Read32(r13_6 + 0x0000000c, 1191200512u);
            Scheduler.Cycles -= (CPUTiming.SequentialSaving(r13_6, 4));
            ctx.R13 = ((r13_5 - 0x00000000)) + (0x00000010);
            uint r13_7 = ctx.R13;
            uint r13_8 = (r13_7 - 0x00000000);
            ctx.R0 = Memory.Read32(r13_8 + 0x00000000, 22872413u);
            ctx.R13 = ((r13_7 - 0x00000000)) + (0x00000004);
            uint switch_on_r0 = ctx.R0;
            // Charges the cost of the jump; the low bit of the target tells whether the
            // destination is Thumb code.
            Scheduler.Cycles += CPUTiming.JumpCycles(switch_on_r0, (switch_on_r0 & 1u) != 0u);
            uint r0_or_tmp_207 = (switch_on_r0 & ~1u);
            // When the popped target equals the return address captured at entry, the C# method
            // simply returns to its caller.
            if (r0_or_tmp_207 != r14)
            {
                // Unsigned wrap turns any target below 0x080aaaea into a huge value, so only
                // targets from 0x080aaaea up to 0x080aaf67 (0x080aaaea + 0x47e = 0x080aaf68) raise
                // JumpError. Any other target goes through IndirectJump with the raw popped word.
                if (r0_or_tmp_207 - 0x080aaaea < 0x0000047e)
                {
                    throw Recomp.JumpError("sub_80AAAE8", 0x080aaf62, switch_on_r0);
                }

                Recomp.IndirectJump(ctx, switch_on_r0);
            }
        }
    }
}
