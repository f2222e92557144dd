/*
 * Clears flags on item slots and converts certain items into team money, then reads and writes a
 * rescue-team block reached through a pointer stored in memory. Each method takes a RecompContext
 * and passes arguments and results through its R0–R2 fields. Each method adds to
 * AGBModern.Scheduler.Cycles and calls Recomp.HandleEvents once the count reaches NextEvent.
 * Methods that call others save R4–R6 and R14 to an emulated stack at R13 and restore them on
 * exit, and they stop early if an unwind cannot resume at the return point. The team-name and
 * rank-point helpers find the block only through the word at 0x203B464, which LoadRescueTeamInfo
 * sets, so that word must be set before they run.
 */
using LibRecomp;
using System;
using System.Diagnostics.CodeAnalysis;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Makes two passes: over 20 held-item slots, then over 413 stored-item entries. In any
        /// held slot with flag bit 0 set it clears bit 3, and when the slot's byte +2 is 0x69 it
        /// credits money and zeroes the slot. FillInventoryGaps runs between the two passes. In a
        /// flagged stored entry whose byte +0x28 is 0x69, it credits money and zeroes that byte.
        /// </summary>
        public static void ClearAllItems_8091FB4(RecompContext ctx) {
            // The caller's return address with bit 0 cleared, captured on entry, so the epilogue
            // can tell a plain return to the C# caller from a jump elsewhere.
            uint _epilogueTarget = ctx.R14 & ~1u;

            // PUSH {R4, R5, R6, R14}
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
            // Pending scheduler events run here, before any memory is touched, once the cycle
            // count has reached NextEvent.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                uint _sp = ctx.R13;
                // Four words go at R13-16 up to R13-4 in register order, so the saved R14 sits at
                // the highest address, where the epilogue reads it last.
                uint _addr8 = _sp - 0x10u;   // Full-descending: lowest address
                AGBModern.Memory.Write32(_addr8, ctx.R4);
                AGBModern.Memory.Write32(_addr8 + 4u, ctx.R5);
                AGBModern.Memory.Write32(_addr8 + 8u, ctx.R6);
                AGBModern.Memory.Write32(_addr8 + 12u, ctx.R14);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr8, 4);
                ctx.R13 = _sp - 0x10u;
            }
            // R6 is the held-slot index for the first loop and is reused as the entry index for
            // the second.
            ctx.R6 = 0x0u;

            // Held items
            while (true) {
                AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 3, 0, 3);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = 0x203B460u;
                // Slots are 4 bytes apart. Slot 5 is at offset 5 << 2 = 20 from the array pointer
                // read from 0x203B460.
                ctx.R1 = ctx.R6 << 2;
                ctx.R0 = Loads.Word(ctx.R0, 0x78217821u);
                ctx.R4 = ctx.R0 + ctx.R1;
                ctx.R1 = AGBModern.Memory.Read8(ctx.R4, 0x40084008u);
                ctx.R0 = 0x1u;
                // Only bit 0 of the slot's first byte decides whether the slot gets any work.
                // Slots with it clear just advance the index.
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 1, 0);
                    // Masking with 0xF7 clears bit 3 and keeps every other bit. A flag byte of
                    // 0x09 becomes 0x01. This happens for every flagged slot, whatever its item
                    // byte.
                    ctx.R0 = 0xF7u;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.R5 = 0x0u;
                    AGBModern.Memory.Write8(ctx.R4, (byte)ctx.R0);
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R4 + 0x2u, 0xD107D107u);
                    // Only an item byte at +2 equal to 0x69 leads to the money calls and the
                    // zeroing. Any other value leaves the slot as it is apart from the bit-3
                    // clear.
                    ctx.Z = ctx.R0 - 0x69u == 0;
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            // Adding zero copies the slot address into R0 as the argument and sets
                            // the flags. C and V always come out false here, because nothing is
                            // really added.
                            uint _val = ctx.R4, _imm = 0x0u;
                            uint _result = _val + _imm;
                            ctx.N = (_result & 0x80000000u) != 0;
                            ctx.Z = _result == 0;
                            ctx.C = _result < _val;
                            ctx.V = ((_val ^ _result) & (_imm ^ _result) & 0x80000000u) != 0;
                            ctx.R0 = _result;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // The return value stored in R14 has bit 0 set, while the resume address
                        // given to TryResumeAt is the same address with bit 0 cleared.
                        ctx.R14 = 0x8091FDFu; // return point (after BL)
                        Funcs.GetMoneyValue(ctx);
                        // If an unwind is in progress and cannot resume at this point, the method
                        // returns at once and skips the rest of the slot work and its own
                        // epilogue.
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8091FDEu)) return;

                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8091FE3u; // return point (after BL)
                        // Nothing in ctx is changed between the two calls, so AddToTeamMoney sees
                        // the registers exactly as GetMoneyValue left them.
                        Funcs.AddToTeamMoney(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8091FE2u)) return;

                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 2, 0);
                        // The low byte of R5 goes to bytes +2, +1 and then +0, so the flag byte at
                        // +0 is cleared last.
                        AGBModern.Memory.Write8(ctx.R4 + 0x2u, (byte)ctx.R5);
                        AGBModern.Memory.Write8(ctx.R4 + 0x1u, (byte)ctx.R5);
                        AGBModern.Memory.Write8(ctx.R4, (byte)ctx.R5);
                    }
                }

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The index is advanced before the compare, so the compare checks the next index
                // to be used.
                ctx.R6 = ctx.R6 + 0x1u;
                {
                    uint _val = ctx.R6, _imm = 0x13u;
                    uint _result = _val - _imm;
                    ctx.N = (_result & 0x80000000u) != 0;
                    ctx.Z = _result == 0;
                    ctx.C = _val >= _imm;
                    ctx.V = ((_val ^ _imm) & (_val ^ _result) & 0x80000000u) != 0;
                }
                // The loop exits when R6 is greater than 0x13 as a signed value. Indices 0 through
                // 19 are processed, 20 slots in all, and R6 = 20 ends it.
                if (!ctx.Z && ctx.N == ctx.V) break;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8091FF3u; // return point (after BL)
            // FillInventoryGaps is called once, after every held slot has been handled and before
            // any stored entry is looked at.
            Funcs.FillInventoryGaps(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8091FF2u)) return;

            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R6 = 0x0u;

            // Stored items
            while (true) {
                AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 2, 2, 2);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = 0x58u;
                ctx.R1 = ctx.R6;
                AGBModern.Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
                // Stored entries are 0x58 bytes apart. Index 3 is at offset 3 * 88 = 264 (0x108)
                // from the pointer read from 0x203B45C.
                ctx.R1 = ctx.R0 * ctx.R1;
                ctx.R0 = 0x203B45Cu;
                ctx.R0 = Loads.Word(ctx.R0, 0x78117811u);
                ctx.R2 = ctx.R1 + ctx.R0;
                ctx.R1 = AGBModern.Memory.Read8(ctx.R2, 0x40084008u);
                ctx.R0 = 0x1u;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R4 = ctx.R2;
                    // R4 now points at byte +0x28 of the entry. This byte is tested, passed to
                    // GetMoneyValueHeld and cleared.
                    ctx.R4 = ctx.R4 + 0x28u;
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R4, 0xD008D008u);
                    // A zero byte at +0x28 skips the entry without any compare to 0x69.
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.Z = ctx.R0 - 0x69u == 0;
                        if (!ctx.Z) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            {
                                // As in the held pass, adding zero moves the address of byte +0x28
                                // into R0 as the argument and leaves C and V false.
                                uint _val = ctx.R4, _imm = 0x0u;
                                uint _result = _val + _imm;
                                ctx.N = (_result & 0x80000000u) != 0;
                                ctx.Z = _result == 0;
                                ctx.C = _result < _val;
                                ctx.V = ((_val ^ _result) & (_imm ^ _result) & 0x80000000u) != 0;
                                ctx.R0 = _result;
                            }
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x809201Fu; // return point (after BL)
                            Funcs.GetMoneyValueHeld(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809201Eu)) return;

                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8092023u; // return point (after BL)
                            Funcs.AddToTeamMoney(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8092022u)) return;

                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R0 = 0x0u;
                            // Only byte +0x28 is zeroed. The entry's flag byte keeps bit 0 set,
                            // unlike the held pass.
                            AGBModern.Memory.Write8(ctx.R4, (byte)ctx.R0);
                        }
                    }
                }

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R6 = ctx.R6 + 0x1u;
                ctx.R0 = 0xCEu;
                // The limit is 0xCE << 1 = 0x19C = 412. Indices 0 through 412 are processed, 413
                // entries, and the loop exits once R6 reaches 413.
                ctx.R0 = ctx.R0 << 1;
                {
                    uint _val = ctx.R6, _imm = ctx.R0;
                    uint _result = _val - _imm;
                    ctx.N = (_result & 0x80000000u) != 0;
                    ctx.Z = _result == 0;
                    ctx.C = _val >= _imm;
                    ctx.V = ((_val ^ _imm) & (_val ^ _result) & 0x80000000u) != 0;
                }
                if (!ctx.Z && ctx.N == ctx.V) break;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            // POP {R4, R5, R6, R15}
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                uint _addr = ctx.R13, _pc;
                // The saved R4–R6 come back from the three lowest stack words, and the fourth word
                // holds the return address.
                ctx.R4 = AGBModern.Memory.Read32(_addr, 0x47004700u);
                ctx.R5 = AGBModern.Memory.Read32(_addr + 4u, 0x47004700u);
                ctx.R6 = AGBModern.Memory.Read32(_addr + 8u, 0x47004700u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 3);
                ctx.R13 = _addr + 12u;
                // The return address is read into R0 and used as the jump target. The remaining
                // register values are unchanged.
                ctx.R0 = AGBModern.Memory.Read32(ctx.R13, 0x0u);
                ctx.R13 = ctx.R13 + 4u;
                _pc = ctx.R0;
                AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(_pc, (_pc & 1u) != 0);

                // A target equal to the address captured on entry means a normal return, so the
                // method just ends.
                if ((_pc & ~1u) != _epilogueTarget) {
                    // The unsigned subtraction wraps for targets below 0x8091FB6, so only targets
                    // from 0x8091FB6 to 0x809203F, which lie inside this routine, count as an
                    // error. Any other target goes to IndirectJump.
                    if ((_pc & ~1u) - 0x8091FB6u < 0x8Au)
                        throw Recomp.JumpError(nameof(ClearAllItems_8091FB4), 0x8092034u, _pc);
                    Recomp.IndirectJump(ctx, _pc);
                }
            }
        }

        /// <summary>
        /// Returns 1 in R0 when the low byte of R0 is 0xF0 or above, or when it appears in the byte
        /// list at 0x810A35B, which ends at 0xF0. Otherwise it returns 0. N and Z are set to match
        /// the result.
        /// </summary>
        public static void IsInvalidItemReward(RecompContext ctx) {
            uint _epilogueTarget = ctx.R14 & ~1u;

            // PUSH {R4, R14}
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                uint _sp = ctx.R13;
                uint _addr12 = _sp - 0x8u;   // Full-descending: lowest address
                AGBModern.Memory.Write32(_addr12, ctx.R4);
                AGBModern.Memory.Write32(_addr12 + 4u, ctx.R14);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr12, 2);
                ctx.R13 = _sp - 0x8u;
            }

            ctx.R0 = ctx.R0 << 24;
            // The shift pair keeps only the low byte. An argument of 0x1234 gives R3 = 0x34.
            ctx.R3 = ctx.R0 >> 24;
            {
                uint _val = ctx.R3, _imm = 0xEFu;
                uint _result = _val - _imm;
                ctx.Z = _result == 0;
                ctx.C = _val >= _imm;
                ctx.V = ((_val ^ _imm) & (_val ^ _result) & 0x80000000u) != 0;
            }

            bool _invalid;
            // The unsigned test "C clear or Z set" means R3 <= 0xEF. Only such values search the
            // list. Values 0xF0 to 0xFF skip the list and return 1.
            if (!ctx.C || ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                _invalid = false;

                // Search the list of valid reward items
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R2 = 0x0u;
                ctx.R0 = 0x810A35Bu;
                // The first byte is checked for the 0xF0 terminator before the loop, so an empty
                // list returns 0 without any compare against R3.
                ctx.R1 = AGBModern.Memory.Read8(ctx.R0, 0x29F029F0u);
                ctx.R4 = ctx.R0;
                {
                    uint _val = ctx.R1, _imm = 0xF0u;
                    uint _result = _val - _imm;
                    ctx.Z = _result == 0;
                    ctx.C = _val >= _imm;
                    ctx.V = ((_val ^ _imm) & (_val ^ _result) & 0x80000000u) != 0;
                }
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = ctx.R4;
                    while (true) {
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        // R1 and R4 both hold the list base, and R2 is the offset. The compare
                        // reads the byte at base + R2.
                        ctx.R0 = ctx.R2 + ctx.R1;
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 0xD0F2D0F2u);
                        {
                            uint _val = ctx.R0, _imm = ctx.R3;
                            uint _result = _val - _imm;
                            ctx.Z = _result == 0;
                            ctx.C = _val >= _imm;
                            ctx.V = ((_val ^ _imm) & (_val ^ _result) & 0x80000000u) != 0;
                        }
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // A match ends the search at once, and the method then returns 1.
                            _invalid = true;
                            break;
                        }

                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // The offset is advanced and the next byte checked for the terminator. The
                        // 0xF0 byte itself is never compared with R3, though that value is
                        // excluded anyway by the earlier range test.
                        ctx.R2 = ctx.R2 + 0x1u;
                        ctx.R0 = ctx.R2 + ctx.R4;
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 0xD1F6D1F6u);
                        {
                            uint _val = ctx.R0, _imm = 0xF0u;
                            uint _result = _val - _imm;
                            ctx.Z = _result == 0;
                            ctx.C = _val >= _imm;
                            ctx.V = ((_val ^ _imm) & (_val ^ _result) & 0x80000000u) != 0;
                        }
                        if (ctx.Z) break;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }

                if (!_invalid) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // The flags are set as a zero result would leave them: N clear and Z set.
                    ctx.R0 = 0x0u;
                    ctx.N = false;
                    ctx.Z = true;
                }
            } else {
                _invalid = true;
            }

            if (_invalid) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = 0x1u;
                ctx.N = false;
                ctx.Z = false;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            // POP {R4, R1}; BX R1
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                // The saved R4 comes back first, then the return address is read into R1, and R13
                // ends 8 bytes higher.
                uint _addr = ctx.R13, _pc;
                ctx.R4 = AGBModern.Memory.Read32(_addr, 0x47084708u);
                ctx.R13 = _addr + 4u;
                ctx.R1 = AGBModern.Memory.Read32(ctx.R13, 0x0u);
                ctx.R13 = ctx.R13 + 4u;
                _pc = ctx.R1;
                AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(_pc, (_pc & 1u) != 0);

                if ((_pc & ~1u) != _epilogueTarget) {
                    // Targets from 0x8092042 to 0x809207B fall inside this routine and raise a
                    // JumpError. Any other target that is not the entry return address goes to
                    // IndirectJump.
                    if ((_pc & ~1u) - 0x8092042u < 0x3Au)
                        throw Recomp.JumpError(nameof(IsInvalidItemReward), 0x8092074u, _pc);
                    Recomp.IndirectJump(ctx, _pc);
                }
            }
        }

        /// <summary>
        /// Stores the constant 0x2038C10 as the team-block pointer at 0x203B464, which the other
        /// team helpers read. It uses no stack and makes no calls.
        /// </summary>
        public static void LoadRescueTeamInfo(RecompContext ctx) {
            uint _epilogueTarget = ctx.R14 & ~1u;

            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R1 = 0x203B464u;
            ctx.R0 = 0x2038C10u;
            AGBModern.Memory.Write32(ctx.R1, ctx.R0);

            // BX R14
            {
                uint _target = ctx.R14;
                AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1u) != 0);
                // A return to the entry R14 just ends the method. An in-routine target throws, and
                // any other target is passed to IndirectJump.
                if ((_target & ~1u) != _epilogueTarget) {
                    if ((_target & ~1u) - 0x809207Eu < 0xEu)
                        throw Recomp.JumpError(nameof(LoadRescueTeamInfo), 0x8092082u, _target);
                    Recomp.IndirectJump(ctx, _target);
                }
            }
        }

        /// <summary>
        /// Returns 0x2038C10 in R0 directly, the same value LoadRescueTeamInfo stores, without
        /// reading the pointer at 0x203B464.
        /// </summary>
        public static void GetRescueTeamInfo(RecompContext ctx) {
            uint _epilogueTarget = ctx.R14 & ~1u;

            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R0 = 0x2038C10u;

            // BX R14
            {
                uint _target = ctx.R14;
                AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1u) != 0);
                if ((_target & ~1u) != _epilogueTarget) {
                    if ((_target & ~1u) - 0x809208Eu < 0x6u)
                        throw Recomp.JumpError(nameof(GetRescueTeamInfo), 0x809208Eu, _target);
                    Recomp.IndirectJump(ctx, _target);
                }
            }
        }

        /// <summary>
        /// Copies from 0x810982C into the team block with BoundedCopyStringtoBuffer, limited to 10,
        /// then zeroes the word at +0xC and the byte at +0x10.
        /// </summary>
        public static void InitializeRescueTeamInfo(RecompContext ctx) {
            uint _epilogueTarget = ctx.R14 & ~1u;

            // PUSH {R4, R14}
            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 3, 1, 3, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                uint _sp = ctx.R13;
                uint _addr13 = _sp - 0x8u;   // Full-descending: lowest address
                AGBModern.Memory.Write32(_addr13, ctx.R4);
                AGBModern.Memory.Write32(_addr13 + 4u, ctx.R14);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr13, 2);
                ctx.R13 = _sp - 0x8u;
            }

            ctx.R4 = 0x203B464u;
            ctx.R0 = Loads.Word(ctx.R4, 0x220A220Au);
            ctx.R1 = 0x810982Cu;
            // R0 is the destination (the team-block pointer), R1 the source and R2 = 10 the bound.
            // N and Z are cleared as a flag-setting move of 10 would leave them.
            ctx.R2 = 0xAu;
            ctx.N = false;
            ctx.Z = false;

            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80920A3u; // return point (after BL)
            Funcs.BoundedCopyStringtoBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80920A2u)) return;

            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 1, 2, 3, 1);
            // The pointer is read again through R4, which still holds 0x203B464, instead of
            // reusing R0 from before the call.
            ctx.R1 = Loads.Word(ctx.R4, 0x60C860C8u);
            ctx.R0 = 0x0u;
            ctx.N = false;
            ctx.Z = true;
            // Offset +0xC is the word that GetTeamRankPts returns, so after this call it reads 0.
            AGBModern.Memory.Write32(ctx.R1 + 0xCu, ctx.R0);
            AGBModern.Memory.Write8(ctx.R1 + 0x10u, (byte)ctx.R0);

            // POP {R4, R0}; BX R0
            {
                uint _addr = ctx.R13, _pc;
                ctx.R4 = AGBModern.Memory.Read32(_addr, 0x47004700u);
                ctx.R13 = _addr + 4u;
                ctx.R0 = AGBModern.Memory.Read32(ctx.R13, 0xB464B464u);
                ctx.R13 = ctx.R13 + 4u;
                _pc = ctx.R0;
                AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(_pc, (_pc & 1u) != 0);

                if ((_pc & ~1u) != _epilogueTarget) {
                    if ((_pc & ~1u) - 0x8092096u < 0x22u)
                        throw Recomp.JumpError(nameof(InitializeRescueTeamInfo), 0x80920AEu, _pc);
                    Recomp.IndirectJump(ctx, _pc);
                }
            }
        }

        /// <summary>
        /// Copies exactly 10 bytes from the start of the team block into the buffer at R0. It does
        /// not stop at any terminator byte and writes no extra byte after them.
        /// </summary>
        public static void CopyTeamNameToBuffer(RecompContext ctx) {
            uint _epilogueTarget = ctx.R14 & ~1u;

            // PUSH {R14}
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 1, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                uint _sp = ctx.R13;
                AGBModern.Memory.Write32(_sp - 0x4u, ctx.R14);
                ctx.R13 = _sp - 0x4u;
            }

            ctx.R2 = ctx.R0;
            ctx.R1 = 0x0u;
            ctx.R0 = 0x203B464u;
            // The block pointer is read once before the loop. The loop reads through R3 + R1 and
            // writes through R2, which starts as the caller's R0.
            ctx.R3 = Loads.Word(ctx.R0, 0x78007800u);
            while (true) {
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 1, 1);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = ctx.R3 + ctx.R1;
                ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 0x32013201u);
                AGBModern.Memory.Write8(ctx.R2, (byte)ctx.R0);
                ctx.R2 = ctx.R2 + 0x1u;
                ctx.R1 = ctx.R1 + 0x1u;
                {
                    uint _val = ctx.R1, _imm = 0x9u;
                    uint _result = _val - _imm;
                    ctx.N = (_result & 0x80000000u) != 0;
                    ctx.Z = _result == 0;
                    ctx.C = _val >= _imm;
                    ctx.V = ((_val ^ _imm) & (_val ^ _result) & 0x80000000u) != 0;
                }
                // The loop exits when R1 becomes greater than 9, so offsets 0 through 9 are
                // copied.
                if (!ctx.Z && ctx.N == ctx.V) break;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            // POP {R0}; BX R0
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            {
                uint _addr = ctx.R13, _pc;
                ctx.R0 = AGBModern.Memory.Read32(_addr, 0xB464B464u);
                ctx.R13 = _addr + 4u;
                _pc = ctx.R0;
                AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(_pc, (_pc & 1u) != 0);

                if ((_pc & ~1u) != _epilogueTarget) {
                    if ((_pc & ~1u) - 0x80920BAu < 0x1Eu)
                        throw Recomp.JumpError(nameof(CopyTeamNameToBuffer), 0x80920D2u, _pc);
                    Recomp.IndirectJump(ctx, _pc);
                }
            }
        }

        /// <summary>
        /// Keeps the caller's R0 as the destination and calls StrncpyCustom with the team block as
        /// the source and 10 as the bound. It returns whatever that call leaves in ctx.
        /// </summary>
        public static void StrncpyTeamName(RecompContext ctx) {
            uint _epilogueTarget = ctx.R14 & ~1u;

            // PUSH {R14}
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 1, 2, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                uint _sp = ctx.R13;
                AGBModern.Memory.Write32(_sp - 0x4u, ctx.R14);
                ctx.R13 = _sp - 0x4u;
            }

            ctx.R1 = 0x203B464u;
            ctx.R1 = Loads.Word(ctx.R1, 0xF000F000u);
            // N and Z are cleared to match a flag-setting move of 10 into R2.
            ctx.R2 = 0xAu;
            ctx.N = false;
            ctx.Z = false;

            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80920E5u; // return point (after BL)
            Funcs.StrncpyCustom(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80920E4u)) return;

            // POP {R0}; BX R0
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            {
                uint _addr = ctx.R13, _pc;
                ctx.R0 = AGBModern.Memory.Read32(_addr, 0xB464B464u);
                ctx.R13 = _addr + 4u;
                _pc = ctx.R0;
                AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(_pc, (_pc & 1u) != 0);

                if ((_pc & ~1u) != _epilogueTarget) {
                    if ((_pc & ~1u) - 0x80920DAu < 0x12u)
                        throw Recomp.JumpError(nameof(StrncpyTeamName), 0x80920E6u, _pc);
                    Recomp.IndirectJump(ctx, _pc);
                }
            }
        }

        /// <summary>
        /// Copies exactly 10 bytes from the buffer at R0 into the start of the team block, offsets
        /// 0 through 9. The copy does not check for a terminator.
        /// </summary>
        public static void SetRescueTeamName(RecompContext ctx) {
            uint _epilogueTarget = ctx.R14 & ~1u;

            // PUSH {R4, R14}
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 1, 0, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                uint _sp = ctx.R13;
                uint _addr17 = _sp - 0x8u;   // Full-descending: lowest address
                AGBModern.Memory.Write32(_addr17, ctx.R4);
                AGBModern.Memory.Write32(_addr17 + 4u, ctx.R14);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr17, 2);
                ctx.R13 = _sp - 0x8u;
            }

            ctx.R3 = ctx.R0;
            ctx.R2 = 0x0u;
            ctx.R4 = 0x203B464u;
            while (true) {
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // The block pointer is re-read from 0x203B464 on every pass, and the loop offset
                // R2 is added to it.
                ctx.R0 = Loads.Word(ctx.R4, 0x78197819u);
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R1 = AGBModern.Memory.Read8(ctx.R3, 0x33013301u);
                AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R1);
                ctx.R3 = ctx.R3 + 0x1u;
                ctx.R2 = ctx.R2 + 0x1u;
                {
                    uint _val = ctx.R2, _imm = 0x9u;
                    uint _result = _val - _imm;
                    ctx.N = (_result & 0x80000000u) != 0;
                    ctx.Z = _result == 0;
                    ctx.C = _val >= _imm;
                    ctx.V = ((_val ^ _imm) & (_val ^ _result) & 0x80000000u) != 0;
                }
                // The loop ends when R2 becomes greater than 9, after ten bytes have been written.
                if (!ctx.Z && ctx.N == ctx.V) break;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            // POP {R4, R0}; BX R0
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                uint _addr = ctx.R13, _pc;
                ctx.R4 = AGBModern.Memory.Read32(_addr, 0x47004700u);
                ctx.R13 = _addr + 4u;
                ctx.R0 = AGBModern.Memory.Read32(ctx.R13, 0x0u);
                ctx.R13 = ctx.R13 + 4u;
                _pc = ctx.R0;
                AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(_pc, (_pc & 1u) != 0);

                if ((_pc & ~1u) != _epilogueTarget) {
                    if ((_pc & ~1u) - 0x80920EEu < 0x22u)
                        throw Recomp.JumpError(nameof(SetRescueTeamName), 0x8092108u, _pc);
                    Recomp.IndirectJump(ctx, _pc);
                }
            }
        }

        /// <summary>
        /// Returns in R0 the 32-bit word at offset +0xC of the team block, reached through the
        /// pointer at 0x203B464. InitializeRescueTeamInfo sets this word to 0.
        /// </summary>
        public static void GetTeamRankPts(RecompContext ctx) {
            uint _epilogueTarget = ctx.R14 & ~1u;

            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 1, 2, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R0 = 0x203B464u;
            ctx.R0 = Loads.Word(ctx.R0, 0x47704770u);
            ctx.R0 = Loads.Word(ctx.R0 + 0xCu, 0xB464B464u);

            // BX R14
            {
                uint _target = ctx.R14;
                AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1u) != 0);
                if ((_target & ~1u) != _epilogueTarget) {
                    // Targets from 0x8092112 to 0x809211B raise a JumpError. Any other target that
                    // is not the entry return address goes to IndirectJump.
                    if ((_target & ~1u) - 0x8092112u < 0xAu)
                        throw Recomp.JumpError(nameof(GetTeamRankPts), 0x8092116u, _target);
                    Recomp.IndirectJump(ctx, _target);
                }
            }
        }
    }
}
