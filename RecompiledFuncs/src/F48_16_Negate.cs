/*
 * Emulates a set of ARM Thumb routines that work on signed 64-bit values, each stored as two
 * 32-bit words: the high word at the pointer and the low word at pointer+4. Registers, flags and
 * the stack live in a RecompContext. Every method uses the same frame. It keeps R14 as the
 * expected return target, charges Scheduler.Cycles and runs HandleEvents if the next event is due,
 * then pushes LR onto the emulated stack in Memory. After the body it pops the saved link and
 * either returns to the C# caller or passes the target to IndirectJump. F48_16_Negate and
 * F48_16_Abs rewrite the value in place; the four predicates leave 0 or 1 in R0.
 */
using LibRecomp;
using AGBModern;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;
public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Negates the value whose address arrives in R0, in place. The high word is complemented,
        /// the low word is two's-complement negated, and a carry goes into the high word when the
        /// new low word is zero. Example: high 0, low 5 becomes high 0xFFFFFFFF, low 0xFFFFFFFB.
        /// High 1, low 0 becomes high 0xFFFFFFFF, low 0.
        /// </summary>
        public static void F48_16_Negate(RecompContext ctx)
        {
// Return target with bit 0 cleared, taken before anything can change R14. At exit it is compared
// with the popped link to choose between a plain C# return and IndirectJump.
uint NEXT = ctx.R14 & ~1u;
                // Cycle costs are added to Scheduler.Cycles in batches. HandleEvents runs only
                // when the total has reached NextEvent, and that test is made only here at entry.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2,3,4,1,1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    HandleEvents(ctx);
                }
                // PUSH {LR}
uint _b = ctx.R13;
                // Full-descending stack: the link is written 4 bytes below R13 and then R13 moves
                // down, so the pop at exit finds it at the new R13.
                Memory.Write32(_b - 4, ctx.R14);
                ctx.R13 = _b - 4;
                // MOV R1, R0
                ctx.R1 = ctx.R0;
                // LDR R0, [R1]
                ctx.R0 = Loads.Word(ctx.R1, 0x600A600Au);
                // MVN R2, R0
                ctx.R2 = ~ctx.R0;
                // STR R2, [R1]
                Memory.Write32(ctx.R1, ctx.R2);
                // LDR R0, [R1, #0x4]
                ctx.R0 = Loads.Word(ctx.R1 + 4, 0x30013001u);
                // MVN R0, R0
                ctx.R0 = ~ctx.R0;
                // ADD R0, R0, #0x1
                ctx.R0 = ctx.R0 + 0x1;
                // STR R0, [R1, #0x4]
                Memory.Write32(ctx.R1 + 4, ctx.R0);
uint _b1 = ctx.R0;
uint _b2 = 0u;
uint _b3 = _b1 - _b2;
// Emulated CMP flags: C is set when no borrow occurs (first operand >= second, unsigned). V is set
// when the operands differ in sign and the result's sign differs from the first operand.
ctx.N = (int)_b3 < 0; ctx.Z = _b3 == 0; ctx.C = _b1 >= _b2; ctx.V = (int)((_b1 ^ _b2) & (_b1 ^ _b3)) < 0;
                // A non-zero negated low word means no carry, so the complemented high word
                // already stored is final.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                }
                else
                {
                    // The low word was zero and stays zero, so the +1 of the negation carries into
                    // the high word. ~high + 1 overwrites the earlier store.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
uint _b4 = ctx.R2;
uint _b5 = 1u;
uint _b6 = _b4 + _b5;
ctx.N = (int)_b6 < 0; ctx.Z = _b6 == 0; ctx.C = _b6 < _b4; ctx.V = (int)((_b4 ^ _b6) & (_b5 ^ _b6)) < 0;
                    ctx.R0 = _b6;
                    // STR R0, [R1]
                    Memory.Write32(ctx.R1, ctx.R0);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0,0,1,0,1);
// POP {R0} puts the saved link in R0, so no result is left in R0 for the caller.
uint _b7 = ctx.R13;
uint _b8 = _b7;
                // POP {R0}
                ctx.R0 = Memory.Read32(_b8, 0u);
                ctx.R13 = _b7 + 4;
