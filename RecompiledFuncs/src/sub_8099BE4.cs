/*
 * Runs one pass of a routine that reads two words at a fixed base address in emulated memory and
 * then either dispatches on state held there or services two channel blocks. All work happens on
 * the emulated registers in RecompContext, and cycle costs are added to the shared Cycles counter.
 * The entry code saves R4, R5 and R14 on the emulated stack and picks RunDispatch or RunChannels.
 * It runs its own epilogue only when that helper returns true. The helpers call other Funcs
 * methods with R14 set to a return address, and return false when the runtime is unwinding and
 * cannot resume at that address.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
namespace RecompiledFuncs;
public static partial class Funcs {
public static partial class Original {
public static void sub_8099BE4(RecompContext ctx) {
    // The return address is entry R14 with its low bit cleared. The epilogue compares the popped
    // value against it to choose between a plain return and an indirect jump.
    uint ra = ctx.R14 & ~1u;
    Cycles += 2 + ROMFetch(2, 2, 1, 2, 0);
    // Pending scheduler events are handled before any memory is touched, once the cycle count has
    // reached NextEvent.
    if (Cycles >= NextEvent) HandleEvents(ctx);
    uint entrySp = ctx.R13;
    // Three words are pushed below the entry SP: R4 at frame, R5 at frame+4 and R14 at frame+8.
    // The epilogue pops them in that same order, so the two layouts must stay matched.
    uint frame = entrySp - 12u;
    Write32(frame, ctx.R4);
    Write32(frame + 4u, ctx.R5);
    Write32(frame + 8u, ctx.R14);
    // The three stores go to consecutive addresses, so the sequential-access saving is taken off
    // the count.
    Cycles -= SequentialSaving(frame, 3);
    ctx.R13 = entrySp - 12u;
    // R4 holds the base address that RunDispatch uses for all its offset loads (+0, +4, +8, +20).
    ctx.R4 = 33790328u;
    ctx.R0 = Word(ctx.R4, 3506688259u);
    ctx.Z = ctx.R0 == 0u;
    // RunChannels runs only when both the word at R4 and the word at R4+8 are zero. Either one
    // being nonzero selects RunDispatch.
    bool idle = false;
    if (!ctx.Z) {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
    } else {
        Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
        ctx.R0 = Word(ctx.R4 + 8u, 3506491648u);
        ctx.Z = ctx.R0 == 0u;
        if (!ctx.Z) {
            Cycles += ROMFetch(1, 1, 0, 0, 0);
        } else {
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            idle = true;
        }
    }
    // A false result means an unwind could not resume inside the helper. The frame is then left as
    // it is and no epilogue runs.
    if (!(idle ? RunChannels(ctx) : RunDispatch(ctx))) return;

    Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
    uint sp = ctx.R13;
    // Pops R4 and R5 from the frame, then pops the saved R14 into R0. SP ends 12 above its lowered
    // value, which is back at the entry SP.
    ctx.R4 = Read32(sp, 1191200512u);
    ctx.R5 = Read32(sp + 4u, 1191200512u);
    Cycles -= SequentialSaving(sp, 2);
    ctx.R13 = sp + 8u;
    sp = ctx.R13;
    ctx.R0 = Read32(sp, 0u);
    ctx.R13 = sp + 4u;
    uint target = ctx.R0;
    Cycles += JumpCycles(target, (target & 1u) != 0u);
    // When the popped address equals ra, the call simply returns. Otherwise the unsigned
    // subtraction lets one test cover 134847462 through 134847951. For example, 134847472 gives 10
    // and throws JumpError, while an address below 134847462 wraps to a huge value and goes to
    // IndirectJump.
    if ((target & ~1u) != ra) {
        if ((target & ~1u) - 134847462u < 490u) throw JumpError("sub_8099BE4", 134847940u, target);
        IndirectJump(ctx, target);
    }

    // Sets flags as for lhs minus rhs: C means no borrow (lhs >= rhs unsigned) and V means signed
    // overflow. Example: lhs 0 and rhs 1 give res 4294967295, so N is set and Z, C and V are
    // clear.
    static void CompareFlags(RecompContext ctx, uint lhs, uint rhs) {
        uint res = lhs - rhs;
        ctx.N = (int)res < 0;
        ctx.Z = res == 0u;
        ctx.C = lhs >= rhs;
        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
    }

    // Sets flags as for lhs plus rhs: C is set when the unsigned sum wraps (res below lhs), and V
    // when both operands share a sign the result lacks. Example: 4294967295 + 1 gives 0 with Z and
    // C set. Adding 0 copies a value while setting N and Z from it and clearing C and V.
    static uint AddFlags(RecompContext ctx, uint lhs, uint rhs) {
        uint res = lhs + rhs;
        ctx.N = (int)res < 0;
        ctx.Z = res == 0u;
        ctx.C = res < lhs;
        ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
        return res;
    }

    // Handles the dispatch path and returns true when the caller should run its epilogue. R4 must
    // hold the base address on entry, since every read here is relative to it.
    static bool RunDispatch(RecompContext ctx) {
        Cycles += ROMFetch(4, 0, 0, 0, 0);
        ctx.R0 = ctx.R4;
        // R0 becomes base+8, the argument passed to sub_80998E0.
        ctx.R0 = AddFlags(ctx, ctx.R0, 8u);
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        // R14 gets an odd return address, and the resume check after the call uses the same
        // address with its low bit cleared.
        ctx.R14 = 134847487u;
        // jump to loc_80998E0
        Funcs.sub_80998E0(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134847486u)) return false;
        Cycles += ROMFetch(3, 0, 0, 0, 0);
        // Shifting left by 24 keeps only the low byte of the result, so the compare is a
        // nonzero-byte test. For example, a result of 256 shifts to 0 and counts as zero.
        ctx.R0 <<= 24;
        CompareFlags(ctx, ctx.R0, 0u);
        if (!ctx.Z) {
            Cycles += 2 + ROMFetch(0, 0, 2, 1, 1);
            // When that byte is nonzero, the halfword at base+20 goes to R0 and the word at base+4
            // goes to R1 for sub_8099E80, and nothing else in this path runs.
            ctx.R0 = Halfword(ctx.R4 + 20u, 4026593280u);
            ctx.R1 = Word(ctx.R4 + 4u, 4181391674u);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134847501u;
            // jump to loc_8099E80
            Funcs.sub_8099E80(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134847500u)) return false;
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            return true;
        }
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
        ctx.R0 = Word(ctx.R4 + 8u, 3489714176u);
        CompareFlags(ctx, ctx.R0, 0u);
        // A nonzero word at base+8 ends the path without changing any state.
        if (!ctx.Z) {
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            return true;
        }
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
        ctx.R0 = Word(ctx.R4, 3640711424u);
        CompareFlags(ctx, ctx.R0, 14u);
        // Values above 14, compared unsigned, end the path. Only 0 through 14 reach the table
        // below, so it is read at indexes 0 to 14.
        if (ctx.C && !ctx.Z) {
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            return true;
        }
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        Cycles += 2 + ROMFetch(2, 1, 2, 0, 2);
        // Each table entry is 4 bytes, so index 2 reads the word at 134847540 + 8 = 134847548.
        ctx.R0 <<= 2;
        ctx.R1 = 134847540u;
        ctx.R0 = AddFlags(ctx, ctx.R0, ctx.R1);
        ctx.R0 = Word(ctx.R0, 0u);
        uint entry = ctx.R0;
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        // The loaded entry selects a case after its low bit is cleared. An entry matching none of
        // the three cases throws SwitchError.
        switch (entry & ~1u) {
        case 134847600u: {
            Cycles += 2 + ROMFetch(3, 1, 1, 1, 1);
            ctx.R0 = 33790328u;
            // The halfword at base+20 is compared with 255, and any value above 255 stores 0 into
            // the word at base and returns.
            ctx.R1 = Halfword(ctx.R0 + 20u, 704588287u);
            ctx.R3 = ctx.R0;
            uint level = ctx.R1;
            uint diff = level - 255u;
            ctx.Z = diff == 0u;
            ctx.C = level >= 255u;
            ctx.V = (int)((level ^ 255u) & (level ^ diff)) < 0;
            if (ctx.C && !ctx.Z) {
                Cycles += ROMFetch(1, 1, 1, 0, 0);
                ctx.N = false;
                ctx.Z = true;
                ctx.R0 = 0u;
                Write32(ctx.R3, ctx.R0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                return true;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            Cycles += 2 + ROMFetch(2, 1, 1, 1, 1);
            ctx.R0 = 33790352u;
            // A zero byte at 33790352 ends this case with no change.
            ctx.R0 = Read8(ctx.R0, 3506491648u);
            CompareFlags(ctx, ctx.R0, 0u);
            if (ctx.Z) {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                return true;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
            // R2 starts at 0 and is then set from the word at base: 1 gives 2, 3 gives 4, 5 gives
            // 6 and 7 gives 8. Any other value leaves R2 at 0.
            ctx.R2 = 0u;
            ctx.R0 = Word(ctx.R3, 3490566157u);
            uint mode = ctx.R0;
            // needsCheck is set on every path except modes 1, 3 and 5. Mode 7 sets it but also
            // sets R2 to 8, so the zero test below catches only modes that left R2 at 0.
            bool needsCheck = false;
            ctx.Z = mode - 3u == 0u;
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                ctx.R2 = 4u;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = mode - 3u == 0u;
                ctx.C = mode >= 3u;
                // A mode above 3 is tested against 5 and then 7. Example: mode 4 matches neither,
                // leaves R2 at 0, and ends by storing 0 into the word at base.
                if (ctx.C && !ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = mode - 5u == 0u;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        ctx.R2 = 6u;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        ctx.Z = mode - 7u == 0u;
                        if (ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            ctx.R2 = 8u;
                        } else {
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        needsCheck = true;
                    }
                } else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = mode - 1u == 0u;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        ctx.R2 = 2u;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        needsCheck = true;
                    }
                }
            }
            if (needsCheck) {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                CompareFlags(ctx, ctx.R2, 0u);
            }
            // Z is only tested when needsCheck is set, because otherwise Z still holds the result
            // of an earlier mode test.
            if (needsCheck && ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                Cycles += ROMFetch(0, 1, 1, 0, 0);
                Write32(ctx.R3, ctx.R2);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                return true;
            }
            Cycles += 3 + ROMFetch(1, 1, 4, 0, 3);
            ctx.R0 = 33790354u;
            ctx.R4 = 0u;
            // sub_8099AFC gets R0 = the mapped value, R1 = the signed halfword at 33790354 and R2
            // = the word at base+4. Example: mode 5 calls it with R0 = 6.
            ctx.R1 = SignedHalfword(ctx.R0 + ctx.R4, 1750755418u);
            ctx.R0 = AddFlags(ctx, ctx.R2, 0u);
            ctx.R2 = Word(ctx.R3 + 4u, 4279762711u);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134847695u;
            // jump to loc_8099AFC
            Funcs.sub_8099AFC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134847694u)) return false;
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            return true;
        }
        case 134847704u: {
            Cycles += 2 + ROMFetch(2, 1, 1, 1, 1);
            ctx.R2 = 33790328u;
            // A zero halfword at base+20 is written back as a zero word at base, and then the case
            // returns.
            ctx.R0 = Halfword(ctx.R2 + 20u, 3506688259u);
            CompareFlags(ctx, ctx.R0, 0u);
            if (ctx.Z) {
                Cycles += ROMFetch(0, 1, 1, 0, 0);
                Write32(ctx.R2, ctx.R0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                return true;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            Cycles += 2 + ROMFetch(2, 1, 1, 1, 1);
            ctx.R0 = 33790352u;
            ctx.R0 = Read8(ctx.R0, 3496464487u);
            CompareFlags(ctx, ctx.R0, 0u);
            // A zero byte at 33790352 ends the case. Otherwise the word at base is passed
            // unchanged in R0 to sub_8099AFC, with R1 and R2 taken from the same sources as in the
            // other case.
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                return true;
            }
            Cycles += 4 + ROMFetch(1, 1, 3, 2, 2);
            ctx.R0 = Word(ctx.R2, 587211520u);
            ctx.R1 = 33790354u;
            ctx.N = false;
            // Clearing R3 sets Z and clears N, as a flag-setting move would. R3 then serves as the
            // zero offset for the signed halfword load.
            ctx.Z = true;
            ctx.R3 = 0u;
            ctx.R1 = SignedHalfword(ctx.R1 + ctx.R3, 4160747519u);
            ctx.R2 = Word(ctx.R2 + 4u, 4278189823u);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134847743u;
            // jump to loc_8099AFC
            Funcs.sub_8099AFC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134847742u)) return false;
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            return true;
        }
        // This entry returns without doing any work.
        case 134847936u:
            return true;
        }
        throw SwitchError("sub_8099BE4", 134847532u, entry);
    }

    // Services two blocks, at 33790296 and 33790312, in the same way, with sub_8099DD0 as the
    // follow-up for the first and sub_8099E58 for the second. The byte at 33790352 picks the mode.
    // When it is zero, each block only gets the sub_80998E0 test and follow-up. When it is
    // nonzero, inactive blocks are skipped and the byte is cleared once neither block is active.
    static bool RunChannels(RecompContext ctx) {
        Cycles += 2 + ROMFetch(2, 1, 1, 1, 1);
        ctx.R0 = 33790352u;
        ctx.R0 = Read8(ctx.R0, 3494105155u);
        ctx.Z = ctx.R0 == 0u;
        if (ctx.Z) {
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            Cycles += 1 + ROMFetch(3, 1, 1, 0, 1);
            ctx.R4 = 33790296u;
            ctx.R0 = AddFlags(ctx, ctx.R4, 0u);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134847905u;
            // jump to loc_80998E0
            Funcs.sub_80998E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134847904u)) return false;
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // As in RunDispatch, only the low byte of the sub_80998E0 result decides whether the
            // follow-up runs.
            ctx.R0 <<= 24;
            CompareFlags(ctx, ctx.R0, 0u);
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 1 + ROMFetch(0, 0, 2, 0, 1);
                // The follow-up receives the halfword at block+12 in R0. The second block reloads
                // R4 with its own base before the same steps.
                ctx.R0 = Halfword(ctx.R4 + 12u, 4161992722u);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134847917u;
                // jump to loc_8099DD0
                Funcs.sub_8099DD0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134847916u)) return false;
            }
            Cycles += 1 + ROMFetch(3, 1, 1, 0, 1);
            ctx.R4 = 33790312u;
            ctx.R0 = AddFlags(ctx, ctx.R4, 0u);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134847925u;
            // jump to loc_80998E0
            Funcs.sub_80998E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134847924u)) return false;
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 <<= 24;
            CompareFlags(ctx, ctx.R0, 0u);
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 1 + ROMFetch(0, 0, 2, 0, 1);
                ctx.R0 = Halfword(ctx.R4 + 12u, 4165793868u);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134847937u;
                // jump to loc_8099E58
                Funcs.sub_8099E58(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134847936u)) return false;
            }
            return true;
        }

        Cycles += 2 + ROMFetch(3, 1, 1, 1, 1);
        // R5 stays 1 only while no block is found active, and either active block sets it to 0.
        ctx.R5 = 1u;
        ctx.R4 = 33790296u;
        // A block counts as active when its halfword at +12 or its word at +0 is nonzero. The word
        // is read only when the halfword is zero.
        ctx.R0 = Halfword(ctx.R4 + 12u, 3506622722u);
        ctx.Z = ctx.R0 == 0u;
        bool active = !ctx.Z;
        if (active) {
            Cycles += ROMFetch(1, 1, 0, 0, 0);
        } else {
            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Word(ctx.R4, 3490893842u);
            ctx.Z = ctx.R0 == 0u;
            active = !ctx.Z;
            if (!active) Cycles += ROMFetch(1, 1, 0, 0, 0);
        }
        if (active) {
            Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
            ctx.R5 = 0u;
            // A word at +0 equal to 3 skips sub_8099880. Any other value calls it with R0 = block
            // base and R1 = the signed halfword at 33790354.
            ctx.R0 = Word(ctx.R4, 3490041861u);
            ctx.Z = ctx.R0 - 3u == 0u;
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 2 + ROMFetch(3, 1, 2, 0, 2);
                ctx.R0 = 33790354u;
                ctx.R2 = 0u;
                ctx.R1 = SignedHalfword(ctx.R0 + ctx.R2, 4160747519u);
                ctx.R0 = AddFlags(ctx, ctx.R4, 0u);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134847797u;
                Funcs.sub_8099880(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134847796u)) return false;
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = AddFlags(ctx, ctx.R4, 0u);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134847803u;
            // jump to loc_80998E0
            Funcs.sub_80998E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134847802u)) return false;
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 <<= 24;
            CompareFlags(ctx, ctx.R0, 0u);
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 1 + ROMFetch(0, 0, 2, 0, 1);
                ctx.R0 = Halfword(ctx.R4 + 12u, 4165335109u);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134847815u;
                // jump to loc_8099DD0
                Funcs.sub_8099DD0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134847814u)) return false;
            }
        }

        Cycles += 2 + ROMFetch(2, 1, 1, 1, 1);
        // The second block repeats the same steps and shares R5, so one active block out of the
        // two is enough to keep the byte.
        ctx.R4 = 33790312u;
        ctx.R0 = Halfword(ctx.R4 + 12u, 3506622722u);
        ctx.Z = ctx.R0 == 0u;
        active = !ctx.Z;
        if (active) {
            Cycles += ROMFetch(1, 1, 0, 0, 0);
        } else {
            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Word(ctx.R4, 3490893842u);
            ctx.Z = ctx.R0 == 0u;
            active = !ctx.Z;
            if (!active) Cycles += ROMFetch(1, 1, 0, 0, 0);
        }
        if (active) {
            Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
            ctx.R5 = 0u;
            ctx.R0 = Word(ctx.R4, 3490041861u);
            ctx.Z = ctx.R0 - 3u == 0u;
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 2 + ROMFetch(3, 1, 2, 0, 2);
                ctx.R0 = 33790354u;
                ctx.R3 = 0u;
                ctx.R1 = SignedHalfword(ctx.R0 + ctx.R3, 4160747519u);
                ctx.R0 = AddFlags(ctx, ctx.R4, 0u);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134847849u;
                Funcs.sub_8099880(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134847848u)) return false;
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = AddFlags(ctx, ctx.R4, 0u);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134847855u;
            // jump to loc_80998E0
            Funcs.sub_80998E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134847854u)) return false;
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 <<= 24;
            CompareFlags(ctx, ctx.R0, 0u);
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 1 + ROMFetch(0, 0, 2, 0, 1);
                ctx.R0 = Halfword(ctx.R4 + 12u, 4168087663u);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134847867u;
                // jump to loc_8099E58
                Funcs.sub_8099E58(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134847866u)) return false;
            }
        }

        Cycles += ROMFetch(2, 0, 0, 0, 0);
        // R5 still being 1 means neither block was active, so the byte at 33790352 is set to 0 and
        // the next call takes the zero-byte branch. Example: both blocks having halfword 0 and
        // word 0 clears the byte.
        CompareFlags(ctx, ctx.R5, 0u);
        if (ctx.Z) {
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            return true;
        }
        Cycles += 1 + ROMFetch(1, 2, 2, 0, 1);
        ctx.R1 = 33790352u;
        ctx.N = false;
        ctx.Z = true;
        ctx.R0 = 0u;
        Write8(ctx.R1, (byte)ctx.R0);
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        return true;
    }
}
}
}
