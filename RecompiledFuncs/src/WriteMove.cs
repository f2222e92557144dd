using LibRecomp;
using AGBModern;
using static LibRecomp.Recomp;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        // Args: r0=writer, r1=source record, r14=LR
        // Writes: byte [src+0], byte [src+1], 2 bytes from src+2, byte [src+4], byte [src+5]
        public static void WriteMove(RecompContext ctx)
        {
            // The Thumb bit is cleared so the popped return address matches this value whether or
            // not bit 0 is set.
            uint ret_addr = ctx.R14 & ~1U;
            // PUSH {r4, r5, r14}
            Scheduler.Cycles += 1U + CPUTiming.ROMFetch(1, 1, 3, 0, 1);
            // Pending events run once the cycle budget is used up, before the stack writes, so
            // they see the registers as the caller left them.
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            var sp = ctx.R13;
            Write32(sp - 12, ctx.R4);
            Write32(sp - 8, ctx.R5);
            Write32(sp - 4, ctx.R14);
            // The three pushed words sit next to each other, so the cycles that sequential stack
            // access saves are taken back off the count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp - 12, 3);
            ctx.R13 -= 12;
            // MOV r5, r0 (writer)
            ctx.R5 = ctx.R0;
            // ADDS r4, r1, #0
            var sum1 = ctx.R1 + 0U;
            ctx.N = (int)sum1 < 0;
            ctx.Z = sum1 == 0U;
            ctx.C = sum1 < ctx.R1;
            // Adding zero can never carry or overflow, so C and V always end up false here; only N
            // and Z depend on the value.
            ctx.V = (int)((ctx.R1 ^ sum1) & (0U ^ sum1)) < 0;
            ctx.R4 = sum1;
            // LDRB r1, [r4, #0]
            ctx.R1 = Read8(ctx.R4, 4206951104U);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // BL WriteU8
            ctx.R14 = 0x08081AE1; // BL at 0x08081ADC, next instruction
            Funcs.WriteU8(ctx);
            // The resume address is the return address in R14 without its Thumb bit, e.g.
            // 0x08081AE1 becomes 0x08081AE0. If an unwind is in progress and cannot resume there,
            // the rest of the routine is skipped.
            if (IsUnwinding && !TryResumeAt(0x08081AE0)) return;
            Scheduler.Cycles += 1U + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // LDRB r1, [r4, #1]
            ctx.R1 = Read8(ctx.R4 + 1, 4026658817U);
            // ADDS r0, r5, #0
            var sum2 = ctx.R5 + 0U;
            ctx.N = (int)sum2 < 0;
            ctx.Z = sum2 == 0U;
            ctx.C = sum2 < ctx.R5;
            ctx.V = (int)((ctx.R5 ^ sum2) & (0U ^ sum2)) < 0;
            ctx.R0 = sum2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // BL WriteU8
            ctx.R14 = 0x08081AE9; // BL at 0x08081AE4, next instruction
            Funcs.WriteU8(ctx);
            if (IsUnwinding && !TryResumeAt(0x08081AE8)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // ADDS r1, r4, #2
            var sum3 = ctx.R4 + 2U;
            ctx.N = (int)sum3 < 0;
            ctx.Z = sum3 == 0U;
            ctx.C = sum3 < ctx.R4;
            // Adding 2 carries only when R4 is 0xFFFFFFFE or higher and wraps. The two bytes at
            // src+2 and src+3 go out together through WriteBytes.
            ctx.V = (int)((ctx.R4 ^ sum3) & (2U ^ sum3)) < 0;
            ctx.R1 = sum3;
            // ADDS r0, r5, #0
            var sum4 = ctx.R5 + 0U;
            ctx.N = (int)sum4 < 0;
            ctx.Z = sum4 == 0U;
            ctx.C = sum4 < ctx.R5;
            ctx.V = (int)((ctx.R5 ^ sum4) & (0U ^ sum4)) < 0;
            ctx.R0 = sum4;
            // MOVS r2, #2
            var imm5 = 2U;
            ctx.N = (int)imm5 < 0;
            ctx.Z = imm5 == 0U;
            ctx.R2 = imm5;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // BL WriteBytes
            ctx.R14 = 0x08081AF3; // BL at 0x08081AEE, next instruction
            Funcs.WriteBytes(ctx);
            if (IsUnwinding && !TryResumeAt(0x08081AF2)) return;
            Scheduler.Cycles += 1U + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // LDRB r1, [r4, #4]
            ctx.R1 = Read8(ctx.R4 + 4, 4026658817U);
            // ADDS r0, r5, #0
            var sum6 = ctx.R5 + 0U;
            ctx.N = (int)sum6 < 0;
            ctx.Z = sum6 == 0U;
            ctx.C = sum6 < ctx.R5;
            ctx.V = (int)((ctx.R5 ^ sum6) & (0U ^ sum6)) < 0;
            ctx.R0 = sum6;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // BL WriteU8
            ctx.R14 = 0x08081AFB; // BL at 0x08081AF6, next instruction
            Funcs.WriteU8(ctx);
            if (IsUnwinding && !TryResumeAt(0x08081AFA)) return;
            Scheduler.Cycles += 1U + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // LDRB r1, [r4, #5]
            ctx.R1 = Read8(ctx.R4 + 5, 4026658817U);
            // ADDS r0, r5, #0
            var sum7 = ctx.R5 + 0U;
            ctx.N = (int)sum7 < 0;
            ctx.Z = sum7 == 0U;
            ctx.C = sum7 < ctx.R5;
            ctx.V = (int)((ctx.R5 ^ sum7) & (0U ^ sum7)) < 0;
            ctx.R0 = sum7;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // BL WriteU8
            ctx.R14 = 0x08081B03; // BL at 0x08081AFE, next instruction
            Funcs.WriteU8(ctx);
            if (IsUnwinding && !TryResumeAt(0x08081B02)) return;
            // Bytes 6 and 7 of the record are never read, even though WriteMoves steps through
            // records 8 bytes apart.
            Scheduler.Cycles += 2U + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // POP {r4, r5, r0}
            var sp1 = ctx.R13;
            ctx.R4 = Read32(sp1 + 0, 1191200512U);
            ctx.R5 = Read32(sp1 + 4, 1191200512U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp1 + 0, 2);
            ctx.R13 += 8;
            var sp2 = ctx.R13;
            // The saved LR is popped into r0, not PC, so r0 is overwritten on return and cannot
            // carry a result back to the caller.
            ctx.R0 = Read32(sp2 + 0, 3052451312U);
            ctx.R13 += 4;
            // BX r0 (return)
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1U) != 0U);
            // A normal return lands exactly on the caller's address and just leaves this method.
            if ((ctx.R0 & ~1U) == ret_addr)
            {
                return;
            }
            // A popped address inside this routine's own range cannot be reached by a plain
            // return, so it is reported as a jump error.
            if ((ctx.R0 & ~1U) >= 0x08081AD6U && (ctx.R0 & ~1U) < 0x08081B08U)
            {
                throw JumpError("WriteMove", 0x08081B06, ctx.R0);
            }
            // Any other address is handed to the indirect dispatcher instead of returning.
            IndirectJump(ctx, ctx.R0);
            return;
        }

        // Args: r0=writer, r1=source records, r14=LR
        // Writes: 4 move entries of 8 bytes each via WriteMove, then byte [src+32]
        public static void WriteMoves(RecompContext ctx)
        {
            uint ret_addr = ctx.R14 & ~1U;
            // PUSH {r4, r5, r6, r7, r14}
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            var sp = ctx.R13;
            Write32(sp - 20, ctx.R4);
            Write32(sp - 16, ctx.R5);
            Write32(sp - 12, ctx.R6);
            Write32(sp - 8, ctx.R7);
            Write32(sp - 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp - 20, 5);
            ctx.R13 -= 20;
            // MOV r6, r0 (writer)
            ctx.R6 = ctx.R0;
            // MOV r7, r1 (source)
            ctx.R7 = ctx.R1;
            // MOV r4, r7
            ctx.R4 = ctx.R7;
            // MOV r5, #3
            ctx.R5 = 3;
            // Loop: writes 4 entries
            while (true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // The event check runs on every pass, so events are not held back for all four
                // calls.
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                ctx.R0 = ctx.R6;
                // ADDS r1, r4, #0
                var sum1 = ctx.R4 + 0U;
                ctx.N = (int)sum1 < 0;
                ctx.Z = sum1 == 0U;
                ctx.C = sum1 < ctx.R4;
                ctx.V = (int)((ctx.R4 ^ sum1) & (0U ^ sum1)) < 0;
                ctx.R1 = sum1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // BL WriteMove
                ctx.R14 = 0x08081B1B; // BL at 0x08081B16, next instruction
                Funcs.WriteMove(ctx);
                if (IsUnwinding && !TryResumeAt(0x08081B1A)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // ADD r4, #8
                ctx.R4 = ctx.R4 + 8U;
                // SUB r5, #1
                ctx.R5 = ctx.R5 - 1;
                // CMP r5, #0
                var diff1 = ctx.R5 - 0U;
                ctx.N = (int)diff1 < 0;
                ctx.V = (int)((ctx.R5 ^ 0U) & (ctx.R5 ^ diff1)) < 0;
                // The loop stops when N differs from V, meaning R5 went signed negative. R5 runs
                // 3, 2, 1, 0, then -1, giving four calls with R4 at src, src+8, src+16 and src+24.
                if (ctx.N != ctx.V)
                {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // R4 has moved past the entries, so the trailing byte at src+32 is found from R7,
            // which still holds the start of the records.
            Scheduler.Cycles += 1U + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // MOV r0, r7
            ctx.R0 = ctx.R7;
            // ADD r0, #32
            ctx.R0 = ctx.R0 + 32U;
            // LDRB r1, [r0, #0]
            ctx.R1 = Read8(ctx.R0, 4026658817U);
            // ADDS r0, r6, #0
            var sum2 = ctx.R6 + 0U;
            ctx.N = (int)sum2 < 0;
            ctx.Z = sum2 == 0U;
            ctx.C = sum2 < ctx.R6;
            ctx.V = (int)((ctx.R6 ^ sum2) & (0U ^ sum2)) < 0;
            ctx.R0 = sum2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // BL WriteU8
            ctx.R14 = 0x08081B2F; // BL at 0x08081B2A, next instruction
            Funcs.WriteU8(ctx);
            if (IsUnwinding && !TryResumeAt(0x08081B2E)) return;
            Scheduler.Cycles += 2U + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // POP {r4,r5,r6,r7,r0}
            var sp1 = ctx.R13;
            ctx.R4 = Read32(sp1 + 0, 1191200512U);
            ctx.R5 = Read32(sp1 + 4, 1191200512U);
            ctx.R6 = Read32(sp1 + 8, 1191200512U);
            ctx.R7 = Read32(sp1 + 12, 1191200512U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp1 + 0, 4);
            ctx.R13 += 16;
            var sp2 = ctx.R13;
            // Five words were pushed; four come back as r4 to r7 and the fifth, the saved LR,
            // becomes the return target in r0.
            ctx.R0 = Read32(sp2 + 0, 3039868208U);
            ctx.R13 += 4;
            // BX r0 (return)
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1U) != 0U);
            if ((ctx.R0 & ~1U) == ret_addr)
            {
                return;
            }
            if ((ctx.R0 & ~1U) >= 0x08081B0AU && (ctx.R0 & ~1U) < 0x08081B34U)
            {
                throw JumpError("WriteMoves", 0x08081B32, ctx.R0);
            }
            IndirectJump(ctx, ctx.R0);
            return;
        }

        // Args: r0=writer, r1=source record, r14=LR
        // Writes: signed halfword [src+0], signed halfword [src+2]
        public static void WriteBelly(RecompContext ctx)
        {
            uint ret_addr = ctx.R14 & ~1U;
            // PUSH {r4, r5, r14}
            Scheduler.Cycles += 1U + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            var sp = ctx.R13;
            Write32(sp - 12, ctx.R4);
            Write32(sp - 8, ctx.R5);
            Write32(sp - 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp - 12, 3);
            // The 12-byte frame is undone by the 8 plus 4 bytes popped at the end, so the stack
            // ends where it started.
            ctx.R13 -= 12;
            // MOV r5, r0 (writer)
            ctx.R5 = ctx.R0;
            // MOV r4, r1 (source)
            ctx.R4 = ctx.R1;
            // MOV r0, #0
            ctx.R0 = 0U;
            // LDSH r1, [r4, r0] (signed halfword from src+0)
            ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 4026658817U);
            // ADD r0, r5, #0
            var sum1 = ctx.R5 + 0U;
            ctx.N = (int)sum1 < 0;
            ctx.Z = sum1 == 0U;
            ctx.C = sum1 < ctx.R5;
            ctx.V = (int)((ctx.R5 ^ sum1) & (0U ^ sum1)) < 0;
            // R1 already holds the halfword sign-extended to 32 bits, e.g. 0x8000 becomes
            // 0xFFFF8000. r0 is refilled with the writer because it was used as the zero offset
            // for the load.
            ctx.R0 = sum1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // BL WriteS16
            ctx.R14 = 0x08081B45; // BL at 0x08081B40, next instruction
            Funcs.WriteS16(ctx);
            if (IsUnwinding && !TryResumeAt(0x08081B44)) return;
            Scheduler.Cycles += 1U + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // MOVS r0, #2
            var imm3 = 2U;
            ctx.N = (int)imm3 < 0;
            ctx.Z = imm3 == 0U;
            // r0 is reused as the register offset, now 2, for the second load before it takes the
            // writer again.
            ctx.R0 = imm3;
            // LDSH r1, [r4, r0] (signed halfword from src+2)
            ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 4026658817U);
            // ADD r0, r5, #0
            var sum2 = ctx.R5 + 0U;
            ctx.N = (int)sum2 < 0;
            ctx.Z = sum2 == 0U;
            ctx.C = sum2 < ctx.R5;
            ctx.V = (int)((ctx.R5 ^ sum2) & (0U ^ sum2)) < 0;
            ctx.R0 = sum2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // BL WriteS16
            ctx.R14 = 0x08081B4F; // BL at 0x08081B4A, next instruction
            Funcs.WriteS16(ctx);
            if (IsUnwinding && !TryResumeAt(0x08081B4E)) return;
            Scheduler.Cycles += 2U + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // POP {r4, r5, r0}
            var sp1 = ctx.R13;
            ctx.R4 = Read32(sp1 + 0, 1191200512U);
            ctx.R5 = Read32(sp1 + 4, 1191200512U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp1 + 0, 2);
            ctx.R13 += 8;
            var sp2 = ctx.R13;
            ctx.R0 = Read32(sp2 + 0, 3036722432U);
            ctx.R13 += 4;
            // BX r0 (return)
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1U) != 0U);
            if ((ctx.R0 & ~1U) == ret_addr)
            {
                return;
            }
            if ((ctx.R0 & ~1U) >= 0x08081B36U && (ctx.R0 & ~1U) < 0x08081B54U)
            {
                throw JumpError("WriteBelly", 0x08081B52, ctx.R0);
            }
            IndirectJump(ctx, ctx.R0);
            return;
        }

        // Args: r0=writer, r1=source, r14=LR
        // Writes: 3 bytes from source
        public static void WriteIQSkills(RecompContext ctx)
        {
            uint ret_addr = ctx.R14 & ~1U;
            // PUSH {r14}
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            var sp = ctx.R13;
            Write32(sp - 4, ctx.R14);
            // Only LR is saved, so r0 (writer) and r1 (source) from the caller reach WriteBytes
            // unchanged.
            ctx.R13 -= 4;
            // MOVS r2, #3 (byte count)
            var imm1 = 3U;
            ctx.N = (int)imm1 < 0;
            ctx.Z = imm1 == 0U;
            // R2 is the byte count WriteBytes takes; three bytes are copied starting at r1.
            ctx.R2 = imm1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // BL WriteBytes (r0, r1 already set by caller)
            ctx.R14 = 0x08081B5D; // BL at 0x08081B58, next instruction
            Funcs.WriteBytes(ctx);
            if (IsUnwinding && !TryResumeAt(0x08081B5C)) return;
            Scheduler.Cycles += 1U + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // POP {r0}
            var sp1 = ctx.R13;
            ctx.R0 = Read32(sp1 + 0, 3039868208U);
            ctx.R13 += 4;
            // BX r0 (return)
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1U) != 0U);
            if ((ctx.R0 & ~1U) == ret_addr)
            {
                return;
            }
            if ((ctx.R0 & ~1U) >= 0x08081B56U && (ctx.R0 & ~1U) < 0x08081B60U)
            {
                throw JumpError("WriteIQSkills", 0x08081B5E, ctx.R0);
            }
            IndirectJump(ctx, ctx.R0);
            return;
        }

        // Args: r0=writer, r1=source record, r14=LR
        // Writes: halfword [src+0], halfword [src+4], 1 byte from src+9, 1 byte from src+14
        public static void WriteTile(RecompContext ctx)
        {
            uint ret_addr = ctx.R14 & ~1U;
            // PUSH {r4, r5, r14}
            Scheduler.Cycles += 1U + CPUTiming.ROMFetch(1, 1, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            var sp = ctx.R13;
            Write32(sp - 12, ctx.R4);
            Write32(sp - 8, ctx.R5);
            Write32(sp - 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp - 12, 3);
            ctx.R13 -= 12;
            // MOV r5, r0 (writer)
            ctx.R5 = ctx.R0;
            // ADDS r4, r1, #0
            var sum1 = ctx.R1 + 0U;
            ctx.N = (int)sum1 < 0;
            ctx.Z = sum1 == 0U;
            ctx.C = sum1 < ctx.R1;
            ctx.V = (int)((ctx.R1 ^ sum1) & (0U ^ sum1)) < 0;
            ctx.R4 = sum1;
            // LDRH r1, [r4, #0]
            ctx.R1 = Loads.Halfword(ctx.R4, 4200790626U);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // BL WriteU16
            ctx.R14 = 0x08081B6D; // BL at 0x08081B68, next instruction
            // Only the halfwords at src+0 and src+4 are written; the halfword at src+2 is skipped.
            Funcs.WriteU16(ctx);
            if (IsUnwinding && !TryResumeAt(0x08081B6C)) return;
            Scheduler.Cycles += 1U + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // LDRH r1, [r4, #4]
            ctx.R1 = Loads.Halfword(ctx.R4 + 4, 4026658817U);
            // ADDS r0, r5, #0
            var sum2 = ctx.R5 + 0U;
            ctx.N = (int)sum2 < 0;
            ctx.Z = sum2 == 0U;
            ctx.C = sum2 < ctx.R5;
            ctx.V = (int)((ctx.R5 ^ sum2) & (0U ^ sum2)) < 0;
            ctx.R0 = sum2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // BL WriteU16
            ctx.R14 = 0x08081B75; // BL at 0x08081B70, next instruction
            Funcs.WriteU16(ctx);
            if (IsUnwinding && !TryResumeAt(0x08081B74)) return;
            // R4 stays at the record start while R1 is pointed at src+9 for a one-byte write.
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // MOV r1, r4
            ctx.R1 = ctx.R4;
            // ADD r1, #9
            ctx.R1 = ctx.R1 + 9U;
            // ADDS r0, r5, #0
            var sum3 = ctx.R5 + 0U;
            ctx.N = (int)sum3 < 0;
            ctx.Z = sum3 == 0U;
            ctx.C = sum3 < ctx.R5;
            ctx.V = (int)((ctx.R5 ^ sum3) & (0U ^ sum3)) < 0;
            ctx.R0 = sum3;
            // MOVS r2, #1
            var imm4 = 1U;
            ctx.N = (int)imm4 < 0;
            ctx.Z = imm4 == 0U;
            ctx.R2 = imm4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // BL WriteBytes
            ctx.R14 = 0x08081B81; // BL at 0x08081B7C, next instruction
            Funcs.WriteBytes(ctx);
            if (IsUnwinding && !TryResumeAt(0x08081B80)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // ADD r4, #14
            ctx.R4 = ctx.R4 + 14U;
            // ADDS r0, r5, #0
            var sum5 = ctx.R5 + 0U;
            // From here R4 points to src+14 rather than the record start; the pop restores the
            // caller's R4.
            ctx.N = (int)sum5 < 0;
            ctx.Z = sum5 == 0U;
            ctx.C = sum5 < ctx.R5;
            ctx.V = (int)((ctx.R5 ^ sum5) & (0U ^ sum5)) < 0;
            ctx.R0 = sum5;
            // ADDS r1, r4, #0
            var sum6 = ctx.R4 + 0U;
            ctx.N = (int)sum6 < 0;
            ctx.Z = sum6 == 0U;
            ctx.C = sum6 < ctx.R4;
            ctx.V = (int)((ctx.R4 ^ sum6) & (0U ^ sum6)) < 0;
            ctx.R1 = sum6;
            // MOVS r2, #1
            var imm7 = 1U;
            ctx.N = (int)imm7 < 0;
            ctx.Z = imm7 == 0U;
            ctx.R2 = imm7;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // BL WriteBytes
            ctx.R14 = 0x08081B8D; // BL at 0x08081B88, next instruction
            Funcs.WriteBytes(ctx);
            if (IsUnwinding && !TryResumeAt(0x08081B8C)) return;
            Scheduler.Cycles += 2U + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // POP {r4, r5, r0}
            var sp1 = ctx.R13;
            ctx.R4 = Read32(sp1 + 0, 1191200512U);
            ctx.R5 = Read32(sp1 + 4, 1191200512U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp1 + 0, 2);
            ctx.R13 += 8;
            var sp2 = ctx.R13;
            // The saved LR comes back in r0 and overwrites r0, as in the other routines.
            ctx.R0 = Read32(sp2 + 0, 0U);
            ctx.R13 += 4;
            // BX r0 (return)
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1U) != 0U);
            if ((ctx.R0 & ~1U) == ret_addr)
            {
                return;
            }
            if ((ctx.R0 & ~1U) >= 0x08081B62U && (ctx.R0 & ~1U) < 0x08081B92U)
            {
                throw JumpError("WriteTile", 0x08081B90, ctx.R0);
            }
            IndirectJump(ctx, ctx.R0);
            return;
        }
    }
}
