/*
 * Fills three 8-byte records in a structure reached through the pointer stored at 0x0203b2b8: each
 * record holds a word and a number, and the three pairs are (word from 0x080d4920, 2), (word from
 * 0x080d4928, 3) and (0, 1). Each record's address is an immediate doubled and added to the base,
 * so 222 gives offset 444 and the six stores land at base+444 through base+464 in steps of 4. It
 * makes no calls and returns through the link register.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void PartyListMenu_BuildYesNoMenu(RecompContext ctx) {
            uint targetSum = ctx.R14 & 0xfffffffe;
            Cycles += 6 + CPUTiming.ROMFetch(20, 7, 7, 5, 3);
            if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
            // The pointer stored at this address is the base; R12 keeps it for all six stores.
            ctx.R0 = 0x0203b2b8;
            ctx.R0 = Loads.Word(ctx.R0, 0x23002300);
            ctx.R12 = ctx.R0;
            ctx.R3 = 0;
            ctx.R1 = 222;
            ctx.R1 = (uint)((int)ctx.R1 << 1);
            ctx.R1 = (uint)((long)ctx.R1 + (long)ctx.R12);
            ctx.R0 = 0x080d4920;
            ctx.R0 = Loads.Word(ctx.R0, 0x21e021e0);
            Write32(ctx.R1, ctx.R0);
            ctx.R1 = 224;
            ctx.R1 = (uint)((int)ctx.R1 << 1);
            ctx.R1 = (uint)((long)ctx.R1 + (long)ctx.R12);
            ctx.R0 = 2;
            Write32(ctx.R1, ctx.R0);
            ctx.R2 = 1;
            ctx.R1 = 226;
            ctx.R1 = (uint)((int)ctx.R1 << 1);
            ctx.R1 = (uint)((long)ctx.R1 + (long)ctx.R12);
            ctx.R0 = 0x080d4928;
            ctx.R0 = Loads.Word(ctx.R0, 0x21e421e4);
            Write32(ctx.R1, ctx.R0);
            ctx.R1 = 228;
            ctx.R1 = (uint)((int)ctx.R1 << 1);
            ctx.R1 = (uint)((long)ctx.R1 + (long)ctx.R12);
            ctx.R0 = 3;
            Write32(ctx.R1, ctx.R0);
            ctx.R0 = 230;
            ctx.R0 = (uint)((int)ctx.R0 << 1);
            ctx.R0 = (uint)((long)ctx.R0 + (long)ctx.R12);
            Write32(ctx.R0, ctx.R3);
            ctx.R0 = 232;
            { uint v103 = ctx.R0 << 1; ctx.N = (int)v103 < 0; ctx.Z = v103 == 0; ctx.C = (ctx.R0 & 0x80000000) != 0;  ctx.R0 = v103; }
            ctx.R0 = (uint)((long)ctx.R0 + (long)ctx.R12);
            Write32(ctx.R0, ctx.R2);
            uint t;
            t = ctx.R14;
            Cycles += CPUTiming.JumpCycles(t, (t & 1) != 0);
            // The return address read at exit is compared with the one captured on entry. If they
            // differ, a target inside this function's own address range throws a jump error, and
            // any other target is passed to IndirectJump.
            if ((t & 0xfffffffe) != targetSum) { if ((t & 0xfffffffe) - 0x0802687a < 82) { throw Recomp.JumpError("PartyListMenu_BuildYesNoMenu", 0x080268be, t); } Recomp.IndirectJump(ctx, t); }
        }
    }
}
