/*
 * Emulates six ARM routines against a RecompContext that holds registers and flags. Stack traffic
 * goes through the Memory read and write helpers, and every step is charged to the shared Cycles
 * counter. Each routine first runs scheduler events once Cycles reaches NextEvent, then saves
 * registers on the emulated stack and calls other Funcs routines with R14 set to a return address.
 * Each one ends by popping a return target, then either returns or jumps elsewhere. Two routines
 * use the index returned by sub_800E2C0 to pick a 208-byte record reached through the word at
 * 33796300, and update fields among offsets 24, 28, 30 and 36. Two others return the word 28 bytes
 * past the address sub_800ECA4 gives back.
 */
using System;
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// R0 goes unchanged to sub_800E2C0. R1 and R2 are pointers whose words are copied into the
        /// chosen record, R3 is a base value, and a fifth argument sits on the caller's stack. When
        /// sub_800E2C0 returns -1 (all bits set), no record is touched.
        /// </summary>
        public static void sub_800EB24(RecompContext ctx) {
            // Bit 0 is cleared so the final popped target can be compared with the caller's return
            // address regardless of that bit.
            uint savedLR = ctx.R14 & ~(uint)1;
            Cycles += 1 + ROMFetch(3, 2, 4, 0, 1);
            // Pending scheduler events run before any register is saved, once the accumulated
            // cycles have reached NextEvent.
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint temp_r13 = ctx.R13;
            // R4 is stored lowest and R14 highest, the layout the pops at the end read back.
            // SequentialSaving's result is subtracted from Cycles for the five consecutive writes.
            Write32(temp_r13 - 20u, ctx.R4);
            Write32(temp_r13 - 16u, ctx.R5);
            Write32(temp_r13 - 12u, ctx.R6);
            Write32(temp_r13 - 8u, ctx.R7);
            Write32(temp_r13 - 4u, ctx.R14);
            Cycles -= SequentialSaving(temp_r13 - 20u, 5);
            ctx.R13 = temp_r13 - 20u;
            // stmdb sp!, {r4, r5, r6, r7, lr}
            ctx.R7 = ctx.R8;
            // R8 is saved through R7, which is already pushed, because R8 is overwritten with the
            // caller's R2 below. The pop into R3 near the end puts it back.
            uint temp_r13_1 = ctx.R13;
            Write32(temp_r13_1 - 4u, ctx.R7);
            ctx.R13 = temp_r13_1 - 4u;
            // push {r7}
            ctx.R13 -= 32u;
            // sub sp, 0x20
            ctx.R6 = ctx.R1;
            // The caller's R1 and R2 pointers move into R6 and R8, registers saved above, so they
            // survive the call to sub_800E2C0.
            ctx.R8 = ctx.R2;
            uint temp_r3 = ctx.R3;
            // Adding zero copies R3 into R5 and sets N and Z from it. C and V always come out
            // false because the sum equals the operand.
            uint sum_r5 = temp_r3 + 0u;
            ctx.N = (int)sum_r5 < 0;
            ctx.Z = sum_r5 == 0u;
            ctx.C = sum_r5 < temp_r3;
            ctx.V = (int)((temp_r3 ^ sum_r5) & (0u ^ sum_r5)) < 0;
            ctx.R5 = sum_r5;
            // The pushes of 20, 4 and 32 bytes leave the stack pointer 56 bytes below its entry
            // value. So sp+56 is the first word the caller left on its own stack: the fifth
            // argument, which later indexes the eight-word table.
            ctx.R4 = Word(ctx.R13 + 56u, 4223990724u); // ldr r4, [sp, 0x38]
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // If an unwind is in progress and TryResumeAt declines the address one below R14, the
            // routine returns at once without restoring registers or the stack.
            ctx.R14 = 134277945u; Funcs.sub_800E2C0(ctx); if (IsUnwinding && !TryResumeAt(134277944u)) return; // bl sub_800E2C0
            Cycles += ROMFetch(5, 0, 0, 0, 0); // mov r1, r0
            ctx.R1 = ctx.R0;
            ctx.R0 = 1u;
            // R0 becomes 0 - 1, so the comparison below sets Z only when sub_800E2C0 returned all
            // bits set.
            ctx.R0 = 0u - ctx.R0;
            uint temp_r1_1 = ctx.R1;
            uint temp_r0_1 = ctx.R0;
            uint diff_1 = temp_r1_1 - temp_r0_1;
            ctx.N = (int)diff_1 < 0;
            ctx.Z = diff_1 == 0u;
            ctx.C = temp_r1_1 >= temp_r0_1;
            ctx.V = (int)((temp_r1_1 ^ temp_r0_1) & (temp_r1_1 ^ diff_1)) < 0;
            // On that value only the branch cost is charged and control goes straight to the
            // epilogue.
            if (ctx.Z) {
            Cycles += ROMFetch(1, 1, 0, 0, 0); // beq
            }
            else {
            Cycles += 3 + ROMFetch(4, 1, 3, 1, 3);
            ctx.R2 = 33796300u;
            ctx.R0 = 208u;
            Cycles += Multiply(ctx.R1);
            // The index times 208, added to the word at 33796300, gives the record address kept in
            // R2 for the rest of the body. For index 3 the record starts 624 bytes past that base.
            // Multiply charges a cost derived from R1 first.
            uint temp_r0_29 = ctx.R0 * ctx.R1; // muls r0, r1
            ctx.R1 = temp_r0_29;
            ctx.R0 = Word(ctx.R2, 470817808u);
            ctx.R2 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + 204u;
            // Only when the word at record+204 is zero does the word at the caller's R1 pointer,
            // held in R6, get written to record+24.
            ctx.R0 = Word(ctx.R0, 3506557185u);
            uint temp_r0_32 = ctx.R0;
            ctx.Z = temp_r0_32 == 0u;
            if (!ctx.Z) {
            Cycles += ROMFetch(1, 1, 0, 0, 0); // bne
            }
            else {
            Cycles += 1 + ROMFetch(0, 0, 0, 1, 1); // ldr r0, [r6]
            ctx.R0 = Word(ctx.R6, 1745905680u);
            Write32(ctx.R2 + 24u, ctx.R0);
            }
            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1); // ldr r0, [r2]
            // When the word at record+0 equals 6, the table lookup is skipped and record+36
            // receives R5+1.
            ctx.R0 = Word(ctx.R2, 3491352601u);
            uint temp_r0_33 = ctx.R0 - 6u;
            ctx.Z = temp_r0_33 == 0u;
            bool valueLoaded = false;
            if (ctx.Z) {
            Cycles += ROMFetch(1, 1, 0, 0, 0); // beq
            }
            else {
            Cycles += 1 + ROMFetch(4, 0, 1, 0, 1); // ldr r0, [r2, 8]
            // Otherwise the low three bits of record+8 decide: any nonzero value also leads to
            // R5+1, and only zero enters the lookup below.
            ctx.R0 = Word(ctx.R2 + 8u, 1183598220u);
            ctx.R1 = 7u;
            // R12 keeps the mask 7 because R7 is reused as scratch by the block copies.
            ctx.R12 = ctx.R1;
            ctx.R0 = ctx.R0 & ctx.R1;
            uint temp_r0_34 = ctx.R0;
            ctx.Z = temp_r0_34 == 0u;
            if (!ctx.Z) {
            Cycles += ROMFetch(1, 1, 0, 0, 0); // bne
            }
            else {
            Cycles += 5 + ROMFetch(6, 1, 2, 6, 2); // mov r1, sp
            ctx.R1 = ctx.R13;
            // Three block moves copy 12, 12 and 8 bytes from the fixed address 134978716 into the
            // 32-byte frame at the stack pointer, forming an eight-word table. R3, R6 and R7 are
            // scratch here. Each group of reads or writes subtracts SequentialSaving for its
            // consecutive words.
            ctx.R0 = 134978716u;
            uint temp_r0_35 = ctx.R0;
            uint address_36 = temp_r0_35;
            ctx.R3 = Read32(address_36, 3368601800u); ctx.R6 = Read32(address_36 + 4u, 3368601800u); ctx.R7 = Read32(address_36 + 8u, 3368601800u); Cycles -= SequentialSaving(address_36, 3);
            ctx.R0 = temp_r0_35 + 12u;
            uint temp_r1_3 = ctx.R1;
            uint address_37 = temp_r1_3;
            Write32(address_37, ctx.R3);Write32(address_37 + 4u, ctx.R6);Write32(address_37 + 8u, ctx.R7); Cycles -= SequentialSaving(address_37, 3);
            ctx.R1 = temp_r1_3 + 12u;
            uint temp_r0_36 = ctx.R0;
            uint address_38 = temp_r0_36;
            ctx.R3 = Read32(address_38, 3360213064u); ctx.R6 = Read32(address_38 + 4u, 3360213064u); ctx.R7 = Read32(address_38 + 8u, 3360213064u); Cycles -= SequentialSaving(address_38, 3);
            ctx.R0 = temp_r0_36 + 12u;
            uint temp_r1_4 = ctx.R1;
            uint address_39 = temp_r1_4;
            Write32(address_39, ctx.R3);Write32(address_39 + 4u, ctx.R6);Write32(address_39 + 8u, ctx.R7); Cycles -= SequentialSaving(address_39, 3);
            ctx.R1 = temp_r1_4 + 12u;
            uint temp_r0_37 = ctx.R0;
            uint address_40 = temp_r0_37;
            ctx.R3 = Read32(address_40, 1181173351u); ctx.R6 = Read32(address_40 + 4u, 1181173351u); Cycles -= SequentialSaving(address_40, 2);
            ctx.R0 = temp_r0_37 + 8u;
            uint temp_r1_5 = ctx.R1;
            uint address_41 = temp_r1_5;
            Write32(address_41, ctx.R3);Write32(address_41 + 4u, ctx.R6); Cycles -= SequentialSaving(address_41, 2);
            ctx.R1 = temp_r1_5 + 8u;
            ctx.R7 = ctx.R12;
            // The fifth argument is masked to 0..7 and scaled by 4 to pick a table word. For a
            // fifth argument of 10, the index is 2, so the word at sp+8 is added to R5.
            ctx.R4 = ctx.R4 & ctx.R7;
            ctx.R0 = ctx.R4 << 2;
            ctx.R0 = ctx.R0 + ctx.R13;
            ctx.R0 = Word(ctx.R0, 3758481413u);
            ctx.R0 = ctx.R5 + ctx.R0;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // valueLoaded records that R0 already holds R5 plus the table entry, so the R5+1
            // fallback below is skipped.
            valueLoaded = true;
            }
            }
            // Both the value-6 case and the nonzero-mask case arrive here with valueLoaded still
            // false.
            if (!valueLoaded) {
            Cycles += ROMFetch(1, 0, 0, 0, 0); // add r0, r5, 1
            ctx.R0 = ctx.R5 + 1u;
            }
            Cycles += 1 + ROMFetch(3, 1, 1, 1, 0); // str r0, [r2, 0x24]
            // Whichever value was chosen is stored at record+36.
            Write32(ctx.R2 + 36u, ctx.R0);
            ctx.R1 = Word(ctx.R2 + 32u, 1111507520u);
            ctx.R0 = 1u;
            ctx.R0 = 0u - ctx.R0;
            uint temp_r1_6 = ctx.R1;
            // When record+32 equals -1, the halfwords at record+28 and record+30 are both cleared.
            // Otherwise the word at the caller's R2 pointer, in R8, replaces record+28 whole.
            uint temp_r0_39 = ctx.R0;
            uint diff_2 = temp_r1_6 - temp_r0_39;
            ctx.N = (int)diff_2 < 0;
            ctx.Z = diff_2 == 0u;
            ctx.C = temp_r1_6 >= temp_r0_39;
            ctx.V = (int)((temp_r1_6 ^ temp_r0_39) & (temp_r1_6 ^ diff_2)) < 0;
            if (ctx.Z) {
            Cycles += ROMFetch(1, 1, 0, 0, 0); // beq
            Cycles += ROMFetch(1, 1, 0, 1, 0); // movs r0, 0
            uint zero = 0u;
            ctx.N = (int)zero < 0;
            ctx.Z = zero == 0u;
            ctx.R0 = zero;
            Write16(ctx.R2 + 28u, (ushort)ctx.R0);
            Write16(ctx.R2 + 30u, (ushort)ctx.R0);
            }
            else {
            Cycles += 1 + ROMFetch(1, 0, 1, 1, 1); // mov r1, r8
            ctx.R1 = ctx.R8;
            ctx.R0 = Word(ctx.R1, 3758284802u);
            Write32(ctx.R2 + 28u, ctx.R0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            }
            // The 32-byte table frame is dropped first, then the saved R8 returns through R3, then
            // R4 to R7, reversing the push order.
            Cycles += 3 + ROMFetch(1, 0, 2, 1, 2); // add sp, 0x20
            ctx.R13 = ctx.R13 + 32u;
            uint temp_r13_45 = ctx.R13;
            uint address_42 = temp_r13_45;
            ctx.R3 = Read32(address_42, 3169893616u);
            ctx.R13 = temp_r13_45 + 4u;
            // pop {r3}
            ctx.R8 = ctx.R3;
            uint temp_r13_46 = ctx.R13;
            uint address_43 = temp_r13_46;
            ctx.R4 = Read32(address_43, 1191200512u); ctx.R5 = Read32(address_43 + 4u, 1191200512u); ctx.R6 = Read32(address_43 + 8u, 1191200512u); ctx.R7 = Read32(address_43 + 12u, 1191200512u);Cycles -= SequentialSaving(address_43, 4);
            ctx.R13 = temp_r13_46 + 16u;
            // pop {r4, r5, r6, r7}
            uint temp_r13_47 = ctx.R13;
            uint address_44 = temp_r13_47;
            // The saved return address is popped into R0, so R0 carries no result out of this
            // routine.
            ctx.R0 = Read32(address_44, 3036722432u);
            ctx.R13 = temp_r13_47 + 4u;
            // pop {r0}
            uint target = ctx.R0;
            Cycles += JumpCycles(target, (target & 1u) != 0u);
            // When the popped target equals the caller's return address, leaving this C# method is
            // the return. Any other target goes through IndirectJump.
            if ((target & ~(uint)1) != savedLR) {
                // Unsigned subtraction makes one test cover both bounds: targets from 134277926
                // through 134278075 throw JumpError. A target below the start wraps to a huge
                // value and passes; 134277920 minus 134277926 wraps past four billion.
                if ((target & ~(uint)1) - 134277926u < 150u) throw JumpError("sub_800EB24", 134278074u, target);
                IndirectJump(ctx, target);
            }
            // bx r0
        }
        /// <summary>
        /// Calls sub_800ECA4 with the incoming registers and returns in R0 the word at offset 28 of
        /// the address it gives back. The return target is popped into R1 so that R0 reaches the
        /// caller intact.
        /// </summary>
        public static void sub_800EBBC(RecompContext ctx) {
            uint savedLR = ctx.R14 & ~(uint)1;
            Cycles += ROMFetch(0, 1, 2, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint temp_r13 = ctx.R13;
            Write32(temp_r13 - 4u, ctx.R14);
            ctx.R13 = temp_r13 - 4u;
            // push {r14}
            Cycles += ROMFetch(1, 1, 0, 0, 0); // bl sub_800ECA4
            ctx.R14 = 134278083u; Funcs.sub_800ECA4(ctx); if (IsUnwinding && !TryResumeAt(134278082u)) return; // bl sub_800ECA4
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1); // ldr r0, [r0, 0x1C]
            // R0 here is the address from sub_800ECA4, and the word 28 bytes past it becomes the
            // result.
            ctx.R0 = Word(ctx.R0 + 28u, 1191724808u);
            uint temp_r13_47 = ctx.R13;
            uint address_44 = temp_r13_47;
            ctx.R1 = Read32(address_44, 3037771024u);
            ctx.R13 = temp_r13_47 + 4u;
            // pop {r1}
            uint target = ctx.R1;
            Cycles += JumpCycles(target, (target & 1u) != 0u);
            if ((target & ~(uint)1) != savedLR) {
                // Targets in the 10-byte window starting at 134278078 throw JumpError; the wrapped
                // subtraction excludes anything below it.
                if ((target & ~(uint)1) - 134278078u < 10u) throw JumpError("sub_800EBBC", 134278086u, target);
                IndirectJump(ctx, target);
            }
            // bx r1
        }
        /// <summary>
        /// Takes in R0 a pointer whose first halfword is passed twice to sub_800ECB8. It builds a
        /// 40-byte block from that pointer's fields and the lookups, copies the block to the bottom
        /// of an 80-byte frame with memcpy, and hands the copy to sub_800E208 with 6 in R0.
        /// </summary>
        public static void sub_800EBC8(RecompContext ctx) {
            uint savedLR = ctx.R14 & ~(uint)1;
            Cycles += 1 + ROMFetch(1, 1, 3, 0, 1);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint temp_r13 = ctx.R13;
            Write32(temp_r13 - 8u, ctx.R4);
            Write32(temp_r13 - 4u, ctx.R14);
            Cycles -= SequentialSaving(temp_r13 - 8u, 2);
            ctx.R13 = temp_r13 - 8u;
            // stmdb sp!, {r4, lr}
            ctx.R13 -= 80u;
            // sub sp, 0x50
            uint temp_r0_1 = ctx.R0;
            // R4 keeps the caller's pointer across the calls below. Adding zero sets N and Z from
            // it but always clears C and V.
            uint sum_r4 = temp_r0_1 + 0u;
            ctx.N = (int)sum_r4 < 0;
            ctx.Z = sum_r4 == 0u;
            ctx.C = sum_r4 < temp_r0_1;
            ctx.V = (int)((temp_r0_1 ^ sum_r4) & (0u ^ sum_r4)) < 0;
            ctx.R4 = sum_r4;
            ctx.R0 = Halfword(ctx.R4, 4168284274u);
            Cycles += ROMFetch(1, 1, 0, 0, 0); // bl sub_800ECB8
            ctx.R14 = 134278101u; Funcs.sub_800ECB8(ctx); if (IsUnwinding && !TryResumeAt(134278100u)) return; // bl sub_800ECB8
            Cycles += 6 + ROMFetch(1, 0, 2, 10, 1); // ldrsh r0, [r0, r1]
            uint four_r1 = 4u;
            ctx.N = (int)four_r1 < 0;
            ctx.Z = four_r1 == 0u;
            ctx.R1 = four_r1;
            // R1 is set to 4 only for the register-offset load. The signed halfword 4 bytes into
            // the address from sub_800ECB8 goes to sp+40, sign-extended, so a stored 0xFFFE
            // becomes -2.
            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 1763731744u);
            Write32(ctx.R13 + 40u, ctx.R0);
            // Words at offsets 16, 12, 4 and 8 of the caller's pointer fill sp+44 through sp+56,
            // in that order.
            ctx.R0 = Word(ctx.R4 + 16u, 1759537376u);
            Write32(ctx.R13 + 44u, ctx.R0);
            ctx.R0 = Word(ctx.R4 + 12u, 1751148640u);
            Write32(ctx.R13 + 48u, ctx.R0);
            ctx.R0 = Word(ctx.R4 + 4u, 1755343008u);
            Write32(ctx.R13 + 52u, ctx.R0);
            ctx.R0 = Word(ctx.R4 + 8u, 2283833376u);
            Write32(ctx.R13 + 56u, ctx.R0);
            // sub_800ECB8's result replaced R0, so the first halfword is reloaded from R4 for the
            // second lookup.
            ctx.R0 = Halfword(ctx.R4, 4167366756u);
            Cycles += ROMFetch(1, 1, 0, 0, 0); // bl sub_800ECB8
            ctx.R14 = 134278129u; Funcs.sub_800ECB8(ctx); if (IsUnwinding && !TryResumeAt(134278128u)) return; // bl sub_800ECB8
            Cycles += 1 + ROMFetch(1, 0, 2, 0, 1); // ldrsh r0, [r0, r2]
            uint four_r2 = 4u;
            ctx.N = (int)four_r2 < 0;
            ctx.Z = four_r2 == 0u;
            ctx.R2 = four_r2;
            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R2, 4164483128u);
            Cycles += ROMFetch(1, 1, 0, 0, 0); // bl sub_800EC68
            // The signed halfword from the second lookup is passed to sub_800EC68, whose result
            // goes to sp+60.
            ctx.R14 = 134278137u; Funcs.sub_800EC68(ctx); if (IsUnwinding && !TryResumeAt(134278136u)) return; // bl sub_800EC68
            Cycles += 3 + ROMFetch(6, 3, 2, 4, 1); // str r0, [r13, 0x3C]
            Write32(ctx.R13 + 60u, ctx.R0);
            // sp+64 gets 65535, and sp+68 to sp+79 receive 12 bytes copied from the fixed address
            // 134978656. This completes the 40-byte block spanning sp+40 to sp+79.
            ctx.R0 = 65535u;
            Write32(ctx.R13 + 64u, ctx.R0);
            ctx.R1 = ctx.R13 + 68u;
            ctx.R0 = 134978656u;
            uint temp_r0 = ctx.R0;
            uint address = temp_r0;
            ctx.R2 = Read32(address, 2836048138u); ctx.R3 = Read32(address + 4u, 2836048138u); ctx.R4 = Read32(address + 8u, 2836048138u); Cycles -= SequentialSaving(address, 3);
            ctx.R0 = temp_r0 + 12u;
            uint temp_r1 = ctx.R1;
            uint address_45 = temp_r1;
            Write32(address_45, ctx.R2);Write32(address_45 + 4u, ctx.R3);Write32(address_45 + 8u, ctx.R4); Cycles -= SequentialSaving(address_45, 3);
            ctx.R1 = temp_r1 + 12u;
            // R1's post-increment value is discarded. R0, R1 and R2 become the frame base, sp+40
            // and 40, in memcpy's destination, source and length order, so the block lands in sp+0
            // to sp+39 with no overlap.
            ctx.R1 = ctx.R13 + 40u;
            ctx.R0 = ctx.R13;
            uint size_r2 = 40u;
            ctx.N = (int)size_r2 < 0;
            ctx.Z = size_r2 == 0u;
            ctx.R2 = size_r2;
            Cycles += ROMFetch(1, 1, 0, 0, 0); // bl memcpy
            ctx.R14 = 134278161u; Funcs.memcpy(ctx); if (IsUnwinding && !TryResumeAt(134278160u)) return; // bl memcpy
            // sub_800E208 then receives 6 in R0 and the copied block's address in R1.
            Cycles += ROMFetch(4, 0, 0, 0, 0); // mov r0, 6
            uint six_r0 = 6u;
            ctx.N = (int)six_r0 < 0;
            ctx.Z = six_r0 == 0u;
            ctx.R0 = six_r0;
            ctx.R1 = ctx.R13;
            Cycles += ROMFetch(1, 1, 0, 0, 0); // bl sub_800E208
            ctx.R14 = 134278169u; Funcs.sub_800E208(ctx); if (IsUnwinding && !TryResumeAt(134278168u)) return; // bl sub_800E208
            // The 80-byte frame is dropped before popping R4 and the return target, the 8 bytes
            // pushed in the prologue.
            Cycles += 2 + ROMFetch(1, 0, 1, 1, 1); // add sp, 0x50
            ctx.R13 = ctx.R13 + 80u;
            uint temp_r13_2 = ctx.R13;
            uint address_46 = temp_r13_2;
            ctx.R4 = Read32(address_46, 1191724808u);
            ctx.R13 = temp_r13_2 + 4u;
            // pop {r4}
            uint temp_r13_48 = ctx.R13;
            uint address_47 = temp_r13_48;
            // The return target is popped into R1, leaving R0 as sub_800E208 left it.
            ctx.R1 = Read32(address_47, 4294967295u);
            ctx.R13 = temp_r13_48 + 4u;
            // pop {r1}
            uint target = ctx.R1;
            Cycles += JumpCycles(target, (target & 1u) != 0u);
            if ((target & ~(uint)1) != savedLR) {
                // Targets in the 94-byte window starting at 134278090 throw JumpError.
                if ((target & ~(uint)1) - 134278090u < 94u) throw JumpError("sub_800EBC8", 134278174u, target);
                IndirectJump(ctx, target);
            }
            // bx r1
        }
        /// <summary>
        /// Performs the same record update as the tail of sub_800EB24, without the offset-36 value.
        /// R0 goes unchanged to sub_800E2C0. R1 points to the word copied to record+24, and R2 to
        /// the word copied to record+28. An index of -1 leaves every record alone.
        /// </summary>
        public static void sub_800EC28(RecompContext ctx) {
            uint savedLR = ctx.R14 & ~(uint)1;
            Cycles += ROMFetch(3, 1, 1, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint temp_r13 = ctx.R13;
            Write32(temp_r13 - 12u, ctx.R4);
            Write32(temp_r13 - 8u, ctx.R5);
            Write32(temp_r13 - 4u, ctx.R14);
            Cycles -= SequentialSaving(temp_r13 - 12u, 3);
            ctx.R13 = temp_r13 - 12u;
            // stmdb sp!, {r4, r5, lr}
            ctx.R4 = ctx.R1;
            uint temp_r2 = ctx.R2;
            uint sum_r5 = temp_r2 + 0u;
            ctx.N = (int)sum_r5 < 0;
            ctx.Z = sum_r5 == 0u;
            ctx.C = sum_r5 < temp_r2;
            ctx.V = (int)((temp_r2 ^ sum_r5) & (0u ^ sum_r5)) < 0;
            ctx.R5 = sum_r5;
            Cycles += ROMFetch(1, 1, 0, 0, 0); // bl sub_800E2C0
            ctx.R14 = 134278195u; Funcs.sub_800E2C0(ctx); if (IsUnwinding && !TryResumeAt(134278194u)) return; // bl sub_800E2C0
            Cycles += ROMFetch(5, 0, 0, 0, 0); // mov r1, r0
            ctx.R1 = ctx.R0;
            ctx.R3 = 1u;
            // R3 holds -1 for both comparisons, the index check here and the record+32 check
            // below, since nothing in between writes R3.
            ctx.R3 = 0u - ctx.R3;
            uint temp_r1_1 = ctx.R1;
            uint temp_r3_0 = ctx.R3;
            uint diff_1 = temp_r1_1 - temp_r3_0;
            ctx.N = (int)diff_1 < 0;
            ctx.Z = diff_1 == 0u;
            ctx.C = temp_r1_1 >= temp_r3_0;
            ctx.V = (int)((temp_r1_1 ^ temp_r3_0) & (temp_r1_1 ^ diff_1)) < 0;
            if (ctx.Z) {
            Cycles += ROMFetch(1, 1, 0, 0, 0); // beq
            }
            else {
            Cycles += 4 + ROMFetch(2, 1, 3, 3, 3);
            ctx.R2 = 33796300u;
            ctx.R0 = 208u;
            Cycles += Multiply(ctx.R1);
            uint temp_r0_30 = ctx.R0 * ctx.R1; // muls r0, r1
            ctx.R1 = temp_r0_30;
            ctx.R0 = Word(ctx.R2, 1746954272u);
            // R1 becomes the record address: the base word at 33796300 plus 208 times the index.
            // Unlike sub_800EB24, record+24 is written with no check of record+204.
            ctx.R1 = ctx.R0 + ctx.R1;
            ctx.R0 = Word(ctx.R4, 1778936328u);
            Write32(ctx.R1 + 24u, ctx.R0);
            // ldr r0, [r1, 32]
            ctx.R0 = Word(ctx.R1 + 32u, 3490041861u);
            uint temp_r0_33 = ctx.R0;
            uint temp_r3_1 = ctx.R3;
            uint diff_2 = temp_r0_33 - temp_r3_1;
            ctx.N = (int)diff_2 < 0;
            ctx.Z = diff_2 == 0u;
            ctx.C = temp_r0_33 >= temp_r3_1;
            ctx.V = (int)((temp_r0_33 ^ temp_r3_1) & (temp_r0_33 ^ diff_2)) < 0;
            // -1 at record+32 clears the halfwords at 28 and 30. Any other value lets the word at
            // the R5 pointer replace record+28.
            if (ctx.Z) {
            Cycles += ROMFetch(1, 1, 0, 0, 0); // beq
            Cycles += ROMFetch(1, 1, 0, 1, 0); // movs r0, 0
            uint zero = 0u;
            ctx.N = (int)zero < 0;
            ctx.Z = zero == 0u;
            ctx.R0 = zero;
            Write16(ctx.R1 + 28u, (ushort)ctx.R0);
            Write16(ctx.R1 + 30u, (ushort)ctx.R0);
            }
            else {
            Cycles += 1 + ROMFetch(0, 0, 1, 1, 1); // ldr r0, [r5]
            ctx.R0 = Word(ctx.R5, 3758481413u);
            Write32(ctx.R1 + 28u, ctx.R0);
            Cycles += ROMFetch(1, 1, 0, 0, 0); // str r0, [r1, 0x1C]
            }
            }
            // R4 and R5 come back together. The return target is then popped into R0, so no result
            // is left in R0.
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1); // pop {r4, r5}
            uint temp_r13_2 = ctx.R13;
            uint address = temp_r13_2;
            ctx.R4 = Read32(address, 1191200512u);
            ctx.R5 = Read32(address + 4u, 1191200512u);
            Cycles -= SequentialSaving(address, 2);
            ctx.R13 = temp_r13_2 + 8u;
            uint temp_r13_49 = ctx.R13;
            uint address_48 = temp_r13_49;
            ctx.R0 = Read32(address_48, 3036722432u);
            ctx.R13 = temp_r13_49 + 4u;
            // pop {r0}
            uint target = ctx.R0;
            Cycles += JumpCycles(target, (target & 1u) != 0u);
            if ((target & ~(uint)1) != savedLR) {
                // Targets in the 62-byte window starting at 134278186 throw JumpError.
                if ((target & ~(uint)1) - 134278186u < 62u) throw JumpError("sub_800EC28", 134278246u, target);
                IndirectJump(ctx, target);
            }
            // bx r0
        }
        /// <summary>
        /// Like sub_800EBBC, the word at offset 28 of the address sub_800ECA4 returns becomes R0.
        /// The return target is popped into R1 so that R0 reaches the caller.
        /// </summary>
        public static void sub_800EC68(RecompContext ctx) {
            uint savedLR = ctx.R14 & ~(uint)1;
            Cycles += ROMFetch(0, 1, 2, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint temp_r13 = ctx.R13;
            Write32(temp_r13 - 4u, ctx.R14);
            ctx.R13 = temp_r13 - 4u;
            // push {lr}
            Cycles += ROMFetch(1, 1, 0, 0, 0); // bl sub_800ECA4
            ctx.R14 = 134278255u; Funcs.sub_800ECA4(ctx); if (IsUnwinding && !TryResumeAt(134278254u)) return; // bl sub_800ECA4
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1); // ldr r0, [r0, 0x1C]
            ctx.R0 = Word(ctx.R0 + 28u, 1191724808u);
            uint temp_r13_50 = ctx.R13;
            uint address_49 = temp_r13_50;
            ctx.R1 = Read32(address_49, 3036722432u);
            ctx.R13 = temp_r13_50 + 4u;
            // pop {r1}
            uint target = ctx.R1;
            Cycles += JumpCycles(target, (target & 1u) != 0u);
            if ((target & ~(uint)1) != savedLR) {
                // Targets in the 10-byte window starting at 134278250 throw JumpError.
                if ((target & ~(uint)1) - 134278250u < 10u) throw JumpError("sub_800EC68", 134278258u, target);
                IndirectJump(ctx, target);
            }
            // bx r1
        }
        /// <summary>
        /// Calls sub_800F19C with R0 = 1 and returns only the low byte of its result.
        /// </summary>
        public static void sub_800EC74(RecompContext ctx) {
            uint savedLR = ctx.R14 & ~(uint)1;
            Cycles += ROMFetch(2, 1, 1, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint temp_r13 = ctx.R13;
            Write32(temp_r13 - 4u, ctx.R14);
            ctx.R13 = temp_r13 - 4u;
            // push {lr}
            uint one_r0 = 1u;
            ctx.N = (int)one_r0 < 0;
            ctx.Z = one_r0 == 0u;
            ctx.R0 = one_r0;
            Cycles += ROMFetch(1, 1, 0, 0, 0); // bl sub_800F19C
            ctx.R14 = 134278269u; Funcs.sub_800F19C(ctx); if (IsUnwinding && !TryResumeAt(134278268u)) return; // bl sub_800F19C
            Cycles += 1 + ROMFetch(2, 0, 1, 0, 1); // lsl r0, r0, 24
            // Shifting left then right by 24 keeps only the low 8 bits: a result of 0x1234 becomes
            // 0x34. N always ends false and Z is set when that byte is zero. C takes bit 23 of the
            // shifted value, which is always zero after the left shift.
            ctx.R0 = ctx.R0 << 24;
            uint temp_r0 = ctx.R0 >> 24;
            ctx.N = (int)temp_r0 < 0;
            ctx.Z = temp_r0 == 0u;
            ctx.C = (ctx.R0 & 8388608u) != 0u;
            ctx.R0 = temp_r0;
            // lsr r0, r0, 24
            uint temp_r13_51 = ctx.R13;
            uint address_50 = temp_r13_51;
            // The return target goes to R1 so that the byte in R0 is what the caller sees.
            ctx.R1 = Read32(address_50, 3036722432u);
            ctx.R13 = temp_r13_51 + 4u;
            // pop {r1}
            uint target = ctx.R1;
            Cycles += JumpCycles(target, (target & 1u) != 0u);
            if ((target & ~(uint)1) != savedLR) {
                // Targets in the 14-byte window starting at 134278262 throw JumpError.
                if ((target & ~(uint)1) - 134278262u < 14u) throw JumpError("sub_800EC74", 134278274u, target);
                IndirectJump(ctx, target);
            }
            // bx r1
        }
    }
}
