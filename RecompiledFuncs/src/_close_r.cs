/*
 * Runs small routines against the emulated registers in RecompContext and emulated memory. Each
 * routine charges ROM fetch cycles to Cycles, handles scheduled events once Cycles reaches
 * NextEvent, does its register and memory work, then compares its return target with the caller's
 * return address to choose a plain C# return or an emulated jump. _close_r, _fstat_r, _lseek_r and
 * _read_r share one shape. Each pushes R4, R5 and R14, keeps the first argument in R5, shifts the
 * remaining arguments down one register, zeroes the word at 33796148 and calls the matching Funcs
 * routine. On a -1 result it copies a nonzero word from that address into the memory R5 points to.
 * __errno, isatty and alarm touch no stack, and abort issues a software interrupt.
 */
using LibRecomp;
using static LibRecomp.Loads;
using static AGBModern.Memory;
using static LibRecomp.Recomp;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Wraps Funcs._close. It takes a pointer in R0 and a value in R1, forwards the value in
        /// R0, and returns the callee's result in R0 after the failure check below.
        /// </summary>
        public static void _close_r(RecompContext ctx)
        {
            // fn is the caller's return address with its low bit cleared. The exit compares the
            // popped return target against it.
            uint fn = ctx.R14 & ~1u;
            Cycles += 1 + ROMFetch(2, 3, 4, 0, 1);
            // Cycles are charged before this check, so a due event is handled before the routine
            // touches emulated memory.
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint sp = ctx.R13;
            // Three words go below the stack pointer in the order R4, R5, R14. The epilogue reads
            // them back from the same offsets, so both orders must match.
            uint frame = sp - 12u;
            Write32(frame, ctx.R4);
            Write32(frame + 4u, ctx.R5);
            Write32(frame + 8u, ctx.R14);
            // SequentialSaving credits back cycles for the three consecutive stores at frame. The
            // epilogue does the same for its three reads.
            Cycles -= SequentialSaving(frame, 3);
            ctx.R13 = sp - 12u;
            // R5 keeps the first argument across the call so the failure path can write through
            // it.
            ctx.R5 = ctx.R0;
            uint src = ctx.R1;
            uint zero = 0u;
            // Adding zero copies R1 into R0 while setting flags. With a zero addend, sum equals
            // src, so C and V both end false.
            uint sum = src + zero;
            ctx.C = sum < src;
            ctx.V = (int)((src ^ sum) & (zero ^ sum)) < 0;
            ctx.R0 = sum;
            // R4 holds this fixed address across the call. The word there is cleared first, so a
            // nonzero value found after the call was written during the call.
            ctx.R4 = 33796148u;
            uint value = 0u;
            // Moving zero sets N false and Z true.
            ctx.N = (int)value < 0;
            ctx.Z = value == 0u;
            ctx.R1 = value;
            Write32(ctx.R4, ctx.R1);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the resume address with its low bit set. TryResumeAt below receives the
            // same address with that bit cleared.
            ctx.R14 = 134965169u;
            Funcs._close(ctx);
            // If unwinding is under way and cannot resume here, the routine returns at once
            // without restoring R4, R5 or R13.
            if (IsUnwinding && !TryResumeAt(134965168u))
                return;
            Cycles += ROMFetch(5, 0, 0, 0, 0);
            ctx.R1 = ctx.R0;
            ctx.R0 = 1u;
            // 0 - 1 wraps to 0xFFFFFFFF, so Z is set only when the callee returned -1.
            ctx.R0 = 0u - ctx.R0;
            ctx.Z = ctx.R1 == ctx.R0;
            if (!ctx.Z)
            {
                // Any result other than -1 skips to the epilogue, charging only fetch cycles.
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                // On -1 the word at the R4 address is read. Zero leaves the memory at R5
                // untouched.
                ctx.R0 = Loads.Word(ctx.R4, 3489714176u);
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(0, 1, 0, 0, 0);
                    // A nonzero word is stored through the pointer that arrived in R0.
                    Write32(ctx.R5, ctx.R0);
                }
            }
            Cycles += 1 + ROMFetch(2, 0, 0, 0, 0);
            // The callee's result, held in R1 since the call, becomes the return value. Adding
            // zero leaves C and V false, while N and Z follow the result.
            uint res = ctx.R1;
            uint addend = 0u;
            uint result = res + addend;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0u;
            ctx.C = result < res;
            ctx.V = (int)((res ^ result) & (addend ^ result)) < 0;
            ctx.R0 = result;
            uint top = ctx.R13;
            ctx.R4 = Read32(top, 2956242996u);
            ctx.R5 = Read32(top + 4u, 2956242996u);
            // ret is the pushed R14, so the routine returns to whatever the caller passed in.
            uint ret = Read32(top + 8u, 2956242996u);
            Cycles -= SequentialSaving(top, 3);
            // Popping three words puts R13 back to its value on entry.
            ctx.R13 = top + 12u;
            Cycles += JumpCycles(ret, true);
            // A matching target is an ordinary return to the caller, so the C# return is enough;
            // any other target is handed to the emulated jump.
            if ((ret & ~1u) != fn)
            {
                // One unsigned compare tests 134965154 <= target < 134965196. For example,
                // 134965160 gives 6 and throws JumpError, while 134965100 wraps to a huge value
                // and goes to IndirectJump.
                if ((ret & ~1u) - 134965154u < 42u)
                    throw JumpError("_close_r", 134965188u, ret);
                IndirectJump(ctx, ret);
            }
            return;
        }

        /// <summary>
        /// Returns in R0 the word stored at 33798056 and changes no other register.
        /// </summary>
        public static void __errno(RecompContext ctx)
        {
            uint fn = ctx.R14 & ~1u;
            Cycles += 2 + ROMFetch(1, 1, 1, 1, 1);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            ctx.R0 = 33798056u;
            ctx.R0 = Loads.Word(ctx.R0, 0u);
            var tmp_bx = ctx.R14;
            // JumpCycles receives whether the target's low bit is set, since a branch on R14 can
            // land with either bit value.
            Cycles += JumpCycles(tmp_bx, (tmp_bx & 1u) != 0u);
            if ((tmp_bx & ~1u) != fn)
            {
                // The window covers 134965198 through 134965207, the 10 bytes tested here.
                if ((tmp_bx & ~1u) - 134965198u < 10u)
                    throw JumpError("__errno", 134965200u, tmp_bx);
                LibRecomp.Recomp.IndirectJump(ctx, tmp_bx);
            }
            return;
        }

        /// <summary>
        /// Wraps Funcs._fstat in the same way as _close_r, but with two forwarded arguments. R1
        /// moves to R0, R2 moves to R1, and R2 is the register zeroed and stored.
        /// </summary>
        public static void _fstat_r(RecompContext ctx)
        {
            uint fn = ctx.R14 & ~1u;
            Cycles += 1 + ROMFetch(3, 3, 4, 0, 1);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint sp = ctx.R13;
            uint frame = sp - 12u;
            Write32(frame, ctx.R4);
            Write32(frame + 4u, ctx.R5);
            Write32(frame + 8u, ctx.R14);
            Cycles -= SequentialSaving(frame, 3);
            ctx.R13 = sp - 12u;
            ctx.R5 = ctx.R0;
            ctx.R0 = ctx.R1;
            uint src = ctx.R2;
            uint zero = 0u;
            uint sum = src + zero;
            ctx.C = sum < src;
            ctx.V = (int)((src ^ sum) & (zero ^ sum)) < 0;
            ctx.R1 = sum;
            ctx.R4 = 33796148u;
            uint value = 0u;
            ctx.N = (int)value < 0;
            ctx.Z = value == 0u;
            ctx.R2 = value;
            // The zero in R2 is written to the fixed address before the call, as in _close_r.
            Write32(ctx.R4, ctx.R2);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134965227u;
            Funcs._fstat(ctx);
            if (IsUnwinding && !TryResumeAt(134965226u))
                return;
            Cycles += ROMFetch(5, 0, 0, 0, 0);
            ctx.R1 = ctx.R0;
            ctx.R0 = 1u;
            ctx.R0 = 0u - ctx.R0;
            ctx.Z = ctx.R1 == ctx.R0;
            if (!ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R4, 3489714176u);
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(0, 1, 0, 0, 0);
                    // On -1 with a nonzero word, that word goes through the pointer first passed
                    // in R0.
                    Write32(ctx.R5, ctx.R0);
                }
            }
            Cycles += 1 + ROMFetch(2, 0, 0, 0, 0);
            uint res = ctx.R1;
            uint addend = 0u;
            uint result = res + addend;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0u;
            ctx.C = result < res;
            ctx.V = (int)((res ^ result) & (addend ^ result)) < 0;
            ctx.R0 = result;
            uint top = ctx.R13;
            ctx.R4 = Read32(top, 33751555u);
            ctx.R5 = Read32(top + 4u, 33751555u);
            uint ret = Read32(top + 8u, 33751555u);
            Cycles -= SequentialSaving(top, 3);
            ctx.R13 = top + 12u;
            Cycles += JumpCycles(ret, true);
            if ((ret & ~1u) != fn)
            {
                // The window is 134965210 through 134965251 and includes the resume address
                // 134965226.
                if ((ret & ~1u) - 134965210u < 42u)
                    throw JumpError("_fstat_r", 134965246u, ret);
                IndirectJump(ctx, ret);
            }
            return;
        }

        /// <summary>
        /// Saves R8 on the emulated stack, loads R0 with 24 and R1 with 131106, and calls SWI 171.
        /// It then restores R8 and returns through R14, which it never changes.
        /// </summary>
        public static void abort(RecompContext ctx)
        {
            uint fn = ctx.R14 & ~1u;
            Cycles += 2 + ROMFetch(8, 2, 3, 0, 2);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            // R8 is pushed by way of R3, while R12 holds R3's value meanwhile; R3 is restored
            // before being overwritten.
            ctx.R12 = ctx.R3;
            ctx.R3 = ctx.R8;
            Write32(ctx.R13 - 4u, ctx.R3);
            ctx.R13 -= 4u;
            ctx.R3 = ctx.R12;
            ctx.R2 = 24u;
            ctx.R3 = 131106u;
            ctx.R0 = ctx.R2;
            uint src = ctx.R3;
            uint zero = 0u;
            uint sum = src + zero;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0u;
            ctx.C = sum < src;
            ctx.V = (int)((src ^ sum) & (zero ^ sum)) < 0;
            ctx.R1 = sum;
            // Two cycles are charged ahead of the SWI call.
            Cycles += 2;
            Recomp.SWI(ctx, 171);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R8 briefly takes R0 as SWI left it, then the popped value replaces it. On return R8
            // holds its entry value, R0 holds the SWI output and R3 holds the saved R8.
            ctx.R8 = ctx.R0;
            uint top = ctx.R13;
            ctx.R3 = Read32(top, 1198540656u);
            ctx.R13 = top + 4u;
            ctx.R8 = ctx.R3;
            var tmp_pop = ctx.R14;
            Cycles += JumpCycles(tmp_pop, (tmp_pop & 1u) != 0u);
            if ((tmp_pop & ~1u) != fn)
            {
                // The window is 134965254 through 134965283, 30 bytes.
                if ((tmp_pop & ~1u) - 134965254u < 30u)
                    throw JumpError("abort", 134965276u, tmp_pop);
                LibRecomp.Recomp.IndirectJump(ctx, tmp_pop);
            }
            return;
        }

        /// <summary>
        /// Returns 1 in R0 without reading any argument, so N and Z both end false.
        /// </summary>
        public static void isatty(RecompContext ctx)
        {
            uint fn = ctx.R14 & ~1u;
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint value = 1u;
            ctx.N = (int)value < 0;
            ctx.Z = value == 0u;
            ctx.R0 = value;
            var tmp_bx = ctx.R14;
            Cycles += JumpCycles(tmp_bx, (tmp_bx & 1u) != 0u);
            if ((tmp_bx & ~1u) != fn)
            {
                // The window covers only 134965286 and 134965287.
                if ((tmp_bx & ~1u) - 134965286u < 2u)
                    throw JumpError("isatty", 134965286u, tmp_bx);
                LibRecomp.Recomp.IndirectJump(ctx, tmp_bx);
            }
            return;
        }

        /// <summary>
        /// Charges one fetch and returns with every register unchanged. There is no window check,
        /// so any target other than fn goes straight to IndirectJump.
        /// </summary>
        public static void alarm(RecompContext ctx)
        {
            uint fn = ctx.R14 & ~1u;
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            var tmp_bx = ctx.R14;
            Cycles += JumpCycles(tmp_bx, (tmp_bx & 1u) != 0u);
            if ((tmp_bx & ~1u) != fn)
            {
                LibRecomp.Recomp.IndirectJump(ctx, tmp_bx);
            }
            return;
        }

        /// <summary>
        /// Wraps Funcs._lseek with three forwarded arguments. R1 through R3 shift down to R0
        /// through R2, and R3 is zeroed and stored to the fixed address.
        /// </summary>
        public static void _lseek_r(RecompContext ctx)
        {
            uint fn = ctx.R14 & ~1u;
            Cycles += 1 + ROMFetch(4, 3, 4, 0, 1);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint sp = ctx.R13;
            uint frame = sp - 12u;
            Write32(frame, ctx.R4);
            Write32(frame + 4u, ctx.R5);
            Write32(frame + 8u, ctx.R14);
            Cycles -= SequentialSaving(frame, 3);
            ctx.R13 = sp - 12u;
            ctx.R5 = ctx.R0;
            ctx.R0 = ctx.R1;
            ctx.R1 = ctx.R2;
            uint src = ctx.R3;
            uint zero = 0u;
            uint sum = src + zero;
            ctx.C = sum < src;
            ctx.V = (int)((src ^ sum) & (zero ^ sum)) < 0;
            ctx.R2 = sum;
            ctx.R4 = 33796148u;
            uint value = 0u;
            ctx.N = (int)value < 0;
            ctx.Z = value == 0u;
            ctx.R3 = value;
            Write32(ctx.R4, ctx.R3);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134965313u;
            Funcs._lseek(ctx);
            // The resume address 134965312 is R14's value 134965313 with its low bit cleared.
            if (IsUnwinding && !TryResumeAt(134965312u))
                return;
            Cycles += ROMFetch(5, 0, 0, 0, 0);
            ctx.R1 = ctx.R0;
            ctx.R0 = 1u;
            ctx.R0 = 0u - ctx.R0;
            ctx.Z = ctx.R1 == ctx.R0;
            if (!ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R4, 3489714176u);
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(0, 1, 0, 0, 0);
                    // On -1 with a nonzero word, that word is written through the first argument's
                    // pointer.
                    Write32(ctx.R5, ctx.R0);
                }
            }
            Cycles += 1 + ROMFetch(2, 0, 0, 0, 0);
            uint res = ctx.R1;
            uint addend = 0u;
            uint result = res + addend;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0u;
            ctx.C = result < res;
            ctx.V = (int)((res ^ result) & (addend ^ result)) < 0;
            ctx.R0 = result;
            uint top = ctx.R13;
            ctx.R4 = Read32(top, 2956242996u);
            ctx.R5 = Read32(top + 4u, 2956242996u);
            uint ret = Read32(top + 8u, 2956242996u);
            Cycles -= SequentialSaving(top, 3);
            ctx.R13 = top + 12u;
            Cycles += JumpCycles(ret, true);
            if ((ret & ~1u) != fn)
            {
                // The window is 134965294 through 134965339, 46 bytes, and includes the resume
                // address.
                if ((ret & ~1u) - 134965294u < 46u)
                    throw JumpError("_lseek_r", 134965332u, ret);
                IndirectJump(ctx, ret);
            }
            return;
        }

        /// <summary>
        /// Has the same shape as _lseek_r, calling Funcs._read with arguments shifted from R1
        /// through R3 into R0 through R2.
        /// </summary>
        public static void _read_r(RecompContext ctx)
        {
            uint fn = ctx.R14 & ~1u;
            Cycles += 1 + ROMFetch(4, 3, 4, 0, 1);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint sp = ctx.R13;
            uint frame = sp - 12u;
            Write32(frame, ctx.R4);
            Write32(frame + 4u, ctx.R5);
            Write32(frame + 8u, ctx.R14);
            Cycles -= SequentialSaving(frame, 3);
            ctx.R13 = sp - 12u;
            ctx.R5 = ctx.R0;
            ctx.R0 = ctx.R1;
            ctx.R1 = ctx.R2;
            uint src = ctx.R3;
            uint zero = 0u;
            uint sum = src + zero;
            ctx.C = sum < src;
            ctx.V = (int)((src ^ sum) & (zero ^ sum)) < 0;
            ctx.R2 = sum;
            ctx.R4 = 33796148u;
            uint value = 0u;
            ctx.N = (int)value < 0;
            ctx.Z = value == 0u;
            ctx.R3 = value;
            Write32(ctx.R4, ctx.R3);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134965361u;
            Funcs._read(ctx);
            if (IsUnwinding && !TryResumeAt(134965360u))
                return;
            Cycles += ROMFetch(5, 0, 0, 0, 0);
            ctx.R1 = ctx.R0;
            ctx.R0 = 1u;
            // As in the other wrappers, only a result of 0xFFFFFFFF takes the failure path.
            ctx.R0 = 0u - ctx.R0;
            ctx.Z = ctx.R1 == ctx.R0;
            if (!ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R4, 3489714176u);
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(0, 1, 0, 0, 0);
                    Write32(ctx.R5, ctx.R0);
                }
            }
            Cycles += 1 + ROMFetch(2, 0, 0, 0, 0);
            uint res = ctx.R1;
            uint addend = 0u;
            uint result = res + addend;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0u;
            ctx.C = result < res;
            ctx.V = (int)((res ^ result) & (addend ^ result)) < 0;
            ctx.R0 = result;
            uint top = ctx.R13;
            ctx.R4 = Read32(top, 2956242996u);
            ctx.R5 = Read32(top + 4u, 2956242996u);
            uint ret = Read32(top + 8u, 2956242996u);
            Cycles -= SequentialSaving(top, 3);
            ctx.R13 = top + 12u;
            Cycles += JumpCycles(ret, true);
            if ((ret & ~1u) != fn)
            {
                // The window is 134965342 through 134965387 and contains the resume address
                // 134965360.
                if ((ret & ~1u) - 134965342u < 46u)
                    throw JumpError("_read_r", 134965380u, ret);
                IndirectJump(ctx, ret);
            }
            return;
        }

    }
}
