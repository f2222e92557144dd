/*
 * Each method runs one fixed routine of guest ARM code on the shared RecompContext: it charges
 * instruction-fetch cycles to Scheduler, services pending events at entry, pushes the link
 * register (plus any of R4–R6 it uses) onto the emulated stack, and then makes a straight run of
 * calls with arguments in R0–R2. Every call first sets R14 to a link value. Afterwards, if
 * Recomp.IsUnwinding is set, the method returns early unless TryResumeAt accepts the address one
 * below that link. At the end the saved link is popped into R0 and used as a jump target. The
 * methods share only ctx registers and flags, emulated memory and the Scheduler counters, and none
 * of them branches on data.
 */
using LibRecomp;
using AGBModern;
using static AGBModern.Memory;
using static LibRecomp.CPUTiming;
namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Gets a value from CutsceneGetLeader and keeps it in R4 across ten calls that take fixed
        /// arguments. It then passes that value plus 12 to ShiftCameraToPosition with R1 = 16.
        /// </summary>
        public static void sub_8089878(RecompContext ctx) {
            // Entry link with the Thumb bit cleared. The epilogue compares the popped link against
            // it to tell an ordinary return from a redirected one.
            uint savedReturnAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += ROMFetch(0, 1, 2, 0, 0);
            // Events are checked only here at entry. The cycles added further down are not tested
            // again inside this method.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                // Pushes R4 at sp-8 and R14 at sp-4, lower register at the lower address, and
                // moves SP only after both writes. SequentialSaving is subtracted as a cycle
                // credit for the two-word transfer.
                uint sp = ctx.R13;
                Write32(sp - 8, ctx.R4);
                Write32(sp - 8 + 4, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(sp - 8, 2);
                ctx.R13 = sp - 8u;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // The link value is the resume address plus 1: 134781055 here against
            // TryResumeAt(134781054). Bit 0 marks Thumb state, which the epilogue's mask removes.
            ctx.R14 = 134781055u;
            CutsceneGetLeader(ctx);
            // If an unwind is in progress and its target is not this resume point, the method
            // returns at once and skips the rest, so the unwind passes up to its caller. The same
            // check follows every call below.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781054u)) return;
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            {
                // Copies the returned R0 into R4 with flags. Adding 0 leaves the value unchanged,
                // so C and V always come out false and N/Z reflect the value. R4 was pushed above
                // and is restored at the end, so the caller's R4 survives.
                uint _l = ctx.R0;
                uint _r = 0u;
                uint _result = _l + _r;
                ctx.N = (int)_result < 0; ctx.Z = _result == 0;
                ctx.C = _result < _l; ctx.V = (int)((_l ^ _result) & (_r ^ _result)) < 0;
                ctx.R4 = _result;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781061u;
            // R0 still holds the CutsceneGetLeader result, because the copy into R4 did not change
            // R0.
            sub_8086448(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781060u)) return;
            Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
            // Two arguments, R0 = 10 and R1 = 70. Only the R1 move sets N and Z.
            ctx.R0 = 10u;
            {
                uint _v = 70u;
                ctx.N = (int)_v < 0; ctx.Z = _v == 0;
                ctx.R1 = _v;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781069u;
            DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781068u)) return;
            Scheduler.Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
            // Fixed argument for sub_808563C. The extra single cycle above is charged together
            // with this constant load.
            ctx.R0 = 134767293u;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781075u;
            sub_808563C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781074u)) return;
            Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 32u;
            {
                uint _v = 70u;
                ctx.N = (int)_v < 0; ctx.Z = _v == 0;
                ctx.R1 = _v;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781083u;
            DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781082u)) return;
            // Nothing sets registers between these two fetch charges, so sub_808692C receives
            // whatever registers DungeonWaitFrames_Async left.
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781087u;
            sub_808692C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781086u)) return;
            Scheduler.Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
            // The four DisplayDungeonDialogue_Async calls each get a different constant in R0 and
            // run in order. If one of them starts unwinding, the check after it skips the rest.
            ctx.R0 = 135282060u;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781093u;
            DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781092u)) return;
            Scheduler.Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 135282072u;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781099u;
            DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781098u)) return;
            Scheduler.Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 135282136u;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781105u;
            DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781104u)) return;
            Scheduler.Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 135282216u;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781111u;
            DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781110u)) return;
            Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10u;
            {
                uint _v = 70u;
                ctx.N = (int)_v < 0; ctx.Z = _v == 0;
                ctx.R1 = _v;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781119u;
            DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781118u)) return;
            Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
            // Adds 12 to the kept value without touching flags. The change is not seen by the
            // caller because R4 is restored from the stack in the epilogue.
            ctx.R4 = ctx.R4 + (12);
            {
                // Copies R4 to R0. N and Z are left alone because the move of 16 into R1 sets them
                // right after. For a kept value X, this passes R0 = X + 12 and R1 = 16.
                uint _l = ctx.R4;
                uint _r = 0u;
                uint _result = _l + _r;
                ctx.C = _result < _l; ctx.V = (int)((_l ^ _result) & (_r ^ _result)) < 0;
                ctx.R0 = _result;
            }
            {
                uint _v = 16u;
                ctx.N = (int)_v < 0; ctx.Z = _v == 0;
                ctx.R1 = _v;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781129u;
            ShiftCameraToPosition(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781128u)) return;
            Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            {
                // Restores R4 from the lower stack word. The next pop takes the saved link into R0
                // instead of the program counter, so the code can choose where control goes.
                uint sp = ctx.R13;
                ctx.R4 = Read32(sp);
                ctx.R13 = sp + 4u;
            }
            {
                uint sp = ctx.R13;
                ctx.R0 = Read32(sp);
                ctx.R13 = sp + 4u;
            }
            {
                // JumpCycles charges the branch, using bit 0 as the Thumb flag. When the masked
                // target equals savedReturnAddr, the method just returns to its C# caller with R0
                // holding that link.
                uint _target = ctx.R0;
                Scheduler.Cycles += JumpCycles(_target, (_target & 1u) != 0);
                if ((_target & ~1u) != savedReturnAddr) {
                    // A target inside this method's own span (134781050 up to but not including
                    // 134781156) is treated as an error and throws JumpError with the method name
                    // and pop site. Any other target goes to Recomp.IndirectJump.
                    if ((_target & ~1u) >= 134781050u && (_target & ~1u) < 134781156u) throw Recomp.JumpError("sub_8089878", 134781132u, _target);
                    Recomp.IndirectJump(ctx, _target);
                }
            }
        }
        /// <summary>
        /// Forwards the caller's R0 to sub_8086448, then calls sub_80866C4 with a fixed R0, and
        /// leaves through the same epilogue.
        /// </summary>
        public static void sub_80898E4(RecompContext ctx) {
            uint savedReturnAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                uint sp = ctx.R13;
                // Single-word push: only R14 is saved, since no callee-saved register is used.
                Write32(sp - 4, ctx.R14);
                ctx.R13 = sp - 4u;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781163u;
            sub_8086448(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781162u)) return;
            Scheduler.Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 135282228u;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781169u;
            sub_80866C4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781168u)) return;
            // The pop overwrites R0, so the value sub_80866C4 returned in R0 does not reach the
            // caller.
            Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            {
                uint sp = ctx.R13;
                ctx.R0 = Read32(sp);
                ctx.R13 = sp + 4u;
            }
            {
                uint _target = ctx.R0;
                Scheduler.Cycles += JumpCycles(_target, (_target & 1u) != 0);
                if ((_target & ~1u) != savedReturnAddr) {
                    // The self-span checked here runs from 134781158 up to but not including
                    // 134781176.
                    if ((_target & ~1u) >= 134781158u && (_target & ~1u) < 134781176u) throw Recomp.JumpError("sub_80898E4", 134781170u, _target);
                    Recomp.IndirectJump(ctx, _target);
                }
            }
        }
        /// <summary>
        /// Calls HandleFaint_Async with the caller's R0 unchanged, R1 = 540 and R2 = 0.
        /// </summary>
        public static void sub_80898F8(RecompContext ctx) {
            uint savedReturnAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                uint sp = ctx.R13;
                Write32(sp - 4, ctx.R14);
                ctx.R13 = sp - 4u;
            }
            ctx.R1 = 135u;
            {
                // Shifting 135 left by 2 gives R1 = 540. Carry takes bit 30 of the unshifted
                // value, the last bit shifted out by a shift of 2; that bit is clear for 135, so C
                // = 0. N and Z are left for the following move.
                uint _value = ctx.R1;
                ctx.C = (ctx.R1 & (1u << 30)) != 0;
                {
                    uint _result = _value << (int)2;
                    ctx.R1 = _result;
                }
            }
            {
                // The move of 0 sets Z true and N false. Those flags are what HandleFaint_Async
                // sees.
                uint _v = 0u;
                ctx.N = (int)_v < 0; ctx.Z = _v == 0;
                ctx.R2 = _v;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781189u;
            HandleFaint_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781188u)) return;
            Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            {
                uint sp = ctx.R13;
                ctx.R0 = Read32(sp);
                ctx.R13 = sp + 4u;
            }
            {
                uint _target = ctx.R0;
                Scheduler.Cycles += JumpCycles(_target, (_target & 1u) != 0);
                if ((_target & ~1u) != savedReturnAddr) {
                    // The self-span here is 134781178 up to but not including 134781192.
                    if ((_target & ~1u) >= 134781178u && (_target & ~1u) < 134781192u) throw Recomp.JumpError("sub_80898F8", 134781190u, _target);
                    Recomp.IndirectJump(ctx, _target);
                }
            }
        }
        /// <summary>
        /// Passes the caller's R0 straight through, with R1 = 4, to SetFacingDirection.
        /// </summary>
        public static void sub_8089908(RecompContext ctx) {
            uint savedReturnAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                uint sp = ctx.R13;
                Write32(sp - 4, ctx.R14);
                ctx.R13 = sp - 4u;
            }
            {
                uint _v = 4u;
                ctx.N = (int)_v < 0; ctx.Z = _v == 0;
                ctx.R1 = _v;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781201u;
            SetFacingDirection(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781200u)) return;
            Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            {
                uint sp = ctx.R13;
                ctx.R0 = Read32(sp);
                ctx.R13 = sp + 4u;
            }
            {
                uint _target = ctx.R0;
                Scheduler.Cycles += JumpCycles(_target, (_target & 1u) != 0);
                if ((_target & ~1u) != savedReturnAddr) {
                    if ((_target & ~1u) >= 134781194u && (_target & ~1u) < 134781204u) throw Recomp.JumpError("sub_8089908", 134781202u, _target);
                    Recomp.IndirectJump(ctx, _target);
                }
            }
        }
        /// <summary>
        /// Keeps the CutsceneGetLeader result in R6 and the GetEntityFromMonsterBehavior(17) result
        /// in R5. It calls DungeonStopBGM and sets one byte in memory, then runs a chain of calls
        /// on those values, ending with CopyMonsterNameToBuffer.
        /// </summary>
        public static void sub_8089914(RecompContext ctx) {
            uint savedReturnAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                uint sp = ctx.R13;
                // Four-word push: R4 at sp-16 up to R14 at sp-4. It matches the three-word restore
                // and the single link pop at the end.
                Write32(sp - 16, ctx.R4);
                Write32(sp - 16 + 4, ctx.R5);
                Write32(sp - 16 + 8, ctx.R6);
                Write32(sp - 16 + 12, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(sp - 16, 4);
                ctx.R13 = sp - 16u;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781211u;
            CutsceneGetLeader(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781210u)) return;
            Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
            {
                // R6 gets the returned value with C and V cleared. N and Z are left for the move
                // of 17 that follows.
                uint _l = ctx.R0;
                uint _r = 0u;
                uint _result = _l + _r;
                ctx.C = _result < _l; ctx.V = (int)((_l ^ _result) & (_r ^ _result)) < 0;
                ctx.R6 = _result;
            }
            {
                uint _v = 17u;
                ctx.N = (int)_v < 0; ctx.Z = _v == 0;
                ctx.R0 = _v;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781219u;
            GetEntityFromMonsterBehavior(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781218u)) return;
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            {
                uint _l = ctx.R0;
                uint _r = 0u;
                uint _result = _l + _r;
                ctx.N = (int)_result < 0; ctx.Z = _result == 0;
                ctx.C = _result < _l; ctx.V = (int)((_l ^ _result) & (_r ^ _result)) < 0;
                ctx.R5 = _result;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781225u;
            DungeonStopBGM(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781224u)) return;
            Scheduler.Cycles += 2 + ROMFetch(1, 2, 3, 1, 1);
            // Reads a 32-bit pointer from a fixed address and writes the byte 1 at that pointer
            // plus 7. The pointer is read at this point, after DungeonStopBGM has run.
            ctx.R0 = 33797144u;
            ctx.R1 = Loads.Word(ctx.R0);
            {
                uint _v = 1u;
                ctx.N = (int)_v < 0; ctx.Z = _v == 0;
                ctx.R0 = _v;
            }
            Write8(ctx.R1 + 7, (byte)ctx.R0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781237u;
            sub_80854D4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781236u)) return;
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            {
                uint _v = 4u;
                ctx.N = (int)_v < 0; ctx.Z = _v == 0;
                ctx.R0 = _v;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781243u;
            sub_8085930(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781242u)) return;
            Scheduler.Cycles += 1 + ROMFetch(3, 1, 1, 0, 1);
            // R4 holds a constant code address. It is first passed as R0 to sub_80855E4, then used
            // as the call target of _call_via_r4, which relies on R4 still holding it after the
            // calls in between.
            ctx.R4 = 134769213u;
            {
                uint _l = ctx.R4;
                uint _r = 0u;
                uint _result = _l + _r;
                ctx.N = (int)_result < 0; ctx.Z = _result == 0;
                ctx.C = _result < _l; ctx.V = (int)((_l ^ _result) & (_r ^ _result)) < 0;
                ctx.R0 = _result;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781251u;
            sub_80855E4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781250u)) return;
            Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
            {
                // SetFacingDirection gets the R5 value with R1 = 0.
                uint _l = ctx.R5;
                uint _r = 0u;
                uint _result = _l + _r;
                ctx.C = _result < _l; ctx.V = (int)((_l ^ _result) & (_r ^ _result)) < 0;
                ctx.R0 = _result;
            }
            {
                uint _v = 0u;
                ctx.N = (int)_v < 0; ctx.Z = _v == 0;
                ctx.R1 = _v;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781259u;
            SetFacingDirection(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781258u)) return;
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            {
                // R0 is reloaded from R5 because SetFacingDirection may have changed R0. The
                // routine reached through R4 therefore gets the GetEntityFromMonsterBehavior
                // result.
                uint _l = ctx.R5;
                uint _r = 0u;
                uint _result = _l + _r;
                ctx.N = (int)_result < 0; ctx.Z = _result == 0;
                ctx.C = _result < _l; ctx.V = (int)((_l ^ _result) & (_r ^ _result)) < 0;
                ctx.R0 = _result;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781265u;
            _call_via_r4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781264u)) return;
            Scheduler.Cycles += 2 + ROMFetch(3, 0, 2, 0, 2);
            ctx.R1 = 4u;
            // Reads signed 16-bit values at offsets 4 and 6 of the R6 value, with R1 and R2 as
            // offset registers, then subtracts 3 from the second with flags. A halfword of 10
            // gives R1 = 7. A halfword of 1 gives 0xFFFFFFFE (-2 signed), with C = 0 because 1 is
            // below 3 unsigned.
            ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1);
            ctx.R2 = 6u;
            ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R2);
            {
                uint _l = ctx.R1;
                uint _r = 3u;
                uint _result = _l - _r;
                ctx.N = (int)_result < 0; ctx.Z = _result == 0;
                ctx.C = _l >= _r; ctx.V = (int)((_l ^ _r) & (_l ^ _result)) < 0;
                ctx.R1 = _result;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781279u;
            sub_8085860(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781278u)) return;
            Scheduler.Cycles += 1 + ROMFetch(3, 1, 1, 0, 1);
            // R0 is a fixed address and R1 = 150; these are the arguments to
            // CopyMonsterNameToBuffer.
            ctx.R0 = 33742904u;
            {
                uint _v = 150u;
                ctx.N = (int)_v < 0; ctx.Z = _v == 0;
                ctx.R1 = _v;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781287u;
            CopyMonsterNameToBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781286u)) return;
            Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            {
                // Restores R4–R6 from three consecutive words and releases 12 bytes. The link word
                // now at SP is popped next into R0.
                uint sp = ctx.R13;
                ctx.R4 = Read32(sp);
                ctx.R5 = Read32(sp + 4);
                ctx.R6 = Read32(sp + 8);
                Scheduler.Cycles -= SequentialSaving(sp, 3);
                ctx.R13 = sp + 12u;
            }
            {
                uint sp = ctx.R13;
                ctx.R0 = Read32(sp);
                ctx.R13 = sp + 4u;
            }
            {
                uint _target = ctx.R0;
                Scheduler.Cycles += JumpCycles(_target, (_target & 1u) != 0);
                if ((_target & ~1u) != savedReturnAddr) {
                    // The self-span here is 134781206 up to but not including 134781304.
                    if ((_target & ~1u) >= 134781206u && (_target & ~1u) < 134781304u) throw Recomp.JumpError("sub_8089914", 134781290u, _target);
                    Recomp.IndirectJump(ctx, _target);
                }
            }
        }
    }
}
