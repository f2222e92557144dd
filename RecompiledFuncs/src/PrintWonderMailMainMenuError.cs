/*
 * Three routines model ARM Thumb instruction sequences for the Wonder Mail menu. Each one keeps
 * its register and flag state in the shared RecompContext and adds per-group costs to
 * Scheduler.Cycles. Each calls other Funcs routines after setting R14 to a return address with bit
 * 0 set. PrintWonderMailMainMenuError maps an index in R0 to a dialogue-box call, and
 * HandlePasswordEntryScreen acts on NamingScreen_HandleInput's result, decoding and checking a
 * password when that result is 3. AdvanceToPasswordEntryScreen sets menu state 18 when sub_80144A4
 * returns zero, and all three save R14 on entry and end by returning, throwing or jumping
 * indirectly on the popped value.
 */
using System;
using AGBModern;
using LibRecomp;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs {
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// R0 is an index from 0 to 15, and larger values skip straight to the epilogue. Otherwise
        /// the word at 134454208 + 4*R0 is read and matched against known targets, and most of
        /// those load a constant into R0 before reaching one shared CreateDialogueBoxAndPortrait
        /// call.
        /// </summary>
        public static void PrintWonderMailMainMenuError(RecompContext ctx) {
            // This is the caller's return address with the Thumb bit cleared; the epilogue
            // compares the popped R14 with it to decide whether a plain C# return is enough.
            uint _returnAddress = ctx.R14 & ~1u;
            // The entry cost is added first so the check below compares an up-to-date count
            // against NextEvent.
            Scheduler.Cycles += ROMFetch(1, 1, 1, 0, 0);
            // Events are serviced only here on entry; the rest of the method adds cycles without
            // checking again.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            
            // PUSH {R14}
            {
                // The stack grows downward, so R13 drops by 4 first and R14 is stored at the new
                // top, where the epilogue reads it back.
                uint _addr = ctx.R13 - 4;
                Memory.Write32(_addr, (uint)ctx.R14);
                ctx.R13 = (uint)(_addr);
            }

            {
                // This is CMP R0, #15, which updates only Z, C and V; N keeps its old value
                // because the branch below reads just Z and C.
                uint _t0 = (uint)ctx.R0;
                uint _t1 = (uint)15;
                uint _tr = (uint)(_t0 - _t1);
                ctx.Z = _tr == 0;
                ctx.C = _t0 >= _t1;
                // A subtraction overflows when the operands differ in sign and the result's sign
                // differs from the first operand, e.g. 0x80000000 - 1 gives 0x7FFFFFFF and sets V.
                ctx.V = (int)((_t0 ^ _t1) & (_t0 ^ _tr)) < 0;
            }
            // Z clear and C set means R0 > 15 unsigned, so 16 and up, and negative values seen as
            // large unsigned numbers, leave without showing anything.
            if (!ctx.Z && ctx.C) {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + ROMFetch(2, 1, 2, 0, 2);
                // This scales the index to a word offset, so for R0 = 3 the entry address is
                // 134454208 + 12 = 134454220.
                ctx.R0 = (uint)(ctx.R0 << 2);
                ctx.R1 = 134454208;
                {
                    // C is the unsigned carry out, detected by the sum wrapping below the first
                    // operand. V uses the addition rule and is set only when both operands share a
                    // sign that the result lacks.
                    uint _orig_n = (uint)ctx.R0, _orig_m = (uint)ctx.R1;
                    ctx.R0 = (uint)(_orig_n + _orig_m);
                    ctx.N = (int)(ctx.R0) < 0;
                    ctx.Z = ctx.R0 == 0;
                    ctx.C = ctx.R0 < _orig_n;
                    ctx.V = (int)((~(_orig_n ^ _orig_m) & (_orig_n ^ ctx.R0))) < 0;
                }
                // The loaded word is treated as a code address, and only the targets listed below
                // are accepted.
                ctx.R0 = (uint)(Loads.Word(((uint)(ctx.R0)), 2613091264u));
                uint _target = (uint)ctx.R0;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                bool _showMessage = true;
                // Bit 0 is cleared so an entry stored with the Thumb bit set still matches the
                // even case labels.
                switch (_target & ~1u) {
                    // The first six targets are 8 bytes apart, and each loads a constant address
                    // into R0 for the shared call below; three of them load the same 135166228.
                    case 134454272:
                        Scheduler.Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                        ctx.R0 = 135166228;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        break;
                    case 134454280:
                        Scheduler.Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                        ctx.R0 = 135166264;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        break;
                    case 134454288:
                        Scheduler.Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                        ctx.R0 = 135166356;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        break;
                    case 134454296:
                        Scheduler.Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                        ctx.R0 = 135166436;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        break;
                    case 134454304:
                        Scheduler.Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                        ctx.R0 = 135166228;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        break;
                    case 134454312:
                        Scheduler.Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                        ctx.R0 = 135166228;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        break;
                    // This target runs straight into the shared call, so unlike the cases above it
                    // has no final fetch charge of its own.
                    case 134454320:
                        Scheduler.Cycles += 1 + ROMFetch(1, 1, 0, 0, 1);
                        ctx.R0 = 135166536;
                        break;
                    // This case makes its own CreateDialogueBoxAndPortrait call with the same R1,
                    // R2 and R3 as the shared path and then continues at 134454356, so
                    // _showMessage is cleared to prevent a second call.
                    case 134454344:
                        _showMessage = false;
                        Scheduler.Cycles += 2 + ROMFetch(5, 2, 1, 1, 1);
                        ctx.R0 = 135166228;
                        ctx.R3 = 257;
                        ctx.R1 = 0;
                        {
                            uint _t = ctx.R1;
                            ctx.N = (int)(_t) < 0;
                            ctx.Z = _t == 0;
                            ctx.R2 = _t;
                        }
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        // 134454357 is 134454356 with bit 0 set to mark Thumb state; the resume
                        // check below uses the even form.
                        ctx.R14 = 134454357;
                        Funcs.CreateDialogueBoxAndPortrait(ctx);
                        // If an unwind is in progress and execution cannot resume after the call,
                        // the method returns at once without popping its saved R14.
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134454356u)) return;
                        break;
                    // This target is already the epilogue, so nothing is shown.
                    case 134454356:
                        _showMessage = false;
                        break;
                    // A table word that matches no known target raises an error carrying the
                    // method name, 134454202 and the bad target.
                    default: throw Recomp.SwitchError("PrintWonderMailMainMenuError", 134454202u, _target);
                }

                // This is the shared tail for the cases that left _showMessage set: R0 holds the
                // chosen constant, R1 and R2 are 0, and R3 is 257.
                if (_showMessage) {
                    Scheduler.Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
                    ctx.R3 = 257;
                    ctx.R1 = 0;
                    {
                        // MOVS R2, R1 copies zero, clears N and sets Z, while C and V keep their
                        // earlier values.
                        uint _t = ctx.R1;
                        ctx.N = (int)(_t) < 0;
                        ctx.Z = _t == 0;
                        ctx.R2 = _t;
                    }
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134454333;
                    Funcs.CreateDialogueBoxAndPortrait(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134454332u)) return;
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
            }

            // Every path reaches this epilogue except the early returns during unwinding.
            Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            // This reads the R14 saved on entry and also copies it into R0, so R0 does not carry a
            // result back.
            uint _saLR = (uint)(Memory.Read32((uint)ctx.R13, 2031384852u));
            ctx.R0 = _saLR;
            ctx.R13 = (uint)(ctx.R13 + 4);
            // Bit 0 of the popped address selects Thumb or ARM timing for the jump.
            Scheduler.Cycles += JumpCycles(_saLR, (_saLR & 1) == 1);
            // In the normal case the saved address is the one the caller set, so a C# return hands
            // control back.
            if ((_saLR & ~1u) == _returnAddress) return;
            // Unsigned subtraction lets one test cover this method's own range, 134454190 to
            // 134454367. An address below 134454190 wraps to a huge value and fails the < 178
            // test, so only landings inside this method throw.
            if ((_saLR & ~1u) - 134454190u < 178u) throw Recomp.JumpError("PrintWonderMailMainMenuError", 134454358u, _saLR);
            // Any other address goes to the dispatcher as an indirect jump.
            Recomp.IndirectJump(ctx, _saLR);
        }

        /// <summary>
        /// Runs NamingScreen_HandleInput, keeps its result in R4 and calls MemoryFill8 at offset 56
        /// of the structure whose address is stored at 33797096. It then branches on R4: 2 closes
        /// the screen and sets menu state 5, 3 closes it and decodes and validates the password,
        /// and any other value goes straight to the epilogue.
        /// </summary>
        public static void HandlePasswordEntryScreen(RecompContext ctx) {
            uint _returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            
            // PUSH {R4, R5, R14}
            {
                // R4, R5 and R14 are stored at R13-12, R13-8 and R13-4, the layout the POP at the
                // end reads back.
                uint _addr = ctx.R13 - 12;
                Memory.Write32(_addr, (uint)ctx.R4);
                Memory.Write32(_addr + 4, (uint)ctx.R5);
                Memory.Write32(_addr + 8, (uint)ctx.R14);
                // The three words go to consecutive addresses, so the amount SequentialSaving
                // returns is taken off the cycle count.
                Scheduler.Cycles -= SequentialSaving(_addr, 3);
                ctx.R13 = (uint)(_addr);
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134454375;
            Funcs.NamingScreen_HandleInput(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134454374u)) return;

            Scheduler.Cycles += 2 + ROMFetch(6, 1, 1, 1, 1);
            // The input result goes into R4, which the prologue saves and the epilogue restores,
            // so it survives calls that reuse R0 to R3.
            ctx.R4 = (uint)(ctx.R0);
            // R5 holds the address of a pointer, and each later use reloads the pointer through R5
            // rather than keeping it in R0 to R3, which the calls below may change.
            ctx.R5 = 33797096;
            ctx.R0 = Loads.Word(((uint)(ctx.R5)), 553656576u);
            {
                // The argument R0 becomes pointer + 56, alongside R1 = 0 and R2 = 48 for
                // MemoryFill8.
                uint _orig_n = (uint)ctx.R0, _orig_m = (uint)56;
                ctx.R0 = (uint)(_orig_n + _orig_m);
                ctx.C = ctx.R0 < _orig_n;
                ctx.V = (int)((~(_orig_n ^ _orig_m) & (_orig_n ^ ctx.R0))) < 0;
            }
            ctx.R1 = 0;
            {
                // MOVS R2, #48 sets N and Z from the constant, and this happens before any test of
                // R4, so the fill runs whatever the input result was.
                uint _t = 48;
                ctx.N = (int)(_t) < 0;
                ctx.Z = _t == 0;
                ctx.R2 = _t;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134454391;
            Funcs.MemoryFill8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134454390u)) return;

            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            {
                // This is CMP R4, #2, and Z is set exactly when the result equals 2.
                uint _t0 = (uint)ctx.R4;
                uint _t1 = (uint)2;
                uint _tr = (uint)(_t0 - _t1);
                ctx.N = (int)(_tr) < 0;
                ctx.Z = _tr == 0;
                ctx.C = _t0 >= _t1;
                ctx.V = (int)((_t0 ^ _t1) & (_t0 ^ _tr)) < 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);

                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134454507;
                Funcs.NamingScreen_Free(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134454506u)) return;

                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134454511;
                Funcs.ResetUnusedInputStruct(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134454510u)) return;

                Scheduler.Cycles += 1 + ROMFetch(6, 0, 1, 0, 1);
                // ShowWindows receives pointer + 492, built as 246 << 1 because a Thumb move
                // immediate only reaches 255.
                ctx.R0 = Loads.Word(((uint)(ctx.R5)), 5374034u);
                ctx.R2 = 246;
                ctx.R2 = (uint)(ctx.R2 << 1);
                {
                    uint _orig_n = (uint)ctx.R0, _orig_m = (uint)ctx.R2;
                    ctx.R0 = (uint)(_orig_n + _orig_m);
                    ctx.C = ctx.R0 < _orig_n;
                    ctx.V = (int)((~(_orig_n ^ _orig_m) & (_orig_n ^ ctx.R0))) < 0;
                }
                // R1 and R2 both become 1 for the ShowWindows call.
                ctx.R1 = 1;
                {
                    uint _t = 1;
                    ctx.N = (int)(_t) < 0;
                    ctx.Z = _t == 0;
                    ctx.R2 = _t;
                }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134454527;
                Funcs.ShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134454526u)) return;

                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                {
                    // A result of 2 ends with menu state 5.
                    uint _t = 5;
                    ctx.N = (int)(_t) < 0;
                    ctx.Z = _t == 0;
                    ctx.R0 = _t;
                }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134454533;
                Funcs.SetWonderMailMainMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134454532u)) return;
            } else {
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                {
                    // This is CMP R4, #3, and any value other than 2 or 3 leads straight to the
                    // epilogue.
                    uint _t0 = (uint)ctx.R4;
                    uint _t1 = (uint)3;
                    uint _tr = (uint)(_t0 - _t1);
                    ctx.N = (int)(_tr) < 0;
                    ctx.Z = _tr == 0;
                    ctx.C = _t0 >= _t1;
                    ctx.V = (int)((_t0 ^ _t1) & (_t0 ^ _tr)) < 0;
                }
                if (!ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134454403;
                    Funcs.NamingScreen_Free(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134454402u)) return;

                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134454407;
                    Funcs.ResetUnusedInputStruct(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134454406u)) return;

                    Scheduler.Cycles += 1 + ROMFetch(6, 0, 1, 0, 1);
                    // This is the same ShowWindows call as on the result-2 path, with pointer +
                    // 492 and R1 = R2 = 1, but here the sum is built in R1.
                    ctx.R0 = Loads.Word(((uint)(ctx.R5)), 4784201u);
                    ctx.R1 = 246;
                    ctx.R1 = (uint)(ctx.R1 << 1);
                    {
                        uint _orig_n = (uint)ctx.R0, _orig_m = (uint)ctx.R1;
                        ctx.R0 = (uint)(_orig_n + _orig_m);
                        ctx.C = ctx.R0 < _orig_n;
                        ctx.V = (int)((~(_orig_n ^ _orig_m) & (_orig_n ^ ctx.R0))) < 0;
                    }
                    ctx.R1 = 1;
                    {
                        uint _t = ctx.R1;
                        ctx.N = (int)(_t) < 0;
                        ctx.Z = _t == 0;
                        ctx.R2 = _t;
                    }
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134454423;
                    Funcs.ShowWindows(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134454422u)) return;

                    Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                    // R0 becomes pointer + 1 and R1 becomes pointer + 56 for
                    // DecodeWonderMailPassword; R0 is taken from the loaded R1 before R1 is
                    // advanced.
                    ctx.R1 = Loads.Word(((uint)(ctx.R5)), 825766200u);
                    ctx.R0 = (uint)(ctx.R1 + 1);
                    {
                        uint _orig_n = (uint)ctx.R1, _orig_m = (uint)56;
                        ctx.R1 = (uint)(_orig_n + _orig_m);
                        ctx.N = (int)(ctx.R1) < 0;
                        ctx.Z = ctx.R1 == 0;
                        ctx.C = ctx.R1 < _orig_n;
                        ctx.V = (int)((~(_orig_n ^ _orig_m) & (_orig_n ^ ctx.R1))) < 0;
                    }
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134454433;
                    Funcs.DecodeWonderMailPassword(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134454432u)) return;

                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // Shifting left by 24 keeps only the low byte, so the result counts as true
                    // whenever that byte is nonzero; 0x100, for example, counts as false.
                    ctx.R0 = (uint)(ctx.R0 << 24);
                    {
                        uint _t0 = (uint)ctx.R0;
                        uint _t1 = (uint)0;
                        uint _tr = (uint)(_t0 - _t1);
                        ctx.Z = _tr == 0;
                        ctx.C = _t0 >= _t1;
                        ctx.V = (int)((_t0 ^ _t1) & (_t0 ^ _tr)) < 0;
                    }
                    // This starts false and becomes true only when both the decode and
                    // IsValidWonderMail return a nonzero low byte.
                    bool _valid = false;
                    if (ctx.Z) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                        // IsValidWonderMail receives pointer + 56.
                        ctx.R0 = Loads.Word(((uint)(ctx.R5)), 4032557147u);
                        {
                            uint _orig_n = (uint)ctx.R0, _orig_m = (uint)56;
                            ctx.R0 = (uint)(_orig_n + _orig_m);
                            ctx.N = (int)(ctx.R0) < 0;
                            ctx.Z = ctx.R0 == 0;
                            ctx.C = ctx.R0 < _orig_n;
                            ctx.V = (int)((~(_orig_n ^ _orig_m) & (_orig_n ^ ctx.R0))) < 0;
                        }
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134454447;
                        Funcs.IsValidWonderMail(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134454446u)) return;

                        Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = (uint)(ctx.R0 << 24);
                        {
                            uint _t0 = (uint)ctx.R0;
                            uint _t1 = (uint)0;
                            uint _tr = (uint)(_t0 - _t1);
                            ctx.Z = _tr == 0;
                            ctx.C = _t0 >= _t1;
                            ctx.V = (int)((_t0 ^ _t1) & (_t0 ^ _tr)) < 0;
                        }
                        if (!ctx.Z) {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            _valid = true;
                        }
                    }

                    // A failed decode or check sets menu state 19.
                    if (!_valid) {
                        Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                        {
                            uint _t = 19;
                            ctx.N = (int)(_t) < 0;
                            ctx.Z = _t == 0;
                            ctx.R0 = _t;
                        }
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134454459;
                        Funcs.SetWonderMailMainMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134454458u)) return;
                        Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // On success, 20 bytes are copied from pointer + 56 to pointer + 960 (240
                        // << 2) as a 12-byte block and then an 8-byte block. The byte at pointer +
                        // 1176 is then set to 1 and menu state 13 is chosen.
                        Scheduler.Cycles += 4 + ROMFetch(8, 1, 3, 4, 2);
                        ctx.R0 = Loads.Word(((uint)(ctx.R5)), 9568402u);
                        ctx.R2 = 240;
                        ctx.R2 = (uint)(ctx.R2 << 2);
                        ctx.R1 = (uint)(ctx.R0 + ctx.R2);
                        ctx.R0 = (uint)(ctx.R0 + 56);

                        // LDMIA R0!, {R2, R3, R4}
                        {
                            // LDMIA reads three words upward and advances R0 by 12, so the next
                            // block starts where this one ended.
                            uint _ldmia_addr = (uint)ctx.R0;
                            ctx.R2 = Memory.Read32(_ldmia_addr, 3357067288u);
                            ctx.R3 = Memory.Read32(_ldmia_addr + 4, 3357067288u);
                            ctx.R4 = Memory.Read32(_ldmia_addr + 8, 3357067288u);
                            Scheduler.Cycles -= SequentialSaving(_ldmia_addr, 3);
                            ctx.R0 = (uint)(_ldmia_addr + 12);
                        }
                        // STMIA R1!, {R2, R3, R4}
                        {
                            // STMIA writes the words in the same order and advances R1 by 12,
                            // keeping source and destination in step.
                            uint _stmia_addr = (uint)ctx.R1;
                            Memory.Write32(((uint)(_stmia_addr)), (uint)ctx.R2);
                            Memory.Write32(((uint)(_stmia_addr + 4)), (uint)ctx.R3);
                            Memory.Write32(((uint)(_stmia_addr + 8)), (uint)ctx.R4);
                            Scheduler.Cycles -= SequentialSaving(_stmia_addr, 3);
                            ctx.R1 = (uint)(_stmia_addr + 12);
                        }
                        // LDMIA R0!, {R3, R4}
                        {
                            uint _ldmia_addr = (uint)ctx.R0;
                            ctx.R3 = Memory.Read32(_ldmia_addr, 1747478568u);
                            ctx.R4 = Memory.Read32(_ldmia_addr + 4, 1747478568u);
                            Scheduler.Cycles -= SequentialSaving(_ldmia_addr, 2);
                            ctx.R0 = (uint)(_ldmia_addr + 8);
                        }
                        // STMIA R1!, {R3, R4}
                        {
                            uint _stmia_addr = (uint)ctx.R1;
                            Memory.Write32(((uint)(_stmia_addr)), (uint)ctx.R3);
                            Memory.Write32(((uint)(_stmia_addr + 4)), (uint)ctx.R4);
                            Scheduler.Cycles -= SequentialSaving(_stmia_addr, 2);
                            ctx.R1 = (uint)(_stmia_addr + 8);
                        }
                        // The pointer is reloaded because the copy advanced R0, and 147 << 3 gives
                        // offset 1176.
                        ctx.R0 = Loads.Word(((uint)(ctx.R5)), 13172937u);
                        ctx.R1 = 147;
                        ctx.R1 = (uint)(ctx.R1 << 3);
                        {
                            uint _orig_n = (uint)ctx.R0, _orig_m = (uint)ctx.R1;
                            ctx.R0 = (uint)(_orig_n + _orig_m);
                            ctx.C = ctx.R0 < _orig_n;
                            ctx.V = (int)((~(_orig_n ^ _orig_m) & (_orig_n ^ ctx.R0))) < 0;
                        }
                        ctx.R1 = 1;
                        // Only the low byte of R1 is stored.
                        Memory.Write8(((uint)(ctx.R0)), ((byte)ctx.R1));
                        {
                            uint _t = 13;
                            ctx.N = (int)(_t) < 0;
                            ctx.Z = _t == 0;
                            ctx.R0 = _t;
                        }
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134454501;
                        Funcs.SetWonderMailMainMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134454500u)) return;
                        Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }

            // This is the common exit for every branch.
            Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            // POP {R4, R5}
            {
                // The caller's R4 and R5 come back from the first two saved words, and the third
                // word, R14, is read next.
                uint _pop_addr = (uint)ctx.R13;
                ctx.R4 = Memory.Read32(_pop_addr, 1191200512u);
                ctx.R5 = Memory.Read32(_pop_addr + 4, 1191200512u);
                Scheduler.Cycles -= SequentialSaving(_pop_addr, 2);
                ctx.R13 = (uint)(_pop_addr + 8);
            }
            // The saved R14 is popped and also copied into R0.
            uint _saLR = (uint)(Memory.Read32(((uint)(ctx.R13)), 0u));
            ctx.R0 = _saLR;
            ctx.R13 = (uint)(ctx.R13 + 4);
            Scheduler.Cycles += JumpCycles(_saLR, (_saLR & 1) == 1);
            if ((_saLR & ~1u) == _returnAddress) return;
            // This method's own range is 134454370 to 134454537, and the same wraparound test
            // rejects landings inside it.
            if ((_saLR & ~1u) - 134454370u < 168u) throw Recomp.JumpError("HandlePasswordEntryScreen", 134454536u, _saLR);
            Recomp.IndirectJump(ctx, _saLR);
        }

        /// <summary>
        /// Reserves a 4-byte stack slot and passes its address in R0 to sub_80144A4. Menu state 18
        /// is set only when that call returns zero, and a nonzero result leaves the state
        /// unchanged.
        /// </summary>
        public static void AdvanceToPasswordEntryScreen(RecompContext ctx) {
            uint _returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            
            // PUSH {R14}
            {
                uint _addr = ctx.R13 - 4;
                Memory.Write32(_addr, (uint)ctx.R14);
                ctx.R13 = (uint)(_addr);
            }

            // The 4-byte slot sits just below the saved R14, and the epilogue adds 4 back before
            // reading R14, so the two adjustments must stay paired.
            ctx.R13 = (uint)(ctx.R13 - 4);
            ctx.R0 = (uint)(ctx.R13);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134454551;
            Funcs.sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134454550u)) return;

            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            {
                // This is CMP R0, #0, and Z set means the call returned 0.
                uint _t0 = (uint)ctx.R0;
                uint _t1 = (uint)0;
                uint _tr = (uint)(_t0 - _t1);
                ctx.N = (int)(_tr) < 0;
                ctx.Z = _tr == 0;
                ctx.C = _t0 >= _t1;
                ctx.V = (int)((_t0 ^ _t1) & (_t0 ^ _tr)) < 0;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                {
                    uint _t = 18;
                    ctx.N = (int)(_t) < 0;
                    ctx.Z = _t == 0;
                    ctx.R0 = _t;
                }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134454561;
                Funcs.SetWonderMailMainMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134454560u)) return;
            }

            Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            // Freeing the slot leaves R13 pointing at the saved R14 again.
            ctx.R13 = (uint)(ctx.R13 + 4);
            uint _saLR = (uint)(Memory.Read32(((uint)(ctx.R13)), 0u));
            ctx.R0 = _saLR;
            ctx.R13 = (uint)(ctx.R13 + 4);
            Scheduler.Cycles += JumpCycles(_saLR, (_saLR & 1) == 1);
            if ((_saLR & ~1u) == _returnAddress) return;
            // This method's own range is 134454542 to 134454565, and only a return landing inside
            // it throws.
            if ((_saLR & ~1u) - 134454542u < 24u) throw Recomp.JumpError("AdvanceToPasswordEntryScreen", 134454564u, _saLR);
            Recomp.IndirectJump(ctx, _saLR);
        }
    }
}
}
