/*
 * Runs a guest Thumb routine on an emulated ARM register context, charging each step's cost to the
 * scheduler and saving registers to emulated memory. It takes three arguments in R0–R2 and keeps
 * them in R6, R4 and R7. If R4 is zero it does nothing. Otherwise it picks one of several paths
 * through guest callees, based on their low-byte return values and on bytes in the structure whose
 * pointer sits at R4+112. R8 acts as a local flag recording whether the SetTrap call with 27 ran,
 * which decides a second SetTrap call with 5 at the shared tail. Each non-unwinding exit goes
 * through ReturnFromPitfallTrap, which undoes the prologue's pushes and then either returns to the
 * C# caller or hands control to an indirect jump.
 */
using System;
using LibRecomp;
using AGBModern;
using Loads = LibRecomp.Loads;
using CPUTiming = LibRecomp.CPUTiming;
using Recomp = LibRecomp.Recomp;
using Memory = AGBModern.Memory;
using Scheduler = AGBModern.Scheduler;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            // Entry: 0x08080506
            // Guest range: 08080506 - 08080620
            // Section .text
            public static void HandlePitfallTrap(RecompContext ctx)
            {
                // Captured before the prologue overwrites anything. Bit 0 of LR only marks Thumb
                // state, so clearing it gives the plain address that the epilogue compares the
                // popped target against.
                uint returnAddress = ctx.R14 & ~1u;

                // Prologue: push {r4-r7, lr}, push {r8}
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 2, 2, 0, 0);
                // Pending scheduler events are checked only here at entry. The cycle charges added
                // later in the body are not compared with NextEvent inside this routine.
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // Builds the push {r4-r7, lr} frame by hand: five words are stored upward from
                // R13-20, so R4 sits at the lowest address and LR at frame+16, the layout
                // ReturnFromPitfallTrap reads back.
                uint frame = ctx.R13 - 20u;
                Memory.Write32(frame, ctx.R4);
                Memory.Write32(frame + 4u, ctx.R5);
                Memory.Write32(frame + 8u, ctx.R6);
                Memory.Write32(frame + 12u, ctx.R7);
                Memory.Write32(frame + 16u, ctx.R14);
                // The five stores hit consecutive words, so the sequential-access saving for that
                // run is taken back off the cycles charged above.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
                ctx.R13 = frame;
                // A Thumb push cannot name R8 directly, so R8 is copied through the already-saved
                // R7 and pushed as one extra word; this is the first word the epilogue pops.
                ctx.R7 = ctx.R8;
                Memory.Write32(ctx.R13 - 4u, ctx.R7);
                ctx.R13 -= 4u;
                // The arguments move into callee-saved registers so they survive the calls below:
                // R6 from R0, R4 from R1, R7 from R2.
                ctx.R6 = ctx.R0;
                ctx.R4 = ctx.R1;
                ctx.R7 = ctx.R2;
                ctx.R0 = 0x00000000u; // 0
                // R8 starts at 0 and becomes 1 only in the ShouldDisplayEntity branch; the tail
                // reads it to decide on the SetTrap call with 5.
                ctx.R8 = ctx.R0;
                CompareWithFlags(ctx, ctx.R4, 0u);
                // A zero second argument skips all work and goes straight to the epilogue.
                if (ctx.Z)
                {
                    // On the taken branch, one more fetch is charged than on the fall-through
                    // path.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ReturnFromPitfallTrap(ctx, returnAddress);
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Each call sets LR to the next instruction with bit 0 set for Thumb, and the
                // resume check after it uses that address with bit 0 cleared, here 0x0808051F and
                // 0x0808051E.
                ctx.R14 = 0x0808051Fu;
                Funcs.IsFloorwideFixedRoom(ctx);
                // While unwinding, a refused resume leaves at once without the epilogue, so the
                // pushed registers stay on the guest stack.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808051Eu))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the callee's low byte, so Z is set exactly when
                // that byte is zero; a return of 0x100, for example, counts as zero.
                ctx.R0 <<= 24;
                ctx.Z = ctx.R0 == 0u;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                    // Passes the word loaded from this fixed ROM address in R1 and the first
                    // argument in R0, then returns right after the message call.
                    ctx.R0 = 0x080FED0Cu;
                    ctx.R1 = Loads.Word(ctx.R0, 4157732817u);
                    ctx.R0 = AddWithFlags(ctx, ctx.R6, 0u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808052Fu;
                    Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808052Eu))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ReturnFromPitfallTrap(ctx, returnAddress);
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // R5 holds the word at R4+112, and the later byte tests at R5+6 and R5+7 and the
                // stores at R5+348 and R5+350 all use it as their base.
                ctx.R5 = Loads.Word(ctx.R4 + 112u, 4156946373u);
                // AddWithFlags with 0 is a flag-setting register copy; here it passes R4 in R0.
                ctx.R0 = AddWithFlags(ctx, ctx.R4, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808053Du;
                Funcs.ShouldDisplayEntity(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808053Cu))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 <<= 24;
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // This branch calls SetTrap with R7 and 27, sets R8 to 1, calls sub_80421C0
                    // with R4 and 403, then calls DungeonWaitFrames with 30 and 72.
                    ctx.R0 = AddWithFlags(ctx, ctx.R7, 0u);
                    ctx.R1 = MoveWithFlags(ctx, 0x0000001Bu); // 27
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808054Bu;
                    Funcs.SetTrap(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808054Au))
                    {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                    ctx.R1 = 0x00000001u; // 1
                    ctx.R8 = ctx.R1;
                    ctx.R1 = 0x00000193u; // 403
                    ctx.R0 = AddWithFlags(ctx, ctx.R4, 0u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08080557u;
                    Funcs.sub_80421C0(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08080556u))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 0x0000001Eu; // 30
                    ctx.R1 = MoveWithFlags(ctx, 0x00000048u); // 72
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808055Fu;
                    Funcs.DungeonWaitFrames_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808055Eu))
                    {
                        return;
                    }
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // The byte at R5+7 picks the branch: zero runs the message and HandleFaint path,
                // and nonzero runs the GetFloorType path.
                ctx.R0 = Memory.Read8(ctx.R5 + 7u, 3492794415u);
                CompareWithFlags(ctx, ctx.R0, 0u);
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    // Passes the fixed RAM address 0x0202DF98 in R0, R4 in R1 and 0 in R2.
                    ctx.R0 = 0x0202DF98u;
                    ctx.R1 = AddWithFlags(ctx, ctx.R4, 0u);
                    ctx.R2 = MoveWithFlags(ctx, 0x00000000u); // 0
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080805CFu;
                    Funcs.SubstitutePlaceholderStringTags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080805CEu))
                    {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // The byte at R5+6 chooses the message routine. Both take their word from
                    // 0x080F970C: the zero case passes it in R1 beside R6, and the nonzero case
                    // passes it in R2 after R6 and R4.
                    ctx.R0 = Memory.Read8(ctx.R5 + 6u, 3490435083u);
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                        ctx.R0 = 0x080F970Cu;
                        ctx.R1 = Loads.Word(ctx.R0, 4157732817u);
                        ctx.R0 = AddWithFlags(ctx, ctx.R6, 0u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080805F7u;
                        Funcs.DisplayDungeonLoggableMessageTrue_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080805F6u))
                        {
                            return;
                        }
                    }
                    else
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        ctx.R0 = 0x080F970Cu;
                        ctx.R2 = Loads.Word(ctx.R0, 471931937u);
                        ctx.R0 = ctx.R6;
                        ctx.R1 = AddWithFlags(ctx, ctx.R4, 0u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080805E1u;
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080805E0u))
                        {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }

                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    // HandleFaint gets R4, 533 and R6; the same 533 goes in R3 on the damage path.
                    ctx.R1 = 0x00000215u; // 533
                    ctx.R0 = ctx.R4;
                    ctx.R2 = AddWithFlags(ctx, ctx.R6, 0u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08080601u;
                    Funcs.HandleFaint_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08080600u))
                    {
                        return;
                    }
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08080569u;
                    Funcs.GetFloorType(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08080568u))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // The two shifts by 24 zero-extend the low byte, so a return of 0x102 becomes
                    // 2 and compares equal.
                    ctx.R0 <<= 24;
                    ctx.R0 >>= 24;
                    // Floor type 2 logs a message and falls through to the tail. Any other value
                    // takes the damage path, which returns early.
                    ctx.Z = ctx.R0 - 2u == 0u;
                    if (!ctx.Z)
                    {
                        // 174 shifted left once is 348, so the two stores put byte 1 at R5+348
                        // and, after adding 2, at R5+350.
                        Scheduler.Cycles += CPUTiming.ROMFetch(8, 2, 2, 0, 0);
                        ctx.R2 = 0x000000AEu; // 174
                        ctx.R2 <<= 1;
                        ctx.R0 = ctx.R5 + ctx.R2;
                        ctx.R1 = 0x00000001u; // 1
                        Memory.Write8(ctx.R0, (byte)ctx.R1);
                        ctx.R2 += 2u;
                        ctx.R0 = AddWithFlags(ctx, ctx.R5, ctx.R2);
                        Memory.Write8(ctx.R0, (byte)ctx.R1);
                        ctx.R0 = 0x00000028u; // 40
                        ctx.R1 = MoveWithFlags(ctx, 0x0000004Bu); // 75
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08080589u;
                        Funcs.DungeonWaitFrames_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08080588u))
                        {
                            return;
                        }
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 2, 1, 2);
                        ctx.R0 = 0x080F4F8Au;
                        ctx.R2 = 0x00000000u; // 0
                        // Loads a signed halfword from ROM 0x080F4F8A (offset 0 in R2) into R1.
                        // With R4 in R0, 17 in R2 and 533 in R3, these make up the call's
                        // arguments.
                        ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 471866400u);
                        ctx.R3 = 0x00000215u; // 533
                        ctx.R0 = AddWithFlags(ctx, ctx.R4, 0u);
                        ctx.R2 = MoveWithFlags(ctx, 0x00000011u); // 17
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08080599u;
                        Funcs.DealDamageToEntity_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08080598u))
                        {
                            return;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 1, 1);
                        // Reads a pointer from RAM 0x0203B418 and stores byte 2 at that pointer
                        // plus 2.
                        ctx.R0 = 0x0203B418u;
                        ctx.R1 = Loads.Word(ctx.R0, 1887989896u);
                        ctx.R0 = MoveWithFlags(ctx, 0x00000002u); // 2
                        Memory.Write8(ctx.R1 + 2u, (byte)ctx.R0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // This path returns directly, so the tail's SetTrap call with 5 is never
                        // reached from here, even when R8 was set to 1.
                        ReturnFromPitfallTrap(ctx, returnAddress);
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                    // Floor type 2 logs the word at 0x080F9728 with R6, then joins the tail.
                    ctx.R0 = 0x080F9728u;
                    ctx.R1 = Loads.Word(ctx.R0, 4157732817u);
                    ctx.R0 = AddWithFlags(ctx, ctx.R6, 0u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080805BFu;
                    Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080805BEu))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R8 is nonzero only after the earlier SetTrap call with 27; in that case SetTrap
                // runs again with R7 and 5.
                ctx.R0 = ctx.R8;
                CompareWithFlags(ctx, ctx.R0, 0u);
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = AddWithFlags(ctx, ctx.R7, 0u);
                    ctx.R1 = MoveWithFlags(ctx, 0x00000005u); // 5
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808060Fu;
                    Funcs.SetTrap(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808060Eu))
                    {
                        return;
                    }
                }

                // Reached after HandleFaint or after the floor-type-2 message, once the R8 check
                // is done.
                ReturnFromPitfallTrap(ctx, returnAddress);
            }

            // Epilogue: pop {r3}, mov r8, r3, pop {r4-r7}, pop {r0}, bx r0
            private static void ReturnFromPitfallTrap(RecompContext ctx, uint returnAddress)
            {
                // Undoes the prologue in reverse push order. R8 comes back through R3 from the top
                // word, R4–R7 come from the next four words, and the saved LR is popped into R0 as
                // the branch target. This leaves R13 24 bytes higher, at its value on entry.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
                uint stack = ctx.R13;
                ctx.R3 = Memory.Read32(stack, 3169893616u);
                ctx.R13 = stack + 4u;
                ctx.R8 = ctx.R3;
                stack = ctx.R13;
                ctx.R4 = Memory.Read32(stack, 1191200512u);
                ctx.R5 = Memory.Read32(stack + 4u, 1191200512u);
                ctx.R6 = Memory.Read32(stack + 8u, 1191200512u);
                ctx.R7 = Memory.Read32(stack + 12u, 1191200512u);
                // Same sequential-access refund as in the prologue, here for the four consecutive
                // loads.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 4);
                ctx.R13 = stack + 16u;
                stack = ctx.R13;
                ctx.R0 = Memory.Read32(stack, 2534184716u);
                ctx.R13 = stack + 4u;
                uint target = ctx.R0;
                // The jump cost depends on the target and on whether bit 0 selects Thumb.
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // When the popped target matches the entry LR, the method simply returns and the
                // C# caller continues; only a mismatch needs handling.
                if ((target & ~1u) != returnAddress)
                {
                    // The unsigned subtraction checks both bounds at once, because a target below
                    // 0x08080506 wraps to a huge value. For 0x08080600 the difference is 0xFA,
                    // under 0x11A, which lies inside this routine's range 0x08080506–0x0808061F
                    // and raises a jump error. For 0x08080500 the difference wraps to 0xFFFFFFFA,
                    // so control goes to IndirectJump.
                    if ((target & ~1u) - 0x08080506u < 0x0000011Au)
                    {
                        throw Recomp.JumpError("HandlePitfallTrap", 0x08080616u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
