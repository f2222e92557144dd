/*
 * Three routines act on the registers in RecompContext and share one heap block whose address
 * lives in the word at 0x203B2D4. sub_802B9FC obtains a block from MemoryAlloc, stores its address
 * in that slot, fills fields from two ROM tables, makes several calls and returns 1 in R0.
 * sub_802BA8C reads the block's first word and turns it into a call and a return code. sub_802BACC
 * refills one record, hands the block to MemoryFree and zeroes the slot. sub_802BA8C reads through
 * the slot without checking it, so the slot must hold a live block when it runs.
 */
using LibRecomp;
using AGBModern;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Saves R4-R7 and LR, keeps the low byte of R0, then lays out the block. Byte 4 gets that
        /// byte and words 8 and 36 are zeroed. Offsets 40, 64, 88 and 112 each get a 24-byte record
        /// copied from ROM. The last record ends at offset 136, exactly where the region handed to
        /// ResetTouchScreenMenuInput starts, and the 148-byte request holds all of it.
        /// </summary>
        public static void sub_802B9FC(RecompContext ctx) {
            // This is the caller's return address without its Thumb bit. The closing bx compares
            // its target against it to decide whether a plain C# return is enough.
            var section = ctx.R14 & ~1u;
            // The entry cost is charged before the event check, so events already due run before
            // any of the body's memory writes.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 2, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            // push {r4-r7, lr}
            var sp = ctx.R13;
            // Five words are stored below the stack pointer in ascending register order, with LR
            // highest at sp-4. The two pops at the end read back this same layout.
            var addr = sp - 20;
            Memory.Write32(addr, ctx.R4);
            Memory.Write32(addr + 4, ctx.R5);
            Memory.Write32(addr + 8, ctx.R6);
            Memory.Write32(addr + 12, ctx.R7);
            Memory.Write32(addr + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 5);
            ctx.R13 = sp - 20;

            // adds r4, r0, #0
            var source = ctx.R0;
            var sum = source + 0u;
            // The added immediate is zero, so sum equals source and the first XOR term is 0, so V
            // always ends false here.
            ctx.V = (int)((source ^ sum) & (0u ^ sum)) < 0;
            ctx.R4 = sum;
            // lsls r4, #24
            ctx.R4 = ctx.R4 << 24;
            // lsrs r4, #24
            var shifted = ctx.R4 >> 24;
            // The lsrs carry is bit 23 of its input, and lsls #24 has just cleared bits 0 to 23,
            // so C always ends false. Together the two shifts keep only the low byte of R0, for
            // example 0x1234 becomes 0x34.
            ctx.C = (ctx.R4 & 0x800000u) != 0;
            ctx.R4 = shifted;
            // ldr r5, =0x203b2d4
            ctx.R5 = 0x203B2D4;
            // r0 = 148
            ctx.R0 = 148;
            // movs r1, #8
            var size = 8u;
            // R0 = 148 and R1 = 8 are the arguments to MemoryAlloc. The R0 it returns is stored in
            // the slot and used as the base of every field write below. R5 keeps the slot address,
            // and the block pointer is read again through it after each call instead of being held
            // in a register.
            ctx.N = (int)size < 0;
            ctx.Z = size == 0;
            ctx.R1 = size;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the address after the call with bit 0 set for Thumb state, and TryResumeAt
            // gets the same address with bit 0 cleared. If unwinding is in progress and
            // TryResumeAt rejects that point, the method returns at once and skips the rest of its
            // body.
            ctx.R14 = 0x802BA0F;
            Funcs.MemoryAlloc(ctx); if (IsUnwinding && !TryResumeAt(0x802BA0E)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 2, 1, 0);
            // str r0, [r5]
            Memory.Write32(ctx.R5, ctx.R0);
            // movs r6, #0
            ctx.R6 = 0;
            // strb r4, [r0, #4]
            Memory.Write8(ctx.R0 + 4, (byte)ctx.R4);
            // ldr r0, [r5]
            ctx.R0 = Word(ctx.R5, 4159174631u);
            // adds r0, #136
            var state = ctx.R0;
            // For example, a block at 0x02000100 gives R0 = 0x02000188, the argument
            // ResetTouchScreenMenuInput receives. C is set only if the sum wraps past 0xFFFFFFFF.
            var offset = 136u;
            var result = state + offset;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < state;
            ctx.V = (int)((state ^ result) & (offset ^ result)) < 0;
            ctx.R0 = result;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802BA1D;
            Funcs.ResetTouchScreenMenuInput(ctx); if (IsUnwinding && !TryResumeAt(0x802BA1C)) { return; }
            // R6 was cleared before the call and is the zero source for word 36 after it, so this
            // relies on the callee leaving R6 unchanged.
            Scheduler.Cycles += 14 + CPUTiming.ROMFetch(4, 2, 6, 18, 5);
            // ldr r1, [r5]
            ctx.R1 = Word(ctx.R5, 824717608u);
            // str r6, [r1, #36]
            Memory.Write32(ctx.R1 + 36, ctx.R6);
            // adds r1, #40
            ctx.R1 = ctx.R1 + 40;
            // ldr r0, =0x80dfc34
            ctx.R0 = 0x80DFC34;
            // ldmia r0!, {r2, r3, r4}
            var src = ctx.R0;
            // These are the first 12 of 24 bytes from the table at 0x80DFC34. Each ldmia/stmia
            // pair moves three words, so two pairs copy one record into block offsets 40 to 63.
            ctx.R2 = Memory.Read32(src, 3364669580u);
            ctx.R3 = Memory.Read32(src + 4, 3364669580u);
            ctx.R4 = Memory.Read32(src + 8, 3364669580u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(src, 3);
            ctx.R0 = src + 12;
            // stmia r1!, {r2, r3, r4}
            var dst = ctx.R1;
            Memory.Write32(dst, ctx.R2);
            Memory.Write32(dst + 4, ctx.R3);
            Memory.Write32(dst + 8, ctx.R4);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(dst, 3);
            ctx.R1 = dst + 12;
            // ldmia r0!, {r2, r3, r7}
            var src_2 = ctx.R0;
            // This copies the second half of that record. R1 ends at block + 64, but the next copy
            // reads the block pointer from the slot again.
            ctx.R2 = Memory.Read32(src_2, 1747544105u);
            ctx.R3 = Memory.Read32(src_2 + 4, 1747544105u);
            ctx.R7 = Memory.Read32(src_2 + 8, 1747544105u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(src_2, 3);
            ctx.R0 = src_2 + 12;
            // stmia r1!, {r2, r3, r7}
            var dst_2 = ctx.R1;
            Memory.Write32(dst_2, ctx.R2);
            Memory.Write32(dst_2 + 4, ctx.R3);
            Memory.Write32(dst_2 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(dst_2, 3);
            ctx.R1 = dst_2 + 12;
            // ldr r1, [r5]
            ctx.R1 = Word(ctx.R5, 826290496u);
            // ldr r2, =0x80dfc18
            ctx.R2 = 0x80DFC18;
            // adds r1, #64
            ctx.R1 = ctx.R1 + 64;
            // adds r0, r2, #0
            ctx.R0 = ctx.R2;
            // ldmia r0!, {r3, r4, r7}
            var src_3 = ctx.R0;
            // The table at 0x80DFC18 is copied three times, into offsets 64, 88 and 112. R2 keeps
            // the table start, so each copy begins from it.
            ctx.R3 = Memory.Read32(src_3, 3365456024u);
            ctx.R4 = Memory.Read32(src_3 + 4, 3365456024u);
            ctx.R7 = Memory.Read32(src_3 + 8, 3365456024u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(src_3, 3);
            ctx.R0 = src_3 + 12;
            // stmia r1!, {r3, r4, r7}
            var dst_3 = ctx.R1;
            Memory.Write32(dst_3, ctx.R3);
            Memory.Write32(dst_3 + 4, ctx.R4);
            Memory.Write32(dst_3 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(dst_3, 3);
            ctx.R1 = dst_3 + 12;
            // ldmia r0!, {r3, r4, r7}
            var src_4 = ctx.R0;
            ctx.R3 = Memory.Read32(src_4, 1747544105u);
            ctx.R4 = Memory.Read32(src_4 + 4, 1747544105u);
            ctx.R7 = Memory.Read32(src_4 + 8, 1747544105u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(src_4, 3);
            ctx.R0 = src_4 + 12;
            // stmia r1!, {r3, r4, r7}
            var dst_4 = ctx.R1;
            Memory.Write32(dst_4, ctx.R3);
            Memory.Write32(dst_4 + 4, ctx.R4);
            Memory.Write32(dst_4 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(dst_4, 3);
            ctx.R1 = dst_4 + 12;
            // ldr r1, [r5]
            ctx.R1 = Word(ctx.R5, 470817808u);
            // adds r1, #88
            ctx.R1 = ctx.R1 + 88;
            // adds r0, r2, #0
            ctx.R0 = ctx.R2;
            // ldmia r0!, {r3, r4, r7}
            var src_5 = ctx.R0;
            // This is the second copy of the 0x80DFC18 table, into offsets 88 to 111.
            ctx.R3 = Memory.Read32(src_5, 3365456024u);
            ctx.R4 = Memory.Read32(src_5 + 4, 3365456024u);
            ctx.R7 = Memory.Read32(src_5 + 8, 3365456024u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(src_5, 3);
            ctx.R0 = src_5 + 12;
            // stmia r1!, {r3, r4, r7}
            var dst_5 = ctx.R1;
            Memory.Write32(dst_5, ctx.R3);
            Memory.Write32(dst_5 + 4, ctx.R4);
            Memory.Write32(dst_5 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(dst_5, 3);
            ctx.R1 = dst_5 + 12;
            // ldmia r0!, {r3, r4, r7}
            var src_6 = ctx.R0;
            ctx.R3 = Memory.Read32(src_6, 1747478568u);
            ctx.R4 = Memory.Read32(src_6 + 4, 1747478568u);
            ctx.R7 = Memory.Read32(src_6 + 8, 1747478568u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(src_6, 3);
            ctx.R0 = src_6 + 12;
            // stmia r1!, {r3, r4, r7}
            var dst_6 = ctx.R1;
            Memory.Write32(dst_6, ctx.R3);
            Memory.Write32(dst_6 + 4, ctx.R4);
            Memory.Write32(dst_6 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(dst_6, 3);
            ctx.R1 = dst_6 + 12;
            // ldr r0, [r5]
            ctx.R0 = Word(ctx.R5, 3398617746u);
            // adds r0, #112
            var state_2 = ctx.R0;
            // The third copy uses R2 itself as the source pointer. Afterwards R2 is 0x80DFC30 and
            // R0 is block + 136.
            var offset_2 = 112u;
            var result_2 = state_2 + offset_2;
            ctx.N = (int)result_2 < 0;
            ctx.Z = result_2 == 0;
            ctx.C = result_2 < state_2;
            ctx.V = (int)((state_2 ^ result_2) & (offset_2 ^ result_2)) < 0;
            ctx.R0 = result_2;
            // ldmia r2!, {r1, r4, r7}
            var src_7 = ctx.R2;
            ctx.R1 = Memory.Read32(src_7, 3399010968u);
            ctx.R4 = Memory.Read32(src_7 + 4, 3399010968u);
            ctx.R7 = Memory.Read32(src_7 + 8, 3399010968u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(src_7, 3);
            ctx.R2 = src_7 + 12;
            // stmia r0!, {r1, r4, r7}
            var dst_7 = ctx.R0;
            Memory.Write32(dst_7, ctx.R1);
            Memory.Write32(dst_7 + 4, ctx.R4);
            Memory.Write32(dst_7 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(dst_7, 3);
            ctx.R0 = dst_7 + 12;
            // ldmia r2!, {r3, r4, r7}
            var src_8 = ctx.R2;
            ctx.R3 = Memory.Read32(src_8, 4158191576u);
            ctx.R4 = Memory.Read32(src_8 + 4, 4158191576u);
            ctx.R7 = Memory.Read32(src_8 + 8, 4158191576u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(src_8, 3);
            ctx.R2 = src_8 + 12;
            // stmia r0!, {r3, r4, r7}
            var dst_8 = ctx.R0;
            Memory.Write32(dst_8, ctx.R3);
            Memory.Write32(dst_8 + 4, ctx.R4);
            Memory.Write32(dst_8 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(dst_8, 3);
            ctx.R0 = dst_8 + 12;
            // ResetUnusedInputStruct is entered with the values the last copy left behind: R0 =
            // block + 136, R1 = the first word of the 0x80DFC18 table, and R2 = 0x80DFC30.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802BA5B;
            Funcs.ResetUnusedInputStruct(ctx); if (IsUnwinding && !TryResumeAt(0x802BA5A)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // ldr r0, [r5]
            ctx.R0 = Word(ctx.R5, 553722113u);
            // adds r0, #40
            var state_3 = ctx.R0;
            // This adds updates only C and V; the movs r2 below then sets N and Z from 1.
            // ShowWindows is called with R0 = block + 40, the first record, and R1 = R2 = 1.
            var offset_3 = 40u;
            var result_3 = state_3 + offset_3;
            ctx.C = result_3 < state_3;
            ctx.V = (int)((state_3 ^ result_3) & (offset_3 ^ result_3)) < 0;
            ctx.R0 = result_3;
            // movs r1, #1
            ctx.R1 = 1;
            // movs r2, #1
            var count = 1u;
            ctx.N = (int)count < 0;
            ctx.Z = count == 0;
            ctx.R2 = count;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802BA67;
            Funcs.ShowWindows(ctx); if (IsUnwinding && !TryResumeAt(0x802BA66)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
            // ldr r0, [r5]
            ctx.R0 = Word(ctx.R5, 4026593280u);
            // str r6, [r0, #8]
            Memory.Write32(ctx.R0 + 8, ctx.R6);
            // Word 8 of the block is zeroed before the three calls. sub_802BCC4 and sub_802BC7C
            // get no argument set up here, and sub_802BB14 gets R0 = 0.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802BA6F;
            Funcs.sub_802BCC4(ctx); if (IsUnwinding && !TryResumeAt(0x802BA6E)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802BA73;
            Funcs.sub_802BC7C(ctx); if (IsUnwinding && !TryResumeAt(0x802BA72)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // movs r0, #0
            var argument = 0u;
            ctx.N = (int)argument < 0;
            ctx.Z = argument == 0;
            ctx.R0 = argument;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802BA79;
            Funcs.sub_802BB14(ctx); if (IsUnwinding && !TryResumeAt(0x802BA78)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // movs r0, #1
            var returnValue = 1u;
            // The result is the constant 1 whatever the calls did, and movs clears both N and Z.
            ctx.N = (int)returnValue < 0;
            ctx.Z = returnValue == 0;
            ctx.R0 = returnValue;
            // pop {r4-r7}
            var sp_2 = ctx.R13;
            // Registers are popped in the reverse of the entry push: R4-R7 come from the four
            // lowest words, then the saved LR goes into R1. R13 ends back at its value on entry.
            ctx.R4 = Memory.Read32(sp_2, 1191724808u);
            ctx.R5 = Memory.Read32(sp_2 + 4, 1191724808u);
            ctx.R6 = Memory.Read32(sp_2 + 8, 1191724808u);
            ctx.R7 = Memory.Read32(sp_2 + 12, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_2, 4);
            ctx.R13 = sp_2 + 16;
            // pop {r1}
            var sp_3 = ctx.R13;
            ctx.R1 = Memory.Read32(sp_3, 3000283860u);
            ctx.R13 = sp_3 + 4;
            // bx r1
            var value = ctx.R1;
            // JumpCycles charges for the branch, and bit 0 of the target tells it whether Thumb
            // state is kept.
            Scheduler.Cycles += CPUTiming.JumpCycles(value, (value & 1u) != 0);
            // A target equal to the entry return address ends with an ordinary C# return. A target
            // from 0x802B9FE up to 0x802BA8B lies inside this routine and raises JumpError;
            // 0x802B9FE + 142 is 0x802BA8C, where sub_802BA8C begins. Any other target goes to
            // IndirectJump, including the entry 0x802B9FC, because the unsigned subtraction wraps.
            if ((value & ~1u) != section) {
                if ((value & ~1u) - 0x802B9FEu < 142u) {
                    throw JumpError("sub_802B9FC", 0x802BA7E, value);
                }
                IndirectJump(ctx, value);
            }
        }

        /// <summary>
        /// Maps the block's first word to an action. A value of 0 calls sub_802BB98 and 1 calls
        /// sub_802BC08, and both return 0. A value of 3 returns 3, and every other value, 2
        /// included, returns 2. The comparisons are signed, so 0xFFFFFFFF counts as -1.
        /// </summary>
        public static void sub_802BA8C(RecompContext ctx) {
            var section = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 1, 3, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            // push {lr}
            var sp = ctx.R13;
            // Only LR is pushed, because the body changes no callee-saved register.
            Memory.Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;
            // ldr r0, =0x203b2d4
            ctx.R0 = 0x203B2D4;
            // ldr r0, [r0]
            ctx.R0 = Word(ctx.R0, 671164417u);
            // ldr r0, [r0]
            ctx.R0 = Word(ctx.R0, 3490697231u);
            // cmp r0, #1
            var menuState = ctx.R0;
            // The first word of the block is loaded through two reads, the slot and then the block
            // itself. This first compare sends an exact 1 straight to outcome 1.
            var diff = menuState - 1u;
            ctx.N = (int)diff < 0;
            ctx.Z = diff == 0;
            ctx.C = menuState >= 1u;
            ctx.V = (int)((menuState ^ 1u) & (menuState ^ diff)) < 0;
            int outcome;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                outcome = 1;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r0, #1
                menuState = ctx.R0;
                diff = menuState - 1u;
                ctx.N = (int)diff < 0;
                ctx.Z = diff == 0;
                ctx.V = (int)((menuState ^ 1u) & (menuState ^ diff)) < 0;
                // This is a signed greater-than test: Z clear and N equal to V. Values above 1 go
                // on to the 2 and 3 checks and values below 1 go to the zero check. For example, 5
                // gives diff 4 with N and V clear, so it goes up. 0xFFFFFFFF gives diff 0xFFFFFFFE
                // with N set and V clear, so it goes down.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // cmp r0, #2
                    menuState = ctx.R0;
                    diff = menuState - 2u;
                    ctx.Z = diff == 0;
                    ctx.C = menuState >= 2u;
                    ctx.V = (int)((menuState ^ 2u) & (menuState ^ diff)) < 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        outcome = 2;
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // cmp r0, #3
                        menuState = ctx.R0;
                        diff = menuState - 3u;
                        ctx.Z = diff == 0;
                        ctx.C = menuState >= 3u;
                        ctx.V = (int)((menuState ^ 3u) & (menuState ^ diff)) < 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            outcome = 3;
                        } else {
                            // Values above 3, such as 5, end here and share outcome 2 with an
                            // exact 2.
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            outcome = 2;
                        }
                    }
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // cmp r0, #0
                    menuState = ctx.R0;
                    diff = menuState - 0u;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0;
                    ctx.C = menuState >= 0u;
                    ctx.V = (int)((menuState ^ 0u) & (menuState ^ diff)) < 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        outcome = 0;
                    } else {
                        // Negative values end here with outcome 2.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        outcome = 2;
                    }
                }
            }
            // Only outcomes 0 and 1 lead to a call. The R14 values mark each call's return point
            // for TryResumeAt, as in sub_802B9FC.
            if (outcome == 0) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802BAB7;
                Funcs.sub_802BB98(ctx); if (IsUnwinding && !TryResumeAt(0x802BAB6)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else if (outcome == 1) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802BABD;
                Funcs.sub_802BC08(ctx); if (IsUnwinding && !TryResumeAt(0x802BABC)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Outcomes 0 and 1 both return 0 once their call finishes. Outcomes 2 and 3 return
            // their own number, so the caller cannot tell 0 from 1 by the result.
            if (outcome <= 1) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // movs r0, #0
                var zero = 0u;
                ctx.N = (int)zero < 0;
                ctx.Z = zero == 0;
                ctx.R0 = zero;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // movs r0, #2 / movs r0, #3
                var returnValue = (uint)outcome;
                ctx.N = (int)returnValue < 0;
                ctx.Z = returnValue == 0;
                ctx.R0 = returnValue;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // pop {r1}
            var sp_2 = ctx.R13;
            ctx.R1 = Memory.Read32(sp_2, 3039868208u);
            ctx.R13 = sp_2 + 4;
            // bx r1
            var value = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(value, (value & 1u) != 0);
            if ((value & ~1u) != section) {
                // 0x802BA8E + 62 = 0x802BACC, where sub_802BACC starts, so only targets inside
                // this routine's own body raise JumpError.
                if ((value & ~1u) - 0x802BA8Eu < 62u) {
                    throw JumpError("sub_802BA8C", 0x802BACA, value);
                }
                IndirectJump(ctx, value);
            }
        }

        /// <summary>
        /// If the slot at 0x203B2D4 holds 0, it only restores registers and returns. Otherwise it
        /// refills the record chosen by word 36 from the table at 0x80DFC18, calls
        /// ResetUnusedInputStruct and ShowWindows, hands the block to MemoryFree and writes 0 back
        /// to the slot. A second call after a complete one therefore finds 0 and does nothing. R0
        /// ends holding the popped return address, so no result value is produced.
        /// </summary>
        public static void sub_802BACC(RecompContext ctx) {
            var section = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            // push {r4, r5, lr}
            var sp = ctx.R13;
            var addr = sp - 12;
            Memory.Write32(addr, ctx.R4);
            Memory.Write32(addr + 4, ctx.R5);
            Memory.Write32(addr + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
            ctx.R13 = sp - 12;
            // ldr r4, =0x203b2d4
            ctx.R4 = 0x203B2D4;
            // ldr r2, [r4]
            ctx.R2 = Word(ctx.R4, 3491221527u);
            // cmp r2, #0
            var pointer = ctx.R2;
            var diff = pointer - 0u;
            ctx.N = (int)diff < 0;
            ctx.Z = diff == 0;
            ctx.C = pointer >= 0u;
            ctx.V = (int)((pointer ^ 0u) & (pointer ^ diff)) < 0;
            // An empty slot skips the whole body and goes straight to the epilogue.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // Word 36 of the block is the record index, and the shifts and adds compute R1 =
                // block + index × 24 + 40 without a multiply. For example, index 2 gives 4, then
                // 6, then 48, so R1 = block + 88, the third record. Index 0, the value sub_802B9FC
                // stores, selects offset 40. The index must stay between 0 and 3 for the write to
                // land on one of the four records.
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 1, 3, 4, 2);
                // ldr r0, [r2, #36]
                ctx.R0 = Word(ctx.R2 + 36, 403249161u);
                // lsls r1, r0, #1
                ctx.R1 = ctx.R0 << 1;
                // adds r1, r0
                ctx.R1 = ctx.R1 + ctx.R0;
                // lsls r1, #3
                ctx.R1 = ctx.R1 << 3;
                // adds r1, r2, r1
                ctx.R1 = ctx.R2 + ctx.R1;
                // adds r1, #40
                var windowBase = ctx.R1;
                var offset = 40u;
                var result = windowBase + offset;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                // C is set only if the record address wraps past 0xFFFFFFFF.
                ctx.C = result < windowBase;
                ctx.V = (int)((windowBase ^ result) & (offset ^ result)) < 0;
                ctx.R1 = result;
                // ldr r0, =0x80dfc18
                ctx.R0 = 0x80DFC18;
                // ldmia r0!, {r2, r3, r5}
                var src = ctx.R0;
                // Two three-word steps copy the 24 bytes of the 0x80DFC18 table over the chosen
                // record.
                ctx.R2 = Memory.Read32(src, 3358378028u);
                ctx.R3 = Memory.Read32(src + 4, 3358378028u);
                ctx.R5 = Memory.Read32(src + 8, 3358378028u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(src, 3);
                ctx.R0 = src + 12;
                // stmia r1!, {r2, r3, r5}
                var dst = ctx.R1;
                Memory.Write32(dst, ctx.R2);
                Memory.Write32(dst + 4, ctx.R3);
                Memory.Write32(dst + 8, ctx.R5);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(dst, 3);
                ctx.R1 = dst + 12;
                // ldmia r0!, {r2, r3, r5}
                var src_2 = ctx.R0;
                ctx.R2 = Memory.Read32(src_2, 4158191576u);
                ctx.R3 = Memory.Read32(src_2 + 4, 4158191576u);
                ctx.R5 = Memory.Read32(src_2 + 8, 4158191576u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(src_2, 3);
                ctx.R0 = src_2 + 12;
                // stmia r1!, {r2, r3, r5}
                var dst_2 = ctx.R1;
                Memory.Write32(dst_2, ctx.R2);
                Memory.Write32(dst_2 + 4, ctx.R3);
                Memory.Write32(dst_2 + 8, ctx.R5);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(dst_2, 3);
                ctx.R1 = dst_2 + 12;
                // Here ResetUnusedInputStruct receives R0 = 0x80DFC30 and R1 = record + 24, the
                // values the copy left behind.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802BAF1;
                Funcs.ResetUnusedInputStruct(ctx); if (IsUnwinding && !TryResumeAt(0x802BAF0)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                // ldr r0, [r4]
                ctx.R0 = Word(ctx.R4, 553722113u);
                // adds r0, #40
                var state = ctx.R0;
                // ShowWindows gets block + 40, 1 and 1, the same arguments as in sub_802B9FC.
                var offset_2 = 40u;
                var result_2 = state + offset_2;
                ctx.C = result_2 < state;
                ctx.V = (int)((state ^ result_2) & (offset_2 ^ result_2)) < 0;
                ctx.R0 = result_2;
                // movs r1, #1
                ctx.R1 = 1;
                // movs r2, #1
                var count = 1u;
                ctx.N = (int)count < 0;
                ctx.Z = count == 0;
                ctx.R2 = count;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802BAFD;
                Funcs.ShowWindows(ctx); if (IsUnwinding && !TryResumeAt(0x802BAFC)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // ldr r0, [r4]
                ctx.R0 = Word(ctx.R4, 4235590773u);
                // MemoryFree receives the block pointer read again from the slot. The slot is
                // zeroed only after that call returns, so if unwinding cuts the method short at
                // the call, the slot still holds the address.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802BB03;
                Funcs.MemoryFree(ctx); if (IsUnwinding && !TryResumeAt(0x802BB02)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // movs r0, #0
                var zero = 0u;
                ctx.N = (int)zero < 0;
                ctx.Z = zero == 0;
                ctx.R0 = zero;
                // str r0, [r4]
                Memory.Write32(ctx.R4, ctx.R0);
            }
            // The epilogue pops R4 and R5, then pops the saved LR into R0 for the bx.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // pop {r4, r5}
            var sp_2 = ctx.R13;
            ctx.R4 = Memory.Read32(sp_2, 1191200512u);
            ctx.R5 = Memory.Read32(sp_2 + 4, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_2, 2);
            ctx.R13 = sp_2 + 8;
            // pop {r0}
            var sp_3 = ctx.R13;
            ctx.R0 = Memory.Read32(sp_3, 3000283860u);
            ctx.R13 = sp_3 + 4;
            // bx r0
            var value = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(value, (value & 1u) != 0);
            if ((value & ~1u) != section) {
                // 0x802BACE + 70 = 0x802BB14, the address of sub_802BB14, so the JumpError range
                // covers exactly this routine's body after its first instruction.
                if ((value & ~1u) - 0x802BACEu < 70u) {
                    throw JumpError("sub_802BACC", 0x802BB0A, value);
                }
                IndirectJump(ctx, value);
            }
        }
    }
}
