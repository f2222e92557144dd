/*
 * Each routine runs a piece of emulated CPU code against a RecompContext that holds register and
 * flag state, reads and writes memory through the Memory helpers, and adds to Cycles as it goes;
 * pending events run whenever Cycles reaches NextEvent. Arguments arrive in R0 and R1 and results
 * leave in R0. Four routines save R14 on the stack at R13, two of them also R4–R6, and restore
 * them before leaving. Calls to GetEntityType, MonsterIsType and PointCameraToMonster first load a
 * return address into R14, then check IsUnwinding and TryResumeAt. Every exit compares its target
 * with the R14 captured on entry: a match returns to the C# caller, a target inside the routine's
 * own address span throws JumpError, and any other target goes through IndirectJump.
 */
using System;

#pragma warning disable CS0163 // Control cannot fall through from one case label to another
#pragma warning disable CS0164 // This label has not been referenced
#pragma warning disable CS8073 // The result of the expression is always the same since a value of this type is never equal to 'null'
#pragma warning disable CS8981

using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Given entities in R0 and R1, sets byte 8 of the record at word 112 of the R1 entity to 2
        /// or 3. This happens only when that byte is already nonzero and GetEntityType of the R0
        /// entity returns 1. Byte 6 of the R0 entity's own record at word 112 picks the value:
        /// nonzero gives 2, zero gives 3. In every other case only the stack is written.
        /// </summary>
        public static void SetShopkeeperAggression(RecompContext ctx) {
            // Captured before R14 is overwritten for the GetEntityType call; the exit compares
            // against this value to decide whether to simply return to the C# caller.
            uint gotoAddress = ctx.R14 & ~1u;
            // The entry block's cost is charged first, so pending events run before any memory is
            // touched.
            Cycles += 2 + ROMFetch(1, 1, 3, 0, 2);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint sp = ctx.R13;
            // Pushes R4, R5, R6 and R14 in ascending order into the 16 bytes below SP; for example
            // SP 0x100 gives frame 0xF0, with R14 stored at 0xFC.
            uint frame = sp - 16;
            Write32(frame + 0, ctx.R4);
            Write32(frame + 4, ctx.R5);
            Write32(frame + 8, ctx.R6);
            Write32(frame + 12, ctx.R14);
            // Deducts SequentialSaving for the four consecutive words just stored; the exit does
            // the same for the three-word reload.
            Cycles -= SequentialSaving(frame, 4);
            ctx.R13 = sp - 16;
            // R5 keeps the first entity across the call, because R0 is both the argument and the
            // result of GetEntityType.
            ctx.R5 = ctx.R0;
            // R4 and R6 both hold the record pointer read from offset 112 of the R1 entity. Both
            // survive the call because they were saved, and R6 is the base for the later write of
            // 3.
            ctx.R4 = Word(ctx.R1 + 112, 0x7A207A20);
            ctx.R6 = ctx.R4;
            ctx.R0 = Read8(ctx.R4 + 8, 0xD00DD00DU);
            // Comparing with zero sets Z exactly when byte 8 is 0, and C is always set since any
            // value is at least 0; a zero byte skips all work and stays 0.
            uint lhs0 = ctx.R0;
            uint rhs0 = 0;
            uint res0 = (uint)(lhs0 - rhs0);
            ctx.N = (((int)res0) < 0);
            ctx.Z = (res0 == 0);
            ctx.C = (lhs0 >= rhs0);
            ctx.V = (((int)((lhs0 ^ rhs0) & (lhs0 ^ res0))) < 0);
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L0;
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // Adding zero copies R5 into R0 while setting flags as the emulated instruction does:
            // Z for a null pointer, and C and V always clear.
            uint lhs1 = ctx.R5; uint rhs1 = 0; uint res1 = (uint)(lhs1 + rhs1);
            ctx.N = (((int)res1) < 0);
            ctx.Z = (res1 == 0);
            ctx.C = (res1 < lhs1);
            ctx.V = (((int)((lhs1 ^ res1) & (rhs1 ^ res1))) < 0);
            ctx.R0 = res1;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // Return address for GetEntityType has its low bit set; the resume address checked
            // just after is the same value with that bit cleared.
            ctx.R14 = 0x806F465;
            GetEntityType(ctx);
            // If an unwind is in progress and cannot resume right after the call, the routine
            // returns at once without restoring R4–R6 or SP.
            if (IsUnwinding && !TryResumeAt(0x806F464)) return;
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // Only a type of exactly 1 continues; 0 or 2, for example, give a nonzero difference
            // and jump to the exit.
            uint lhs2 = ctx.R0;
            uint rhs2 = 1;
            uint res2 = (uint)(lhs2 - rhs2);
            ctx.N = (((int)res2) < 0);
            ctx.Z = (res2 == 0);
            ctx.C = (lhs2 >= rhs2);
            ctx.V = (((int)((lhs2 ^ rhs2) & (lhs2 ^ res2))) < 0);
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L0;
            }
            Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            // R0 now holds the type, so the record is reloaded from word 112 of the entity kept in
            // R5, and its byte 6 chooses the new value.
            ctx.R0 = Word(ctx.R5 + 112, 0x28002800);
            ctx.R0 = Read8(ctx.R0 + 6, 0xD002D002U);
            uint lhs3 = ctx.R0;
            uint rhs3 = 0;
            uint res3 = (uint)(lhs3 - rhs3);
            ctx.Z = (res3 == 0);
            ctx.C = (lhs3 >= rhs3);
            ctx.V = (((int)((lhs3 ^ rhs3) & (lhs3 ^ res3))) < 0);
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L1;
            }
            Cycles += ROMFetch(1, 1, 1, 0, 0);
            uint imm0 = 2;
            ctx.N = (((int)imm0) < 0);
            ctx.Z = (imm0 == 0);
            ctx.R0 = imm0;
            // Nonzero byte 6: byte 8 of the R1 entity's record becomes 2.
            Write8(ctx.R4 + 8, (byte)ctx.R0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L0;
        L1:
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            uint imm1 = 3;
            ctx.N = (((int)imm1) < 0);
            ctx.Z = (imm1 == 0);
            ctx.R0 = imm1;
            // Zero byte 6: the same byte, addressed through R6, becomes 3.
            Write8(ctx.R6 + 8, (byte)ctx.R0);
        L0:
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            // Restores R4–R6 from the first 12 bytes of the frame, then pops the saved R14 into R0
            // as the jump target; R0 carries no result out of this routine.
            uint popBase0 = ctx.R13;
            ctx.R4 = Read32(popBase0 + 0, 0x47004700U);
            ctx.R5 = Read32(popBase0 + 4, 0x47004700U);
            ctx.R6 = Read32(popBase0 + 8, 0x47004700U);
            Cycles -= SequentialSaving(popBase0, 3);
            ctx.R13 = popBase0 + 12;
            uint popBase1 = ctx.R13;
            ctx.R0 = Read32(popBase1 + 0, 0xB500B500U);
            ctx.R13 = popBase1 + 4;
            Cycles += JumpCycles(ctx.R0, ((ctx.R0 & 1) != 0));
            // Usual case: the saved return address equals the one captured on entry, so the C#
            // call just returns.
            if ((ctx.R0 & ~1u) == gotoAddress) return;
            // A target inside this routine's own address span is reported through JumpError
            // instead of being followed.
            if ((ctx.R0 & ~1u) >= 0x806F452 && (ctx.R0 & ~1u) <= 0x806F47F) throw JumpError("SetShopkeeperAggression", 0x806F47E, ctx.R0);
            // Any other address is dispatched through IndirectJump.
            IndirectJump(ctx, ctx.R0);
        }

        /// <summary>
        /// Takes an entity in R0 and a flag in R1 and sets byte 8 of the record at word 112 of the
        /// entity: 2 when the flag's low byte is nonzero, 3 when it is zero. Nothing is written if
        /// byte 8 is already 0. This is the same choice made at the end of SetShopkeeperAggression,
        /// without the entity-type test. Only R14 is saved, since no preserved register is used.
        /// </summary>
        public static void sub_806F480(RecompContext ctx) {
            uint gotoAddress = ctx.R14 & ~1u;
            Cycles += 2 + ROMFetch(2, 1, 3, 0, 2);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint sp = ctx.R13;
            Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;
            // Shifting an unsigned value left then right by 24 keeps only the low byte; 0x1FF
            // becomes 0xFF and 0x100 becomes 0, so only bits 0–7 of the flag count.
            ctx.R1 = ctx.R1 << 24;
            ctx.R1 = ctx.R1 >> 24;
            ctx.R2 = Word(ctx.R0 + 112, 0x7A107A10);
            // R3 is a copy of the record pointer. The write of 3 goes through R3 and the write of
            // 2 through R2, both to the same address.
            ctx.R3 = ctx.R2;
            ctx.R0 = Read8(ctx.R2 + 8, 0xD006D006U);
            uint lhs0 = ctx.R0;
            uint rhs0 = 0;
            uint res0 = (uint)(lhs0 - rhs0);
            ctx.N = (((int)res0) < 0);
            ctx.Z = (res0 == 0);
            ctx.C = (lhs0 >= rhs0);
            ctx.V = (((int)((lhs0 ^ rhs0) & (lhs0 ^ res0))) < 0);
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L0;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            uint lhs1 = ctx.R1;
            uint rhs1 = 0;
            uint res1 = (uint)(lhs1 - rhs1);
            ctx.Z = (res1 == 0);
            ctx.C = (lhs1 >= rhs1);
            ctx.V = (((int)((lhs1 ^ rhs1) & (lhs1 ^ res1))) < 0);
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L1;
            }
            Cycles += ROMFetch(1, 1, 1, 0, 0);
            uint imm0 = 2;
            ctx.N = (((int)imm0) < 0);
            ctx.Z = (imm0 == 0);
            ctx.R0 = imm0;
            Write8(ctx.R2 + 8, (byte)ctx.R0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L0;
        L1:
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            uint imm1 = 3;
            ctx.N = (((int)imm1) < 0);
            ctx.Z = (imm1 == 0);
            ctx.R0 = imm1;
            Write8(ctx.R3 + 8, (byte)ctx.R0);
        L0:
            Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            uint popBase0 = ctx.R13;
            // Pops the saved R14 straight into R0 as the jump target.
            ctx.R0 = Read32(popBase0 + 0, 0u);
            ctx.R13 = popBase0 + 4;
            Cycles += JumpCycles(ctx.R0, ((ctx.R0 & 1) != 0));
            if ((ctx.R0 & ~1u) == gotoAddress) return;
            if ((ctx.R0 & ~1u) >= 0x806F482 && (ctx.R0 & ~1u) <= 0x806F4A1) throw JumpError("sub_806F480", 0x806F4A0, ctx.R0);
            IndirectJump(ctx, ctx.R0);
        }

        /// <summary>
        /// Returns 1 or 0 in R0 for an entity in R0 and a kind index in the low byte of R1. If
        /// MonsterIsType with type 14 matches and the kind is 1 or 7, a zero byte at offset 245 of
        /// the record at word 112 gives 0 at once. In every other case, the record bytes at offsets
        /// 92 and 93 each select a signed halfword from row kind of the table at 0x80F522C. Either
        /// entry being zero gives 0; two nonzero entries give 1.
        /// </summary>
        public static void sub_806F4A4(RecompContext ctx) {
            uint gotoAddress = ctx.R14 & ~1u;
            Cycles += 1 + ROMFetch(3, 1, 2, 0, 1);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint sp = ctx.R13;
            uint frame = sp - 16;
            Write32(frame + 0, ctx.R4);
            Write32(frame + 4, ctx.R5);
            Write32(frame + 8, ctx.R6);
            Write32(frame + 12, ctx.R14);
            Cycles -= SequentialSaving(frame, 4);
            ctx.R13 = sp - 16;
            ctx.R1 = ctx.R1 << 24;
            // The low byte of R1 is the kind index, kept in R4 so it survives the MonsterIsType
            // call.
            uint kind = ctx.R1 >> 24;
            ctx.C = (ctx.R1 & 0x800000) != 0;
            ctx.R4 = kind;
            // R5 holds the record pointer from word 112 of the entity. R0 still holds the entity
            // itself, which is passed to MonsterIsType with 14 in R1.
            ctx.R5 = Word(ctx.R0 + 112, 0xF002F002U);
            uint imm0 = 14;
            ctx.N = (((int)imm0) < 0);
            ctx.Z = (imm0 == 0);
            ctx.R1 = imm0;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806F4B3;
            MonsterIsType(ctx);
            if (IsUnwinding && !TryResumeAt(0x806F4B2)) return;
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the MonsterIsType result counts, because shifting left by 24
            // discards the rest; 0x100, for example, tests as zero and goes to the table lookup.
            ctx.R0 = ctx.R0 << 24;
            uint isType = ctx.R0;
            ctx.Z = (isType == 0);
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L1;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // Kind 1 goes straight to the offset-245 check and kind 7 falls through to it; any
            // other kind goes to the table lookup.
            uint diff0 = (uint)(ctx.R4 - 1);
            ctx.Z = (diff0 == 0);
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L3;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            uint diff1 = (uint)(ctx.R4 - 7);
            ctx.Z = (diff1 == 0);
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L1;
            }
        L3:
            Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R5;
            // Byte 245 of the record: a nonzero value sends control to the table lookup, and zero
            // falls into the return-0 path.
            ctx.R0 += 245;
            ctx.R0 = Read8(ctx.R0, 0xD101D101U);
            uint lhs0 = ctx.R0;
            uint rhs0 = 0;
            uint res0 = (uint)(lhs0 - rhs0);
            ctx.Z = (res0 == 0);
            ctx.C = (lhs0 >= rhs0);
            ctx.V = (((int)((lhs0 ^ rhs0) & (lhs0 ^ res0))) < 0);
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L1;
            }
        L0:
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // Events are checked here as well because the loop below also reaches this path.
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint imm1 = 0;
            ctx.N = (((int)imm1) < 0);
            ctx.Z = (imm1 == 0);
            ctx.R0 = imm1;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L2;
        L1:
            Cycles += 1 + ROMFetch(6, 1, 1, 0, 1);
            ctx.R2 = 0;
            // The row offset is kind*36, built as R0 = kind*8 + kind, then R1 = R0*4. Kind 2 gives
            // 72, so row 2 starts at 0x80F5274.
            ctx.R0 = ctx.R4 << 3;
            ctx.R6 = 0x80F522C;
            ctx.R3 = ctx.R5;
            // R3 points at the two index bytes at record offsets 92 and 93, which R2 steps
            // through.
            ctx.R3 += 92;
            ctx.R0 = (uint)(ctx.R0 + ctx.R4);
            ctx.R1 = ctx.R0 << 2;
            // Each pass reads index byte R2 and loads the signed halfword at table + kind*36 +
            // index*2. For kind 2 with index byte 5, that reads 0x80F5274 + 10 = 0x80F527E.
            while (true) {
                Cycles += 2 + ROMFetch(5, 0, 2, 0, 2);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                ctx.R0 = (uint)(ctx.R3 + ctx.R2);
                ctx.R0 = Read8(ctx.R0, 0x18401840U);
                ctx.R0 = ctx.R0 << 1;
                ctx.R0 = (uint)(ctx.R0 + ctx.R1);
                ctx.R0 = (uint)(ctx.R0 + ctx.R6);
                // R4 becomes the zero register offset of the halfword load; the kind it held is
                // not read again once R1 has the row offset.
                ctx.R4 = 0;
                ctx.R0 = SignedHalfword(ctx.R0 + ctx.R4, 0xD0EDD0EDU);
                uint lhs1 = ctx.R0;
                uint rhs1 = 0;
                uint res1 = (uint)(lhs1 - rhs1);
                ctx.Z = (res1 == 0);
                ctx.C = (lhs1 >= rhs1);
                ctx.V = (((int)((lhs1 ^ rhs1) & (lhs1 ^ res1))) < 0);
                // A zero entry for either index byte ends the search with result 0.
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L0;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R2 = (uint)(ctx.R2 + 1);
                uint lhs2 = ctx.R2;
                uint rhs2 = 1;
                // This is a signed greater-than test on R2 - 1, so the loop stops once R2 reaches
                // 2 and exactly the bytes at offsets 92 and 93 are checked.
                uint res2 = (uint)(lhs2 - rhs2);
                ctx.N = (((int)res2) < 0);
                ctx.Z = (res2 == 0);
                ctx.C = (lhs2 >= rhs2);
                ctx.V = (((int)((lhs2 ^ rhs2) & (lhs2 ^ res2))) < 0);
                if (!ctx.Z && ctx.N == ctx.V) break;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            // Both entries are nonzero: the result is 1.
            uint imm2 = 1;
            ctx.N = (((int)imm2) < 0);
            ctx.Z = (imm2 == 0);
            ctx.R0 = imm2;
        L2:
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            uint popBase0 = ctx.R13;
            ctx.R4 = Read32(popBase0 + 0, 0x47084708U);
            ctx.R5 = Read32(popBase0 + 4, 0x47084708U);
            ctx.R6 = Read32(popBase0 + 8, 0x47084708U);
            Cycles -= SequentialSaving(popBase0, 3);
            ctx.R13 = popBase0 + 12;
            uint popBase1 = ctx.R13;
            // The saved R14 is popped into R1 rather than R0, so the 0 or 1 result in R0 reaches
            // the caller.
            ctx.R1 = Read32(popBase1 + 0, 0x522C522CU);
            ctx.R13 = popBase1 + 4;
            Cycles += JumpCycles(ctx.R1, ((ctx.R1 & 1) != 0));
            if ((ctx.R1 & ~1u) == gotoAddress) return;
            if ((ctx.R1 & ~1u) >= 0x806F4A6 && (ctx.R1 & ~1u) <= 0x806F4FF) throw JumpError("sub_806F4A4", 0x806F4FA, ctx.R1);
            IndirectJump(ctx, ctx.R1);
        }

        /// <summary>
        /// Resets a block inside the structure whose pointer is stored at 0x203B418. From offset
        /// 308 it writes zeros, bytes of 10 at +10 and +11, and halfwords of 1 at +12 and +14. It
        /// then zeros each byte from offset 352 to 378. It takes no arguments and uses no stack.
        /// </summary>
        public static void sub_806F500(RecompContext ctx) {
            uint gotoAddress = ctx.R14 & ~1u;
            // All cycles for the straight-line body are charged at once, so events are checked
            // only here on entry.
            Cycles += 15 + ROMFetch(47, 44, 31, 27, 1);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            ctx.R0 = 0x203B418;
            ctx.R0 = Word(ctx.R0, 0x209A209A);
            ctx.R12 = ctx.R0;
            ctx.R0 = 154;
            // 154 << 1 = 308, the start of the block. Later even offsets use the same doubling,
            // such as 176 << 1 = 352, while odd offsets such as 353 are loaded directly.
            ctx.R0 = ctx.R0 << 1;
            ctx.R0 = (uint)(ctx.R0 + ctx.R12);
            ctx.R1 = 0;
            Write8(ctx.R0 + 0, (byte)ctx.R1);
            Write32(ctx.R0 + 4, ctx.R1);
            Write8(ctx.R0 + 8, (byte)ctx.R1);
            Write8(ctx.R0 + 9, (byte)ctx.R1);
            // R2 holds 10 only for the two byte stores, then is reset to 0 for every later byte
            // clear; R1 stays 0 and R3 holds 1.
            ctx.R2 = 10;
            Write8(ctx.R0 + 10, (byte)ctx.R2);
            Write8(ctx.R0 + 11, (byte)ctx.R2);
            ctx.R2 = 0;
            ctx.R3 = 1;
            Write16(ctx.R0 + 12, (ushort)ctx.R3);
            Write16(ctx.R0 + 14, (ushort)ctx.R3);
            Write16(ctx.R0 + 16, (ushort)ctx.R1);
            Write16(ctx.R0 + 20, (ushort)ctx.R1);
            Write16(ctx.R0 + 18, (ushort)ctx.R1);
            Write16(ctx.R0 + 22, (ushort)ctx.R1);
            Write16(ctx.R0 + 24, (ushort)ctx.R1);
            Write32(ctx.R0 + 28, ctx.R1);
            Write32(ctx.R0 + 36, ctx.R1);
            Write32(ctx.R0 + 40, ctx.R1);
            ctx.R0 = 176;
            ctx.R0 = ctx.R0 << 1;
            ctx.R0 = (uint)(ctx.R0 + ctx.R12);
            // Bytes 352 to 378 are cleared one at a time. The order is not strictly ascending (364
            // comes before 363), but every offset in that range is covered.
            Write8(ctx.R0 + 0, (byte)ctx.R2);
            ctx.R0 = 353;
            ctx.R0 = (uint)(ctx.R0 + ctx.R12);
            Write8(ctx.R0 + 0, (byte)ctx.R2);
            ctx.R0 = 177;
            ctx.R0 = ctx.R0 << 1;
            ctx.R0 = (uint)(ctx.R0 + ctx.R12);
            Write8(ctx.R0 + 0, (byte)ctx.R2);
            ctx.R0 = 355;
            ctx.R0 = (uint)(ctx.R0 + ctx.R12);
            Write8(ctx.R0 + 0, (byte)ctx.R2);
            ctx.R0 = 178;
            ctx.R0 = ctx.R0 << 1;
            ctx.R0 = (uint)(ctx.R0 + ctx.R12);
            Write8(ctx.R0 + 0, (byte)ctx.R2);
            ctx.R0 = 357;
            ctx.R0 = (uint)(ctx.R0 + ctx.R12);
            Write8(ctx.R0 + 0, (byte)ctx.R2);
            ctx.R0 = 179;
            ctx.R0 = ctx.R0 << 1;
            ctx.R0 = (uint)(ctx.R0 + ctx.R12);
            Write8(ctx.R0 + 0, (byte)ctx.R2);
            ctx.R0 = 359;
            ctx.R0 = (uint)(ctx.R0 + ctx.R12);
            Write8(ctx.R0 + 0, (byte)ctx.R2);
            ctx.R0 = 180;
            ctx.R0 = ctx.R0 << 1;
            ctx.R0 = (uint)(ctx.R0 + ctx.R12);
            Write8(ctx.R0 + 0, (byte)ctx.R2);
            ctx.R0 = 361;
            ctx.R0 = (uint)(ctx.R0 + ctx.R12);
            Write8(ctx.R0 + 0, (byte)ctx.R2);
            ctx.R0 = 181;
            ctx.R0 = ctx.R0 << 1;
            ctx.R0 = (uint)(ctx.R0 + ctx.R12);
            Write8(ctx.R0 + 0, (byte)ctx.R2);
            ctx.R0 = 182;
            ctx.R0 = ctx.R0 << 1;
            ctx.R0 = (uint)(ctx.R0 + ctx.R12);
            Write8(ctx.R0 + 0, (byte)ctx.R2);
            ctx.R0 = 363;
            ctx.R0 = (uint)(ctx.R0 + ctx.R12);
            Write8(ctx.R0 + 0, (byte)ctx.R2);
            ctx.R0 = 365;
            ctx.R0 = (uint)(ctx.R0 + ctx.R12);
            Write8(ctx.R0 + 0, (byte)ctx.R2);
            ctx.R0 = 183;
            ctx.R0 = ctx.R0 << 1;
            ctx.R0 = (uint)(ctx.R0 + ctx.R12);
            Write8(ctx.R0 + 0, (byte)ctx.R2);
            ctx.R0 = 367;
            ctx.R0 = (uint)(ctx.R0 + ctx.R12);
            Write8(ctx.R0 + 0, (byte)ctx.R2);
            ctx.R0 = 184;
            ctx.R0 = ctx.R0 << 1;
            ctx.R0 = (uint)(ctx.R0 + ctx.R12);
            Write8(ctx.R0 + 0, (byte)ctx.R2);
            ctx.R0 = 369;
            ctx.R0 = (uint)(ctx.R0 + ctx.R12);
            Write8(ctx.R0 + 0, (byte)ctx.R2);
            ctx.R0 = 185;
            ctx.R0 = ctx.R0 << 1;
            ctx.R0 = (uint)(ctx.R0 + ctx.R12);
            Write8(ctx.R0 + 0, (byte)ctx.R2);
            ctx.R0 = 371;
            ctx.R0 = (uint)(ctx.R0 + ctx.R12);
            Write8(ctx.R0 + 0, (byte)ctx.R2);
            ctx.R0 = 186;
            ctx.R0 = ctx.R0 << 1;
            ctx.R0 = (uint)(ctx.R0 + ctx.R12);
            Write8(ctx.R0 + 0, (byte)ctx.R2);
            ctx.R0 = 373;
            ctx.R0 = (uint)(ctx.R0 + ctx.R12);
            Write8(ctx.R0 + 0, (byte)ctx.R2);
            ctx.R0 = 187;
            ctx.R0 = ctx.R0 << 1;
            ctx.R0 = (uint)(ctx.R0 + ctx.R12);
            Write8(ctx.R0 + 0, (byte)ctx.R2);
            ctx.R0 = 375;
            ctx.R0 = (uint)(ctx.R0 + ctx.R12);
            Write8(ctx.R0 + 0, (byte)ctx.R2);
            ctx.R0 = 188;
            ctx.R0 = ctx.R0 << 1;
            ctx.R0 = (uint)(ctx.R0 + ctx.R12);
            Write8(ctx.R0 + 0, (byte)ctx.R2);
            ctx.R0 = 377;
            ctx.R0 = (uint)(ctx.R0 + ctx.R12);
            Write8(ctx.R0 + 0, (byte)ctx.R2);
            ctx.R0 = 189;
            // The last doubling also sets N, Z and C as the emulated shift does; C takes bit 31 of
            // 189, which is 0.
            uint doubled = ctx.R0 << 1;
            ctx.N = (((int)doubled) < 0);
            ctx.Z = (doubled == 0);
            ctx.C = (ctx.R0 & 0x80000000) != 0;
            ctx.R0 = doubled;
            ctx.R0 = (uint)(ctx.R0 + ctx.R12);
            Write8(ctx.R0 + 0, (byte)ctx.R2);
            // Leaf routine: the return target comes from R14 directly, with nothing popped.
            uint returnAddress = ctx.R14;
            Cycles += JumpCycles(returnAddress, ((returnAddress & 1) != 0));
            if ((returnAddress & ~1u) == gotoAddress) return;
            if ((returnAddress & ~1u) >= 0x806F502 && (returnAddress & ~1u) <= 0x806F62B) throw JumpError("sub_806F500", 0x806F5F2, returnAddress);
            IndirectJump(ctx, returnAddress);
        }

        /// <summary>
        /// Returns in R0 the word at index R0 of the table at 0x8106F7C. For example, R0 = 3 reads
        /// 0x8106F7C + 12 = 0x8106F88. The shift by 2 scales the index to word size, and the
        /// addition sets flags as the emulated instruction does.
        /// </summary>
        public static void sub_806F62C(RecompContext ctx) {
            uint gotoAddress = ctx.R14 & ~1u;
            Cycles += 2 + ROMFetch(2, 1, 2, 0, 2);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            ctx.R1 = 0x8106F7C;
            ctx.R0 = ctx.R0 << 2;
            uint lhs0 = ctx.R0;
            uint rhs0 = ctx.R1;
            uint sum0 = (uint)(lhs0 + rhs0);
            ctx.N = (((int)sum0) < 0);
            ctx.Z = (sum0 == 0);
            ctx.C = (sum0 < lhs0);
            ctx.V = (((int)((lhs0 ^ sum0) & (rhs0 ^ sum0))) < 0);
            ctx.R0 = sum0;
            // The table entry replaces the index in R0 and is the result.
            ctx.R0 = Word(ctx.R0, 0x0);
            uint returnAddress = ctx.R14;
            Cycles += JumpCycles(returnAddress, ((returnAddress & 1) != 0));
            if ((returnAddress & ~1u) == gotoAddress) return;
            if ((returnAddress & ~1u) >= 0x806F62E && (returnAddress & ~1u) <= 0x806F63B) throw JumpError("sub_806F62C", 0x806F634, returnAddress);
            IndirectJump(ctx, returnAddress);
        }

        /// <summary>
        /// Calls PointCameraToMonster with R0 only when R0 equals the word at offset 98808 of the
        /// structure whose pointer is stored at 0x203B418; otherwise it returns with no other
        /// effect.
        /// </summary>
        public static void sub_806F63C(RecompContext ctx) {
            uint gotoAddress = ctx.R14 & ~1u;
            Cycles += 4 + ROMFetch(3, 3, 2, 3, 1);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint sp = ctx.R13;
            Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;
            ctx.R1 = 0x203B418;
            ctx.R1 = Word(ctx.R1, 0x18891889);
            ctx.R2 = 98792;
            // 98792 here plus the 16 added in the load gives 98808, the offset of the compared
            // word.
            ctx.R1 = (uint)(ctx.R1 + ctx.R2);
            ctx.R1 = Word(ctx.R1 + 16, 0xD102D102U);
            uint lhs0 = ctx.R1;
            uint rhs0 = ctx.R0;
            uint res0 = (uint)(lhs0 - rhs0);
            ctx.N = (((int)res0) < 0);
            ctx.Z = (res0 == 0);
            ctx.C = (lhs0 >= rhs0);
            ctx.V = (((int)((lhs0 ^ rhs0) & (lhs0 ^ res0))) < 0);
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L1;
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // Adding zero copies the matching pointer into R0, which already holds the same value,
            // and sets flags as the emulated instruction does.
            uint lhs1 = ctx.R1; uint rhs1 = 0; uint sum1 = (uint)(lhs1 + rhs1);
            ctx.N = (((int)sum1) < 0);
            ctx.Z = (sum1 == 0);
            ctx.C = (sum1 < lhs1);
            ctx.V = (((int)((lhs1 ^ sum1) & (rhs1 ^ sum1))) < 0);
            ctx.R0 = sum1;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // Return address for the call; the resume check uses the same address with the low bit
            // cleared.
            ctx.R14 = 0x806F653;
            PointCameraToMonster(ctx);
            if (IsUnwinding && !TryResumeAt(0x806F652)) return;
        L1:
            Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            uint popBase0 = ctx.R13;
            // Pops the saved R14 into R0 as the jump target.
            ctx.R0 = Read32(popBase0 + 0, 0u);
            ctx.R13 = popBase0 + 4;
            Cycles += JumpCycles(ctx.R0, ((ctx.R0 & 1) != 0));
            if ((ctx.R0 & ~1u) == gotoAddress) return;
            if ((ctx.R0 & ~1u) >= 0x806F63E && (ctx.R0 & ~1u) <= 0x806F65F) throw JumpError("sub_806F63C", 0x806F654, ctx.R0);
            IndirectJump(ctx, ctx.R0);
        }
    }

}
