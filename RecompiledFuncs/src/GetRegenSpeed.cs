/*
 * Each method reads one field of a fixed-size record and returns it in R0, working on ARM-style
 * register and flag state held in ctx. The record is picked by the sign-extended low 16 bits of
 * R0, and the table's base address is read at run time from a fixed address. Every method takes
 * the same path. It records the entry return address from R14 and charges fetch cycles, handling
 * scheduler events if one is due. It then computes base + index*72 + field offset, some methods
 * adding a second index from R1. It loads a byte or halfword, sets flags as the arithmetic does,
 * charges jump cycles, and either returns or leaves through an indirect jump.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Returns in R0 bits 0–6 of the byte at offset 27 of the selected record, doubled; bit
            /// 7 of that byte is dropped.
            /// </summary>
            public static void GetRegenSpeed(RecompContext ctx)
            {
                // Bit 0 is masked off so the exit comparison treats an address the same with or
                // without its Thumb-state bit; 0x101 and 0x100 both become 0x100 here.
                uint primaryEntry = ctx.R14 & ~1u;
                // The body's fetch cost is charged before it runs, and pending events are handled
                // first once the count reaches the next scheduled event, so none is delayed past
                // its due cycle by this body.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 1, 2, 1, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                // Shifting left 16 then arithmetic right 16 sign-extends the low halfword:
                // 0x0001FFFF becomes 0xFFFFFFFF (-1), and 0x00030002 becomes 2, so high bits from
                // the caller never reach the address math.
                ctx.R0 = (uint)((int)(ctx.R0 << 16) >> 16);
                // R1 is a fixed address, and the word loaded from it becomes the table base in R2,
                // so the base is taken from memory rather than fixed in this code.
                ctx.R1 = 33747936;
                ctx.R2 = Loads.Word(ctx.R1, 403249161);
                ctx.R1 = ctx.R0 << 3;
                ctx.R1 += ctx.R0;
                ctx.R1 <<= 3;
                {
                    uint _left = ctx.R1;
                    uint _right = ctx.R2;
                    uint _result = _left + _right;
                    // V is set when both addends have the same sign bit and the sum's sign
                    // differs. This add updates only V, so N, Z and C keep their old values until
                    // the shift below sets them.
                    ctx.V = (int)((uint)((_left ^ _result) & (_right ^ _result))) < 0;
                    ctx.R1 = _result;
                }
                // The byte at field offset 27; for index 1 it sits 72 + 27 = 99 bytes past the
                // base.
                ctx.R0 = Memory.Read8(ctx.R1 + 27, 234884608);
                // Shifting left 25 keeps only bits 0–6, now at the top. The right shift by 24
                // brings them back one place higher, so the result is (byte & 0x7F) * 2; 0x85
                // gives 0x0A.
                ctx.R0 <<= 25;
                {
                    uint _result = ctx.R0 >> 24;
                    // The result is at most 0xFE, so N is always false, and Z is true only when
                    // bits 0–6 were all zero.
                    ctx.N = (int)(_result) < 0;
                    ctx.Z = _result == 0u;
                    // R0 after the left shift by 25 has its low 25 bits zero, so this test of bit
                    // 23 always clears C.
                    ctx.C = (ctx.R0 & 0x800000u) != 0u;
                    ctx.R0 = _result;
                }
                // R14 is read again at exit as the return target; its jump cost depends on the
                // address and on whether bit 0 selects Thumb state.
                uint primaryTarget = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(primaryTarget, (primaryTarget & 1u) != 0);
                // Unsigned subtraction turns the window test into one compare: a target t with t -
                // 134798126 < 26 is an error if it differs from the entry value (t = 134798130
                // gives 4 and throws). Any other changed target goes through IndirectJump, and an
                // unchanged one simply returns.
                if (((primaryTarget & ~1u) != primaryEntry) && (((primaryTarget & ~1u) - 134798126 < 26)))
                    throw Recomp.JumpError("GetRegenSpeed", 134798146, primaryTarget);
                else if ((primaryTarget & ~1u) != primaryEntry)
                    Recomp.IndirectJump(ctx, primaryTarget);
                return;
            }

            /// <summary>
            /// Returns in R0 the byte at offset 28 of the record for the index in R0; unlike the
            /// method above, its address add sets all four flags.
            /// </summary>
            public static void GetCanMoveFlag(RecompContext ctx)
            {
                uint primaryEntry = ctx.R14 & ~1u;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 2, 1, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                ctx.R0 = (uint)((int)(ctx.R0 << 16) >> 16);
                ctx.R1 = 33747936;
                ctx.R2 = Loads.Word(ctx.R1, 403249161);
                ctx.R1 = ctx.R0 << 3;
                ctx.R1 += ctx.R0;
                ctx.R1 <<= 3;
                {
                    uint _left = ctx.R1;
                    uint _right = ctx.R2;
                    uint _result = _left + _right;
                    // N and Z describe the computed address as a signed 32-bit value, so they are
                    // left set by the address and not by the loaded byte.
                    ctx.N = (int)(_result) < 0;
                    ctx.Z = _result == 0;
                    // C is set when the unsigned sum wraps, which shows as a result below the left
                    // operand; 0xFFFFFFF0 + 0x20 gives 0x10 and sets C.
                    ctx.C = _result < _left;
                    ctx.V = (int)((uint)((_left ^ _result) & (_right ^ _result))) < 0;
                    ctx.R1 = _result;
                }
                // Byte at offset 28; for index 2 that is 144 + 28 = 172 bytes past the base.
                ctx.R0 = Memory.Read8(ctx.R1 + 28, 4091605984);
                uint primaryTarget = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(primaryTarget, (primaryTarget & 1u) != 0);
                // This method's error window is the 22 addresses starting at 134798154; a changed
                // target outside it is followed indirectly.
                if (((primaryTarget & ~1u) != primaryEntry) && (((primaryTarget & ~1u) - 134798154 < 22)))
                    throw Recomp.JumpError("GetCanMoveFlag", 134798170, primaryTarget);
                else if ((primaryTarget & ~1u) != primaryEntry)
                    Recomp.IndirectJump(ctx, primaryTarget);
                return;
            }

            /// <summary>
            /// Returns in R0 the byte at offset 29 of the record for the index in R0, right after
            /// the byte read by the method above.
            /// </summary>
            public static void GetChanceAsleep(RecompContext ctx)
            {
                uint primaryEntry = ctx.R14 & ~1u;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 2, 1, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                ctx.R0 = (uint)((int)(ctx.R0 << 16) >> 16);
                ctx.R1 = 33747936;
                ctx.R2 = Loads.Word(ctx.R1, 403249161);
                ctx.R1 = ctx.R0 << 3;
                ctx.R1 += ctx.R0;
                ctx.R1 <<= 3;
                {
                    uint _left = ctx.R1;
                    uint _right = ctx.R2;
                    uint _result = _left + _right;
                    ctx.N = (int)(_result) < 0;
                    ctx.Z = _result == 0;
                    ctx.C = _result < _left;
                    ctx.V = (int)((uint)((_left ^ _result) & (_right ^ _result))) < 0;
                    ctx.R1 = _result;
                }
                // For index 2 the byte is 144 + 29 = 173 bytes past the base; the flags still
                // reflect the record address, not this value.
                ctx.R0 = Memory.Read8(ctx.R1 + 29, 4091605984);
                uint primaryTarget = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(primaryTarget, (primaryTarget & 1u) != 0);
                // The error window covers the 22 addresses from 134798178.
                if (((primaryTarget & ~1u) != primaryEntry) && (((primaryTarget & ~1u) - 134798178 < 22)))
                    throw Recomp.JumpError("GetChanceAsleep", 134798194, primaryTarget);
                else if ((primaryTarget & ~1u) != primaryEntry)
                    Recomp.IndirectJump(ctx, primaryTarget);
                return;
            }

            /// <summary>
            /// Returns in R0 the halfword at offset 44 of the record for the index in R0.
            /// </summary>
            public static void GetWeight(RecompContext ctx)
            {
                uint primaryEntry = ctx.R14 & ~1u;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 2, 1, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                ctx.R0 = (uint)((int)(ctx.R0 << 16) >> 16);
                ctx.R1 = 33747936;
                ctx.R2 = Loads.Word(ctx.R1, 403249161);
                ctx.R1 = ctx.R0 << 3;
                ctx.R1 += ctx.R0;
                ctx.R1 <<= 3;
                {
                    uint _left = ctx.R1;
                    uint _right = ctx.R2;
                    uint _result = _left + _right;
                    ctx.N = (int)(_result) < 0;
                    ctx.Z = _result == 0;
                    ctx.C = _result < _left;
                    ctx.V = (int)((uint)((_left ^ _result) & (_right ^ _result))) < 0;
                    ctx.R1 = _result;
                }
                // For index 1 the halfword is read 72 + 44 = 116 bytes past the base; it is loaded
                // unsigned, unlike the SignedHalfword loads further down.
                ctx.R0 = Loads.Halfword(ctx.R1 + 44, 4091605984);
                uint primaryTarget = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(primaryTarget, (primaryTarget & 1u) != 0);
                // The error window covers the 22 addresses from 134798202.
                if (((primaryTarget & ~1u) != primaryEntry) && (((primaryTarget & ~1u) - 134798202 < 22)))
                    throw Recomp.JumpError("GetWeight", 134798218, primaryTarget);
                else if ((primaryTarget & ~1u) != primaryEntry)
                    Recomp.IndirectJump(ctx, primaryTarget);
                return;
            }

            /// <summary>
            /// Returns in R0 the halfword at offset 46, the two bytes right after the field read by
            /// the method above.
            /// </summary>
            public static void GetSize(RecompContext ctx)
            {
                uint primaryEntry = ctx.R14 & ~1u;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 2, 1, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                ctx.R0 = (uint)((int)(ctx.R0 << 16) >> 16);
                ctx.R1 = 33747936;
                ctx.R2 = Loads.Word(ctx.R1, 403249161);
                ctx.R1 = ctx.R0 << 3;
                ctx.R1 += ctx.R0;
                ctx.R1 <<= 3;
                {
                    uint _left = ctx.R1;
                    uint _right = ctx.R2;
                    uint _result = _left + _right;
                    ctx.N = (int)(_result) < 0;
                    ctx.Z = _result == 0;
                    ctx.C = _result < _left;
                    ctx.V = (int)((uint)((_left ^ _result) & (_right ^ _result))) < 0;
                    ctx.R1 = _result;
                }
                // For index 0 this reads bytes 46–47 of the first record.
                ctx.R0 = Loads.Halfword(ctx.R1 + 46, 4091605984);
                uint primaryTarget = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(primaryTarget, (primaryTarget & 1u) != 0);
                // The error window covers the 22 addresses from 134798226.
                if (((primaryTarget & ~1u) != primaryEntry) && (((primaryTarget & ~1u) - 134798226 < 22)))
                    throw Recomp.JumpError("GetSize", 134798242, primaryTarget);
                else if ((primaryTarget & ~1u) != primaryEntry)
                    Recomp.IndirectJump(ctx, primaryTarget);
                return;
            }

            /// <summary>
            /// Returns in R0 the byte at offset 22 of the record for the index in R0.
            /// </summary>
            public static void GetFriendArea(RecompContext ctx)
            {
                uint primaryEntry = ctx.R14 & ~1u;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 2, 1, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                ctx.R0 = (uint)((int)(ctx.R0 << 16) >> 16);
                ctx.R1 = 33747936;
                ctx.R2 = Loads.Word(ctx.R1, 403249161);
                ctx.R1 = ctx.R0 << 3;
                ctx.R1 += ctx.R0;
                ctx.R1 <<= 3;
                {
                    uint _left = ctx.R1;
                    uint _right = ctx.R2;
                    uint _result = _left + _right;
                    ctx.N = (int)(_result) < 0;
                    ctx.Z = _result == 0;
                    ctx.C = _result < _left;
                    ctx.V = (int)((uint)((_left ^ _result) & (_right ^ _result))) < 0;
                    ctx.R1 = _result;
                }
                // For index 4 the byte is 288 + 22 = 310 bytes past the base.
                ctx.R0 = Memory.Read8(ctx.R1 + 22, 4091605984);
                uint primaryTarget = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(primaryTarget, (primaryTarget & 1u) != 0);
                // The error window covers the 22 addresses from 134798250.
                if (((primaryTarget & ~1u) != primaryEntry) && (((primaryTarget & ~1u) - 134798250 < 22)))
                    throw Recomp.JumpError("GetFriendArea", 134798266, primaryTarget);
                else if ((primaryTarget & ~1u) != primaryEntry)
                    Recomp.IndirectJump(ctx, primaryTarget);
                return;
            }

            /// <summary>
            /// Returns in R0 the halfword at offset 30 of the record for the index in R0.
            /// </summary>
            public static void GetBaseHP(RecompContext ctx)
            {
                uint primaryEntry = ctx.R14 & ~1u;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 2, 1, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                ctx.R0 = (uint)((int)(ctx.R0 << 16) >> 16);
                ctx.R1 = 33747936;
                ctx.R2 = Loads.Word(ctx.R1, 403249161);
                ctx.R1 = ctx.R0 << 3;
                ctx.R1 += ctx.R0;
                ctx.R1 <<= 3;
                {
                    uint _left = ctx.R1;
                    uint _right = ctx.R2;
                    uint _result = _left + _right;
                    ctx.N = (int)(_result) < 0;
                    ctx.Z = _result == 0;
                    ctx.C = _result < _left;
                    ctx.V = (int)((uint)((_left ^ _result) & (_right ^ _result))) < 0;
                    ctx.R1 = _result;
                }
                // For index 1 the halfword is read 72 + 30 = 102 bytes past the base.
                ctx.R0 = Loads.Halfword(ctx.R1 + 30, 4091605984);
                uint primaryTarget = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(primaryTarget, (primaryTarget & 1u) != 0);
                // The error window covers the 22 addresses from 134798274.
                if (((primaryTarget & ~1u) != primaryEntry) && (((primaryTarget & ~1u) - 134798274 < 22)))
                    throw Recomp.JumpError("GetBaseHP", 134798290, primaryTarget);
                else if ((primaryTarget & ~1u) != primaryEntry)
                    Recomp.IndirectJump(ctx, primaryTarget);
                return;
            }

            /// <summary>
            /// Returns in R0 the byte at offset 51 of the record for the index in R0, with the
            /// offset folded into the address before the load.
            /// </summary>
            public static void MonsterIDCanThrowItems(RecompContext ctx)
            {
                uint primaryEntry = ctx.R14 & ~1u;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 1, 2, 1, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                ctx.R0 = (uint)((int)(ctx.R0 << 16) >> 16);
                ctx.R1 = 33747936;
                ctx.R2 = Loads.Word(ctx.R1, 403249161);
                ctx.R1 = ctx.R0 << 3;
                ctx.R1 += ctx.R0;
                ctx.R1 <<= 3;
                // The base is added here without touching flags, so the flags set next describe
                // the final address, record start + 51.
                ctx.R1 += ctx.R2;
                {
                    uint _left = ctx.R1;
                    uint _right = 51;
                    uint _result = _left + _right;
                    ctx.N = (int)(_result) < 0;
                    ctx.Z = _result == 0;
                    ctx.C = _result < _left;
                    ctx.V = (int)((uint)((_left ^ _result) & (_right ^ _result))) < 0;
                    ctx.R1 = _result;
                }
                // R1 already points at the field, so the read uses no displacement; for index 1 it
                // is 72 + 51 = 123 bytes past the base.
                ctx.R0 = Memory.Read8(ctx.R1, 0);
                uint primaryTarget = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(primaryTarget, (primaryTarget & 1u) != 0);
                // The error window covers the 26 addresses from 134798298.
                if (((primaryTarget & ~1u) != primaryEntry) && (((primaryTarget & ~1u) - 134798298 < 26)))
                    throw Recomp.JumpError("MonsterIDCanThrowItems", 134798316, primaryTarget);
                else if ((primaryTarget & ~1u) != primaryEntry)
                    Recomp.IndirectJump(ctx, primaryTarget);
                return;
            }

            /// <summary>
            /// Returns in R0 the byte at offset 18 of the record for the index in R0.
            /// </summary>
            public static void GetUnk12(RecompContext ctx)
            {
                uint primaryEntry = ctx.R14 & ~1u;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 2, 1, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                ctx.R0 = (uint)((int)(ctx.R0 << 16) >> 16);
                ctx.R1 = 33747936;
                ctx.R2 = Loads.Word(ctx.R1, 403249161);
                ctx.R1 = ctx.R0 << 3;
                ctx.R1 += ctx.R0;
                ctx.R1 <<= 3;
                {
                    uint _left = ctx.R1;
                    uint _right = ctx.R2;
                    uint _result = _left + _right;
                    ctx.N = (int)(_result) < 0;
                    ctx.Z = _result == 0;
                    ctx.C = _result < _left;
                    ctx.V = (int)((uint)((_left ^ _result) & (_right ^ _result))) < 0;
                    ctx.R1 = _result;
                }
                // For index 2 the byte is 144 + 18 = 162 bytes past the base.
                ctx.R0 = Memory.Read8(ctx.R1 + 18, 4091605984);
                uint primaryTarget = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(primaryTarget, (primaryTarget & 1u) != 0);
                // The error window covers the 22 addresses from 134798326.
                if (((primaryTarget & ~1u) != primaryEntry) && (((primaryTarget & ~1u) - 134798326 < 22)))
                    throw Recomp.JumpError("GetUnk12", 134798342, primaryTarget);
                else if ((primaryTarget & ~1u) != primaryEntry)
                    Recomp.IndirectJump(ctx, primaryTarget);
                return;
            }

            /// <summary>
            /// Returns in R0 the signed halfword at offset 52 of the record for the index in R0,
            /// with the offset passed in R2 as a register.
            /// </summary>
            public static void GetPokemonEvolveFrom(RecompContext ctx)
            {
                uint primaryEntry = ctx.R14 & ~1u;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 1, 2, 1, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                ctx.R0 = (uint)((int)(ctx.R0 << 16) >> 16);
                ctx.R1 = 33747936;
                ctx.R2 = Loads.Word(ctx.R1, 403249161);
                ctx.R1 = ctx.R0 << 3;
                ctx.R1 += ctx.R0;
                ctx.R1 <<= 3;
                {
                    uint _left = ctx.R1;
                    uint _right = ctx.R2;
                    uint _result = _left + _right;
                    // Only C and V come from this add; N and Z are set from the constant 52 just
                    // below.
                    ctx.C = _result < _left;
                    ctx.V = (int)((uint)((_left ^ _result) & (_right ^ _result))) < 0;
                    ctx.R1 = _result;
                }
                // Loading 52 sets N false and Z false, since 52 is positive and nonzero. R2 is
                // left holding 52 for the caller.
                ctx.R2 = 52;
                ctx.N = (int)(ctx.R2) < 0;
                ctx.Z = (ctx.R2) == 0u;
                // SignedHalfword sign-extends the value, so a stored 0xFFFF returns 0xFFFFFFFF
                // (-1); for index 1 it reads 72 + 52 = 124 bytes past the base.
                ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 0);
                uint primaryTarget = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(primaryTarget, (primaryTarget & 1u) != 0);
                // The error window covers the 26 addresses from 134798350.
                if (((primaryTarget & ~1u) != primaryEntry) && (((primaryTarget & ~1u) - 134798350 < 26)))
                    throw Recomp.JumpError("GetPokemonEvolveFrom", 134798368, primaryTarget);
                else if ((primaryTarget & ~1u) != primaryEntry)
                    Recomp.IndirectJump(ctx, primaryTarget);
                return;
            }

            /// <summary>
            /// Returns in R0 a halfword picked by two indexes: the record from R0, and the slot
            /// from R1 at offset 36 + 2*R1. R1 is neither sign-extended nor range-checked.
            /// </summary>
            public static void GetBaseOffensiveStat(RecompContext ctx)
            {
                uint primaryEntry = ctx.R14 & ~1u;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(9, 1, 2, 1, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                ctx.R0 = (uint)((int)(ctx.R0 << 16) >> 16);
                // In this group the table base goes to R3 and the address is built in R2. The
                // caller therefore sees R2, R3 and the doubled R1 changed.
                ctx.R2 = 33747936;
                ctx.R3 = Loads.Word(ctx.R2, 403838994);
                ctx.R2 = ctx.R0 << 3;
                ctx.R2 += ctx.R0;
                ctx.R2 <<= 3;
                ctx.R2 += ctx.R3;
                // R1 is doubled to turn a halfword slot number into a byte offset; R1 = 1 gives 2.
                ctx.R1 <<= 1;
                ctx.R2 += 36;
                {
                    // For record 1 and slot 1 the address is base + 72 + 36 + 2 = base + 110.
                    uint _left = ctx.R2;
                    uint _right = ctx.R1;
                    uint _result = _left + _right;
                    ctx.N = (int)(_result) < 0;
                    ctx.Z = _result == 0;
                    ctx.C = _result < _left;
                    ctx.V = (int)((uint)((_left ^ _result) & (_right ^ _result))) < 0;
                    ctx.R2 = _result;
                }
                // The final flags describe this address, not the loaded value.
                ctx.R0 = Loads.Halfword(ctx.R2, 0);
                uint primaryTarget = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(primaryTarget, (primaryTarget & 1u) != 0);
                // The error window covers the 30 addresses from 134798378.
                if (((primaryTarget & ~1u) != primaryEntry) && (((primaryTarget & ~1u) - 134798378 < 30)))
                    throw Recomp.JumpError("GetBaseOffensiveStat", 134798400, primaryTarget);
                else if ((primaryTarget & ~1u) != primaryEntry)
                    Recomp.IndirectJump(ctx, primaryTarget);
                return;
            }

            /// <summary>
            /// Returns in R0 the halfword at offset 40 + 2*R1 of the record for the index in R0.
            /// Slot 0 here reads the same bytes as slot 2 of the method above.
            /// </summary>
            public static void GetBaseDefensiveStat(RecompContext ctx)
            {
                uint primaryEntry = ctx.R14 & ~1u;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(9, 1, 2, 1, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                ctx.R0 = (uint)((int)(ctx.R0 << 16) >> 16);
                ctx.R2 = 33747936;
                ctx.R3 = Loads.Word(ctx.R2, 403838994);
                ctx.R2 = ctx.R0 << 3;
                ctx.R2 += ctx.R0;
                ctx.R2 <<= 3;
                ctx.R2 += ctx.R3;
                // R1 = 1 becomes 2, so the field is read at offset 42.
                ctx.R1 <<= 1;
                ctx.R2 += 40;
                {
                    uint _left = ctx.R2;
                    uint _right = ctx.R1;
                    uint _result = _left + _right;
                    ctx.N = (int)(_result) < 0;
                    ctx.Z = _result == 0;
                    ctx.C = _result < _left;
                    ctx.V = (int)((uint)((_left ^ _result) & (_right ^ _result))) < 0;
                    ctx.R2 = _result;
                }
                // For record 0 and slot 1 this reads base + 42.
                ctx.R0 = Loads.Halfword(ctx.R2, 0);
                uint primaryTarget = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(primaryTarget, (primaryTarget & 1u) != 0);
                // The error window covers the 30 addresses from 134798410.
                if (((primaryTarget & ~1u) != primaryEntry) && (((primaryTarget & ~1u) - 134798410 < 30)))
                    throw Recomp.JumpError("GetBaseDefensiveStat", 134798432, primaryTarget);
                else if ((primaryTarget & ~1u) != primaryEntry)
                    Recomp.IndirectJump(ctx, primaryTarget);
                return;
            }

            /// <summary>
            /// Returns in R0 the byte at offset 19 + R1 of the record for the index in R0; here R1
            /// is a byte offset and is not scaled.
            /// </summary>
            public static void GetPokemonType(RecompContext ctx)
            {
                uint primaryEntry = ctx.R14 & ~1u;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 1, 2, 1, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                ctx.R0 = (uint)((int)(ctx.R0 << 16) >> 16);
                ctx.R2 = 33747936;
                ctx.R3 = Loads.Word(ctx.R2, 403838994);
                ctx.R2 = ctx.R0 << 3;
                ctx.R2 += ctx.R0;
                ctx.R2 <<= 3;
                ctx.R2 += ctx.R3;
                ctx.R2 += 19;
                {
                    // For record 1 and R1 = 1 the address is base + 72 + 19 + 1 = base + 92.
                    uint _left = ctx.R2;
                    uint _right = ctx.R1;
                    uint _result = _left + _right;
                    ctx.N = (int)(_result) < 0;
                    ctx.Z = _result == 0;
                    ctx.C = _result < _left;
                    ctx.V = (int)((uint)((_left ^ _result) & (_right ^ _result))) < 0;
                    ctx.R2 = _result;
                }
                ctx.R0 = Memory.Read8(ctx.R2, 4091605984);
                uint primaryTarget = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(primaryTarget, (primaryTarget & 1u) != 0);
                // The error window covers the 26 addresses from 134798442.
                if (((primaryTarget & ~1u) != primaryEntry) && (((primaryTarget & ~1u) - 134798442 < 26)))
                    throw Recomp.JumpError("GetPokemonType", 134798462, primaryTarget);
                else if ((primaryTarget & ~1u) != primaryEntry)
                    Recomp.IndirectJump(ctx, primaryTarget);
                return;
            }

            /// <summary>
            /// Returns in R0 the byte at offset 23 + R1 of the record for the index in R0; R1 is
            /// added unscaled, as in the method above.
            /// </summary>
            public static void GetPokemonAbility(RecompContext ctx)
            {
                uint primaryEntry = ctx.R14 & ~1u;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 1, 2, 1, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                ctx.R0 = (uint)((int)(ctx.R0 << 16) >> 16);
                ctx.R2 = 33747936;
                ctx.R3 = Loads.Word(ctx.R2, 403838994);
                ctx.R2 = ctx.R0 << 3;
                ctx.R2 += ctx.R0;
                ctx.R2 <<= 3;
                ctx.R2 += ctx.R3;
                ctx.R2 += 23;
                {
                    // For record 0 and R1 = 1 the address is base + 24.
                    uint _left = ctx.R2;
                    uint _right = ctx.R1;
                    uint _result = _left + _right;
                    ctx.N = (int)(_result) < 0;
                    ctx.Z = _result == 0;
                    ctx.C = _result < _left;
                    ctx.V = (int)((uint)((_left ^ _result) & (_right ^ _result))) < 0;
                    ctx.R2 = _result;
                }
                ctx.R0 = Memory.Read8(ctx.R2, 4091605984);
                uint primaryTarget = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(primaryTarget, (primaryTarget & 1u) != 0);
                // The error window covers the 26 addresses from 134798470.
                if (((primaryTarget & ~1u) != primaryEntry) && (((primaryTarget & ~1u) - 134798470 < 26)))
                    throw Recomp.JumpError("GetPokemonAbility", 134798490, primaryTarget);
                else if ((primaryTarget & ~1u) != primaryEntry)
                    Recomp.IndirectJump(ctx, primaryTarget);
                return;
            }

            /// <summary>
            /// Returns in R0 the signed halfword at offset 60 + 2*R1 of the record for the index in
            /// R0.
            /// </summary>
            public static void GetDexInternalNo(RecompContext ctx)
            {
                uint primaryEntry = ctx.R14 & ~1u;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(10, 1, 2, 1, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                ctx.R0 = (uint)((int)(ctx.R0 << 16) >> 16);
                ctx.R2 = 33747936;
                ctx.R3 = Loads.Word(ctx.R2, 403838994);
                ctx.R2 = ctx.R0 << 3;
                ctx.R2 += ctx.R0;
                ctx.R2 <<= 3;
                ctx.R2 += ctx.R3;
                // R1 is doubled into a byte offset and then cleared below, so the caller gets R1 =
                // 0.
                ctx.R1 <<= 1;
                ctx.R2 += 60;
                {
                    uint _left = ctx.R2;
                    uint _right = ctx.R1;
                    uint _result = _left + _right;
                    // Only C and V come from the address add; N and Z come from clearing R1.
                    ctx.C = _result < _left;
                    ctx.V = (int)((uint)((_left ^ _result) & (_right ^ _result))) < 0;
                    ctx.R2 = _result;
                }
                // Clearing R1 leaves N false and Z true, and the load then uses R2 + 0.
                ctx.R1 = 0;
                ctx.N = (int)(ctx.R1) < 0;
                ctx.Z = (ctx.R1) == 0u;
                // For record 1 and slot 1 this reads base + 72 + 60 + 2 = base + 134,
                // sign-extended.
                ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R1, 4091605984);
                uint primaryTarget = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(primaryTarget, (primaryTarget & 1u) != 0);
                // The error window covers the 30 addresses from 134798498.
                if (((primaryTarget & ~1u) != primaryEntry) && (((primaryTarget & ~1u) - 134798498 < 30)))
                    throw Recomp.JumpError("GetDexInternalNo", 134798522, primaryTarget);
                else if ((primaryTarget & ~1u) != primaryEntry)
                    Recomp.IndirectJump(ctx, primaryTarget);
                return;
            }

            /// <summary>
            /// Returns in R0 the signed halfword at offset 64 of the record for the index in R0; it
            /// takes no second index.
            /// </summary>
            public static void GetRecruitRate(RecompContext ctx)
            {
                uint primaryEntry = ctx.R14 & ~1u;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 1, 2, 1, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                ctx.R0 = (uint)((int)(ctx.R0 << 16) >> 16);
                ctx.R1 = 33747936;
                ctx.R2 = Loads.Word(ctx.R1, 403249161);
                ctx.R1 = ctx.R0 << 3;
                ctx.R1 += ctx.R0;
                ctx.R1 <<= 3;
                // The base is added without flags, so C and V below come from adding 64 to the
                // record start.
                ctx.R1 += ctx.R2;
                {
                    uint _left = ctx.R1;
                    uint _right = 64;
                    uint _result = _left + _right;
                    ctx.C = _result < _left;
                    ctx.V = (int)((uint)((_left ^ _result) & (_right ^ _result))) < 0;
                    ctx.R1 = _result;
                }
                // Clearing R2 leaves N false and Z true, and the load then uses R1 + 0.
                ctx.R2 = 0;
                ctx.N = (int)(ctx.R2) < 0;
                ctx.Z = (ctx.R2) == 0u;
                // For index 1 this reads base + 136, sign-extended, so a stored 0x8000 gives
                // 0xFFFF8000.
                ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 4091605984);
                uint primaryTarget = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(primaryTarget, (primaryTarget & 1u) != 0);
                // The error window covers the 26 addresses from 134798530.
                if (((primaryTarget & ~1u) != primaryEntry) && (((primaryTarget & ~1u) - 134798530 < 26)))
                    throw Recomp.JumpError("GetRecruitRate", 134798550, primaryTarget);
                else if ((primaryTarget & ~1u) != primaryEntry)
                    Recomp.IndirectJump(ctx, primaryTarget);
                return;
            }

            /// <summary>
            /// Returns in R0 the signed halfword at offset 66 + 2*R1 of the record for the index in
            /// R0; slot 0 follows directly after the halfword at offset 64.
            /// </summary>
            public static void GetAlphabetParentNo(RecompContext ctx)
            {
                uint primaryEntry = ctx.R14 & ~1u;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(10, 1, 2, 1, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                ctx.R0 = (uint)((int)(ctx.R0 << 16) >> 16);
                ctx.R2 = 33747936;
                ctx.R3 = Loads.Word(ctx.R2, 403838994);
                ctx.R2 = ctx.R0 << 3;
                ctx.R2 += ctx.R0;
                ctx.R2 <<= 3;
                ctx.R2 += ctx.R3;
                // R1 = 2 becomes 4, so the field is at offset 70.
                ctx.R1 <<= 1;
                ctx.R2 += 66;
                {
                    uint _left = ctx.R2;
                    uint _right = ctx.R1;
                    uint _result = _left + _right;
                    ctx.C = _result < _left;
                    ctx.V = (int)((uint)((_left ^ _result) & (_right ^ _result))) < 0;
                    ctx.R2 = _result;
                }
                // Clearing R1 leaves N false and Z true, and the caller receives R1 = 0.
                ctx.R1 = 0;
                ctx.N = (int)(ctx.R1) < 0;
                ctx.Z = (ctx.R1) == 0u;
                // For record 0 and slot 0 this reads base + 66, sign-extended.
                ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R1, 4091605984);
                uint primaryTarget = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(primaryTarget, (primaryTarget & 1u) != 0);
                // The error window covers the 30 addresses from 134798558.
                if (((primaryTarget & ~1u) != primaryEntry) && (((primaryTarget & ~1u) - 134798558 < 30)))
                    throw Recomp.JumpError("GetAlphabetParentNo", 134798582, primaryTarget);
                else if ((primaryTarget & ~1u) != primaryEntry)
                    Recomp.IndirectJump(ctx, primaryTarget);
                return;
            }
        }
    }
}
