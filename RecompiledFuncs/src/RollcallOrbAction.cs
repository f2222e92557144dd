/*
 * Walks one of two fixed lists of entity slots and warps each eligible entry through WarpTarget.
 * It returns 1 in R0 if any warp happened, or 0 otherwise. R5 holds the acting entity from R0, R9
 * holds the caller's R1, R8 holds the result flag, and R6/R7 walk the list as a pointer and a
 * remaining count. A byte reached through the word at R5+0x70 selects the list: nonzero picks 16
 * slots at offset 0x1358C and zero picks 4 slots at 0x1357C, both from the base pointer stored at
 * 0x203B418. When nothing was warped, a message is shown through
 * TryDisplayDungeonLoggableMessage3_Async.
 */
using AGBModern;
using LibRecomp;
using System.Runtime.Intrinsics.X86;

namespace RecompiledFuncs
{
    public static partial class Funcs {
        public static partial class Original {
            public static void RollcallOrbAction(RecompContext ctx)
            {
                // Entry return address with bit 0 cleared, compared at the end to spot a normal
                // return.
                uint r70 = ctx.R14 & 0xFFFFFFFE;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 3, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint r71 = ctx.R13;
                uint r72 = r71 - 20;
                Memory.Write32(r72, ctx.R4);
                Memory.Write32(r72 + 4, ctx.R5);
                Memory.Write32(r72 + 8, ctx.R6);
                Memory.Write32(r72 + 12, ctx.R7);
                // R4–R7 and the return address are saved first, then R8 and R9 through R6 and R7,
                // so the epilogue can restore both groups.
                Memory.Write32(r72 + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r72, 5);
                ctx.R13 = r71 - 20;
                ctx.R7 = ctx.R9;
                ctx.R6 = ctx.R8;
                uint r75 = ctx.R13;
                uint r76 = r75 - 8;
                Memory.Write32(r76, ctx.R6);
                Memory.Write32(r76 + 4, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r76, 2);
                ctx.R13 = r75 - 8;
                ctx.R5 = ctx.R0;
                ctx.R9 = ctx.R1;
                ctx.R0 = 0;
                // The result flag starts cleared; only a completed WarpTarget call sets it.
                ctx.R8 = ctx.R0;
                ctx.R0 = Loads.Word(ctx.R5 + 0x70, 0x28002800);
                // Reads the byte at offset 6 of the structure that the word at R5+0x70 points to.
                // Only whether it is zero matters: that alone chooses the list.
                ctx.R0 = Memory.Read8(ctx.R0 + 6, 0xD009D009);
                uint r78 = ctx.R0;
                ctx.Z = r78 == 0;
                if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0x80E0244;}
                else { Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 1, 2, 1);
                }
                ctx.R0 = 0x203B418;
                ctx.R0 = Loads.Word(ctx.R0, 0x18401840);
                ctx.R1 = 0x1358C;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = 0x10;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // This path jumps past the empty-count check, since its count is always 16.
                goto L_0x80E02B8;
L_0x80E0244:
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 1, 2, 1);
                ctx.R0 = 0x203B418;
                ctx.R0 = Loads.Word(ctx.R0, 0x18401840);
                ctx.R1 = 0x1357C;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = 4;
                uint r87 = ctx.R1;
                // R1 was just set to 4, so this zero test never branches and the loop always runs.
                ctx.Z = r87 == 0;
                if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0x80E02FC;}
L_0x80E02B8:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R6 = ctx.R0;
                ctx.R7 = ctx.R1;
