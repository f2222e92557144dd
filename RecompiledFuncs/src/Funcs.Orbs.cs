/*
 * Emulates five orb effect routines against a shared register context (`ctx`), guest memory
 * (`Memory`/`Loads`) and a cycle counter (`Scheduler.Cycles`). Each method follows the same shape:
 * it adds cycle costs and services pending events, pushes the link register and any callee-saved
 * registers onto the emulated stack at `R13`, and sets up argument registers `R0`–`R3` for one or
 * more `Funcs` calls. It then puts its result in `R0` and pops the saved link into `R1` as a jump
 * target. Four of the five always return 1, while `CleanseOrbAction` returns 0 or 1 depending on
 * whether it changed any flag bytes.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Passes the incoming `R0` and `R1` through unchanged to `CounterStatusTarget`, with `R2`
        /// set to 10, then returns 1 in `R0`.
        /// </summary>
        public static void ReboundOrbAction(RecompContext ctx)
        {
            // Captures the caller's link with bit 0 cleared; the epilogue compares the popped
            // target against it to detect a plain return to the caller.
            uint entry_r14 = ctx.R14 & 0xFFFFFFFEU;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            // Event handling runs whenever the accumulated cycles reach `Scheduler.NextEvent`, so
            // events can fire before any of this method's stores take place.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            // Pushes `R14` (4-byte full-descending stack); the matching pop into `R1` at the end
            // must stay balanced with this or the jump target is wrong.
            ctx.R13 = ctx.R13 - 4U;
            Memory.Write32(ctx.R13, (uint)ctx.R14);

            ctx.R2 = 10U;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0U;
            // The value written to `R14` is the `TryResumeAt` address below plus one, so bit 0 is
            // set in the link.
            ctx.R14 = 134593389U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Funcs.CounterStatusTarget(ctx); // CounterStatusTarget
            // If the callee left the recompiler unwinding and resumption is not accepted at this
            // point, the method returns at once and skips its epilogue, so the stack pop does not
            // happen here.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134593388U)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);

            {
                // Loads 1 as the result with flags as an immediate move would set them: N and Z
                // both end false.
                uint i_r0 = 0x00000001U;
                ctx.N = (int)i_r0 < 0;
                ctx.Z = i_r0 == 0;
                ctx.R0 = i_r0;
            }

            // Pops the saved link into `R1`; `R13` goes back to its value at entry.
            ctx.R1 = Memory.Read32(ctx.R13, 0x00000000U);
            ctx.R13 = ctx.R13 + 4U;
            var jr_r1 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jr_r1, (jr_r1 & 1U) != 0U);
            {
                uint lastAddr = jr_r1 & 0xFFFFFFFEU;
                // When the popped target equals the entry link, the method just returns to its C#
                // caller; any other target is routed through `IndirectJump`.
                if (lastAddr != entry_r14)
                {
                    // Unsigned range test: `lastAddr - start < length` is true only inside the
                    // 12-byte span starting at 134593382, because addresses below the start wrap
                    // to huge values. A target inside the method's own body cannot be followed
                    // here, so it raises `JumpError`.
                    if (lastAddr - 134593382U < 12) throw Recomp.JumpError(nameof(ReboundOrbAction), 134593392U, jr_r1);
                    Recomp.IndirectJump(ctx, jr_r1);
                }
            }
        }
        /// <summary>
        /// Takes an entity pointer in `R0`, sets a byte flag in the structure it points to at
        /// offset 112 if that byte is zero, then calls `HandleSwitcherOrb` with the same pointer
        /// and `R2` = 1. Returns 1.
        /// </summary>
        public static void SwitcherOrbAction(RecompContext ctx)
        {
            uint entry_r14 = ctx.R14 & 0xFFFFFFFEU;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 3, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            ctx.R13 = ctx.R13 - 4U;
            Memory.Write32(ctx.R13, (uint)ctx.R14);

            // `R3` keeps the entity pointer because `R0` is reused for loads below.
            ctx.R3 = ctx.R0;
            ctx.R0 = Loads.Word(ctx.R3 + 112U, 855323387U);
            ctx.R2 = ctx.R0;
            // `R2` holds the flag byte's address, the word at entity+112 plus 251, and the zero
            // branch writes back through it.
            ctx.R2 = ctx.R2 + 251U;
            ctx.R0 = Memory.Read8(ctx.R2, 3506557185U);
            ctx.Z = ctx.R0 == 0U;
            // A nonzero byte is left unchanged; only a zero byte becomes 1, so repeated calls
            // leave it at 1.
            if (ctx.Z == false)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R0 = 1U;
                Memory.Write8(ctx.R2, (byte)ctx.R0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);

            // Restores the entity pointer as the first argument. With an addend of 0, C and V both
            // come out false.
            ctx.R0 = ctx.R3 + 0U;
            ctx.C = ctx.R0 < ctx.R3;
            ctx.V = (int)(((ctx.R3 ^ ctx.R0) & (0U ^ ctx.R0)) & 0x80000000U) != 0;
            ctx.R2 = 1U;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0U;
            ctx.R14 = 134593425U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Funcs.HandleSwitcherOrb(ctx); // HandleSwitcherOrb
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134593424U)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);

            {
                uint i_r0 = 0x00000001U;
                ctx.N = (int)i_r0 < 0;
                ctx.Z = i_r0 == 0;
                ctx.R0 = i_r0;
            }

            ctx.R1 = Memory.Read32(ctx.R13, 0x00000000U);
            ctx.R13 = ctx.R13 + 4U;
            var jr_r1 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jr_r1, (jr_r1 & 1U) != 0U);
            {
                uint lastAddr = jr_r1 & 0xFFFFFFFEU;
                if (lastAddr != entry_r14)
                {
                    // Same self-range check as the other methods, here over a 32-byte span from
                    // 134593398.
                    if (lastAddr - 134593398U < 32) throw Recomp.JumpError(nameof(SwitcherOrbAction), 134593428U, jr_r1);
                    Recomp.IndirectJump(ctx, jr_r1);
                }
            }
        }
        /// <summary>
        /// Calls `WarpTarget` with the incoming `R0`/`R1` unchanged, `R2` = 1 and `R3` = 0, then
        /// returns 1.
        /// </summary>
        public static void StayawayOrbAction(RecompContext ctx)
        {
            uint entry_r14 = ctx.R14 & 0xFFFFFFFEU;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            ctx.R13 = ctx.R13 - 4U;
            Memory.Write32(ctx.R13, (uint)ctx.R14);
            ctx.R2 = 1U;
            {
                // Zero goes to `R3` through the immediate-move path, so Z is set true and N false
                // before the call.
                uint i_r0 = 0x00000000U;
                ctx.N = (int)i_r0 < 0;
                ctx.Z = i_r0 == 0;
                ctx.R3 = i_r0;
            }

            ctx.R14 = 134593443U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Funcs.WarpTarget(ctx); // WarpTarget
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134593442U)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);

            {
                uint i_r0 = 0x00000001U;
                ctx.N = (int)i_r0 < 0;
                ctx.Z = i_r0 == 0;
                ctx.R0 = i_r0;
            }

            ctx.R1 = Memory.Read32(ctx.R13, 3052451312U);
            ctx.R13 = ctx.R13 + 4U;
            var jr_r1 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jr_r1, (jr_r1 & 1U) != 0U);
            {
                uint lastAddr = jr_r1 & 0xFFFFFFFEU;
                if (lastAddr != entry_r14)
                {
                    // Jump targets inside the 14 bytes from 134593434 raise `JumpError`; other
                    // non-caller targets go through `IndirectJump`.
                    if (lastAddr - 134593434U < 14) throw Recomp.JumpError(nameof(StayawayOrbAction), 134593446U, jr_r1);
                    Recomp.IndirectJump(ctx, jr_r1);
                }
            }
        }
        /// <summary>
        /// Receives two values in `R0` and `R1`. If a byte reached through the `R1` structure is
        /// zero, it scans two sets of flag bytes and clears bit 3 where the other bits match. It
        /// then shows a message chosen by whether anything was cleared, and returns that outcome as
        /// 1 or 0.
        /// </summary>
        public static void CleanseOrbAction(RecompContext ctx)
        {
            uint entry_r14 = ctx.R14 & 0xFFFFFFFEU;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 4, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            // Pushes `R4`–`R7` and `R14` as one 20-byte block; `SequentialSaving` takes back the
            // cycles saved by the sequential accesses of a multi-register store.
            ctx.R13 = ctx.R13 - 20U;
            Memory.Write32(ctx.R13, (uint)ctx.R4);
            Memory.Write32(ctx.R13 + 4U, (uint)ctx.R5);
            Memory.Write32(ctx.R13 + 8U, (uint)ctx.R6);
            Memory.Write32(ctx.R13 + 12U, (uint)ctx.R7);
            Memory.Write32(ctx.R13 + 16U, (uint)ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);

            // `R8` cannot be stored directly in this pattern, so it is moved through `R7` and
            // pushed separately. That puts it on top of the stack, and the epilogue must pop it
            // first.
            ctx.R7 = ctx.R8;
            ctx.R13 = ctx.R13 - 4U;
            Memory.Write32(ctx.R13, (uint)ctx.R7);
            // Incoming `R0` is kept in `R8` and incoming `R1` in `R6`; both are passed again as
            // the message call's arguments.
            ctx.R8 = ctx.R0;
            ctx.R6 = ctx.R1;
            ctx.R0 = Loads.Word(ctx.R6 + 112U, 2038462848U);
            // `R7` is the result accumulator: it starts at 0 and becomes 1 when any bit 3 is
            // cleared in either loop.
            ctx.R7 = 0U;
            // Both loops run only if the byte at offset 6 of the structure at `R6`+112 is zero;
            // otherwise `R7` stays 0.
            ctx.R0 = Memory.Read8(ctx.R0 + 6U, 3510227257U);
            ctx.Z = ctx.R0 == 0U;
            if (ctx.Z == false)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 0, 0, 1);
                ctx.R5 = 0U;
                // First loop: the word at 33797216 is a base pointer, and each pass reads the byte
                // at `base + R5*4`.
                ctx.R3 = 33797216U;
                while (true)
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R1 = ctx.R5 << 2;
                    ctx.R0 = Loads.Word(ctx.R3, 2013952010U);
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R2 = Memory.Read8(ctx.R1, 1074806800U);
                    ctx.R0 = 1U;
                    // A byte is changed only if bit 0 is set, bit 1 is clear and bit 3 is set;
                    // masking with 247 then clears just bit 3. Example: 0x09 becomes 0x01 and sets
                    // `R7` = 1, while 0x0B (bit 1 set) and 0x01 (bit 3 clear) are left alone.
                    ctx.R0 = ctx.R0 & ctx.R2;
                    var t_r0 = ctx.R0;
                    ctx.Z = t_r0 == 0U;
                    if (ctx.Z == true)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = 2U;
                        ctx.R0 = ctx.R0 & ctx.R2;
                        var t_r0_3 = ctx.R0;
                        ctx.Z = t_r0_3 == 0U;
                        if (ctx.Z == false)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = 8U;
                            ctx.R0 = ctx.R0 & ctx.R2;
                            var t_r0_5 = ctx.R0;
                            ctx.Z = t_r0_5 == 0U;
                            if (ctx.Z == true)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                                ctx.R0 = 247U;
                                ctx.R0 = ctx.R0 & ctx.R2;
                                Memory.Write8(ctx.R1, (byte)ctx.R0);
                                ctx.R7 = 1U;
                            }
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The loop exits on signed "greater than" (Z false and N equal to V) after
                    // `R5` is incremented. So with `R5` starting at 0 the body runs for 0 through
                    // 19, 20 passes: at `R5` = 20 the difference is 1, giving Z false and N = V =
                    // 0.
                    ctx.R5 = ctx.R5 + 1U;
                    var lt1 = ctx.R5;
                    var lt2_i = 19U;
                    var t_r0_11 = lt1 - lt2_i;
                    ctx.N = (int)t_r0_11 < 0;
                    ctx.Z = t_r0_11 == 0U;
                    ctx.V = (int)((lt1 ^ lt2_i) & (lt1 ^ t_r0_11)) < 0;
                    if (ctx.Z == false && ctx.N == ctx.V)
                        break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // Second loop: each pass loads a pointer from `word(33797144) + 79228 + R5*4` into
                // `R4`. It compares against 3 with the same exit test, so it runs for `R5` = 0
                // through 3, four passes.
                ctx.R5 = 0U;
                while (true)
                {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R0 = 33797144U;
                    ctx.R0 = Loads.Word(ctx.R0, 1242909205U);
                    ctx.R1 = ctx.R5 << 2;
                    ctx.R2 = 79228U;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R4 = Loads.Word(ctx.R0, 4159305705U);
                    // `R4` is copied to `R0` as the argument to `EntityIsValid`; `R4` itself
                    // survives the call and is used again below.
                    ctx.R0 = ctx.R4 + 0U;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0U;
                    ctx.C = ctx.R0 < ctx.R4;
                    ctx.V = (int)(((ctx.R4 ^ ctx.R0) & (0U ^ ctx.R0)) & 0x80000000U) != 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134593541U;
                    Funcs.EntityIsValid(ctx); // EntityIsValid
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134593540U)) return;

                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Shifting left by 24 keeps only the low byte of the returned value, so only
                    // that byte decides the zero test.
                    ctx.R0 = ctx.R0 << 24;
                    var t_r0_5 = ctx.R0;
                    ctx.Z = t_r0_5 == 0U;
                    if (ctx.Z == true)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                        // For valid entries, the flag byte sits at offset 96 of the structure at
                        // `R4`+112, and `R2` keeps its address for the write-back.
                        ctx.R0 = Loads.Word(ctx.R4 + 112U, 845165152U);
                        ctx.R2 = ctx.R0;
                        ctx.R2 = ctx.R2 + 96U;
                        ctx.R1 = Memory.Read8(ctx.R2, 1074282504U);
                        ctx.R0 = 1U;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        var t_r0_10 = ctx.R0;
                        ctx.Z = t_r0_10 == 0U;
                        if (ctx.Z == true)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            // Unlike the first loop, bit 1 is not tested here: bit 0 and bit 3
                            // both set is enough to clear bit 3 and set `R7`.
                            ctx.R0 = 8U;
                            ctx.R0 = ctx.R0 & ctx.R1;
                            var t_r0_13 = ctx.R0;
                            ctx.Z = t_r0_13 == 0U;
                            if (ctx.Z == true)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                                ctx.R0 = 247U;
                                ctx.R0 = ctx.R0 & ctx.R1;
                                Memory.Write8(ctx.R2, (byte)ctx.R0);
                                ctx.R7 = 1U;
                            }
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R5 = ctx.R5 + 1U;
                    var lt1__2 = ctx.R5;
                    var lt2 = 3U;
                    var t_r0_19 = lt1__2 - lt2;
                    ctx.N = (int)t_r0_19 < 0;
                    ctx.Z = t_r0_19 == 0U;
                    ctx.V = (int)((lt1__2 ^ lt2) & (lt1__2 ^ t_r0_19)) < 0;
                    if (ctx.Z == false && ctx.N == ctx.V)
                        break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            var t_r0_21 = ctx.R7;
            ctx.Z = t_r0_21 == 0U;
            // The message word is loaded from 135252256 when nothing was cleared and from
            // 135252208 otherwise. Both branches then call
            // `TryDisplayDungeonLoggableMessage3_Async` with the saved `R8` and `R6` as `R0` and
            // `R1`.
            if (ctx.Z == true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 135252256U;
                ctx.R2 = Loads.Word(ctx.R0, 472980529U);
                ctx.R0 = ctx.R8;
                ctx.R1 = ctx.R6 + 0U;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0U;
                ctx.C = ctx.R1 < ctx.R6;
                ctx.V = (int)(((ctx.R6 ^ ctx.R1) & (0U ^ ctx.R1)) & 0x80000000U) != 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134593633U;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx); // TryDisplayDungeonLoggableMessage3_Async
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134593632U)) return;
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 135252208U;
                ctx.R2 = Loads.Word(ctx.R0, 472980529U);
                ctx.R0 = ctx.R8;
                ctx.R1 = ctx.R6 + 0U;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0U;
                ctx.C = ctx.R1 < ctx.R6;
                ctx.V = (int)(((ctx.R6 ^ ctx.R1) & (0U ^ ctx.R1)) & 0x80000000U) != 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134593601U;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx); // TryDisplayDungeonLoggableMessage3_Async
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134593600U)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // This path adds two extra fetch charges after the call that the zero branch does
                // not.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);

            // Returns `R7` (0 or 1) in `R0`; with an addend of 0, C and V are false and N/Z
            // reflect the result.
            ctx.R0 = ctx.R7 + 0U;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0U;
            ctx.C = ctx.R0 < ctx.R7;
            ctx.V = (int)(((ctx.R7 ^ ctx.R0) & (0U ^ ctx.R0)) & 0x80000000U) != 0;
            // Pops in the reverse of the push order: first the separately pushed `R8` (through
            // `R3`), then the `R4`–`R7` block, then the link into `R1`. This returns `R13` to its
            // value at entry.
            ctx.R3 = Memory.Read32(ctx.R13, 3169893616U);
            ctx.R13 = ctx.R13 + 4U;
            ctx.R8 = ctx.R3;
            ctx.R4 = Memory.Read32(ctx.R13, 1191724808U);
            ctx.R5 = Memory.Read32(ctx.R13 + 4U, 1191724808U);
            ctx.R6 = Memory.Read32(ctx.R13 + 8U, 1191724808U);
            ctx.R7 = Memory.Read32(ctx.R13 + 12U, 1191724808U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
            ctx.R13 = ctx.R13 + 16U;
            ctx.R1 = Memory.Read32(ctx.R13, 3374369056U);
            ctx.R13 = ctx.R13 + 4U;
            var jr_r1 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jr_r1, (jr_r1 & 1U) != 0U);
            {
                uint lastAddr = jr_r1 & 0xFFFFFFFEU;
                if (lastAddr != entry_r14)
                {
                    // The span treated as inside this method is the 198 bytes from 134593450.
                    if (lastAddr - 134593450U < 198) throw Recomp.JumpError(nameof(CleanseOrbAction), 134593642U, jr_r1);
                    Recomp.IndirectJump(ctx, jr_r1);
                }
            }
        }
        /// <summary>
        /// Saves the incoming `R0` and `R1` in `R5` and `R4`, then gets a turn count from
        /// `CalculateStatusTurns`. It applies that count through `SleepStatusTarget` and returns 1.
        /// </summary>
        public static void SlumberOrbAction(RecompContext ctx)
        {
            uint entry_r14 = ctx.R14 & 0xFFFFFFFEU;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            ctx.R13 = ctx.R13 - 12U;
            Memory.Write32(ctx.R13, (uint)ctx.R4);
            Memory.Write32(ctx.R13 + 4U, (uint)ctx.R5);
            Memory.Write32(ctx.R13 + 8U, (uint)ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            // `R4` and `R5` are callee-saved here, so the incoming arguments kept in them survive
            // the first call and are reused as arguments to the second.
            ctx.R5 = ctx.R0;
            ctx.R4 = ctx.R1;
            // `R1` gets a fixed constant and `R0` gets the original second argument for
            // `CalculateStatusTurns`, with `R2` = 1.
            ctx.R1 = 135220852U;
            ctx.R0 = ctx.R4 + 0U;
            ctx.C = ctx.R0 < ctx.R4;
            ctx.V = (int)(((ctx.R4 ^ ctx.R0) & (0U ^ ctx.R0)) & 0x80000000U) != 0;
            ctx.R2 = 1U;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0U;
            ctx.R14 = 134593665U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Funcs.CalculateStatusTurns(ctx); // CalculateStatusTurns
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134593664U)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // The value `CalculateStatusTurns` returns in `R0` becomes the third argument (`R2`)
            // to `SleepStatusTarget`, with the original `R0`/`R1` restored and `R3` = 1.
            ctx.R2 = ctx.R0;
            ctx.R0 = ctx.R5;
            ctx.R1 = ctx.R4 + 0U;
            ctx.C = ctx.R1 < ctx.R4;
            ctx.V = (int)(((ctx.R4 ^ ctx.R1) & (0U ^ ctx.R1)) & 0x80000000U) != 0;
            ctx.R3 = 1U;
            ctx.N = (int)ctx.R3 < 0;
            ctx.Z = ctx.R3 == 0U;
            ctx.R14 = 134593677U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Funcs.SleepStatusTarget(ctx); // SleepStatusTarget
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134593676U)) return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);

            {
                uint i_r0 = 0x00000001U;
                ctx.N = (int)i_r0 < 0;
                ctx.Z = i_r0 == 0;
                ctx.R0 = i_r0;
            }

            // Restores `R4` and `R5` from the 12-byte frame, then pops the saved link into `R1`,
            // returning `R13` to its entry value.
            ctx.R4 = Memory.Read32(ctx.R13, 1191724808U);
            ctx.R5 = Memory.Read32(ctx.R13 + 4U, 1191724808U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
            ctx.R13 = ctx.R13 + 8U;
            ctx.R1 = Memory.Read32(ctx.R13, 1316245108U);
            ctx.R13 = ctx.R13 + 4U;
            var jr_r1 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jr_r1, (jr_r1 & 1U) != 0U);
            {
                uint lastAddr = jr_r1 & 0xFFFFFFFEU;
                if (lastAddr != entry_r14)
                {
                    // Targets inside the 38 bytes from 134593650 raise `JumpError`; other targets
                    // that are not the caller's link go through `IndirectJump`.
                    if (lastAddr - 134593650U < 38) throw Recomp.JumpError(nameof(SlumberOrbAction), 134593682U, jr_r1);
                    Recomp.IndirectJump(ctx, jr_r1);
                }
            }
        }
    }
}
