/*
 * These three methods implement move handlers over an emulated ARM register context. Each saves
 * callee-saved registers to emulated memory, calls other routines through ctx, and returns its
 * outcome in R0. Each charges cycle costs to Scheduler.Cycles and checks for due events once, on
 * entry. After every call it asks Recomp whether unwinding should end it early.
 * SecretPowerMoveAction and sub_805AC90 call HandleDamagingMove with R3 = 256; only on a nonzero
 * result do they call sub_805727C and, when its low byte is nonzero, one follow-up effect: a
 * table-chosen one for SecretPowerMoveAction, always ConfuseStatusTarget for sub_805AC90.
 * BulkUpMoveAction calls BoostOffensiveStat then BoostDefensiveStat and returns 1, and every
 * method ends by popping a return address and either returning, rejecting a jump into its own
 * body, or handing off to Recomp.IndirectJump.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {

        /// <summary>
        /// Returns 1 in R0 when HandleDamagingMove gives a nonzero R0 and 0 otherwise; whichever
        /// secondary effect runs afterwards does not change that result. The incoming R0 and R1 are
        /// kept in R5 and R6 so every later call can get them back as its first two arguments.
        /// </summary>
        public static void SecretPowerMoveAction(RecompContext ctx)
        {
            // The epilogue compares the popped return target against this value to tell a plain
            // return from a jump elsewhere.
            uint R14 = ctx.R14 & ~1u; // Normalize return address (strip Thumb bit)
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 2, 2);
            // Events are checked only here; cycles added later in this method are not checked
            // again before it ends.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Pushes R4, R5, R6, R7 and R14 as five words (20 bytes) below the stack pointer,
            // lowest register at the lowest address; the epilogue reads them back in the same
            // order.
            uint sp_ = ctx.R13 - 20;
            Memory.Write32(sp_, ctx.R4);
            Memory.Write32(sp_ + 4, ctx.R5);
            Memory.Write32(sp_ + 8, ctx.R6);
            Memory.Write32(sp_ + 12, ctx.R7);
            Memory.Write32(sp_ + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_, 5);
            ctx.R13 = sp_;
            // Reserves 8 more bytes: the first word takes the caller's R3 just below, and both
            // words are overwritten with 1 and 0 by the two lower-stat cases before their calls.
            ctx.R13 = ctx.R13 - 8;
            ctx.R5 = ctx.R0;
            ctx.R6 = ctx.R1;
            ctx.R7 = 0;
            // R4 = 128 << 1 = 256, which is copied into R3 as the fourth argument of
            // HandleDamagingMove.
            ctx.R4 = 128;
            ctx.R4 = ctx.R4 << 1;
            // The caller's R3 must be stored before R3 is replaced by 256 a few steps later.
            Memory.Write32(ctx.R13, ctx.R3);
            uint tmp_86 = ctx.R4;
            // Adding zero copies R4 into R3 while setting flags: N and Z follow the value (256
            // gives both false), and C and V always come out false because nothing is added.
            uint tmp_85 = 0;
            uint tmp_87 = tmp_86 + tmp_85;
            ctx.N = (tmp_87 & 0x80000000u) != 0;
            ctx.Z = tmp_87 == 0;
            ctx.C = tmp_87 < tmp_86;
            ctx.V = ((tmp_86 ^ tmp_87) & (tmp_85 ^ tmp_87) & 0x80000000u) != 0;
            ctx.R3 = tmp_87;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            // The return address with bit 0 set points just past the call; TryResumeAt below uses
            // the same address with bit 0 cleared.
            ctx.R14 = 0x805AB6B;
            Funcs.HandleDamagingMove(ctx);
            // If unwinding is in progress and resuming just after the call is not granted, the
            // method exits at once and none of the remaining steps, including the register
            // restore, run.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805AB6A)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0);
            uint tmp_88 = ctx.R0;
            ctx.Z = tmp_88 == 0;
            // A zero result skips every follow-up and leaves R7 at 0, which becomes the return
            // value.
            if (ctx.Z)
            {
                // Only cycle costs are charged on this path before control reaches the shared
                // epilogue.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                // R7 = 1 records that the damaging step returned nonzero; R7 is callee-saved, so
                // it survives the later calls and is moved to R0 at the end.
                ctx.R7 = 1;
                ctx.R0 = 0x80F4E06;
                ctx.R1 = 0;
                // The signed halfword at 0x80F4E06 becomes R2 for sub_805727C, while R0 and R1 are
                // set back to the incoming first two arguments.
                ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x1C311C31);
                ctx.R0 = ctx.R5;
                uint tmp_91 = ctx.R6;
                uint tmp_90 = 0;
                uint tmp_92 = tmp_91 + tmp_90;
                ctx.N = (tmp_92 & 0x80000000u) != 0;
                ctx.Z = tmp_92 == 0;
                ctx.C = tmp_92 < tmp_91;
                ctx.V = ((tmp_91 ^ tmp_92) & (tmp_90 ^ tmp_92) & 0x80000000u) != 0;
                ctx.R1 = tmp_92;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                ctx.R14 = 0x805AB81;
                Funcs.sub_805727C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805AB80)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0);
                // Shifting left by 24 keeps only the low byte of the result: 0x100 becomes 0 and
                // skips all effects, while 0x01 becomes 0x01000000 and goes on to choose one.
                ctx.R0 = ctx.R0 << 24;
                uint tmp_93 = ctx.R0;
                ctx.Z = tmp_93 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                    Scheduler.Cycles += 6 + CPUTiming.ROMFetch(5, 3, 3, 3, 3);
                    // The index byte is reached in steps: a word is read from 0x203B418, 0x3A0E is
                    // added, a signed halfword is read there, 0x80F5978 is added to it, and the
                    // byte at that sum is read.
                    ctx.R1 = 0x80F5978;
                    ctx.R0 = 0x203B418;
                    ctx.R0 = Loads.Word(ctx.R0, 0x18801880);
                    ctx.R2 = 0x3A0E;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R2 = 0;
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 0x78007800);
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = Memory.Read8(ctx.R0, 0xD86ED86E);
                    uint tmp_105 = ctx.R0;
                    uint tmp_106 = 8;
                    uint tmp_107 = tmp_105 - tmp_106;
                    // Comparing the byte with 8 sets C when it is 8 or more and Z when it equals
                    // 8.
                    ctx.Z = tmp_107 == 0;
                    ctx.C = tmp_105 >= tmp_106;
                    // This flag gathers both ways of reaching the paralysis call: a byte above 8,
                    // and the table entry 0x805AC7C.
                    bool paralyze = false;
                    // C set and Z clear means the byte is above 8 unsigned; 9 goes straight to
                    // paralysis, while 8 still uses the table.
                    if (ctx.C && !ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                        paralyze = true;
                    }
                    else
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                        // The byte times 4 is added to 0x805ABBC and the word there is the target;
                        // byte 3 reads 0x805ABBC + 12 = 0x805ABC8, and bytes 0 to 8 give nine
                        // possible entries, one per case label.
                        ctx.R0 = ctx.R0 << 2;
                        ctx.R1 = 0x805ABBC;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R0 = Loads.Word(ctx.R0, 0x4E064E06);
                        uint tmp_110 = ctx.R0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                        // Bit 0 of the loaded target is cleared before matching, so a table word
                        // with bit 0 set still selects its case.
                        switch (tmp_110 & ~1u)
                        {
                            // Calls PoisonedStatusTarget with the two incoming arguments and R2 =
                            // 0.
                            case 0x805ABE0:
                                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0);
                                ctx.R0 = ctx.R5;
                                uint tmp_111 = ctx.R6;
                                uint tmp_112 = 0;
                                uint tmp_113 = tmp_111 + tmp_112;
                                ctx.C = tmp_113 < tmp_111;
                                ctx.V = ((tmp_111 ^ tmp_113) & (tmp_112 ^ tmp_113) & 0x80000000u) != 0;
                                ctx.R1 = tmp_113;
                                uint tmp_114 = 0;
                                ctx.N = (tmp_114 & 0x80000000u) != 0;
                                ctx.Z = tmp_114 == 0;
                                ctx.R2 = tmp_114;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                                ctx.R14 = 0x805ABEB;
                                Funcs.PoisonedStatusTarget(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805ABEA)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                                break;
                            // Two calls in a fixed order: CalculateStatusTurns gets R0 = incoming
                            // R1, R1 = 0x80F4E74 and R2 = 1, and its R0 result becomes R2 for
                            // SleepStatusTarget, which is called with the incoming arguments and
                            // R3 = 0.
                            case 0x805ABEC:
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                                ctx.R1 = 0x80F4E74;
                                uint tmp_115 = ctx.R6;
                                uint tmp_116 = 0;
                                uint tmp_117 = tmp_115 + tmp_116;
                                ctx.C = tmp_117 < tmp_115;
                                ctx.V = ((tmp_115 ^ tmp_117) & (tmp_116 ^ tmp_117) & 0x80000000u) != 0;
                                ctx.R0 = tmp_117;
                                uint tmp_118 = 1;
                                ctx.N = (tmp_118 & 0x80000000u) != 0;
                                ctx.Z = tmp_118 == 0;
                                ctx.R2 = tmp_118;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                                ctx.R14 = 0x805ABF7;
                                Funcs.CalculateStatusTurns(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805ABF6)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0);
                                ctx.R2 = ctx.R0;
                                ctx.R0 = ctx.R5;
                                uint tmp_119 = ctx.R6;
                                uint tmp_120 = 0;
                                uint tmp_121 = tmp_119 + tmp_120;
                                ctx.C = tmp_121 < tmp_119;
                                ctx.V = ((tmp_119 ^ tmp_121) & (tmp_120 ^ tmp_121) & 0x80000000u) != 0;
                                ctx.R1 = tmp_121;
                                uint tmp_122 = 0;
                                ctx.N = (tmp_122 & 0x80000000u) != 0;
                                ctx.Z = tmp_122 == 0;
                                ctx.R3 = tmp_122;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                                ctx.R14 = 0x805AC03;
                                Funcs.SleepStatusTarget(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805AC02)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                                break;
                            // Calls LowerSpeed with the incoming arguments, R2 = 1 and R3 = 0.
                            case 0x805AC08:
                                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0);
                                ctx.R0 = ctx.R5;
                                uint tmp_123 = ctx.R6;
                                uint tmp_124 = 0;
                                uint tmp_125 = tmp_123 + tmp_124;
                                ctx.C = tmp_125 < tmp_123;
                                ctx.V = ((tmp_123 ^ tmp_125) & (tmp_124 ^ tmp_125) & 0x80000000u) != 0;
                                ctx.R1 = tmp_125;
                                ctx.R2 = 1;
                                uint tmp_126 = 0;
                                ctx.N = (tmp_126 & 0x80000000u) != 0;
                                ctx.Z = tmp_126 == 0;
                                ctx.R3 = tmp_126;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                                ctx.R14 = 0x805AC15;
                                Funcs.LowerSpeed(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805AC14)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                                break;
                            // R2 is the word at 0x8106A4C and R3 = 1; the two reserved stack words
                            // are set to 1 and 0 before LowerOffensiveStat runs, replacing the
                            // saved R3 copy.
                            case 0x805AC16:
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 3, 3, 1, 1);
                                ctx.R0 = 0x8106A4C;
                                ctx.R2 = Loads.Word(ctx.R0, 0x90009000);
                                ctx.R0 = 1;
                                Memory.Write32(ctx.R13, ctx.R0);
                                ctx.R0 = 0;
                                Memory.Write32(ctx.R13 + 4, ctx.R0);
                                ctx.R0 = ctx.R5;
                                uint tmp_127 = ctx.R6;
                                uint tmp_128 = 0;
                                uint tmp_129 = tmp_127 + tmp_128;
                                ctx.C = tmp_129 < tmp_127;
                                ctx.V = ((tmp_127 ^ tmp_129) & (tmp_128 ^ tmp_129) & 0x80000000u) != 0;
                                ctx.R1 = tmp_129;
                                uint tmp_130 = 1;
                                ctx.N = (tmp_130 & 0x80000000u) != 0;
                                ctx.Z = tmp_130 == 0;
                                ctx.R3 = tmp_130;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                                ctx.R14 = 0x805AC2D;
                                Funcs.LowerOffensiveStat(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805AC2C)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                                break;
                            // Same setup as the previous case, including the 1 and 0 stack words,
                            // but the call goes to LowerDefensiveStat.
                            case 0x805AC34:
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 3, 3, 1, 1);
                                ctx.R0 = 0x8106A4C;
                                ctx.R2 = Loads.Word(ctx.R0, 0x90009000);
                                ctx.R0 = 1;
                                Memory.Write32(ctx.R13, ctx.R0);
                                ctx.R0 = 0;
                                Memory.Write32(ctx.R13 + 4, ctx.R0);
                                ctx.R0 = ctx.R5;
                                uint tmp_131 = ctx.R6;
                                uint tmp_132 = 0;
                                uint tmp_133 = tmp_131 + tmp_132;
                                ctx.C = tmp_133 < tmp_131;
                                ctx.V = ((tmp_131 ^ tmp_133) & (tmp_132 ^ tmp_133) & 0x80000000u) != 0;
                                ctx.R1 = tmp_133;
                                uint tmp_134 = 1;
                                ctx.N = (tmp_134 & 0x80000000u) != 0;
                                ctx.Z = tmp_134 == 0;
                                ctx.R3 = tmp_134;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                                ctx.R14 = 0x805AC4B;
                                Funcs.LowerDefensiveStat(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805AC4A)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                                break;
                            // R2 again comes from the word at 0x8106A4C, with R3 = 0; unlike the
                            // two cases before it, no stack words are written.
                            case 0x805AC50:
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
                                ctx.R0 = 0x8106A4C;
                                ctx.R2 = Loads.Word(ctx.R0, 0x1C311C31);
                                ctx.R0 = ctx.R5;
                                uint tmp_135 = ctx.R6;
                                uint tmp_136 = 0;
                                uint tmp_137 = tmp_135 + tmp_136;
                                ctx.C = tmp_137 < tmp_135;
                                ctx.V = ((tmp_135 ^ tmp_137) & (tmp_136 ^ tmp_137) & 0x80000000u) != 0;
                                ctx.R1 = tmp_137;
                                uint tmp_138 = 0;
                                ctx.N = (tmp_138 & 0x80000000u) != 0;
                                ctx.Z = tmp_138 == 0;
                                ctx.R3 = tmp_138;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                                ctx.R14 = 0x805AC5F;
                                Funcs.LowerHitChanceStat(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805AC5E)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                                break;
                            // Calls ConfuseStatusTarget with the incoming arguments and R2 = 0.
                            case 0x805AC64:
                                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0);
                                ctx.R0 = ctx.R5;
                                uint tmp_139 = ctx.R6;
                                uint tmp_140 = 0;
                                uint tmp_141 = tmp_139 + tmp_140;
                                ctx.C = tmp_141 < tmp_139;
                                ctx.V = ((tmp_139 ^ tmp_141) & (tmp_140 ^ tmp_141) & 0x80000000u) != 0;
                                ctx.R1 = tmp_141;
                                uint tmp_142 = 0;
                                ctx.N = (tmp_142 & 0x80000000u) != 0;
                                ctx.Z = tmp_142 == 0;
                                ctx.R2 = tmp_142;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                                ctx.R14 = 0x805AC6F;
                                Funcs.ConfuseStatusTarget(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805AC6E)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                                break;
                            // Calls TryInflictCringeStatus with the incoming arguments and R2 = 0.
                            case 0x805AC70:
                                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0);
                                ctx.R0 = ctx.R5;
                                uint tmp_143 = ctx.R6;
                                uint tmp_144 = 0;
                                uint tmp_145 = tmp_143 + tmp_144;
                                ctx.C = tmp_145 < tmp_143;
                                ctx.V = ((tmp_143 ^ tmp_145) & (tmp_144 ^ tmp_145) & 0x80000000u) != 0;
                                ctx.R1 = tmp_145;
                                uint tmp_146 = 0;
                                ctx.N = (tmp_146 & 0x80000000u) != 0;
                                ctx.Z = tmp_146 == 0;
                                ctx.R2 = tmp_146;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                                ctx.R14 = 0x805AC7B;
                                Funcs.TryInflictCringeStatus(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805AC7A)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                                break;
                            // This entry does no work of its own and joins the shared paralysis
                            // call below.
                            case 0x805AC7C:
                                paralyze = true;
                                break;
                            // A target matching none of the nine cases raises Recomp.SwitchError
                            // carrying the value read, instead of falling through.
                            default:
                                throw Recomp.SwitchError("SecretPowerMoveAction", 0x805ABA6, tmp_110);
                        }
                    }
                    // Calls TryInflictParalysisStatus with the incoming arguments and R2 = 0.
                    if (paralyze)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0);
                        ctx.R0 = ctx.R5;
                        uint tmp_151 = ctx.R6;
                        uint tmp_153 = 0;
                        uint tmp_155 = tmp_151 + tmp_153;
                        ctx.C = tmp_155 < tmp_151;
                        ctx.V = ((tmp_151 ^ tmp_155) & (tmp_153 ^ tmp_155) & 0x80000000u) != 0;
                        ctx.R1 = tmp_155;
                        uint tmp_152 = 0;
                        ctx.N = (tmp_152 & 0x80000000u) != 0;
                        ctx.Z = tmp_152 == 0;
                        ctx.R2 = tmp_152;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                        ctx.R14 = 0x805AC87;
                        Funcs.TryInflictParalysisStatus(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805AC86)) return;
                    }
                }
            }
            // Every path joins here: R7 moves to R0 with flags, so the result is 0 or 1, and C and
            // V end up false.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            uint tmp_156 = ctx.R7;
            uint tmp_157 = 0;
            uint tmp_158 = tmp_156 + tmp_157;
            ctx.N = (tmp_158 & 0x80000000u) != 0;
            ctx.Z = tmp_158 == 0;
            ctx.C = tmp_158 < tmp_156;
            ctx.V = ((tmp_156 ^ tmp_158) & (tmp_157 ^ tmp_158) & 0x80000000u) != 0;
            ctx.R0 = tmp_158;
            // Releases the 8 reserved bytes first so the stack pointer lands on the four words
            // pushed at entry, then reloads R4 to R7 and steps past them.
            ctx.R13 = ctx.R13 + 8;
            uint tmp_159 = ctx.R13;
            uint tmp_160 = tmp_159;
            ctx.R4 = Memory.Read32(tmp_160, 0x47084708);
            ctx.R5 = Memory.Read32(tmp_160 + 4, 0x47084708);
            ctx.R6 = Memory.Read32(tmp_160 + 8, 0x47084708);
            ctx.R7 = Memory.Read32(tmp_160 + 12, 0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp_160, 4);
            ctx.R13 = tmp_159 + 16;
            uint tmp_161 = ctx.R13;
            uint tmp_162 = tmp_161;
            // The saved R14 word is read into R1 rather than used directly as a jump, so the
            // method decides below how to continue.
            ctx.R1 = Memory.Read32(tmp_162, 0xB5F0B5F0);
            ctx.R13 = tmp_161 + 4;
            uint tmp_163 = ctx.R1;
            // The jump cost depends on the target and on whether bit 0 is set.
            Scheduler.Cycles += CPUTiming.JumpCycles(tmp_163, (tmp_163 & 1) != 0);
            // When the popped target equals the entry R14 with bit 0 cleared, the C# method just
            // returns to its caller.
            if ((tmp_163 & ~1u) != R14)
            {
                // A target inside this method's own span, 0x805AB56 to 0x805AC8F, raises
                // JumpError; any other target goes to Recomp.IndirectJump.
                if ((tmp_163 & ~1u) >= 0x805AB56 && (tmp_163 & ~1u) <= 0x805AC8F) throw Recomp.JumpError("SecretPowerMoveAction", 0x805AC8E, tmp_163);
                Recomp.IndirectJump(ctx, tmp_163);
            }
        }

		/// <summary>
		/// Uses the same frame and first steps as SecretPowerMoveAction, but with a fixed
		/// follow-up: when HandleDamagingMove returns nonzero, R7 = 1, sub_805727C gets R2 from the
		/// signed halfword at 0x80F4DFA, and a nonzero low byte of its result leads to
		/// ConfuseStatusTarget. Returns R7, so 0 or 1.
		/// </summary>
		public static void sub_805AC90(RecompContext ctx)
		{
            uint R14 = ctx.R14 & ~1u; // Normalize return address (strip Thumb bit)
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 2, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp_ = ctx.R13 - 20;
            Memory.Write32(sp_, ctx.R4);
            Memory.Write32(sp_ + 4, ctx.R5);
            Memory.Write32(sp_ + 8, ctx.R6);
            Memory.Write32(sp_ + 12, ctx.R7);
            Memory.Write32(sp_ + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_, 5);
            ctx.R13 = sp_;
            // Only one word is reserved here, holding the caller's R3; the epilogue adds 4 back
            // before popping.
            ctx.R13 = ctx.R13 - 4;
            ctx.R5 = ctx.R0;
            ctx.R6 = ctx.R1;
            ctx.R7 = 0;
            ctx.R4 = 128;
            // R4 = 256 again, copied into R3 as the fourth argument of HandleDamagingMove.
            ctx.R4 = ctx.R4 << 1;
            Memory.Write32(ctx.R13, ctx.R3);
            uint tmp_191 = ctx.R4;
            uint tmp_192 = 0;
            uint tmp_193 = tmp_191 + tmp_192;
            ctx.N = (tmp_193 & 0x80000000u) != 0;
            ctx.Z = tmp_193 == 0;
            ctx.C = tmp_193 < tmp_191;
            ctx.V = ((tmp_191 ^ tmp_193) & (tmp_192 ^ tmp_193) & 0x80000000u) != 0;
            ctx.R3 = tmp_193;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            ctx.R14 = 0x805ACA7;
            Funcs.HandleDamagingMove(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805ACA6)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0);
            uint tmp_194 = ctx.R0;
            ctx.Z = tmp_194 == 0;
            // A zero result charges one fetch and goes straight to the epilogue with R7 still 0.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                ctx.R7 = 1;
                ctx.R0 = 0x80F4DFA;
                ctx.R1 = 0;
                ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x1C311C31);
                ctx.R0 = ctx.R5;
                uint tmp_197 = ctx.R6;
                uint tmp_196 = 0;
                uint tmp_198 = tmp_197 + tmp_196;
                ctx.N = (tmp_198 & 0x80000000u) != 0;
                ctx.Z = tmp_198 == 0;
                ctx.C = tmp_198 < tmp_197;
                ctx.V = ((tmp_197 ^ tmp_198) & (tmp_196 ^ tmp_198) & 0x80000000u) != 0;
                ctx.R1 = tmp_198;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                ctx.R14 = 0x805ACBB;
                Funcs.sub_805727C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805ACBA)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0);
                // Only the low byte decides: 0x200 shifts to 0 and skips ConfuseStatusTarget,
                // while 0x05 proceeds.
                ctx.R0 = ctx.R0 << 24;
                uint tmp_199 = ctx.R0;
                ctx.Z = tmp_199 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0);
                    ctx.R0 = ctx.R5;
                    uint tmp_201 = ctx.R6;
                    uint tmp_200 = 0;
                    uint tmp_202 = tmp_201 + tmp_200;
                    ctx.C = tmp_202 < tmp_201;
                    ctx.V = ((tmp_201 ^ tmp_202) & (tmp_200 ^ tmp_202) & 0x80000000u) != 0;
                    ctx.R1 = tmp_202;
                    uint tmp_203 = 0;
                    ctx.N = (tmp_203 & 0x80000000u) != 0;
                    ctx.Z = tmp_203 == 0;
                    // ConfuseStatusTarget receives the incoming arguments and R2 = 0, as in the
                    // matching case of SecretPowerMoveAction.
                    ctx.R2 = tmp_203;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                    ctx.R14 = 0x805ACCB;
                    Funcs.ConfuseStatusTarget(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805ACCA)) return;
                }
            }
            // R7 is copied to R0 as the 0 or 1 result before the saved registers are restored.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            uint tmp_204 = ctx.R7;
            uint tmp_205 = 0;
            uint tmp_206 = tmp_204 + tmp_205;
            ctx.N = (tmp_206 & 0x80000000u) != 0;
            ctx.Z = tmp_206 == 0;
            ctx.C = tmp_206 < tmp_204;
            ctx.V = ((tmp_204 ^ tmp_206) & (tmp_205 ^ tmp_206) & 0x80000000u) != 0;
            ctx.R0 = tmp_206;
            ctx.R13 = ctx.R13 + 4;
            uint tmp_207 = ctx.R13;
            uint tmp_208 = tmp_207;
            ctx.R4 = Memory.Read32(tmp_208, 0x47084708);
            ctx.R5 = Memory.Read32(tmp_208 + 4, 0x47084708);
            ctx.R6 = Memory.Read32(tmp_208 + 8, 0x47084708);
            ctx.R7 = Memory.Read32(tmp_208 + 12, 0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp_208, 4);
            ctx.R13 = tmp_207 + 16;
            uint tmp_209 = ctx.R13;
            uint tmp_210 = tmp_209;
            // As above, the saved R14 word lands in R1 and is checked before any jump.
            ctx.R1 = Memory.Read32(tmp_210, 0x4DFA4DFA);
            ctx.R13 = tmp_209 + 4;
            uint tmp_211 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(tmp_211, (tmp_211 & 1) != 0);
            if ((tmp_211 & ~1u) != R14)
            {
                // Targets inside 0x805AC92 to 0x805ACD7 raise JumpError; others go to
                // Recomp.IndirectJump.
                if ((tmp_211 & ~1u) >= 0x805AC92 && (tmp_211 & ~1u) <= 0x805ACD7) throw Recomp.JumpError("sub_805AC90", 0x805ACD2, tmp_211);
                Recomp.IndirectJump(ctx, tmp_211);
            }
		}

		/// <summary>
		/// Always returns 1, whatever the two boost calls return. Both calls get the word read from
		/// 0x8106A4C in R2 and 1 in R3, and the defensive boost runs only after the offensive one
		/// has returned.
		/// </summary>
		public static void BulkUpMoveAction(RecompContext ctx)
		{
            uint R14 = ctx.R14 & ~1u; // Normalize return address (strip Thumb bit)
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Pushes only R4, R5, R6 and R14 (16 bytes) and reserves no extra stack.
            uint sp_ = ctx.R13 - 16;
            Memory.Write32(sp_, ctx.R4);
            Memory.Write32(sp_ + 4, ctx.R5);
            Memory.Write32(sp_ + 8, ctx.R6);
            Memory.Write32(sp_ + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_, 4);
            ctx.R13 = sp_;
            // Incoming R0 and R1 go to R5 and R6, and R4 holds the loaded word; all three are
            // callee-saved, so they are still valid for the second call.
            ctx.R5 = ctx.R0;
            ctx.R6 = ctx.R1;
            ctx.R0 = 0x8106A4C;
            ctx.R4 = Loads.Word(ctx.R0, 0x1C221C22);
            // R1 is still the caller's R1 here, since nothing has changed it yet.
            ctx.R0 = ctx.R5;
            uint tmp_216 = ctx.R4;
            uint tmp_217 = 0;
            uint tmp_218 = tmp_216 + tmp_217;
            ctx.C = tmp_218 < tmp_216;
            ctx.V = ((tmp_216 ^ tmp_218) & (tmp_217 ^ tmp_218) & 0x80000000u) != 0;
            ctx.R2 = tmp_218;
            uint tmp_219 = 1;
            ctx.N = (tmp_219 & 0x80000000u) != 0;
            ctx.Z = tmp_219 == 0;
            ctx.R3 = tmp_219;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            ctx.R14 = 0x805ACED;
            Funcs.BoostOffensiveStat(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805ACEC)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0);
            // R0 and R1 are reloaded from the saved copies so the second call gets the same first
            // two arguments as the first.
            ctx.R0 = ctx.R5;
            ctx.R1 = ctx.R6;
            uint tmp_221 = ctx.R4;
            uint tmp_220 = 0;
            uint tmp_222 = tmp_221 + tmp_220;
            ctx.C = tmp_222 < tmp_221;
            ctx.V = ((tmp_221 ^ tmp_222) & (tmp_220 ^ tmp_222) & 0x80000000u) != 0;
            ctx.R2 = tmp_222;
            uint tmp_223 = 1;
            ctx.N = (tmp_223 & 0x80000000u) != 0;
            ctx.Z = tmp_223 == 0;
            ctx.R3 = tmp_223;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            ctx.R14 = 0x805ACF9;
            Funcs.BoostDefensiveStat(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805ACF8)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // The result is the constant 1, so N and Z come out false.
            uint tmp_224 = 1;
            ctx.N = (tmp_224 & 0x80000000u) != 0;
            ctx.Z = tmp_224 == 0;
            ctx.R0 = tmp_224;
            uint tmp_225 = ctx.R13;
            uint tmp_226 = tmp_225;
            // Three words are reloaded into R4, R5 and R6, the stack moves up 12, then the return
            // word is read and the stack moves 4 more.
            ctx.R4 = Memory.Read32(tmp_226, 0x47084708);
            ctx.R5 = Memory.Read32(tmp_226 + 4, 0x47084708);
            ctx.R6 = Memory.Read32(tmp_226 + 8, 0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp_226, 3);
            ctx.R13 = tmp_225 + 12;
            uint tmp_227 = ctx.R13;
            uint tmp_228 = tmp_227;
            ctx.R1 = Memory.Read32(tmp_228, 0x6A4C6A4C);
            ctx.R13 = tmp_227 + 4;
            uint tmp_229 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(tmp_229, (tmp_229 & 1) != 0);
            if ((tmp_229 & ~1u) != R14)
            {
                // Targets inside 0x805ACDA to 0x805AD03 raise JumpError; other targets that are
                // not the entry return address go to Recomp.IndirectJump.
                if ((tmp_229 & ~1u) >= 0x805ACDA && (tmp_229 & ~1u) <= 0x805AD03) throw Recomp.JumpError("BulkUpMoveAction", 0x805ACFE, tmp_229);
                Recomp.IndirectJump(ctx, tmp_229);
            }
        }

    }
}
