// Auto-generated File. Do not touch.
// Source: Functions.JirachiDropInEffect
// Source: Functions.JirachiSpinEffect
// Source: Functions.JirachiWishGrantDialogue

using System;
using LibRecomp;
using ModS = AGBModern.Scheduler;
using ModM = AGBModern.Memory;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Takes a pointer in R0, passes it to three setup calls and a sound, then steps a
            /// 32-bit value down from 40960 toward zero, one frame per step, before clearing it.
            /// The value lives at offset 372 from the pointer read at R0+112. R4-R7 and R14 are
            /// kept in a stack frame, and R5 holds the argument across every call because the calls
            /// may overwrite R0-R3.
            /// </summary>
            public static void JirachiDropInEffect(RecompContext ctx) {
                // This is the return address with its Thumb bit cleared. The epilogue compares the
                // popped R14 against it to choose between a plain return and an indirect jump.
                uint ____funcReturnPC = ctx.R14 & ~1u;
                // The cycle cost of the entry instructions is charged before the frame is built.
                // Pending scheduler events run as soon as the total reaches NextEvent, which keeps
                // event timing in step with the counted CPU cycles.
                ModS.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                if (ModS.Cycles >= ModS.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Builds a 20-byte frame with R4-R7 at offsets 0-12 and R14 at 16, the same layout
                // the epilogue pops back. SequentialSaving then gives back cycles for the five
                // sequential stores.
                uint _sp = ctx.R13;
                _sp -= 20;
                ModM.Write32(_sp, ctx.R4);
                ModM.Write32(_sp + 4, ctx.R5);
                ModM.Write32(_sp + 8, ctx.R6);
                ModM.Write32(_sp + 12, ctx.R7);
                ModM.Write32(_sp + 16, ctx.R14);
                ModS.Cycles -= CPUTiming.SequentialSaving(_sp, 5);
                ctx.R13 = _sp;

                // R5 keeps the argument for the whole method, since R0-R3 are scratch across
                // calls.
                ctx.R5 = ctx.R0;
                ctx.R0 = 27;

                // An add of zero only copies R5 into R1 while setting flags; with opB = 0 the sum
                // can never wrap below opA, so C is always false, and V is always false as well.
                uint opA = ctx.R5;
                uint opB = 0;
                uint res = opA + opB;
                ctx.C = ((opA + opB) < opA);
                ctx.V = ((int)(((opA ^ res) & (opB ^ res)) & 0x80000000) < 0);
                ctx.R1 = res;

                // These flags come from moving the constant 0 into R2, so N ends false and Z ends
                // true.
                uint resLdrOp = 0;
                ctx.N = (int)(resLdrOp) < 0;
                ctx.Z = (resLdrOp) == 0;

                ctx.R2 = 0;
                ModS.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 holds the call's return address with bit 0 set for Thumb. The resume address
                // in the following check is the same value with that bit cleared.
                ctx.R14 = 0x808BBC7;
                // Called with R0 = 27, R1 = the saved argument and R2 = 0.
                Funcs.sub_80861F8(ctx);
                // Non-local jump detected, aborting function. Recomp will attempt to recover by jumping to an earlier return address
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BBC6)) {
                    return;
                }
                ModS.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                uint opA_2 = ctx.R5;
                uint opB_2 = 0;
                uint res_2 = opA_2 + opB_2;
                ctx.N = (int)((opA_2 + opB_2) & 0x80000000) < 0;
                ctx.Z = ((opA_2 + opB_2) & 0xFFFFFFFF) == 0;
                ctx.C = ((opA_2 + opB_2) < opA_2);
                ctx.V = (int)(((opA_2 ^ res_2) & (opB_2 ^ res_2)) & 0x80000000) < 0;
                ctx.R0 = res_2;
                ModS.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808BBCD;
                // Called with only the saved argument in R0.
                Funcs.sub_8086A54(ctx);
                // Non-local jump detected, aborting function. Recomp will attempt to recover by jumping to an earlier return address
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BBCC)) {
                    return;
                }
                ModS.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);

                uint opA_3 = ctx.R5;
                uint opB_3 = 0;
                uint res_3 = opA_3 + opB_3;
                ctx.C = ((opA_3 + opB_3) < opA_3);
                ctx.V = (int)(((opA_3 ^ res_3) & (opB_3 ^ res_3)) & 0x80000000) < 0;
                ctx.R0 = res_3;
                // sub_80861B8 gets R0 = argument, R1 = 14 and R2 = 0.
                ctx.R1 = 14;

                uint resLdrOp_2 = 0;
                ctx.N = (int)(resLdrOp_2) < 0;
                ctx.Z = (resLdrOp_2) == 0;

                ctx.R2 = 0;
                ModS.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808BBD7;
                Funcs.sub_80861B8(ctx);
                // Non-local jump detected, aborting function. Recomp will attempt to recover by jumping to an earlier return address
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BBD6)) {
                    return;
                }
                ModS.Cycles += CPUTiming.ROMFetch(8, 0, 0, 0, 0);
                // Loop setup: R4 = 160 << 8 = 40960 is the starting value, R6 = 128 << 2 = 512 is
                // the first step, and R7 = 6143 is the threshold at which the step drops to 256.
                ctx.R4 = 160;
                ctx.R4 = ctx.R4 << 8;
                ctx.R6 = 128;
                ctx.R6 = ctx.R6 << 2;
                // The sound id is 252 << 1 = 504. The C flag computed from the shift is false,
                // because 504 >> 1 gives back 252.
                ctx.R0 = 252;

                uint resLslImm = ctx.R0 << 1;
                ctx.N = (int)(resLslImm) < 0;
                ctx.Z = (resLslImm) == 0;
                ctx.C = (ctx.R0) != (ctx.R0 << 1) >> 1;
                ctx.R0 = resLslImm;
                ModS.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808BBE7;
                Funcs.PlaySoundEffect(ctx);
                // Non-local jump detected, aborting function. Recomp will attempt to recover by jumping to an earlier return address
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BBE6)) {
                    return;
                }
                ModS.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R7 = 6143;
                ModS.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // Each pass subtracts the step first and then checks. Traced: 68 steps of 512
                // reach 6144, which is still above 6143. The 69th step reaches 5632 and switches
                // the step to 256. Then 22 more steps reach 0, which is still stored. The next
                // step gives -256 and ends the loop, so 91 values are stored, each followed by one
                // frame call.
                while (true) {
                    ModS.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 - ctx.R6;

                    uint opA_5 = ctx.R4;
                    uint opB_5 = ctx.R7;
                    uint cmpRes_5 = opA_5 - opB_5;
                    ctx.N = (int)(cmpRes_5) < 0;
                    ctx.Z = (cmpRes_5) == 0;
                    ctx.V = (int)(((opA_5 ^ opB_5) & (opA_5 ^ cmpRes_5)) & 0x80000000) < 0;
                    // This is a signed greater-than test (Z clear and N equal to V). While R4 is
                    // above 6143, R6 keeps its current step. Once R4 is 6143 or below, R6 is set
                    // to 128 << 1 = 256 on this pass and every later one.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        ModS.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        ModS.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R6 = 128;
                        ctx.R6 = ctx.R6 << 1;
                    }
                    ModS.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint opA_6 = ctx.R4;
                    uint opB_6 = 0;
                    uint cmpRes_6 = opA_6 - opB_6;
                    ctx.N = (int)(cmpRes_6) < 0;
                    ctx.V = (int)(((opA_6 ^ opB_6) & (opA_6 ^ cmpRes_6)) & 0x80000000) < 0;
                    // This is a signed less-than-zero test. R4 equal to 0 does not exit, so a zero
                    // is still stored, and only the following negative value ends the loop.
                    if (ctx.N != ctx.V) {
                        break;
                    }
                    ModS.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    // Events are checked on every pass, not only at entry, because the loop spans
                    // many frames.
                    ModS.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                    if (ModS.Cycles >= ModS.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // The target address is recomputed on each pass from the word at argument+112
                    // plus 186 << 1 = 372. A change to that word during a frame call is therefore
                    // picked up by the next store.
                    uint addNumA = ctx.R5;
                    uint addNumB = 112;
                    ctx.R0 = Loads.Word(addNumA + addNumB, 0x490049);
                    ctx.R1 = 186;
                    ctx.R1 = ctx.R1 << 1;

                    uint opA_4 = ctx.R0;
                    uint opB_4 = ctx.R1;
                    uint res_4 = opA_4 + opB_4;
                    ctx.C = ((opA_4 + opB_4) < opA_4);
                    ctx.V = (int)(((opA_4 ^ res_4) & (opB_4 ^ res_4)) & 0x80000000) < 0;
                    ctx.R0 = res_4;
                    ModM.Write32(ctx.R0, ctx.R4);

                    uint resMovImm = 70;
                    ctx.N = (int)(resMovImm) < 0;
                    ctx.Z = (resMovImm) == 0;

                    // DungeonRunFrameActions gets R0 = 70. Its return address leads back to the
                    // top of the loop.
                    ctx.R0 = 70;
                    ModS.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808BC01;
                    Funcs.DungeonRunFrameActions(ctx);
                    // Non-local jump detected, aborting function. Recomp will attempt to recover by jumping to an earlier return address
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BC00)) {
                        return;
                    }
                }
                // After the loop the same slot is set to 0. The -256 that ended the loop is never
                // written there.
                ModS.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 2, 1);
                ctx.R0 = Loads.Word(ctx.R5 + 112, 0x490049);
                ctx.R1 = 186;
                ctx.R1 = ctx.R1 << 1;

                uint opA_7 = ctx.R0;
                uint opB_7 = ctx.R1;
                uint res_7 = opA_7 + opB_7;
                ctx.C = ((opA_7 + opB_7) < opA_7);
                ctx.V = (int)(((opA_7 ^ res_7) & (opB_7 ^ res_7)) & 0x80000000) < 0;
                ctx.R0 = res_7;

                uint resMovImm_2 = 0;
                ctx.N = (int)(resMovImm_2) < 0;
                ctx.Z = (resMovImm_2) == 0;

                ctx.R1 = 0;
                ModM.Write32(ctx.R0, ctx.R1);
                // The epilogue pops R4-R7 in push order, then loads the saved R14 into R0 as the
                // jump target.
                uint _ptr = ctx.R13;
                ctx.R4 = ModM.Read32(_ptr + 0, 0x47004700);
                ctx.R5 = ModM.Read32(_ptr + 4, 0x47004700);
                ctx.R6 = ModM.Read32(_ptr + 8, 0x47004700);
                ctx.R7 = ModM.Read32(_ptr + 12, 0x47004700);
                ModS.Cycles -= CPUTiming.SequentialSaving(_ptr, 4);
                ctx.R13 = _ptr + 16;
                uint _ptr2 = ctx.R13;
                ctx.R0 = ModM.Read32(_ptr2 + 0, 0xB570B570);
                ctx.R13 = _ptr2 + 4;
                uint _jump = ctx.R0;
                ModS.Cycles += CPUTiming.JumpCycles(_jump, (_jump & 1u) == 1u);
                // A target equal to the entry return address simply returns. A target inside this
                // method's own range, 0x808BBBA-0x808BC1F, raises JumpError. Any other target goes
                // through IndirectJump.
                if ((_jump & ~1u) != ____funcReturnPC) {
                    if ((_jump & ~1u) >= 0x808BBBA && (_jump & ~1u) <= 0x808BC1F) {
                        throw Recomp.JumpError("JirachiDropInEffect", 0x808BC1E, _jump);
                    }
                    Recomp.IndirectJump(ctx, _jump);
                }
            }
            
            /// <summary>
            /// Takes a pointer in R0 and turns it through 25 facing changes, three frames apart. It
            /// then sets a byte at offset 350 from the pointer read at R0+112, plays sound 639, and
            /// calls sub_80861F8 with 99, the argument and 1. The 16-byte frame saves R4-R6 and
            /// R14. R5 carries the argument, R4 the pass counter and R6 the mask 7.
            /// </summary>
            public static void JirachiSpinEffect(RecompContext ctx) {
                uint ____funcReturnPC = ctx.R14 & ~1u;
                ModS.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                if (ModS.Cycles >= ModS.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint _sp = ctx.R13;
                _sp -= 16;
                ModM.Write32(_sp, ctx.R4);
                ModM.Write32(_sp + 4, ctx.R5);
                ModM.Write32(_sp + 8, ctx.R6);
                ModM.Write32(_sp + 12, ctx.R14);
                ModS.Cycles -= CPUTiming.SequentialSaving(_sp, 4);
                ctx.R13 = _sp;

                // The add of zero copies R0 into R5. Only V is updated, and it is always false
                // because opB is 0.
                uint addNumA = ctx.R0;
                uint addNumB = 0;
                uint res = addNumA + addNumB;
                ctx.V = (int)(((addNumA ^ res) & (addNumB ^ res)) & 0x80000000) < 0;

                ctx.R5 = res;
                ctx.R0 = 166;

                // The sound id is 166 << 2 = 664. C takes bit 30 of the pre-shift value, the last
                // bit shifted out, which is 0 for 166.
                uint resLslImm = ctx.R0 << 2;
                ctx.N = (int)(resLslImm) < 0;
                ctx.Z = (resLslImm) == 0;
                ctx.C = (ctx.R0 & 0x40000000) != 0;
                ctx.R0 = resLslImm;
                ModS.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808BC2D;
                Funcs.PlaySoundEffect(ctx);
                // Non-local jump detected, aborting function. Recomp will attempt to recover by jumping to an earlier return address
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BC2C)) {
                    return;
                }
                ModS.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // R4 counts passes from 0, and R6 = 7 masks it into a direction from 0 to 7.
                ctx.R4 = 0;
                ctx.R6 = 7;

                while (true) {
                    ModS.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    if (ModS.Cycles >= ModS.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // The direction is R4 & 7, so passes 0-24 give 0 through 7 three times and
                    // then 0 on the last pass.
                    ctx.R1 = ctx.R4;
                    ctx.R1 = ctx.R1 & ctx.R6;

                    uint opA = ctx.R5;
                    uint opB = 0;
                    uint res_2 = opA + opB;
                    ctx.N = (int)((opA + opB) & 0x80000000) < 0;
                    ctx.Z = ((opA + opB) & 0xFFFFFFFF) == 0;
                    ctx.C = ((opA + opB) < opA);
                    ctx.V = (int)(((opA ^ res_2) & (opB ^ res_2)) & 0x80000000) < 0;
                    ctx.R0 = res_2;
                    ModS.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808BC3B;
                    // SetFacingDirection receives R0 = the argument and R1 = the masked direction.
                    Funcs.SetFacingDirection(ctx);
                    // Non-local jump detected, aborting function. Recomp will attempt to recover by jumping to an earlier return address
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BC3A)) {
                        return;
                    }
                    ModS.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Waits 3 frames (with R1 = 70) between turns, which adds up to 75 frames over
                    // the whole loop.
                    ctx.R0 = 3;

                    uint resMovImm = 70;
                    ctx.N = (int)(resMovImm) < 0;
                    ctx.Z = (resMovImm) == 0;

                    ctx.R1 = 70;
                    ModS.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808BC43;
                    Funcs.DungeonWaitFrames_Async(ctx);
                    // Non-local jump detected, aborting function. Recomp will attempt to recover by jumping to an earlier return address
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BC42)) {
                        return;
                    }
                    ModS.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                    // The loop exits once the incremented counter is signed-greater than 24. That
                    // happens right after the pass with R4 = 24, giving 25 passes.
                    uint addNumA_2 = ctx.R4;
                    uint addNumB_2 = 1;
                    ctx.R4 = addNumA_2 + addNumB_2;
                    uint opA_3 = ctx.R4;
                    uint opB_3 = 24;
                    uint cmpRes = opA_3 - opB_3;
                    ctx.N = (int)(cmpRes) < 0;
                    ctx.Z = (cmpRes) == 0;
                    ctx.V = (int)(((opA_3 ^ opB_3) & (opA_3 ^ cmpRes)) & 0x80000000) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    ModS.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                ModS.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 3, 1, 1);
                // Stores byte 1 at the pointer read from argument+112 plus 175 << 1 = 350.
                ctx.R0 = Loads.Word(ctx.R5 + 112, 0x520052);
                ctx.R2 = 175;
                ctx.R2 = ctx.R2 << 1;

                uint opA_4 = ctx.R0;
                uint opB_4 = ctx.R2;
                uint res_3 = opA_4 + opB_4;
                ctx.C = ((opA_4 + opB_4) < opA_4);
                ctx.V = (int)(((opA_4 ^ res_3) & (opB_4 ^ res_3)) & 0x80000000) < 0;
                ctx.R1 = res_3;

                uint resMovImm_2 = 1;
                ctx.N = (int)(resMovImm_2) < 0;
                ctx.Z = (resMovImm_2) == 0;

                ctx.R0 = 1;
                ModM.Write8(ctx.R1, (byte)ctx.R0);
                ctx.R0 = 639;
                ModS.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808BC5B;
                Funcs.PlaySoundEffect(ctx);
                // Non-local jump detected, aborting function. Recomp will attempt to recover by jumping to an earlier return address
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BC5A)) {
                    return;
                }
                ModS.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // Calls sub_80861F8 with R0 = 99, R1 = argument and R2 = 1.
                ctx.R0 = 99;

                uint opA_5 = ctx.R5;
                uint opB_5 = 0;
                uint res_4 = opA_5 + opB_5;
                ctx.C = ((opA_5 + opB_5) < opA_5);
                ctx.V = (int)(((opA_5 ^ res_4) & (opB_5 ^ res_4)) & 0x80000000) < 0;
                ctx.R1 = res_4;

                uint resMovImm_3 = 1;
                ctx.N = (int)(resMovImm_3) < 0;
                ctx.Z = (resMovImm_3) == 0;

                ctx.R2 = 1;
                ModS.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808BC65;
                Funcs.sub_80861F8(ctx);
                // Non-local jump detected, aborting function. Recomp will attempt to recover by jumping to an earlier return address
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BC64)) {
                    return;
                }
                ModS.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // Pops R4-R6, then loads the saved R14 into R0 as the jump target.
                uint _ptr = ctx.R13;
                ctx.R4 = ModM.Read32(_ptr + 0, 0x47004700);
                ctx.R5 = ModM.Read32(_ptr + 4, 0x47004700);
                ctx.R6 = ModM.Read32(_ptr + 8, 0x47004700);
                ModS.Cycles -= CPUTiming.SequentialSaving(_ptr, 3);
                ctx.R13 = _ptr + 12;
                uint _ptr2 = ctx.R13;
                ctx.R0 = ModM.Read32(_ptr2 + 0, 0);
                ctx.R13 = _ptr2 + 4;
                uint _jump = ctx.R0;
                ModS.Cycles += CPUTiming.JumpCycles(_jump, (_jump & 1u) == 1u);
                // Same return check as in JirachiDropInEffect, using this method's range
                // 0x808BC22-0x808BC6F.
                if ((_jump & ~1u) != ____funcReturnPC) {
                    if ((_jump & ~1u) >= 0x808BC22 && (_jump & ~1u) <= 0x808BC6F) {
                        throw Recomp.JumpError("JirachiSpinEffect", 0x808BC68, _jump);
                    }
                    Recomp.IndirectJump(ctx, _jump);
                }
            }
            
            /// <summary>
            /// Takes a pointer in R0 and sets a byte at offset 349 from the pointer read at R0+112.
            /// It shows dialogue 0x81058A8, then plays sounds 885 and 680, each followed by a
            /// sub_80861F8 call with 103 and 104. Next it shows dialogue 0x81058C4 and passes the
            /// R0 left by the second sub_80861F8 call to sub_800E9A8, calling sub_800DC14 only when
            /// that returns a nonzero low byte. It ends with a 10-frame wait and
            /// JirachiWishGrantFlash. Only R4 and R14 are saved; R4 holds the argument first and
            /// that returned value later.
            /// </summary>
            public static void JirachiWishGrantDialogue(RecompContext ctx) {
                uint ____funcReturnPC = ctx.R14 & ~1u;
                ModS.Cycles += 3 + CPUTiming.ROMFetch(3, 4, 4, 2, 1);
                if (ModS.Cycles >= ModS.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint _sp = ctx.R13;
                _sp -= 8;
                ModM.Write32(_sp, ctx.R4);
                ModM.Write32(_sp + 4, ctx.R14);
                ModS.Cycles -= CPUTiming.SequentialSaving(_sp, 2);
                ctx.R13 = _sp;

                ctx.R4 = ctx.R0;
                // Here the byte is written at offset 349, a plain immediate, from the pointer at
                // argument+112.
                ctx.R0 = Loads.Word(ctx.R4 + 112, 0x18811881);
                ctx.R2 = 349;

                uint opA_2 = ctx.R0;
                uint opB_2 = ctx.R2;
                uint res = opA_2 + opB_2;
                ctx.C = ((opA_2 + opB_2) < opA_2);
                ctx.V = (int)(((opA_2 ^ res) & (opB_2 ^ res)) & 0x80000000) < 0;
                ctx.R1 = res;

                uint resMovImm = 1;
                ctx.N = (int)(resMovImm) < 0;
                ctx.Z = (resMovImm) == 0;

                ctx.R0 = 1;
                ModM.Write8(ctx.R1, (byte)ctx.R0);
                // R0 is the address handed to DisplayDungeonDialogue_Async.
                ctx.R0 = 0x81058A8;
                ModS.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808BC85;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                // Non-local jump detected, aborting function. Recomp will attempt to recover by jumping to an earlier return address
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BC84)) {
                    return;
                }
                ModS.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 885;
                ModS.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808BC8B;
                Funcs.PlaySoundEffect(ctx);
                // Non-local jump detected, aborting function. Recomp will attempt to recover by jumping to an earlier return address
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BC8A)) {
                    return;
                }
                ModS.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // Calls sub_80861F8 with R0 = 103, R1 = argument and R2 = 1.
                ctx.R0 = 103;

                uint opA_3 = ctx.R4;
                uint opB_3 = 0;
                uint res_2 = opA_3 + opB_3;
                ctx.C = ((opA_3 + opB_3) < opA_3);
                ctx.V = (int)(((opA_3 ^ res_2) & (opB_3 ^ res_2)) & 0x80000000) < 0;
                ctx.R1 = res_2;
                uint resLdrOp = 1;
                ctx.N = (int)(resLdrOp) < 0;
                ctx.Z = (resLdrOp) == 0;

                ctx.R2 = 1;
                ModS.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808BC95;
                Funcs.sub_80861F8(ctx);
                // Non-local jump detected, aborting function. Recomp will attempt to recover by jumping to an earlier return address
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BC94)) {
                    return;
                }
                ModS.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // The sound id is 170 << 2 = 680. C is bit 30 of 170, so it is false.
                ctx.R0 = 170;

                uint resLslImm = ctx.R0 << 2;
                ctx.N = (int)(resLslImm) < 0;
                ctx.Z = (resLslImm) == 0;
                ctx.C = (ctx.R0 & 0x40000000) != 0;
                ctx.R0 = resLslImm;
                ModS.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808BC9D;
                Funcs.PlaySoundEffect(ctx);
                // Non-local jump detected, aborting function. Recomp will attempt to recover by jumping to an earlier return address
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BC9C)) {
                    return;
                }
                ModS.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // Calls sub_80861F8 with R0 = 104, R1 = argument and R2 = 0.
                ctx.R0 = 104;

                uint opA_4 = ctx.R4;
                uint opB_4 = 0;
                uint res_3 = opA_4 + opB_4;
                ctx.C = ((opA_4 + opB_4) < opA_4);
                ctx.V = (int)(((opA_4 ^ res_3) & (opB_4 ^ res_3)) & 0x80000000) < 0;
                ctx.R1 = res_3;

                uint resMovImm_2 = 0;
                ctx.N = (int)(resMovImm_2) < 0;
                ctx.Z = (resMovImm_2) == 0;

                ctx.R2 = 0;
                ModS.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808BCA7;
                Funcs.sub_80861F8(ctx);
                // Non-local jump detected, aborting function. Recomp will attempt to recover by jumping to an earlier return address
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BCA6)) {
                    return;
                }
                ModS.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);

                // R0 is whatever sub_80861F8 left there. It replaces the argument in R4 because
                // the argument is not used again and R4 survives the calls that follow.
                uint addNumA = ctx.R0;
                uint addNumB = 0;
                uint addRes = addNumA + addNumB;
                ctx.N = (int)(addRes) < 0;
                ctx.Z = (addRes) == 0;
                ctx.C = (addRes < addNumA);
                ctx.V = (int)(((addNumA ^ addRes) & (addNumB ^ addRes)) & 0x80000000) < 0;
                ctx.R4 = addRes;
                ctx.R0 = 0x81058C4;
                ModS.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808BCAF;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                // Non-local jump detected, aborting function. Recomp will attempt to recover by jumping to an earlier return address
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BCAE)) {
                    return;
                }
                ModS.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                // sub_800E9A8 is given the value kept in R4.
                uint opA_5 = ctx.R4;
                uint opB_5 = 0;
                uint res_4 = opA_5 + opB_5;
                ctx.N = (int)((opA_5 + opB_5) & 0x80000000) < 0;
                ctx.Z = ((opA_5 + opB_5) & 0xFFFFFFFF) == 0;
                ctx.C = ((opA_5 + opB_5) < opA_5);
                ctx.V = (int)(((opA_5 ^ res_4) & (opB_5 ^ res_4)) & 0x80000000) < 0;
                ctx.R0 = res_4;
                ModS.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808BCB5;
                Funcs.sub_800E9A8(ctx);
                // Non-local jump detected, aborting function. Recomp will attempt to recover by jumping to an earlier return address
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BCB4)) {
                    return;
                }
                ModS.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                // Shifting left by 24 leaves only the low byte of the result. For example, 0x100
                // becomes 0 and skips the call, while 0x01 becomes 0x01000000 and makes it.
                ctx.R0 = ctx.R0 << 24;
                uint opA_7 = ctx.R0;
                uint opB_7 = 0;
                uint cmpRes_7 = opA_7 - opB_7;
                ctx.Z = (cmpRes_7) == 0;
                ctx.C = opA_7 >= opB_7;
                ctx.V = (int)(((opA_7 ^ opB_7) & (opA_7 ^ cmpRes_7)) & 0x80000000) < 0;
                // A zero low byte skips sub_800DC14. Otherwise it is called with the same R4
                // value.
                if (ctx.Z) {
                    ModS.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    ModS.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint opA_6 = ctx.R4;
                    uint opB_6 = 0;
                    uint res_5 = opA_6 + opB_6;
                    ctx.N = (int)((opA_6 + opB_6) & 0x80000000) < 0;
                    ctx.Z = ((opA_6 + opB_6) & 0xFFFFFFFF) == 0;
                    ctx.C = ((opA_6 + opB_6) < opA_6);
                    ctx.V = (int)(((opA_6 ^ res_5) & (opB_6 ^ res_5)) & 0x80000000) < 0;
                    ctx.R0 = res_5;
                    ModS.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808BCC1;
                    Funcs.sub_800DC14(ctx);
                    // Non-local jump detected, aborting function. Recomp will attempt to recover by jumping to an earlier return address
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BCC0)) {
                        return;
                    }
                }
                ModS.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Waits 10 frames, with R1 = 70, before the final call.
                ctx.R0 = 10;

                uint resMovImm_3 = 70;
                ctx.N = (int)(resMovImm_3) < 0;
                ctx.Z = (resMovImm_3) == 0;

                ctx.R1 = 70;
                ModS.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808BCC9;
                Funcs.DungeonWaitFrames_Async(ctx);
                // Non-local jump detected, aborting function. Recomp will attempt to recover by jumping to an earlier return address
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BCC8)) {
                    return;
                }
                ModS.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ModS.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808BCCD;
                // JirachiWishGrantFlash is called with whatever R0-R3 hold after the wait.
                Funcs.JirachiWishGrantFlash(ctx);
                // Non-local jump detected, aborting function. Recomp will attempt to recover by jumping to an earlier return address
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BCCC)) {
                    return;
                }
                ModS.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // Pops the single saved R4, then the saved R14 as the jump target. The self-range
                // checked afterwards is 0x808BC72-0x808BCE3.
                uint _ptr = ctx.R13;
                ctx.R4 = ModM.Read32(_ptr + 0, 0x47004700);
                ctx.R13 = _ptr + 4;
                uint _ptr2 = ctx.R13;
                ctx.R0 = ModM.Read32(_ptr2 + 0, 0);
                ctx.R13 = _ptr2 + 4;
                uint _jump = ctx.R0;
                ModS.Cycles += CPUTiming.JumpCycles(_jump, (_jump & 1u) == 1u);
                if ((_jump & ~1u) != ____funcReturnPC) {
                    if ((_jump & ~1u) >= 0x808BC72 && (_jump & ~1u) <= 0x808BCE3) {
                        throw Recomp.JumpError("JirachiWishGrantDialogue", 0x808BCD0, _jump);
                    }
                    Recomp.IndirectJump(ctx, _jump);
                }
            }
            
        }
    }
}
