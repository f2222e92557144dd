/*
 * Runs a routine against an emulated CPU context. It saves R4–R9 and the return address on the
 * emulated stack and keeps the incoming R0 in R7. If IsCurrentFixedRoomBossFight or IsWaterTileset
 * returns a nonzero low byte, it logs one message for that case and goes straight to the epilogue.
 * Otherwise it sweeps a 56 by 32 grid through GetTileMut, rewriting tiles whose low two flag bits
 * equal 2, then makes a second full sweep with sub_8049BB0. It then logs one of two messages
 * depending on whether any tile changed, and refreshes shadows, minimap and trap visibility.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;
using Loads = LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void HandleDroughtOrb(RecompContext ctx)
        {
            // The caller's return address with the Thumb bit cleared, captured before R14 is
            // overwritten by the calls below; the epilogue compares the popped return target
            // against it.
            uint thumb = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 2, 2, 0, 0);
            // Pending scheduler events run before the body whenever the cycle budget has already
            // been reached.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            {
                uint _b = ctx.R13;
                // Pushes R4–R7 and R14 as 20 bytes, lowest register at the lowest address, then
                // moves R13 down so later pushes go below them.
                uint _p = _b - 20;
                Memory.Write32(_p, ctx.R4);
                Memory.Write32(_p + 4, ctx.R5);
                Memory.Write32(_p + 8, ctx.R6);
                Memory.Write32(_p + 12, ctx.R7);
                Memory.Write32(_p + 16, ctx.R14);
                // Multi-register transfers are billed through SequentialSaving, which gets
                // subtracted from the cycle count.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_p, 5);
                ctx.R13 = _b - 20;
            }
            // R8 and R9 cannot be pushed directly here, so they are copied through R6 and R7 and
            // then pushed as a second 8-byte block.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            {
                uint _b = ctx.R13;
                uint _p = _b - 8;
                Memory.Write32(_p, ctx.R6);
                Memory.Write32(_p + 4, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_p, 2);
                ctx.R13 = _b - 8;
            }
            ctx.R0 = ctx.R0 + 0;
            ctx.C = false;
            ctx.V = false;
            // R7 keeps the caller's R0 for the whole routine and is passed again as R0 to every
            // message and sub_80421C0 call.
            ctx.R7 = ctx.R0;
            ctx.R0 = 0;
            ctx.N = false;
            ctx.Z = true;
            // R8 is cleared and serves as the "some tile was changed" flag; the first sweep sets
            // it to 1.
            ctx.R8 = ctx.R0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the resume point with the low bit set, so 134732679 pairs with the
            // 134732678 given to TryResumeAt; the same pattern repeats for each call below.
            ctx.R14 = 134732679;
            IsCurrentFixedRoomBossFight(ctx);
            // While an unwind is in progress, execution continues here only if TryResumeAt accepts
            // this address; otherwise the method returns at once.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134732678)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the result, so Z is set exactly when
            // that byte is 0.
            ctx.R0 = ctx.R0 << 24;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80380C6;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
            // A nonzero result selects the message pointer at 135254112 and skips the tile work
            // entirely.
            ctx.R0 = 135254112;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_80380B8;
        L_80380C6:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134732697;
            IsWaterTileset(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134732696)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // The same low-byte test applies to IsWaterTileset: zero goes on to the tile sweeps,
            // nonzero logs the message pointer at 135254156.
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_DrainTiles;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
            ctx.R0 = 135254156;
        L_80380B8:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // Reads the message id word from the address in R0; both early exits share this call
            // and then go to the epilogue.
            ctx.R1 = Loads.Word(ctx.R0, 4157929428u);
            ctx.R0 = ctx.R7;
            ctx.R0 = ctx.R0 + 0;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134732713;
            LogMessageByIdWithPopupCheckUser_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134732712)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto LHALT;
        L_DrainTiles:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
            ctx.R5 = 0;
            // 65532 is 0xFFFC, a mask that clears the low two flag bits of a tile halfword.
            ctx.R0 = 65532;
            ctx.R6 = ctx.R0;
        L_8038122:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // The inner index R4 restarts at 0 for each outer index R5; the loop head also lets
            // scheduled events run during the long sweep.
            ctx.R4 = 0;
        L_8038128:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // GetTileMut receives the inner index in R0 and the outer index in R1, and returns an
            // address whose halfword is read and possibly rewritten.
            ctx.R0 = ctx.R4;
            ctx.R1 = ctx.R5;
            ctx.R1 = ctx.R1 + 0;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134732737;
            GetTileMut(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134732736)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R2 = ctx.R0;
            ctx.R1 = Loads.Halfword(ctx.R2, 1074282504u);
            ctx.R0 = 3;
            ctx.R0 = ctx.R0 & ctx.R1;
            // Only tiles whose low two bits equal 2 are changed; for example flags 0x0012 give 2
            // and become (0x0012 & 0xFFFC) | 1 = 0x0011.
            ctx.Z = ctx.R0 - 2 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(7, 1, 1, 0, 0);
                ctx.R0 = ctx.R1;
                ctx.R0 = ctx.R0 & ctx.R6;
                ctx.R1 = 1;
                ctx.R0 = ctx.R0 | ctx.R1;
                // The new halfword is stored back through the pointer, and sub_80498A8 is then
                // called with the same two indices.
                Memory.Write16(ctx.R2, (ushort)ctx.R0);
                ctx.R0 = ctx.R4;
                ctx.R1 = ctx.R5;
                ctx.R1 = ctx.R1 + 0;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134732767;
                sub_80498A8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134732766)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R1 = 1;
                // Any single rewritten tile sets R8 to 1; nothing resets it within the sweep.
                ctx.R8 = ctx.R1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R4 = ctx.R4 + 1;
            {
                // Signed compare against 55: the loop repeats while R4 ≤ 55 after the increment,
                // so R4 takes the 56 values 0 through 55.
                uint _d = ctx.R4 - 55u;
                ctx.N = (int)_d < 0;
                ctx.Z = _d == 0;
                ctx.V = (int)((ctx.R4 ^ 55u) & (ctx.R4 ^ _d)) < 0;
            }
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_8038128;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R5 = ctx.R5 + 1;
            {
                // Likewise R5 repeats while it is ≤ 31, giving 32 rows, so the sweep visits 56 ×
                // 32 = 1792 tiles.
                uint _d = ctx.R5 - 31u;
                ctx.N = (int)_d < 0;
                ctx.Z = _d == 0;
                ctx.V = (int)((ctx.R5 ^ 31u) & (ctx.R5 ^ _d)) < 0;
            }
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_8038122;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R5 = 0;
        L_80381A8:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            ctx.R4 = 0;
            // R6 holds the next outer index because R5 must stay unchanged across the inner calls.
            ctx.R6 = ctx.R5;
            ctx.R6 = ctx.R6 + 1;
        L_80381AE:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            ctx.R0 = ctx.R4;
            ctx.R1 = ctx.R5;
            ctx.R1 = ctx.R1 + 0;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134732797;
            // The second sweep calls sub_8049BB0 for every tile of the same 56 by 32 grid, whether
            // or not any tile was rewritten.
            sub_8049BB0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134732796)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R4 = ctx.R4 + 1;
            {
                uint _d = ctx.R4 - 55u;
                ctx.N = (int)_d < 0;
                ctx.Z = _d == 0;
                ctx.V = (int)((ctx.R4 ^ 55u) & (ctx.R4 ^ _d)) < 0;
            }
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80381AE;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R5 = ctx.R6;
            {
                uint _d = ctx.R5 - 31u;
                ctx.N = (int)_d < 0;
                ctx.Z = _d == 0;
                ctx.V = (int)((ctx.R5 ^ 31u) & (ctx.R5 ^ _d)) < 0;
            }
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80381A8;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Chooses the closing message from R8: if any tile changed, sub_80421C0 runs with R1 =
            // 417 and the message at 135254108 is logged.
            ctx.R0 = ctx.R8;
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_8038280;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            ctx.R1 = 417;
            ctx.R0 = ctx.R7 + 0;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134732823;
            sub_80421C0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134732822)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            ctx.R0 = 135254108;
            ctx.R1 = Loads.Word(ctx.R0, 4157929428u);
            ctx.R0 = ctx.R7;
            ctx.R0 = ctx.R0 + 0;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134732833;
            LogMessageByIdWithPopupCheckUser_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134732832)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_80382A2;
        L_8038280:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            // If no tile changed, the same message pointer used for the boss-fight case is logged,
            // and the refresh calls below still run.
            ctx.R0 = 135254112;
            ctx.R1 = Loads.Word(ctx.R0, 4157929428u);
            ctx.R0 = ctx.R7;
            ctx.R0 = ctx.R0 + 0;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134732859;
            LogMessageByIdWithPopupCheckUser_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134732858)) return;
        L_80382A2:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 3, 1, 1);
            ctx.R0 = 33797144;
            ctx.R0 = Loads.Word(ctx.R0, 13172937u);
            ctx.R1 = 206;
            // 206 << 3 = 1648, added to the word loaded from 33797144 to form the address of a
            // byte that is set to 1.
            ctx.R1 = ctx.R1 << 3;
            {
                uint _a = ctx.R0;
                uint _s = _a + ctx.R1;
                ctx.C = _s < _a;
                ctx.V = (int)((_a ^ _s) & (ctx.R1 ^ _s)) < 0;
                ctx.R0 = _s;
            }
            ctx.R1 = 1;
            ctx.R1 = ctx.R1 + 0;
            ctx.N = false;
            ctx.Z = false;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134732877;
            // Shadows, minimap and trap visibility are refreshed in this order only on the
            // tile-sweep path; the early exits bypass them.
            DetermineAllMonsterShadow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134732876)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134732881;
            UpdateMinimap(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134732880)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134732885;
            UpdateTrapsVisibility(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134732884)) return;
        LHALT:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            {
                uint _p = ctx.R13;
                // Pops the saved R8 and R9 values through R3 and R4, since they were pushed
                // through R6 and R7 in the prologue.
                ctx.R3 = Memory.Read32(_p, 1184974497u);
                ctx.R4 = Memory.Read32(_p + 4, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_p, 2);
                ctx.R13 = _p + 8;
            }
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            {
                uint _p = ctx.R13;
                // Restores R4–R7 from the first pushed block, leaving R13 pointing at the saved
                // return address.
                ctx.R4 = Memory.Read32(_p, 1191200512u);
                ctx.R5 = Memory.Read32(_p + 4, 1191200512u);
                ctx.R6 = Memory.Read32(_p + 8, 1191200512u);
                ctx.R7 = Memory.Read32(_p + 12, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_p, 4);
                ctx.R13 = _p + 16;
            }
            {
                uint _p = ctx.R13;
                // The saved R14 is popped into R0 and used as the jump target.
                ctx.R0 = Memory.Read32(_p, 3496005728u);
                ctx.R13 = _p + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
                // A target equal to the entry return address simply falls back to the C# caller; a
                // target inside this routine's own address range throws a JumpError; any other
                // target goes through IndirectJump.
                if ((ctx.R0 & ~1u) != thumb)
                {
                    if ((ctx.R0 & ~1u) is >= 134732662u and < 134732904u)
                        throw Recomp.JumpError(@"HandleDroughtOrb", 134732894u, ctx.R0);
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }
        }
    }
}
