/*
 * Runs two Thumb routines as C# over the shared RecompContext registers, emulated Memory and the
 * Scheduler cycle counter, charging cycles as each step runs. In BlastSeedItemAction, the low byte
 * of r2 picks the path. When it is nonzero, the routine works on the r1 value directly. When it is
 * zero, it passes r0 to sub_8042520 and sub_80696FC and works on what the latter returns, or only
 * shows a message if that is zero. Both working paths pick a ROM halfword by a flag byte, may call
 * EndFrozenClassStatus, then call sub_806F370 with six stack words. sub_80487CC forwards r0–r3 to
 * sub_8078B5C with one stack word of 1.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void BlastSeedItemAction(RecompContext ctx) {
            // Keeps the caller's return address with the Thumb bit cleared before any bl
            // overwrites R14; the epilogue compares the popped target against it to tell a plain
            // return from a redirected one.
            var lrBefore = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 2, 2, 0, 0);
            // Pending scheduler events are serviced at entry, before any register or memory is
            // touched.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // push {r4-r7, lr}
            var sp = ctx.R13;
            // Stores R4 lowest and R14 highest, matching Thumb push order, so the later pop
            // {r4-r7} and pop {r0} read them back from the same slots.
            Memory.Write32(sp - 20, ctx.R4); Memory.Write32(sp - 16, ctx.R5); Memory.Write32(sp - 12, ctx.R6); Memory.Write32(sp - 8, ctx.R7); Memory.Write32(sp - 4, ctx.R14);
            // The five stores are consecutive, so SequentialSaving is taken back off the cycle
            // count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp - 20, 5);
            ctx.R13 = sp - 20;
            // mov r7, r8
            ctx.R7 = ctx.R8;
            // push {r7}
            var sp2 = ctx.R13;
            // Saves the caller's r8, copied into R7 just above, below the pushed block; the
            // epilogue's pop {r3} and mov r8, r3 restore it.
            Memory.Write32(sp2 - 4, ctx.R7);
            // sub sp, #0x1c
            ctx.R13 = sp2 - 4;
            // Reserves 28 bytes: six words at sp..sp+0x14 filled before each sub_806F370 call,
            // plus a spare word at sp+24 whose address goes in the first of them.
            ctx.R13 = ctx.R13 - 28;
            // mov r4, r0
            ctx.R4 = ctx.R0;
            // mov r7, r1
            ctx.R7 = ctx.R1;
            // lsl r2, r2, #0x18
            ctx.R2 = ctx.R2 << 24;
            // cmp r2, #0
            var cmp1 = ctx.R2;
            // The shift by 24 keeps only the low byte of r2: r2 = 0x100 gives 0 and takes the else
            // branch, while r2 = 0x101 gives 0x01000000 and takes this one.
            ctx.Z = cmp1 == 0u;
            if (!ctx.Z) {
                // ldr r5, [r7, #0x70]
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(3, 2, 2, 3, 2);
                // R5 keeps the word at R7+0x70; its byte at +0xB0 later decides whether
                // EndFrozenClassStatus runs.
                ctx.R5 = Loads.Word(ctx.R7 + 0x70, 0x68006800u);
                // Reads a pointer stored at 0x203B418 and tests the byte 0x675 past it; that byte
                // chooses which ROM halfword becomes R6 and whether a message is shown first.
                ctx.R0 = 0x203B418u;
                // ldr r0, [r0]
                ctx.R0 = Loads.Word(ctx.R0, 0x18401840u);
                ctx.R1 = 0x675u;
                // add r0, r0, r1
                ctx.R0 = ctx.R0 + ctx.R1;
                // ldrb r0, [r0]
                ctx.R0 = Memory.Read8(ctx.R0, 0xD012D012u);
                // cmp r0, #0
                var cmp = ctx.R0;
                ctx.Z = cmp == 0u;
                // Flag byte set: R6 comes from 0x80F4FA8, and TryDisplayDungeonLoggableMessage3
                // gets r0 = R4, r1 = R7 and r2 = the word at 0x80FEAE8.
                if (!ctx.Z) {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 2, 2, 2);
                    ctx.R0 = 0x80F4FA8u;
                    ctx.R1 = 0u;
                    // R6 is loaded before the call so it is still available for sub_806F370
                    // afterwards, since r4–r7 are kept across calls by the ARM calling convention.
                    ctx.R6 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x68026802u);
                    ctx.R0 = 0x80FEAE8u;
                    // ldr r2, [r0]
                    ctx.R2 = Loads.Word(ctx.R0, 0x1C391C39u);
                    // mov r0, r4
                    ctx.R0 = ctx.R4;
                    // add r1, r7, #0
                    var addSrc1 = ctx.R7;
                    var add2 = addSrc1 + 0u;
                    ctx.N = (int)add2 < 0;
                    ctx.Z = add2 == 0u;
                    ctx.C = add2 < addSrc1;
                    // Adding zero leaves the value unchanged, so C and V always come out false and
                    // N and Z just reflect R7.
                    ctx.V = (int)((addSrc1 ^ add2) & (0u ^ add2)) < 0;
                    ctx.R1 = add2;
                    // bl TryDisplayDungeonLoggableMessage3
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R14 gets the return address with bit 0 set for Thumb state, while
                    // TryResumeAt takes the even address of the same instruction.
                    ctx.R14 = 0x80486D1u;
                    TryDisplayDungeonLoggableMessage3_Async(ctx);
                    // If the callee is unwinding and resuming here fails, the routine returns at
                    // once, skipping its epilogue, so R13 and the saved registers are not
                    // restored.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80486D0u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 0, 2);
                    // Flag byte clear: R6 comes from 0x80F4FA4 instead, and no message is shown.
                    ctx.R0 = 0x80F4FA4u;
                    ctx.R1 = 0u;
                    ctx.R6 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x30B030B0u);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R5;
                // add r0, #0xb0
                var add5 = ctx.R0 + 176;
                ctx.R0 = add5;
                // ldrb r0, [r0]
                ctx.R0 = Memory.Read8(ctx.R0, 0xD103D103u);
                // cmp r0, #1
                var cmp7 = ctx.R0 - 1;
                // EndFrozenClassStatus runs only when the byte at R5+0xB0 is exactly 1, with r0 =
                // R4 and r1 = R7; 0, 2 or any other value skips it.
                ctx.Z = cmp7 == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R4;
                    // add r1, r7, #0
                    var addSrc9 = ctx.R7;
                    var add9 = addSrc9 + 0u;
                    ctx.N = (int)add9 < 0;
                    ctx.Z = add9 == 0u;
                    ctx.C = add9 < addSrc9;
                    ctx.V = (int)((addSrc9 ^ add9) & (0u ^ add9)) < 0;
                    ctx.R1 = add9;
                    // bl EndFrozenClassStatus
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80486FDu;
                    EndFrozenClassStatus(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80486FCu)) return;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 3, 2, 5, 0);
                // Fills the six stack words: [sp] = the address of the spare word at sp+24, [sp+4]
                // = 0, [sp+8] = 0x216, and three more zeros at 0xC, 0x10 and 0x14.
                ctx.R0 = ctx.R13 + 24;
                Memory.Write32(ctx.R13, ctx.R0);
                // mov r1, #0
                ctx.R1 = 0u;
                Memory.Write32(ctx.R13 + 4, ctx.R1);
                ctx.R0 = 0x216u;
                Memory.Write32(ctx.R13 + 8, ctx.R0);
                // str r1, [sp, #0xc]
                Memory.Write32(ctx.R13 + 0xC, ctx.R1);
                // str r1, [sp, #0x10]
                Memory.Write32(ctx.R13 + 0x10, ctx.R1);
                // str r1, [sp, #0x14]
                Memory.Write32(ctx.R13 + 0x14, ctx.R1);
                // mov r0, r4
                ctx.R0 = ctx.R4;
                // mov r1, r7
                ctx.R1 = ctx.R7;
                // add r2, r6, #0
                var addSrc13 = ctx.R6;
                // This add sets only C and V; N and Z come from the mov of 1 that follows.
                var add13 = addSrc13 + 0u;
                ctx.C = add13 < addSrc13;
                ctx.V = (int)((addSrc13 ^ add13) & (0u ^ add13)) < 0;
                ctx.R2 = add13;
                // mov r3, #1
                var mov3 = 1u;
                ctx.N = (int)mov3 < 0;
                ctx.Z = mov3 == 0u;
                ctx.R3 = mov3;
                // bl sub_806F370
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // sub_806F370 is entered with r0 = R4, r1 = R7, r2 = R6 and r3 = 1, on top of the
                // six stack words.
                ctx.R14 = 0x804871Bu;
                sub_806F370_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804871Au)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // Zero low byte: R4 goes to sub_8042520 and then to sub_80696FC, and the r0 result
                // of the second call becomes R5.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // add r0, r4, #0
                var addSrc20 = ctx.R4;
                var add20 = addSrc20 + 0u;
                ctx.N = (int)add20 < 0;
                ctx.Z = add20 == 0u;
                ctx.C = add20 < addSrc20;
                ctx.V = (int)((addSrc20 ^ add20) & (0u ^ add20)) < 0;
                ctx.R0 = add20;
                // bl sub_8042520
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x804872Bu;
                sub_8042520(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804872Au)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // add r0, r4, #0
                var addSrc21 = ctx.R4;
                var add21 = addSrc21 + 0u;
                ctx.N = (int)add21 < 0;
                ctx.Z = add21 == 0u;
                ctx.C = add21 < addSrc21;
                ctx.V = (int)((addSrc21 ^ add21) & (0u ^ add21)) < 0;
                ctx.R0 = add21;
                // bl sub_80696FC
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8048731u;
                sub_80696FC(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8048730u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // mov r5, r0
                ctx.R5 = ctx.R0;
                // cmp r5, #0
                var cmp22 = ctx.R5;
                ctx.Z = cmp22 == 0u;
                // R5 = 0: only a message is shown, with r2 taken from 0x80FDBA0, and sub_806F370
                // is not called on this branch.
                if (ctx.Z) {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 0x80FDBA0u;
                    // ldr r2, [r0]
                    ctx.R2 = Loads.Word(ctx.R0, 0x1C391C39u);
                    // mov r0, r4
                    ctx.R0 = ctx.R4;
                    // add r1, r7, #0
                    var addSrc23 = ctx.R7;
                    var add23 = addSrc23 + 0u;
                    ctx.N = (int)add23 < 0;
                    ctx.Z = add23 == 0u;
                    ctx.C = add23 < addSrc23;
                    ctx.V = (int)((addSrc23 ^ add23) & (0u ^ add23)) < 0;
                    ctx.R1 = add23;
                    // bl TryDisplayDungeonLoggableMessage3
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8048743u;
                    TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8048742u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // ldr r1, [r5, #0x70]
                    Scheduler.Cycles += 5 + CPUTiming.ROMFetch(3, 2, 3, 2, 3);
                    // Nonzero R5: R8 takes the word at R5+0x70, the role R5 had on the other path,
                    // which is why the prologue saved r8.
                    ctx.R1 = Loads.Word(ctx.R5 + 0x70, 0x48084808u);
                    // mov r8, r1
                    ctx.R8 = ctx.R1;
                    ctx.R0 = 0x203B418u;
                    // ldr r0, [r0]
                    ctx.R0 = Loads.Word(ctx.R0, 0x18401840u);
                    ctx.R1 = 0x675u;
                    // add r0, r0, r1
                    ctx.R0 = ctx.R0 + ctx.R1;
                    // ldrb r0, [r0]
                    ctx.R0 = Memory.Read8(ctx.R0, 0xD012D012u);
                    // cmp r0, #0
                    var cmp24 = ctx.R0;
                    ctx.Z = cmp24 == 0u;
                    // Same flag test as the first path, but the halfwords come from 0x80F4FAA or
                    // 0x80F4FA6, two bytes above that path's pair.
                    if (!ctx.Z) {
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 2, 2, 2);
                        ctx.R0 = 0x80F4FAAu;
                        ctx.R1 = 0u;
                        ctx.R6 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x68026802u);
                        ctx.R0 = 0x80FEAE8u;
                        // ldr r2, [r0]
                        ctx.R2 = Loads.Word(ctx.R0, 0x1C391C39u);
                        // mov r0, r4
                        ctx.R0 = ctx.R4;
                        // add r1, r7, #0
                        var addSrc25 = ctx.R7;
                        var add25 = addSrc25 + 0u;
                        ctx.N = (int)add25 < 0;
                        ctx.Z = add25 == 0u;
                        ctx.C = add25 < addSrc25;
                        ctx.V = (int)((addSrc25 ^ add25) & (0u ^ add25)) < 0;
                        ctx.R1 = add25;
                        // bl TryDisplayDungeonLoggableMessage3
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x804876Du;
                        TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804876Cu)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 0, 2);
                        ctx.R0 = 0x80F4FA6u;
                        ctx.R1 = 0u;
                        ctx.R6 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x30B030B0u);
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // mov r0, r8
                    ctx.R0 = ctx.R8;
                    // add r0, #0xb0
                    var add26 = ctx.R0 + 176;
                    ctx.R0 = add26;
                    // ldrb r0, [r0]
                    ctx.R0 = Memory.Read8(ctx.R0, 0xD103D103u);
                    // cmp r0, #1
                    var cmp27 = ctx.R0 - 1;
                    ctx.Z = cmp27 == 0u;
                    // Here EndFrozenClassStatus gets R5 as r1, not R7.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R4;
                        // add r1, r5, #0
                        var addSrc28 = ctx.R5;
                        var add28 = addSrc28 + 0u;
                        ctx.N = (int)add28 < 0;
                        ctx.Z = add28 == 0u;
                        ctx.C = add28 < addSrc28;
                        ctx.V = (int)((addSrc28 ^ add28) & (0u ^ add28)) < 0;
                        ctx.R1 = add28;
                        // bl EndFrozenClassStatus
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8048799u;
                        EndFrozenClassStatus(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8048798u)) return;
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    // Same six-word stack block as the first path, except that sub_806F370
                    // receives R5 as r1.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 3, 2, 5, 0);
                    ctx.R0 = ctx.R13 + 24;
                    Memory.Write32(ctx.R13, ctx.R0);
                    // mov r1, #0
                    ctx.R1 = 0u;
                    Memory.Write32(ctx.R13 + 4, ctx.R1);
                    ctx.R0 = 0x216u;
                    Memory.Write32(ctx.R13 + 8, ctx.R0);
                    // str r1, [sp, #0xc]
                    Memory.Write32(ctx.R13 + 0xC, ctx.R1);
                    // str r1, [sp, #0x10]
                    Memory.Write32(ctx.R13 + 0x10, ctx.R1);
                    // str r1, [sp, #0x14]
                    Memory.Write32(ctx.R13 + 0x14, ctx.R1);
                    // mov r0, r4
                    ctx.R0 = ctx.R4;
                    // mov r1, r5
                    ctx.R1 = ctx.R5;
                    // add r2, r6, #0
                    var addSrc29 = ctx.R6;
                    var add29 = addSrc29 + 0u;
                    ctx.C = add29 < addSrc29;
                    ctx.V = (int)((addSrc29 ^ add29) & (0u ^ add29)) < 0;
                    ctx.R2 = add29;
                    // mov r3, #1
                    var mov30 = 1u;
                    ctx.N = (int)mov30 < 0;
                    ctx.Z = mov30 == 0u;
                    ctx.R3 = mov30;
                    // bl sub_806F370
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80487B7u;
                    sub_806F370_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80487B6u)) return;
                }
            }
            // add sp, #0x1c
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            // Releases the 28-byte frame so R13 points at the saved r8 word.
            ctx.R13 = ctx.R13 + 28;
            // pop {r3}
            var sp9 = ctx.R13;
            // Thumb pop cannot load r8 directly, so it goes through R3 and is then moved across.
            ctx.R3 = Memory.Read32(sp9, 0xBCF0BCF0u);
            ctx.R13 = sp9 + 4;
            // mov r8, r3
            ctx.R8 = ctx.R3;
            // pop {r4-r7}
            var msp11 = ctx.R13;
            ctx.R4 = Memory.Read32(msp11, 0x47004700u);
            ctx.R5 = Memory.Read32(msp11 + 0x4, 0x47004700u);
            ctx.R6 = Memory.Read32(msp11 + 0x8, 0x47004700u);
            ctx.R7 = Memory.Read32(msp11 + 0xC, 0x47004700u);
            // The four pops are consecutive reads, so SequentialSaving is subtracted as in the
            // prologue.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(msp11, 4);
            ctx.R13 = msp11 + 16;
            // pop {r0}
            var msp14 = ctx.R13;
            // The saved R14 is popped into R0 and branched to, so R0 ends up holding the return
            // address, not a result.
            ctx.R0 = Memory.Read32(msp14, 0u);
            ctx.R13 = msp14 + 4;
            // bx r0
            var jmpTarget2 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jmpTarget2, (jmpTarget2 & 1u) != 0);
            // A target equal to the entry R14 is a plain return to the C# caller. A different
            // target between 0x804869E and 0x80487CB throws JumpError naming the bx at 0x80487C0.
            // Any other target goes to Recomp.IndirectJump.
            if ((jmpTarget2 & ~1u) != lrBefore) {
                if ((jmpTarget2 & ~1u) >= 0x804869Eu && (jmpTarget2 & ~1u) <= 0x80487CBu)
                    throw Recomp.JumpError("BlastSeedItemAction", 0x80487C0u, jmpTarget2);
                Recomp.IndirectJump(ctx, jmpTarget2);
            }
        }

        /// <summary>
        /// Calls sub_8078B5C with r0–r3 as received and one stack word set to 1, then returns.
        /// </summary>
        public static void sub_80487CC(RecompContext ctx) {
            var lrBefore = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 2, 3, 0, 0);
            // As in BlastSeedItemAction, due events run before the prologue.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // push {r4, lr}
            var sp = ctx.R13;
            // Only R4 and R14 are saved, because R4 is the sole register this routine changes
            // besides the stack pointer and r0.
            Memory.Write32(sp - 8, ctx.R4); Memory.Write32(sp - 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp - 8, 2);
            ctx.R13 = sp - 8;
            // sub sp, #4
            ctx.R13 = ctx.R13 - 4;
            // mov r4, #1
            var mov2 = 1u;
            ctx.N = (int)mov2 < 0;
            ctx.Z = mov2 == 0u;
            ctx.R4 = mov2;
            // str r4, [sp]
            var sp2 = ctx.R13;
            // After the 4-byte reserve, [sp] holds 1, the top stack word when sub_8078B5C is
            // entered.
            Memory.Write32(sp2, ctx.R4);
            // bl sub_8078b5c
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The odd value 0x80487D9 is the Thumb return address; resuming uses the even
            // 0x80487D8.
            ctx.R14 = 0x80487D9u;
            sub_8078B5C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80487D8u)) return;
            // Nothing after the call depends on registers the callee may change, so the frame is
            // simply released.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // add sp, #4
            ctx.R13 = ctx.R13 + 4;
            // pop {r4}
            var sp3 = ctx.R13;
            var sp4 = sp3;
            ctx.R4 = Memory.Read32(sp4, 0x47004700u);
            ctx.R13 = sp3 + 4;
            // pop {r0}
            var sp5 = ctx.R13;
            // Popping the return address into R0 replaces whatever sub_8078B5C left in R0.
            ctx.R0 = Memory.Read32(sp5, 0xB5F0B5F0u);
            ctx.R13 = sp5 + 4;
            var jmpTarget3 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jmpTarget3, (jmpTarget3 & 1u) != 0);
            if ((jmpTarget3 & ~1u) != lrBefore) {
                // Same return check as above, with 0x80487CE–0x80487DF as the range that throws
                // and 0x80487DE as the bx site named in the error.
                if ((jmpTarget3 & ~1u) >= 0x80487CEu && (jmpTarget3 & ~1u) <= 0x80487DFu)
                    throw Recomp.JumpError("sub_80487CC", 0x80487DEu, jmpTarget3);
                Recomp.IndirectJump(ctx, jmpTarget3);
            }
        }
    }
}
