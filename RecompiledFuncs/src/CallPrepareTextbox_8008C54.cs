/*
 * Runs guest CPU routines against a RecompContext's registers and flags, reading and writing guest
 * memory through Memory and charging each step's cost to Scheduler.Cycles, with HandleEvents
 * called whenever the count reaches Scheduler.NextEvent. CallPrepareTextbox_8008C54 passes its R0
 * as a record index, together with the table base 0x02027370, to PrepareTextbox_8008C6C. That
 * routine finds a record spaced 72 bytes from its neighbours, fills or clears the buffer the
 * record points to, may make two AddUnderScoreHighlightInternal calls, and copies three record
 * words into later fields. sub_8008D8C reads one of those copied fields back as a 0/1 result, and
 * sub_8008DAC and sub_8008DC8 store halfwords into a grid at 0x0202B038 and set a byte at
 * 0x020274A5. Each routine ends by comparing its popped or link address with the entry LR: a match
 * returns in C#, an address inside the routine throws JumpError, and any other address goes
 * through IndirectJump.
 */
using System;
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using Memory = AGBModern.Memory;
using Scheduler = AGBModern.Scheduler;

namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        public static void CallPrepareTextbox_8008C54(RecompContext ctx) {
            // saveregs/restoreregs
            var lr = ctx.R14 & ~1U;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,2,3,0,1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            var tmp = ctx.R13;
            // The link register is pushed because the call below overwrites R14.
            Memory.Write32(tmp - 4, ctx.R14);
            ctx.R13 = tmp - 4;
            // Adding 0 copies R0 into R1 and sets N and Z from it. C and V always come out false
            // here, since res equals tmp and tmp ^ res is 0.
            tmp = ctx.R0;
            var res = tmp + 0u;
            ctx.N = ((int)res) < 0;
            ctx.Z = res == 0;
            ctx.C = (res) < (tmp);
            ctx.V = (int)((tmp ^ res) & res) < 0;
            ctx.R1 = res;
            // The fixed base goes in R0 and the caller's R0 now sits in R1, the base/index pair
            // that PrepareTextbox_8008C6C reads.
            ctx.R0 = 0x02027370;
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            // R14 is set to the address after the call with bit 0 set. The resume check below uses
            // the same address with bit 0 cleared.
            ctx.R14 = 0x8008C5F;
            // bl           PrepareTextbox_8008C6C
            Funcs.PrepareTextbox_8008C6C(ctx);
            // If unwinding is in progress and execution cannot resume at this return point, the
            // rest of the routine is skipped.
            if (IsUnwinding && !TryResumeAt(0x08008C5E)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0,0,1,0,1);
            // restoreregs
            tmp = ctx.R13;
            // The popped return address lands in R0, so R0 does not carry any value from
            // PrepareTextbox_8008C6C back to the caller.
            ctx.R0 = Memory.Read32(tmp, 0u);
            ctx.R13 = tmp + 0x4;
            tmp = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(tmp, (tmp & 1) != 0);
            if ((tmp & ~1U) == (lr & ~1U)) return;
            // A target inside this routine's own address span cannot be reached through
            // IndirectJump, so it is reported as a JumpError.
            if ((tmp & ~1U) is >= 0x8008C56 and < 0x8008C68) throw JumpError("CallPrepareTextbox_8008C54", 0x8008C60, tmp);
            IndirectJump(ctx, tmp);
            }
        // 08008C68 - nullsub_169
        public static void nullsub_169(RecompContext ctx) {
            var lr = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            // Returns straight through R14 with no register or memory changes, only a cycle
            // charge.
            var tmp = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(tmp, (tmp & 1) != 0);
            if ((tmp & ~1U) == (lr & ~1U)) return;
            IndirectJump(ctx, tmp);
            }
        // 08008C6C - PrepareTextbox_8008C6C
        public static void PrepareTextbox_8008C6C(RecompContext ctx) {
            var lr = ctx.R14 & ~1U;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(12,2,3,0,1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            var tmp = ctx.R13;
            uint res;
            // R4–R7 and LR are pushed as one 20-byte block, lowest register at the lowest address.
            // The sequential-access discount is then taken back off the cycle count.
            var ptr = tmp - 0x14;
            Memory.Write32(ptr, ctx.R4);
            Memory.Write32(ptr + 0x4, ctx.R5);
            Memory.Write32(ptr + 0x8, ctx.R6);
            Memory.Write32(ptr + 0xc, ctx.R7);
            Memory.Write32(ptr + 0x10, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ptr,5);
            ctx.R13 = tmp - 0x14;
            // R8–R10 cannot be stored directly, so they are copied through R5–R7 and pushed as a
            // second 12-byte block.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            tmp = ctx.R13;
            ptr = tmp - 0x0c;
            Memory.Write32(ptr, ctx.R5);
            Memory.Write32(ptr + 0x4, ctx.R6);
            Memory.Write32(ptr + 0x8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ptr,3);
            ctx.R13 = tmp - 0xc;
            // Reserves 12 bytes of locals. [sp] and [sp+4] serve as stack arguments for the
            // highlight calls, and [sp+8] holds a byte count in the nonzero branch.
            ctx.R13 = ctx.R13-0xc;
            ctx.R9 = ctx.R0;
            ctx.R8 = ctx.R1;
            // R6 = base + index * 72, built as ((i << 3) + i) << 3. For example, index 3 gives
            // 216, so R6 = 0x02027370 + 0xD8.
            ctx.R0 = ctx.R1 << 3;
            ctx.R0 = ctx.R0 + ctx.R8;
            ctx.R0 = ctx.R0 << 3;
            ctx.R1 = ctx.R9;
            ctx.R6 = ctx.R1 + ctx.R0;
            ctx.R0 = ctx.R6;
            ctx.R0 = ctx.R0 + 0x45;
            // The byte at record +0x45 chooses the path. Zero clears the whole buffer in 32-byte
            // blocks; nonzero first writes patterned rows and then clears the rest.
            ctx.R0 = Memory.Read8(ctx.R0, 3507933462u);
            tmp = ctx.R0;
            ctx.Z = tmp == 0;
            if (ctx.Z){
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7,0,2,1,2);
                ctx.R2 = 4;
                // 0x4 = 4
                ctx.R0 = SignedHalfword(ctx.R6 + ctx.R2, 1609654257u);
                ctx.R7 = 8;
                // 0x8 = 8
                ctx.R1 = SignedHalfword(ctx.R6 + ctx.R7, 21233988u);
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                // R4 becomes (halfword at +4) × (halfword at +8) × 32. For example, 10 and 4 give
                // 1280 bytes, which is 40 CpuClear calls.
                tmp = ctx.R1 * ctx.R0;
                ctx.R0 = tmp;
                ctx.R4 = ctx.R0 << 0x5;
                ctx.R5 = 0x0;
                // 0x44 = 68
                ctx.R0 = 0x44;
                ctx.R0 = ctx.R0 + ctx.R6;
                // R10 keeps record +0x44 for the flag byte written near the end, after both
                // branches join.
                ctx.R10 = ctx.R0;
                tmp = ctx.R5;
                // N == V after R5 − R4 means R5 ≥ R4 as signed values, so a zero or negative total
                // skips the loop entirely.
                res = tmp - ctx.R4;
                ctx.N = ((int)res) < 0;
                ctx.V = (int)((tmp ^ ctx.R4) & (tmp ^ res)) < 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                } else {
                    do {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5,0,1,0,1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                        // R5 only grows in steps of 32 from 0, so clearing its low two bits never
                        // changes it.
                        ctx.R1 = ctx.R5 >> 0x2;
                        ctx.R1 = (ctx.R1 << 0x2);
                        // The buffer pointer at record +0x18 is reread on every pass, and the
                        // current offset is added to it.
                        ctx.R0 = Word(ctx.R6 + 0x18, 555753760u);
                        tmp = ctx.R0;
                        res = tmp + ctx.R1;
                        ctx.C = (res) < (tmp);
                        ctx.V = (int)((tmp ^ res) & (ctx.R1 ^ res)) < 0;
                        ctx.R0 = res;
                        tmp = 0x20;
                        ctx.N = (int)tmp < 0;
                        ctx.Z = tmp == 0;
                        ctx.R1 = tmp;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        ctx.R14 = 0x8008CB7;
                        // bl           CpuClear
                        Funcs.CpuClear(ctx);
                        if (IsUnwinding && !TryResumeAt(0x08008CB6)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                        ctx.R5 = ctx.R5 + 0x20;
                        tmp = ctx.R5;
                        res = tmp - ctx.R4;
                        ctx.N = ((int)res) < 0;
                        ctx.V = (int)((tmp ^ ctx.R4) & (tmp ^ res)) < 0;
                        // The loop ends once the offset reaches or passes R4 as a signed value.
                        if(ctx.N == ctx.V)
                            break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    } while (true);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                }
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6,1,4,1,3);
                ctx.R1 = 0x4;
                // 0x4 = 4
                ctx.R0 = SignedHalfword(ctx.R6 + ctx.R1, 1588682417u);
                ctx.R2 = 0x8;
                // 0x8 = 8
                ctx.R1 = SignedHalfword(ctx.R6 + ctx.R2, 1128350529u);
                // The count here uses one fewer than the halfword at +8. The first row set is
                // written by hand in the loop below, and CpuClear covers the remaining rows.
                ctx.R1 = ctx.R1 - 1;
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
                tmp = ctx.R0 * ctx.R1;
                ctx.R1 = tmp;
                ctx.R1 = ctx.R1 << 0x5;
                // The byte count for the later clearing loop is parked at [sp+8], where that loop
                // rereads it after each call. For example, 10 and 4 give 10 × 3 × 32 = 960.
                Memory.Write32(ctx.R13 + 0x8, ctx.R1);
                ctx.R4 = Word(ctx.R6 + 0x18, 658777924u);
                ctx.R5 = 0x0;
                // 0x44 = 68
                ctx.R7 = 0x44;
                ctx.R7 = ctx.R7 + ctx.R6;
                ctx.R10 = ctx.R7;
                tmp = ctx.R5;
                // This loop runs once for each unit of the halfword at +4, and each pass writes
                // one 32-byte row. A value of zero or less skips it.
                res = tmp - ctx.R0;
                ctx.N = ((int)res) < 0;
                ctx.V = (int)((tmp ^ ctx.R0) & (tmp ^ res)) < 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6,2,0,1,1);
                    ctx.R0 = 0x1;
                    // 0 − 1 gives 0xFFFFFFFF, which becomes the first word of every row.
                    ctx.R0 = 0u - ctx.R0;
                    ctx.R12 = ctx.R0;
                    ctx.R1 = 0x0;
                    ctx.R3 = 0xEEEEEEEE;
                    ctx.R2 = 0xDDDDDDDD;
                    do {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3,1,2,7,1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                        ctx.R7 = ctx.R12;
                        tmp = ctx.R4;
                        // Each pass stores eight words at R4: 0xFFFFFFFF, 0xEEEEEEEE, 0xDDDDDDDD,
                        // then five zeros, so R4 advances 32 bytes in total.
                        Memory.Write32(tmp, ctx.R7);
                        ctx.R4 = tmp + 0x4;
                        Memory.Write32(ctx.R4, ctx.R3);
                        ctx.R4 = ctx.R4 + 0x4;
                        Memory.Write32(ctx.R4, ctx.R2);
                        ctx.R4 = ctx.R4 + 0x4;
                        Memory.Write32(ctx.R4, ctx.R1);
                        ctx.R4 = ctx.R4 + 0x4;
                        Memory.Write32(ctx.R4, ctx.R1);
                        ctx.R4 = ctx.R4 + 0x4;
                        Memory.Write32(ctx.R4, ctx.R1);
                        ctx.R4 = ctx.R4 + 0x4;
                        Memory.Write32(ctx.R4, ctx.R1);
                        ctx.R4 = ctx.R4 + 0x4;
                        Memory.Write32(ctx.R4, ctx.R1);
                        ctx.R4 = ctx.R4 + 0x4;
                        ctx.R5 = ctx.R5 + 0x1;
                        ctx.R7 = 0x4;
                        // 0x4 = 4
                        ctx.R0 = SignedHalfword(ctx.R6 + ctx.R7, 3690060785u);
                        tmp = ctx.R5;
                        res = tmp - ctx.R0;
                        ctx.N = ((int)res) < 0;
                        ctx.V = (int)((tmp ^ ctx.R0) & (tmp ^ res)) < 0;
                        if(ctx.N == ctx.V)
                            break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    } while (true);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2,0,1,0,1);
                ctx.R5 = 0x0;
                // The clearing loop starts where the patterned rows ended. With 10 and 4, the 320
                // patterned bytes plus 960 cleared bytes make the same 1280-byte total as the
                // other branch.
                ctx.R0 = Word(ctx.R13 + 0x8, 3658013192u);
                tmp = ctx.R5;
                res = tmp - ctx.R0;
                ctx.N = ((int)res) < 0;
                ctx.V = (int)((tmp ^ ctx.R0) & (tmp ^ res)) < 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                } else {
                    do {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                        tmp = ctx.R4;
                        res = tmp + 0u;
                        ctx.C = (res) < (tmp);
                        ctx.V = (int)((tmp ^ res) & res) < 0;
                        ctx.R0 = res;
                        tmp = 0x20;
                        ctx.N = (int)tmp < 0;
                        ctx.Z = tmp == 0;
                        ctx.R1 = tmp;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        ctx.R14 = 0x8008D15;
                        // bl           CpuClear
                        Funcs.CpuClear(ctx);
                        if (IsUnwinding && !TryResumeAt(0x08008D14)) return;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3,0,1,0,1);
                        // The destination and the offset counter both advance 32 bytes per call,
                        // and the limit is then reloaded from [sp+8].
                        ctx.R4 = ctx.R4 + 0x20;
                        ctx.R5 = ctx.R5 + 0x20;
                        ctx.R1 = Word(ctx.R13 + 0x8, 3690388470u);
                        tmp = ctx.R5;
                        res = tmp - ctx.R1;
                        ctx.N = ((int)res) < 0;
                        ctx.V = (int)((tmp ^ ctx.R1) & (tmp ^ res)) < 0;
                        if(ctx.N == ctx.V)
                            break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    } while (true);
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,0,1,0,1);
            // 0xc = 12
            ctx.R0 = Word(ctx.R6 + 0xc, 3508392221u);
            tmp = ctx.R0;
            res = tmp - 0x6;
            ctx.Z = res == 0;
            ctx.C = tmp >= 0x6;
            ctx.V = (int)((tmp ^ 0x6) & (tmp ^ res)) < 0;
            if (ctx.Z){
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(9,3,4,0,1);
                ctx.R5 = ctx.R6;
                // 0x46 = 70
                tmp = ctx.R5;
                res = tmp + 0x46;
                ctx.V = (int)((tmp ^ res) & (0x46 ^ res)) < 0;
                ctx.R5 = res;
                ctx.R4 = 0x0;
                ctx.R0 = 0x1;
                // The byte at record +0x46 is set to 1 for the duration of the two highlight calls
                // and written back to 0 afterwards.
                Memory.Write8(ctx.R5, (byte)ctx.R0);
                ctx.R2 = 0x4;
                // 0x4 = 4
                ctx.R0 = SignedHalfword(ctx.R6 + ctx.R2, 2415955968u);
                // [sp] gets the halfword at +4 times 8 (10 gives 80). C takes bit 29, the last bit
                // shifted out by a left shift of 3.
                tmp = ctx.R0 << 3;
                ctx.C = (ctx.R0 & 0x20000000) != 0;
                ctx.R0 = tmp;
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = 0xe;
                Memory.Write32(ctx.R13 + 0x4, ctx.R0);
                // The first call passes base, index, 0 and 0xa in R0–R3 and 0xe at [sp+4]. The
                // second call differs only in 0xb and 0xd.
                ctx.R0 = ctx.R9;
                ctx.R1 = ctx.R8;
                ctx.R2 = 0x0;
                tmp = 0xa;
                ctx.N = (int)tmp < 0;
                ctx.Z = tmp == 0;
                ctx.R3 = tmp;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 0x8008D47;
                // bl           AddUnderScoreHighlightInternal
                Funcs.AddUnderScoreHighlightInternal(ctx);
                if (IsUnwinding && !TryResumeAt(0x08008D46)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6,2,3,0,1);
                ctx.R7 = 0x4;
                // 0x4 = 4
                ctx.R0 = SignedHalfword(ctx.R6 + ctx.R7, 2415955968u);
                tmp = ctx.R0 << 3;
                ctx.C = (ctx.R0 & 0x20000000) != 0;
                ctx.R0 = tmp;
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = 0xd;
                Memory.Write32(ctx.R13 + 0x4, ctx.R0);
                ctx.R0 = ctx.R9;
                ctx.R1 = ctx.R8;
                ctx.R2 = 0x0;
                tmp = 0xb;
                ctx.N = (int)tmp < 0;
                ctx.Z = tmp == 0;
                ctx.R3 = tmp;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 0x8008D5F;
                // bl           AddUnderScoreHighlightInternal
                Funcs.AddUnderScoreHighlightInternal(ctx);
                if (IsUnwinding && !TryResumeAt(0x08008D5E)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(0,1,0,0,0);
                // Stores the low byte of R4, which was set to 0 before the calls, to the +0x46
                // address held in R5.
                Memory.Write8(ctx.R5, (byte)ctx.R4);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            }
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(3,1,4,6,3);
            // 0x28 = 40
            ctx.R0 = Word(ctx.R6 + 0x28, 1777363440u);
            Memory.Write32(ctx.R6 + 0x30, ctx.R0);
            // 0x1c = 28
            ctx.R0 = Word(ctx.R6 + 0x1c, 1794140912u);
            Memory.Write32(ctx.R6 + 0x34, ctx.R0);
            // 0x2c = 44
            ctx.R0 = Word(ctx.R6 + 0x2c, 536944641u);
            Memory.Write32(ctx.R6 + 0x38, ctx.R0);
            tmp = 0x1;
            ctx.N = (int)tmp < 0;
            ctx.Z = tmp == 0;
            ctx.R0 = tmp;
            ctx.R1 = ctx.R10;
            // Every path sets the byte at record +0x44 to 1, through the address saved in R10.
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            // Drops the 12 bytes of locals so that R13 points back at the saved high registers.
            ctx.R13 = ctx.R13 + 0xc;
            tmp = ctx.R13;
            // Saved R8–R10 are loaded into R3–R5 and then moved across, so R3 is left holding the
            // old R8 value.
            ctx.R3 = Memory.Read32(tmp, 1184974497u);
            ctx.R4 = Memory.Read32(tmp + 0x4, 1184974497u);
            ctx.R5 = Memory.Read32(tmp + 0x8, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp,3);
            ctx.R13 = tmp + 0xc;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            tmp = ctx.R13;
            // Restores R4–R7 from the first pushed block. The saved LR above them is popped into
            // R0 as the return target.
            ctx.R4 = Memory.Read32(tmp, 1191200512u);
            ctx.R5 = Memory.Read32(tmp + 0x4, 1191200512u);
            ctx.R6 = Memory.Read32(tmp + 0x8, 1191200512u);
            ctx.R7 = Memory.Read32(tmp + 0xc, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp,4);
            ctx.R13 = tmp + 0x10;
            tmp = ctx.R13;
            ctx.R0 = Memory.Read32(tmp, 0u);
            ctx.R13 = tmp + 0x4;
            tmp = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(tmp, (tmp & 1) != 0);
            if ((tmp & ~1U) == (lr & ~1U)) return;
            if ((tmp & ~1U) is >= 0x8008C6E and < 0x8008D8C) throw JumpError("PrepareTextbox_8008C6C", 0x8008D80, tmp);
            IndirectJump(ctx, tmp);
            }
        // 08008D8C - sub_8008D8C
        public static void sub_8008D8C(RecompContext ctx) {
            var lr = ctx.R14 & ~1U;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4,2,3,0,2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            var tmp = ctx.R13;
            Memory.Write32(tmp - 4, ctx.R14);
            ctx.R13 = tmp - 4;
            // R1 = 0x02027370 + R0 * 72, the same record stride that PrepareTextbox_8008C6C uses.
            ctx.R1 = ctx.R0 << 3;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R1 = ctx.R1 << 3;
            ctx.R0 = 0x02027370;
            ctx.R1 = ctx.R1 + ctx.R0;
            // 0x38 = 56
            ctx.R0 = Word(ctx.R1 + 0x38, 3489714176u);
            tmp = ctx.R0;
            ctx.N = (int)tmp < 0;
            ctx.Z = tmp == 0;
            ctx.C = true;
            ctx.V = false;
            // Returns 0 in R0 when the word is zero and 1 otherwise, so any nonzero value,
            // including a negative one, gives 1.
            if (ctx.Z){
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                tmp = 0x1;
                ctx.N = (int)tmp < 0;
                ctx.Z = tmp == 0;
                ctx.R0 = tmp;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0,0,1,0,1);
            // restoreregs
            tmp = ctx.R13;
            // The return address is popped into R1, which leaves the 0/1 result in R0 untouched.
            ctx.R1 = Memory.Read32(tmp, 1936749424u);
            ctx.R13 = tmp + 0x4;
            tmp = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(tmp, (tmp & 1) != 0);
            if ((tmp & ~1U) == (lr & ~1U)) return;
            if ((tmp & ~1U) is >= 0x8008D8E and < 0x8008DA8) throw JumpError("sub_8008D8C", 0x8008DA2, tmp);
            IndirectJump(ctx, tmp);
            }
        // 08008DA8 - sub_8008DA8
        public static void sub_8008DA8(RecompContext ctx) {
            var lr = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            // Always returns 0 in R0, with N and Z set from it.
            ctx.R0 = 0x0;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            var tmp = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(tmp, (tmp & 1) != 0);
            if ((tmp & ~1U) == (lr & ~1U)) return;
            if ((tmp & ~1U) is >= 0x8008DAA and < 0x8008DAC) throw JumpError("sub_8008DA8", 0x8008DAA, tmp);
            IndirectJump(ctx, tmp);
            }
        // 08008DAC - sub_8008DAC
        public static void sub_8008DAC(RecompContext ctx) {
            var lr = ctx.R14 & ~1U;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5,4,3,1,1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            ctx.R3 = 0x0202B038;
            // The offset is R0 * 2 + R1 * 64. For example, R0 = 5 and R1 = 2 give 10 + 128 = 138,
            // so the halfword lands at 0x0202B0C2.
            ctx.R0 = ctx.R0 << 0x1;
            ctx.R1 = ctx.R1 << 0x6;
            ctx.R0 = ctx.R0 + ctx.R1;
            var tmp = ctx.R0;
            ctx.R0 = ctx.R0 + ctx.R3;
            ctx.C = (ctx.R0) < (tmp);
            ctx.V = (int)((tmp ^ ctx.R0) & (ctx.R3 ^ ctx.R0)) < 0;
            // Only the low 16 bits of R2 are stored.
            Memory.Write16(ctx.R0, (ushort)ctx.R2);
            ctx.R1 = 0x020274A5;
            ctx.R0 = 0x1;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            // Sets the byte at 0x020274A5 to 1 after the store.
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            tmp = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(tmp, (tmp & 1) != 0);
            if ((tmp & ~1U) == (lr & ~1U)) return;
            if ((tmp & ~1U) is >= 0x8008DAE and < 0x8008DC8) throw JumpError("sub_8008DAC", 0x8008DBE, tmp);
            IndirectJump(ctx, tmp);
            }
        // 08008DC8 - sub_8008DC8
        public static void sub_8008DC8(RecompContext ctx) {
            var lr = ctx.R14 & ~1U;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(8,6,4,4,0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            var tmp = ctx.R13;
            var ptr = tmp - 0x8;
            // R4 is pushed with LR because it is reused here as the grid base and then moved 0x800
            // bytes forward.
            Memory.Write32(ptr, ctx.R4);
            Memory.Write32(ptr + 0x4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ptr,2);
            ctx.R13 = tmp - 0x8;
            ctx.R4 = 0x0202B038;
            ctx.R0 = ctx.R0 << 0x1;
            ctx.R1 = ctx.R1 << 0x6;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = ctx.R0 + ctx.R4;
            // The first store uses the same R0 * 2 + R1 * 64 offset as sub_8008DAC and writes the
            // low 16 bits of R2.
            Memory.Write16(ctx.R1, (ushort)ctx.R2);
            ctx.R1 = 0x80;
            // 0x80 << 4 = 0x800, so the second store goes 2048 bytes past the first. With R0 = 5
            // and R1 = 2, the stores land at 0x0202B0C2 and 0x0202B8C2.
            ctx.R1 = ctx.R1 << 4;
            ctx.R4 = ctx.R4 + ctx.R1;
            tmp = ctx.R0;
            ctx.R0 = ctx.R0 + ctx.R4;
            ctx.C = (ctx.R0) < (tmp);
            ctx.V = (int)((tmp ^ ctx.R0) & (ctx.R4 ^ ctx.R0)) < 0;
            // The low 16 bits of R3 go to the second location.
            Memory.Write16(ctx.R0, (ushort)ctx.R3);
            ctx.R1 = 0x020274A5;
            ctx.R0 = 0x1;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            tmp = ctx.R13;
            // Pops R4 back, then pops the return address into R0, so R0 holds that address when
            // the routine returns.
            ctx.R4 = Memory.Read32(tmp, 1191200512u);
            ctx.R13 = tmp + 0x4;
            tmp = ctx.R13;
            ctx.R0 = Memory.Read32(tmp, 2956505144u);
            ctx.R13 = tmp + 0x4;
            tmp = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(tmp, (tmp & 1) != 0);
            if ((tmp & ~1U) == (lr & ~1U)) return;
            if ((tmp & ~1U) is >= 0x8008DCA and < 0x8008DF4) throw JumpError("sub_8008DC8", 0x8008DEA, tmp);
            IndirectJump(ctx, tmp);
            }
    }
}
