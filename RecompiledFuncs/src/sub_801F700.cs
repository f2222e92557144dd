using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Draws the menu window whose id is the word at +0x37C of the block pointed to by
        /// 0x203B274. It prepares the window, prints a heading at x 16 and row 0, prints one entry
        /// per index at x 8, then finishes the window. The 180-byte frame holds the fifth call
        /// argument at sp+0, entry text at sp+4..sp+0x33, and the heading text from sp+0x34, which
        /// leaves 128 bytes for it.
        /// </summary>
        public static void sub_801F700(RecompContext ctx)
        {
            // The caller's return address with the Thumb bit cleared; the pop at the end compares
            // against it to decide between a plain return and an indirect jump.
            uint _TARGET = ctx.R14 & ~1U;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 4, 1, 2);
            // Pending scheduler events run before any guest state changes, so they see the
            // registers exactly as the caller left them.
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // push { r4, r5, r6, r7, lr }
            {
                uint _b = ctx.R13; uint _a = _b - (5 * 4);
                // The five stores are charged as one burst; SequentialSaving takes back the cycles
                // that separate stores would have over-counted.
                Memory.Write32(_a, ctx.R4); Memory.Write32(_a + 4, ctx.R5); Memory.Write32(_a + 8, ctx.R6); Memory.Write32(_a + 12, ctx.R7); Memory.Write32(_a + 16, ctx.R14); Scheduler.Cycles -= CPUTiming.SequentialSaving(_a, 5);
                ctx.R13 = _b - (5 * 4);
            }
            // sub sp, #0xB4
            ctx.R13 -= 180;
            // ldr r6, [pc, #0x80] (=0x203b274)
            ctx.R6 = 33796724;
            // ldr r0, [r6, #0x0]
            ctx.R0 = Loads.Word(ctx.R6, 10748068);
            // ldr r4, [pc, #0x80] (=0xdf)
            ctx.R4 = 223;
            // lsl r4, r4, #0x2
            ctx.R4 = ctx.R4 << 2;
            // add r0, r0, r4
            {
                // 0xDF << 2 = 0x37C, the offset of the window id. Every later use re-reads the
                // block pointer from 0x203B274 rather than keeping it.
                uint _a = ctx.R0 + ctx.R4;
                ctx.N = (int)_a < 0;
                ctx.Z = _a == 0;
                ctx.C = _a < /*<*/ ctx.R0;
                ctx.V = (int)((ctx.R0 ^ _a) & (ctx.R4 ^ _a)) < 0;
                ctx.R0 = _a;
            }
            // ldr r0, [r0, #0x0]
            ctx.R0 = Loads.Word(ctx.R0, 4204853920);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x8008c54
            ctx.R14 = 0x801f715;
            // R14 holds the return address with the Thumb bit set. If the call is unwinding and
            // cannot resume at that address minus one, this function returns at once.
            Funcs.CallPrepareTextbox_8008C54(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801f714)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 3, 0, 2);
            // ldr r0, [r6, #0x0]
            ctx.R0 = Loads.Word(ctx.R6, 1744857088);
            // add r0, r0, r4
            {
                uint _a = ctx.R0 + ctx.R4;
                ctx.N = (int)_a < 0;
                ctx.Z = _a == 0;
                ctx.C = _a < /*<*/ ctx.R0;
                ctx.V = (int)((ctx.R0 ^ _a) & (ctx.R4 ^ _a)) < 0;
                ctx.R0 = _a;
            }
            // ldr r0, [r0, #0x0]
            ctx.R0 = Loads.Word(ctx.R0, 4266524237);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x80073b8
            ctx.R14 = 0x801f71f;
            Funcs.sub_80073B8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801f71e)) { return; }
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(9, 2, 3, 2, 3);
            // add r5, sp, #0x34
            ctx.R5 = ctx.R13 + 52;
            // ldr r1, [pc, #0x5c] (=0x80dc2dc)
            ctx.R1 = 135119580;
            // ldr r0, [r6, #0x0]
            ctx.R0 = Loads.Word(ctx.R6, 415373506);
            // r3 = 0x366
            ctx.R3 = 870;
            // add r2, r0, r3
            ctx.R2 = ctx.R0 + ctx.R3;
            // mov r7, #0x0
            ctx.R7 = 0;
            // ldrsh r2, [r2, r7]
            ctx.R2 = Loads.SignedHalfword(ctx.R2 + ctx.R7, 855782146);
            // add r2, #0x1
            ctx.R2 = ctx.R2 + 1;
            // add r3, #0x2
            ctx.R3 = ctx.R3 + 2;
            // add r0, r0, r3
            ctx.R0 = ctx.R0 + ctx.R3;
            // ldrsh r3, [r0, r7]
            ctx.R7 = 0;
            // Heading arguments: R2 is the signed halfword at +0x366 plus one, and R3 is the
            // signed halfword at +0x368.
            ctx.R3 = Loads.SignedHalfword(ctx.R0 + ctx.R7, 4159567853);
            // mov r0, r5
            {
                // A register move is emulated as an add of zero, so N and Z follow the value while
                // C and V end up clear.
                uint _a = ctx.R5;
                uint _b = 0;
                uint _res = _a + _b;
                ctx.N = (int)_res < 0;
                ctx.Z = _res == 0;
                ctx.C = _res < /*<*/ _a;
                ctx.V = (int)((_a ^ _res) & (_b ^ _res)) < 0;
                ctx.R0 = _res;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x8014410
            ctx.R14 = 0x801f73d;
            // Formats the string at 0x80DC2DC into the heading buffer at sp+0x34.
            Funcs.sprintfStatic(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801f73c)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 3, 0, 2);
            // ldr r0, [r6, #0x0]
            ctx.R0 = Loads.Word(ctx.R6, 1745053699);
            // add r0, r0, r4
            ctx.R0 = ctx.R0 + ctx.R4;
            // ldr r3, [r0, #0x0]
            ctx.R3 = Loads.Word(ctx.R0, 2415955968);
            // mov r0, #0x0
            ctx.R0 = 0;
            // str r0, [sp, #0x0]
            Memory.Write32(ctx.R13, ctx.R0);
            // mov r0, #0x10
            ctx.R0 = 16;
            // mov r1, #0x0
            ctx.R1 = 0;
            // mov r2, r5
            {
                uint _a = ctx.R5;
                uint _b = 0;
                uint _res = _a + _b;
                ctx.N = (int)_res < 0;
                ctx.Z = _res == 0;
                ctx.C = _res < /*<*/ _a;
                ctx.V = (int)((_a ^ _res) & (_b ^ _res)) < 0;
                ctx.R2 = _res;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x8007501
            ctx.R14 = 0x801f751;
            // Arguments: x 16, row 0, the text at sp+0x34, the window id in R3, and 0 at sp+0.
            Funcs.PrintStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801f750)) { return; }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
            // mov r4, #0
            ctx.R4 = 0;
            // ldr r0, [r6, #0x0]
            ctx.R0 = Loads.Word(ctx.R6 + 0, 406853696);
            // r1 = 0x362
            ctx.R1 = 866;
            // add r0, r0, r1
            ctx.R0 = ctx.R0 + ctx.R1;
            // mov r2, #0x0
            ctx.R2 = 0;
            // ldrsh r0, [r0, r2]
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 3660438061);
            // cmp r4, r0
            {
                // A signed compare against the entry count at +0x362. A count of zero or a
                // negative count skips the loop, so no entries are printed.
                uint _a = ctx.R4;
                uint _b = ctx.R0;
                uint _res = _a - _b;
                ctx.N = (int)_res < 0;
                ctx.V = (int)((_a ^ _b) & (_a ^ _res)) < 0;
            }
            // bge 0x801F794
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // mov r5, r6
                ctx.R5 = ctx.R6;
                // Internal loop
                while (true) {
                    // IO/Stack takes 6 cycles.
                    Scheduler.Cycles += 6 + CPUTiming.ROMFetch(9, 1, 4, 3, 4);
                    // Events are checked once per entry, so a long list still lets the scheduler
                    // run between entries.
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    // ldr r1, [r5, #0x0]
                    ctx.R1 = Loads.Word(ctx.R5, 1260210973);
                    // ldr r2, [r1, #0x4]
                    ctx.R2 = Loads.Word(ctx.R1 + 4, 415766728);
                    // r3 = 0x366
                    ctx.R3 = 870;
                    // add r0, r1, r3
                    ctx.R0 = ctx.R1 + ctx.R3;
                    // mov r6, #0x0
                    ctx.R6 = 0;
                    // ldrsh r3, [r0, r6]
                    ctx.R3 = Loads.SignedHalfword(ctx.R0 + ctx.R6, 12517567);
                    // mov r7, #0xd9
                    ctx.R7 = 217;
                    // lsl r7, r7, #0x2
                    ctx.R7 = ctx.R7 << 2;
                    // add r1, r1, r7
                    ctx.R1 = ctx.R1 + ctx.R7;
                    // mov r6, #0x0
                    ctx.R6 = 0;
                    // ldrsh r0, [r1, r6]
                    ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R6, 419436800);
                    // Multiply timing depends on the operand value, so it is charged before R0 is
                    // overwritten by the product.
                    Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                    // mul r0, r3
                    {
                        // Index = (halfword at +0x366) * (halfword at +0x364) + i. For example, 2
                        // * 5 + 3 = 13.
                        ctx.R0 = ctx.R3 * ctx.R0;
                    }
                    // add r0, r0, r4
                    ctx.R0 = ctx.R0 + ctx.R4;
                    // lsl r0, r0, #0x1
                    ctx.R0 = ctx.R0 << 1;
                    // add r2, r2, r0
                    {
                        // The halfword list is pointed to by the word at +4, so an index of 13
                        // reads the halfword at byte offset 26.
                        uint _a = ctx.R2 + ctx.R0;
                        ctx.N = (int)_a < 0;
                        ctx.Z = _a == 0;
                        ctx.C = _a < /*<*/ ctx.R2;
                        ctx.V = (int)((ctx.R2 ^ _a) & (ctx.R0 ^ _a)) < 0;
                        ctx.R2 = _a;
                    }
                    // ldrh r1, [r2, #0x0]
                    ctx.R1 = Loads.Halfword(ctx.R2, 4034130035);
                    // mov r0, sp
                    ctx.R0 = ctx.R13;
                    // add r0, #0x4
                    ctx.R0 = ctx.R0 + 4;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // bl 0x8092c84
                    ctx.R14 = 0x801f789;
                    // Receives sp+4 in R0 and the listed halfword in R1. The entry buffer is 48
                    // bytes, ending where the heading buffer begins.
                    Funcs.sub_8092C84(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801f788)) { return; }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    // ldr r0, [r5, #0x0]
                    ctx.R0 = Loads.Word(ctx.R5, 432019904);
                    // sub r7, #0x1C
                    ctx.R7 = ctx.R7 - 28;
                    // add r0, r0, r7
                    ctx.R0 = ctx.R0 + ctx.R7;
                    // mov r1, r4
                    {
                        uint _a = ctx.R4;
                        uint _b = 0;
                        uint _res = _a + _b;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _res < /*<*/ _a;
                        ctx.V = (int)((_a ^ _res) & (_b ^ _res)) < 0;
                        ctx.R1 = _res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // bl 0x802708c
                    ctx.R14 = 0x801f795;
                    // R7 is now 0x364 - 28 = 0x348, so this is called with block+0x348 and the
                    // entry index. Its result becomes the row of the entry.
                    Funcs.GetMenuEntryYCoord(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801f794)) { return; }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 3, 0, 2);
                    // mov r1, r0
                    ctx.R1 = ctx.R0;
                    // ldr r0, [r5, #0x0]
                    ctx.R0 = Loads.Word(ctx.R5 + 0, 9568402);
                    // mov r2, #0xdf
                    ctx.R2 = 223;
                    // lsl r2, r2, #0x2
                    ctx.R2 = ctx.R2 << 2;
                    // add r0, r0, r2
                    {
                        uint _a = ctx.R0 + ctx.R2;
                        ctx.C = _a < /*<*/ ctx.R0;
                        ctx.V = (int)((ctx.R0 ^ _a) & (ctx.R2 ^ _a)) < 0;
                        ctx.R0 = _a;
                    }
                    // ldr r3, [r0, #0x0]
                    ctx.R3 = Loads.Word(ctx.R0, 2415955968);
                    // mov r0, #0x0
                    ctx.R0 = 0;
                    // str r0, [sp, #0x0]
                    Memory.Write32(ctx.R13 + 0, ctx.R0);
                    // mov r0, #0x8
                    {
                        uint _a = 8;
                        ctx.N = (int)_a < 0;
                        ctx.Z = _a == 0;
                        ctx.R0 = _a;
                    }
                    // add r2, sp, #0x4
                    ctx.R2 = ctx.R13 + 4;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // bl 0x8007501
                    ctx.R14 = 0x801f7ad;
                    // Entries print at x 8 on the row just computed, into the same window as the
                    // heading.
                    Funcs.PrintStringOnWindow(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801f7ac)) { return; }
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                    // add r4, r4, #1
                    ctx.R4 = ctx.R4 + 1;
                    // ldr r0, [r5, #0x0]
                    ctx.R0 = Loads.Word(ctx.R5 + 0, 415242432);
                    // r3 = 0x362
                    ctx.R3 = 866;
                    // add r0, r0, r3
                    ctx.R0 = ctx.R0 + ctx.R3;
                    // mov r6, #0x0
                    ctx.R6 = 0;
                    // ldrsh r0, [r0, r6]
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R6, 3688029138);
                    // cmp r4, r0
                    {
                        // The count is re-read from the block after each entry rather than taken
                        // once before the loop.
                        uint _a = ctx.R4;
                        uint _b = ctx.R0;
                        uint _res = _a - _b;
                        ctx.N = (int)_res < 0;
                        ctx.V = (int)((_a ^ _b) & (_a ^ _res)) < 0;
                    }
                    // blt 0x801F730
                    if (ctx.N == ctx.V) {
                        // N == V means i >= count, so the loop ends here. Otherwise it continues,
                        // matching the guest blt.
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 3, 1, 2);
            // ldr r0, [pc, #0x20] (=0x203b274)
            ctx.R0 = 33796724;
            // ldr r0, [r0, #0x0]
            ctx.R0 = Loads.Word(ctx.R0, 12517567);
            // ldr r7, [pc, #0x20] (=0xdf)
            ctx.R7 = 223;
            // lsl r7, r7, #0x2
            ctx.R7 = ctx.R7 << 2;
            // add r0, r0, r7
            {
                uint _a = ctx.R0 + ctx.R7;
                ctx.N = (int)_a < 0;
                ctx.Z = _a == 0;
                ctx.C = _a < /*<*/ ctx.R0;
                ctx.V = (int)((ctx.R0 ^ _a) & (ctx.R7 ^ _a)) < 0;
                ctx.R0 = _a;
            }
            // ldr r0, [r0, #0x0]
            ctx.R0 = Loads.Word(ctx.R0, 4262133258);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x80073e0
            ctx.R14 = 0x801f7cd;
            // Finishes the window, reading its id from +0x37C again.
            Funcs.sub_80073E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801f7cc)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // add sp, #0xB4
            ctx.R13 = ctx.R13 + 180;
            // pop { r4, r5, r6, r7, r0 }
            {
                uint _b = ctx.R13; uint _a = _b;
                ctx.R4 = Memory.Read32(_a, 1191200512); ctx.R5 = Memory.Read32(_a + 4, 1191200512); ctx.R6 = Memory.Read32(_a + 8, 1191200512); ctx.R7 = Memory.Read32(_a + 12, 1191200512); Scheduler.Cycles -= CPUTiming.SequentialSaving(_a, 4);
                ctx.R13 = _b + 16;
                _a = ctx.R13;
                ctx.R0 = Memory.Read32(_a, 2993992308); ctx.R13 = _a + 4;
                // The return is charged as a branch; whether bit 0 is set selects Thumb or ARM
                // timing.
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
                // Returning to the saved caller address ends the function normally. Any other
                // address is a branch this method has to resolve itself.
                if ((ctx.R0 & ~1U) != _TARGET)
                {
                    // Unsigned wrap-around makes this one compare a range test for
                    // 0x801F702..0x801F7E3. Addresses below the range wrap to large values and
                    // fail it.
                    if ((ctx.R0 & ~1U) - 0x801F702 < 226)
                    {
                        // A jump back into this function's own body throws rather than being
                        // dispatched.
                        throw Recomp.JumpError("sub_801F700", 0x801f7d2, ctx.R0);
                    }
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }
        }
        /// <summary>
        /// Calls sub_808E218 with the words at +4 and +0 of the block at 0x203B274, then returns in
        /// R0 the word at +0x33C behind the pointer at +4.
        /// </summary>
        public static void sub_801F7E4(RecompContext ctx)
        {
            uint _TARGET = ctx.R14 & ~1U;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(1, 2, 2, 4, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // push { r4, lr }
            {
                uint _b = ctx.R13; uint _a = _b - (2 * 4);
                Memory.Write32(_a, ctx.R4); Memory.Write32(_a + 4, ctx.R14); Scheduler.Cycles -= CPUTiming.SequentialSaving(_a, 2);
                ctx.R13 = _b - (2 * 4);
            }
            // ldr r4, [pc, #0x20] (=0x203b274)
            ctx.R4 = 33796724;
            // ldr r1, [r4, #0x0]
            ctx.R1 = Loads.Word(ctx.R4, 1745446921);
            // ldr r0, [r1, #0x4]
            ctx.R0 = Loads.Word(ctx.R1 + 4, 4033802350);
            // ldr r1, [r1, #0x0]
            ctx.R1 = Loads.Word(ctx.R1 + 0, 4245945619);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x808e218
            ctx.R14 = 0x801f7f3;
            Funcs.sub_808E218(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801f7f2)) { return; }
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(2, 0, 2, 3, 2);
            // ldr r0, [r4, #0x0]
            ctx.R0 = Loads.Word(ctx.R4, 567222735);
            // ldr r0, [r0, #0x4]
            ctx.R0 = Loads.Word(ctx.R0 + 4, 8978569);
            // mov r1, #0xcf
            ctx.R1 = 207;
            // lsl r1, r1, #0x2
            ctx.R1 = ctx.R1 << 2;
            // add r0, r0, r1
            {
                // 0xCF << 2 = 0x33C.
                uint _a = ctx.R0 + ctx.R1;
                ctx.N = (int)_a < 0;
                ctx.Z = _a == 0;
                ctx.C = _a < /*<*/ ctx.R0;
                ctx.V = (int)((ctx.R0 ^ _a) & (ctx.R1 ^ _a)) < 0;
                ctx.R0 = _a;
            }
            // ldr r0, [r0, #0x0]
            ctx.R0 = Loads.Word(ctx.R0 + 0, 3154295810);
            // pop { r4, r1 }
            {
                uint _b = ctx.R13; uint _a = _b;
                ctx.R4 = Memory.Read32(_a, 1191724808); ctx.R13 = _b + 4;
                _a = ctx.R13;
                // The return address is popped into R1 so that R0 still holds the result.
                ctx.R1 = Memory.Read32(_a, 2993992308); ctx.R13 = _a + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
                if ((ctx.R1 & ~1U) != _TARGET)
                {
                    // This covers 0x801F7E6..0x801F807, ending where sub_801F808 starts.
                    if ((ctx.R1 & ~1U) - 0x801F7E6 < 34)
                    {
                        throw Recomp.JumpError("sub_801F7E4", 0x801f802, ctx.R1);
                    }
                    Recomp.IndirectJump(ctx, ctx.R1);
                }
            }
        }
        /// <summary>
        /// Builds a menu screen from the halfword list passed in R0. It allocates a 212-byte block,
        /// publishes it at 0x203B278, and sets up windows, the menu and touch input. It always
        /// returns 1.
        /// </summary>
        public static void sub_801F808(RecompContext ctx)
        {
            uint _TARGET = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // push { r4, r5, lr }
            {
                uint _b = ctx.R13; uint _a = _b - (3 * 4);
                Memory.Write32(_a, ctx.R4); Memory.Write32(_a + 4, ctx.R5); Memory.Write32(_a + 8, ctx.R14); Scheduler.Cycles -= CPUTiming.SequentialSaving(_a, 3);
                ctx.R13 = _b - (3 * 4);
            }
            // mov r4, r0
            {
                // The argument is kept in callee-saved R4 because R0 is overwritten by the calls
                // below.
                uint _a = ctx.R0;
                uint _b = 0;
                uint _res = _a + _b;
                ctx.C = _res < /*<*/ _a;
                ctx.V = (int)((_a ^ _res) & (_b ^ _res)) < 0;
                ctx.R4 = _res;
            }
            // mov r0, #0x1
            {
                uint _a = 1;
                ctx.N = (int)_a < 0;
                ctx.Z = _a == 0;
                ctx.R0 = _a;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x80084fc
            ctx.R14 = 0x801f813;
            Funcs.ResetSprites(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801f812)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            // ldr r5, [pc, #0xe0] (=0x203b278)
            ctx.R5 = 33796728;
            // mov r0, #0xd4
            ctx.R0 = 212;
            // mov r1, #0x8
            {
                uint _a = 8;
                ctx.N = (int)_a < 0;
                ctx.Z = _a == 0;
                ctx.R1 = _a;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x81981df
            ctx.R14 = 0x801f81d;
            // Allocates 212 bytes with R1 = 8. The pointer is stored at 0x203B278 before any other
            // use.
            Funcs.MemoryAlloc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801f81c)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 3, 3, 0, 0);
            // str r0, [r5, #0x0]
            Memory.Write32(ctx.R5 + 0, ctx.R0);
            // mov r1, #0x0
            ctx.R1 = 0;
            // str r1, [r0, #0x5C]
            Memory.Write32(ctx.R0 + 92, ctx.R1);
            // mov r1, r0
            ctx.R1 = ctx.R0;
            // add r1, #0x64
            ctx.R1 = ctx.R1 + 100;
            // str r1, [r0, #0x60]
            Memory.Write32(ctx.R0 + 96, ctx.R1);
            // mov r0, r1
            {
                uint _a = ctx.R1;
                uint _b = 0;
                uint _res = _a + _b;
                ctx.N = (int)_res < 0;
                ctx.Z = _res == 0;
                ctx.C = _res < /*<*/ _a;
                ctx.V = (int)((_a ^ _res) & (_b ^ _res)) < 0;
                ctx.R0 = _res;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x80140b4
            ctx.R14 = 0x801f82f;
            Funcs.sub_80140B4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801f82e)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x81c9200
            ctx.R14 = 0x801f833;
            Funcs.ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801f832)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // ldr r0, [r5, #0x0]
            ctx.R0 = Loads.Word(ctx.R5 + 0, 553722113);
            // add r0, #0x64
            {
                // ShowWindows gets block+100, the same address just passed to sub_80140B4.
                uint _a = ctx.R0 + 100;
                ctx.C = _a < /*<*/ ctx.R0;
                ctx.V = (int)((ctx.R0 ^ _a) & (100 ^ _a)) < 0;
                ctx.R0 = _a;
            }
            // mov r1, #0x1
            ctx.R1 = 1;
            // mov r2, #0x1
            {
                uint _a = 1;
                ctx.N = (int)_a < 0;
                ctx.Z = _a == 0;
                ctx.R2 = _a;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x802364a
            ctx.R14 = 0x801f83f;
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801f83e)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            // ldr r0, [r5, #0x0]
            ctx.R0 = Loads.Word(ctx.R5 + 0, 570696196);
            // str r4, [r0, #0x4]
            Memory.Write32(ctx.R0 + 4, ctx.R4);
            // mov r2, #0x4
            ctx.R2 = 4;
            // ldrh r0, [r4, #0x6]
            ctx.R0 = Loads.Halfword(ctx.R4 + 6, 3507212555);
            // cmp r0, #0x0
            {
                // Count rule: if the halfword at argument+6 is nonzero, the count is 4. Otherwise
                // the scan goes down through +4 and +2, and the count is 1 plus the position of
                // the first nonzero halfword found.
                uint _a = ctx.R0;
                ctx.Z = _a == 0;
            }
            // bne 0x801F87A
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // mov r3, r5
                ctx.R3 = ctx.R5;
                // Internal loop
                while (true) {
                    // IO/Stack takes 0 cycles.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    // sub r2, #0x1
                    ctx.R2 = ctx.R2 - 1;
                    // cmp r2, #0x1
                    {
                        // Element 0 is never tested, so the count is at least 1. For example, {5,
                        // 7, 0, 0} gives 2, and {5, 0, 0, 0} gives 1.
                        uint _a = ctx.R2;
                        uint _b = 1;
                        uint _res = _a - _b;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.V = (int)((_a ^ _b) & (_a ^ _res)) < 0;
                    }
                    // ble 0x801F87A
                    if (ctx.Z || ctx.N != ctx.V) {
                        // R2 has reached 1 here, so every halfword above element 0 was zero.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    // IO/Stack takes 3 cycles.
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                    // ldr r0, [r3, #0x0]
                    ctx.R0 = Loads.Word(ctx.R3 + 0, 5242960);
                    // ldr r1, [r0, #0x4]
                    ctx.R1 = Loads.Word(ctx.R0 + 4, 406853696);
                    // lsl r0, r2, #0x1
                    ctx.R0 = ctx.R2 << 1;
                    // add r0, r0, r1
                    ctx.R0 = ctx.R0 + ctx.R1;
                    // sub r0, #0x2
                    ctx.R0 = ctx.R0 - 2;
                    // ldrh r0, [r0, #0x0]
                    ctx.R0 = Loads.Halfword(ctx.R0, 3505705204);
                    // cmp r0, #0x0
                    {
                        // The halfword at argument + 2*R2 - 2 is tested. When it is nonzero, R2 is
                        // the count.
                        uint _a = ctx.R0;
                        ctx.Z = _a == 0;
                    }
                    // bne 0x801F8B0
                    if (!ctx.Z) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 2, 1, 2);
            // ldr r4, [pc, #0x48] (=0x203b278)
            ctx.R4 = 33796728;
            // ldr r1, [r4, #0x0]
            ctx.R1 = Loads.Word(ctx.R4 + 0, 807940136);
            // mov r0, r1
            ctx.R0 = ctx.R1;
            // add r0, #0x28
            ctx.R0 = ctx.R0 + 40;
            // ldr r3, [r1, #0x5C]
            ctx.R3 = Loads.Word(ctx.R1 + 92, 570499585);
            // mov r1, r2
            {
                // The count goes to CreateMenuOnWindow as R1.
                uint _a = ctx.R2;
                uint _b = 0;
                uint _res = _a + _b;
                ctx.C = _res < /*<*/ _a;
                ctx.V = (int)((_a ^ _res) & (_b ^ _res)) < 0;
                ctx.R1 = _res;
            }
            // mov r2, #0x1
            {
                uint _a = 1;
                ctx.N = (int)_a < 0;
                ctx.Z = _a == 0;
                ctx.R2 = _a;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x8020f4c
            ctx.R14 = 0x801f875;
            // Arguments: block+0x28, the count, 1, and the word at +0x5C, which was zeroed right
            // after the allocation.
            Funcs.CreateMenuOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801f874)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // ldr r0, [r4, #0x0]
            ctx.R0 = Loads.Word(ctx.R4 + 0, 4159961075);
            // add r0, #0xc8
            {
                // Touch input state lives at block+0xC8.
                uint _a = ctx.R0 + 200;
                ctx.N = (int)_a < 0;
                ctx.Z = _a == 0;
                ctx.C = _a < /*<*/ ctx.R0;
                ctx.V = (int)((ctx.R0 ^ _a) & (200 ^ _a)) < 0;
                ctx.R0 = _a;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x801f97c
            ctx.R14 = 0x801f87d;
            Funcs.ResetTouchScreenMenuInput(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801f87c)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // mov r0, #0x0
            {
                uint _a = 0;
                ctx.N = (int)_a < 0;
                ctx.Z = _a == 0;
                ctx.R0 = _a;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x801f918
            ctx.R14 = 0x801f883;
            Funcs.sub_801F918(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801f882)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // mov r0, #0x1
            {
                // The result is always 1 and is set before the pop, which returns through R1 and
                // leaves R0 untouched.
                uint _a = 1;
                ctx.N = (int)_a < 0;
                ctx.Z = _a == 0;
                ctx.R0 = _a;
            }
            // pop { r4, r5, r1 }
            {
                uint _b = ctx.R13; uint _a = _b;
                ctx.R4 = Memory.Read32(_a, 1191724808); ctx.R5 = Memory.Read32(_a + 4, 1191724808); Scheduler.Cycles -= CPUTiming.SequentialSaving(_a, 2);
                ctx.R13 = _b + 8;
                _a = ctx.R13;
                ctx.R1 = Memory.Read32(_a, 0); ctx.R13 = _a + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
                if ((ctx.R1 & ~1U) != _TARGET)
                {
                    // This covers 0x801F80A..0x801F88F, the body of this function.
                    if ((ctx.R1 & ~1U) - 0x801F80A < 134)
                    {
                        throw Recomp.JumpError("sub_801F808", 0x801f888, ctx.R1);
                    }
                    Recomp.IndirectJump(ctx, ctx.R1);
                }
            }
        }
    }
}
