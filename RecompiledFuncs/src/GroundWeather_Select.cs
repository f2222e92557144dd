/*
 * Runs a guest ARM Thumb routine and two small helpers on a shared RecompContext, whose fields
 * hold the registers and condition flags. Every step adds its estimated cost to the global Cycles
 * counter, and HandleEvents runs once that counter reaches NextEvent. GroundWeather_Select takes a
 * 16-bit value in R0, passes it to Log and SetScriptVarValue, and stores it as the first halfword
 * of a structure reached through the word at address 50338676. Depending on a byte in that
 * structure and on whether the value is -1, it then calls sub_80A2FBC and writes one halfword to
 * address 33713742, chosen through a jump table. sub_80A60C4 reads that first halfword back, and
 * each routine returns normally only when its exit address matches R14 as it was on entry.
 */
using LibRecomp;
using static LibRecomp.Recomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Saves R4–R7 and R14 in a 20-byte frame below R13, so R4–R7 come back unchanged for the
        /// caller; R14 is not reloaded into R14 but popped into R0 as the exit address.
        /// </summary>
        public static void GroundWeather_Select(RecompContext ctx)
        {
            // Entry R14 with the Thumb bit cleared; the exit path compares against it to tell a
            // plain return from a jump elsewhere.
            uint functionStart = ctx.R14 & 0xFFFFFFFE;
            Cycles += 4 + ROMFetch(7, 3, 2, 3, 1);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint stack = ctx.R13;
            uint frame = stack - 20;
            // Frame layout: R4 at +0, R5 at +4, R6 at +8, R7 at +12, R14 at +16; the exit path
            // reads them back in the same order.
            Write32(frame, ctx.R4);
            Write32(frame + 4, ctx.R5);
            Write32(frame + 8, ctx.R6);
            Write32(frame + 12, ctx.R7);
            Write32(frame + 16, ctx.R14);
            // Reduces the charge for the five stores, since they are one sequential block
            // transfer.
            Cycles -= SequentialSaving(frame, 5);
            ctx.R13 = stack - 20;
            // Shifting left 16 and then arithmetically right 16 sign-extends the low halfword, so
            // 0xFFFF becomes 0xFFFFFFFF (-1) and 0x0005 stays 5.
            ctx.R0 <<= 16;
            ctx.R5 = (uint)((int)ctx.R0 >> 16);
            ctx.R7 = (ctx.R5);
            ctx.R1 = 135362460u;
            // R6 keeps this address across the calls below, so the same structure pointer can be
            // loaded again after each one.
            ctx.R6 = 50338676u;
            ctx.R0 = Word(ctx.R6, 536879104u);
            ctx.R3 = Read8(ctx.R0 + 2, 472521770u);
            ctx.R0 = 0x00000000;
            { uint op1 = ctx.R5; uint op2 = 0x00000000; uint result = op1 + op2; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < op1; ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0; ctx.R2 = result; }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134897513u;
            Log(ctx);
            // After each call, if unwinding is in progress and cannot resume at the given point,
            // this routine exits at once without its epilogue.
            if (IsUnwinding && !TryResumeAt(134897512u)) return;

            Cycles += ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0x00000000;
            // SetScriptVarValue gets R0 = 0, R1 = 27 and the sign-extended input in R2.
            ctx.R1 = 27u;
            { uint op1 = ctx.R5; uint op2 = 0x00000000; uint result = op1 + op2; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < op1; ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0; ctx.R2 = result; }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134897523u;
            SetScriptVarValue(ctx);
            if (IsUnwinding && !TryResumeAt(134897522u)) return;

            Cycles += 2 + ROMFetch(1, 1, 2, 1, 1);
            ctx.R0 = Word(ctx.R6, 2147844101u);
            ctx.R4 = 0x00000000;
            // Stores the input as the structure's first halfword; sub_80A60C4 and the jump-table
            // read further down load it from there.
            Write16(ctx.R0, (ushort)(ctx.R5));
            ctx.R0 = Read8(ctx.R0 + 2, 3506491648u);
            { uint op1 = ctx.R0; uint op2 = 0x00000000; uint result = op1 - op2; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = op1 >= op2; ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0; }
            // A zero byte at offset 2 skips all further work and goes straight to the epilogue.
            if (!ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0x00000001;
                // 0 - 1 wraps to 0xFFFFFFFF, which is the input sign-extended to -1 in the
                // comparison below.
                ctx.R0 = (0u - ctx.R0);
                { uint op1 = ctx.R5; uint op2 = ctx.R0; uint result = op1 - op2; ctx.Z = result == 0; }
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Cycles += 4 + ROMFetch(3, 2, 4, 1, 3);
                    // R5 becomes the address of a 4-byte record for this input: for input 3 it is
                    // 12 + 135390708. Its halfword at +2 becomes sub_80A2FBC's R1, and its
                    // halfword at +0 is tested in the 134897816 case.
                    ctx.R1 = ctx.R7 << 2;
                    ctx.R0 = 135390708u;
                    { uint op1 = ctx.R1; uint op2 = ctx.R0; uint result = op1 + op2; ctx.C = result < op1; ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0; ctx.R5 = result; }
                    ctx.R0 = 50338680u;
                    ctx.R0 = Word(ctx.R0, 1588158121u);
                    uint num = 2u;
                    ctx.N = (int)num < 0;
                    ctx.Z = num == 0;
                    ctx.R2 = num;
                    ctx.R1 = SignedHalfword(ctx.R5 + ctx.R2, 4161140741u);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134897587u;
                    sub_80A2FBC(ctx);
                    if (IsUnwinding && !TryResumeAt(134897586u)) return;

                    Cycles += 2 + ROMFetch(1, 0, 2, 8, 2);
                    // R4 is still 0 from before the call, so these stores clear eight words at
                    // offsets 4 to 32; this relies on the callee keeping R4, as R4 is callee-saved
                    // in the ARM calling convention.
                    ctx.R0 = Word(ctx.R6, 1619288196u);
                    Write32(ctx.R0 + 4, ctx.R4);
                    Write32(ctx.R0 + 8, ctx.R4);
                    Write32(ctx.R0 + 12, ctx.R4);
                    Write32(ctx.R0 + 16, ctx.R4);
                    Write32(ctx.R0 + 32, ctx.R4);
                    Write32(ctx.R0 + 28, ctx.R4);
                    Write32(ctx.R0 + 24, ctx.R4);
                    Write32(ctx.R0 + 20, ctx.R4);
                    ctx.R1 = 0u;
                    // The index is the structure's first halfword, which holds the input stored
                    // above unless the callee changed it.
                    ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 3630553189u);
                    uint num2 = ctx.R0;
                    uint num3 = 15u;
                    uint result2 = num2 - num3;
                    ctx.Z = result2 == 0;
                    ctx.C = num2 >= num3;
                    uint destination = 0u;
                    uint target = 134897816u;
                    // Unsigned greater than 15 takes the fallback target. A negative index such as
                    // -2 is 0xFFFFFFFE as a uint, so it also lands there; 0 to 15 inclusive use
                    // the table.
                    if (ctx.C && ctx.Z == false)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += 2 + ROMFetch(2, 1, 2, 0, 2);
                        // Each table entry is 4 bytes: index 5 reads the word at 134897636 + 20.
                        // Bit 0 of the loaded address is cleared before matching.
                        ctx.R0 = ctx.R0 << 2;
                        ctx.R1 = 134897636u;
                        uint tableOffset = ctx.R0;
                        uint tableBase = ctx.R1;
                        uint entry = tableOffset + tableBase;
                        ctx.C = entry < tableOffset;
                        ctx.V = (int)((tableOffset ^ entry) & (tableBase ^ entry)) < 0;
                        ctx.R0 = entry;
                        ctx.R0 = Word(ctx.R0, 0u);
                        destination = ctx.R0;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        target = destination & 0xFFFFFFFE;
                    }

                    // Each case leaves the target address in R1 and the halfword to write in R2;
                    // the write happens after the switch.
                    switch (target)
                    {
                        // This case and the two others that call sub_80A3BB0 pass the word at
                        // 50338680 in R0 and 1 in R1 before picking their value.
                        case 134897700u:
                        {
                            Cycles += 2 + ROMFetch(3, 1, 1, 1, 1);
                            ctx.R0 = 50338680u;
                            ctx.R0 = Word(ctx.R0, 4160616445u);
                            uint value = 1u;
                            ctx.N = (int)value < 0;
                            ctx.Z = value == 0;
                            ctx.R1 = value;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134897711u;
                            sub_80A3BB0(ctx);
                            if (IsUnwinding && !TryResumeAt(134897710u)) return;

                            Cycles += 2 + ROMFetch(2, 2, 1, 1, 1);
                            ctx.R1 = 33713742u;
                            ctx.R2 = 1036u;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        case 134897728u:
                        {
                            Cycles += 2 + ROMFetch(2, 2, 1, 1, 1);
                            ctx.R1 = 33713742u;
                            ctx.R2 = 2056u;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        case 134897744u:
                        {
                            Cycles += 2 + ROMFetch(3, 1, 1, 1, 1);
                            ctx.R0 = 50338680u;
                            ctx.R0 = Word(ctx.R0, 4160616445u);
                            uint value = 1u;
                            ctx.N = (int)value < 0;
                            ctx.Z = value == 0;
                            ctx.R1 = value;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134897755u;
                            sub_80A3BB0(ctx);
                            if (IsUnwinding && !TryResumeAt(134897754u)) return;

                            Cycles += 2 + ROMFetch(2, 2, 1, 1, 1);
                            ctx.R1 = 33713742u;
                            ctx.R2 = 4112u;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        case 134897772u:
                        {
                            Cycles += 2 + ROMFetch(3, 1, 1, 1, 1);
                            ctx.R0 = 50338680u;
                            ctx.R0 = Word(ctx.R0, 4160616445u);
                            uint value = 1u;
                            ctx.N = (int)value < 0;
                            ctx.Z = value == 0;
                            ctx.R1 = value;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134897783u;
                            sub_80A3BB0(ctx);
                            if (IsUnwinding && !TryResumeAt(134897782u)) return;

                            Cycles += 2 + ROMFetch(2, 2, 1, 1, 1);
                            ctx.R1 = 33713742u;
                            ctx.R2 = 1036u;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        case 134897800u:
                        {
                            Cycles += 2 + ROMFetch(2, 2, 1, 1, 1);
                            ctx.R1 = 33713742u;
                            ctx.R2 = 4112u;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        case 134897816u:
                        {
                            Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                            ctx.R1 = 0u;
                            // Reads the halfword at +0 of the record chosen earlier through R5;
                            // only a value of exactly 1 triggers the sub_80A3BB0 call.
                            ctx.R0 = SignedHalfword(ctx.R5 + ctx.R1, 3506753796u);
                            uint num4 = ctx.R0;
                            uint num5 = 1u;
                            uint result3 = num4 - num5;
                            ctx.Z = result3 == 0;
                            ctx.C = num4 >= num5;
                            ctx.V = (int)((num4 ^ num5) & (num4 ^ result3)) < 0;
                            if (ctx.Z == false)
                            {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Cycles += 2 + ROMFetch(3, 1, 1, 1, 1);
                                ctx.R0 = 50338680u;
                                ctx.R0 = Word(ctx.R0, 4160616445u);
                                uint value = 1u;
                                ctx.N = (int)value < 0;
                                ctx.Z = value == 0;
                                ctx.R1 = value;
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134897835u;
                                sub_80A3BB0(ctx);
                                if (IsUnwinding && !TryResumeAt(134897834u)) return;
                            }
                            Cycles += 1 + ROMFetch(2, 1, 1, 0, 1);
                            ctx.R1 = 33713742u;
                            ctx.R2 = 128u;
                            // 128 << 5 gives 4096 for this path, against 1036, 2056 or 4112 in the
                            // table cases.
                            ctx.R2 = ctx.R2 << 5;
                            break;
                        }
                        default:
                            // A table entry that matches none of the known cases stops execution
                            // with an error naming the table's address and the loaded destination.
                            throw SwitchError("GroundWeather_Select", 134897620u, destination);
                    }

                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    { uint op1 = ctx.R2; uint op2 = 0u; uint result = op1 + op2; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < op1; ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0; ctx.R0 = result; }
                    // Writes the chosen value as a 16-bit store; the flag-setting copy into R0
                    // does not change the value.
                    Write16(ctx.R1, (ushort)ctx.R0);
                }
                else
                {
                    Cycles += 2 + ROMFetch(3, 1, 1, 1, 1);
                    ctx.R0 = 50338680u;
                    // When the input is -1 there is no table lookup; sub_80A2FBC gets R0 = the
                    // word at 50338680 and R1 = -1, and no halfword is written afterwards.
                    ctx.R0 = Word(ctx.R0, 4160616445u);
                    { uint op1 = ctx.R5; uint op2 = 0x00000000; uint result = op1 + op2; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < op1; ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0; ctx.R1 = result; }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134897555u;
                    sub_80A2FBC(ctx);
                    if (IsUnwinding && !TryResumeAt(134897554u)) return;

                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
            }
            else
            {
                // Only cycle costs for the branch to the shared epilogue are added here.
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }

            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            uint popStack = ctx.R13;
            uint popBase = popStack;
            ctx.R4 = Read32(popBase, 1191200512u);
            ctx.R5 = Read32(popBase + 4, 1191200512u);
            ctx.R6 = Read32(popBase + 8, 1191200512u);
            ctx.R7 = Read32(popBase + 12, 1191200512u);
            // Reduces the charge for the four loads as one sequential transfer, like the prologue.
            Cycles -= SequentialSaving(popBase, 4);
            ctx.R13 = popStack + 16;
            uint ret = ctx.R13;
            // The saved R14 slot at frame +16 is popped into R0 and used as the exit address, so
            // R0 does not hold a result on return.
            ctx.R0 = Read32(ret, 0u);
            ctx.R13 = ret + 4;
            uint destination2 = ctx.R0;
            Cycles += JumpCycles(destination2, (destination2 & 1) != 0);
            // A match with entry R14 means a plain return to the caller. An address inside this
            // routine's own range is treated as an error, and any other address is handed to
            // IndirectJump.
            if ((destination2 & 0xFFFFFFFE) != functionStart)
            {
                if ((destination2 & 0xFFFFFFFE) >= 134897490 && (destination2 & 0xFFFFFFFE) < 134897860) throw JumpError("GroundWeather_Select", 134897848u, destination2);
                IndirectJump(ctx, destination2);
                return;
            }
        }

        /// <summary>
        /// Returns in R0 the sign-extended first halfword of the structure pointed to by the word
        /// at 50338676, which GroundWeather_Select fills with its input. R1 is left as 0.
        /// </summary>
        public static void sub_80A60C4(RecompContext ctx)
        {
            uint functionStart = ctx.R14 & 0xFFFFFFFE;
            Cycles += 3 + ROMFetch(1, 1, 2, 1, 2);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            ctx.R0 = 50338676u;
            ctx.R0 = Word(ctx.R0, 1581276736u);
            uint num = 0u;
            ctx.N = (int)(0xffffffff & num) < 0;
            ctx.Z = (num == 0);
            ctx.R1 = num;
            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 0u);
            // Returns through R14 unchanged, so it has no stack frame and changes only R0, R1 and
            // the N and Z flags.
            uint destination = ctx.R14;
            Cycles += JumpCycles(destination, (destination & 1) != 0);
            if ((destination & 0xFFFFFFFE) != functionStart)
            {
                // Jumps into this routine's own few bytes are errors; other non-return addresses
                // go to IndirectJump.
                if ((destination & 0xFFFFFFFE) >= 134897862 && (destination & 0xFFFFFFFE) < 134897876) throw JumpError("sub_80A60C4", 134897868u, destination);
                IndirectJump(ctx, destination);
                return;
            }
        }

        /// <summary>
        /// Does nothing except add the fetch cost, check events and return through R14.
        /// </summary>
        public static void nullsub_123(RecompContext ctx)
        {
            uint functionStart = ctx.R14 & 0xFFFFFFFE;
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint destination = ctx.R14;

            Cycles += JumpCycles(destination, (destination & 1) != 0);
            if ((destination & 0xFFFFFFFE) != functionStart)
            {
                IndirectJump(ctx, destination);
                return;
            }
        }
    }
}
