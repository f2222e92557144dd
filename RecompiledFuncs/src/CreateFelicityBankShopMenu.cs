/*
 * Three menu routines work on a shared structure whose address is read from the RAM word at
 * 0x203B204. They follow ARM register conventions in the context: R0-R3 carry arguments and
 * results, R13 is the stack pointer and R14 the return address. Every step's cost is added to
 * Scheduler.Cycles. CreateFelicityBankShopMenu fills a flag area, writes four value/number records
 * and settles the number kept at offset 16. HandleFelicityBankShopMenu reads a choice through
 * sub_80144A4, stores it at offset 16 and maps it to an UpdateFelicityBankState call.
 * Felicity_DepositMoney acts on sub_8013BBC's result, and for 3 moves the amount at offset 100
 * between two counters.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Keeps the number at structure offset 16 if it belongs to a record whose halfword
            /// flag (offset 84 + 2*i) is zero. Otherwise it stores the number of the first record
            /// with a zero flag, and it leaves offset 16 as is when every flag is nonzero. Example:
            /// with offset 16 = 3 and flags 0,0,5,0, record 1 (number 3, flag 0) matches and
            /// nothing is written. With flags 0,5,0,0, the first pass finds no match and the second
            /// pass stores record 0's number 2.
            /// </summary>
            public static void CreateFelicityBankShopMenu(RecompContext ctx)
            {
                // The caller's return address with its low mode bit cleared; the exit compares the
                // popped return address with it to tell a plain return from a jump elsewhere.
                uint outerReturnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 2, 0);
                // Lets scheduled events run as soon as the running cycle count reaches
                // Scheduler.NextEvent, before the routine touches memory.
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                {
                    // Pushes R4-R7 and R14 as five words below R13, lowest register at the lowest
                    // address. The exit pops them in the same layout, with R14 last. The
                    // SequentialSaving amount for the five consecutive stores is then subtracted
                    // from the cycle count.
                    uint __addr = ctx.R13 - 20;
                    Memory.Write32(__addr, ctx.R4);
                    Memory.Write32(__addr + 4, ctx.R5);
                    Memory.Write32(__addr + 8, ctx.R6);
                    Memory.Write32(__addr + 12, ctx.R7);
                    Memory.Write32(__addr + 16, ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 5);
                    ctx.R13 = ctx.R13 - 20;
                }
                // R4 holds the address of the pointer word, not the pointer itself. The pointer is
                // read through it again after the MemoryFill16 call, and R4 is saved on entry
                // because the code relies on it across that call.
                ctx.R4 = 0x203B204u;
                ctx.R0 = Loads.Word(ctx.R4, 0x21002100u);
                {
                    // R0 = structure + 84, the start of the halfword flag area the two passes
                    // below read; a structure at 0x2001000 gives 0x2001054.
                    uint __left = ctx.R0;
                    uint __right = 84u;
                    uint __res = __left + __right;
                    ctx.C = __res < __left;
                    ctx.V = (int)((__left ^ __res) & (__right ^ __res)) < 0;
                    ctx.R0 = __res;
                }
                // Arguments for MemoryFill16: R0 is the destination at offset 84, R1 = 0 and R2 =
                // 16.
                ctx.R1 = 0u;
                {
                    uint __res = 16u;
                    ctx.N = (int)(__res) < 0;
                    ctx.Z = __res == 0u;
                    ctx.R2 = __res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 carries the resume address with its low bit set, as a return address; the
                // unwind check below uses the same address with that bit cleared.
                ctx.R14 = 0x8016911u;
                Funcs.MemoryFill16(ctx);
                // If an unwind is in progress when MemoryFill16 returns, this routine goes on only
                // if Recomp.TryResumeAt accepts this return point. Otherwise it returns at once,
                // skipping the register restore at the exit.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8016910u)) return;
                Scheduler.Cycles += 9 + CPUTiming.ROMFetch(8, 8, 7, 12, 3);
                // The call may change R0-R3, so the structure pointer is read again through R4
                // before the records are written.
                ctx.R3 = Loads.Word(ctx.R4, 0x481B481Bu);
                ctx.R2 = 0u;
                // Builds four 8-byte records starting at offset 20: a word copied from a fixed
                // table address (0x80D4958, 0x80D4964, 0x80D4970, 0x80D4934), then a number. The
                // records get numbers 2, 3, 4 and 1 at offsets 24, 32, 40 and 48; offset 52 gets 0
                // and offset 56 gets 1.
                ctx.R0 = 0x80D4958u;
                ctx.R0 = Loads.Word(ctx.R0, 0x20022002u);
                Memory.Write32(ctx.R3 + 20, ctx.R0);
                ctx.R0 = 2u;
                Memory.Write32(ctx.R3 + 24, ctx.R0);
                ctx.R1 = 1u;
                ctx.R0 = 0x80D4964u;
                ctx.R0 = Loads.Word(ctx.R0, 0x20032003u);
                Memory.Write32(ctx.R3 + 28, ctx.R0);
                ctx.R0 = 3u;
                Memory.Write32(ctx.R3 + 32, ctx.R0);
                ctx.R0 = 0x80D4970u;
                ctx.R0 = Loads.Word(ctx.R0, 0x20042004u);
                Memory.Write32(ctx.R3 + 36, ctx.R0);
                ctx.R0 = 4u;
                Memory.Write32(ctx.R3 + 40, ctx.R0);
                ctx.R0 = 0x80D4934u;
                ctx.R0 = Loads.Word(ctx.R0, 0x63196319u);
                Memory.Write32(ctx.R3 + 44, ctx.R0);
                Memory.Write32(ctx.R3 + 48, ctx.R1);
                // R6 = 4 is the record count that bounds both passes below, and R5 is the record
                // index.
                ctx.R6 = 4u;
                Memory.Write32(ctx.R3 + 52, ctx.R2);
                Memory.Write32(ctx.R3 + 56, ctx.R1);
                ctx.R5 = 0u;
                // R12 keeps the structure pointer, R3 walks the number fields (offset 24 + 8*i)
                // and R2 walks the flags (offset 84 + 2*i) in step.
                ctx.R12 = ctx.R3;
                ctx.R3 = ctx.R3 + 24;
                ctx.R2 = ctx.R12;
                ctx.R2 = ctx.R2 + 84;
                // First pass: looks for a record whose flag is zero and whose number equals the
                // word at offset 16; finding one exits with offset 16 unchanged.
                while (true)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R0 = Loads.Halfword(ctx.R2, 0xD104D104u);
                    {
                        uint __res = ctx.R0;
                        ctx.Z = __res == 0u;
                    }
                    // A nonzero flag skips the record without comparing its number.
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                        ctx.R1 = Loads.Word(ctx.R3, 0x69386938u);
                        // R7 is loaded with the structure pointer to read the current value at
                        // offset 16; only the zero result of the subtraction is used, meaning the
                        // record's number equals it.
                        ctx.R7 = ctx.R12;
                        ctx.R0 = Loads.Word(ctx.R7 + 16, 0xD02CD02Cu);
                        {
                            uint __left = ctx.R1;
                            uint __right = ctx.R0;
                            uint __res = __left - __right;
                            ctx.N = (int)(__res) < 0;
                            ctx.Z = __res == 0;
                            ctx.C = __left >= __right;
                            ctx.V = (int)((__left ^ __right) & (__left ^ __res)) < 0;
                        }
                        // Match: the current selection already names a record with a zero flag, so
                        // nothing is written and the routine exits.
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_0818CCD0;
                        }
                    }
                    // Advances to the next record: number pointer +8, flag pointer +2, index +1.
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R3 = ctx.R3 + 8;
                    ctx.R2 = ctx.R2 + 2;
                    ctx.R5 = ctx.R5 + 1;
                    {
                        uint __left = ctx.R5;
                        uint __right = ctx.R6;
                        uint __res = __left - __right;
                        ctx.N = (int)(__res) < 0;
                        ctx.V = (int)((__left ^ __right) & (__left ^ __res)) < 0;
                    }
                    // N == V after R5 - R6 means R5 >= R6 as signed integers, so the pass ends
                    // after index 3.
                    if (ctx.N == ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // Second pass: no match was found, so offset 16 is set to the number of the first
                // record with a zero flag, scanning from index 0.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R5 = 0u;
                {
                    uint __left = ctx.R5;
                    uint __right = ctx.R6;
                    uint __res = __left - __right;
                    ctx.N = (int)(__res) < 0;
                    ctx.Z = __res == 0;
                    ctx.C = __left >= __right;
                    ctx.V = (int)((__left ^ __right) & (__left ^ __res)) < 0;
                }
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Checks record 0 first, reading its flag at offset 84 through a freshly
                    // loaded structure pointer.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                    ctx.R1 = Loads.Word(ctx.R4, 0x30543054u);
                    ctx.R0 = ctx.R1;
                    ctx.R0 = ctx.R0 + 84;
                    ctx.R0 = Loads.Halfword(ctx.R0, 0xD10DD10Du);
                    {
                        uint __left = ctx.R0;
                        uint __right = 0u;
                        uint __res = __left - __right;
                        ctx.N = (int)(__res) < 0;
                        ctx.Z = __res == 0;
                        ctx.C = __left >= __right;
                        ctx.V = (int)((__left ^ __right) & (__left ^ __res)) < 0;
                    }
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                        // Record 0's flag is zero, so its number at offset 24 (2) becomes the
                        // value at offset 16.
                        ctx.R0 = Loads.Word(ctx.R1 + 24, 0xE01BE01Bu);
                        Memory.Write32(ctx.R1 + 16, ctx.R0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_0818CCD0;
                    }
                    // Checks records 1 to 3 in order; reaching R5 = 4 with every flag nonzero
                    // exits without writing offset 16.
                    while (true)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        ctx.R5 = ctx.R5 + 1;
                        {
                            uint __left = ctx.R5;
                            uint __right = ctx.R6;
                            uint __res = __left - __right;
                            ctx.N = (int)(__res) < 0;
                            ctx.Z = __res == 0;
                            ctx.C = __left >= __right;
                            ctx.V = (int)((__left ^ __right) & (__left ^ __res)) < 0;
                        }
                        if (ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_0818CCD0;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                        // The flag address is structure + 84 + R5*2; for R5 = 2 that is offset 88.
                        ctx.R2 = Loads.Word(ctx.R4, 0x1C111C11u);
                        ctx.R0 = ctx.R5 << 1;
                        ctx.R1 = ctx.R2;
                        ctx.R1 = ctx.R1 + 84;
                        ctx.R1 = ctx.R1 + ctx.R0;
                        ctx.R0 = Loads.Halfword(ctx.R1, 0xD1F4D1F4u);
                        {
                            uint __res = ctx.R0;
                            ctx.Z = __res == 0u;
                        }
                        // A zero flag stops the scan with R5 as the chosen record and R2 still
                        // holding the structure pointer.
                        if (ctx.Z)
                        {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 0, 1, 1);
                    // Reads the chosen record's number at offset 24 + R5*8 (offset 40 for R5 = 2)
                    // and stores it at offset 16.
                    ctx.R0 = ctx.R5 << 3;
                    ctx.R1 = ctx.R2;
                    ctx.R1 = ctx.R1 + 24;
                    {
                        uint __left = ctx.R1;
                        uint __right = ctx.R0;
                        uint __res = __left + __right;
                        ctx.N = (int)(__res) < 0;
                        ctx.Z = __res == 0;
                        ctx.C = __res < __left;
                        ctx.V = (int)((__left ^ __res) & (__right ^ __res)) < 0;
                        ctx.R1 = __res;
                    }
                    ctx.R0 = Loads.Word(ctx.R1, 0xBCF0BCF0u);
                    Memory.Write32(ctx.R2 + 16, ctx.R0);
                }
            // Common exit for every path: pops R4-R7, then pops the saved R14 into R0 and returns
            // through it.
            L_0818CCD0:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                {
                    uint __addr = ctx.R13;
                    ctx.R4 = Memory.Read32(__addr, 0x47004700u);
                    ctx.R5 = Memory.Read32(__addr + 4, 0x47004700u);
                    ctx.R6 = Memory.Read32(__addr + 8, 0x47004700u);
                    ctx.R7 = Memory.Read32(__addr + 12, 0x47004700u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 4);
                    ctx.R13 = ctx.R13 + 16;
                }
                {
                    uint __addr = ctx.R13;
                    // The saved R14 is popped into R0, so R0 carries no result out of this
                    // routine.
                    ctx.R0 = Memory.Read32(__addr, 0xB500B500u);
                    ctx.R13 = ctx.R13 + 4;
                    uint __target = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(__target, (__target & 1u) != 0u);
                    // A popped address equal to the caller's R14 means an ordinary return to the
                    // C# caller; any other target is dispatched through Recomp.IndirectJump.
                    if ((__target & ~1u) != outerReturnAddress)
                    {
                        // Unsigned range check: targets from 0x8016902 to 0x80169BB raise a jump
                        // error. Lower addresses wrap to huge values and fail the test; for
                        // example, 0x8016900 - 0x8016902 = 0xFFFFFFFE, which is not below 0xBA.
                        if ((__target & ~1u) - 0x8016902u < 0xBAu) throw Recomp.JumpError("CreateFelicityBankShopMenu", 0x80169BAu, __target);
                        Recomp.IndirectJump(ctx, __target);
                    }
                    return;
                }
            }

            /// <summary>
            /// Calls sub_80144A4 with the address of a one-word stack slot. When it returns 0, the
            /// slot's value is stored at structure offset 16 and UpdateFelicityBankState is called
            /// with a state chosen from it: 1 gives 4, 2 gives 7, 3 gives 10 and 4 gives 3. Any
            /// other value is still stored but makes no call, and a nonzero result from sub_80144A4
            /// skips both the store and the call.
            /// </summary>
            public static void HandleFelicityBankShopMenu(RecompContext ctx)
            {
                uint outerReturnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                {
                    // Only R14 is saved, since this routine changes none of R4-R7.
                    uint __addr = ctx.R13 - 4;
                    Memory.Write32(__addr, ctx.R14);
                    ctx.R13 = ctx.R13 - 4;
                }
                // Reserves a one-word local slot below the saved R14 and passes its address in R0,
                // so sub_80144A4 can fill it.
                ctx.R13 = ctx.R13 - 4;
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80169C7u;
                Funcs.sub_80144A4(ctx);
                // Same unwind check as around every call here: a refused resume returns
                // immediately, leaving R13 where the routine moved it.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80169C6u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint __left = ctx.R0;
                    uint __right = 0u;
                    uint __res = __left - __right;
                    ctx.N = (int)(__res) < 0;
                    ctx.Z = __res == 0;
                    ctx.C = __left >= __right;
                    ctx.V = (int)((__left ^ __right) & (__left ^ __res)) < 0;
                }
                // A nonzero result skips the slot read and goes straight to the exit.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 1, 1, 4, 1);
                    // The slot value is stored at structure offset 16 before it is classified, so
                    // it is kept even when it matches no case.
                    ctx.R0 = 0x203B204u;
                    ctx.R1 = Loads.Word(ctx.R0, 0x61086108u);
                    ctx.R0 = Loads.Word(ctx.R13, 0x98009800u);
                    Memory.Write32(ctx.R1 + 16, ctx.R0);
                    // Reloads the slot into R0 and tests for 2 first, then splits by signed order:
                    // values above 2 try 3 and 4, values below 2 try 1.
                    ctx.R0 = Loads.Word(ctx.R13, 0xD00CD00Cu);
                    {
                        uint __left = ctx.R0;
                        uint __right = 2u;
                        uint __res = __left - __right;
                        ctx.Z = __res == 0;
                        ctx.C = __left >= __right;
                        ctx.V = (int)((__left ^ __right) & (__left ^ __res)) < 0;
                    }
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint __left = ctx.R0;
                            uint __right = 2u;
                            uint __res = __left - __right;
                            ctx.N = (int)(__res) < 0;
                            ctx.Z = __res == 0;
                            ctx.V = (int)((__left ^ __right) & (__left ^ __res)) < 0;
                        }
                        // Signed greater-than: !Z && N == V after R0 - 2. A slot word with its top
                        // bit set counts as negative and falls to the test for 1, which it fails.
                        if (!ctx.Z && ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            {
                                uint __left = ctx.R0;
                                uint __right = 1u;
                                uint __res = __left - __right;
                                ctx.N = (int)(__res) < 0;
                                ctx.Z = __res == 0;
                                ctx.C = __left >= __right;
                                ctx.V = (int)((__left ^ __right) & (__left ^ __res)) < 0;
                            }
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L_0818CD1E;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_0818CD24;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint __left = ctx.R0;
                            uint __right = 3u;
                            uint __res = __left - __right;
                            ctx.Z = __res == 0;
                            ctx.C = __left >= __right;
                            ctx.V = (int)((__left ^ __right) & (__left ^ __res)) < 0;
                        }
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_0818CD0E;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint __left = ctx.R0;
                            uint __right = 4u;
                            uint __res = __left - __right;
                            ctx.N = (int)(__res) < 0;
                            ctx.Z = __res == 0;
                            ctx.C = __left >= __right;
                            ctx.V = (int)((__left ^ __right) & (__left ^ __res)) < 0;
                        }
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_0818CD16;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_0818CD24;
                    }
                    // Value 2 ends here: R0 = 7 is the argument to UpdateFelicityBankState.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint __res = 7u;
                        ctx.N = (int)(__res) < 0;
                        ctx.Z = __res == 0u;
                        ctx.R0 = __res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80169F9u;
                    Funcs.UpdateFelicityBankState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80169F8u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0818CD24;
                // Value 3: UpdateFelicityBankState with 10.
                L_0818CD0E:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint __res = 10u;
                        ctx.N = (int)(__res) < 0;
                        ctx.Z = __res == 0u;
                        ctx.R0 = __res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8016A01u;
                    Funcs.UpdateFelicityBankState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8016A00u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0818CD24;
                // Value 4: UpdateFelicityBankState with 3.
                L_0818CD16:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint __res = 3u;
                        ctx.N = (int)(__res) < 0;
                        ctx.Z = __res == 0u;
                        ctx.R0 = __res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8016A09u;
                    Funcs.UpdateFelicityBankState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8016A08u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0818CD24;
                // Value 1: UpdateFelicityBankState with 4, then falls through to the exit.
                L_0818CD1E:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint __res = 4u;
                        ctx.N = (int)(__res) < 0;
                        ctx.Z = __res == 0u;
                        ctx.R0 = __res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8016A11u;
                    Funcs.UpdateFelicityBankState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8016A10u)) return;
                }
            // Exit: drops the local slot, then pops the saved R14 into R0 and returns through it.
            L_0818CD24:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R13 = ctx.R13 + 4;
                {
                    uint __addr = ctx.R13;
                    ctx.R0 = Memory.Read32(__addr, 0u);
                    ctx.R13 = ctx.R13 + 4;
                    uint __target = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(__target, (__target & 1u) != 0u);
                    if ((__target & ~1u) != outerReturnAddress)
                    {
                        // Targets from 0x80169BE to 0x8016A15 raise a jump error; other targets
                        // that differ from the caller's return address go to Recomp.IndirectJump.
                        if ((__target & ~1u) - 0x80169BEu < 0x58u) throw Recomp.JumpError("HandleFelicityBankShopMenu", 0x8016A14u, __target);
                        Recomp.IndirectJump(ctx, __target);
                    }
                    return;
                }
            }

            /// <summary>
            /// Passes structure + 100 to sub_8013BBC and branches on its result. A result of 1
            /// calls sub_8016B48 with R0 = 1, and 2 calls UpdateFelicityBankState with 5. A result
            /// of 3 moves the amount and then calls UpdateFelicityBankState with 9. A result of 0,
            /// or any other value, returns without further work.
            /// </summary>
            public static void Felicity_DepositMoney(RecompContext ctx)
            {
                uint outerReturnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 1, 2, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                {
                    // Saves R4 and R14 in eight bytes; R4 keeps the pointer-word address across
                    // the call.
                    uint __addr = ctx.R13 - 8;
                    Memory.Write32(__addr, ctx.R4);
                    Memory.Write32(__addr + 4, ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 2);
                    ctx.R13 = ctx.R13 - 8;
                }
                ctx.R4 = 0x203B204u;
                ctx.R0 = Loads.Word(ctx.R4, 0xF7FDF7FDu);
                {
                    // R0 = structure + 100 is the argument to sub_8013BBC; the word at the same
                    // offset is later read as the amount to move.
                    uint __left = ctx.R0;
                    uint __right = 100u;
                    uint __res = __left + __right;
                    ctx.N = (int)(__res) < 0;
                    ctx.Z = __res == 0;
                    ctx.C = __res < __left;
                    ctx.V = (int)((__left ^ __res) & (__right ^ __res)) < 0;
                    ctx.R0 = __res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8016A25u;
                Funcs.sub_8013BBC(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8016A24u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint __left = ctx.R0;
                    uint __right = 1u;
                    uint __res = __left - __right;
                    ctx.Z = __res == 0;
                    ctx.C = __left >= __right;
                    ctx.V = (int)((__left ^ __right) & (__left ^ __res)) < 0;
                }
                // Result 1 skips the other tests and goes to the sub_8016B48 call.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint __left = ctx.R0;
                        uint __right = 1u;
                        uint __res = __left - __right;
                        ctx.N = (int)(__res) < 0;
                        ctx.Z = __res == 0;
                        ctx.C = __left >= __right;
                        ctx.V = (int)((__left ^ __right) & (__left ^ __res)) < 0;
                    }
                    // Carry clear after R0 - 1 means R0 < 1 unsigned, so only a result of 0 takes
                    // this exit.
                    if (!ctx.C)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_0818CDBC;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint __left = ctx.R0;
                        uint __right = 2u;
                        uint __res = __left - __right;
                        ctx.Z = __res == 0;
                        ctx.C = __left >= __right;
                        ctx.V = (int)((__left ^ __right) & (__left ^ __res)) < 0;
                    }
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_0818CDB4;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint __left = ctx.R0;
                        uint __right = 3u;
                        uint __res = __left - __right;
                        ctx.N = (int)(__res) < 0;
                        ctx.Z = __res == 0;
                        ctx.C = __left >= __right;
                        ctx.V = (int)((__left ^ __right) & (__left ^ __res)) < 0;
                    }
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_0818CD5E;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0818CDBC;
                }
                // Result 1: calls sub_8016B48 with R0 = 1, then exits.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint __res = 1u;
                    ctx.N = (int)(__res) < 0;
                    ctx.Z = __res == 0u;
                    ctx.R0 = __res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8016A43u;
                Funcs.sub_8016B48(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8016A42u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0818CDBC;
            // Result 3 copies the word at structure offset 100 to offset 12. It then adds that
            // amount to the word at offset 612 of the structure whose address is read from
            // 0x203B460, and subtracts it from the word at offset 608 of that same structure.
            L_0818CD5E:
                Scheduler.Cycles += 7 + CPUTiming.ROMFetch(9, 3, 5, 5, 3);
                ctx.R3 = Loads.Word(ctx.R4, 0x60DA60DAu);
                ctx.R2 = Loads.Word(ctx.R3 + 100, 0x480C480Cu);
                Memory.Write32(ctx.R3 + 12, ctx.R2);
                ctx.R0 = 0x203B460u;
                ctx.R0 = Loads.Word(ctx.R0, 0x21992199u);
                ctx.R12 = ctx.R0;
                ctx.R1 = 153u;
                // 153 << 2 = 612 (0x264) is the byte offset of the counter that gains the amount.
                ctx.R1 = ctx.R1 << 2;
                ctx.R1 = ctx.R1 + ctx.R12;
                ctx.R0 = Loads.Word(ctx.R1, 0x60086008u);
                // Plain 32-bit unsigned arithmetic, so the sum wraps rather than saturating.
                ctx.R0 = ctx.R0 + ctx.R2;
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R2 = 152u;
                // 152 << 2 = 608 (0x260) is the word just below the one increased, and it loses
                // the amount.
                ctx.R2 = ctx.R2 << 2;
                ctx.R2 = ctx.R2 + ctx.R12;
                ctx.R0 = Loads.Word(ctx.R2, 0x1A401A40u);
                // The amount is read back from offset 12 because R2 now holds an address. Example:
                // an amount of 50 with 200 at offset 608 and 30 at offset 612 leaves 150 and 80.
                ctx.R1 = Loads.Word(ctx.R3 + 12, 0x60106010u);
                {
                    uint __left = ctx.R0;
                    uint __right = ctx.R1;
                    uint __res = __left - __right;
                    ctx.V = (int)((__left ^ __right) & (__left ^ __res)) < 0;
                    ctx.R0 = __res;
                }
                Memory.Write32(ctx.R2, ctx.R0);
                // R0 = 166 << 1 = 332 is the argument to PlaySound, called after both counters are
                // written.
                ctx.R0 = 166u;
                {
                    uint __res = ctx.R0 << 1;
                    ctx.N = (int)(__res) < 0;
                    ctx.Z = __res == 0;
                    ctx.C = (ctx.R0 & 0x80000000u) != 0u;
                    ctx.R0 = __res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8016A73u;
                Funcs.PlaySound(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8016A72u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    // UpdateFelicityBankState with 9 follows the sound, then the routine exits.
                    uint __res = 9u;
                    ctx.N = (int)(__res) < 0;
                    ctx.Z = __res == 0u;
                    ctx.R0 = __res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8016A79u;
                Funcs.UpdateFelicityBankState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8016A78u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0818CDBC;
            // Result 2: UpdateFelicityBankState with 5, falling through to the exit.
            L_0818CDB4:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint __res = 5u;
                    ctx.N = (int)(__res) < 0;
                    ctx.Z = __res == 0u;
                    ctx.R0 = __res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8016A87u;
                Funcs.UpdateFelicityBankState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8016A86u)) return;
            // Exit: pops R4, then the saved R14 into R0 and returns through it.
            L_0818CDBC:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                {
                    uint __addr = ctx.R13;
                    ctx.R4 = Memory.Read32(__addr, 0x47004700u);
                    ctx.R13 = ctx.R13 + 4;
                }
                {
                    uint __addr = ctx.R13;
                    ctx.R0 = Memory.Read32(__addr, 0xB510B510u);
                    ctx.R13 = ctx.R13 + 4;
                    uint __target = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(__target, (__target & 1u) != 0u);
                    if ((__target & ~1u) != outerReturnAddress)
                    {
                        // Targets from 0x8016A1A to 0x8016A8B raise a jump error; other targets
                        // that differ from the caller's return address go to Recomp.IndirectJump.
                        if ((__target & ~1u) - 0x8016A1Au < 0x72u) throw Recomp.JumpError("Felicity_DepositMoney", 0x8016A8Au, __target);
                        Recomp.IndirectJump(ctx, __target);
                    }
                    return;
                }
            }
        }
    }
}
