/*
 * Runs six routines as Thumb-style code over a RecompContext register file. Each method charges
 * cycles to Scheduler and services due events. Each saves registers to emulated memory through
 * R13, and ends by popping a return address and either returning normally or handing that address
 * to Recomp.IndirectJump. SizedDeltaDirection4 and SizedDeltaDirection8 build a two-word vector in
 * their own stack frame from two position/size pairs, pass its address to a radial direction
 * routine and sign-extend the byte it returns. InitHeap and MemoryClear32 each wrap a single call,
 * while MemoryClear8 and MemoryClear16 zero memory in inline loops.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
    /*
    Direction from one sized object to another.
    R0 and R2 point to the two positions (x, y), R1 and R3 to the matching sizes.
    Each axis delta is reduced by half the summed sizes and set to 0 where the objects overlap,
    then VecDirection4Radial is called on that vector.
    Returns the direction as a sign-extended byte in R0.
    */
    public static void SizedDeltaDirection4(RecompContext ctx)
    {
        // opret holds the caller's return address with bit 0 cleared. The address popped at the
        // end is compared against it to tell a plain return from a jump elsewhere.
        var opret = ctx.R14 & ~1U;
        // The entry cost is charged first. If that brings Scheduler.Cycles to or past NextEvent,
        // pending events are handled before any register or memory is touched.
        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 3, 4, 3, 1);
        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
        // Frame layout once R13 has dropped by 8 more: the vector at R13 (x at +0, y at +4), then
        // the saved R4, R5 and R14 at +8, +12 and +16.
        var push_temp_1 = ctx.R13 - 12U;
        Memory.Write32(push_temp_1 + 0U, ctx.R4);
        Memory.Write32(push_temp_1 + 4U, ctx.R5);
        Memory.Write32(push_temp_1 + 8U, ctx.R14);
        // The three stores are one burst, so a SequentialSaving amount for three words is taken
        // back off the cycle count before R13 is committed.
        Scheduler.Cycles -= CPUTiming.SequentialSaving(push_temp_1, 3);
        ctx.R13 = push_temp_1;
        ctx.R13 = ctx.R13 - 8U;
        // The two size pointers are parked in R4 and R5 because R0 to R3 are reused below for the
        // deltas and the halved sizes.
        ctx.R4 = ctx.R1;
        ctx.R5 = ctx.R3;
        // Raw deltas are second minus first: x = [R2] - [R0] goes to R13 and y = [R2+4] - [R0+4]
        // goes to R13+4. The y value is only read back from its stack slot later, after x is
        // settled.
        ctx.R3 = Loads.Word(ctx.R2, 442178139U);
        ctx.R1 = Loads.Word(ctx.R0, 2466288384U);
        ctx.R3 = ctx.R3 - ctx.R1;
        Memory.Write32(ctx.R13, ctx.R3);
        ctx.R1 = Loads.Word(ctx.R2 + 4U, 436804105U);
        ctx.R0 = Loads.Word(ctx.R0 + 4U, 2432798977U);
        ctx.R1 = ctx.R1 - ctx.R0;
        Memory.Write32(ctx.R13 + 4U, ctx.R1);
        ctx.R2 = ctx.R3;
        // CMP R2, 0
        ctx.N = (int)ctx.R2 < 0;
        ctx.V = false;
        bool clearX;
        // A compare against zero cannot overflow, so V is false and N != V reduces to a signed dx
        // < 0 test.
        if (ctx.N != ctx.V)
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 1, 1);
            // Negative dx: the value becomes dx - 1 + half, where half is (sizeA.x + sizeB.x) / 2
            // rounded toward zero.
            ctx.R2 = ctx.R3 - 1U;
            ctx.R0 = Loads.Word(ctx.R4, 406853696U);
            ctx.R1 = Loads.Word(ctx.R5, 264310721U);
            ctx.R0 = ctx.R0 + ctx.R1;
            // Adding the sign bit before the arithmetic shift rounds the halving toward zero. A
            // sum of -5 becomes -4 and then -2, where a bare shift would give -3; a sum of 7 gives
            // 3.
            ctx.R1 = ctx.R0 >> 31;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = (uint)((int)ctx.R0 >> 1);
            ctx.R2 = ctx.R2 + ctx.R0;
            // The adjusted value overwrites the raw x before the sign test, so a kept result is
            // already in place and only the clear path stores again.
            Memory.Write32(ctx.R13, ctx.R2);
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            ctx.V = false;
            // A signed value <= 0 is kept, and a positive one is cleared. Example with half = 4:
            // dx = -10 gives -7 (kept), dx = -3 gives 0 (kept), dx = -2 gives 1 (cleared to 0).
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                clearX = false;
            }
            else
            {
                clearX = true;
            }
        }
        else
        {
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 1, 1);
            // A non-negative dx, including 0, becomes dx + 1 - half instead.
            ctx.R2 = ctx.R2 + 1U;
            ctx.R0 = Loads.Word(ctx.R4, 406853696U);
            ctx.R1 = Loads.Word(ctx.R5, 264310721U);
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = ctx.R0 >> 31;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = (uint)((int)ctx.R0 >> 1);
            ctx.R2 = ctx.R2 - ctx.R0;
            Memory.Write32(ctx.R13, ctx.R2);
            ctx.N = (int)ctx.R2 < 0;
            ctx.V = false;
            // A value >= 0 is kept and a negative one is cleared. Example with half = 4: dx = 10
            // stores 7, dx = 3 stores 0, dx = 2 gives -1 and is cleared. dx = 0 with both sizes 0
            // stores 1.
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                clearX = false;
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                clearX = true;
            }
        }
        // Both branches meet here. Only a cleared result changes the x slot again; otherwise it
        // keeps the value written above.
        if (clearX)
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R0 = 0U;
            Memory.Write32(ctx.R13, ctx.R0);
        }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
        // The y delta is reloaded from its slot and put through the same keep-or-clear rule, using
        // the second word of each position's size pair.
        ctx.R2 = Loads.Word(ctx.R13 + 4U, 3674987275U);
        // CMP R2, 0
        ctx.N = (int)ctx.R2 < 0;
        ctx.V = false;
        bool clearY;
        if (ctx.N != ctx.V)
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 1, 1);
            ctx.R2 = ctx.R2 - 1U;
            ctx.R0 = Loads.Word(ctx.R4 + 4U, 406853696U);
            ctx.R1 = Loads.Word(ctx.R5 + 4U, 264310721U);
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = ctx.R0 >> 31;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = (uint)((int)ctx.R0 >> 1);
            ctx.R2 = ctx.R2 + ctx.R0;
            Memory.Write32(ctx.R13 + 4U, ctx.R2);
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            // C is set true in both y branches, as a compare against zero always leaves it.
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                clearY = false;
            }
            else
            {
                clearY = true;
            }
        }
        else
        {
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 1, 1);
            ctx.R2 = ctx.R2 + 1U;
            ctx.R0 = Loads.Word(ctx.R4 + 4U, 406853696U);
            ctx.R1 = Loads.Word(ctx.R5 + 4U, 264310721U);
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = ctx.R0 >> 31;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = (uint)((int)ctx.R0 >> 1);
            ctx.R2 = ctx.R2 - ctx.R0;
            Memory.Write32(ctx.R13 + 4U, ctx.R2);
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            ctx.C = true;
            ctx.V = false;
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                clearY = false;
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                clearY = true;
            }
        }
        if (clearY)
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Clearing y also leaves Z set and N clear, the flags a move of zero produces.
            ctx.N = false;
            ctx.Z = true;
            ctx.R0 = 0U;
            Memory.Write32(ctx.R13 + 4U, ctx.R0);
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // R0 becomes the frame address, so the callee reads the adjusted (x, y) pair from the
        // stack rather than from registers.
        ctx.R0 = ctx.R13;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // R14 gets the resume address with bit 0 set, and TryResumeAt is given the same address
        // with bit 0 clear. If unwinding is under way and cannot resume there, the rest of this
        // method is skipped.
        ctx.R14 = 0x08002DE3U;
        Funcs.VecDirection4Radial(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08002DE2U)) return;
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
        // Shifting left 24 and then arithmetic right 24 sign-extends the low byte of the callee's
        // result: 0xFF becomes -1 (0xFFFFFFFF) and 0x7F stays 127. C takes bit 23 of the shifted
        // value, the last bit moved out by the right shift.
        ctx.R0 = ctx.R0 << 24;
        var direction = (uint)((int)ctx.R0 >> 24);
        ctx.N = (int)direction < 0;
        ctx.Z = direction == 0;
        ctx.C = (ctx.R0 & 0x800000U) != 0;
        ctx.R0 = direction;
        // The 8 vector bytes are released and R4 and R5 are restored. The saved return address is
        // then popped into R1, overwriting whatever R1 held.
        ctx.R13 = ctx.R13 + 8U;
        var pop_temp_1 = ctx.R13;
        ctx.R4 = Memory.Read32(pop_temp_1 + 0U, 1191724808U);
        ctx.R5 = Memory.Read32(pop_temp_1 + 4U, 1191724808U);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(pop_temp_1, 2);
        ctx.R13 = pop_temp_1 + 8U;
        var pop_temp_2 = ctx.R13;
        ctx.R1 = Memory.Read32(pop_temp_2, 0U);
        ctx.R13 = pop_temp_2 + 4U;
        Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1U) != 0);
        // Matching opret means an ordinary return, and the method just ends. For any other target,
        // the unsigned subtraction wraps addresses below 0x08002D56 to large values, so only
        // targets inside the 152 bytes from that start throw.
        if ((ctx.R1 & ~1U) != opret)
        {
            // A return into this function's own body is not a valid jump
            if ((ctx.R1 & ~1U) - 0x08002D56U < 152U) throw Recomp.JumpError("SizedDeltaDirection4", 0x08002DECU, ctx.R1);
            // Any remaining target is dispatched through IndirectJump, and this method returns
            // without doing anything further itself.
            Recomp.IndirectJump(ctx, ctx.R1);
            return;
        }
    }

    /*
    Direction from one sized object to another, same as SizedDeltaDirection4
    but using VecDirection8Radial.
    Returns the direction as a sign-extended byte in R0.
    */
    public static void SizedDeltaDirection8(RecompContext ctx)
    {
        // Step for step this follows SizedDeltaDirection4: same frame, halving and keep-or-clear
        // rules. Only the callee, the resume addresses and the range checked at the end differ.
        var opret = ctx.R14 & ~1U;
        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 3, 4, 3, 1);
        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
        var push_temp_1 = ctx.R13 - 12U;
        Memory.Write32(push_temp_1 + 0U, ctx.R4);
        Memory.Write32(push_temp_1 + 4U, ctx.R5);
        Memory.Write32(push_temp_1 + 8U, ctx.R14);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(push_temp_1, 3);
        ctx.R13 = push_temp_1;
        ctx.R13 = ctx.R13 - 8U;
        ctx.R4 = ctx.R1;
        ctx.R5 = ctx.R3;
        // The x delta is stored at R13 and the y delta at R13+4, each second position minus first.
        ctx.R3 = Loads.Word(ctx.R2, 442178139U);
        ctx.R1 = Loads.Word(ctx.R0, 2466288384U);
        ctx.R3 = ctx.R3 - ctx.R1;
        Memory.Write32(ctx.R13, ctx.R3);
        ctx.R1 = Loads.Word(ctx.R2 + 4U, 436804105U);
        ctx.R0 = Loads.Word(ctx.R0 + 4U, 2432798977U);
        ctx.R1 = ctx.R1 - ctx.R0;
        Memory.Write32(ctx.R13 + 4U, ctx.R1);
        ctx.R2 = ctx.R3;
        // CMP R2, 0
        ctx.N = (int)ctx.R2 < 0;
        ctx.V = false;
        bool clearX;
        if (ctx.N != ctx.V)
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 1, 1);
            ctx.R2 = ctx.R3 - 1U;
            ctx.R0 = Loads.Word(ctx.R4, 406853696U);
            ctx.R1 = Loads.Word(ctx.R5, 264310721U);
            ctx.R0 = ctx.R0 + ctx.R1;
            // The rounding matters for small odd sums: a sum of -1 gives (-1 + 1) >> 1 = 0, and a
            // sum of 1 also gives 0.
            ctx.R1 = ctx.R0 >> 31;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = (uint)((int)ctx.R0 >> 1);
            ctx.R2 = ctx.R2 + ctx.R0;
            Memory.Write32(ctx.R13, ctx.R2);
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            ctx.V = false;
            // Example: dx = -3 with half = 4 gives 0, which is kept, so the stored x is 0 either
            // way.
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                clearX = false;
            }
            else
            {
                clearX = true;
            }
        }
        else
        {
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 1, 1);
            ctx.R2 = ctx.R2 + 1U;
            ctx.R0 = Loads.Word(ctx.R4, 406853696U);
            ctx.R1 = Loads.Word(ctx.R5, 264310721U);
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = ctx.R0 >> 31;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = (uint)((int)ctx.R0 >> 1);
            ctx.R2 = ctx.R2 - ctx.R0;
            Memory.Write32(ctx.R13, ctx.R2);
            ctx.N = (int)ctx.R2 < 0;
            ctx.V = false;
            // Example: dx = 5 with half = 2 stores 4; dx = 1 with half = 2 stores 0; dx = 0 with
            // half = 2 gives -1 and is cleared.
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                clearX = false;
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                clearX = true;
            }
        }
        if (clearX)
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R0 = 0U;
            Memory.Write32(ctx.R13, ctx.R0);
        }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
        // The y slot is reloaded and processed exactly as x was, using the second word of each
        // size.
        ctx.R2 = Loads.Word(ctx.R13 + 4U, 3674987275U);
        // CMP R2, 0
        ctx.N = (int)ctx.R2 < 0;
        ctx.V = false;
        bool clearY;
        if (ctx.N != ctx.V)
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 1, 1);
            ctx.R2 = ctx.R2 - 1U;
            ctx.R0 = Loads.Word(ctx.R4 + 4U, 406853696U);
            ctx.R1 = Loads.Word(ctx.R5 + 4U, 264310721U);
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = ctx.R0 >> 31;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = (uint)((int)ctx.R0 >> 1);
            ctx.R2 = ctx.R2 + ctx.R0;
            Memory.Write32(ctx.R13 + 4U, ctx.R2);
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                clearY = false;
            }
            else
            {
                clearY = true;
            }
        }
        else
        {
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 1, 1);
            ctx.R2 = ctx.R2 + 1U;
            ctx.R0 = Loads.Word(ctx.R4 + 4U, 406853696U);
            ctx.R1 = Loads.Word(ctx.R5 + 4U, 264310721U);
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = ctx.R0 >> 31;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = (uint)((int)ctx.R0 >> 1);
            ctx.R2 = ctx.R2 - ctx.R0;
            Memory.Write32(ctx.R13 + 4U, ctx.R2);
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            ctx.C = true;
            ctx.V = false;
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                clearY = false;
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                clearY = true;
            }
        }
        if (clearY)
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.N = false;
            ctx.Z = true;
            ctx.R0 = 0U;
            Memory.Write32(ctx.R13 + 4U, ctx.R0);
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // R0 hands VecDirection8Radial the address of the two-word vector in this frame.
        ctx.R0 = ctx.R13;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // The callee returns to the address after the call; unwinding that cannot resume at
        // 0x08002E7E ends this method early.
        ctx.R14 = 0x08002E7FU;
        Funcs.VecDirection8Radial(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08002E7EU)) return;
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
        // Sign extension turns a returned byte of 0x80 into -128 (0xFFFFFFFF80) and 0x05 into 5.
        ctx.R0 = ctx.R0 << 24;
        var direction = (uint)((int)ctx.R0 >> 24);
        ctx.N = (int)direction < 0;
        ctx.Z = direction == 0;
        ctx.C = (ctx.R0 & 0x800000U) != 0;
        ctx.R0 = direction;
        ctx.R13 = ctx.R13 + 8U;
        var pop_temp_1 = ctx.R13;
        ctx.R4 = Memory.Read32(pop_temp_1 + 0U, 1191724808U);
        ctx.R5 = Memory.Read32(pop_temp_1 + 4U, 1191724808U);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(pop_temp_1, 2);
        ctx.R13 = pop_temp_1 + 8U;
        var pop_temp_2 = ctx.R13;
        ctx.R1 = Memory.Read32(pop_temp_2, 0U);
        ctx.R13 = pop_temp_2 + 4U;
        Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1U) != 0);
        // Targets inside the 152 bytes starting at 0x08002DF2 throw; any other non-matching target
        // goes to IndirectJump.
        if ((ctx.R1 & ~1U) != opret)
        {
            // A return into this function's own body is not a valid jump
            if ((ctx.R1 & ~1U) - 0x08002DF2U < 152U) throw Recomp.JumpError("SizedDeltaDirection8", 0x08002E88U, ctx.R1);
            Recomp.IndirectJump(ctx, ctx.R1);
            return;
        }
    }

    /*
    Calls InitHeapInternal
    */
    public static void InitHeap(RecompContext ctx)
    {
        var opret = ctx.R14 & ~1U;
        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
        var push_temp_1 = ctx.R13;
        // Only R14 is saved, in the word just below the incoming R13.
        Memory.Write32(push_temp_1 - 4U, ctx.R14);
        // PUSH {R14}
        ctx.R13 = push_temp_1 - 4U;
        // BL InitHeapInternal
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // InitHeapInternal receives R0 to R3 exactly as the caller passed them.
        ctx.R14 = 0x08002E93U;
        Funcs.InitHeapInternal(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08002E92U)) return;
        // POP {R0}; BX R0
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
        var pop_temp_1 = ctx.R13;
        // The return address is popped into R0, so any value InitHeapInternal leaves in R0 is
        // replaced before the caller sees it.
        ctx.R0 = Memory.Read32(pop_temp_1 + 0, 0U);
        ctx.R13 = pop_temp_1 + 4U;
        Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1U) != 0);
        // Only targets inside the 8 bytes starting at 0x08002E8E throw; other mismatches go to
        // IndirectJump.
        if ((ctx.R0 & ~ 1U) != opret)
        {
            // A return into this function's own body is not a valid jump
            if ((ctx.R0 & ~1U) - 0x08002E8EU < 8U) throw Recomp.JumpError("InitHeap", 0x08002E94U, ctx.R0);
            Recomp.IndirectJump(ctx, ctx.R0);
            return;
        }
    }

    /*
    Fills R1 bytes at R0 with zero, one byte at a time
    */
    public static void MemoryClear8(RecompContext ctx)
    {
        var opret = ctx.R14 & ~1U;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
        var push_temp_1 = ctx.R13;
        Memory.Write32(push_temp_1 - 4U, ctx.R14);
        // PUSH {R14}
        ctx.R13 = push_temp_1 - 4U;
        // CMP R1, 0
        ctx.N = (int)ctx.R1 < 0;
        ctx.Z = ctx.R1 == 0;
        // C is set true and V false, as a compare with zero leaves them. The test is therefore a
        // signed R1 <= 0.
        ctx.C = true;
        ctx.V = false;
        // A count of 0, or one with bit 31 set such as 0x80000000 (negative as signed), skips the
        // loop and writes nothing.
        if (ctx.Z || ctx.N != ctx.V)
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // R2 holds the zero that every pass stores.
            ctx.R2 = 0U;
            while (true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                // Events are checked on every pass, so pending events can be handled between any
                // two stored bytes.
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                ctx.R1 = ctx.R1 - 1U;
                Memory.Write8(ctx.R0 + 0, (byte)(ctx.R2));
                ctx.R0 = ctx.R0 + 1U;
                ctx.N = ((int)ctx.R1) < 0;
                ctx.Z = ctx.R1 == 0;
                ctx.C = true;
                ctx.V = false;
                // The loop stops once the remaining count is <= 0. With R1 = 3 it writes R0, R0+1
                // and R0+2 and exits with R1 = 0.
                if (ctx.Z || ctx.N != ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
        }
        // POP {R0}; BX R0
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
        var pop_temp_1 = ctx.R13;
        // Popping the return address into R0 discards the advanced pointer, so the caller does not
        // get the end address back.
        ctx.R0 = Memory.Read32(pop_temp_1 + 0, 0U);
        ctx.R13 = pop_temp_1 + 4U;
        Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1U) != 0);
        if ((ctx.R0 & ~ 1U) != opret)
        {
            // A return into this function's own body is not a valid jump
            if ((ctx.R0 & ~1U) - 0x08002E9AU < 20U) throw Recomp.JumpError("MemoryClear8", 0x08002EACU, ctx.R0);
            Recomp.IndirectJump(ctx, ctx.R0);
            return;
        }
    }

    /*
    Fills R1 bytes at R0 with zero, one halfword at a time
    */
    public static void MemoryClear16(RecompContext ctx)
    {
        var opret = ctx.R14 & ~1U;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
        var push_temp_1 = ctx.R13;
        Memory.Write32(push_temp_1 - 4U, ctx.R14);
        // PUSH {R14}
        ctx.R13 = push_temp_1 - 4U;
        // CMP R1, 0
        ctx.N = (int)ctx.R1 < 0;
        ctx.Z = ctx.R1 == 0;
        ctx.C = true;
        ctx.V = false;
        if (ctx.Z || ctx.N != ctx.V)
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // R2 is the zero stored as each halfword.
            ctx.R2 = 0U;
            while (true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                // The count drops by 2 per halfword. An odd count such as 3 writes at R0 and R0+2
                // and stops at R1 = -1, so 4 bytes are written.
                ctx.R1 = ctx.R1 - 2U;
                Memory.Write16(ctx.R0 + 0, (ushort)(ctx.R2));
                ctx.R0 = ctx.R0 + 2U;
                ctx.N = ((int)ctx.R1) < 0;
                ctx.Z = ctx.R1 == 0;
                ctx.C = true;
                ctx.V = false;
                // As in MemoryClear8, the loop exits on a signed remaining count <= 0, with events
                // handled on each pass.
                if (ctx.Z || ctx.N != ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
        }
        // POP {R0}; BX R0
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
        var pop_temp_1 = ctx.R13;
        // R0 again ends up holding the popped return address rather than the advanced pointer.
        ctx.R0 = Memory.Read32(pop_temp_1 + 0, 0U);
        ctx.R13 = pop_temp_1 + 4U;
        Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1U) != 0);
        if ((ctx.R0 & ~ 1U) != opret)
        {
            // A return into this function's own body is not a valid jump
            if ((ctx.R0 & ~1U) - 0x08002EB2U < 20U) throw Recomp.JumpError("MemoryClear16", 0x08002EC4U, ctx.R0);
            Recomp.IndirectJump(ctx, ctx.R0);
            return;
        }
    }

    /*
    Calls CpuClear
    */
    public static void MemoryClear32(RecompContext ctx)
    {
        var opret = ctx.R14 & ~1U;
        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
        var push_temp_1 = ctx.R13;
        Memory.Write32(push_temp_1 - 4U, ctx.R14);
        // PUSH {R14}
        ctx.R13 = push_temp_1 - 4U;
        // BL CpuClear
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // CpuClear receives R0 to R3 exactly as the caller passed them, and this method adds only
        // the R14 save and restore around it.
        ctx.R14 = 0x08002ECFU;
        Funcs.CpuClear(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08002ECEU)) return;
        // POP {R0}; BX R0
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
        var pop_temp_1 = ctx.R13;
        // The popped return address replaces R0, so any value CpuClear leaves in R0 does not reach
        // the caller.
        ctx.R0 = Memory.Read32(pop_temp_1 + 0, 0U);
        ctx.R13 = pop_temp_1 + 4U;
        Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1U) != 0);
        // Only targets inside the 8 bytes starting at 0x08002ECA throw; other mismatches go to
        // IndirectJump.
        if ((ctx.R0 & ~ 1U) != opret)
        {
            // A return into this function's own body is not a valid jump
            if ((ctx.R0 & ~1U) - 0x08002ECAU < 8U) throw Recomp.JumpError("MemoryClear32", 0x08002ED0U, ctx.R0);
            Recomp.IndirectJump(ctx, ctx.R0);
            return;
        }
    }
    }

}
