/*
 * Chooses a pair of ROM table addresses from the results of guest routines and then calls
 * SetMenuItems with them. If sub_8011C34 returns 0xFFFFFFFF, one fixed pair is used. Otherwise
 * CountMailType with R0 = 1, and when that returns zero a second CountMailType with R0 = 7, picks
 * one of three branches, and the low byte of sub_803D0D8's result picks between two pairs inside
 * each branch. LoadMainMenuItemArgs fills R0 to R3 from the pointer at 0x0203B34C and the chosen
 * pair. StoreMainMenuItemArgs must follow it, writing four stack arguments into a 16-byte area
 * reserved below the saved registers.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void SetMainMenuItems(RecompContext ctx) {
            // Entry LR without the Thumb bit, checked against the popped return address at the
            // end.
            uint savedLr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            {
                uint stackSlot;
                // Pushes R4 and LR as an 8-byte frame.
                stackSlot = ctx.R13 - 8;
                Memory.Write32(stackSlot, ctx.R4);
                Memory.Write32(stackSlot + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(stackSlot, 2);
                ctx.R13 = ctx.R13 - 8;
            }
            // Two 8-byte drops reserve 16 bytes at SP for the four stack arguments that
            // StoreMainMenuItemArgs writes at SP+0 to SP+12; the epilogue discards them with a
            // single +16.
            ctx.R13 = ctx.R13 - 8;
            ctx.R13 = ctx.R13 - 8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08036295;
            Funcs.sub_8011C34(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08036294)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R1 = 1;
            // R1 = 0 - 1 = 0xFFFFFFFF, so the compare sets Z only when sub_8011C34 returned -1.
            // That case takes the else branch with the fixed pair 0x080E59E0 and 0x080E59F8.
            ctx.R1 = 0u - ctx.R1;
            {
                uint a = ctx.R0;
                uint b2 = ctx.R1;
                uint c = a - b2;
                ctx.Z = (c == 0u);
                ctx.C = (a >= b2);
                ctx.V = ((int)((a ^ b2) & (a ^ c)) < 0);
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 0x00000001u;
                ctx.N = ((int)ctx.R0 < 0);
                ctx.Z = (ctx.R0 == 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080362A5;
                // CountMailType is called with R0 = 1. A nonzero result goes straight to the
                // sub_803D0D8 test, and zero falls through to a second count with R0 = 7.
                Funcs.CountMailType(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080362A4)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint a = ctx.R0;
                    uint b2 = 0u;
                    uint c = a - b2;
                    ctx.N = ((int)c < 0);
                    ctx.Z = (c == 0u);
                    ctx.C = (a >= b2);
                    ctx.V = ((int)((a ^ b2) & (a ^ c)) < 0);
                }
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08036349;
                    Funcs.sub_803D0D8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08036348)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Shifting left by 24 keeps only the low byte of the result, so Z means that
                    // byte is zero. For example, 0x00000100 sets Z and 0x00000001 clears it.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.Z = (ctx.R0 == 0u);
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 3, 1, 2, 2);
                        LoadMainMenuItemArgs(ctx, 0x080E5B34u, 0x080E5B4Cu);
                    } else {
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 3, 2, 2, 2);
                        // Every nonzero-byte case passes 0x080E5A78 in R3; only the R2 table
                        // differs between those branches.
                        LoadMainMenuItemArgs(ctx, 0x080E5A78u, 0x080E5B8Cu);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 0x00000007u;
                    ctx.N = ((int)ctx.R0 < 0);
                    ctx.Z = (ctx.R0 == 0u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080362AF;
                    Funcs.CountMailType(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080362AE)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint a = ctx.R0;
                        uint b2 = 0u;
                        uint c = a - b2;
                        ctx.N = ((int)c < 0);
                        ctx.Z = (c == 0u);
                        ctx.C = (a >= b2);
                        ctx.V = ((int)((a ^ b2) & (a ^ c)) < 0);
                    }
                    // Taken when the count with R0 = 7 is also zero, so both counts returned zero.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08036301;
                        Funcs.sub_803D0D8(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08036300)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.Z = (ctx.R0 == 0u);
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 3, 2, 2, 2);
                            LoadMainMenuItemArgs(ctx, 0x080E5A60u, 0x080E5A90u);
                        } else {
                            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 3, 2, 2, 2);
                            LoadMainMenuItemArgs(ctx, 0x080E5A78u, 0x080E5AFCu);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // Reached when the first count was zero but the count with R0 = 7 was not.
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080362B7;
                        Funcs.sub_803D0D8(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080362B6)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.Z = (ctx.R0 == 0u);
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 3, 2, 2, 2);
                            LoadMainMenuItemArgs(ctx, 0x080E5BC4u, 0x080E5BDCu);
                        } else {
                            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 3, 2, 2, 2);
                            LoadMainMenuItemArgs(ctx, 0x080E5A78u, 0x080E5C18u);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 3, 2, 4, 0);
                // Must run after LoadMainMenuItemArgs, because it spills that helper's R2 to SP+0
                // before R2 is zeroed for the call.
                StoreMainMenuItemArgs(ctx);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08036391;
                Funcs.SetMenuItems(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08036390)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(9, 5, 3, 7, 2);
                LoadMainMenuItemArgs(ctx, 0x080E59E0u, 0x080E59F8u);
                StoreMainMenuItemArgs(ctx);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080363C9;
                Funcs.SetMenuItems(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080363C8)) return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            {
                uint frameAddr;
                // Drops the 16-byte argument area and restores R4, then pops the saved LR into R0.
                // On return R0 therefore holds the return address, not a result.
                frameAddr = ctx.R13 + 16;
                ctx.R13 = frameAddr;
                ctx.R4 = Memory.Read32(frameAddr, 0x47004700u);
                frameAddr = ctx.R13 + 4;
                ctx.R13 = frameAddr;
                ctx.R0 = Memory.Read32(frameAddr, 0xB34CB34Cu);
                ctx.R13 = frameAddr + 4;
            }
            // Same return check as the other epilogues, over the range starting at 0x0803628E and
            // spanning 338 bytes.
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            if ((target & ~1u) != savedLr) {
                if ((target & ~1u) - (0x08036296u - 8u) < 338) throw Recomp.JumpError("SetMainMenuItems", 0x080363CEu, target);
                Recomp.IndirectJump(ctx, target);
            }
            return;
        }

        /// <summary>
        /// Loads the pointer stored at 0x0203B34C and sets R0 = pointer + 4 and R1 = pointer + 324
        /// (0xA2 &lt;&lt; 1), with C and V taken from that add. It then puts the two table
        /// addresses in R3 and R2, replacing the temporary 324. For a pointer of 0x02001000, R0
        /// becomes 0x02001004 and R1 becomes 0x02001144.
        /// </summary>
        private static void LoadMainMenuItemArgs(RecompContext ctx, uint r3, uint r2) {
            ctx.R0 = 0x0203B34Cu;
            ctx.R1 = Loads.Word(ctx.R0, 0x22A222A2u);
            ctx.R0 = ctx.R1 + 0x00000004u;
            ctx.R2 = 0x000000A2u;
            ctx.R2 = ctx.R2 << 1;
            {
                uint a = ctx.R1;
                uint b2 = ctx.R2;
                uint c = a + b2;
                ctx.C = (c < a);
                ctx.V = ((int)((a ^ c) & (b2 ^ c)) < 0);
                ctx.R1 = c;
            }
            ctx.R3 = r3;
            ctx.R2 = r2;
        }

        /// <summary>
        /// Writes the stack arguments for SetMenuItems into the reserved area: R2 from
        /// LoadMainMenuItemArgs at SP+0, 1 at SP+4, the word read from 0x0203B350 at SP+8 and 1 at
        /// SP+12. R2 is then set to 0 with N and Z updated, and R4 is left at 1, which the caller's
        /// epilogue restores. R3 is untouched and still carries the first table address.
        /// </summary>
        private static void StoreMainMenuItemArgs(RecompContext ctx) {
            Memory.Write32(ctx.R13, ctx.R2);
            ctx.R4 = 0x00000001u;
            Memory.Write32(ctx.R13 + 4, ctx.R4);
            ctx.R2 = 0x0203B350u;
            ctx.R2 = Loads.Word(ctx.R2, 0x94039403u);
            Memory.Write32(ctx.R13 + 8, ctx.R2);
            Memory.Write32(ctx.R13 + 12, ctx.R4);
            {
                uint a = 0u;
                ctx.N = ((int)a < 0);
                ctx.Z = (a == 0u);
                ctx.R2 = a;
            }
        }
    }
}
