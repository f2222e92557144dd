/*
 * Runs one guest routine against the shared register context ctx, adding the cost of every step to
 * Scheduler.Cycles and handling pending events once that count reaches Scheduler.NextEvent. It
 * passes R1 to EntityIsValid and goes straight to the epilogue when the low byte of the result is
 * zero. Otherwise it fills a buffer in its own frame through InitPokemonMove and sub_80571F0. Only
 * when sub_80571F0 returns a zero low byte does it work out a value from a stack argument or from
 * a signed halfword behind the word at R1+0x70, and pass that value to sub_806F370_Async with six
 * stacked arguments. Each call is followed by an unwinding check that either resumes at the given
 * address or leaves at once, and every path ends in one epilogue that restores registers and jumps
 * through the saved return address.
 */
using System.Runtime.CompilerServices;
using System.Reflection;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_807E1A0(RecompContext ctx) {
            // Bit 0 of LR is cleared so the address popped at the end can be compared with it
            // directly.
            uint returnAddress = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(11, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4–R7 and LR as five words (20 bytes), with R4 at the lowest address and LR
            // at +16; the epilogue pops them in the same layout.
            uint stackTop0 = ctx.R13;
            ctx.R13 = stackTop0 - 20;
            uint stackAddress0 = ctx.R13;
            uint stackBase0 = stackAddress0;
            Memory.Write32(stackBase0, ctx.R4);
            Memory.Write32(stackBase0 + 4, ctx.R5);
            Memory.Write32(stackBase0 + 8, ctx.R6);
            Memory.Write32(stackBase0 + 12, ctx.R7);
            Memory.Write32(stackBase0 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stackBase0, 5);
            // R8 and R9 are copied into R6 and R7 so they can be pushed as a second, 8-byte group;
            // the epilogue reverses this through R3/R4.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            uint stackTop1 = ctx.R13;
            ctx.R13 = stackTop1 - 8;
            uint stackAddress1 = ctx.R13;
            uint stackBase1 = stackAddress1;
            Memory.Write32(stackBase1, ctx.R6);
            Memory.Write32(stackBase1 + 4, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stackBase1, 2);
            // 0x24 bytes of locals make the whole frame 20 + 8 + 36 = 64 bytes, so SP+64 later
            // addresses the caller's first stacked argument.
            ctx.R13 = ctx.R13 - 0x24;
            ctx.R9 = ctx.R0;
            ctx.R6 = ctx.R1;
            // The shift pair zero-extends the low byte, e.g. 0x1234 becomes 0x34.
            ctx.R2 <<= 24; //lsl
            ctx.R2 >>= 24; //lsr
            ctx.R8 = ctx.R2;
            // The shift pair sign-extends the low halfword, e.g. 0x0000FFFE becomes 0xFFFFFFFE
            // (-2).
            ctx.R3 <<= 16; //lsl
            ctx.R7 = (uint)((int)ctx.R3 >> 16); //asr
            // Adding zero moves R6 into R0 and sets N and Z; C and V always come out false.
            var reg0 = ctx.R6;
            var reg1 = (uint)0;
            var res0 = reg0 + reg1;
            ctx.N = (((int)(res0))<0);
            ctx.Z = res0 == 0;
            ctx.C = (res0 < reg0);
            ctx.V = (((reg0 ^ res0) & (reg1 ^ res0) & (1U<<31))!=0);
            ctx.R0 = res0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // LR carries the resume address with bit 0 set; if an unwind is under way and resuming
            // there fails, the method returns without running the epilogue.
            ctx.R14 = 0x807E1BF;
            EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807E1BE)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the result, so Z is set exactly when
            // that byte is zero.
            ctx.R0 <<= 24; //lsl
            var reg2 = ctx.R0;
            var reg3 = (uint)0;
            var res1 = reg2 - reg3;
            ctx.N = (((int)(res1))<0);
            ctx.Z = res1 == 0;
            ctx.C = (reg3 <= reg2);
            ctx.V = (((reg2 ^ reg3) & (reg2 ^ res1) & (1U<<31))!=0);
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                // The word at R6+0x70 is kept in R5 for the later reads at offsets 6 and 0xE.
                ctx.R5 = Loads.Word(ctx.R6 + 0x70, 0x49104910);
                // R4 points at a buffer at SP+28 in the local frame; it goes in R0 to
                // InitPokemonMove (with R1 = 355) and in R1 to sub_80571F0 (with R0 = R6).
                ctx.R4 = ctx.R13 + 28;
                ctx.R1 = 355;
                var reg4 = ctx.R4;
                var reg5 = (uint)0;
                var res2 = reg4 + reg5;
                ctx.N = (((int)(res2))<0);
                ctx.Z = res2 == 0;
                ctx.C = (res2 < reg4);
                ctx.V = (((reg4 ^ res2) & (reg5 ^ res2) & (1U<<31))!=0);
                ctx.R0 = res2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x807E1D1;
                InitPokemonMove(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807E1D0)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R6;
                var reg6 = ctx.R4;
                var reg7 = (uint)0;
                var res3 = reg6 + reg7;
                ctx.N = (((int)(res3))<0);
                ctx.Z = res3 == 0;
                ctx.C = (res3 < reg6);
                ctx.V = (((reg6 ^ res3) & (reg7 ^ res3) & (1U<<31))!=0);
                ctx.R1 = res3;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x807E1D9;
                sub_80571F0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807E1D8)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 <<= 24; //lsl
                var reg8 = ctx.R0;
                var reg9 = (uint)0;
                var res4 = reg8 - reg9;
                ctx.N = (((int)(res4))<0);
                ctx.Z = res4 == 0;
                ctx.C = (reg9 <= reg8);
                ctx.V = (((reg8 ^ reg9) & (reg8 ^ res4) & (1U<<31))!=0);
                // A nonzero low byte skips straight to the epilogue; only a zero byte goes on to
                // the call of sub_806F370_Async.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // The byte at R5+6 chooses the source of R4: nonzero takes the stacked
                    // argument, zero takes the halfword at R5+0xE.
                    ctx.R0 = Memory.Read8(ctx.R5 + 6, 0xD115D115);
                    ctx.Z = ctx.R0 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // SP+64 is the first word the caller left on the stack.
                        ctx.R4 = Loads.Word(ctx.R13 + 64, 0x21022102);
                        var reg14 = ctx.R6;
                        var reg15 = (uint)0;
                        var res6 = reg14 + reg15;
                        ctx.C = (res6 < reg14);
                        ctx.V = (((reg14 ^ res6) & (reg15 ^ res6) & (1U<<31))!=0);
                        ctx.R0 = res6;
                        // MonsterIsType receives R0 = R6 and R1 = 2; a nonzero low byte in its
                        // result halves R4.
                        var reg16 = (uint)2;
                        ctx.N = (((int)(reg16))<0);
                        ctx.Z = reg16 == 0;
                        ctx.R1 = reg16;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x807E21B;
                        MonsterIsType(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807E21A)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 <<= 24; //lsl
                        var reg17 = ctx.R0;
                        ctx.Z = reg17 == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // Adding the sign bit before the arithmetic shift rounds toward zero:
                            // 7 becomes 3, and -5 becomes (-5 + 1) >> 1 = -2.
                            ctx.R0 = ctx.R4 >> 31;
                            ctx.R0 = ctx.R4 + ctx.R0;
                            ctx.R4 = (uint)((int)ctx.R0 >> 1);
                        }
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1);
                        ctx.R0 = 0xE;
                        // The signed halfword is halved toward zero and R5 keeps the sign-adjusted
                        // value, e.g. 9 gives R5 = 9 and R4 = 4.
                        ctx.R4 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 0x18251825);
                        ctx.R0 = ctx.R4 >> 31;
                        ctx.R5 = ctx.R4 + ctx.R0;
                        ctx.R4 = (uint)((int)ctx.R5 >> 1);
                        var reg10 = ctx.R6;
                        var reg11 = (uint)0;
                        var res5 = reg10 + reg11;
                        ctx.C = (res5 < reg10);
                        ctx.V = (((reg10 ^ res5) & (reg11 ^ res5) & (1U<<31))!=0);
                        ctx.R0 = res5;
                        var reg12 = (uint)2;
                        ctx.N = (((int)(reg12))<0);
                        ctx.Z = reg12 == 0;
                        ctx.R1 = reg12;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x807E1F7;
                        MonsterIsType(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807E1F6)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 <<= 24; //lsl
                        var reg13 = ctx.R0;
                        ctx.Z = reg13 == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // This second halving adds the sign bit of R5, not of R4; with the
                            // halfword 9 the result is (4 + 0) >> 1 = 2.
                            ctx.R0 = ctx.R5 >> 31;
                            ctx.R0 = ctx.R4 + ctx.R0;
                            ctx.R4 = (uint)((int)ctx.R0 >> 1);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        var reg22 = ctx.R4;
                        var reg23 = (uint)0;
                        var res8 = reg22 - reg23;
                        ctx.N = (((int)(res8))<0);
                        ctx.Z = res8 == 0;
                        ctx.V = (((reg22 ^ reg23) & (reg22 ^ res8) & (1U<<31))!=0);
                        // !Z with N equal to V is a signed greater-than-zero test, so R4 stays as
                        // it is only when positive; zero or negative, e.g. halfword 1 halved to 0,
                        // becomes 1.
                        if (!ctx.Z && ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.R4 = 1;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    // Six outgoing stack words go at SP+0..20: the address SP+24, the byte kept in
                    // R8, the halfword kept in R7, then three zeros.
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 3, 3, 3, 0);
                    ctx.R0 = ctx.R13 + 24;
                    Memory.Write32(ctx.R13 + 0, ctx.R0);
                    ctx.R0 = ctx.R8;
                    Memory.Write32(ctx.R13 + 4, ctx.R0);
                    Memory.Write32(ctx.R13 + 8, ctx.R7);
                    ctx.R0 = 0;
                    Memory.Write32(ctx.R13 + 12, ctx.R0);
                    Memory.Write32(ctx.R13 + 16, ctx.R0);
                    Memory.Write32(ctx.R13 + 20, ctx.R0);
                    // Register arguments are the original R0 (kept in R9), the original R1 (kept
                    // in R6), the computed R4 and 0.
                    ctx.R0 = ctx.R9;
                    ctx.R1 = ctx.R6;
                    var reg18 = ctx.R4;
                    var reg19 = (uint)0;
                    var res7 = reg18 + reg19;
                    ctx.C = (res7 < reg18);
                    ctx.V = (((reg18 ^ res7) & (reg19 ^ res7) & (1U<<31))!=0);
                    ctx.R2 = res7;
                    var reg20 = (uint)0;
                    ctx.N = (((int)(reg20))<0);
                    ctx.Z = reg20 == 0;
                    ctx.R3 = reg20;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x807E245;
                    sub_806F370_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807E244)) return;
                }
            }
            // Every path joins here, whether it skipped early or made the last call.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            // Releasing the 0x24 bytes of locals leaves SP on the saved R8/R9 copies.
            ctx.R13 = ctx.R13 + 0x24;
            uint stackTop2 = ctx.R13;
            uint stackAddress2 = stackTop2;
            uint stackBase2 = stackAddress2;
            // The two popped words go back into R8 and R9 in the order they were pushed.
            ctx.R3 = Memory.Read32(stackBase2, 0x46A146A1);
            ctx.R4 = Memory.Read32(stackBase2 + 4, 0x46A146A1);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stackBase2, 2);
            ctx.R13 = stackTop2 + 8;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            uint stackTop3 = ctx.R13;
            uint stackAddress3 = stackTop3;
            uint stackBase3 = stackAddress3;
            ctx.R4 = Memory.Read32(stackBase3, 0x47004700);
            ctx.R5 = Memory.Read32(stackBase3 + 4, 0x47004700);
            ctx.R6 = Memory.Read32(stackBase3 + 8, 0x47004700);
            ctx.R7 = Memory.Read32(stackBase3 + 12, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stackBase3, 4);
            ctx.R13 = stackTop3 + 16;
            uint stackTop4 = ctx.R13;
            uint stackAddress4 = stackTop4;
            uint stackBase4 = stackAddress4;
            // The word pushed from LR is popped into R0 and used as the jump target.
            ctx.R0 = Memory.Read32(stackBase4, 0);
            ctx.R13 = stackTop4 + 4;
            uint reg21 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(reg21, (reg21 & 1) != 0);
            // A match with the entry LR is an ordinary return; a target inside this routine's own
            // range raises JumpError, and any other target goes to IndirectJump.
            if ((reg21 & ~1U) != returnAddress) {
                if ((reg21 & ~1U) is >= 0x807E1A2 and < 0x807E252) {
                    throw Recomp.JumpError(MethodBase.GetCurrentMethod()!.Name, 0x807E250, reg21);
                } else {
                    Recomp.IndirectJump(ctx, reg21);
                }
            }
        }
    }
}