uint _b9 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(_b9, (_b9 & 1u) != 0);
                // A target equal to NEXT ends as an ordinary C# return. Any other target throws
                // JumpError if it lies inside the 28-byte range checked here, and otherwise goes
                // through IndirectJump.
                if ((_b9 & ~1u) != NEXT)
                {
if((_b9 & ~1u) - 0x800A25Eu < 28u) { throw Recomp.JumpError("F48_16_Negate", 0x800A278u, _b9); }
IndirectJump(ctx,_b9);
                }
}

/// <summary>
/// Leaves a non-negative value untouched and negates a negative one in place with the same steps as
/// F48_16_Negate. The most negative value (high 0x80000000, low 0) comes back unchanged, because
/// its negation wraps to itself.
/// </summary>
public static void F48_16_Abs(RecompContext ctx)
        {
uint NEXT = ctx.R14 & ~1u;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,1,2,0,1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    HandleEvents(ctx);
                }
                // PUSH {LR}
uint _b10 = ctx.R13;
                Memory.Write32(_b10 - 4, ctx.R14);
                ctx.R13 = _b10 - 4;
                // MOV R1, R0
                ctx.R1 = ctx.R0;
                // LDR R0, [R1]
                ctx.R0 = Loads.Word(ctx.R1, 0xDA09DA09u);
uint _b11 = ctx.R0;
uint _b12 = 0u;
uint _b13 = _b11 - _b12;
ctx.N = (int)_b13 < 0; ctx.Z = _b13 == 0; ctx.C = _b11 >= _b12; ctx.V = (int)((_b11 ^ _b12) & (_b11 ^ _b13)) < 0;
                // After comparing the high word with 0, N equal to V means the high word is >= 0
                // when signed, so nothing is written. Example: high 0x80000000 gives N=1 and V=0,
                // which takes the negation path.
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3,2,2,1,0);
                    // Inlined negation; R2 again holds ~high for the carry case.
                    ctx.R2 = ~ctx.R0;
                    // STR R2, [R1]
                    Memory.Write32(ctx.R1, ctx.R2);
                    // LDR R0, [R1, #0x4]
                    ctx.R0 = Loads.Word(ctx.R1 + 4, 0x30013001u);
                    // MVN R0, R0
                    ctx.R0 = ~ctx.R0;
                    // ADD R0, R0, #0x1
                    ctx.R0 = ctx.R0 + 0x1;
                    // STR R0, [R1, #0x4]
                    Memory.Write32(ctx.R1 + 4, ctx.R0);
uint _b14 = ctx.R0;
uint _b15 = 0u;
uint _b16 = _b14 - _b15;
ctx.N = (int)_b16 < 0; ctx.Z = _b16 == 0; ctx.C = _b14 >= _b15; ctx.V = (int)((_b14 ^ _b15) & (_b14 ^ _b16)) < 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    }
                    else
                    {
                        // The low word negated to zero, so the carry makes the high word ~high +
                        // 1.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
uint _b17 = ctx.R2;
uint _b18 = 1u;
uint _b19 = _b17 + _b18;
ctx.N = (int)_b19 < 0; ctx.Z = _b19 == 0; ctx.C = _b19 < _b17; ctx.V = (int)((_b17 ^ _b19) & (_b18 ^ _b19)) < 0;
                        ctx.R0 = _b19;
                        // STR R0, [R1]
                        Memory.Write32(ctx.R1, ctx.R0);
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0,0,1,0,1);
uint _b20 = ctx.R13;
uint _b21 = _b20;
                // POP {R0}
                ctx.R0 = Memory.Read32(_b21, 0u);
                ctx.R13 = _b20 + 4;
uint _b22 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(_b22, (_b22 & 1u) != 0);
                if ((_b22 & ~1u) != NEXT)
                {
// Same exit rule as the other methods, with a 32-byte range for the JumpError check.
if((_b22 & ~1u) - 0x800A27Eu < 32u) { throw Recomp.JumpError("F48_16_Abs", 0x800A29Cu, _b22); }
IndirectJump(ctx,_b22);
                }
}

/// <summary>
/// Sets R0 to 1 when both words of the value at R0 are zero, and to 0 otherwise. The pointer is
/// moved to R1 first because R0 is reused for the loaded words.
/// </summary>
public static void F48_16_IsZero(RecompContext ctx)
        {
uint NEXT = ctx.R14 & ~1u;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,1,2,0,1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    HandleEvents(ctx);
                }
                // PUSH {LR}
