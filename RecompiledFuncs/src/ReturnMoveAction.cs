/*
 * Move handlers for a game engine that emulates a 32-bit register CPU. Each method works on the
 * registers, flags and stack held in a RecompContext and charges every step to the shared
 * Scheduler cycle count. Each one saves the registers it uses on the emulated stack and puts its
 * arguments into low registers. It calls helper methods through Funcs, sets R14 to a link value
 * before each call and leaves its result in R0. It then restores the saved registers and pops a
 * return address. When that address is the caller's, the method returns normally; otherwise it is
 * sent to IndirectJump. After every helper call, if IsUnwinding is set and TryResumeAt fails, the
 * method returns at once and skips the rest.
 */
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static AGBModern.Memory;
using AGBModern;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Takes R0 to R3 as arguments. It looks up a value for the actor in a table, gets the
            /// move type and exit reason, and calls sub_806F370_Async with these. It returns 1 in
            /// R0 when the local result byte was zero after that call, and 0 otherwise.
            /// </summary>
            public static void ReturnMoveAction(RecompContext ctx)
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0x9, 0x3, 0x4 | 0x1, 0x0, 0x3);
                // The caller's return address with bit 0 cleared; the address popped at exit is
                // compared with it to decide between a plain return and IndirectJump.
                uint tpc = (ctx.R14 & 0xfffffffe);
                // Pending scheduler events run before any work once the cycle count reaches
                // NextEvent.
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    HandleEvents(ctx);
                // Pushes R4 to R7 and R14 as five words below the stack pointer, the lowest
                // address holding R4.
                uint sp = ctx.R13;
                Write32(sp - 20, ctx.R4);
                Write32(sp - 16, ctx.R5);
                Write32(sp - 12, ctx.R6);
                Write32(sp - 8, ctx.R7);
                Write32(sp - 4, ctx.R14);
                // The five stores are sequential, so a cycle credit is given back after the fetch
                // cost charged above.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp - 20, 5);
                ctx.R13 = sp - 20;
                // R8 to R10 are saved by copying them into R5 to R7 and pushing those three words,
                // because they are also restored through low registers at exit.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                sp = ctx.R13;
                Write32(sp - 12, ctx.R5);
                Write32(sp - 8, ctx.R6);
                Write32(sp - 4, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp - 12, 3);
                ctx.R13 = sp - 12;
                // Reserves 28 bytes of locals: offsets 0 to 20 hold the six stacked arguments for
                // sub_806F370_Async, and offset 24 holds the byte that becomes the result.
                ctx.R13 -= 28;
                // The incoming arguments are moved into registers that survive calls: R0 into R10,
                // R1 into R9, R2 into R5, R3 into R8.
                ctx.R10 = ctx.R0;
                ctx.R9 = ctx.R1;
                ctx.R5 = ctx.R2;
                ctx.R8 = ctx.R3;
                // R1 gets the word at offset 112 of the record in R0; offset 12 of that pointed-to
                // block is the signed key searched for below.
                ctx.R1 = Word(ctx.R0 + 112);
                // R6 holds the looked-up value, with a default of 1 used when the search finds
                // nothing.
                ctx.R6 = 1;
                ctx.R2 = 0;
                ctx.R4 = 135222716;
                ctx.R3 = 0;
                // Reads the first signed halfword key of the table, whose entries are 4 bytes
                // each: a key at +0 and a value at +2.
                ctx.R0 = SignedHalfword(ctx.R4 + ctx.R3);
                {
                    uint left = ctx.R0;
                    uint right = 0;
                    uint result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                }
                // N != V after subtracting 0 means the first key is negative, which ends the
                // table, so the search is skipped and R6 stays 1.
                if (ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0x2, 0x1, 0x1, 0x0, 0x2);
                    ctx.R7 = 12;
                    // The signed halfword at offset 12 of the block loaded above is the value to
                    // search for.
                    ctx.R3 = SignedHalfword(ctx.R1 + ctx.R7);
                    ctx.R1 = ctx.R4;
                    // R1 now walks the table, R2 counts entries from 0, and R4 holds the bound
                    // 998.
                    ctx.R4 = 998;
                    while (true)
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0x2, 0x0, 0x1, 0x0, 0x1);
                        // The loop checks for scheduler events on each pass, so a long scan still
                        // lets events run.
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                            HandleEvents(ctx);
                        ctx.R7 = 0;
                        ctx.R0 = SignedHalfword(ctx.R1 + ctx.R7);
                        {
                            uint left = ctx.R3;
                            uint right = ctx.R0;
                            uint result = left - right;
                            ctx.N = (int)result < 0;
                            ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                        }
                        // N == V means the searched value is greater than or equal to this key, so
                        // the scan moves on. The first key that is strictly greater ends the
                        // search.
                        if (ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0x1, 0x0, 0x1, 0x0, 0x1);
                            ctx.R0 = 2;
                            // Takes the value stored at +2 of the matching entry. For example,
                            // with a searched value of 50 and keys 20, 40 and 60, the third entry
                            // matches and its value lands in R6.
                            ctx.R6 = SignedHalfword(ctx.R1 + ctx.R0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }

                        Scheduler.Cycles += CPUTiming.ROMFetch(0x4, 0x0, 0x0, 0x0, 0x0);
                        // Moves to the next 4-byte entry and counts it.
                        ctx.R1 = ctx.R1 + 4;
                        ctx.R2 = ctx.R2 + 1;
                        {
                            uint left = ctx.R2;
                            uint right = ctx.R4;
                            uint result = left - right;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                        }
                        // Ends when the count becomes greater than 998, that is 999, so at most
                        // 999 entries are checked. R6 keeps its default of 1.
                        if (!ctx.Z && ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                            break;
                        }

                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0x2, 0x0, 0x1, 0x0, 0x1);
                        ctx.R7 = 0;
                        ctx.R0 = SignedHalfword(ctx.R1 + ctx.R7);
                        {
                            uint left = ctx.R0;
                            uint right = 0;
                            uint result = left - right;
                            ctx.N = (int)result < 0;
                            ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                        }
                        // A negative key marks the end of the table, so the loop stops here and R6
                        // keeps its default.
                        if (ctx.N != ctx.V)
                        {
                            break;
                        }

                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }

                // Adding zero copies R5, the caller's third argument, into R0 and sets all four
                // flags from it.
                Scheduler.Cycles += CPUTiming.ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                {
                    uint left = ctx.R5;
                    uint right = 0;
                    uint result = left + right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < left;
                    ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                    ctx.R0 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                // The link value is the resume address used just below with bit 0 set: 134578359
                // is 0x80580B7.
                ctx.R14 = 134578359;
                Funcs.GetMoveType(ctx);
                // If an unwind is in progress, execution either continues from the matching resume
                // point or this method returns straight away.
                if (IsUnwinding)
                {
                    if (!TryResumeAt(0x80580b6))
                        return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(0x3 | 0x4, 0x0, 0x0, 0x0, 0x0);
                ctx.R4 = ctx.R0;
                // Shifting left then logically right by 24 keeps only the low byte of the move
                // type. For example, 0x1FF becomes 0xFF.
                ctx.R4 = ctx.R4 << 24;
                ctx.R4 = ctx.R4 >> 24;
                {
                    uint left = ctx.R5;
                    uint right = 0;
                    uint result = left + right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < left;
                    ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                    ctx.R0 = result;
                }
                // GetDungeonExitReasonFromMoveOrItem receives the caller's R2 in R0 and R3 in R1.
                ctx.R1 = ctx.R8;
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                ctx.R14 = 134578373;
                Funcs.GetDungeonExitReasonFromMoveOrItem(ctx);
                if (IsUnwinding)
                {
                    if (!TryResumeAt(0x80580c4))
                        return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(0x8, 0x3, 0x3, 0x3, 0x0);
                // The arithmetic right shift sign-extends the low 16 bits. For example, 0xFFFF
                // becomes 0xFFFFFFFF (-1).
                ctx.R0 = ctx.R0 << 16;
                ctx.R0 = (uint)((int)ctx.R0 >> 16);
                // The six stacked arguments are: a pointer to the local result byte at sp+24, the
                // move type, the exit reason, then 0, 1 and 0.
                ctx.R1 = ctx.R13 + 24;
                Write32(ctx.R13, ctx.R1);
                Write32(ctx.R13 + 4, ctx.R4);
                Write32(ctx.R13 + 8, ctx.R0);
                ctx.R1 = 0;
                Write32(ctx.R13 + 12, ctx.R1);
                ctx.R0 = 1;
                Write32(ctx.R13 + 16, ctx.R0);
                Write32(ctx.R13 + 20, ctx.R1);
                ctx.R0 = ctx.R10;
                ctx.R1 = ctx.R9;
                {
                    // The register arguments are the caller's R0 and R1, the looked-up table value
                    // in R2, and 1 in R3.
                    uint left = ctx.R6;
                    uint right = 0;
                    uint result = left + right;
                    ctx.C = result < left;
                    ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                    ctx.R2 = result;
                }
                {
                    uint value = 1;
                    ctx.N = (int)value < 0;
                    ctx.Z = value == 0;
                    ctx.R3 = value;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                ctx.R14 = 134578407;
                Funcs.sub_806F370_Async(ctx);
                if (IsUnwinding)
                {
                    if (!TryResumeAt(0x80580e6))
                        return;
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0x4, 0x0, 0x1, 0x0, 0x1);
                // Reads the byte at sp+24 that sub_806F370_Async had a pointer to.
                ctx.R1 = ctx.R13 + 24;
                ctx.R2 = 0;
                ctx.R0 = ctx.R1;
                ctx.R0 = Read8(ctx.R0);
                {
                    uint left = ctx.R0;
                    uint right = 0;
                    uint result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = left >= right;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                }
                // Inverts the byte: zero becomes 1, and any nonzero value becomes 0. R2 starts at
                // 0 and is set to 1 only on the zero path.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    uint value = 1;
                    ctx.N = (int)value < 0;
                    ctx.Z = value == 0;
                    ctx.R2 = value;
                }

                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(0x2, 0x1, 0x4, 0x1, 0x3);
                // The inverted byte is written back and read again, so the return value in R0 is
                // that 0 or 1.
                Write8(ctx.R1, (byte)ctx.R2);
                ctx.R0 = ctx.R13 + 24;
                ctx.R0 = Read8(ctx.R0);
                // Releases the 28 bytes of locals, then pops the three words saved from R8 to R10.
                ctx.R13 = ctx.R13 + 28;
                var sp143 = ctx.R13;
                ctx.R3 = Read32(sp143);
                ctx.R4 = Read32(sp143 + 4);
                ctx.R5 = Read32(sp143 + 8);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp143, 3);
                ctx.R13 = sp143 + 12;
                // R8 to R10 get back the caller's values through R3 to R5, in the same order as
                // they were pushed.
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                var sp147 = ctx.R13;
                ctx.R4 = Read32(sp147);
                ctx.R5 = Read32(sp147 + 4);
                ctx.R6 = Read32(sp147 + 8);
                ctx.R7 = Read32(sp147 + 12);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp147, 4);
                ctx.R13 = sp147 + 16;
                var sp151 = ctx.R13;
                ctx.R1 = Read32(sp151);
                ctx.R13 = sp151 + 4;
                // The last popped word is the return address, which goes through R1 so that R0
                // keeps the result.
                uint nextAddr3 = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(nextAddr3, (nextAddr3 & 1) != 0);
                // A popped address that differs from the one saved at entry is sent on through
                // IndirectJump.
                if ((nextAddr3 & ~1u) != tpc)
                {
                    // If the target lies within the span of this method's own resume addresses,
                    // JumpError is thrown instead of dispatching.
                    if ((nextAddr3 & ~1u) is >= 134578270 and <= 134578441)
                        throw JumpError("ReturnMoveAction", 134578440, nextAddr3);
                    IndirectJump(ctx, nextAddr3);
                }
            }

            /// <summary>
            /// Takes R0 and R1. It shows a message once, then uses a byte flag at offset 244 of a
            /// linked block to pick one of two message words for
            /// TryDisplayDungeonLoggableMessage3_Async. It returns 1 only when that flag was clear
            /// and this call set it, and 0 otherwise.
            /// </summary>
            public static void GrudgeMoveAction(RecompContext ctx)
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0x5, 0x2, 0x2, 0x1, 0x1);
                uint tpc = (ctx.R14 & 0xfffffffe);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    HandleEvents(ctx);
                uint sp = ctx.R13;
                Write32(sp - 20, ctx.R4);
                Write32(sp - 16, ctx.R5);
                Write32(sp - 12, ctx.R6);
                Write32(sp - 8, ctx.R7);
                Write32(sp - 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp - 20, 5);
                ctx.R13 = sp - 20;
                // The caller's R0 is kept in R6 and R1 in R5. The flag-setting add only serves as
                // a copy here.
                ctx.R6 = ctx.R0;
                {
                    uint left = ctx.R1;
                    uint right = 0;
                    uint result = left + right;
                    ctx.C = result < left;
                    ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                    ctx.R5 = result;
                }
                // R7 holds the result and stays 0 unless the flag is set below.
                ctx.R7 = 0;
                // R4 gets the pointer stored at offset 112 of the R1 record; the flag byte is at
                // offset 244 of the block it points to.
                ctx.R4 = Word(ctx.R5 + 112);
                // SubstitutePlaceholderStringTags gets this constant in R0, the caller's R1 still
                // in R1, and 0 in R2.
                ctx.R0 = 33742824;
                {
                    uint value = 0;
                    ctx.N = (int)value < 0;
                    ctx.Z = value == 0;
                    ctx.R2 = value;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134578463;
                Funcs.SubstitutePlaceholderStringTags(ctx);
                if (IsUnwinding)
                {
                    if (!TryResumeAt(0x805811e))
                        return;
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0x2, 0x0, 0x1, 0x0, 0x1);
                // R4 now points at the flag byte. Its value selects which message word is loaded.
                ctx.R4 = ctx.R4 + 244;
                ctx.R0 = Read8(ctx.R4);
                ctx.Z = ctx.R0 == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0x4, 0x1, 0x1, 0x1, 0x1);
                    // The flag was already set, so the message word is read from this address, the
                    // result stays 0 and the flag is left unchanged.
                    ctx.R0 = 135254708;
                    ctx.R2 = Word(ctx.R0);
                    ctx.R0 = ctx.R6;
                    {
                        uint left = ctx.R5;
                        uint right = 0;
                        uint result = left + right;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < left;
                        ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                        ctx.R1 = result;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    ctx.R14 = 134578483;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (IsUnwinding)
                    {
                        if (!TryResumeAt(0x8058132))
                            return;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0x5, 0x2, 0x2, 0x1, 0x1);
                    // The flag was clear, so it is set to 1 before the message. A later call on
                    // the same block therefore takes the other branch.
                    ctx.R0 = 1;
                    Write8(ctx.R4, (byte)ctx.R0);
                    ctx.R7 = 1;
                    ctx.R0 = 135254676;
                    ctx.R2 = Word(ctx.R0);
                    ctx.R0 = ctx.R6;
                    {
                        uint left = ctx.R5;
                        uint right = 0;
                        uint result = left + right;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < left;
                        ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                        ctx.R1 = result;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    ctx.R14 = 134578511;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (IsUnwinding)
                    {
                        if (!TryResumeAt(0x805814e))
                            return;
                    }
                }

                // R0 gets R7, so the method returns 1 only from the branch that set the flag.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0x1, 0x0, 0x1, 0x1, 0x1);
                {
                    uint left = ctx.R7;
                    uint right = 0;
                    uint result = left + right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < left;
                    ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                    ctx.R0 = result;
                }
                // Pops R4 to R7 and then the return address, in the reverse order of the entry
                // push.
                var sp188 = ctx.R13;
                ctx.R4 = Read32(sp188);
                ctx.R5 = Read32(sp188 + 4);
                ctx.R6 = Read32(sp188 + 8);
                ctx.R7 = Read32(sp188 + 12);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp188, 4);
                ctx.R13 = sp188 + 16;
                var sp192 = ctx.R13;
                ctx.R1 = Read32(sp192);
                ctx.R13 = sp192 + 4;
                uint nextAddr3 = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(nextAddr3, (nextAddr3 & 1) != 0);
                if ((nextAddr3 & ~1u) != tpc)
                {
                    // A return target within this method's own address span throws JumpError; any
                    // other target is sent to IndirectJump.
                    if ((nextAddr3 & ~1u) is >= 134578446 and <= 134578523)
                        throw JumpError("GrudgeMoveAction", 134578516, nextAddr3);
                    IndirectJump(ctx, nextAddr3);
                }
            }

            /// <summary>
            /// Calls CounterStatusTarget with the caller's R0 and R1 unchanged and 4 in R2, then
            /// always returns 1 in R0.
            /// </summary>
            public static void CounterMoveAction(RecompContext ctx)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(0x2, 0x1, 0x1, 0x0, 0x0);
                uint tpc = (ctx.R14 & 0xfffffffe);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    HandleEvents(ctx);
                // Only the link register is pushed, since no callee-saved register is changed.
                Write32(ctx.R13 - 4, ctx.R14);
                ctx.R13 = ctx.R13 - 4;
                {
                    uint value = 4;
                    ctx.N = (int)value < 0;
                    ctx.Z = value == 0;
                    ctx.R2 = value;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134578533;
                Funcs.CounterStatusTarget(ctx);
                if (IsUnwinding)
                {
                    if (!TryResumeAt(0x8058164))
                        return;
                }

                // The result is fixed at 1 whatever CounterStatusTarget left in R0.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0x1, 0x0, 0x1, 0x0, 0x1);
                {
                    uint value = 1;
                    ctx.N = (int)value < 0;
                    ctx.Z = value == 0;
                    ctx.R0 = value;
                }
                // Pops the saved return address into R1 and handles it the same way as the other
                // methods.
                var sp211 = ctx.R13;
                ctx.R1 = Read32(sp211);
                ctx.R13 = sp211 + 4;
                uint nextAddr3 = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(nextAddr3, (nextAddr3 & 1) != 0);
                if ((nextAddr3 & ~1u) != tpc)
                {
                    if ((nextAddr3 & ~1u) is >= 134578526 and <= 134578537)
                        throw JumpError("CounterMoveAction", 134578536, nextAddr3);
                    IndirectJump(ctx, nextAddr3);
                }
            }

            /// <summary>
            /// Takes R0 to R3. It sends the thawed message, runs the damaging move, and on a
            /// nonzero result may apply a burn. It returns 1 in R0 when HandleDamagingMove returned
            /// nonzero, and 0 otherwise.
            /// </summary>
            public static void FlameWheelMoveAction(RecompContext ctx)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(0x9, 0x2, 0x2, 0x0, 0x0);
                uint tpc = (ctx.R14 & 0xfffffffe);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    HandleEvents(ctx);
                uint sp = ctx.R13;
                Write32(sp - 20, ctx.R4);
                Write32(sp - 16, ctx.R5);
                Write32(sp - 12, ctx.R6);
                Write32(sp - 8, ctx.R7);
                Write32(sp - 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp - 20, 5);
                ctx.R13 = sp - 20;
                // After R4 to R7 and R14 are pushed, R8 is pushed through R7, and 4 more bytes are
                // reserved for one stacked argument.
                ctx.R7 = ctx.R8;
                sp = ctx.R13;
                Write32(sp - 4, ctx.R7);
                ctx.R13 = sp - 4;
                ctx.R13 = ctx.R13 - 4;
                // The caller's R0 to R3 are moved into R6, R7, R5 and R4 so they survive the calls
                // below.
                ctx.R6 = ctx.R0;
                ctx.R7 = ctx.R1;
                ctx.R5 = ctx.R2;
                ctx.R4 = ctx.R3;
                ctx.R0 = 0;
                // R8 holds the result and starts at 0.
                ctx.R8 = ctx.R0;
                {
                    uint left = ctx.R6;
                    uint right = 0;
                    uint result = left + right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < left;
                    ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                    ctx.R0 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                ctx.R14 = 134578567;
                // SendThawedMessage gets the caller's R0, and R1 still holds the caller's R1.
                Funcs.SendThawedMessage(ctx);
                if (IsUnwinding)
                {
                    if (!TryResumeAt(0x8058186))
                        return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(0x6, 0x1, 0x1, 0x0, 0x0);
                // R3 = 128 << 1 = 256, passed as the fourth register argument.
                ctx.R3 = 128;
                ctx.R3 = ctx.R3 << 1;
                // The caller's R3 is stored at the stack top as the fifth argument of
                // HandleDamagingMove.
                Write32(ctx.R13, ctx.R4);
                ctx.R0 = ctx.R6;
                ctx.R1 = ctx.R7;
                {
                    uint left = ctx.R5;
                    uint right = 0;
                    uint result = left + right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < left;
                    ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                    ctx.R2 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                ctx.R14 = 134578583;
                Funcs.HandleDamagingMove(ctx);
                if (IsUnwinding)
                {
                    if (!TryResumeAt(0x8058196))
                        return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(0x2, 0x0, 0x0, 0x0, 0x0);
                {
                    uint left = ctx.R0;
                    uint right = 0;
                    uint result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = left >= right;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                }
                // A zero result from HandleDamagingMove skips the burn check, and the method
                // returns 0.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0x6, 0x1, 0x2, 0x0, 0x2);
                    ctx.R1 = 1;
                    // R8 = 1 records that the move returned nonzero; this is the return value
                    // whether or not a burn follows.
                    ctx.R8 = ctx.R1;
                    ctx.R0 = 135220664;
                    ctx.R1 = 0;
                    // The signed halfword at this address is passed in R2 to sub_805727C, with the
                    // caller's R0 and R1 in R0 and R1.
                    ctx.R2 = SignedHalfword(ctx.R0 + ctx.R1);
                    ctx.R0 = ctx.R6;
                    {
                        uint left = ctx.R7;
                        uint right = 0;
                        uint result = left + right;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < left;
                        ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                        ctx.R1 = result;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    ctx.R14 = 134578605;
                    Funcs.sub_805727C(ctx);
                    if (IsUnwinding)
                    {
                        if (!TryResumeAt(0x80581ac))
                            return;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                    // Only the low byte of the result counts: shifting left by 24 and testing for
                    // zero ignores the higher bits. For example, 0x100 counts as false.
                    ctx.R0 = ctx.R0 << 24;
                    {
                        uint left = ctx.R0;
                        uint right = 0;
                        uint result = left - right;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = left >= right;
                        ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                    }
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(0x6, 0x0, 0x0, 0x0, 0x0);
                        ctx.R0 = ctx.R6;
                        {
                            uint left = ctx.R7;
                            uint right = 0;
                            uint result = left + right;
                            ctx.C = result < left;
                            ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                            ctx.R1 = result;
                        }
                        // BurnedStatusTarget is called with the caller's R0 and R1, and with 0 in
                        // both R2 and R3.
                        ctx.R2 = 0;
                        {
                            uint value = 0;
                            ctx.N = (int)value < 0;
                            ctx.Z = value == 0;
                            ctx.R3 = value;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                        ctx.R14 = 134578623;
                        Funcs.BurnedStatusTarget(ctx);
                        if (IsUnwinding)
                        {
                            if (!TryResumeAt(0x80581be))
                                return;
                        }
                    }
                }

                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0x2, 0x0, 0x2, 0x1, 0x2);
                // The result is copied to R0 before the registers are restored.
                ctx.R0 = ctx.R8;
                // Frees the 4-byte argument slot, then pops the saved R8 through R3.
                ctx.R13 = ctx.R13 + 4;
                var sp272 = ctx.R13;
                ctx.R3 = Read32(sp272);
                ctx.R13 = sp272 + 4;
                ctx.R8 = ctx.R3;
                var sp278 = ctx.R13;
                ctx.R4 = Read32(sp278);
                ctx.R5 = Read32(sp278 + 4);
                ctx.R6 = Read32(sp278 + 8);
                ctx.R7 = Read32(sp278 + 12);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp278, 4);
                ctx.R13 = sp278 + 16;
                var sp282 = ctx.R13;
                ctx.R1 = Read32(sp282);
                ctx.R13 = sp282 + 4;
                uint nextAddr3 = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(nextAddr3, (nextAddr3 & 1) != 0);
                // Returns like the other methods: a matching address returns normally, one inside
                // this method's span throws JumpError, and any other address goes to IndirectJump.
                if ((nextAddr3 & ~1u) != tpc)
                {
                    if ((nextAddr3 & ~1u) is >= 134578542 and <= 134578639)
                        throw JumpError("FlameWheelMoveAction", 134578634, nextAddr3);
                    IndirectJump(ctx, nextAddr3);
                }
            }
        }
    }
}
