/*
 * Decides whether the entity passed in R0 can be taken, and leaves 1 in R0 if so or 0 otherwise,
 * working on the register and flag state held in ctx and charging every step's cost to
 * Scheduler.Cycles. It saves R4, R5, R6 and R14 on the stack in ctx.R13, keeps the entity in R4,
 * and calls EntityIsValid, CheckVariousConditions, GetTileAtEntitySafe, GetEntityType and
 * GetItemInfo in that order, stopping at the first check that fails. A six-entry word table picks
 * the rule set for the entity type. Both exits pop the saved registers and then compare the popped
 * return address with the one saved on entry.
 */
using AGBModern;
using LibRecomp;
using System;
namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Expects the entity in ctx.R0 and a stack pointer in ctx.R13 with at least 16 writable
        /// bytes below it. R1 is overwritten by the popped return address, and R4 to R6 are
        /// restored before the method returns.
        /// </summary>
        public static void CanTakeItem(RecompContext ctx)
        {
            // Bit 0 is cleared so that the exit checks compare return addresses without it.
            uint __savedLr = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 3, 0, 1);
            // Pending events are handled once the cycle count reaches Scheduler.NextEvent, so they
            // run before any register or memory is changed.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                uint __t = ctx.R13;
                uint __a = __t - 16;
                Memory.Write32(__a, ctx.R4);
                Memory.Write32(__a + 4, ctx.R5);
                Memory.Write32(__a + 8, ctx.R6);
                Memory.Write32(__a + 12, ctx.R14);
                // The four stores are consecutive words, so whatever SequentialSaving returns for
                // them is taken back off the cycle count.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__a, 4);
                // R13 moves down only after all four stores, and the exit paths pop 12 and then 4
                // bytes to undo this.
                ctx.R13 = __t - 16;
            }
            // Adding zero copies R0 into R4 and sets N and Z from it; C and V always end up false,
            // since the sum never wraps.
            uint v0 = ctx.R0;
            uint v1 = 0;
            uint rdValue = v0 + v1;
            ctx.N = (int)rdValue < 0;
            ctx.Z = rdValue == 0;
            ctx.C = rdValue < v0;
            ctx.V = (int)((v0 ^ rdValue) & (v1 ^ rdValue)) < 0;
            ctx.R4 = rdValue;
            // R5 keeps the word at offset 112 of the entity, and later checks read bytes at
            // offsets 6, 7 and 96 from it.
            ctx.R5 = Loads.Word(ctx.R4 + 112, 0xF90DF90D);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to an odd value, and the resume point passed to TryResumeAt below is that
            // value minus one.
            ctx.R14 = 134721223;
            Funcs.EntityIsValid(ctx);
            // While unwinding, if execution cannot resume here the method returns at once, without
            // popping the frame or setting R0.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134721222)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the result, so a return of 0x100
            // counts as zero.
            ctx.R0 <<= 24;
            uint v2 = ctx.R0;
            uint v3 = 0;
            uint v4 = (uint)(v2 - v3);
            ctx.Z = v4 == 0;
            ctx.C = v2 >= v3;
            ctx.V = (int)((v2 ^ v3) & (v2 ^ v4)) < 0;
            // A zero byte from EntityIsValid goes straight to the 0 exit.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint v5 = ctx.R4;
                uint v6 = 0;
                uint rdValue0 = v5 + v6;
                ctx.N = (int)rdValue0 < 0;
                ctx.Z = rdValue0 == 0;
                ctx.C = rdValue0 < v5;
                ctx.V = (int)((v5 ^ rdValue0) & (v6 ^ rdValue0)) < 0;
                ctx.R0 = rdValue0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134721235;
                // CheckVariousConditions gets the entity in R0; here a nonzero byte means failure
                // and also leads to the 0 exit.
                Funcs.CheckVariousConditions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134721234)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 <<= 24;
                uint v7 = ctx.R0;
                uint v8 = 0;
                uint v9 = (uint)(v7 - v8);
                ctx.Z = v9 == 0;
                ctx.C = v7 >= v8;
                ctx.V = (int)((v7 ^ v8) & (v7 ^ v9)) < 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint v10 = ctx.R4;
                    uint v11 = 0;
                    uint rdValue1 = v10 + v11;
                    ctx.N = (int)rdValue1 < 0;
                    ctx.Z = rdValue1 == 0;
                    ctx.C = rdValue1 < v10;
                    ctx.V = (int)((v10 ^ rdValue1) & (v11 ^ rdValue1)) < 0;
                    ctx.R0 = rdValue1;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134721247;
                    // R0 already holds the entity again, copied from R4 with flags set.
                    Funcs.GetTileAtEntitySafe(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134721246)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R6 = ctx.R0;
                    // R6 keeps the tile pointer returned in R0, and R4 is replaced by the word at
                    // offset 20 of that tile. A zero word ends the check with 0.
                    ctx.R4 = Loads.Word(ctx.R6 + 20, 0xD034D034);
                    uint v12 = ctx.R4;
                    uint v13 = 0;
                    uint v14 = (uint)(v12 - v13);
                    ctx.Z = v14 == 0;
                    ctx.C = v12 >= v13;
                    ctx.V = (int)((v12 ^ v13) & (v12 ^ v14)) < 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        uint v15 = ctx.R4;
                        uint v16 = 0;
                        uint rdValue2 = v15 + v16;
                        ctx.N = (int)rdValue2 < 0;
                        ctx.Z = rdValue2 == 0;
                        ctx.C = rdValue2 < v15;
                        ctx.V = (int)((v15 ^ rdValue2) & (v16 ^ rdValue2)) < 0;
                        ctx.R0 = rdValue2;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134721261;
                        // The object loaded from the tile goes into R0 for GetEntityType, and R4
                        // keeps it for the later GetItemInfo call.
                        Funcs.GetEntityType(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134721260)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint v17 = ctx.R0;
                        uint v18 = 5;
                        uint v19 = (uint)(v17 - v18);
                        ctx.Z = v19 == 0;
                        ctx.C = v17 >= v18;
                        ctx.V = (int)((v17 ^ v18) & (v17 ^ v19)) < 0;
                        // The unsigned compare catches both large values and negative ones, so
                        // only types 0 to 5 reach the table. For example, 6 gives C set and Z
                        // clear and exits with 0.
                        if (ctx.C && !ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                            // Each entry is four bytes: type 2 reads the word at 134721280 plus 8,
                            // that is 134721288.
                            ctx.R0 <<= 2;
                            ctx.R1 = 134721280;
                            uint v20 = ctx.R0;
                            uint v21 = ctx.R1;
                            uint v22 = (uint)(v20 + v21);
                            ctx.C = v22 < v20;
                            ctx.V = (int)((v20 ^ v22) & (v21 ^ v22)) < 0;
                            ctx.R0 = v22;
                            ctx.R0 = Loads.Word(ctx.R0, 0);
                            uint v23 = ctx.R0;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // Bit 0 of the entry is cleared before matching it against the known
                            // targets.
                            uint __SlrNorm_v23 = v23 & ~1u;
                            switch (__SlrNorm_v23)
                            {
                                // This target adds no checks and falls through to the 0 exit.
                                case 134721360:
                                {
                                    break;
                                }
                                case 134721304:
                                {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                    // A nonzero byte at offset 7 of the R5 object rejects the
                                    // take.
                                    ctx.R0 = Memory.Read8(ctx.R5 + 7, 0xD118D118);
                                    uint v24 = ctx.R0;
                                    uint v25 = 0;
                                    uint v26 = (uint)(v24 - v25);
                                    ctx.Z = v26 == 0;
                                    ctx.C = v24 >= v25;
                                    ctx.V = (int)((v24 ^ v25) & (v24 ^ v26)) < 0;
                                    if (ctx.Z)
                                    {
                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                                        ctx.R0 = ctx.R5;
                                        ctx.R0 += 96;
                                        // Only bit 0 of the byte at offset 96 is tested, and a set
                                        // bit rejects the take.
                                        ctx.R1 = Memory.Read8(ctx.R0, 0x40084008);
                                        ctx.R0 = 1;
                                        ctx.R0 &= ctx.R1;
                                        uint v27 = ctx.R0;
                                        uint v28 = 0;
                                        uint v29 = (uint)(v27 - v28);
                                        ctx.Z = v29 == 0;
                                        ctx.C = v27 >= v28;
                                        ctx.V = (int)((v27 ^ v28) & (v27 ^ v29)) < 0;
                                        if (ctx.Z)
                                        {
                                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                            // The low two bits of the tile's first halfword are
                                            // tested. If either is set, the offset 6 check is
                                            // skipped.
                                            ctx.R1 = Loads.Halfword(ctx.R6, 0x40084008);
                                            ctx.R0 = 3;
                                            ctx.R0 &= ctx.R1;
                                            uint v30 = ctx.R0;
                                            ctx.Z = v30 == 0;
                                            if (ctx.Z)
                                            {
                                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                                // With both tile bits clear, the take can go on only
                                                // if the byte at offset 6 of the R5 object is zero.
                                                ctx.R0 = Memory.Read8(ctx.R5 + 6, 0xD109D109);
                                                uint v31 = ctx.R0;
                                                uint v32 = 0;
                                                uint v33 = (uint)(v31 - v32);
                                                ctx.Z = v33 == 0;
                                                ctx.C = v31 >= v32;
                                                ctx.V = (int)((v31 ^ v32) & (v31 ^ v33)) < 0;
                                                // Extra fetch cycles are charged only when the
                                                // nonzero byte leads to the 0 exit.
                                                if (!ctx.Z) Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            }
                                            else Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            // If v30 is nonzero, Z is still clear from that test,
                                            // so v30 is checked on its own to let this case
                                            // through.
                                            if (v30 != 0 || ctx.Z)
                                            {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                                uint v34 = ctx.R4;
                                                uint v35 = 0;
                                                uint rdValue3 = v34 + v35;
                                                ctx.N = (int)rdValue3 < 0;
                                                ctx.Z = rdValue3 == 0;
                                                ctx.C = rdValue3 < v34;
                                                ctx.V = (int)((v34 ^ rdValue3) & (v35 ^ rdValue3)) < 0;
                                                ctx.R0 = rdValue3;
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                ctx.R14 = 134721347;
                                                // GetItemInfo receives the tile object kept in R4
                                                // and returns a pointer, and bit 1 of the byte it
                                                // points to decides the result.
                                                Funcs.GetItemInfo(ctx);
                                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134721346)) return;
                                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                                ctx.R1 = Memory.Read8(ctx.R0, 0x40084008);
                                                ctx.R0 = 2;
                                                ctx.R0 &= ctx.R1;
                                                uint v36 = ctx.R0;
                                                uint v37 = 0;
                                                uint v38 = (uint)(v36 - v37);
                                                ctx.Z = v38 == 0;
                                                ctx.C = v36 >= v37;
                                                ctx.V = (int)((v36 ^ v37) & (v36 ^ v38)) < 0;
                                                // A clear bit 1 is the only path that returns 1. A
                                                // set bit falls through to the shared 0 exit.
                                                if (ctx.Z)
                                                {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                                    uint v39 = 1;
                                                    ctx.N = (int)v39 < 0;
                                                    ctx.Z = v39 == 0;
                                                    ctx.R0 = v39;
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    // This exit pops R4 to R6 and the return word itself
                                                    // instead of joining the shared exit, so R0 keeps
                                                    // the value 1.
                                                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                                                    uint v40 = ctx.R13;
                                                    uint v41 = v40;
                                                    ctx.R4 = Memory.Read32(v41, 0x47084708);
                                                    ctx.R5 = Memory.Read32(v41 + 4, 0x47084708);
                                                    ctx.R6 = Memory.Read32(v41 + 8, 0x47084708);
                                                    // The three loads are consecutive words, so the
                                                    // saving for them is subtracted just as on entry.
                                                    Scheduler.Cycles -= CPUTiming.SequentialSaving(v41, 3);
                                                    ctx.R13 = v40 + 12;
                                                    uint v42 = ctx.R13;
                                                    uint v43 = v42;
                                                    // The fourth saved word, R14 on entry, is popped
                                                    // into R1 and used as the return destination.
                                                    ctx.R1 = Memory.Read32(v43, 0xB5F0B5F0);
                                                    ctx.R13 = v42 + 4;
                                                    uint __dest = ctx.R1;
                                                    Scheduler.Cycles += CPUTiming.JumpCycles(__dest, (__dest & 1) != 0);
                                                    // A return address that differs from the one saved
                                                    // on entry is sent on through Recomp.IndirectJump
                                                    // instead of returning. A target inside the checked
                                                    // range throws JumpError instead.
                                                    if ((__dest & ~1u) != __savedLr)
                                                    {
                                                        //Check for de-sync before jumping.
                                                        if (unchecked(__dest & ~1u) >= 0x0807AEBE && unchecked(__dest & ~1u) < 0x0807AF58) throw Recomp.JumpError("CanTakeItem", 134721366, __dest);
                                                        Recomp.IndirectJump(ctx, __dest);
                                                        // Control does not come back here after the indirect
                                                        // jump, so the method ends.
                                                        return;

                                                    }
                                                    //Regular return.
                                                    return;
                                                }
                                                else Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            }
                                        }
                                        else Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    break;
                                }
                                default:
                                {
                                    // Any table entry other than the two handled targets raises
                                    // SwitchError with the value that was read.
                                    throw Recomp.SwitchError("CanTakeItem", 134721272, v23);
                                }
                            }
                        }
                    }
                }
                else Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Every failed check and the first switch case meet here to return 0.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint v44 = 0;
            ctx.N = (int)v44 < 0;
            ctx.Z = v44 == 0;
            // Loading zero this way sets Z and clears N, and leaves C and V as the last compare
            // set them.
            ctx.R0 = v44;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                uint s = ctx.R13;
                uint d = s;
                ctx.R4 = Memory.Read32(d, 0x47084708);
                ctx.R5 = Memory.Read32(d + 4, 0x47084708);
                ctx.R6 = Memory.Read32(d + 8, 0x47084708);
                // The three consecutive word loads get the same sequential saving as the pushes
                // did.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(d, 3);
                ctx.R13 = s + 12;
            }
            {
                uint s = ctx.R13;
                uint d = s;
                // Reading R1 here also moves R13 back to its value on entry.
                ctx.R1 = Memory.Read32(d, 0xB5F0B5F0);
                ctx.R13 = s + 4;
            }
            uint __dest0 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(__dest0, (__dest0 & 1) != 0);
            // This repeats the return address check of the success exit for the 0 result.
            if ((__dest0 & ~1u) != __savedLr)
            {
                //Check for de-sync before jumping.
                if (unchecked(__dest0 & ~1u) >= 0x0807AEBE && unchecked(__dest0 & ~1u) < 0x0807AF58) throw Recomp.JumpError("CanTakeItem", 134721366, __dest0);
                // After the indirect jump the method returns without doing anything more.
                Recomp.IndirectJump(ctx, __dest0);
                return;

            }
            //Regular return.
            return;

        }

    }
}
