/*
 * Each method here runs an ARM-style routine on a RecompContext, which holds the registers and
 * flags. Arguments arrive in R0–R3 and results leave in R0, while R13 serves as the stack pointer
 * and R14 as the return address, pushed to and popped from Memory. Every routine adds its cost to
 * Scheduler.Cycles and calls HandleEvents once the count reaches Scheduler.NextEvent. A routine
 * that returns records R14 on entry and ends with a branch: a target equal to that address just
 * ends the method, and any other target goes to IndirectJump, or raises JumpError if it lands in
 * the guarded range. Calls between routines set R14 and invoke Funcs members directly, and
 * FatalError chains formatting calls before ending in a hang.
 */
namespace RecompiledFuncs;

using LibRecomp;
using AGBModern;
using static LibRecomp.Recomp;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Returns 0 in R0 and sets N clear and Z set, the way a flag-setting move does; C and V
        /// keep whatever values they had.
        /// </summary>
        public static void sub_8011BA8(RecompContext ctx)
        {
            // The low bit is cleared so that a return target with its mode bit set still compares
            // equal at the final branch.
            uint returnAddr = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Pending events are serviced before the body runs, as soon as the accumulated count
            // reaches the next scheduled event.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }
            {
                // PC: 0x8011BA8
                uint result = 0;  // movs
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R0 = result;
            }
            {
                uint target = ctx.R14;  // bx
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                // A target that matches the entry return address means a normal return, so the
                // method simply ends and its C# caller carries on.
                if ((target & 0xFFFFFFFEu) != returnAddr)
                {
                    // Cycle counting is already adjusted
                    if ((target & 0xFFFFFFFEu) - 134290346u < 2u)
                    {
                        throw JumpError("sub_8011BA8", 134290346u, target);
                    }
                    // Any other target is passed to IndirectJump, which continues from there
                    // instead of returning normally.
                    IndirectJump(ctx, target);
                }
            }
        }

        /// <summary>
        /// Loads a fixed constant into R0 and returns; flags and memory are left untouched.
        /// </summary>
        public static void GetNotMountText(RecompContext ctx)
        {
            uint returnAddr = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }
            ctx.R0 = 135086728u;  // ldr
            {
                uint target = ctx.R14;  // bx
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & 0xFFFFFFFEu) != returnAddr)
                {
                    // Cycle counting is already adjusted
                    if ((target & 0xFFFFFFFEu) - 134290350u < 6u)
                    {
                        throw JumpError("GetNotMountText", 134290350u, target);
                    }
                    IndirectJump(ctx, target);
                }
            }
        }

        /// <summary>
        /// Saves R14 on the stack, then calls Hang with R14 set to the address after the call. No
        /// code follows the call, so no return path is built here.
        /// </summary>
        public static void UnusedHang(RecompContext ctx)
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }
            {
                uint sp = ctx.R13;
                Memory.Write32(sp - 4, ctx.R14);  // push
                ctx.R13 = sp - 4;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Return address for the call, with the low bit set, as in every call in this file.
            ctx.R14 = 134290363u;
            Funcs.Hang(ctx);  // bl
        }

        /// <summary>
        /// Writes R1–R3 into the three words below the stack pointer, then moves R13 back up. Apart
        /// from those memory writes and the cycle charge, it returns with every register and flag
        /// as it found them.
        /// </summary>
        public static void Log(RecompContext ctx)
        {
            uint returnAddr = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }
            {
                uint sp = ctx.R13;
                uint pushAddr = sp - 12;
                Memory.Write32(pushAddr, ctx.R1);  // push
                Memory.Write32(pushAddr + 4, ctx.R2);
                Memory.Write32(pushAddr + 8, ctx.R3);
                // The three stores hit consecutive addresses, so the amount
                // CPUTiming.SequentialSaving returns for them is taken back off the count.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushAddr, 3);
                ctx.R13 = sp - 12;
            }
            // This undoes the push; the stored words stay in memory below R13.
            ctx.R13 = ctx.R13 + 12;  // add
            {
                uint target = ctx.R14;  // bx
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & 0xFFFFFFFEu) != returnAddr)
                {
                    // Cycle counting is already adjusted
                    if ((target & 0xFFFFFFFEu) - 134290370u < 4u)
                    {
                        throw JumpError("Log", 134290372u, target);
                    }
                    IndirectJump(ctx, target);
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as Log but saves only R2 and R3: two words below R13 are
        /// written and the stack pointer is restored, leaving registers and flags unchanged.
        /// </summary>
        public static void sub_8011BC8(RecompContext ctx)
        {
            uint returnAddr = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }
            {
                // PC: 0x8011BC8
                uint sp = ctx.R13;
                uint pushAddr = sp - 8;
                Memory.Write32(pushAddr, ctx.R2);  // push
                Memory.Write32(pushAddr + 4, ctx.R3);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushAddr, 2);
                ctx.R13 = sp - 8;
            }
            ctx.R13 = ctx.R13 + 8;  // add
            {
                uint target = ctx.R14;  // bx
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & 0xFFFFFFFEu) != returnAddr)
                {
                    // Cycle counting is already adjusted
                    if ((target & 0xFFFFFFFEu) - 134290378u < 4u)
                    {
                        throw JumpError("sub_8011BC8", 134290380u, target);
                    }
                    IndirectJump(ctx, target);
                }
            }
        }

        /// <summary>
        /// Does nothing beyond charging one fetch and returning. It has no self-range guard, so any
        /// foreign target goes straight to IndirectJump.
        /// </summary>
        public static void nullsub_29(RecompContext ctx)
        {
            uint returnAddr = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }
            {
                uint target = ctx.R14;  // bx
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & 0xFFFFFFFEu) != returnAddr)
                {
                    IndirectJump(ctx, target);
                }
            }
        }

        /// <summary>
        /// Identical to nullsub_29.
        /// </summary>
        public static void nullsub_30(RecompContext ctx)
        {
            uint returnAddr = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }
            {
                uint target = ctx.R14;  // bx
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & 0xFFFFFFFEu) != returnAddr)
                {
                    IndirectJump(ctx, target);
                }
            }
        }

        /// <summary>
        /// Identical to nullsub_29.
        /// </summary>
        public static void nullsub_31(RecompContext ctx)
        {
            uint returnAddr = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }
            {
                uint target = ctx.R14;  // bx
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & 0xFFFFFFFEu) != returnAddr)
                {
                    IndirectJump(ctx, target);
                }
            }
        }

        /// <summary>
        /// Identical to nullsub_29.
        /// </summary>
        public static void nullsub_32(RecompContext ctx)
        {
            uint returnAddr = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }
            {
                uint target = ctx.R14;  // bx
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & 0xFFFFFFFEu) != returnAddr)
                {
                    IndirectJump(ctx, target);
                }
            }
        }

        /// <summary>
        /// Same shape as UnusedHang: R14 is pushed, then Hang is called, with nothing after the
        /// call.
        /// </summary>
        public static void FatalErrorHang(RecompContext ctx)
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }
            {
                uint sp = ctx.R13;
                Memory.Write32(sp - 4, ctx.R14);  // push
                ctx.R13 = sp - 4;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134290407u;
            Funcs.Hang(ctx);  // bl
        }

        /// <summary>
        /// Spills R1–R3 so the variadic arguments sit in memory just above the saved R4 and R14,
        /// then reserves a 256-byte buffer at the new R13. Relative to that R13, the buffer covers
        /// offsets 0–255, the saved R4 is at 256, the saved R14 at 260, and the spilled R1, R2 and
        /// R3 at 264, 268 and 272.
        /// </summary>
        public static void FatalError(RecompContext ctx)
        {
            // The cost of everything up to the first call is charged in one step, before events
            // are checked.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 3, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }
            {
                uint sp = ctx.R13;
                uint pushAddr = sp - 12;
                Memory.Write32(pushAddr, ctx.R1);  // push
                Memory.Write32(pushAddr + 4, ctx.R2);
                Memory.Write32(pushAddr + 8, ctx.R3);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushAddr, 3);
                ctx.R13 = sp - 12;
            }
            {
                uint sp = ctx.R13;
                uint pushAddr = sp - 8;
                Memory.Write32(pushAddr, ctx.R4);  // push
                Memory.Write32(pushAddr + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushAddr, 2);
                ctx.R13 = sp - 8;
            }
            // This is the output buffer for vsprintf; R13 now points at its first byte.
            ctx.R13 = ctx.R13 - 256;  // sub
            {
                // Copies the first argument into R1 for the first call, with flags set as an add
                // of zero, so C and V always end clear.
                uint lhs = ctx.R0;
                uint rhs = 0;
                uint sum = lhs + rhs;  // adds
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0;
                ctx.C = sum < lhs;
                ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                ctx.R1 = sum;
            }
            // Reloads the spilled R1 from offset 264 into R4, which survives the call and later
            // becomes the format argument for vsprintf.
            ctx.R4 = Loads.Word(ctx.R13 + 264, 4160747519u);  // ldr
            ctx.R0 = 135086784u;  // ldr
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134290429u;
            Funcs.FatalErrorPrintFuncFileLine(ctx);  // bl
            // During an unwind, execution continues only if TryResumeAt accepts 134290428, the
            // call's return address without its low bit; otherwise the method returns at once.
            if (IsUnwinding && !TryResumeAt(134290428u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // R2 points at the spilled R2 at offset 268, so the arguments after the format are
            // handed over in stack order as vsprintf's list argument.
            ctx.R2 = ctx.R13 + 268;  // add
            ctx.R0 = ctx.R13;  // mov
            {
                uint lhs = ctx.R4;
                uint rhs = 0;
                uint sum = lhs + rhs;  // adds
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0;
                ctx.C = sum < lhs;
                ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                ctx.R1 = sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134290439u;
            // vsprintf writes into the 256-byte buffer at R13, using R4's value in R1 as the
            // format.
            Funcs.vsprintf(ctx);  // bl
            if (IsUnwinding && !TryResumeAt(134290438u))
            {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            ctx.R0 = 135086804u;  // ldr
            // The formatted buffer is passed as R1, together with another fixed constant in R0.
            ctx.R1 = ctx.R13;  // mov
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134290447u;
            Funcs.FatalErrorFormatMessage(ctx);  // bl
            if (IsUnwinding && !TryResumeAt(134290446u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134290451u;
            // Control passes to FatalErrorHang and nothing follows, so the spilled registers and
            // the buffer are never popped.
            Funcs.FatalErrorHang(ctx);  // bl
        }

        /// <summary>
        /// Returns in R0 the word stored at the fixed address 33796476. sub_8011C28 writes that
        /// same word from R0, so the two form a getter and setter pair.
        /// </summary>
        public static void sub_8011C1C(RecompContext ctx)
        {
            uint returnAddr = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }
            {
                // PC: 0x8011C1C
                ctx.R0 = 33796476u;  // ldr
                ctx.R0 = Loads.Word(ctx.R0, 0u);  // ldr
            }
            {
                uint target = ctx.R14;  // bx
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & 0xFFFFFFFEu) != returnAddr)
                {
                    // Cycle counting is already adjusted
                    if ((target & 0xFFFFFFFEu) - 134290462u < 10u)
                    {
                        throw JumpError("sub_8011C1C", 134290464u, target);
                    }
                    IndirectJump(ctx, target);
                }
            }
        }

        /// <summary>
        /// Stores R0 at 33796476 and leaves that address in R1; R0 is returned unchanged.
        /// </summary>
        public static void sub_8011C28(RecompContext ctx)
        {
            uint returnAddr = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }
            {
                // PC: 0x8011C28
                ctx.R1 = 33796476u;  // ldr
                Memory.Write32(ctx.R1, ctx.R0);  // str
            }
            {
                uint target = ctx.R14;  // bx
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & 0xFFFFFFFEu) != returnAddr)
                {
                    // Cycle counting is already adjusted
                    if ((target & 0xFFFFFFFEu) - 134290474u < 10u)
                    {
                        throw JumpError("sub_8011C28", 134290476u, target);
                    }
                    IndirectJump(ctx, target);
                }
            }
        }

        /// <summary>
        /// Getter for the word at 33742376, paired with sub_8011C40.
        /// </summary>
        public static void sub_8011C34(RecompContext ctx)
        {
            uint returnAddr = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }
            {
                // PC: 0x8011C34
                ctx.R0 = 33742376u;  // ldr
                ctx.R0 = Loads.Word(ctx.R0, 0u);  // ldr
            }
            {
                uint target = ctx.R14;  // bx
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & 0xFFFFFFFEu) != returnAddr)
                {
                    // Cycle counting is already adjusted
                    if ((target & 0xFFFFFFFEu) - 134290486u < 10u)
                    {
                        throw JumpError("sub_8011C34", 134290488u, target);
                    }
                    IndirectJump(ctx, target);
                }
            }
        }

        /// <summary>
        /// Setter counterpart: writes R0 to 33742376, leaving the address in R1.
        /// </summary>
        public static void sub_8011C40(RecompContext ctx)
        {
            uint returnAddr = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }
            {
                // PC: 0x8011C40
                ctx.R1 = 33742376u;  // ldr
                Memory.Write32(ctx.R1, ctx.R0);  // str
            }
            {
                uint target = ctx.R14;  // bx
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & 0xFFFFFFFEu) != returnAddr)
                {
                    // Cycle counting is already adjusted
                    if ((target & 0xFFFFFFFEu) - 134290498u < 10u)
                    {
                        throw JumpError("sub_8011C40", 134290500u, target);
                    }
                    IndirectJump(ctx, target);
                }
            }
        }

        /// <summary>
        /// Returns in R0 the word held at 33796480, four bytes past the word used by sub_8011C1C;
        /// nothing that word may refer to is read here.
        /// </summary>
        public static void GetGameInternalName(RecompContext ctx)
        {
            uint returnAddr = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }
            {
                ctx.R0 = 33796480u;  // ldr
                ctx.R0 = Loads.Word(ctx.R0, 0u);  // ldr
            }
            {
                uint target = ctx.R14;  // bx
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & 0xFFFFFFFEu) != returnAddr)
                {
                    // Cycle counting is already adjusted
                    if ((target & 0xFFFFFFFEu) - 134290510u < 10u)
                    {
                        throw JumpError("GetGameInternalName", 134290512u, target);
                    }
                    IndirectJump(ctx, target);
                }
            }
        }

        /// <summary>
        /// Takes a block address in R0 and its length in bytes in R1. It sums the 32-bit words
        /// after the first one using wrapping addition and stores the total into the block's first
        /// word.
        /// </summary>
        public static void CalculateChecksum(RecompContext ctx)
        {
            uint returnAddr = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }
            {
                uint sp = ctx.R13;
                uint pushAddr = sp - 8;
                Memory.Write32(pushAddr, ctx.R4);  // push
                Memory.Write32(pushAddr + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushAddr, 2);
                ctx.R13 = sp - 8;
            }
            ctx.R4 = ctx.R0;  // adds
            ctx.R2 = 0;  // movs
            // The byte length becomes a word count; a remainder of 1–3 bytes is ignored.
            ctx.R1 = ctx.R1 >> 2;  // lsrs
            {
                uint lhs = ctx.R1;
                uint rhs = 1;
                uint result = lhs - rhs;  // cmp
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            }
            // A count of 0 or 1 leaves no words after the first, so the loop is skipped and 0 is
            // stored. The shift keeps R1 below 2^30, so this signed test never sees a negative
            // count.
            if (ctx.Z || ctx.N != ctx.V)  // ble
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Summing starts at the second word and runs count−1 times. For R1 = 16 bytes the
                // count is 4, and the loop adds the words at offsets 4, 8 and 12.
                ctx.R3 = ctx.R4 + 4;  // adds
                ctx.R1 = ctx.R1 - 1;  // subs
                while (true)
                {
                    // Events are checked on each pass, so a long block cannot run past the next
                    // scheduled event.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        HandleEvents(ctx);
                    }
                    uint ptr = ctx.R3;
                    ctx.R0 = Memory.Read32(ptr, 956381441u);  // ldmia
                    ctx.R3 = ptr + 4;
                    ctx.R2 = ctx.R2 + ctx.R0;  // adds
                    // The loop ends when the remaining count reaches zero; the flags it leaves are
                    // those of subtracting zero.
                    ctx.R1 = ctx.R1 - 1;  // subs
                    uint lhs = ctx.R1;
                    uint rhs = 0;
                    uint result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.Z)
                    {
                        break;
                    }
                    // bne
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 1, 2, 0);
            // The total overwrites the first word, so the checksum slot is never part of its own
            // sum.
            Memory.Write32(ctx.R4, ctx.R2);  // str
            {
                uint sp = ctx.R13;
                ctx.R4 = Memory.Read32(sp, 1191200512u);  // pop
                ctx.R13 = sp + 4;
            }
            {
                uint sp = ctx.R13;
                // The saved return address is popped into R0 and used as the branch target, so on
                // exit R0 holds that address rather than a result.
                ctx.R0 = Memory.Read32(sp, 0u);  // pop
                ctx.R13 = sp + 4;
            }
            {
                uint target = ctx.R0;  // bx
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & 0xFFFFFFFEu) != returnAddr)
                {
                    // Cycle counting is already adjusted
                    if ((target & 0xFFFFFFFEu) - 134290522u < 32u)
                    {
                        throw JumpError("CalculateChecksum", 134290552u, target);
                    }
                    IndirectJump(ctx, target);
                }
            }
        }

        /// <summary>
        /// Recomputes the sum the same way as CalculateChecksum over the block at R0 of R1 bytes.
        /// It compares that sum with the block's first word and returns 0 in R0 on a match or 1 on
        /// a mismatch.
        /// </summary>
        public static void ValidateChecksum(RecompContext ctx)
        {
            uint returnAddr = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }
            {
                uint sp = ctx.R13;
                uint pushAddr = sp - 8;
                Memory.Write32(pushAddr, ctx.R4);  // push
                Memory.Write32(pushAddr + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushAddr, 2);
                ctx.R13 = sp - 8;
            }
            ctx.R4 = ctx.R0;  // adds
            ctx.R2 = 0;  // movs
            ctx.R1 = ctx.R1 >> 2;  // lsrs
            {
                uint lhs = ctx.R1;
                uint rhs = 1;
                uint result = lhs - rhs;  // cmp
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            }
            if (ctx.Z || ctx.N != ctx.V)  // ble
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R3 = ctx.R4 + 4;  // adds
                ctx.R1 = ctx.R1 - 1;  // subs
                while (true)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        HandleEvents(ctx);
                    }
                    uint ptr = ctx.R3;
                    ctx.R0 = Memory.Read32(ptr, 956381441u);  // ldmia
                    ctx.R3 = ptr + 4;
                    ctx.R2 = ctx.R2 + ctx.R0;  // adds
                    ctx.R1 = ctx.R1 - 1;  // subs
                    // Only Z is updated here, since the loop exit depends on nothing else.
                    ctx.Z = ctx.R1 == 0;
                    if (ctx.Z)
                    {
                        break;
                    }
                    // bne
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Reading the stored checksum replaces the last summed word in R0, so the comparison
            // uses the stored value against the total in R2.
            ctx.R0 = Loads.Word(ctx.R4, 3506557185u);  // ldr
            {
                uint lhs = ctx.R0;
                uint rhs = ctx.R2;
                uint result = lhs - rhs;  // cmp
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            }
            // In both branches N ends clear and Z reflects the result, so a caller can branch on Z
            // as well as test R0.
            if (!ctx.Z)  // beq
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                uint one = 1;  // movs
                ctx.N = (int)one < 0;
                ctx.Z = one == 0;
                ctx.R0 = one;
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint zero = 0;  // movs
                ctx.N = (int)zero < 0;
                ctx.Z = zero == 0;
                ctx.R0 = zero;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                uint sp = ctx.R13;
                ctx.R4 = Memory.Read32(sp, 1191724808u);  // pop
                ctx.R13 = sp + 4;
            }
            {
                uint sp = ctx.R13;
                // The return address is popped into R1 rather than R0, so the 0 or 1 result
                // survives the return.
                ctx.R1 = Memory.Read32(sp, 3036722432u);  // pop
                ctx.R13 = sp + 4;
            }
            {
                uint target = ctx.R1;  // bx
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & 0xFFFFFFFEu) != returnAddr)
                {
                    // Cycle counting is already adjusted
                    if ((target & 0xFFFFFFFEu) - 134290558u < 42u)
                    {
                        throw JumpError("ValidateChecksum", 134290598u, target);
                    }
                    IndirectJump(ctx, target);
                }
            }
        }

        /// <summary>
        /// Adds to the word at R0 the value in R1 shifted right arithmetically by 12, after an
        /// offset. If R1+4095 is non-negative as a signed value, that sum is shifted; otherwise
        /// R1+8190 is shifted instead.
        /// </summary>
        public static void sub_8011CA8(RecompContext ctx)
        {
            uint returnAddr = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 3, 2, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }
            {
                // PC: 0x8011CA8
                uint sp = ctx.R13;
                Memory.Write32(sp - 4, ctx.R14);  // push
                ctx.R13 = sp - 4;
            }
            // R3 keeps the destination address and R2 the amount, freeing R0 and R1 as scratch.
            ctx.R3 = ctx.R0;  // adds
            ctx.R2 = ctx.R1;  // adds
            ctx.R0 = 33796484u;  // ldr
            ctx.R0 = Loads.Word(ctx.R0, 403773457u);  // ldr
            ctx.R0 = 4095;  // movs
            // For R2 = 4097, R1 = 8192 is not negative, so the later shift gives 2.
            ctx.R1 = ctx.R2 + ctx.R0;  // adds
            {
                uint lhs = ctx.R1;
                uint rhs = 0;
                uint result = lhs - rhs;  // cmp
                ctx.N = (int)result < 0;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            }
            // Subtracting zero never overflows, so V is clear and this bge only tests whether
            // R2+4095 is non-negative.
            if (ctx.N == ctx.V)  // bge
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                // Negative case: for R2 = −9000, −9000+4095 is negative, so R1 = −9000+8190 =
                // −810, which shifts to −1. For R2 = −1, −1+4095 = 4094 stays on the other path
                // and shifts to 0.
                ctx.R0 = 8190;  // ldr
                ctx.R1 = ctx.R2 + ctx.R0;  // adds
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
            // The arithmetic shift keeps the sign, so negative values round toward minus infinity.
            ctx.R1 = (uint)((int)ctx.R1 >> 12);  // asrs
            ctx.R0 = Loads.Word(ctx.R3, 1612210200u);  // ldr
            {
                uint lhs = ctx.R0;
                uint rhs = ctx.R1;
                uint sum = lhs + rhs;  // adds
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0;
                ctx.C = sum < lhs;
                ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                ctx.R0 = sum;
            }
            // The read, add and write-back of the destination word run with no event check between
            // them.
            Memory.Write32(ctx.R3, ctx.R0);  // str
            {
                uint sp = ctx.R13;
                ctx.R0 = Memory.Read32(sp, 0u);  // pop
                ctx.R13 = sp + 4;
            }
            {
                uint target = ctx.R0;  // bx
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & 0xFFFFFFFEu) != returnAddr)
                {
                    // Cycle counting is already adjusted
                    if ((target & 0xFFFFFFFEu) - 134290602u < 46u)
                    {
                        throw JumpError("sub_8011CA8", 134290632u, target);
                    }
                    IndirectJump(ctx, target);
                }
            }
        }
    }
}
