/*
 * These six routines copy values into a block of memory for guest code, working through the shared
 * RecompContext registers and the emulated stack. Each one saves R4, R5 and the return address,
 * and keeps the incoming R0 in R4 and the incoming R1 in R5. It then calls ReadBytes once with R2
 * = 1, followed by ReadU8 (and, in one routine, ReadU32). Before every later call it reloads R0
 * from R4, and it stores each result at a fixed offset from R5. Cycle costs build up in
 * Scheduler.Cycles, and every call is followed by an unwind check. Each routine ends by restoring
 * registers and either returning to its C# caller or dispatching an indirect jump.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Inputs are R0 and the base address in R1. After the ReadBytes call, one ReadU8 result is
        /// stored as a byte at R1 + 1. R4 and R5 are restored on exit.
        /// </summary>
        public static void ReadSleepClassStatus(RecompContext ctx) {
            // This is the caller's return address with bit 0 cleared. At the end it is compared
            // with the popped return address to choose between a plain C# return and an indirect
            // jump.
            var unwindTarget = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1u, 1u, 0, 0);
            // Pending scheduler events are serviced here at entry once the running cycle count
            // reaches NextEvent. Nothing later in this method checks again, even after the body
            // adds more cycles.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                // Pushes R4, R5 and R14 as three consecutive words below the stack pointer, lowest
                // address first. For example, with R13 = 0x1000, R4 goes to 0xFF4, R5 to 0xFF8,
                // R14 to 0xFFC, and R13 ends at 0xFF4.
                var sp = ctx.R13;
                uint adj = sp - 12;
                Memory.Write32(adj + 0, ctx.R4);
                Memory.Write32(adj + 4, ctx.R5);
                Memory.Write32(adj + 8, ctx.R14);
                // The three-word store is made cheaper by whatever SequentialSaving returns for
                // consecutive accesses starting at adj.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(adj, 3);
                ctx.R13 = sp - 12;
            }
            // R4 keeps the first argument across the calls below, because each callee hands its
            // result back in R0.
            ctx.R4 = ctx.R0;
            {
                // Copies R1 into R5 through an add of zero. Since _b is 0, the sum equals _a, so C
                // and V both come out false. N and Z are not written here and keep their earlier
                // values.
                uint _a = ctx.R1, _b = 0;
                uint _r = _a + _b;
                ctx.C = _r < _a;
                ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 != 0;
                ctx.R5 = _r;
            }
            {
                // R2 = 1 is the third register argument passed to ReadBytes. Because the value is
                // nonzero and positive, both N and Z end up false.
                uint _r = 1u;
                ctx.N = (int)_r < 0; ctx.Z = _r == 0;
                ctx.R2 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1u, 0u, 0, 0);
            // This return address for ReadBytes has bit 0 set. It and the resume address
            // 0x08082D40 differ only in that bit.
            ctx.R14 = 0x08082D41u;
            ReadBytes(ctx);
            // If ReadBytes leaves an unwind in progress, TryResumeAt decides whether the unwind
            // stops at this call site. When it does not, the method returns at once, leaving R13
            // lowered by 12 and nothing stored through R5.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08082D40u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0u, 0u, 0, 0);
            {
                // Reloads the first argument into R0 for ReadU8 and sets all four flags. Only N
                // and Z depend on the value; C and V are false because the addend is zero.
                uint _a = ctx.R4, _b = 0u;
                uint _r = _a + _b;
                ctx.N = (int)_r < 0; ctx.Z = _r == 0;
                ctx.C = _r < _a;
                ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 != 0;
                ctx.R0 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1u, 0u, 0, 0);
            ctx.R14 = 0x08082D47u;
            ReadU8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08082D46u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1u, 1u, 2, 0);
            // Only the low byte of the ReadU8 result is kept, at offset 1 from the base held in
            // R5. Offset 0 is never written by this method.
            Memory.Write8(ctx.R5 + 1, (byte)ctx.R0);
            {
                var sp = ctx.R13;
                // R4 and R5 are restored first, then the saved R14 is popped into R0 separately.
                // This brings R13 back to its entry value: 0xFF4 + 8 + 4 = 0x1000 in the example
                // above.
                ctx.R4 = Memory.Read32(sp + 0, 0x47004700u);
                ctx.R5 = Memory.Read32(sp + 4, 0x47004700u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
                ctx.R13 = sp + 8;
            }
            {
                var sp = ctx.R13;
                ctx.R0 = Memory.Read32(sp, 0u);
                ctx.R13 = sp + 4;
            }
            // The jump cost depends on the popped target and on its bit 0.
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
            // If the popped address matches the entry R14, this is an ordinary return and the
            // method simply ends. Any other value means execution must continue somewhere the C#
            // caller did not set up.
            if ((ctx.R0 & ~1u) != unwindTarget) {
                // A target inside this method's own range, 0x08082D36 to 0x08082D4D, is raised as
                // a JumpError naming 0x08082D4C instead of being dispatched. Any other target goes
                // to Recomp.IndirectJump with R4 and R5 already restored.
                if ((ctx.R0 & ~1u) is >= 0x08082D36u and <= 0x08082D4Du) throw Recomp.JumpError("ReadSleepClassStatus", 0x08082D4Cu, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }

        /// <summary>
        /// Uses the same frame and call pattern as ReadSleepClassStatus, but three ReadU8 calls
        /// fill the bytes at R1 + 1, R1 + 2 and R1 + 3. R0 is reloaded from R4 before each of these
        /// calls.
        /// </summary>
        public static void ReadBurnClassStatus(RecompContext ctx) {
            var unwindTarget = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1u, 1u, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                var sp = ctx.R13;
                uint adj = sp - 12;
                Memory.Write32(adj + 0, ctx.R4);
                Memory.Write32(adj + 4, ctx.R5);
                Memory.Write32(adj + 8, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(adj, 3);
                ctx.R13 = sp - 12;
            }
            ctx.R4 = ctx.R0;
            {
                uint _a = ctx.R1, _b = 0;
                uint _r = _a + _b;
                ctx.C = _r < _a;
                ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 != 0;
                ctx.R5 = _r;
            }
            {
                uint _r = 1u;
                ctx.N = (int)_r < 0; ctx.Z = _r == 0;
                ctx.R2 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1u, 0u, 0, 0);
            // Every call site has its own return/resume pair, here 0x08082D5D and 0x08082D5C, so
            // an unwind can be resumed at exactly one of the four calls.
            ctx.R14 = 0x08082D5Du;
            ReadBytes(ctx);
            // Returning here on an unfinished unwind skips all three byte stores.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08082D5Cu)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0u, 0u, 0, 0);
            {
                uint _a = ctx.R4, _b = 0u;
                uint _r = _a + _b;
                ctx.N = (int)_r < 0; ctx.Z = _r == 0;
                ctx.C = _r < _a;
                ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 != 0;
                ctx.R0 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1u, 0u, 0, 0);
            ctx.R14 = 0x08082D63u;
            ReadU8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08082D62u)) return;
            // Between calls only a fetch is charged before the store. The constant 2 extra cycles
            // appear only before the final store.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1u, 1u, 0, 0);
            // The first result lands at R5 + 1. R5 still holds the incoming R1 because the callees
            // are not relied on to change it.
            Memory.Write8(ctx.R5 + 1, (byte)ctx.R0);
            {
                // R0 must be reloaded because the previous ReadU8 replaced it with its result.
                uint _a = ctx.R4, _b = 0u;
                uint _r = _a + _b;
                ctx.N = (int)_r < 0; ctx.Z = _r == 0;
                ctx.C = _r < _a;
                ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 != 0;
                ctx.R0 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1u, 0u, 0, 0);
            ctx.R14 = 0x08082D6Bu;
            ReadU8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08082D6Au)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1u, 1u, 0, 0);
            // The second byte goes to R5 + 2, directly after the first.
            Memory.Write8(ctx.R5 + 2, (byte)ctx.R0);
            {
                uint _a = ctx.R4, _b = 0u;
                uint _r = _a + _b;
                ctx.N = (int)_r < 0; ctx.Z = _r == 0;
                ctx.C = _r < _a;
                ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 != 0;
                ctx.R0 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1u, 0u, 0, 0);
            ctx.R14 = 0x08082D73u;
            ReadU8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08082D72u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1u, 1u, 2, 0);
            // The third byte goes to R5 + 3, so offsets 1 to 3 are written in ascending order, one
            // per call.
            Memory.Write8(ctx.R5 + 3, (byte)ctx.R0);
            {
                var sp = ctx.R13;
                ctx.R4 = Memory.Read32(sp + 0, 0x47004700u);
                ctx.R5 = Memory.Read32(sp + 4, 0x47004700u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
                // Same two-word restore as the other methods. Together with the separate pop of R0
                // below, R13 rises by 12 in total.
                ctx.R13 = sp + 8;
            }
            {
                var sp = ctx.R13;
                ctx.R0 = Memory.Read32(sp, 0u);
                ctx.R13 = sp + 4;
            }
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
            if ((ctx.R0 & ~1u) != unwindTarget) {
                // The own-code range here is 0x08082D52 to 0x08082D79, wider than
                // ReadSleepClassStatus's so it covers the two extra calls.
                if ((ctx.R0 & ~1u) is >= 0x08082D52u and <= 0x08082D79u) throw Recomp.JumpError("ReadBurnClassStatus", 0x08082D78u, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }

        /// <summary>
        /// Stores two ReadU8 bytes at R1 + 8 and R1 + 9, then a full 32-bit ReadU32 result at R1 +
        /// 4. The area written therefore spans offsets 4 through 9, with nothing stored below
        /// offset 4.
        /// </summary>
        public static void ReadFrozenClassStatus(RecompContext ctx) {
            var unwindTarget = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1u, 1u, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                var sp = ctx.R13;
                uint adj = sp - 12;
                Memory.Write32(adj + 0, ctx.R4);
                Memory.Write32(adj + 4, ctx.R5);
                Memory.Write32(adj + 8, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(adj, 3);
                ctx.R13 = sp - 12;
            }
            ctx.R4 = ctx.R0;
            {
                uint _a = ctx.R1, _b = 0;
                uint _r = _a + _b;
                ctx.C = _r < _a;
                ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 != 0;
                ctx.R5 = _r;
            }
            {
                uint _r = 1u;
                ctx.N = (int)_r < 0; ctx.Z = _r == 0;
                ctx.R2 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1u, 0u, 0, 0);
            ctx.R14 = 0x08082D89u;
            ReadBytes(ctx);
            // An unwind that does not resume here leaves all three fields at offsets 4 to 9
            // unwritten.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08082D88u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0u, 0u, 0, 0);
            {
                uint _a = ctx.R4, _b = 0u;
                uint _r = _a + _b;
                ctx.N = (int)_r < 0; ctx.Z = _r == 0;
                ctx.C = _r < _a;
                ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 != 0;
                ctx.R0 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1u, 0u, 0, 0);
            ctx.R14 = 0x08082D8Fu;
            ReadU8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08082D8Eu)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1u, 1u, 0, 0);
            // The first byte goes to offset 8, not 1 as in the other methods.
            Memory.Write8(ctx.R5 + 8, (byte)ctx.R0);
            {
                uint _a = ctx.R4, _b = 0u;
                uint _r = _a + _b;
                ctx.N = (int)_r < 0; ctx.Z = _r == 0;
                ctx.C = _r < _a;
                ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 != 0;
                ctx.R0 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1u, 0u, 0, 0);
            ctx.R14 = 0x08082D97u;
            ReadU8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08082D96u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1u, 1u, 0, 0);
            // The second byte goes to offset 9, right after offset 8.
            Memory.Write8(ctx.R5 + 9, (byte)ctx.R0);
            {
                uint _a = ctx.R4, _b = 0u;
                uint _r = _a + _b;
                ctx.N = (int)_r < 0; ctx.Z = _r == 0;
                ctx.C = _r < _a;
                ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 != 0;
                ctx.R0 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1u, 0u, 0, 0);
            ctx.R14 = 0x08082D9Fu;
            // The third call is ReadU32 rather than ReadU8. Its R0 result is stored whole instead
            // of being cut down to a byte.
            ReadU32(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08082D9Eu)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1u, 1u, 2, 0);
            // Write32 at R5 + 4 fills offsets 4 to 7, the word just below the two bytes written
            // earlier. The store follows the byte stores, so the order matters only if the regions
            // overlapped, and here they do not.
            Memory.Write32(ctx.R5 + 4, ctx.R0);
            {
                var sp = ctx.R13;
                ctx.R4 = Memory.Read32(sp + 0, 0x47004700u);
                ctx.R5 = Memory.Read32(sp + 4, 0x47004700u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
                ctx.R13 = sp + 8;
            }
            {
                var sp = ctx.R13;
                ctx.R0 = Memory.Read32(sp, 0u);
                ctx.R13 = sp + 4;
            }
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
            if ((ctx.R0 & ~1u) != unwindTarget) {
                // The own range 0x08082D7E to 0x08082DA5 raises JumpError with 0x08082DA4.
                // Addresses outside it are dispatched indirectly.
                if ((ctx.R0 & ~1u) is >= 0x08082D7Eu and <= 0x08082DA5u) throw Recomp.JumpError("ReadFrozenClassStatus", 0x08082DA4u, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }

        /// <summary>
        /// Same shape as ReadSleepClassStatus with different addresses: one ReadBytes call, then
        /// one ReadU8 byte stored at R1 + 1.
        /// </summary>
        public static void ReadCringeClassStatus(RecompContext ctx) {
            var unwindTarget = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1u, 1u, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                var sp = ctx.R13;
                uint adj = sp - 12;
                Memory.Write32(adj + 0, ctx.R4);
                Memory.Write32(adj + 4, ctx.R5);
                Memory.Write32(adj + 8, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(adj, 3);
                ctx.R13 = sp - 12;
            }
            ctx.R4 = ctx.R0;
            {
                uint _a = ctx.R1, _b = 0;
                uint _r = _a + _b;
                ctx.C = _r < _a;
                ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 != 0;
                ctx.R5 = _r;
            }
            {
                uint _r = 1u;
                ctx.N = (int)_r < 0; ctx.Z = _r == 0;
                ctx.R2 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1u, 0u, 0, 0);
            // The return/resume pair 0x08082DB5 and 0x08082DB4 identifies this call site during an
            // unwind.
            ctx.R14 = 0x08082DB5u;
            ReadBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08082DB4u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0u, 0u, 0, 0);
            {
                uint _a = ctx.R4, _b = 0u;
                uint _r = _a + _b;
                ctx.N = (int)_r < 0; ctx.Z = _r == 0;
                ctx.C = _r < _a;
                ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 != 0;
                ctx.R0 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1u, 0u, 0, 0);
            ctx.R14 = 0x08082DBBu;
            ReadU8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08082DBAu)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1u, 1u, 2, 0);
            // This is the only store, at offset 1 from the base in R5.
            Memory.Write8(ctx.R5 + 1, (byte)ctx.R0);
            {
                var sp = ctx.R13;
                ctx.R4 = Memory.Read32(sp + 0, 0x47004700u);
                ctx.R5 = Memory.Read32(sp + 4, 0x47004700u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
                ctx.R13 = sp + 8;
            }
            {
                var sp = ctx.R13;
                ctx.R0 = Memory.Read32(sp, 0u);
                ctx.R13 = sp + 4;
            }
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
            if ((ctx.R0 & ~1u) != unwindTarget) {
                // Targets from 0x08082DAA to 0x08082DC1 lie inside this method and raise JumpError
                // with 0x08082DC0.
                if ((ctx.R0 & ~1u) is >= 0x08082DAAu and <= 0x08082DC1u) throw Recomp.JumpError("ReadCringeClassStatus", 0x08082DC0u, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }

        /// <summary>
        /// Two ReadU8 results go to R1 + 1 and R1 + 2, following the single ReadBytes call with R2
        /// = 1.
        /// </summary>
        public static void ReadBideClassStatus(RecompContext ctx) {
            var unwindTarget = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1u, 1u, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                var sp = ctx.R13;
                uint adj = sp - 12;
                Memory.Write32(adj + 0, ctx.R4);
                Memory.Write32(adj + 4, ctx.R5);
                Memory.Write32(adj + 8, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(adj, 3);
                ctx.R13 = sp - 12;
            }
            ctx.R4 = ctx.R0;
            {
                uint _a = ctx.R1, _b = 0;
                uint _r = _a + _b;
                ctx.C = _r < _a;
                ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 != 0;
                ctx.R5 = _r;
            }
            {
                uint _r = 1u;
                ctx.N = (int)_r < 0; ctx.Z = _r == 0;
                ctx.R2 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1u, 0u, 0, 0);
            ctx.R14 = 0x08082DD1u;
            ReadBytes(ctx);
            // Each of the three calls here has its own resume address: 0x08082DD0, 0x08082DD6 and
            // 0x08082DDE.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08082DD0u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0u, 0u, 0, 0);
            {
                uint _a = ctx.R4, _b = 0u;
                uint _r = _a + _b;
                ctx.N = (int)_r < 0; ctx.Z = _r == 0;
                ctx.C = _r < _a;
                ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 != 0;
                ctx.R0 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1u, 0u, 0, 0);
            ctx.R14 = 0x08082DD7u;
            ReadU8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08082DD6u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1u, 1u, 0, 0);
            // The first byte is stored at offset 1.
            Memory.Write8(ctx.R5 + 1, (byte)ctx.R0);
            {
                uint _a = ctx.R4, _b = 0u;
                uint _r = _a + _b;
                ctx.N = (int)_r < 0; ctx.Z = _r == 0;
                ctx.C = _r < _a;
                ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 != 0;
                ctx.R0 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1u, 0u, 0, 0);
            ctx.R14 = 0x08082DDFu;
            ReadU8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08082DDEu)) return;
            // Only the second, final store gets the extra 2 cycles, matching the last-store
            // pattern of the other methods.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1u, 1u, 2, 0);
            // The second byte is stored at offset 2, which ends this method's writes.
            Memory.Write8(ctx.R5 + 2, (byte)ctx.R0);
            {
                var sp = ctx.R13;
                ctx.R4 = Memory.Read32(sp + 0, 0x47004700u);
                ctx.R5 = Memory.Read32(sp + 4, 0x47004700u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
                ctx.R13 = sp + 8;
            }
            {
                var sp = ctx.R13;
                ctx.R0 = Memory.Read32(sp, 0u);
                ctx.R13 = sp + 4;
            }
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
            if ((ctx.R0 & ~1u) != unwindTarget) {
                // The own range 0x08082DC6 to 0x08082DE5 raises JumpError with 0x08082DE4.
                if ((ctx.R0 & ~1u) is >= 0x08082DC6u and <= 0x08082DE5u) throw Recomp.JumpError("ReadBideClassStatus", 0x08082DE4u, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }

        /// <summary>
        /// Follows the same flow as ReadCringeClassStatus: after ReadBytes, one ReadU8 byte is
        /// stored at R1 + 1.
        /// </summary>
        public static void ReadReflectClassStatus(RecompContext ctx) {
            var unwindTarget = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1u, 1u, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                var sp = ctx.R13;
                uint adj = sp - 12;
                Memory.Write32(adj + 0, ctx.R4);
                Memory.Write32(adj + 4, ctx.R5);
                Memory.Write32(adj + 8, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(adj, 3);
                ctx.R13 = sp - 12;
            }
            ctx.R4 = ctx.R0;
            {
                uint _a = ctx.R1, _b = 0;
                uint _r = _a + _b;
                ctx.C = _r < _a;
                ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 != 0;
                ctx.R5 = _r;
            }
            {
                uint _r = 1u;
                ctx.N = (int)_r < 0; ctx.Z = _r == 0;
                ctx.R2 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1u, 0u, 0, 0);
            ctx.R14 = 0x08082DF5u;
            ReadBytes(ctx);
            // On an unwind that is not resumed, the method returns here with no byte stored.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08082DF4u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0u, 0u, 0, 0);
            {
                uint _a = ctx.R4, _b = 0u;
                uint _r = _a + _b;
                ctx.N = (int)_r < 0; ctx.Z = _r == 0;
                ctx.C = _r < _a;
                ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 != 0;
                ctx.R0 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1u, 0u, 0, 0);
            ctx.R14 = 0x08082DFBu;
            ReadU8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08082DFAu)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1u, 1u, 2, 0);
            // This single byte store at R5 + 1 is the method's only write to the destination.
            Memory.Write8(ctx.R5 + 1, (byte)ctx.R0);
            {
                var sp = ctx.R13;
                ctx.R4 = Memory.Read32(sp + 0, 0x47004700u);
                ctx.R5 = Memory.Read32(sp + 4, 0x47004700u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
                ctx.R13 = sp + 8;
            }
            {
                var sp = ctx.R13;
                ctx.R0 = Memory.Read32(sp, 0u);
                ctx.R13 = sp + 4;
            }
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
            if ((ctx.R0 & ~1u) != unwindTarget) {
                // The own range 0x08082DEA to 0x08082E01 raises JumpError with 0x08082E00. Any
                // other mismatched target goes through Recomp.IndirectJump.
                if ((ctx.R0 & ~1u) is >= 0x08082DEAu and <= 0x08082E01u) throw Recomp.JumpError("ReadReflectClassStatus", 0x08082E00u, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
