/*
 * Emulates a guest routine that advances a step value. It follows the pointer stored at guest
 * address 0x203B194 (P below), reads the word at P and dispatches through a guest jump table to
 * one of six labels. The handlers call other routines, may store a result at P+16 and may write a
 * new step value to P. Every path that finishes ends in a shared epilogue that returns 0, 1, 2 or
 * 3 in R0. The routine pushes R4 and the link register and reserves an 8-byte local area, which
 * that epilogue releases before popping and returning.
 */
using System;
using System.Runtime.CompilerServices;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void WriteQuickSave(RecompContext ctx) {
            uint retAddr = ctx.R14 & ~1u;
            Cycles += 3 + ROMFetch(3, 2, 2, 2, 1);
            if(Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint spBackup = ctx.R13;
            uint spMinStack = spBackup - 8;
            Write32(spMinStack, ctx.R4);
            Write32(spMinStack + 4, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(spMinStack, 2);
            
            uint cmpVal;
            uint cmpRes;
            ctx.R13 = spMinStack;
            // Reserves 8 bytes of locals. The word at SP is set to 0x10 or 0 before some calls,
            // and SP+4 is passed as an address to sub_80144A4.
            ctx.R13 -= 8;
            ctx.R1 = 0x203B194;
            ctx.R0 = Word(ctx.R1, 0x1C0C1C0C);
            ctx.R0 = Word(ctx.R0, 0x28052805);
            // R4 keeps the address 0x203B194 so that the handlers can reload P through it after
            // their calls.
            ctx.R4 = ctx.R1;
            cmpVal = ctx.R0;
            cmpRes = cmpVal - 5u;
            ctx.Z = cmpRes == 0u;
            ctx.C = cmpVal >= 5u;
            ctx.V = (int)((cmpVal ^ 5u) & (cmpVal ^ cmpRes)) < 0;
            // This is an unsigned compare with 5. A step value above 5 (C set, Z clear) skips the
            // table and returns 0, while values 0 through 5 go on to the table lookup.
            if(!ctx.C || ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_080129F0;
            }
            Cycles += 2 + ROMFetch(2, 1, 2, 0, 2);
            // Table entries are 4 bytes each, starting at 0x80128D4, so step value 3 reads the
            // entry at 0x80128D4 + 12 = 0x80128E0.
            ctx.R0 <<= 2;
            ctx.R1 = 0x80128D4;
            uint addLeft = ctx.R0;
            uint addRight = ctx.R1;
            uint addRes = addLeft + addRight;
            ctx.N = (int)addRes < 0;
            ctx.Z = addRes == 0u;
            ctx.C = addRes < addLeft;
            ctx.V = (int)((addLeft ^ addRes) & (addRight ^ addRes)) < 0;
            ctx.R0 = addRes;
            ctx.R0 = Word(ctx.R0, 0xB194B194);
            uint target = ctx.R0;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // Bit 0 of the table entry is ignored. Any entry other than these six targets throws
            // SwitchError.
            switch (target & ~1u) {
                case 0x80128EC:
                    goto L_080128EC;
                case 0x80128F4:
                    goto L_080128F4;
                case 0x801291C:
                    goto L_0801291C;
                case 0x80129C8:
                    goto L_080129C8;
                case 0x80129E0:
                    goto L_080129E0;
                case 0x80129F0:
                    goto L_080129F0;
            }
            throw Recomp.SwitchError("WriteQuickSave", 0x80128CA, target);
        // Sets the step value to 1 and returns 0.
        L_080128EC:
            Cycles += 1 + ROMFetch(0, 1, 2, 0, 1);
            ctx.R1 = Word(ctx.R4, 0x60086008);
            ctx.R0 = 1u;
            Write32(ctx.R1, ctx.R0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_080129F0;
        L_080128F4:
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // Before each call, R14 gets the guest return point with bit 0 set. After the call, an
            // unwinding callee that cannot resume at this site makes the routine return at once,
            // with the guest stack frame still pushed.
            ctx.R14 = 0x80128F9;
            sub_80140DC(ctx);
            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80128F8)) {
                return;
            }
            Cycles += 4 + ROMFetch(4, 2, 1, 4, 0);
            ctx.R0 = 0x10u;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            Write32(ctx.R13, ctx.R0);
            ctx.R4 = 0x203B194;
            ctx.R0 = Word(ctx.R4, 0x68826882);
            ctx.R1 = Word(ctx.R0 + 4, 0x46684668);
            ctx.R2 = Word(ctx.R0 + 8, 0xF7FFF7FF);
            // R0 points at the local word just set to 0x10, while R1 and R2 carry the words at P+4
            // and P+8.
            ctx.R0 = ctx.R13;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801290B;
            sub_80121D4(ctx);
            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801290A)) {
                return;
            }
            // Stores the call's result at P+16, sets the step value to 2 and returns 1.
            Cycles += 1 + ROMFetch(1, 1, 2, 1, 1);
            ctx.R1 = Word(ctx.R4, 0x20022002);
            Write32(ctx.R1 + 16, ctx.R0);
            ctx.R0 = 2u;
            Write32(ctx.R1, ctx.R0);
            ctx.R0 = 1u;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_080129F2;
        L_0801291C:
            Cycles += 2 + ROMFetch(2, 1, 1, 2, 0);
            ctx.R0 = 0u;
            Write32(ctx.R13, ctx.R0);
            ctx.R0 = Word(ctx.R4, 0x28002800);
            ctx.R0 = Word(ctx.R0 + 16, 0xD105D105);
            cmpVal = ctx.R0;
            cmpRes = cmpVal - 0u;
            ctx.Z = cmpRes == 0u;
            ctx.C = cmpVal >= 0u;
            ctx.V = (int)((cmpVal ^ 0u) & (cmpVal ^ cmpRes)) < 0;
            if(!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R13;
                ctx.R1 = 2u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0u;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8012931;
                WriteSavetoPak(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8012930)) {
                    return;
                }
                Cycles += 1 + ROMFetch(0, 0, 0, 1, 1);
                ctx.R1 = Word(ctx.R4, 0x68206820);
                Write32(ctx.R1 + 16, ctx.R0);
            }
            // The word at P+16 then picks the outcome. A value of 0 takes the sub_80121E0(0xF1207)
            // path below, and 1 jumps to L_080129AC. Any other value calls sub_80121E0(0xF1209)
            // and the dialogue at 0x80D47A0, then sets step value 3.
            Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            ctx.R0 = Word(ctx.R4, 0x28002800);
            ctx.R0 = Word(ctx.R0 + 16, 0xD013D013);
            cmpVal = ctx.R0;
            cmpRes = cmpVal - 0u;
            ctx.N = (int)cmpRes < 0;
            ctx.Z = cmpRes == 0u;
            ctx.C = cmpVal >= 0u;
            ctx.V = (int)((cmpVal ^ 0u) & (cmpVal ^ cmpRes)) < 0;
            if(ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                cmpVal = ctx.R0;
                cmpRes = cmpVal - 1u;
                ctx.N = (int)cmpRes < 0;
                ctx.Z = cmpRes == 0u;
                ctx.C = cmpVal >= 1u;
                ctx.V = (int)((cmpVal ^ 1u) & (cmpVal ^ cmpRes)) < 0;
                if(ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_080129AC;
                }
                Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0xF1209u;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8012947;
                sub_80121E0(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8012946)) {
                    return;
                }
                Cycles += 2 + ROMFetch(5, 2, 1, 1, 1);
                ctx.R0 = 0x80D47A0u;
                ctx.R3 = 0x301u;
                ctx.R1 = 0u;
                ctx.R2 = 0u;
                ctx.N = (int)ctx.R2 < 0;
                ctx.Z = ctx.R2 == 0u;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8012953;
                CreateDialogueBoxAndPortrait(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8012952)) {
                    return;
                }
                Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                ctx.R1 = Word(ctx.R4, 0xE031E031);
                ctx.R0 = 3u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_080129BC;
            }
            Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0xF1207u;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801296B;
            sub_80121E0(ctx);
            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801296A)) {
                return;
            }
            Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            ctx.R0 = Word(ctx.R4, 0x28002800);
            // The byte at P+12 chooses the dialogue address: non-zero selects 0x80D45F4 and zero
            // selects 0x80D4668. Both paths then continue at L_08012998.
            ctx.R0 = Read8(ctx.R0 + 12, 0xD00CD00C);
            cmpVal = ctx.R0;
            cmpRes = cmpVal - 0u;
            ctx.Z = cmpRes == 0u;
            ctx.C = cmpVal >= 0u;
            ctx.V = (int)((cmpVal ^ 0u) & (cmpVal ^ cmpRes)) < 0;
            if(ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 2 + ROMFetch(5, 2, 1, 1, 1);
                ctx.R0 = 0x80D45F4u;
                ctx.R3 = 0x301u;
                ctx.R1 = 0u;
                ctx.R2 = 0u;
                ctx.N = (int)ctx.R2 < 0;
                ctx.Z = ctx.R2 == 0u;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801297F;
                CreateDialogueBoxAndPortrait(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801297E)) {
                    return;
                }
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_08012998;
            }
            Cycles += 2 + ROMFetch(5, 2, 1, 1, 1);
            ctx.R0 = 0x80D4668u;
            ctx.R3 = 0x301u;
            ctx.R1 = 0u;
            ctx.R2 = 0u;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0u;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8012999;
            CreateDialogueBoxAndPortrait(ctx);
            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8012998)) {
                return;
            }
        L_08012998:
            Cycles += 2 + ROMFetch(2, 1, 1, 1, 1);
            // Reloads P straight from 0x203B194 and joins the shared store with step value 3.
            ctx.R0 = 0x203B194;
            ctx.R1 = Word(ctx.R0, 0xE00DE00D);
            ctx.R0 = 3u;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_080129BC;
        L_080129AC:
            Cycles += 1 + ROMFetch(5, 1, 1, 0, 1);
            ctx.R0 = 0x80D473Cu;
            ctx.R1 = 0u;
            ctx.R2 = 0u;
            ctx.R3 = 0u;
            ctx.N = (int)ctx.R3 < 0;
            ctx.Z = ctx.R3 == 0u;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80129B9;
            CreateDialogueBoxAndPortrait(ctx);
            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80129B8)) {
                return;
            }
            Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            ctx.R1 = Word(ctx.R4, 0x60086008);
            ctx.R0 = 4u;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
        // Shared tail where R1 holds P and R0 holds the new step value. After the store, it calls
        // sub_8014114 and the routine returns 0.
        L_080129BC:
            Cycles += ROMFetch(0, 1, 2, 0, 0);
            Write32(ctx.R1, ctx.R0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80129C3;
            sub_8014114(ctx);
            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80129C2)) {
                return;
            }
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_080129F0;
        L_080129C8:
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R13 + 4;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80129CF;
            sub_80144A4(ctx);
            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80129CE)) {
                return;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            cmpVal = ctx.R0;
            cmpRes = cmpVal - 0u;
            ctx.Z = cmpRes == 0u;
            ctx.C = cmpVal >= 0u;
            ctx.V = (int)((cmpVal ^ 0u) & (cmpVal ^ cmpRes)) < 0;
            if(!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_080129F0;
            }
            Cycles += 2 + ROMFetch(1, 2, 2, 1, 1);
            ctx.R0 = 0x203B194;
            ctx.R1 = Word(ctx.R0, 0x60086008);
            ctx.R0 = 5u;
            Write32(ctx.R1, ctx.R0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_080129F0;
        L_080129E0:
            Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            ctx.R0 = Word(ctx.R4, 0x28002800);
            ctx.R0 = Word(ctx.R0 + 16, 0xD101D101);
            cmpVal = ctx.R0;
            cmpRes = cmpVal - 0u;
            ctx.Z = cmpRes == 0u;
            ctx.C = cmpVal >= 0u;
            ctx.V = (int)((cmpVal ^ 0u) & (cmpVal ^ cmpRes)) < 0;
            if(!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 2u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_080129F2;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 3u;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_080129F2;
        L_080129F0:
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 0u;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
        L_080129F2:
            Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            // Drops the 8-byte local area before popping. The return address is popped into R1 so
            // that R0 keeps the result.
            ctx.R13 += 8;
            ctx.R4 = Read32(ctx.R13, 0x47084708);
            ctx.R13 += 4;
            ctx.R1 = Read32(ctx.R13, 0x0);
            ctx.R13 += 4;
            Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
            if((ctx.R1 & ~1u) != retAddr) {
                // Same kind of range test as at entry: popped addresses from 0x80128B2 to
                // 0x80129F9 throw JumpError, and any other address that is not the caller goes to
                // IndirectJump.
                if ((ctx.R1 & ~1u) - 0x80128B2u < 0x148u) {
                    throw Recomp.JumpError("WriteQuickSave", 0x80129F8, ctx.R1);
                }
                Recomp.IndirectJump(ctx, ctx.R1);
                return;
            }
        }
    }
}
