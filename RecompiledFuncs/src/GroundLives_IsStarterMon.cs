/*
 * Three routines run over the emulated CPU state in RecompContext. Each one charges cycles to
 * Scheduler and services pending events, saves registers on the emulated stack, and returns its
 * result in R0. The first two scan a zero-terminated table of 16-bit values at a fixed ROM address
 * for a given value and return 1 on a match or 0 otherwise. The first one takes that value from a
 * record picked by index. The third calls two other routines and turns the second one's result
 * into 1 or 0. Each one pops its return address and goes back to the C# caller only when it
 * matches the R14 it was entered with; otherwise it dispatches through IndirectJump.
 */
using System;
using LibRecomp;
using AGBModern;
using static LibRecomp.Recomp;

#pragma warning disable CS0162 // unreachable code
#pragma warning disable CS1522

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes a 16-bit record index in R0 and returns 1 in R0 if the record's value at byte
        /// offset 8 appears in the table, or 0 if the record's value at offset 2 is -1 or no table
        /// entry matches; R4 is preserved through the stack.
        /// </summary>
        public static void GroundLives_IsStarterMon(RecompContext ctx)
        {
            // The entry return address without its Thumb bit; the epilogue compares the popped
            // address with it to decide between a plain C# return and an indirect jump.
            uint @interworkReg = ctx.R14 & ~1u;
            
            // Each block adds its cost to Scheduler.Cycles, and once the running count reaches
            // NextEvent, HandleEvents runs before any guest state changes.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 2, 4, 0, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }
            
            // Pushes R4 and R14 as two words, with R4 at the lower address, because the epilogue
            // pops them back in that order.
            uint rReg13 = ctx.R13;
            uint rSPToStore = rReg13 - 8;
            Memory.Write32(rSPToStore, ctx.R4);
            Memory.Write32(rSPToStore + 4u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(rSPToStore, 2);

            ctx.R13 = rReg13 - 8;
            // The shift pair sign-extends the low 16 bits, so 0x0001FFFF becomes 0xFFFFFFFF (-1)
            // and the upper input bits are ignored.
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            ctx.R2 = 50338692u;
            // Multiplies the index by 496 with shifts: for index 3, 3<<5 = 96, 96-3 = 93, 93<<4 =
            // 1488 = 3*496.
            ctx.R1 = ctx.R0 << 5;
            ctx.R1 = ctx.R1 - ctx.R0;
            ctx.R1 = ctx.R1 << 4;
            // R3 becomes the address of the chosen 496-byte record: the pointer read from the
            // fixed address in R2 plus the scaled index.
            ctx.R0 = Loads.Word(ctx.R2, 537010178u);
            ctx.R3 = ctx.R0 + ctx.R1;
            ctx.R0 = 2u;
            // The signed halfword at record offset 2 is compared with -1 (made as 0 - 1); a -1
            // there gives the result 0 without reading the table.
            ctx.R1 = Loads.SignedHalfword(ctx.R3 + ctx.R0, 1111507520u);
            ctx.R0 = 1u;
            ctx.R0 = 0u - ctx.R0;
            {
                uint lhsR1 = ctx.R1;
                uint rhsR0 = ctx.R0;
                uint cmpResR1 = lhsR1 - rhsR0;
                ctx.Z = cmpResR1 == 0;
                ctx.C = lhsR1 >= rhsR0;
                ctx.V = (Int32)((lhsR1 ^ rhsR0) & (lhsR1 ^ cmpResR1)) < 0;
            }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_080A9006;
            }
            else
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 2, 1, 2);
                // R1 is the cursor into the table of halfwords; it moves 2 bytes at a time.
                ctx.R1 = 135364558u;
                // The same halfword is read twice: the unsigned copy in R2 is used for the match,
                // and the signed copy in R0 is tested for the zero terminator.
                ctx.R2 = Loads.Halfword(ctx.R1, 1594384136u);
                ctx.R4 = 0u;
                ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R4, 3490893842u);
                {
                    uint lhsR0 = ctx.R0;
                    uint rhsR0 = 0u;
                    uint cmpResR0 = lhsR0 - rhsR0;
                    ctx.Z = cmpResR0 == 0;
                    ctx.C = lhsR0 >= rhsR0;
                    ctx.V = (Int32)((lhsR0 ^ rhsR0) & (lhsR0 ^ cmpResR0)) < 0;
                }
                // An empty table, whose first entry is already zero, returns 0.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_080A9006;
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 0, 0, 1);
                    ctx.R0 = 8u;
                    // The value to look for is the signed halfword at record offset 8; it
                    // overwrites R3, so the record address is gone from here on.
                    ctx.R3 = Loads.SignedHalfword(ctx.R3 + ctx.R0, 335549440u);
                    while(true)
                    {
                        // Events are checked once per loop pass, so a long table scan still lets
                        // scheduled events run.
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                        {
                            HandleEvents(ctx);
                        }
                        // The entry is sign-extended before the compare so that it matches R3,
                        // which was also read as a signed halfword.
                        ctx.R0 = ctx.R2 << 16;
                        ctx.R0 = (uint)((int)ctx.R0 >> 16);
                        {
                            uint lhsR0 = ctx.R0;
                            uint rhsR3 = ctx.R3;
                            uint cmpResR0 = lhsR0 - rhsR3;
                            ctx.Z = cmpResR0 == 0;
                            ctx.C = lhsR0 >= rhsR3;
                            ctx.V = (Int32)((lhsR0 ^ rhsR3) & (lhsR0 ^ cmpResR0)) < 0;
                        }
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto loc_80A9000;
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // N and Z are set as a move of 1 would set them, because the caller
                            // may read the flags as well as R0.
                            ctx.N = false;
                            ctx.Z = false;
                            ctx.R0 = 1u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto loc_80A9008;
                        }
                        loc_80A9000:
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                        // Steps to the next entry; a zero entry leaves the loop and gives 0, and
                        // any other entry goes back to the compare.
                        ctx.R1 = ctx.R1 + 2u;
                        ctx.R2 = Loads.Halfword(ctx.R1, 1594384136u);
                        ctx.R4 = 0u;
                        ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R4, 3522089454u);
                        {
                            uint lhsR0 = ctx.R0;
                            uint rhsR0 = 0u;
                            uint cmpResR0 = lhsR0 - rhsR0;
                            ctx.Z = cmpResR0 == 0;
                            ctx.C = lhsR0 >= rhsR0;
                            ctx.V = (Int32)((lhsR0 ^ rhsR0) & (lhsR0 ^ cmpResR0)) < 0;
                        }
                        if (ctx.Z)
                            break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    goto L_080A9006;
                }
            }
            // The shared path for 0, reached on a -1 record value, an empty table or a scan that
            // hits the terminator; Z is set to match the zero result.
            L_080A9006:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.N = false;
            ctx.Z = true;
            ctx.R0 = 0u;
            
            // Pops R4 and then the return address into R1, undoing the 8-byte push.
            loc_80A9008:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            rReg13 = ctx.R13;
            rSPToStore = rReg13;
            ctx.R4 = Memory.Read32(rSPToStore, 1191724808u);
            ctx.R13 = rReg13 + 4;
            rReg13 = ctx.R13;
            rSPToStore = rReg13;
            ctx.R1 = Memory.Read32(rSPToStore, 3037771024u);
            ctx.R13 = rReg13 + 4;
            uint targetR1 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(targetR1, (targetR1 & 1) != 0);
            // A popped address equal to the entry R14 means an ordinary return, so the C# method
            // just returns.
            if ((targetR1 & ~1u) == @interworkReg)
            {
                return;
            }
            // A return target inside this routine's own address span cannot be resumed from here,
            // so it throws.
            if ((targetR1 & ~1u) >= 0x080A8C9Au && (targetR1 & ~1u) < 0x080A8CF0u)
            {
                throw JumpError("GroundLives_IsStarterMon", 0x080A8CEEu, targetR1);
            }
            // Any other target is handed to IndirectJump, and control continues at that guest
            // address.
            IndirectJump(ctx, targetR1);
            return;
        }

        /// <summary>
        /// Returns 1 in R0 if the sign-extended 16-bit value in R0 is in the same zero-terminated
        /// table, else 0. For a table 5, 9, 0 and input 9, the first entry misses, the second
        /// matches and the result is 1; an input of 0 always gives 0, because a zero entry ends the
        /// scan before any compare.
        /// </summary>
        public static void IsStarterMonster(RecompContext ctx)
        {
            uint @interworkReg = ctx.R14 & ~1u;
            
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }
            
            uint rReg13 = ctx.R13;
            uint rSPToStore = rReg13 - 8;
            Memory.Write32(rSPToStore, ctx.R4);
            Memory.Write32(rSPToStore + 4u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(rSPToStore, 2);

            ctx.R13 = rReg13 - 8;
            ctx.R0 = ctx.R0 << 16;
            // R3 holds the value being sought for the whole scan, and R1 starts at the first table
            // entry.
            ctx.R3 = (uint)((int)ctx.R0 >> 16);
            ctx.R1 = 135364558u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Control enters at the load step, so the first entry is tested for zero before it is
            // compared.
            goto loc_80A8F92;
            loc_80A8F90:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }
            ctx.R0 = ctx.R2 << 16;
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            {
                uint lhsR0 = ctx.R0;
                uint rhsR3 = ctx.R3;
                uint cmpResR0 = lhsR0 - rhsR3;
                ctx.Z = cmpResR0 == 0;
                ctx.C = lhsR0 >= rhsR3;
                ctx.V = (Int32)((lhsR0 ^ rhsR3) & (lhsR0 ^ cmpResR0)) < 0;
            }
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto loc_80A8F8E;
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_080A907A;
            }
            loc_80A8F8E:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R1 = ctx.R1 + 2u;
            
            loc_80A8F92:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
            ctx.R2 = Loads.Halfword(ctx.R1, 1594384136u);
            ctx.R4 = 0u;
            ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R4, 3522417139u);
            {
                uint lhsR0 = ctx.R0;
                uint rhsR0 = 0u;
                uint cmpResR0 = lhsR0 - rhsR0;
                ctx.Z = cmpResR0 == 0;
                ctx.C = lhsR0 >= rhsR0;
                ctx.V = (Int32)((lhsR0 ^ rhsR0) & (lhsR0 ^ cmpResR0)) < 0;
            }
            // A nonzero entry goes to the compare block; a zero entry ends the scan with the
            // result 0.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto loc_80A8F90;
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = true;
                ctx.R0 = 0u;
                goto L_080A907A;
            }
            
            // Same epilogue as above: restore R4, pop the return address and either return, throw
            // or jump.
            L_080A907A:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            rReg13 = ctx.R13;
            rSPToStore = rReg13;
            ctx.R4 = Memory.Read32(rSPToStore, 1191724808u);
            ctx.R13 = rReg13 + 4;
            rReg13 = ctx.R13;
            rSPToStore = rReg13;
            ctx.R1 = Memory.Read32(rSPToStore, 3036722432u);
            ctx.R13 = rReg13 + 4;
            uint targetR1 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(targetR1, (targetR1 & 1) != 0);
            if ((targetR1 & ~1u) == @interworkReg)
            {
                return;
            }
            if ((targetR1 & ~1u) >= 0x080A8CF2u && (targetR1 & ~1u) < 0x080A8D20u)
            {
                throw JumpError("IsStarterMonster", 0x080A8D1Eu, targetR1);
            }
            IndirectJump(ctx, targetR1);
            return;
        }

        /// <summary>
        /// Saves only R14, calls sub_80A7AE8 with R0 = 0, and uses its 16-bit result as a record
        /// index. It then calls sub_809CDB8 with the address 288 bytes into that 496-byte record
        /// and returns 1 in R0 if that call returned exactly 1, otherwise 0.
        /// </summary>
        public static void sub_80A8D20(RecompContext ctx)
        {
            uint @interworkReg = ctx.R14 & ~1u;
            
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }
            
            uint rReg13 = ctx.R13;
            uint rSPToStore = rReg13 - 4;
            Memory.Write32(rSPToStore, ctx.R14);
            ctx.R13 = rReg13 - 4;
            // The flags are set as a zeroing move sets them before R0 = 0 is passed as the
            // argument.
            ctx.N = false;
            ctx.Z = true;
            ctx.R0 = 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the resume address with its Thumb bit set; if the callee starts unwinding
            // and resuming at that address fails, this method returns at once without finishing.
            ctx.R14 = 134909225u; /* RetAddr: sub_80A7AE8 */ {Funcs.sub_80A7AE8(ctx); if (IsUnwinding && !Recomp.TryResumeAt(134909224u)) return;}
            
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(10, 1, 2, 0, 2);
            // As in the first routine, the returned index is sign-extended and multiplied by 496;
            // for index 2 this gives 992, and with the 288 below, the argument is the base pointer
            // plus 1280.
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            ctx.R2 = 50338692u;
            ctx.R1 = ctx.R0 << 5;
            ctx.R1 = ctx.R1 - ctx.R0;
            ctx.R1 = ctx.R1 << 4;
            ctx.R0 = Loads.Word(ctx.R2, 563093904u);
            ctx.R0 = ctx.R0 + ctx.R1;
            // 144 shifted left once gives the offset 288, and the add also sets all four flags.
            ctx.R1 = 144u;
            ctx.R1 = ctx.R1 << 1;
            {
                uint lhsR0 = ctx.R0;
                uint rhsR1 = ctx.R1;
                uint cmpResR0 = lhsR0 + rhsR1;
                ctx.N = (Int32)cmpResR0 < 0;
                ctx.Z = cmpResR0 == 0;
                ctx.C = cmpResR0 < lhsR0;
                ctx.V = (Int32)((lhsR0 ^ cmpResR0) & (rhsR1 ^ cmpResR0)) < 0;
                ctx.R0 = cmpResR0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134909251u; /* RetAddr: sub_809CDB8 */ {Funcs.sub_809CDB8(ctx); if (IsUnwinding && !Recomp.TryResumeAt(134909250u)) return;}
            
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // R1 defaults to 0 and is set to 1 only when sub_809CDB8 returned exactly 1; any other
            // value, such as 2, gives 0.
            ctx.R1 = 0u;
            {
                uint lhsR0 = ctx.R0;
                uint rhsR0 = 1u;
                uint cmpResR0 = lhsR0 - rhsR0;
                ctx.Z = cmpResR0 == 0;
            }
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_080A8D56;
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = 1u;
            }
            
            L_080A8D56:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            {
                // Moves R1 into R0 as an add of zero, which also sets the flags from the result.
                uint lhsR0 = ctx.R1;
                uint rhsR0 = 0u;
                uint cmpResR0 = lhsR0 + rhsR0;
                ctx.N = (Int32)cmpResR0 < 0;
                ctx.Z = cmpResR0 == 0;
                ctx.C = cmpResR0 < lhsR0;
                ctx.V = (Int32)((lhsR0 ^ cmpResR0) & (rhsR0 ^ cmpResR0)) < 0;
                ctx.R0 = cmpResR0;
            }
            rReg13 = ctx.R13;
            rSPToStore = rReg13;
            // Pops the single saved word as the return target; nothing else was pushed.
            ctx.R1 = Memory.Read32(rSPToStore, 461642628u);
            ctx.R13 = rReg13 + 4;
            uint targetR1 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(targetR1, (targetR1 & 1) != 0);
            if ((targetR1 & ~1u) == @interworkReg)
            {
                return;
            }
            if ((targetR1 & ~1u) >= 0x080A8D22u && (targetR1 & ~1u) < 0x080A8D54u)
            {
                throw JumpError("sub_80A8D20", 0x080A8D4Eu, targetR1);
            }
            IndirectJump(ctx, targetR1);
            return;
        }
    }
}