uint _b23 = ctx.R13;
                Memory.Write32(_b23 - 4, ctx.R14);
                ctx.R13 = _b23 - 4;
                // MOV R1, R0
                ctx.R1 = ctx.R0;
                // LDR R0, [R1]
                ctx.R0 = Loads.Word(ctx.R1, 0xD104D104u);
uint _b24 = ctx.R0;
uint _b25 = 0u;
uint _b26 = _b24 - _b25;
// Only Z is used by the branch that follows; N is not updated by this compare.
ctx.Z = _b26 == 0; ctx.C = _b24 >= _b25; ctx.V = (int)((_b24 ^ _b25) & (_b24 ^ _b26)) < 0;
                // A non-zero high word skips the low-word test and falls to the store of 0 after
                // the nested block.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,0,1,0,1);
                    // LDR R0, [R1, #0x4]
                    ctx.R0 = Loads.Word(ctx.R1 + 4, 0xD101D101u);
uint _b27 = ctx.R0;
uint _b28 = 0u;
uint _b29 = _b27 - _b28;
ctx.Z = _b29 == 0; ctx.C = _b27 >= _b28; ctx.V = (int)((_b27 ^ _b28) & (_b27 ^ _b29)) < 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    }
                    else
                    {
                        // Both words are zero: R0 = 1, then the jump skips the store of 0.
                        Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
uint _b30 = 1u;
ctx.N = (int)_b30 < 0; ctx.Z = _b30 == 0;
                        // MOV R0, #0x1
                        ctx.R0 = _b30;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        goto Return;
                    }
                }
                // Reached when either word is non-zero, from the outer or the inner branch.
                Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
uint _b31 = 0u;
ctx.N = (int)_b31 < 0; ctx.Z = _b31 == 0;
                // MOV R0, #0x0
                ctx.R0 = _b31;
Return:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0,0,1,0,1);
uint _b32 = ctx.R13;
uint _b33 = _b32;
                // POP {R1}
                ctx.R1 = Memory.Read32(_b33, 0u);
                ctx.R13 = _b32 + 4;
uint _b34 = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(_b34, (_b34 & 1u) != 0);
                if ((_b34 & ~1u) != NEXT)
                {
if((_b34 & ~1u) - 0x800A2A2u < 24u) { throw Recomp.JumpError("F48_16_IsZero", 0x800A2B8u, _b34); }
IndirectJump(ctx,_b34);
                }
}

/// <summary>
/// Compares the values at R0 and R1 word by word and sets R0 to 1 only when both high and low words
/// match. The pointers are copied to R2 and R3 because R0 and R1 are reloaded with data.
/// </summary>
public static void F48_16_IsEqual(RecompContext ctx)
        {
uint NEXT = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2,1,2,1,1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    HandleEvents(ctx);
                }
                // PUSH {LR}
uint _b35 = ctx.R13;
                Memory.Write32(_b35 - 4, ctx.R14);
                ctx.R13 = _b35 - 4;
                // MOV R2, R0
                ctx.R2 = ctx.R0;
                // MOV R3, R1
                ctx.R3 = ctx.R1;
                // LDR R1, [R2]
                ctx.R1 = Loads.Word(ctx.R2, 0x42814281u);
                // LDR R0, [R3]
                ctx.R0 = Loads.Word(ctx.R3, 0xD105D105u);
uint _b36 = ctx.R1;
uint _b37 = ctx.R0;
uint _b38 = _b36 - _b37;
ctx.Z = _b38 == 0; ctx.C = _b36 >= _b37; ctx.V = (int)((_b36 ^ _b37) & (_b36 ^ _b38)) < 0;
                // Different high words end the comparison early with R0 = 0.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                }
                else
                {
                    // High words match, so the low words decide.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1,0,1,1,1);
                    // LDR R1, [R2, #0x4]
                    ctx.R1 = Loads.Word(ctx.R2 + 4, 0x42814281u);
                    // LDR R0, [R3, #0x4]
                    ctx.R0 = Loads.Word(ctx.R3 + 4, 0xD101D101u);
uint _b39 = ctx.R1;
uint _b40 = ctx.R0;
uint _b41 = _b39 - _b40;
ctx.Z = _b41 == 0; ctx.C = _b39 >= _b40; ctx.V = (int)((_b39 ^ _b40) & (_b39 ^ _b41)) < 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
uint _b42 = 1u;
ctx.N = (int)_b42 < 0; ctx.Z = _b42 == 0;
                        // MOV R0, #0x1
                        ctx.R0 = _b42;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        goto Return;
                    }
                }
                // Shared store of 0 for a mismatch in either word.
                Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
