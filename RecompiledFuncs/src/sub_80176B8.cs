/*
 * Three routines work on one structure whose address is read as a word from 0x203B208 (called base
 * here), writing a fixed set of words from base+36 to base+56. sub_80176B8 and sub_8017758 follow
 * the same path: save R4–R7 and the return address, pass the area at base+0x4C to MemoryFill16,
 * write the fields, scan two halfword flags at base+0x4C and base+0x4E against the matching slot
 * words at base+0x28 and base+0x30, then restore registers and return. They differ only in the
 * table word and count they store, and in the field they check and set: base+0x1C or base+0x20.
 * sub_80177F8 only writes the fields and returns through R14. All three add their cost to
 * AGBModern.Scheduler.Cycles and let Recomp.HandleEvents run once Cycles reaches NextEvent.
 */
namespace RecompiledFuncs;

using LibRecomp;

public static partial class Funcs {

    public static partial class Original {

        /// <summary>
        /// Leaves base+0x1C alone when some slot i with a zero halfword flag at base+0x4C+2i
        /// already holds that value in its word at base+0x28+8i. Otherwise it copies the word of
        /// the first zero-flag slot into base+0x1C, and leaves the field unchanged if both flags
        /// are nonzero. Example: after setup the slot words are 2 and 6, so with flag 0 zero and
        /// base+0x1C = 2 the first scan exits at once.
        /// </summary>
        public static void sub_80176B8(RecompContext ctx) {
            // The entry return address with bit 0 cleared, used at exit to tell a normal return
            // from a jump elsewhere.
            uint __expectedLR = ctx.R14 & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 2, 0);
            // Pending scheduler events run here, before any state is changed, whenever the accrued
            // cycle count has reached the next event time.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Pushes R4–R7 and R14 as five words below SP, with R4 at the lowest address, and
            // lowers SP by 20 so the exit can pop them in the same order.
            uint __origSP = ctx.R13;
            uint __addr = __origSP - 20;
            AGBModern.Memory.Write32(__addr, ctx.R4);
            AGBModern.Memory.Write32(__addr + 4, ctx.R5);
            AGBModern.Memory.Write32(__addr + 8, ctx.R6);
            AGBModern.Memory.Write32(__addr + 12, ctx.R7);
            AGBModern.Memory.Write32(__addr + 16, ctx.R14);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 5);
            ctx.R13 = __origSP - 20;
            // R4 holds 0x203B208 across the MemoryFill16 call, and the base pointer is read from
            // it again afterwards rather than kept in R0–R3.
            ctx.R4 = 0x203B208;
            ctx.R0 = Loads.Word(ctx.R4, 0x21002100);
            uint __op0 = ctx.R0;
            uint __op1 = 0x4C;
            // The add writes C and V into ctx; N and Z are set just after from the constant 10
            // instead.
            uint __result = __op0 + __op1;
            ctx.C = __result < __op0;
            ctx.V = (int)((__op0 ^ __result) & (__op1 ^ __result)) < 0;
            ctx.R0 = __result;
            ctx.R1 = 0x0;
            uint __op2 = 0xA;
            ctx.N = (int)__op2 < 0;
            ctx.Z = __op2 == 0;
            ctx.R2 = __op2;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to the address after the call with bit 0 set; the unwind check below
            // resumes at that address with bit 0 clear.
            ctx.R14 = 0x80176C9;
            // MemoryFill16 receives R0 = base+0x4C, R1 = 0 and R2 = 10 as its arguments.
            MemoryFill16(ctx);
            // If an unwind is in progress and TryResumeAt cannot continue here, the routine
            // returns at once, skipping the field writes and the register restore.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80176C8)) return;
            AGBModern.Scheduler.Cycles += 5 + CPUTiming.ROMFetch(6, 5, 6, 5, 3);
            // The base pointer is reread from 0x203B208 into R3.
            ctx.R3 = Loads.Word(ctx.R4, 0x48164816);
            ctx.R2 = 0x0;
            // base+36 and base+44 get words read from 0x80D4958 and 0x80D4970, while base+40 and
            // base+48 get 2 and 6. These +40 and +48 words are the slot words the scan compares
            // against.
            ctx.R0 = 0x80D4958;
            ctx.R0 = Loads.Word(ctx.R0, 0x20022002);
            AGBModern.Memory.Write32(ctx.R3 + 36, ctx.R0);
            ctx.R0 = 0x2;
            AGBModern.Memory.Write32(ctx.R3 + 40, ctx.R0);
            ctx.R1 = 0x1;
            ctx.R0 = 0x80D4970;
            ctx.R0 = Loads.Word(ctx.R0, 0x20062006);
            AGBModern.Memory.Write32(ctx.R3 + 44, ctx.R0);
            ctx.R0 = 0x6;
            AGBModern.Memory.Write32(ctx.R3 + 48, ctx.R0);
            ctx.R6 = 0x2;
            // base+52 gets 0 from R2 and base+56 gets 1 from R1.
            AGBModern.Memory.Write32(ctx.R3 + 52, ctx.R2);
            AGBModern.Memory.Write32(ctx.R3 + 56, ctx.R1);
            ctx.R5 = 0x0;
            // Scan setup: R12 keeps base, R3 walks the slot words from base+0x28 in 8-byte steps,
            // R2 walks the halfword flags from base+0x4C in 2-byte steps, and R5 counts slots up
            // to R6 = 2.
            ctx.R12 = ctx.R3;
            ctx.R3 = (ctx.R3 + 0x28);
            ctx.R2 = ctx.R12;
            ctx.R2 = (ctx.R2 + 0x4C);
        loop0:
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // A nonzero flag skips the slot; a zero flag leads to comparing that slot's word with
            // base+0x1C.
            ctx.R0 = Loads.Halfword(ctx.R2, 0xD104D104);
            ctx.Z = ctx.R0 == 0;
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto next0;
            }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
            ctx.R1 = Loads.Word(ctx.R3, 0x69F869F8);
            ctx.R7 = ctx.R12;
            ctx.R0 = Loads.Word(ctx.R7 + 0x1C, 0xD027D027);
            {
                uint __cmp0 = ctx.R1;
                uint __cmp1 = ctx.R0;
                uint __cr = __cmp0 - __cmp1;
                ctx.N = (int)__cr < 0; ctx.Z = __cr == 0; ctx.C = __cmp0 >= __cmp1; ctx.V = (int)((__cmp0 ^ __cmp1) & (__cmp0 ^ __cr)) < 0;
            }
            // A match means base+0x1C already holds the word of a zero-flag slot, so nothing is
            // written and the routine goes straight to the exit.
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto end;
            }
        next0:
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R3 = (ctx.R3 + 0x8);
            ctx.R2 = (ctx.R2 + 0x2);
            ctx.R5 = (ctx.R5 + 0x1);
            {
                uint __op10 = ctx.R5, __op3 = ctx.R6;
                uint __result2 = __op10 - __op3;
                ctx.N = (int)__result2 < 0; ctx.V = (int)((__op10 ^ __op3) & (__op10 ^ __result2)) < 0;
            }
            // N != V after R5 − R6 is the signed R5 < R6 test, so slots 0 and 1 are visited and
            // the loop ends with R5 = 2.
            if (ctx.N != ctx.V) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto loop0;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // A second pass restarts at slot 0 to find the first zero flag. The signed R5 >= R6
            // test jumps to the exit; with R5 = 0 and R6 = 2 it falls through.
            ctx.R5 = 0x0;
            {
                uint __op4 = ctx.R5, __op5 = ctx.R6;
                uint __result3 = __op4 - __op5;
                ctx.N = (int)__result3 < 0; ctx.Z = __result3 == 0; ctx.C = __op4 >= __op5; ctx.V = (int)((__op4 ^ __op5) & (__op4 ^ __result3)) < 0;
            }
            if (ctx.N == ctx.V) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto skip2;
            }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
            // Slot 0 is checked here with base reloaded into R1; a zero flag copies the word at
            // base+0x28 into base+0x1C and exits.
            ctx.R1 = Loads.Word(ctx.R4, 0x304C304C);
            ctx.R0 = ctx.R1;
            ctx.R0 = (ctx.R0 + 0x4C);
            ctx.R0 = Loads.Halfword(ctx.R0, 0xD108D108);
            {
                uint __cmp2 = ctx.R0, __cmp3 = 0;
                uint __cr2 = __cmp2 - __cmp3;
                ctx.N = (int)__cr2 < 0; ctx.Z = __cr2 == 0; ctx.C = __cmp2 >= __cmp3; ctx.V = (int)((__cmp2 ^ __cmp3) & (__cmp2 ^ __cr2)) < 0;
            }
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto loop1;
            }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            ctx.R0 = Loads.Word(ctx.R1 + 0x28, 0xE016E016);
            AGBModern.Memory.Write32(ctx.R1 + 0x1C, ctx.R0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto end;
        loop1:
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // loop1 moves to the next slot and exits with base+0x1C unchanged once R5 reaches 2,
            // that is, when no flag was zero.
            ctx.R5 = (ctx.R5 + 0x1);
            {
                uint __op6 = ctx.R5, __op7 = ctx.R6;
                uint __result4 = __op6 - __op7;
                ctx.N = (int)__result4 < 0; ctx.Z = __result4 == 0; ctx.C = __op6 >= __op7; ctx.V = (int)((__op6 ^ __op7) & (__op6 ^ __result4)) < 0;
            }
            if (ctx.N == ctx.V) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto end;
            }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
            ctx.R2 = Loads.Word(ctx.R4, 0x1C111C11);
            // Offsets scale with R5: flags are 2 bytes apart and slot words 8 bytes apart. For
            // example, R5 = 1 reads the flag at base+0x4E and, at skip3, the word at base+0x30.
            ctx.R0 = ctx.R5 << 1;
            ctx.R1 = ctx.R2;
            ctx.R1 = (ctx.R1 + 0x4C);
            ctx.R1 = (ctx.R1 + ctx.R0);
            ctx.R0 = Loads.Halfword(ctx.R1, 0xD1F4D1F4);
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z) goto skip3;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto loop1;
        skip3:
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 0, 1, 1);
            ctx.R0 = ctx.R5 << 3;
            ctx.R1 = ctx.R2;
            ctx.R1 = (ctx.R1 + 0x28);
            {
                uint __op8 = ctx.R1, __op9 = ctx.R0;
                uint __result5 = __op8 + __op9;
                ctx.N = (int)__result5 < 0; ctx.Z = __result5 == 0;
                ctx.C = __result5 < __op8; ctx.V = (int)((__op8 ^ __result5) & (__op9 ^ __result5)) < 0;
                ctx.R1 = __result5;
            }
            ctx.R0 = Loads.Word(ctx.R1, 0xBCF0BCF0);
            // The chosen slot word becomes base+0x1C, and execution falls into the shared exit.
            AGBModern.Memory.Write32(ctx.R2 + 0x1C, ctx.R0);
        skip2:
        end:
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint __spAddr171 = ctx.R13;
            uint __spBase171 = __spAddr171;
            ctx.R4 = AGBModern.Memory.Read32(__spBase171, 0x47004700);
            ctx.R5 = AGBModern.Memory.Read32(__spBase171 + 4, 0x47004700);
            ctx.R6 = AGBModern.Memory.Read32(__spBase171 + 8, 0x47004700);
            ctx.R7 = AGBModern.Memory.Read32(__spBase171 + 12, 0x47004700);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__spBase171, 4);
            ctx.R13 = (__spAddr171 + 0x10);
            uint __spAddr172 = ctx.R13;
            uint __spBase172 = __spAddr172;
            ctx.R0 = AGBModern.Memory.Read32(__spBase172, 0xB5F0B5F0);
            ctx.R13 = (__spAddr172 + 4);
            {
                uint __jt = ctx.R0;
                AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(__jt, (__jt & 1) != 0);
                // A target equal to the caller's address ends the routine normally. Any other
                // target inside this routine's own address range raises Recomp.JumpError. A target
                // outside that range is handed to Recomp.IndirectJump, and the routine then
                // returns.
                if ((__jt & ~1u) != __expectedLR) {
                    if ((__jt & ~1u) >= 0x80176BAu && (__jt & ~1u) <= 0x8017756u) throw Recomp.JumpError("sub_80176B8", 0x8017756u, __jt);
                    Recomp.IndirectJump(ctx, __jt);
                    return;
                }
            }
            return;
        }

        /// <summary>
        /// Takes the same steps and exits as sub_80176B8, but its setup stores the word from
        /// 0x80D4964 and the count 3 at base+36 and base+40. Its scan also checks and sets
        /// base+0x20 instead of base+0x1C. The slot words it compares against are therefore 3 and
        /// 6.
        /// </summary>
        public static void sub_8017758(RecompContext ctx) {
            uint __expectedLR = ctx.R14 & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 2, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint __origSP = ctx.R13;
            uint __addr = __origSP - 20;
            AGBModern.Memory.Write32(__addr, ctx.R4);
            AGBModern.Memory.Write32(__addr + 4, ctx.R5);
            AGBModern.Memory.Write32(__addr + 8, ctx.R6);
            AGBModern.Memory.Write32(__addr + 12, ctx.R7);
            AGBModern.Memory.Write32(__addr + 16, ctx.R14);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 5);
            ctx.R13 = __origSP - 20;
            ctx.R4 = 0x203B208;
            ctx.R0 = Loads.Word(ctx.R4, 0x21002100);
            uint __op0 = ctx.R0;
            uint __op1 = 0x4C;
            uint __result = __op0 + __op1;
            ctx.C = __result < __op0;
            ctx.V = (int)((__op0 ^ __result) & (__op1 ^ __result)) < 0;
            ctx.R0 = __result;
            ctx.R1 = 0x0;
            uint __op2 = 0xA;
            ctx.N = (int)__op2 < 0;
            ctx.Z = __op2 == 0;
            ctx.R2 = __op2;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8017769;
            MemoryFill16(ctx);
            // The resume address given to TryResumeAt matches the return address put in R14 above,
            // with bit 0 cleared.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8017768)) return;
            AGBModern.Scheduler.Cycles += 5 + CPUTiming.ROMFetch(6, 5, 6, 5, 3);
            ctx.R3 = Loads.Word(ctx.R4, 0x48164816);
            ctx.R2 = 0x0;
            ctx.R0 = 0x80D4964;
            ctx.R0 = Loads.Word(ctx.R0, 0x20032003);
            // Only the +36 word and the +40 count differ from sub_80176B8; the +44, +48, +52 and
            // +56 writes are the same.
            AGBModern.Memory.Write32(ctx.R3 + 36, ctx.R0);
            ctx.R0 = 0x3;
            AGBModern.Memory.Write32(ctx.R3 + 40, ctx.R0);
            ctx.R1 = 0x1;
            ctx.R0 = 0x80D4970;
            ctx.R0 = Loads.Word(ctx.R0, 0x20062006);
            AGBModern.Memory.Write32(ctx.R3 + 44, ctx.R0);
            ctx.R0 = 0x6;
            AGBModern.Memory.Write32(ctx.R3 + 48, ctx.R0);
            ctx.R6 = 0x2;
            AGBModern.Memory.Write32(ctx.R3 + 52, ctx.R2);
            AGBModern.Memory.Write32(ctx.R3 + 56, ctx.R1);
            ctx.R5 = 0x0;
            ctx.R12 = ctx.R3;
            ctx.R3 = (ctx.R3 + 0x28);
            ctx.R2 = ctx.R12;
            ctx.R2 = (ctx.R2 + 0x4C);
        loop0:
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R0 = Loads.Halfword(ctx.R2, 0xD104D104);
            ctx.Z = ctx.R0 == 0;
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto next0;
            }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
            ctx.R1 = Loads.Word(ctx.R3, 0x6A386A38);
            ctx.R7 = ctx.R12;
            // The field compared here is base+0x20, so a zero-flag slot whose word equals
            // base+0x20 ends the routine with no write.
            ctx.R0 = Loads.Word(ctx.R7 + 0x20, 0xD027D027);
            {
                uint __cmp0 = ctx.R1;
                uint __cmp1 = ctx.R0;
                uint __cr = __cmp0 - __cmp1;
                ctx.N = (int)__cr < 0; ctx.Z = __cr == 0; ctx.C = __cmp0 >= __cmp1; ctx.V = (int)((__cmp0 ^ __cmp1) & (__cmp0 ^ __cr)) < 0;
            }
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto end;
            }
        next0:
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R3 = (ctx.R3 + 0x8);
            ctx.R2 = (ctx.R2 + 0x2);
            ctx.R5 = (ctx.R5 + 0x1);
            {
                uint __op10 = ctx.R5, __op3 = ctx.R6;
                uint __result2 = __op10 - __op3;
                ctx.N = (int)__result2 < 0; ctx.V = (int)((__op10 ^ __op3) & (__op10 ^ __result2)) < 0;
            }
            if (ctx.N != ctx.V) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto loop0;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R5 = 0x0;
            {
                uint __op4 = ctx.R5, __op5 = ctx.R6;
                uint __result3 = __op4 - __op5;
                ctx.N = (int)__result3 < 0; ctx.Z = __result3 == 0; ctx.C = __op4 >= __op5; ctx.V = (int)((__op4 ^ __op5) & (__op4 ^ __result3)) < 0;
            }
            if (ctx.N == ctx.V) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto skip2;
            }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
            ctx.R1 = Loads.Word(ctx.R4, 0x304C304C);
            ctx.R0 = ctx.R1;
            ctx.R0 = (ctx.R0 + 0x4C);
            ctx.R0 = Loads.Halfword(ctx.R0, 0xD108D108);
            {
                uint __cmp2 = ctx.R0, __cmp3 = 0;
                uint __cr2 = __cmp2 - __cmp3;
                ctx.N = (int)__cr2 < 0; ctx.Z = __cr2 == 0; ctx.C = __cmp2 >= __cmp3; ctx.V = (int)((__cmp2 ^ __cmp3) & (__cmp2 ^ __cr2)) < 0;
            }
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto loop1;
            }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            ctx.R0 = Loads.Word(ctx.R1 + 0x28, 0xE016E016);
            // With slot 0's flag zero, its word at base+0x28 is copied into base+0x20.
            AGBModern.Memory.Write32(ctx.R1 + 0x20, ctx.R0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto end;
        loop1:
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R5 = (ctx.R5 + 0x1);
            {
                uint __op6 = ctx.R5, __op7 = ctx.R6;
                uint __result4 = __op6 - __op7;
                ctx.N = (int)__result4 < 0; ctx.Z = __result4 == 0; ctx.C = __op6 >= __op7; ctx.V = (int)((__op6 ^ __op7) & (__op6 ^ __result4)) < 0;
            }
            if (ctx.N == ctx.V) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto end;
            }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
            ctx.R2 = Loads.Word(ctx.R4, 0x1C111C11);
            ctx.R0 = ctx.R5 << 1;
            ctx.R1 = ctx.R2;
            ctx.R1 = (ctx.R1 + 0x4C);
            ctx.R1 = (ctx.R1 + ctx.R0);
            ctx.R0 = Loads.Halfword(ctx.R1, 0xD1F4D1F4);
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z) goto skip3;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto loop1;
        skip3:
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 0, 1, 1);
            ctx.R0 = ctx.R5 << 3;
            ctx.R1 = ctx.R2;
            ctx.R1 = (ctx.R1 + 0x28);
            {
                uint __op8 = ctx.R1, __op9 = ctx.R0;
                uint __result5 = __op8 + __op9;
                ctx.N = (int)__result5 < 0; ctx.Z = __result5 == 0;
                ctx.C = __result5 < __op8; ctx.V = (int)((__op8 ^ __result5) & (__op9 ^ __result5)) < 0;
                ctx.R1 = __result5;
            }
            ctx.R0 = Loads.Word(ctx.R1, 0xBCF0BCF0);
            // The first zero-flag slot found by loop1 supplies the new base+0x20.
            AGBModern.Memory.Write32(ctx.R2 + 0x20, ctx.R0);
        skip2:
        end:
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint __spAddr171 = ctx.R13;
            uint __spBase171 = __spAddr171;
            ctx.R4 = AGBModern.Memory.Read32(__spBase171, 0x47004700);
            ctx.R5 = AGBModern.Memory.Read32(__spBase171 + 4, 0x47004700);
            ctx.R6 = AGBModern.Memory.Read32(__spBase171 + 8, 0x47004700);
            ctx.R7 = AGBModern.Memory.Read32(__spBase171 + 12, 0x47004700);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__spBase171, 4);
            ctx.R13 = (__spAddr171 + 0x10);
            uint __spAddr172 = ctx.R13;
            uint __spBase172 = __spAddr172;
            ctx.R0 = AGBModern.Memory.Read32(__spBase172, 0x48084808);
            ctx.R13 = (__spAddr172 + 4);
            {
                uint __jt = ctx.R0;
                AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(__jt, (__jt & 1) != 0);
                // Same exit rule as the first routine, checked against this routine's own address
                // range.
                if ((__jt & ~1u) != __expectedLR) {
                    if ((__jt & ~1u) >= 0x801775Au && (__jt & ~1u) <= 0x80177F6u) throw Recomp.JumpError("sub_8017758", 0x80177F6u, __jt);
                    Recomp.IndirectJump(ctx, __jt);
                    return;
                }
            }
            return;
        }

        /// <summary>
        /// Writes base+36 as the word at 0x80D4920, base+40 as 4, base+44 as the word at 0x80D4928,
        /// base+48 as 5, base+52 as 0 and base+56 as 1, with no stack frame and no scan. It changes
        /// only R0–R3 and the N and Z flags, and returns through R14 directly.
        /// </summary>
        public static void sub_80177F8(RecompContext ctx) {
            uint __expectedLR = ctx.R14 & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += 6 + CPUTiming.ROMFetch(3, 5, 5, 7, 3);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // R0 first holds 0x203B208 to read base into R1, then is reused for each value stored.
            ctx.R0 = 0x203B208;
            ctx.R1 = Loads.Word(ctx.R0, 0x48084808);
            ctx.R3 = 0x0;
            ctx.R0 = 0x80D4920;
            ctx.R0 = Loads.Word(ctx.R0, 0x20042004);
            AGBModern.Memory.Write32(ctx.R1 + 36, ctx.R0);
            ctx.R0 = 0x4;
            AGBModern.Memory.Write32(ctx.R1 + 40, ctx.R0);
            ctx.R2 = 0x1;
            ctx.R0 = 0x80D4928;
            ctx.R0 = Loads.Word(ctx.R0, 0x20052005);
            AGBModern.Memory.Write32(ctx.R1 + 44, ctx.R0);
            uint __stv1 = 0x5, __literal2 = __stv1;
            // N and Z take the flags of the value 5 moved into R0 before it is stored at base+48.
            ctx.N = (int)__literal2 < 0; ctx.Z = __literal2 == 0; ctx.R0 = __literal2;
            AGBModern.Memory.Write32(ctx.R1 + 48, ctx.R0);
            AGBModern.Memory.Write32(ctx.R1 + 52, ctx.R3);
            AGBModern.Memory.Write32(ctx.R1 + 56, ctx.R2);
            // The return target is R14 itself, checked against the entry value with the same rule
            // as the other two routines.
            uint __jt = ctx.R14;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(__jt, (__jt & 1) != 0);
            if ((__jt & ~1u) != __expectedLR) {
                if ((__jt & ~1u) >= 0x80177FAu && (__jt & ~1u) <= 0x8017826u) throw Recomp.JumpError("sub_80177F8", 0x8017818u, __jt);
                Recomp.IndirectJump(ctx, __jt);
                return;
            }
            return;
        }
    }
}
