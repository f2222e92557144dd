/*
 * Recompiled Thumb routine that looks for a free slot among four 100-byte records located 0x8DF8
 * bytes past the pointer held at 0x203B45C. It fills the first free record from a local block and
 * then runs a chain of calls on it. State lives in the RecompContext registers and flags, in
 * emulated memory reached through the Read/Write/Word helpers, and in the shared Scheduler cycle
 * count. Each block adds its fetch cost to that count, and Recomp.HandleEvents runs once the count
 * reaches NextEvent. Every call sets R14 to a Thumb return address, and afterwards the method
 * returns early when the runtime is unwinding and cannot resume at that address. The frame is
 * built by push/sub and torn down by the matching pops, so the saved registers and the return
 * address must stay in this order on the emulated stack.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.Loads;

#pragma warning disable CS8981, CS0162, CS0164

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes R0, which is kept at sp+88 and later passed as R2 to HandleFaint_Async, and R1,
        /// which is kept in R10 and passed as R0 to HandleFaint_Async. R2 points to a word that is
        /// zeroed at once and receives the word at sp+84 only on the full success path. Returns 0
        /// in R0 when all four slots are taken and 1 otherwise, including when SpawnTeamMember
        /// fails.
        /// </summary>
        public static void HandleSpecialEntityJoinSequence(RecompContext ctx)
        {
            // return address without the Thumb bit
            uint returnAddress = ctx.R14 & ~1u;
            // Scratch operands for emulating Thumb compare and add flag updates; every comparison
            // below reuses them.
            uint lhs, rhs, res;

            // Charges the fetch cost of the first block before any work, then runs pending
            // scheduler events if the cycle count has reached NextEvent.
            Scheduler.Cycles += CPUTiming.ROMFetch(5,5,5,0,0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Function prologue
            uint ctx_R13_backup = ctx.R13;
            // First push: R4-R7 and LR go into the 20 bytes (0x14) below the caller's SP, with the
            // lowest register at the lowest address.
            ctx.R13 = ctx_R13_backup - 0x14;
            Write32(ctx.R13 + 0, ctx.R4);
            Write32(ctx.R13 + 4, ctx.R5);
            Write32(ctx.R13 + 8, ctx.R6);
            Write32(ctx.R13 + 12, ctx.R7);
            Write32(ctx.R13 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13,5);
            ctx.R13 = ctx_R13_backup - 0x14;
            // Thumb push only takes low registers and LR, so R8-R10 are copied into R5-R7 and
            // pushed as a second 12-byte group. The epilogue reverses this through R3-R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            ctx_R13_backup = ctx.R13;
            ctx.R13 = ctx_R13_backup - 0xC;
            Write32(ctx.R13 + 0, ctx.R5);
            Write32(ctx.R13 + 4, ctx.R6);
            Write32(ctx.R13 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13,3);
            ctx.R13 = ctx_R13_backup - 0xC;
            // Reserves 0x60 (96) bytes of locals. sp+0..11 hold outgoing stack arguments for
            // SpawnTeamMember, and sp+12..83 is the block filled by sub_8069D4C. The address of
            // sp+84 becomes SpawnTeamMember's first stack argument, and sp+88/sp+92 keep the
            // incoming R0 and R2.
            ctx.R13 = ctx.R13 - 0x60;
            Write32(ctx.R13 + 88, ctx.R0);
            ctx.R10 = ctx.R1;
            Write32(ctx.R13 + 92, ctx.R2);
            // Flags as set by a MOVS of zero: N clear, Z set.
            ctx.N = ((int)(0U) < 0);
            ctx.Z = (0U) == 0;
            ctx.R0 = 0x0;
            // R9 starts at 0 and becomes 1 only after UnlockFriendArea runs; it later decides
            // whether the extra announcement block runs.
            ctx.R9 = ctx.R0;
            // The caller's output word is cleared first, so both early returns (no free slot,
            // failed spawn) leave it 0.
            Write32(ctx.R2 + 0, ctx.R0);
            // sub_8069D4C gets the address of the local block at sp+12. The fields read from it
            // below sit at block offsets 0, 4, 6, 8, 10-13, 14, 16, 20, 24, 28, 32-67 and 68.
            ctx.R0 = ctx.R13 + 12;
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            // R14 holds the return address with the Thumb bit set; TryResumeAt is given the even
            // address when the runtime is unwinding.
            ctx.R14 = (0x806FE12 + 1);
            Funcs.sub_8069D4C(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806FE12)) return;
            Scheduler.Cycles += 0x04+CPUTiming.ROMFetch(6,2,2,2,2);
            ctx.R6 = 0x0;
            // Slot search. The records start 0x8DF8 bytes past the pointer stored at 0x203B45C and
            // are 100 bytes apart. A record whose first byte has bit 0 set is skipped.
            ctx.R3 = 0x203B45C;
            ctx.R0 = Word(ctx.R3 + 0, 0x18801880);
            ctx.R2 = 0x8DF8;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R1 = Read8(ctx.R0 + 0, 0x40084008);
            ctx.R0 = 0x1;
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.Z = ctx.R0 == 0;
            // Bit 0 clear in slot 0: R6 stays 0 and the loop is skipped.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                // Loop state: R5 holds the address of the pointer, which is re-read on every pass;
                // R4 holds the 0x8DF8 offset; R2 holds the slot's byte offset, growing by 100 per
                // step; R3 holds the bit-0 mask.
                ctx.R5 = ctx.R3;
                ctx.R4 = ctx.R2;
                ctx.R2 = 0x0;
                ctx.R3 = 0x1;
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R2 = ctx.R2 + 100;
                    ctx.R6 = ctx.R6 + 1;
                    lhs = ctx.R6;
                    rhs = 0x3;
                    res = lhs - rhs;
                    ctx.N = ((int)(res) < 0);
                    ctx.Z = res == 0;
                    ctx.V = ((int)((lhs ^ rhs) & (lhs ^ res)) < 0);
                    // Signed R6 > 3 ends the search. Example: if slots 0-3 all have bit 0 set, R6
                    // reaches 4 and the loop exits here. If slot 2 is the first one clear, the
                    // test at the bottom breaks with R6 = 2.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        break;
                    }
                    Scheduler.Cycles += 0x02+CPUTiming.ROMFetch(4,0,2,0,2);
                    ctx.R0 = Word(ctx.R5 + 0, 0x19001900);
                    ctx.R0 = ctx.R2 + ctx.R0;
                    ctx.R0 = ctx.R0 + ctx.R4;
                    ctx.R1 = Read8(ctx.R0 + 0, 0x40084008);
                    ctx.R0 = ctx.R3;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.Z = ctx.R0 == 0;
                    // The first slot with bit 0 clear ends the search, and its index stays in R6.
                    if (ctx.Z) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                }
            }
            // R6 == 4 means there is no free slot, so the method returns 0 without touching any
            // record.
            Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
            lhs = ctx.R6;
            rhs = 0x4;
            res = lhs - rhs;
            ctx.Z = res == 0;
            ctx.C = lhs >= rhs;
            ctx.V = ((int)((lhs ^ rhs) & (lhs ^ res)) < 0);
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                ctx.N = ((int)(0U) < 0);
                ctx.Z = (0U) == 0;
                ctx.R0 = 0x0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                goto l_epilogue;
            }
            Scheduler.Cycles += 0x01+CPUTiming.ROMFetch(2,0,2,0,1);
            ctx.R0 = ctx.R13 + 12;
            ctx.N = ((int)(0U) < 0);
            ctx.Z = (0U) == 0;
            ctx.R1 = 0x0;
            // GetFriendArea receives the signed halfword at block offset 0. Its result is cut to
            // the low byte and kept in R7 for GetFriendAreaStatus, UnlockFriendArea and
            // sub_8092558.
            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 0xFEA3FEA3);
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            ctx.R14 = (0x806FE62 + 1);
            Funcs.GetFriendArea(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806FE62)) return;
            Scheduler.Cycles += 0x04+CPUTiming.ROMFetch(10,4,6,3,4);
            // Shifting left then right by 24 keeps only the low 8 bits; for example, 0x1234
            // becomes 0x34.
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            ctx.R7 = ctx.R0;
            ctx.R1 = 0x203B45C;
            ctx.R0 = 0x64;
            // Slot address R5 = *0x203B45C + R6 * 100 + 0x8DF8. For example, slot 2 gives base +
            // 200 + 0x8DF8 = base + 0x8EC0. R5 keeps this address until the epilogue.
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
            var product = ctx.R6 * ctx.R0;
            ctx.R0 = product;
            ctx.R2 = 0x8DF8;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R1 = Word(ctx.R1 + 0, 0x24002400);
            ctx.R5 = ctx.R1 + ctx.R0;
            ctx.R4 = 0x0;
            ctx.R0 = 0x3;
            // Record header: halfword 3 at +0, byte 0 at +2, the low byte of block+14 at +3, and
            // halfword 1 at +8.
            Write16(ctx.R5 + 0, (ushort)ctx.R0);
            Write8(ctx.R5 + 2, (byte)ctx.R4);
            ctx.R0 = ctx.R13 + 12;
            ctx.R0 = Halfword(ctx.R0 + 14, 0x20012001);
            Write8(ctx.R5 + 3, (byte)ctx.R0);
            ctx.R0 = 0x1;
            Write16(ctx.R5 + 8, (ushort)ctx.R0);
            ctx.R0 = ctx.R5;
            // SetDefaultIQSkills gets slot+0x4C (76), with R1 = 0.
            lhs = ctx.R0;
            rhs = 0x4C;
            res = lhs + rhs;
            ctx.C = res < lhs;
            ctx.V = ((int)((lhs ^ res) & (rhs ^ res)) < 0);
            ctx.R0 = res;
            ctx.N = ((int)(0U) < 0);
            ctx.Z = (0U) == 0;
            ctx.R1 = 0x0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            ctx.R14 = (0x806FE90 + 1);
            Funcs.SetDefaultIQSkills(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806FE90)) return;
            Scheduler.Cycles += 0x0B+CPUTiming.ROMFetch(12,4,6,15,5);
            // More fields go into the record. The block+68 word goes to +84. A zero byte goes to
            // +80, since R4 is still 0. Then 0xFFFF goes to +10, the slot index to +12 and block+0
            // to +14.
            ctx.R0 = Word(ctx.R13 + 80, 0x1C281C28);
            Write32(ctx.R5 + 84, ctx.R0);
            ctx.R0 = ctx.R5;
            ctx.R0 = ctx.R0 + 80;
            Write8(ctx.R0 + 0, (byte)ctx.R4);
            ctx.R0 = 0xFFFF;
            Write16(ctx.R5 + 10, (ushort)ctx.R0);
            Write16(ctx.R5 + 12, (ushort)ctx.R6);
            ctx.R0 = ctx.R13 + 12;
            ctx.R0 = Halfword(ctx.R0 + 0, 0x48364836);
            Write16(ctx.R5 + 14, (ushort)ctx.R0);
            // Record +4 gets the word at offset 0x644 past the pointer stored at 0x203B418.
            ctx.R0 = 0x203B418;
            ctx.R0 = Word(ctx.R0 + 0, 0x18C018C0);
            ctx.R3 = 0x644;
            ctx.R0 = ctx.R0 + ctx.R3;
            ctx.R0 = Word(ctx.R0 + 0, 0xA803A803);
            Write32(ctx.R5 + 4, ctx.R0);
            ctx.R0 = ctx.R13 + 12;
            // The block+8 halfword is stored twice, at +16 and at +18.
            ctx.R0 = Halfword(ctx.R0 + 8, 0xA803A803);
            Write16(ctx.R5 + 16, (ushort)ctx.R0);
            ctx.R0 = ctx.R13 + 12;
            ctx.R0 = Halfword(ctx.R0 + 8, 0x98089808);
            Write16(ctx.R5 + 18, (ushort)ctx.R0);
            ctx.R0 = Word(ctx.R13 + 32, 0x98099809);
            Write32(ctx.R5 + 68, ctx.R0);
            ctx.R0 = Word(ctx.R13 + 36, 0x22002200);
            Write32(ctx.R5 + 72, ctx.R0);
            ctx.R2 = 0x0;
            // R6 is reused here as the source of the 36-byte copy, so the slot index is no longer
            // held from this point. R8 keeps the address of sp+84 until SpawnTeamMember's stack
            // arguments are written.
            ctx.R6 = ctx.R13 + 44;
            ctx.R4 = ctx.R13 + 84;
            ctx.R8 = ctx.R4;
            ctx.R4 = ctx.R13;
            ctx.R4 = ctx.R4 + 22;
            ctx.R3 = ctx.R13 + 24;
            ctx.R1 = ctx.R5;
            ctx.R1 = ctx.R1 + 20;
            // Two-pass byte copy for i = 0 and 1: block+10+i goes to record +20+i, and block+12+i
            // goes to record +22+i. The loop exits when R2 becomes 2 (signed R2 > 1).
            while (true) {
                Scheduler.Cycles += 0x02+CPUTiming.ROMFetch(4,0,2,2,2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R0 = ctx.R4 + ctx.R2;
                ctx.R0 = Read8(ctx.R0 + 0, 0x18981898);
                Write8(ctx.R1 + 0, (byte)ctx.R0);
                ctx.R0 = ctx.R3 + ctx.R2;
                ctx.R0 = Read8(ctx.R0 + 0, 0x31013101);
                Write8(ctx.R1 + 2, (byte)ctx.R0);
                ctx.R1 = ctx.R1 + 1;
                ctx.R2 = ctx.R2 + 1;
                lhs = ctx.R2;
                rhs = 0x1;
                res = lhs - rhs;
                ctx.N = ((int)(res) < 0);
                ctx.Z = res == 0;
                ctx.V = ((int)((lhs ^ rhs) & (lhs ^ res)) < 0);
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            }
            Scheduler.Cycles += 0x06+CPUTiming.ROMFetch(5,0,4,8,3);
            // The block+16 word goes to +24. Then three 12-byte load/store groups move 36 bytes
            // from block+32 (sp+44) to record +28..+63.
            ctx.R0 = Word(ctx.R13 + 28, 0x1C291C29);
            Write32(ctx.R5 + 24, ctx.R0);
            ctx.R1 = ctx.R5;
            ctx.R1 = ctx.R1 + 28;
            ctx.R0 = ctx.R6;
            ctx.R2 = Read32(ctx.R0 + 0, 0xC81CC81C);
            ctx.R3 = Read32(ctx.R0 + 4, 0xC81CC81C);
            ctx.R4 = Read32(ctx.R0 + 8, 0xC81CC81C);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R0,3);
            ctx.R0 = ctx.R0 + 12;
            Write32(ctx.R1 + 0, ctx.R2);
            Write32(ctx.R1 + 4, ctx.R3);
            Write32(ctx.R1 + 8, ctx.R4);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R1,3);
            ctx.R1 = ctx.R1 + 12;
            ctx.R2 = Read32(ctx.R0 + 0, 0xC81CC81C);
            ctx.R3 = Read32(ctx.R0 + 4, 0xC81CC81C);
            ctx.R4 = Read32(ctx.R0 + 8, 0xC81CC81C);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R0,3);
            ctx.R0 = ctx.R0 + 12;
            Write32(ctx.R1 + 0, ctx.R2);
            Write32(ctx.R1 + 4, ctx.R3);
            Write32(ctx.R1 + 8, ctx.R4);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R1,3);
            ctx.R1 = ctx.R1 + 12;
            ctx.R2 = Read32(ctx.R0 + 0, 0x980A980A);
            ctx.R3 = Read32(ctx.R0 + 4, 0x980A980A);
            ctx.R4 = Read32(ctx.R0 + 8, 0x980A980A);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R0,3);
            ctx.R0 = ctx.R0 + 12;
            Write32(ctx.R1 + 0, ctx.R2);
            Write32(ctx.R1 + 4, ctx.R3);
            Write32(ctx.R1 + 8, ctx.R4);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R1,3);
            ctx.R1 = ctx.R1 + 12;
            // The block+28 word goes to +64. R4 then becomes slot+88, which
            // BoundedCopyStringtoBuffer and DungeonGiveNameToRecruitedMon both receive.
            ctx.R0 = Word(ctx.R13 + 40, 0x1C2C1C2C);
            Write32(ctx.R5 + 64, ctx.R0);
            ctx.R4 = ctx.R5;
            lhs = ctx.R4;
            rhs = 88;
            res = lhs + rhs;
            ctx.C = res < lhs;
            ctx.V = ((int)((lhs ^ res) & (rhs ^ res)) < 0);
            ctx.R4 = res;
            ctx.R0 = ctx.R13 + 12;
            ctx.N = ((int)(0U) < 0);
            ctx.Z = (0U) == 0;
            ctx.R1 = 0x0;
            // GetMonSpecies takes the signed halfword at block+0 again. Its result becomes R1, the
            // source of the copy into slot+88.
            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 0xFD40FD40);
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            ctx.R14 = (0x806FF14 + 1);
            Funcs.GetMonSpecies(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806FF14)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5,0,0,0,0);
            ctx.R1 = ctx.R0;
            lhs = ctx.R4;
            rhs = 0x0;
            res = lhs + rhs;
            ctx.C = res < lhs;
            ctx.V = ((int)((lhs ^ res) & (rhs ^ res)) < 0);
            ctx.R0 = res;
            // The bound passed in R2 is 10.
            ctx.R2 = 0xA;
            ctx.N = ((int)(ctx.R2) < 0);
            ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            ctx.R14 = (0x806FF1E + 1);
            Funcs.BoundedCopyStringtoBuffer(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806FF1E)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
            // GetFriendAreaStatus gets the byte kept from GetFriendArea. Only the low byte of its
            // result is tested: shifted left 24, then compared with 0.
            lhs = ctx.R7;
            rhs = 0x0;
            res = lhs + rhs;
            ctx.N = ((int)(res) < 0);
            ctx.Z = res == 0;
            ctx.C = res < lhs;
            ctx.V = ((int)((lhs ^ res) & (rhs ^ res)) < 0);
            ctx.R0 = res;
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            ctx.R14 = (0x806FF24 + 1);
            Funcs.GetFriendAreaStatus(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806FF24)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
            ctx.R0 = ctx.R0 << 24;
            lhs = ctx.R0;
            rhs = 0x0;
            res = lhs - rhs;
            ctx.N = ((int)(res) < 0);
            ctx.Z = res == 0;
            ctx.C = lhs >= rhs;
            ctx.V = ((int)((lhs ^ rhs) & (lhs ^ res)) < 0);
            // A nonzero status skips the unlock. A zero status calls UnlockFriendArea with the
            // same byte and sets R9 = 1.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                lhs = ctx.R7;
                rhs = 0x0;
                res = lhs + rhs;
                ctx.N = ((int)(res) < 0);
                ctx.Z = res == 0;
                ctx.C = res < lhs;
                ctx.V = ((int)((lhs ^ res) & (rhs ^ res)) < 0);
                ctx.R0 = res;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = (0x806FF30 + 1);
                Funcs.UnlockFriendArea(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806FF30)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                ctx.R2 = 0x1;
                ctx.N = ((int)(ctx.R2) < 0);
                ctx.Z = ctx.R2 == 0;
                ctx.R9 = ctx.R2;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            ctx.R14 = (0x806FF38 + 1);
            // IncrementAdventureNumJoined runs on both status branches, so it runs whenever a free
            // slot was found.
            Funcs.IncrementAdventureNumJoined(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806FF38)) return;
            Scheduler.Cycles += 0x01+CPUTiming.ROMFetch(3,0,2,0,1);
            // R1 = 0xFA << 1 = 500. HandleFaint_Async gets the original R1 (from R10) in R0 and
            // the original R0 (from sp+88) in R2.
            ctx.R1 = 0xFA;
            res = ctx.R1 << 1;
            ctx.N = ((int)(res) < 0);
            ctx.Z = res == 0;
            ctx.C = (ctx.R1 & (0x1u << 31)) != 0;
            ctx.R1 = res;
            ctx.R0 = ctx.R10;
            ctx.R2 = Word(ctx.R13 + 88, 0xF84EF84E);
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            ctx.R14 = (0x806FF44 + 1);
            Funcs.HandleFaint_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806FF44)) return;
            Scheduler.Cycles += 0x03+CPUTiming.ROMFetch(6,2,5,1,3);
            ctx.R0 = ctx.R13 + 12;
            ctx.R3 = 0x0;
            // SpawnTeamMember arguments: the signed halfwords at block+0, +4 and +6 in R0-R2 and
            // the slot address in R3. On the stack go the address of sp+84, then two zero words.
            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R3, 0x22042204);
            ctx.R1 = ctx.R13 + 12;
            ctx.R2 = 0x4;
            ctx.R1 = SignedHalfword(ctx.R1 + ctx.R2, 0x23062306);
            ctx.R2 = ctx.R13 + 12;
            ctx.R3 = 0x6;
            ctx.R2 = SignedHalfword(ctx.R2 + ctx.R3, 0x93009300);
            ctx.R3 = ctx.R8;
            Write32(ctx.R13 + 0, ctx.R3);
            ctx.R3 = 0x0;
            Write32(ctx.R13 + 4, ctx.R3);
            Write32(ctx.R13 + 8, ctx.R3);
            lhs = ctx.R5;
            rhs = 0x0;
            res = lhs + rhs;
            ctx.N = ((int)(res) < 0);
            ctx.Z = res == 0;
            ctx.C = res < lhs;
            ctx.V = ((int)((lhs ^ res) & (rhs ^ res)) < 0);
            ctx.R3 = res;
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            ctx.R14 = (0x806FF66 + 1);
            Funcs.SpawnTeamMember(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806FF66)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
            // Only the low byte of the result counts. If it is zero, the record's halfword at +0
            // is set to 0, replacing the 3 written earlier, and the method returns 1 without
            // storing to the caller's output word.
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            lhs = ctx.R0;
            rhs = 0x0;
            res = lhs - rhs;
            ctx.Z = res == 0;
            ctx.C = lhs >= rhs;
            ctx.V = ((int)((lhs ^ rhs) & (lhs ^ res)) < 0);
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(0,1,1,0,0);
                Write16(ctx.R5, (ushort)ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                goto l_returnTrue;
            }
            Scheduler.Cycles += 0x02+CPUTiming.ROMFetch(4,1,1,1,1);
            // R1 = the word at 0x80FA090, R0 = 0, R2 = 1. A result of exactly 1 from
            // DisplayDungeonYesNoMessage_Async enters the naming loop; any other value skips it.
            ctx.R0 = 0x80FA090;
            ctx.R1 = Word(ctx.R0 + 0, 0x22012201);
            ctx.R0 = 0x0;
            ctx.R2 = 0x1;
            ctx.N = ((int)(ctx.R2) < 0);
            ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            ctx.R14 = (0x806FF94 + 1);
            Funcs.DisplayDungeonYesNoMessage_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806FF94)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
            ctx.Z = (ctx.R0 - 0x1) == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                // The jump lands past the retry call, so DisplayDungeonMessage_Async with the word
                // at 0x80FA0C8 runs only after a naming attempt returned zero.
                goto l_giveName;
            l_retryName:
                Scheduler.Cycles += 0x02+CPUTiming.ROMFetch(4,1,1,1,1);
                // Scheduler events are also checked on every retry pass, because the naming loop
                // has no attempt limit.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R0 = 0x80FA0C8;
                ctx.R1 = Word(ctx.R0 + 0, 0x22012201);
                ctx.R0 = 0x0;
                ctx.R2 = 0x1;
                ctx.N = ((int)(ctx.R2) < 0);
                ctx.Z = ctx.R2 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = (0x806FFAC + 1);
                Funcs.DisplayDungeonMessage_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806FFAC)) return;
            l_giveName:
                Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                lhs = ctx.R4;
                rhs = 0x0;
                res = lhs + rhs;
                ctx.N = ((int)(res) < 0);
                ctx.Z = res == 0;
                ctx.C = res < lhs;
                ctx.V = ((int)((lhs ^ res) & (rhs ^ res)) < 0);
                ctx.R0 = res;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = (0x806FFB2 + 1);
                // DungeonGiveNameToRecruitedMon gets slot+88. A zero low byte in its result leads
                // to the retry message and another call.
                Funcs.DungeonGiveNameToRecruitedMon(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806FFB2)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                ctx.R0 = ctx.R0 << 24;
                lhs = ctx.R0;
                rhs = 0x0;
                res = lhs - rhs;
                ctx.Z = res == 0;
                ctx.C = lhs >= rhs;
                ctx.V = ((int)((lhs ^ rhs) & (lhs ^ res)) < 0);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    goto l_retryName;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
            // Nonzero R9 runs the extra block: SubstitutePlaceholderStringTags gets 0x202DF98, the
            // CutsceneGetLeader result and 0. sub_8092558 gets 0x202E628 and the byte in R7.
            // PlaySound gets 0xCE, and DisplayDungeonMessage_Async gets the word at 0x80FA120.
            ctx.R4 = ctx.R9;
            lhs = ctx.R4;
            rhs = 0x0;
            res = lhs - rhs;
            ctx.N = ((int)(res) < 0);
            ctx.Z = res == 0;
            ctx.C = lhs >= rhs;
            ctx.V = ((int)((lhs ^ rhs) & (lhs ^ res)) < 0);
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = (0x806FFC2 + 1);
                Funcs.CutsceneGetLeader(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806FFC2)) return;
                Scheduler.Cycles += 0x01+CPUTiming.ROMFetch(4,1,1,0,1);
                lhs = ctx.R0;
                rhs = 0x0;
                res = lhs + rhs;
                ctx.C = res < lhs;
                ctx.V = ((int)((lhs ^ res) & (rhs ^ res)) < 0);
                ctx.R1 = res;
                ctx.R0 = 0x202DF98;
                ctx.R2 = 0x0;
                ctx.N = ((int)(ctx.R2) < 0);
                ctx.Z = ctx.R2 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = (0x806FFCC + 1);
                Funcs.SubstitutePlaceholderStringTags(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806FFCC)) return;
                Scheduler.Cycles += 0x01+CPUTiming.ROMFetch(3,1,1,0,1);
                ctx.R0 = 0x202E628;
                lhs = ctx.R7;
                rhs = 0x0;
                res = lhs + rhs;
                ctx.N = ((int)(res) < 0);
                ctx.Z = res == 0;
                ctx.C = res < lhs;
                ctx.V = ((int)((lhs ^ res) & (rhs ^ res)) < 0);
                ctx.R1 = res;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = (0x806FFD4 + 1);
                Funcs.sub_8092558(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806FFD4)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                ctx.R0 = 0xCE;
                ctx.N = ((int)(ctx.R0) < 0);
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = (0x806FFDA + 1);
                Funcs.PlaySound(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806FFDA)) return;
                Scheduler.Cycles += 0x02+CPUTiming.ROMFetch(4,1,1,1,1);
                ctx.R0 = 0x80FA120;
                ctx.R1 = Word(ctx.R0 + 0, 0x22012201);
                ctx.R0 = 0x0;
                ctx.R2 = 0x1;
                ctx.N = ((int)(ctx.R2) < 0);
                ctx.Z = ctx.R2 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = (0x806FFE6 + 1);
                Funcs.DisplayDungeonMessage_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806FFE6)) return;
            }
            Scheduler.Cycles += 0x01+CPUTiming.ROMFetch(4,1,1,0,1);
            // sub_808D9DC gets 0x202E088, the slot address and 0, whichever naming and unlock
            // branches were taken.
            ctx.R0 = 0x202E088;
            lhs = ctx.R5;
            rhs = 0x0;
            res = lhs + rhs;
            ctx.C = res < lhs;
            ctx.V = ((int)((lhs ^ res) & (rhs ^ res)) < 0);
            ctx.R1 = res;
            ctx.R2 = 0x0;
            ctx.N = ((int)(ctx.R2) < 0);
            ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            ctx.R14 = (0x806FFF0 + 1);
            Funcs.sub_808D9DC(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806FFF0)) return;
            Scheduler.Cycles += 0x02+CPUTiming.ROMFetch(0,0,0,2,1);
            // Only this path stores the word at sp+84 through the caller's pointer kept at sp+92.
            ctx.R0 = Word(ctx.R13 + 84, 0x60086008);
            ctx.R1 = Word(ctx.R13 + 92, 0x20012001);
            Write32(ctx.R1 + 0, ctx.R0);
        l_returnTrue:
            Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
            // The success path and the failed-spawn path both return 1 in R0.
            ctx.R0 = 0x1;
            ctx.N = ((int)(ctx.R0) < 0);
            ctx.Z = ctx.R0 == 0;
        l_epilogue:
            Scheduler.Cycles += 0x03+CPUTiming.ROMFetch(3,0,2,1,2);
            // Epilogue: frees the 96 bytes of locals, pops the three saved high registers through
            // R3-R5 back into R8-R10, then R4-R7, then the saved LR into R1.
            ctx.R13 = ctx.R13 + 96;
            ctx.R3 = Read32(ctx.R13 + 0, 0x46A146A1);
            ctx.R4 = Read32(ctx.R13 + 4, 0x46A146A1);
            ctx.R5 = Read32(ctx.R13 + 8, 0x46A146A1);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13,3);
            ctx.R13 = ctx.R13 + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            ctx.R4 = Read32(ctx.R13 + 0, 0x47084708);
            ctx.R5 = Read32(ctx.R13 + 4, 0x47084708);
            ctx.R6 = Read32(ctx.R13 + 8, 0x47084708);
            ctx.R7 = Read32(ctx.R13 + 12, 0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13,4);
            ctx.R13 = ctx.R13 + 16;
            ctx.R1 = Read32(ctx.R13 + 0, 0xA0C8A0C8);
            ctx.R13 = ctx.R13 + 4;
            // Returns through the popped LR. A target equal to the entry R14 (ignoring bit 0) just
            // leaves the method. A target inside this function's own range 0x806FDF6-0x807001B
            // raises Recomp.JumpError, and any other address goes to Recomp.IndirectJump.
            uint jumpTarget = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget,(jumpTarget&0x1)==0x1);
            if ((jumpTarget&~0x1u) != returnAddress) {
                if ((jumpTarget&~0x1u) >= 0x806FDF6 && (jumpTarget&~0x1u) <= 0x807001B) throw Recomp.JumpError("HandleSpecialEntityJoinSequence", 0x8070006, jumpTarget);
                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }
    }
}
