/*
 * Both routines step through Thumb instructions one at a time on the register set held in a
 * RecompContext. Each step's timing is charged to Scheduler.Cycles, and Recomp.HandleEvents runs
 * once that count reaches Scheduler.NextEvent. MoltresPostStoryPreFightDialogue fetches two
 * pointers and calls sub_8086AE4 with 146. The low byte of that result picks either a short
 * wait-and-dialogue sequence or a long scripted sequence that ends in SetupBossFightHP and
 * ShiftCameraToPosition. The long sequence calls MoltresDropInEffect, which writes fields through
 * a pointer at offset 112 of the given entity and rewrites one of them across 41 calls to
 * DungeonRunFrameActions. Every call sets R14 to a Thumb return address first and checks
 * Recomp.IsUnwinding afterward, and both routines end by comparing the popped return address with
 * the one they were entered with.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Keeps CutsceneGetLeader's result in r5 and the result of GetEntityFromMonsterBehavior(9)
        /// in r4, which is why r4 and r5 are saved on entry and restored before returning. Callees
        /// get their inputs only through ctx registers, so the register writes just before each
        /// call form that call's argument list.
        /// </summary>
        public static void MoltresPostStoryPreFightDialogue(RecompContext ctx)
        {
            // Clearing bit 0 drops the Thumb flag so the popped return address can be compared
            // with this value at exit; for example an R14 of 0x8087C3F gives 0x8087C3E.
            uint returnAddress = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            // This is the only place this method's own code checks for due events.
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // push {r4, r5, lr}
            uint _oldsp = ctx.R13;
            // Twelve bytes are reserved below the old stack pointer; r4 goes lowest and the link
            // register highest, matching the order in which the pops at the end read them back.
            ctx.R13 = _oldsp - 12;
            Memory.Write32(ctx.R13 + 0, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            Memory.Write32(ctx.R13 + 8, ctx.R14);
            // The three back-to-back word writes are sequential accesses, so the cost counted for
            // them is reduced by what SequentialSaving returns for that address.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl CutsceneGetLeader
            ctx.R14 = 0x8087C3F;
            Funcs.CutsceneGetLeader(ctx);
            // If Recomp is unwinding and this call site's address isn't accepted as the resume
            // point, the method returns at once, skipping every later step including the register
            // restore.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087C3E)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // adds r5, r0, #0
            ctx.C = false;
            ctx.V = false;
            // An adds with #0 is a plain copy whose carry and overflow are always clear; N and Z
            // are not written here because the next movs sets them again.
            ctx.R5 = ctx.R0;
            // movs r0, #9
            ctx.R0 = 9 /* 0x9 */;
            ctx.N = ((int)ctx.R0 < 0);
            ctx.Z = (ctx.R0 == 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl GetEntityFromMonsterBehavior
            ctx.R14 = 0x8087C47;
            // Called with r0 = 9; its r0 result becomes r4, the pointer later passed to
            // MoltresDropInEffect and SetupBossFightHP.
            Funcs.GetEntityFromMonsterBehavior(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087C46)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // adds r4, r0, #0
            ctx.C = false;
            ctx.V = false;
            ctx.R4 = ctx.R0;
            // movs r0, #12
            ctx.R0 = 12 /* 0xC */;
            // movs r1, #5
            ctx.R1 = 5 /* 0x5 */;
            // Of the two movs only the last one's flags survive, so N and Z come from r1 = 5.
            ctx.N = ((int)ctx.R1 < 0);
            ctx.Z = (ctx.R1 == 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl MoltresScreenFlash1
            ctx.R14 = 0x8087C51;
            // r0 = 12 and r1 = 5 are its two arguments; the long branch repeats this call with the
            // same values.
            Funcs.MoltresScreenFlash1(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087C50)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl sub_808654C
            ctx.R14 = 0x8087C55;
            // Nothing sets r0 or r1 before this call, so sub_808654C receives whatever
            // MoltresScreenFlash1 left in them.
            Funcs.sub_808654C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087C54)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // movs r0, #146
            ctx.R0 = 146 /* 0x92 */;
            ctx.N = ((int)ctx.R0 < 0);
            ctx.Z = (ctx.R0 == 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl sub_8086AE4
            ctx.R14 = 0x8087C5B;
            // Called with r0 = 146; only the low byte of its result decides which branch runs
            // next.
            Funcs.sub_8086AE4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087C5A)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // lsls r0, r0, #24
            ctx.R0 <<= 24;
            // cmp r0, #0
            ctx.N = ((int)ctx.R0 < 0);
            // Shifting left by 24 keeps only bits 0–7, now in the top byte, so Z is set exactly
            // when the returned low byte is zero; for example 0x100 gives 0 and takes the else
            // path, while 0x101 gives 0x01000000 and takes the first one.
            ctx.Z = (ctx.R0 == 0);
            // Comparing with zero never borrows, so C is set and V cleared whatever r0 holds.
            ctx.C = true;
            ctx.V = false;
            // beq
            if (!ctx.Z)
            {
                // Nonzero low byte: this fall-through path waits and shows one dialogue without
                // using r4 or r5, then sets a flag byte.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // movs r0, #5
                ctx.R0 = 5 /* 0x5 */;
                ctx.N = ((int)ctx.R0 < 0);
                ctx.Z = (ctx.R0 == 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl sub_8085930
                ctx.R14 = 0x8087C67;
                // sub_8085930 is given only r0; both paths call it with 5 and then with 4.
                Funcs.sub_8085930(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087C66)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // movs r0, #4
                ctx.R0 = 4 /* 0x4 */;
                // movs r1, #70
                ctx.R1 = 70 /* 0x46 */;
                ctx.N = ((int)ctx.R1 < 0);
                ctx.Z = (ctx.R1 == 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl DungeonWaitFrames_Async
                ctx.R14 = 0x8087C6F;
                // r0 = 4 and r1 = 70 are the two arguments; every wait in this method passes 70 in
                // r1 and varies only r0, which is 4 or 10.
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087C6E)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // movs r0, #4
                ctx.R0 = 4 /* 0x4 */;
                ctx.N = ((int)ctx.R0 < 0);
                ctx.Z = (ctx.R0 == 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl sub_8085930
                ctx.R14 = 0x8087C75;
                Funcs.sub_8085930(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087C74)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // movs r0, #4
                ctx.R0 = 4 /* 0x4 */;
                // movs r1, #70
                ctx.R1 = 70 /* 0x46 */;
                ctx.N = ((int)ctx.R1 < 0);
                ctx.Z = (ctx.R1 == 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl DungeonWaitFrames_Async
                ctx.R14 = 0x8087C7D;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087C7C)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // movs r0, #10
                ctx.R0 = 10 /* 0xA */;
                // movs r1, #70
                ctx.R1 = 70 /* 0x46 */;
                ctx.N = ((int)ctx.R1 < 0);
                ctx.Z = (ctx.R1 == 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl DungeonWaitFrames_Async
                ctx.R14 = 0x8087C85;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087C84)) { return; }
                // Each ldr of a constant is charged 1 extra cycle plus its own ROMFetch pattern.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                // ldr r0, =0x8100D3C
                ctx.R0 = 0x8100D3C;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl DisplayDungeonDialogue_Async
                ctx.R14 = 0x8087C8B;
                // The constant loaded into r0 is the only argument; each
                // DisplayDungeonDialogue_Async call in this method gets a different one.
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087C8A)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // movs r0, #10
                ctx.R0 = 10 /* 0xA */;
                // movs r1, #70
                ctx.R1 = 70 /* 0x46 */;
                ctx.N = ((int)ctx.R1 < 0);
                ctx.Z = (ctx.R1 == 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl DungeonWaitFrames_Async
                ctx.R14 = 0x8087C93;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087C92)) { return; }
                // Charged ahead of the two loads that follow: the constant 0x203B418, then the
                // word stored there.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 1, 1);
                // ldr r0, =0x203B418
                ctx.R0 = 0x203B418;
                // ldr r1, [r0, #0]
                ctx.R1 = Loads.Word(ctx.R0 + 0, 0x70887088);
                // movs r0, #1
                ctx.R0 = 1 /* 0x1 */;
                // r1 holds the word read from 0x203B418 and is used as a pointer; the byte at that
                // pointer plus 2 is set to 1, which is the only memory write on this path.
                ctx.N = ((int)ctx.R0 < 0);
                ctx.Z = (ctx.R0 == 0);
                // strb r0, [r1, #2]
                Memory.Write8(ctx.R1 + 2, (byte)ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // Zero low byte: this is the beq target and runs the full scripted sequence using
                // r4 and r5.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                // ldr r0, =0x810232C
                ctx.R0 = 0x810232C;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl DisplayDungeonDialogue_Async
                ctx.R14 = 0x8087CAB;
                // First dialogue of the long path, at 0x810232C; four more follow at 0x8102398,
                // 0x81023C4, 0x8102400 and 0x8102454, each after an effect call.
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087CAA)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // movs r0, #5
                ctx.R0 = 5 /* 0x5 */;
                ctx.N = ((int)ctx.R0 < 0);
                ctx.Z = (ctx.R0 == 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl sub_8085930
                ctx.R14 = 0x8087CB1;
                Funcs.sub_8085930(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087CB0)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // movs r0, #4
                ctx.R0 = 4 /* 0x4 */;
                // movs r1, #70
                ctx.R1 = 70 /* 0x46 */;
                ctx.N = ((int)ctx.R1 < 0);
                ctx.Z = (ctx.R1 == 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl DungeonWaitFrames_Async
                ctx.R14 = 0x8087CB9;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087CB8)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // movs r0, #4
                ctx.R0 = 4 /* 0x4 */;
                ctx.N = ((int)ctx.R0 < 0);
                ctx.Z = (ctx.R0 == 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl sub_8085930
                ctx.R14 = 0x8087CBF;
                Funcs.sub_8085930(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087CBE)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // adds r0, r4, #0
                ctx.R0 = ctx.R4;
                // r0 gets the entity pointer from r4 as MoltresDropInEffect's only input; all four
                // flags are written here because no later instruction sets them before the call.
                ctx.N = ((int)ctx.R0 < 0);
                ctx.Z = (ctx.R0 == 0);
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl MoltresDropInEffect
                ctx.R14 = 0x8087CC5;
                Funcs.MoltresDropInEffect(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087CC4)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                // ldr r0, =0x8102398
                ctx.R0 = 0x8102398;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl DisplayDungeonDialogue_Async
                ctx.R14 = 0x8087CCB;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087CCA)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // movs r0, #12
                ctx.R0 = 12 /* 0xC */;
                // movs r1, #5
                ctx.R1 = 5 /* 0x5 */;
                ctx.N = ((int)ctx.R1 < 0);
                ctx.Z = (ctx.R1 == 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl MoltresScreenFlash1
                ctx.R14 = 0x8087CD3;
                Funcs.MoltresScreenFlash1(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087CD2)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // movs r0, #9
                ctx.R0 = 9 /* 0x9 */;
                // movs r1, #5
                ctx.R1 = 5 /* 0x5 */;
                ctx.N = ((int)ctx.R1 < 0);
                ctx.Z = (ctx.R1 == 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl MoltresScreenFlash2
                ctx.R14 = 0x8087CDB;
                // MoltresScreenFlash2 is called twice on this path, first with r0 = 9, r1 = 5 and
                // later with r0 = 11, r1 = 6.
                Funcs.MoltresScreenFlash2(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087CDA)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                // ldr r0, =0x81023C4
                ctx.R0 = 0x81023C4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl DisplayDungeonDialogue_Async
                ctx.R14 = 0x8087CE1;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087CE0)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl MoltresScreenFlash3
                ctx.R14 = 0x8087CE5;
                // No arguments are set before this call, so r0 and r1 still hold what
                // DisplayDungeonDialogue_Async left there.
                Funcs.MoltresScreenFlash3(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087CE4)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                // ldr r0, =0x8102400
                ctx.R0 = 0x8102400;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl DisplayDungeonDialogue_Async
                ctx.R14 = 0x8087CEB;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087CEA)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // movs r0, #11
                ctx.R0 = 11 /* 0xB */;
                // movs r1, #6
                ctx.R1 = 6 /* 0x6 */;
                ctx.N = ((int)ctx.R1 < 0);
                ctx.Z = (ctx.R1 == 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl MoltresScreenFlash2
                ctx.R14 = 0x8087CF3;
                Funcs.MoltresScreenFlash2(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087CF2)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                // ldr r0, =0x8102454
                ctx.R0 = 0x8102454;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl DisplayDungeonDialogue_Async
                ctx.R14 = 0x8087CF9;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087CF8)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // movs r0, #10
                ctx.R0 = 10 /* 0xA */;
                // movs r1, #70
                ctx.R1 = 70 /* 0x46 */;
                ctx.N = ((int)ctx.R1 < 0);
                ctx.Z = (ctx.R1 == 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl DungeonWaitFrames_Async
                ctx.R14 = 0x8087D01;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087D00)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // movs r1, #200
                ctx.R1 = 200 /* 0xC8 */;
                // lsls r1, r1, #1
                ctx.R1 <<= 1;
                // adds r0, r4, #0
                ctx.C = false;
                ctx.V = false;
                ctx.R0 = ctx.R4;
                // movs r2, #11
                ctx.R2 = 11 /* 0xB */;
                // The shift builds r1 = 200 << 1 = 400, since a movs immediate only reaches 255;
                // together with r0 = the entity from r4 and r2 = 11, these are SetupBossFightHP's
                // three arguments.
                ctx.N = ((int)ctx.R2 < 0);
                ctx.Z = (ctx.R2 == 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl SetupBossFightHP
                ctx.R14 = 0x8087D0D;
                Funcs.SetupBossFightHP(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087D0C)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // adds r0, r5, #12
                ctx.R0 = ctx.R5;
                // r0 becomes r5 + 12 and is passed with r1 = 16 to ShiftCameraToPosition. Carry
                // marks unsigned wrap, for example 0xFFFFFFF8 + 12 = 4, which is below the old
                // value, and V marks a positive value turning negative.
                uint _sum = ctx.R0 + 12;
                ctx.C = _sum < ctx.R0;
                ctx.V = (int)((ctx.R0 ^ _sum) & (12U ^ _sum)) < 0;
                ctx.R0 = _sum;
                // movs r1, #16
                ctx.R1 = 16 /* 0x10 */;
                ctx.N = ((int)ctx.R1 < 0);
                ctx.Z = (ctx.R1 == 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl ShiftCameraToPosition
                ctx.R14 = 0x8087D17;
                // Nothing follows this call but the return, and the pop into r0 below overwrites
                // whatever it leaves there.
                Funcs.ShiftCameraToPosition(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087D16)) { return; }
            }
            // pop {r4, r5}
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // r4 and r5 come back from the two lowest stack words written at entry; sp then moves
            // past them to the saved link value.
            uint _oldsp1 = ctx.R13;
            ctx.R4 = Memory.Read32(_oldsp1 + 0, 0x47004700);
            ctx.R5 = Memory.Read32(_oldsp1 + 4, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_oldsp1, 2);
            ctx.R13 = _oldsp1 + 8;
            // pop {r0}
            uint _oldsp2 = ctx.R13;
            // The word popped here is the link value saved at entry; it lands in r0 instead of pc,
            // so on return r0 holds an address, not a result.
            ctx.R0 = Memory.Read32(_oldsp2, 0x232C232C);
            ctx.R13 = _oldsp2 + 4;
            // bx r0
            uint pc4 = ctx.R0;
            // JumpCycles is given the target and whether bit 0 marks Thumb state.
            Scheduler.Cycles += CPUTiming.JumpCycles(pc4, (pc4 & 1) != 0);
            uint target4 = pc4 & ~1U;
            // When the popped target equals the entry return address, the method simply returns to
            // its C# caller; any other target is dispatched by address.
            if (target4 != returnAddress) {
                // A target inside this method's own span 0x8087C3A–0x8087D2F is raised as a
                // JumpError naming this bx site instead of being passed on; targets outside go to
                // Recomp.IndirectJump.
                if (target4 >= 0x8087C3A && target4 <= 0x8087D2F) {
                    throw Recomp.JumpError(nameof(MoltresPostStoryPreFightDialogue), 0x8087D1A, pc4);
                }
                Recomp.IndirectJump(ctx, pc4);
            }
        }

        /// <summary>
        /// Takes an entity pointer in r0 and keeps it in r5; the word at offset 112 of that entity
        /// is reread before every write and used as the base for fields at offsets 348, 350 and
        /// 372. It then calls PlaySoundEffect with r0 = 504 and rewrites the offset-372 word once
        /// per DungeonRunFrameActions call while a counter falls from 200 to 0 in steps of 5.
        /// </summary>
        public static void MoltresDropInEffect(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1U;
            // The whole straight-line run up to the PlaySoundEffect call is charged here in one
            // sum, before any of it executes.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(12, 4, 5, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // push {r4, r5, lr}
            uint _oldsp = ctx.R13;
            ctx.R13 = _oldsp - 12;
            Memory.Write32(ctx.R13 + 0, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            Memory.Write32(ctx.R13 + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            // movs r5, r0
            ctx.R5 = ctx.R0;
            // ldr r0, [r5, #112]
            ctx.R0 = Loads.Word(ctx.R5 + 112, 0x490049);
            // movs r1, #174
            ctx.R1 = 174 /* 0xAE */;
            // lsls r1, r1, #1
            ctx.R1 <<= 1;
            // adds r0, r0, r1
            ctx.R0 = unchecked(ctx.R0 + ctx.R1);
            // movs r2, #0
            ctx.R2 = 0 /* 0x0 */;
            // movs r1, #1
            ctx.R1 = 1 /* 0x1 */;
            // strb r1, [r0, #0]
            Memory.Write8(ctx.R0 + 0, (byte)ctx.R1);
            // ldr r0, [r5, #112]
            ctx.R0 = Loads.Word(ctx.R5 + 112, 0x490049);
            // movs r1, #175
            ctx.R1 = 175 /* 0xAF */;
            // lsls r1, r1, #1
            ctx.R1 <<= 1;
            // adds r0, r0, r1
            ctx.R0 = unchecked(ctx.R0 + ctx.R1);
            // strb r2, [r0, #0]
            Memory.Write8(ctx.R0 + 0, (byte)ctx.R2);
            // ldr r0, [r5, #112]
            ctx.R0 = Loads.Word(ctx.R5 + 112, 0x18401840);
            // adds r1, #22
            ctx.R1 = ctx.R1 + 22 /* 0x16 */;
            // adds r0, r0, r1
            uint _sum = unchecked(ctx.R0 + ctx.R1);
            // Here r1 = (175 << 1) + 22 = 372, so the next store writes 200 << 8 = 51200 to base +
            // 372; the earlier writes put byte 1 at base + 348 (174 << 1) and byte 0 at base + 350
            // (175 << 1). Only V is taken from this add.
            ctx.V = (int)((ctx.R0 ^ _sum) & (ctx.R1 ^ _sum)) < 0;
            ctx.R0 = _sum;
            // movs r1, #200
            ctx.R1 = 200 /* 0xC8 */;
            // lsls r1, r1, #8
            ctx.R1 <<= 8;
            // str r1, [r0, #0]
            Memory.Write32(ctx.R0 + 0, ctx.R1);
            // movs r0, #252
            ctx.R0 = 252 /* 0xFC */;
            // lsls r0, r0, #1
            ctx.C = ((ctx.R0 & 0x80000000) != 0);
            // For lsls #1 the carry is the bit shifted out of bit 31, read before the shift; 252
            // has it clear, so C ends false and r0 = 504 becomes PlaySoundEffect's argument.
            ctx.R0 <<= 1;
            ctx.N = ((int)ctx.R0 < 0);
            ctx.Z = (ctx.R0 == 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl PlaySoundEffect
            ctx.R14 = 0x8087D61;
            Funcs.PlaySoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087D60)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // movs r4, #200
            ctx.R4 = 200 /* 0xC8 */;
            // r4 counts down from 200. Each pass stores r4 << 8 to base + 372 (186 << 1, the same
            // field set to 51200 above), runs DungeonRunFrameActions with r0 = 70, then subtracts
            // 5. The stored values are 51200, 49920, …, 1280, 0, so the body runs 41 times.
            while (true)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
                // Due events are checked at the top of every pass, so they can run between frames.
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                // ldr r0, [r5, #112]
                ctx.R0 = Loads.Word(ctx.R5 + 112, 0x490049);
                // movs r1, #186
                ctx.R1 = 186 /* 0xBA */;
                // lsls r1, r1, #1
                ctx.R1 <<= 1;
                // adds r0, r0, r1
                uint _sum1 = unchecked(ctx.R0 + ctx.R1);
                ctx.V = (int)((ctx.R0 ^ _sum1) & (ctx.R1 ^ _sum1)) < 0;
                ctx.R0 = _sum1;
                // lsls r1, r4, #8
                ctx.C = ((ctx.R4 & 0x1000000) != 0);
                ctx.R1 = ctx.R4 << 8;
                // str r1, [r0, #0]
                Memory.Write32(ctx.R0 + 0, ctx.R1);
                // movs r0, #70
                ctx.R0 = 70 /* 0x46 */;
                ctx.N = ((int)ctx.R0 < 0);
                ctx.Z = (ctx.R0 == 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl DungeonRunFrameActions
                ctx.R14 = 0x8087D75;
                Funcs.DungeonRunFrameActions(ctx);
                // Unwinding here leaves the loop and the method at once, without popping the three
                // saved words.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087D74)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // subs r4, #5
                ctx.R4 = ctx.R4 - 5 /* 0x5 */;
                // cmp r4, #0
                ctx.N = ((int)ctx.R4 < 0);
                ctx.Z = (ctx.R4 == 0);
                // Comparing with zero sets C and clears V, so blt (N != V) reduces to N. After the
                // pass that stores 0, r4 becomes 0 - 5 = 0xFFFFFFFB, N is set and the loop ends;
                // after the pass with r4 = 5, r4 is 0, N is clear and the loop goes on.
                ctx.C = true;
                ctx.V = false;
                // blt
                if (ctx.N != ctx.V)
                {
                    break;
                }
                // Charged only when the loop repeats; the exit path skips this fetch.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // pop {r4, r5}
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint _oldsp1 = ctx.R13;
            ctx.R4 = Memory.Read32(_oldsp1 + 0, 0x47004700);
            ctx.R5 = Memory.Read32(_oldsp1 + 4, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_oldsp1, 2);
            ctx.R13 = _oldsp1 + 8;
            // pop {r0}
            uint _oldsp2 = ctx.R13;
            ctx.R0 = Memory.Read32(_oldsp2, 0xB500B500);
            ctx.R13 = _oldsp2 + 4;
            // bx r0
            uint pc4 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(pc4, (pc4 & 1) != 0);
            uint target4 = pc4 & ~1U;
            // Same exit rule as in MoltresPostStoryPreFightDialogue, using this method's own span
            // 0x8087D32–0x8087D7F and bx site 0x8087D7E.
            if (target4 != returnAddress) {
                if (target4 >= 0x8087D32 && target4 <= 0x8087D7F) {
                    throw Recomp.JumpError(nameof(MoltresDropInEffect), 0x8087D7E, pc4);
                }
                Recomp.IndirectJump(ctx, pc4);
            }
        }
    }
}
