/*
 * Builds an entity from a descriptor on an emulated ARM register context, with every guest
 * register, flag and memory access going through ctx and AGBModern.Memory. It settles a species
 * value (with a special case when GetBaseSpecies returns 414) and returns 0 if sub_807034C returns
 * a nonzero byte or sub_80453AC returns zero. Otherwise it fills a record on the stack, passes it
 * to InitEntityFromSpawnInfo, then copies many descriptor fields into the block found at offset
 * 112 of the sub_80453AC result, masks flag bits and may place a random floor item. It then calls
 * sub_806A6E8 and LoadIQSkills and returns 1. Arguments arrive in R0–R3 plus three stack words;
 * the sub_80453AC result is also written through an optional out pointer. Each step charges
 * emulated cycles to AGBModern.Scheduler, and after any call the method returns at once if
 * unwinding cannot resume here.
 */
using System;
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static AGBModern.Memory;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void SpawnTeamMember(RecompContext ctx)
        {
            // Keeps the incoming return address with bit 0 cleared, so the address popped at the
            // end can be compared with it to choose between a plain return and an indirect jump.
            uint r14_0 = ctx.R14 & ~(uint)1; 
            // Charges the entry cycles; whenever Cycles reaches NextEvent, HandleEvents runs
            // before guest state changes, and the same check repeats at the top of both loops.
            AGBModern.Scheduler.Cycles += (4 + CPUTiming.ROMFetch(14, 3, 5, 2, 2));
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                HandleEvents(ctx);
            // Pushes R4–R7 and R14 as five words at offsets 0..16 below the old R13, then lowers
            // R13 by the same 20 bytes; the R14 copy at +16 is what the epilogue pops as the jump
            // target.
            var r13_0 = ctx.R13;
            r13_0 -= 20;
            Write32(r13_0, ctx.R4);
            Write32(r13_0 + 4, ctx.R5);
            Write32(r13_0 + 8, ctx.R6);
            Write32(r13_0 + 12, ctx.R7);
            Write32(r13_0 + 16, ctx.R14);
            // Takes back the cycles SequentialSaving reports for the five consecutive stores,
            // which are charged as one burst.
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_0, 5);
            ctx.R13 = (ctx.R13 - 20);
            // R8–R10 are saved by copying them into R5–R7 and pushing those three words; the
            // epilogue reverses this.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            r13_0 = ctx.R13;
            r13_0 -= 12;
            Write32(r13_0, ctx.R5);
            Write32(r13_0 + 4, ctx.R6);
            Write32(r13_0 + 8, ctx.R7);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_0, 3);
            ctx.R13 = (ctx.R13 - 12);
            // Reserves a 44-byte local area. The whole frame is 20 + 12 + 44 = 76 bytes, so from
            // here on the caller's stack arguments sit at R13+76, +80 and +84.
            ctx.R13 = (ctx.R13 - 44);
            // Moves R1, R2 and R3 into R9, R10 and R5 so later code can use them after the calls
            // below; R5 is the descriptor address that every later field copy reads from.
            ctx.R9 = ctx.R1;
            ctx.R10 = ctx.R2;
            ctx.R5 = ctx.R3;
            // The +80 argument keeps only its low byte, in R6, and the +84 argument keeps its low
            // byte at local +24. R0 is sign-extended from 16 bits into R4; for example, R0 =
            // 0x0001FFFF gives R4 = 0xFFFFFFFF (-1).
            ctx.R1 = (Word(ctx.R13 + 80, 67109888u));
            ctx.R2 = (Word(ctx.R13 + 84, 335811588u));
            ctx.R0 = (ctx.R0 << 16);
            ctx.R4 = (uint)((int)ctx.R0 >> 16);
            ctx.R1 = (ctx.R1 << 24);
            ctx.R6 = (ctx.R1 >> 24);
            ctx.R2 = (ctx.R2 << 24);
            ctx.R2 = (ctx.R2 >> 24);
            Write32(ctx.R13 + 24, ctx.R2);
            // Turns the byte at descriptor+2 into 0 or 1, because (-x | x) has bit 31 set for any
            // nonzero x. Example: x = 5 gives 0xFFFFFFFB | 5 = 0xFFFFFFFF, which shifted right by
            // 31 is 1; x = 0 gives 0. R8 keeps this flag.
            ctx.R1 = (Read8(ctx.R5 + 2, 1124614920u));
            ctx.R0 = ((uint)(0 - ctx.R1));
            ctx.R0 = (ctx.R0 | ctx.R1);
            ctx.R0 = (ctx.R0 >> 31);
            ctx.R8 = ctx.R0;
            // When the +76 argument is a nonzero address, zero is stored through it first, so the
            // caller reads 0 there on any early return; the success path overwrites it near the
            // end.
            ctx.R0 = (Word(ctx.R13 + 76, 3489845250u));
            uint r0_1 = ctx.R0;
            ctx.Z = (r0_1 == 0);
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            }
            else
            {
                AGBModern.Scheduler.Cycles += (1 + CPUTiming.ROMFetch(1, 0, 0, 1, 1));
                ctx.R0 = (0);
                ctx.R1 = (Word(ctx.R13 + 76, 471866400u));
                Write32(ctx.R1, ctx.R0);
            }

            // Copies the species from R4 into R0 as the argument for GetBaseSpecies; adding zero
            // only copies the value and sets flags.
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(3, 0, 0, 0, 0));
            uint r0_2 = ctx.R4;
            uint r1_1 = 0;
            uint r0_3 = r0_2 + r1_1;
            ctx.N = ((int)r0_3 < 0);
            ctx.Z = (r0_3 == 0);
            ctx.C = (r0_3 < r0_2);
            ctx.V = ((int)(((r0_2 ^ r0_3) & (r1_1 ^ r0_3))) < 0);
            ctx.R0 = r0_3;
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            // R14 gets the return address with bit 0 set. After the call, if the runtime is
            // unwinding and TryResumeAt refuses the same address with bit 0 clear, the method
            // returns immediately without restoring registers or R13. Every call below follows
            // this pattern.
            ctx.R14 = (0x806B90Du);
            Funcs.GetBaseSpecies(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806B90Cu))
                return;
            // Sign-extends the returned halfword into R1 and compares it with 207 << 1 = 414.
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(6, 0, 0, 0, 0));
            ctx.R0 = (ctx.R0 << 16);
            ctx.R1 = (uint)((int)ctx.R0 >> 16);
            ctx.R0 = (207);
            ctx.R0 = (ctx.R0 << 1);
            uint r1_2 = ctx.R1;
            uint r0_4 = ctx.R0;
            uint r0_5 = (r1_2 - r0_4);
            ctx.N = ((int)r0_5 < 0);
            ctx.Z = (r0_5 == 0);
            ctx.C = (r1_2 >= r0_4);
            ctx.V = ((int)(((r1_2 ^ r0_4) & (r1_2 ^ r0_5))) < 0);
            // When the result is not 414, R4 keeps the caller's sign-extended value.
            if (!ctx.Z)
            {
                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            }
            else
            {
                // Result 414: the byte taken from the +80 argument, held in R6, selects how R4 is
                // replaced.
                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(2, 0, 0, 0, 0));
                uint r0_6 = ctx.R6;
                ctx.Z = (r0_6 == 0);
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                }
                else
                {
                    // R6 nonzero: loads the word at fixed address 33797144, adds 224 << 6 = 14336,
                    // reads the signed halfword at that address into R4, and skips the R6-zero
                    // case.
                    AGBModern.Scheduler.Cycles += (3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2));
                    ctx.R0 = (33797144);
                    ctx.R0 = (Word(ctx.R0, 26345874u));
                    ctx.R2 = (224);
                    ctx.R2 = (ctx.R2 << 6);
                    uint r0_7 = ctx.R0;
                    uint r2_0 = ctx.R2;
                    uint r0_8 = r0_7 + r2_0;
                    ctx.C = (r0_8 < r0_7);
                    ctx.V = ((int)(((r0_7 ^ r0_8) & (r2_0 ^ r0_8))) < 0);
                    ctx.R0 = r0_8;
                    uint r3_1 = 0;
                    ctx.N = ((int)r3_1 < 0);
                    ctx.Z = (r3_1 == 0);
                    ctx.R3 = r3_1;
                    ctx.R4 = (SignedHalfword(ctx.R0 + ctx.R3, 3021517848u));
                    AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    goto label134658356;
                }
                // R6 zero: R4 takes the value GetBaseSpecies returned, which on this path is 414.
                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 0, 0, 0, 0));
                uint r1_3 = ctx.R1;
                uint r1_4 = 0;
                uint r1_5 = r1_3 + r1_4;
                ctx.N = ((int)r1_5 < 0);
                ctx.Z = (r1_5 == 0);
                ctx.C = (r1_5 < r1_3);
                ctx.V = ((int)(((r1_3 ^ r1_5) & (r1_4 ^ r1_5))) < 0);
                ctx.R4 = r1_5;
            }

            // All three species paths join here with the chosen value in R4.
            label134658356:
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(4, 0, 0, 0, 0));
            // GetTile receives R9 and R10, which hold the entry R1 and R2; its result becomes the
            // second argument of sub_807034C, whose first argument is R4.
            ctx.R0 = ctx.R9;
            ctx.R1 = ctx.R10;
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = (0x806B93Bu);
            Funcs.GetTile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806B93Au))
                return;
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(4, 0, 0, 0, 0));
            ctx.R1 = ctx.R0;
            uint r4_1 = ctx.R4;
            uint r0_9 = 0;
            uint r0_10 = r4_1 + r0_9;
            ctx.N = ((int)r0_10 < 0);
            ctx.Z = (r0_10 == 0);
            ctx.C = (r0_10 < r4_1);
            ctx.V = ((int)(((r4_1 ^ r0_10) & (r0_9 ^ r0_10))) < 0);
            ctx.R0 = r0_10;
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = (0x806B943u);
            Funcs.sub_807034C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806B942u))
                return;
            // Keeps only the low byte of the sub_807034C result, in R6; a nonzero byte falls
            // through to the code after this block, which returns 0.
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(4, 0, 0, 0, 0));
            ctx.R0 = (ctx.R0 << 24);
            ctx.R6 = (ctx.R0 >> 24);
            uint r6_1 = ctx.R6;
            uint r0_11 = 0u;
            uint r0_12 = r6_1 - r0_11;
            ctx.Z = (r0_12 == 0);
            ctx.C = (r6_1 >= r0_11);
            ctx.V = ((int)(((r6_1 ^ r0_11) & (r6_1 ^ r0_12))) < 0);
            if (!ctx.Z)
            {
                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            }
            else
            {
                // Zero byte: sub_80453AC is called with R4. Its result is kept at local +28 and
                // read back later as the first argument to InitEntityFromSpawnInfo, sub_806A6E8
                // and LoadIQSkills.
                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(3, 0, 0, 0, 0));
                uint r4_2 = ctx.R4;
                uint r1_6 = 0;
                uint r0_13 = r4_2 + r1_6;
                ctx.N = ((int)r0_13 < 0);
                ctx.Z = (r0_13 == 0);
                ctx.C = (r0_13 < r4_2);
                ctx.V = ((int)(((r4_2 ^ r0_13) & (r1_6 ^ r0_13))) < 0);
                ctx.R0 = r0_13;
                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                ctx.R14 = (0x806B951u);
                Funcs.sub_80453AC(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806B950u))
                    return;
                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 1, 0, 0));
                Write32(ctx.R13 + 28, ctx.R0);
                uint r0_14 = ctx.R0;
                uint r0_15 = 0u;
                uint r0_16 = r0_14 - r0_15;
                ctx.Z = (r0_16 == 0);
                ctx.C = (r0_14 >= r0_15);
                ctx.V = ((int)(((r0_14 ^ r0_15) & (r0_14 ^ r0_16))) < 0);
                // A nonzero sub_80453AC result continues at label134658433; zero falls through to
                // the failure return.
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    goto label134658433;
                }
            }

            // Failure path: sets R0 = 0 and jumps to the shared exit, skipping the out-pointer
            // store.
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(2, 0, 0, 0, 0));
            uint r0_17 = 0;
            ctx.N = ((int)r0_17 < 0);
            ctx.Z = (r0_17 == 0);
            ctx.R0 = r0_17;
            AGBModern.Scheduler.Cycles += (0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            goto label134658435;
            // Fills a record at R13: halfwords +12 and +14 from R9 and R10, halfword +0 from R4,
            // halfword +8 from the byte at descriptor+3, bytes +2 and +16 cleared, and word +4
            // from R6, whose last set value was the zero byte that chose this path.
            label134658433:
            AGBModern.Scheduler.Cycles += (11 + CPUTiming.ROMFetch(17, 10, 10, 10, 5));
            ctx.R0 = ctx.R13;
            ctx.R7 = 0;
            ctx.R1 = ctx.R9;
            Write16(ctx.R0 + 12, (ushort)ctx.R1);
            ctx.R2 = ctx.R10;
            Write16(ctx.R0 + 14, (ushort)ctx.R2);
            Write16(ctx.R0, (ushort)ctx.R4);
            ctx.R1 = ctx.R13;
            ctx.R0 = (Read8(ctx.R5 + 3, 1181238888u));
            Write16(ctx.R1 + 8, (ushort)ctx.R0);
            ctx.R0 = ctx.R13;
            Write8(ctx.R0 + 2u, (byte)ctx.R7);
            Write32(ctx.R13 + 4, ctx.R6);
            Write8(ctx.R0 + 16, (byte)ctx.R7);
            // Indexes a table at 0x80F4448 with 4-byte entries, using the byte at fixed address
            // 33747756 as the index; the entry's first halfword plus R9 becomes the low 16 bits of
            // local +20.
            ctx.R4 = (0x80F4448);
            ctx.R3 = (33747756);
            ctx.R0 = (Read8(ctx.R3, 419436800u));
            ctx.R0 = (ctx.R0 << 2);
            ctx.R0 = (ctx.R0 + ctx.R4);
            ctx.R0 = (Halfword(ctx.R0, 67109888u));
            ctx.R0 = (ctx.R0 + ctx.R9);
            ctx.R0 = (ctx.R0 << 16);
            ctx.R0 = ((uint)((ctx.R0 >> 16)));
            // The mask 4294901760 (0xFFFF0000) keeps the upper half of local +20 while the low
            // half is replaced. The shift pair before it truncates the sum to 16 bits: a halfword
            // of 3 and R9 = 0x1FFFF give 0x20002, which becomes 0x0002.
            ctx.R2 = (4294901760);
            ctx.R1 = (Word(ctx.R13 + 20, 1124156161u));
            ctx.R1 = (ctx.R1 & ctx.R2);
            ctx.R1 = (ctx.R1 | ctx.R0);
            Write32(ctx.R13 + 20, ctx.R1);
            // The same table entry's second halfword plus R10 is shifted into the upper 16 bits,
            // while the mask 65535 keeps the low half just written, so local +20 ends up holding
            // both sums.
            ctx.R0 = (Read8(ctx.R3, 419436800u));
            ctx.R0 = (ctx.R0 << 2);
            ctx.R0 = (ctx.R0 + ctx.R4);
            ctx.R0 = (Halfword(ctx.R0 + 2u, 67109888u));
            ctx.R0 = (ctx.R0 + ctx.R10);
            ctx.R0 = (ctx.R0 << 16);
            ctx.R2 = (65535u);
            ctx.R1 = (ctx.R1 & ctx.R2);
            ctx.R1 = (ctx.R1 | ctx.R0);
            Write32(ctx.R13 + 20, ctx.R1);
            // The fourth argument for InitEntityFromSpawnInfo is fixed address 33746444 when the
            // descriptor+2 flag in R8 is 0, and the local pair at R13+20 when the flag is 1.
            ctx.R3 = (33746444);
            ctx.R0 = ctx.R8;
            uint r0_18 = ctx.R0;
            uint r1_12 = 0u;
            uint r0_19 = r0_18 - r1_12;
            ctx.Z = (r0_19 == 0);
            ctx.C = (r0_18 >= r1_12);
            ctx.V = ((int)(((r0_18 ^ r1_12) & (r0_18 ^ r0_19))) < 0);
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            }
            else
            {
                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 0, 0, 0, 0));
                ctx.R3 = ctx.R13;
                ctx.R3 = (ctx.R3 + 20);
            }

            // Arguments: R0 = 1, R1 = the sub_80453AC result from local +28, R2 = the record at
            // R13, and R3 as chosen above.
            AGBModern.Scheduler.Cycles += (1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1));
            uint r0_20 = 1;
            ctx.N = ((int)r0_20 < 0);
            ctx.Z = (r0_20 == 0);
            ctx.R0 = r0_20;
            ctx.R1 = (Word(ctx.R13 + 28, 4026593280u));
            ctx.R2 = ctx.R13;
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = (0x806B9BBu);
            Funcs.InitEntityFromSpawnInfo(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806B9BAu))
                return;
            // R4 now points to the block stored at offset 112 of the sub_80453AC result, and later
            // block writes go through R4. Bytes +6 and +8 get R7, byte +7 gets the R8 flag, and
            // byte +249 gets the low byte kept from the +84 argument.
            AGBModern.Scheduler.Cycles += (4 + CPUTiming.ROMFetch(5, 2, 3, 6, 2));
            ctx.R1 = (Word(ctx.R13 + 28, 1906799015u));
            ctx.R4 = (Word(ctx.R1 + 112, 1915187751u));
            Write8(ctx.R4 + 6u, (byte)ctx.R7);
            Write8(ctx.R4 + 8u, (byte)ctx.R7);
            ctx.R2 = ctx.R8;
            Write8(ctx.R4 + 7u, (byte)ctx.R2);
            ctx.R0 = ctx.R4;
            ctx.R0 = (ctx.R0 + 249);
            ctx.R3 = ctx.R13;
            ctx.R3 = (Read8(ctx.R3 + 24, 1214466147u));
            Write8(ctx.R0, (byte)ctx.R3);
            // Stores R6 at fixed address 33797200; R6 was last set to the low byte from
            // sub_807034C, which was zero when this path was taken.
            ctx.R0 = (33797200);
            Write32(ctx.R0, ctx.R6);
            // When the flag is 1, R9 and R10 are written as two halfwords at 33746444, the address
            // that was passed as the fourth argument only when the flag was 0.
            ctx.R6 = ctx.R8;
            uint r6_3 = ctx.R6;
            ctx.Z = (r6_3 == 0);
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            }
            else
            {
                AGBModern.Scheduler.Cycles += (1 + CPUTiming.ROMFetch(1, 3, 2, 0, 1));
                ctx.R0 = (33746444);
                ctx.R7 = ctx.R9;
                Write16(ctx.R0, (ushort)ctx.R7);
                ctx.R1 = ctx.R10;
                Write16(ctx.R0 + 2u, (ushort)ctx.R1);
            }

            // Copies descriptor halfwords +16 and +18 to block +14 and +16, and descriptor word
            // +24 to block +24.
            AGBModern.Scheduler.Cycles += (3 + CPUTiming.ROMFetch(21, 3, 4, 5, 1));
            ctx.R0 = (Halfword(ctx.R5 + 16, 2322106984u));
            Write16(ctx.R4 + 14, (ushort)ctx.R0);
            ctx.R0 = (Halfword(ctx.R5 + 18, 1772644776u));
            Write16(ctx.R4 + 16, (ushort)ctx.R0);
            ctx.R0 = (Word(ctx.R5 + 24, 587211520u));
            Write32(ctx.R4 + 24, ctx.R0);
            // Sets up cursors for the code below: R8 = descriptor+28 for the block copy, R10 =
            // descriptor+80, R9 = block+148, locals +32, +36 and +40 = block+140, +243 and +100,
            // and the byte-copy pairs R12/R7 and R6/R2.
            ctx.R3 = 0;
            ctx.R2 = (28);
            ctx.R2 = (ctx.R2 + ctx.R5);
            ctx.R8 = ctx.R2;
            ctx.R6 = (80);
            ctx.R6 = (ctx.R6 + ctx.R5);
            ctx.R10 = ctx.R6;
            ctx.R7 = (148);
            ctx.R7 = (ctx.R7 + ctx.R4);
            ctx.R9 = ctx.R7;
            ctx.R0 = ctx.R4;
            ctx.R0 = (ctx.R0 + 140);
            Write32(ctx.R13 + 32, ctx.R0);
            ctx.R1 = ctx.R4;
            ctx.R1 = (ctx.R1 + 243);
            Write32(ctx.R13 + 36, ctx.R1);
            ctx.R2 = ctx.R4;
            ctx.R2 = (ctx.R2 + 100);
            Write32(ctx.R13 + 40, ctx.R2);
            ctx.R6 = (20);
            ctx.R6 = (ctx.R6 + ctx.R4);
            ctx.R12 = ctx.R6;
            ctx.R7 = ctx.R5;
            ctx.R7 = (ctx.R7 + 20);
            ctx.R6 = ctx.R4;
            ctx.R6 = (ctx.R6 + 22);
            ctx.R2 = ctx.R5;
            ctx.R2 = (ctx.R2 + 22);
            // Copies descriptor bytes +20..+21 to block +20..+21 and +22..+23 to block +22..+23.
            // R3 starts at 0, and the loop exits when R3 - 1 is nonzero with N equal to V, i.e. R3
            // > 1 signed. After the first pass R3 = 1 gives zero and the loop continues; after the
            // second R3 = 2 exits, so it runs exactly twice.
            while (true)
            {
                AGBModern.Scheduler.Cycles += (2 + CPUTiming.ROMFetch(6, 0, 2, 2, 2));
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                    HandleEvents(ctx);
                ctx.R0 = ctx.R12;
                ctx.R1 = (ctx.R0 + (uint)ctx.R3);
                ctx.R0 = (ctx.R7 + (uint)ctx.R3);
                ctx.R0 = (Read8(ctx.R0, 418453745u));
                Write8(ctx.R1, (byte)ctx.R0);
                ctx.R1 = (ctx.R6 + (uint)ctx.R3);
                ctx.R0 = (ctx.R2 + (uint)ctx.R3);
                ctx.R0 = (Read8(ctx.R0, 855716609u));
                Write8(ctx.R1, (byte)ctx.R0);
                ctx.R3 = ctx.R3 + 1u;
                uint r3_0 = ctx.R3;
                uint r1_19 = 1;
                uint r0_21 = r3_0 - r1_19;
                ctx.N = ((int)r0_21 < 0);
                ctx.Z = (r0_21 == 0);
                ctx.V = ((int)(((r3_0 ^ r1_19) & (r3_0 ^ r0_21))) < 0);
                if (!ctx.Z && ctx.N == ctx.V)
                    break;
                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            }

            // R1 and R2 = block + (140 << 1) = block+280. Three rounds of three-word loads and
            // stores copy 36 bytes from descriptor+28 to block+280..+315, advancing both pointers
            // by 12 each round.
            AGBModern.Scheduler.Cycles += (3 + CPUTiming.ROMFetch(9, 0, 1, 5, 1));
            ctx.R1 = (140);
            ctx.R1 = (ctx.R1 << 1);
            ctx.R2 = (ctx.R4 + ctx.R1);
            ctx.R1 = ctx.R2;
            ctx.R0 = ctx.R8;
            uint r0_22 = ctx.R0;
            uint r0_23 = r0_22;
            ctx.R3 = (Read32(r0_23, 3368601800u));
            ctx.R6 = (Read32(r0_23 + 4u, 3368601800u));
            ctx.R7 = (Read32(r0_23 + 8u, 3368601800u));
            // Each three-word burst, for the reads and the writes alike, takes back the cycles
            // SequentialSaving reports.
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(r0_23, 3);
            ctx.R0 = r0_22 + 12;
            uint r1_20 = ctx.R1;
            uint r1_21 = r1_20;
            Write32(r1_21, ctx.R3);
            Write32(r1_21 + 4u, ctx.R6);
            Write32(r1_21 + 8u, ctx.R7);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(r1_21, 3);
            ctx.R1 = r1_20 + 12;
            uint r0_24 = ctx.R0;
            uint r0_25 = r0_24;
            ctx.R3 = (Read32(r0_25, 3368601800u));
            ctx.R6 = (Read32(r0_25 + 4u, 3368601800u));
            ctx.R7 = (Read32(r0_25 + 8u, 3368601800u));
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(r0_25, 3);
            ctx.R0 = r0_24 + 12;
            uint r1_22 = ctx.R1;
            uint r1_23 = r1_22;
            Write32(r1_23, ctx.R3);
            Write32(r1_23 + 4u, ctx.R6);
            Write32(r1_23 + 8u, ctx.R7);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(r1_23, 3);
            ctx.R1 = r1_22 + 12;
            uint r0_26 = ctx.R0;
            uint r0_27 = r0_26;
            ctx.R3 = (Read32(r0_27, 536944641u));
            ctx.R6 = (Read32(r0_27 + 4u, 536944641u));
            ctx.R7 = (Read32(r0_27 + 8u, 536944641u));
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(r0_27, 3);
            ctx.R0 = r0_26 + 12;
            uint r1_24 = ctx.R1;
            uint r1_25 = r1_24;
            Write32(r1_25, ctx.R3);
            Write32(r1_25 + 4u, ctx.R6);
            Write32(r1_25 + 8u, ctx.R7);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(r1_25, 3);
            ctx.R1 = r1_24 + 12;
            // Loop setup: R8 = 1 tests bit 0, 239 (0xEF) and 223 (0xDF) clear bits 4 and 5, R3 = 3
            // counts down, and R2 still points at block+280.
            ctx.R0 = 1u;
            ctx.R8 = ctx.R0;
            ctx.R7 = (239);
            ctx.R6 = (223);
            ctx.R3 = 3u;
            // Visits the bytes at block+280, +288, +296 and +304; each byte with bit 0 set gets
            // bits 4 and 5 cleared, and the others are left unchanged. Example: 0x31 becomes 0x01,
            // while 0x30 stays. The exit test is R3 < 0 signed, so R3 = 3, 2, 1, 0 gives four
            // passes.
            while (true)
            {
                AGBModern.Scheduler.Cycles += (1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1));
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                    HandleEvents(ctx);
                ctx.R1 = (Read8(ctx.R2, 1074282504u));
                ctx.R0 = ctx.R8;
                ctx.R0 = (ctx.R0 & ctx.R1);
                uint r0_28 = ctx.R0;
                ctx.Z = (r0_28 == 0);
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                }
                else
                {
                    AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(3, 1, 0, 0, 0));
                    ctx.R0 = ctx.R7;
                    ctx.R0 = (ctx.R0 & ctx.R1);
                    ctx.R0 = (ctx.R0 & ctx.R6);
                    Write8(ctx.R2, (byte)ctx.R0);
                }

                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(4, 0, 0, 0, 0));
                ctx.R2 = ctx.R2 + 8u;
                ctx.R3 = ctx.R3 - 1u;
                uint r3_2 = ctx.R3;
                uint r0_29 = 0u;
                uint r0_30 = r3_2 - r0_29;
                ctx.N = ((int)r0_30 < 0);
                ctx.V = ((int)(((r3_2 ^ r0_29) & (r3_2 ^ r0_30))) < 0);
                if (ctx.N != ctx.V)
                    break;
                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            }

            // The byte at block + (156 << 1) = block+312, inside the copied range, gets bits 4 and
            // 5 cleared without the bit-0 test.
            AGBModern.Scheduler.Cycles += (18 + CPUTiming.ROMFetch(13, 5, 8, 23, 5));
            ctx.R1 = (156);
            ctx.R1 = (ctx.R1 << 1);
            ctx.R2 = (ctx.R4 + ctx.R1);
            ctx.R1 = (Read8(ctx.R2, 1074282504u));
            ctx.R0 = 239;
            ctx.R0 = (ctx.R0 & ctx.R1);
            ctx.R1 = 223;
            ctx.R0 = (ctx.R0 & ctx.R1);
            Write8(ctx.R2, (byte)ctx.R0);
            // Copies more descriptor fields: byte +3 to block +9, halfword +8 to block +12, byte
            // +80 to block +148, word +76 to block +140, word +84 to block +60, and word +4 to
            // block +64.
            ctx.R0 = (Read8(ctx.R5 + 3, 2301135144u));
            Write8(ctx.R4 + 9u, (byte)ctx.R0);
            ctx.R0 = (Halfword(ctx.R5 + 8, 2174779808u));
            ctx.R2 = 0;
            Write16(ctx.R4 + 12, (ushort)ctx.R0);
            ctx.R3 = ctx.R10;
            ctx.R0 = (Read8(ctx.R3, 1882222640u));
            ctx.R6 = ctx.R9;
            Write8(ctx.R6, (byte)ctx.R0);
            ctx.R0 = (Word(ctx.R5 + 76, 1614307384u));
            ctx.R7 = (Word(ctx.R13 + 32, 1835560296u));
            Write32(ctx.R7, ctx.R0);
            ctx.R0 = (Word(ctx.R5 + 84, 1751672936u));
            Write32(ctx.R4 + 60, ctx.R0);
            ctx.R0 = (Word(ctx.R5 + 4, 547233950u));
            Write32(ctx.R4 + 64, ctx.R0);
            // Words +68 and +72 go to block+316 (158 << 1) and block+320 (160 << 1). The halfword
            // at +12 is stored as a single byte at block +10, dropping its upper 8 bits, and word
            // +64 goes to block+96.
            ctx.R0 = (158);
            ctx.R0 = (ctx.R0 << 1);
            ctx.R1 = ctx.R4 + ctx.R0;
            ctx.R0 = (Word(ctx.R5 + 68, 597697440u));
            Write32(ctx.R1, ctx.R0);
            ctx.R3 = (160);
            ctx.R3 = (ctx.R3 << 1);
            ctx.R1 = ctx.R4 + ctx.R3;
            ctx.R0 = (Word(ctx.R5 + 72, 2309523880u));
            Write32(ctx.R1, ctx.R0);
            ctx.R0 = (Halfword(ctx.R5 + 12, 1814588456u));
            Write8(ctx.R4 + 10u, (byte)ctx.R0);
            ctx.R0 = (Word(ctx.R5 + 64, 2550765577u));
            Write32(ctx.R4 + 96, ctx.R0);
            // Clears the bytes at block+243 and block+100 through the addresses saved in locals
            // +36 and +40.
            ctx.R0 = (Word(ctx.R13 + 36, 2651495946u));
            Write8(ctx.R0, (byte)ctx.R2);
            ctx.R6 = (Word(ctx.R13 + 40, 1327779620u));
            Write8(ctx.R6, (byte)ctx.R2);
            // Reads the byte at offset 1604 from the address held in the word at 33797144; zero
            // skips the whole item step and goes to label134658410.
            ctx.R7 = (33797144);
            ctx.R0 = (Word(ctx.R7, 406853696u));
            ctx.R1 = (1604);
            ctx.R0 = (ctx.R0 + ctx.R1);
            ctx.R0 = (Read8(ctx.R0, 3491942434u));
            uint r0_31 = ctx.R0;
            uint r1_26 = 0u;
            uint r0_32 = r0_31 - r1_26;
            ctx.N = ((int)r0_32 < 0);
            ctx.Z = (r0_32 == 0);
            ctx.C = (r0_31 >= r1_26);
            ctx.V = ((int)(((r0_31 ^ r1_26) & (r0_31 ^ r0_32))) < 0);
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            }
            else
            {
                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(2, 0, 0, 0, 0));
                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                ctx.R14 = (0x806BAE3u);
                // The item step continues only if the low byte from IsFloorwideFixedRoom is zero;
                // any nonzero value skips to label134658410.
                Funcs.IsFloorwideFixedRoom(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806BAE2u))
                    return;
                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(3, 0, 0, 0, 0));
                ctx.R0 = (ctx.R0 << 24);
                uint r0_33 = ctx.R0;
                uint r1_27 = 0u;
                uint r0_34 = r0_33 - r1_27;
                ctx.N = ((int)r0_34 < 0);
                ctx.Z = (r0_34 == 0);
                ctx.C = (r0_33 >= r1_27);
                ctx.V = ((int)(((r0_33 ^ r1_27) & (r0_33 ^ r0_34))) < 0);
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                }
                else
                {
                    // The item step runs when block byte +94 equals 71, or otherwise when block
                    // byte +95 equals 71; if neither matches, control goes to label134658410.
                    AGBModern.Scheduler.Cycles += (1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1));
                    ctx.R0 = ctx.R4;
                    ctx.R0 = (ctx.R0 + 94);
                    ctx.R0 = (Read8(ctx.R0, 3489976324u));
                    uint r1_31 = (ctx.R0 - 71u);
                    ctx.Z = (r1_31 == 0);
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += (1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1));
                        ctx.R0 = ctx.R4;
                        ctx.R0 = (ctx.R0 + 95);
                        ctx.R0 = (Read8(ctx.R0, 3507736851u));
                        uint r0_35 = ctx.R0;
                        uint r1_32 = 71u;
                        uint r0_36 = r0_35 - r1_32;
                        ctx.N = ((int)r0_36 < 0);
                        ctx.Z = (r0_36 == 0);
                        ctx.C = (r0_35 >= r1_32);
                        ctx.V = ((int)(((r0_35 ^ r1_32) & (r0_35 ^ r0_36))) < 0);
                        if (!ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                            goto label134658410;
                        }
                    }

                    // R4 moves to block+96, where the word from descriptor+64 was stored. If bit 0
                    // of its first byte is set, nothing changes; otherwise GetRandomFloorItem is
                    // called with R0 = 0 to get an item id.
                    AGBModern.Scheduler.Cycles += (1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1));
                    ctx.R4 = ctx.R4 + 96u;
                    ctx.R1 = (Read8(ctx.R4, 472390696u));
                    ctx.R5 = 1u;
                    ctx.R0 = ctx.R5;
                    ctx.R0 = (ctx.R0 & ctx.R1);
                    uint r0_37 = ctx.R0;
                    uint r1_33 = 0u;
                    uint r0_38 = r0_37 - r1_33;
                    ctx.N = ((int)r0_38 < 0);
                    ctx.Z = (r0_38 == 0);
                    ctx.C = (r0_37 >= r1_33);
                    ctx.V = ((int)(((r0_37 ^ r1_33) & (r0_37 ^ r0_38))) < 0);
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(3, 0, 0, 0, 0));
                        uint r0_39 = 0u;
                        ctx.N = ((int)r0_39 < 0);
                        ctx.Z = (r0_39 == 0);
                        ctx.R0 = r0_39;
                        AGBModern.Scheduler.Cycles += (0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                        ctx.R14 = (0x806BB11u);
                        Funcs.GetRandomFloorItem(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806BB10u))
                            return;
                        // Only the low byte of the id is kept; an id of 105 leaves the slot
                        // unchanged.
                        AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(4, 0, 0, 0, 0));
                        ctx.R0 = (ctx.R0 << 24);
                        ctx.R1 = (ctx.R0 >> 24);
                        uint r1_34 = ctx.R1;
                        uint r1_35 = 105u;
                        uint r1_36 = r1_34 - r1_35;
                        ctx.N = ((int)r1_36 < 0);
                        ctx.Z = (r1_36 == 0);
                        ctx.C = (r1_34 >= r1_35);
                        ctx.V = ((int)(((r1_34 ^ r1_35) & (r1_34 ^ r1_36))) < 0);
                        if (ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                        }
                        else
                        {
                            // ItemIdToItem gets R0 = block+96 as destination, R1 = the id and R2 =
                            // 0; afterwards block byte +243, cleared earlier, is set to R5 = 1.
                            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(4, 0, 0, 0, 0));
                            uint r0_40 = ctx.R4;
                            uint r1_37 = 0u;
                            uint r0_41 = r0_40 + r1_37;
                            ctx.C = (r0_41 < r0_40);
                            ctx.V = ((int)(((r0_40 ^ r0_41) & (r1_37 ^ r0_41))) < 0);
                            ctx.R0 = r0_41;
                            uint r2_3 = 0;
                            ctx.N = ((int)r2_3 < 0);
                            ctx.Z = (r2_3 == 0);
                            ctx.R2 = r2_3;
                            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                            ctx.R14 = (0x806BB21u);
                            Funcs.ItemIdToItem(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806BB20u))
                                return;
                            AGBModern.Scheduler.Cycles += (1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1));
                            ctx.R2 = (Word(ctx.R13 + 36, 2550634503u));
                            Write8(ctx.R2, (byte)ctx.R5);
                        }
                    }
                }
            }

        // All item outcomes join here; sub_806A6E8 and then LoadIQSkills each receive the
        // sub_80453AC result from local +28.
        label134658410:
            AGBModern.Scheduler.Cycles += (1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1));
            ctx.R0 = (Word(ctx.R13 + 28, 4259315167u));
            AGBModern.Scheduler.Cycles += (0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = (0x806BB2Bu);
            Funcs.sub_806A6E8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806BB2Au))
                return;
            AGBModern.Scheduler.Cycles += (1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1));
            ctx.R0 = (Word(ctx.R13 + 28, 4277599990u));
            AGBModern.Scheduler.Cycles += (0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = (0x806BB31u);
            Funcs.LoadIQSkills(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806BB30u))
                return;
            // Writes the sub_80453AC result through the +76 out pointer when that pointer is
            // nonzero, replacing the zero written at entry.
            AGBModern.Scheduler.Cycles += (1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1));
            ctx.R3 = (Word(ctx.R13 + 76, 3489779713u));
            uint r3_3 = ctx.R3;
            uint r0_42 = 0u;
            uint r0_43 = r3_3 - r0_42;
            ctx.Z = (r0_43 == 0);
            ctx.C = (r3_3 >= r0_42);
            ctx.V = ((int)(((r3_3 ^ r0_42) & (r3_3 ^ r0_43))) < 0);
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            }
            else
            {
                AGBModern.Scheduler.Cycles += (1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1));
                ctx.R6 = (Word(ctx.R13 + 28, 536944641u));
                Write32(ctx.R3, ctx.R6);
            }

            // The success path returns 1 in R0; the failure path joins at the label below with R0
            // = 0.
            AGBModern.Scheduler.Cycles += (CPUTiming.ROMFetch(1, 0, 0, 0, 0));
            uint r0_44 = 1;
            ctx.N = ((int)r0_44 < 0);
            ctx.Z = (r0_44 == 0);
            ctx.R0 = r0_44;
            label134658435:
            AGBModern.Scheduler.Cycles += (3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2));
            // Epilogue: frees the 44-byte local area, pops three words into R3–R5 and moves them
            // back to R8–R10, pops R4–R7, then pops the saved R14 into R1 as the jump target,
            // leaving R13 76 bytes higher, where it was at entry.
            ctx.R13 = (ctx.R13 + 44);
            var r13_1 = ctx.R13;
            var r13_2 = r13_1;
            ctx.R3 = (Read32(r13_2, 1184974497u));
            ctx.R4 = (Read32(r13_2 + 4u, 1184974497u));
            ctx.R5 = (Read32(r13_2 + 8u, 1184974497u));
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_2, 3);
            ctx.R13 = r13_1 + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            r13_1 = ctx.R13;
            r13_2 = r13_1;
            ctx.R4 = (Read32(r13_2, 1191724808u));
            ctx.R5 = (Read32(r13_2 + 4u, 1191724808u));
            ctx.R6 = (Read32(r13_2 + 8u, 1191724808u));
            ctx.R7 = (Read32(r13_2 + 12u, 1191724808u));
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_2, 4);
            ctx.R13 = r13_1 + 16;
            r13_1 = ctx.R13;
            r13_2 = r13_1;
            ctx.R1 = (Read32(r13_2, 1145586760u));
            ctx.R13 = r13_1 + 4;
            var r13_3 = ctx.R1;
            // Charges the branch cost, passing bit 0 of the target to JumpCycles.
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(r13_3, (r13_3 & 1) != 0);
            // When the popped target equals the entry return address, the method simply returns.
            // Otherwise, a target inside the 670-byte window starting at 134658254, which holds
            // this method's own resume addresses, raises JumpError, and any other target goes
            // through Recomp.IndirectJump.
            if ((r13_3 & ~(uint)1) != r14_0)
            {
                if (((r13_3 & ~(uint)1) - 134658254) < 670)
                    throw JumpError("SpawnTeamMember", 134658890u, r13_3);
                Recomp.IndirectJump(ctx, r13_3);
            }
        }
    }
}