uint _b43 = 0u;
ctx.N = (int)_b43 < 0; ctx.Z = _b43 == 0;
                // MOV R0, #0x0
                ctx.R0 = _b43;
Return:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0,0,1,0,1);
uint _b44 = ctx.R13;
uint _b45 = _b44;
                // POP {R1}
                ctx.R1 = Memory.Read32(_b45, 0xB500B500u);
                ctx.R13 = _b44 + 4;
uint _b46 = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(_b46, (_b46 & 1u) != 0);
                if ((_b46 & ~1u) != NEXT)
                {
if((_b46 & ~1u) - 0x800A2BEu < 30u) { throw Recomp.JumpError("F48_16_IsEqual", 0x800A2DAu, _b46); }
IndirectJump(ctx,_b46);
                }
}

/// <summary>
/// Tests only the sign of the high word; the low word is never read. Example: high 0xFFFFFFFF gives
/// 1, while high 0 with any low word gives 0.
/// </summary>
public static void F48_16_IsNegative(RecompContext ctx)
        {
uint NEXT = ctx.R14 & ~1u;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,1,1,1,0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    HandleEvents(ctx);
                }
                // PUSH {LR}
uint _b47 = ctx.R13;
                Memory.Write32(_b47 - 4, ctx.R14);
                ctx.R13 = _b47 - 4;
                // LDR R0, [R0]
                ctx.R0 = Loads.Word(ctx.R0, 0xDB01DB01u);
uint _b48 = ctx.R0;
uint _b49 = 0u;
uint _b50 = _b48 - _b49;
ctx.N = (int)_b50 < 0; ctx.C = _b48 >= _b49; ctx.V = (int)((_b48 ^ _b49) & (_b48 ^ _b50)) < 0;
                // N different from V means the high word is < 0 when signed. That branch falls
                // through to the store of 1 below; otherwise R0 = 0 and control jumps to the exit.
                if (ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
uint _b51 = 0u;
ctx.N = (int)_b51 < 0; ctx.Z = _b51 == 0;
                    // MOV R0, #0x0
                    ctx.R0 = _b51;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    goto Return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
uint _b52 = 1u;
ctx.N = (int)_b52 < 0; ctx.Z = _b52 == 0;
                // MOV R0, #0x1
                ctx.R0 = _b52;
Return:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0,0,1,0,1);
uint _b53 = ctx.R13;
uint _b54 = _b53;
                // POP {R1}
                ctx.R1 = Memory.Read32(_b54, 0u);
                ctx.R13 = _b53 + 4;
uint _b55 = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(_b55, (_b55 & 1u) != 0);
                if ((_b55 & ~1u) != NEXT)
                {
if((_b55 & ~1u) - 0x800A2DEu < 16u) { throw Recomp.JumpError("F48_16_IsNegative", 0x800A2ECu, _b55); }
IndirectJump(ctx,_b55);
                }
}

/// <summary>
/// Signed less-than test between the value at R0 (a) and the value at R1 (b), leaving 0 or 1 in R0.
/// Sign combinations are settled directly; same-sign pairs are passed to u32_pair_less_than.
/// </summary>
public static void FP48_16_SLessThan(RecompContext ctx)
        {
uint NEXT = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2,1,3,0,2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    HandleEvents(ctx);
                }
                // PUSH {R4, R5, LR}
uint _b56 = ctx.R13;
uint _b57 = _b56 - 12;
                // R4 goes to the lowest address and LR to the highest. SequentialSaving is
                // subtracted because the three writes are consecutive.
                Memory.Write32(_b57, ctx.R4);
                Memory.Write32(_b57 + 4, ctx.R5);
                Memory.Write32(_b57 + 8, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_b57, 3);
                ctx.R13 = _b56 - 12;
                // MOV R3, R0
                ctx.R3 = ctx.R0;
                // MOV R2, R1
                ctx.R2 = ctx.R1;
                // LDR R4, [R3]
                ctx.R4 = Loads.Word(ctx.R3, 0x68156815u);
                // LSR R1, R4, #0x1F
                ctx.R1 = ctx.R4 >> 31;
                // LDR R5, [R2]
                ctx.R5 = Loads.Word(ctx.R2, 0xDA01DA01u);
