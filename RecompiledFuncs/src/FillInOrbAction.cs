/*
 * Runs two routines on a shared RecompContext, keeping guest registers, flags and a stack in ctx
 * and Memory, adding cycles to Scheduler and calling Recomp.HandleEvents whenever the count
 * reaches NextEvent. FillInOrbAction builds a pair of 16-bit values from a byte-indexed table plus
 * the halfwords at R1+4 and R1+6. It may rewrite the low two bits of the tile halfword that
 * GetTileMut points to, then sweeps a 3x3 neighbourhood and a 56 by 32 grid before the message and
 * update calls, and returns 1 in R0 only when it rewrote the tile. TrapperOrbAction picks 1 or 2
 * from a byte reached through R1+112, passes it to sub_807FC3C and returns 1. After every call, if
 * Recomp.IsUnwinding is set and TryResumeAt fails, the routine returns at once, and each exit
 * checks the popped return address against the link captured on entry.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// R0 and R1 are the two arguments: R0 is kept in R8 and R1 in R7 for the whole body,
            /// and the saved registers are popped at L8 in the reverse of the order they are pushed
            /// here, so the last word popped is the saved R14.
            /// </summary>
            public static void FillInOrbAction(LibRecomp.RecompContext ctx) {
                // Bit 0 of the incoming link is cleared so the popped return address can be
                // compared with it at exit whatever that bit holds.
                uint R15_THUMB_INTERWORK_LINK = ctx.R14 & 4294967294;
                // Cycles are charged at the start of each block, and when the count has reached
                // NextEvent, HandleEvents runs before the block's work.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 4, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes R4-R7 and R14 as five words below R13, lowest register at the lowest
                // address; SequentialSaving is subtracted from the cycle count for the burst of
                // five stores.
                uint R13_006 = ctx.R13;
                uint R12_005 = R13_006 - 20;
                Memory.Write32(R12_005, ctx.R4);
                Memory.Write32(R12_005 + 4, ctx.R5);
                Memory.Write32(R12_005 + 8, ctx.R6);
                Memory.Write32(R12_005 + 12, ctx.R7);
                Memory.Write32(R12_005 + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(R12_005, 5);
                ctx.R13 = R13_006 - 20;
                // R8 and R9 are saved by moving them into R6 and R7 and pushing those two, so the
                // exit reloads them into R3 and R4 and moves them back.
                ctx.R7 = ctx.R9;
                ctx.R6 = ctx.R8;
                uint R13_005 = ctx.R13;
                uint R12_004 = R13_005 - 8;
                Memory.Write32(R12_004, ctx.R6);
                Memory.Write32(R12_004 + 4, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(R12_004, 2);
                ctx.R13 = R13_005 - 8;
                // Reserves one stack word as a local holding two 16-bit values, the first at
                // offset 0 and the second at offset 2, filled in at L1.
                ctx.R13 = ctx.R13 - 4;
                ctx.R8 = ctx.R0;
                uint R0_0004 = ctx.R1;
                // Adding zero copies R1 into R7 while setting flags as an add would: for R1 =
                // 0x1000 the sum is 0x1000, there is no carry and the overflow term is zero, so C
                // and V both come out false.
                uint R2_0001 = 0u;
                uint R12_003 = R0_0004 + R2_0001;
                ctx.C = R12_003 < R0_0004;
                ctx.V = (int)((R0_0004 ^ R12_003) & (R2_0001 ^ R12_003)) < 0;
                ctx.R7 = R12_003;
                uint _tmp5 = 0u;
                ctx.N = (int)_tmp5 < 0;
                ctx.Z = (_tmp5) == 0u;
                ctx.R0 = _tmp5;
                // R9 starts at 0 and becomes the return value; it is set to 1 only on the branch
                // that rewrites the tile.
                ctx.R9 = ctx.R0;
                // R5 keeps the word at R1+112; the byte at offset 70 from it indexes the table
                // read at L1.
                ctx.R5 = Loads.Word(R12_003 + 112, 4286381948u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 is loaded with a resume value before each call, and TryResumeAt is always
                // passed that value minus one.
                ctx.R14 = 134595269u;
                Funcs.IsFloorwideFixedRoom(ctx);
                // If an unwind is under way and TryResumeAt refuses this point, the method returns
                // immediately and skips the register and stack restore at L8.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134595268u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte of the result, so any nonzero byte
                // in bits 0-7 takes the message path; 0x00000100, for example, becomes zero and
                // goes to L1.
                ctx.R0 = ctx.R0 << 24;
                uint R12_002 = ctx.R0;
                uint R2_0000 = 0u;
                uint R3 = R12_002 - R2_0000;
                ctx.N = (int)(R3) < 0;
                ctx.Z = (R3) == 0u;
                ctx.C = R12_002 >= R2_0000;
                ctx.V = (int)((R12_002 ^ R2_0000) & (R12_002 ^ R3)) < 0;
                uint _tmp;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L1;
                }
                // Nonzero-byte path: loads a word from a fixed address into R1, passes the first
                // argument in R0 to the logging call, and returns 0 through L8 without touching
                // any tile.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                ctx.R0 = 135254200u;
                ctx.R1 = Loads.Word(ctx.R0, 4160092149u);
                ctx.R0 = ctx.R8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134595285u;
                Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134595284u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                _tmp = 0u;
                ctx.N = (int)(_tmp) < 0;
                ctx.Z = (_tmp) == 0u;
                ctx.R0 = _tmp;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L8;
                L1:;
                // L1: the table at R4 holds 4-byte entries of two halfwords, and the entry index
                // is the byte at R5+70 scaled by 4.
                Scheduler.Cycles += 10 + CPUTiming.ROMFetch(14, 5, 8, 4, 6);
                ctx.R4 = 135218248u;
                ctx.R3 = ctx.R5;
                ctx.R3 = ctx.R3 + 70;
                ctx.R0 = Memory.Read8(ctx.R3, 419436800u);
                ctx.R0 = ctx.R0 << 2;
                ctx.R0 = ctx.R0 + ctx.R4;
                ctx.R0 = Loads.Halfword(ctx.R0, 406853696u);
                ctx.R1 = Loads.Halfword(ctx.R7 + 4, 67109888u);
                // First value: the entry's first halfword plus the halfword at R1+4, cut to 16
                // bits by the shift pair; 0xFFFF + 2 = 0x10001, for example, leaves 0x0001.
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 << 16;
                ctx.R0 = ctx.R0 >> 16;
                // Masking with 0xFFFF0000 keeps the local's upper halfword, and the new value is
                // ORed into the lower one before the store.
                ctx.R2 = 4294901760u;
                ctx.R1 = Loads.Word(ctx.R13, 1124156161u);
                ctx.R1 = ctx.R1 & ctx.R2;
                ctx.R1 = ctx.R1 | ctx.R0;
                Memory.Write32(ctx.R13, ctx.R1);
                ctx.R0 = Memory.Read8(ctx.R3, 419436800u);
                ctx.R0 = ctx.R0 << 2;
                ctx.R0 = ctx.R0 + ctx.R4;
                // Second value: the entry's second halfword plus the halfword at R1+6, shifted
                // into the upper halfword.
                ctx.R0 = Loads.Halfword(ctx.R0 + 2, 411048064u);
                ctx.R2 = Loads.Halfword(ctx.R7 + 6, 67109888u);
                uint R0_0007 = ctx.R0;
                uint R12_001 = ctx.R2;
                uint R3_0001 = R0_0007 + R12_001;
                ctx.V = (int)((R0_0007 ^ R3_0001) & (R12_001 ^ R3_0001)) < 0;
                ctx.R0 = R3_0001;
                uint R12 = ctx.R0 << 16;
                // C takes bit 16 of the sum, the last bit pushed out by the shift by 16; bits
                // above it are dropped with it.
                ctx.C = (ctx.R0 & 65536u) != 0u;
                ctx.R0 = R12;
                // Keeps the lower halfword written above and stores the combined word back to the
                // local.
                ctx.R2 = 65535u;
                ctx.R1 = ctx.R1 & ctx.R2;
                uint _tmp2 = ctx.R1 | ctx.R0;
                ctx.N = (int)(_tmp2) < 0;
                ctx.Z = (_tmp2) == 0u;
                ctx.R1 = _tmp2;
                Memory.Write32(ctx.R13, ctx.R1);
                // R4 keeps a copy of the local's address, and the second halfword is read through
                // it after sub_8042A54 returns.
                ctx.R4 = ctx.R13;
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134595355u;
                Funcs.sub_8042A54(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134595354u)) {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 3, 0, 2);
                ctx.R0 = ctx.R13;
                ctx.R1 = 0u;
                // Both halfwords are reloaded sign-extended, so a stored 0xFFFF reaches GetTileMut
                // as -1 in R0 or R1.
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 1587633825u);
                uint R12_000 = 2u;
                ctx.N = (int)(R12_000) < 0;
                ctx.Z = (R12_000) == 0u;
                ctx.R2 = R12_000;
                ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 4180998452u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134595369u;
                Funcs.GetTileMut(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134595368u)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                // R2 keeps the pointer GetTileMut returned so the changed halfword can be written
                // back through it.
                ctx.R2 = ctx.R0;
                ctx.R1 = Loads.Halfword(ctx.R2, 1074282504u);
                ctx.R0 = 3u;
                // Only a tile whose low two bits equal 2 is rewritten; any other value goes
                // straight to L0 and leaves R9 at 0.
                ctx.R0 = ctx.R0 & ctx.R1;
                uint _tmp0 = ctx.R0 - 2;
                ctx.Z = (_tmp0) == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L0;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 2, 0, 1);
                // Clears the low two bits and sets them to 1; 0x0012, for example, becomes 0x0010
                // | 1 = 0x0011, and the upper 14 bits are kept.
                ctx.R0 = 65532u;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R1 = 1u;
                ctx.R0 = ctx.R0 | ctx.R1;
                Memory.Write16(ctx.R2, (ushort)ctx.R0);
                // Outer loop: R5 runs from -1 to 1, and R6 points at the local so each pass can
                // reread both halfwords.
                ctx.R5 = 1u;
                ctx.R5 = (uint)(-(int)(ctx.R5));
                ctx.R6 = ctx.R13;
                L4:;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Loop heads also check NextEvent, so pending events are handled between
                // iterations and not only on entry.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Inner loop: R4 runs from -1 to 1, which gives nine calls to sub_80498A8 in all,
                // one for each pair of offsets.
                ctx.R4 = 1u;
                ctx.R4 = (uint)(-(int)(ctx.R4));
                L3:;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R1 = 0u;
                // R0 is the first halfword plus R4 and R1 the second halfword plus R5; a local of
                // (10, 4) gives (9, 3) on the first pass.
                ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 570565122u);
                ctx.R0 = ctx.R0 + ctx.R4;
                ctx.R2 = 2u;
                ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R2, 4159567853u);
                uint R0_0002 = ctx.R1;
                uint R2_0003 = ctx.R5;
                uint R3_0003 = R0_0002 + R2_0003;
                ctx.N = (int)(R3_0003) < 0;
                ctx.Z = (R3_0003) == 0u;
                ctx.C = R3_0003 < R0_0002;
                ctx.V = (int)((R0_0002 ^ R3_0003) & (R2_0003 ^ R3_0003)) < 0;
                ctx.R1 = R3_0003;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134595417u;
                Funcs.sub_80498A8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134595416u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Repeats while R4 is signed less than or equal to 1, tested as Z or N != V after
                // R4 - 1. When R4 reaches 2, 2 - 1 = 1 sets neither Z nor N, V stays false, and
                // the loop ends.
                ctx.R4 = ctx.R4 + 1;
                uint R0_0001 = ctx.R4;
                uint R12_006 = 1u;
                uint R3_0000 = R0_0001 - R12_006;
                ctx.N = (int)(R3_0000) < 0;
                ctx.Z = (R3_0000) == 0u;
                ctx.V = (int)((R0_0001 ^ R12_006) & (R0_0001 ^ R3_0000)) < 0;
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L3;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The same signed test on R5 stops the outer loop after its pass with the value 1.
                ctx.R5 = ctx.R5 + 1;
                uint R0 = ctx.R5;
                uint R12_010 = 1u;
                uint R3_0002 = R0 - R12_010;
                ctx.N = (int)(R3_0002) < 0;
                ctx.Z = (R3_0002) == 0u;
                ctx.C = R0 >= R12_010;
                ctx.V = (int)((R0 ^ R12_010) & (R0 ^ R3_0002)) < 0;
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L4;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Sets R9 to 1, so the function returns 1 and the message branch after the grid
                // sweep is chosen by this value.
                uint _tmp3 = 1u;
                ctx.N = (int)(_tmp3) < 0;
                ctx.Z = (_tmp3) == 0u;
                ctx.R0 = _tmp3;
                ctx.R9 = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134595437u;
                Funcs.DetermineAllMonsterShadow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134595436u)) {
                    return;
                }
                L0:;
                // L0: both paths that reach here sweep R5 from 0 to 31 and R4 from 0 to 55,
                // calling sub_8049BB0 with R4 in R0 and R5 in R1, 32 times 56 = 1792 calls.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R5 = 0u;
                L2:;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R4 = 0u;
                // R6 holds the next value of R5, which is copied into R5 once the inner loop ends.
                ctx.R6 = ctx.R5 + 1;
                L7:;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R0 = ctx.R4;
                uint R2_0006 = ctx.R5;
                uint R3_0006 = 0u;
                uint R0_0006 = R2_0006 + R3_0006;
                ctx.N = (int)(R0_0006) < 0;
                ctx.Z = (R0_0006) == 0u;
                ctx.C = R0_0006 < R2_0006;
                ctx.V = (int)((R2_0006 ^ R0_0006) & (R3_0006 ^ R0_0006)) < 0;
                ctx.R1 = R0_0006;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134595451u;
                Funcs.sub_8049BB0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134595450u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Inner test is signed R4 <= 55, so 56 is the first value that leaves the loop.
                ctx.R4 = ctx.R4 + 1;
                uint R0_0005 = ctx.R4;
                uint R12_011 = 55u;
                uint R2_0005 = R0_0005 - R12_011;
                ctx.N = (int)(R2_0005) < 0;
                ctx.Z = (R2_0005) == 0u;
                ctx.V = (int)((R0_0005 ^ R12_011) & (R0_0005 ^ R2_0005)) < 0;
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L7;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Outer test is signed R5 <= 31, so the sweep ends after the pass with R5 = 31.
                ctx.R5 = ctx.R6;
                uint R0_0010 = ctx.R5;
                uint R12_012 = 31u;
                uint R2_0004 = R0_0010 - R12_012;
                ctx.N = (int)(R2_0004) < 0;
                ctx.Z = (R2_0004) == 0u;
                ctx.V = (int)((R0_0010 ^ R12_012) & (R0_0010 ^ R2_0004)) < 0;
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L2;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R9 chooses the message: 0 goes to L5, while 1 first calls sub_8042A64 with the
                // local's address and then loads the word at the other fixed address as R2.
                ctx.R1 = ctx.R9;
                uint R0_0003 = ctx.R1;
                uint R12_013 = 0u;
                uint R2_0010 = R0_0003 - R12_013;
                ctx.N = (int)(R2_0010) < 0;
                ctx.Z = (R2_0010) == 0u;
                ctx.C = R0_0003 >= R12_013;
                ctx.V = (int)((R0_0003 ^ R12_013) & (R0_0003 ^ R2_0010)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L5;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134595475u;
                Funcs.sub_8042A64(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134595474u)) {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                // Both message calls take the first argument in R0, the second in R1 and a word
                // from a fixed address in R2; only that address differs between the two branches.
                ctx.R0 = 135254196u;
                ctx.R2 = Loads.Word(ctx.R0, 473504825u);
                ctx.R0 = ctx.R8;
                uint R0_0008 = ctx.R7;
                uint R12_008 = 0u;
                uint R2_0008 = R0_0008 + R12_008;
                ctx.N = (int)(R2_0008) < 0;
                ctx.Z = (R2_0008) == 0u;
                ctx.C = R2_0008 < R0_0008;
                ctx.V = (int)((R0_0008 ^ R2_0008) & (R12_008 ^ R2_0008)) < 0;
                ctx.R1 = R2_0008;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134595487u;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134595486u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L6;
                L5:;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                // This reads the same address as the load on the nonzero-byte path near the top.
                ctx.R0 = 135254200u;
                ctx.R2 = Loads.Word(ctx.R0, 473504825u);
                ctx.R0 = ctx.R8;
                uint R0_0009 = ctx.R7;
                uint R12_009 = 0u;
                uint R2_0009 = R0_0009 + R12_009;
                ctx.N = (int)(R2_0009) < 0;
                ctx.Z = (R2_0009) == 0u;
                ctx.C = R2_0009 < R0_0009;
                ctx.V = (int)((R0_0009 ^ R2_0009) & (R12_009 ^ R2_0009)) < 0;
                ctx.R1 = R2_0009;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134595521u;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134595520u)) {
                    return;
                }
                L6:;
                // L6: both message branches join here before the two update calls, after which R0
                // takes R9 as the return value.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134595525u;
                Funcs.UpdateMinimap(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134595524u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134595529u;
                Funcs.UpdateTrapsVisibility(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134595528u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = ctx.R9;
                L8:;
                // L8: frees the local word, reloads the two saved words into R3 and R4 and moves
                // them back to R8 and R9, then pops R4-R7 and finally the saved R14 into R1.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
                ctx.R13 = ctx.R13 + 4;
                uint R13_002 = ctx.R13;
                uint R12_0016 = R13_002;
                ctx.R3 = Memory.Read32(R12_0016, 1184974497u);
                ctx.R4 = Memory.Read32(R12_0016 + 4, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(R12_0016, 2);
                ctx.R13 = R13_002 + 8;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                uint R13_001 = ctx.R13;
                uint R12_0015 = R13_001;
                ctx.R4 = Memory.Read32(R12_0015, 1191724808u);
                ctx.R5 = Memory.Read32(R12_0015 + 4, 1191724808u);
                ctx.R6 = Memory.Read32(R12_0015 + 8, 1191724808u);
                ctx.R7 = Memory.Read32(R12_0015 + 12, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(R12_0015, 4);
                ctx.R13 = R13_001 + 16;
                uint R13 = ctx.R13;
                uint R12_0014 = R13;
                ctx.R1 = Memory.Read32(R12_0014, 3501772984u);
                ctx.R13 = R13 + 4;
                uint R12_0007 = ctx.R1;
                // If the popped address matches the link captured on entry, the method simply
                // ends. Any other address inside the 302-byte range from 134595246 throws
                // JumpError, and one outside it, including any below it because the unsigned
                // subtraction wraps, goes to IndirectJump.
                Scheduler.Cycles += CPUTiming.JumpCycles(R12_0007, (R12_0007 & 1u) != 0u);
                if ((R12_0007 & 4294967294u) != R15_THUMB_INTERWORK_LINK) {
                    if ((R12_0007 & 4294967294u) - 134595246u < 302u) {
                        throw Recomp.JumpError("FillInOrbAction", 134595542u, R12_0007);
                    } else {
                        Recomp.IndirectJump(ctx, R12_0007);
                    }
                }
            }
            /// <summary>
            /// Reads a pointer from R1+112 and uses the byte at offset 6 from it to choose R2: 1
            /// when that byte is zero, 2 otherwise.
            /// </summary>
            public static void TrapperOrbAction(LibRecomp.RecompContext ctx) {
                uint R15_THUMB_INTERWORK_LINK = ctx.R14 & 4294967294;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 2, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint R13 = ctx.R13;
                // Only R14 is pushed, as one word; it is popped into R1 for the exit check.
                Memory.Write32(R13 - 4, ctx.R14);
                ctx.R13 = R13 - 4;
                ctx.R0 = Loads.Word(ctx.R1 + 112, 570499585u);
                ctx.R0 = Memory.Read8(ctx.R0 + 6, 671098880u);
                ctx.R2 = 1u;
                uint R12 = ctx.R0;
                ctx.Z = (R12) == 0u;
                // A zero byte branches past the change and keeps R2 = 1.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R2 = 2u;
                L0:;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Calls sub_807FC3C with R0 = R1 + 4, R1 = 20 and R2 from above; for R1 = 0x2000
                // that gives R0 = 0x2004.
                uint R0_0005 = ctx.R1;
                uint R2_0003 = 4u;
                uint R12_0005 = R0_0005 + R2_0003;
                ctx.C = R12_0005 < R0_0005;
                ctx.V = (int)((R0_0005 ^ R12_0005) & (R2_0003 ^ R12_0005)) < 0;
                ctx.R0 = R12_0005;
                uint R2 = 20u;
                ctx.N = (int)(R2) < 0;
                ctx.Z = (R2) == 0u;
                ctx.R1 = R2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134595571u;
                Funcs.sub_807FC3C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134595570u)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // R0 is set to 1 on the path that returns normally.
                uint _tmp3 = 1u;
                ctx.N = (int)(_tmp3) < 0;
                ctx.Z = (_tmp3) == 0u;
                ctx.R0 = _tmp3;
                uint R13_0011 = ctx.R13;
                uint R12_0017 = R13_0011;
                ctx.R1 = Memory.Read32(R12_0017, 3039868208u);
                ctx.R13 = R13_0011 + 4;
                uint R12_0012 = ctx.R1;
                // Same exit check as FillInOrbAction's, with a 26-byte range starting at
                // 134595550.
                Scheduler.Cycles += CPUTiming.JumpCycles(R12_0012, (R12_0012 & 1u) != 0u);
                if ((R12_0012 & 4294967294u) != R15_THUMB_INTERWORK_LINK) {
                    if ((R12_0012 & 4294967294u) - 134595550u < 26u) {
                        throw Recomp.JumpError("TrapperOrbAction", 134595574u, R12_0012);
                    } else {
                        Recomp.IndirectJump(ctx, R12_0012);
                    }
                }
            }
        }
    }
}
