/*
 * Two routines work on a grid of tiles fetched through GetTileMut and GetTile. They run on the
 * emulated registers in RecompContext and add CPU time to Scheduler.Cycles as they go, calling
 * HandleEvents whenever the count reaches Scheduler.NextEvent. SetSpawnFlag5 takes a pointer in R0
 * to four signed halfwords that bound a rectangle, and sets bit 0x20 in the halfword at offset 4
 * of every tile inside it. IsNextToHallway takes a coordinate pair in R0 and R1. It returns 1 in
 * R0 as soon as that tile or one of its four orthogonal neighbours passes a test on its halfword
 * at offset 0 and its byte at offset 9, and returns 0 otherwise. Both push the registers they use
 * on the emulated stack and pop them before leaving through the saved return address.
 */
using LibRecomp;
using static LibRecomp.Recomp;
using Scheduler = AGBModern.Scheduler;
using Memory = AGBModern.Memory;
using System.Numerics;

namespace RecompiledFuncs;

public static unsafe partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Loops R6 over the half-open range from halfword 0 to halfword 4, and for each R6 loops
        /// R4 from halfword 2 to halfword 6. All four are read as signed halfwords at offsets 0, 2,
        /// 4 and 6 from R0. Example: values 2, 3, 4, 5 visit (2,3), (2,4), (3,3) and (3,4), so
        /// GetTileMut runs four times.
        /// </summary>
        public static void SetSpawnFlag5(RecompContext ctx) {
            // Keeps the caller's return address without its low bit, so the final jump can tell a
            // normal return from any other target.
            uint r14 = ctx.R14 & ~0x1u;
                unchecked {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                    {
                        // Pushes R4–R7 and then R14 into five words below SP, with R14 at the
                        // highest address, so the epilogue can pop R4–R7 from SP upward and then
                        // the return address.
                        uint sp = ctx.R13;
                        uint sp_offset = sp - 20;
                        Memory.Write32(sp_offset, ctx.R4);
                        Memory.Write32(sp_offset + 4, ctx.R5);
                        Memory.Write32(sp_offset + 8, ctx.R6);
                        Memory.Write32(sp_offset + 12, ctx.R7);
                        Memory.Write32(sp_offset + 16, ctx.R14);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_offset, 5);
                        ctx.R13 = sp - 20;
                    }
                    // R5 keeps the struct pointer for the whole routine, because R0 is reused as
                    // scratch and as the call argument.
                    ctx.R5 = ctx.R0;
                    ctx.R0 = 0x0u;
                    ctx.R6 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 537010178);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // The outer loop tests before its body, so nothing is written when halfword 0
                    // is not below halfword 4.
                    goto L_80525DC;
                    L_80525D8:
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                    ctx.R0 = 0x2u;
                    // R4 starts the inner range and R0 gets its end, halfword 6.
                    ctx.R4 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 1583898216);
                    ctx.R1 = 0x6u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 1115964036);
                    // The next outer value is computed now and kept in R7, then copied back into
                    // R6 only after the inner loop has finished.
                    ctx.R7 = ctx.R6 + 0x1u;
                    {
                        // Signed compare that sets only N and V. N == V means R4 >= end, so the
                        // inner loop is skipped when its range is empty.
                        uint x = ctx.R4;
                        uint y = ctx.R0;
                        uint result = x - y;
                        ctx.N = (int)result < 0;
                        ctx.V = (int)((x ^ y) & (x ^ result)) < 0;
                    }
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        while (true) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                            // Arguments for GetTileMut: R0 is the outer coordinate and R1 the
                            // inner one. Adding zero copies R4 into R1 and also updates the flags.
                            ctx.R0 = ctx.R6;
                            {
                                uint x = ctx.R4;
                                uint rd = x + 0x0u;
                                ctx.N = (int)rd < 0;
                                ctx.Z = rd == 0;
                                ctx.C = rd < x;
                                ctx.V = (int)((x ^ rd) & (0x0u ^ rd)) < 0;
                                ctx.R1 = rd;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // R14 holds the return address inside the emulated code, with the
                            // Thumb bit set. If the call leaves an unwind in progress that cannot
                            // resume there, this routine returns at once without popping its stack
                            // frame.
                            ctx.R14 = 0x804f5f9;
                            Funcs.GetTileMut(ctx);
                            if (IsUnwinding && !TryResumeAt(0x804f5f8)) return;
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 3, 0, 2);
                            // Uses the pointer GetTileMut left in R0 and ORs 0x20 into the
                            // halfword at offset 4, keeping its other bits. Applying it twice to
                            // the same tile changes nothing more.
                            ctx.R2 = Loads.Halfword(ctx.R0 + 4, 1125204753);
                            ctx.R1 = 0x20u;
                            ctx.R1 = ctx.R1 | ctx.R2;
                            Memory.Write16((uint)(ctx.R0 + 4), (ushort)ctx.R1);
                            // Advances the inner coordinate and reads halfword 6 again from the
                            // struct on every pass, rather than keeping a copy.
                            ctx.R4 = ctx.R4 + 0x1u;
                            ctx.R1 = 0x6u;
                            ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 3690126322);
                            {
                                uint x = ctx.R4;
                                uint y = ctx.R0;
                                uint result = x - y;
                                ctx.N = (int)result < 0;
                                ctx.V = (int)((x ^ y) & (x ^ result)) < 0;
                            }
                            // Leaves the inner loop once R4 is no longer signed-less than the end.
                            if (ctx.N == ctx.V) {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        };
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R6 = ctx.R7;
                    L_80525DC:
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R1 = 0x4u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 3689339878);
                    {
                        uint x = ctx.R6;
                        uint y = ctx.R0;
                        uint result = x - y;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = x >= y;
                        ctx.V = (int)((x ^ y) & (x ^ result)) < 0;
                    }
                    // N != V means R6 < halfword 4 in signed terms, so another outer value is
                    // processed.
                    if (ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_80525D8;
                    }
                    // Pops R4–R7 and then the saved R14 into R0, mirroring the push at entry.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                    {
                        uint sp = ctx.R13;
                        uint sp_offset = sp;
                        ctx.R4 = Memory.Read32(sp_offset, 1191200512);
                        ctx.R5 = Memory.Read32(sp_offset + 4, 1191200512);
                        ctx.R6 = Memory.Read32(sp_offset + 8, 1191200512);
                        ctx.R7 = Memory.Read32(sp_offset + 12, 1191200512);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_offset, 4);
                        ctx.R13 = sp + 16;
                    }
                    {
                        uint sp = ctx.R13;
                        ctx.R0 = Memory.Read32(sp, 0u);
                        ctx.R13 = sp + 4;
                    }
                    {
                        // When the popped target equals the entry R14 this simply returns.
                        // Otherwise a target within 64 bytes from 0x804f5da raises JumpError, and
                        // any other target goes through IndirectJump.
                        uint target = ctx.R0;
                        Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
                        uint targetSelect = target & ~0x1u;
                        if (targetSelect != r14) {
                            if (targetSelect - 0x804f5da < 64) throw JumpError("SetSpawnFlag5", 0x804f618, target);
                            IndirectJump(ctx, target);
                        }
                    }
                }
        }
        /// <summary>
        /// Let dx and dy each run from -1 to 1 around x (R0) and y (R1). The tile (x+dx, y+dy) is
        /// checked only when dx or dy is 0, so diagonals are skipped and the centre tile is
        /// included. Coordinates outside 0..0x37 for x or 0..0x1f for y are skipped. Example: x=0,
        /// y=5 skips dx=-1, then checks (0,4), (0,5), (0,6) and (1,5).
        /// </summary>
        public static void IsNextToHallway(RecompContext ctx) {
            uint r14 = ctx.R14 & ~0x1u;
                unchecked {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 2, 2, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                    {
                        uint sp = ctx.R13;
                        uint sp_offset = sp - 20;
                        Memory.Write32(sp_offset, ctx.R4);
                        Memory.Write32(sp_offset + 4, ctx.R5);
                        Memory.Write32(sp_offset + 8, ctx.R6);
                        Memory.Write32(sp_offset + 12, ctx.R7);
                        Memory.Write32(sp_offset + 16, ctx.R14);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_offset, 5);
                        ctx.R13 = sp - 20;
                    }
                    // R8 and R9 cannot be pushed directly here, so they are copied into R6 and R7
                    // and pushed as a second frame. The epilogue undoes this in reverse order.
                    ctx.R7 = ctx.R9;
                    ctx.R6 = ctx.R8;
                    {
                        uint sp = ctx.R13;
                        uint sp_offset = sp - 8;
                        Memory.Write32(sp_offset, ctx.R6);
                        Memory.Write32(sp_offset + 4, ctx.R7);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_offset, 2);
                        ctx.R13 = sp - 8;
                    }
                    // R9 holds x and R8 holds y across the calls. R7 is dx, starting at 0 - 1 =
                    // 0xFFFFFFFF, which is -1 as a signed value.
                    ctx.R9 = ctx.R0;
                    ctx.R8 = ctx.R1;
                    ctx.R7 = 0x1u;
                    ctx.R7 = 0x0u - ctx.R7;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_8052678;
                    L_8052634:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                    // dy restarts at -1 for every column.
                    ctx.R5 = 0x1u;
                    ctx.R5 = 0x0u - ctx.R5;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_8052652;
                    L_8052646:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                    {
                        // With dx zero, every dy is checked. With dx nonzero, a nonzero dy jumps
                        // to the dy increment, which is what skips the diagonals.
                        uint rd = ctx.R7;
                        ctx.Z = rd == 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint rd = ctx.R5;
                            ctx.Z = rd == 0;
                        }
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_805265A;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // GetTile arguments: R0 = x+dx and R1 = y+dy.
                    ctx.R0 = ctx.R6;
                    {
                        uint x = ctx.R4;
                        uint rd = x + 0x0u;
                        ctx.N = (int)rd < 0;
                        ctx.Z = rd == 0;
                        ctx.C = rd < x;
                        ctx.V = (int)((x ^ rd) & (0x0u ^ rd)) < 0;
                        ctx.R1 = rd;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x804f645;
                    Funcs.GetTile(ctx);
                    if (IsUnwinding && !TryResumeAt(0x804f644)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // Requires the low two bits of the halfword at offset 0 to equal exactly 1.
                    // Example: 0x5 passes because 0x5 & 3 = 1, while 0x3 fails because 0x3 & 3 =
                    // 3.
                    ctx.R1 = Loads.Halfword(ctx.R0, 1074282504);
                    ctx.R0 = 0x3u;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    {
                        uint rd = ctx.R0 - 0x1u;
                        ctx.Z = rd == 0;
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // GetTile is called again with the same coordinates, because R0 now holds
                        // the masked value instead of the tile pointer.
                        ctx.R0 = ctx.R6;
                        {
                            uint x = ctx.R4;
                            uint rd = x + 0x0u;
                            ctx.N = (int)rd < 0;
                            ctx.Z = rd == 0;
                            ctx.C = rd < x;
                            ctx.V = (int)((x ^ rd) & (0x0u ^ rd)) < 0;
                            ctx.R1 = rd;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x804f657;
                        Funcs.GetTile(ctx);
                        if (IsUnwinding && !TryResumeAt(0x804f656)) return;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // A byte value of 0xFF at offset 9 sets R0 to 1 and jumps straight to the
                        // epilogue, so the search stops at the first match.
                        ctx.R0 = Memory.Read8((uint)(ctx.R0 + 9), 3506557185);
                        {
                            uint x = ctx.R0;
                            uint y = 0xffu;
                            uint result = x - y;
                            ctx.Z = result == 0;
                            ctx.C = x >= y;
                            ctx.V = (int)((x ^ y) & (x ^ result)) < 0;
                        }
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.R0 = 0x1u;
                            {
                                uint rd = ctx.R0;
                                ctx.N = (int)rd < 0;
                                ctx.Z = rd == 0;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_8052A0E;
                        }
                    }
                    L_805265A:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                    // dy++. When dy becomes greater than 1, this column is done and control moves
                    // to the dx increment.
                    ctx.R5 = ctx.R5 + 0x1u;
                    {
                        uint x = ctx.R5;
                        uint y = 0x1u;
                        uint result = x - y;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.V = (int)((x ^ y) & (x ^ result)) < 0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_8052676;
                    }
                    L_8052652:
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R8;
                    // R4 = y + dy. A negative result, such as y=0 with dy=-1, skips this dy.
                    ctx.R4 = ctx.R0 + ctx.R5;
                    {
                        uint x = ctx.R4;
                        uint y = 0x0u;
                        uint result = x - y;
                        ctx.N = (int)result < 0;
                        ctx.V = (int)((x ^ y) & (x ^ result)) < 0;
                    }
                    if (ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_805265A;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        // Only y+dy <= 0x1f is checked. A larger value ends the column, because
                        // later dy values would be larger still.
                        uint x = ctx.R4;
                        uint y = 0x1fu;
                        uint result = x - y;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.V = (int)((x ^ y) & (x ^ result)) < 0;
                    }
                    if (ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_8052646;
                    }
                    L_8052676:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                    // dx++. When dx becomes greater than 1, every candidate has failed and the
                    // routine returns 0.
                    ctx.R7 = ctx.R7 + 0x1u;
                    {
                        uint x = ctx.R7;
                        uint y = 0x1u;
                        uint result = x - y;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = x >= y;
                        ctx.V = (int)((x ^ y) & (x ^ result)) < 0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_8052698;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // Reloads x into R0 for the add below. On the first pass R0 already holds x
                    // from the argument.
                    ctx.R0 = ctx.R9;
                    L_8052678:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // R6 = x + dx. A negative value skips the column, and a value above 0x37 falls
                    // through to return 0, since any later dx gives a larger value.
                    ctx.R6 = ctx.R0 + ctx.R7;
                    {
                        uint x = ctx.R6;
                        uint y = 0x0u;
                        uint result = x - y;
                        ctx.N = (int)result < 0;
                        ctx.V = (int)((x ^ y) & (x ^ result)) < 0;
                    }
                    if (ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_8052676;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint x = ctx.R6;
                        uint y = 0x37u;
                        uint result = x - y;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = x >= y;
                        ctx.V = (int)((x ^ y) & (x ^ result)) < 0;
                    }
                    if (ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_8052634;
                    }
                    L_8052698:
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    {
                        // No tile matched, so the result is 0 with the N and Z flags set to match.
                        uint rd = 0x0u;
                        ctx.N = (int)rd < 0;
                        ctx.Z = rd == 0;
                    }
                    ctx.R0 = 0x0u;
                    L_8052A0E:
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
                    {
                        uint sp = ctx.R13;
                        uint sp_offset = sp;
                        ctx.R3 = Memory.Read32(sp_offset, 1184974497);
                        ctx.R4 = Memory.Read32(sp_offset + 4, 1184974497);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_offset, 2);
                        ctx.R13 = sp + 8;
                    }
                    ctx.R8 = ctx.R3;
                    ctx.R9 = ctx.R4;
                    {
                        uint sp = ctx.R13;
                        uint sp_offset = sp;
                        ctx.R4 = Memory.Read32(sp_offset, 1191724808);
                        ctx.R5 = Memory.Read32(sp_offset + 4, 1191724808);
                        ctx.R6 = Memory.Read32(sp_offset + 8, 1191724808);
                        ctx.R7 = Memory.Read32(sp_offset + 12, 1191724808);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_offset, 4);
                        ctx.R13 = sp + 16;
                    }
                    {
                        uint sp = ctx.R13;
                        // The return address is popped into R1 because R0 carries the 0 or 1
                        // result.
                        ctx.R1 = Memory.Read32(sp, 0u);
                        ctx.R13 = sp + 4;
                    }
                    {
                        uint target = ctx.R1;
                        Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
                        uint targetSelect = target & ~0x1u;
                        if (targetSelect != r14) {
                            // Same return check as above, but targets within 116 bytes from
                            // 0x804f61e raise JumpError.
                            if (targetSelect - 0x804f61e < 116) throw JumpError("IsNextToHallway", 0x804f690, target);
                            IndirectJump(ctx, target);
                        }
                    }
                }
        }
    }
}
