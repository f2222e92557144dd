/*
 * These routines look up fields of per-dungeon records and format or copy dungeon names, each
 * working on the registers and flags held in a RecompContext. Every method first adds its cycle
 * cost to Scheduler and services pending events. Each then applies its instructions' effects to
 * registers and flags, and ends by checking its return target against the link register it had on
 * entry, using Recomp.IndirectJump when they differ. Seven getters index 16-byte records at
 * 135306544 by R0's low byte, and PrintDungeonLocationtoBuffer reads byte 0 of the same records.
 * sub_809017C passes a location through GeneralizeMazeDungeonLoc into a stack buffer and searches
 * a list for it. The print and copy methods take a word from an 8-byte-entry table at 135338536
 * and pass it to sprintfStatic or strncpy.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Reads byte 6 of the 16-byte record selected by the low byte of R0 and returns it
        /// zero-extended in R0, leaving the table base in R1.
        /// </summary>
        public static void IsLevelResetDungeon(RecompContext ctx) {
            // Return address at entry with bit 0 cleared; the exit code compares the final target
            // with it to decide whether control must be redirected.
            uint _startLR = ctx.R14 & 0xFFFFFFFEu;
            // Charges the routine's cycle cost up front, and once the running count reaches
            // Scheduler.NextEvent, Recomp.HandleEvents runs before any register is changed.
            Scheduler.Cycles += (2) + CPUTiming.ROMFetch((3), (1), (2), (0), (2));
            if(Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Shifting left by 24 and then logically right by 20 keeps only the low byte of R0 and
            // multiplies it by 16. For R0 = 0x123 the steps give 0x23000000 and then 0x230, which
            // is 35 * 16 = 560.
            ctx.R0 = (ctx.R0 << (24));
            ctx.R1 = 135306544u;
            ctx.R0 = (ctx.R0 >> (20));
            {
                uint _left = (uint)(ctx.R0);
                uint _right = (uint)(ctx.R1);
                uint _sum = (uint)(_left + _right);
                // N and Z follow the sum. C is the unsigned carry out, true when the wrapped sum
                // is smaller than an operand. V is signed overflow, true when both operands share
                // a sign that the sum lacks.
                ctx.N = (int)(_sum) < 0;
                ctx.Z = (_sum == 0);
                ctx.C = (_sum < _left);
                ctx.V = ((int)((_left ^ _sum) & (_right ^ _sum)) < 0);
                ctx.R0 = _sum;
            }
            // Memory.Read8 yields 0 to 255, so the byte at offset 6 lands in R0 zero-extended.
            ctx.R0 = Memory.Read8((ctx.R0 + (6)), (uint)(2637208880));
            uint _targetLR = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(_targetLR, (_targetLR & 1) != 0);
            // If R14 still equals the entry value, the method simply returns to its C# caller. A
            // different target inside this routine's own address span throws Recomp.JumpError, and
            // any other target is run through Recomp.IndirectJump.
            if((_targetLR & ~1u) != _startLR) {
                if((_targetLR & ~1u) >= (134807814) && (_targetLR & ~1u) < (134807828)) {
                    throw Recomp.JumpError("IsLevelResetDungeon", (134807822), _targetLR);
                }
                Recomp.IndirectJump(ctx, _targetLR);
            }
        }

        /// <summary>
        /// Same index arithmetic as IsLevelResetDungeon, but returns byte 4 of the record.
        /// </summary>
        public static void GetMaxItemsAllowed(RecompContext ctx) {
            uint _startLR = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += (2) + CPUTiming.ROMFetch((3), (1), (2), (0), (2));
            if(Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R0 = (ctx.R0 << (24));
            ctx.R1 = 135306544u;
            ctx.R0 = (ctx.R0 >> (20));
            {
                uint _left = (uint)(ctx.R0);
                uint _right = (uint)(ctx.R1);
                uint _sum = (uint)(_left + _right);
                ctx.N = (int)(_sum) < 0;
                ctx.Z = (_sum == 0);
                ctx.C = (_sum < _left);
                ctx.V = ((int)((_left ^ _sum) & (_right ^ _sum)) < 0);
                ctx.R0 = _sum;
            }
            // Offset 4 is the only difference from the neighbouring getters.
            ctx.R0 = Memory.Read8((ctx.R0 + (4)), (uint)(2637208880));
            uint _targetLR = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(_targetLR, (_targetLR & 1) != 0);
            if((_targetLR & ~1u) != _startLR) {
                if((_targetLR & ~1u) >= (134807830) && (_targetLR & ~1u) < (134807844)) {
                    throw Recomp.JumpError("GetMaxItemsAllowed", (134807838), _targetLR);
                }
                Recomp.IndirectJump(ctx, _targetLR);
            }
        }

        /// <summary>
        /// Returns byte 7 of the record chosen by R0's low byte, zero-extended.
        /// </summary>
        public static void IsMoneyAllowed(RecompContext ctx) {
            uint _startLR = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += (2) + CPUTiming.ROMFetch((3), (1), (2), (0), (2));
            if(Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R0 = (ctx.R0 << (24));
            ctx.R1 = 135306544u;
            ctx.R0 = (ctx.R0 >> (20));
            {
                uint _left = (uint)(ctx.R0);
                uint _right = (uint)(ctx.R1);
                uint _sum = (uint)(_left + _right);
                ctx.N = (int)(_sum) < 0;
                ctx.Z = (_sum == 0);
                ctx.C = (_sum < _left);
                ctx.V = ((int)((_left ^ _sum) & (_right ^ _sum)) < 0);
                ctx.R0 = _sum;
            }
            ctx.R0 = Memory.Read8((ctx.R0 + (7)), (uint)(2637208880));
            uint _targetLR = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(_targetLR, (_targetLR & 1) != 0);
            if((_targetLR & ~1u) != _startLR) {
                if((_targetLR & ~1u) >= (134807846) && (_targetLR & ~1u) < (134807860)) {
                    throw Recomp.JumpError("IsMoneyAllowed", (134807854), _targetLR);
                }
                Recomp.IndirectJump(ctx, _targetLR);
            }
        }

        /// <summary>
        /// Returns byte 3 of the record as a signed value: 0xFF comes back as -1 (0xFFFFFFFF) and
        /// 0x05 as 5.
        /// </summary>
        public static void GetRescuesAllowed(RecompContext ctx) {
            uint _startLR = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += (2) + CPUTiming.ROMFetch((5), (1), (2), (0), (2));
            if(Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R0 = (ctx.R0 << (24));
            ctx.R1 = 135306544u;
            ctx.R0 = (ctx.R0 >> (20));
            {
                // Only V is computed for this add, because the arithmetic shift below sets N, Z
                // and C again.
                uint _left = (uint)(ctx.R0);
                uint _right = (uint)(ctx.R1);
                uint _sum = (uint)(_left + _right);
                ctx.V = ((int)((_left ^ _sum) & (_right ^ _sum)) < 0);
                ctx.R0 = _sum;
            }
            ctx.R0 = Memory.Read8((ctx.R0 + (3)), (uint)(369104384));
            // Shifting left 24 and then arithmetically right 24 copies bit 7 into bits 8 to 31.
            // For example, byte 0x80 becomes 0x80000000 and then 0xFFFFFF80, which is -128.
            ctx.R0 = (ctx.R0 << (24));
            {
                uint _shifted = (uint)((int)(ctx.R0) >> (int)((24)));
                ctx.N = (int)(_shifted) < 0;
                ctx.Z = (_shifted == 0);
                // C takes bit 23 of the pre-shift value, the last bit moved out by a 24-place
                // right shift. Bits 0 to 23 are zero after the left shift, so C ends up false.
                ctx.C = ((ctx.R0 & 8388608u) != 0);
                ctx.R0 = _shifted;
            }
            uint _targetLR = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(_targetLR, (_targetLR & 1) != 0);
            if((_targetLR & ~1u) != _startLR) {
                if((_targetLR & ~1u) >= (134807862) && (_targetLR & ~1u) < (134807880)) {
                    throw Recomp.JumpError("GetRescuesAllowed", (134807874), _targetLR);
                }
                Recomp.IndirectJump(ctx, _targetLR);
            }
        }

        /// <summary>
        /// Returns byte 2 of the indexed record, zero-extended.
        /// </summary>
        public static void IsRecruitingEnabled(RecompContext ctx) {
            uint _startLR = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += (2) + CPUTiming.ROMFetch((3), (1), (2), (0), (2));
            if(Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R0 = (ctx.R0 << (24));
            ctx.R1 = 135306544u;
            ctx.R0 = (ctx.R0 >> (20));
            {
                uint _left = (uint)(ctx.R0);
                uint _right = (uint)(ctx.R1);
                uint _sum = (uint)(_left + _right);
                ctx.N = (int)(_sum) < 0;
                ctx.Z = (_sum == 0);
                ctx.C = (_sum < _left);
                ctx.V = ((int)((_left ^ _sum) & (_right ^ _sum)) < 0);
                ctx.R0 = _sum;
            }
            ctx.R0 = Memory.Read8((ctx.R0 + (2)), (uint)(2637208880));
            uint _targetLR = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(_targetLR, (_targetLR & 1) != 0);
            if((_targetLR & ~1u) != _startLR) {
                if((_targetLR & ~1u) >= (134807882) && (_targetLR & ~1u) < (134807896)) {
                    throw Recomp.JumpError("IsRecruitingEnabled", (134807890), _targetLR);
                }
                Recomp.IndirectJump(ctx, _targetLR);
            }
        }

        /// <summary>
        /// Returns byte 8 of the indexed record, zero-extended.
        /// </summary>
        public static void CanLeaderSwitch(RecompContext ctx) {
            uint _startLR = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += (2) + CPUTiming.ROMFetch((3), (1), (2), (0), (2));
            if(Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R0 = (ctx.R0 << (24));
            ctx.R1 = 135306544u;
            ctx.R0 = (ctx.R0 >> (20));
            {
                uint _left = (uint)(ctx.R0);
                uint _right = (uint)(ctx.R1);
                uint _sum = (uint)(_left + _right);
                ctx.N = (int)(_sum) < 0;
                ctx.Z = (_sum == 0);
                ctx.C = (_sum < _left);
                ctx.V = ((int)((_left ^ _sum) & (_right ^ _sum)) < 0);
                ctx.R0 = _sum;
            }
            ctx.R0 = Memory.Read8((ctx.R0 + (8)), (uint)(2637208880));
            uint _targetLR = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(_targetLR, (_targetLR & 1) != 0);
            if((_targetLR & ~1u) != _startLR) {
                if((_targetLR & ~1u) >= (134807898) && (_targetLR & ~1u) < (134807912)) {
                    throw Recomp.JumpError("CanLeaderSwitch", (134807906), _targetLR);
                }
                Recomp.IndirectJump(ctx, _targetLR);
            }
        }

        /// <summary>
        /// Returns the signed 16-bit value at offset 14 of the indexed record, sign-extended into
        /// R0.
        /// </summary>
        public static void GetRandomMovementChance(RecompContext ctx) {
            uint _startLR = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += (2) + CPUTiming.ROMFetch((4), (1), (2), (0), (2));
            if(Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R0 = (ctx.R0 << (24));
            ctx.R1 = 135306544u;
            ctx.R0 = (ctx.R0 >> (20));
            {
                // N and Z are not derived from this add because the move of 14 into R1 sets both
                // to false just after.
                uint _left = (uint)(ctx.R0);
                uint _right = (uint)(ctx.R1);
                uint _sum = (uint)(_left + _right);
                ctx.C = (_sum < _left);
                ctx.V = ((int)((_left ^ _sum) & (_right ^ _sum)) < 0);
                ctx.R0 = _sum;
            }
            ctx.R1 = 14;
            ctx.N = false;
            ctx.Z = false;
            // R1 holds 14, so the halfword is read at record start + 14. For example, low byte 2
            // reads at 135306544 + 32 + 14.
            ctx.R0 = Loads.SignedHalfword((ctx.R0 + ctx.R1), 0);
            uint _targetLR = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(_targetLR, (_targetLR & 1) != 0);
            if((_targetLR & ~1u) != _startLR) {
                if((_targetLR & ~1u) >= (134807914) && (_targetLR & ~1u) < (134807932)) {
                    throw Recomp.JumpError("GetRandomMovementChance", (134807924), _targetLR);
                }
                Recomp.IndirectJump(ctx, _targetLR);
            }
        }

        /// <summary>
        /// Returns 1 in R0 when the location at R0, after GeneralizeMazeDungeonLoc, matches the
        /// first two bytes of an entry in the 4-byte-entry list at 135297064, and 0 otherwise. The
        /// list ends at an entry whose first byte is 63, and at most 999 entries are checked.
        /// </summary>
        public static void sub_809017C(RecompContext ctx) {
            uint _startLR = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += CPUTiming.ROMFetch((4), (1), (1), (0), (0));
            if(Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4, R5, R6 and LR as a 16-byte block with R4 lowest, then lowers SP by 4 more
            // for a one-word local buffer. The epilogue undoes these steps in reverse order.
            uint _spCopy = ctx.R13;
            uint _spCopy_1 = (_spCopy - (16));
            Memory.Write32(_spCopy_1 + 0, ctx.R4);
            Memory.Write32(_spCopy_1 + 4, ctx.R5);
            Memory.Write32(_spCopy_1 + 8, ctx.R6);
            Memory.Write32(_spCopy_1 + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_spCopy_1, 4);
            ctx.R13 = ctx.R13 - ((16));
            ctx.R13 = ctx.R13 - ((4));
            {
                // R1 = R0 + 0 moves the caller's location pointer into the source argument, while
                // R0 becomes the local buffer as destination.
                uint _left = (uint)(ctx.R0);
                uint _right = (uint)(0);
                uint _sum = (uint)(_left + _right);
                ctx.N = (int)(_sum) < 0;
                ctx.Z = (_sum == 0);
                ctx.C = (_sum < _left);
                ctx.V = ((int)((_left ^ _sum) & (_right ^ _sum)) < 0);
                ctx.R1 = _sum;
            }
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch((1), (1), (0), (0), (0));
            // 134807945 is the resume address 134807944 with bit 0 set; TryResumeAt below receives
            // the value without that bit.
            ctx.R14 = (134807945);
            Funcs.GeneralizeMazeDungeonLoc(ctx);
            // If Recomp is unwinding after the call and TryResumeAt does not accept this resume
            // point, the method returns at once. It then skips everything after the call,
            // including its own epilogue.
            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134807944)) { return; }
            Scheduler.Cycles += (2) + CPUTiming.ROMFetch((3), (1), (1), (1), (1));
            // R5 counts the entries examined, and R2 points at entry 0 of the list.
            ctx.R5 = 0;
            ctx.R2 = 135297064;
            // If the first entry's byte is 63, the list is empty: the loop is skipped and the
            // not-found path sets R0 = 0.
            ctx.R0 = Memory.Read8(ctx.R2, (uint)(3491352601));
            {
                uint _left = (uint)(ctx.R0);
                uint _right = (uint)((63));
                uint _sum = (uint)(_left - _right);
                ctx.Z = (_sum == 0);
                ctx.C = (_left >= _right);
                ctx.V = ((int)((_left ^ _right) & (_left ^ _sum)) < 0);
            }
            bool _found = false;
            if(ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch((1), (1), (0), (0), (0));
            } else {
                Scheduler.Cycles += (1) + CPUTiming.ROMFetch((2), (0), (1), (0), (1));
                // R3 is the local buffer filled by GeneralizeMazeDungeonLoc, and its byte 0 is
                // cached in R6. R4 holds the byte offset of the current entry and R1 its address.
                ctx.R3 = ctx.R13;
                ctx.R6 = Memory.Read8(ctx.R3, (uint)(470883345));
                ctx.R4 = 0;
                ctx.R1 = ctx.R2;
                while(true) {
                    // Each pass adds cycles and may service events, so scheduled events still run
                    // during a long scan.
                    Scheduler.Cycles += (1) + CPUTiming.ROMFetch((1), (0), (1), (0), (1));
                    if(Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = Memory.Read8(ctx.R1, (uint)(3506950407));
                    {
                        // Only Z is needed: the entry's first byte must equal buffer byte 0 before
                        // byte 1 is compared.
                        uint _diff = (uint)(ctx.R6 - ctx.R0);
                        ctx.Z = (_diff == 0);
                    }
                    if(!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch((1), (1), (0), (0), (0));
                    } else {
                        Scheduler.Cycles += (2) + CPUTiming.ROMFetch((1), (0), (1), (1), (1));
                        // Second stage compares buffer byte 1 with entry byte 1; bytes 2 and 3 of
                        // either side are never compared.
                        ctx.R0 = Memory.Read8(ctx.R3 + (1), (uint)(1116750480));
                        ctx.R2 = Memory.Read8(ctx.R1 + (1), (uint)(3506688259));
                        uint _left_1 = (uint)(ctx.R0);
                        uint _right_1 = (uint)(ctx.R2);
                        uint _sum_1 = (uint)(_left_1 - _right_1);
                        ctx.Z = (_sum_1 == 0);
                        ctx.C = (_left_1 >= _right_1);
                        ctx.V = ((int)((_left_1 ^ _right_1) & (_left_1 ^ _sum_1)) < 0);
                        if(!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch((1), (1), (0), (0), (0));
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch((2), (0), (0), (0), (0));
                            // On a match R0 = 1 and the scan ends, and _found makes the code below
                            // skip the zero result.
                            ctx.R0 = 1;
                            ctx.N = false;
                            ctx.Z = false;
                            Scheduler.Cycles += CPUTiming.ROMFetch((1), (1), (0), (0), (0));
                            _found = true;
                            break;
                        }
                    }
                    Scheduler.Cycles += (1) + CPUTiming.ROMFetch((5), (1), (1), (0), (1));
                    // Advance to the next 4-byte entry; R4 and R1 move together, so list base + R4
                    // stays equal to R1.
                    ctx.R4 = ctx.R4 + (4);
                    ctx.R1 = ctx.R1 + (4);
                    ctx.R5 = ctx.R5 + (1);
                    ctx.R0 = (998);
                    {
                        uint _left_2 = (uint)(ctx.R5);
                        uint _right_2 = (uint)(ctx.R0);
                        uint _sum_2 = (uint)(_left_2 - _right_2);
                        ctx.N = (int)(_sum_2) < 0;
                        ctx.Z = (_sum_2 == 0);
                        ctx.C = (_left_2 >= _right_2);
                        ctx.V = ((int)((_left_2 ^ _right_2) & (_left_2 ^ _sum_2)) < 0);
                        // Signed greater-than test on the count. After index 998 is checked, R5
                        // becomes 999 > 998 and the scan stops, so indices 0 to 998 are the most
                        // examined.
                        if(!ctx.Z && ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch((1), (1), (0), (0), (0));
                            break;
                        }
                    }
                    Scheduler.Cycles += (2) + CPUTiming.ROMFetch((2), (1), (2), (0), (2));
                    // Reloads the list base because R2 was overwritten with entry byte 1 when a
                    // first byte matched.
                    ctx.R2 = 135297064;
                    ctx.R0 = ctx.R4 + ctx.R2;
                    ctx.R0 = Memory.Read8(ctx.R0, (uint)(3521761769));
                    {
                        uint _left_3 = (uint)(ctx.R0);
                        uint _right_3 = (uint)((63));
                        uint _sum_3 = (uint)(_left_3 - _right_3);
                        ctx.Z = (_sum_3 == 0);
                        ctx.C = (_left_3 >= _right_3);
                        ctx.V = ((int)((_left_3 ^ _right_3) & (_left_3 ^ _sum_3)) < 0);
                        // An entry whose first byte is 63 ends the list without being compared.
                        if(ctx.Z) {
                            break;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch((1), (1), (0), (0), (0));
                }
            }
            // Reached through the sentinel, the entry limit or an empty list; R0 becomes 0 with Z
            // set.
            if(!_found) {
                Scheduler.Cycles += CPUTiming.ROMFetch((1), (0), (0), (0), (0));
                {
                    uint _left_4 = (uint)(0);
                    uint _right_4 = (uint)(0);
                    uint _sum_4 = (uint)(_left_4 + _right_4);
                    ctx.N = (int)(_sum_4) < 0;
                    ctx.Z = (_sum_4 == 0);
                    ctx.R0 = _sum_4;
                }
            }
            Scheduler.Cycles += (2) + CPUTiming.ROMFetch((1), (0), (1), (1), (1));
            // Frees the local word first, so the three saved registers are read from where the
            // prologue wrote them.
            ctx.R13 = ctx.R13 + ((4));
            uint _spCopy_2 = ctx.R13;
            uint _spCopy_3 = _spCopy_2;
            ctx.R4 = Memory.Read32(_spCopy_3 + 0, (uint)(1191724808));
            ctx.R5 = Memory.Read32(_spCopy_3 + 4, (uint)(1191724808));
            ctx.R6 = Memory.Read32(_spCopy_3 + 8, (uint)(1191724808));
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_spCopy_3, 3);
            ctx.R13 = _spCopy_2 + (12);
            uint _spCopy_4 = ctx.R13;
            uint _spCopy_5 = _spCopy_4;
            // The saved LR is popped into R1 rather than R0, which keeps the 0 or 1 result in R0;
            // the jump then goes to that popped address.
            ctx.R1 = Memory.Read32(_spCopy_5, (uint)(65405926));
            ctx.R13 = _spCopy_4 + (4);
            uint _targetLR = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(_targetLR, (_targetLR & 1) != 0);
            if((_targetLR & ~1u) != _startLR) {
                if((_targetLR & ~1u) >= (134807934) && (_targetLR & ~1u) < (134808024)) {
                    throw Recomp.JumpError("sub_809017C", (134808014), _targetLR);
                }
                Recomp.IndirectJump(ctx, _targetLR);
            }
        }

        /// <summary>
        /// Writes a 4-byte location from the source at R1 to the destination at R0. When source
        /// byte 0 is 75 to 97, dest[0] becomes 52 and dest[1] becomes (byte0 - 75) * 3 + byte1,
        /// truncated to 8 bits; any other value copies the whole word.
        /// </summary>
        public static void GeneralizeMazeDungeonLoc(RecompContext ctx) {
            uint _startLR = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += (1) + CPUTiming.ROMFetch((5), (1), (2), (0), (1));
            if(Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint _spCopy = ctx.R13;
            // Only LR is pushed, and it is popped into R0 at the end, so on return R0 holds that
            // return address, not data.
            Memory.Write32(_spCopy - 4, ctx.R14);
            ctx.R13 = ctx.R13 - ((4));
            ctx.R3 = ctx.R0;
            ctx.R2 = ctx.R1;
            ctx.R0 = Memory.Read8(ctx.R2, (uint)(100664832));
            // Subtracting 75 and keeping the low 8 bits maps 75..97 to 0..22 and wraps anything
            // below 75 to 181..255. For example, 70 becomes 251.
            ctx.R0 = ctx.R0 - (75);
            ctx.R0 = (ctx.R0 << (24));
            ctx.R0 = (ctx.R0 >> (24));
            {
                uint _left = (uint)(ctx.R0);
                uint _right = (uint)((22));
                uint _sum = (uint)(_left - _right);
                ctx.N = (int)(_sum) < 0;
                ctx.Z = (_sum == 0);
                ctx.C = (_left >= _right);
                ctx.V = ((int)((_left ^ _right) & (_left ^ _sum)) < 0);
            }
            // Unsigned lower-or-same (C clear or Z set) takes the rewrite path for 0..22. Values
            // of 23 and above, including wrapped ones, take the word copy.
            if(!(ctx.C && !ctx.Z)) {
                Scheduler.Cycles += (2) + CPUTiming.ROMFetch((3), (2), (3), (1), (1));
                ctx.R0 = (52);
                Memory.Write8(ctx.R3, (byte)ctx.R0);
                ctx.R1 = Memory.Read8(ctx.R2, (uint)(4718664));
                ctx.R1 = ctx.R1 - (75);
                // R1 * 2 + R1 triples the offset. For source {80, 2}: 80 - 75 = 5, 5 * 3 = 15,
                // plus byte 1 gives 17, which is stored as dest[1].
                ctx.R0 = ctx.R1 << ((1));
                ctx.R0 = ctx.R0 + (ctx.R1);
                ctx.R2 = Memory.Read8(ctx.R2 + (1), (uint)(1884844120));
                {
                    uint _left_1 = (uint)(ctx.R0);
                    uint _right_1 = (uint)(ctx.R2);
                    uint _sum_1 = (uint)(_left_1 + _right_1);
                    ctx.N = (int)(_sum_1) < 0;
                    ctx.Z = (_sum_1 == 0);
                    ctx.C = (_sum_1 < _left_1);
                    ctx.V = ((int)((_left_1 ^ _sum_1) & (_right_1 ^ _sum_1)) < 0);
                    ctx.R0 = _sum_1;
                }
                // This path writes only bytes 0 and 1 of the destination; bytes 2 and 3 keep
                // whatever they held.
                Memory.Write8(ctx.R3 + (1), (byte)ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch((1), (1), (0), (0), (0));
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch((1), (1), (0), (0), (0));
                Scheduler.Cycles += (1) + CPUTiming.ROMFetch((0), (0), (0), (1), (1));
                // Copies all four bytes through Loads.Word and Memory.Write32 for locations
                // outside the rewritten range.
                ctx.R0 = Loads.Word(ctx.R2, (uint)(3154230273));
                Memory.Write32(ctx.R3, ctx.R0);
            }
            Scheduler.Cycles += (1) + CPUTiming.ROMFetch((0), (0), (1), (0), (1));
            uint _spCopy_1 = ctx.R13;
            uint _spCopy_2 = _spCopy_1;
            ctx.R0 = Memory.Read32(_spCopy_2, (uint)(0));
            ctx.R13 = _spCopy_1 + (4);
            uint _targetLR = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_targetLR, (_targetLR & 1) != 0);
            if((_targetLR & ~1u) != _startLR) {
                if((_targetLR & ~1u) >= (134808026) && (_targetLR & ~1u) < (134808070)) {
                    throw Recomp.JumpError("GeneralizeMazeDungeonLoc", (134808068), _targetLR);
                }
                Recomp.IndirectJump(ctx, _targetLR);
            }
        }

        /// <summary>
        /// Formats into the buffer at R0 with sprintfStatic, passing the fixed address 135302928 in
        /// R1. R2 holds the word at offset 0 of the 8-byte entry at 135338536, chosen by byte 0 of
        /// the location at R1.
        /// </summary>
        public static void PrintYellowDungeonNametoBuffer(RecompContext ctx) {
            uint _startLR = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += (4) + CPUTiming.ROMFetch((5), (3), (2), (3), (1));
            if(Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint _spCopy = ctx.R13;
            Memory.Write32(_spCopy - 4, ctx.R14);
            ctx.R13 = ctx.R13 - ((4));
            ctx.R3 = 135302928;
            ctx.R2 = 135338536;
            ctx.R1 = Memory.Read8(ctx.R1, (uint)(411637897));
            // Entries are 8 bytes, so location byte 0 = 3 selects 135338536 + 24.
            ctx.R1 = ctx.R1 << (3);
            ctx.R1 = ctx.R1 + (ctx.R2);
            ctx.R2 = Loads.Word(ctx.R1, (uint)(4152162172));
            {
                // R1 receives 135302928 through the add of 0. R0 is never touched, so the caller's
                // buffer pointer reaches sprintfStatic unchanged.
                uint _left = (uint)(ctx.R3);
                uint _right = (uint)(0);
                uint _sum = (uint)(_left + _right);
                ctx.N = (int)(_sum) < 0;
                ctx.Z = (_sum == 0);
                ctx.C = (_sum < _left);
                ctx.V = ((int)((_left ^ _sum) & (_right ^ _sum)) < 0);
                ctx.R1 = _sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch((1), (1), (0), (0), (0));
            ctx.R14 = (134808093);
            Funcs.sprintfStatic(ctx);
            // As in sub_809017C, an unwinding callee that cannot resume here ends this method
            // before its epilogue.
            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134808092)) { return; }
            Scheduler.Cycles += (1) + CPUTiming.ROMFetch((0), (0), (1), (0), (1));
            uint _spCopy_1 = ctx.R13;
            uint _spCopy_2 = _spCopy_1;
            // Pops the saved LR into R0 and returns through it.
            ctx.R0 = Memory.Read32(_spCopy_2, (uint)(2400227088));
            ctx.R13 = _spCopy_1 + (4);
            uint _targetLR = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_targetLR, (_targetLR & 1) != 0);
            if((_targetLR & ~1u) != _startLR) {
                if((_targetLR & ~1u) >= (134808074) && (_targetLR & ~1u) < (134808104)) {
                    throw Recomp.JumpError("PrintYellowDungeonNametoBuffer", (134808094), _targetLR);
                }
                Recomp.IndirectJump(ctx, _targetLR);
            }
        }

        /// <summary>
        /// Prints a location into the buffer at R0 through sprintfStatic, passing the name word
        /// from the 8-byte table and byte 1 of the location as arguments. Byte 0 of the 16-byte
        /// record, from the table the getters index, picks the format address: zero selects
        /// 135302956 and nonzero selects 135302936.
        /// </summary>
        public static void PrintDungeonLocationtoBuffer(RecompContext ctx) {
            uint _startLR = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += (3) + CPUTiming.ROMFetch((4), (2), (3), (1), (2));
            if(Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint _spCopy = ctx.R13;
            uint _spCopy_1 = (_spCopy - (12));
            Memory.Write32(_spCopy_1 + 0, ctx.R4);
            Memory.Write32(_spCopy_1 + 4, ctx.R5);
            Memory.Write32(_spCopy_1 + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_spCopy_1, 3);
            ctx.R13 = ctx.R13 - ((12));
            // R5 keeps the buffer and R4 the location pointer across the lookups, since R0 and R1
            // are reused. Both registers are pushed above and restored in the epilogue.
            ctx.R5 = ctx.R0;
            ctx.R4 = ctx.R1;
            ctx.R0 = 135306544;
            ctx.R3 = Memory.Read8(ctx.R4, (uint)(403249161));
            // The record offset is location byte 0 times 16. Memory.Read8 already limits the byte
            // to 0..255, so this matches the getters' low-byte index.
            ctx.R1 = ctx.R3 << (4);
            ctx.R1 = ctx.R1 + (ctx.R0);
            ctx.R0 = Memory.Read8(ctx.R1, (uint)(3490697231));
            {
                uint _left = (uint)(ctx.R0);
                uint _right = (uint)(0);
                uint _sum = (uint)(_left + _right);
                // Only Z is needed to choose the branch.
                ctx.Z = (_sum == 0);
                ctx.R0 = _sum;
            }
            // Both branches load the same R0, R2 and R3 arguments. They differ only in the address
            // in R1 and the resume point.
            if(ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch((1), (1), (0), (0), (0));
                Scheduler.Cycles += (4) + CPUTiming.ROMFetch((5), (2), (2), (2), (2));
                ctx.R1 = 135302956;
                ctx.R2 = 135338536;
                ctx.R0 = ctx.R3 << (3);
                ctx.R0 = ctx.R0 + (ctx.R2);
                ctx.R2 = Loads.Word(ctx.R0, (uint)(472390696));
                // R3 carries location byte 1 as the second value argument.
                ctx.R3 = Memory.Read8(ctx.R4 + (1), (uint)(4152162172));
                {
                    uint _left_2 = (uint)(ctx.R5);
                    uint _right_2 = (uint)(0);
                    uint _sum_2 = (uint)(_left_2 + _right_2);
                    ctx.N = (int)(_sum_2) < 0;
                    ctx.Z = (_sum_2 == 0);
                    ctx.C = (_sum_2 < _left_2);
                    ctx.V = ((int)((_left_2 ^ _sum_2) & (_right_2 ^ _sum_2)) < 0);
                    ctx.R0 = _sum_2;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch((1), (1), (0), (0), (0));
                ctx.R14 = (134808175);
                Funcs.sprintfStatic(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134808174)) { return; }
            } else {
                Scheduler.Cycles += (4) + CPUTiming.ROMFetch((5), (2), (2), (2), (2));
                ctx.R1 = 135302936;
                ctx.R2 = 135338536;
                ctx.R0 = ctx.R3 << (3);
                ctx.R0 = ctx.R0 + (ctx.R2);
                ctx.R2 = Loads.Word(ctx.R0, (uint)(472390696));
                // Same argument setup as the zero branch, with 135302936 as the address in R1.
                ctx.R3 = Memory.Read8(ctx.R4 + (1), (uint)(4152162172));
                {
                    uint _left_1 = (uint)(ctx.R5);
                    uint _right_1 = (uint)(0);
                    uint _sum_1 = (uint)(_left_1 + _right_1);
                    ctx.N = (int)(_sum_1) < 0;
                    ctx.Z = (_sum_1 == 0);
                    ctx.C = (_sum_1 < _left_1);
                    ctx.V = ((int)((_left_1 ^ _sum_1) & (_right_1 ^ _sum_1)) < 0);
                    ctx.R0 = _sum_1;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch((1), (1), (0), (0), (0));
                ctx.R14 = (134808143);
                Funcs.sprintfStatic(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134808142)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch((1), (0), (0), (0), (0));
                Scheduler.Cycles += CPUTiming.ROMFetch((1), (1), (0), (0), (0));
            }
            Scheduler.Cycles += (2) + CPUTiming.ROMFetch((0), (0), (1), (1), (1));
            uint _spCopy_2 = ctx.R13;
            uint _spCopy_3 = _spCopy_2;
            // Restores R4 and R5, then pops the saved LR into R0 as the return target.
            ctx.R4 = Memory.Read32(_spCopy_3 + 0, (uint)(1191200512));
            ctx.R5 = Memory.Read32(_spCopy_3 + 4, (uint)(1191200512));
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_spCopy_3, 2);
            ctx.R13 = _spCopy_2 + (8);
            uint _spCopy_4 = ctx.R13;
            uint _spCopy_5 = _spCopy_4;
            ctx.R0 = Memory.Read32(_spCopy_5, (uint)(2402062124));
            ctx.R13 = _spCopy_4 + (4);
            uint _targetLR = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_targetLR, (_targetLR & 1) != 0);
            if((_targetLR & ~1u) != _startLR) {
                if((_targetLR & ~1u) >= (134808106) && (_targetLR & ~1u) < (134808188)) {
                    throw Recomp.JumpError("PrintDungeonLocationtoBuffer", (134808178), _targetLR);
                }
                Recomp.IndirectJump(ctx, _targetLR);
            }
        }

        /// <summary>
        /// Copies at most 80 bytes into the buffer at R0 with strncpy. The source is the pointer in
        /// the 8-byte table entry chosen by byte 0 of the location at R1.
        /// </summary>
        public static void CopyDungeonName1toBuffer(RecompContext ctx) {
            uint _startLR = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += (3) + CPUTiming.ROMFetch((4), (2), (2), (2), (1));
            if(Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint _spCopy = ctx.R13;
            Memory.Write32(_spCopy - 4, ctx.R14);
            ctx.R13 = ctx.R13 - ((4));
            ctx.R2 = 135338536;
            ctx.R1 = Memory.Read8(ctx.R1, (uint)(411637897));
            ctx.R1 = ctx.R1 << (3);
            {
                uint _left = (uint)(ctx.R1);
                uint _right = (uint)(ctx.R2);
                uint _sum = (uint)(_left + _right);
                // Only C and V come from this add; the move of 80 below clears N and Z.
                ctx.C = (_sum < _left);
                ctx.V = ((int)((_left ^ _sum) & (_right ^ _sum)) < 0);
                ctx.R1 = _sum;
            }
            ctx.R1 = Loads.Word(ctx.R1, (uint)(4028821538));
            // R2 is strncpy's length limit, and R0 still holds the caller's destination.
            ctx.R2 = 80;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch((1), (1), (0), (0), (0));
            ctx.R14 = (134808207);
            Funcs.strncpy(ctx);
            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134808206)) { return; }
            Scheduler.Cycles += (1) + CPUTiming.ROMFetch((0), (0), (1), (0), (1));
            uint _spCopy_1 = ctx.R13;
            uint _spCopy_2 = _spCopy_1;
            // Pops the return address into R0 and jumps there, so R0 does not keep strncpy's
            // result.
            ctx.R0 = Memory.Read32(_spCopy_2, (uint)(0));
            ctx.R13 = _spCopy_1 + (4);
            uint _targetLR = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_targetLR, (_targetLR & 1) != 0);
            if((_targetLR & ~1u) != _startLR) {
                if((_targetLR & ~1u) >= (134808190) && (_targetLR & ~1u) < (134808216)) {
                    throw Recomp.JumpError("CopyDungeonName1toBuffer", (134808208), _targetLR);
                }
                Recomp.IndirectJump(ctx, _targetLR);
            }
        }
    }
}