uint _b62 = ctx.R5;
uint _b63 = 0u;
uint _b64 = _b62 - _b63;
ctx.N = (int)_b64 < 0; ctx.V = (int)((_b62 ^ _b63) & (_b62 ^ _b64)) < 0;
                // If b's high word is negative, bit 1 is set. R1 then codes 0 for both
                // non-negative, 1 for only a negative, 2 for only b negative, and 3 for both
                // negative.
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                    // MOV R0, #0x2
                    ctx.R0 = 0x2;
                    // ORR R1, R1, R0
                    ctx.R1 = ctx.R1 | ctx.R0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
uint _b65 = ctx.R1;
uint _b66 = 1u;
uint _b67 = _b65 - _b66;
ctx.Z = _b67 == 0; ctx.C = _b65 >= _b66; ctx.V = (int)((_b65 ^ _b66) & (_b65 ^ _b67)) < 0;
                // Code 1 (a negative, b not) skips straight to the store of 1 after this block.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
uint _b68 = ctx.R1;
uint _b69 = 1u;
uint _b70 = _b68 - _b69;
ctx.N = (int)_b70 < 0; ctx.Z = _b70 == 0; ctx.V = (int)((_b68 ^ _b69) & (_b68 ^ _b70)) < 0;
                    // With 1 already excluded, Z or N different from V means R1 < 1, i.e. code 0.
                    // Both are non-negative, so the full words are compared at the call below.
                    if (ctx.Z || ctx.N != ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
uint _b71 = ctx.R1;
uint _b72 = 2u;
uint _b73 = _b71 - _b72;
ctx.Z = _b73 == 0; ctx.C = _b71 >= _b72; ctx.V = (int)((_b71 ^ _b72) & (_b71 ^ _b73)) < 0;
                        // Code 2 (a non-negative, b negative) always gives false.
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            goto ReturnFalse;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
// Code 3 goes to CompareBothNegative. Only Z is computed, and R1 can hold nothing above 3 here.
ctx.Z = (ctx.R1 - 0x3u) == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            goto CompareBothNegative;
                        }
                    }
                    // Sets up the call as R0 = a.high, R1 = a.low, R2 = b.high, R3 = b.low. Each
                    // pointer is read before the register holding it is overwritten: R3 is used
                    // for R1 before R3 is reloaded.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3,0,1,1,1);
                    // LDR R1, [R3, #0x4]
                    ctx.R1 = Loads.Word(ctx.R3 + 4, 0x1C201C20u);
                    // LDR R3, [R2, #0x4]
                    ctx.R3 = Loads.Word(ctx.R2 + 4, 0x1C2A1C2Au);
                    // MOV R0, R4
                    ctx.R0 = ctx.R4;
                    // ADD R2, R5, #0x0
                    {
    uint _b74 = ctx.R5;
    uint _b75 = 0x0u;
    uint _b76 = _b74 + _b75;
    ctx.N = (int)_b76 < 0;
    ctx.Z = _b76 == 0;
    ctx.C = _b76 < _b74;
    ctx.V = (int)((_b74 ^ _b76) & (_b75 ^ _b76)) < 0;
    ctx.R2 = _b76;
}
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
// R14 gets the address after the call, with bit 0 set. A callee using the same exit pattern as
// these methods then finishes with an ordinary C# return to this point.
ctx.R14 = 0x800A321u;
                    u32_pair_less_than(ctx);
