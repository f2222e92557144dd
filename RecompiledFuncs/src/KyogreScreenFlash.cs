/*
 * Four routines run Thumb instruction sequences against the register set in ctx, the stack and
 * globals in Memory, and the cycle counter in Scheduler. They pass arguments to other Funcs in
 * R0–R3, plus one word at the stack pointer where a fifth argument is needed. sub_808C360 writes
 * 31 to the word at 0x0202EDC8, sets one background colour, runs a frame, clears byte 7 of the
 * structure pointed to by the word at 0x0203B418, and then calls KyogreScreenFlash.
 * KyogreScreenFlash plays a sound and steps three background colour ramps, with a wait after each.
 * sub_808C3A0 and HandleDeoxysNormalBossFaint also write bytes through that same pointer at
 * 0x0203B418. Each routine ends by popping its return address and returns to its C# caller only
 * when that address matches the link register it saved on entry.
 */
using System;
using LibRecomp;
using AGBModern;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Plays sound 504, then runs three colour ramps. Each ramp step calls SetDungeonBGColorRGB
        /// with R0 = 0, R3 = 1 and 1 as the stacked fifth argument, then runs one frame. Each ramp
        /// is followed by DungeonWaitFrames_Async(10, 70), and sub_8085EB0 is called last.
        /// </summary>
        public static void KyogreScreenFlash(RecompContext ctx)
        {
            // Return address with its Thumb bit cleared. The final pop compares against it to
            // decide between a plain C# return and a jump elsewhere.
            var savedLr = ctx.R14 & 0xFFFFFFFEu;
            // Charges the cost of the entry block and lets the scheduler run any event that has
            // come due. Each loop head repeats this check, so long loops still service events.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1,0,0); if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            // push {r4, r5, lr}
            {
                // The lowest register goes to the lowest address, so the closing pop reads R4 from
                // sp and R5 from sp+4 once the scratch word is released.
                var addr = ctx.R13;
                Memory.Write32(addr - 12, ctx.R4);
                Memory.Write32(addr - 8, ctx.R5);
                Memory.Write32(addr - 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr - 12, 3);
                ctx.R13 = addr - 12;
            }
            // add sp, #-0x4
            {
                // Reserves one word at sp. Each loop stores the fifth argument for
                // SetDungeonBGColorRGB there.
                ctx.R13 -= (uint)(4);
            }
            // movs r0, #0xFC
            ctx.R0 = 252;
            // lsls r0, r0, #1
            {
                // 252 << 1 gives 504, the sound id passed in R0. Carry takes bit 31 of 252, which
                // is 0.
                var result = ctx.R0 << 1;
                ctx.N = ((int)result < 0); ctx.Z = (result == 0); ctx.C = ((ctx.R0 & 0x80000000u) != 0); ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0,0,0);
            // Return address with the Thumb bit set, as a callee that pops it expects. The resume
            // check below uses the same address with the bit cleared.
            ctx.R14 = 0x0808C2E1;
            Funcs.PlaySoundEffect(ctx);
            // If an unwind is in progress and this return point cannot be resumed, the method
            // leaves at once, skipping everything after it, including the closing pops.
            if (IsUnwinding && !TryResumeAt(0x0808C2E0)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0,0,0);
            // movs r4, #0xFA
            ctx.R4 = 250;
            // movs r5, #0x1
            ctx.R5 = 1;
            // First ramp: R4 starts at 250 and drops by 10 after each call, and the loop runs
            // while R4 > 149 signed. SetDungeonBGColorRGB therefore gets R1 = 0 and R2 = 250, 240,
            // ..., 150, which is 11 calls.
            while (true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1,0,0); if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                // str r5, [sp]
                Memory.Write32(ctx.R13 + 0, ctx.R5);
                // movs r0, #0x0
                ctx.R0 = 0;
                // movs r1, #0x0
                ctx.R1 = 0;
                // adds r2, r4, #0x0
                {
                    // Copies R4 into R2. Because the addend is 0, the result equals op1, so carry
                    // and overflow always come out false.
                    var op1 = ctx.R4;
                    var op2 = (uint)(0);
                    var result = op1 + op2;
                    ctx.C = (result < op1);
                    ctx.V = ((((int)op1 ^ (int)result) & ((int)op2 ^ (int)result)) < 0);
                    ctx.R2 = result;
                }
                // movs r3, #0x1
                {
                    var result = 1u;
                    ctx.N = ((int)result < 0); ctx.Z = (result == 0); ctx.R3 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0,0,0);
                ctx.R14 = 0x0808C2F3;
                // Arguments are R0 = 0, R1 = 0, R2 = current ramp value, R3 = 1, with 1 in the
                // word at sp.
                Funcs.SetDungeonBGColorRGB(ctx);
                if (IsUnwinding && !TryResumeAt(0x0808C2F2)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0,0,0);
                // movs r0, #0x46
                {
                    // 70 is the argument given to every DungeonRunFrameActions call in this file.
                    var result = 70u;
                    ctx.N = ((int)result < 0); ctx.Z = (result == 0); ctx.R0 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0,0,0);
                ctx.R14 = 0x0808C2F9;
                Funcs.DungeonRunFrameActions(ctx);
                if (IsUnwinding && !TryResumeAt(0x0808C2F8)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0,0,0);
                // subs r4, #0xA
                ctx.R4 -= (uint)(10);
                // cmp r4, #0x95
                {
                    // Signed compare with 149; the break fires when R4 <= 149 (Z set, or N differs
                    // from V). After the call with 150, R4 becomes 140 and the loop ends.
                    var op1 = ctx.R4;
                    var op2 = (uint)149;
                    var result = op1 - op2;
                    ctx.N = ((int)result < 0); ctx.Z = (result == 0); ctx.C = (op1 >= op2);
                    ctx.V = ((((int)op1 ^ (int)op2) & ((int)op1 ^ (int)result)) < 0);
                }
                // bgt
                if (ctx.Z || ctx.N != ctx.V) break;
                // Cost of the taken branch back to the loop head; the exit path charges its own
                // cost after the loop.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0,0,0);
            }
            // R0 = 10 and R1 = 70 go to DungeonWaitFrames_Async; the same pair follows each of the
            // three ramps.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0,0,0);
            // movs r0, #0xA
            ctx.R0 = 10;
            // movs r1, #0x46
            {
                var result = 70u;
                ctx.N = ((int)result < 0); ctx.Z = (result == 0); ctx.R1 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0,0,0);
            ctx.R14 = 0x0808C307;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (IsUnwinding && !TryResumeAt(0x0808C306)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0,0,0);
            // movs r4, #0xFA
            ctx.R4 = 250;
            // movs r5, #0x1
            ctx.R5 = 1;
            // Second ramp: R1 and R2 both follow R4 from 250 down by 10 while R4 > 199, giving six
            // calls with 250, 240, ..., 200.
            while (true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1,0,0); if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                // str r5, [sp]
                Memory.Write32(ctx.R13 + 0, ctx.R5);
                // movs r0, #0x0
                ctx.R0 = 0;
                // mov r1, r4
                ctx.R1 = ctx.R4;
                // adds r2, r4, #0x0
                {
                    var op1 = ctx.R4;
                    var op2 = (uint)(0);
                    var result = op1 + op2;
                    ctx.C = (result < op1);
                    ctx.V = ((((int)op1 ^ (int)result) & ((int)op2 ^ (int)result)) < 0);
                    ctx.R2 = result;
                }
                // movs r3, #0x1
                {
                    var result = 1u;
                    ctx.N = ((int)result < 0); ctx.Z = (result == 0); ctx.R3 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0,0,0);
                ctx.R14 = 0x0808C319;
                Funcs.SetDungeonBGColorRGB(ctx);
                if (IsUnwinding && !TryResumeAt(0x0808C318)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0,0,0);
                // movs r0, #0x46
                {
                    var result = 70u;
                    ctx.N = ((int)result < 0); ctx.Z = (result == 0); ctx.R0 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0,0,0);
                ctx.R14 = 0x0808C31F;
                Funcs.DungeonRunFrameActions(ctx);
                if (IsUnwinding && !TryResumeAt(0x0808C31E)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0,0,0);
                // subs r4, #0xA
                ctx.R4 -= (uint)(10);
                // cmp r4, #0xC7
                {
                    // Break when R4 <= 199: after the call with 200, R4 is 190 and the loop ends.
                    var op1 = ctx.R4;
                    var op2 = (uint)199;
                    var result = op1 - op2;
                    ctx.N = ((int)result < 0); ctx.Z = (result == 0); ctx.C = (op1 >= op2);
                    ctx.V = ((((int)op1 ^ (int)op2) & ((int)op1 ^ (int)result)) < 0);
                }
                // bgt
                if (ctx.Z || ctx.N != ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0,0,0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0,0,0);
            // movs r0, #0xA
            ctx.R0 = 10;
            // movs r1, #0x46
            {
                var result = 70u;
                ctx.N = ((int)result < 0); ctx.Z = (result == 0); ctx.R1 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0,0,0);
            ctx.R14 = 0x0808C32D;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (IsUnwinding && !TryResumeAt(0x0808C32C)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0,0,0);
            // movs r4, #0xFA
            ctx.R4 = 250;
            // movs r5, #0x1
            ctx.R5 = 1;
            // Third ramp: R1 is back at 0 and R2 = R4 runs from 250 down to 0 inclusive, 26 calls,
            // because this loop continues while R4 >= 0 signed.
            while (true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1,0,0); if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                // str r5, [sp]
                Memory.Write32(ctx.R13 + 0, ctx.R5);
                // movs r0, #0x0
                ctx.R0 = 0;
                // movs r1, #0x0
                ctx.R1 = 0;
                // adds r2, r4, #0x0
                {
                    var op1 = ctx.R4;
                    var op2 = (uint)(0);
                    var result = op1 + op2;
                    ctx.C = (result < op1);
                    ctx.V = ((((int)op1 ^ (int)result) & ((int)op2 ^ (int)result)) < 0);
                    ctx.R2 = result;
                }
                // movs r3, #0x1
                {
                    var result = 1u;
                    ctx.N = ((int)result < 0); ctx.Z = (result == 0); ctx.R3 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0,0,0);
                ctx.R14 = 0x0808C33F;
                Funcs.SetDungeonBGColorRGB(ctx);
                if (IsUnwinding && !TryResumeAt(0x0808C33E)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0,0,0);
                // movs r0, #0x46
                {
                    var result = 70u;
                    ctx.N = ((int)result < 0); ctx.Z = (result == 0); ctx.R0 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0,0,0);
                ctx.R14 = 0x0808C345;
                Funcs.DungeonRunFrameActions(ctx);
                if (IsUnwinding && !TryResumeAt(0x0808C344)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0,0,0);
                // subs r4, #0xA
                ctx.R4 -= (uint)(10);
                // cmp r4, #0x0
                {
                    // Only N and V feed the bge test. After the call with 0, R4 wraps to
                    // 0xFFFFFFF6 (-10), so N is set, V is clear, and the loop ends.
                    var op1 = ctx.R4;
                    var op2 = (uint)0;
                    var result = op1 - op2;
                    ctx.N = ((int)result < 0); ctx.C = (op1 >= op2);
                    ctx.V = ((((int)op1 ^ (int)op2) & ((int)op1 ^ (int)result)) < 0);
                }
                // bge
                if (ctx.N != ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0,0,0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0,0,0);
            // movs r0, #0xA
            ctx.R0 = 10;
            // movs r1, #0x46
            {
                var result = 70u;
                ctx.N = ((int)result < 0); ctx.Z = (result == 0); ctx.R1 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0,0,0);
            ctx.R14 = 0x0808C353;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (IsUnwinding && !TryResumeAt(0x0808C352)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0,0,0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0,0,0);
            ctx.R14 = 0x0808C357;
            // No argument registers are loaded for this call.
            Funcs.sub_8085EB0(ctx);
            if (IsUnwinding && !TryResumeAt(0x0808C356)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1,1,1);
            // add sp, #0x4
            ctx.R13 += (uint)(4);
            // pop {r4, r5}
            {
                // The scratch word is dropped first, so sp points at the R4 and R5 words pushed on
                // entry.
                var addr = ctx.R13;
                ctx.R4 = Memory.Read32(addr + 0, 1191200512u);
                ctx.R5 = Memory.Read32(addr + 4, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2);
                ctx.R13 = addr + 8;
            }
            // pop {r0}
            {
                // The saved LR is popped into R0, so R0 holds the return address when the method
                // finishes.
                var addr = ctx.R13;
                ctx.R0 = Memory.Read32(addr + 0, 0u);
                ctx.R13 = addr + 4;
                var target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                // A target equal to savedLr means a normal return to the C# caller. A target
                // inside this routine's own address range raises JumpError, and any other target
                // goes through IndirectJump.
                if ((target & ~1u) != savedLr)
                {
                    if ((target & ~1u) >= 0x0808C2D6u && (target & ~1u) < 0x0808C35Eu) throw JumpError("KyogreScreenFlash", 0x0808C35C, target);
                    IndirectJump(ctx, target);
                }
            }
        }

        /// <summary>
        /// Stores 31 at 0x0202EDC8 and sets the background colour with R0–R2 = 0, R3 = 1 and 1
        /// stacked. It then calls BgColorCallNullsub4, runs one frame, and clears byte 7 of the
        /// structure at 0x0203B418 before calling KyogreScreenFlash.
        /// </summary>
        public static void sub_808C360(RecompContext ctx)
        {
            var savedLr = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 4, 4,0,1); if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            // push {lr}
            {
                var addr = ctx.R13;
                Memory.Write32(addr - 4, ctx.R14);
                ctx.R13 = addr - 4;
            }
            // add sp, #-0x4
            {
                // Scratch word for the fifth argument of SetDungeonBGColorRGB.
                ctx.R13 -= (uint)(4);
            }
            // ldr r1, =0x202EDC8
            ctx.R1 = 0x0202EDC8;
            // movs r0, #0x1F
            ctx.R0 = 31;
            // str r0, [r1]
            Memory.Write32(ctx.R1 + 0, ctx.R0);
            // movs r0, #0x1
            ctx.R0 = 1;
            // str r0, [sp]
            Memory.Write32(ctx.R13 + 0, ctx.R0);
            // movs r0, #0x0
            ctx.R0 = 0;
            // movs r1, #0x0
            ctx.R1 = 0;
            // movs r2, #0x0
            ctx.R2 = 0;
            // movs r3, #0x1
            {
                var result = 1u;
                ctx.N = ((int)result < 0); ctx.Z = (result == 0); ctx.R3 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0,0,0);
            ctx.R14 = 0x0808C37B;
            // Unlike the ramps in KyogreScreenFlash, R2 is 0 here, so all three of R0–R2 are 0.
            Funcs.SetDungeonBGColorRGB(ctx);
            if (IsUnwinding && !TryResumeAt(0x0808C37A)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0,0,0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0,0,0);
            ctx.R14 = 0x0808C37F;
            // No argument registers are loaded for this call.
            Funcs.BgColorCallNullsub4(ctx);
            if (IsUnwinding && !TryResumeAt(0x0808C37E)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0,0,0);
            // movs r0, #0x46
            {
                var result = 70u;
                ctx.N = ((int)result < 0); ctx.Z = (result == 0); ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0,0,0);
            ctx.R14 = 0x0808C385;
            Funcs.DungeonRunFrameActions(ctx);
            if (IsUnwinding && !TryResumeAt(0x0808C384)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 3,1,1);
            // ldr r0, =0x203B418
            ctx.R0 = 0x0203B418;
            // ldr r1, [r0]
            ctx.R1 = Loads.Word(ctx.R0, 1908961736u);
            // movs r0, #0x0
            {
                var result = 0u;
                ctx.N = ((int)result < 0); ctx.Z = (result == 0); ctx.R0 = result;
            }
            // strb r0, [r1, #0x7]
            Memory.Write8(ctx.R1 + 7, (byte)ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0,0,0);
            ctx.R14 = 0x0808C391;
            // The scratch word is still reserved at this point, so KyogreScreenFlash pushes below
            // it; it is released only after this call returns.
            Funcs.KyogreScreenFlash(ctx);
            if (IsUnwinding && !TryResumeAt(0x0808C390)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1,0,1);
            // add sp, #0x4
            ctx.R13 += (uint)(4);
            // pop {r0}
            {
                var addr = ctx.R13;
                ctx.R0 = Memory.Read32(addr + 0, 0u);
                ctx.R13 = addr + 4;
                var target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                // Same return rule as KyogreScreenFlash: match savedLr to return, jump error for
                // targets inside this routine, otherwise IndirectJump.
                if ((target & ~1u) != savedLr)
                {
                    if ((target & ~1u) >= 0x0808C362u && (target & ~1u) < 0x0808C3A0u) throw JumpError("sub_808C360", 0x0808C394, target);
                    IndirectJump(ctx, target);
                }
            }
        }

        /// <summary>
        /// Gets the cutscene leader, stops the BGM and calls three helpers with no arguments, 4,
        /// and 0x08086A3D. It then branches on the low byte of HasRecruitedMon(414) to pick the
        /// address handed to sub_808563C. Next it passes the leader's halfwords at +4 and +6 (the
        /// second minus 3) to sub_8085860, and finally copies name 414 into the buffer at
        /// 0x0202E038.
        /// </summary>
        public static void sub_808C3A0(RecompContext ctx)
        {
            var savedLr = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2,0,0); if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            // push {r4, lr}
            {
                var addr = ctx.R13;
                Memory.Write32(addr - 8, ctx.R4);
                Memory.Write32(addr - 4, ctx.R14);
                // R4 is saved because it holds the leader result across every later call.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr - 8, 2);
                ctx.R13 = addr - 8;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0,0,0);
            // bl CutsceneGetLeader
            ctx.R14 = 0x0808C3A7;
            // The result comes back in R0 and is kept in R4, which callees preserve under the
            // Thumb calling convention. It is read again at offsets 4 and 6 near the end.
            Funcs.CutsceneGetLeader(ctx);
            if (IsUnwinding && !TryResumeAt(0x0808C3A6)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0,0,0);
            // adds r4, r0, #0x0
            {
                var op1 = ctx.R0;
                var op2 = (uint)(0);
                var result = op1 + op2;
                ctx.N = ((int)result < 0); ctx.Z = (result == 0); ctx.C = (result < op1);
                ctx.V = ((((int)op1 ^ (int)result) & ((int)op2 ^ (int)result)) < 0);
                ctx.R4 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0,0,0);
            ctx.R14 = 0x0808C3AD;
            Funcs.DungeonStopBGM(ctx);
            if (IsUnwinding && !TryResumeAt(0x0808C3AC)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0,0,0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0,0,0);
            ctx.R14 = 0x0808C3B1;
            Funcs.sub_80854D4(ctx);
            if (IsUnwinding && !TryResumeAt(0x0808C3B0)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0,0,0);
            // movs r0, #0x4
            {
                var result = 4u;
                ctx.N = ((int)result < 0); ctx.Z = (result == 0); ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0,0,0);
            ctx.R14 = 0x0808C3B7;
            // Called with R0 = 4.
            Funcs.sub_8085930(ctx);
            if (IsUnwinding && !TryResumeAt(0x0808C3B6)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2,0,1);
            // ldr r0, =0x8086A3D
            ctx.R0 = 0x08086A3D;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0,0,0);
            ctx.R14 = 0x0808C3BD;
            // Called with R0 = 0x08086A3D.
            Funcs.sub_80855E4(ctx);
            if (IsUnwinding && !TryResumeAt(0x0808C3BC)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0,0,0);
            // movs r0, #0xCF
            ctx.R0 = 207;
            // lsls r0, #1
            ctx.N = ((int)(ctx.R0 << 1) < 0); ctx.Z = ((ctx.R0 << 1) == 0); ctx.C = ((ctx.R0 & 0x80000000u) != 0); ctx.R0 = (ctx.R0 << 1);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0,0,0);
            ctx.R14 = 0x0808C3C5;
            Funcs.HasRecruitedMon(ctx);
            if (IsUnwinding && !TryResumeAt(0x0808C3C4)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0,0,0);
            // lsls r0, #24
            ctx.R0 <<= (int)(24);
            // cmp r0, #0
            {
                var op1 = ctx.R0;
                var op2 = (uint)0;
                var result = op1 - op2;
                ctx.N = ((int)result < 0); ctx.Z = (result == 0); ctx.C = (op1 >= op2);
                ctx.V = ((((int)op1 ^ (int)op2) & ((int)op1 ^ (int)result)) < 0);
            }
            // beq
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0,0,0);
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 3, 3,2,1);
                // ldr r0, =0x203B418
                ctx.R0 = 0x0203B418;
                // ldr r1, [r0]
                ctx.R1 = Loads.Word(ctx.R0, 1908961736u);
                // movs r0, #0x1
                {
                    var result = 1u;
                    ctx.N = ((int)result < 0); ctx.Z = (result == 0); ctx.R0 = result;
                }
                // strb r0, [r1, #0x7]
                Memory.Write8(ctx.R1 + 7, (byte)ctx.R0);
                // ldr r0, =0x808C5A1
                ctx.R0 = 0x0808C5A1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0,0,0);
                ctx.R14 = 0x0808C3EB;
                Funcs.sub_808563C(ctx);
                if (IsUnwinding && !TryResumeAt(0x0808C3EA)) return;
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2,0,1);
                // ldr r0, =0x808C591
                ctx.R0 = 0x0808C591;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0,0,0);
                ctx.R14 = 0x0808C3D1;
                Funcs.sub_808563C(ctx);
                if (IsUnwinding && !TryResumeAt(0x0808C3D0)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0,0,0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0,0,0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2,0,2);
            // movs r1, #0x4
            ctx.R1 = 4;
            // ldrsh r0, [r4, r1]
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 1587633825u);
            // movs r2, #0x6
            ctx.R2 = 6;
            // ldrsh r1, [r4, r2]
            ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 4160354297u);
            // subs r1, #0x3
            {
                // Thirty-two-bit subtract: for example, 10 gives 7, and 1 gives 0xFFFFFFFE (-2),
                // which sets N.
                var op1 = ctx.R1;
                var op2 = (uint)(3);
                var result = op1 - op2;
                ctx.N = ((int)result < 0); ctx.Z = (result == 0); ctx.C = (op1 >= op2);
                ctx.V = ((((int)op1 ^ (int)op2) & ((int)op1 ^ (int)result)) < 0);
                ctx.R1 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0,0,0);
            ctx.R14 = 0x0808C3F9;
            // Arguments are R0 = leader X-like halfword and R1 = adjusted halfword from +6, both
            // sign-extended.
            Funcs.sub_8085860(ctx);
            if (IsUnwinding && !TryResumeAt(0x0808C3F8)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1,0,1);
            // ldr r0, =0x202E038
            ctx.R0 = 0x0202E038;
            // movs r1, #0xCF
            ctx.R1 = 207;
            // lsls r1, #1
            ctx.N = ((int)(ctx.R1 << 1) < 0); ctx.Z = ((ctx.R1 << 1) == 0); ctx.C = ((ctx.R1 & 0x80000000u) != 0); ctx.R1 = (ctx.R1 << 1);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0,0,0);
            ctx.R14 = 0x0808C403;
            Funcs.CopyMonsterNameToBuffer(ctx);
            if (IsUnwinding && !TryResumeAt(0x0808C402)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1,1,1);
            // pop {r4}
            {
                var addr = ctx.R13;
                // Restores the R4 value pushed on entry, so the caller's R4 is unchanged.
                ctx.R4 = Memory.Read32(addr + 0, 1191200512u);
                ctx.R13 = addr + 4;
            }
            // pop {r0}
            {
                var addr = ctx.R13;
                ctx.R0 = Memory.Read32(addr + 0, 3021517848u);
                ctx.R13 = addr + 4;
                var target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                // Same return rule as the other routines: match savedLr to return, jump error for
                // targets inside this routine, otherwise IndirectJump.
                if ((target & ~1u) != savedLr)
                {
                    if ((target & ~1u) >= 0x0808C3A2u && (target & ~1u) < 0x0808C414u) throw JumpError("sub_808C3A0", 0x0808C406, target);
                    IndirectJump(ctx, target);
                }
            }
        }

        /// <summary>
        /// Only when the low bytes of R1 and R0 are 53 and 29 does it set byte 2 of the structure
        /// at 0x0203B418 to 1 and pass 26 to DungeonStartNewBGM. Any other pair just returns.
        /// </summary>
        public static void HandleDeoxysNormalBossFaint(RecompContext ctx)
        {
            var savedLr = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1,0,0); if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            // push {lr}
            {
                var addr = ctx.R13;
                Memory.Write32(addr - 4, ctx.R14);
                ctx.R13 = addr - 4;
            }
            // lsls r0, #24
            ctx.R0 <<= (int)(24);
            // lsrs r0, #24
            ctx.R0 >>= (int)(24);
            // lsls r1, #24
            ctx.R1 <<= (int)(24);
            // lsrs r1, #24
            ctx.R1 >>= (int)(24);
            // cmp r1, #0x35
            {
                var op1 = ctx.R1;
                var op2 = (uint)53;
                var result = op1 - op2;
                ctx.N = ((int)result < 0); ctx.Z = (result == 0); ctx.C = (op1 >= op2);
                ctx.V = ((((int)op1 ^ (int)op2) & ((int)op1 ^ (int)result)) < 0);
            }
            // bne
            if (!ctx.Z)
            {
                // Cost of the taken branch straight to the return when R1 is not 53.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0,0,0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0,0,0);
                // cmp r0, #0x1D
                {
                    var op1 = ctx.R0;
                    var op2 = (uint)29;
                    var result = op1 - op2;
                    ctx.N = ((int)result < 0); ctx.Z = (result == 0); ctx.C = (op1 >= op2);
                    ctx.V = ((((int)op1 ^ (int)op2) & ((int)op1 ^ (int)result)) < 0);
                }
                // bne
                if (!ctx.Z)
                {
                    // Cost of the taken branch to the return when R0 is not 29.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0,0,0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2,1,1);
                    // ldr r0, =0x203B418
                    ctx.R0 = 0x0203B418;
                    // ldr r1, [r0]
                    ctx.R1 = Loads.Word(ctx.R0, 1887989896u);
                    // movs r0, #0x1
                    ctx.R0 = 1;
                    // strb r0, [r1, #0x2]
                    Memory.Write8(ctx.R1 + 2, (byte)ctx.R0);
                    // movs r0, #0x1A
                    {
                        var result = 26u;
                        ctx.N = ((int)result < 0); ctx.Z = (result == 0); ctx.R0 = result;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0,0,0);
                    ctx.R14 = 0x0808C435;
                    Funcs.DungeonStartNewBGM(ctx);
                    if (IsUnwinding && !TryResumeAt(0x0808C434)) return;
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1,0,1);
            // pop {r0}
            {
                var addr = ctx.R13;
                ctx.R0 = Memory.Read32(addr + 0, 3021517848u);
                ctx.R13 = addr + 4;
                // Same return rule as the other routines: match savedLr to return, jump error for
                // targets inside this routine, otherwise IndirectJump.
                var target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != savedLr)
                {
                    if ((target & ~1u) >= 0x0808C416u && (target & ~1u) < 0x0808C43Cu) throw JumpError("HandleDeoxysNormalBossFaint", 0x0808C436, target);
                    IndirectJump(ctx, target);
                }
            }
        }
    }
}
