using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Builds an 8-byte record on the stack and passes its address to AddSprite in R0, with R1
        /// = 256 and R2 = R3 = 0. The record is released after the call. Both words start at zero,
        /// so the masks applied to the first halfword leave it zero until 0x4000 is ORed in. The
        /// finished halfwords are 0x4000, 0x0070, 0xF3F0, and a value built from the signed
        /// halfword at 0x02027372.
        /// </summary>
        public static void sub_8013F84(RecompContext ctx) {
            // This is the return address with the Thumb bit cleared. The epilogue compares the
            // popped target against it to choose between a plain C# return and IndirectJump.
            uint ret = ctx.R14 & ~1u;
            Scheduler.Cycles += 25 + ROMFetch(61, 26, 35, 8, 18);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            // Slots are filled with R4 at the lowest address and R14 at the highest. The pops
            // below read them back in the same layout, so changing the register list means
            // changing both.
            uint r13 = ctx.R13;
            // push {r4, r5, r6, lr}
            Write32(r13 - 16, ctx.R4);
            Write32(r13 - 12, ctx.R5);
            Write32(r13 - 8, ctx.R6);
            Write32(r13 - 4, ctx.R14);
            // The four stores are consecutive words, so the charged cost is reduced by whatever
            // SequentialSaving reports for that run.
            Scheduler.Cycles -= SequentialSaving(r13 - 16, 4);
            ctx.R13 = r13 - 16;
            // sub sp, #8
            ctx.R13 = ctx.R13 - 8;
            // ldr r6, =0x02027370
            ctx.R6 = 33715056/* 0x02027370 */;
            // movs r0, #0x0
            ctx.R0 = /* 0x00000000 */ 0u;
            // movs r1, #0x0
            ctx.R1 = /* 0x00000000 */ 0u;
            // str r0, [sp]
            Write32(ctx.R13 + /* 0x00000000 */ 0, ctx.R0);
            // str r1, [sp, #0x4]
            Write32(ctx.R13 + /* 0x00000004 */ 4, ctx.R1);
            // mov r0, sp
            ctx.R0 = ctx.R13;
            // ldrh r0, [r0]
            ctx.R0 = Halfword(ctx.R0, 1073823745u);
            // ldr r1, =0x0000FEFF
            ctx.R1 = /* 0x0000FEFF */ 65279u;
            // ands r1, r0
            ctx.R1 = ctx.R1 & ctx.R0;
            // ldr r3, =0xFFFF0000
            ctx.R3 = 4294901760/* 0xFFFF0000 */;
            // ldr r0, [sp]
            ctx.R0 = Word(ctx.R13 + /* 0x00000000 */ 0, 1124614920u);
            // ands r0, r3
            ctx.R0 = ctx.R0 & ctx.R3;
            // orrs r0, r1
            ctx.R0 = ctx.R0 | ctx.R1;
            // str r0, [sp]
            Write32(ctx.R13 + /* 0x00000000 */ 0, ctx.R0);
            // mov r1, sp
            ctx.R1 = ctx.R13;
            // ldrh r1, [r1]
            ctx.R1 = Halfword(ctx.R1, 1073889282u);
            // movs r2, r3
            ctx.R2 = ctx.R3;
            // ands r2, r0
            ctx.R2 = ctx.R2 & ctx.R0;
            // orrs r2, r1
            ctx.R2 = ctx.R2 | ctx.R1;
            // str r2, [sp]
            Write32(ctx.R13 + /* 0x00000000 */ 0, ctx.R2);
            // mov r0, sp
            ctx.R0 = ctx.R13;
            // ldrh r1, [r0]
            ctx.R1 = Halfword(ctx.R0, 1074282504u);
            // ldr r0, =0x0000FDFF
            ctx.R0 = /* 0x0000FDFF */ 65023u;
            // ands r0, r1
            ctx.R0 = ctx.R0 & ctx.R1;
            // movs r1, r3
            ctx.R1 = ctx.R3;
            // ands r1, r2
            ctx.R1 = ctx.R1 & ctx.R2;
            // orrs r1, r0
            ctx.R1 = ctx.R1 | ctx.R0;
            // str r1, [sp]
            Write32(ctx.R13 + /* 0x00000000 */ 0, ctx.R1);
            // mov r0, sp
            ctx.R0 = ctx.R13;
            // ldrh r0, [r0]
            ctx.R0 = Halfword(ctx.R0, 1074413578u);
            // movs r2, r3
            ctx.R2 = ctx.R3;
            // ands r2, r1
            ctx.R2 = ctx.R2 & ctx.R1;
            // orrs r2, r0
            ctx.R2 = ctx.R2 | ctx.R0;
            // str r2, [sp]
            Write32(ctx.R13 + /* 0x00000000 */ 0, ctx.R2);
            // mov r0, sp
            ctx.R0 = ctx.R13;
            // ldrh r1, [r0]
            ctx.R1 = Halfword(ctx.R0, 472390696u);
            // ldr r5, =0x0000F3FF
            ctx.R5 = /* 0x0000F3FF */ 62463u;
            // movs r0, r5
            ctx.R0 = ctx.R5;
            // ands r0, r1
            ctx.R0 = ctx.R0 & ctx.R1;
            // movs r1, r3
            ctx.R1 = ctx.R3;
            // ands r1, r2
            ctx.R1 = ctx.R1 & ctx.R2;
            // orrs r1, r0
            ctx.R1 = ctx.R1 | ctx.R0;
            // str r1, [sp]
            Write32(ctx.R13 + /* 0x00000000 */ 0, ctx.R1);
            // mov r0, sp
            ctx.R0 = ctx.R13;
            // ldrh r0, [r0]
            ctx.R0 = Halfword(ctx.R0, 1074413578u);
            // movs r2, r3
            ctx.R2 = ctx.R3;
            // ands r2, r1
            ctx.R2 = ctx.R2 & ctx.R1;
            // orrs r2, r0
            ctx.R2 = ctx.R2 | ctx.R0;
            // str r2, [sp]
            Write32(ctx.R13 + /* 0x00000000 */ 0, ctx.R2);
            // mov r0, sp
            ctx.R0 = ctx.R13;
            // ldrh r1, [r0]
            ctx.R1 = Halfword(ctx.R0, 1074282504u);
            // ldr r0, =0x0000EFFF
            ctx.R0 = /* 0x0000EFFF */ 61439u;
            // ands r0, r1
            ctx.R0 = ctx.R0 & ctx.R1;
            // movs r1, r3
            ctx.R1 = ctx.R3;
            // ands r1, r2
            ctx.R1 = ctx.R1 & ctx.R2;
            // orrs r1, r0
            ctx.R1 = ctx.R1 | ctx.R0;
            // str r1, [sp]
            Write32(ctx.R13 + /* 0x00000000 */ 0, ctx.R1);
            // mov r0, sp
            ctx.R0 = ctx.R13;
            // ldrh r0, [r0]
            ctx.R0 = Halfword(ctx.R0, 1074413578u);
            // movs r2, r3
            ctx.R2 = ctx.R3;
            // ands r2, r1
            ctx.R2 = ctx.R2 & ctx.R1;
            // orrs r2, r0
            ctx.R2 = ctx.R2 | ctx.R0;
            // str r2, [sp]
            Write32(ctx.R13 + /* 0x00000000 */ 0, ctx.R2);
            // mov r0, sp
            ctx.R0 = ctx.R13;
            // ldrh r1, [r0]
            ctx.R1 = Halfword(ctx.R0, 1074282504u);
            // ldr r0, =0x0000DFFF
            ctx.R0 = /* 0x0000DFFF */ 57343u;
            // ands r0, r1
            ctx.R0 = ctx.R0 & ctx.R1;
            // movs r1, r3
            ctx.R1 = ctx.R3;
            // ands r1, r2
            ctx.R1 = ctx.R1 & ctx.R2;
            // orrs r1, r0
            ctx.R1 = ctx.R1 | ctx.R0;
            // str r1, [sp]
            Write32(ctx.R13 + /* 0x00000000 */ 0, ctx.R1);
            // mov r0, sp
            ctx.R0 = ctx.R13;
            // ldrh r0, [r0]
            ctx.R0 = Halfword(ctx.R0, 1074413578u);
            // movs r2, r3
            ctx.R2 = ctx.R3;
            // ands r2, r1
            ctx.R2 = ctx.R2 & ctx.R1;
            // orrs r2, r0
            ctx.R2 = ctx.R2 | ctx.R0;
            // str r2, [sp]
            Write32(ctx.R13 + /* 0x00000000 */ 0, ctx.R2);
            // movs r4, #0x80
            ctx.R4 = /* 0x00000080 */ 128u;
            // lsls r4, r4, #7
            ctx.R4 = ctx.R4 << /* 0x00000007 */ 7;
            // mov r0, sp
            ctx.R0 = ctx.R13;
            // ldrh r1, [r0]
            ctx.R1 = Halfword(ctx.R0, 1074282504u);
            // ldr r0, =0x00003FFF
            ctx.R0 = /* 0x00003FFF */ 16383u;
            // ands r0, r1
            ctx.R0 = ctx.R0 & ctx.R1;
            // movs r1, r3
            ctx.R1 = ctx.R3;
            // ands r1, r2
            ctx.R1 = ctx.R1 & ctx.R2;
            // orrs r1, r0
            ctx.R1 = ctx.R1 | ctx.R0;
            // str r1, [sp]
            Write32(ctx.R13 + /* 0x00000000 */ 0, ctx.R1);
            // mov r0, sp
            ctx.R0 = ctx.R13;
            // ldrh r0, [r0]
            ctx.R0 = Halfword(ctx.R0, 1074479115u);
            // orrs r4, r0
            ctx.R4 = ctx.R4 | ctx.R0;
            // ands r3, r1
            ctx.R3 = ctx.R3 & ctx.R1;
            // orrs r3, r4
            ctx.R3 = ctx.R3 | ctx.R4;
            // str r3, [sp]
            Write32(ctx.R13 + /* 0x00000000 */ 0, ctx.R3);
            // mov r3, sp
            ctx.R3 = ctx.R13;
            // movs r2, #0xFC
            ctx.R2 = /* 0x000000FC */ 252u;
            // lsls r2, r2, #2
            ctx.R2 = ctx.R2 << /* 0x00000002 */ 2;
            // ldrh r1, [r3, #0x4]
            ctx.R1 = Halfword(ctx.R3 + /* 0x00000004 */ 4, 33554944u);
            // movs r0, #0xFC
            ctx.R0 = /* 0x000000FC */ 252u;
            // lsls r0, r0, #8
            ctx.R0 = ctx.R0 << /* 0x00000008 */ 8;
            // ands r0, r1
            ctx.R0 = ctx.R0 & ctx.R1;
            // orrs r0, r2
            ctx.R0 = ctx.R0 | ctx.R2;
            // ands r0, r5
            ctx.R0 = ctx.R0 & ctx.R5;
            // movs r2, #0xF
            ctx.R2 = /* 0x0000000F */ 15u;
            // movs r1, #0xF0
            ctx.R1 = /* 0x000000F0 */ 240u;
            // lsls r1, r1, #8
            ctx.R1 = ctx.R1 << /* 0x00000008 */ 8;
            // ldr r4, =0x00000FFF
            ctx.R4 = /* 0x00000FFF */ 4095u;
            // ands r0, r4
            ctx.R0 = ctx.R0 & ctx.R4;
            // orrs r0, r1
            ctx.R0 = ctx.R0 | ctx.R1;
            // strh r0, [r3, #0x4]
            Write16(ctx.R3 + /* 0x00000004 */ 4, (ushort)ctx.R0);
            // movs r1, #0x2
            ctx.R1 = /* 0x00000002 */ 2u;
            // ldrsh r0, [r6, r1]
            ctx.R0 = SignedHalfword(ctx.R6 + ctx.R1, 811610208u);
            // lsls r0, r0, #3
            ctx.R0 = ctx.R0 << /* 0x00000003 */ 3;
            // adds r0, #0x60
            uint lhs = ctx.R0;
            // The halfword at sp+6 becomes ((v * 8 + 96) & 0xFFF) << 4, with its low four bits
            // kept from the old value, which is zero here. For v = 2 that is (16 + 96) << 4 =
            // 0x700. For v = -13 the sum is -8, and masking wraps it to 0xFF8, giving 0xFF80.
            uint rhs = /* 0x00000060 */ 96u;
            uint sum = lhs + rhs;
            // Only V is updated for this add. Because v is a signed halfword, v * 8 stays within
            // ±262144 and V always ends up clear.
            ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
            ctx.R0 = sum;
            // ands r0, r4
            ctx.R0 = ctx.R0 & ctx.R4;
            // lsls r0, r0, #4
            ctx.R0 = ctx.R0 << /* 0x00000004 */ 4;
            // ldrh r1, [r3, #0x6]
            ctx.R1 = Halfword(ctx.R3 + /* 0x00000006 */ 6, 1124221698u);
            // ands r2, r1
            ctx.R2 = ctx.R2 & ctx.R1;
            // orrs r2, r0
            ctx.R2 = ctx.R2 | ctx.R0;
            // strh r2, [r3, #0x6]
            Write16(ctx.R3 + /* 0x00000006 */ 6, (ushort)ctx.R2);
            // movs r0, #0x70
            ctx.R0 = /* 0x00000070 */ 112u;
            // strh r0, [r3, #0x2]
            Write16(ctx.R3 + /* 0x00000002 */ 2, (ushort)ctx.R0);
            // movs r1, #0x80
            ctx.R1 = /* 0x00000080 */ 128u;
            // lsls r1, r1, #1
            ctx.C = (ctx.R1 & /* 0x80000000 */ 2147483648u) != 0u;
            // C takes the bit shifted out of bit 31. 128 has no such bit, so C is always clear and
            // R1 becomes 256.
            ctx.R1 = ctx.R1 << 1;
            // mov r0, sp
            ctx.R0 = ctx.R13;
            // movs r2, #0x0
            ctx.R2 = /* 0x00000000 */ 0u;
            // movs r3, #0x0
            uint r3_0 = /* 0x00000000 */ 0u;
            // As with movs, Z is set and N is clear going into AddSprite, while C and V keep their
            // earlier values.
            ctx.N = (int)r3_0 < 0;
            ctx.Z = r3_0 == 0;
            ctx.R3 = r3_0;
            // bl AddSprite
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // The return address 0x08014089 has the Thumb bit set. If AddSprite unwinds, execution
            // continues here only if resume point 0x08014088 can be taken. Otherwise this routine
            // returns at once with R13 still lowered.
            ctx.R14 = 134299785u;
            Funcs.AddSprite(ctx);
            if (IsUnwinding && !TryResumeAt(134299784u)) return;
            Scheduler.Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            // add sp, #0x8
            ctx.R13 = ctx.R13 + 8 /* 0x08 */;
            // pop {r4, r5, r6}
            uint r13_267 = ctx.R13;
            uint addr = r13_267;
            // Restores R4 to R6 from the slots written at entry. The fourth slot, which holds the
            // entry R14, is popped into R0 below.
            ctx.R4 = Read32(addr + /* 0x00000000 */ 0, 1191200512u);
            ctx.R5 = Read32(addr + /* 0x00000004 */ 4, 1191200512u);
            ctx.R6 = Read32(addr + /* 0x00000008 */ 8, 1191200512u);
            Scheduler.Cycles -= SequentialSaving(addr, 3);
            ctx.R13 = r13_267 + 12;
            // pop {r0}
            uint r13_273 = ctx.R13;
            addr = r13_273;
            ctx.R0 = Read32(addr + /* 0x00000000 */ 0, 1936749424u);
            ctx.R13 += 4;
            // R0 ends up holding the return address, so whatever AddSprite left in R0 is not
            // passed back to the caller.
            uint lr = ctx.R0;
            // bx r0
            Scheduler.Cycles += JumpCycles(lr, (lr & 1) != 0);
            if ((lr & ~1u) != ret) {
                // Targets inside this routine's own body, from 0x08013F86 up to 302 bytes on,
                // cannot be dispatched and raise JumpError. The unsigned subtraction wraps for
                // targets below the start, so one compare covers both bounds.
                if ((lr & ~1u) - 134299526u < 302) throw JumpError("sub_8013F84", 134299790u, lr);
                IndirectJump(ctx, lr);
            }
        }

        /// <summary>
        /// Copies 96 bytes, as four rounds of two 12-byte block moves, from 0x080D47C8 to the
        /// address passed in R0. No length or null check is made on R0, so the destination must
        /// have room for all 96 bytes.
        /// </summary>
        public static void sub_80140B4(RecompContext ctx) {
            uint ret = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + ROMFetch(2, 2, 1, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            uint r13 = ctx.R13;
            // push {r4, r5, r6, r7, lr}
            Write32(r13 - 20, ctx.R4);
            Write32(r13 - 16, ctx.R5);
            Write32(r13 - 12, ctx.R6);
            Write32(r13 - 8, ctx.R7);
            Write32(r13 - 4, ctx.R14);
            Scheduler.Cycles -= SequentialSaving(r13 - 20, 5);
            ctx.R13 = r13 - 20;
            // ldr r4, =0x080D47C8
            ctx.R4 = 135088072u /* 0x080D47C8 */;
            // mov r2, r0
            ctx.R2 = ctx.R0;
            // movs r3, #0x3 /* 0x03 */
            ctx.R3 = /* 0x00000003 */ 3u;
            uint addr;
            // R3 counts 3, 2, 1, 0, and the loop leaves after the round that takes it to -1, which
            // gives four rounds.
            do {
                Scheduler.Cycles += 2 + ROMFetch(6, 0, 1, 3, 1);
                // Events are also checked at the start of each round, not only on entry.
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                // mov r1, r2
                ctx.R1 = ctx.R2;
                // mov r0, r4
                ctx.R0 = ctx.R4;
                // ldmia r0!, {r5-r7}
                uint r9 = ctx.R0;
                addr = r9;
                ctx.R5 = Read32(addr + /* 0x00000000 */ 0, 3370174688u);
                ctx.R6 = Read32(addr + /* 0x00000004 */ 4, 3370174688u);
                ctx.R7 = Read32(addr + /* 0x00000008 */ 8, 3370174688u);
                Scheduler.Cycles -= SequentialSaving(addr, 3);
                ctx.R0 = r9 + 12;
                // R1 is the destination cursor and starts from R2 each round. R2 advances by 24 in
                // step with the source in R4.
                uint r8 = ctx.R1;
                addr = r8;
                // stmia r1!, {r5-r7}
                Write32(addr + /* 0x00000000 */ 0, ctx.R5);
                Write32(addr + /* 0x00000004 */ 4, ctx.R6);
                Write32(addr + /* 0x00000008 */ 8, ctx.R7);
                Scheduler.Cycles -= SequentialSaving(addr, 3);
                ctx.R1 = r8 + 12;
                // ldmia r0!, {r5-r7}
                uint r9_1 = ctx.R0;
                addr = r9_1;
                ctx.R5 = Read32(addr + /* 0x00000000 */ 0, 874001432u);
                ctx.R6 = Read32(addr + /* 0x00000004 */ 4, 874001432u);
                ctx.R7 = Read32(addr + /* 0x00000008 */ 8, 874001432u);
                Scheduler.Cycles -= SequentialSaving(addr, 3);
                ctx.R0 = r9_1 + 12;
                uint r8_1 = ctx.R1;
                addr = r8_1;
                // stmia r1!, {r5-r7}
                Write32(addr + /* 0x00000000 */ 0, ctx.R5);
                Write32(addr + /* 0x00000004 */ 4, ctx.R6);
                Write32(addr + /* 0x00000008 */ 8, ctx.R7);
                Scheduler.Cycles -= SequentialSaving(addr, 3);
                ctx.R1 = r8_1 + 12;
                // adds r4, #0x18
                ctx.R4 = ctx.R4 + 24 /* 0x18 */;
                // adds r2, #0x18
                ctx.R2 = ctx.R2 + 24 /* 0x18 */;
                // subs r3, #0x1
                ctx.R3 = ctx.R3 - 1 /* 0x01 */;
                // When comparing with zero, C is always set and V always clear, so the N != V exit
                // test reduces to the count going negative.
                uint r1_65 = ctx.R3;
                uint r0_16 = /* 0x00000000 */ 0u;
                uint r0_17 = r1_65 - r0_16;
                ctx.N = (int)r0_17 < 0;
                ctx.Z = r0_17 == 0;
                ctx.C = r1_65 >= r0_16;
                ctx.V = (int)((r1_65 ^ r0_16) & (r1_65 ^ r0_17)) < 0;
                // bge: loop while r3 >= 0
                if (ctx.N != ctx.V) break;
                // This extra fetch cost is charged only when the branch back is taken.
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            } while (true);
            Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            // pop {r4, r5, r6, r7}
            uint r13_65 = ctx.R13;
            addr = r13_65;
            ctx.R4 = Read32(addr + /* 0x00000000 */ 0, 1191200512u);
            ctx.R5 = Read32(addr + /* 0x00000004 */ 4, 1191200512u);
            ctx.R6 = Read32(addr + /* 0x00000008 */ 8, 1191200512u);
            ctx.R7 = Read32(addr + /* 0x0000000C */ 12, 1191200512u);
            Scheduler.Cycles -= SequentialSaving(addr, 4);
            ctx.R13 = r13_65 + 16;
            // pop {r0}
            uint r13_71 = ctx.R13;
            addr = r13_71;
            ctx.R0 = Read32(addr + /* 0x00000000 */ 0, 1204307912u);
            ctx.R13 += 4;
            // As in sub_8013F84, R0 holds the return address on exit rather than the destination.
            uint lr = ctx.R0;
            // bx r0
            Scheduler.Cycles += JumpCycles(lr, (lr & 1) != 0);
            if ((lr & ~1u) != ret) {
                if ((lr & ~1u) - 134299830 < 38) throw JumpError("sub_80140B4", 134299862u, lr);
                IndirectJump(ctx, lr);
            }
        }

        /// <summary>
        /// Passes a pointer to the stack word 0x008000C8 to SetSavingIconCoords, then calls
        /// StopBGMResetSoundEffectCounters. That word has low halfword 200 and high halfword 128.
        /// It is released only after both calls.
        /// </summary>
        public static void sub_80140DC(RecompContext ctx) {
            uint ret = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + ROMFetch(3, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            uint r13 = ctx.R13;
            // push {lr}
            Write32(r13 - 4, ctx.R14);
            ctx.R13 = r13 - 4;
            // sub sp, #4
            ctx.R13 = ctx.R13 - 4;
            // ldr r0, =0x008000C8
            ctx.R0 = 8388808/* 0x008000C8 */;
            // str r0, [sp]
            Write32(ctx.R13 + /* 0x00000000 */ 0, ctx.R0);
            // mov r0, sp
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // Resume addresses are the return address minus the Thumb bit, which here is
            // 0x080140EA.
            ctx.R14 = 134299883u;
            Funcs.SetSavingIconCoords(ctx);
            if (IsUnwinding && !TryResumeAt(134299882u)) return;
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134299887u;
            // R0 here is whatever SetSavingIconCoords left in it, not the stack pointer.
            Funcs.StopBGMResetSoundEffectCounters(ctx);
            if (IsUnwinding && !TryResumeAt(134299886u)) return;
            Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            // add sp, #4
            ctx.R13 = ctx.R13 + 4 /* 0x04 */;
            // pop {r0}
            uint r13_11 = ctx.R13;
            uint addr = r13_11;
            ctx.R0 = Read32(addr + /* 0x00000000 */ 0, 13107400u);
            ctx.R13 = r13_11 + 4;
            uint r0_11 = ctx.R0;
            // bx r0
            Scheduler.Cycles += JumpCycles(r0_11, (r0_11 & 1) != 0);
            if ((r0_11 & ~1u) != ret) {
                if ((r0_11 & ~1u) - 134299870u < 26u) throw JumpError("sub_80140DC", 134299890u, r0_11);
                IndirectJump(ctx, r0_11);
            }
        }

        /// <summary>
        /// This has the same shape as sub_80140DC, but the stack word is 0x004000BC, with low
        /// halfword 188 and high halfword 64.
        /// </summary>
        public static void sub_80140F8(RecompContext ctx) {
            uint ret = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + ROMFetch(3, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            uint r13 = ctx.R13;
            // push {lr}
            Write32(r13 - 4, ctx.R14);
            ctx.R13 = r13 - 4;
            // sub sp, #4
            ctx.R13 = ctx.R13 - 4;
            // ldr r0, =0x004000BC
            ctx.R0 = 4194492/* 0x004000BC */;
            // str r0, [sp]
            Write32(ctx.R13 + /* 0x00000000 */ 0, ctx.R0);
            // mov r0, sp
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134299911u;
            Funcs.SetSavingIconCoords(ctx);
            if (IsUnwinding && !TryResumeAt(134299910u)) return;
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134299915u;
            Funcs.StopBGMResetSoundEffectCounters(ctx);
            if (IsUnwinding && !TryResumeAt(134299914u)) return;
            Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            // add sp, #4
            ctx.R13 = ctx.R13 + 4 /* 0x04 */;
            // pop {r0}
            uint r13_15 = ctx.R13;
            uint addr = r13_15;
            ctx.R0 = Read32(addr + /* 0x00000000 */ 0, 12320956u);
            ctx.R13 = r13_15 + 4;
            uint r0_15 = ctx.R0;
            // bx r0
            Scheduler.Cycles += JumpCycles(r0_15, (r0_15 & 1) != 0);
            if ((r0_15 & ~1u) != ret) {
                if ((r0_15 & ~1u) - 134299898u < 26u) throw JumpError("sub_80140F8", 134299918u, r0_15);
                IndirectJump(ctx, r0_15);
            }
        }

        /// <summary>
        /// Starts music, then calls SetSavingIconCoords with R0 = 0 instead of a pointer to a stack
        /// word as the two routines above do. No stack space is reserved beyond the saved R14.
        /// </summary>
        public static void sub_8014114(RecompContext ctx) {
            uint ret = ctx.R14 & ~1u;
            Scheduler.Cycles += ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            // push {lr}
            Write32(ctx.R13 - /* 0x00000004 */ 4, ctx.R14);
            ctx.R13 = ctx.R13 - 4;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134299931u;
            Funcs.StartBGMusic(ctx);
            if (IsUnwinding && !TryResumeAt(134299930u)) return;
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            // movs r0, #0x0
            ctx.R0 = /* 0x00000000 */ 0u;
            // As with movs, this sets Z and clears N for the callee, while C and V stay as
            // StartBGMusic left them.
            uint r0_18 = /* 0x00000000 */ 0u;
            ctx.N = (int)r0_18 < 0;
            ctx.Z = r0_18 == 0;
            ctx.R0 = r0_18;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134299937u;
            Funcs.SetSavingIconCoords(ctx);
            if (IsUnwinding && !TryResumeAt(134299936u)) return;
            Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            // pop {r0}
            uint r13_18 = ctx.R13;
            uint pop_target;
            uint addr = r13_18;
            // Popping into R0 overwrites what SetSavingIconCoords returned.
            ctx.R0 = Read32(addr + /* 0x00000000 */ 0, 1198540656u);
            ctx.R13 = r13_18 + 4;
            // bx r0
            pop_target = ctx.R0;
            Scheduler.Cycles += JumpCycles(pop_target, (pop_target & 1) != 0);
            if ((pop_target & ~1u) != ret) {
                if ((pop_target & ~1u) - 134299926u < 14u) throw JumpError("sub_8014114", 134299938u, pop_target);
                IndirectJump(ctx, pop_target);
            }
        }

        /// <summary>
        /// Does no work beyond charging one fetch and returning through R14. A body this short has
        /// no interior address to guard with JumpError.
        /// </summary>
        public static void nullsub_201(RecompContext ctx) {
            uint ret = ctx.R14 & ~1u;
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            uint tgt = ctx.R14;
            Scheduler.Cycles += JumpCycles(tgt, (tgt & 1) != 0);
            if ((tgt & ~1u) != ret) {
                IndirectJump(ctx, tgt);
            }
        }

        /// <summary>
        /// Returns 0 in R0 when GetMenuInput gives 2, and 1 for every other value, including
        /// negative or out-of-range ones.
        /// </summary>
        public static void sub_8014128(RecompContext ctx) {
            uint ret = ctx.R14 & ~1u;
            Scheduler.Cycles += ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            // push {lr}
            Write32(ctx.R13 - /* 0x00000004 */ 4, ctx.R14);
            ctx.R13 = ctx.R13 - 4;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134299951u;
            Funcs.GetMenuInput(ctx);
            if (IsUnwinding && !TryResumeAt(134299950u)) return;
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            // cmp r0, #0x2
            uint r0_20 = ctx.R0;
            // Only Z decides the branch below, and C and V are set for later code.
            uint r1_237 = /* 0x00000002 */ 2u;
            uint r0_21 = r0_20 - r1_237;
            ctx.Z = r0_21 == 0;
            ctx.C = r0_20 >= r1_237;
            ctx.V = (int)((r0_20 ^ r1_237) & (r0_20 ^ r0_21)) < 0;
            uint r0_22;
            // beq
            if (ctx.Z) {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                // movs r0, #0x0
                ctx.R0 = /* 0x00000000 */ 0u;
                r0_21 = /* 0x00000000 */ 0u;
                ctx.N = (int)r0_21 < 0;
                ctx.Z = r0_21 == 0;
                ctx.R0 = r0_21;
            } else {
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                // movs r0, #0x1
                ctx.R0 = /* 0x00000001 */ 1u;
                r0_22 = /* 0x00000001 */ 1u;
                ctx.N = (int)r0_22 < 0;
                ctx.Z = r0_22 == 0;
                ctx.R0 = r0_22;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            // pop {r1}
            uint r13_20 = ctx.R13;
            uint pop_target;
            uint addr = r13_20;
            // Pops into R1 rather than R0 so that the 0 or 1 result in R0 reaches the caller.
            ctx.R1 = Read32(addr + /* 0x00000000 */ 0, 536879104u);
            ctx.R13 = r13_20 + 4;
            // bx r1
            pop_target = ctx.R1;
            Scheduler.Cycles += JumpCycles(pop_target, (pop_target & 1) != 0);
            if ((pop_target & ~1u) != ret) {
                if ((pop_target & ~1u) - 134299946u < 18u) throw JumpError("sub_8014128", 134299962u, pop_target);
                IndirectJump(ctx, pop_target);
            }
        }

        /// <summary>
        /// Always returns 0 in R0 and touches no memory. The guarded range is two bytes because the
        /// body is a single movs before the return.
        /// </summary>
        public static void sub_801413C(RecompContext ctx) {
            uint ret = ctx.R14 & ~1u;
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            // movs r0, #0x0
            ctx.R0 = /* 0x00000000 */ 0u;
            uint r0_25 = /* 0x00000000 */ 0u;
            ctx.N = (int)r0_25 < 0;
            ctx.Z = r0_25 == 0;
            ctx.R0 = r0_25;
            uint tgt = ctx.R14;
            Scheduler.Cycles += JumpCycles(tgt, (tgt & 1) != 0);
            if ((tgt & ~1u) != ret) {
                if ((tgt & ~1u) - 134299966u < 2u) throw JumpError("sub_801413C", 134299966u, tgt);
                IndirectJump(ctx, tgt);
            }
        }

        /// <summary>
        /// Always reports 0 in R0, whatever the input state.
        /// </summary>
        public static void GetTouchScreenArrowPress(RecompContext ctx) {
            uint ret = ctx.R14 & ~1u;
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            // movs r0, #0x0
            ctx.R0 = /* 0x00000000 */ 0u;
            uint r0_26 = /* 0x00000000 */ 0u;
            ctx.N = (int)r0_26 < 0;
            ctx.Z = r0_26 == 0;
            ctx.R0 = r0_26;
            uint tgt = ctx.R14;
            Scheduler.Cycles += JumpCycles(tgt, (tgt & 1) != 0);
            if ((tgt & ~1u) != ret) {
                if ((tgt & ~1u) - 134299970u < 2u) throw JumpError("GetTouchScreenArrowPress", 134299970u, tgt);
                IndirectJump(ctx, tgt);
            }
        }

        /// <summary>
        /// Writes four words: 0 to 0x0202E744 and 0x0202E740, and 60 to 0x0202E738 and 0x0202E73C.
        /// R1 and R2 each serve two stores, so changing either constant changes both of its
        /// addresses. R0 is left at 0x0202E740 on return.
        /// </summary>
        public static void ResetDialogueBox(RecompContext ctx) {
            uint ret = ctx.R14 & ~1u;
            Scheduler.Cycles += 4 + ROMFetch(4, 6, 3, 5, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            // ldr r0, =0x0202E744
            ctx.R0 = 33744708/* 0x0202E744 */;
            // movs r2, #0x0
            ctx.R2 = /* 0x00000000 */ 0u;
            // str r2, [r0]
            Write32(ctx.R0 + /* 0x00000000 */ 0, ctx.R2);
            // ldr r0, =0x0202E738
            ctx.R0 = 33744696/* 0x0202E738 */;
            // movs r1, #0x3C /* 0x3C */
            ctx.R1 = /* 0x0000003C */ 60u;
            // Z and N come from loading 60, so both are clear on return.
            uint r1_87 = /* 0x0000003C */ 60u;
            ctx.N = (int)r1_87 < 0;
            ctx.Z = r1_87 == 0;
            // str r1, [r0]
            Write32(ctx.R0 + /* 0x00000000 */ 0, ctx.R1);
            // ldr r0, =0x0202E73C
            ctx.R0 = 33744700/* 0x0202E73C */;
            // str r1, [r0]
            Write32(ctx.R0 + /* 0x00000000 */ 0, ctx.R1);
            // ldr r0, =0x0202E740
            ctx.R0 = 33744704/* 0x0202E740 */;
            // str r2, [r0]
            Write32(ctx.R0 + /* 0x00000000 */ 0, ctx.R2);
            uint tgt = ctx.R14;
            Scheduler.Cycles += JumpCycles(tgt, (tgt & 1) != 0);
            if ((tgt & ~1u) != ret) {
                if ((tgt & ~1u) - 134299974u < 38u) throw JumpError("ResetDialogueBox", 134299992u, tgt);
                IndirectJump(ctx, tgt);
            }
        }
    }
}
