/*
 * Computes a small score in R0 for a one-byte type value in R2 against two entities passed in R0
 * and R1, by emulating an ARM Thumb routine on the shared RecompContext registers and the emulated
 * memory. After the prologue pushes, early exits return 0 or 1 based on the results of
 * EntityIsValid, GetFlashFireStatus and AbilityIsActive. Otherwise a weight in R5 starts at 1 and
 * is scaled through a halfword table with 36-byte rows for two bytes of the second entity. The
 * weight is then doubled by ability, type, weather and field-byte checks, and finally clamped and
 * offset by 2. Each helper call sets R14 to a return address and checks Recomp.IsUnwinding
 * afterward, and the epilogue pops the saved registers before returning or dispatching through
 * Recomp.IndirectJump.
 */
using System;
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static RecompiledFuncs.Funcs;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes R0 and R1 as entity pointers and the low byte of R2 as the type. Leaves 0, 1, 2,
        /// or the clamped weight plus 2 in R0. R4 to R10 are pushed on entry and popped in the
        /// epilogue, so on that path the caller gets them back. R0 to R3 and R12 are not preserved.
        /// </summary>
        public static void WeightWeakTypePicker(RecompContext ctx)
        {
            // Caller's return address with the Thumb bit cleared. The epilogue compares the popped
            // return address against it to decide between a plain C# return and an indirect jump.
            uint funcAddr = ctx.R14 & ~1u;
            Cycles += ROMFetch(8, 4, 4, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            // First push block, 20 bytes, with R4 at the lowest address and R14 at the highest.
            // The epilogue's second and third pops read these back in the same order, so the
            // layout and the pop order must stay matched.
            uint entrySp0 = ctx.R13;
            uint sp0 = entrySp0 - 20;
            Write32(sp0, (uint)ctx.R4);
            Write32(sp0 + 4, (uint)ctx.R5);
            Write32(sp0 + 8, (uint)ctx.R6);
            Write32(sp0 + 12, (uint)ctx.R7);
            Write32(sp0 + 16, (uint)ctx.R14);
            // After every block transfer in this method, Cycles is reduced by SequentialSaving for
            // the words just moved.
            Cycles -= SequentialSaving(sp0, 5);
            ctx.R13 = entrySp0 - 20;
            // R8 to R10 can only be pushed through low registers, so they are copied into R5 to R7
            // and stored as a second 12-byte block. The epilogue restores them the same way
            // through R3 to R5.
            ctx.R7 = (uint)ctx.R10;
            ctx.R6 = (uint)ctx.R9;
            ctx.R5 = (uint)ctx.R8;
            uint entrySp1 = ctx.R13;
            uint sp1 = entrySp1 - 12;
            Write32(sp1, (uint)ctx.R5);
            Write32(sp1 + 4, (uint)ctx.R6);
            Write32(sp1 + 8, (uint)ctx.R7);
            Cycles -= SequentialSaving(sp1, 3);
            ctx.R13 = entrySp1 - 12;
            // Reserves a 28-byte local frame. sp..sp+15 holds the copied four-word table, sp+16
            // the flag set for types 1 and 7, sp+20 the R1 argument, and sp+24 the base address of
            // the two bytes the loop walks.
            ctx.R13 = ctx.R13-(28);
            // R9 keeps the first entity across helper calls. The second entity is saved at sp+20
            // because R0 to R3 are overwritten by each call.
            ctx.R9 = ctx.R0;
            Write32(ctx.R13 + 20, (uint)ctx.R1);
            // Shifting left then right by 24 keeps only the low byte of R2, so 0x1203 becomes 3.
            // R4 holds this type for the rest of the method.
            ctx.R2 = (uint)(ctx.R2 << 24);
            ctx.R4 = (uint)(ctx.R2 >> 24);
            // R5 is the running weight and starts at 1. The flag at sp+16 starts at 0.
            ctx.R5 = (uint)1;
            ctx.R0 = (uint)0;
            Write32(ctx.R13 + 16, (uint)ctx.R0);
            // Passes R1 to EntityIsValid in R0. This is emulated as an add of zero so that N, Z, C
            // and V update as the original flag-setting move did.
            uint w0_ = (uint)ctx.R1;
            uint w1_ = (uint)0u;
            uint wr_ = w0_ + w1_;
            ctx.N = (int)wr_ < 0;
            ctx.Z = wr_ == 0;
            ctx.C = wr_ < w0_;
            ctx.V = (int)((w0_ ^ wr_) & (w1_ ^ wr_)) < 0;
            ctx.R0 = (uint)wr_;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // The return address carries bit 0 set. If the callee leaves Recomp unwinding,
            // execution continues only when TryResumeAt accepts the same address with bit 0
            // cleared. Otherwise the method returns at once without running the epilogue. Every
            // call below follows this pattern.
            ctx.R14 = (uint)134669941;
            EntityIsValid(ctx);
            if (Recomp.IsUnwinding)
            {
                if (!Recomp.TryResumeAt(134669940)) return;
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of a helper's result counts, so it is shifted up by 24 before the
            // zero test. A result of 0x100 therefore reads as false.
            ctx.R0 = (uint)(ctx.R0 << 24);
            uint w0_1 = (uint)ctx.R0;
            uint w1_1 = (uint)0u;
            uint wr_1 = w0_1 - w1_1;
            ctx.Z = wr_1 == 0;
            ctx.C = w0_1 >= w1_1;
            ctx.V = (int)((w0_1 ^ w1_1) & (w0_1 ^ wr_1)) < 0;
            // A zero result from EntityIsValid skips all checks and falls to the block that
            // returns 1.
            if (ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                // Types 1 and 7 both reach the store of 1 to sp+16. Any other type jumps to
                // loadBattlers with the flag left at 0.
                uint dwr_ = ctx.R4 - 1u;
                ctx.Z = dwr_ == 0;
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    uint dwr_1 = ctx.R4 - 7u;
                    ctx.Z = dwr_1 == 0;
                    if (!ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto loadBattlers;
                    }
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R1 = (uint)1;
                Write32(ctx.R13 + 16, (uint)ctx.R1);
            // R8 takes the word at offset 112 of the first entity and R10 the word at offset 112
            // of the second. Later field and byte reads go through these two pointers.
            loadBattlers:
                Cycles += 3 + ROMFetch(3, 0, 2, 1, 2);
                ctx.R2 = (uint)ctx.R9;
                ctx.R2 = Loads.Word(ctx.R2 + 112, 2600835845u);
                ctx.R8 = (uint)ctx.R2;
                ctx.R3 = Loads.Word(ctx.R13 + 20, 1184515738u);
                ctx.R3 = Loads.Word(ctx.R3 + 112, 738339842u);
                ctx.R10 = (uint)ctx.R3;
                uint w0_2 = (uint)ctx.R4;
                uint w1_2 = (uint)0x2u;
                uint wr_2 = w0_2 - w1_2;
                ctx.N = (int)wr_2 < 0;
                ctx.Z = wr_2 == 0;
                ctx.C = w0_2 >= w1_2;
                ctx.V = (int)((w0_2 ^ w1_2) & (w0_2 ^ wr_2)) < 0;
                // For type 2 only, GetFlashFireStatus is called on the second entity, and a
                // nonzero low byte returns 0.
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += 1 + ROMFetch(0, 0, 2, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R13 + 20, 4258332112u);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)134669981;
                    GetFlashFireStatus(ctx);
                    if (Recomp.IsUnwinding)
                    {
                        if (!Recomp.TryResumeAt(134669980)) return;
                    }
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = (uint)(ctx.R0 << 24);
                    uint w0_3 = (uint)ctx.R0;
                    uint w1_3 = (uint)0u;
                    uint wr_3 = w0_3 - w1_3;
                    ctx.Z = wr_3 == 0;
                    ctx.C = w0_3 >= w1_3;
                    ctx.V = (int)((w0_3 ^ w1_3) & (w0_3 ^ wr_3)) < 0;
                    if (!ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto returnZero;
                    }
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint w0_4 = (uint)ctx.R4;
                uint w1_4 = (uint)5u;
                uint wr_4 = w0_4 - w1_4;
                ctx.Z = wr_4 == 0;
                ctx.C = w0_4 >= w1_4;
                ctx.V = (int)((w0_4 ^ w1_4) & (w0_4 ^ wr_4)) < 0;
                // For type 5 only, ability 35 is checked on the second entity, and an active
                // result returns 0.
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R13 + 20, 4026789891u);
                    ctx.N = (int)35u < 0;
                    ctx.Z = 35u == 0;
                    ctx.R1 = (uint)35u;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)134669999;
                    AbilityIsActive(ctx);
                    if (Recomp.IsUnwinding)
                    {
                        if (!Recomp.TryResumeAt(134669998)) return;
                    }
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = (uint)(ctx.R0 << 24);
                    uint w0_5 = (uint)ctx.R0;
                    uint w1_5 = (uint)0u;
                    uint wr_5 = w0_5 - w1_5;
                    ctx.Z = wr_5 == 0;
                    ctx.C = w0_5 >= w1_5;
                    ctx.V = (int)((w0_5 ^ w1_5) & (w0_5 ^ wr_5)) < 0;
                    if (!ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto returnZero;
                    }
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint w0_6 = (uint)ctx.R4;
                uint w1_6 = (uint)3u;
                uint wr_6 = w0_6 - w1_6;
                ctx.Z = wr_6 == 0;
                ctx.C = w0_6 >= w1_6;
                ctx.V = (int)((w0_6 ^ w1_6) & (w0_6 ^ wr_6)) < 0;
                // For type 3, ability 36 is checked on the second entity. If it is active the
                // method returns 0. If not, it jumps to checkType9, which sends type 3 straight on
                // to weighing because it is not 9.
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto checkType9;
                }
                Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R13 + 20, 4026789891u);
                ctx.N = (int)36u < 0;
                ctx.Z = 36u == 0;
                ctx.R1 = (uint)36u;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)134670017;
                AbilityIsActive(ctx);
                if (Recomp.IsUnwinding)
                {
                    if (!Recomp.TryResumeAt(134670016)) return;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)(ctx.R0 << 24);
                uint w0_7 = (uint)ctx.R0;
                uint w1_7 = (uint)0u;
                uint wr_7 = w0_7 - w1_7;
                ctx.Z = wr_7 == 0;
                ctx.C = w0_7 >= w1_7;
                ctx.V = (int)((w0_7 ^ w1_7) & (w0_7 ^ wr_7)) < 0;
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto checkType9;
                }
            // Common exit with R0 = 0. Flags are set as the original MOVS #0 would set them.
            returnZero:
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                ctx.N = (int)0u < 0;
                ctx.Z = 0u == 0;
                ctx.R0 = (uint)0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto epilogue;
            // Only type 9 is tested here. If ability 55 is active on the second entity, control
            // falls out of this block into the return-1 block. Otherwise it continues to weighing.
            checkType9:
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint w0_8 = (uint)ctx.R4;
                uint w1_8 = (uint)9u;
                uint wr_8 = w0_8 - w1_8;
                ctx.Z = wr_8 == 0;
                ctx.C = w0_8 >= w1_8;
                ctx.V = (int)((w0_8 ^ w1_8) & (w0_8 ^ wr_8)) < 0;
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto weighEffectiveness;
                }
                Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R13 + 20, 4026789891u);
                ctx.N = (int)55u < 0;
                ctx.Z = 55u == 0;
                ctx.R1 = (uint)55u;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)134670039;
                AbilityIsActive(ctx);
                if (Recomp.IsUnwinding)
                {
                    if (!Recomp.TryResumeAt(134670038)) return;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)(ctx.R0 << 24);
                uint w0_9 = (uint)ctx.R0;
                uint w1_9 = (uint)0u;
                uint wr_9 = w0_9 - w1_9;
                ctx.Z = wr_9 == 0;
                ctx.C = w0_9 >= w1_9;
                ctx.V = (int)((w0_9 ^ w1_9) & (w0_9 ^ wr_9)) < 0;
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto weighEffectiveness;
                }
            }
            // Reached when EntityIsValid returned zero, or for type 9 with ability 55 active. It
            // returns 1.
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            ctx.N = (int)1u < 0;
            ctx.Z = 1u == 0;
            ctx.R0 = (uint)1;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto epilogue;

        // R6 points at offset 92 of the second entity's pointer, and that base is saved at sp+24
        // as the loop limit. R12 becomes type*36 by computing (type<<3)+type and then shifting
        // left by 2. For type 3 that is 24+3=27, then 108.
        weighEffectiveness:
            Cycles += ROMFetch(6, 1, 1, 0, 0);
            ctx.R6 = (uint)ctx.R10;
            ctx.R6 = (uint)(ctx.R6 + 92);
            Write32(ctx.R13 + 24, (uint)ctx.R6);
            ctx.R0 = (uint)(ctx.R4 << 3);
            ctx.R0 = (uint)(ctx.R0 + ctx.R4);
            ctx.R0 = (uint)(ctx.R0 << 2);
            ctx.R12 = (uint)ctx.R0;
            ctx.R2 = (uint)ctx.R6;
            // Walks the bytes at R10+92 and R10+93. For a base of 0x100, the first pass moves R2
            // to 0x101, which equals base+1, so the loop continues. The second pass moves R2 to
            // 0x102, which exceeds it, so the loop stops.
            while (true)
            {
                Cycles += 4 + ROMFetch(3, 1, 1, 5, 1);
                // Pending scheduler events are serviced once per pass.
                if (Cycles >= NextEvent) HandleEvents(ctx);
                // Copies four words from the ROM table at 135294828 to sp..sp+15 on every pass:
                // three with a block load and store, then the fourth singly. The weight lookup
                // below reads from this stack copy.
                ctx.R0 = (uint)ctx.R13;
                ctx.R1 = 135294828;
                uint bs0_ = (uint)ctx.R1;
                uint bsSrc0_0 = bs0_;
                ctx.R3 = Read32(bsSrc0_0, 1745446921u);
                ctx.R6 = Read32(bsSrc0_0 + 4, 1745446921u);
                ctx.R7 = Read32(bsSrc0_0 + 8, 1745446921u);
                Cycles -= SequentialSaving(bsSrc0_0, 3);
                ctx.R1 = bs0_ + 12;
                uint bs1_ = (uint)ctx.R0;
                uint bsDst1_0 = bs1_;
                Write32(bsDst1_0, (uint)ctx.R3);
                Write32(bsDst1_0 + 4, (ctx.R6));
                Write32(bsDst1_0 + 8, (ctx.R7));
                Cycles -= SequentialSaving(bsDst1_0, 3);
                ctx.R0 = bs1_ + 12;
                ctx.R1 = Loads.Word(ctx.R1, 2667880196u);
                Write32(ctx.R0, ctx.R1);
                // Special case. It applies when the flag at sp+16 is set, the current byte equals
                // 14 and the byte at R10+245 is zero. R3 becomes 0, selecting the first copied
                // word, and byte 1 is written at offset 377 of the block addressed by the word at
                // 33797144. The table lookup is skipped.
                ctx.R7 = Loads.Word(ctx.R13 + 16, 3491155990u);
                ctx.Z = ctx.R7 == 0;
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Read8(ctx.R2, 3507736851u);
                    uint dwr_2 = ctx.R0 - 14u;
                    ctx.Z = dwr_2 == 0;
                    if (!ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                        ctx.R0 = ctx.R10;
                        ctx.R0 = (uint)(ctx.R0 + 245);
                        ctx.R0 = Read8(ctx.R0, 3507409166u);
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z)
                        {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Cycles += 3 + ROMFetch(4, 3, 2, 2, 1);
                            ctx.R3 = 0;
                            ctx.R0 = 33797144;
                            ctx.R0 = Loads.Word(ctx.R0, 427891073u);
                            ctx.R6 = (uint)377;
                            ctx.R1 = (uint)ctx.R0 + ctx.R6;
                            ctx.R0 = (uint)1;
                            Write8(ctx.R1, (byte)ctx.R0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto applyMultiplier;
                        }
                    }
                }
                // Normal lookup. The current byte, doubled, plus the row offset R12 indexes the
                // halfword table at 135221804, and the value is sign-extended into R3. For type 3
                // and byte 5 the address is 135221804+108+10.
                Cycles += 3 + ROMFetch(3, 1, 2, 0, 3);
                ctx.R0 = Read8(ctx.R2, 1147159648u);
                ctx.R0 = (uint)(ctx.R0 << 1);
                ctx.R0 = (uint)(ctx.R0 + ctx.R12);
                ctx.R7 = 135221804;
                ctx.R0 = (uint)(ctx.R0 + ctx.R7);
                ctx.R1 = 0;
                ctx.R3 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 3490566157u);
            // The loop ends if R5 is zero. Otherwise R5 is multiplied by the copied word at
            // sp+4*R3 and then halved toward zero. Adding bit 31 before the arithmetic shift makes
            // -3 become -1, not -2. Example: R5=1 with word 4 gives 4, then 2. With word 1 it
            // gives 1, then 0.
            applyMultiplier:
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R5 == 0;
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Cycles += 1 + ROMFetch(6, 0, 1, 1, 1);
                ctx.R0 = (uint)ctx.R3 << 2;
                ctx.R0 = (uint)(ctx.R0 + ctx.R13);
                ctx.R0 = Loads.Word(ctx.R0, 266866664u);
                // Multiply charges cycles that depend on the multiplier operand R5, so this line
                // must use R5's value before the product replaces it.
                Cycles += Multiply(ctx.R5);
                ctx.R5 = ctx.R0 * ctx.R5;
                ctx.R0 = (uint)ctx.R5 >> 31;
                ctx.R0 = (uint)(ctx.R5 + ctx.R0);
                ctx.R5 = (uint)((int)ctx.R0 >> 1);
                uint w0_10 = (uint)ctx.R5;
                uint w1_10 = (uint)0x0u;
                uint wr_10 = w0_10 - w1_10;
                ctx.Z = wr_10 == 0;
                ctx.C = w0_10 >= w1_10;
                ctx.V = (int)((w0_10 ^ w1_10) & (w0_10 ^ wr_10)) < 0;
                // A weight that reaches zero ends weighing and returns 2 immediately.
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto returnTwo;
                }
                Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                // Advances to the next byte and compares it, as a signed value, with the saved
                // base plus 1.
                ctx.R2 = (uint)(ctx.R2 + 1);
                ctx.R0 = Loads.Word(ctx.R13 + 24, 1115832962u);
                ctx.R0 = (uint)(ctx.R0 + 1);
                uint da0_ = (uint)ctx.R2;
                uint da1_ = (uint)ctx.R0;
                uint dar_ = da0_ - da1_;
                ctx.N = (int)dar_ < 0;
                ctx.Z = dar_ == 0;
                ctx.V = (int)((da0_ ^ da1_) & (da0_ ^ dar_)) < 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    break;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }

            // For types 2 and 6, ability 2 is checked on the second entity, and an active result
            // returns 2.
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            uint w0_11 = (uint)ctx.R4;
            uint w1_11 = (uint)2u;
            uint wr_11 = w0_11 - w1_11;
            ctx.Z = wr_11 == 0;
            ctx.C = w0_11 >= w1_11;
            ctx.V = (int)((w0_11 ^ w1_11) & (w0_11 ^ wr_11)) < 0;
            if (ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint w0_12 = (uint)ctx.R4;
                uint w1_12 = (uint)6u;
                uint wr_12 = w0_12 - w1_12;
                ctx.Z = wr_12 == 0;
                ctx.C = w0_12 >= w1_12;
                ctx.V = (int)((w0_12 ^ w1_12) & (w0_12 ^ wr_12)) < 0;
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto checkType3Ability;
                }
            }
            Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R13 + 20, 4026789891u);
            ctx.N = (int)2u < 0;
            ctx.Z = 2u == 0;
            ctx.R1 = (uint)2u;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)134670191;
            AbilityIsActive(ctx);
            if (Recomp.IsUnwinding)
            {
                if (!Recomp.TryResumeAt(134670190)) return;
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = (uint)(ctx.R0 << 24);
            uint w0_13 = (uint)ctx.R0;
            uint w1_13 = (uint)0u;
            uint wr_13 = w0_13 - w1_13;
            ctx.Z = wr_13 == 0;
            ctx.C = w0_13 >= w1_13;
            ctx.V = (int)((w0_13 ^ w1_13) & (w0_13 ^ wr_13)) < 0;
            if (!ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto returnTwo;
            }
        // For type 3 only, ability 16 is checked on the first entity (R9). If it is active, the
        // weight doubles when a quarter of the signed halfword at R8+16 is at least the halfword
        // at R8+14.
        checkType3Ability:
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            uint w0_14 = (uint)ctx.R4;
            uint w1_14 = (uint)3u;
            uint wr_14 = w0_14 - w1_14;
            ctx.Z = wr_14 == 0;
            ctx.C = w0_14 >= w1_14;
            ctx.V = (int)((w0_14 ^ w1_14) & (w0_14 ^ wr_14)) < 0;
            if (!ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = (uint)ctx.R9;
                ctx.N = (int)16u < 0;
                ctx.Z = 16u == 0;
                ctx.R1 = (uint)16u;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)134670209;
                AbilityIsActive(ctx);
                if (Recomp.IsUnwinding)
                {
                    if (!Recomp.TryResumeAt(134670208)) return;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)(ctx.R0 << 24);
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                    ctx.R2 = (uint)ctx.R8;
                    ctx.R3 = 16u;
                    ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 3657488896u);
                    uint aw0_ = (uint)ctx.R1;
                    uint aw1_ = (uint)0u;
                    uint awr_ = aw0_ - aw1_;
                    ctx.N = (int)awr_ < 0;
                    ctx.V = (int)((aw0_ ^ aw1_) & (aw0_ ^ awr_)) < 0;
                    // Negative values get 3 added before the shift right by 2, so the quarter
                    // rounds toward zero: -5 becomes -1, not -2. Example: 100 at offset 16 and 20
                    // at offset 14 gives 25 >= 20, so R5 doubles. 70 gives 17, so it does not.
                    if (ctx.N == ctx.V)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = ctx.R1 + 3u;
                    }
                    Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                    ctx.R1 = (uint)((int)ctx.R1 >> 2);
                    ctx.R6 = (uint)ctx.R8;
                    ctx.R7 = 14u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R7, 3674266368u);
                    uint gw0_ = (uint)ctx.R1;
                    uint gw1_ = (uint)ctx.R0;
                    uint gwr_ = gw0_ - gw1_;
                    ctx.N = (int)gwr_ < 0;
                    ctx.V = (int)((gw0_ ^ gw1_) & (gw0_ ^ gwr_)) < 0;
                    if (ctx.N != ctx.V)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        ctx.R5 = (uint)ctx.R5 << 1;
                    }
                }
            }

            // Same halfword test as for type 3, here for type 4 with ability 26 active on the
            // first entity.
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            uint w0_15 = (uint)ctx.R4;
            uint w1_15 = (uint)4u;
            uint wr_15 = w0_15 - w1_15;
            ctx.Z = wr_15 == 0;
            ctx.C = w0_15 >= w1_15;
            ctx.V = (int)((w0_15 ^ w1_15) & (w0_15 ^ wr_15)) < 0;
            if (!ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = (uint)ctx.R9;
                ctx.N = (int)26u < 0;
                ctx.Z = 26u == 0;
                ctx.R1 = (uint)26u;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)134670253;
                AbilityIsActive(ctx);
                if (Recomp.IsUnwinding)
                {
                    if (!Recomp.TryResumeAt(134670252)) return;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)(ctx.R0 << 24);
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = (uint)ctx.R8;
                    ctx.R2 = (uint)16u;
                    ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 3657488896u);
                    uint hw0_ = (uint)ctx.R1;
                    uint hw1_ = (uint)0x0u;
                    uint hwr_ = hw0_ - hw1_;
                    ctx.N = (int)hwr_ < 0;
                    ctx.V = (int)((hw0_ ^ hw1_) & (hw0_ ^ hwr_)) < 0;
                    if (ctx.N == ctx.V)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = ctx.R1 + 3u;
                    }
                    Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                    ctx.R1 = (uint)((int)ctx.R1 >> 2);
                    ctx.R3 = (uint)ctx.R8;
                    ctx.R6 = 14u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R6, 3674266368u);
                    uint iw0_ = (uint)ctx.R1;
                    uint iw1_ = (uint)ctx.R0;
                    uint iwr_ = iw0_ - iw1_;
                    ctx.N = (int)iwr_ < 0;
                    ctx.V = (int)((iw0_ ^ iw1_) & (iw0_ ^ iwr_)) < 0;
                    if (ctx.N != ctx.V)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        ctx.R5 = (uint)ctx.R5 << 1;
                    }
                }
            }

            // Same halfword test for type 12 with ability 67 active on the first entity.
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            uint w0_16 = (uint)ctx.R4;
            uint w1_16 = (uint)12u;
            uint wr_16 = w0_16 - w1_16;
            ctx.Z = wr_16 == 0;
            ctx.C = w0_16 >= w1_16;
            ctx.V = (int)((w0_16 ^ w1_16) & (w0_16 ^ wr_16)) < 0;
            if (!ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = (uint)ctx.R9;
                ctx.N = (int)67u < 0;
                ctx.Z = 67u == 0;
                ctx.R1 = (uint)67u;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)134670297;
                AbilityIsActive(ctx);
                if (Recomp.IsUnwinding)
                {
                    if (!Recomp.TryResumeAt(134670296)) return;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)(ctx.R0 << 24);
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                    ctx.R7 = (uint)ctx.R8;
                    ctx.R0 = 16u;
                    ctx.R1 = Loads.SignedHalfword(ctx.R7 + ctx.R0, 3657488896u);
                    uint ew0_ = (uint)ctx.R1;
                    uint ew1_ = (uint)0x0u;
                    uint ewr_ = ew0_ - ew1_;
                    ctx.N = (int)ewr_ < 0;
                    ctx.V = (int)((ew0_ ^ ew1_) & (ew0_ ^ ewr_)) < 0;
                    if (ctx.N == ctx.V)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = ctx.R1 + 3u;
                    }
                    Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                    ctx.R1 = (uint)((int)ctx.R1 >> 2);
                    ctx.R2 = (uint)ctx.R8;
                    ctx.R3 = 14u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 3674266368u);
                    uint jw0_ = (uint)ctx.R1;
                    uint jw1_ = (uint)ctx.R0;
                    uint jwr_ = jw0_ - jw1_;
                    ctx.N = (int)jwr_ < 0;
                    ctx.V = (int)((jw0_ ^ jw1_) & (jw0_ ^ jwr_)) < 0;
                    if (ctx.N != ctx.V)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        ctx.R5 = (uint)ctx.R5 << 1;
                    }
                }
            }

            // Same halfword test for type 2 with ability 70 active on the first entity. Each of
            // these four blocks can double R5 at most once.
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            uint w0_17 = (uint)ctx.R4;
            uint w1_17 = (uint)2u;
            uint wr_17 = w0_17 - w1_17;
            ctx.Z = wr_17 == 0;
            ctx.C = w0_17 >= w1_17;
            ctx.V = (int)((w0_17 ^ w1_17) & (w0_17 ^ wr_17)) < 0;
            if (!ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = (uint)ctx.R9;
                ctx.N = (int)70u < 0;
                ctx.Z = 70u == 0;
                ctx.R1 = (uint)70u;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)134670341;
                AbilityIsActive(ctx);
                if (Recomp.IsUnwinding)
                {
                    if (!Recomp.TryResumeAt(134670340)) return;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)(ctx.R0 << 24);
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                    ctx.R6 = (uint)ctx.R8;
                    ctx.R7 = 16u;
                    ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R7, 3657488896u);
                    uint kw0_ = (uint)ctx.R1;
                    uint kw1_ = (uint)0x0u;
                    uint kwr_ = kw0_ - kw1_;
                    ctx.N = (int)kwr_ < 0;
                    ctx.V = (int)((kw0_ ^ kw1_) & (kw0_ ^ kwr_)) < 0;
                    if (ctx.N == ctx.V)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = ctx.R1 + 3u;
                    }
                    Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                    ctx.R1 = (uint)((int)ctx.R1 >> 2);
                    ctx.R2 = (uint)ctx.R8;
                    ctx.R3 = 14u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 3674266368u);
                    uint mw0_ = (uint)ctx.R1;
                    uint mw1_ = (uint)ctx.R0;
                    uint mwr_ = mw0_ - mw1_;
                    ctx.N = (int)mwr_ < 0;
                    ctx.V = (int)((mw0_ ^ mw1_) & (mw0_ ^ mwr_)) < 0;
                    if (ctx.N != ctx.V)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        ctx.R5 = (uint)ctx.R5 << 1;
                    }
                }
            }

            // If the weight is zero here, the method goes straight to returnTwo. Otherwise
            // MonsterIsType is called with the first entity and the type, and a nonzero result
            // doubles R5, with flags set as by LSLS.
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            uint w0_18 = (uint)ctx.R5;
            uint w1_18 = (uint)0u;
            uint wr_18 = w0_18 - w1_18;
            ctx.Z = wr_18 == 0;
            ctx.C = w0_18 >= w1_18;
            ctx.V = (int)((w0_18 ^ w1_18) & (w0_18 ^ wr_18)) < 0;
            if (ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = (uint)ctx.R9;
                uint w0_19 = (uint)ctx.R4;
                uint w1_19 = (uint)0u;
                uint wr_19 = w0_19 + w1_19;
                ctx.N = (int)wr_19 < 0;
                ctx.Z = wr_19 == 0;
                ctx.C = wr_19 < w0_19;
                ctx.V = (int)((w0_19 ^ wr_19) & (w1_19 ^ wr_19)) < 0;
                ctx.R1 = (uint)wr_19;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)134670385;
                MonsterIsType(ctx);
                if (Recomp.IsUnwinding)
                {
                    if (!Recomp.TryResumeAt(134670384)) return;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)(ctx.R0 << 24);
                uint w0_20 = (uint)ctx.R0;
                uint w1_20 = (uint)0u;
                uint wr_20 = w0_20 - w1_20;
                ctx.N = (int)wr_20 < 0;
                ctx.Z = wr_20 == 0;
                ctx.C = w0_20 >= w1_20;
                ctx.V = (int)((w0_20 ^ w1_20) & (w0_20 ^ wr_20)) < 0;
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    uint shifted_ = (uint)ctx.R5 << 1;
                    ctx.N = (int)shifted_ < 0;
                    ctx.Z = shifted_ == 0;
                    ctx.C = (ctx.R5 & 0x80000000u) != 0;
                    ctx.R5 = (uint)shifted_;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)ctx.R9;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)134670399;
                // Looks at the low byte of GetApparentWeather for the first entity. If it is 1,
                // type 2 doubles the weight and type 3 falls through to returnTwo. Every other
                // case goes on to checkFieldFlags.
                GetApparentWeather(ctx);
                if (Recomp.IsUnwinding)
                {
                    if (!Recomp.TryResumeAt(134670398)) return;
                }
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = (uint)(ctx.R0 << 24);
                ctx.R0 = (uint)(ctx.R0 >> 24);
                uint dwr_3 = ctx.R0 - 1u;
                ctx.Z = dwr_3 == 0;
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto checkFieldFlags;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint dwr_4 = ctx.R4 - 2u;
                ctx.Z = dwr_4 == 0;
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto doubleForWeather;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint w0_21 = (uint)ctx.R4;
                uint w1_21 = (uint)3u;
                uint wr_21 = w0_21 - w1_21;
                ctx.Z = wr_21 == 0;
                ctx.C = w0_21 >= w1_21;
                ctx.V = (int)((w0_21 ^ w1_21) & (w0_21 ^ wr_21)) < 0;
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto checkFieldFlags;
                }
            }
        // Common exit with R0 = 2. It also services pending events before the epilogue.
        returnTwo:
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            ctx.N = (int)2u < 0;
            ctx.Z = 2u == 0;
            ctx.R0 = (uint)2;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto epilogue;

        // Doubles the weight, then continues into the field checks.
        doubleForWeather:
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            ctx.R5 = (uint)ctx.R5 << 1;
        // Reads two bytes, at offsets 57975 and 57976, of the block addressed by the word at
        // 33797144. A nonzero first byte with type 5 returns 2, and a nonzero second byte with
        // type 2 returns 2.
        checkFieldFlags:
            Cycles += 4 + ROMFetch(3, 2, 2, 2, 2);
            ctx.R0 = 33797144;
            ctx.R1 = Loads.Word(ctx.R0, 428415369u);
            ctx.R6 = 57975u;
            ctx.R1 = ctx.R1 + ctx.R6;
            ctx.R1 = Read8(ctx.R1, 3489779713u);
            ctx.Z = ctx.R1 == 0;
            if (ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint nw0_ = (uint)ctx.R4;
                uint nw1_ = (uint)5u;
                uint nwr_ = nw0_ - nw1_;
                ctx.Z = nwr_ == 0;
                ctx.C = nw0_ >= nw1_;
                ctx.V = (int)((nw0_ ^ nw1_) & (nw0_ ^ nwr_)) < 0;
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto returnTwo;
                }
            }
            Cycles += 3 + ROMFetch(2, 1, 2, 1, 2);
            // R0 still holds 33797144 from the earlier load because no call intervenes. Adding a
            // helper call between the two reads would require reloading it.
            ctx.R0 = Loads.Word(ctx.R0, 432019904u);
            ctx.R7 = 57976u;
            ctx.R0 = ctx.R0 + ctx.R7;
            ctx.R0 = Read8(ctx.R0, 3489779713u);
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint pw0_ = (uint)ctx.R4;
                uint pw1_ = (uint)2u;
                uint pwr_ = pw0_ - pw1_;
                ctx.Z = pwr_ == 0;
                ctx.C = pw0_ >= pw1_;
                ctx.V = (int)((pw0_ ^ pw1_) & (pw0_ ^ pwr_)) < 0;
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto returnTwo;
                }
            }
            // For type 5, the weight doubles when the byte at R8+192 equals 11.
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            uint qwr_ = ctx.R4 - 5u;
            ctx.Z = qwr_ == 0;
            if (!ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = (uint)ctx.R8;
                ctx.R0 = (uint)(ctx.R0 + 192);
                ctx.R0 = Read8(ctx.R0, 3506491648u);
                uint rwr_ = ctx.R0 - 11u;
                ctx.Z = rwr_ == 0;
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    ctx.R5 = (uint)ctx.R5 << 1;
                }
            }
            // Clamps any signed weight above 2 to 3, then returns weight plus 2. A weight of 1
            // returns 3, 2 returns 4, and 8 is clamped to 3 and returns 5.
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            uint w0_22 = (uint)ctx.R5;
            uint w1_22 = (uint)0x2u;
            uint wr_22 = w0_22 - w1_22;
            ctx.N = (int)wr_22 < 0;
            ctx.Z = wr_22 == 0;
            ctx.V = (int)((w0_22 ^ w1_22) & (w0_22 ^ wr_22)) < 0;
            if (ctx.Z || ctx.N != ctx.V)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.R5 = 3u;
            }
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            uint w0_23 = (uint)ctx.R5;
            uint w1_23 = (uint)0x2u;
            uint wr_23 = w0_23 + w1_23;
            ctx.N = (int)wr_23 < 0;
            ctx.Z = wr_23 == 0;
            ctx.C = wr_23 < w0_23;
            ctx.V = (int)((w0_23 ^ wr_23) & (w1_23 ^ wr_23)) < 0;
            ctx.R0 = (uint)wr_23;
        // Drops the 28-byte frame and pops R8 to R10 through R3 to R5. It then pops R4 to R7, and
        // finally pops the saved R14 into R1. In total 60 bytes are popped, matching the 20+12+28
        // pushed, so sp ends at its entry value.
        epilogue:
            Cycles += 3 + ROMFetch(3, 0, 2, 1, 2);
            ctx.R13 = ctx.R13+(28);
            uint aa_4r5482_ = (uint)ctx.R13;
            uint bsSrc0_1 = (uint)aa_4r5482_;
            ctx.R3 = Read32(bsSrc0_1, 1184974497u);
            ctx.R4 = Read32(bsSrc0_1 + 4, 1184974497u);
            ctx.R5 = Read32(bsSrc0_1 + 8, 1184974497u);
            Cycles -= SequentialSaving(bsSrc0_1, 3);
            ctx.R13 = aa_4r5482_ + 12;
            ctx.R8 = (uint)ctx.R3;
            ctx.R9 = (uint)ctx.R4;
            ctx.R10 = (uint)ctx.R5;
            uint ba_4r5531_ = (uint)ctx.R13;
            uint bsSrc0_2 = (uint)ba_4r5531_;
            ctx.R4 = Read32(bsSrc0_2, 1191724808u);
            ctx.R5 = Read32(bsSrc0_2 + 4, 1191724808u);
            ctx.R6 = Read32(bsSrc0_2 + 8, 1191724808u);
            ctx.R7 = Read32(bsSrc0_2 + 12, 1191724808u);
            Cycles -= SequentialSaving(bsSrc0_2, 4);
            ctx.R13 = ba_4r5531_ + 16;
            uint bb_3r5580_ = (uint)ctx.R13;
            uint bsSrc0_3 = (uint)bb_3r5580_;
            ctx.R1 = Read32(bsSrc0_3, 3021517848u);
            ctx.R13 = bb_3r5580_ + 4;
            uint _trT = (uint)ctx.R1;
            // Charges branch cycles for the popped target, passing whether its Thumb bit is set.
            Cycles += JumpCycles(_trT, (_trT & 1u) != 0);
            // A popped address equal to the entry return address ends in a plain C# return to the
            // calling method. A target inside this function's own 602-byte range from 134669910
            // raises JumpError. Any other target is handed to Recomp.IndirectJump.
            if ((_trT & ~1u) != funcAddr)
            {
                if ((_trT & ~1u) - (134669910u) < 602u) throw Recomp.JumpError("WeightWeakTypePicker", (134670498u), _trT);
                Recomp.IndirectJump(ctx, _trT);
            }
        }
    }
}
