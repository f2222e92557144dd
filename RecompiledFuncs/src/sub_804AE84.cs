using System;
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>Original recompiled function: 0x0804ae84</summary>
        public static void sub_804AE84(RecompContext ctx)
        {
            // origLR is the caller's return address with the Thumb bit cleared; the exit path
            // compares the popped address with it to tell a plain return from a redirected one.
            var origLR = ctx.R14 & ~(1u);
            Cycles += 2 + ROMFetch(1, 1, 4, 0, 2);
            if (Cycles >= NextEvent) { HandleEvents(ctx); }
            // Pushes R4–R7 and R14 as five words below the stack pointer, lowest register at the
            // lowest address, then moves R13 down by 20; the exit path pops the same layout, R4–R7
            // first and the R14 slot last.
            uint r13_72 = ctx.R13;
            uint r13_20 = r13_72 - 20u;
            Write32(r13_20 + 0, ctx.R4);
            Write32(r13_20 + 4, ctx.R5);
            Write32(r13_20 + 8, ctx.R6);
            Write32(r13_20 + 12, ctx.R7);
            Write32(r13_20 + 16, ctx.R14);
            Cycles -= SequentialSaving(r13_20, 5);
            ctx.R13 = r13_72 - 20u;
            // Copies the argument pointer from R0 into R5 by adding zero, which sets C and V as a
            // flag-setting move would; R5 survives the calls below and is where the coordinates
            // are reread from each time.
            uint add_result_e9 = ctx.R0;
            uint r1_ = 0u;
            uint add_result_e9_0 = add_result_e9 + r1_;
            ctx.C = add_result_e9_0 < add_result_e9;
            ctx.V = (int)((add_result_e9 ^ add_result_e9_0) & (r1_ ^ add_result_e9_0)) < 0;
            ctx.R5 = add_result_e9_0;
            ctx.R1 = 0u;
            // Reads the first coordinate as a signed halfword at R5+0 and the second at R5+2,
            // passing them to GetTileMut in R0 and R1.
            ctx.R0 = SignedHalfword(ctx.R5 + ctx.R1, 1588158121u);
            uint r2_ = 2u;
            ctx.N = ((int)(r2_)) < 0;
            ctx.Z = (r2_) == 0;
            ctx.R2 = r2_;
            ctx.R1 = SignedHalfword(ctx.R5 + ctx.R2, 4219403134u);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the address after the call plus the Thumb bit; the number given to
            // TryResumeAt is that address with bit 0 cleared (0x804AE95 gives 134524564), and
            // every call in this file uses the same pairing.
            ctx.R14 = 0x804AE95;
            Funcs.GetTileMut(ctx);
            // While IsUnwinding is set, execution continues here only if TryResumeAt accepts this
            // return point; otherwise the method returns at once, skipping the rest of its body
            // and the stack restore.
            if (IsUnwinding && !TryResumeAt(134524564)) return;
            Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
            // GetTileMut's result in R0 is kept in R2 as the tile pointer, so the halfword at
            // offset 4 can be read here and written back below.
            ctx.R2 = ctx.R0;
            ctx.R1 = Halfword(ctx.R2 + 4u, 1074282504u);
            ctx.R0 = 16u;
            // Isolates bit 4 (value 16) of that halfword; when it is clear, the whole body is
            // skipped and only the register restore runs.
            ctx.R0 &= ctx.R1;
            uint r0_ = ctx.R0;
            uint cmp_op1 = r0_;
            uint cmp_op2 = 0u;
            uint cmp_result = cmp_op1 - cmp_op2;
            ctx.N = (int)(cmp_result) < 0;
            ctx.Z = (cmp_result) == 0;
            ctx.C = (cmp_op1 >= cmp_op2);
            ctx.V = (int)((cmp_op1 ^ cmp_op2) & (cmp_op1 ^ cmp_result)) < 0;
            if (ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += 1 + ROMFetch(2, 2, 2, 0, 1);
                // Clears bit 4 with mask 0xFFEF and stores the halfword back before any neighbour
                // work, so the flag is already off when the calls below run. Example: 0x0013
                // becomes 0x0003.
                ctx.R0 = 0xffef;
                ctx.R0 &= ctx.R1;
                Write16(ctx.R2 + 4u, (ushort)ctx.R0);
                // R6 = 0 - 1 = 0xFFFFFFFF, which is -1 as a signed row offset; the outer loop
                // steps it through -1, 0 and 1.
                ctx.R6 = 0x1;
                ctx.R6 = (uint)(0 - ctx.R6);
                while (true)
                {
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    if (Cycles >= NextEvent) { HandleEvents(ctx); }
                    // Each row restarts the column offset R4 at -1.
                    ctx.R4 = 0x1;
                    ctx.R4 = (uint)(0 - ctx.R4);
                    // R7 holds the next row offset because R6 must stay fixed while the inner loop
                    // runs; it is copied into R6 once the inner loop ends.
                    ctx.R7 = ctx.R6 + 1u;
                    while (true)
                    {
                        Cycles += 2 + ROMFetch(4, 0, 2, 0, 2);
                        if (Cycles >= NextEvent) { HandleEvents(ctx); }
                        // R0–R3 carry arguments and results, so the coordinates are reread from R5
                        // on each pass; only R4–R7 are relied on to keep their values across the
                        // calls.
                        ctx.R1 = 0u;
                        ctx.R0 = SignedHalfword(ctx.R5 + ctx.R1, 570565122u);
                        // R0 becomes x plus the column offset and R1 below becomes y plus the row
                        // offset; with the point (10, 5) and offsets (-1, -1) the call gets (9,
                        // 4).
                        ctx.R0 = ctx.R4 + ctx.R0;
                        ctx.R2 = 0x2;
                        ctx.R1 = SignedHalfword(ctx.R5 + ctx.R2, 4160681982u);
                        uint r6_ = ctx.R6;
                        var val_a = r6_;
                        uint imm = ctx.R1;
                        uint add_result_e9_4 = val_a + imm;
                        // The flags follow a flag-setting add: C when the unsigned sum wraps past
                        // 32 bits, V when two operands of equal sign give a result of the other
                        // sign.
                        ctx.N = (((int)(add_result_e9_4)) < 0);
                        ctx.Z = ((add_result_e9_4) == 0);
                        ctx.C = ((add_result_e9_4) < val_a);
                        ctx.V = ((int)((val_a ^ add_result_e9_4) & (imm ^ add_result_e9_4)) < 0);
                        ctx.R1 = add_result_e9_4;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x804AEC1;
                        Funcs.sub_80498A8(ctx);
                        if (IsUnwinding && !TryResumeAt(134524608)) return;
                        Cycles += 2 + ROMFetch(4, 0, 2, 0, 2);
                        ctx.R1 = 0u;
                        // The same two sums are rebuilt for DrawMinimapTile, because the values in
                        // R0 and R1 are not kept past the previous call.
                        ctx.R0 = SignedHalfword(ctx.R5 + ctx.R1, 570565122u);
                        ctx.R0 = ctx.R4 + ctx.R0;
                        ctx.R2 = 0x2;
                        ctx.R1 = SignedHalfword(ctx.R5 + ctx.R2, 4160092149u);
                        uint r6_160 = ctx.R6;
                        var val_a16 = r6_160;
                        uint imm16 = ctx.R1;
                        uint add_result_e9_6 = val_a16 + imm16;
                        ctx.N = (((int)(add_result_e9_6)) < 0);
                        ctx.Z = ((add_result_e9_6) == 0);
                        ctx.C = ((add_result_e9_6) < val_a16);
                        ctx.V = ((int)((val_a16 ^ add_result_e9_6) & (imm16 ^ add_result_e9_6)) < 0);
                        ctx.R1 = add_result_e9_6;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x804AED1;
                        Funcs.DrawMinimapTile(ctx);
                        if (IsUnwinding && !TryResumeAt(134524624)) return;
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        // After the increment, R4 - 1 is compared; !Z && N == V is the signed
                        // greater-than test, so the loop exits once R4 reaches 2, after handling
                        // -1, 0 and 1.
                        ctx.R4 = ctx.R4 + 0x1u;
                        uint ctx_R4_header_37 = ctx.R4;
                        uint cmp_imm_38 = 0x1u;
                        uint cmp_res_38 = ctx_R4_header_37 - cmp_imm_38;
                        ctx.N = (int)(cmp_res_38) < 0;
                        ctx.Z = (cmp_res_38) == 0;
                        ctx.V = (int)((ctx_R4_header_37 ^ cmp_imm_38) & (ctx_R4_header_37 ^ cmp_res_38)) < 0;
                        if (!ctx.Z && ctx.N == ctx.V)
                        {
                            break;
                        }
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // Advances the row from R7 and applies the same signed greater-than-1 test, so
                    // nine cells are visited in all, row by row from row offset -1.
                    ctx.R6 = ctx.R7;
                    uint ctx_R6_header_14 = ctx.R6;
                    uint cmp_imm_36 = 0x1u;
                    uint cmp_res_36 = ctx_R6_header_14 - cmp_imm_36;
                    ctx.N = (int)(cmp_res_36) < 0;
                    ctx.Z = (cmp_res_36) == 0;
                    ctx.V = (int)((ctx_R6_header_14 ^ cmp_imm_36) & (ctx_R6_header_14 ^ cmp_res_36)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        break;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                // Second phase: R6 indexes 20 word entries, 0 through 19.
                ctx.R6 = 0x0;
                while (true)
                {
                    Cycles += 4 + ROMFetch(5, 2, 3, 1, 3);
                    if (Cycles >= NextEvent) { HandleEvents(ctx); }
                    // The word at 0x203B418 serves as a base pointer; entry R6 is read at base +
                    // 0x135CC + R6*4, so R6 = 3 reads base + 0x135D8.
                    ctx.R0 = 0x203B418u;
                    ctx.R0 = Word(ctx.R0, 1242384909u);
                    ctx.R1 = ctx.R6 << 0x2;
                    ctx.R2 = 0x135cc;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R4 = Word(ctx.R0, 4160419834u);
                    uint r4__1 = ctx.R4;
                    var val_a31 = r4__1;
                    uint imm_44 = 0x0u;
                    // The entry is copied into R0 by adding zero and passed to EntityIsValid; R4
                    // keeps it for the second call.
                    uint add_result_e9_15 = val_a31 + imm_44;
                    ctx.N = (((int)(add_result_e9_15)) < 0);
                    ctx.Z = ((add_result_e9_15) == 0);
                    ctx.C = ((add_result_e9_15) < val_a31);
                    ctx.V = ((int)((val_a31 ^ add_result_e9_15) & (imm_44 ^ add_result_e9_15)) < 0);
                    ctx.R0 = add_result_e9_15;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x804AEF3;
                    Funcs.EntityIsValid(ctx);
                    if (IsUnwinding && !TryResumeAt(134524658)) return;
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of EntityIsValid's result counts: the shift by 24 leaves
                    // zero unless bits 0–7 hold something, so a result of 0x100 is treated as
                    // false.
                    ctx.R0 = ctx.R0 << 0x18;
                    uint shifted_9 = ctx.R0;
                    ctx.Z = (shifted_9) == 0;
                    if (ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // For a nonzero low byte, DetermineMonsterShadow gets the same entry,
                        // reloaded from R4.
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        uint r4__2 = ctx.R4;
                        var val_a35 = r4__2;
                        uint imm_45 = 0x0u;
                        uint add_result_e9_16 = val_a35 + imm_45;
                        ctx.N = (((int)(add_result_e9_16)) < 0);
                        ctx.Z = ((add_result_e9_16) == 0);
                        ctx.C = ((add_result_e9_16) < val_a35);
                        ctx.V = ((int)((val_a35 ^ add_result_e9_16) & (imm_45 ^ add_result_e9_16)) < 0);
                        ctx.R0 = add_result_e9_16;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x804AEFF;
                        Funcs.DetermineMonsterShadow(ctx);
                        if (IsUnwinding && !TryResumeAt(134524670)) return;
                    }
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // Signed compare with 0x13 (19) after the increment: the loop exits once R6
                    // becomes 20, after indexes 0 through 19.
                    ctx.R6 = ctx.R6 + 0x1u;
                    uint ctx_R6_header_46 = ctx.R6;
                    uint cmp_imm_48 = 0x13u;
                    uint cmp_res_48 = ctx_R6_header_46 - cmp_imm_48;
                    ctx.N = (int)(cmp_res_48) < 0;
                    ctx.Z = (cmp_res_48) == 0;
                    ctx.C = (ctx_R6_header_46 >= cmp_imm_48);
                    ctx.V = (int)((ctx_R6_header_46 ^ cmp_imm_48) & (ctx_R6_header_46 ^ cmp_res_48)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        break;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                // No argument registers are set before UpdateTrapsVisibility; sub_8042A14 then
                // gets the argument pointer kept in R5.
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x804AF09;
                Funcs.UpdateTrapsVisibility(ctx);
                if (IsUnwinding && !TryResumeAt(134524680)) return;
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                uint r5__1 = ctx.R5;
                var val_a41 = r5__1;
                uint imm_51 = 0x0u;
                uint add_result_e9_50 = val_a41 + imm_51;
                ctx.N = (((int)(add_result_e9_50)) < 0);
                ctx.Z = ((add_result_e9_50) == 0);
                ctx.C = ((add_result_e9_50) < val_a41);
                ctx.V = ((int)((val_a41 ^ add_result_e9_50) & (imm_51 ^ add_result_e9_50)) < 0);
                ctx.R0 = add_result_e9_50;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x804AF0F;
                Funcs.sub_8042A14(ctx);
                if (IsUnwinding && !TryResumeAt(134524686)) return;
            }
            // Exit path shared by both branches: pops R4–R7 from the four words at R13 and moves
            // R13 up by 16.
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            uint r13_309 = ctx.R13;
            uint r13_1 = r13_309;
            ctx.R4 = Read32(r13_1 + 0, 1191200512u);
            ctx.R5 = Read32(r13_1 + 4, 1191200512u);
            ctx.R6 = Read32(r13_1 + 8, 1191200512u);
            ctx.R7 = Read32(r13_1 + 12, 1191200512u);
            Cycles -= SequentialSaving(r13_1, 4);
            ctx.R13 = r13_309 + 16u;
            uint r13_311 = ctx.R13;
            uint r13_2 = r13_311;
            // The saved R14 slot is popped into R0 rather than the program counter, so R0 holds
            // that address when the method ends.
            ctx.R0 = Read32(r13_2 + 0, 4293918703u);
            ctx.R13 = r13_311 + 4;
            uint pop_target4 = ctx.R0;
            // A popped address equal to origLR, ignoring bit 0, is a normal return and the method
            // just ends. Any other value inside the 154-byte window from 134524550 raises
            // JumpError, and one outside it goes to IndirectJump; the unsigned subtraction wraps
            // addresses below the window to large values, so one compare checks both bounds.
            Cycles += JumpCycles(pop_target4, (pop_target4 & 1u) != 0u);
            if ((pop_target4 & ~(1u)) != origLR)
            {
                if ((pop_target4 & ~(1u)) - 134524550u < 154u)
                {
                    throw JumpError("sub_804AE84", 0x0804AF12, pop_target4);
                }
                IndirectJump(ctx, pop_target4);
            }
        }

        public static void IsTileGround(RecompContext ctx)
        {
            // Same return-address capture as in sub_804AE84.
            var origLR = ctx.R14 & ~(1u);
            Cycles += ROMFetch(3, 1, 1, 0, 0);
            if (Cycles >= NextEvent) { HandleEvents(ctx); }
            // Pushes R4, R5 and R14 (12 bytes); R4 keeps the tile pointer argument and R5 the
            // result across the call to IsWaterTileset.
            uint r13_2 = ctx.R13;
            uint r13_3 = r13_2 - 12u;
            Write32(r13_3 + 0, ctx.R4);
            Write32(r13_3 + 4, ctx.R5);
            Write32(r13_3 + 8, ctx.R14);
            Cycles -= SequentialSaving(r13_3, 3);
            ctx.R13 = r13_2 - 12u;
            uint add_result_e9_9 = ctx.R0;
            uint r0_3 = 0u;
            uint add_result_e9_10 = add_result_e9_9 + r0_3;
            ctx.C = add_result_e9_10 < add_result_e9_9;
            ctx.V = (int)((add_result_e9_9 ^ add_result_e9_10) & (r0_3 ^ add_result_e9_10)) < 0;
            ctx.R4 = add_result_e9_10;
            // R5 starts at 0, which is returned when no rule below marks the tile as ground.
            uint r0_160 = 0u;
            ctx.N = (((int)(r0_160)) < 0);
            ctx.Z = ((r0_160) == 0);
            ctx.R5 = r0_160;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804AF2B;
            Funcs.IsWaterTileset(ctx);
            if (IsUnwinding && !TryResumeAt(134524714)) return;
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // IsWaterTileset leaves 0 or 1 in R0; only its low byte is tested, through the shift
            // by 24.
            ctx.R0 = ctx.R0 << 0x18;
            uint ctx_R0_ = ctx.R0;
            ctx.Z = (ctx_R0_) == 0;
            bool isGround;
            // Zero result: the low two bits of the tile's first halfword pick the rule, and any
            // value other than 2 counts as ground.
            if (ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                ctx.R1 = Halfword(ctx.R4, 1074282504u);
                ctx.R0 = 0x3;
                ctx.R0 &= ctx.R1;
                // tile_kind is zero only when the two bits equal 2. For example, halfword 0x0006
                // gives 6 & 3 = 2 and goes on to the table lookup, while 0x0005 gives 1 and is
                // ground at once.
                uint tile_kind = ctx.R0 - 2u;
                ctx.Z = tile_kind == 0;
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    isGround = true;
                }
                else
                {
                    // For kind 2, the signed halfword at base + 0x3A0E (base being the word at
                    // 0x203B418, the same field IsWaterTileset tests) indexes a byte table at
                    // 0x810ACC0; the tile is ground only when that byte equals 1.
                    Cycles += 6 + ROMFetch(5, 3, 3, 3, 3);
                    ctx.R1 = 0x810ACC0u;
                    ctx.R0 = 0x203B418u;
                    ctx.R0 = Word(ctx.R0, 411048064u);
                    ctx.R2 = 0x3a0e;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R2 = 0u;
                    ctx.R0 = SignedHalfword(ctx.R0 + ctx.R2, 2013296640u);
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = Read8(ctx.R0, 3506491648u);
                    uint ground_flag = ctx.R0 - 1u;
                    ctx.Z = ground_flag == 0;
                    if (!ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        isGround = false;
                    }
                    else
                    {
                        isGround = true;
                    }
                }
            }
            else
            {
                // Nonzero result: the tile is ground only when its low two bits are 0, and values
                // 1, 2 and 3 give false.
                Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                ctx.R1 = Halfword(ctx.R4, 1074282504u);
                ctx.R0 = 0x3;
                ctx.R0 &= ctx.R1;
                uint r0_2 = ctx.R0;
                ctx.Z = r0_2 == 0;
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    isGround = false;
                }
                else
                {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    isGround = true;
                }
            }
            // Only a ground result replaces R5's 0 with 1, so R0 ends as exactly 0 or 1.
            if (isGround)
            {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.R5 = 1u;
            }
            // R5 is copied into R0 as the return value, with flags set from it, before R4 and R5
            // are restored from the stack.
            Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            uint r5__1 = ctx.R5;
            uint imm_0 = 0u;
            var val_a40 = r5__1 + imm_0;
            ctx.N = (((int)(val_a40)) < 0);
            ctx.Z = ((val_a40) == 0);
            ctx.C = val_a40 < r5__1;
            ctx.V = ((int)((r5__1 ^ val_a40) & (imm_0 ^ val_a40)) < 0);
            ctx.R0 = val_a40;
            uint r13_0 = ctx.R13;
            uint r13_1 = r13_0;
            ctx.R4 = Read32(r13_1 + 0, 1191724808u);
            ctx.R5 = Read32(r13_1 + 4, 1191724808u);
            Cycles -= SequentialSaving(r13_1, 2);
            ctx.R13 = r13_0 + 8u;
            uint r13_5 = ctx.R13;
            uint r13_4 = r13_5;
            // The return address is popped into R1 so R0 keeps the result; the check below works
            // as in sub_804AE84, here for the 82-byte window from 134524706.
            ctx.R1 = Read32(r13_4 + 0, 0u);
            ctx.R13 = r13_5 + 4;
            uint pop_target0 = ctx.R1;
            Cycles += JumpCycles(pop_target0, (pop_target0 & 1u) != 0u);
            if ((pop_target0 & ~(1u)) != origLR)
            {
                if ((pop_target0 & ~(1u)) - 134524706u < 82u)
                {
                    throw JumpError("IsTileGround", 0x0804AF64, pop_target0);
                }
                IndirectJump(ctx, pop_target0);
            }
        }

        public static void IsWaterTileset(RecompContext ctx)
        {
            // Only R14 is pushed, since R0 and R1 are the only registers this routine changes.
            var origLR = ctx.R14 & ~(1u);
            Cycles += 4 + ROMFetch(4, 3, 2, 3, 1);
            if (Cycles >= NextEvent) { HandleEvents(ctx); }
            uint r13_4 = ctx.R13;
            Write32(r13_4 - 4, ctx.R14);
            ctx.R13 = r13_4 - 4;
            // Reads the signed halfword at base + 0x3A0E, base being the word at 0x203B418, into
            // R0.
            ctx.R0 = 0x203B418u;
            ctx.R0 = Word(ctx.R0, 406853696u);
            ctx.R1 = 0x3a0e;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = 0u;
            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 3490172935u);
            uint r0_2 = ctx.R0;
            uint cmp_op1 = r0_2;
            uint cmp_op2 = 0u;
            uint cmp_result = cmp_op1 - cmp_op2;
            ctx.Z = (cmp_result) == 0;
            ctx.C = (cmp_op1 >= cmp_op2);
            ctx.V = (int)((cmp_op1 ^ cmp_op2) & (cmp_op1 ^ cmp_result)) < 0;
            // isWater starts true, and a match at any step leaves it so. The chain tests 0, 0x31,
            // 0x20, 0x21 and 0x36 in order, and only a value matching none of them reaches the
            // assignment to false. Example: 0x21 fails the first three tests and matches the
            // fourth, returning 1; 0x22 fails all five and returns 0.
            bool isWater = true;
            if (ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint r0_1 = ctx.R0;
                uint cmp_op1_2 = r0_1;
                uint cmp_op2_3 = 0x31u;
                uint cmp_result_3 = cmp_op1_2 - cmp_op2_3;
                ctx.Z = (cmp_result_3) == 0;
                ctx.C = (cmp_op1_2 >= cmp_op2_3);
                ctx.V = (int)((cmp_op1_2 ^ cmp_op2_3) & (cmp_op1_2 ^ cmp_result_3)) < 0;
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    uint r0_ = ctx.R0;
                    uint cmp_op1_1 = r0_;
                    uint cmp_op2_2 = 0x20u;
                    uint cmp_result_2 = cmp_op1_1 - cmp_op2_2;
                    ctx.Z = (cmp_result_2) == 0;
                    ctx.C = (cmp_op1_1 >= cmp_op2_2);
                    ctx.V = (int)((cmp_op1_1 ^ cmp_op2_2) & (cmp_op1_1 ^ cmp_result_2)) < 0;
                    if (ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        uint r0_3 = ctx.R0;
                        uint cmp_op1_3 = r0_3;
                        uint cmp_op2_4 = 0x21u;
                        uint cmp_result_4 = cmp_op1_3 - cmp_op2_4;
                        ctx.Z = (cmp_result_4) == 0;
                        ctx.C = (cmp_op1_3 >= cmp_op2_4);
                        ctx.V = (int)((cmp_op1_3 ^ cmp_op2_4) & (cmp_op1_3 ^ cmp_result_4)) < 0;
                        if (ctx.Z)
                        {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            uint r0_4 = ctx.R0;
                            uint cmp_op1_4 = r0_4;
                            uint cmp_op2_5 = 0x36u;
                            uint cmp_result_5 = cmp_op1_4 - cmp_op2_5;
                            ctx.Z = (cmp_result_5) == 0;
                            ctx.C = (cmp_op1_4 >= cmp_op2_5);
                            ctx.V = (int)((cmp_op1_4 ^ cmp_op2_5) & (cmp_op1_4 ^ cmp_result_5)) < 0;
                            if (!ctx.Z)
                            {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                isWater = false;
                            }
                        }
                    }
                }
            }
            if (isWater)
            {
                // R0 is set to 1 or 0 through a flag-setting move, so N and Z reflect the returned
                // value.
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint r0_160 = 0x1u;
                ctx.N = (((int)(r0_160)) < 0);
                ctx.Z = ((r0_160) == 0);
                ctx.R0 = r0_160;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                uint r0_161 = 0x0u;
                ctx.N = (((int)(r0_161)) < 0);
                ctx.Z = ((r0_161) == 0);
                ctx.R0 = r0_161;
            }
            Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            uint r13_9 = ctx.R13;
            uint r13_3 = r13_9;
            // The saved return address is popped into R1 so R0 keeps the 0 or 1; the window
            // checked below is the 52 bytes from 134524790.
            ctx.R1 = Read32(r13_3 + 0, 0u);
            ctx.R13 = r13_9 + 4;
            uint pop_target0 = ctx.R1;
            Cycles += JumpCycles(pop_target0, (pop_target0 & 1u) != 0u);
            if ((pop_target0 & ~(1u)) != origLR)
            {
                if ((pop_target0 & ~(1u)) - 134524790u < 52u)
                {
                    throw JumpError("IsWaterTileset", 0x0804AFA8, pop_target0);
                }
                IndirectJump(ctx, pop_target0);
            }
        }
    }
}
