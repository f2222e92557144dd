/*
 * Four routines drive an emulated register context. The first turns two signed arguments in R0 and
 * R1 into three words stored at fixed addresses. The other three build a five-word argument block
 * on the emulated stack and call Funcs.CreateMenuDialogueBoxAndPortrait. Each routine charges
 * cycles to AGBModern.Scheduler and runs pending events before it changes any state. On exit, each
 * one pops the R14 it saved on entry into R0 and uses it as the jump target, and it only jumps
 * when that target differs from the link value it captured at the start.
 */
namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void SetDialogueBoxAutoPressFrames(LibRecomp.RecompContext ctx) {
                // The caller's link address with bit 0 cleared; the exit code compares the popped
                // target against it to decide between a plain return and a jump.
                uint lr = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                // Once the cycle count has reached the next scheduled event, the events run here,
                // before any register or memory write.
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);

                // Push R14 so that the same value can be popped into R0 at the end as the jump
                // target.
                ctx.R13 -= 4;
                AGBModern.Memory.Write32(ctx.R13, ctx.R14);
                ctx.R2 = ctx.R0;
                ctx.R3 = ctx.R1;
                ctx.R0 = 1;
                // R0 becomes 0xFFFFFFFF, that is -1, which is the bound for the comparison below.
                ctx.R0 = 0-ctx.R0;

                // This is a signed compare of the first argument against -1. N != V holds exactly
                // when R2 < -1 as a signed int, and only N and V are computed because only they
                // are tested.
                uint _opLeft = ctx.R2;
                uint _opRight = ctx.R0;
                uint _result = _opLeft - _opRight;
                ctx.N = (int)_result < 0;
                ctx.V = (int)((_opLeft ^ _opRight) & (_opLeft ^ _result)) < 0; // Overflow to see if operands were different signs
                // Example for the taken branch: R0=-3, R1=7 writes 7 to 0x0202E738 and 3, the
                // negated first argument, to 0x0202E740. In the other branch, R0=5, R1=10 writes 5
                // and 0, and R0=-1 writes 0xFFFFFFFF and 0.
                if (ctx.N != ctx.V) {
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 2, 1, 2, 1);
                    ctx.R0 = 0x0202E738;
                    AGBModern.Memory.Write32(ctx.R0, ctx.R3);
                    ctx.R1 = 0x0202E740;
                    ctx.R0 = 0-ctx.R2;

                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 2, 1, 2, 1);
                    ctx.R0 = 0x0202E738;
                    AGBModern.Memory.Write32(ctx.R0, ctx.R2);
                    ctx.R1 = 0x0202E740;
                    ctx.R0 = 0;
                }

                // Both branches leave R1 pointing at 0x0202E740 and R0 holding the value for it,
                // so this one store serves either path.
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 2, 1, 1, 0);
                AGBModern.Memory.Write32(ctx.R1, ctx.R0);
                ctx.R0 = 0x0202E73C;
                ctx.R1 = ctx.R3;

                // With a zero right operand, V is always false, so N != V reduces to "R1 is
                // negative". A negative second argument is therefore stored as 0 at 0x0202E73C: -4
                // becomes 0, while 10 stays 10.
                uint _opLeft2 = ctx.R1;
                uint _opRight2 = 0x0;
                uint _result2 = _opLeft2 - _opRight2;
                ctx.C = _opLeft2 >= _opRight2;
                ctx.N = (int)_result2 < 0;
                ctx.V = (int)((_opLeft2 ^ _opRight2) & (_opLeft2 ^ _result2)) < 0; // Overflow to see if operands were different signs
                ctx.Z = _result2 == 0;
                if (ctx.N != ctx.V) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = 0;
                    ctx.N = (int)ctx.R1 < 0;
                    ctx.Z = ctx.R1 == 0;
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 1, 1, 1, 0);
                AGBModern.Memory.Write32(ctx.R0, ctx.R1);
                // The popped value is the R14 pushed on entry, used as the jump target rather than
                // as a result.
                ctx.R0 = AGBModern.Memory.Read32(ctx.R13, 0u);
                ctx.R13 += 4;
                uint _target = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(_target, (_target & 1u) != 0u);

                // If the target equals the entry link value, the method simply returns to its C#
                // caller. Otherwise control moves through IndirectJump, except that a target
                // inside the fixed range given here throws a JumpError naming this method.
                if ((_target & ~1u) != lr) {
                    if (_target >= 134300014 && _target <= 134300083) throw LibRecomp.Recomp.JumpError("SetDialogueBoxAutoPressFrames", 134300068, _target);
                    LibRecomp.Recomp.IndirectJump(ctx, _target);
                }
            }

            /// <summary>
            /// Calls Funcs.CreateMenuDialogueBoxAndPortrait with R0 and R1 passed through
            /// unchanged, R2 = -1 and R3 = 0. The stacked words are 0, 3, 0, the incoming R2 and
            /// the low halfword of the incoming R3.
            /// </summary>
            public static void CreateDialogueBoxAndPortrait(LibRecomp.RecompContext ctx) {
                uint lr = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(8, 3, 3, 3, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);

                // This saves R4, R5, R6 and R14 (16 bytes), then reserves 20 more bytes for the
                // stacked arguments. The epilogue undoes both steps in reverse order.
                ctx.R13 -= 16;
                AGBModern.Memory.Write32(ctx.R13, ctx.R4);
                AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R5);
                AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R6);
                AGBModern.Memory.Write32(ctx.R13 + 12, ctx.R14);
                // The cycle charge is reduced by whatever SequentialSaving computes for four
                // consecutive words at R13.
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(ctx.R13, 4);
                ctx.R13 -= 20;
                // Shifting a uint left and then right by 16 zero-extends the low halfword, so
                // 0x12345678 becomes 0x5678.
                ctx.R3 = ctx.R3 << 16;
                ctx.R3 = ctx.R3 >> 16;
                ctx.R6 = 1;
                ctx.R6 = 0-ctx.R6;
                ctx.R5 = 0;
                AGBModern.Memory.Write32(ctx.R13, ctx.R5);
                ctx.R4 = 3;
                AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R4);
                AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R5);
                AGBModern.Memory.Write32(ctx.R13 + 12, ctx.R2);
                AGBModern.Memory.Write32(ctx.R13 + 16, ctx.R3);
                // R2 = -1 + 0 stays 0xFFFFFFFF with C and V false; setting R3 = 0 then sets Z and
                // clears N.
                uint _opLeft3 = ctx.R6;
                uint _opRight3 = 0x0;
                uint _result3 = _opLeft3 + _opRight3;
                ctx.C = _result3 < _opLeft3; // Carry
                ctx.V = (int)((_opLeft3 ^ _result3) & (_opRight3 ^ _result3)) < 0; // Overflow
                ctx.R2 = _result3;
                ctx.R3 = 0x0;
                ctx.N = (int)ctx.R3 < 0;
                ctx.Z = ctx.R3 == 0;
                // This is the callee's return address with bit 0 set; the same address without bit
                // 0 is the resume point checked after the call.
                ctx.R14 = 0x080141D6 + 1;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Funcs.CreateMenuDialogueBoxAndPortrait(ctx);
                // If the call is unwinding and resuming at this address fails, the method returns
                // at once, skipping its epilogue and leaving R13 and the saved registers as they
                // are.
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080141D6)) return;

                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // This drops the 20-byte argument area and restores R4 to R6, which depends on the
                // callee leaving R13 where it found it.
                ctx.R13 += 20;
                ctx.R4 = AGBModern.Memory.Read32(ctx.R13, 0x47004700u);
                ctx.R5 = AGBModern.Memory.Read32(ctx.R13 + 4, 0x47004700u);
                ctx.R6 = AGBModern.Memory.Read32(ctx.R13 + 8, 0x47004700u);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(ctx.R13, 3);
                ctx.R13 += 12;
                ctx.R0 = AGBModern.Memory.Read32(ctx.R13, 0u);
                ctx.R13 += 4;
                uint _target = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(_target, (_target & 1u) != 0u);

                // This is the same exit rule as above, with its own guarded range and method name
                // for the JumpError.
                if ((_target & ~1u) != lr) {
                    if (_target >= 134300086 && _target <= 134300125) throw LibRecomp.Recomp.JumpError("CreateDialogueBoxAndPortrait", 134300124, _target);
                    LibRecomp.Recomp.IndirectJump(ctx, _target);
                }
            }

            /// <summary>
            /// Calls the same callee with R0 passed through, R1 = 0, R2 = -1 and R3 = 0x080D485C.
            /// The stacked words are 0, 3, 0, the incoming R1, and the incoming R2's low halfword
            /// ORed with 0x0300.
            /// </summary>
            public static void CreateYesNoDialogueBoxAndPortrait_DefaultYes(LibRecomp.RecompContext ctx) {
                uint lr = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(9, 5, 5, 2, 1);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);

                ctx.R13 -= 16;
                AGBModern.Memory.Write32(ctx.R13, ctx.R4);
                AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R5);
                AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R6);
                AGBModern.Memory.Write32(ctx.R13 + 12, ctx.R14);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(ctx.R13, 4);
                ctx.R13 -= 20;
                // The incoming R2's low halfword is kept in bits 16 to 31 of R6, because R2 is
                // overwritten next.
                ctx.R6 = ctx.R2 << 16;
                ctx.R2 = 1;
                // 0 - 1 gives R2 = 0xFFFFFFFF; only V is updated, and it comes out false.
                uint _opLeft4 = ctx.R2;
                uint _opRight4 = 0x0;
                uint _result4 = _opRight4 - _opLeft4;
                ctx.V = (int)((_opRight4 ^ _opLeft4) & (_opRight4 ^ _result4)) < 0; // Check signs
                ctx.R2 = _result4;
                ctx.R3 = 0x080D485C;
                ctx.R5 = 0;
                AGBModern.Memory.Write32(ctx.R13, ctx.R5);
                ctx.R4 = 3;
                AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R4);
                AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R5);
                AGBModern.Memory.Write32(ctx.R13 + 12, ctx.R1);
                // 192 << 18 is 0x03000000, and ORing in R6 then shifting right by 16 yields the
                // saved halfword ORed with 0x0300. For example, R2 = 0x0005 gives 0x0305 and R2 =
                // 0x1234 gives 0x1334.
                ctx.R1 = 192;
                ctx.R1 = ctx.R1 << 18;
                ctx.R1 = ctx.R1 | ctx.R6;
                uint _opRight5 = ctx.R1 >> 16;

                // C takes bit 15 of the combined value, which is always 0 here because both parts
                // have zero low halfwords.
                uint _mask5 = ctx.R1 & 0x8000; // Isolate the bit we are shifting out
                ctx.C = _mask5 != 0; // Capture the shifted-out bit as the Carry flag
                ctx.R1 = _opRight5;
                AGBModern.Memory.Write32(ctx.R13 + 16, ctx.R1);
                ctx.R1 = 0x0;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                ctx.R14 = 0x08014208 + 1;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Funcs.CreateMenuDialogueBoxAndPortrait(ctx);
                // Same unwinding rule as the other callers: a failed resume at 0x08014208 skips
                // the epilogue.
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08014208)) return;

                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // This releases the argument area and restores the saved registers, in the same
                // order as the push.
                ctx.R13 += 20;
                ctx.R4 = AGBModern.Memory.Read32(ctx.R13, 0x47004700u);
                ctx.R5 = AGBModern.Memory.Read32(ctx.R13 + 4, 0x47004700u);
                ctx.R6 = AGBModern.Memory.Read32(ctx.R13 + 8, 0x47004700u);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(ctx.R13, 3);
                ctx.R13 += 12;
                ctx.R0 = AGBModern.Memory.Read32(ctx.R13, 0x485C485Cu);
                ctx.R13 += 4;
                uint _target = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(_target, (_target & 1u) != 0u);

                // This is the shared exit rule, with this method's guarded range and name passed
                // to JumpError.
                if ((_target & ~1u) != lr) {
                    if (_target >= 134300130 && _target <= 134300179) throw LibRecomp.Recomp.JumpError("CreateYesNoDialogueBoxAndPortrait_DefaultYes", 134300174, _target);
                    LibRecomp.Recomp.IndirectJump(ctx, _target);
                }
            }

            /// <summary>
            /// This repeats the DefaultYes sequence step for step. It differs only in the address
            /// loaded into R3 (0x080D4880) and in the return and resume address 0x0801423C.
            /// </summary>
            public static void CreateYesNoDialogueBoxAndPortrait_DefaultNo(LibRecomp.RecompContext ctx) {
                uint lr = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(9, 5, 5, 2, 1);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);

                ctx.R13 -= 16;
                AGBModern.Memory.Write32(ctx.R13, ctx.R4);
                AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R5);
                AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R6);
                AGBModern.Memory.Write32(ctx.R13 + 12, ctx.R14);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(ctx.R13, 4);
                ctx.R13 -= 20;
                // As in the DefaultYes method, the incoming R2's low halfword moves into the top
                // half of R6 before R2 becomes -1.
                ctx.R6 = ctx.R2 << 16;
                ctx.R2 = 1;
                uint _opLeft6 = ctx.R2;
                uint _opRight6 = 0x0;
                uint _result6 = _opRight6 - _opLeft6;
                ctx.V = (int)((_opRight6 ^ _opLeft6) & (_opRight6 ^ _result6)) < 0; // Check signs
                ctx.R2 = _result6;
                ctx.R3 = 0x080D4880;
                ctx.R5 = 0;
                AGBModern.Memory.Write32(ctx.R13, ctx.R5);
                ctx.R4 = 3;
                AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R4);
                AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R5);
                AGBModern.Memory.Write32(ctx.R13 + 12, ctx.R1);
                // This builds the fifth stacked word the same way: the low halfword of the
                // incoming R2 ORed with 0x0300, with C left clear.
                ctx.R1 = 192;
                ctx.R1 = ctx.R1 << 18;
                ctx.R1 = ctx.R1 | ctx.R6;
                uint _opRight7 = ctx.R1 >> 16;

                uint _mask7 = ctx.R1 & 0x8000; // Isolate the bit we are shifting out
                ctx.C = _mask7 != 0; // Capture the shifted-out bit as the Carry flag
                ctx.R1 = _opRight7;
                AGBModern.Memory.Write32(ctx.R13 + 16, ctx.R1);
                ctx.R1 = 0x0;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                ctx.R14 = 0x0801423C + 1;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Funcs.CreateMenuDialogueBoxAndPortrait(ctx);
                // A failed resume at 0x0801423C during unwinding returns without restoring
                // registers or R13.
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801423C)) return;

                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R13 += 20;
                ctx.R4 = AGBModern.Memory.Read32(ctx.R13, 0x47004700u);
                ctx.R5 = AGBModern.Memory.Read32(ctx.R13 + 4, 0x47004700u);
                ctx.R6 = AGBModern.Memory.Read32(ctx.R13 + 8, 0x47004700u);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(ctx.R13, 3);
                ctx.R13 += 12;
                ctx.R0 = AGBModern.Memory.Read32(ctx.R13, 0x48804880u);
                ctx.R13 += 4;
                uint _target = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(_target, (_target & 1u) != 0u);

                // The exit works as in the other routines, jumping only when the popped target
                // differs from the entry link value.
                if ((_target & ~1u) != lr) {
                    if (_target >= 134300182 && _target <= 134300231) throw LibRecomp.Recomp.JumpError("CreateYesNoDialogueBoxAndPortrait_DefaultNo", 134300226, _target);
                    LibRecomp.Recomp.IndirectJump(ctx, _target);
                }
            }
        }
    }
}
