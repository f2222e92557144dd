/*
 * Each method runs one Thumb routine against the shared RecompContext registers and emulated
 * memory, charging cycle costs to Scheduler.Cycles and servicing events once the count reaches
 * Scheduler.NextEvent. Prologues save registers below R13 and epilogues restore them, so stack
 * layout and R13 must balance across every path. Calls to other routines go through Funcs with R14
 * preset to the return address, and an unwind in progress ends the method unless
 * Recomp.TryResumeAt accepts that address. Results come back in R0, and the popped return address
 * ends the method normally only when it matches the caller's R14.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Reads the halfword at R0+2 into R4, converts R1 through ToItemID, and then calls
        /// GetDungeonExitReasonFromMoveOrItemID with R0 set to that halfword and R1 set to the low
        /// byte of the item ID. The callee's result is sign-extended from 16 bits and returned in
        /// R0.
        /// </summary>
        public static void GetDungeonExitReasonFromMoveOrItem(RecompContext ctx) {
            // Bit 0 only marks Thumb state, so it is stripped to let the popped return address be
            // compared by location alone.
            uint cachedLr = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 1, 0);
            // Events are serviced before anything is pushed, so the handler sees the caller's
            // untouched stack.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint cachedSp = ctx.R13;
            // push {r4,lr}
            Memory.Write32(cachedSp - 8, ctx.R4);
            Memory.Write32(cachedSp - 4, ctx.R14);
            // Both words are charged as one sequential burst by taking SequentialSaving's amount
            // back off the count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(cachedSp - 8, 2);
            ctx.R13 = cachedSp - 8;
            // LDRH r4, [r0, #0x2]
            ctx.R4 = Loads.Halfword(ctx.R0 + 2, 0xf000f000u);
            // MOVS r0, r1
            ctx.R0 = ctx.R1;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // BL ToItemID
            ctx.R14 = 0x805760Au | 1;
            Funcs.ToItemID(ctx);
            // If a callee started an unwind and this address cannot take the resume, the unwind
            // carries on upward by returning at once.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805760A)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // LSLS r1, r0, #24
            ctx.R1 = ctx.R0 << 24;
            // LSRS r1, r1, #24
            ctx.R1 = ctx.R1 >> 24;
            // MOVS r0, r4
            ctx.R0 = ctx.R4;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // BL GetDungeonExitReasonFromMoveOrItemID
            ctx.R14 = 0x8057616u | 1;
            Funcs.GetDungeonExitReasonFromMoveOrItemID(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8057616)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            // LSLS r0, r0, #16
            ctx.R0 = ctx.R0 << 16;
            // ASRS r0, r0, #16
            uint shifted = (uint)((int)ctx.R0 >> 16);
            ctx.N = (int)shifted < 0;
            ctx.Z = shifted == 0u;
            ctx.C = (ctx.R0 & 0x8000u) != 0u;
            ctx.R0 = shifted;
            // pop {r4}
            ctx.R4 = Memory.Read32(ctx.R13, 0x47084708u);
            ctx.R13 += 4;
            // pop {r1}
            ctx.R1 = Memory.Read32(ctx.R13, 0xb500b500u);
            ctx.R13 += 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, ((ctx.R1 & 1) != 0));
            // The common case is a plain return to the caller that set R14.
            if ((ctx.R1 & ~1u) == cachedLr) return;
            // The unsigned subtraction tests whether the target falls within the 30 bytes from
            // 0x8057602. For example, 0x8057610 gives 14 and throws, while a lower address wraps
            // to a huge value and passes.
            if ((ctx.R1 & ~1u) - 0x8057602 < 30) throw Recomp.JumpError("GetDungeonExitReasonFromMoveOrItem", 0x805761E, ctx.R1); // Jump into function
            // Any other target continues through the general indirect jump handler.
            Recomp.IndirectJump(ctx, ctx.R1);
        }
        
        /// <summary>
        /// Returns 0 for an input of 0 and otherwise returns the low 8 bits of R0. For example,
        /// 0x1FF gives 0xFF, and 0x100 also gives 0, with Z set.
        /// </summary>
        public static void ToItemID(RecompContext ctx) {
            uint cachedLr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint cachedSp = ctx.R13;
            // push {lr}
            Memory.Write32(cachedSp - 4, ctx.R14);
            ctx.R13 = cachedSp - 4;
            // CMP r0, #0
            ctx.Z = (ctx.R0 - 0x0u) == 0u;
            ctx.C = ctx.R0 >= 0x0u;
            ctx.V = (int)((ctx.R0 ^ 0x0u) & (ctx.R0 ^ (ctx.R0 - 0x0u))) < 0;
            // BEQ +
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // MOVS r0, #0
                ctx.R0 = 0x0u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // LSLS r0, r0, #24
                ctx.R0 = ctx.R0 << 24;
                // LSRS r0, r0, #24
                uint shifted = ctx.R0 >> 24;
                ctx.N = (int)shifted < 0;
                ctx.Z = shifted == 0u;
                ctx.C = (ctx.R0 & 0x800000u) != 0u;
                ctx.R0 = shifted;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // pop {r1}
            ctx.R1 = Memory.Read32(ctx.R13, 0u);
            ctx.R13 += 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, ((ctx.R1 & 1) != 0));
            if ((ctx.R1 & ~1u) == cachedLr) return;
            // This is the same guard against jumps into this routine's own 16 bytes starting at
            // 0x8057622.
            if ((ctx.R1 & ~1u) - 0x8057622 < 16) throw Recomp.JumpError("ToItemID", 0x8057630, ctx.R1); // Jump into function
            Recomp.IndirectJump(ctx, ctx.R1);
        }
        
        /// <summary>
        /// Calls HandleDamagingMove with R3 set to 0x100 and the incoming R3 passed on the stack. A
        /// nonzero result makes the routine return 1 and calls sub_805727C with the original R0 and
        /// R1 plus a signed halfword read from 0x80F4DB4. If that call's low byte is nonzero,
        /// LowerDefensiveStat runs with R3 = 1, a word read from 0x8106A4C in R2, and stack
        /// arguments 1 and 0. Otherwise the routine returns 0.
        /// </summary>
        public static void IronTailMoveAction(RecompContext ctx) {
            uint cachedLr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint cachedSp = ctx.R13;
            // push {r4-r7,lr}
            Memory.Write32(cachedSp - 20, ctx.R4);
            Memory.Write32(cachedSp - 16, ctx.R5);
            Memory.Write32(cachedSp - 12, ctx.R6);
            Memory.Write32(cachedSp - 8, ctx.R7);
            Memory.Write32(cachedSp - 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(cachedSp - 20, 5);
            ctx.R13 = cachedSp - 20;
            // SUB sp, sp, #0x8
            ctx.R13 = ctx.R13 - 0x8u;
            // MOVS r5, r0
            ctx.R5 = ctx.R0;
            // MOVS r6, r1
            ctx.R6 = ctx.R1;
            // MOVS r7, #0
            ctx.R7 = 0x0u;
            // MOVS r4, #0x80 | LSLS r4, r4, #1
            ctx.R4 = 0x80u;
            // A MOVS immediate tops out at 255, so 0x80 shifted left by 1 builds 0x100, which is
            // 256.
            ctx.R4 = ctx.R4 << 1;
            // STR r3, [sp]
            Memory.Write32(ctx.R13, ctx.R3);
            // ADDS r3, r4, #0
            ctx.R3 = ctx.R4;
            ctx.N = (int)ctx.R3 < 0;
            ctx.Z = ctx.R3 == 0u;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // BL HandleDamagingMove
            ctx.R14 = 0x805764Au | 1;
            Funcs.HandleDamagingMove(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805764A)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // CMP r0, #0
            ctx.Z = ctx.R0 == 0u;
            // BEQ +
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // This path runs only when HandleDamagingMove returned nonzero, and R7 = 1 records
                // that as the eventual result.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                // MOVS r7, #1
                ctx.R7 = 0x1u;
                // LDR r0, =0x080F4DB4
                ctx.R0 = 0x80f4db4u;
                // MOVS r1, #0
                ctx.R1 = 0x0u;
                // LDRSH r2, [r0, r1]
                ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x1c311c31u);
                // MOVS r0, r5
                ctx.R0 = ctx.R5;
                // MOVS r1, r6
                ctx.R1 = ctx.R6;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0u;
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // BL sub_805727C
                ctx.R14 = 0x805765Eu | 1;
                Funcs.sub_805727C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805765E)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // LSLS r0, r0, #24
                ctx.R0 = ctx.R0 << 24;
                // CMP r0, #0
                ctx.Z = ctx.R0 == 0u;
                // BEQ +
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 2, 1);
                    // LDR r0, =0x08106A4C
                    ctx.R0 = 0x8106a4cu;
                    // The LDR with "=" puts the address in R0, and the word at that address then
                    // becomes R2.
                    ctx.R2 = Loads.Word(ctx.R0, 0x20002000u);
                    // STR r7, [sp]
                    Memory.Write32(ctx.R13, ctx.R7);
                    // MOVS r0, #0
                    ctx.R0 = 0x0u;
                    // STR r0, [sp, #0x4]
                    Memory.Write32(ctx.R13 + 4, ctx.R0);
                    // MOVS r0, r5
                    ctx.R0 = ctx.R5;
                    // MOVS r1, r6
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R1 = ctx.R6;
                    // MOVS r3, #0x1
                    ctx.R3 = 0x1u;
                    ctx.N = false;
                    ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // BL LowerDefensiveStat
                    ctx.R14 = 0x8057678u | 1;
                    Funcs.LowerDefensiveStat(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8057678)) return;
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            // MOVS r0, r7
            ctx.R0 = ctx.R7;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = false;
            ctx.V = false;
            // ADD sp, sp, #0x8
            ctx.R13 = ctx.R13 + 0x8u;
            // pop {r4-r7}
            ctx.R4 = Memory.Read32(ctx.R13, 0x47084708u);
            ctx.R5 = Memory.Read32(ctx.R13 + 4, 0x47084708u);
            ctx.R6 = Memory.Read32(ctx.R13 + 8, 0x47084708u);
            ctx.R7 = Memory.Read32(ctx.R13 + 12, 0x47084708u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
            ctx.R13 += 16;
            // pop {r1}
            ctx.R1 = Memory.Read32(ctx.R13, 0u);
            ctx.R13 += 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, ((ctx.R1 & 1) != 0));
            if ((ctx.R1 & ~1u) == cachedLr) return;
            // This is the same into-routine guard, covering 86 bytes from 0x8057636.
            if ((ctx.R1 & ~1u) - 0x8057636 < 86) throw Recomp.JumpError("IronTailMoveAction", 0x8057680, ctx.R1); // Jump into function
            Recomp.IndirectJump(ctx, ctx.R1);
        }
        
        /// <summary>
        /// Increments the word counter at 0x202F21C and uses the new value to pick a word from the
        /// table at 0x8106A54. That word goes to HandleDamagingMove as R3, with the incoming R3
        /// passed on the stack and R0-R2 passed through unchanged. On a nonzero result the routine
        /// returns 1. Otherwise it stores byte 1 at 0x202F220 and returns 0.
        /// </summary>
        public static void sub_805768C(RecompContext ctx) {
            uint cachedLr = ctx.R14 & ~1u;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 4, 5, 3, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint cachedSp = ctx.R13;
            // push {r4-r6,lr}
            Memory.Write32(cachedSp - 16, ctx.R4);
            Memory.Write32(cachedSp - 12, ctx.R5);
            Memory.Write32(cachedSp - 8, ctx.R6);
            Memory.Write32(cachedSp - 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(cachedSp - 16, 4);
            ctx.R13 = cachedSp - 16;
            // SUB sp, sp, #0x4
            ctx.R13 = ctx.R13 - 0x4u;
            // MOVS r5, r3
            ctx.R5 = ctx.R3;
            // MOVS r6, #0
            ctx.R6 = 0x0u;
            // LDR r4, =0x0202F21C
            ctx.R4 = 0x202f21cu;
            // LDR r3, [r4]
            ctx.R3 = Loads.Word(ctx.R4, 0x60236023u);
            // ADD r3, r3, #1
            ctx.R3 = ctx.R3 + 1u;
            // STR r3, [r4]
            Memory.Write32(ctx.R4, ctx.R3);
            // LDR r4, =0x08106A54
            ctx.R4 = 0x8106a54u;
            // LSLS r3, r3, #2
            ctx.R3 = ctx.R3 << 2;
            // ADDS r3, r3, r4
            uint sum = ctx.R3 + ctx.R4;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0u;
            ctx.C = sum < ctx.R3;
            ctx.V = (int)((ctx.R3 ^ sum) & (ctx.R4 ^ sum)) < 0;
            ctx.R3 = sum;
            // LDR r3, [r3]
            ctx.R3 = Loads.Word(ctx.R3, 0xf7fdf7fdu);
            // STR r5, [sp]
            Memory.Write32(ctx.R13, ctx.R5);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // BL HandleDamagingMove
            ctx.R14 = 0x80576AAu | 1;
            Funcs.HandleDamagingMove(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80576AA)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // CMP r0, #0
            ctx.Z = ctx.R0 == 0u;
            // BNE +
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // MOVS r6, #0x1
                ctx.R6 = 0x1u;
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 0, 1);
                // LDR r1, =0x0202F220
                ctx.R1 = 0x202f220u;
                // MOVS r0, #0x1
                ctx.R0 = 0x1u;
                // STRB r0, [r1]
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            // MOVS r0, r6
            ctx.R0 = ctx.R6;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = false;
            ctx.V = false;
            // ADD sp, sp, #0x4
            ctx.R13 = ctx.R13 + 0x4u;
            // pop {r4-r6}
            ctx.R4 = Memory.Read32(ctx.R13, 0x47084708u);
            ctx.R5 = Memory.Read32(ctx.R13 + 4, 0x47084708u);
            ctx.R6 = Memory.Read32(ctx.R13 + 8, 0x47084708u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            ctx.R13 += 12;
            // pop {r1}
            ctx.R1 = Memory.Read32(ctx.R13, 0xb530b530u);
            ctx.R13 += 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, ((ctx.R1 & 1) != 0));
            if ((ctx.R1 & ~1u) == cachedLr) return;
            // This is the into-routine guard for the 66 bytes from 0x805768E.
            if ((ctx.R1 & ~1u) - 0x805768E < 66) throw Recomp.JumpError("sub_805768C", 0x80576CE, ctx.R1); // Jump into function
            Recomp.IndirectJump(ctx, ctx.R1);
        }
        
        /// <summary>
        /// Calls CalculateStatusTurns for the R1 entity with R1 = 0x80F4F28 and R2 = 1, then adds
        /// one to the turn count. It then calls YawnedStatusTarget with the original R0 and R1,
        /// passing that count in R2, so 3 computed turns become 4. The routine returns 1 regardless
        /// of what the callees return.
        /// </summary>
        public static void YawnMoveAction(RecompContext ctx) {
            uint cachedLr = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint cachedSp = ctx.R13;
            // push {r4,r5,lr}
            Memory.Write32(cachedSp - 12, ctx.R4);
            Memory.Write32(cachedSp - 8, ctx.R5);
            Memory.Write32(cachedSp - 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(cachedSp - 12, 3);
            ctx.R13 = cachedSp - 12;
            // MOVS r5, r0
            ctx.R5 = ctx.R0;
            // MOVS r4, r1
            ctx.R4 = ctx.R1;
            // LDR r1, =0x080F4F28
            ctx.R1 = 0x80f4f28u;
            // ADDS r0, r4, #0
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = ctx.R4;
            // MOVS r2, #0x1
            ctx.R2 = 0x1u;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // BL CalculateStatusTurns
            ctx.R14 = 0x80576E0u | 1;
            Funcs.CalculateStatusTurns(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80576E0)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // ADDS r2, r0, #1
            ctx.R2 = ctx.R0;
            ctx.R2 = ctx.R2 + 1u;
            // MOVS r0, r5
            ctx.R0 = ctx.R5;
            // MOVS r1, r4
            ctx.R1 = ctx.R4;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0u;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // BL YawnedStatusTarget
            ctx.R14 = 0x80576ECu | 1;
            Funcs.YawnedStatusTarget(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80576EC)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // MOVS r0, #0x1
            ctx.R0 = 0x1u;
            ctx.N = false;
            ctx.Z = false;
            // pop {r4,r5}
            ctx.R4 = Memory.Read32(ctx.R13, 0x47084708u);
            ctx.R5 = Memory.Read32(ctx.R13 + 4, 0x47084708u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
            ctx.R13 += 8;
            // pop {r1}
            ctx.R1 = Memory.Read32(ctx.R13, 0x4f284f28u);
            ctx.R13 += 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, ((ctx.R1 & 1) != 0));
            if ((ctx.R1 & ~1u) == cachedLr) return;
            // This is the into-routine guard for the 38 bytes from 0x80576D2.
            if ((ctx.R1 & ~1u) - 0x80576D2 < 38) throw Recomp.JumpError("YawnMoveAction", 0x80576F2, ctx.R1); // Jump into function
            Recomp.IndirectJump(ctx, ctx.R1);
        }
        
        /// <summary>
        /// If EntityIsValid's low byte is nonzero, the routine walks four 8-byte records starting
        /// at offset 0x118 of the structure pointed to by the entity's word at +0x70. For a record
        /// whose first byte has bit 0 set, it clears bit 4 of the second byte and then bit 3. When
        /// bit 3 was set and the low byte of the incoming R1 is nonzero, it lowers the counter byte
        /// at +4 once, or twice if bit 4 was also set, stopping at zero.
        /// </summary>
        public static void sub_8057588(RecompContext ctx) {
            uint cachedLr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint cachedSp = ctx.R13;
            // push {r4-r6,lr}
            Memory.Write32(cachedSp - 16, ctx.R4);
            Memory.Write32(cachedSp - 12, ctx.R5);
            Memory.Write32(cachedSp - 8, ctx.R6);
            Memory.Write32(cachedSp - 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(cachedSp - 16, 4);
            ctx.R13 = cachedSp - 16;
            // ADDS r4, r0, #0
            ctx.V = false;
            ctx.R4 = ctx.R0;
            // LSLS r1, r1, #24
            ctx.R1 = ctx.R1 << 24;
            // LSRS r6, r1, #24
            ctx.R6 = ctx.R1 >> 24;
            ctx.N = (int)ctx.R6 < 0;
            ctx.Z = ctx.R6 == 0u;
            ctx.C = (ctx.R1 & 0x800000u) != 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // BL EntityIsValid
            ctx.R14 = 0x8057594u | 1;
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8057594)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // LSLS r0, r0, #24
            ctx.R0 = ctx.R0 << 24;
            // CMP r0, #0
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            // Comparing with zero always sets C and clears V.
            ctx.C = true;
            ctx.V = false;
            // BEQ +
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                // LDR r5, [r4, #0x70]
                ctx.R5 = Loads.Word(ctx.R4 + 0x70u, 0x00d800d8u);
                // MOVS r3, #0
                ctx.R3 = 0x0u;
                // R3 is the record index on entry to each pass, and R4 carries index + 1 because
                // R3 is reused inside.
                while (true) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(9, 0, 1, 0, 1);
                    // Events are checked on each pass, so the scheduler stays serviced during the
                    // loop.
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    // LSLS r0, r3, #3
                    ctx.R0 = ctx.R3 << 3;
                    // MOVS r1, #0x8c
                    ctx.R1 = 0x8cu;
                    // LSLS r1, r1, #1
                    ctx.R1 = ctx.R1 << 1;
                    // ADDS r0, r0, r1
                    ctx.R0 = ctx.R0 + ctx.R1;
                    // ADDS r2, r5, r0
                    ctx.R2 = ctx.R5 + ctx.R0;
                    // LDRB r1, [r2]
                    ctx.R1 = Memory.Read8(ctx.R2, 0x40084008u);
                    // MOVS r0, #0x1
                    ctx.R0 = 0x1u;
                    // ANDS r0, r1
                    ctx.R0 = ctx.R0 & ctx.R1;
                    // ADDS r4, r3, #1
                    ctx.R4 = ctx.R3 + 1u;
                    ctx.Z = ctx.R0 == 0u;
                    // BEQ +
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                        // MOVS r3, #0x1
                        ctx.R3 = 0x1u;
                        // LDRB r1, [r2, #0x1]
                        ctx.R1 = Memory.Read8(ctx.R2 + 1, 0x40084008u);
                        // MOVS r0, #0x10
                        ctx.R0 = 0x10u;
                        // ANDS r0, r1
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = ctx.R0 == 0u;
                        // BEQ +
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                            // MOVS r0, #0xef
                            ctx.R0 = 0xefu;
                            // ANDS r0, r1
                            ctx.R0 = ctx.R0 & ctx.R1;
                            // STRB r0, [r2, #0x1]
                            Memory.Write8(ctx.R2 + 1, (byte)ctx.R0);
                            // MOVS r3, #0x2
                            ctx.R3 = 0x2u;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // LDRB r1, [r2, #0x1]
                        ctx.R1 = Memory.Read8(ctx.R2 + 1, 0x40084008u);
                        // MOVS r0, #0x8
                        ctx.R0 = 0x8u;
                        // ANDS r0, r1
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = ctx.R0 == 0u;
                        // BEQ +
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                            // MOVS r0, #0xf7
                            ctx.R0 = 0xf7u;
                            // ANDS r0, r1
                            ctx.R0 = ctx.R0 & ctx.R1;
                            // STRB r0, [r2, #0x1]
                            Memory.Write8(ctx.R2 + 1, (byte)ctx.R0);
                            // CMP r6, #0
                            ctx.Z = ctx.R6 == 0u;
                            // BEQ +
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                // CMP r3, #0
                                ctx.Z = ctx.R3 == 0u;
                                // BEQ +
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    // MOVS r1, r3
                                    ctx.R1 = ctx.R3;
                                    // R1 counts the remaining decrements and ends the loop when it
                                    // reaches zero.
                                    while (true) {
                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                                        // LDRB r0, [r2, #0x4]
                                        ctx.R0 = Memory.Read8(ctx.R2 + 4, 0xd001d001u);
                                        // CMP r0, #0
                                        ctx.Z = ctx.R0 == 0u;
                                        // BEQ +
                                        if (ctx.Z) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            // SUBS r0, r0, #1
                                            ctx.R0 = ctx.R0 - 0x1u;
                                            // STRB r0, [r2, #0x4]
                                            Memory.Write8(ctx.R2 + 4, (byte)ctx.R0);
                                        }
                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                        // SUB r1, r1, #1
                                        ctx.R1 = ctx.R1 - 0x1u;
                                        // CMP r1, #0
                                        ctx.Z = ctx.R1 == 0u;
                                        // BEQ +
                                        if (ctx.Z) break;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                }
                            }
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // MOVS r3, r4
                    ctx.R3 = ctx.R4;
                    // CMP r3, #0x3
                    uint difference = ctx.R3 - 0x3u;
                    ctx.N = (int)difference < 0;
                    ctx.Z = difference == 0u;
                    ctx.C = ctx.R3 >= 0x3u;
                    ctx.V = (int)((ctx.R3 ^ 0x3u) & (ctx.R3 ^ difference)) < 0;
                    // The loop exits on signed greater-than, so indices 0 through 3 are processed,
                    // four records in all, and the pass that makes R3 equal 4 ends the loop.
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // pop {r4-r6}
            ctx.R4 = Memory.Read32(ctx.R13, 0x47004700u);
            ctx.R5 = Memory.Read32(ctx.R13 + 4, 0x47004700u);
            ctx.R6 = Memory.Read32(ctx.R13 + 8, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            ctx.R13 += 12;
            // pop {r0}
            ctx.R0 = Memory.Read32(ctx.R13, 0u);
            ctx.R13 += 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, ((ctx.R0 & 1) != 0));
            if ((ctx.R0 & ~1u) == cachedLr) return;
            // This is the into-routine guard for the 116 bytes from 0x805758A.
            if ((ctx.R0 & ~1u) - 0x805758A < 116) throw Recomp.JumpError("sub_8057588", 0x80575FC, ctx.R0); // Jump into function
            Recomp.IndirectJump(ctx, ctx.R0);
        }
    }
}
