/*
 * Emulates a group of Thumb routines for menu states. Each method charges ROM fetch and jump
 * cycles to Scheduler, lets pending events run once Cycles reaches NextEvent, and works on the
 * shared RecompContext registers and emulated Memory rather than C# locals. Routines that call
 * others push R14 on the emulated stack at R13 and set R14 to an odd (Thumb) return address before
 * each call. After each call they resume the frame or abandon it if the runtime is unwinding. On
 * exit a target equal to the entry R14 just returns from the C# method; otherwise a target inside
 * the routine's own address range throws a JumpError (CleanDualSlotMenu has no such check) and any
 * other goes through Recomp.IndirectJump. The debug menu pair shares one heap block whose pointer
 * lives in the word at 0x203B3E C: CreateDebugMenu allocates it only while that word is zero, and
 * DeleteDebugMenu frees it and zeroes the word.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Stores the low byte of R0 into the byte pointed to by the word at 0x203B3E8, then calls
        /// nullsub_54 and WonderMailMainMenuCallback in that order; the byte is written before
        /// either call runs.
        /// </summary>
        public static void SetWonderMailMainMenuState(RecompContext ctx)
        {
            // The return address with its Thumb bit cleared; it is compared against the popped
            // target at exit to tell a normal return from a jump elsewhere.
            uint __savedReturnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 3, 0);
            // Lets scheduled events run before the body once the cycle count has reached the next
            // event; the same check is repeated on each loop pass in CreateDebugMenu.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            {
                // Push R14: the stack grows down, so R13 drops by 4 before the store, and the
                // value is popped back into R0 at exit because the calls below overwrite R14.
                uint __addr = ctx.R13;
                ctx.R13 = __addr - 4;
                Memory.Write32(__addr - 4, ctx.R14);
            }
            ctx.R1 = 0x203B3E8;
            // R1 becomes the pointer held in the word at 0x203B3E8, not that address itself; the
            // following Write8 stores only R0's low 8 bits there.
            ctx.R1 = Loads.Word(ctx.R1, 0xF7FFF7FF);
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The odd value marks a Thumb return; if the runtime is unwinding after the call, the
            // frame resumes at the even address 0x803A1CC, or returns at once if TryResumeAt
            // refuses.
            ctx.R14 = 0x803A1CD;
            Funcs.nullsub_54(ctx);
            if (Recomp.IsUnwinding)
                if (!Recomp.TryResumeAt(0x803A1CC))
                    return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // WonderMailMainMenuCallback runs only after nullsub_54 has returned normally or been
            // resumed.
            ctx.R14 = 0x803A1D1;
            Funcs.WonderMailMainMenuCallback(ctx);
            if (Recomp.IsUnwinding)
                if (!Recomp.TryResumeAt(0x803A1D0))
                    return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            {
                uint __addr = ctx.R13;
                // Pops the saved R14 into R0, so on exit R0 holds the return address rather than
                // any value left by the callback.
                ctx.R0 = Memory.Read32(__addr, 0xB3E8B3E8);
                ctx.R13 = __addr + 4;
            }
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
            // Example: entered with R14 = 0x8001235, the saved address is 0x8001234, and popping
            // that same value returns from the C# method with no jump. A different target is
            // tested as (target - 0x803A1C2) < 22 in unsigned arithmetic, which covers 0x803A1C2
            // through 0x803A1D7; lower addresses wrap to huge values and fail the test.
            if ((ctx.R0 & ~1u) != __savedReturnAddress)
            {
                if (((ctx.R0 & ~1u)) - 0x803A1C2u < 22u)
                    throw Recomp.JumpError("SetWonderMailMainMenuState", 0x803A1D2, ctx.R0);
                else
                    Recomp.IndirectJump(ctx, ctx.R0);
            }
        }

        /// <summary>
        /// Returns 1 in R0 with N and Z cleared, as a flag-setting move would; it touches no memory
        /// and no stack.
        /// </summary>
        public static void CreateDualSlotMenu(RecompContext ctx)
        {
            uint __savedReturnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            {
                uint __temp = 1;
                ctx.N = (int)__temp < 0;
                ctx.Z = __temp == 0;
                ctx.R0 = __temp;
            }
            // R14 is used directly as the return target since nothing was pushed; a changed R14
            // inside 0x803A1DA..0x803A1DB throws, and anything else is an indirect jump.
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1u) != 0);
            if ((ctx.R14 & ~1u) != __savedReturnAddress)
            {
                if (((ctx.R14 & ~1u)) - 0x803A1DA < 2u)
                    throw Recomp.JumpError("CreateDualSlotMenu", 0x803A1DA, ctx.R14);
                else
                    Recomp.IndirectJump(ctx, ctx.R14);
            }
        }

        /// <summary>
        /// Same shape as CreateDualSlotMenu but returns 0, so Z ends set and N clear.
        /// </summary>
        public static void UpdateDualSlotMenu(RecompContext ctx)
        {
            uint __savedReturnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            {
                uint __temp = 0;
                ctx.N = (int)__temp < 0;
                ctx.Z = __temp == 0;
                ctx.R0 = __temp;
            }
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1u) != 0);
            if ((ctx.R14 & ~1u) != __savedReturnAddress)
            {
                if (((ctx.R14 & ~1u)) - 0x803A1DE < 2u)
                    throw Recomp.JumpError("UpdateDualSlotMenu", 0x803A1DE, ctx.R14);
                else
                    Recomp.IndirectJump(ctx, ctx.R14);
            }
        }

        /// <summary>
        /// Does nothing but return; with no range check, any R14 other than the entry value goes
        /// straight to Recomp.IndirectJump.
        /// </summary>
        public static void CleanDualSlotMenu(RecompContext ctx)
        {
            uint __savedReturnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1u) != 0);
            if ((ctx.R14 & ~1u) != __savedReturnAddress)
                Recomp.IndirectJump(ctx, ctx.R14);
        }

        /// <summary>
        /// Returns 1 in R0, with N and Z cleared.
        /// </summary>
        public static void CreateWirelessCommsMenu(RecompContext ctx)
        {
            uint __savedReturnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            {
                uint __temp = 1;
                ctx.N = (int)__temp < 0;
                ctx.Z = __temp == 0;
                ctx.R0 = __temp;
            }
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1u) != 0);
            if ((ctx.R14 & ~1u) != __savedReturnAddress)
            {
                if (((ctx.R14 & ~1u)) - 0x803A1E6 < 2u)
                    throw Recomp.JumpError("CreateWirelessCommsMenu", 0x803A1E6, ctx.R14);
                else
                    Recomp.IndirectJump(ctx, ctx.R14);
            }
        }

        /// <summary>
        /// Returns 2 in R0, with N and Z cleared.
        /// </summary>
        public static void UpdateWirelessCommsMenu(RecompContext ctx)
        {
            uint __savedReturnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            {
                uint __temp = 2;
                ctx.N = (int)__temp < 0;
                ctx.Z = __temp == 0;
                ctx.R0 = __temp;
            }
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1u) != 0);
            if ((ctx.R14 & ~1u) != __savedReturnAddress)
            {
                if (((ctx.R14 & ~1u)) - 0x803A1EA < 2u)
                    throw Recomp.JumpError("UpdateWirelessCommsMenu", 0x803A1EA, ctx.R14);
                else
                    Recomp.IndirectJump(ctx, ctx.R14);
            }
        }

        /// <summary>
        /// Calls ResetUnusedInputStruct and then ShowWindows with R0 = 0, R1 = 1, R2 = 1; R14 is
        /// pushed first because each call overwrites it.
        /// </summary>
        public static void CleanWirelessCommsMenu(RecompContext ctx)
        {
            uint __savedReturnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            {
                uint __addr = ctx.R13;
                ctx.R13 = __addr - 4;
                Memory.Write32(__addr - 4, ctx.R14);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x803A1F3;
            Funcs.ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding)
                if (!Recomp.TryResumeAt(0x803A1F2))
                    return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0;
            ctx.R1 = 1;
            {
                uint __temp = 1;
                ctx.N = (int)__temp < 0;
                ctx.Z = __temp == 0;
                ctx.R2 = __temp;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x803A1FD;
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding)
                if (!Recomp.TryResumeAt(0x803A1FC))
                    return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            {
                uint __addr = ctx.R13;
                // Pops the saved R14 into R0; the range test below covers this routine's span,
                // 0x803A1EE through 0x803A1FF (18 bytes).
                ctx.R0 = Memory.Read32(__addr, 0xB5F0B5F0);
                ctx.R13 = __addr + 4;
            }
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
            if ((ctx.R0 & ~1u) != __savedReturnAddress)
            {
                if (((ctx.R0 & ~1u)) - 0x803A1EE < 18u)
                    throw Recomp.JumpError("CleanWirelessCommsMenu", 0x803A1FE, ctx.R0);
                else
                    Recomp.IndirectJump(ctx, ctx.R0);
            }
        }

        /// <summary>
        /// Makes sure a 420-byte block exists at the pointer stored in 0x203B3EC and fills four
        /// 24-byte slots of it from ROM data. It then calls ResetUnusedInputStruct, ShowWindows on
        /// the block at offset 320, and SetDebugMenuItems. R4-R8 are saved on entry and restored
        /// before the return, so callers keep them.
        /// </summary>
        public static void CreateDebugMenu(RecompContext ctx)
        {
            uint __savedReturnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 3, 2, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            {
                // Pushes R4-R7 and R14 as one 20-byte group with R4 at the lowest address; the
                // sequential credit covers the five stores written back to back.
                uint __addr = ctx.R13 - 20;
                Memory.Write32(__addr, ctx.R4);
                Memory.Write32(__addr + 4, ctx.R5);
                Memory.Write32(__addr + 8, ctx.R6);
                Memory.Write32(__addr + 12, ctx.R7);
                Memory.Write32(__addr + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 5);
                ctx.R13 = __addr;
            }
            // R8 is pushed separately through R7 and popped first at the end, before R4-R7.
            ctx.R7 = ctx.R8;
            {
                uint __addr = ctx.R13;
                ctx.R13 = __addr - 4;
                Memory.Write32(__addr - 4, ctx.R7);
            }
            ctx.R5 = 0x203B3EC;
            // Loads the stored block pointer; zero means no block yet, so allocation and clearing
            // run only then, and an existing block is reused without being cleared.
            ctx.R0 = Loads.Word(ctx.R5, 0xD10AD10A);
            {
                uint __temp = ctx.R0;
                ctx.Z = __temp == 0;
            }
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // 210 << 1 = 420, the block size, kept in R4 so it can be reused as the fill
                // length after the call; R1 = 8 is the second argument to MemoryAlloc.
                ctx.R4 = 210;
                ctx.R4 = ctx.R4 << 1;
                {
                    uint __op1 = ctx.R4;
                    uint __op2 = 0;
                    uint __result = __op1 + __op2;
                    ctx.C = __result < __op1;
                    ctx.V = (int)((__op1 ^ __result) & (__op2 ^ __result)) < 0;
                    ctx.R0 = __result;
                }
                {
                    uint __temp = 8;
                    ctx.N = (int)__temp < 0;
                    ctx.Z = __temp == 0;
                    ctx.R1 = __temp;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x803A21B;
                Funcs.MemoryAlloc(ctx);
                if (Recomp.IsUnwinding)
                    if (!Recomp.TryResumeAt(0x803A21A))
                        return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                // The new pointer from R0 is saved to 0x203B3EC before MemoryFill8 runs, with R0
                // still the block, R1 = 0 and R2 = 420 as its arguments.
                Memory.Write32(ctx.R5, ctx.R0);
                ctx.R1 = 0;
                {
                    uint __op1 = ctx.R4;
                    uint __op2 = 0;
                    uint __result = __op1 + __op2;
                    ctx.N = (int)__result < 0;
                    ctx.Z = __result == 0;
                    ctx.C = __result < __op1;
                    ctx.V = (int)((__op1 ^ __result) & (__op2 ^ __result)) < 0;
                    ctx.R2 = __result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x803A225;
                Funcs.MemoryFill8(ctx);
                if (Recomp.IsUnwinding)
                    if (!Recomp.TryResumeAt(0x803A224))
                        return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 1, 0, 1);
            // Loop setup: R12 keeps the pointer's address so the block pointer is reloaded each
            // pass, R8 = 160 << 1 = 320 is the base offset, R4 is the ROM source, R3 the running
            // offset and R2 the counter.
            ctx.R12 = ctx.R5;
            ctx.R0 = 160;
            ctx.R0 = ctx.R0 << 1;
            ctx.R8 = ctx.R0;
            ctx.R4 = 0x80E7D40;
            ctx.R3 = 0;
            ctx.R2 = 3;
            // Each pass copies the same 24 bytes from 0x80E7D40 (R0 is reset from R4, which never
            // changes) to block + 320 + R3. R2 runs 3, 2, 1, 0 and the loop exits when it drops to
            // -1, so it runs four times and writes bytes 320 to 415, inside the 420-byte block.
            while (true)
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 0, 2, 3, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                ctx.R5 = ctx.R12;
                ctx.R1 = Loads.Word(ctx.R5, 0x44414441);
                ctx.R1 = ctx.R1 + ctx.R3;
                ctx.R1 = ctx.R1 + ctx.R8;
                ctx.R0 = ctx.R4;
                {
                    uint __addr = ctx.R0;
                    // Two three-word load/store pairs move 24 bytes; R5-R7 are scratch here, which
                    // is why they were pushed on entry.
                    ctx.R5 = Memory.Read32(__addr, 0xC8E0C8E0);
                    ctx.R6 = Memory.Read32(__addr + 4, 0xC8E0C8E0);
                    ctx.R7 = Memory.Read32(__addr + 8, 0xC8E0C8E0);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 3);
                    ctx.R0 += 12;
                }
                {
                    uint __addr = ctx.R1;
                    Memory.Write32(__addr, ctx.R5);
                    Memory.Write32(__addr + 4, ctx.R6);
                    Memory.Write32(__addr + 8, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 3);
                    ctx.R1 = __addr + 12;
                }
                {
                    uint __addr = ctx.R0;
                    ctx.R5 = Memory.Read32(__addr, 0x33183318);
                    ctx.R6 = Memory.Read32(__addr + 4, 0x33183318);
                    ctx.R7 = Memory.Read32(__addr + 8, 0x33183318);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 3);
                    ctx.R0 += 12;
                }
                {
                    uint __addr = ctx.R1;
                    Memory.Write32(__addr, ctx.R5);
                    Memory.Write32(__addr + 4, ctx.R6);
                    Memory.Write32(__addr + 8, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 3);
                    ctx.R1 = __addr + 12;
                }
                ctx.R3 = ctx.R3 + 24;
                ctx.R2 = ctx.R2 - 1;
                {
                    uint __op1 = ctx.R2;
                    uint __op2 = 0;
                    uint __result = __op1 - __op2;
                    ctx.N = (int)__result < 0;
                    ctx.Z = __result == 0;
                    ctx.C = __op1 >= __op2;
                    ctx.V = (int)((__op1 ^ __op2) & (__op1 ^ __result)) < 0;
                }
                // N != V is the signed "less than zero" test on R2 after the decrement, so the
                // loop continues while R2 is still 0 or more.
                if (ctx.N != ctx.V)
                    break;
                // Extra fetch cycles for the taken branch back to the loop head.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x803A251;
            Funcs.ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding)
                if (!Recomp.TryResumeAt(0x803A250))
                    return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 1, 1, 1);
            // ShowWindows receives block + 320, the start of the four copied slots, with R1 = 1
            // and R2 = 1.
            ctx.R0 = 0x203B3EC;
            ctx.R0 = Loads.Word(ctx.R0, 0x760076);
            ctx.R6 = 160;
            ctx.R6 = ctx.R6 << 1;
            {
                uint __op1 = ctx.R0;
                uint __op2 = ctx.R6;
                uint __result = __op1 + __op2;
                ctx.C = __result < __op1;
                ctx.V = (int)((__op1 ^ __result) & (__op2 ^ __result)) < 0;
                ctx.R0 = __result;
            }
            ctx.R1 = 1;
            {
                uint __temp = 1;
                ctx.N = (int)__temp < 0;
                ctx.Z = __temp == 0;
                ctx.R2 = __temp;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x803A263;
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding)
                if (!Recomp.TryResumeAt(0x803A262))
                    return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x803A267;
            Funcs.SetDebugMenuItems(ctx);
            if (Recomp.IsUnwinding)
                if (!Recomp.TryResumeAt(0x803A266))
                    return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            {
                uint __addr = ctx.R13;
                // Restores R8 first, since it was pushed last.
                ctx.R3 = Memory.Read32(__addr, 0xBCF0BCF0);
                ctx.R13 = __addr + 4;
            }
            ctx.R8 = ctx.R3;
            {
                uint __addr = ctx.R13;
                // Restores R4-R7 from the 16-byte group; the next word up is the saved R14.
                ctx.R4 = Memory.Read32(__addr, 0x47004700);
                ctx.R5 = Memory.Read32(__addr + 4, 0x47004700);
                ctx.R6 = Memory.Read32(__addr + 8, 0x47004700);
                ctx.R7 = Memory.Read32(__addr + 12, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 4);
                ctx.R13 = __addr + 16;
            }
            {
                uint __addr = ctx.R13;
                ctx.R0 = Memory.Read32(__addr, 0xB3ECB3EC);
                ctx.R13 = __addr + 4;
            }
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
            if ((ctx.R0 & ~1u) != __savedReturnAddress)
            {
                // The routine spans 0x803A202 through 0x803A277 (118 bytes); a return target
                // inside it throws instead of jumping.
                if (((ctx.R0 & ~1u)) - 0x803A202 < 118u)
                    throw Recomp.JumpError("CreateDebugMenu", 0x803A26E, ctx.R0);
                else
                    Recomp.IndirectJump(ctx, ctx.R0);
            }
        }

        /// <summary>
        /// Calls ResetUnusedInputStruct and ShowWindows(0, 1, 1), then frees the block held at
        /// 0x203B3EC if there is one and zeroes that word, so a later CreateDebugMenu allocates and
        /// clears a new block. A second call sees zero there and skips MemoryFree.
        /// </summary>
        public static void DeleteDebugMenu(RecompContext ctx)
        {
            uint __savedReturnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            {
                // Pushes R4 and R14 together; R4 holds the pointer's address across MemoryFree.
                uint __addr = ctx.R13 - 8;
                Memory.Write32(__addr, ctx.R4);
                Memory.Write32(__addr + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 2);
                ctx.R13 = __addr;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x803A27F;
            Funcs.ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding)
                if (!Recomp.TryResumeAt(0x803A27E))
                    return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0;
            ctx.R1 = 1;
            {
                uint __temp = 1;
                ctx.N = (int)__temp < 0;
                ctx.Z = __temp == 0;
                ctx.R2 = __temp;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x803A289;
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding)
                if (!Recomp.TryResumeAt(0x803A288))
                    return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
            ctx.R4 = 0x203B3EC;
            // Compares the stored pointer with zero; only a nonzero pointer is passed to
            // MemoryFree in R0.
            ctx.R0 = Loads.Word(ctx.R4, 0xD003D003);
            {
                uint __op1 = ctx.R0;
                uint __op2 = 0;
                uint __result = __op1 - __op2;
                ctx.N = (int)__result < 0;
                ctx.Z = __result == 0;
                ctx.C = __op1 >= __op2;
                ctx.V = (int)((__op1 ^ __op2) & (__op1 ^ __result)) < 0;
            }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x803A295;
                Funcs.MemoryFree(ctx);
                if (Recomp.IsUnwinding)
                    if (!Recomp.TryResumeAt(0x803A294))
                        return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                {
                    uint __temp = 0;
                    ctx.N = (int)__temp < 0;
                    ctx.Z = __temp == 0;
                    ctx.R0 = __temp;
                }
                // Clears the pointer after freeing, so the freed block is neither freed again nor
                // reused by CreateDebugMenu.
                Memory.Write32(ctx.R4, ctx.R0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                uint __addr = ctx.R13;
                ctx.R4 = Memory.Read32(__addr, 0x47004700);
                ctx.R13 = __addr + 4;
            }
            {
                uint __addr = ctx.R13;
                // Pops the saved R14 into R0, which therefore holds the return address on exit.
                ctx.R0 = Memory.Read32(__addr, 0x0);
                ctx.R13 = __addr + 4;
            }
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
            if ((ctx.R0 & ~1u) != __savedReturnAddress)
            {
                // Range 0x803A27A through 0x803A2A3 (42 bytes) is this routine's own span.
                if (((ctx.R0 & ~1u)) - 0x803A27A < 42u)
                    throw Recomp.JumpError("DeleteDebugMenu", 0x803A29C, ctx.R0);
                else
                    Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
