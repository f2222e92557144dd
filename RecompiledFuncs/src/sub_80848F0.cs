/*
 * Runs one emulated routine. It pushes the link register and sets a flag byte at offset 79212 from
 * a base pointer loaded through R2. It then reads a state byte at offset 14861, and for states 0
 * through 60 looks up a target in a word table and runs the matching case. RunSub80848F0Case
 * resolves that case: it either clears the flag byte again or calls the entry of
 * Sub80848F0Handlers chosen by the target's distance from Sub80848F0FirstCallSite.
 * FlushTempCutsceneFlags then runs, and the saved link is popped to return normally or through
 * IndirectJump, with cycle costs added to Scheduler.Cycles along the way.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using static AGBModern.Memory;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Target address that maps to handler index 0; each later handler's target sits 6
            /// bytes further on.
            /// </summary>
            private const uint Sub80848F0FirstCallSite = 134761004u;

            /// <summary>
            /// Indexed by (target - Sub80848F0FirstCallSite) / 6, so the order must match those
            /// spacings; for example, a target 12 past the first site runs sub_8086E9C.
            /// </summary>
            private static readonly Action<RecompContext>[] Sub80848F0Handlers =
            {
                Funcs.sub_8086B14, Funcs.sub_8086B94, Funcs.sub_8086E9C, Funcs.sub_8086F00,
                Funcs.sub_8087230, Funcs.sub_808729C, Funcs.sub_80877E8, Funcs.sub_8087848,
                Funcs.sub_8087F54, Funcs.sub_8087FB4, Funcs.sub_8087FF8, Funcs.sub_80885A0,
                Funcs.sub_80885C4, Funcs.sub_808862C, Funcs.sub_80886C4, Funcs.sub_808875C,
                Funcs.sub_8088DC0, Funcs.sub_8088E5C, Funcs.sub_80892C8, Funcs.sub_8089328,
                Funcs.sub_808970C, Funcs.sub_808974C, Funcs.sub_8089914, Funcs.sub_8089978,
                Funcs.sub_8089C44, Funcs.sub_8089C90, Funcs.sub_8089EFC, Funcs.sub_8089F44,
                Funcs.sub_8089F8C, Funcs.sub_808A264, Funcs.sub_808A2C0, Funcs.sub_808A308,
                Funcs.sub_808A608, Funcs.sub_808A668, Funcs.sub_808A9E4, Funcs.sub_808AA3C,
                Funcs.sub_808AA94, Funcs.sub_808ACC0, Funcs.sub_808AD48, Funcs.sub_808ADCC,
                Funcs.sub_808B2F4, Funcs.sub_808B35C, Funcs.sub_808BDEC, Funcs.sub_808C10C,
                Funcs.sub_808C3A0, Funcs.sub_808C5C0, Funcs.sub_808C938, Funcs.sub_808C9C4,
                Funcs.sub_808CB5C, Funcs.sub_808CBB0, Funcs.sub_808CD44,
            };

            public static void sub_80848F0(RecompContext ctx)
            {
                // Link address with bit 0 cleared, kept so the value popped at the end can be
                // recognised as a plain return.
                uint returnAddress = ctx.R14 & 4294967294u;
                Scheduler.Cycles += 6 + ROMFetch(5, 5, 3, 5, 1);
                // Pending scheduler events are handled once the cycle counter reaches the next
                // event time.
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                uint stack = ctx.R13;
                // Pushes R14 onto the emulated stack; the pop near the end reads it back from R13,
                // so anything in between that moves R13 must restore it.
                Write32(stack - 4u, ctx.R14);
                ctx.R13 = stack - 4u;
                ctx.R2 = 33797144u;
                ctx.R0 = Word(ctx.R2, 406853696u);
                ctx.R1 = 79212u;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = 1u;
                // Sets the byte at base+79212 to 1; one switch case clears this same byte back to
                // 0.
                Write8(ctx.R0, unchecked((byte)ctx.R1));
                ctx.R0 = Word(ctx.R2, 406853696u);
                ctx.R1 = 14861u;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = Read8(ctx.R0, 3640711424u);
                // The state byte read from base+14861 selects the case.
                uint state = ctx.R0;
                uint limit = 60u;
                uint difference = state - limit;

                // These flags reproduce an unsigned compare of the state against 60.
                ctx.N = (int)difference < 0;
                ctx.Z = difference == 0u;
                ctx.C = state >= limit;
                ctx.V = (int)((state ^ limit) & (state ^ difference)) < 0;

                // C set with Z clear means state > 60 (for example 61), which skips the table; a
                // state of exactly 60 still goes through it.
                if (ctx.C && !ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + ROMFetch(2, 1, 2, 0, 2);
                    // Each table entry is a 4-byte word, so state 3 gives offset 12 and entry
                    // address 134760756.
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R1 = 134760744u;
                    uint offset = ctx.R0;
                    uint table = ctx.R1;
                    uint entry = offset + table;

                    ctx.N = (int)entry < 0;
                    ctx.Z = entry == 0u;
                    ctx.C = entry < offset;
                    ctx.V = (int)((offset ^ entry) & (table ^ entry)) < 0;

                    ctx.R0 = entry;
                    ctx.R0 = Word(ctx.R0, 0u);
                    uint target = ctx.R0;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // A false result means an unwind could not resume, so the flush and the pop
                    // are both skipped.
                    if (!RunSub80848F0Case(ctx, target))
                        return;
                }

                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134761313u;
                Funcs.FlushTempCutsceneFlags(ctx);
                // If an unwind is in progress and resuming here fails, the routine returns without
                // popping the saved link.
                if (IsUnwinding && !TryResumeAt(134761312u))
                    return;
                Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                uint top = ctx.R13;
                ctx.R0 = Read32(top, 3036722432u);
                ctx.R13 = top + 4u;
                uint jumpTarget = ctx.R0;
                Scheduler.Cycles += JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
                // A popped value equal to the saved link is an ordinary return. Any other value is
                // jumped to, except addresses inside the 626-byte range starting at 134760690,
                // which raise JumpError.
                if ((jumpTarget & 4294967294u) != returnAddress)
                {
                    if ((jumpTarget & 4294967294u) - 134760690u < 626u) throw JumpError("sub_80848F0", 134761314u, jumpTarget);
                    IndirectJump(ctx, jumpTarget);
                }
            }

            /// <summary>
            /// Returns true when the case ran and execution should continue, and false when an
            /// unwind stopped it; an unknown target throws SwitchError.
            /// </summary>
            private static bool RunSub80848F0Case(RecompContext ctx, uint target)
            {
                uint address = target & 4294967294u;
                // This single target clears the flag byte written earlier instead of calling a
                // handler.
                if (address == 134760988u)
                {
                    Scheduler.Cycles += 2 + ROMFetch(2, 2, 2, 1, 1);
                    ctx.R0 = Word(ctx.R2, 406853696u);
                    ctx.R1 = 79212u;
                    uint baseAddress = ctx.R0;
                    uint fieldOffset = ctx.R1;
                    uint field = baseAddress + fieldOffset;

                    ctx.C = field < baseAddress;
                    ctx.V = (int)((baseAddress ^ field) & (fieldOffset ^ field)) < 0;

                    ctx.R0 = field;
                    uint cleared = 0u;

                    ctx.N = (int)cleared < 0;
                    ctx.Z = cleared == 0u;

                    ctx.R1 = cleared;
                    Write8(ctx.R0, unchecked((byte)ctx.R1));
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    return true;
                }

                uint distance = address - Sub80848F0FirstCallSite;
                // The target must be an exact multiple of 6 past the first site and inside the
                // array; distance 18 gives index 3, while distance 7 falls through to SwitchError.
                if (distance % 6u == 0u && distance / 6u < Sub80848F0Handlers.Length)
                {
                    int index = (int)(distance / 6u);
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // The link value is the site plus 5, the odd form of the address+4 resume
                    // point checked below.
                    ctx.R14 = address + 5u;
                    Sub80848F0Handlers[index](ctx);
                    if (IsUnwinding && !TryResumeAt(address + 4u))
                        return false;
                    // The last handler is charged no extra fetch cycles after its call.
                    if (index != Sub80848F0Handlers.Length - 1)
                    {
                        Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    return true;
                }

                throw SwitchError("sub_80848F0", 134760724u, target);
            }
        }
    }
}
