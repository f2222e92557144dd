/*
 * Fills a four-byte record at the address passed in R0, based on the leader's action id, and
 * returns one of its bytes. R4 keeps the record pointer across the GetLeaderActionId call. The id
 * is cut to 16 bits, all four bytes are cleared, and ids 10 and 62 each set bytes 0 and 3 to 1. R0
 * ends as byte 3, so it is 1 for those two ids and 0 otherwise. Every step charges the shared
 * Scheduler.Cycles counter, and the return goes through the value popped from the emulated stack.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void sub_805FD3C(RecompContext ctx) {
                // Entry return address with the Thumb bit cleared; it is compared at the end with
                // the popped return address to decide whether a plain C# return is enough.
                uint anon_d37_ = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if(Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Original: 805fd3e: push {r4, r14}
                uint anon_d6_ = ctx.R13;
                // The stack grows down, so R4 goes to the lower word and R14 to the word above it,
                // matching the order in which the two pops at the end read them back.
                uint anon_d7_ = anon_d6_ - 8u;
                Memory.Write32(anon_d7_, ctx.R4);
                Memory.Write32(anon_d7_ + 4u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(anon_d7_, 2);
                ctx.R13 = anon_d6_ - 8u;
                // Original: 805fd40: adds r4, r0, #0
                uint anon_d12_ = ctx.R0;
                uint anon_d13_ = 0u;
                uint anon_d14_ = anon_d12_ + anon_d13_;
                ctx.N = (int)(anon_d14_) < 0;
                ctx.Z = anon_d14_ == 0u;
                // Adding zero never carries or overflows, so C and V end up false, while N and Z
                // reflect R0 as copied into R4.
                ctx.C = anon_d14_ < anon_d12_;
                ctx.V = (int)(((anon_d12_ ^ anon_d14_) & (anon_d13_ ^ anon_d14_))) < 0;
                ctx.R4 = anon_d14_;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Original: 805fd42: bl GetLeaderActionId
                ctx.R14 = 0x805fd45;
                Funcs.GetLeaderActionId(ctx);
                // 0x805fd44 is the stored return address 0x805fd45 without its Thumb bit. If an
                // unwind is in progress and cannot resume here, control leaves at once.
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805fd44u)) {
                    return;
                }
                // Original: 805fd46: lsls r0, r0, #0x10
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 3, 0);
                // Shifting a uint left and then right zero-extends the low halfword; for example
                // 0x1000A becomes 0xA, which then matches the id 10 test.
                ctx.R0 = ctx.R0 << 16;
                ctx.R0 = ctx.R0 >> 16;
                ctx.R2 = ctx.R0;
                // Original: 805fd48: movs r1, #0
                ctx.R1 = 0u;
                // All four record bytes start at zero, so any id other than 10 or 62 leaves the
                // record all zero.
                Memory.Write8(ctx.R4, (byte)ctx.R1);
                Memory.Write8(ctx.R4 + 1u, (byte)ctx.R1);
                Memory.Write8(ctx.R4 + 2u, (byte)ctx.R1);
                Memory.Write8(ctx.R4 + 3u, (byte)ctx.R1);
                // Original: 805fd4a: cmp r2, #0xa
                uint anon_d23_ = ctx.R2 - 10u;
                // Only Z is computed because the following branch reads no other flag.
                ctx.Z = anon_d23_ == 0;
                // Original: 805fd4c: bne 805fd54
                if(!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 1, 0);
                    ctx.R0 = 1u;
                    Memory.Write8(ctx.R4, (byte)ctx.R0);
                    Memory.Write8(ctx.R4 + 3u, (byte)ctx.R0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint anon_d32_ = ctx.R2;
                uint anon_d33_ = 62u;
                uint anon_d34_ = anon_d32_ - anon_d33_;
                ctx.N = (int)(anon_d34_) < 0;
                ctx.Z = anon_d34_ == 0u;
                ctx.C = anon_d32_ >= anon_d33_;
                ctx.V = (int)(((anon_d32_ ^ anon_d33_) & (anon_d32_ ^ anon_d34_))) < 0;
                // Original: 805fd56: bne 805fd5e
                if(!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 2, 0);
                    uint anon_d42_ = 1u;
                    ctx.N = (int)(anon_d42_) < 0;
                    ctx.Z = anon_d42_ == 0u;
                    ctx.R0 = anon_d42_;
                    Memory.Write8(ctx.R4, (byte)ctx.R0);
                    // R1 still holds 0 here, so byte 1 is written back as zero.
                    Memory.Write8(ctx.R4 + 1u, (byte)ctx.R1);
                    Memory.Write8(ctx.R4 + 3u, (byte)ctx.R0);
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 1, 2, 1);
                // Byte 3 becomes the return value in R0.
                ctx.R0 = Memory.Read8(ctx.R4, 3154295810u);
                uint anon_d46_ = ctx.R13;
                uint anon_d47_ = anon_d46_;
                ctx.R4 = Memory.Read32(anon_d47_, 1191724808u);
                ctx.R13 = anon_d46_ + 4u;
                uint anon_d50_ = ctx.R13;
                uint anon_d51_ = anon_d50_;
                ctx.R1 = Memory.Read32(anon_d51_, 0);
                ctx.R13 = anon_d50_ + 4u;
                uint anon_d53_ = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(anon_d53_, (anon_d53_ & 1u) != 0u);
                if((anon_d53_ & ~1u) != anon_d37_) {
                    // Unsigned subtraction makes addresses below 0x805fd3e wrap to large values,
                    // so only targets inside this function's own 52-byte span throw; all other
                    // targets leave through IndirectJump.
                    if((anon_d53_ & ~1u) - 0x805fd3eu < 52u) {
                        throw Recomp.JumpError("sub_805FD3C", 0x805fd70u, anon_d53_);
                    }
                    IndirectJump(ctx, anon_d53_);
                }
            }
        }
    }
}
