/*
 * Resets a block of state reached through the pointer stored at 0x203B418, reloading that word
 * before each store. The byte in R0 is written at offset 0xE265 and copied from there to 0xE264,
 * and 0xE266 is set to 9. Offsets 0xE277, 0xE278 and 0xE279 and the sixteen bytes 0xE267–0xE276
 * are cleared. Then 256 four-byte entries from offset 0x17C each get their first three bytes set
 * to the entry's index. R4–R6 and R14 are pushed on entry, and R4–R6 are restored before the
 * return jump, so the caller keeps its values in them.
 */
namespace RecompiledFuncs;

using AGBModern;
using LibRecomp;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_807E5E4(RecompContext ctx) {
            uint __n = (ctx.R14 & 0xFFFFFFFE);
            Scheduler.Cycles += 10 + CPUTiming.ROMFetch(8, 10, 6, 7, 3);
            // Scheduler.NextEvent is checked here and again at the top of every loop pass, so the
            // 256-pass loop below services due events as it runs rather than only once.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                var __sp = ctx.R13;
                var __addr = (uint)(__sp - 16);
                Memory.Write32(__addr, ctx.R4);
                Memory.Write32(__addr + 4, ctx.R5);
                Memory.Write32(__addr + 8, ctx.R6);
                Memory.Write32(__addr + 12, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 4);
                ctx.R13 = (uint)__sp - 16;
            }
            ctx.R3 = ((uint)(0x203B418u));
            {
                ctx.R1 = Loads.Word(ctx.R3, 0x18891889u);
            }
            ctx.R2 = ((uint)(0xE265u));
            {
                // Only the low byte of the incoming R0 is stored; R4 = 0 is kept for the later
                // clear at offset 0xE279.
                var __g = ((uint)(ctx.R0));
                ctx.R1 = (uint)(ctx.R1 + ctx.R2);
                ctx.R4 = 0x0u;
                Memory.Write8(ctx.R1, (byte)(__g));
            }
            {
                ctx.R0 = Loads.Word(ctx.R3, 0x78117811u);
            }
            {
                var __r1 = ((uint)(ctx.R0 + ctx.R2));
                ctx.R2 = ((uint)(__r1));
                {
                    // Read back the byte just written at 0xE265 and copy it to 0xE264, so both
                    // offsets end up with the same value.
                    ctx.R1 = Memory.Read8(ctx.R2, 0x18801880u);
                }
            }
            ctx.R2 = ((uint)(0xE264u));
            {
                ctx.R0 = (uint)(ctx.R0 + ctx.R2);
                Memory.Write8(ctx.R0, (byte)(ctx.R1));
            }
            {
                ctx.R0 = Loads.Word(ctx.R3, 0x18401840u);
            }
            ctx.R1 = ((uint)(0xE279u));
            {
                ctx.R0 = (uint)(ctx.R0 + ctx.R1);
                Memory.Write8(ctx.R0, (byte)(ctx.R4));
            }
            // R4 takes the address 0x203B418 itself rather than the pointer stored there. R6 and
            // R5 are the two run starts, 0xE267 and 0xE26F. R1 = 0 is the fill value and R2 is the
            // index.
            ctx.R2 = ((uint)(0x0u));
            ctx.R4 = (uint)ctx.R3;
            ctx.R6 = ((uint)(0xE267u));
            ctx.R1 = ((uint)(0x0u));
            ctx.R5 = ((uint)(0xE26Fu));
            while (true) {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 3, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                {
                    ctx.R0 = Loads.Word(ctx.R4, 0x18801880u);
                }
                {
                    ctx.R0 = (uint)(ctx.R0 + ctx.R6);
                }
                {
                    ctx.R0 = (uint)(ctx.R0 + ctx.R2);
                    Memory.Write8(ctx.R0, (byte)(ctx.R1));
                }
                {
                    ctx.R0 = Loads.Word(ctx.R4, 0x18801880u);
                }
                {
                    ctx.R0 = (uint)(ctx.R0 + ctx.R5);
                }
                {
                    ctx.R0 = (uint)(ctx.R0 + ctx.R2);
                    Memory.Write8(ctx.R0, (byte)(ctx.R1));
                }
                ctx.R2 = ((uint)(ctx.R2 + 0x1));
                {
                    var __v = ((uint)(ctx.R2));
                    uint __z = 0x7;
                    uint __r = (uint)(__v - __z);
                    ctx.N = ((int)(__r) < 0);
                    ctx.Z = ((uint)(__r) == 0);
                    ctx.V = ((int)((__v ^ __z) & (__v ^ __r)) < 0);
                }
                // Leave once R2 > 7 as a signed compare, so R2 runs from 0 to 7: eight passes
                // clear 0xE267–0xE26E and 0xE26F–0xE276.
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(8, 6, 5, 4, 2);
            {
                ctx.R0 = Loads.Word(ctx.R3, 0x18801880u);
            }
            ctx.R2 = ((uint)(0xE266u));
            {
                ctx.R0 = (uint)(ctx.R0 + ctx.R2);
            }
            ctx.R2 = ((uint)(0x0u));
            // Offset 0xE266 gets 9, and R2 = 0 is the fill value for the next two stores.
            ctx.R1 = ((uint)(0x9u));
            {
                Memory.Write8(ctx.R0, (byte)(ctx.R1));
            }
            {
                ctx.R0 = Loads.Word(ctx.R3, 0x18401840u);
            }
            ctx.R1 = ((uint)(0xE277u));
            {
                ctx.R0 = (uint)(ctx.R0 + ctx.R1);
                Memory.Write8(ctx.R0, (byte)(ctx.R2));
            }
            {
                ctx.R0 = Loads.Word(ctx.R3, 0x18401840u);
            }
            // R1 becomes 0xE278, so the byte right after 0xE277 is cleared too.
            ctx.R1 = ((uint)(ctx.R1 + 0x1));
            {
                ctx.R0 = (uint)(ctx.R0 + ctx.R1);
                Memory.Write8(ctx.R0, (byte)(ctx.R2));
            }
            // Offsets 0x17C, 0x17D and 0x17E are built by shifting left by one: 0xBE << 1 = 0x17C
            // and 0xBF << 1 = 0x17E.
            ctx.R6 = ((uint)(0xBEu));
            ctx.R6 = (uint)(ctx.R6 << 1);
            ctx.R5 = ((uint)(0x17Du));
            ctx.R4 = ((uint)(0xBFu));
            ctx.R4 = (uint)(ctx.R4 << 1);
            while (true) {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 3, 4, 2, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // R1 = index × 4 selects a four-byte entry, so index 3 writes 3 at base+0x188,
                // base+0x189 and base+0x18A.
                ctx.R1 = (uint)(ctx.R2 << 2);
                {
                    ctx.R0 = Loads.Word(ctx.R3, 0x18401840u);
                }
                {
                    var __result = ((uint)(ctx.R0 + ctx.R1));
                    ctx.R0 = __result;
                    ctx.R0 = (uint)(ctx.R0 + ctx.R6);
                    Memory.Write8(ctx.R0, (byte)(ctx.R2));
                }
                {
                    ctx.R0 = Loads.Word(ctx.R3, 0x19401940u);
                }
                {
                    var __result = ((uint)(ctx.R0 + ctx.R1));
                    ctx.R0 = __result;
                    ctx.R0 = (uint)(ctx.R0 + ctx.R5);
                    Memory.Write8(ctx.R0, (byte)(ctx.R2));
                }
                {
                    ctx.R0 = Loads.Word(ctx.R3, 0x19001900u);
                }
                {
                    var __result = ((uint)(ctx.R0 + ctx.R1));
                    ctx.R0 = __result;
                    ctx.R0 = (uint)(ctx.R0 + ctx.R4);
                    Memory.Write8(ctx.R0, (byte)(ctx.R2));
                }
                ctx.R2 = ((uint)(ctx.R2 + 0x1));
                {
                    var __v = ((uint)(ctx.R2));
                    uint __z = 0xFF;
                    uint __r = (uint)(__v - __z);
                    ctx.N = ((int)(__r) < 0);
                    ctx.Z = ((uint)(__r) == 0);
                    ctx.C = ((uint)(__v) >= (uint)(__z));
                    ctx.V = ((int)((__v ^ __z) & (__v ^ __r)) < 0);
                }
                // Leave once R2 exceeds 0xFF, so 256 entries are filled and the last write reaches
                // base+0x57A (0x17C + 255×4 + 2).
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                var __addr = ((uint)(ctx.R13));
                {
                    // Restore the caller's R4–R6 in the order they were pushed; the fourth pushed
                    // word, R14, is popped next as the return target.
                    ctx.R4 = Memory.Read32(__addr, 0x47004700u);
                    ctx.R5 = Memory.Read32(__addr + 4, 0x47004700u);
                    ctx.R6 = Memory.Read32(__addr + 8, 0x47004700u);
                }
                {
                    var __cycles_check__ = __addr;
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(__cycles_check__, 3);
                }
                ctx.R13 = (uint)((uint)(ctx.R13) + 12);
            }
            {
                var __addr = ((uint)(ctx.R13));
                {
                    ctx.R0 = Memory.Read32(__addr, 0x0u);
                }
                ctx.R13 = (uint)(__addr + 4);
                uint __target__ = ((uint)(ctx.R0));
                Scheduler.Cycles += CPUTiming.JumpCycles(__target__, (__target__ & 1) != 0);
                if ((__target__ & ~1u) != __n) {
                    // The range check covers this function's 178 bytes from 0x807E5E6; a target
                    // inside it throws, and any other mismatched target goes to IndirectJump.
                    if ((__target__ & ~1u) - 0x807E5E6u < 178u) {
                        throw Recomp.JumpError("sub_807E5E4", 0x807E670u, __target__);
                    }
                    Recomp.IndirectJump(ctx, __target__);
                }
            }
        }
    }
}
