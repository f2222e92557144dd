/*
 * Runs two routines on a shared RecompContext register file and the emulated Memory. Both take a
 * base pointer from the word stored at the fixed address 33796604, and both save callee-saved
 * registers on the emulated stack and pop them in reverse order. NamingScreen_HandleInput bumps
 * two byte counters at offsets 22 and 23, calling a helper after each and a conditional AddSprite.
 * It then dispatches on GetMenuInput's result through a six-target jump table read from memory and
 * returns a code in R0. Every emulated step adds to Scheduler.Cycles, and each callee is entered
 * with R14 holding a resume address that unwinding can restart from.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Uses R13 as the emulated stack pointer and R14 as the return address. On exit R0 holds
        /// 0, 2, or whatever HandleAPress left in R0, and R4, R5 and R13 are restored. Callees get
        /// arguments in R0-R3 and may change them, which is why the base pointer is fetched again
        /// through R4 after each call.
        /// </summary>
        public static void NamingScreen_HandleInput(RecompContext ctx)
        {
            // Bit 0 of the link register is cleared so that the final comparison with the popped
            // return address ignores it; a match there means a plain return to the caller.
            uint ret_addr = ctx.R14 & ~1U;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 3, 3, 3, 0);
            // Pending scheduler events are serviced once at entry, before any state is touched, if
            // the cycle count has already reached the next event.
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            uint sp_0 = ctx.R13;
            // Pushes R4, R5 and R14 at ascending addresses. The epilogue pops the same three words
            // in that order, so this layout and the 12-byte move of R13 must stay in step with it.
            uint sp_u32c_8 = sp_0 - 12;
            Memory.Write32(sp_u32c_8, ctx.R4);
            Memory.Write32(sp_u32c_8 + 4, ctx.R5);
            Memory.Write32(sp_u32c_8 + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_u32c_8, 3);
            ctx.R13 = sp_0 - 12;
            // R4 keeps this fixed address for the rest of the function. The word stored there is
            // the state block's base pointer, and it is read afresh with Loads.Word each time it
            // is needed.
            ctx.R4 = 33796604;
            ctx.R1 = Loads.Word(ctx.R4, 805384193);
            // Adds 1 to the byte at base+22 and sets N, Z, C and V as an ARM add would. The store
            // keeps only the low byte, so 255 wraps to 0.
            ctx.R0 = Memory.Read8(ctx.R1 + 22, 1971877256);
            {
                uint result = ctx.R0;
                uint operand = (1 << 0);
                uint result_full = result + operand;
                ctx.N = ((int)(result_full) < 0);
                ctx.Z = (result_full == 0);
                ctx.C = (result_full < result);
                ctx.V = (int)((result ^ result_full) & (operand ^ result_full)) < 0;
                ctx.R0 = result_full;
            }
            Memory.Write8(ctx.R1 + 22, (byte)ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The resume address is the next instruction with bit 0 set: 134305025 here, while
            // TryResumeAt below is given 134305024. Every later call follows the same pattern.
            ctx.R14 = 134305025;
            SetLetterCursorSpritePosition(ctx);
            // If an unwind is in progress and execution cannot resume at this point, the function
            // returns at once without running the rest.
            if (IsUnwinding && !TryResumeAt(134305024)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 1, 1, 1);
            // The base is fetched again because R1 and R2 may not survive the call. R5 takes the
            // mask 8 (bit 3) and keeps it for the second test further down.
            ctx.R2 = Loads.Word(ctx.R4, 621290760);
            ctx.R1 = Memory.Read8(ctx.R2 + 22, 472390696);
            ctx.R5 = (1 << 3);
            ctx.R0 = ctx.R5;
            {
                uint result = ctx.R0;
                uint operand = ctx.R1;
                result &= operand;
                ctx.R0 = result;
                ctx.Z = result == 0;
            }
            // The sprite is skipped when bit 3 of the base+22 byte is clear. Because the byte
            // grows by one per call, bit 3 flips every eight calls; for example 8 draws, while 16
            // skips.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                // AddSprite gets R0 = base+6, R1 = 128 shifted left once = 256, and R2 = R3 = 0.
                // The stores to N and Z below set them to fixed values.
                ctx.R0 = ctx.R2;
                {
                    uint result = ctx.R0;
                    uint operand = (1 << 1) | (1 << 2);
                    uint result_full = result + operand;
                    ctx.V = (int)((result ^ result_full) & (operand ^ result_full)) < 0;
                    ctx.R0 = result_full;
                }
                ctx.R1 = 128;
                {
                    uint result = ctx.R1 << 1;
                    ctx.C = (ctx.R1 & 0x80000000) != 0;
                    ctx.R1 = result;
                }
                ctx.R2 = 0;
                ctx.N = ((int)(0) < 0);
                ctx.Z = (0 == 0);
                ctx.R3 = 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134305053;
                AddSprite(ctx);
                if (IsUnwinding && !TryResumeAt(134305052)) return;
            }
            // Repeats the counter step for the byte at base+23, followed by HandleInputCursor.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 3, 1, 1);
            ctx.R1 = Loads.Word(ctx.R4, 805384193);
            ctx.R0 = Memory.Read8(ctx.R1 + 23, 1976071624);
            {
                uint result = ctx.R0;
                uint operand = (1 << 0);
                uint result_full = result + operand;
                ctx.N = ((int)(result_full) < 0);
                ctx.Z = (result_full == 0);
                ctx.C = (result_full < result);
                ctx.V = (int)((result ^ result_full) & (operand ^ result_full)) < 0;
                ctx.R0 = result_full;
            }
            Memory.Write8(ctx.R1 + 23, (byte)ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134305065;
            HandleInputCursor(ctx);
            if (IsUnwinding && !TryResumeAt(134305064)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
            // The base is reloaded, but R5 is not: the code relies on the ARM convention that
            // callees keep R4 and R5, so R5 still holds 8.
            ctx.R2 = Loads.Word(ctx.R4, 472390696);
            ctx.R1 = Memory.Read8(ctx.R2 + 23, 1074282504);
            ctx.R0 = ctx.R5;
            {
                uint result = ctx.R0;
                uint operand = ctx.R1;
                result &= operand;
                ctx.R0 = result;
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0;
            }
            {
                // Comparing with 0 gives the same Z as the AND did, so the branch depends only on
                // bit 3 of base+23.
                uint result = ctx.R0;
                uint operand = 0;
                uint result_full = result - operand;
                ctx.N = (int)(result_full) < 0;
                ctx.Z = result_full == 0;
                ctx.C = result >= operand;
                ctx.V = (int)((result ^ operand) & (result ^ result_full)) < 0;
            }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(8, 0, 0, 0, 0);
                // The second AddSprite call takes R0 = base+14, with the same 256, 0 and 0 in
                // R1-R3.
                ctx.R0 = ctx.R2;
                {
                    uint result = ctx.R0;
                    uint operand = (1 << 1) | (1 << 2) | (1 << 3);
                    uint result_full = result + operand;
                    ctx.V = (int)((result ^ result_full) & (operand ^ result_full)) < 0;
                    ctx.R0 = result_full;
                }
                ctx.R1 = 128;
                {
                    uint result = ctx.R1 << 1;
                    ctx.C = (ctx.R1 & 0x80000000) != 0;
                    ctx.R1 = result;
                }
                ctx.R2 = 0;
                ctx.N = ((int)(0) < 0);
                ctx.Z = (0 == 0);
                ctx.R3 = 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134305093;
                AddSprite(ctx);
                if (IsUnwinding && !TryResumeAt(134305092)) return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134305097;
            GetMenuInput(ctx);
            if (IsUnwinding && !TryResumeAt(134305096)) return;
            // GetMenuInput's R0 is reduced by 1, so values 1 to 6 map to table slots 0 to 5.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint result = ctx.R0;
                uint operand = (1 << 0);
                uint result_full = result - operand;
                ctx.R0 = result_full;
            }
            {
                uint result = ctx.R0;
                uint operand = 5;
                uint result_full = result - operand;
                ctx.Z = result_full == 0;
                ctx.C = result >= operand;
                ctx.V = (int)((result ^ operand) & (result ^ result_full)) < 0;
            }
            // Unsigned higher catches results above 6 and also a result of 0, which wraps to
            // 0xFFFFFFFF after the subtraction. For example, 0 or 7 go straight to returning 0,
            // while 3 becomes slot 2.
            if (ctx.C && !ctx.Z) // Branch if unsigned higher
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else  // Jump table
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Each slot is 4 bytes, so slot 2 reads the word at 134305120 + 8 = 134305128. The
                // word found there is the branch target.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 134305120;
                {
                    uint result = ctx.R0;
                    uint operand = ctx.R1;
                    uint result_full = result + operand;
                    ctx.N = (int)(result_full) < 0;
                    ctx.Z = result_full == 0;
                    ctx.C = result_full < result;
                    ctx.V = (int)((result ^ result_full) & (operand ^ result_full)) < 0;
                    ctx.R0 = result_full;
                }
                ctx.R0 = Loads.Word(ctx.R0, 2986127868);
                var jt = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Bit 0 of the target is cleared before matching. Only these six targets are
                // accepted; any other value throws SwitchError naming this function and the table
                // site.
                switch (jt & ~1U)
                {
                    case 134305144:
                        goto L_134305144;
                    case 134305164:
                        goto L_134305164;
                    case 134305216:
                        goto L_134305216;
                    case 134305222:
                        goto L_134305222;
                    case 134305236:
                        goto L_134305236;
                    case 134305250:
                        goto L_134305250;
                    default:
                        throw SwitchError("NamingScreen_HandleInput", 134305110, jt);
                }

                L_134305144:
                {
                    // Decrements the byte at base+28 unless it is already 0. At 0 it plays sound 2
                    // and returns 0 without writing anything.
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
                    ctx.R0 = 33796604;
                    ctx.R1 = Loads.Word(ctx.R0, 671098880);
                    ctx.R0 = Memory.Read8(ctx.R1 + 28, 3491418138);
                    {
                        uint result = ctx.R0;
                        uint operand = 0;
                        uint result_full = result - operand;
                        ctx.Z = result_full == 0;
                        ctx.C = result >= operand;
                        ctx.V = (int)((result ^ operand) & (result ^ result_full)) < 0;
                    }
                    if (ctx.Z) // Branch if zero
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_134305210;
                    }
                    // For example, 4 becomes 3. L_134305180 then stores it back into base+28, with
                    // R1 still holding the base.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint result = ctx.R0;
                        uint operand = 1;
                        uint result_full = result - operand;
                        ctx.C = result >= operand;
                        ctx.V = (int)((result ^ operand) & (result ^ result_full)) < 0;
                        ctx.R0 = result_full;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_134305180;
                }

                L_134305164:
                {
                    // Increments base+28 unless it equals base+27 minus 1 or has reached the
                    // length from GetEnteredNameLength. For example, with base+27 = 10 and a
                    // length of 12, the value 8 becomes 9, and the next time 9 is refused.
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 1, 1, 3, 1);
                    ctx.R5 = 33796604;
                    ctx.R0 = Loads.Word(ctx.R5, 2126544576);
                    ctx.R4 = Memory.Read8(ctx.R0 + 28, 939603969);
                    ctx.R0 = Memory.Read8(ctx.R0 + 27, 1115964036);
                    // This subtraction sets no flags. If base+27 is 0 the result wraps to
                    // 0xFFFFFFFF, which the byte in R4 can never equal.
                    ctx.R0 = ctx.R0 - 1;
                    {
                        uint result = ctx.R4;
                        uint operand = ctx.R0;
                        uint result_full = result - operand;
                        ctx.N = (int)(result_full) < 0;
                        ctx.Z = result_full == 0;
                        ctx.C = result >= operand;
                        ctx.V = (int)((result ^ operand) & (result ^ result_full)) < 0;
                    }
                    if (ctx.Z) // Branch if zero
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_134305210;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134305183;
                    // R4 survives the call as a callee-saved register, so the test below compares
                    // the byte read before the call against the returned length in R0.
                    GetEnteredNameLength(ctx);
                    if (IsUnwinding && !TryResumeAt(134305182)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint result = ctx.R4;
                        uint operand = ctx.R0;
                        uint result_full = result - operand;
                        ctx.N = (int)(result_full) < 0;
                        ctx.C = result >= operand;
                        ctx.V = (int)((result ^ operand) & (result ^ result_full)) < 0;
                    }
                    // N equal to V means signed greater or equal, so a value at or past the length
                    // takes the sound-2 path.
                    if (ctx.N == ctx.V) // Branch if signed greater or equal
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_134305210;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                    // In this case the base is fetched through R5, which holds the fixed address
                    // here instead of R4.
                    ctx.R1 = Loads.Word(ctx.R5, 805384193);
                    ctx.R0 = Memory.Read8(ctx.R1 + 28, 1997043464);
                    {
                        uint result = ctx.R0;
                        uint operand = 1;
                        uint result_full = result + operand;
                        ctx.C = result_full < result;
                        ctx.V = (int)((result ^ result_full) & (operand ^ result_full)) < 0;
                        ctx.R0 = result_full;
                    }
                }
                // Shared tail of the two paths that changed base+28. R1 must hold the base and R0
                // the new value when control arrives here.
                L_134305180:
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                    Memory.Write8(ctx.R1 + 28, (byte)ctx.R0);
                    ctx.R0 = 3;
                    ctx.N = ((int)(3) < 0);
                    ctx.Z = (3 == 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134305201;
                    PlayMenuSoundEffect(ctx);
                    if (IsUnwinding && !TryResumeAt(134305200)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_134305250;
                }

                // Reached whenever base+28 could not move. It calls PlayMenuSoundEffect with 2 and
                // then returns 0.
                L_134305210:
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 2;
                    ctx.N = ((int)(2) < 0);
                    ctx.Z = (2 == 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134305215;
                    PlayMenuSoundEffect(ctx);
                    if (IsUnwinding && !TryResumeAt(134305214)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_134305250;
                }

                // Jumps past the R0 = 0 at L_134305250, so HandleAPress's R0 becomes this
                // function's result.
                L_134305216:
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134305221;
                    HandleAPress(ctx);
                    if (IsUnwinding && !TryResumeAt(134305220)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_134305256;
                }

                L_134305222:
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134305227;
                    HandleBPress(ctx);
                    if (IsUnwinding && !TryResumeAt(134305226)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Shifting left by 24 keeps only the low byte of HandleBPress's result for the
                    // zero test. For example, 0x100 counts as zero and returns 0, while 1 returns
                    // 2.
                    ctx.R0 = ctx.R0 << 24;
                    {
                        uint result = ctx.R0;
                        uint operand = 0;
                        uint result_full = result - operand;
                        ctx.Z = result_full == 0;
                        ctx.C = result >= operand;
                        ctx.V = (int)((result ^ operand) & (result ^ result_full)) < 0;
                    }
                    if (ctx.Z) // Branch if zero
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_134305250;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 2;
                    ctx.N = ((int)(2) < 0);
                    ctx.Z = (2 == 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_134305256;
                }

                // Calls PlayMenuSoundEffect with 3, then stores 5 into base+26 and returns 0.
                L_134305236:
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 3;
                    ctx.N = ((int)(3) < 0);
                    ctx.Z = (3 == 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134305243;
                    PlayMenuSoundEffect(ctx);
                    if (IsUnwinding && !TryResumeAt(134305242)) return;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 1, 1, 1);
                    ctx.R0 = 33796604;
                    ctx.R1 = Loads.Word(ctx.R0, 1988654728);
                    ctx.R0 = 5;
                    Memory.Write8(ctx.R1 + 26, (byte)ctx.R0);
                    goto L_134305250;
                }
            }
            // Default result 0 for every path except HandleAPress and a nonzero low byte from
            // HandleBPress.
            L_134305250:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 0;
            ctx.N = ((int)(0) < 0);
            ctx.Z = (0 == 0);
            // Common epilogue: restores R4 and R5, then pops the saved R14 into R1 and leaves
            // through it.
            L_134305256:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var sp_u32_0c = ctx.R13;
            ctx.R4 = Memory.Read32(sp_u32_0c, 1191724808);
            ctx.R5 = Memory.Read32(sp_u32_0c + 4, 1191724808);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_u32_0c, 2);
            ctx.R13 = sp_u32_0c + 8;
            var sp_u32_10 = ctx.R13;
            ctx.R1 = Memory.Read32(sp_u32_10, 0);
            ctx.R13 = sp_u32_10 + 4;
            var _t134305260 = ctx.R1;
            // The jump cost depends on the target and on its bit 0.
            Scheduler.Cycles += CPUTiming.JumpCycles(_t134305260, (_t134305260 & 1) != 0);
            // A popped address equal to the caller's return address is an ordinary return. Any
            // other address goes through IndirectJump, except those inside this function's own
            // range.
            if ((_t134305260 & ~1U) != ret_addr)
            {
                // Unsigned subtraction makes addresses below 134305010 wrap to large values, so
                // only targets from 134305010 through 134305263 throw JumpError.
                if ((_t134305260 & ~1U) - 134305010 < 254)
                    throw JumpError("NamingScreen_HandleInput", 134305256, _t134305260);
                IndirectJump(ctx, _t134305260);
            }
        }

        /// <summary>
        /// Frees the block whose pointer is stored at the fixed address 33796604 and then writes 0
        /// to that word. If the word is already 0, only the stack frame is touched.
        /// </summary>
        public static void NamingScreen_Free(RecompContext ctx)
        {
            uint ret_addr = ctx.R14 & ~1U;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            uint sp_0 = ctx.R13;
            // Pushes R4 and R14. The epilogue pops R4 first and then pops the return address into
            // R0.
            uint sp_u32_08 = sp_0 - 8;
            Memory.Write32(sp_u32_08, ctx.R4);
            Memory.Write32(sp_u32_08 + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_u32_08, 2);
            ctx.R13 = sp_0 - 8;
            ctx.R4 = 33796604;
            ctx.R0 = Loads.Word(ctx.R4, 3489910787);
            {
                uint result = ctx.R0;
                uint operand = 0;
                uint result_full = result - operand;
                ctx.N = (int)(result_full) < 0;
                ctx.Z = result_full == 0;
                ctx.C = result >= operand;
                ctx.V = (int)((result ^ operand) & (result ^ result_full)) < 0;
            }
            // A zero pointer skips MemoryFree. Because the first call writes 0 back, a second call
            // does not free the block again.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134305279;
                // MemoryFree receives the pointer in R0. The store below relies on R4 still
                // holding the fixed address after the call.
                MemoryFree(ctx);
                if (IsUnwinding && !TryResumeAt(134305278)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R0 = 0;
                ctx.N = ((int)(0) < 0);
                ctx.Z = (0 == 0);
                Memory.Write32(ctx.R4, ctx.R0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var sp_u32_00 = ctx.R13;
            ctx.R4 = Memory.Read32(sp_u32_00, 1191200512);
            ctx.R13 = sp_u32_00 + 4;
            var sp_u32_04 = ctx.R13;
            // The return address is popped into R0, so R0 on return holds that address rather than
            // any value from MemoryFree.
            ctx.R0 = Memory.Read32(sp_u32_04, 2986127868);
            ctx.R13 = sp_u32_04 + 4;
            var _t134305296 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_t134305296, (_t134305296 & 1) != 0);
            if ((_t134305296 & ~1U) != ret_addr)
            {
                // Same range guard as in NamingScreen_HandleInput: targets from 134305266 through
                // 134305291 throw JumpError, and other mismatching addresses go through
                // IndirectJump.
                if ((_t134305296 & ~1U) - 134305266 < 26)
                    throw JumpError("NamingScreen_Free", 134305286, _t134305296);
                IndirectJump(ctx, _t134305296);
            }
        }
    }
}
