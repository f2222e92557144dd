/*
 * Two routines that run guest code on an emulated register file (ctx R0–R14 and the N/Z/C/V
 * flags), add cycle costs to the Scheduler as they go, and let HandleEvents run whenever the total
 * reaches NextEvent. The first walks a window of rows and columns centred on two signed halfwords
 * in a structure whose address is stored at 0x0203B418. For each cell it calls GetTile. For cells
 * that pass a flag test and lie inside a bounded offset range, it rewrites four halfwords at a
 * fixed address and passes that address to AddSprite. The second copies two halfwords and two
 * bytes from its arguments into fields of the same structure, then sets a byte there to 1. Both
 * save registers on the guest stack at R13, pop the saved return address at the end, and compare
 * it with the incoming R14 to choose between a plain return and an indirect jump.
 */
namespace RecompiledFuncs;

using LibRecomp;

using static AGBModern.Memory;
using static LibRecomp.CPUTiming;

using Scheduler = AGBModern.Scheduler;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Rows run from h-5 to h+4, where h is the signed halfword at offset 98794. Columns run
        /// from w-6 to w+5, where w is the signed halfword at offset 98792. Both values are re-read
        /// from memory at each loop test, so a change made by a callee moves the bounds.
        /// </summary>
        public static void sub_807FA9C(RecompContext ctx) {
            // Bit 0 is cleared so this can be compared with the popped target at the end, which is
            // masked the same way.
            uint returnAddress = ctx.R14 & ~1u;
            uint lhs;
            uint rhs;
            uint result;

            // The entry block's cost is charged before any store, so HandleEvents sees the state
            // from before the pushes.
            Scheduler.Cycles += 6 + ROMFetch(8, 5, 5, 4, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Pushes R4–R7 and R14 below R13, lowest register at the lowest address.
            // SequentialSaving then takes back cycles for the five consecutive word writes.
            Write32(ctx.R13 - 20, ctx.R4);
            Write32(ctx.R13 - 16, ctx.R5);
            Write32(ctx.R13 - 12, ctx.R6);
            Write32(ctx.R13 - 8, ctx.R7);
            Write32(ctx.R13 - 4, ctx.R14);
            Scheduler.Cycles -= SequentialSaving(ctx.R13 - 20, 5);
            ctx.R13 = (uint)(ctx.R13 - 20);
            // R8–R10 are copied into R5–R7 and stored as a second three-word block. The epilogue
            // pops that block into R3–R5 and copies it back.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            Write32(ctx.R13 - 12, ctx.R5);
            Write32(ctx.R13 - 8, ctx.R6);
            Write32(ctx.R13 - 4, ctx.R7);
            Scheduler.Cycles -= SequentialSaving(ctx.R13 - 12, 3);
            ctx.R13 = (uint)(ctx.R13 - 12);
            // Eight bytes of locals. [R13] keeps a byte read once before the loops, and [R13+4]
            // carries the next row number across the column loop.
            ctx.R13 -= 8;
            ctx.R2 = 33797144u; // 0x0203B418
            // Loads the structure pointer stored at 0x0203B418. Every later use of the structure
            // re-reads this word rather than keeping it in a register.
            ctx.R0 = Loads.Word(ctx.R2, 415307969u);
            ctx.R3 = 98831u;
            ctx.R1 = ctx.R0 + ctx.R3;
            // The byte at offset 98831 is saved to [R13]. For a type-2 entity whose own byte at
            // +32 is zero, this saved byte decides whether the cell is marked.
            ctx.R1 = Read8(ctx.R1, 1225083141u);
            Write32(ctx.R13, ctx.R1);
            ctx.R1 = 98794u;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R3 = 0u;
            // R8 starts at h-5, while R0 keeps h and the loop head adds 5 to form the exclusive
            // bound. Example: h = 10 gives rows 5 through 14.
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 1183336072u);
            ctx.R1 = ctx.R0 - 5u;
            ctx.R8 = ctx.R1;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);

            while (true) {
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                // R0 arrives holding h: from the entry block on the first pass, and from the row
                // foot afterwards.
                ctx.R0 = ctx.R0 + 5u;
                lhs = ctx.R8;
                rhs = ctx.R0;
                result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                // After R8 - R0, N == V means R8 >= R0 as signed values, which ends the row loop.
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);

                Scheduler.Cycles += 3 + ROMFetch(6, 2, 3, 1, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // R2 still holds 0x0203B418 here, set by the entry block or the row foot, because
                // the column loop reuses R2.
                ctx.R0 = Loads.Word(ctx.R2, 411048064u);
                ctx.R2 = 98792u;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R3 = 0u;
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 805711878u);
                // R5 = w-6 is the first column and R0 = w+6 the exclusive bound. Example: w = 20
                // gives columns 14 through 25.
                ctx.R5 = ctx.R0 - 6u;
                ctx.R0 = ctx.R0 + 6u;
                ctx.R1 = ctx.R8;
                ctx.R1 = ctx.R1 + 1u;
                // R8+1 is parked at [R13+4] and reloaded into R8 at the row foot.
                Write32(ctx.R13 + 4, ctx.R1);
                lhs = ctx.R5;
                rhs = ctx.R0;
                result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                // N != V after R5 - R0 means R5 < R0 signed, so the columns are walked. The other
                // branch only charges cycles and falls to the row foot.
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);

                    Scheduler.Cycles += 2 + ROMFetch(6, 2, 1, 1, 1);
                    // R7 is the fixed address whose four halfwords are rewritten for each drawn
                    // cell. R10 holds the mask 62463, used on two of them. R9 = R5*24, built as
                    // ((R5<<1)+R5)<<3: for example, R5 = 3 gives 9, then 72.
                    ctx.R7 = 33746368u;
                    ctx.R2 = 62463u;
                    ctx.R10 = ctx.R2;
                    ctx.R0 = ctx.R5 << 1;
                    ctx.R0 = ctx.R0 + ctx.R5;
                    ctx.R0 = ctx.R0 << 3;
                    ctx.R9 = ctx.R0;
                    while (true) {
                        Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        // R6 is the per-cell draw flag. It starts at 0, and any of the tests below
                        // can set it to 1.
                        ctx.R6 = 0u;
                        lhs = ctx.R5;
                        rhs = 0u;
                        // Adding zero only copies R5 into R0 and sets flags. GetTile receives the
                        // column in R0 and the row R8 in R1.
                        result = lhs + rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0u;
                        ctx.C = result < lhs;
                        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                        ctx.R0 = result;
                        ctx.R1 = ctx.R8;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        // R14 is set to the address after the call, with bit 0 set. If an unwind
                        // is in progress and cannot resume at that address with bit 0 clear, this
                        // routine returns at once and skips its epilogue.
                        ctx.R14 = 134740739u;
                        Funcs.GetTile(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134740738u)) {
                            return;
                        }
                        Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                        // The pointer returned by GetTile stays in R4. A zero word at R4+20 skips
                        // the entity checks, leaving only the halfword flag below to mark the
                        // cell.
                        ctx.R4 = ctx.R0;
                        ctx.R0 = Loads.Word(ctx.R4 + 20, 3490500620u);
                        lhs = ctx.R0;
                        rhs = 0u;
                        result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0u;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134740751u;
                            // GetEntityType receives that same nonzero word in R0. Only a return
                            // value of 2 leads to further checks.
                            Funcs.GetEntityType(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134740750u)) {
                                return;
                            }
                            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                            ctx.Z = ctx.R0 - 2u == 0u;
                            if (!ctx.Z) {
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                // For a type-2 entity, a nonzero byte at offset 32 of the object
                                // pointed to by R4+20 sets R6. Otherwise the byte saved at [R13]
                                // decides, and a zero there clears markActive, so R6 stays 0.
                                bool markActive = true;
                                Scheduler.Cycles += 2 + ROMFetch(1, 0, 2, 0, 2);
                                ctx.R0 = Loads.Word(ctx.R4 + 20, 2013296640u);
                                ctx.R0 = ctx.R0 + 32u;
                                ctx.R0 = Read8(ctx.R0, 3506622722u);
                                ctx.Z = ctx.R0 == 0u;
                                if (!ctx.Z) {
                                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                                    ctx.R3 = Loads.Word(ctx.R13, 3489714176u);
                                    ctx.Z = ctx.R3 == 0u;
                                    if (ctx.Z) {
                                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        markActive = false;
                                    }
                                }
                                if (markActive) {
                                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R6 = 1u;
                                }
                            }
                        }

                        Scheduler.Cycles += 1 + ROMFetch(5, 0, 1, 0, 1);
                        // Bit 512 (128<<2) of the first halfword of the cell also sets R6,
                        // independent of the entity tests.
                        ctx.R0 = Loads.Halfword(ctx.R4, 9568402u);
                        ctx.R2 = 128u;
                        ctx.R2 <<= 2;
                        ctx.R1 = ctx.R2;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = ctx.R0 == 0u;
                        if (ctx.Z) {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                            ctx.R6 = 1u;
                        }
                        Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                        // Only a set R6 reaches the position checks. Otherwise control goes
                        // straight to the column foot.
                        ctx.Z = ctx.R6 == 0u;
                        if (ctx.Z) {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            // R3 = R9 minus the signed halfword at offset 98800, and R2 = R8*24
                            // minus the signed halfword at offset 98802. Example: column 3, row 2,
                            // both halfwords 16, gives R3 = 72-16 = 56 and R2 = 48-16 = 32.
                            Scheduler.Cycles += 6 + ROMFetch(14, 3, 4, 2, 4);
                            ctx.R0 = 33797144u; // 0x0203B418
                            ctx.R1 = Loads.Word(ctx.R0, 415766728u);
                            ctx.R3 = 98800u;
                            ctx.R0 = ctx.R1 + ctx.R3;
                            ctx.R2 = 0u;
                            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 437459475u);
                            ctx.R2 = ctx.R9;
                            ctx.R3 = ctx.R2 - ctx.R0;
                            ctx.R2 = ctx.R8;
                            ctx.R0 = ctx.R2 << 1;
                            ctx.R0 = ctx.R0 + ctx.R8;
                            ctx.R0 = ctx.R0 << 3;
                            ctx.R2 = 98802u;
                            ctx.R1 = ctx.R1 + ctx.R2;
                            ctx.R2 = 0u;
                            ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 538976288u);
                            ctx.R2 = ctx.R0 - ctx.R1;
                            // All tests are signed, and the cell is skipped if R3 < -32, R2 < -32,
                            // R3 > 272 or R2 > 192. The example values 56 and 32 pass, so the
                            // halfwords are written.
                            ctx.R0 = 32u;
                            ctx.R0 = 0u - ctx.R0;
                            lhs = ctx.R3;
                            rhs = ctx.R0;
                            result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                            if (ctx.N != ctx.V) {
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                                lhs = ctx.R2;
                                rhs = ctx.R0;
                                result = lhs - rhs;
                                ctx.N = (int)result < 0;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                if (ctx.N != ctx.V) {
                                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                                    ctx.R0 = 136u;
                                    ctx.R0 <<= 1;
                                    lhs = ctx.R3;
                                    rhs = ctx.R0;
                                    result = lhs - rhs;
                                    ctx.N = (int)result < 0;
                                    ctx.Z = result == 0u;
                                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                    if (!ctx.Z && ctx.N == ctx.V) {
                                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                                        lhs = ctx.R2;
                                        rhs = 192u;
                                        result = lhs - rhs;
                                        ctx.N = (int)result < 0;
                                        ctx.Z = result == 0u;
                                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                        if (!ctx.Z && ctx.N == ctx.V) {
                                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            Scheduler.Cycles += 7 + ROMFetch(34, 7, 8, 3, 4);
                                            // The first halfword at R7 is ANDed with the mask in
                                            // R10 and written back.
                                            ctx.R1 = Loads.Halfword(ctx.R7, 1074282504u);
                                            ctx.R0 = ctx.R10;
                                            ctx.R0 = (ctx.R0 & ctx.R1);
                                            Write16(ctx.R7, (ushort)ctx.R0);
                                            // The halfword at R7+6 keeps its low 4 bits and takes
                                            // (R2 & 4095) << 4 above them. For example, R2 = 32
                                            // puts 512 there.
                                            ctx.R1 = 4095u;
                                            ctx.R1 = ctx.R1 & ctx.R2;
                                            ctx.R1 <<= 4;
                                            ctx.R2 = Loads.Halfword(ctx.R7 + 6u, 1074806800u);
                                            ctx.R0 = 15u;
                                            ctx.R0 = (ctx.R0 & ctx.R2);
                                            ctx.R0 = (ctx.R0 | ctx.R1);
                                            Write16(ctx.R7 + 6u, (ushort)ctx.R0);
                                            ctx.R0 = 511u;
                                            // The halfword at R7+2 keeps the bits in 65024
                                            // (254<<8) and takes R3 & 511 in its low nine bits. A
                                            // negative R3 such as -20 becomes 492.
                                            ctx.R3 = (ctx.R3 & ctx.R0);
                                            ctx.R0 = Loads.Halfword(ctx.R7 + 2u, 34734610u);
                                            ctx.R2 = 254u;
                                            ctx.R2 <<= 8;
                                            ctx.R1 = ctx.R2;
                                            ctx.R0 = (ctx.R0 & ctx.R1);
                                            ctx.R0 = (ctx.R0 | ctx.R3);
                                            Write16(ctx.R7 + 2u, (ushort)ctx.R0);
                                            // The chain of masks at R7+4 keeps none of the old
                                            // bits. After the AND with 4095 and then 64512, only
                                            // the ORed constants survive, so the stored value is
                                            // always 3072 | 40960 | 508 = 44540.
                                            ctx.R1 = Loads.Halfword(ctx.R7 + 4u, 1074282504u);
                                            ctx.R0 = ctx.R10;
                                            ctx.R0 = (ctx.R0 & ctx.R1);
                                            ctx.R3 = 192u;
                                            ctx.R3 <<= 4;
                                            ctx.R0 = (ctx.R0 | ctx.R3);
                                            ctx.R1 = 0u;
                                            ctx.R0 = (ctx.R0 | ctx.R1);
                                            ctx.R1 = 160u;
                                            ctx.R1 <<= 8;
                                            ctx.R2 = 4095u;
                                            ctx.R0 = (ctx.R0 & ctx.R2);
                                            ctx.R0 = (ctx.R0 | ctx.R1);
                                            ctx.R3 = 0u;
                                            ctx.R0 = (ctx.R0 | ctx.R3);
                                            ctx.R2 = 254u;
                                            ctx.R2 <<= 1;
                                            ctx.R3 = 252u;
                                            ctx.R3 <<= 8;
                                            ctx.R1 = ctx.R3;
                                            ctx.R0 = (ctx.R0 & ctx.R1);
                                            ctx.R0 = (ctx.R0 | ctx.R2);
                                            Write16(ctx.R7 + 4u, (ushort)ctx.R0);
                                            // AddSprite receives R7 in R0 and zero in R1–R3. The
                                            // flags are those of adding zero to R7 followed by
                                            // moving zero.
                                            lhs = ctx.R7;
                                            rhs = 0u;
                                            result = lhs + rhs;
                                            ctx.C = result < lhs;
                                            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                                            ctx.R0 = result;
                                            ctx.R1 = 0u;
                                            ctx.R2 = 0u;
                                            ctx.N = false;
                                            ctx.Z = true;
                                            ctx.R3 = 0u;
                                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 134740951u;
                                            Funcs.AddSprite(ctx);
                                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134740950u)) {
                                                return;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Column foot. R9 advances by 24 along with R5, keeping R9 = 24*R5. w is
                        // then re-read, and the loop repeats while R5 < w+6 signed.
                        Scheduler.Cycles += 4 + ROMFetch(8, 2, 2, 2, 2);
                        ctx.R0 = 24u;
                        ctx.R9 = ctx.R9 + ctx.R0;
                        ctx.R5 = ctx.R5 + 1u;
                        ctx.R0 = 33797144u; // 0x0203B418
                        ctx.R0 = Loads.Word(ctx.R0, 406853696u);
                        ctx.R1 = 98792u;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R2 = 0u;
                        ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 1116029573u);
                        ctx.R0 = ctx.R0 + 6u;
                        lhs = ctx.R5;
                        rhs = ctx.R0;
                        result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (ctx.N == ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                } else {
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }

                Scheduler.Cycles += 5 + ROMFetch(3, 2, 2, 2, 3);
                // Row foot. R8 takes back the row+1 parked at [R13+4], and R0 gets h re-read from
                // offset 98794 for the loop head.
                ctx.R3 = Loads.Word(ctx.R13 + 4, 1242319372u);
                ctx.R8 = ctx.R3;
                ctx.R2 = 33797144u; // 0x0203B418
                ctx.R0 = Loads.Word(ctx.R2, 406853696u);
                ctx.R1 = 98794u;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R3 = 0u;
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 1166034304u);
            }

            // Releases the 8 local bytes, pops the high-register block into R8–R10 through R3–R5,
            // then pops R4–R7. This reverses the prologue order.
            Scheduler.Cycles += 3 + ROMFetch(3, 0, 2, 1, 2);
            ctx.R13 += 8;
            uint _pop0 = ctx.R13;
            uint _pop0_base = _pop0;
            ctx.R3 = Read32(_pop0_base, 1184974497u);
            ctx.R4 = Read32(_pop0_base + 4, 1184974497u);
            ctx.R5 = Read32(_pop0_base + 8, 1184974497u);
            Scheduler.Cycles -= SequentialSaving(_pop0_base, 3);
            ctx.R13 = _pop0 + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint _pop1 = ctx.R13;
            uint _pop1_base = _pop1;
            ctx.R4 = Read32(_pop1_base, 1191200512u);
            ctx.R5 = Read32(_pop1_base + 4, 1191200512u);
            ctx.R6 = Read32(_pop1_base + 8, 1191200512u);
            ctx.R7 = Read32(_pop1_base + 12, 1191200512u);
            Scheduler.Cycles -= SequentialSaving(_pop1_base, 4);
            ctx.R13 = _pop1 + 16;
            uint _pop2 = ctx.R13;
            uint _pop2_base = _pop2;
            // The saved R14 is popped into R0 as the jump target, so R0 carries no other result on
            // return.
            ctx.R0 = Read32(_pop2_base, 0u);
            ctx.R13 = _pop2 + 4;
            uint _tgt_7 = ctx.R0;
            Scheduler.Cycles += JumpCycles(_tgt_7, (_tgt_7 & 1u) != 0);
            // A target equal to the entry return address ends with a plain return. Any other
            // target inside this routine's own range [134740638, 134741052) throws JumpError.
            // Anything outside that range goes through IndirectJump.
            if ((_tgt_7 & ~1u) != returnAddress) {
                if ((_tgt_7 & ~1u) - 134740638u < 414u) {
                    throw Recomp.JumpError("sub_807FA9C", 134741012u, _tgt_7);
                }
                Recomp.IndirectJump(ctx, _tgt_7);
            }
        }

        /// <summary>
        /// Expects R0 to point at two halfwords and R1 and R2 to hold bytes. It stores them at
        /// offsets 79220, 79222, 79224 and 79225 of the structure, then writes 1 at offset 79216 as
        /// the last store.
        /// </summary>
        public static void sub_807FC3C(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            uint lhs;
            uint rhs;
            uint result;

            Scheduler.Cycles += 11 + ROMFetch(7, 10, 6, 11, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            Write32(ctx.R13 - 20, ctx.R4);
            Write32(ctx.R13 - 16, ctx.R5);
            Write32(ctx.R13 - 12, ctx.R6);
            Write32(ctx.R13 - 8, ctx.R7);
            Write32(ctx.R13 - 4, ctx.R14);
            Scheduler.Cycles -= SequentialSaving(ctx.R13 - 20, 5);
            ctx.R13 = (uint)(ctx.R13 - 20);
            // R6 keeps the address 0x0203B418 so the structure pointer can be re-read. R4 holds
            // the pointer only for the first three stores.
            ctx.R6 = 33797144u; // 0x0203B418
            ctx.R4 = Loads.Word(ctx.R6, 1326141195u);
            ctx.R5 = Loads.Halfword(ctx.R0, 434313699u);
            ctx.R7 = 79220u; // 0x13574
            ctx.R3 = (uint)(ctx.R4 + ctx.R7);
            Write16(ctx.R3, (ushort)ctx.R5);
            ctx.R3 = Loads.Halfword(ctx.R0 + 2, 425728352u);
            ctx.R5 = 79222u; // 0x13576
            ctx.R0 = (uint)(ctx.R4 + ctx.R5);
            Write16(ctx.R0, (ushort)ctx.R3);
            // R7 becomes 79224, so base+79224 gets the low byte of R1. The base is then re-read
            // for the byte from R2 at 79225.
            ctx.R7 += 4;
            ctx.R4 += ctx.R7;
            Write8(ctx.R4, (byte)ctx.R1);
            ctx.R0 = Loads.Word(ctx.R6, 406853696u);
            ctx.R1 = 79225u; // 0x13579
            ctx.R0 = ctx.R0 + ctx.R1;
            Write8(ctx.R0, (byte)ctx.R2);
            ctx.R0 = Loads.Word(ctx.R6, 423631168u);
            // R5 still holds 79222, so subtracting 6 gives offset 79216. The add sets C and V from
            // the address sum, and N and Z are written as false.
            ctx.R5 -= 6;
            lhs = ctx.R0;
            rhs = ctx.R5;
            result = lhs + rhs;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R0 = result;
            ctx.N = false;
            ctx.Z = false;
            ctx.R1 = 1u;
            Write8(ctx.R0, (byte)ctx.R1);
            // Pops R4–R7 from the block pushed at entry, then the return address into R0,
            // replacing the value R0 held.
            uint _pop6 = ctx.R13;
            uint _pop6_base = _pop6;
            ctx.R4 = Read32(_pop6_base, 1191200512u);
            ctx.R5 = Read32(_pop6_base + 4, 1191200512u);
            ctx.R6 = Read32(_pop6_base + 8, 1191200512u);
            ctx.R7 = Read32(_pop6_base + 12, 1191200512u);
            Scheduler.Cycles -= SequentialSaving(_pop6_base, 4);
            ctx.R13 = _pop6 + 16;
            uint _pop7 = ctx.R13;
            uint _pop7_base = _pop7;
            ctx.R0 = Read32(_pop7_base, 3021517848u);
            ctx.R13 = _pop7 + 4;
            uint _tgt_9 = ctx.R0;
            Scheduler.Cycles += JumpCycles(_tgt_9, (_tgt_9 & 1u) != 0);
            // Same return rule as the first routine, using this routine's range [134741054,
            // 134741120).
            if ((_tgt_9 & ~1u) != returnAddress) {
                if ((_tgt_9 & ~1u) - 134741054u < 66u) {
                    throw Recomp.JumpError("sub_807FC3C", 134741102u, _tgt_9);
                }
                Recomp.IndirectJump(ctx, _tgt_9);
            }
        }
    }
}
