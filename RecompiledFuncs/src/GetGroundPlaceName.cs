/*
 * Three routines run ARM-style code on the RecompContext registers R0–R14 and the N, Z, C and V
 * flags, reading and writing emulated memory through Loads and Memory. GetGroundPlaceName turns a
 * signed halfword index in R0 into the 32-bit word at that index in a table at 0x8117000.
 * UnusedGetCurrentGroundPlaceName reads script variable 17 through GetScriptVarValue and feeds the
 * result to GetGroundPlaceName. GroundBg_Init fills a structure at R0 from a 24-byte block at R1,
 * allocates buffers through MemoryAlloc, clears many fields and sets a camera position for layers
 * 0 and 1. Each routine adds its cost to Scheduler.Cycles, handles events once NextEvent is
 * reached, passes its return address to callees in R14 and ends by checking the jump target
 * against the caller's R14.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Reads only the low 16 bits of R0, as a signed index, and returns in R0 the word at
        /// 0x8117000 + index*4. R1 is left holding the table base, and the flags reflect the
        /// address add. The routine returns through R14.
        /// </summary>
        public static void GetGroundPlaceName(RecompContext ctx) {
            // __after is the caller's return address with bit 0 cleared. The final dispatch
            // compares the jump target with it to tell an ordinary return from any other jump.
            uint __after = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
            // Pending scheduler events run once the cycle count reaches NextEvent. The same check
            // recurs at every loop head in this file.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Shifting left 16 and then arithmetically right 14 sign-extends the low halfword and
            // multiplies it by 4. R0 = 3 gives 0x30000 and then 12. R0 = 0xFFFF gives 0xFFFF0000
            // and then 0xFFFFFFFC, which is -4.
            ctx.R0 <<= 16;
            ctx.R1 = 135360512; // 0x8117000
            ctx.R0 = (uint)((int)ctx.R0 >> 14);
            {
                // The add sets the flags as a flag-setting add does: C is the unsigned carry (a
                // result smaller than an operand) and V is signed overflow. Index 3 gives address
                // 0x811700C, and index -1 gives 0x8116FFC.
                uint _lhs = ctx.R0;
                uint _rhs = ctx.R1;
                uint _res = _lhs + _rhs;
                ctx.N = (int)_res < 0;
                ctx.Z = _res == 0;
                ctx.C = _res < _lhs;
                ctx.V = (((_lhs ^ _res) & (_rhs ^ _res)) & 0x80000000U) != 0;
                ctx.R0 = _res;
            }
            ctx.R0 = Loads.Word(ctx.R0, 0x70007000);
            {
                uint _tgt = ctx.R14;
                // JumpCycles charges the branch cost, with bit 0 of the target passed as its mode
                // argument.
                Scheduler.Cycles += CPUTiming.JumpCycles(_tgt, (_tgt & 1U) != 0);
                // A target equal to __after is the normal return. A target inside
                // 0x080A2B1A..0x080A2B27 is reported through JumpError; the unsigned subtraction
                // makes any lower address wrap to a large value and fail the test. Every other
                // target goes to Recomp.IndirectJump.
                if ((_tgt & 0xFFFFFFFEU) == __after) {
                    return;
                } else if ((_tgt & ~1U) - 0x080A2B1AU < 0x0000000EU) {
                    throw Recomp.JumpError("GetGroundPlaceName", 0x080A2B22, _tgt);
                } else {
                    Recomp.IndirectJump(ctx, _tgt);
                    return;
                }
            }
        }

        /// <summary>
        /// Saves R14 on the stack first, because both nested calls overwrite R14 with their own
        /// resume addresses.
        /// </summary>
        public static void UnusedGetCurrentGroundPlaceName(RecompContext ctx) {
            uint __after = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                // Pushes R14 on a descending stack: the value is written at SP-4, then SP drops by
                // 4. The matching pop near the end loads it into R1.
                uint _old_sp = ctx.R13;
                Memory.Write32(_old_sp - 4u, ctx.R14);
                ctx.R13 = _old_sp - 4u;
            }
            // Arguments for GetScriptVarValue are R0 = 0 and R1 = 17. The move also sets N and Z
            // from 17, so both end up false.
            ctx.R0 = 0;
            {
                uint _op = 17;
                ctx.N = (int)_op < 0;
                ctx.Z = _op == 0;
                ctx.R1 = _op;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the resume address with bit 0 set. If the callee leaves an unwind in
            // progress, TryResumeAt is asked to continue at 0x080A2B32; when it cannot, this
            // routine returns at once and skips the rest.
            ctx.R14 = 0x080A2B33;
            Funcs.GetScriptVarValue(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A2B32))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Sign-extends the low 16 bits of the result, so 0x0001FFFE becomes 0xFFFFFFFE (-2). C
            // is taken from bit 15 of the already shifted value, which is zero, so C ends up
            // clear.
            ctx.R0 <<= 16;
            {
                uint _op = (uint)((int)ctx.R0 >> 16);
                ctx.N = (int)_op < 0;
                ctx.Z = _op == 0;
                ctx.C = (ctx.R0 & 0x8000U) != 0U;
                ctx.R0 = _op;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080A2B3B;
            // GetGroundPlaceName itself uses only the low 16 bits of R0. Its R0 result becomes
            // this routine's result unchanged.
            Funcs.GetGroundPlaceName(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A2B3A))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            {
                uint _old_sp = ctx.R13;
                uint _addr = _old_sp;
                // Pops the saved R14 into R1 rather than R0, so the place-name word in R0 survives
                // the return.
                ctx.R1 = Memory.Read32(_addr, 0u);
                ctx.R13 = _old_sp + 4u;
            }
            {
                uint _tgt = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(_tgt, (_tgt & 1U) != 0);
                // Return dispatch works as in GetGroundPlaceName, here against this routine's own
                // range: 0x14 bytes from 0x080A2B2A.
                if ((_tgt & 0xFFFFFFFEU) == __after) {
                    return;
                } else if ((_tgt & ~1U) - 0x080A2B2AU < 0x00000014U) {
                    throw Recomp.JumpError("UnusedGetCurrentGroundPlaceName", 0x080A2B3C, _tgt);
                } else {
                    Recomp.IndirectJump(ctx, _tgt);
                    return;
                }
            }
        }

        /// <summary>
        /// Takes a structure base in R0 and a source block address in R1. R4, R5, R6 and R14 are
        /// saved on entry and restored before returning.
        /// </summary>
        public static void GroundBg_Init(RecompContext ctx) {
            uint __after = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(8, 3, 4, 4, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                // Pushes R4, R5, R6 and R14 as one 16-byte block with R14 highest. The two pops at
                // the end take R4–R6 first and R14 last, so the order must match.
                uint _sp = ctx.R13;
                uint _addr = _sp - 16u;
                Memory.Write32(_addr, ctx.R4);
                Memory.Write32(_addr + 4u, ctx.R5);
                Memory.Write32(_addr + 8u, ctx.R6);
                Memory.Write32(_addr + 12u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 4);
                ctx.R13 = _sp - 16u;
            }
            // R5 holds the structure base for the whole routine. The code relies on R4, R5 and R6
            // being unchanged after MemoryAlloc and SetCameraPositionForLayer return.
            ctx.R5 = ctx.R0;
            ctx.R2 = 1324;
            ctx.R0 = ctx.R5 + ctx.R2;
            {
                // Two three-word transfers copy 24 bytes from [R1] to base+1324..1347, advancing
                // both pointers by 12 each time. The halfwords read later at 1332, 1334, 1336,
                // 1338 and 1340, and the word at 1344, all come from this copied block.
                uint _addr = ctx.R1;
                ctx.R2 = Memory.Read32(_addr, 0xC91CC91Cu);
                ctx.R3 = Memory.Read32(_addr + 4u, 0xC91CC91Cu);
                ctx.R4 = Memory.Read32(_addr + 8u, 0xC91CC91Cu);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 3);
                ctx.R1 = _addr + 12u;
            }
            {
                uint _addr = ctx.R0;
                Memory.Write32(_addr, ctx.R2);
                Memory.Write32(_addr + 4u, ctx.R3);
                Memory.Write32(_addr + 8u, ctx.R4);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 3);
                ctx.R0 = _addr + 12u;
            }
            {
                uint _addr = ctx.R1;
                ctx.R2 = Memory.Read32(_addr, 0x4B2B4B2Bu);
                ctx.R3 = Memory.Read32(_addr + 4u, 0x4B2B4B2Bu);
                ctx.R4 = Memory.Read32(_addr + 8u, 0x4B2B4B2Bu);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 3);
                ctx.R1 = _addr + 12u;
            }
            {
                uint _addr = ctx.R0;
                Memory.Write32(_addr, ctx.R2);
                Memory.Write32(_addr + 4u, ctx.R3);
                Memory.Write32(_addr + 8u, ctx.R4);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 3);
                ctx.R0 = _addr + 12u;
            }
            ctx.R3 = 1332;
            ctx.R0 = ctx.R5 + ctx.R3;
            ctx.R4 = 0U;
            ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R4, 0x18401840);
            // Size of the first allocation: the signed halfword h at base+1332 becomes (h*8 + h)*2
            // = 18*h. For example, h = 10 gives 80, then 90, then 180.
            ctx.R0 = ctx.R1 << 3;
            {
                uint _lhs = ctx.R0;
                uint _rhs = ctx.R1;
                uint _res = _lhs + _rhs;
                ctx.V = (((_lhs ^ _res) & (_rhs ^ _res)) & 0x80000000U) != 0;
                ctx.R0 = _res;
            }
            {
                uint _val = ctx.R0 << 1;
                ctx.C = (ctx.R0 & 0x80000000U) != 0U;
                ctx.R0 = _val;
            }
            {
                // R1 = 6 is MemoryAlloc's second argument here and in every later MemoryAlloc
                // call.
                uint _op = 6;
                ctx.N = (int)_op < 0;
                ctx.Z = _op == 0;
                ctx.R1 = _op;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080A2B65;
            Funcs.MemoryAlloc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A2B64))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 1, 2, 0, 1);
            // The pointer returned by MemoryAlloc is stored at base+1352, which is 169<<3.
            ctx.R2 = 169;
            ctx.R2 = ctx.R2 << 3;
            ctx.R1 = ctx.R5 + ctx.R2;
            Memory.Write32(ctx.R1, ctx.R0);
            // R6 counts entries from 0 up to the count, which is the signed halfword at base+1336
            // (167<<3). The compare sets only N and V; N != V means R6 < count as signed numbers.
            ctx.R6 = 0;
            ctx.R3 = 167;
            ctx.R3 = ctx.R3 << 3;
            ctx.R0 = ctx.R5 + ctx.R3;
            ctx.R4 = 0U;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R4, 0xDA21DA21U);
            {
                uint _lhs = ctx.R6;
                uint _rhs = ctx.R0;
                uint _res = _lhs - _rhs;
                ctx.N = (int)_res < 0;
                ctx.V = (((_lhs ^ _rhs) & (_lhs ^ _res)) & 0x80000000U) != 0;
            }
            // This test is needed because the do-while body always runs at least once. A count of
            // 0 or less skips the loop entirely.
            if (ctx.N != ctx.V) {
                do {
                    Scheduler.Cycles += 6 + CPUTiming.ROMFetch(13, 5, 6, 1, 5);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    // For entry i, R4 = i*4 indexes two word arrays: one at base+1364 and one at
                    // base+1356.
                    ctx.R4 = ctx.R6 << 2;
                    ctx.R0 = 1364;
                    ctx.R2 = ctx.R5 + ctx.R0;
                    ctx.R2 = ctx.R2 + ctx.R4;
                    ctx.R1 = 1334;
                    ctx.R0 = ctx.R5 + ctx.R1;
                    ctx.R3 = 0U;
                    // The word at base+1364+i*4 is ((signed halfword at base+1334) + i + 2) << 11,
                    // plus 0x202B038. With halfword 5 and i = 0 that is 7 << 11 = 0x3800, giving
                    // 0x202E838.
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 0x18401840);
                    ctx.R1 = ctx.R6 + 2u;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = ctx.R0 << 11;
                    ctx.R1 = 33730616; // 0x202b038
                    ctx.R0 = ctx.R0 + ctx.R1;
                    Memory.Write32(ctx.R2, ctx.R0);
                    ctx.R1 = 1340;
                    {
                        uint _lhs = ctx.R5;
                        uint _rhs = ctx.R1;
                        uint _res = _lhs + _rhs;
                        ctx.V = (((_lhs ^ _res) & (_rhs ^ _res)) & 0x80000000U) != 0;
                        ctx.R0 = _res;
                    }
                    ctx.R2 = 0U;
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 0x21062106);
                    {
                        // The buffer size is the signed halfword at base+1340 times 128. C gets
                        // bit 25, the last bit shifted out by a shift of 7.
                        uint _val = ctx.R0 << 7;
                        ctx.C = (ctx.R0 & 0x02000000U) != 0U;
                        ctx.R0 = _val;
                    }
                    {
                        uint _op = 6;
                        ctx.N = (int)_op < 0;
                        ctx.Z = _op == 0;
                        ctx.R1 = _op;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080A2BA9;
                    Funcs.MemoryAlloc(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A2BA8))
                        return;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 2, 3, 0, 2);
                    ctx.R3 = 1356;
                    ctx.R1 = ctx.R5 + ctx.R3;
                    ctx.R1 = ctx.R1 + ctx.R4;
                    // Each allocated pointer goes to base+1356+i*4, beside the word already
                    // written at base+1364+i*4.
                    Memory.Write32(ctx.R1, ctx.R0);
                    ctx.R6 = ctx.R6 + 1u;
                    ctx.R4 = 167;
                    ctx.R4 = ctx.R4 << 3;
                    ctx.R0 = ctx.R5 + ctx.R4;
                    ctx.R1 = 0U;
                    // The count at base+1336 is read again on every pass rather than kept in a
                    // register. The loop exits once i >= count, compared as signed numbers.
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0xDBDDDBDDU);
                    {
                        uint _lhs = ctx.R6;
                        uint _rhs = ctx.R0;
                        uint _res = _lhs - _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.V = (((_lhs ^ _rhs) & (_lhs ^ _res)) & 0x80000000U) != 0;
                    }
                    if (ctx.N == ctx.V)
                        break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } while (true);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // This is a signed test for R6 > 1 (not Z, and N == V). When at most one entry was
                // filled, the loop below zeroes the remaining slots up to index 1 in both arrays.
                // A count of 1 zeroes base+1360 and base+1368; a count of 0 or less zeroes indices
                // 0 and 1.
                uint _lhs = ctx.R6;
                uint _rhs = 1u;
                uint _res = _lhs - _rhs;
                ctx.N = (int)_res < 0;
                ctx.Z = _res == 0;
                ctx.V = (((_lhs ^ _rhs) & (_lhs ^ _res)) & 0x80000000U) != 0;
            }
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                ctx.R1 = 0U;
                ctx.R0 = ctx.R6 << 2;
                ctx.R2 = 1356;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = ctx.R0 + ctx.R5;
                do {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 1, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    // R0 walks the array at base+1356. The word 8 bytes further on is the matching
                    // slot of the base+1364 array, so one pass clears both.
                    Memory.Write32(ctx.R0 + 8u, ctx.R1);
                    {
                        uint _addr = ctx.R0;
                        Memory.Write32(_addr, ctx.R1);
                        ctx.R0 = _addr + 4u;
                    }
                    ctx.R6 = ctx.R6 + 1u;
                    {
                        uint _lhs = ctx.R6;
                        uint _rhs = 1u;
                        uint _res = _lhs - _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.V = (((_lhs ^ _rhs) & (_lhs ^ _res)) & 0x80000000U) != 0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V)
                        break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } while (true);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R3 = 168;
            ctx.R3 = ctx.R3 << 3;
            ctx.R0 = ctx.R5 + ctx.R3;
            // The word at base+1344 picks the case. If it is zero, that zero is stored at
            // base+1348 and nothing is allocated. Otherwise (signed halfword at base+1338) << 8
            // bytes are allocated, so 3 gives 768, and the pointer is stored at base+1348.
            ctx.R1 = Loads.Word(ctx.R0, 0xD01DD01D);
            ctx.Z = ctx.R1 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 1, 0, 1);
                ctx.R3 = 1348;
                ctx.R0 = ctx.R5 + ctx.R3;
                Memory.Write32(ctx.R0, ctx.R1);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                ctx.R4 = 1338;
                {
                    uint _lhs = ctx.R5;
                    uint _rhs = ctx.R4;
                    uint _res = _lhs + _rhs;
                    ctx.V = (((_lhs ^ _res) & (_rhs ^ _res)) & 0x80000000U) != 0;
                    ctx.R0 = _res;
                }
                ctx.R1 = 0U;
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x21062106);
                {
                    // C gets bit 24, the last bit shifted out by a shift of 8.
                    uint _val = ctx.R0 << 8;
                    ctx.C = (ctx.R0 & 0x01000000U) != 0U;
                    ctx.R0 = _val;
                }
                {
                    uint _op = 6;
                    ctx.N = (int)_op < 0;
                    ctx.Z = _op == 0;
                    ctx.R1 = _op;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080A2BF5;
                Funcs.MemoryAlloc(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A2BF4))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 0, 1);
                ctx.R2 = 1348;
                ctx.R1 = ctx.R5 + ctx.R2;
                Memory.Write32(ctx.R1, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(25, 18, 17, 2, 1);
            // Clears fields from base+1072 up to base+1322, reusing R2–R4 as running offsets.
            // Words at 1072, 1076, 1080, 1084, 1088, 1128 and 1132 are cleared, plus bytes at
            // 1096–1101, 1136, 1137 and 1322. The halfword at 1092 is set to 0xFFFF instead. R1
            // holds 0 throughout.
            ctx.R4 = 134;
            ctx.R4 = ctx.R4 << 3;
            ctx.R0 = ctx.R5 + ctx.R4;
            ctx.R1 = 0U;
            Memory.Write32(ctx.R0, ctx.R1);
            ctx.R2 = 1076;
            ctx.R0 = ctx.R5 + ctx.R2;
            Memory.Write32(ctx.R0, ctx.R1);
            ctx.R3 = 135;
            ctx.R3 = ctx.R3 << 3;
            ctx.R0 = ctx.R5 + ctx.R3;
            Memory.Write32(ctx.R0, ctx.R1);
            ctx.R4 = ctx.R4 + 12u;
            ctx.R0 = ctx.R5 + ctx.R4;
            Memory.Write32(ctx.R0, ctx.R1);
            ctx.R2 = ctx.R2 + 12u;
            ctx.R0 = ctx.R5 + ctx.R2;
            Memory.Write32(ctx.R0, ctx.R1);
            ctx.R3 = ctx.R3 + 242u;
            ctx.R0 = ctx.R5 + ctx.R3;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R4 = ctx.R4 + 8u;
            ctx.R2 = ctx.R5 + ctx.R4;
            ctx.R0 = 65535;
            Memory.Write16(ctx.R2, (ushort)ctx.R0);
            ctx.R2 = 141;
            ctx.R2 = ctx.R2 << 3;
            ctx.R0 = ctx.R5 + ctx.R2;
            Memory.Write32(ctx.R0, ctx.R1);
            ctx.R3 = ctx.R3 - 226u;
            ctx.R0 = ctx.R5 + ctx.R3;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R4 = ctx.R4 + 5u;
            ctx.R0 = ctx.R5 + ctx.R4;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R2 = ctx.R2 - 30u;
            ctx.R0 = ctx.R5 + ctx.R2;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R3 = ctx.R3 + 3u;
            ctx.R0 = ctx.R5 + ctx.R3;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R4 = ctx.R4 + 3u;
            ctx.R0 = ctx.R5 + ctx.R4;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R2 = ctx.R2 + 3u;
            ctx.R0 = ctx.R5 + ctx.R2;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            // R2 becomes the base address, ready for the 16-byte record loop that follows.
            ctx.R2 = ctx.R5;
            ctx.R3 = ctx.R3 + 33u;
            ctx.R0 = ctx.R5 + ctx.R3;
            Memory.Write32(ctx.R0, ctx.R1);
            ctx.R4 = ctx.R4 + 36u;
            ctx.R0 = ctx.R5 + ctx.R4;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R3 = ctx.R3 + 5u;
            ctx.R0 = ctx.R5 + ctx.R3;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = 0U;
            // Clears 14 records of 16 bytes from base+0 to base+223. R1 starts at 13 and the loop
            // exits only when the decrement makes it negative, so passes run with R1 = 13 down to
            // 0. Each pass writes bytes 0–11 of its record (two halfwords and two words) and
            // leaves bytes 12–15 as they were.
            ctx.R1 = 13;
            do {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 3, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                Memory.Write16(ctx.R2, (ushort)ctx.R0);
                Memory.Write16(ctx.R2 + 2u, (ushort)ctx.R0);
                Memory.Write32(ctx.R2 + 8u, ctx.R0);
                Memory.Write32(ctx.R2 + 4u, ctx.R0);
                ctx.R1 = ctx.R1 - 1u;
                ctx.R2 = ctx.R2 + 16u;
                {
                    uint _lhs = ctx.R1;
                    uint _rhs = 0u;
                    uint _res = _lhs - _rhs;
                    ctx.N = (int)_res < 0;
                    ctx.V = (((_lhs ^ _rhs) & (_lhs ^ _res)) & 0x80000000U) != 0;
                }
                if (ctx.N != ctx.V)
                    break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } while (true);
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R1 = 0U;
            // Uses the same pattern for 40-byte records starting at base+992 (248<<2). R2 = 1
            // gives two passes, covering base+992 to base+1071, just below the fields cleared
            // earlier. Bytes 6–7 of each record are not written.
            ctx.R4 = 248;
            ctx.R4 = ctx.R4 << 2;
            ctx.R0 = ctx.R5 + ctx.R4;
            ctx.R2 = 1u;
            do {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 11, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                Memory.Write8(ctx.R0, (byte)ctx.R1);
                Memory.Write8(ctx.R0 + 1u, (byte)ctx.R1);
                Memory.Write16(ctx.R0 + 2u, (ushort)ctx.R1);
                Memory.Write16(ctx.R0 + 4u, (ushort)ctx.R1);
                Memory.Write32(ctx.R0 + 8u, ctx.R1);
                Memory.Write32(ctx.R0 + 12u, ctx.R1);
                Memory.Write32(ctx.R0 + 20u, ctx.R1);
                Memory.Write32(ctx.R0 + 16u, ctx.R1);
                Memory.Write32(ctx.R0 + 28u, ctx.R1);
                Memory.Write32(ctx.R0 + 24u, ctx.R1);
                Memory.Write32(ctx.R0 + 32u, ctx.R1);
                Memory.Write32(ctx.R0 + 36u, ctx.R1);
                ctx.R0 = ctx.R0 + 40u;
                ctx.R2 = ctx.R2 - 1u;
                {
                    uint _lhs = ctx.R2;
                    uint _rhs = 0u;
                    uint _res = _lhs - _rhs;
                    ctx.N = (int)_res < 0;
                    ctx.V = (((_lhs ^ _rhs) & (_lhs ^ _res)) & 0x80000000U) != 0;
                }
                if (ctx.N != ctx.V)
                    break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } while (true);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // Calls SetCameraPositionForLayer with R0 = base, R1 = layer and R2 = 0x81172B8 for
            // layers 0 and 1, exiting once R4 > 1. R0 and R2 are reloaded on every pass in case
            // the call changes them. R1 is copied from R4 by adding 0, which also sets the flags.
            ctx.R4 = 0U;
            do {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = ctx.R5;
                {
                    uint _lhs = ctx.R4;
                    uint _rhs = 0u;
                    uint _res = _lhs + _rhs;
                    ctx.N = (int)_res < 0;
                    ctx.Z = _res == 0;
                    ctx.C = _res < _lhs;
                    ctx.V = (((_lhs ^ _res) & (_rhs ^ _res)) & 0x80000000U) != 0;
                    ctx.R1 = _res;
                }
                ctx.R2 = 135361208; // 0x81172b8
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080A2CE3;
                Funcs.SetCameraPositionForLayer(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A2CE2))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 + 1u;
                {
                    uint _lhs = ctx.R4;
                    uint _rhs = 1u;
                    uint _res = _lhs - _rhs;
                    ctx.N = (int)_res < 0;
                    ctx.Z = _res == 0;
                    ctx.C = _lhs >= _rhs;
                    ctx.V = (((_lhs ^ _rhs) & (_lhs ^ _res)) & 0x80000000U) != 0;
                }
                if (!ctx.Z && ctx.N == ctx.V)
                    break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } while (true);
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                uint _old_sp = ctx.R13;
                uint _addr = _old_sp;
                // Restores R4–R6 from the block pushed on entry, then pops the saved R14 into R0
                // and jumps through it. R0 therefore ends up holding the return address, not a
                // computed value.
                ctx.R4 = Memory.Read32(_addr, 0x47004700u);
                ctx.R5 = Memory.Read32(_addr + 4u, 0x47004700u);
                ctx.R6 = Memory.Read32(_addr + 8u, 0x47004700u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 3);
                ctx.R13 = _old_sp + 12u;
            }
            {
                uint _old_sp = ctx.R13;
                uint _addr = _old_sp;
                ctx.R0 = Memory.Read32(_addr, 0u);
                ctx.R13 = _old_sp + 4u;
            }
            {
                // Return dispatch works as above, with this routine's range of 0x1BE bytes
                // starting at 0x080A2B42, ending at 0x080A2CFF.
                uint _tgt = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(_tgt, (_tgt & 1U) != 0);
                if ((_tgt & 0xFFFFFFFEU) == __after) {
                    return;
                } else if ((_tgt & ~1U) - 0x080A2B42U < 0x000001BEU) {
                    throw Recomp.JumpError("GroundBg_Init", 0x080A2CEC, _tgt);
                } else {
                    Recomp.IndirectJump(ctx, _tgt);
                    return;
                }
            }
        }

    }
}
