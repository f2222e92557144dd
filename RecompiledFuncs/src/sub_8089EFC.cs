using AGBModern;
using LibRecomp;
using System.Numerics;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using static AGBModern.Memory;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// R4 and R5 are pushed on entry and restored before the return, so they can carry the
        /// leader and the entity across the nested calls without changing the caller's values.
        /// </summary>
        public static void sub_8089EFC(RecompContext ctx)
        {
            // Bit 0 of R14 marks Thumb state, so it is cleared here and the popped address is
            // cleared the same way before the final comparison; an R14 of 0x08001235 gives
            // 0x08001234.
            uint returnTarget = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            // Pending scheduler events run before the push, so handlers see the registers exactly
            // as the caller left them.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            // Push of R4, R5 and R14: the block starts 12 bytes below SP and the words go to
            // ascending addresses, so R4 is lowest and the saved R14 sits at the old SP minus 4.
            uint addr = sp + (unchecked((uint)(-12)));
            Write32(addr + 0x00, ctx.R4);
            Write32(addr + 0x04, ctx.R5);
            Write32(addr + 0x08, ctx.R14);
            // The three stores hit consecutive words, so the count is reduced by the
            // SequentialSaving amount instead of charging each word as a separate access.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
            // SP is lowered only after all three writes; the pops at the end read from this same
            // base.
            ctx.R13 = sp + (unchecked((uint)(-12)));
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets an odd return address with bit 0 marking Thumb; TryResumeAt below uses the
            // same address with bit 0 clear, 0x08089F03 versus 0x08089F02.
            ctx.R14 = 0x08089F03;
            Funcs.CutsceneGetLeader(ctx);
            // If an unwind is in progress and execution cannot resume at this call site, the
            // routine returns without touching more state, so the unwind can carry on through its
            // callers.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089F02))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Register move written as an add of zero: it clears C because the sum never wraps
            // below R0, and clears V because R0 ^ result is 0; N and Z are left alone.
            uint op18 = unchecked((uint)(((int)(ctx.R0)) + ((int)(0))));
            ctx.C = op18 < ctx.R0;
            ctx.V = ((((int)(ctx.R0 ^ op18)) & unchecked((int)(0 ^ op18))) < 0);
            ctx.R5 = op18;
            // Move of an immediate updates only N and Z; 19 leaves both false.
            uint op21 = unchecked((uint)(19));
            ctx.N = (((int)(op21)) < 0);
            ctx.Z = op21 == 0;
            ctx.R0 = op21;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089F0B;
            // The entity returned for behavior 19 is moved to R4 and later becomes the first
            // argument of SetFacingDirection.
            Funcs.GetEntityFromMonsterBehavior(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089F0A))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            uint op27 = unchecked((uint)(((int)(ctx.R0)) + ((int)(0))));
            ctx.C = op27 < ctx.R0;
            ctx.V = ((((int)(ctx.R0 ^ op27)) & unchecked((int)(0 ^ op27))) < 0);
            ctx.R4 = op27;
            // 114 is the only argument set up for DungeonStartNewBGM.
            uint op30 = unchecked((uint)(114));
            ctx.N = (((int)(op30)) < 0);
            ctx.Z = op30 == 0;
            ctx.R0 = op30;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089F13;
            Funcs.DungeonStartNewBGM(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089F12))
            {
                return;
            }
            // No register changes between these two fetch charges, so sub_80854D4 receives
            // whatever R0 DungeonStartNewBGM left.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089F17;
            Funcs.sub_80854D4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089F16))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // sub_8085930 is called with R0 = 4.
            uint op35 = unchecked((uint)(4));
            ctx.N = (((int)(op35)) < 0);
            ctx.Z = op35 == 0;
            ctx.R0 = op35;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089F1D;
            Funcs.sub_8085930(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089F1C))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // SetFacingDirection gets the entity saved in R4 as R0 and 0 as R1; the add of zero
            // again clears C and V.
            uint op37 = unchecked((uint)(((int)(ctx.R4)) + ((int)(0))));
            ctx.C = op37 < ctx.R4;
            ctx.V = ((((int)(ctx.R4 ^ op37)) & unchecked((int)(0 ^ op37))) < 0);
            ctx.R0 = op37;
            uint op38 = unchecked((uint)(0));
            ctx.N = (((int)(op38)) < 0);
            ctx.Z = op38 == 0;
            ctx.R1 = op38;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089F25;
            Funcs.SetFacingDirection(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089F24))
            {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 3, 0, 2);
            // R0 and R1 become the signed halfwords at leader+4 and leader+6, the two arguments to
            // sub_8085860, and R2 keeps 6; sign extension turns a stored 0xFFFE into 0xFFFFFFFE
            // (-2).
            ctx.R1 = 4;
            ctx.R0 = SignedHalfword(ctx.R5 + ctx.R1, 0x5EA95EA9);
            uint op42 = unchecked((uint)(6));
            ctx.N = (((int)(op42)) < 0);
            ctx.Z = op42 == 0;
            ctx.R2 = op42;
            ctx.R1 = SignedHalfword(ctx.R5 + ctx.R2, 0xFC98FC98);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089F31;
            Funcs.sub_8085860(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089F30))
            {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            // R0 points at the buffer at 0x0202E038 and R1 = 134 << 1 = 268; C takes bit 31 of
            // 134, which is 0.
            ctx.R0 = 0x0202E038;
            ctx.R1 = 134;
            uint op51 = unchecked(ctx.R1 << 1);
            ctx.N = (((int)(op51)) < 0);
            ctx.Z = op51 == 0;
            ctx.C = (ctx.R1 & 0x80000000) != 0 ? true : false;
            ctx.R1 = op51;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089F3B;
            Funcs.CopyMonsterNameToBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089F3A))
            {
                return;
            }
            // Pops R4 and R5 from the two lowest words of the pushed block, restoring the caller's
            // values, and reduces the count for the two sequential reads.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint pop55 = ctx.R13;
            uint addr56 = pop55 + 0;
            ctx.R4 = Read32(addr56, 0x47004700);
            ctx.R5 = Read32(addr56 + 0x4, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr56, 2);
            ctx.R13 = pop55 + 8;
            // The saved R14 is popped into R0 rather than straight into PC, and SP ends 12 bytes
            // above its lowered value, back at its value on entry.
            uint op57 = unchecked(ctx.R13 + 0x0);
            uint addr58 = op57 + 0;
            ctx.R0 = Read32(addr58, 0xE038E038);
            ctx.R13 = op57 + 0x4;
            // The jump cost depends on the target and on whether bit 0 selects Thumb.
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
            // The usual case, a return to the address that was in R14 on entry, just returns to
            // the host caller.
            if ((ctx.R0 & ~1u) != returnTarget)
            {
                // Unsigned subtraction folds both bounds into one test: targets from 0x8089EFE to
                // 0x8089F43 give 0 to 0x45 and raise JumpError, and a target below the start wraps
                // (0x8089EF0 gives 0xFFFFFFF2) and goes to IndirectJump.
                if ((ctx.R0 & ~1u) - 0x8089EFEu < 0x46u)
                {
                    throw Recomp.JumpError(nameof(sub_8089EFC), 0x08089F3E, ctx.R0);
                }
                else
                {
                    // Any other target is dispatched dynamically, with the stack already back at
                    // its entry level.
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }
        }
        /// <summary>
        /// Runs the same steps as sub_8089EFC, with its own call-site addresses and address range;
        /// the only other difference is the second argument of the second SignedHalfword load.
        /// </summary>
        public static void sub_8089F44(RecompContext ctx)
        {
            uint returnTarget = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            uint addr = sp + (unchecked((uint)(-12)));
            Write32(addr + 0x00, ctx.R4);
            Write32(addr + 0x04, ctx.R5);
            // The saved R14 goes in the highest of the three words, the one the final pop reads
            // back.
            Write32(addr + 0x08, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
            ctx.R13 = sp + (unchecked((uint)(-12)));
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089F4B;
            Funcs.CutsceneGetLeader(ctx);
            // Each TryResumeAt address is the R14 value set just before it, minus one.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089F4A))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            uint op18 = unchecked((uint)(((int)(ctx.R0)) + ((int)(0))));
            ctx.C = op18 < ctx.R0;
            ctx.V = ((((int)(ctx.R0 ^ op18)) & unchecked((int)(0 ^ op18))) < 0);
            // R5 keeps the leader for the halfword loads at offsets 4 and 6.
            ctx.R5 = op18;
            uint op21 = unchecked((uint)(19));
            ctx.N = (((int)(op21)) < 0);
            ctx.Z = op21 == 0;
            ctx.R0 = op21;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089F53;
            Funcs.GetEntityFromMonsterBehavior(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089F52))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            uint op27 = unchecked((uint)(((int)(ctx.R0)) + ((int)(0))));
            ctx.C = op27 < ctx.R0;
            ctx.V = ((((int)(ctx.R0 ^ op27)) & unchecked((int)(0 ^ op27))) < 0);
            // R4 keeps the entity that SetFacingDirection receives later.
            ctx.R4 = op27;
            uint op30 = unchecked((uint)(114));
            ctx.N = (((int)(op30)) < 0);
            ctx.Z = op30 == 0;
            ctx.R0 = op30;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089F5B;
            Funcs.DungeonStartNewBGM(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089F5A))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089F5F;
            Funcs.sub_80854D4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089F5E))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint op35 = unchecked((uint)(4));
            ctx.N = (((int)(op35)) < 0);
            ctx.Z = op35 == 0;
            ctx.R0 = op35;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089F65;
            Funcs.sub_8085930(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089F64))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            uint op37 = unchecked((uint)(((int)(ctx.R4)) + ((int)(0))));
            ctx.C = op37 < ctx.R4;
            ctx.V = ((((int)(ctx.R4 ^ op37)) & unchecked((int)(0 ^ op37))) < 0);
            ctx.R0 = op37;
            uint op38 = unchecked((uint)(0));
            ctx.N = (((int)(op38)) < 0);
            ctx.Z = op38 == 0;
            ctx.R1 = op38;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089F6D;
            Funcs.SetFacingDirection(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089F6C))
            {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 3, 0, 2);
            ctx.R1 = 4;
            // Signed halfwords from leader+4 and leader+6 go to sub_8085860 in R0 and R1, with R2
            // holding 6.
            ctx.R0 = SignedHalfword(ctx.R5 + ctx.R1, 0x5EA95EA9);
            uint op42 = unchecked((uint)(6));
            ctx.N = (((int)(op42)) < 0);
            ctx.Z = op42 == 0;
            ctx.R2 = op42;
            ctx.R1 = SignedHalfword(ctx.R5 + ctx.R2, 0xFC74FC74);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089F79;
            Funcs.sub_8085860(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089F78))
            {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            // Same name copy as in sub_8089EFC: buffer 0x0202E038 and R1 = 268.
            ctx.R0 = 0x0202E038;
            ctx.R1 = 134;
            uint op51 = unchecked(ctx.R1 << 1);
            ctx.N = (((int)(op51)) < 0);
            ctx.Z = op51 == 0;
            ctx.C = (ctx.R1 & 0x80000000) != 0 ? true : false;
            ctx.R1 = op51;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089F83;
            Funcs.CopyMonsterNameToBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089F82))
            {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint pop55 = ctx.R13;
            uint addr56 = pop55 + 0;
            // R4 and R5 are restored before the return address is read, so JumpError and
            // IndirectJump see the caller's values in them.
            ctx.R4 = Read32(addr56, 0x47004700);
            ctx.R5 = Read32(addr56 + 0x4, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr56, 2);
            ctx.R13 = pop55 + 8;
            uint op57 = unchecked(ctx.R13 + 0x0);
            uint addr58 = op57 + 0;
            ctx.R0 = Read32(addr58, 0xE038E038);
            ctx.R13 = op57 + 0x4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
            if ((ctx.R0 & ~1u) != returnTarget)
            {
                // The self-range check spans 0x8089F46 through 0x8089F8B, 0x46 bytes.
                if ((ctx.R0 & ~1u) - 0x8089F46u < 0x46u)
                {
                    throw Recomp.JumpError(nameof(sub_8089F44), 0x08089F86, ctx.R0);
                }
                else
                {
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }
        }
        /// <summary>
        /// Shares the opening and closing of sub_8089EFC but adds a branch on HasRecruitedMon after
        /// sub_8085930; both branches rejoin at the halfword loads.
        /// </summary>
        public static void sub_8089F8C(RecompContext ctx)
        {
            uint returnTarget = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            uint addr = sp + (unchecked((uint)(-12)));
            Write32(addr + 0x00, ctx.R4);
            Write32(addr + 0x04, ctx.R5);
            Write32(addr + 0x08, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
            ctx.R13 = sp + (unchecked((uint)(-12)));
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089F93;
            Funcs.CutsceneGetLeader(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089F92))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            uint op18 = unchecked((uint)(((int)(ctx.R0)) + ((int)(0))));
            ctx.C = op18 < ctx.R0;
            ctx.V = ((((int)(ctx.R0 ^ op18)) & unchecked((int)(0 ^ op18))) < 0);
            ctx.R5 = op18;
            uint op21 = unchecked((uint)(19));
            ctx.N = (((int)(op21)) < 0);
            ctx.Z = op21 == 0;
            ctx.R0 = op21;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089F9B;
            Funcs.GetEntityFromMonsterBehavior(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089F9A))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            uint op27 = unchecked((uint)(((int)(ctx.R0)) + ((int)(0))));
            ctx.C = op27 < ctx.R0;
            ctx.V = ((((int)(ctx.R0 ^ op27)) & unchecked((int)(0 ^ op27))) < 0);
            ctx.R4 = op27;
            uint op30 = unchecked((uint)(114));
            ctx.N = (((int)(op30)) < 0);
            ctx.Z = op30 == 0;
            ctx.R0 = op30;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089FA3;
            Funcs.DungeonStartNewBGM(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089FA2))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089FA7;
            Funcs.sub_80854D4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089FA6))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint op35 = unchecked((uint)(4));
            ctx.N = (((int)(op35)) < 0);
            ctx.Z = op35 == 0;
            ctx.R0 = op35;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089FAD;
            Funcs.sub_8085930(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089FAC))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // 134 << 1 = 268 is the argument to HasRecruitedMon; this shift works on R0 itself and
            // clears C, since bit 31 of 134 is 0.
            uint op39 = unchecked((uint)(134));
            ctx.R0 = op39;
            uint op40 = unchecked(ctx.R0 << 1);
            ctx.N = (((int)(op40)) < 0);
            ctx.Z = op40 == 0;
            ctx.C = (ctx.R0 & 0x80000000) != 0 ? true : false;
            ctx.R0 = op40;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089FB5;
            Funcs.HasRecruitedMon(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089FB4))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the result, so Z is set exactly when
            // that byte is 0; a result of 0x00000100 still counts as zero.
            ctx.R0 = unchecked((uint)(((int)(ctx.R0 << 24))));
            uint op46 = ctx.R0;
            ctx.Z = op46 == 0;
            // Low byte zero: the entity only gets SetFacingDirection(R4, 0), as in the other two
            // routines.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                uint op57 = unchecked((uint)(((int)(ctx.R4)) + ((int)(0))));
                ctx.C = op57 < ctx.R4;
                ctx.V = ((((int)(ctx.R4 ^ op57)) & unchecked((int)(0 ^ op57))) < 0);
                ctx.R0 = op57;
                uint op58 = unchecked((uint)(0));
                ctx.N = (((int)(op58)) < 0);
                ctx.Z = op58 == 0;
                ctx.R1 = op58;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08089FD1;
                Funcs.SetFacingDirection(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089FD0))
                {
                    return;
                }
            }
            else
            {
                // Low byte nonzero: HandleFaint_Async receives R0 = entity, R1 = 135 << 2 = 540
                // and R2 = 0; the shift into R1 leaves the flags alone, and only the move of 0
                // sets N and Z.
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                uint op49 = unchecked((uint)(135));
                ctx.R1 = op49;
                uint op50 = unchecked((uint)(((int)(ctx.R1 << 2))));
                ctx.R1 = op50;
                uint op53 = unchecked((uint)(((int)(ctx.R4)) + ((int)(0))));
                ctx.C = op53 < ctx.R4;
                ctx.V = ((((int)(ctx.R4 ^ op53)) & unchecked((int)(0 ^ op53))) < 0);
                ctx.R0 = op53;
                uint op54 = unchecked((uint)(0));
                ctx.N = (((int)(op54)) < 0);
                ctx.Z = op54 == 0;
                ctx.R2 = op54;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08089FC7;
                Funcs.HandleFaint_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089FC6))
                {
                    return;
                }
                // Extra fetch charges on this path only, before it joins the other at the halfword
                // loads.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 3, 0, 2);
            ctx.R1 = 4;
            // Shared tail: R5 has held the leader since the first call, and its halfwords at
            // offsets 4 and 6 go to sub_8085860 with R2 = 6.
            ctx.R0 = SignedHalfword(ctx.R5 + ctx.R1, 0x5EA95EA9);
            uint op62 = unchecked((uint)(6));
            ctx.N = (((int)(op62)) < 0);
            ctx.Z = op62 == 0;
            ctx.R2 = op62;
            ctx.R1 = SignedHalfword(ctx.R5 + ctx.R2, 0xFC42FC42);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089FDD;
            Funcs.sub_8085860(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089FDC))
            {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            // Name copy with buffer 0x0202E038 and R1 = 268, as in the two routines above.
            ctx.R0 = 0x0202E038;
            ctx.R1 = 134;
            uint op71 = unchecked(ctx.R1 << 1);
            ctx.N = (((int)(op71)) < 0);
            ctx.Z = op71 == 0;
            ctx.C = (ctx.R1 & 0x80000000) != 0 ? true : false;
            ctx.R1 = op71;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089FE7;
            Funcs.CopyMonsterNameToBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089FE6))
            {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint pop75 = ctx.R13;
            uint addr76 = pop75 + 0;
            ctx.R4 = Read32(addr76, 0x47004700);
            ctx.R5 = Read32(addr76 + 0x4, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr76, 2);
            ctx.R13 = pop75 + 8;
            uint op77 = unchecked(ctx.R13 + 0x0);
            uint addr78 = op77 + 0;
            ctx.R0 = Read32(addr78, 0xE038E038);
            ctx.R13 = op77 + 0x4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
            if ((ctx.R0 & ~1u) != returnTarget)
            {
                // This longer routine's self-range is 0x62 bytes, 0x8089F8E through 0x8089FEF.
                if ((ctx.R0 & ~1u) - 0x8089F8Eu < 0x62u)
                {
                    throw Recomp.JumpError(nameof(sub_8089F8C), 0x08089FEA, ctx.R0);
                }
                else
                {
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }
        }
        /// <summary>
        /// Pushes only R14, so R4 and R5 are never touched; R0 and R1 carry the two byte-sized
        /// inputs, and R2 is overwritten as scratch.
        /// </summary>
        public static void HandleRaikouBossFaint(RecompContext ctx)
        {
            uint returnTarget = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(8, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            // Single-register push: the return address goes to SP - 4 and SP drops by 4.
            Write32(sp - 0x4, ctx.R14);
            ctx.R13 = sp - 4;
            // Keeps the low byte of R0: the value is cast back to uint before the right shift, so
            // the shift is logical and R0 ends in 0..255.
            ctx.R0 = unchecked((uint)(((int)(ctx.R0 << 24)))) >> 24;
            // The byte in R1 is moved to the top, and adding 221 << 24 leaves (byte + 221) mod 256
            // in the top byte; bytes 35, 36 and 37 give 0, 1 and 2, and 34 gives 255.
            ctx.R1 = unchecked((uint)(((int)(ctx.R1 << 24))));
            ctx.R2 = 221;
            ctx.R2 = unchecked((uint)(((int)(ctx.R2 << 24))));
            uint op17 = unchecked((uint)(((int)(ctx.R1 + ((int)(ctx.R2))))));
            ctx.R1 = op17;
            ctx.R1 = unchecked((uint)(((int)(ctx.R1))) >> 24);
            uint op19 = ctx.R1;
            uint op20 = unchecked((uint)(2));
            // Compare against 2 that sets N, Z, C and V the way a CMP does.
            uint op21 = unchecked((uint)(((int)(op19 - op20))));
            ctx.N = (((int)(op21)) < 0);
            ctx.Z = op21 == 0;
            ctx.C = op19 >= op20;
            ctx.V = ((((int)(op19 ^ op20)) & unchecked((int)(op19 ^ op21))) < 0);
            // C set with Z clear means unsigned higher, so an adjusted value above 2 (any byte
            // outside 35 to 37) skips straight to the return.
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint op25 = ctx.R0;
                uint op26 = unchecked((uint)(19));
                uint op27 = unchecked((uint)(((int)(op25 - op26))));
                ctx.N = (((int)(op27)) < 0);
                ctx.Z = op27 == 0;
                ctx.C = op25 >= op26;
                ctx.V = ((((int)(op25 ^ op26)) & unchecked((int)(op25 ^ op27))) < 0);
                // Within that range, only R0 equal to 19 goes on; any other value leaves through
                // the same return.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // SetTempCutsceneFlag receives 23 in R0.
                    uint op30 = unchecked((uint)(23));
                    ctx.N = (((int)(op30)) < 0);
                    ctx.Z = op30 == 0;
                    ctx.R0 = op30;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808A00F;
                    Funcs.SetTempCutsceneFlag(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808A00E))
                    {
                        return;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 1, 1, 1);
                    // Reads the pointer stored at 0x0203B418 and writes the byte 1 at offset 2 of
                    // what it points to; R0 is reused for the value, so the address stays in R1.
                    ctx.R0 = 0x0203B418;
                    ctx.R1 = Word(ctx.R0, 0x70887088);
                    uint op36 = unchecked((uint)(1));
                    ctx.N = (((int)(op36)) < 0);
                    ctx.Z = op36 == 0;
                    ctx.R0 = op36;
                    Write8(ctx.R1 + 2, (byte)(ctx.R0));
                }
            }
            // All three paths meet here; only R14 was pushed, so one word is popped into R0 and SP
            // returns to its entry value.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint pop40 = ctx.R13;
            uint addr41 = pop40 + 0;
            ctx.R0 = Read32(addr41, 0u);
            ctx.R13 = pop40 + 0x4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
            // Normal return when the popped address matches the entry R14 with bit 0 cleared.
            if ((ctx.R0 & ~1u) != returnTarget)
            {
                // Targets 0x8089FF2 through 0x808A01F raise JumpError; all others, including
                // addresses below the start that wrap in the unsigned subtraction, go to
                // IndirectJump.
                if ((ctx.R0 & ~1u) - 0x8089FF2u < 0x2Eu)
                {
                    throw Recomp.JumpError(nameof(HandleRaikouBossFaint), 0x0808A018, ctx.R0);
                }
                else
                {
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }
        }
    }
}
