/*
 * Computes a 0 or 1 answer in R0 for a map position given as two signed halfwords at the address
 * in R1, x at offset 0 and y at offset 2, using the object whose address sits at offset 112 of the
 * structure in R0. It saves R4-R6 and the link register, asks GetTile for the tile record at that
 * position, and returns 1 when x is outside 0 to 55, y is outside 0 to 31, or the tile's halfword
 * has bit 0x10 set. If the tile's word at offset 16 is nonzero, GetEntityType must answer 1 or the
 * result is again 1. Otherwise a terrain byte from GetCrossableTerrain, combined with the tile's
 * low two bits, decides between 0 and 1. Cycles grows along each path, and the epilogue either
 * returns to the C# caller or hands the popped address to the indirect jump dispatcher.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using LibRecomp;
using static LibRecomp.Recomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void sub_8070564(RecompContext ctx)
            {
                // Thumb return addresses carry bit 0; clearing it lets the epilogue compare the
                // popped address with the caller's, so 0x08001235 becomes 0x08001234.
                uint returnAddress = ctx.R14 & ~0x1u;
                Cycles += 3 + CPUTiming.ROMFetch(0, 1, 5, 0, 3);
                // Runs due scheduler events once the cycle count has reached the next event time.
                if (Cycles >= NextEvent) HandleEvents(ctx);
                { uint sp = ctx.R13; uint addr = (uint)(sp - 16); Write32(addr, ctx.R4); Write32(addr + 4, ctx.R5); Write32(addr + 8, ctx.R6); Write32(addr + 12, ctx.R14); Cycles -= CPUTiming.SequentialSaving(addr, 4); }
                // The push stored R4, R5, R6 and the link register in ascending order at sp-16, so
                // lowering sp by 16 leaves sp on the saved R4, which the epilogue reads back
                // first.
                ctx.R13 = ctx.R13 - 16;
                { uint lv1 = ctx.R1, lv2 = 0, res = (uint)(lv1 + lv2); ctx.C = res < lv1; ctx.V = (int)((lv1 ^ res) & (lv2 ^ res)) < 0; ctx.R4 = res; }
                // R6 keeps the pointer from offset 112 of the first argument for the whole
                // function; only the terrain query near the end reads through it.
                ctx.R6 = Loads.Word(ctx.R0 + 112, 0x5E605E60);
                ctx.R1 = 0;
                // R4 holds the coordinate pointer copied from R1 just above and survives the calls
                // because R4-R6 were saved; x is sign-extended from the halfword at offset 0.
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 0x5EA15EA1);
                ctx.R2 = 2;
                { uint lv2 = ctx.R2; ctx.N = (int)lv2 < 0; ctx.Z = lv2 == 0; }
                // y comes from offset 2; GetTile receives x in R0 and y in R1 before either is
                // range-checked, so it runs even for coordinates this function rejects.
                ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 0xFFEBFFEB);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The link register gets the address after the call with the Thumb bit set, the
                // same form this function's epilogue compares against its own returnAddress.
                ctx.R14 = 0x08070577;
                Funcs.GetTile(ctx);
                // When an unwind is in progress and TryResumeAt does not accept the instruction
                // after the call, the function returns at once, leaving its saved registers on the
                // emulated stack.
                if (IsUnwinding && !TryResumeAt(0x08070576)) return;
                Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // The tile record pointer stays in R5 for the flag and word checks below.
                ctx.R5 = ctx.R0;
                ctx.R1 = 0;
                // x is reloaded because R0 now holds the tile pointer and R1 is not preserved
                // across the call.
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 0xDB32DB32);
                { uint lv1 = ctx.R0, lv2 = 0, res = (uint)(lv1 - lv2); ctx.N = (int)res < 0; ctx.C = lv1 >= lv2; ctx.V = (int)((lv1 ^ lv2) & (lv1 ^ res)) < 0; }
                // N differing from V after subtracting 0 means x is negative: x = -1 gives
                // 0xFFFFFFFF with N set and V clear, so control goes to the result-1 exit.
                if (ctx.N != ctx.V)
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                else
                {
                    Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R2 = 2;
                    // The same sign test, applied to y.
                    ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 0xDB2EDB2E);
                    { uint lv1 = ctx.R1, lv2 = 0, res = (uint)(lv1 - lv2); ctx.N = (int)res < 0; ctx.C = lv1 >= lv2; ctx.V = (int)((lv1 ^ lv2) & (lv1 ^ res)) < 0; }
                    if (ctx.N != ctx.V)
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    else
                    {
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        { uint lv1 = ctx.R0, lv2 = 0x37, res = (uint)(lv1 - lv2); ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = lv1 >= lv2; ctx.V = (int)((lv1 ^ lv2) & (lv1 ^ res)) < 0; }
                        // Z clear with N equal to V means x is above 0x37 signed: x = 56 gives 1
                        // and returns 1, while x = 55 sets Z and continues, so accepted x runs
                        // from 0 to 55.
                        if (!ctx.Z && ctx.N == ctx.V)
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        else
                        {
                            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            { uint lv1 = ctx.R1, lv2 = 0x1F, res = (uint)(lv1 - lv2); ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = lv1 >= lv2; ctx.V = (int)((lv1 ^ lv2) & (lv1 ^ res)) < 0; }
                            // The same upper bound test for y against 0x1F, accepting 0 to 31.
                            if (!ctx.Z && ctx.N == ctx.V)
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            else
                            {
                                Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                ctx.R1 = Loads.Halfword(ctx.R5, 0x40084008);
                                ctx.R0 = 16;
                                // Bit 0x10 of the tile's first halfword being set sends the
                                // function to the result-1 exit.
                                ctx.R0 = ctx.R0 & ctx.R1;
                                { uint lv1 = ctx.R0, lv2 = 0, res = (uint)(lv1 - lv2); ctx.Z = res == 0; ctx.C = lv1 >= lv2; ctx.V = (int)((lv1 ^ lv2) & (lv1 ^ res)) < 0; }
                                if (!ctx.Z)
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                else
                                {
                                    Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                    // A zero word at offset 16 of the tile skips the GetEntityType
                                    // check and goes straight to the terrain query.
                                    ctx.R0 = Loads.Word(ctx.R5 + 16, 0xD003D003);
                                    { uint lv1 = ctx.R0, lv2 = 0, res = (uint)(lv1 - lv2); ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = lv1 >= lv2; ctx.V = (int)((lv1 ^ lv2) & (lv1 ^ res)) < 0; }
                                    if (ctx.Z)
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    else
                                    {
                                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x080705A5;
                                        Funcs.GetEntityType(ctx);
                                        if (IsUnwinding && !TryResumeAt(0x080705A4)) return;
                                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        { uint lv1 = ctx.R0, lv2 = 1, res = (uint)(lv1 - lv2); ctx.Z = res == 0; ctx.C = lv1 >= lv2; ctx.V = (int)((lv1 ^ lv2) & (lv1 ^ res)) < 0; }
                                        // Any entity type other than 1 yields result 1; type 1
                                        // falls through to the terrain query.
                                        if (!ctx.Z)
                                        {
                                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            goto L_gas_B;
                                        }
                                    }
                                    Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                                    ctx.R1 = 2;
                                    { uint lv2 = ctx.R1; ctx.N = (int)lv2 < 0; ctx.Z = lv2 == 0; }
                                    // The terrain argument is the signed halfword at offset 2 of
                                    // the object held in R6, not a tile coordinate.
                                    ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 0xFEBCFEBC);
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x080705B1;
                                    Funcs.GetCrossableTerrain(ctx);
                                    if (IsUnwinding && !TryResumeAt(0x080705B0)) return;
                                    Cycles += 1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1);
                                    // Shifting left then logically right by 24 keeps only the low
                                    // byte, zero-extended, so 0x1FF becomes 0xFF; R2 and R3 both
                                    // hold this terrain byte.
                                    ctx.R0 = ctx.R0 << 24;
                                    ctx.R2 = ctx.R0 >> 24;
                                    ctx.R3 = ctx.R2;
                                    // R0 and R1 both receive the low two bits of the tile
                                    // halfword, reread through R5 because the earlier value in R1
                                    // was not kept across the call.
                                    ctx.R0 = Loads.Halfword(ctx.R5, 0x40014001);
                                    ctx.R1 = 3;
                                    ctx.R1 = ctx.R1 & ctx.R0;
                                    ctx.R0 = ctx.R1;
                                    { uint lv1 = ctx.R2, lv2 = 1, res = (uint)(lv1 - lv2); ctx.Z = res == 0; }
                                    // Terrain 1 goes to L_gas_5, which returns 0 when the low bits
                                    // are 1 or 2 and 1 otherwise.
                                    if (ctx.Z)
                                    {
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        goto L_gas_5;
                                    }
                                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    { uint lv1 = ctx.R2, lv2 = 1, res = (uint)(lv1 - lv2); ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.V = (int)((lv1 ^ lv2) & (lv1 ^ res)) < 0; }
                                    // Terrain above 1 in signed order goes on to the check of R3
                                    // against 3.
                                    if (!ctx.Z && ctx.N == ctx.V)
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    else
                                    {
                                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        { uint lv1 = ctx.R2, lv2 = 0, res = (uint)(lv1 - lv2); ctx.Z = res == 0; ctx.C = lv1 >= lv2; ctx.V = (int)((lv1 ^ lv2) & (lv1 ^ res)) < 0; }
                                        // Terrain 0 goes to L_gas_4; any other value not above 1
                                        // takes L_gas_1 and returns 0.
                                        if (ctx.Z)
                                        {
                                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            goto L_gas_4;
                                        }
                                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        goto L_gas_1;
                                    }
                                    // Terrain above 3 returns 0, the same switch default a
                                    // negative terrain takes. Terrain 2 or 3 returns 0 unless
                                    // the tile's low bits are 0.
                                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    { uint lv1 = ctx.R3, lv2 = 3, res = (uint)(lv1 - lv2); ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = lv1 >= lv2; ctx.V = (int)((lv1 ^ lv2) & (lv1 ^ res)) < 0; }
                                    if (!ctx.Z && ctx.N == ctx.V)
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    else
                                    {
                                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        { uint lv1 = ctx.R1, lv2 = 0, res = (uint)(lv1 - lv2); ctx.Z = res == 0; ctx.C = lv1 >= lv2; ctx.V = (int)((lv1 ^ lv2) & (lv1 ^ res)) < 0; }
                                        if (ctx.Z)
                                        {
                                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            goto L_gas_B;
                                        }
                                    }
                                    // Result-0 exit; it checks for due events before setting R0.
                                    L_gas_1 :;
                                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    if (Cycles >= NextEvent) HandleEvents(ctx);
                                    ctx.R0 = 0;
                                    { uint lv2 = ctx.R0; ctx.N = (int)lv2 < 0; ctx.Z = lv2 == 0; }
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto L_gas_10;
                                    // Terrain 0: low bits equal to 1 return 0, anything else
                                    // returns 1.
                                    L_gas_4 :;
                                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    { uint lv1 = ctx.R1, lv2 = 1, res = (uint)(lv1 - lv2); ctx.Z = res == 0; ctx.C = lv1 >= lv2; ctx.V = (int)((lv1 ^ lv2) & (lv1 ^ res)) < 0; }
                                    if (!ctx.Z)
                                    {
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        goto L_gas_B;
                                    }
                                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto L_gas_1;
                                    // R1 and R0 hold the same low bits, so comparing R1 with 2 and
                                    // then R0 with 1 tests two values of one field; low bits 0 or
                                    // 3 fall out of the nested blocks to result 1.
                                    L_gas_5 :;
                                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    { uint lv1 = ctx.R1, lv2 = 2, res = (uint)(lv1 - lv2); ctx.Z = res == 0; ctx.C = lv1 >= lv2; ctx.V = (int)((lv1 ^ lv2) & (lv1 ^ res)) < 0; }
                                    if (ctx.Z)
                                    {
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        goto L_gas_1;
                                    }
                                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    { uint lv1 = ctx.R0, lv2 = 1, res = (uint)(lv1 - lv2); ctx.Z = res == 0; ctx.C = lv1 >= lv2; ctx.V = (int)((lv1 ^ lv2) & (lv1 ^ res)) < 0; }
                                    if (ctx.Z)
                                    {
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        goto L_gas_1;
                                    }
                                }
                            }
                        }
                    }
                }
                // Result-1 exit, reached by each early rejection and by the fall-through from the
                // innermost blocks.
                L_gas_B :;
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 1;
                { uint lv2 = ctx.R0; ctx.N = (int)lv2 < 0; ctx.Z = lv2 == 0; }
                L_gas_10 :;
                // Restores R4-R6 from the frame, then the next lines pop the saved link register
                // into R1, leaving sp at its entry value after 16 bytes in total.
                Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                { uint lv1 = ctx.R13, addr = lv1; ctx.R4 = Read32(addr, 0x47084708); ctx.R5 = Read32(addr + 4, 0x47084708); ctx.R6 = Read32(addr + 8, 0x47084708); Cycles -= CPUTiming.SequentialSaving(addr, 3); ctx.R13 = (uint)(lv1 + 12); }
                ctx.R1 = Read32(ctx.R13, 0);
                ctx.R13 += 4;
                uint target = ctx.R1;
                Cycles += CPUTiming.JumpCycles(target, (target & 1U) != 0);
                // A popped address equal to the caller's return address just returns to the C#
                // caller; any other value is dispatched as a jump.
                if ((target & ~1U) != returnAddress)
                {
                    // Unsigned subtraction makes addresses below 0x08070566 wrap to large values,
                    // so only targets from 0x08070566 to 0x080705ED, inside this function, raise
                    // JumpError instead of being dispatched.
                    if ((target & ~1U) - 0x08070566u < 136u) throw Recomp.JumpError("sub_8070564", 0x080705EC, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
