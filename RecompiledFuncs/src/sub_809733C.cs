/*
 * Four routines model Thumb subroutines against a RecompContext register file, adding fetch and
 * memory costs to the shared Cycles counter. Each one handles pending scheduler events on entry
 * once Cycles reaches NextEvent. Each one takes its argument in R0, sign-extends it from 16 bits,
 * and skips every variable call when the result equals 13. Otherwise it reads or writes through
 * GetScriptVarArrayValue, SetScriptVarArrayValue or SetScriptVarValue, passing a selector in R1
 * and the argument's low 16 bits in R2. Every routine ends by popping its saved return address and
 * comparing it with R14 as it was on entry.
 */
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes a 16-bit value in R0 and a byte in R1. When the value isn't 13 and
        /// GetScriptVarArrayValue with R1 = 44 at the value's low 16 bits returns zero, it stores
        /// the byte with R1 = 43 at the same index. If that byte is also nonzero and the value is
        /// 14, 15 or 28, it then calls GeneratePelipperJobs. R4 to R6 are saved and restored around
        /// the body.
        /// </summary>
        public static void sub_809733C(RecompContext ctx)
        {
            // The entry return address with bit 0 cleared; the epilogue compares the popped
            // address against it to choose between a plain return and IndirectJump.
            var ra = ctx.R14 &~1u;
            Cycles += ROMFetch(5, 1, 1, 0, 0);
            // Pending scheduler events run before any register or memory work, once the prologue's
            // fetch cost has pushed Cycles up to NextEvent.
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint sp = ctx.R13;
            // Stores R4, R5, R6 and R14 in ascending addresses below the old stack pointer, the
            // order the epilogue reads them back; SequentialSaving then subtracts cycles for the
            // four consecutive stores.
            Write32(sp - 16, ctx.R4);
            Write32(sp - 12, ctx.R5);
            Write32(sp - 8, ctx.R6);
            Write32(sp - 4, ctx.R14);
            Cycles -= SequentialSaving(sp - 16, 4);
            // R13 drops by 16 only after the stores; the epilogue raises it by 12 and then 4 to
            // undo this.
            ctx.R13 = sp - 16;
            // sp -= 0x10
            ctx.R0 = (ctx.R0 << 16);
            // The arithmetic shift restores the sign: an R0 of 0x0000FFFF becomes 0xFFFF0000 after
            // the left shift and 0xFFFFFFFF (-1) here.
            ctx.R4 = (uint)((int)ctx.R0 >> 16);
            // r4 = r0 (sign-extended to 32 bits)
            ctx.R1 = (ctx.R1 << 24);
            ctx.R6 = (ctx.R1 >> 24);
            // r6 = r1 & 0xff
            // cmp r4, 0xd; beq
            uint lhs = ctx.R4;
            uint rhs = (uint)(13);
            uint alu_result;
            {
                uint __d = lhs;
                uint __n = rhs;
                alu_result = __d - __n;
                // Flags follow a subtraction: Z when equal, C when no borrow occurs, V when the
                // operands differ in sign and the result's sign differs from lhs, e.g. 0x80000000
                // - 13 gives 0x7FFFFFF3 with V set.
                ctx.N = (int)alu_result < 0;
                ctx.Z = alu_result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ alu_result)) < 0;
            }
            // A value equal to 13 goes straight to the epilogue, so none of the variable calls
            // happen.
            if (ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += ROMFetch(7, 0, 0, 0, 0);
                ctx.R0 = (ctx.R4 << 16);
                // R5 keeps only the low 16 bits of R4, so -1 becomes 0x0000FFFF; this
                // zero-extended value is the index passed in R2 to both array calls.
                ctx.R5 = (ctx.R0 >> 16);
                // r5 = r4 << 16 (bottom) >> 16
                ctx.R0 = 0;
                // r0 = 0
                ctx.R1 = (uint)(44);
                // mov r2, r5
                lhs = ctx.R5;
                rhs = (uint)(0);
                ctx.R2 = lhs + rhs;
                {
                    uint __d = lhs, __n = rhs, __r = ctx.R2;
                    ctx.N = (int)__r < 0;
                    ctx.Z = __r == 0;
                    ctx.C = __r < lhs;
                    ctx.V = (int)((lhs ^ __r) & (__n ^ __r)) < 0;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the address after the call with bit 0 set, while TryResumeAt receives
                // the same address with bit 0 cleared.
                ctx.R14 = 0x8097359; // return addr for bl
                Funcs.GetScriptVarArrayValue(ctx);
                // If unwinding is in progress and cannot resume here, the method returns without
                // restoring R4 to R6 or the stack pointer.
                if (IsUnwinding && !TryResumeAt(0x8097358)) return;
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint result0 = ctx.R0;
                // cmp r0, #0
                rhs = (uint)(0);
                {
                    uint __d = result0;
                    uint __n = rhs;
                    alu_result = __d - __n;
                    ctx.N = (int)alu_result < 0;
                    ctx.Z = alu_result == 0;
                    ctx.C = result0 >= rhs;
                    ctx.V = (int)((result0 ^ rhs) & (result0 ^ alu_result)) < 0;
                }
                // A nonzero read skips to the epilogue; only a zero read leads on to the store and
                // the later checks.
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(6, 0, 0, 0, 0);
                    ctx.R0 = 0;
                    // mov r1,#0x2b
                    ctx.R1 = (uint)(43);
                    // The store reuses the read's index from R5, with R1 = 43 instead of 44, and
                    // R3 carries the byte from R6.
                    ctx.R2 = ctx.R5;
                    // mov r3, r6
                    lhs = ctx.R6;
                    rhs = (uint)(0);
                    ctx.R3 = lhs + rhs;
                    {
                        uint __d = lhs, __n = rhs, __r = ctx.R3;
                        ctx.N = (int)__r < 0;
                        ctx.Z = __r == 0;
                        ctx.C = __r < lhs;
                        ctx.V = (int)((lhs ^ __r) & (__n ^ __r)) < 0;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8097369; // return addr for bl
                    Funcs.SetScriptVarArrayValue(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8097368)) return;
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    uint res1 = ctx.R6;
                    // cmp r6, #0
                    rhs = (uint)(0);
                    {
                        uint __d = res1;
                        uint __n = rhs;
                        alu_result = __d - __n;
                        ctx.N = (int)alu_result < 0;
                        ctx.Z = alu_result == 0;
                        ctx.C = res1 >= rhs;
                        ctx.V = (int)((res1 ^ rhs) & (res1 ^ alu_result)) < 0;
                    }
                    // A zero byte ends the routine right after the store.
                    if (ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        uint x = ctx.R4;
                        rhs = (uint)(14);
                        {
                            uint __d = x;
                            uint __n = rhs;
                            alu_result = __d - __n;
                            ctx.N = (int)alu_result < 0;
                            ctx.Z = alu_result == 0;
                            ctx.C = x >= rhs;
                            ctx.V = (int)((x ^ rhs) & (x ^ alu_result)) < 0;
                        }
                        // N != V means R4 < 14 as signed values, which skips the job call; for R4
                        // = 14 the difference is 0 with N and V both clear, so the next check
                        // runs.
                        if (ctx.N != ctx.V)
                        {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            rhs = (uint)(15);
                            {
                                uint __d = x;
                                uint __n = rhs;
                                alu_result = __d - __n;
                                ctx.N = (int)alu_result < 0;
                                ctx.Z = alu_result == 0;
                                ctx.C = x >= rhs;
                                ctx.V = (int)((x ^ rhs) & (x ^ alu_result)) < 0;
                            }
                            bool callJobs = true;
                            // Z or N != V means R4 <= 15 as signed values, so 14 and 15 keep
                            // callJobs true; e.g. 14 - 15 gives 0xFFFFFFFF, with N set and V
                            // clear.
                            if (ctx.Z || ctx.N != ctx.V)
                            {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Cycles += ROMFetch(2, 0, 0, 0, 0);
                                // cmp r4, 0x1c
                                rhs = (uint)(28);
                                {
                                    uint __d = x;
                                    uint __n = rhs;
                                    alu_result = __d - __n;
                                    ctx.N = (int)alu_result < 0;
                                    ctx.Z = alu_result == 0;
                                    ctx.C = x >= rhs;
                                    ctx.V = (int)((x ^ rhs) & (x ^ alu_result)) < 0;
                                }
                                // Above 15, only R4 == 28 keeps callJobs true; any other value,
                                // such as 20, clears it.
                                if (!ctx.Z)
                                {
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    callJobs = false;
                                }
                            }
                            // Reached when R4 is 14, 15 or 28, the byte in R6 is nonzero and the
                            // array read returned zero.
                            if (callJobs)
                            {
                                Cycles += ROMFetch(2, 0, 0, 0, 0);
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x809737D; // return addr for bl
                                GeneratePelipperJobs(ctx);
                                if (IsUnwinding && !TryResumeAt(0x809737C)) return;
                            }
                        }
                    }
                }
            }
            // add sp, 0x10
            // pop {r4, r5, r6}
            // pop {r0}
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            uint sp3 = ctx.R13;
            // Restores R4, R5 and R6 from the three lowest saved words; SequentialSaving credits
            // the consecutive loads.
            ctx.R4 = Read32(sp3, 0x47004700u);
            ctx.R5 = Read32(sp3 + 4, 0x47004700u);
            ctx.R6 = Read32(sp3 + 8, 0x47004700u);
            Cycles -= SequentialSaving(sp3, 3);
            ctx.R13 = sp3 + 12;
            uint sp4 = ctx.R13;
            // The saved R14 is popped into R0, so whatever R0 held is overwritten by the return
            // address.
            ctx.R0 = Read32(sp4, 0u);
            ctx.R13 = sp4 + 4;
            var ret = ctx.R0;
            Cycles += JumpCycles(ret, (ret & 1) != 0);
            // A matching address is the normal return. A different address inside this routine's
            // own range, 0x809733E to 0x8097381, throws JumpError; any other address continues
            // through IndirectJump.
            if ((ret &~1u) != ra)
            {
                if ((ret & ~1u) is >= 0x809733E and <= 0x8097381)
                    throw JumpError(nameof(sub_809733C), 0x8097380, ret);
                IndirectJump(ctx, ret);
            }
        }

        /// <summary>
        /// Returns 1 in R0 when the sign-extended 16-bit argument isn't 13 and
        /// GetScriptVarArrayValue with R1 = 44 at the argument's low 16 bits gives a nonzero value;
        /// in every other case it returns 0.
        /// </summary>
        public static void sub_8097384(RecompContext ctx)
        {
            var ra = ctx.R14 &~1u;
            Cycles += ROMFetch(3, 1, 1, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint sp = ctx.R13;
            Write32(sp - 4, ctx.R14);
            // Only R14 is pushed, lowering R13 by 4; the single pop in the epilogue undoes it.
            ctx.R13 = sp - 4;
            ctx.R0 = (ctx.R0 << 16);
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            // r0 = (int16)(r0&0xffff) then combined with cmp 0xd
            uint lhs = ctx.R0;
            uint rhs = (uint)(13);
            uint alu_result;
            {
                uint __d = lhs;
                uint __n = rhs;
                alu_result = __d - __n;
                // This compare updates Z, C and V but leaves N unchanged; only Z is tested next.
                ctx.Z = alu_result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ alu_result)) < 0;
            }
            if (!ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                Cycles += ROMFetch(6, 0, 0, 0, 0);
                ctx.R2 = (ctx.R0 << 16);
                uint trunc16 = ctx.R2 >> 16;
                // Carry becomes bit 15 of R2, and since R2 came from a 16-bit left shift that bit
                // is zero, so C ends false.
                ctx.C = (ctx.R2 & 0x8000) != 0;
                ctx.R2 = trunc16;
                ctx.R0 = 0;
                ctx.R1 = (uint)(44);
                // N and Z are taken from R1 = 44, so both end false before the call.
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x809739F; // return addr for bl
                Funcs.GetScriptVarArrayValue(ctx);
                if (IsUnwinding && !TryResumeAt(0x809739E)) return;
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint result0 = ctx.R0;
                // cmp r0, #0
                rhs = (uint)(0);
                {
                    uint __d = result0;
                    uint __n = rhs;
                    alu_result = __d - __n;
                    ctx.N = (int)alu_result < 0;
                    ctx.Z = alu_result == 0;
                    ctx.C = result0 >= rhs;
                    ctx.V = (int)((result0 ^ rhs) & (result0 ^ alu_result)) < 0;
                }
                // A zero read is already 0 in R0 and is returned as is; any nonzero read is
                // replaced by 1, e.g. 7 returns 1.
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    // mov r0, 1
                    ctx.R0 = (uint)(1);
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                }
            }
            else
            {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                // mov r0, 0
                ctx.R0 = 0;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            uint sp3 = ctx.R13;
            // Pops the saved R14 into R1, leaving the 0 or 1 in R0 for the caller.
            ctx.R1 = Read32(sp3, 0xB570B570u);
            ctx.R13 = sp3 + 4;
            uint ret = ctx.R1;
            Cycles += JumpCycles(ret, (ret & 1) != 0);
            if ((ret &~1u) != ra)
            {
                // This is the same return check as in the other routines, using this routine's own
                // range 0x8097386 to 0x80973A7.
                if ((ret & ~1u) is >= 0x8097386 and <= 0x80973A7)
                    throw JumpError(nameof(sub_8097384), 0x80973A6, ret);
                IndirectJump(ctx, ret);
            }
        }

        /// <summary>
        /// Takes a 16-bit value in R0 and a byte in R1. Unless the value is 13, a nonzero byte
        /// first passes the value through RescueDungeonToScriptDungeonId, stores 0 with R1 = 43 at
        /// the value's low 16 bits and, when the converted id isn't -1, stores that id via
        /// SetScriptVarValue with R1 = 18. Every value other than 13 then stores the byte with R1 =
        /// 44 at the same index.
        /// </summary>
        public static void sub_80973A8(RecompContext ctx)
        {
            var ra = ctx.R14 &~1u;
            Cycles += ROMFetch(5, 1, 1, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint sp = ctx.R13;
            Write32(sp - 16, ctx.R4);
            Write32(sp - 12, ctx.R5);
            Write32(sp - 8, ctx.R6);
            Write32(sp - 4, ctx.R14);
            Cycles -= SequentialSaving(sp - 16, 4);
            ctx.R13 = sp - 16;
            ctx.R0 = (ctx.R0 << 16);
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            ctx.R1 = (ctx.R1 << 24);
            // R6 keeps only the low byte of R1, e.g. 0x1FF becomes 0xFF; it is read again after
            // the calls for the zero test and the final store.
            ctx.R6 = (ctx.R1 >> 24);
            uint lhs = ctx.R0;
            uint rhs = (uint)(13);
            uint alu_result;
            {
                uint __d = lhs;
                uint __n = rhs;
                alu_result = __d - __n;
                ctx.N = (int)alu_result < 0;
                ctx.Z = alu_result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ alu_result)) < 0;
            }
            if (ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // R5 holds the argument shifted into its upper half; later steps recover the
                // zero-extended index as R5 >> 16, so -1 becomes index 0xFFFF.
                ctx.R5 = (ctx.R0 << 16);
                // cmp r6, #0
                uint state_at_tst = ctx.R6;
                rhs = (uint)(0);
                {
                    uint __d = state_at_tst;
                    uint __n = rhs;
                    alu_result = __d - __n;
                    ctx.N = (int)alu_result < 0;
                    ctx.Z = alu_result == 0;
                    ctx.C = state_at_tst >= rhs;
                    ctx.V = (int)((state_at_tst ^ rhs) & (state_at_tst ^ alu_result)) < 0;
                }
                // A zero byte skips the conversion and the stores that depend on it, going
                // straight to the final store with R3 = 0.
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80973C1; // return addr for bl
                    // R0 still holds the sign-extended argument from the prologue, because only R5
                    // and R6 were written since then.
                    Funcs.RescueDungeonToScriptDungeonId(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80973C0)) return;
                    Cycles += ROMFetch(8, 0, 0, 0, 0);
                    // lsl r0, 0x10; asr r0, 0x10; mov r4, r0
                    ctx.R0 = (ctx.R0 << 16);
                    // The returned id is sign-extended from 16 bits into R4, so a returned 0xFFFF
                    // compares equal to -1 below.
                    ctx.R4 = (uint)((int)ctx.R0 >> 16);
                    uint r5_lsr = ctx.R5 >> 16;
                    ctx.C = (ctx.R5 & 0x8000) != 0;
                    // lsr r2, r5, #0x10
                    ctx.R2 = r5_lsr;
                    // mov r0, 0; mov r1, #0x2b; mov r3, #0
                    ctx.R0 = 0;
                    ctx.R1 = (uint)(43);
                    rhs = (uint)(0);
                    // R3 is 0, so this call writes zero at the same index that the final call
                    // later fills with the byte.
                    ctx.R3 = 0 + rhs;
                    ctx.N = (int)ctx.R3 < 0;
                    ctx.Z = ctx.R3 == 0;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80973D1; // return addr for bl
                    Funcs.SetScriptVarArrayValue(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80973D0)) return;
                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 1;
                    ctx.R0 = (0 - ctx.R0);
                    // R0 is -1 (0xFFFFFFFF), so the difference is zero only when R4 is -1; only Z
                    // is updated, and a -1 id skips SetScriptVarValue.
                    uint r4_after_sub = ctx.R4 - ctx.R0;
                    ctx.Z = r4_after_sub == 0;
                    if (ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += ROMFetch(5, 0, 0, 0, 0);
                        ctx.R0 = 0;
                        ctx.R1 = (uint)(18);
                        uint post_add = ctx.R4;
                        rhs = (uint)(0);
                        {
                            uint __d = post_add, __n = rhs, __r = post_add + rhs;
                            ctx.N = (int)__r < 0;
                            ctx.Z = __r == 0;
                            ctx.C = __r < post_add;
                            ctx.V = (int)((post_add ^ __r) & (__n ^ __r)) < 0;
                            // R2 receives R4 unchanged as the value argument for
                            // SetScriptVarValue.
                            ctx.R2 = __r;
                        }
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80973E3; // return addr for bl
                        Funcs.SetScriptVarValue(ctx);
                        if (IsUnwinding && !TryResumeAt(0x80973E2)) return;
                    }
                }
                // Reached after both the zero-byte and nonzero-byte paths; R2 is rebuilt from R5
                // because the earlier SetScriptVarValue call received R4 in R2.
                Cycles += ROMFetch(6, 0, 0, 0, 0);
                // lsr r2, r5, #0x10
                ctx.R2 = (ctx.R5 >> 16);
                ctx.R0 = 0;
                ctx.R1 = (uint)(44);
                // mov r3, r6
                uint r6_post_add = ctx.R6;
                rhs = (uint)(0);
                {
                    uint __d = r6_post_add, __n = rhs, __r = r6_post_add + rhs;
                    ctx.N = (int)__r < 0;
                    ctx.Z = __r == 0;
                    ctx.C = __r < r6_post_add;
                    ctx.V = (int)((r6_post_add ^ __r) & (__n ^ __r)) < 0;
                    ctx.R3 = __r;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80973EF; // return addr for bl
                Funcs.SetScriptVarArrayValue(ctx);
                if (IsUnwinding && !TryResumeAt(0x80973EE)) return;
            }
            // add sp, 0x10
            // pop {r4, r5, r6}
            // pop {r0}
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            uint sp3 = ctx.R13;
            ctx.R4 = Read32(sp3, 0x47004700u);
            ctx.R5 = Read32(sp3 + 4, 0x47004700u);
            ctx.R6 = Read32(sp3 + 8, 0x47004700u);
            Cycles -= SequentialSaving(sp3, 3);
            ctx.R13 = sp3 + 12;
            uint sp4 = ctx.R13;
            // As in sub_809733C, the saved R14 is popped into R0, replacing the value left there
            // by the last call.
            ctx.R0 = Read32(sp4, 0xB500B500u);
            ctx.R13 = sp4 + 4;
            var ret = ctx.R0;
            Cycles += JumpCycles(ret, (ret & 1) != 0);
            if ((ret &~1u) != ra)
            {
                // A mismatched return address inside 0x80973AA to 0x80973F3 throws JumpError; any
                // other mismatch goes through IndirectJump.
                if ((ret & ~1u) is >= 0x80973AA and <= 0x80973F3)
                    throw JumpError(nameof(sub_80973A8), 0x80973F2, ret);
                IndirectJump(ctx, ret);
            }
        }

        /// <summary>
        /// Works like sub_8097384 but reads with R1 = 45. It returns 1 in R0 when the argument
        /// isn't 13 and that read is nonzero, and 0 otherwise.
        /// </summary>
        public static void RescueScenarioConquered(RecompContext ctx)
        {
            var ra = ctx.R14 &~1u;
            Cycles += ROMFetch(3, 1, 1, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint sp = ctx.R13;
            Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;
            ctx.R0 = (ctx.R0 << 16);
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            uint lhs = ctx.R0;
            uint rhs = (uint)(13);
            uint alu_result;
            {
                uint __d = lhs;
                uint __n = rhs;
                alu_result = __d - __n;
                ctx.Z = alu_result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ alu_result)) < 0;
            }
            // Argument 13 returns 0 directly, without any read.
            if (ctx.Z)
            {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                Cycles += ROMFetch(6, 0, 0, 0, 0);
                ctx.R2 = (ctx.R0 << 16);
                uint r0_trunc = ctx.R2 >> 16;
                // As in sub_8097384, bit 15 of a value shifted left by 16 is zero, so C ends
                // false.
                ctx.C = (ctx.R2 & 0x8000) != 0;
                ctx.R2 = r0_trunc;
                ctx.R0 = 0;
                ctx.R1 = (uint)(45);
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x809740F; // return addr for bl
                Funcs.GetScriptVarArrayValue(ctx);
                if (IsUnwinding && !TryResumeAt(0x809740E)) return;
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint result0 = ctx.R0;
                // cmp r0, #0
                rhs = (uint)(0);
                {
                    uint __d = result0;
                    uint __n = rhs;
                    alu_result = __d - __n;
                    ctx.N = (int)alu_result < 0;
                    ctx.Z = alu_result == 0;
                    ctx.C = result0 >= rhs;
                    ctx.V = (int)((result0 ^ rhs) & (result0 ^ alu_result)) < 0;
                }
                // A zero read is returned as 0; any nonzero read becomes 1.
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = (uint)(1);
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                }
            }
            Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            uint sp3 = ctx.R13;
            // The return address goes to R1, so the 0 or 1 in R0 is kept.
            ctx.R1 = Read32(sp3, 0xB5F0B5F0u);
            ctx.R13 = sp3 + 4;
            uint ret = ctx.R1;
            Cycles += JumpCycles(ret, (ret & 1) != 0);
            if ((ret &~1u) != ra)
            {
                // A mismatched return address inside this routine's range, 0x80973F6 to 0x8097417,
                // throws JumpError; any other mismatch goes through IndirectJump.
                if ((ret & ~1u) is >= 0x80973F6 and <= 0x8097417)
                    throw JumpError(nameof(RescueScenarioConquered), 0x8097416, ret);
                IndirectJump(ctx, ret);
            }
        }
    }
}
