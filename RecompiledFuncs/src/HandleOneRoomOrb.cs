/*
 * Runs HandleOneRoomOrb against an emulated ARM Thumb state: registers and condition flags live in
 * ctx, memory goes through Memory and Loads, and each block adds its fetch cost to
 * Scheduler.Cycles. It first checks three conditions: a nonzero byte at offset 14856 or 14859 of
 * the structure whose address is the word at 33797144, or a true IsFloorwideFixedRoom result. If
 * any one holds, it logs one message and returns. Otherwise it rewrites flag bits in the tiles
 * reached through GetTileMut and may adjust them again after StairsAlwaysReachable. It then
 * updates entities, minimap and traps, logs a message, waits, triggers the monster house check and
 * warps entities. The incoming R0 stays in R9 throughout, and R4 to R10 are restored before the
 * return.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static unsafe partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes the caller's argument in ctx.R0 and the return address in ctx.R14. On exit R4 to
        /// R10 hold their entry values again.
        /// </summary>
        public static void HandleOneRoomOrb(RecompContext ctx) {
            uint _current;
            uint _load_temp1;
            uint _stack_size;
            uint _original;
            uint _temp1;
            // The return address with bit 0 cleared. At exit it is compared with the popped target
            // to choose between a plain C# return and an indirect jump.
            uint lr = ctx.R14 & 0xFFFFFFFEu;
            // Charges the entry block, then services any scheduled event that is due before the
            // routine touches memory.
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 4, 4, 2, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4 to R7 and R14 in ascending order into a 20-byte frame below the stack
            // pointer. The epilogue pops them in the same layout.
            _original = ctx.R13;
            _stack_size = 20;
            _temp1 = _original - _stack_size;
            Memory.Write32(_temp1, ctx.R4);
            Memory.Write32(_temp1 + 4, ctx.R5);
            Memory.Write32(_temp1 + 8, ctx.R6);
            Memory.Write32(_temp1 + 12, ctx.R7);
            Memory.Write32(_temp1 + 16, ctx.R14);
            // Adjusts the cycle count for the five back-to-back stores just made.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_temp1, 5);
            ctx.R13 = _temp1;
            // A Thumb push can't name R8 to R10 directly, so they are copied into R5 to R7 and
            // pushed as a second 12-byte frame. The epilogue pops this frame first.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            _original = ctx.R13;
            _stack_size = 12;
            _temp1 = _original - _stack_size;
            Memory.Write32(_temp1, ctx.R5);
            Memory.Write32(_temp1 + 4, ctx.R6);
            Memory.Write32(_temp1 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_temp1, 3);
            ctx.R13 = _temp1;
            // R9 keeps the incoming argument for the whole routine, because every call may
            // overwrite R0. It is handed again to both message calls and to the monster house
            // call.
            ctx.R9 = ctx.R0;
            ctx.R0 = 33797144;
            // R1 becomes the base pointer read from 33797144. The early checks read bytes at fixed
            // offsets from it.
            ctx.R1 = Loads.Word(ctx.R0, 411572360);
            ctx.R2 = 14856;
            ctx.R0 = ctx.R1 + ctx.R2;
            // A nonzero byte at offset 14856 ends the routine after one message. Near the end,
            // this same byte is set to 1.
            ctx.R0 = Memory.Read8(ctx.R0, 3490238472);
            _current = ctx.R0;
            _load_temp1 = 0;
            _temp1 = _current - _load_temp1;
            // These flags copy an ARM compare with zero. Only Z decides the branch below, and V is
            // always false because the operand is zero.
            ctx.N = (int)_temp1 < 0;
            ctx.Z = _temp1 == 0;
            ctx.C = _current >= _load_temp1;
            ctx.V = ((_current ^ _load_temp1) & (_current ^ _temp1)) >> 31 != 0;
            // Zero falls through to the next check. Nonzero loads the address of the first
            // message-id word and jumps to the shared logging exit.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 135254984;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_0x08049ACC;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            // Second early check: a nonzero byte at offset 14859 of the same base selects the
            // message-id word four bytes after the first one.
            ctx.R3 = 14859;
            ctx.R0 = ctx.R1 + ctx.R3;
            ctx.R0 = Memory.Read8(ctx.R0, 3490107398);
            _current = ctx.R0;
            _load_temp1 = 0;
            _temp1 = _current - _load_temp1;
            ctx.N = (int)_temp1 < 0;
            ctx.Z = _temp1 == 0;
            ctx.C = _current >= _load_temp1;
            ctx.V = ((_current ^ _load_temp1) & (_current ^ _temp1)) >> 31 != 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 135254988;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_0x08049ACC;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the return address with bit 0 set, as a Thumb call leaves it. After the
            // call, if an unwind is in progress and can't resume here, the routine returns
            // immediately without running its epilogue. The same pattern follows every call below.
            ctx.R14 = 134732977;
            Funcs.IsFloorwideFixedRoom(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134732976)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the result. For example, 0x100 shifts
            // to 0 and counts as false.
            ctx.R0 = ctx.R0 << 24;
            _current = ctx.R0;
            _load_temp1 = 0;
            _temp1 = _current - _load_temp1;
            ctx.N = (int)_temp1 < 0;
            ctx.Z = _temp1 == 0;
            ctx.C = _current >= _load_temp1;
            ctx.V = ((_current ^ _load_temp1) & (_current ^ _temp1)) >> 31 != 0;
            // False continues to the tile pass at l_0x08049380. True loads the third message-id
            // address and falls into the logging exit.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_0x08049380;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
            ctx.R0 = 135254992;
            // Shared exit for the three rejections: R0 holds a message-id word address, R1
            // receives the id, and R0 is set to the saved argument. After logging, control goes
            // straight to the epilogue.
            l_0x08049ACC:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = Loads.Word(ctx.R0, 4157929428);
            ctx.R0 = ctx.R9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134732993;
            Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134732992)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Skips the tile, entity and wait steps so only the message is shown.
            goto l_0x08049B50;
            l_0x08049380:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 1, 0, 1);
            ctx.R0 = 0;
            ctx.R8 = ctx.R0;
            ctx.R5 = 1;
            ctx.R1 = 0;
            ctx.R10 = ctx.R1;
            ctx.R2 = 65532;
            ctx.R7 = ctx.R2;
            // Outer loop with R5 from 1 to 54. Each iteration first services pending events so
            // long loops don't starve the scheduler.
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R4 = 1;
                // Inner loop with R4 from 1 to 30. Together with R5 it covers the grid minus a
                // one-tile border.
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R6 = 0;
                    ctx.R0 = ctx.R5;
                    _current = ctx.R4;
                    _load_temp1 = 0;
                    // Adding zero copies R4 into R1 as the second coordinate. It sets N and Z from
                    // R4 and always clears C and V.
                    _temp1 = _current + _load_temp1;
                    ctx.N = (int)_temp1 < 0;
                    ctx.Z = _temp1 == 0;
                    ctx.C = _temp1 < _current;
                    ctx.V = ((_current ^ _temp1) & (_load_temp1 ^ _temp1)) >> 31 != 0;
                    ctx.R1 = _temp1;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134733027;
                    // GetTileMut takes R5 and R4 in R0 and R1 and returns a tile pointer in R0.
                    Funcs.GetTileMut(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134733026)) {
                        return;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 3, 3, 1, 1);
                    // R2 keeps the tile pointer for this iteration. The flag halfword at offset 0
                    // is written back with bit 10 (0x400) cleared before any test, so every
                    // scanned tile loses that bit.
                    ctx.R2 = ctx.R0;
                    ctx.R1 = Loads.Halfword(ctx.R2, 471342104);
                    ctx.R3 = 64511;
                    ctx.R0 = ctx.R3;
                    ctx.R3 = ctx.R1;
                    ctx.R3 &= ctx.R0;
                    Memory.Write16(ctx.R2, (ushort)ctx.R3);
                    // Byte 9 of every scanned tile is set to zero, because R10 was zeroed during
                    // setup and isn't changed inside the loop.
                    ctx.R0 = ctx.R10;
                    Memory.Write8(ctx.R2 + 9, (byte)ctx.R0);
                    // If bit 4 (0x10) is set in the updated flag word, the tile is left after the
                    // two writes above.
                    ctx.R0 = 16;
                    ctx.R0 &= ctx.R3;
                    _current = ctx.R0;
                    ctx.Z = _current == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        // 128 shifted left by 1 gives 0x100. A tile with bit 8 set is also left
                        // after the first two writes.
                        Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                        ctx.R0 = 128;
                        ctx.R0 = ctx.R0 << 1;
                        ctx.R1 = ctx.R0;
                        ctx.R0 = ctx.R3;
                        ctx.R0 &= ctx.R1;
                        _current = ctx.R0;
                        ctx.Z = _current == 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 3, 3, 1, 1);
                            // For the remaining tiles, the halfword at offset 4 gets its low two
                            // bits set, and the flag word is stored again with bit 3 (0x08)
                            // cleared (65527 is 0xFFF7).
                            ctx.R0 = Loads.Halfword(ctx.R2 + 4, 1124614920);
                            ctx.R1 = 3;
                            ctx.R0 |= ctx.R1;
                            Memory.Write16(ctx.R2 + 4, (ushort)ctx.R0);
                            ctx.R1 = 65527;
                            ctx.R0 = ctx.R1;
                            ctx.R1 = ctx.R3;
                            ctx.R1 &= ctx.R0;
                            Memory.Write16(ctx.R2, (ushort)ctx.R1);
                            // Bit 6 (0x40) on such a tile sets R8 to 1. Nothing in the tile pass
                            // clears R8 again, so one tile is enough to enable the later steps
                            // that test it.
                            ctx.R0 = 64;
                            ctx.R0 &= ctx.R1;
                            _current = ctx.R0;
                            ctx.Z = _current == 0;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                ctx.R3 = 1;
                                ctx.R8 = ctx.R3;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            // Z ends up set when the low two state bits equal 2 or 3. For example,
                            // flags 0x0006 give 2 and set Z at the first compare, which skips the
                            // second.
                            ctx.R0 = 3;
                            ctx.R0 &= ctx.R1;
                            _temp1 = ctx.R0 - 2;
                            ctx.Z = _temp1 == 0;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                _temp1 = ctx.R0 - 3;
                                ctx.Z = _temp1 == 0;
                            }
                            {
                                {
                                    // While Z is still clear, the chain tests whether the tile
                                    // lies on the edge of the scanned area: R5 is 1 or 54, or R4
                                    // is 1 or 30. A state of 2 or 3, or any edge, leads to the
                                    // offset-20 check. Anything else goes to l_0x080495CC with R6
                                    // still 0.
                                    if (!ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        _temp1 = ctx.R5 - 1;
                                        ctx.Z = _temp1 == 0;
                                    }
                                    if (ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        _temp1 = ctx.R4 - 1;
                                        ctx.Z = _temp1 == 0;
                                        if (ctx.Z) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        else {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                            _temp1 = ctx.R5 - 54;
                                            ctx.Z = _temp1 == 0;
                                            if (ctx.Z) {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            }
                                            else {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                                _temp1 = ctx.R4 - 30;
                                                ctx.Z = _temp1 == 0;
                                                if (!ctx.Z) {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    goto l_0x080495CC;
                                                }
                                            }
                                        }
                                    }
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                    // R6 becomes 1 only when the word at tile offset 20 is zero
                                    // and the byte at base offset 1648 (206 shifted left by 3) is
                                    // also zero. A nonzero value at either place leaves R6 at 0.
                                    ctx.R0 = Loads.Word(ctx.R2 + 20, 3507015944);
                                    _current = ctx.R0;
                                    ctx.Z = _current == 0;
                                    if (!ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else {
                                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                                        ctx.R0 = 33797144;
                                        // R0 no longer holds the base pointer here, so it is read
                                        // again from 33797144.
                                        ctx.R0 = Loads.Word(ctx.R0, 13172937);
                                        ctx.R1 = 206;
                                        ctx.R1 = ctx.R1 << 3;
                                        ctx.R0 = ctx.R0 + ctx.R1;
                                        ctx.R0 = Memory.Read8(ctx.R0, 3506491648);
                                        _current = ctx.R0;
                                        ctx.Z = _current == 0;
                                        if (!ctx.Z) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        else {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                            ctx.R6 = 1;
                                        }
                                    }
                                    l_0x080495CC:
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    // If R6 is set, the state bits become 2 and the result goes to
                                    // the shared store at l_0x080495FC.
                                    _current = ctx.R6;
                                    ctx.Z = _current == 0;
                                    if (ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else {
                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                        ctx.R0 = Loads.Halfword(ctx.R2, 553787650);
                                        ctx.R0 &= ctx.R7;
                                        ctx.R1 = 2;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        goto l_0x080495FC;
                                    }
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                    // If R6 is clear, the flag word is reread, and a tile whose
                                    // state is already 1 is left unchanged.
                                    ctx.R1 = Loads.Halfword(ctx.R2, 1074282504);
                                    ctx.R0 = 3;
                                    ctx.R0 &= ctx.R1;
                                    _temp1 = ctx.R0 - 1;
                                    ctx.Z = _temp1 == 0;
                                    if (ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        goto l_0x08049660;
                                    }
                                    // Any other state becomes 1, with bit 10 (0x400, from 128
                                    // shifted by 3) set again. For example, 0x0003 becomes 0x0401
                                    // here, but 0x0002 when R6 is 1.
                                    Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R1;
                                    ctx.R0 &= ctx.R7;
                                    ctx.R1 = 1;
                                    ctx.R0 |= ctx.R1;
                                    ctx.R3 = 128;
                                    ctx.R3 = ctx.R3 << 3;
                                    ctx.R1 = ctx.R3;
                                    // Shared store: R0 carries the masked flag word and R1 the
                                    // bits to add. The result replaces the tile's flag halfword.
                                    l_0x080495FC:
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R0 |= ctx.R1;
                                    Memory.Write16(ctx.R2, (ushort)ctx.R0);
                                }
                            }
                        }
                    }
                    // Advances R4. The exit test copies a Thumb signed greater-than: it breaks
                    // once the incremented counter exceeds the bound, so R4 = 31 ends the inner
                    // loop after the pass for 30.
                    l_0x08049660:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 + 1;
                    _current = ctx.R4;
                    _load_temp1 = 30;
                    _temp1 = _current - _load_temp1;
                    ctx.N = (int)_temp1 < 0;
                    ctx.Z = _temp1 == 0;
                    ctx.V = ((_current ^ _load_temp1) & (_current ^ _temp1)) >> 31 != 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Advances R5 in the same way. R5 = 55 ends the outer loop after row 54.
                ctx.R5 = ctx.R5 + 1;
                _current = ctx.R5;
                _load_temp1 = 54;
                _temp1 = _current - _load_temp1;
                ctx.N = (int)_temp1 < 0;
                ctx.Z = _temp1 == 0;
                ctx.V = ((_current ^ _load_temp1) & (_current ^ _temp1)) >> 31 != 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(7, 2, 3, 2, 3);
            // R1 no longer holds the base after the tile pass, so it is read again. The signed
            // halfwords at base offsets 57884 and 57886 go to StairsAlwaysReachable in R0 and R1,
            // with R2 = 1.
            ctx.R0 = 33797144;
            ctx.R1 = Loads.Word(ctx.R0, 411572360);
            ctx.R2 = 57884;
            ctx.R0 = ctx.R1 + ctx.R2;
            ctx.R3 = 0;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 411637897);
            ctx.R2 = ctx.R2 + 2;
            _current = ctx.R1;
            _load_temp1 = ctx.R2;
            _temp1 = _current + _load_temp1;
            ctx.C = _temp1 < _current;
            ctx.V = ((_current ^ _temp1) & (_load_temp1 ^ _temp1)) >> 31 != 0;
            ctx.R1 = _temp1;
            ctx.R3 = 0;
            ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 4157798354);
            _temp1 = 1;
            ctx.N = (int)_temp1 < 0;
            ctx.Z = _temp1 == 0;
            ctx.R2 = _temp1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134733243;
            Funcs.StairsAlwaysReachable(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134733242)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // A zero low byte skips the second tile pass. Otherwise every tile with R5 from 0 to
            // 55 and R4 from 0 to 31 is visited, borders included.
            ctx.R0 = ctx.R0 << 24;
            _current = ctx.R0;
            ctx.Z = _current == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R5 = 0;
                // R6 becomes 132 shifted left by 8, which is 0x8400. A match below needs both bit
                // 15 and bit 10.
                ctx.R6 = 132;
                ctx.R6 = ctx.R6 << 8;
                ctx.R7 = 0;
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R4 = 0;
                    while (true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        ctx.R0 = ctx.R5;
                        _current = ctx.R4;
                        _load_temp1 = 0;
                        _temp1 = _current + _load_temp1;
                        ctx.N = (int)_temp1 < 0;
                        ctx.Z = _temp1 == 0;
                        ctx.C = _temp1 < _current;
                        ctx.V = ((_current ^ _temp1) & (_load_temp1 ^ _temp1)) >> 31 != 0;
                        ctx.R1 = _temp1;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134733267;
                        // Gets the mutable tile at R5 and R4 for the second pass.
                        Funcs.GetTileMut(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134733266)) {
                            return;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                        ctx.R2 = ctx.R0;
                        // Tiles with bit 8 (0x100) set are skipped.
                        ctx.R1 = Loads.Halfword(ctx.R2, 5963867);
                        ctx.R3 = 128;
                        ctx.R3 = ctx.R3 << 1;
                        ctx.R0 = ctx.R3;
                        ctx.R0 &= ctx.R1;
                        _current = ctx.R0;
                        ctx.Z = _current == 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R6;
                            ctx.R0 &= ctx.R1;
                            // A tile with both 0x8000 and 0x400 set has its state bits replaced
                            // with 2. For example, 0x8401 becomes 0x8402, while 0x8001 stays
                            // unchanged.
                            _temp1 = ctx.R0 - ctx.R6;
                            ctx.Z = _temp1 == 0;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 1, 0, 1);
                                ctx.R3 = 65532;
                                ctx.R0 = ctx.R3;
                                ctx.R0 &= ctx.R1;
                                ctx.R1 = 2;
                                ctx.R0 |= ctx.R1;
                                Memory.Write16(ctx.R2, (ushort)ctx.R0);
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // R4 runs from 0 to 31 here and R5 from 0 to 55, one wider on each side
                        // than the first pass.
                        ctx.R4 = ctx.R4 + 1;
                        _current = ctx.R4;
                        _load_temp1 = 31;
                        _temp1 = _current - _load_temp1;
                        ctx.N = (int)_temp1 < 0;
                        ctx.Z = _temp1 == 0;
                        ctx.V = ((_current ^ _load_temp1) & (_current ^ _temp1)) >> 31 != 0;
                        if (!ctx.Z && ctx.N == ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R5 = ctx.R5 + 1;
                    _current = ctx.R5;
                    _load_temp1 = 55;
                    _temp1 = _current - _load_temp1;
                    ctx.N = (int)_temp1 < 0;
                    ctx.Z = _temp1 == 0;
                    ctx.V = ((_current ^ _load_temp1) & (_current ^ _temp1)) >> 31 != 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // If any tile in the first pass set R8, the byte at base offset 14860 is cleared.
            ctx.R0 = ctx.R8;
            _current = ctx.R0;
            ctx.Z = _current == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 3, 1, 2, 1);
                ctx.R0 = 33797144;
                ctx.R0 = Loads.Word(ctx.R0, 406853696);
                ctx.R1 = 14860;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = 0;
                Memory.Write8(ctx.R0, (byte)ctx.R1);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // Third pass over the full grid. With R8 set, each tile's flag word gains bit 6
            // (0x40). sub_8049BB0 is called with the same coordinates for every tile in either
            // case.
            ctx.R5 = 0;
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R4 = 0;
                // R6 holds R5 plus one, and this value becomes R5 when the row ends.
                ctx.R6 = ctx.R5 + 1;
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // R8 is retested for every tile. It doesn't change inside this pass, so either
                    // all tiles get bit 6 or none do.
                    ctx.R2 = ctx.R8;
                    _current = ctx.R2;
                    ctx.Z = _current == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R5;
                        _current = ctx.R4;
                        _load_temp1 = 0;
                        _temp1 = _current + _load_temp1;
                        ctx.N = (int)_temp1 < 0;
                        ctx.Z = _temp1 == 0;
                        ctx.C = _temp1 < _current;
                        ctx.V = ((_current ^ _temp1) & (_load_temp1 ^ _temp1)) >> 31 != 0;
                        ctx.R1 = _temp1;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134733353;
                        Funcs.GetTileMut(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134733352)) {
                            return;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        ctx.R2 = Loads.Halfword(ctx.R0, 1125204753);
                        ctx.R1 = 64;
                        ctx.R1 = ctx.R1 | ctx.R2;
                        Memory.Write16(ctx.R0, (ushort)ctx.R1);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5;
                    _current = ctx.R4;
                    _load_temp1 = 0;
                    _temp1 = _current + _load_temp1;
                    ctx.N = (int)_temp1 < 0;
                    ctx.Z = _temp1 == 0;
                    ctx.C = _temp1 < _current;
                    ctx.V = ((_current ^ _temp1) & (_load_temp1 ^ _temp1)) >> 31 != 0;
                    ctx.R1 = _temp1;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134733369;
                    // Called for each of the 56 by 32 coordinate pairs, with R5 in R0 and R4 in
                    // R1.
                    Funcs.sub_8049BB0(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134733368)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 + 1;
                    _current = ctx.R4;
                    _load_temp1 = 31;
                    _temp1 = _current - _load_temp1;
                    ctx.N = (int)_temp1 < 0;
                    ctx.Z = _temp1 == 0;
                    ctx.V = ((_current ^ _load_temp1) & (_current ^ _temp1)) >> 31 != 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R5 = ctx.R6;
                _current = ctx.R5;
                _load_temp1 = 55;
                _temp1 = _current - _load_temp1;
                ctx.N = (int)_temp1 < 0;
                ctx.Z = _temp1 == 0;
                ctx.V = ((_current ^ _load_temp1) & (_current ^ _temp1)) >> 31 != 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // Entity pass: R5 indexes 20 pointer slots, numbered 0 to 19, stored four bytes apart
            // from base offset 79308.
            ctx.R5 = 0;
            while (true) {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R0 = 33797144;
                ctx.R0 = Loads.Word(ctx.R0, 1261914935);
                // The slot offset is R5 times 4. For example, R5 = 3 reads the word at base +
                // 79308 + 12.
                ctx.R1 = ctx.R5 << 2;
                ctx.R3 = 79308;
                ctx.R0 = ctx.R0 + ctx.R3;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R4 = Loads.Word(ctx.R0, 4157077447);
                _current = ctx.R4;
                _load_temp1 = 0;
                _temp1 = _current + _load_temp1;
                ctx.N = (int)_temp1 < 0;
                ctx.Z = _temp1 == 0;
                ctx.C = _temp1 < _current;
                ctx.V = ((_current ^ _temp1) & (_load_temp1 ^ _temp1)) >> 31 != 0;
                ctx.R0 = _temp1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134733403;
                // EntityIsValid receives the pointer in R0, and only the low byte of its result
                // decides.
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134733402)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                _current = ctx.R0;
                _load_temp1 = 0;
                _temp1 = _current - _load_temp1;
                ctx.Z = _temp1 == 0;
                ctx.C = _current >= _load_temp1;
                ctx.V = ((_current ^ _load_temp1) & (_current ^ _temp1)) >> 31 != 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 3, 0, 2);
                    ctx.R1 = 4;
                    // For a valid entity, the signed halfwords at offsets 4 and 6 are passed as
                    // the coordinate pair to GetTile.
                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 1587633825);
                    _temp1 = 6;
                    ctx.N = (int)_temp1 < 0;
                    ctx.Z = _temp1 == 0;
                    ctx.R2 = _temp1;
                    ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 4218485616);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134733421;
                    Funcs.GetTile(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134733420)) {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    // Byte 9 of that tile is copied into byte 37 of the entity. This is the byte
                    // the first tile pass zeroed on interior tiles.
                    ctx.R1 = Memory.Read8(ctx.R0 + 9, 807743525);
                    ctx.R0 = ctx.R4;
                    ctx.R0 = ctx.R0 + 37;
                    Memory.Write8(ctx.R0, (byte)ctx.R1);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R5 = ctx.R5 + 1;
                _current = ctx.R5;
                _load_temp1 = 19;
                _temp1 = _current - _load_temp1;
                ctx.N = (int)_temp1 < 0;
                ctx.Z = _temp1 == 0;
                ctx.C = _current >= _load_temp1;
                ctx.V = ((_current ^ _load_temp1) & (_current ^ _temp1)) >> 31 != 0;
                // R5 = 20 is the first value greater than 19, so it ends the loop.
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Six follow-up routines run in this fixed order. No argument registers are loaded for
            // them here.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134733439;
            Funcs.sub_804EB30(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134733438)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134733443;
            Funcs.sub_804AAD4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134733442)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134733447;
            Funcs.sub_8049884(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134733446)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134733451;
            Funcs.DetermineAllMonsterShadow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134733450)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134733455;
            Funcs.UpdateMinimap(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134733454)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134733459;
            Funcs.UpdateTrapsVisibility(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134733458)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            // Logs the message whose id is the word at 135254944, again using the saved argument
            // in R9.
            ctx.R0 = 135254944;
            ctx.R1 = Loads.Word(ctx.R0, 4157929428);
            ctx.R0 = ctx.R9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134733469;
            Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134733468)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Waits with R0 = 40 and R1 = 43, then calls TryTriggerMonsterHouseWithMsg_Async with
            // the saved argument and R1 = 1.
            ctx.R0 = 40;
            _temp1 = 43;
            ctx.N = (int)_temp1 < 0;
            ctx.Z = _temp1 == 0;
            ctx.R1 = _temp1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134733477;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134733476)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R9;
            _temp1 = 1;
            ctx.N = (int)_temp1 < 0;
            ctx.Z = _temp1 == 0;
            ctx.R1 = _temp1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134733485;
            Funcs.TryTriggerMonsterHouseWithMsg_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134733484)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // Second entity pass over the same 20 slots. Validity is checked before sub_806A5B8
            // and again after it, because that call can leave the entity no longer valid.
            ctx.R5 = 0;
            while (true) {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R0 = 33797144;
                ctx.R0 = Loads.Word(ctx.R0, 1260210973);
                ctx.R1 = ctx.R5 << 2;
                ctx.R3 = 79308;
                ctx.R0 = ctx.R0 + ctx.R3;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R4 = Loads.Word(ctx.R0, 4157077447);
                _current = ctx.R4;
                _load_temp1 = 0;
                _temp1 = _current + _load_temp1;
                ctx.N = (int)_temp1 < 0;
                ctx.Z = _temp1 == 0;
                ctx.C = _temp1 < _current;
                ctx.V = ((_current ^ _temp1) & (_load_temp1 ^ _temp1)) >> 31 != 0;
                ctx.R0 = _temp1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134733507;
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134733506)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                _current = ctx.R0;
                ctx.Z = _current == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    _current = ctx.R4;
                    _load_temp1 = 0;
                    _temp1 = _current + _load_temp1;
                    ctx.N = (int)_temp1 < 0;
                    ctx.Z = _temp1 == 0;
                    ctx.C = _temp1 < _current;
                    ctx.V = ((_current ^ _temp1) & (_load_temp1 ^ _temp1)) >> 31 != 0;
                    ctx.R0 = _temp1;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134733519;
                    Funcs.sub_806A5B8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134733518)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    _current = ctx.R4;
                    _load_temp1 = 0;
                    _temp1 = _current + _load_temp1;
                    ctx.N = (int)_temp1 < 0;
                    ctx.Z = _temp1 == 0;
                    ctx.C = _temp1 < _current;
                    ctx.V = ((_current ^ _temp1) & (_load_temp1 ^ _temp1)) >> 31 != 0;
                    ctx.R0 = _temp1;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134733525;
                    Funcs.EntityIsValid(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134733524)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    _current = ctx.R0;
                    ctx.Z = _current == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // R1 is the address of the entity's offset-4 field, not the values stored
                        // there. R0 is the entity itself.
                        ctx.R1 = ctx.R4 + 4;
                        _current = ctx.R4;
                        _load_temp1 = 0;
                        _temp1 = _current + _load_temp1;
                        ctx.N = (int)_temp1 < 0;
                        ctx.Z = _temp1 == 0;
                        ctx.C = _temp1 < _current;
                        ctx.V = ((_current ^ _temp1) & (_load_temp1 ^ _temp1)) >> 31 != 0;
                        ctx.R0 = _temp1;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134733539;
                        Funcs.sub_80706A4(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134733538)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        _current = ctx.R0;
                        ctx.Z = _current == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            // If sub_80706A4 returns a nonzero low byte, WarpTarget is called with
                            // the entity in both R0 and R1 and zero in R2 and R3.
                            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                            ctx.R0 = ctx.R4;
                            _current = ctx.R4;
                            _load_temp1 = 0;
                            _temp1 = _current + _load_temp1;
                            ctx.C = _temp1 < _current;
                            ctx.V = ((_current ^ _temp1) & (_load_temp1 ^ _temp1)) >> 31 != 0;
                            ctx.R1 = _temp1;
                            ctx.R2 = 0;
                            _temp1 = 0;
                            ctx.N = (int)_temp1 < 0;
                            ctx.Z = _temp1 == 0;
                            ctx.R3 = _temp1;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134733557;
                            Funcs.WarpTarget(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134733556)) {
                                return;
                            }
                        }
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R5 = ctx.R5 + 1;
                _current = ctx.R5;
                _load_temp1 = 19;
                _temp1 = _current - _load_temp1;
                ctx.N = (int)_temp1 < 0;
                ctx.Z = _temp1 == 0;
                ctx.V = ((_current ^ _load_temp1) & (_current ^ _temp1)) >> 31 != 0;
                // Ends after slot 19, as in the first entity pass.
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 3, 2, 2, 1);
            // Sets the byte at base offset 14856 to 1. The first early check reads this byte, so a
            // later call with the same base takes the first early exit.
            ctx.R0 = 33797144;
            ctx.R0 = Loads.Word(ctx.R0, 406853696);
            ctx.R1 = 14856;
            _current = ctx.R0;
            _load_temp1 = ctx.R1;
            _temp1 = _current + _load_temp1;
            ctx.C = _temp1 < _current;
            ctx.V = ((_current ^ _temp1) & (_load_temp1 ^ _temp1)) >> 31 != 0;
            ctx.R0 = _temp1;
            ctx.R1 = 1;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            // Final wait with R0 = 20 and R1 = 43 before the epilogue.
            ctx.R0 = 20;
            _temp1 = 43;
            ctx.N = (int)_temp1 < 0;
            ctx.Z = _temp1 == 0;
            ctx.R1 = _temp1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134733583;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134733582)) {
                return;
            }
            l_0x08049B50:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            _original = ctx.R13;
            _stack_size = 12;
            _load_temp1 = _original;
            ctx.R3 = Memory.Read32(_load_temp1, 1184974497);
            ctx.R4 = Memory.Read32(_load_temp1 + 4, 1184974497);
            ctx.R5 = Memory.Read32(_load_temp1 + 8, 1184974497);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_load_temp1, 3);
            ctx.R13 = _original + _stack_size;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            _original = ctx.R13;
            _stack_size = 16;
            _load_temp1 = _original;
            ctx.R4 = Memory.Read32(_load_temp1, 1191200512);
            ctx.R5 = Memory.Read32(_load_temp1 + 4, 1191200512);
            ctx.R6 = Memory.Read32(_load_temp1 + 8, 1191200512);
            ctx.R7 = Memory.Read32(_load_temp1 + 12, 1191200512);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_load_temp1, 4);
            ctx.R13 = _original + _stack_size;
            _original = ctx.R13;
            _stack_size = 4;
            _load_temp1 = _original;
            // The slot that held R14 at entry is popped into R0 as the return target, replacing
            // whatever R0 held.
            ctx.R0 = Memory.Read32(_load_temp1, 3021517848);
            ctx.R13 = _original + _stack_size;
            _current = ctx.R0;
            // Charges the branch cost, with bit 0 of the target passed as the second argument.
            Scheduler.Cycles += CPUTiming.JumpCycles(_current, (_current & 1) != 0);
            // If the popped address matches the entry return address, the method simply returns to
            // its C# caller. Otherwise control is passed on through Recomp.IndirectJump.
            if ((_current & 0xFFFFFFFEu) != lr) {
                // Unsigned subtraction turns this into one range test: targets below 134732906
                // wrap to huge values and fail it. Targets from 134732906 up to 717 bytes above it
                // raise JumpError instead of jumping.
                if ((_current & 0xFFFFFFFEu) - 134732906u < 718u) {
                    throw Recomp.JumpError("HandleOneRoomOrb", 134733594u, _current);
                }
                Recomp.IndirectJump(ctx, _current);
            }
        }
    }
}
