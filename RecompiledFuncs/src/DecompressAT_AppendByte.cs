/*
 * Packs one byte into a shared 32-bit accumulator word and stores that word through a destination
 * pointer kept in RAM. The pointer moves on by one word after every fourth byte. It shares its
 * state with DecompressAT_Init, DecompressAT_GetByte and DecompressAT_Finish: the destination
 * pointer at 0x202D4A8, the accumulator at 0x202D4B0 and the byte count at 0x202D4B4. Init must
 * set these first.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void DecompressAT_AppendByte(RecompContext ctx) {
            // The caller's return address with bit 0 cleared. The jump at the end returns normally
            // only when the popped address equals it.
            var addend = ctx.R14 & ~1u;
            Cycles += 10 + ROMFetch(7, 7, 5, 9, 2);
            if (Cycles >= NextEvent)
                Recomp.HandleEvents(ctx);
            var tmp = ctx.R13;
            Memory.Write32(tmp - 8, ctx.R4);
            Memory.Write32(tmp - 4, ctx.R14);
            Cycles -= SequentialSaving(tmp - 8, 2);
            ctx.R13 = tmp - 8;
            // Shifting left and then right by 24 keeps only the low byte of the argument, so
            // 0x1234 becomes 0x34.
            ctx.R0 <<= 24;
            ctx.R0 >>= 24;
            ctx.R4 = 0x202D4B0u;
            ctx.R2 = 0x80B9BB8u;
            ctx.R3 = 0x202D4B4u;
            // The byte count indexes a table of words that starts at 0x80B9BB8, one word per
            // entry. A count of 3 reads the entry at 0x80B9BC4.
            ctx.R1 = Loads.Word(ctx.R3, 411637897u);
            ctx.R1 <<= 2;
            {
                var val = ctx.R1;
                var add = ctx.R2;
                var res = val + add;
                ctx.C = res < val;
                ctx.R1 = res;
            }
            ctx.R1 = Loads.Word(ctx.R1, 1747019809u);
            // The table entry's low byte is the shift amount that places the new byte inside the
            // accumulator word.
            ctx.R0 = Shifter.LSL(ctx.R0, ctx.R1 & 0xffu);
            ctx.R1 = Loads.Word(ctx.R4, 1612800033u);
            ctx.R1 |= ctx.R0;
            Memory.Write32(ctx.R4, ctx.R1);
            ctx.R2 = 0x202D4A8u;
            ctx.R0 = Loads.Word(ctx.R2, 1746429976u);
            // The updated accumulator is written through the destination pointer on every call,
            // not only when the word is full.
            Memory.Write32(ctx.R0, ctx.R1);
            ctx.R0 = Loads.Word(ctx.R3, 1612210200u);
            ctx.R0 += 1;
            Memory.Write32(ctx.R3, ctx.R0);
            {
                var val = ctx.R0;
                var m = 4u;
                var res = val - m;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = val >= m;
                ctx.V = ((val ^ m) & (val ^ res)) >> 31 != 0;
            }
            // When the count reaches 4 the word is complete. The pointer advances by 4, and the
            // accumulator and the count are both reset to zero.
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 1 + ROMFetch(0, 2, 2, 1, 1);
                ctx.R0 = Loads.Word(ctx.R2, 1611685904u);
                {
                    var val = ctx.R0;
                    var add = 4u;
                    var res = val + add;
                    ctx.C = res < val;
                    ctx.V = ((val ^ res) & (add ^ res)) >> 31 != 0;
                    ctx.R0 = res;
                }
                Memory.Write32(ctx.R2, ctx.R0);
                {
                    var res = 0u;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.R0 = res;
                }
                Memory.Write32(ctx.R4, ctx.R0);
                Memory.Write32(ctx.R3, ctx.R0);
            }
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            var tmp1 = ctx.R13;
            ctx.R4 = Memory.Read32(tmp1, 1191200512u);
            ctx.R13 = tmp1 + 4;
            var tmp2 = ctx.R13;
            ctx.R0 = Memory.Read32(tmp2, 0u);
            ctx.R13 = tmp2 + 4;
            {
                var target = ctx.R0;
                Cycles += JumpCycles(target, (target & 1) != 0);
                // If the popped target is the saved caller address, the call simply returns. A
                // target inside this function's own address range raises JumpError, and any other
                // target is dispatched through IndirectJump.
                if ((target & ~1u) != addend) {
                    if ((target & ~1u) >= 0x0800B222 && (target & ~1u) <= 0x0800B26F)
                        throw Recomp.JumpError("DecompressAT_AppendByte", 0x0800B25C, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
