/*
 * Three guest routines run against the shared RecompContext register file, the global Memory and
 * the Scheduler cycle counter. sub_805C208 collects values from GetSize, GetMoveType and
 * GetDungeonExitReasonFromMoveOrItem, passes them with six stack words to sub_806F370_Async, and
 * returns the negated state of a local byte it lends to that call. sub_805C288 and
 * OneRoomOrbAction each forward to one callee and return 1. Each method charges fetch cycles, lets
 * pending events run once the counter reaches Scheduler.NextEvent, and saves R14 on the emulated
 * stack. After every nested call it checks Recomp.IsUnwinding, and at the end it returns through
 * the popped return address.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
#pragma warning disable CS9057

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {

        // sub_805C208 @ 0x0805c208
        public static void sub_805C208(RecompContext ctx) {
            uint lrIp = unchecked(ctx.R14 & 0xFFFFFFFEu); // Return address without FLAG_T
            // Cycles are charged before the event check, so a routine entered at the deadline
            // services events before it touches the stack.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 3, 5, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                // Pushes R4–R7 and R14 as 20 bytes, lowest register at the lowest address; the
                // pops near the end read the same layout back, so both sides must change together.
                uint t5 = ctx.R13;
                uint t6 = unchecked(t5 - 0x14u);
                Memory.Write32(t6, ctx.R4);
                Memory.Write32(unchecked(t6 + 0x4u), ctx.R5);
                Memory.Write32(unchecked(t6 + 0x8u), ctx.R6);
                Memory.Write32(unchecked(t6 + 0xcu), ctx.R7);
                Memory.Write32(unchecked(t6 + 0x10u), ctx.R14);
                // The five stores are costed as one burst: SequentialSaving for five words from t6
                // is taken back off the counter.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(t6, 5);
                ctx.R13 = unchecked(t5 - 0x14u);
            }
            // R8–R10 are copied into R5–R7 and pushed as a second 12-byte block; the first block
            // already holds R5–R7.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            {
                uint t5 = ctx.R13;
                uint t6 = unchecked(t5 - 0xcu);
                Memory.Write32(t6, ctx.R5);
                Memory.Write32(unchecked(t6 + 0x4u), ctx.R6);
                Memory.Write32(unchecked(t6 + 0x8u), ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(t6, 3);
                ctx.R13 = unchecked(t5 - 0xcu);
            }
            // Reserves 28 bytes: 0x00–0x17 hold six outgoing words for sub_806F370_Async and 0x18
            // holds a one-byte flag lent to it, giving 20 + 12 + 28 = 60 bytes below the caller's
            // SP.
            ctx.R13 = unchecked(ctx.R13 - 0x1cu);
            // Incoming R0, R1 and R3 are parked in R7, R9 and R8, and R2 goes to R6 just below, so
            // they survive the three nested calls.
            ctx.R7 = ctx.R0;
            ctx.R9 = ctx.R1;
            {
                // Adding zero copies R2 and updates only C and V; with y at zero both come out
                // false.
                uint x = ctx.R2;
                uint y = 0x0u;
                uint result = unchecked(x + y);
                ctx.C = result < x;
                ctx.V = (int)(((x ^ result) & (y ^ result)) & 0x80000000u) != 0;
                ctx.R6 = result;
            }
            ctx.R8 = ctx.R3;
            ctx.R5 = 0x0u;
            // The flag byte at SP+0x18 starts at 0 before the call that may change it.
            ctx.R0 = unchecked(ctx.R13 + 0x18u);
            Memory.Write8(ctx.R0, unchecked((byte)ctx.R5));
            // Follows the word at R1+0x70 and reads the signed halfword 4 bytes past it, which
            // becomes GetSize's argument in R0.
            ctx.R0 = Loads.Word(unchecked(ctx.R1 + 0x70u), 0x5e405e40); // 1581276736
            {
                uint x = 0x4u;
                ctx.N = (int)(x) < 0;
                ctx.Z = x == 0;
                ctx.R1 = x;
            }
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0xfcb2fcb2); // 4239588530
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the return point with bit 0 set, and TryResumeAt gets it with that bit
            // cleared: 0x805c22d becomes 0x805c22c = 134595116. Each call below pairs its two
            // addresses the same way.
            ctx.R14 = 0x805c22d; // 134595117
            GetSize(ctx);
            // While an unwind is in progress, the body goes on only if TryResumeAt accepts this
            // return point; otherwise it returns at once and skips the stack restore too.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134595116u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // GetSize's result stays in R10 until it becomes R2 for sub_806F370_Async.
            ctx.R10 = ctx.R0;
            {
                // GetMoveType receives the incoming R2 in R0.
                uint x = ctx.R6;
                uint y = 0x0u;
                uint result = unchecked(x + y);
                ctx.N = ((int)result < 0);
                ctx.Z = result == 0;
                ctx.C = result < x;
                ctx.V = (int)(((x ^ result) & (y ^ result)) & 0x80000000u) != 0;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x805c235; // 134595125
            GetMoveType(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134595124u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
            // Shifting left and then logically right by 24 keeps only the low byte, zero-extended:
            // 0x123456FF becomes 0xFF.
            ctx.R4 = ctx.R0;
            ctx.R4 = unchecked(ctx.R4 << 24);
            ctx.R4 = unchecked(ctx.R4 >> 24);
            {
                uint x = ctx.R6;
                uint y = 0x0u;
                uint result = unchecked(x + y);
                ctx.N = ((int)result < 0);
                ctx.Z = result == 0;
                ctx.C = result < x;
                ctx.V = (int)(((x ^ result) & (y ^ result)) & 0x80000000u) != 0;
                ctx.R0 = result;
            }
            // GetDungeonExitReasonFromMoveOrItem receives the incoming R2 and R3.
            ctx.R1 = ctx.R8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x805c243; // 134595139
            GetDungeonExitReasonFromMoveOrItem(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134595138u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(8, 2, 2, 4, 0);
            // Shifting left 16 and then arithmetically right 16 sign-extends the low halfword:
            // 0x0000FFFE becomes 0xFFFFFFFE (−2).
            ctx.R0 = unchecked(ctx.R0 << 16);
            ctx.R0 = unchecked((uint)((int)ctx.R0 >> 16));
            // Fills the six outgoing words at SP+0x00..0x14 in this order: the flag byte's
            // address, the byte from GetMoveType, the sign-extended halfword, 0, 1, 0. R5 still
            // holds the 0 set earlier.
            ctx.R1 = unchecked(ctx.R13 + 0x18u);
            Memory.Write32(ctx.R13, ctx.R1);
            Memory.Write32(unchecked(ctx.R13 + 0x4u), ctx.R4);
            Memory.Write32(unchecked(ctx.R13 + 0x8u), ctx.R0);
            Memory.Write32(unchecked(ctx.R13 + 0xcu), ctx.R5);
            ctx.R0 = 0x1u;
            Memory.Write32(unchecked(ctx.R13 + 0x10u), ctx.R0);
            Memory.Write32(unchecked(ctx.R13 + 0x14u), ctx.R5);
            {
                uint x = ctx.R7;
                uint y = 0x0u;
                uint result = unchecked(x + y);
                ctx.C = result < x;
                ctx.V = (int)(((x ^ result) & (y ^ result)) & 0x80000000u) != 0;
                ctx.R0 = result;
            }
            // Register arguments are the incoming R0 and R1, GetSize's result, and 1 in R3.
            ctx.R1 = ctx.R9;
            ctx.R2 = ctx.R10;
            {
                uint x = 0x1u;
                ctx.N = (int)(x) < 0;
                ctx.Z = x == 0;
                ctx.R3 = x;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x805c263; // 134595171
            sub_806F370_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134595170u)) {
                return;
            }
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // Reads the flag byte back after the call and stores its logical negation, 0 becoming
            // 1 and any non-zero value becoming 0. The method returns that byte in R0, so a flag
            // left at 5 yields R0 = 0.
            ctx.R1 = unchecked(ctx.R13 + 0x18u);
            ctx.R2 = 0x0u;
            ctx.R0 = ctx.R1;
            ctx.R0 = Memory.Read8(ctx.R0, 3506491648u);
            {
                uint x = ctx.R0;
                uint y = 0x0u;
                uint z = unchecked(x - y);
                ctx.N = (int)(z) < 0;
                ctx.Z = z == 0;
                ctx.C = x >= y;
                ctx.V = ((int)(((x ^ y) & (x ^ z))) & 0x80000000u) != 0;
            }
            // For a non-zero byte R2 keeps the 0 set above; for zero it becomes 1. The two paths
            // charge different fetch costs.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                uint x = 0x1u;
                ctx.N = (int)(x) < 0;
                ctx.Z = x == 0;
                ctx.R2 = x;
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 1, 4, 1, 3);
            Memory.Write8(ctx.R1, unchecked((byte)ctx.R2));
            ctx.R0 = unchecked(ctx.R13 + 0x18u);
            ctx.R0 = Memory.Read8(ctx.R0, 3157834808u);
            // Drops the 28-byte local area, then pops the second saved block and copies it back
            // into R8–R10 through R3–R5.
            ctx.R13 = unchecked(ctx.R13 + 0x1cu);
            {
                uint t0 = ctx.R13;
                uint t1 = t0;
                ctx.R3 = Memory.Read32(t1, 1184974497u);
                ctx.R4 = Memory.Read32(unchecked(t1 + 0x4u), 1184974497u);
                ctx.R5 = Memory.Read32(unchecked(t1 + 0x8u), 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(t1, 3);
                ctx.R13 = unchecked(t0 + 0xcu);
            }
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            {
                uint t0 = ctx.R13;
                uint t1 = t0;
                // Restores R4–R7 from the first pushed block; R0 keeps the return value.
                ctx.R4 = Memory.Read32(t1, 1191724808u);
                ctx.R5 = Memory.Read32(unchecked(t1 + 0x4u), 1191724808u);
                ctx.R6 = Memory.Read32(unchecked(t1 + 0x8u), 1191724808u);
                ctx.R7 = Memory.Read32(unchecked(t1 + 0xcu), 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(t1, 4);
                ctx.R13 = unchecked(t0 + 0x10u);
            }
            {
                uint t0 = ctx.R13;
                uint t1 = t0;
                // Pops the saved R14 into R1 as the return target.
                ctx.R1 = Memory.Read32(t1, 0u);
                ctx.R13 = unchecked(t0 + 0x4u);
            }
            {
                // A target equal to the entry R14, ignoring bit 0, is a normal return and the
                // method just ends. A target inside this routine's own bytes, from 0x805c20a up to
                // 0x7c bytes past it, throws. Any other target goes to Recomp.IndirectJump. The
                // subtraction is unsigned, so addresses below the start wrap to large values and
                // fail the range test.
                uint t = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(t, (t & 1) != 0);
                if (((t & 0xFFFFFFFEu) != lrIp)) {
                    if ((((t & 0xFFFFFFFEu) - 0x805c20au) < 0x7cu)) {
                        throw Recomp.JumpError("sub_805C208", 0x805c284, t);
                    }
                    Recomp.IndirectJump(ctx, t);
                }
            }
        }

        // sub_805C288 @ 0x0805c288
        public static void sub_805C288(RecompContext ctx) {
            uint lrIp = unchecked(ctx.R14 & 0xFFFFFFFEu); // Return address without FLAG_T
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                uint t5 = ctx.R13;
                // Only R14 is saved, so apart from R0, which is set to 1 afterwards, the callee's
                // register changes pass back to the caller.
                Memory.Write32(unchecked(t5 - 0x4u), ctx.R14);
                ctx.R13 = unchecked(t5 - 0x4u);
            }
            // R2 gets the signed halfword at the fixed address 0x080f4fc6 (the R3 offset is 0) and
            // R3 is then cleared; R0 and R1 reach sub_8078A58 unchanged.
            ctx.R2 = 0x080f4fc6;
            ctx.R3 = 0x0u;
            ctx.R2 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 0xf01cf01c); // 4028428316
            {
                uint x = 0x0u;
                ctx.N = (int)(x) < 0;
                ctx.Z = x == 0;
                ctx.R3 = x;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x805c297; // 134595223
            sub_8078A58(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134595222u)) {
                return;
            }
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            {
                // R0 is set to 1 no matter what sub_8078A58 returned.
                uint x = 0x1u;
                ctx.N = (int)(x) < 0;
                ctx.Z = x == 0;
                ctx.R0 = x;
            }
            {
                uint t0 = ctx.R13;
                uint t1 = t0;
                ctx.R1 = Memory.Read32(t1, 1338396614u);
                ctx.R13 = unchecked(t0 + 0x4u);
            }
            {
                // Same return check as in sub_805C208, here with start 0x805c28a and a 0x16-byte
                // span.
                uint t = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(t, (t & 1) != 0);
                if (((t & 0xFFFFFFFEu) != lrIp)) {
                    if ((((t & 0xFFFFFFFEu) - 0x805c28au) < 0x16u)) {
                        throw Recomp.JumpError("sub_805C288", 0x805c29a, t);
                    }
                    Recomp.IndirectJump(ctx, t);
                }
            }
        }

        // OneRoomOrbAction @ 0x0805c2a0
        public static void OneRoomOrbAction(RecompContext ctx) {
            uint lrIp = unchecked(ctx.R14 & 0xFFFFFFFEu); // Return address without FLAG_T
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                uint t5 = ctx.R13;
                // HandleOneRoomOrb gets R0–R3 exactly as passed in; only R14 is saved around the
                // call.
                Memory.Write32(unchecked(t5 - 0x4u), ctx.R14);
                ctx.R13 = unchecked(t5 - 0x4u);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x805c2a7; // 134595239
            HandleOneRoomOrb(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134595238u)) {
                return;
            }
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            {
                // R0 is fixed at 1 regardless of HandleOneRoomOrb's result.
                uint x = 0x1u;
                ctx.N = (int)(x) < 0;
                ctx.Z = x == 0;
                ctx.R0 = x;
            }
            {
                uint t0 = ctx.R13;
                uint t1 = t0;
                ctx.R1 = Memory.Read32(t1, 3052451312u);
                ctx.R13 = unchecked(t0 + 0x4u);
            }
            {
                uint t = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(t, (t & 1) != 0);
                if (((t & 0xFFFFFFFEu) != lrIp)) {
                    // Targets from 0x805c2a2 up to 0xa bytes past it lie inside this routine and
                    // throw instead of jumping.
                    if ((((t & 0xFFFFFFFEu) - 0x805c2a2u) < 0xau)) {
                        throw Recomp.JumpError("OneRoomOrbAction", 0x805c2aa, t);
                    }
                    Recomp.IndirectJump(ctx, t);
                }
            }
        }
    }
}
