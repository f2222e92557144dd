/*
 * Runs four routines on one shared RecompContext of emulated registers and flags. Each step's cost
 * is added to the global Cycles counter, and scheduler events run whenever that counter reaches
 * NextEvent. Each routine pushes the link register R14 onto the emulated stack in R13 and sets R14
 * to an odd return address before each call; after the call it returns early if an unwind is under
 * way that cannot resume at that site. JirachiReFightDialogue picks one of two call paths from the
 * low byte returned by HasRecruitedMon, and JirachiWishGrantFlash plays a sound and then runs
 * three countdown loops of background colour updates and frame steps. sub_808BB3C turns two signed
 * halfwords into a packed pair passed to sub_8085EC8, and sub_808BBA8 forwards a field at offset
 * 0x70 to ResetMonEntityData.
 */
using System;
using LibRecomp;
using static LibRecomp.Recomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Calls HasRecruitedMon with R0 = 413 and branches on the low byte of its R0 result. A
            /// nonzero byte runs sub_8086448 and then sub_80866C4 with R0 = 0x8105E14; a zero byte
            /// runs JirachiPreFightDialogue. Both paths rejoin at the shared epilogue.
            /// </summary>
            public static void JirachiReFightDialogue(RecompContext ctx) {
                // Keeps the caller's return address with bit 0 cleared, so the address popped at
                // the end can be compared against it.
                uint Return = ctx.R14 & ~1U;
                Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 1, 0);
                // Lets pending scheduler events run before any work once the cycle count has
                // reached the next event time.
                if (Cycles >= AGBModern.Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                {
                    // Pushes R14 so the epilogue can pop it as the jump target; the stack grows
                    // downward by 4 bytes.
                    uint sp = ctx.R13;
                    Write32(sp - 4, ctx.R14);
                    ctx.R13 = sp - 4;
                }
                ctx.R0 = 413;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The odd return address marks this call site, and the TryResumeAt below uses the
                // same address with bit 0 cleared.
                ctx.R14 = 0x808BA81;
                HasRecruitedMon(ctx);
                // If an unwind is under way and cannot resume at this call site, the method stops
                // here and leaves the unwind to its own caller.
                if (IsUnwinding && !TryResumeAt(0x808BA80)) {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low 8 bits of the result. A return of 0x100
                // becomes 0 and takes the zero path, while 0x101 becomes 0x01000000 and takes the
                // other one.
                ctx.R0 = ctx.R0 << 24;
                {
                    // Compare against zero; only Z is read by the branch below.
                    uint uVar1 = ctx.R0;
                    uint uVar2 = 0;
                    uint result = uVar1 - uVar2;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = uVar1 >= uVar2;
                    ctx.V = (int)((uVar1 ^ uVar2) & (uVar1 ^ result)) < 0;
                }
                if (!ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808BA8B;
                    // R0 still holds the shifted value here, and that is what sub_8086448
                    // receives.
                    sub_8086448(ctx);
                    if (IsUnwinding && !TryResumeAt(0x808BA8A)) {
                        return;
                    }
                    Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                    ctx.R0 = 0x8105E14;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808BA91;
                    sub_80866C4(ctx);
                    if (IsUnwinding && !TryResumeAt(0x808BA90)) {
                        return;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // R0 is 0 on this path, since the branch was taken only when the shifted value
                    // was zero.
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808BAA1;
                    JirachiPreFightDialogue(ctx);
                    if (IsUnwinding && !TryResumeAt(0x808BAA0)) {
                        return;
                    }
                }
                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                {
                    // Pops the saved R14 into R0 and treats it as a jump target.
                    uint uVar2 = ctx.R13;
                    ctx.R0 = Read32(uVar2, 0xB530B530);
                    ctx.R13 = uVar2 + 4;
                    uint _jmp = ctx.R0;
                    Cycles += CPUTiming.JumpCycles(_jmp, (_jmp & 1) != 0);
                    // A match with the entry return address is the usual return, handled by simply
                    // leaving the method.
                    if ((_jmp & ~1U) != Return) {
                        // The unsigned subtraction wraps for addresses below the routine's start,
                        // so one comparison tests whether the target lies inside this routine's
                        // 42-byte span. Such a jump raises JumpError; any other target goes
                        // through IndirectJump.
                        if ((_jmp & ~1U) - 0x808BA7A < 42) {
                            throw JumpError("JirachiReFightDialogue", 0x808BAA2, _jmp);
                        }
                        IndirectJump(ctx, _jmp);
                    }
                }
            }
            /// <summary>
            /// Passes 0x2c1 in R0 to PlaySoundEffect and writes 0x1f to the word at 0x202EDC8. It
            /// then runs three countdown loops, each followed by DungeonWaitFrames_Async with R0 =
            /// 10 and R1 = 0x46, and finally calls sub_8085EB0. Each loop pass calls
            /// SetDungeonBGColorRGB with R0, R1 and R2 all set to the counter and R3 = 1, then
            /// DungeonRunFrameActions with R0 = 0x46.
            /// </summary>
            public static void JirachiWishGrantFlash(RecompContext ctx) {
                uint Return = ctx.R14 & ~1U;
                Cycles += 1 + CPUTiming.ROMFetch(1, 2, 3, 0, 1);
                if (Cycles >= AGBModern.Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                {
                    // Pushes R4, R5 and R14 as three consecutive words, lowest address first;
                    // SequentialSaving is subtracted from Cycles for the sequential stores.
                    uint sp = ctx.R13;
                    uint start = sp - 0xc;
                    Write32(start, ctx.R4);
                    Write32(start + 4, ctx.R5);
                    Write32(start + 8, ctx.R14);
                    Cycles -= CPUTiming.SequentialSaving(start, 3);
                    ctx.R13 = sp - 0xc;
                }
                // Reserves one more word at the top of the stack; each loop pass stores R5 there
                // as a stack-passed argument beyond R0 to R3.
                ctx.R13 = ctx.R13 - 4;
                ctx.R0 = 0x2c1;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808BAAF;
                PlaySoundEffect(ctx);
                if (IsUnwinding && !TryResumeAt(0x808BAAE)) {
                    return;
                }
                Cycles += 1 + CPUTiming.ROMFetch(2, 2, 2, 0, 1);
                // Stores 0x1f into the word at 0x202EDC8 before the first colour update.
                ctx.R1 = 0x202EDC8;
                ctx.R0 = 0x1f;
                Write32(ctx.R1, ctx.R0);
                // R4 is the loop counter, starting at 250 and dropping by 10 per pass; R5 = 1 is
                // the value written to the stack argument slot.
                ctx.R4 = 0xfa;
                ctx.R5 = 0b1;
                // Events are checked at the top of every pass, so a long loop still lets scheduled
                // events run.
                while (true) {
                    Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                    if (Cycles >= AGBModern.Scheduler.NextEvent) {
                        HandleEvents(ctx);
                    }
                    Write32(ctx.R13, ctx.R5);
                    ctx.R0 = ctx.R4;
                    ctx.R1 = ctx.R4;
                    {
                        // Copies R4 into R2 through an add of zero, which also sets C and V.
                        uint uVar1 = ctx.R4;
                        uint uVar2 = 0;
                        uint uVar3 = uVar1 + uVar2;
                        ctx.C = uVar3 < uVar1;
                        ctx.V = (int)((uVar1 ^ uVar3) & (uVar2 ^ uVar3)) < 0;
                        ctx.R2 = uVar3;
                    }
                    {
                        uint uVar2 = 1;
                        ctx.N = (int)uVar2 < 0;
                        ctx.Z = uVar2 == 0;
                        ctx.R3 = uVar2;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808BAC7;
                    SetDungeonBGColorRGB(ctx);
                    if (IsUnwinding && !TryResumeAt(0x808BAC6)) {
                        return;
                    }
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint uVar2 = 0x46;
                        ctx.N = (int)uVar2 < 0;
                        ctx.Z = uVar2 == 0;
                        ctx.R0 = uVar2;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808BACD;
                    DungeonRunFrameActions(ctx);
                    if (IsUnwinding && !TryResumeAt(0x808BACC)) {
                        return;
                    }
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The counter steps down by 10 after the frame step, so the compare below
                    // tests the value the next pass would use.
                    ctx.R4 = ctx.R4 - 10;
                    {
                        // Signed compare with 149 (0x95). The loop exits once R4 <= 149, so passes
                        // run for 250, 240, ..., 150, eleven in all, and leave R4 = 140.
                        uint uVar1 = ctx.R4;
                        uint uVar2 = 0x95;
                        uint result = uVar1 - uVar2;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = uVar1 >= uVar2;
                        ctx.V = (int)((uVar1 ^ uVar2) & (uVar1 ^ result)) < 0;
                    }
                    // Z set or N != V is the signed less-or-equal outcome of the compare above.
                    if (ctx.Z || ctx.N != ctx.V) {
                        break;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0xa;
                {
                    uint uVar2 = 0x46;
                    ctx.N = (int)uVar2 < 0;
                    ctx.Z = uVar2 == 0;
                    ctx.R1 = uVar2;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808BADB;
                DungeonWaitFrames_Async(ctx);
                if (IsUnwinding && !TryResumeAt(0x808BADA)) {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Resets the counter to 250, since the first loop left it at 140.
                ctx.R4 = 0xfa;
                ctx.R5 = 0b1;
                while (true) {
                    Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                    if (Cycles >= AGBModern.Scheduler.NextEvent) {
                        HandleEvents(ctx);
                    }
                    Write32(ctx.R13, ctx.R5);
                    ctx.R0 = ctx.R4;
                    ctx.R1 = ctx.R4;
                    {
                        uint uVar1 = ctx.R4;
                        uint uVar2 = 0;
                        uint uVar3 = uVar1 + uVar2;
                        ctx.C = uVar3 < uVar1;
                        ctx.V = (int)((uVar1 ^ uVar3) & (uVar2 ^ uVar3)) < 0;
                        ctx.R2 = uVar3;
                    }
                    {
                        uint uVar2 = 1;
                        ctx.N = (int)uVar2 < 0;
                        ctx.Z = uVar2 == 0;
                        ctx.R3 = uVar2;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808BAED;
                    SetDungeonBGColorRGB(ctx);
                    if (IsUnwinding && !TryResumeAt(0x808BAEC)) {
                        return;
                    }
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint uVar2 = 0x46;
                        ctx.N = (int)uVar2 < 0;
                        ctx.Z = uVar2 == 0;
                        ctx.R0 = uVar2;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808BAF3;
                    DungeonRunFrameActions(ctx);
                    if (IsUnwinding && !TryResumeAt(0x808BAF2)) {
                        return;
                    }
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 - 10;
                    {
                        // Signed compare with 199 (0xc7), so this loop runs for 250 down to 200,
                        // six passes, and leaves R4 = 190.
                        uint uVar1 = ctx.R4;
                        uint uVar2 = 0xc7;
                        uint result = uVar1 - uVar2;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = uVar1 >= uVar2;
                        ctx.V = (int)((uVar1 ^ uVar2) & (uVar1 ^ result)) < 0;
                    }
                    if (ctx.Z || ctx.N != ctx.V) {
                        break;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0xa;
                {
                    uint uVar2 = 0x46;
                    ctx.N = (int)uVar2 < 0;
                    ctx.Z = uVar2 == 0;
                    ctx.R1 = uVar2;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808BB01;
                DungeonWaitFrames_Async(ctx);
                if (IsUnwinding && !TryResumeAt(0x808BB00)) {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // The third loop again starts from 250.
                ctx.R4 = 0xfa;
                ctx.R5 = 0b1;
                while (true) {
                    Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                    if (Cycles >= AGBModern.Scheduler.NextEvent) {
                        HandleEvents(ctx);
                    }
                    Write32(ctx.R13, ctx.R5);
                    ctx.R0 = ctx.R4;
                    ctx.R1 = ctx.R4;
                    {
                        uint uVar1 = ctx.R4;
                        uint uVar2 = 0;
                        uint uVar3 = uVar1 + uVar2;
                        ctx.C = uVar3 < uVar1;
                        ctx.V = (int)((uVar1 ^ uVar3) & (uVar2 ^ uVar3)) < 0;
                        ctx.R2 = uVar3;
                    }
                    {
                        uint uVar2 = 1;
                        ctx.N = (int)uVar2 < 0;
                        ctx.Z = uVar2 == 0;
                        ctx.R3 = uVar2;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808BB13;
                    SetDungeonBGColorRGB(ctx);
                    if (IsUnwinding && !TryResumeAt(0x808BB12)) {
                        return;
                    }
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint uVar2 = 0x46;
                        ctx.N = (int)uVar2 < 0;
                        ctx.Z = uVar2 == 0;
                        ctx.R0 = uVar2;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808BB19;
                    DungeonRunFrameActions(ctx);
                    if (IsUnwinding && !TryResumeAt(0x808BB18)) {
                        return;
                    }
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 - 10;
                    {
                        // The exit test below checks only N != V, the signed less-than outcome, so
                        // a counter of exactly 0 still runs a pass. Values 250 down to 0 give 26
                        // passes, ending with R4 = 0 - 10, which wraps to 0xFFFFFFF6.
                        uint uVar1 = ctx.R4;
                        uint uVar2 = 0;
                        uint result = uVar1 - uVar2;
                        ctx.N = (int)result < 0;
                        ctx.C = uVar1 >= uVar2;
                        ctx.V = (int)((uVar1 ^ uVar2) & (uVar1 ^ result)) < 0;
                    }
                    if (ctx.N != ctx.V) {
                        break;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0xa;
                {
                    uint uVar2 = 0x46;
                    ctx.N = (int)uVar2 < 0;
                    ctx.Z = uVar2 == 0;
                    ctx.R1 = uVar2;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808BB27;
                DungeonWaitFrames_Async(ctx);
                if (IsUnwinding && !TryResumeAt(0x808BB26)) {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808BB2B;
                // Runs once, after the third wait.
                sub_8085EB0(ctx);
                if (IsUnwinding && !TryResumeAt(0x808BB2A)) {
                    return;
                }
                Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Drops the argument slot, then restores R4 and R5 from the next two words in the
                // order they were pushed.
                ctx.R13 = ctx.R13 + 4;
                {
                    uint uVar2 = ctx.R13;
                    ctx.R4 = Read32(uVar2, 0x47004700);
                    ctx.R5 = Read32(uVar2 + 4, 0x47004700);
                    Cycles -= CPUTiming.SequentialSaving(uVar2, 2);
                    ctx.R13 = uVar2 + 8;
                }
                {
                    uint uVar2 = ctx.R13;
                    ctx.R0 = Read32(uVar2, 0);
                    ctx.R13 = uVar2 + 4;
                    uint _jmp = ctx.R0;
                    Cycles += CPUTiming.JumpCycles(_jmp, (_jmp & 1) != 0);
                    if ((_jmp & ~1U) != Return) {
                        // Same return check as the other routines; the guarded span here is 150
                        // bytes from 0x808BAA6.
                        if ((_jmp & ~1U) - 0x808BAA6 < 150) {
                            throw JumpError("JirachiWishGrantFlash", 0x808BB30, _jmp);
                        }
                        IndirectJump(ctx, _jmp);
                    }
                }
            }
            /// <summary>
            /// Takes a pointer in R0 to two signed halfwords, x at offset 0 and y at offset 2, and
            /// computes x*24 + 12 and y*24 + 16 as 16-bit values. It packs them into one stack
            /// word, the first value in the low half and the second in the high half. It then calls
            /// sub_8085EC8 with R0 = 0x64, R1 = 0, R2 = 0, R3 pointing at that word, and a zero
            /// word in the stack argument slot.
            /// </summary>
            public static void sub_808BB3C(RecompContext ctx) {
                uint Return = ctx.R14 & ~1U;
                Cycles += 1 + CPUTiming.ROMFetch(9, 1, 2, 0, 1);
                if (Cycles >= AGBModern.Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                {
                    // Pushes R14, then reserves 8 bytes: a zero word at [sp] and the packed pair
                    // at [sp+4].
                    uint sp = ctx.R13;
                    Write32(sp - 4, ctx.R14);
                    ctx.R13 = sp - 4;
                    ctx.R13 = ctx.R13 - 8;
                }
                // R3 keeps the input pointer because R0 is reused for the arithmetic.
                ctx.R3 = ctx.R0;
                ctx.R0 = 0;
                ctx.R1 = Loads.SignedHalfword(ctx.R3 + ctx.R0, 0x18401840);
                // x*3 shifted left by 11 gives x*6144; adding 0xc00 (3072) and later dividing by
                // 256 yields x*24 + 12. Example: x = 2 gives 12288 + 3072 = 15360, and 15360 / 256
                // = 60.
                ctx.R0 = ctx.R1 << 1;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 << 11;
                ctx.R1 = 0xc0;
                ctx.R1 = ctx.R1 << 4;
                ctx.R0 = ctx.R0 + ctx.R1;
                {
                    uint uVar1 = ctx.R0;
                    uint uVar2 = 0;
                    uint result = uVar1 - uVar2;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((uVar1 ^ uVar2) & (uVar1 ^ result)) < 0;
                }
                // For a negative sum, 0xff is added first so the later shift divides by 256
                // rounding toward zero rather than down.
                if (ctx.N == ctx.V) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 + 0xff;
                }
                Cycles += 3 + CPUTiming.ROMFetch(11, 2, 3, 1, 2);
                // Shifting left 8 and then logically right 16 keeps bits 8 to 23, the quotient by
                // 256 truncated to 16 bits. For x = -1 the sum -3072 plus 0xff is 0xFFFFF4FF,
                // which gives 0xFFF4, -12 as a signed halfword.
                ctx.R0 = ctx.R0 << 8;
                ctx.R0 = ctx.R0 >> 16;
                ctx.R1 = 0xffff0000;
                // Reads the current word at sp+4 and replaces only its low 16 bits, leaving the
                // upper half to be filled by the second value.
                ctx.R2 = Loads.Word(ctx.R13 + 4, 0x43024302);
                ctx.R2 = ctx.R2 & ctx.R1;
                ctx.R2 = ctx.R2 | ctx.R0;
                Write32(ctx.R13 + 4, ctx.R2);
                ctx.R0 = 2;
                ctx.R1 = Loads.SignedHalfword(ctx.R3 + ctx.R0, 0x18401840);
                // Same scaling for y, but 0x1000 (4096) is added, so the result is y*24 + 16. For
                // y = 1: 6144 + 4096 = 10240, and 10240 / 256 = 40.
                ctx.R0 = ctx.R1 << 1;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 << 11;
                ctx.R1 = 0x80;
                ctx.R1 = ctx.R1 << 5;
                ctx.R0 = ctx.R0 + ctx.R1;
                {
                    uint uVar1 = ctx.R0;
                    uint uVar2 = 0;
                    uint result = uVar1 - uVar2;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((uVar1 ^ uVar2) & (uVar1 ^ result)) < 0;
                }
                if (ctx.N == ctx.V) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    {
                        uint uVar1 = ctx.R0;
                        uint uVar2 = 0xff;
                        uint uVar3 = uVar1 + uVar2;
                        ctx.V = (int)((uVar1 ^ uVar3) & (uVar2 ^ uVar3)) < 0;
                        ctx.R0 = uVar3;
                    }
                }
                Cycles += 1 + CPUTiming.ROMFetch(10, 3, 3, 0, 1);
                ctx.R0 = ctx.R0 << 8;
                ctx.R0 = ctx.R0 >> 16;
                {
                    // Moves the 16-bit value into the upper half; C receives bit 16 of the value
                    // before the shift, the last bit shifted out.
                    uint uVar1 = ctx.R0 << 16;
                    ctx.C = (ctx.R0 & 0x10000U) != 0;
                    ctx.R0 = uVar1;
                }
                ctx.R1 = 0xffff;
                // Masks R2 to its low half, which still holds the first value, and combines it
                // with the second so the word at sp+4 holds both.
                ctx.R2 = ctx.R2 & ctx.R1;
                ctx.R2 = ctx.R2 | ctx.R0;
                Write32(ctx.R13 + 4, ctx.R2);
                ctx.R0 = 0;
                Write32(ctx.R13, ctx.R0);
                ctx.R0 = 0x64;
                ctx.R1 = 0;
                {
                    uint uVar2 = 0;
                    ctx.N = (int)uVar2 < 0;
                    ctx.Z = uVar2 == 0;
                    ctx.R2 = uVar2;
                }
                // R3 points at the packed pair rather than holding it.
                ctx.R3 = ctx.R13 + 4;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808BB9B;
                sub_8085EC8(ctx);
                if (IsUnwinding && !TryResumeAt(0x808BB9A)) {
                    return;
                }
                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Releases the 8 reserved bytes before popping the saved return address.
                ctx.R13 = ctx.R13 + 8;
                {
                    uint uVar2 = ctx.R13;
                    ctx.R0 = Read32(uVar2, 0);
                    ctx.R13 = uVar2 + 4;
                    uint _jmp = ctx.R0;
                    Cycles += CPUTiming.JumpCycles(_jmp, (_jmp & 1) != 0);
                    if ((_jmp & ~1U) != Return) {
                        if ((_jmp & ~1U) - 0x808BB3E < 106) {
                            throw JumpError("sub_808BB3C", 0x808BB9E, _jmp);
                        }
                        IndirectJump(ctx, _jmp);
                    }
                }
            }
            /// <summary>
            /// Loads the word at offset 0x70 from the pointer in R0 and calls ResetMonEntityData
            /// with that word in R0 and 0 in R1, then returns.
            /// </summary>
            public static void sub_808BBA8(RecompContext ctx) {
                uint Return = ctx.R14 & ~1U;
                Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 1, 0);
                if (Cycles >= AGBModern.Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                {
                    uint sp = ctx.R13;
                    Write32(sp - 4, ctx.R14);
                    ctx.R13 = sp - 4;
                }
                ctx.R0 = Loads.Word(ctx.R0 + 0x70, 0xF7E0F7E0);
                {
                    uint uVar2 = 0;
                    ctx.N = (int)uVar2 < 0;
                    ctx.Z = uVar2 == 0;
                    ctx.R1 = uVar2;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808BBB3;
                ResetMonEntityData(ctx);
                if (IsUnwinding && !TryResumeAt(0x808BBB2)) {
                    return;
                }
                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                {
                    uint uVar2 = ctx.R13;
                    ctx.R0 = Read32(uVar2, 0);
                    ctx.R13 = uVar2 + 4;
                    uint _jmp = ctx.R0;
                    Cycles += CPUTiming.JumpCycles(_jmp, (_jmp & 1) != 0);
                    if ((_jmp & ~1U) != Return) {
                        // The guarded span is the 12 bytes of this routine from 0x808BBAA.
                        if ((_jmp & ~1U) - 0x808BBAA < 12) {
                            throw JumpError("sub_808BBA8", 0x808BBB4, _jmp);
                        }
                        IndirectJump(ctx, _jmp);
                    }
                }
            }
        }
    }
}