L_0x80E02BE:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // Pending events are checked on every iteration, not only at entry.
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R4 = Loads.Word(ctx.R6, 0xF7DAB7E9);
                uint r89 = ctx.R4;
                uint r91 = 0;
                uint r90 = r89 + r91;
                ctx.N = (int)(r90) < 0;
                ctx.Z = r90 == 0;
                ctx.C = r90 < r89;
                ctx.V = (int)((r89 ^ r90) & (r91 ^ r90)) < 0;
                // The slot's entity is passed in R0; adding zero only sets the flags.
                ctx.R0 = r90;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805C0C6 | 1;
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805C0C6))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the result counts: shifting left by 24 discards the upper
                // bits before the zero test.
                ctx.R0 = ctx.R0 << 24;
                uint r96 = ctx.R0;
                ctx.Z = r96 == 0;
                if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0x80E02F4;}
                else { Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                }
                // The acting entity itself is skipped even if it appears in the list.
                uint r99 = ctx.R5 - ctx.R4;
                ctx.Z = r99 == 0;
                if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0x80E02F4;}
                else { Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                }
                ctx.R0 = ctx.R5;
                uint r101 = ctx.R4;
                uint r103 = 0;
                uint r102 = r101 + r103;
                ctx.C = r102 < r101;
                ctx.V = (int)((r101 ^ r102) & (r103 ^ r102)) < 0;
                ctx.R1 = r102;
                ctx.R2 = 1;
                uint r105 = 0;
                ctx.N = (int)(r105) < 0;
                ctx.Z = r105 == 0;
                ctx.R3 = r105;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805C0DC | 1;
                // Called with R0 = acting entity, R1 = slot entity, R2 = 1 and R3 = 0. A nonzero
                // low byte in the result skips the slot.
                Funcs.GetTreatmentBetweenMonsters(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805C0DC))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint r111 = ctx.R0;
                ctx.Z = r111 == 0;
                if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0x80E02F4;}
                else { Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                }
                ctx.R0 = ctx.R5;
                ctx.R1 = ctx.R4;
                ctx.R2 = 2;
                uint r114 = ctx.R5;
                uint r116 = 0x4;
                uint r115 = r114 + r116;
                ctx.N = (int)(r115) < 0;
                ctx.Z = r115 == 0;
                ctx.C = r115 < r114;
                ctx.V = (int)((r114 ^ r115) & (r116 ^ r115)) < 0;
                ctx.R3 = r115;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805C0EE | 1;
                // Warps the slot entity with R2 = 2 and R3 pointing four bytes into the acting
                // entity's structure.
                Funcs.WarpTarget(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805C0EE))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 1;
                ctx.R8 = ctx.R0;
L_0x80E02F4:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R6 = ctx.R6 + 4;
                // The pointer steps one word per slot and the loop ends when the count reaches
                // zero. For example, with 16 slots it reads the words at base through base+60.
                ctx.R7 = ctx.R7 - 1;
                uint r122 = ctx.R7;
                ctx.Z = r122 == 0;
                if (ctx.Z) { goto L_0x80E02FC; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0x80E02BE;
L_0x80E02FC:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = ctx.R8;
                uint r124 = ctx.R1;
                uint r126 = 0;
                uint r125 = r124 - r126;
                ctx.N = (int)(r125) < 0;
                ctx.Z = r125 == 0;
                ctx.C = r124 >= r126;
                ctx.V = (int)((r124 ^ r126) & (r124 ^ r125)) < 0;
                // A nonzero flag means at least one warp happened, and the message call is
                // skipped.
                if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0x80E0324;}
                else { Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                }
                ctx.R0 = 0x81004F0;
                // The message argument in R2 is the word read from that fixed address. R0 is the
                // acting entity and R1 is the caller's original second argument.
                ctx.R2 = Loads.Word(ctx.R0, 0x46494649);
                uint r131 = ctx.R5;
                uint r133 = 0;
                uint r132 = r131 + r133;
                ctx.N = (int)(r132) < 0;
                ctx.Z = r132 == 0;
                ctx.C = r132 < r131;
                ctx.V = (int)((r131 ^ r132) & (r133 ^ r132)) < 0;
                ctx.R0 = r132;
                ctx.R1 = ctx.R9;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805C10C | 1;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805C10C))
                    return;
L_0x80E0324:
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
                // The result flag becomes the return value before the registers are restored.
                ctx.R0 = ctx.R8;
                uint r135 = ctx.R13;
                uint r136 = r135;
                // Pops the R8/R9 block through R3/R4 first, mirroring the push order.
                ctx.R3 = Memory.Read32(r136, 0x46A146A1);
                ctx.R4 = Memory.Read32(r136 + 4, 0x46A146A1);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r136, 2);
                ctx.R13 = r135 + 8;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                uint r140 = ctx.R13;
                uint r141 = r140;
                ctx.R4 = Memory.Read32(r141, 0x47084708);
                ctx.R5 = Memory.Read32(r141 + 4, 0x47084708);
                ctx.R6 = Memory.Read32(r141 + 8, 0x47084708);
                ctx.R7 = Memory.Read32(r141 + 12, 0x47084708);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r141, 4);
                ctx.R13 = r140 + 16;
                uint r148 = ctx.R13;
                uint r149 = r148;
                ctx.R1 = ((Memory.Read32(r149)));
                ctx.R13 = r148 + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
                // If the popped address matches the one saved at entry, the method simply returns
                // to its C# caller.
                if ((ctx.R1 & 0xFFFFFFFE) == r70) { /*tail*/return; }
                // A popped address inside this method's own span throws a jump error instead of
                // being dispatched.
                if ((ctx.R1 & 0xFFFFFFFE) >= 0x805C082 && (ctx.R1 & 0xFFFFFFFE) <= 0x805C127) throw Recomp.JumpError("RollcallOrbAction", 0x805C118, ctx.R1);
                Recomp.IndirectJump(ctx, ctx.R1);
            }
        }
    }
}
