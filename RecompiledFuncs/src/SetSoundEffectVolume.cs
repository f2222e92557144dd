/*
 * Sets the volume of one sound effect on emulated state: the sound id comes in R0 and the volume
 * in R1, and the volume is capped at 256. Work goes ahead only when IsFanfare returns zero and
 * IsSoundEffect returns nonzero for that id. GetMusicPlayerIndex then gives a slot; for slots
 * above 1 it disables interrupts, checks that the slot's entry at 0x3000FD8 still holds the same
 * id, and if so calls m4aMPlayVolumeControl. Registers live in the shared RecompContext and the
 * emulated stack, and each step adds its cost to the scheduler's cycle count.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using static LibRecomp.Recomp;
using System;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Callees receive the same ctx and read their arguments from R0–R2; results come back
            /// in R0.
            /// </summary>
            public static void SetSoundEffectVolume(RecompContext ctx)
            {
                // lr keeps the entry return address with the Thumb bit cleared, so it can be
                // compared with the popped address at exit; events are serviced once the cycle
                // count reaches NextEvent.
                uint lr = ctx.R14 & 4294967294; AGBModern.Scheduler.Cycles += ROMFetch(7,2,2,0,0); if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) HandleEvents(ctx);
                // Pushes R4–R7 and LR as a 20-byte block; R8 is pushed separately below, so the
                // epilogue pops in the reverse order.
                uint sp = ctx.R13; uint memcursor = (uint)(sp-20); Memory.Write32(memcursor, ctx.R4);Memory.Write32(memcursor+0x4U, ctx.R5);Memory.Write32(memcursor+0x8U, ctx.R6);Memory.Write32(memcursor+0xcU, ctx.R7);Memory.Write32(memcursor+0x10U, ctx.R14); AGBModern.Scheduler.Cycles -= SequentialSaving(memcursor, 5); ctx.R13 = (uint)(sp-20);
                ctx.R7 = ctx.R8; uint sp2 = ctx.R13; Memory.Write32(sp2 - 0x4u, ctx.R7); ctx.R13 = (uint)(sp2 - 0x4u);
                // The shift pairs keep only the low 16 bits, e.g. R1 = 0x12345 leaves R7 = 0x2345.
                ctx.R0 = ctx.R0 << 16;
                ctx.R5 = ctx.R0 >> 16;
                ctx.R1 = ctx.R1 << 16;
                ctx.R7 = ctx.R1 >> 16;
                ctx.R0 = 128U;
                ctx.R0 = ctx.R0 << 1;
                // The branch is skipped only when R7 is above 256, so 300 becomes 256, while 256
                // and below stay unchanged.
                uint cmp0 = ctx.R7; uint cmp1 = ctx.R0; uint sub = (uint)(cmp0 - cmp1); ctx.Z = sub == 0; ctx.C = (cmp0 >= cmp1); if(!ctx.C || ctx.Z) {AGBModern.Scheduler.Cycles += ROMFetch(1,1,0,0,0);} else {AGBModern.Scheduler.Cycles += ROMFetch(1,0,0,0,0);
                ctx.R7 = ctx.R0;}
                AGBModern.Scheduler.Cycles += ROMFetch(3,0,0,0,0);
                // Adding zero copies the sound id from R5 into R0 as the argument and sets the
                // flags.
                uint add0 = ctx.R5; uint add1 = 0U; uint add = (uint)(add0 + add1); ctx.N = (int)add < 0; ctx.Z = add == 0; ctx.C = add < add0; ctx.V = (int)((add0 ^ add) & (add1 ^ add)) < 0;
                ctx.R0 = add;
                AGBModern.Scheduler.Cycles += ROMFetch(1,1,0,0,0);
                // Return addresses carry bit 0 set to mark Thumb code.
                ctx.R14 = 0x800C233U;

                // If an unwind is in progress and execution can't resume at this return point, the
                // function returns at once.
                IsFanfare(ctx); if (IsUnwinding && !TryResumeAt(0x800C232)) return;
                AGBModern.Scheduler.Cycles += ROMFetch(3,0,0,0,0);
                ctx.R0 = ctx.R0 << 24;
                // Only the low byte of the result is tested; a nonzero IsFanfare result jumps
                // straight to the epilogue.
                uint cmp2 = ctx.R0; uint cmp3 = 0U; uint sub2 = (uint)(cmp2 - cmp3); ctx.N = (int)sub2 < 0; ctx.Z = sub2 == 0; ctx.C = (cmp2 >= cmp3); ctx.V = (int)((cmp2 ^ cmp3) & (cmp2 ^ sub2)) < 0; if(!ctx.Z) {AGBModern.Scheduler.Cycles += ROMFetch(1,1,0,0,0);} else {AGBModern.Scheduler.Cycles += ROMFetch(3,0,0,0,0);
                ctx.R0 = ctx.R5;
                uint add3 = ctx.R0; uint add4 = 0U; uint add2 = (uint)(add3 + add4); ctx.N = (int)add2 < 0; ctx.Z = add2 == 0; ctx.C = add2 < add3; ctx.V = (int)((add3 ^ add2) & (add4 ^ add2)) < 0;
                ctx.R0 = add2;
                AGBModern.Scheduler.Cycles += ROMFetch(1,1,0,0,0);
                ctx.R14 = 0x800C23FU;

                IsSoundEffect(ctx); if (IsUnwinding && !TryResumeAt(0x800C23E)) return;
                AGBModern.Scheduler.Cycles += ROMFetch(3,0,0,0,0);
                ctx.R0 = ctx.R0 << 24;
                // A zero low byte from IsSoundEffect skips to the epilogue.
                uint cmp4 = ctx.R0; uint cmp5 = 0U; uint sub3 = (uint)(cmp4 - cmp5); ctx.N = (int)sub3 < 0; ctx.Z = sub3 == 0; ctx.C = (cmp4 >= cmp5); ctx.V = (int)((cmp4 ^ cmp5) & (cmp4 ^ sub3)) < 0; if(ctx.Z) {AGBModern.Scheduler.Cycles += ROMFetch(1,1,0,0,0);} else {AGBModern.Scheduler.Cycles += ROMFetch(3,0,0,0,0);
                ctx.R0 = ctx.R5;
                uint add5 = ctx.R0; uint add6 = 0U; uint add9 = (uint)(add5 + add6); ctx.N = (int)add9 < 0; ctx.Z = add9 == 0; ctx.C = add9 < add5; ctx.V = (int)((add5 ^ add9) & (add6 ^ add9)) < 0;
                ctx.R0 = add9;
                AGBModern.Scheduler.Cycles += ROMFetch(1,1,0,0,0);
                ctx.R14 = 0x800C24BU;

                GetMusicPlayerIndex(ctx); if (IsUnwinding && !TryResumeAt(0x800C24A)) return;
                AGBModern.Scheduler.Cycles += (uint)(3+ROMFetch(10,2,3,0,3));
                ctx.R0 = ctx.R0 << 16;
                ctx.R0 = ctx.R0 >> 16;
                ctx.R2 = 0x9E8665CU;
                // Computes index*12 plus the table base: index 3 gives base+36, and the word
                // loaded there is held in R8 for the later volume call.
                ctx.R1 = ctx.R0 << 1; ctx.R1 = ctx.R1 + ctx.R0; ctx.R1 = ctx.R1 << 2; ctx.R1 = ctx.R1 + ctx.R2;
                ctx.R1 = Word(ctx.R1, 0xc200c2U);
                ctx.R8 = ctx.R1;
                // Each slot entry is 8 bytes, so index 3 gives R4 = 0x3000FF0.
                ctx.R2 = ctx.R0 << 3;
                ctx.R1 = 0x3000FD8U;
                ctx.R4 = ctx.R2 + ctx.R1;
                // Slot indexes 0 and 1 take the branch and skip both the interrupt handling and
                // the volume change.
                uint cmp6 = ctx.R0; uint cmp7 = 1U; uint sub4 = (uint)(cmp6 - cmp7); ctx.N = (int)sub4 < 0; ctx.Z = sub4 == 0; ctx.C = (cmp6 >= cmp7); ctx.V = (int)((cmp6 ^ cmp7) & (cmp6 ^ sub4)) < 0; if(!ctx.C || ctx.Z) {AGBModern.Scheduler.Cycles += ROMFetch(1,1,0,0,0);} else {AGBModern.Scheduler.Cycles += ROMFetch(2,0,0,0,0);
                AGBModern.Scheduler.Cycles += ROMFetch(1,1,0,0,0);
                ctx.R14 = 0x800C26BU;

                DisableInterrupts(ctx); if (IsUnwinding && !TryResumeAt(0x800C26A)) return;
                AGBModern.Scheduler.Cycles += (uint)(1+ROMFetch(3,0,1,0,1));
                ctx.R0 = ctx.R0 << 24;
                // The low byte returned by DisableInterrupts is kept in R6 to decide later whether
                // EnableInterrupts runs.
                ctx.R6 = ctx.R0 >> 24;
                // The halfword at offset 2 of the slot entry must equal the requested id; if not,
                // no volume change is made.
                ctx.R0 = Halfword(ctx.R4 + 0x2, 0xd104d104U);
                uint sub5 = ctx.R0 - ctx.R5; ctx.Z = sub5 == 0; if(!ctx.Z) {AGBModern.Scheduler.Cycles += ROMFetch(1,1,0,0,0);} else {AGBModern.Scheduler.Cycles += ROMFetch(5,0,0,0,0);
                ctx.R0 = ctx.R8;
                // Arguments are the word from R8, the fixed value 0xF, and the capped volume in
                // R2.
                ctx.R1 = 0xfU;
                uint add7 = ctx.R7; uint add8 = 0U; uint add10 = (uint)(add7 + add8); ctx.N = (int)add10 < 0; ctx.Z = add10 == 0; ctx.C = add10 < add7; ctx.V = (int)((add7 ^ add10) & (add8 ^ add10)) < 0;
                ctx.R2 = add10;
                AGBModern.Scheduler.Cycles += ROMFetch(1,1,0,0,0);
                ctx.R14 = 0x800C27FU;

                m4aMPlayVolumeControl(ctx); if (IsUnwinding && !TryResumeAt(0x800C27E)) return;}
                AGBModern.Scheduler.Cycles += ROMFetch(2,0,0,0,0);
                // EnableInterrupts runs only when the byte saved in R6 is nonzero.
                uint cmp8 = ctx.R6; uint cmp9 = 0U; uint sub6 = (uint)(cmp8 - cmp9); ctx.N = (int)sub6 < 0; ctx.Z = sub6 == 0; ctx.C = (cmp8 >= cmp9); ctx.V = (int)((cmp8 ^ cmp9) & (cmp8 ^ sub6)) < 0; if(ctx.Z) {AGBModern.Scheduler.Cycles += ROMFetch(1,1,0,0,0);} else {AGBModern.Scheduler.Cycles += ROMFetch(2,0,0,0,0);
                AGBModern.Scheduler.Cycles += ROMFetch(1,1,0,0,0);
                ctx.R14 = 0x800C287U;

                EnableInterrupts(ctx); if (IsUnwinding && !TryResumeAt(0x800C286)) return;}}}}
                // Pops the saved R8 value through R3 before restoring R4–R7, which undoes the
                // prologue's push order.
                AGBModern.Scheduler.Cycles += (uint)(3+ROMFetch(0,0,2,1,2));uint pop_sp = ctx.R13; uint pop_memcursor = pop_sp; ctx.R3 = Memory.Read32(pop_memcursor, 0xBCF0BCF0U); ctx.R13 = (uint)(pop_sp+0x4u);
                ctx.R8 = ctx.R3;
                uint pop_sp2 = ctx.R13; uint pop_memcursor2 = pop_sp2; ctx.R4 = Memory.Read32(pop_memcursor2, 0x47004700U);ctx.R5 = Memory.Read32(pop_memcursor2+0x4U, 0x47004700U);ctx.R6 = Memory.Read32(pop_memcursor2+0x8U, 0x47004700U);ctx.R7 = Memory.Read32(pop_memcursor2+0xcU, 0x47004700U); AGBModern.Scheduler.Cycles -= SequentialSaving(pop_memcursor2, 4); ctx.R13 = (uint)(pop_sp2+0x10);
                // The saved LR is popped into R0 and used as the return target.
                uint pop_sp3 = ctx.R13; uint pop_memcursor3 = pop_sp3; ctx.R0 = Memory.Read32(pop_memcursor3, 0x665C665CU); ctx.R13 = (uint)(pop_sp3+0x4);
                // A matching address is a plain return. Any other target inside the 130 bytes from
                // 0x800C216 throws, and anything else goes through IndirectJump.
                uint jump = ctx.R0; AGBModern.Scheduler.Cycles += JumpCycles(jump, (jump & 1) != 0); if ((jump & ~1u) != lr) { if ((jump & ~1u) - 0x800C216U < 130U) { throw JumpError("SetSoundEffectVolume", 0x800C28EU, jump); } IndirectJump(ctx, jump); return; }
                return;
            }
        }
    }
}
