/*
 * Runs two guest routines against the registers in a RecompContext, emulated memory and a shared
 * cycle counter. Each routine pushes R4–R7 and the link register on entry and pops them in the
 * same layout on exit. Both read a base pointer from the word at 50338700 and walk 16 entries of
 * 452 bytes each, keyed by a signed halfword at offset 6. GroundEffect_CancelBlank logs, then for
 * each entry whose key is not -1 builds two sums on the stack and asks IsOnscreen_80A675C about
 * them. When the low byte of that answer is zero, it calls GroundEffect_Delete with the entry
 * index. GroundEffect_Find returns in R0 the index of the first entry whose key equals the
 * halfword passed in R0, or -1 if none does.
 */
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;
using static AGBModern.Scheduler;
using static AGBModern.Memory;
namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Saves R4–R8 on the emulated stack and restores them before returning, so callers see
            /// those registers unchanged.
            /// </summary>
            public static void GroundEffect_CancelBlank(RecompContext ctx)
            {
                // Entry link register with the Thumb bit cleared; the epilogue compares the popped
                // return address against it to decide whether a plain C# return matches the guest
                // return.
                uint jr_0x800650C = ctx.R14 & ~1u;
                // Prologue cost is charged first, and pending scheduler events run before any
                // stack writes.
                Cycles += 1 + ROMFetch(3, 3, 3, 0, 1);
                if (Cycles >= NextEvent)
                {
                    HandleEvents(ctx);
                }
                // Five words are written upward from SP-20, so the lowest address holds R4 and the
                // pop in the epilogue reads them in the same order; SequentialSaving then credits
                // back cycles for the sequential burst.
                uint a = ctx.R13;
                uint b = a - 20U;
                Write32(b, ctx.R4);
                Write32(b + 4, ctx.R5);
                Write32(b + 8, ctx.R6);
                Write32(b + 12, ctx.R7);
                Write32(b + 16, ctx.R14);
                Cycles -= SequentialSaving(b, 5);
                ctx.R13 = a - 20;
                // R8 is copied through R7 and stored as its own word below the first frame; eight
                // more bytes are then reserved as scratch for the two sums handed to
                // IsOnscreen_80A675C.
                ctx.R7 = ctx.R8;
                uint c = ctx.R13;
                Write32(c - 4, ctx.R7);
                ctx.R13 = c - 4;
                ctx.R13 -= 8;
                // Log is called with R0 = 0 (flags set as for a move of zero) and R1 holding a
                // constant; R14 is the return point with bit 0 set.
                ctx.R1 = (uint)(int)135366232;
                uint d = 0;
                ctx.N = ((int)d) < 0;
                ctx.Z = d == 0;
                ctx.R0 = d;
                Cycles += ROMFetch(1, 1, 0);
                ctx.R14 = (uint)(int)134925593;
                Funcs.Log(ctx);
                // If the callee began unwinding and execution cannot resume at the return point
                // (R14 with bit 0 cleared), this frame exits at once without running its epilogue.
                if (IsUnwinding && !TryResumeAt(134925592U))
                {
                    return;
                }
                Cycles += 2 + ROMFetch(8, 1, 1, 1, 1);
                // R6 is the 16-bit entry index starting at 0. R4 points at the current entry,
                // loaded from the word at 50338700. R8 holds -1, the key value that skips an
                // entry. R5 = R4 + 292 (146 << 1), and R7 keeps the scratch area's address.
                ctx.R6 = 0;
                ctx.R0 = (uint)(int)50338700;
                ctx.R4 = Word(ctx.R0, 1111507520U);
                ctx.R0 = 1;
                ctx.R0 = 0 - ctx.R0;
                ctx.R8 = ctx.R0;
                ctx.R1 = 146;
                ctx.R1 <<= 1;
                ctx.R5 = ctx.R4 + ctx.R1;
                ctx.R7 = ctx.R13;
                
                uint e, f, g, h, i, j, k, l, t, u;
                // One pass per entry; R4 and R5 stay exactly 292 bytes apart because both advance
                // by 452.
                while (true)
                {
                    Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                    if (Cycles >= NextEvent)
                    {
                        HandleEvents(ctx);
                    }
                    ctx.R1 = 6;
                    // Key is the signed halfword at entry+6; a stored 0xFFFF sign-extends to -1,
                    // equals R8 and goes straight to the index step.
                    ctx.R0 = SignedHalfword(ctx.R4 + ctx.R1, 3490959379U);
                    e = ctx.R0 - ctx.R8;
                    ctx.Z = e == 0;
                    if (ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0);
                    }
                    else
                    {
                        Cycles += 4 + ROMFetch(5, 2, 3, 3, 1);
                        // The words at entry+292 and entry+20 are summed into the first scratch
                        // word, and entry+296 plus entry+24 into the second; R13 and R7 address
                        // the same scratch area.
                        ctx.R0 = Word(ctx.R5, 406853696U);
                        ctx.R1 = Word(ctx.R4 + 20, 2415955968U);
                        ctx.R0 = ctx.R0 + ctx.R1;
                        Write32(ctx.R13, ctx.R0);
                        ctx.R0 = Word(ctx.R5 + 4, 406853696U);
                        ctx.R1 = Word(ctx.R4 + 24, 1618501752U);
                        ctx.R0 = ctx.R0 + ctx.R1;
                        Write32(ctx.R7 + 4, ctx.R0);
                        // R0 = entry + 324 (162 << 1) with flags set as an ADDS, R1 = scratch
                        // address; these are the two arguments to IsOnscreen_80A675C.
                        ctx.R1 = 162;
                        ctx.R1 <<= 1;
                        f = ctx.R4;
                        g = ctx.R1;
                        h = f + g;
                        ctx.N = (int)h < 0;
                        ctx.Z = h == 0;
                        ctx.C = h < f;
                        ctx.V = (int)((f ^ h) & (g ^ h)) < 0;
                        ctx.R0 = h;
                        ctx.R1 = ctx.R13;
                        Cycles += ROMFetch(1, 1, 0);
                        ctx.R14 = (uint)(int)134925649;
                        Funcs.IsOnscreen_80A675C(ctx);
                        if (IsUnwinding && !TryResumeAt(134925648U))
                        {
                            return;
                        }
                        Cycles += ROMFetch(3, 0, 0);
                        // Shifting left by 24 keeps only the low byte of the result and sets Z
                        // from it, so a result of 0x100 is treated the same as 0.
                        ctx.R0 <<= 24;
                        uint _cr0 = ctx.R0;
                        ctx.Z = _cr0 == 0;
                        if (!ctx.Z)
                        {
                            Cycles += ROMFetch(1, 1, 0);
                        }
                        else
                        {
                            Cycles += ROMFetch(3, 0, 0);
                            // GroundEffect_Delete receives the current index in R0 (flags from
                            // adding zero), so entry n is passed as the number n, not as an
                            // address.
                            i = ctx.R6;
                            j = 0;
                            k = i + j;
                            ctx.N = (int)k < 0;
                            ctx.Z = k == 0;
                            ctx.C = k < i;
                            ctx.V = (int)((i ^ k) & (j ^ k)) < 0;
                            ctx.R0 = k;
                            Cycles += ROMFetch(1, 1, 0);
                            ctx.R14 = (uint)(int)134925661;
                            Funcs.GroundEffect_Delete(ctx);
                            if (IsUnwinding && !TryResumeAt(134925660U))
                            {
                                return;
                            }
                        }
                    }
                    Cycles += ROMFetch(9, 0, 0);
                    // The index is incremented and re-sign-extended from 16 bits; both entry
                    // pointers then advance by 452 (226 << 1).
                    ctx.R0 = ctx.R6 + 1;
                    ctx.R0 <<= 16;
                    ctx.R6 = (uint)((int)ctx.R0 >> 16);
                    ctx.R0 = 226;
                    ctx.R0 <<= 1;
                    ctx.R5 = ctx.R5 + ctx.R0;
                    ctx.R4 = ctx.R4 + ctx.R0;
                    l = ctx.R6;
                    t = 15;
                    u = l - t;
                    ctx.N = (int)u < 0;
                    ctx.Z = u == 0;
                    ctx.C = l >= t;
                    ctx.V = (int)((l ^ t) & (l ^ u)) < 0;
                    // Signed greater-than test on index - 15: the loop exits when the index
                    // reaches 16, so indices 0 through 15 are visited, 16 entries in all.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        break;
                    }
                    Cycles += ROMFetch(1, 1, 0);
                }
                // Undoes the prologue in reverse: drops the 8-byte scratch, pops the saved R8 via
                // R3, pops R4–R7, then pops the saved link register into R0.
                Cycles += 3 + ROMFetch(1, 0, 2, 1, 2);
                ctx.R13 = ctx.R13 + 8;
                uint m = ctx.R13;
                uint n = m;
                ctx.R3 = Read32(n, 3169893616U);
                ctx.R13 = m + 4;
                ctx.R8 = ctx.R3;
                uint o = ctx.R13;
                uint p = o;
                ctx.R4 = Read32(p, 1191200512U);
                ctx.R5 = Read32(p + 4, 1191200512U);
                ctx.R6 = Read32(p + 8, 1191200512U);
                ctx.R7 = Read32(p + 12, 1191200512U);
                Cycles -= SequentialSaving(p, 4);
                ctx.R13 = o + 16;
                uint q = ctx.R13;
                uint r = q;
                ctx.R0 = Read32(r, 0);
                ctx.R13 = q + 4;
                uint s = ctx.R0;
                Cycles += JumpCycles(s, (s & 1) != 0);
                // When the popped address matches the entry link register, the C# method simply
                // returns to its caller.
                if ((s & ~1u) != jr_0x800650C)
                {
                    // A mismatched target inside this routine's own address range raises a
                    // JumpError; any other target is dispatched through IndirectJump and the
                    // method returns.
                    if ((int)(s & ~1u) >= 134925578 && (int)(s & ~1u) < 134925700)
                    {
                        throw JumpError("GroundEffect_CancelBlank", 134925688U, s);
                    }
                    IndirectJump(ctx, s);
                    return;
                }
            }
            /// <summary>
            /// Input R0 is narrowed to a signed 16-bit key; output R0 is the matching index or -1,
            /// and R4–R7 are restored before return.
            /// </summary>
            public static void GroundEffect_Find(RecompContext ctx)
            {
                uint jr_0x8006548 = ctx.R14 & ~1u;
                Cycles += 2 + ROMFetch(7, 2, 2, 1, 1);
                if (Cycles >= NextEvent)
                {
                    HandleEvents(ctx);
                }
                uint a = ctx.R13;
                uint b = a - 20U;
                Write32(b, ctx.R4);
                Write32(b + 4, ctx.R5);
                Write32(b + 8, ctx.R6);
                Write32(b + 12, ctx.R7);
                Write32(b + 16, ctx.R14);
                Cycles -= SequentialSaving(b, 5);
                ctx.R13 = a - 20;
                // Sign-extends the low half of R0, so 0x0001FFFF becomes -1 and is compared as -1.
                ctx.R0 <<= 16;
                ctx.R4 = (uint)((int)ctx.R0 >> 16);
                ctx.R3 = 0;
                ctx.R0 = (uint)(int)50338700;
                // R1 walks the entries from the base word at 50338700 in steps of R6 = 452; R2 and
                // R5 both start at 65536 (128 << 9) and drive a counter kept in the upper 16 bits.
                ctx.R1 = Word(ctx.R0, 7733366U);
                ctx.R6 = 226;
                ctx.R6 <<= 1;
                ctx.R2 = 128;
                ctx.R2 <<= 9;
                ctx.R5 = ctx.R2;
                
                bool found = false;
                uint c, d, e, f, g, p, q;
                while (true)
                {
                    Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                    if (Cycles >= NextEvent)
                    {
                        HandleEvents(ctx);
                    }
                    ctx.R7 = 6;
                    // Compares the signed halfword at entry+6 with the requested key.
                    ctx.R0 = SignedHalfword(ctx.R1 + ctx.R7, 3506753796U);
                    c = ctx.R0 - ctx.R4;
                    ctx.Z = c == 0;
                    if (!ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0);
                    }
                    else
                    {
                        Cycles += ROMFetch(2, 0, 0);
                        // On a match R0 receives R3, the current entry's index, through an ADDS of
                        // zero, and the loop ends with found set.
                        d = ctx.R3;
                        e = 0;
                        f = d + e;
                        ctx.N = (int)f < 0;
                        ctx.Z = f == 0;
                        ctx.C = f < d;
                        ctx.V = (int)((d ^ f) & (e ^ f)) < 0;
                        ctx.R0 = f;
                        Cycles += ROMFetch(1, 1, 0);
                        found = true;
                        break;
                    }
                    Cycles += ROMFetch(6, 0, 0);
                    // R3 becomes the old R2 shifted right by 16 before R2 grows by 65536, so R3
                    // holds the next index. For a key at entry 2: entry 0 misses and R3 becomes 1,
                    // entry 1 misses and R3 becomes 2, and entry 2 matches and returns 2.
                    ctx.R0 = ctx.R2;
                    ctx.R2 = ctx.R2 + ctx.R5;
                    ctx.R3 = (uint)((int)ctx.R0 >> 16);
                    ctx.R1 = ctx.R1 + ctx.R6;
                    g = ctx.R3;
                    p = 15;
                    q = g - p;
                    ctx.N = (int)q < 0;
                    ctx.Z = q == 0;
                    ctx.V = (int)((g ^ p) & (g ^ q)) < 0;
                    // Exits once R3 exceeds 15, so 16 entries are checked; unlike the other loop,
                    // the carry flag is not updated here.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        break;
                    }
                    Cycles += ROMFetch(1, 1, 0);
                }
                // No match: R0 = 0 - 1 = 0xFFFFFFFF (-1), with flags from the subtraction: N set,
                // Z, C and V clear.
                if (!found)
                {
                    Cycles += ROMFetch(2, 0, 0);
                    ctx.R0 = 1;
                    uint h = ctx.R0;
                    uint i = 0;
                    uint j = i - h;
                    ctx.N = (int)j < 0;
                    ctx.Z = j == 0;
                    ctx.C = i >= h;
                    ctx.V = (int)((i ^ h) & (i ^ j)) < 0;
                    ctx.R0 = j;
                }
                Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                uint k = ctx.R13;
                uint l = k;
                // Pops R4–R7, then the saved link register into R1, leaving R0 as the result.
                ctx.R4 = Read32(l, 1191724808U);
                ctx.R5 = Read32(l + 4, 1191724808U);
                ctx.R6 = Read32(l + 8, 1191724808U);
                ctx.R7 = Read32(l + 12, 1191724808U);
                Cycles -= SequentialSaving(l, 4);
                ctx.R13 = k + 16;
                uint m = ctx.R13;
                uint n = m;
                ctx.R1 = Read32(n, 0);
                ctx.R13 = m + 4;
                uint o = ctx.R1;
                Cycles += JumpCycles(o, (o & 1) != 0);
                // Same return check as GroundEffect_CancelBlank, using this routine's own address
                // range for the JumpError test.
                if ((o & ~1u) != jr_0x8006548)
                {
                    if ((int)(o & ~1u) >= 134925702 && (int)(o & ~1u) < 134925762)
                    {
                        throw JumpError("GroundEffect_Find", 134925760U, o);
                    }
                    IndirectJump(ctx, o);
                    return;
                }
            }
        }
    }
}
