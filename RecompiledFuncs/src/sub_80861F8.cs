/*
 * Four routines run on a shared RecompContext register set. Each one charges Scheduler.Cycles for
 * fetches and memory transfers, checks for due events once at entry, and saves registers on a
 * stack addressed through R13. Each ends by comparing the popped return address with the R14 it
 * was entered with. sub_80861F8 takes a signed halfword in R0, an object pointer in R1 and a byte
 * flag in R2, makes several calls, then builds a 40-byte record on its stack and passes it to
 * sub_800E890. SpriteShockEffect calls PlaySoundEffect with 464, then calls sub_80861F8 with 323,
 * its own R0 pointer and a zero flag. sub_80862DC and sub_8086310 each take an entity pointer,
 * pass UpdateEntityPixelPos a two-word position whose second word is offset by a constant, then
 * call two more routines on the same entity; after every nested call an unwinding check either
 * resumes just past that call or returns at once.
 */
using AGBModern;
using LibRecomp;
namespace RecompiledFuncs;
public static partial class Funcs{
public static partial class Original{
        /// <summary>
        /// Reads its inputs as follows: R0's low 16 bits as a signed value, R1 as an object pointer
        /// kept in R6, and R2's low byte kept in R10. Returns in R0 the result of sub_800E890, or
        /// 0xFFFFFFFF when the R2 byte was nonzero, in which case sub_8085F44 also runs.
        /// </summary>
        public static void sub_80861F8(RecompContext ctx)
        {
            // The entry R14 with bit 0 cleared is kept so the final popped return address can be
            // compared with it; a match means the routine simply returns to its C# caller.
            var target = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += CPUTiming.ROMFetch(11, 2, 2, 0, 0);
            // Events are serviced only here at entry, after the cost of the whole entry block has
            // been added.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var _temp4 = ctx.R13;
            // Pushes R4–R7 and R14 as five words, lowest register at the lowest address;
            // SequentialSaving then refunds part of the cost charged for the burst.
            ctx.R13 = _temp4 - 4*5;
            Memory.Write32(ctx.R13, ctx.R4);
            Memory.Write32(ctx.R13+4, ctx.R5);
            Memory.Write32(ctx.R13+8, ctx.R6);
            Memory.Write32(ctx.R13+12, ctx.R7);
            Memory.Write32(ctx.R13+16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
            // R8–R10 are copied into R5–R7 and pushed as a second three-word block just below the
            // first; the epilogue pops them in reverse order and moves them back.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            var _temp5 = ctx.R13;
            ctx.R13 = _temp5 - 4*3;
            Memory.Write32(ctx.R13, ctx.R5);
            Memory.Write32(ctx.R13+4, ctx.R6);
            Memory.Write32(ctx.R13+8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            // Reserves 44 bytes of locals: offsets 0–39 become the record handed to sub_800E890,
            // and the word at 40 is a scratch output area.
            ctx.R13 = ctx.R13 - 44;
            ctx.R6 = ctx.R1;
            // Shifting left and then arithmetic-right by 16 sign-extends the low halfword, e.g.
            // 0x0001FFFF becomes 0xFFFF0000 and then 0xFFFFFFFF (-1).
            ctx.R0 = ctx.R0<<16;
            ctx.R0 = (uint)((int)ctx.R0>>16);
            // Adding zero acts as a flag-setting move; with a zero operand the overflow test
            // always comes out false.
            var _temp0 = ctx.R0;
            var _temp1 = 0;
            var _temp2 = (uint)_temp0 + (uint)_temp1;
            ctx.V = ((((_temp0 ^ _temp2) & (_temp1 ^ _temp2))) & (1 << 31)) != 0;
            ctx.R5 = _temp2;
            // Logical shifts by 24 keep only the low byte, e.g. 0x1234 becomes 0x34; C takes bit
            // 23 of the shifted value, the last bit shifted out.
            ctx.R2 = ctx.R2<<24;
            var _temp3 = ctx.R2>>24;
            ctx.N = ((_temp3) & (1 << 31)) != 0;
            ctx.Z = _temp3 == 0;
            ctx.C = (ctx.R2 & (1 << 23)) != 0;
            ctx.R2 = _temp3;
            ctx.R10 = ctx.R2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to the resume value plus one, matching how the entry R14 is masked with
            // ~1 at the top.
            ctx.R14 = 134767127;
            Funcs.sub_800EE5C(ctx);
            // When the callee started unwinding, TryResumeAt decides whether execution continues
            // here; if it does not, this routine returns at once without running its epilogue, so
            // R13 and the saved registers are left as they are.
            if (Recomp.IsUnwinding)
            {
                if (!Recomp.TryResumeAt(134767126))
                {
                    return;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134767131;
            Funcs.sub_800EF64(ctx);
            if (Recomp.IsUnwinding)
            {
                if (!Recomp.TryResumeAt(134767130))
                {
                    return;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // DungeonRunFrameActions receives 70 in R0.
            var _temp13 = (uint)70;
            ctx.N = ((_temp13) & (1 << 31)) != 0;
            ctx.Z = _temp13 == 0;
            ctx.R0 = _temp13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134767137;
            Funcs.DungeonRunFrameActions(ctx);
            if (Recomp.IsUnwinding)
            {
                if (!Recomp.TryResumeAt(134767136))
                {
                    return;
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
            // R8 keeps the word at object offset 112; the byte at offset 70 from that word is read
            // later for record offset 8.
            ctx.R0 = Loads.Word(ctx.R6 + 112, (uint)553656576);
            ctx.R8 = ctx.R0;
            // R9 and the scratch word at sp+40 both start at zero, so the halfwords later read
            // from 40 and 42 are zero when sub_800569C is skipped.
            ctx.R1 = 0;
            ctx.R9 = ctx.R1;
            Memory.Write32(ctx.R13 + 40, ctx.R1);
            var _temp14 = ctx.R5;
            var _temp15 = 0;
            var _temp16 = (uint)_temp14 + (uint)_temp15;
            ctx.N = ((_temp16) & (1 << 31)) != 0;
            ctx.Z = _temp16 == 0;
            ctx.C = ((uint)_temp16) < ((uint)_temp14);
            ctx.V = ((((_temp14 ^ _temp16) & (_temp15 ^ _temp16))) & (1 << 31)) != 0;
            ctx.R0 = _temp16;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134767153;
            // Called with R0 set to the sign-extended input; its R0 result is held in R7 and later
            // stored at record offset 20.
            Funcs.sub_800E700(ctx);
            if (Recomp.IsUnwinding)
            {
                if (!Recomp.TryResumeAt(134767152))
                {
                    return;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R7 = ctx.R0;
            ctx.R4 = ctx.R13 + 40;
            ctx.R2 = 1;
            // R2 = 0 - 1 = 0xFFFFFFFF, and only Z is tested, so a result of -1 skips the
            // sub_800569C call.
            ctx.R2 = 0 - ctx.R2;
            var _temp17 = ctx.R7 - ctx.R2;
            ctx.Z = _temp17 == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                // Arguments are R0 = sp+40 (output area), R1 = object + 40, and R2 = low byte of
                // the sub_800E700 result, e.g. 0x00000105 gives 5.
                ctx.R1 = ctx.R6;
                ctx.R1 = ctx.R1 + 40;
                ctx.R2 = ctx.R7<<24;
                ctx.R2 = ctx.R2>>24;
                var _temp11 = ctx.R4;
                var _temp12 = 0;
                var _temp13_17 = (uint)_temp11 + (uint)_temp12;
                ctx.N = ((_temp13_17) & (1 << 31)) != 0;
                ctx.Z = _temp13_17 == 0;
                ctx.C = ((uint)_temp13_17) < ((uint)_temp11);
                ctx.V = ((((_temp11 ^ _temp13_17) & (_temp12 ^ _temp13_17))) & (1 << 31)) != 0;
                ctx.R0 = _temp13_17;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134767179;
                Funcs.sub_800569C(ctx);
                if (Recomp.IsUnwinding)
                {
                    if (!Recomp.TryResumeAt(134767178))
                    {
                        return;
                    }
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 4, 1, 2);
            // Record offset 0 gets the sign-extended input, and offset 4 gets R9, which is still
            // zero.
            Memory.Write32(ctx.R13, ctx.R5);
            ctx.R3 = ctx.R9;
            Memory.Write32(ctx.R13+4, ctx.R3);
            ctx.R0 = ctx.R8;
            ctx.R0 = ctx.R0 + 70;
            ctx.R0 = Memory.Read8(ctx.R0, (uint)1181304425);
            Memory.Write32(ctx.R13+8, ctx.R0);
            ctx.R1 = ctx.R13;
            // Performs a signed divide by 256 rounding toward zero: negative values get 255 added
            // before the arithmetic shift. Subtracting zero leaves V false, so N == V means the
            // word is non-negative. For example, -1 becomes 254 and then 0, and -256 becomes -1
            // and stays -1.
            ctx.R0 = Loads.Word(ctx.R6 + 12, (uint)3657488896);
            var _temp20 = ctx.R0;
            var _temp21 = 0;
            var _temp22 = (uint)_temp20 - (uint)_temp21;
            ctx.N = ((_temp22) & (1 << 31)) != 0;
            ctx.V = ((((_temp20 ^ _temp21) & (_temp20 ^ _temp22))) & (1 << 31)) != 0;
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 + 255;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
            ctx.R0 = (uint)((int)ctx.R0>>8);
            // Only the low 16 bits of the quotient are stored, at record offset 12.
            Memory.Write16(ctx.R1 + 12, (ushort)ctx.R0);
            ctx.R1 = ctx.R13;
            // Applies the same rounding divide to the word at object offset 16, stored as a
            // halfword at record offset 14.
            ctx.R0 = Loads.Word(ctx.R6 + 16, (uint)3657488896);
            var _temp23_22 = ctx.R0;
            var _temp24_21 = 0;
            var _temp25_20 = (uint)_temp23_22 - (uint)_temp24_21;
            ctx.N = ((_temp25_20) & (1 << 31)) != 0;
            ctx.V = ((((_temp23_22 ^ _temp24_21) & (_temp23_22 ^ _temp25_20))) & (1 << 31)) != 0;
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                var _temp21_20 = ctx.R0;
                var _temp22_20 = (uint)255;
                var _temp23_20 = (uint)_temp21_20 + (uint)_temp22_20;
                ctx.V = ((((_temp21_20 ^ _temp23_20) & (_temp22_20 ^ _temp23_20))) & (1 << 31)) != 0;
                ctx.R0 = _temp23_20;
            }
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(5, 3, 4, 7, 3);
            var _temp17_20 = (uint)((int)ctx.R0 >> 8);
            ctx.N = ((_temp17_20) & (1 << 31)) != 0;
            ctx.Z = _temp17_20 == 0;
            ctx.C = (ctx.R0 & (1 << 7)) != 0;
            ctx.R0 = _temp17_20;
            Memory.Write16(ctx.R1 + 14, (ushort)ctx.R0);
            ctx.R1 = ctx.R13;
            // R4 still points at sp+40, so offsets 16 and 18 receive the two halfwords sub_800569C
            // may have written there, or zeros otherwise.
            ctx.R0 = Loads.Halfword(ctx.R4, (uint)2819270666);
            Memory.Write16(ctx.R1 + 16, (ushort)ctx.R0);
            ctx.R0 = ctx.R13 + 40;
            ctx.R0 = Loads.Halfword(ctx.R0 + 2, (uint)2533725957);
            Memory.Write16(ctx.R1 + 18, (ushort)ctx.R0);
            Memory.Write32(ctx.R13 + 20, ctx.R7);
            // Offset 24 gets 65535 as a full word, so its upper halfword is zero.
            ctx.R0 = 65535;
            Memory.Write32(ctx.R13 + 24, ctx.R0);
            // Copies three words from the fixed address 135295872 into record offsets 28–39, which
            // completes offsets 0–39. R0 and R1 are advanced past each block as a multi-word
            // transfer would do.
            ctx.R1 = ctx.R13 + 28;
            ctx.R0 = 135295872;
            var _temp12_18 = ctx.R0;
            var _temp13_18 = _temp12_18;
            ctx.R2 = Memory.Read32(_temp13_18, (uint)1181238888);
            ctx.R3 = Memory.Read32(_temp13_18 + 4, (uint)1181238888);
            ctx.R4 = Memory.Read32(_temp13_18 + 8, (uint)1181238888);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_temp13_18, 3);
            ctx.R0 = _temp12_18 + 12;
            var _temp14_17 = ctx.R1;
            var _temp15_16 = _temp14_17;
            Memory.Write32(_temp15_16, ctx.R2);
            Memory.Write32(_temp15_16 + 4, ctx.R3);
            Memory.Write32(_temp15_16 + 8, ctx.R4);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_temp15_16, 3);
            ctx.R1 = _temp14_17 + 12;
            // sub_800E890 receives only a pointer to the record, in R0.
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134767253;
            Funcs.sub_800E890(ctx);
            if (Recomp.IsUnwinding)
            {
                if (!Recomp.TryResumeAt(134767252))
                {
                    return;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // R10 holds the low byte of the entry R2; a zero skips the extra call and leaves
            // sub_800E890's result in R0.
            ctx.R4 = ctx.R10;
            var _temp19 = ctx.R4;
            var _temp20_19 = 0;
            var _temp21_19 = (uint)_temp19 - (uint)_temp20_19;
            ctx.N = ((_temp21_19) & (1 << 31)) != 0;
            ctx.Z = _temp21_19 == 0;
            ctx.C = ((uint)_temp19) >= ((uint)_temp20_19);
            ctx.V = ((((_temp19 ^ _temp20_19) & (_temp19 ^ _temp21_19))) & (1 << 31)) != 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134767263;
                // sub_8085F44 gets sub_800E890's result in R0; afterwards R0 is forced to 0 - 1 =
                // 0xFFFFFFFF, with flags set as for a negate.
                Funcs.sub_8085F44(ctx);
                if (Recomp.IsUnwinding)
                {
                    if (!Recomp.TryResumeAt(134767262))
                    {
                        return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 1;
                var _temp22_18 = ctx.R0;
                var _temp23_18 = 0;
                var _temp24_17 = (uint)_temp23_18 - (uint)_temp22_18;
                ctx.N = ((_temp24_17) & (1 << 31)) != 0;
                ctx.Z = _temp24_17 == 0;
                ctx.C = ((uint)_temp23_18) >= ((uint)_temp22_18);
                ctx.V = ((((_temp23_18 ^ _temp22_18) & (_temp23_18 ^ _temp24_17))) & (1 << 31)) != 0;
                ctx.R0 = _temp24_17;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Frees the 44-byte locals, then pops the saved R8–R10 copies into R3–R5 and moves
            // them back, before popping R4–R7.
            ctx.R13 = ctx.R13 + 44;
            var _temp16_16 = ctx.R13;
            var _temp17_16 = _temp16_16;
            ctx.R3 = Memory.Read32(_temp17_16, (uint)1184974497);
            ctx.R4 = Memory.Read32(_temp17_16 + 4, (uint)1184974497);
            ctx.R5 = Memory.Read32(_temp17_16 + 8, (uint)1184974497);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_temp17_16, 3);
            ctx.R13 = _temp16_16 + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            var _temp13_15 = ctx.R13;
            var _temp14_14 = _temp13_15;
            ctx.R4 = Memory.Read32(_temp14_14, (uint)1191724808);
            ctx.R5 = Memory.Read32(_temp14_14 + 4, (uint)1191724808);
            ctx.R6 = Memory.Read32(_temp14_14 + 8, (uint)1191724808);
            ctx.R7 = Memory.Read32(_temp14_14 + 12, (uint)1191724808);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_temp14_14, 4);
            ctx.R13 = _temp13_15 + 16;
            var _temp10_13 = ctx.R13;
            var _temp11_12 = _temp10_13;
            // The saved return address is popped into R1, leaving R0's result untouched.
            ctx.R1 = Memory.Read32(_temp11_12, (uint)0);
            ctx.R13 = _temp10_13 + 4;
            var jumpTarget = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
            // A popped address other than the entry R14 goes to IndirectJump, unless it falls
            // inside this routine's own 194-byte span, in which case JumpError is thrown instead.
            if ((jumpTarget & ~(uint)1) != target)
            {
                if ((jumpTarget & ~(uint)1) >= 134767098 && (jumpTarget & ~(uint)1) < 134767098+194)
                {
                    throw Recomp.JumpError("sub_80861F8", 134767280, jumpTarget);
                }
                Recomp.IndirectJump(ctx, jumpTarget);
                return;
            }
        }
        /// <summary>
        /// Keeps the R0 pointer in R4 across PlaySoundEffect and passes it as R1 to sub_80861F8.
        /// </summary>
        public static void SpriteShockEffect(RecompContext ctx)
        {
            var target = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var _temp2_2 = ctx.R13;
            ctx.R13 = _temp2_2 - 4*2;
            Memory.Write32(ctx.R13, ctx.R4);
            Memory.Write32(ctx.R13+4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
            var _temp0 = ctx.R0;
            var _temp1 = 0;
            var _temp2 = (uint)_temp0 + (uint)_temp1;
            ctx.V = ((((_temp0 ^ _temp2) & (_temp1 ^ _temp2))) & (1 << 31)) != 0;
            ctx.R4 = _temp2;
            // 232 << 1 = 464 is the PlaySoundEffect argument; C takes bit 31 of 232, which is 0.
            ctx.R0 = 232;
            var _temp5 = ctx.R0<<1;
            ctx.N = ((_temp5) & (1 << 31)) != 0;
            ctx.Z = _temp5 == 0;
            ctx.C = (ctx.R0 & (1 << 31)) != 0;
            ctx.R0 = _temp5;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134767305;
            Funcs.PlaySoundEffect(ctx);
            if (Recomp.IsUnwinding)
            {
                if (!Recomp.TryResumeAt(134767304))
                {
                    return;
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            // Sets the arguments for sub_80861F8: R0 = 323 (its sign-extended halfword stays 323),
            // R1 = the saved pointer and R2 = 0, so that routine's sub_8085F44 branch is skipped.
            ctx.R0 = 323;
            var _temp0_3 = ctx.R4;
            var _temp1_3 = 0;
            var _temp2_3 = (uint)_temp0_3 + (uint)_temp1_3;
            ctx.C = ((uint)_temp2_3) < ((uint)_temp0_3);
            ctx.V = ((((_temp0_3 ^ _temp2_3) & (_temp1_3 ^ _temp2_3))) & (1 << 31)) != 0;
            ctx.R1 = _temp2_3;
            var _temp1_5 = (uint)0;
            ctx.N = ((_temp1_5) & (1 << 31)) != 0;
            ctx.Z = _temp1_5 == 0;
            ctx.R2 = _temp1_5;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134767315;
            Funcs.sub_80861F8(ctx);
            if (Recomp.IsUnwinding)
            {
                if (!Recomp.TryResumeAt(134767314))
                {
                    return;
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var _temp9_6 = ctx.R13;
            var _temp10_5 = _temp9_6;
            ctx.R4 = Memory.Read32(_temp10_5, (uint)1191200512);
            ctx.R13 = _temp9_6 + 4;
            var _temp7_3 = ctx.R13;
            var _temp8_3 = _temp7_3;
            // The return address is popped into R0, so after this routine R0 holds that address
            // rather than the value sub_80861F8 returned.
            ctx.R0 = Memory.Read32(_temp8_3, (uint)21168451);
            ctx.R13 = _temp7_3 + 4;
            var jumpTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
            if ((jumpTarget & ~(uint)1) != target)
            {
                // Performs the same return check as above, using this routine's 30-byte span.
                if ((jumpTarget & ~(uint)1) >= 134767294 && (jumpTarget & ~(uint)1) < 134767294+30)
                {
                    throw Recomp.JumpError("SpriteShockEffect", 134767318, jumpTarget);
                }
                Recomp.IndirectJump(ctx, jumpTarget);
                return;
            }
        }
        /// <summary>
        /// Keeps the entity pointer from R0 in R4, builds a two-word position at sp, and passes it
        /// with the entity to UpdateEntityPixelPos.
        /// </summary>
        public static void sub_80862DC(RecompContext ctx)
        {
            var target = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 3, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var _temp4 = ctx.R13;
            ctx.R13 = _temp4 - 4*2;
            Memory.Write32(ctx.R13, ctx.R4);
            Memory.Write32(ctx.R13+4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
            ctx.R13 = ctx.R13 - 8;
            ctx.R4 = ctx.R0;
            // sp+0 gets the entity word at offset 12 unchanged, and sp+4 gets the word at offset
            // 16 plus 224 << 6 = 14336 (0x3800).
            ctx.R0 = Loads.Word(ctx.R4 + 12, (uint)1763731744);
            Memory.Write32(ctx.R13, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R4 + 16, (uint)25756041);
            ctx.R1 = 224;
            ctx.R1 = ctx.R1<<6;
            ctx.R0 = ctx.R0 + ctx.R1;
            Memory.Write32(ctx.R13 + 4, ctx.R0);
            var _temp4_3 = ctx.R4;
            var _temp5_2 = 0;
            var _temp6 = (uint)_temp4_3 + (uint)_temp5_2;
            ctx.N = ((_temp6) & (1 << 31)) != 0;
            ctx.Z = _temp6 == 0;
            ctx.C = ((uint)_temp6) < ((uint)_temp4_3);
            ctx.V = ((((_temp4_3 ^ _temp6) & (_temp5_2 ^ _temp6))) & (1 << 31)) != 0;
            ctx.R0 = _temp6;
            ctx.R1 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R0 holds the entity and R1 = sp points at the two-word position just built.
            ctx.R14 = 134767353;
            Funcs.UpdateEntityPixelPos(ctx);
            if (Recomp.IsUnwinding)
            {
                if (!Recomp.TryResumeAt(134767352))
                {
                    return;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            var _temp8 = ctx.R4;
            var _temp9 = 0;
            var _temp10 = (uint)_temp8 + (uint)_temp9;
            ctx.C = ((uint)_temp10) < ((uint)_temp8);
            ctx.V = ((((_temp8 ^ _temp10) & (_temp9 ^ _temp10))) & (1 << 31)) != 0;
            ctx.R0 = _temp10;
            // sub_806CDD4 is called with the entity, 0 and 4 in R0–R2.
            ctx.R1 = 0;
            var _temp12 = (uint)4;
            ctx.N = ((_temp12) & (1 << 31)) != 0;
            ctx.Z = _temp12 == 0;
            ctx.R2 = _temp12;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134767363;
            Funcs.sub_806CDD4(ctx);
            if (Recomp.IsUnwinding)
            {
                if (!Recomp.TryResumeAt(134767362))
                {
                    return;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            var _temp15 = ctx.R4;
            var _temp16 = 0;
            var _temp17 = (uint)_temp15 + (uint)_temp16;
            ctx.N = ((_temp17) & (1 << 31)) != 0;
            ctx.Z = _temp17 == 0;
            ctx.C = ((uint)_temp17) < ((uint)_temp15);
            ctx.V = ((((_temp15 ^ _temp17) & (_temp16 ^ _temp17))) & (1 << 31)) != 0;
            ctx.R0 = _temp17;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134767369;
            // sub_8086A54 gets the entity pointer in R0.
            Funcs.sub_8086A54(ctx);
            if (Recomp.IsUnwinding)
            {
                if (!Recomp.TryResumeAt(134767368))
                {
                    return;
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Drops the 8-byte position before popping R4, then pops the return address into R0.
            ctx.R13 = ctx.R13 + 8;
            var _temp8_2 = ctx.R13;
            var _temp9_2 = _temp8_2;
            ctx.R4 = Memory.Read32(_temp9_2, (uint)1191200512);
            ctx.R13 = _temp8_2 + 4;
            var _temp6_2 = ctx.R13;
            var _temp7_2 = _temp6_2;
            ctx.R0 = Memory.Read32(_temp7_2, (uint)3037771024);
            ctx.R13 = _temp6_2 + 4;
            var jumpTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
            if ((jumpTarget & ~(uint)1) != target)
            {
                if ((jumpTarget & ~(uint)1) >= 134767326 && (jumpTarget & ~(uint)1) < 134767326+50)
                {
                    throw Recomp.JumpError("sub_80862DC", 134767374, jumpTarget);
                }
                Recomp.IndirectJump(ctx, jumpTarget);
                return;
            }
        }
        /// <summary>
        /// Follows the same shape as sub_80862DC, but adds a different offset to the second word,
        /// makes different follow-up calls, and also clears one byte of the entity.
        /// </summary>
        public static void sub_8086310(RecompContext ctx)
        {
            var target = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 3, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var _temp4 = ctx.R13;
            ctx.R13 = _temp4 - 4*2;
            Memory.Write32(ctx.R13, ctx.R4);
            Memory.Write32(ctx.R13+4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
            ctx.R13 = ctx.R13 - 8;
            ctx.R4 = ctx.R0;
            ctx.R0 = Loads.Word(ctx.R4 + 12, (uint)1763731744);
            Memory.Write32(ctx.R13, ctx.R0);
            // The offset added here is 144 << 8 = 36864 (0x9000).
            ctx.R0 = Loads.Word(ctx.R4 + 16, (uint)34144777);
            ctx.R1 = 144;
            ctx.R1 = ctx.R1<<8;
            ctx.R0 = ctx.R0 + ctx.R1;
            Memory.Write32(ctx.R13 + 4, ctx.R0);
            var _temp4_3 = ctx.R4;
            var _temp5_2 = 0;
            var _temp6 = (uint)_temp4_3 + (uint)_temp5_2;
            ctx.N = ((_temp6) & (1 << 31)) != 0;
            ctx.Z = _temp6 == 0;
            ctx.C = ((uint)_temp6) < ((uint)_temp4_3);
            ctx.V = ((((_temp4_3 ^ _temp6) & (_temp5_2 ^ _temp6))) & (1 << 31)) != 0;
            ctx.R0 = _temp6;
            ctx.R1 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134767405;
            Funcs.UpdateEntityPixelPos(ctx);
            if (Recomp.IsUnwinding)
            {
                if (!Recomp.TryResumeAt(134767404))
                {
                    return;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            var _temp9 = ctx.R4;
            var _temp10 = 0;
            var _temp11 = (uint)_temp9 + (uint)_temp10;
            ctx.C = ((uint)_temp11) < ((uint)_temp9);
            ctx.V = ((((_temp9 ^ _temp11) & (_temp10 ^ _temp11))) & (1 << 31)) != 0;
            ctx.R0 = _temp11;
            // sub_806CE68 gets the entity and 0.
            var _temp13 = (uint)0;
            ctx.N = ((_temp13) & (1 << 31)) != 0;
            ctx.Z = _temp13 == 0;
            ctx.R1 = _temp13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134767413;
            Funcs.sub_806CE68(ctx);
            if (Recomp.IsUnwinding)
            {
                if (!Recomp.TryResumeAt(134767412))
                {
                    return;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            var _temp16 = ctx.R4;
            var _temp17_2 = 0;
            var _temp18 = (uint)_temp16 + (uint)_temp17_2;
            ctx.N = ((_temp18) & (1 << 31)) != 0;
            ctx.Z = _temp18 == 0;
            ctx.C = ((uint)_temp18) < ((uint)_temp16);
            ctx.V = ((((_temp16 ^ _temp18) & (_temp17_2 ^ _temp18))) & (1 << 31)) != 0;
            ctx.R0 = _temp18;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134767419;
            Funcs.sub_8086A3C(ctx);
            if (Recomp.IsUnwinding)
            {
                if (!Recomp.TryResumeAt(134767418))
                {
                    return;
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 1, 1);
            // R4 is moved to entity + 32 and a zero byte is written there; R4 is reloaded from the
            // stack right after, so the caller's R4 is unaffected.
            var _temp12_3 = ctx.R4;
            var _temp13_2 = 32;
            var _temp14 = (uint)_temp12_3 + (uint)_temp13_2;
            ctx.C = ((uint)_temp14) < ((uint)_temp12_3);
            ctx.V = ((((_temp12_3 ^ _temp14) & (_temp13_2 ^ _temp14))) & (1 << 31)) != 0;
            ctx.R4 = _temp14;
            var _temp20 = (uint)0;
            ctx.N = ((_temp20) & (1 << 31)) != 0;
            ctx.Z = _temp20 == 0;
            ctx.R0 = _temp20;
            Memory.Write8(ctx.R4, (byte)ctx.R0);
            ctx.R13 = ctx.R13 + 8;
            var _temp8_4 = ctx.R13;
            var _temp9_3 = _temp8_4;
            ctx.R4 = Memory.Read32(_temp9_3, (uint)1191200512);
            ctx.R13 = _temp8_4 + 4;
            var _temp6_3 = ctx.R13;
            var _temp7_3 = _temp6_3;
            ctx.R0 = Memory.Read32(_temp7_3, (uint)3037771024);
            ctx.R13 = _temp6_3 + 4;
            var jumpTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
            // The return check here uses this routine's 54-byte span.
            if ((jumpTarget & ~(uint)1) != target)
            {
                if ((jumpTarget & ~(uint)1) >= 134767378 && (jumpTarget & ~(uint)1) < 134767378+54)
                {
                    throw Recomp.JumpError("sub_8086310", 134767430, jumpTarget);
                }
                Recomp.IndirectJump(ctx, jumpTarget);
                return;
            }
        }
}
}