// When IsUnwinding is set and TryResumeAt does not accept this point, the method returns at once,
// skipping the rest of the body and the stack pops.
if (IsUnwinding && !TryResumeAt(0x800A320u)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                    // LSL R0, R0, #0x18
                    {
    uint _b77 = ctx.R0;
    int _b78 = 24;
    int _b79 = _b78 & 31;
    uint _b80 = _b77 << _b79;
    ctx.N = (_b80 >> 31) != 0;
    ctx.Z = _b80 == 0;
    ctx.C = _b79 != 0 ? (((_b77 >> (32 - _b79)) & 1u) != 0u) : ctx.C;
    ctx.R0 = _b80;
}
                    // LSR R0, R0, #0x18
                    {
    uint _b81 = ctx.R0;
    int _b82 = 24;
    int _b83 = _b82 & 31;
    uint _b84 = _b81 >> _b83;
    ctx.N = (_b84 >> 31) != 0;
    ctx.Z = _b84 == 0;
    ctx.C = _b83 != 0 ? (((_b81 >> (_b83 - 1)) & 1u) != 0u) : ctx.C;
    ctx.R0 = _b84;
}
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    goto Return;
                }
                // Reached only for code 1.
                Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
uint _b86 = 1u;
ctx.N = (int)_b86 < 0; ctx.Z = _b86 == 0;
                // MOV R0, #0x1
                ctx.R0 = _b86;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                goto Return;
// Target for code 2.
ReturnFalse:
                Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
uint _b87 = 0u;
ctx.N = (int)_b87 < 0; ctx.Z = _b87 == 0;
                // MOV R0, #0x0
                ctx.R0 = _b87;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                goto Return;
// Both negative: same arguments and call, but the result is inverted. R1 ends up 1 only when the
// low byte of the callee's R0 is zero. Example: a returned 1 shifts to 0x01000000, which is
// non-zero, so R1 stays 0 and the result is 0.
CompareBothNegative:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3,0,1,1,1);
                // LDR R1, [R3, #0x4]
                ctx.R1 = Loads.Word(ctx.R3 + 4, 0x1C201C20u);
                // LDR R3, [R2, #0x4]
                ctx.R3 = Loads.Word(ctx.R2 + 4, 0x1C2A1C2Au);
                // MOV R0, R4
                ctx.R0 = ctx.R4;
                // ADD R2, R5, #0x0
                {
    uint _b88 = ctx.R5;
    uint _b89 = 0x0u;
    uint _b90 = _b88 + _b89;
    ctx.N = (int)_b90 < 0;
    ctx.Z = _b90 == 0;
    ctx.C = _b90 < _b88;
    ctx.V = (int)((_b88 ^ _b90) & (_b89 ^ _b90)) < 0;
    ctx.R2 = _b90;
}
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
ctx.R14 = 0x800A33Bu;
                u32_pair_less_than(ctx);
if (IsUnwinding && !TryResumeAt(0x800A33Au)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                // MOV R1, #0x0
                ctx.R1 = 0x0;
                // LSL R0, R0, #0x18
                ctx.R0 = ctx.R0 << 24;
uint _b95 = ctx.R0;
ctx.Z = _b95 == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                    // MOV R1, #0x1
                    ctx.R1 = 0x1;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
uint _b97 = ctx.R1;
uint _b98 = 0u;
uint _b99 = _b97 + _b98;
// ADD R0, R1, #0 moves the inverted result into R0 and sets flags from it.
ctx.N = (int)_b99 < 0; ctx.Z = _b99 == 0; ctx.C = _b99 < _b97; ctx.V = (int)((_b97 ^ _b99) & (_b98 ^ _b99)) < 0;
                ctx.R0 = _b99;
// All paths meet here. R4 and R5 are restored first and then the link is popped into R1, raising
// R13 by 12 in total to match the push.
Return:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0,0,1,1,1);
uint _b100 = ctx.R13;
uint _b101 = _b100;
                // POP {R4, R5}
                ctx.R4 = Memory.Read32(_b101, 0x47084708u);
                ctx.R5 = Memory.Read32(_b101 + 4, 0x47084708u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_b101, 2);
                ctx.R13 = _b100 + 8;
uint _b102 = ctx.R13;
uint _b103 = _b102;
                // POP {R1}
                ctx.R1 = Memory.Read32(_b103, 0xB5F0B5F0u);
                ctx.R13 = _b102 + 4;
uint _b104 = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(_b104, (_b104 & 1u) != 0);
                if ((_b104 & ~1u) != NEXT)
                {
// Same exit rule, with a 90-byte range for the JumpError check.
if((_b104 & ~1u) - 0x800A2F2u < 90u) { throw Recomp.JumpError("FP48_16_SLessThan", 0x800A34Au, _b104); }
IndirectJump(ctx,_b104);
                }
}
    }
}
