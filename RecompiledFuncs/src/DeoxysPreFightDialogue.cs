/*
 * Four routines that work through the shared RecompContext register file, the Memory store and the
 * Scheduler cycle counter rather than through C# locals. The first is a pre-fight scene that
 * branches on HasRecruitedMon. The second is a screen flash built from three background-colour
 * ramps. The third sets the colour to zeros and then flashes, and the fourth forwards to
 * HandleFaint_Async. Arguments and results travel in ctx.R0–R3 plus a word at ctx.R13, and each
 * method pushes its return address (and R4/R5 where it uses them) into emulated stack memory,
 * popping them before it leaves. DeoxysPreFightDialogue calls sub_808C550, which calls
 * DeoxysScreenFlash, and it also calls DeoxysScreenFlash twice itself.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original
        {
            /// <summary>
            /// Plays a scene whose path depends on the low byte of HasRecruitedMon's result: when
            /// it is zero, a long sequence of dialogue, music, flashes and a camera move runs;
            /// otherwise a single sub_80866C4 call runs. R4 carries the leader value across the
            /// calls, so the caller's R4 is saved on entry and restored before return.
            /// </summary>
            public static void DeoxysPreFightDialogue(RecompContext ctx)
            {
                // Entry return address with the Thumb bit cleared; the epilogue compares the
                // popped address against it to decide whether a plain C# return matches the
                // expected return.
                uint r14_138 = ctx.R14 & ~(uint)1;
                // Each routine charges its fetch cost first and lets any due scheduler events run
                // before touching state.
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint sp_008 = ctx.R13;
                // Pushes R4 and LR as an 8-byte frame, R4 in the lower word and the return address
                // above it, matching the pop order at the end.
                uint sp_004 = sp_008 - 8;
                Memory.Write32(sp_004, ctx.R4);
                Memory.Write32(sp_004 + 4, ctx.R14);
                // Two sequential word stores cost less than two separate ones, so
                // SequentialSaving's amount is taken back off the cycle count.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_004, 2);
                ctx.R13 = sp_008 - 8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Each call puts its odd return address in R14 so the callee can push and return
                // to it; the resume check right after uses the same address with the low bit
                // cleared.
                ctx.R14 = 0x0808C443u;
                Funcs.CutsceneGetLeader(ctx);
                // If an unwind is in progress and TryResumeAt does not accept this return point,
                // the method quits without restoring its frame and lets the unwind continue up the
                // C# stack.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C442u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    // Adding zero is a flag-setting move: R0 is unchanged, N and Z come from the
                    // leader value, and C and V always end up false.
                    uint _old = ctx.R0;
                    uint _value = 0;
                    ctx.R0 = _old + _value;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    ctx.C = ctx.R0 < _old;
                    ctx.V = (((_old ^ ctx.R0) & (_value ^ ctx.R0)) >> 31) != 0;
                }
                // R4 keeps the CutsceneGetLeader result until the camera shift near the end of the
                // zero branch.
                ctx.R4 = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808C449u;
                Funcs.sub_8086448(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C448u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // HasRecruitedMon receives 0xCF shifted left by one, which is 0x19E; C takes bit
                // 31 of 0xCF, which is clear.
                ctx.R0 = 0xCF;
                {
                    uint _old = ctx.R0;
                    uint _value = 1;
                    ctx.R0 = _old << (int)_value;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    ctx.C = ((_old >> (32 - (int)_value)) & (1u << 0)) != 0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808C451u;
                Funcs.HasRecruitedMon(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C450u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte of the result, so any upper bits are
                // ignored; for example, 0x00000100 becomes 0 and takes the zero branch.
                ctx.R0 = ctx.R0 << 0x18;
                {
                    uint _old = ctx.R0;
                    uint _value = 0;
                    // Compare with zero: Z is set exactly when that low byte is 0.
                    ctx.R0 = _old - _value;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    ctx.C = _old >= _value;
                    ctx.V = (((_old ^ _value) & (_old ^ ctx.R0)) >> 31) != 0;
                }
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Loads a constant address into R0 as the dialogue argument, charging the
                    // extra cycle and the data fetch.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                    ctx.R0 = 0x081062B4u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808C46Bu;
                    Funcs.DisplayDungeonDialogue_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C46Au)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // DungeonFadeInNewBGM receives R0 = 0x1A and R1 = 0x3C.
                    ctx.R0 = 0x1A;
                    uint r1_002 = 0x3C;
                    ctx.N = (int)r1_002 < 0;
                    ctx.Z = r1_002 == 0;
                    ctx.R1 = r1_002;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808C473u;
                    Funcs.DungeonFadeInNewBGM(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C472u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808C477u;
                    // sub_808C550 sets the background colour, clears a byte through a pointer and
                    // runs one DeoxysScreenFlash before the next dialogue line.
                    Funcs.sub_808C550(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C476u)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                    ctx.R0 = 0x081062E8u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808C47Du;
                    Funcs.DisplayDungeonDialogue_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C47Cu)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808C481u;
                    // These two DeoxysScreenFlash calls sit between dialogue lines, so together
                    // with the one inside sub_808C550 this branch flashes three times.
                    Funcs.DeoxysScreenFlash(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C480u)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                    ctx.R0 = 0x08106368u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808C487u;
                    Funcs.DisplayDungeonDialogue_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C486u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808C48Bu;
                    Funcs.DeoxysScreenFlash(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C48Au)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                    ctx.R0 = 0x08106390u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808C491u;
                    Funcs.DisplayDungeonDialogue_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C490u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Waits with R0 = 0xA and R1 = 0x46, the same arguments DeoxysScreenFlash uses
                    // between its ramps.
                    ctx.R0 = 0xA;
                    uint r1_003 = 0x46;
                    ctx.N = (int)r1_003 < 0;
                    ctx.Z = r1_003 == 0;
                    ctx.R1 = r1_003;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808C499u;
                    Funcs.DungeonWaitFrames_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C498u)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                    // An odd constant address goes to sub_808563C in R0.
                    ctx.R0 = 0x0808C5ADu;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808C49Fu;
                    Funcs.sub_808563C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C49Eu)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // The camera target is the leader value plus 0xC, with R1 = 0x10; nothing
                    // between the CutsceneGetLeader call and here writes R4.
                    ctx.R0 = ctx.R4;
                    {
                        // This add sets only C and V; N and Z come from the R1 move that follows.
                        uint _old = ctx.R0;
                        uint _value = 0xC;
                        ctx.R0 = _old + _value;
                        ctx.C = ctx.R0 < _old;
                        ctx.V = (((_old ^ ctx.R0) & (_value ^ ctx.R0)) >> 31) != 0;
                    }
                    uint r1_004 = 0x10;
                    ctx.N = (int)r1_004 < 0;
                    ctx.Z = r1_004 == 0;
                    ctx.R1 = r1_004;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808C4A9u;
                    Funcs.ShiftCameraToPosition(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C4A8u)) return;
                }
                else
                {
                    // Nonzero low byte: only sub_80866C4 runs, with a constant address in R0, and
                    // then control joins the shared epilogue.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                    ctx.R0 = 0x081063C4u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808C45Du;
                    Funcs.sub_80866C4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C45Cu)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // The epilogue pops R4 first and then the return address into R0 rather than PC;
                // each pop raises R13 by 4, undoing the 8 bytes pushed on entry.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint sp_011 = ctx.R13;
                uint sp_010 = sp_011;
                ctx.R4 = Memory.Read32(sp_010, 0x47004700u);
                ctx.R13 = sp_011 + 4;
                uint sp_012 = ctx.R13;
                uint sp_013 = sp_012;
                ctx.R0 = Memory.Read32(sp_013, 0x00000000u);
                ctx.R13 = sp_012 + 4;
                // Jump cost depends on the target and on whether its low bit selects Thumb.
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
                // A popped address equal to the entry return address means a normal return, which
                // is handled by simply leaving the method.
                if ((ctx.R0 & ~1u) != r14_138)
                {
                    // Unsigned subtraction folds both bounds into one compare: targets from
                    // 0x0808C43E up to but not including 0x0808C4C4 (0x0808C43E + 0x86) fall in
                    // this routine's own window and raise a JumpError, while addresses below the
                    // start wrap to huge values and fail the test.
                    if (((ctx.R0 & ~1u) - 0x0808C43Eu) < 0x86)
                        throw Recomp.JumpError("DeoxysPreFightDialogue", 0x0808C4ACu, ctx.R0);
                    // Any other target goes to Recomp.IndirectJump as the full value, low bit
                    // included.
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }

            /// <summary>
            /// Plays sound 0x2C1, then runs three colour ramps separated by waits, each stepping R4
            /// down by 10 from 250 with a frame action per step, and finishes with sub_8085EB0. R4
            /// and R5 hold the ramp value and the constant stack argument, so they are saved and
            /// restored around the whole routine.
            /// </summary>
            public static void DeoxysScreenFlash(RecompContext ctx)
            {
                uint r14_236 = ctx.R14 & ~(uint)1;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 3, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint sp_029 = ctx.R13;
                // Pushes R4, R5 and LR (12 bytes), then reserves 4 more bytes at R13 for the fifth
                // argument of SetDungeonBGColorRGB.
                uint sp_008 = sp_029 - 12;
                Memory.Write32(sp_008, ctx.R4);
                Memory.Write32(sp_008 + 4, ctx.R5);
                Memory.Write32(sp_008 + 8, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_008, 3);
                ctx.R13 = sp_029 - 12;
                ctx.R13 = ctx.R13 - 4;
                ctx.R0 = 0x2C1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808C4CFu;
                Funcs.PlaySoundEffect(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C4CEu)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // R4 is the ramp value; R5 is the value stored as the stack argument on every
                // call.
                ctx.R4 = 0xFA;
                ctx.R5 = 1;
                // First ramp: SetDungeonBGColorRGB(R4, 0, 0, 1) with 1 at [R13]. R4 runs 250, 240,
                // ..., 150, giving 11 calls; after 150 the decrement gives 140, which is at most
                // 149, so the loop ends.
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                    // Each pass checks for due scheduler events, since the loop runs many steps
                    // without returning.
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    // The fifth argument, R5 = 1, goes to the reserved stack word before the
                    // register arguments are set.
                    Memory.Write32(ctx.R13, ctx.R5);
                    {
                        uint _old = ctx.R4;
                        uint _value = 0;
                        ctx.R0 = _old + _value;
                        ctx.C = ctx.R0 < _old;
                        ctx.V = (((_old ^ ctx.R0) & (_value ^ ctx.R0)) >> 31) != 0;
                    }
                    ctx.R1 = 0;
                    ctx.R2 = 0;
                    uint r3_018 = 1;
                    ctx.N = (int)r3_018 < 0;
                    ctx.Z = r3_018 == 0;
                    ctx.R3 = r3_018;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808C4E1u;
                    Funcs.SetDungeonBGColorRGB(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C4E0u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint r0_003 = 0x46;
                    ctx.N = (int)r0_003 < 0;
                    ctx.Z = r0_003 == 0;
                    ctx.R0 = r0_003;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808C4E7u;
                    // DungeonRunFrameActions runs with 0x46 after every colour step.
                    Funcs.DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C4E6u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 - 0xA;
                    {
                        uint _old = ctx.R4;
                        uint _value = 0x95;
                        int _result = unchecked((int)_old - (int)_value);
                        ctx.N = _result < 0;
                        ctx.Z = _result == 0;
                        ctx.C = _old >= _value;
                        ctx.V = (((_old ^ _value) & (_old ^ (uint)_result)) >> 31) != 0;
                    }
                    // Z set or N != V is a signed less-or-equal, so the loop leaves once R4 <= 149
                    // after the step of 10.
                    if (ctx.Z || ctx.N != ctx.V)
                    {
                        break;
                    }
                    // Going back to the loop top costs an extra fetch, charged only when the loop
                    // continues.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0xA;
                uint r1_016 = 0x46;
                ctx.N = (int)r1_016 < 0;
                ctx.Z = r1_016 == 0;
                ctx.R1 = r1_016;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808C4F5u;
                // Pause between ramps: DungeonWaitFrames_Async with R0 = 0xA and R1 = 0x46.
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C4F4u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R4 = 0xFA;
                ctx.R5 = 1;
                // Second ramp: R0 and R1 both get R4 while R2 = 0, so the first two colour
                // arguments move together. The limit is 0xC7 (199): calls use 250, 240, ..., 200,
                // six in all, and the loop ends when R4 reaches 190.
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    Memory.Write32(ctx.R13, ctx.R5);
                    ctx.R0 = ctx.R4;
                    {
                        uint _old = ctx.R4;
                        uint _value = 0;
                        ctx.R1 = _old + _value;
                        ctx.C = ctx.R1 < _old;
                        ctx.V = (((_old ^ ctx.R1) & (_value ^ ctx.R1)) >> 31) != 0;
                    }
                    ctx.R2 = 0;
                    uint r3_025 = 1;
                    ctx.N = (int)r3_025 < 0;
                    ctx.Z = r3_025 == 0;
                    ctx.R3 = r3_025;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808C507u;
                    Funcs.SetDungeonBGColorRGB(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C506u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint r0_018 = 0x46;
                    ctx.N = (int)r0_018 < 0;
                    ctx.Z = r0_018 == 0;
                    ctx.R0 = r0_018;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808C50Du;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C50Cu)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 - 0xA;
                    {
                        uint _old = ctx.R4;
                        uint _value = 0xC7;
                        int _result = unchecked((int)_old - (int)_value);
                        ctx.N = _result < 0;
                        ctx.Z = _result == 0;
                        ctx.C = _old >= _value;
                        ctx.V = (((_old ^ _value) & (_old ^ (uint)_result)) >> 31) != 0;
                    }
                    if (ctx.Z || ctx.N != ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0xA;
                uint r1_034 = 0x46;
                ctx.N = (int)r1_034 < 0;
                ctx.Z = r1_034 == 0;
                ctx.R1 = r1_034;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808C51Bu;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C51Au)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R4 = 0xFA;
                ctx.R5 = 1;
                // Third ramp: like the first, but it runs down to zero. Only N != V is tested, so
                // R4 = 0 still gets a call and the loop stops at -10, giving 26 calls from 250
                // down to 0.
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    Memory.Write32(ctx.R13, ctx.R5);
                    {
                        uint _old = ctx.R4;
                        uint _value = 0;
                        ctx.R0 = _old + _value;
                        ctx.C = ctx.R0 < _old;
                        ctx.V = (((_old ^ ctx.R0) & (_value ^ ctx.R0)) >> 31) != 0;
                    }
                    ctx.R1 = 0;
                    ctx.R2 = 0;
                    uint r3_032 = 1;
                    ctx.N = (int)r3_032 < 0;
                    ctx.Z = r3_032 == 0;
                    ctx.R3 = r3_032;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808C52Du;
                    Funcs.SetDungeonBGColorRGB(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C52Cu)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint r0_038 = 0x46;
                    ctx.N = (int)r0_038 < 0;
                    ctx.Z = r0_038 == 0;
                    ctx.R0 = r0_038;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808C533u;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C532u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 - 0xA;
                    {
                        uint _old = ctx.R4;
                        uint _value = 0;
                        int _result = unchecked((int)_old - (int)_value);
                        ctx.N = _result < 0;
                        ctx.C = _old >= _value;
                        ctx.V = (((_old ^ _value) & (_old ^ (uint)_result)) >> 31) != 0;
                    }
                    if (ctx.N != ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0xA;
                uint r1_067 = 0x46;
                ctx.N = (int)r1_067 < 0;
                ctx.Z = r1_067 == 0;
                ctx.R1 = r1_067;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808C541u;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C540u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808C545u;
                // After the last wait, sub_8085EB0 is called with no argument set up here.
                Funcs.sub_8085EB0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C544u)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // The epilogue releases the 4-byte argument slot, pops R4 and R5 together, then
                // pops the return address into R0.
                ctx.R13 = ctx.R13 + 4;
                uint sp_045 = ctx.R13;
                uint sp_044 = sp_045;
                ctx.R4 = Memory.Read32(sp_044, 0x47004700u);
                ctx.R5 = Memory.Read32(sp_044 + 4, 0x47004700u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_044, 2);
                ctx.R13 = sp_045 + 8;
                uint sp_046 = ctx.R13;
                uint sp_047 = sp_046;
                ctx.R0 = Memory.Read32(sp_047, 0x02C102C1u);
                ctx.R13 = sp_046 + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
                if ((ctx.R0 & ~1u) != r14_236)
                {
                    // Same return check as above; here the JumpError window runs from 0x0808C4C6
                    // up to 0x0808C550, since 0x0808C4C6 + 0x8A = 0x0808C550.
                    if (((ctx.R0 & ~1u) - 0x0808C4C6u) < 0x8A)
                        throw Recomp.JumpError("DeoxysScreenFlash", 0x0808C54Au, ctx.R0);
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }

            /// <summary>
            /// Writes 0x1F to the word at 0x0202EDC8 and sets the background colour to (0, 0, 0)
            /// with 1 as both the fourth and stack arguments. It then calls BgColorCallNullsub4 and
            /// one frame action, clears a byte through a pointer read from 0x0203B418, and runs
            /// DeoxysScreenFlash.
            /// </summary>
            public static void sub_808C550(RecompContext ctx)
            {
                uint r14_140 = ctx.R14 & ~(uint)1;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 4, 4, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint sp_022 = ctx.R13;
                // Pushes only LR and reserves one word for the stack argument; R4 is not used
                // here, so it is not saved.
                Memory.Write32(sp_022 - 4, ctx.R14);
                ctx.R13 = sp_022 - 4;
                ctx.R13 = ctx.R13 - 4;
                ctx.R1 = 0x0202EDC8u;
                ctx.R0 = 0x1F;
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R0 = 1;
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = 0;
                ctx.R1 = 0;
                ctx.R2 = 0;
                uint r3_008 = 1;
                ctx.N = (int)r3_008 < 0;
                ctx.Z = r3_008 == 0;
                ctx.R3 = r3_008;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808C56Bu;
                Funcs.SetDungeonBGColorRGB(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C56Au)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808C56Fu;
                Funcs.BgColorCallNullsub4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C56Eu)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint r0_005 = 0x46;
                ctx.N = (int)r0_005 < 0;
                ctx.Z = r0_005 == 0;
                ctx.R0 = r0_005;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808C575u;
                Funcs.DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C574u)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 3, 1, 1);
                ctx.R0 = 0x0203B418u;
                // Reads the pointer stored at 0x0203B418 through Loads.Word and writes 0 to the
                // byte at offset 7 of whatever it points to.
                ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 0x71C871C8u);
                uint r0_007 = 0;
                ctx.N = (int)r0_007 < 0;
                ctx.Z = r0_007 == 0;
                ctx.R0 = r0_007;
                Memory.Write8(ctx.R1 + 7, (byte)ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808C581u;
                Funcs.DeoxysScreenFlash(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C580u)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Releases the argument slot, then pops the return address.
                ctx.R13 = ctx.R13 + 4;
                uint sp_018 = ctx.R13;
                uint sp_019 = sp_018;
                ctx.R0 = Memory.Read32(sp_019, 0x00000000u);
                ctx.R13 = sp_018 + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
                if ((ctx.R0 & ~1u) != r14_140)
                {
                    // JumpError window runs from 0x0808C552 up to 0x0808C590 (0x0808C552 + 0x3E).
                    if (((ctx.R0 & ~1u) - 0x0808C552u) < 0x3E)
                        throw Recomp.JumpError("sub_808C550", 0x0808C584u, ctx.R0);
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }

            /// <summary>
            /// Forwards to HandleFaint_Async with R1 = 0x21C and R2 = 0, leaving R0 as the caller
            /// passed it; only LR is pushed, since no register that must be kept is changed.
            /// </summary>
            public static void sub_808C590(RecompContext ctx)
            {
                uint r14_156 = ctx.R14 & ~(uint)1;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint sp_023 = ctx.R13;
                Memory.Write32(sp_023 - 4, ctx.R14);
                ctx.R13 = sp_023 - 4;
                // 0x87 shifted left by 2 gives 0x21C; C takes bit 30 of 0x87, the last bit shifted
                // out, which is clear.
                ctx.R1 = 0x87;
                {
                    uint _old = ctx.R1;
                    ctx.R1 = _old << 2;
                    ctx.C = (_old & 0x40000000u) != 0;
                }
                uint r2_002 = 0;
                ctx.N = (int)r2_002 < 0;
                ctx.Z = r2_002 == 0;
                ctx.R2 = r2_002;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808C59Du;
                Funcs.HandleFaint_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C59Cu)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint sp_026 = ctx.R13;
                uint sp_027 = sp_026;
                // Pops the return address into R0 and applies the same return check as the other
                // routines.
                ctx.R0 = Memory.Read32(sp_027, 0xB500B500u);
                ctx.R13 = sp_026 + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
                if ((ctx.R0 & ~1u) != r14_156)
                {
                    // JumpError window runs from 0x0808C592 up to 0x0808C5A0 (0x0808C592 + 0xE).
                    if (((ctx.R0 & ~1u) - 0x0808C592u) < 0xE)
                        throw Recomp.JumpError("sub_808C590", 0x0808C59Eu, ctx.R0);
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }
        }
    }
}
