/*
 * Carries out a sequence of personality-test steps on an emulated ARM context. Each method
 * performs, in order, the Thumb instructions named in its comments against ctx registers and
 * flags, Memory and Loads, adds each step's cost to Scheduler.Cycles, and calls
 * Recomp.HandleEvents once Cycles reaches NextEvent. Through the pointer word stored at
 * 0x0203B400, each method can write a value from 5 to 11 into the word at offset 0x34 of the
 * pointed-to block; some always do, others only when a callee's result passes a test.
 * RevealPersonality fills byte 0x40 and halfword 8 of that block, and
 * CallCreatePartnerSelectionMenu later reads halfword 8 back. Every method ends by popping a
 * return address and comparing it with the R14 it was entered with.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original 
    {
        /// <summary>
        /// Finds the index of the largest of thirteen signed words starting at offset 0x44 of the
        /// block and records it in byte 0x40. The scan starts at a RandInt result, so a tie goes to
        /// the equal entry the scan reaches first. It then stores a halfword from a table at
        /// 0x080F278E into offset 8, calls PrintPersonalityTypeDescription, and sets the word at
        /// offset 0x34 to 5.
        /// </summary>
        public static void RevealPersonality(LibRecomp.RecompContext ctx)
        {
            // R14 on entry, with bit 0 cleared, is the address the final bx is expected to reach;
            // any other target is either rejected with JumpError or handed to IndirectJump.
            var returnAddress = ctx.R14 & ~1u;
            // push {r4,r5,r6,r7,r14}
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            // Lets pending scheduler events run before the body once Cycles has reached NextEvent;
            // the loop below repeats the same check on every pass.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var var_R13_80 = ctx.R13;
            // Five words go below the stack pointer in the order R4, R5, R6, R7, R14, the layout
            // the two pops at the end read back; SP is lowered only after all five writes.
            var addr1 = (uint)(var_R13_80 - 0x00000014);
            Memory.Write32(addr1, ctx.R4);
            Memory.Write32((uint)(addr1 + 4), ctx.R5);
            Memory.Write32((uint)(addr1 + 8), ctx.R6);
            Memory.Write32((uint)(addr1 + 12), ctx.R7);
            Memory.Write32((uint)(addr1 + 16), ctx.R14);
            // Credits back the cycle saving that CPUTiming.SequentialSaving reports for the five
            // consecutive stores.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr1, 5);
            ctx.R13 -= 0x00000014;
            // mov r0, #0xD
            uint var_R0_129 = 13u;
            // This mov sets only N and Z; C and V keep whatever values they already held.
            ctx.N = (int)var_R0_129 < 0;
            ctx.Z = var_R0_129 == 0x00000000;
            ctx.R0 = var_R0_129;
            // bl RandInt
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the resume address 0x0803C9E0 with bit 0 set, and R0 holds 13 as the value
            // passed to RandInt.
            ctx.R14 = 0x0803C9E1;
            Funcs.RandInt(ctx);
            // If the context is unwinding and TryResumeAt does not accept 0x0803C9E0, the method
            // returns here and the rest of the step is not run.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803C9E0)) return;
            // ldr r2, =0x0203B400
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 2, 3, 2, 2);
            // The word at 0x0203B400 is used as a pointer. RandInt's R0 is stored as a byte at
            // offset 0x40 and read back into R3 as the scan's starting index, so only its low
            // eight bits survive.
            ctx.R2 = (uint)0x0203B400;
            // ldr r1, [r2]
            ctx.R1 = Loads.Word(ctx.R2, (uint)0x70087008);
            // adds r1, #0x40
            ctx.R1 = ctx.R1 + 64;
            // strb r0, [r1]
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            // ldr r0, [r2]
            ctx.R0 = Loads.Word(ctx.R2, (uint)0x78037803);
            // adds r0, #0x40
            ctx.R0 = ctx.R0 + 64;
            // ldrb r3, [r0]
            ctx.R3 = Memory.Read8(ctx.R0, (uint)0x250B250B);
            // mov r7, r2
            ctx.R7 = ctx.R2;
            // movs r5, #0xB
            ctx.R5 = 11u;
            // Runs exactly twelve times, because R5 counts down from 11 and the loop leaves only
            // when R5 turns negative. Together with the start index, the visits cover indices 0 to
            // 12; for example, a start of 10 visits 11, 12, 0, 1 and so on up to 9.
            while (true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // adds r3, #0x1
                uint var_R3_155 = ctx.R3;
                uint var_R12_158 = 0x1;
                // Moves the candidate index forward by one before each comparison, so the starting
                // index itself is never compared against itself.
                ctx.R3 = var_R3_155 + var_R12_158;
                // cmp r3, #0xC
                uint var_R3_158 = ctx.R3;
                uint var_R2_165 = 0xC;
                uint var_R1_183 = (uint)(var_R3_158 - var_R2_165);
                ctx.N = (int)var_R1_183 < 0;
                ctx.Z = var_R1_183 == 0x00000000;
                // Signed overflow for R3 - 12; with N and Z it forms the signed less-or-equal test
                // that keeps R3 in 0 to 12.
                ctx.V = ((var_R3_158 ^ var_R2_165) & (var_R3_158 ^ var_R1_183)) >> 31 != 0;
                // ble
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // R3 went past 12 and wraps to 0; for example, 12 + 1 = 13 fails 13 <= 12 and
                    // becomes index 0.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // movs r3, #0x0
                    ctx.R3 = (uint)0;
                }
                // Each pass rereads the block pointer through R7, which holds 0x0203B400, and
                // rereads byte 0x40, since the previous pass may have replaced the best index.
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(8, 1, 3, 2, 3);
                // ldr r0, [r7]
                ctx.R0 = Loads.Word(ctx.R7, (uint)0x1C011C01);
                // lsls r2, r3, #0x2
                ctx.R2 = ctx.R3 << 2;
                // mov r1, r0
                ctx.R1 = ctx.R0;
                // adds r1, #0x44
                ctx.R1 = ctx.R1 + 68;
                // adds r2, r1, r2
                ctx.R2 = ctx.R1 + ctx.R2;
                // mov r4, r0
                ctx.R4 = ctx.R0;
                // adds r4, #0x40
                ctx.R4 = ctx.R4 + 64;
                // ldrb r0, [r4]
                ctx.R0 = Memory.Read8(ctx.R4, (uint)0x18091809);
                // lsls r0, r0, #0x2
                ctx.R0 = ctx.R0 << 2;
                // adds r1, r1, r0
                ctx.R1 = ctx.R1 + ctx.R0;
                // ldr r2, [r2]
                ctx.R2 = Loads.Word(ctx.R2, (uint)0x4E0E4E0E);
                // ldr r0, [r1]
                ctx.R0 = Loads.Word(ctx.R1, (uint)0x42824282);
                // ldr r6, =0x0203B400
                ctx.R6 = (uint)0x0203B400;
                // cmp r2, r0
                uint var_R2_285 = ctx.R2;
                // Compares the candidate word at 0x44 + 4*R3 with the current best at 0x44 +
                // 4*byte[0x40] as signed values; for example, R3 = 2 reads offset 0x4C.
                uint var_R0_296 = ctx.R0;
                uint var_R2_286 = (uint)(var_R2_285 - var_R0_296);
                ctx.N = (int)var_R2_286 < 0;
                ctx.Z = var_R2_286 == 0x00000000;
                ctx.V = ((var_R2_285 ^ var_R0_296) & (var_R2_285 ^ var_R2_286)) >> 31 != 0;
                // ble
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Only a strictly greater candidate replaces the index in byte 0x40, so among
                    // equal maxima the first one reached from the random start is kept.
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    // strb r3, [r4]
                    Memory.Write8(ctx.R4, (byte)ctx.R3);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // subs r5, #0x1
                uint var_R5_298 = ctx.R5;
                uint var_R12_301 = 0x1;
                // Only N and V are recomputed for the bge, and the loop leaves once R5 goes from 0
                // to 0xFFFFFFFF, which is negative as a signed value.
                ctx.R5 = var_R5_298 - var_R12_301;
                // bge
                uint var_R5_302 = ctx.R5;
                uint var_R12_303 = 0x0;
                uint var_R1_304 = (uint)(var_R5_302 - var_R12_303);
                ctx.N = (int)var_R1_304 < 0;
                ctx.V = ((var_R5_302 ^ var_R12_303) & (var_R5_302 ^ var_R1_304)) >> 31 != 0;
                if (ctx.N != ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // R6 was set to 0x0203B400 inside the loop, and the block pointer is read through it
            // here and again after the call below.
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(5, 1, 5, 2, 4);
            // ldr r3, [r6]
            ctx.R3 = Loads.Word(ctx.R6, (uint)0x1C181C18);
            // ldr r2, =0x080F278E
            ctx.R2 = (uint)0x080F278E;
            // adds r0, r3, #0x0
            ctx.R0 = ctx.R3;
            // adds r0, #0xB0
            ctx.R0 = ctx.R0 + 176;
            // ldr r1, [r0]
            ctx.R1 = Loads.Word(ctx.R0, (uint)0x38703870);
            // lsls r1, r1, #0x1
            ctx.R1 = ctx.R1 << 1;
            // subs r0, #0x70
            ctx.R0 = ctx.R0 - 112;
            // ldrb r0, [r0]
            ctx.R0 = Memory.Read8(ctx.R0, (uint)0x18091809);
            // lsls r0, r0, #0x2
            ctx.R0 = ctx.R0 << 2;
            // adds r1, r1, r0
            ctx.R1 = ctx.R1 + ctx.R0;
            // adds r1, r1, r2
            uint var_R1_354 = ctx.R1;
            // The table address is 0x080F278E + 2*word[0xB0] + 4*byte[0x40], where R0 moved from
            // offset 0xB0 back to 0x40 by subtracting 0x70. For example, a word of 1 and an index
            // of 3 give 0x080F278E + 2 + 12 = 0x080F279C.
            uint var_R2_355 = ctx.R2;
            uint var_R1_356 = var_R1_354 + var_R2_355;
            ctx.N = (int)var_R1_356 < 0;
            ctx.Z = var_R1_356 == 0x00000000;
            ctx.C = var_R1_356 < var_R1_354;
            ctx.V = ((~(var_R1_354 ^ var_R2_355)) & (var_R1_354 ^ var_R1_356)) >> 31 != 0;
            ctx.R1 = var_R1_356;
            // ldrh r0, [r1]
            ctx.R0 = Loads.Halfword(ctx.R1, (uint)0xF000F000);
            // strh r0, [r3, #0x8]
            Memory.Write16(ctx.R3 + 8, (ushort)ctx.R0);
            // bl PrintPersonalityTypeDescription
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The table halfword now sits at offset 8 of the block and is still in R0, while R1
            // holds the table address and R3 the block pointer, when
            // PrintPersonalityTypeDescription is entered.
            ctx.R14 = 0x0803CA3F;
            Funcs.PrintPersonalityTypeDescription(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803CA3E)) return;
            // ldr r1, [r6]
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 1, 2, 2, 1);
            // Rereads the block pointer through R6, relying on R6 still holding 0x0203B400 after
            // the call, and stores 5 into the word at offset 0x34.
            ctx.R1 = Loads.Word(ctx.R6, (uint)0x63486348);
            // movs r0, #0x5
            uint var_R0_384 = (uint)5;
            ctx.N = (int)var_R0_384 < 0;
            ctx.Z = var_R0_384 == 0x00000000;
            ctx.R0 = var_R0_384;
            // str r0, [r1, #0x34]
            Memory.Write32(ctx.R1 + 52, ctx.R0);
            // pop {r4,r5,r6,r7}
            uint var_R13_78 = ctx.R13;
            // Restores R4 to R7 from the first four saved words and raises SP by 16, leaving only
            // the saved R14 for the next pop.
            var var_R4_415 = var_R13_78;
            uint var_R0_482 = Memory.Read32(var_R4_415, (uint)0x47004700);
            ctx.R4 = var_R0_482;
            uint var_R1_488 = Memory.Read32(var_R4_415 + 4, (uint)0x47004700);
            ctx.R5 = var_R1_488;
            uint var_R2_490 = Memory.Read32(var_R4_415 + 8, (uint)0x47004700);
            ctx.R6 = var_R2_490;
            uint var_R3_492 = Memory.Read32(var_R4_415 + 12, (uint)0x47004700);
            ctx.R7 = var_R3_492;
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_R4_415, 4);
            ctx.R13 = var_R13_78 + 16;
            // pop {r0}
            uint var_R13_89 = ctx.R13;
            var var_R4_567 = var_R13_89;
            // The saved R14 is loaded into R0, so the 5 left in R0 does not reach the caller.
            ctx.R0 = Memory.Read32(var_R4_567, (uint)0x00000000);
            ctx.R13 = var_R13_89 + 4;
            // bx r0
            uint var_R0_569 = ctx.R0;
            // Charges the jump cost for the popped target; bit 0 tells CPUTiming whether the
            // target is a Thumb address.
            Scheduler.Cycles += CPUTiming.JumpCycles(var_R0_569, (var_R0_569 & 1) != 0);
            if ((var_R0_569 & ~1u) != returnAddress)
            {
                // A target other than the entry R14 that lies from 0x0803C9DA up to 0x0803CA54
                // raises JumpError. The unsigned subtraction wraps for lower addresses, for
                // example 0x0803C9D0 - 0x0803C9DA = 0xFFFFFFF6, so those addresses go to
                // IndirectJump along with everything above the range.
                if ((var_R0_569 & ~1u) - 0x0803C9DA < 0x7A)
                {
                    throw Recomp.JumpError("RevealPersonality", 0x0803CA48, var_R0_569);
                }
                Recomp.IndirectJump(ctx, var_R0_569);
            }
        }

        /// <summary>
        /// When sub_80144A4 returns zero in R0, opens a dialogue box for 0x080F27C4 with R1 = R2 =
        /// 0 and R3 = 0x101, calls PersonalityTest_DisplayStarterSprite, and stores 6 at offset
        /// 0x34 of the block. Any non-zero result skips all three steps.
        /// </summary>
        public static void RevealStarter(LibRecomp.RecompContext ctx)
        {
            var returnAddress = ctx.R14 & ~1u;
            // push {r14}
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var var_R13_604 = ctx.R13;
            Memory.Write32((uint)(var_R13_604 - 0x00000004), ctx.R14);
            // After the saved R14, four more bytes are reserved, and R0 receives their address
            // before sub_80144A4 runs; the slot stays reserved until the add sp below.
            ctx.R13 -= 0x00000004;
            // sub sp, #0x4
            ctx.R13 = ctx.R13 - 4;
            // mov r0, sp
            ctx.R0 = ctx.R13;
            // bl sub_80144A4
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0803CA5F;
            Funcs.sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803CA5E)) return;
            // cmp r0, #0x0
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Compares sub_80144A4's result with zero; only Z decides the branch, and C is always
            // set because every unsigned value is at least zero.
            uint var_R0_632 = ctx.R0;
            uint var_R12_633 = 0x0;
            uint var_R1_634 = (uint)(var_R0_632 - var_R12_633);
            ctx.N = (int)var_R1_634 < 0;
            ctx.Z = var_R1_634 == 0x00000000;
            ctx.C = var_R0_632 >= var_R12_633;
            ctx.V = ((var_R0_632 ^ var_R12_633) & (var_R0_632 ^ var_R1_634)) >> 31 != 0;
            // bne
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // Zero-result path: sets up R0 to R3 for CreateDialogueBoxAndPortrait; the movs
                // for R2 also sets N and Z from the zero.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 1, 1);
                // ldr r0, =0x080F27C4
                ctx.R0 = (uint)0x080F27C4;
                // mov r3, #0x101
                ctx.R3 = (uint)0x101;
                // movs r1, #0x0
                ctx.R1 = (uint)0;
                // movs r2, #0x0
                uint var_R2_650 = (uint)0;
                ctx.N = (int)var_R2_650 < 0;
                ctx.Z = var_R2_650 == 0x00000000;
                ctx.R2 = var_R2_650;
                // bl CreateDialogueBoxAndPortrait
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803CA6F;
                Funcs.CreateDialogueBoxAndPortrait(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803CA6E)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // bl PersonalityTest_DisplayStarterSprite
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803CA73;
                Funcs.PersonalityTest_DisplayStarterSprite(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803CA72)) return;
                // Reads the block pointer fresh after both calls, then stores 6 into the word at
                // offset 0x34.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 1, 1, 1);
                // ldr r0, =0x0203B400
                ctx.R0 = (uint)0x0203B400;
                // ldr r1, [r0]
                ctx.R1 = Loads.Word(ctx.R0, (uint)0x63486348);
                // movs r0, #0x6
                uint var_R0_672 = (uint)6;
                ctx.N = (int)var_R0_672 < 0;
                ctx.Z = var_R0_672 == 0x00000000;
                ctx.R0 = var_R0_672;
                // str r0, [r1, #0x34]
                Memory.Write32(ctx.R1 + 52, ctx.R0);
            }
            // Both paths rejoin here, and the reserved four bytes are released first so the pop
            // reads the R14 saved at entry.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // add sp, #0x4
            ctx.R13 = ctx.R13 + 4;
            // pop {r0}
            uint var_R13_700 = ctx.R13;
            var var_R4_702 = var_R13_700;
            // R0 is overwritten with the saved R14, replacing either sub_80144A4's result or the
            // 6.
            ctx.R0 = Memory.Read32(var_R4_702, (uint)0x27C427C4);
            ctx.R13 = var_R13_700 + 4;
            // bx r0
            uint var_R1_765 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(var_R1_765, (var_R1_765 & 1) != 0);
            if ((var_R1_765 & ~1u) != returnAddress)
            {
                // Targets from 0x0803CA56 up to 0x0803CA8C that differ from the entry R14 raise
                // JumpError; other targets go to IndirectJump.
                if ((var_R1_765 & ~1u) - 0x0803CA56 < 0x36)
                {
                    throw Recomp.JumpError("RevealStarter", 0x0803CA7E, var_R1_765);
                }
                Recomp.IndirectJump(ctx, var_R1_765);
            }
        }

        /// <summary>
        /// Follows the same layout as RevealStarter but without the dialogue and sprite calls: only
        /// a zero result from sub_80144A4 stores 7 at offset 0x34 of the block.
        /// </summary>
        public static void AdvanceToPickPartnerPrompt(LibRecomp.RecompContext ctx)
        {
            var returnAddress = ctx.R14 & ~1u;
            // push {r14}
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var var_R13_785 = ctx.R13;
            Memory.Write32((uint)(var_R13_785 - 0x00000004), ctx.R14);
            ctx.R13 -= 0x00000004;
            // sub sp, #0x4
            ctx.R13 = ctx.R13 - 4;
            // mov r0, sp
            ctx.R0 = ctx.R13;
            // bl sub_80144A4
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // As in RevealStarter, R0 points at the four reserved bytes when sub_80144A4 is
            // called, and R14 carries resume address 0x0803CA96 with bit 0 set.
            ctx.R14 = 0x0803CA97;
            Funcs.sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803CA96)) return;
            // cmp r0, #0x0
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint var_R0_811 = ctx.R0;
            uint var_R12_812 = 0x0;
            uint var_R1_813 = (uint)(var_R0_811 - var_R12_812);
            ctx.N = (int)var_R1_813 < 0;
            ctx.Z = var_R1_813 == 0x00000000;
            ctx.C = var_R0_811 >= var_R12_812;
            ctx.V = ((var_R0_811 ^ var_R12_812) & (var_R0_811 ^ var_R1_813)) >> 31 != 0;
            // bne
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // Zero-result path: loads the block pointer through 0x0203B400 and writes 7 at
                // offset 0x34; a non-zero result leaves that word as it was.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 1, 1, 1);
                // ldr r0, =0x0203B400
                ctx.R0 = (uint)0x0203B400;
                // ldr r1, [r0]
                ctx.R1 = Loads.Word(ctx.R0, (uint)0x63486348);
                // movs r0, #0x7
                uint var_R0_842 = (uint)7;
                ctx.N = (int)var_R0_842 < 0;
                ctx.Z = var_R0_842 == 0x00000000;
                ctx.R0 = var_R0_842;
                // str r0, [r1, #0x34]
                Memory.Write32(ctx.R1 + 52, ctx.R0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // add sp, #0x4
            ctx.R13 = ctx.R13 + 4;
            // pop {r0}
            uint var_R13_873 = ctx.R13;
            var var_R4_875 = var_R13_873;
            // Frees the reserved bytes first, then loads the saved R14 into R0 for the exit check.
            ctx.R0 = Memory.Read32(var_R4_875, (uint)0xB400B400);
            ctx.R13 = var_R13_873 + 4;
            // bx r0
            uint var_R1_933 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(var_R1_933, (var_R1_933 & 1) != 0);
            if ((var_R1_933 & ~1u) != returnAddress)
            {
                // Targets from 0x0803CA8E up to 0x0803CAAC that differ from the entry R14 raise
                // JumpError; other targets go to IndirectJump.
                if ((var_R1_933 & ~1u) - 0x0803CA8E < 0x1e)
                {
                    throw Recomp.JumpError("AdvanceToPickPartnerPrompt", 0x0803CAA6, var_R1_933);
                }
                Recomp.IndirectJump(ctx, var_R1_933);
            }
        }

        /// <summary>
        /// Always opens a dialogue box for 0x080F27DC with R1 = R2 = 0 and R3 = 0x301, then stores
        /// 8 at offset 0x34 of the block. It reserves no extra stack and pushes only R14.
        /// </summary>
        public static void PromptPickPartner(LibRecomp.RecompContext ctx)
        {
            var returnAddress = ctx.R14 & ~1u;
            // push {r14}
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 3, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var var_R13_957 = ctx.R13;
            Memory.Write32((uint)(var_R13_957 - 0x00000004), ctx.R14);
            ctx.R13 -= 0x00000004;
            // ldr r0, =0x080F27DC
            ctx.R0 = (uint)0x080F27DC;
            // ldr r3, =0x301
            ctx.R3 = (uint)0x301;
            // movs r1, #0x0
            ctx.R1 = (uint)0;
            // movs r2, #0x0
            uint var_R2_960 = (uint)0;
            ctx.N = (int)var_R2_960 < 0;
            ctx.Z = var_R2_960 == 0x00000000;
            ctx.R2 = var_R2_960;
            // bl CreateDialogueBoxAndPortrait
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0803CABB;
            Funcs.CreateDialogueBoxAndPortrait(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803CABA)) return;
            // ldr r0, =0x0203B400
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 2, 2, 2, 1);
            // The block pointer is read only after CreateDialogueBoxAndPortrait returns, so any
            // pointer value written during that call is the one used.
            ctx.R0 = (uint)0x0203B400;
            // ldr r1, [r0]
            ctx.R1 = Loads.Word(ctx.R0, (uint)0x63486348);
            // movs r0, #0x8
            uint var_R0_968 = (uint)8;
            ctx.N = (int)var_R0_968 < 0;
            ctx.Z = var_R0_968 == 0x00000000;
            ctx.R0 = var_R0_968;
            // str r0, [r1, #0x34]
            Memory.Write32(ctx.R1 + 52, ctx.R0);
            // pop {r0}
            uint var_R13_985 = ctx.R13;
            var var_R4_987 = var_R13_985;
            // Loads the saved R14 back into R0, discarding the 8 it held.
            ctx.R0 = Memory.Read32(var_R4_987, (uint)0x00000000);
            ctx.R13 = var_R13_985 + 4;
            // bx r0
            uint var_R0_1045 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(var_R0_1045, (var_R0_1045 & 1) != 0);
            if ((var_R0_1045 & ~1u) != returnAddress)
            {
                // Targets from 0x0803CAAE up to 0x0803CAD4 that differ from the entry R14 raise
                // JumpError; other targets go to IndirectJump.
                if ((var_R0_1045 & ~1u) - 0x0803CAAE < 0x26)
                {
                    throw Recomp.JumpError("PromptPickPartner", 0x0803CAC4, var_R0_1045);
                }
                Recomp.IndirectJump(ctx, var_R0_1045);
            }
        }

        /// <summary>
        /// Stores 9 at offset 0x34 of the block only when sub_80144A4, given the address of four
        /// reserved stack bytes in R0, returns zero.
        /// </summary>
        public static void AdvanceToPartnerSelection(LibRecomp.RecompContext ctx)
        {
            var returnAddress = ctx.R14 & ~1u;
            // push {r14}
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var var_R13_1065 = ctx.R13;
            Memory.Write32((uint)(var_R13_1065 - 0x00000004), ctx.R14);
            ctx.R13 -= 0x00000004;
            // sub sp, #0x4
            ctx.R13 = ctx.R13 - 4;
            // mov r0, sp
            ctx.R0 = ctx.R13;
            // bl sub_80144A4
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0803CADF;
            Funcs.sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803CADE)) return;
            // cmp r0, #0x0
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint var_R0_1091 = ctx.R0;
            uint var_R12_1092 = 0x0;
            uint var_R1_1093 = (uint)(var_R0_1091 - var_R12_1092);
            ctx.N = (int)var_R1_1093 < 0;
            ctx.Z = var_R1_1093 == 0x00000000;
            ctx.C = var_R0_1091 >= var_R12_1092;
            ctx.V = ((var_R0_1091 ^ var_R12_1092) & (var_R0_1091 ^ var_R1_1093)) >> 31 != 0;
            // bne
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // Zero-result path: loads the block pointer and writes 9 into the word at offset
                // 0x34.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 1, 1, 1);
                // ldr r0, =0x0203B400
                ctx.R0 = (uint)0x0203B400;
                // ldr r1, [r0]
                ctx.R1 = Loads.Word(ctx.R0, (uint)0x63486348);
                // movs r0, #0x9
                uint var_R0_1122 = (uint)9;
                ctx.N = (int)var_R0_1122 < 0;
                ctx.Z = var_R0_1122 == 0x00000000;
                ctx.R0 = var_R0_1122;
                // str r0, [r1, #0x34]
                Memory.Write32(ctx.R1 + 52, ctx.R0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // add sp, #0x4
            ctx.R13 = ctx.R13 + 4;
            // pop {r0}
            uint var_R13_1153 = ctx.R13;
            var var_R4_1155 = var_R13_1153;
            // The reserved bytes are freed before this read, so R0 receives the R14 pushed at
            // entry.
            ctx.R0 = Memory.Read32(var_R4_1155, (uint)0xB400B400);
            ctx.R13 = var_R13_1153 + 4;
            // bx r0
            uint var_R1_1213 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(var_R1_1213, (var_R1_1213 & 1) != 0);
            if ((var_R1_1213 & ~1u) != returnAddress)
            {
                // Targets from 0x0803CAD6 up to 0x0803CAF4 that differ from the entry R14 raise
                // JumpError; other targets go to IndirectJump.
                if ((var_R1_1213 & ~1u) - 0x0803CAD6 < 0x1e)
                {
                    throw Recomp.JumpError("AdvanceToPartnerSelection", 0x0803CAEE, var_R1_1213);
                }
                Recomp.IndirectJump(ctx, var_R1_1213);
            }
        }

        /// <summary>
        /// Passes the signed halfword at offset 8 of the block, which RevealPersonality filled from
        /// its table, to CreatePartnerSelectionMenu in R0, then stores 10 at offset 0x34.
        /// </summary>
        public static void CallCreatePartnerSelectionMenu(LibRecomp.RecompContext ctx)
        {
            var returnAddress = ctx.R14 & ~1u;
            // push {r4,r14}
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 2, 3, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var var_R13_1238 = ctx.R13;
            // R4 is saved because it carries 0x0203B400 across the call to
            // CreatePartnerSelectionMenu and must be restored for the caller afterwards.
            var addr1 = (uint)(var_R13_1238 - 0x00000008);
            Memory.Write32(addr1, ctx.R4);
            Memory.Write32((uint)(addr1 + 4), ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr1, 2);
            ctx.R13 -= 0x00000008;
            // ldr r4, =0x0203B400
            ctx.R4 = (uint)0x0203B400;
            // ldr r0, [r4]
            ctx.R0 = Loads.Word(ctx.R4, (uint)0x5E405E40);
            // movs r1, #0x8
            // ldrsh r0, [r0, r1]
            uint var_R1_1268 = 0x8;
            ctx.N = (int)var_R1_1268 < 0;
            ctx.Z = var_R1_1268 == 0x00000000;
            ctx.R1 = var_R1_1268;
            // The halfword at block offset 8 is sign-extended, so 0xFFFE becomes 0xFFFFFFFE in R0;
            // the movs for R1 also sets N and Z from the 8.
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, (uint)0xF903F903);
            // bl CreatePartnerSelectionMenu
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0803CB03;
            Funcs.CreatePartnerSelectionMenu(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803CB02)) return;
            // ldr r1, [r4]
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 1, 2, 2, 1);
            // Rereads the block pointer through R4 after the call before writing 10 at offset
            // 0x34.
            ctx.R1 = Loads.Word(ctx.R4, (uint)0x63486348);
            // movs r0, #0xA
            uint var_R0_1293 = (uint)10;
            ctx.N = (int)var_R0_1293 < 0;
            ctx.Z = var_R0_1293 == 0x00000000;
            ctx.R0 = var_R0_1293;
            // str r0, [r1, #0x34]
            Memory.Write32(ctx.R1 + 52, ctx.R0);
            // pop {r4}
            uint var_R13_1305 = ctx.R13;
            var var_R4_1307 = var_R13_1305;
            // R4 and the return address are popped in two separate steps, each raising SP by 4.
            uint var_R0_1375 = Memory.Read32(var_R4_1307, (uint)0x47004700);
            ctx.R4 = var_R0_1375;
            ctx.R13 = var_R13_1305 + 4;
            // pop {r0}
            uint var_R13_1311 = ctx.R13;
            var var_R4_1378 = var_R13_1311;
            ctx.R0 = Memory.Read32(var_R4_1378, (uint)0x00000000);
            ctx.R13 = var_R13_1311 + 4;
            // bx r0
            uint var_R0_1380 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(var_R0_1380, (var_R0_1380 & 1) != 0);
            if ((var_R0_1380 & ~1u) != returnAddress)
            {
                // Targets from 0x0803CAF6 up to 0x0803CB14 that differ from the entry R14 raise
                // JumpError; other targets go to IndirectJump.
                if ((var_R0_1380 & ~1u) - 0x0803CAF6 < 0x1e)
                {
                    throw Recomp.JumpError("CallCreatePartnerSelectionMenu", 0x0803CB0C, var_R0_1380);
                }
                Recomp.IndirectJump(ctx, var_R0_1380);
            }
        }

        /// <summary>
        /// Takes HandlePartnerSelectionInput's result as a 16-bit value. A value of 0xFFFF or
        /// 0xFFFE ends the step with nothing else done. Any other value calls sub_803CE6C, saves
        /// the value at halfword offset 10 of the block, opens a dialogue box for 0x080F286C with
        /// R3 = 0x301, and sets offset 0x34 to 11.
        /// </summary>
        public static void PromptForPartnerNickname(LibRecomp.RecompContext ctx)
        {
            var returnAddress = ctx.R14 & ~1u;
            // push {r4,r5,r14}
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var var_R13_1402 = ctx.R13;
            // R4 and R5 are saved because R5 carries the 16-bit result across two calls and R4
            // carries 0x0203B400 across one.
            var addr1 = (uint)(var_R13_1402 - 0x0000000C);
            Memory.Write32(addr1, ctx.R4);
            Memory.Write32((uint)(addr1 + 4), ctx.R5);
            Memory.Write32((uint)(addr1 + 8), ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr1, 3);
            ctx.R13 -= 0x0000000C;
            // bl HandlePartnerSelectionInput
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0803CB1B;
            Funcs.HandlePartnerSelectionInput(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803CB1A)) return;
            // lsls r0, r0, #0x10
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            // Shifting left and then right by 16 keeps only the low halfword; for example,
            // 0x0001FFFF becomes 0x0000FFFF and matches the first test.
            ctx.R0 = (uint)(ctx.R0 << 16);
            // lsrs r5, r0, #0x10
            ctx.R5 = (uint)(ctx.R0 >> 16);
            // ldr r0, =0xFFFF
            ctx.R0 = (uint)0x0000FFFF;
            // cmp r5, r0
            uint var_R5_1434 = ctx.R5;
            uint var_R12_1435 = ctx.R0;
            uint var_R0_1436 = (uint)(var_R5_1434 - var_R12_1435);
            ctx.N = (int)var_R0_1436 < 0;
            ctx.Z = var_R0_1436 == 0x00000000;
            ctx.C = var_R5_1434 >= var_R12_1435;
            // Only Z is used by the beq, so this is a plain equality test against 0xFFFF.
            ctx.V = ((var_R5_1434 ^ var_R12_1435) & (var_R5_1434 ^ var_R0_1436)) >> 31 != 0;
            // beq
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // subs r0, #0x1
                uint var_R0_1445 = ctx.R0;
                uint var_R12_1448 = 0x1;
                // R0 drops from 0xFFFF to 0xFFFE for the second equality test; this subs leaves
                // the flags as the previous compare set them.
                ctx.R0 = var_R0_1445 - var_R12_1448;
                // cmp r5, r0
                uint var_R0_1451 = ctx.R0;
                uint var_R5_1452 = ctx.R5;
                uint var_R12_1453 = var_R0_1451;
                uint var_R1_1454 = (uint)(var_R5_1452 - var_R12_1453);
                ctx.N = (int)var_R1_1454 < 0;
                ctx.Z = var_R1_1454 == 0x00000000;
                ctx.C = var_R5_1452 >= var_R12_1453;
                ctx.V = ((var_R5_1452 ^ var_R12_1453) & (var_R5_1452 ^ var_R1_1454)) >> 31 != 0;
                // beq
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // bl sub_803CE6C
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R5 must still hold the selection after this call, because it is stored to
                    // the block only afterwards.
                    ctx.R14 = 0x0803CB2F;
                    Funcs.sub_803CE6C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803CB2E)) return;
                    // ldr r4, =0x0203B400
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 3, 1, 4, 1);
                    // The halfword store at offset 10 takes R5's low 16 bits, which is the whole
                    // value since its upper half is already clear.
                    ctx.R4 = (uint)0x0203B400;
                    // ldr r0, [r4]
                    ctx.R0 = Loads.Word(ctx.R4, (uint)0x48074807);
                    // strh r5, [r0, #0xA]
                    Memory.Write16(ctx.R0 + 10, (ushort)ctx.R5);
                    // ldr r0, =0x080F286C
                    ctx.R0 = (uint)0x080F286C;
                    // ldr r3, =0x301
                    ctx.R3 = (uint)0x301;
                    // movs r1, #0x0
                    ctx.R1 = (uint)0;
                    // movs r2, #0x0
                    uint var_R2_1480 = (uint)0;
                    ctx.N = (int)var_R2_1480 < 0;
                    ctx.Z = var_R2_1480 == 0x00000000;
                    ctx.R2 = var_R2_1480;
                    // bl CreateDialogueBoxAndPortrait
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0803CB41;
                    Funcs.CreateDialogueBoxAndPortrait(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803CB40)) return;
                    // ldr r1, [r4]
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 0, 1);
                    // Rereads the block pointer through R4 after the dialogue call, then stores 11
                    // at offset 0x34.
                    ctx.R1 = Loads.Word(ctx.R4, (uint)0x63486348);
                    // movs r0, #0xB
                    uint var_R0_1497 = (uint)11;
                    ctx.N = (int)var_R0_1497 < 0;
                    ctx.Z = var_R0_1497 == 0x00000000;
                    ctx.R0 = var_R0_1497;
                    // str r0, [r1, #0x34]
                    Memory.Write32(ctx.R1 + 52, ctx.R0);
                }
            }
            // pop {r4,r5}
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // All three paths rejoin here: R4 and R5 are restored from the first two saved words
            // and SP rises by 8, leaving the saved R14 for the next pop.
            uint var_R13_1507 = ctx.R13;
            var var_R4_1509 = var_R13_1507;
            uint var_R0_1627 = Memory.Read32(var_R4_1509, (uint)0x47004700);
            ctx.R4 = var_R0_1627;
            uint var_R1_1633 = Memory.Read32(var_R4_1509 + 4, (uint)0x47004700);
            ctx.R5 = var_R1_1633;
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_R4_1509, 2);
            ctx.R13 = var_R13_1507 + 8;
            // pop {r0}
            uint var_R13_1520 = ctx.R13;
            var var_R4_1629 = var_R13_1520;
            // R0 receives the saved R14, replacing whichever value the taken path left in it.
            ctx.R0 = Memory.Read32(var_R4_1629, (uint)0xFFFFFFFF);
            ctx.R13 = var_R13_1520 + 4;
            // bx r0
            uint var_R0_1631 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(var_R0_1631, (var_R0_1631 & 1) != 0);
            if ((var_R0_1631 & ~1u) != returnAddress)
            {
                // Targets from 0x0803CB16 up to 0x0803CB5C that differ from the entry R14 raise
                // JumpError; other targets go to IndirectJump.
                if ((var_R0_1631 & ~1u) - 0x0803CB16 < 0x46)
                {
                    throw Recomp.JumpError("PromptForPartnerNickname", 0x0803CB4A, var_R0_1631);
                }
                Recomp.IndirectJump(ctx, var_R0_1631);
            }
        }
    }
}
