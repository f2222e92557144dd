/*
 * Keeps one heap block whose address is stored in the word at 0x0203B328 and drives a small menu
 * state machine with it. sub_8030F58 allocates and zero-fills the block if that word is zero,
 * fills in its fields from its R0 argument, and sets the state word at offset 0. sub_8031050 reads
 * that state and dispatches through a table of code addresses, sub_80310E4 writes a new state and
 * runs two follow-up routines, and sub_80310B4 closes the stored file pointer, frees the block and
 * zeroes the pointer word. Each method works on the registers and flags in RecompContext, charges
 * cycles to Scheduler, saves registers on the stack at R13, and returns by popping a saved link
 * value. sub_80310E4 reads the pointer word and writes through it without a zero check, so it
 * needs the block set up by sub_8030F58 first.
 */
using LibRecomp;
using System.Runtime.CompilerServices;
using AGBModern;

namespace RecompiledFuncs {
    public static unsafe partial class Funcs {
    public static partial class Original
    {
        /// <summary>
        /// Takes a mode value in R0 and always returns 1 in R0. When HasNoWonderMailType gives a
        /// nonzero result, modes 2 and 4 open a dialogue box and the state becomes 5. Otherwise the
        /// state becomes 0 and sub_80306A8 runs with the mode. R4 to R6 are saved on entry and
        /// restored before returning.
        /// </summary>
        public static void sub_8030F58(RecompContext ctx)
        {
            // The return address as it was on entry, with bit 0 cleared. The epilogue compares the
            // popped target with it to tell a normal return from a jump elsewhere.
            uint popFmask = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            // Pending scheduler events are handled only here at entry, once the cycle count
            // reaches NextEvent, and not between the later steps.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                // Pushes R4, R5, R6 and R14 as four consecutive words, lowest address first, then
                // moves R13 down by 16. The epilogue pops them in the same order. The
                // sequential-store discount is taken back from the cycle count.
                var sp = ctx.R13;
                Memory.Write32(sp - 16, ctx.R4);
                Memory.Write32(sp - 12, ctx.R5);
                Memory.Write32(sp - 8, ctx.R6);
                Memory.Write32(sp - 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp - 16, 4);
                ctx.R13 = sp - 16;
            }
            {
                // Copies the mode argument into R6 so it survives the calls below. Adding zero
                // never carries or overflows, so C and V always end up false here.
                var val1 = ctx.R0;
                var val2 = 0u;
                var res = val1 + val2;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = res < val1;
                ctx.V = (int)((val1 ^ res) & (val2 ^ res)) < 0;
                ctx.R6 = res;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Each call sets R14 to the odd return address with bit 0 set. The resume address
            // passed to TryResumeAt is that value minus one. If an unwind is in progress and it
            // cannot resume at that point, the method leaves at once.
            ctx.R14 = 0x08030F61u;
            Funcs.ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08030F60u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // Arguments for ShowWindows: R0 = 0, and R1 = R2 = 1.
            ctx.R0 = 0;
            ctx.R1 = 1;
            {
                var val = 1u;
                ctx.N = (int)val < 0;
                ctx.Z = val == 0;
                ctx.R2 = val;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08030F6Bu;
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08030F6Au)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
            // R5 keeps the address of the pointer word for the rest of the method. Every later
            // access to the block reloads the pointer through R5.
            ctx.R5 = 0x0203B328u;
            ctx.R0 = Loads.Word(ctx.R5, 0xD10AD10Au);
            {
                var val = ctx.R0;
                ctx.Z = val == 0;
            }
            // Allocation happens only when the pointer word is zero. An existing block is reused
            // as it is, without being cleared again.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // Block size: 0x8E << 1 = 0x11C (284) bytes. It is passed to MemoryAlloc in R0
                // with 8 in R1. R4 keeps 0x11C for the fill length.
                ctx.R4 = 0x0000008Eu;
                ctx.R4 = ctx.R4 << 1;
                {
                    var val1 = ctx.R4;
                    var val2 = 0u;
                    var res = val1 + val2;
                    ctx.C = res < val1;
                    ctx.V = (int)((val1 ^ res) & (val2 ^ res)) < 0;
                    ctx.R0 = res;
                }
                {
                    var val = 8u;
                    ctx.N = (int)val < 0;
                    ctx.Z = val == 0;
                    ctx.R1 = val;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08030F7Fu;
                Funcs.MemoryAlloc(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08030F7Eu)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                // Stores the new block address in the pointer word. MemoryFill8 then gets R0 = the
                // block, R1 = 0 and R2 = 0x11C, which zero-fills the whole block.
                Memory.Write32(ctx.R5, ctx.R0);
                ctx.R1 = 0;
                {
                    var val1 = ctx.R4;
                    var val2 = 0u;
                    var res = val1 + val2;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = res < val1;
                    ctx.V = (int)((val1 ^ res) & (val2 ^ res)) < 0;
                    ctx.R2 = res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08030F89u;
                Funcs.MemoryFill8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08030F88u)) return;
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
            // Reloads the block pointer. 0x8C << 1 = 0x118, so the mode argument from R6 is stored
            // at block + 0x118.
            ctx.R0 = Loads.Word(ctx.R5, 0x00490049u);
            ctx.R1 = 0x0000008Cu;
            ctx.R1 = ctx.R1 << 1;
            {
                var val1 = ctx.R0;
                var val2 = ctx.R1;
                var res = val1 + val2;
                ctx.V = (int)((val1 ^ res) & (val2 ^ res)) < 0;
                ctx.R0 = res;
            }
            Memory.Write32(ctx.R0, ctx.R6);
            // 0x98 << 1 = 0x130 is the argument to GetDialogueSpriteDataPtr. The pointer it
            // returns in R0 is recorded in the block below.
            ctx.R0 = 0x00000098u;
            {
                var val = ctx.R0 << 1;
                ctx.N = (int)val < 0;
                ctx.Z = val == 0;
                ctx.C = (ctx.R0 & 0x80000000u) != 0;
                ctx.R0 = val;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08030F9Bu;
            Funcs.GetDialogueSpriteDataPtr(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08030F9Au)) return;
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(16, 7, 8, 5, 2);
            // R2 = block. Offset 0x84 << 1 = 0x108 receives the returned pointer, and 0x86 << 1 =
            // 0x10C receives the word at that pointer + 4. R4 keeps 0x108, and R3 keeps 0x10C for
            // later offsets.
            ctx.R2 = Loads.Word(ctx.R5, 0x00640064u);
            ctx.R4 = 0x00000084u;
            ctx.R4 = ctx.R4 << 1;
            ctx.R1 = ctx.R2 + ctx.R4;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R3 = 0x00000086u;
            ctx.R3 = ctx.R3 << 1;
            ctx.R1 = ctx.R2 + ctx.R3;
            ctx.R0 = Loads.Word(ctx.R0 + 4u, 0x208A208Au);
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R0 = 0x0000008Au;
            ctx.R0 = ctx.R0 << 1;
            // 0x8A << 1 = 0x114. Zero bytes are written at block + 0x114, block + 0x115 (through
            // R2 = 0x115), and block + 0x116 (R3 = 0x10C + 10).
            ctx.R2 = ctx.R2 + ctx.R0;
            ctx.R1 = 0;
            Memory.Write8(ctx.R2, (byte)ctx.R1);
            ctx.R0 = Loads.Word(ctx.R5, 0x18801880u);
            ctx.R2 = 0x00000115u;
            ctx.R0 = ctx.R0 + ctx.R2;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = Loads.Word(ctx.R5, 0x18C018C0u);
            ctx.R3 = ctx.R3 + 10u;
            ctx.R0 = ctx.R0 + ctx.R3;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            // 0x88 << 1 = 0x110, so the halfword at block + 0x110 becomes 2. R3 = 0x116 - 4 =
            // 0x112, so the halfword at block + 0x112 becomes 8.
            ctx.R2 = Loads.Word(ctx.R5, 0x00400040u);
            ctx.R0 = 0x00000088u;
            ctx.R0 = ctx.R0 << 1;
            ctx.R1 = ctx.R2 + ctx.R0;
            ctx.R0 = 2u;
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            ctx.R3 = ctx.R3 - 4u;
            ctx.R1 = ctx.R2 + ctx.R3;
            ctx.R0 = 0x00000008u;
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            {
                // Passes the saved mode as HasNoWonderMailType's argument.
                var val1 = ctx.R6;
                var val2 = 0u;
                var res = val1 + val2;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = res < val1;
                ctx.V = (int)((val1 ^ res) & (val2 ^ res)) < 0;
                ctx.R0 = res;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08030FE3u;
            Funcs.HasNoWonderMailType(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08030FE2u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Shifting left then right by 24 keeps only the low 8 bits of the result, so a result
            // of 0x100 counts as zero.
            ctx.R0 = ctx.R0 << 24;
            ctx.R1 = ctx.R0 >> 24;
            {
                var val = ctx.R1;
                ctx.Z = val == 0;
            }
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // Only modes 2 and 4 open a dialogue. Any other mode goes straight to setting
                    // state 5.
                    var val = ctx.R6 - 2u;
                    ctx.Z = val == 0;
                }
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 2, 1, 2);
                    // Arguments for CreateDialogueBoxAndPortrait: R0 = the constant address
                    // 0x080E09D8, R1 = 0, R2 = block + 0x108 and R3 = 0x101. R4 is expected to
                    // still hold 0x108 after the earlier calls.
                    ctx.R0 = 0x080E09D8u;
                    ctx.R2 = Loads.Word(ctx.R5, 0x4B034B03u);
                    {
                        var val1 = ctx.R2;
                        var val2 = ctx.R4;
                        var res = val1 + val2;
                        ctx.C = res < val1;
                        ctx.V = (int)((val1 ^ res) & (val2 ^ res)) < 0;
                        ctx.R2 = res;
                    }
                    ctx.R3 = 0x00000101u;
                    {
                        var val = 0u;
                        ctx.N = (int)val < 0;
                        ctx.Z = val == 0;
                        ctx.R1 = val;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0803100Bu;
                    Funcs.CreateDialogueBoxAndPortrait(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803100Au)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        var val1 = ctx.R6;
                        var val2 = 4u;
                        var res = val1 - val2;
                        ctx.Z = res == 0;
                        ctx.C = val1 >= val2;
                        ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;
                    }
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 2, 1, 2);
                        // Same call as for mode 2, but with the address 0x080E0A0C in R0.
                        ctx.R0 = 0x080E0A0Cu;
                        ctx.R2 = Loads.Word(ctx.R5, 0x4B054B05u);
                        {
                            var val1 = ctx.R2;
                            var val2 = ctx.R4;
                            var res = val1 + val2;
                            ctx.C = res < val1;
                            ctx.V = (int)((val1 ^ res) & (val2 ^ res)) < 0;
                            ctx.R2 = res;
                        }
                        ctx.R3 = 0x00000101u;
                        {
                            var val = 0u;
                            ctx.N = (int)val < 0;
                            ctx.Z = val == 0;
                            ctx.R1 = val;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08031023u;
                        Funcs.CreateDialogueBoxAndPortrait(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08031022u)) return;
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 1, 1);
                // Writes 5 to the word at the block's offset 0. sub_8031050 later dispatches on
                // this state word.
                ctx.R0 = 0x0203B328u;
                ctx.R1 = Loads.Word(ctx.R0, 0x60086008u);
                ctx.R0 = 0x00000005u;
                Memory.Write32(ctx.R1, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 1, 1);
                // On this path R1 holds the truncated result, which is zero. Writing it sets the
                // state word at the block's offset 0 to 0.
                ctx.R0 = Loads.Word(ctx.R5, 0x1C301C30u);
                Memory.Write32(ctx.R0, ctx.R1);
                {
                    // sub_80306A8 gets R0 = mode, R1 = R2 = 0 and R3 = 8.
                    var val1 = ctx.R6;
                    var val2 = 0u;
                    var res = val1 + val2;
                    ctx.C = res < val1;
                    ctx.V = (int)((val1 ^ res) & (val2 ^ res)) < 0;
                    ctx.R0 = res;
                }
                ctx.R1 = 0u;
                ctx.R2 = 0u;
                {
                    var val = 8u;
                    ctx.N = (int)val < 0;
                    ctx.Z = val == 0;
                    ctx.R3 = val;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08031049u;
                Funcs.sub_80306A8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08031048u)) return;
            }
            // Return value 1 is set before the saved registers are restored, so the restore does
            // not change it.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            {
                var val = 1u;
                ctx.N = (int)val < 0;
                ctx.Z = val == 0;
                ctx.R0 = val;
            }
            {
                // Pops R4 to R6 from the three words pushed at entry. The fourth word, the saved
                // R14, is popped into R1 next as the return target.
                var sp = ctx.R13;
                ctx.R4 = Memory.Read32(sp + 0, 0x47084708u);
                ctx.R5 = Memory.Read32(sp + 4, 0x47084708u);
                ctx.R6 = Memory.Read32(sp + 8, 0x47084708u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp + 0, 3);
                ctx.R13 = sp + 12;
            }
            {
                var sp = ctx.R13;
                var address = sp + 0;
                ctx.R1 = Memory.Read32(address, 0xB500B500u);
                ctx.R13 = sp + 4;
            }
            {
                var target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // If the target matches the entry return address, the C# method simply returns.
                // Otherwise the jump is handed to Recomp.IndirectJump.
                if ((target & ~1u) != popFmask)
                {
                    // The unsigned subtraction checks whether the target lies between 0x08030F5A
                    // and just before 0x08031050 (0x08030F5A + 246). A jump back into this
                    // method's own body cannot be followed, so it throws. Lower targets wrap
                    // around to large values and fail the check.
                    if ((target & ~1u) - 0x08030F5Au < 246u)
                    {
                        throw Recomp.JumpError("sub_8030F58", 0x0803104Eu, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
        

        /// <summary>
        /// Reads the state word at offset 0 of the block and runs the handler for it. States above
        /// 6 run nothing. Returns 3 for the state whose table entry is 0x080310A8, and 0 in every
        /// other case, including after any handler has run.
        /// </summary>
        public static void sub_8031050(RecompContext ctx)
        {
            uint popFmask = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 1, 3, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                var sp = ctx.R13;
                Memory.Write32(sp - 4, ctx.R14);
                ctx.R13 = sp - 4;
            }
            // Double load: first the block pointer from 0x0203B328, then the state word at the
            // block's offset 0. R2 keeps the pointer word's address for the 0x08031098 case.
            ctx.R1 = 0x0203B328u;
            ctx.R0 = Loads.Word(ctx.R1, 0x1C0A1C0Au);
            ctx.R0 = Loads.Word(ctx.R0, 0x28062806u);
            ctx.R2 = ctx.R1;
            {
                var val1 = ctx.R0;
                var val2 = 0x00000006u;
                var res = val1 - val2;
                ctx.Z = res == 0;
                ctx.C = val1 >= val2;
                ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;
            }
            var skipClear = false;
            // C set with Z clear means the state is unsigned greater than 6. A negative value,
            // seen as unsigned, is also greater. Both skip dispatch and return 0.
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Each table entry is 4 bytes, starting at 0x08031070. For example, state 5 reads
                // the word at 0x08031070 + 20 = 0x08031084. The switch then matches that word,
                // with bit 0 cleared, against the known handler addresses.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 0x08031070u;
                {
                    var val1 = ctx.R0;
                    var val2 = ctx.R1;
                    var res = val1 + val2;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = res < val1;
                    ctx.V = (int)((val1 ^ res) & (val2 ^ res)) < 0;
                    ctx.R0 = res;
                }
                ctx.R0 = Loads.Word(ctx.R0, 0xB328B328u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                switch (ctx.R0 & ~1u)
                {
                    case 0x0803108Cu:
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08031091u;
                        Funcs.sub_8031300(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08031090u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    case 0x08031092u:
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08031097u;
                        Funcs.HandleWonderMail6MainMenu(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08031096u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    case 0x08031098u:
                    {
                        // Reloads the block pointer and then the state word at offset 0, so
                        // HandleWonderMail6DeleteMailMenu receives the current state in R0.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                        ctx.R0 = Loads.Word(ctx.R2, 0xF000F000u);
                        ctx.R0 = Loads.Word(ctx.R0, 0xF99CF99Cu);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080310A1u;
                        Funcs.HandleWonderMail6DeleteMailMenu(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080310A0u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    case 0x080310A2u:
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080310A7u;
                        Funcs.sub_8031498(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080310A6u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    case 0x080310A8u:
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            var val = 3u;
                            ctx.N = (int)val < 0;
                            ctx.Z = val == 0;
                            ctx.R0 = val;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // This case returns 3 directly. The flag keeps the shared tail from
                        // overwriting R0 with 0.
                        skipClear = true;
                        break;
                    }
                    default:
                        // Any table word that is not one of the five handled addresses is reported
                        // as an error instead of being followed.
                        throw Recomp.SwitchError("sub_8031050", 0x08031066u, ctx.R0);
                }
            }
            // Clears R0 after any handler call, so a handler's own return value is never passed
            // on.
            if (!skipClear)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                {
                    var val = 0u;
                    ctx.N = (int)val < 0;
                    ctx.Z = val == 0;
                    ctx.R0 = val;
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            {
                var sp = ctx.R13;
                var address = sp + 0;
                ctx.R1 = Memory.Read32(address, 0u);
                ctx.R13 = sp + 4;
            }
            {
                var target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != popFmask)
                {
                    // The unsigned range check covers 0x08031052 up to just before 0x080310B2. A
                    // popped target inside this method's body throws instead of jumping.
                    if ((target & ~1u) - 0x08031052u < 96u)
                    {
                        throw Recomp.JumpError("sub_8031050", 0x080310B0u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
        

        /// <summary>
        /// Runs sub_803084C first. Then, only if the block pointer is nonzero, it passes the
        /// pointer stored at block + 0x108 by sub_8030F58 to CloseFile, frees the block with
        /// MemoryFree, and stores 0 in the pointer word. A later sub_8030F58 then allocates a fresh
        /// block.
        /// </summary>
        public static void sub_80310B4(RecompContext ctx)
        {
            uint popFmask = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                // Pushes R4 and R14. R4 is used to hold the pointer word's address across the
                // calls.
                var sp = ctx.R13;
                Memory.Write32(sp - 8, ctx.R4);
                Memory.Write32(sp - 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp - 8, 2);
                ctx.R13 = sp - 8;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080310BBu;
            Funcs.sub_803084C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080310BAu)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
            ctx.R4 = 0x0203B328u;
            ctx.R0 = Loads.Word(ctx.R4, 0xD00AD00Au);
            {
                var val1 = ctx.R0;
                var val2 = 0u;
                var res = val1 - val2;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = val1 >= val2;
                ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;
            }
            if (!ctx.Z)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 2, 0, 1);
                // 0x84 << 1 = 0x108 is added to the block address to reach the stored sprite data
                // pointer, which is loaded as CloseFile's argument.
                ctx.R1 = 0x00000084u;
                ctx.R1 = ctx.R1 << 1;
                {
                    var val1 = ctx.R0;
                    var val2 = ctx.R1;
                    var res = val1 + val2;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = res < val1;
                    ctx.V = (int)((val1 ^ res) & (val2 ^ res)) < 0;
                    ctx.R0 = res;
                }
                ctx.R0 = Loads.Word(ctx.R0, 0xFCA3FCA3u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080310CFu;
                Funcs.CloseFile(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080310CEu)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // Reloads the block address from the pointer word as MemoryFree's argument. The
                // pointer word is zeroed only after the free returns.
                ctx.R0 = Loads.Word(ctx.R4, 0xF98CF98Cu);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080310D5u;
                Funcs.MemoryFree(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080310D4u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                {
                    var val = 0u;
                    ctx.N = (int)val < 0;
                    ctx.Z = val == 0;
                    ctx.R0 = val;
                }
                Memory.Write32(ctx.R4, ctx.R0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                var sp = ctx.R13;
                // Restores R4, then pops the saved return address into R0. R0 on return is
                // therefore that popped value, not a result set in the method body.
                ctx.R4 = Memory.Read32(sp + 0, 0x47004700u);
                ctx.R13 = sp + 4;
            }
            {
                var sp = ctx.R13;
                var address = sp + 0;
                ctx.R0 = Memory.Read32(address, 0u);
                ctx.R13 = sp + 4;
            }
            {
                var target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != popFmask)
                {
                    // Throws for popped targets from 0x080310B6 up to just before 0x080310E4,
                    // which lie inside this method's own body.
                    if ((target & ~1u) - 0x080310B6u < 46u)
                    {
                        throw Recomp.JumpError("sub_80310B4", 0x080310DCu, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
        

        /// <summary>
        /// Stores its R0 argument as the new state word at the block's offset 0, then calls
        /// sub_80310FC and then sub_8031258 in that order, without setting new arguments. The block
        /// pointer is not checked for zero, so the block must already be allocated.
        /// </summary>
        public static void sub_80310E4(RecompContext ctx)
        {
            uint popFmask = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 3, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                var sp = ctx.R13;
                Memory.Write32(sp - 4, ctx.R14);
                ctx.R13 = sp - 4;
            }
            ctx.R1 = 0x0203B328u;
            ctx.R1 = Loads.Word(ctx.R1, 0xF000F000u);
            // R1 holds the block address loaded from 0x0203B328. The argument is written into the
            // first word of the block, which sub_8031050 reads as its state.
            Memory.Write32(ctx.R1, ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080310F1u;
            Funcs.sub_80310FC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080310F0u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080310F5u;
            Funcs.sub_8031258(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080310F4u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            {
                var sp = ctx.R13;
                var address = sp + 0;
                ctx.R0 = Memory.Read32(address, 0xB328B328u);
                ctx.R13 = sp + 4;
            }
            {
                var target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != popFmask)
                {
                    // Targets from 0x080310E6 up to just before 0x080310FC fall inside this
                    // method's body and throw. Any other target other than the entry return
                    // address goes to IndirectJump.
                    if ((target & ~1u) - 0x080310E6u < 22u)
                    {
                        throw Recomp.JumpError("sub_80310E4", 0x080310F6u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
        }
    }
}
