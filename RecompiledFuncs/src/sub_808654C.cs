/*
 * Runs three timed sequences that each push R4, R5 and the link register (plus R6 in the third) on
 * the emulated stack, call sub_80855E4 with a fixed R0, and then repeat a loop a fixed number of
 * times. Each loop pass reads the camera X and Y positions, shifts one of them by a constant, and
 * hands the pair to sub_803F878 in R0 and R1. It then calls sub_80855E4 again and
 * DungeonRunFrameActions with 70. Every step adds its fetch cost to Scheduler.Cycles, and due
 * events are handled at entry and at the top of each pass. After the loop a last sub_80855E4 call
 * is made and the saved registers are popped; the popped return address decides between a plain
 * return and an indirect jump.
 */
using System;
using System.Numerics;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using AGBModern;
using LibRecomp;
using static LibRecomp.CPUTiming;
using static LibRecomp.Recomp;


namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// The loop body runs 120 times, with R5 counting down from 119. The point passed to
            /// sub_803F878 is camera X plus 256 with camera Y unchanged.
            /// </summary>
            public static void sub_808654C(RecompContext ctx)
            {
                // This is the entry link register with its low bit cleared. At the end it is
                // compared with the popped return address to decide whether a plain C# return is
                // enough.
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 1 + ROMFetch(1, 2, 2, 1, 0);
                // Events due before the function starts are serviced here, before any register is
                // pushed.
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                {
                 // Stores R4, R5 and R14 at ascending addresses below the old stack pointer, with
                 // R4 lowest, and only then lowers R13 by 12. The pop at the end reads them back
                 // in the same order.
                 uint _sp_086546C = ctx.R13;
                 uint _addr_086546C = (uint)((int)_sp_086546C - 12);
                 Memory.Write32(_addr_086546C, ((uint)ctx.R4));
                 Memory.Write32(_addr_086546C + 4, ((uint)ctx.R5));
                 Memory.Write32(_addr_086546C + 8, ((uint)ctx.R14));
                 // The discount for the three consecutive stores is taken off the cycle count.
                 Scheduler.Cycles -= SequentialSaving(_addr_086546C, 3);
                 ctx.R13 = (uint)((int)_sp_086546C - 12); 
                }
                ctx.R0 = 134767493u;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // R14 is given this call site's resume value with the low bit set. Each
                // TryResumeAt below is passed that same value minus one.
                ctx.R14 = 134767957u; sub_80855E4(ctx);
                // If a callee leaves the context unwinding and this call site cannot take over,
                // the method returns at once. That skips the remaining calls and the register
                // restore.
                if (IsUnwinding && !TryResumeAt(134767956u)) return;
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                { uint _res = 119; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.R5 = _res; }
                // Each pass starts by charging its fetch cost and servicing any due events, so
                // scheduled events can fire between passes of this long loop.
                do { Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx); Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134767963u; GetCameraXPos(ctx);
                if (IsUnwinding && !TryResumeAt(134767962u)) return;
                Scheduler.Cycles += ROMFetch(6, 0, 0, 0, 0);
                // Camera X from R0 moves to R4 and is raised by 256 (128 shifted left once). The
                // add also sets N, Z, C and V from the sum.
                ctx.R4 = ctx.R0;
                ctx.R0 = 128;
                ctx.R0 = ctx.R0 << 1;
                { uint _rn = ctx.R4; uint _rm = ctx.R0; uint _res = (uint)(_rn + _rm); ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _res < _rn; ctx.V = (int)((_rn ^ _res) & (_rm ^ _res)) < 0; ctx.R4 = _res; }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134767975u; GetCameraYPos(ctx);
                if (IsUnwinding && !TryResumeAt(134767974u)) return;
                Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                // Camera Y goes to R1 unchanged, and adding zero copies the adjusted X from R4
                // into R0. With a zero operand, C and V always come out clear.
                ctx.R1 = ctx.R0;
                { uint _rn = ctx.R4; uint _rm = 0; uint _res = (uint)(_rn + _rm); ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _res < _rn; ctx.V = (int)((_rn ^ _res) & (_rm ^ _res)) < 0; ctx.R0 = _res; }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134767983u; sub_803F878(ctx);
                if (IsUnwinding && !TryResumeAt(134767982u)) return;
                Scheduler.Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 134767669u;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134767989u; sub_80855E4(ctx);
                if (IsUnwinding && !TryResumeAt(134767988u)) return;
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                { uint _res = 70; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.R0 = _res; }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // DungeonRunFrameActions is called with R0 = 70 on every pass.
                ctx.R14 = 134767995u; DungeonRunFrameActions(ctx);
                if (IsUnwinding && !TryResumeAt(134767994u)) return;
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                // R5 is decremented and compared with zero; N differing from V means signed
                // less-than. So the pass that takes R5 from 0 to -1 breaks out, and a start of 119
                // gives 120 passes.
                ctx.R5 = ctx.R5 - 1U;
                { uint _rn = ctx.R5; uint _rm = 0; uint _res = (uint)(_rn - _rm); ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _rn >= _rm; ctx.V = (int)((_rn ^ _rm) & (_rn ^ _res)) < 0; }
                if (ctx.N != ctx.V) break;
                // Cost of the branch back to the loop top, charged only when the loop continues.
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            } while (true); // BGE
                Scheduler.Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 134767621u;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134768007u; sub_80855E4(ctx);
                if (IsUnwinding && !TryResumeAt(134768006u)) return;
                // Pops R4 and R5 from the two lowest saved slots, raising R13 by 8.
                Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1); uint _sp_08654B2 = ctx.R13; 
                    ctx.R4 = Memory.Read32(_sp_08654B2, 1191200512u);
                    ctx.R5 = Memory.Read32(_sp_08654B2 + 4, 1191200512u);
                    Scheduler.Cycles -= SequentialSaving(_sp_08654B2, 2);
                    ctx.R13 = _sp_08654B2 + (uint)(4 * 2); 
                uint _sp_08654B4 = ctx.R13; 
                    // The saved R14 is popped into R0 as the return target, which restores R13 to
                    // its value on entry.
                    ctx.R0 = Memory.Read32(_sp_08654B4, 1669686149u);
                    ctx.R13 = _sp_08654B4 + (uint)(1 * 4); 
                // If the popped target, low bit cleared, equals the entry return address, control
                // simply falls out of the method. Otherwise any target inside the 74-byte window
                // starting at the given constant raises a JumpError; the unsigned subtraction
                // makes targets below the window wrap to large values, so they are excluded. Any
                // other target is handed to IndirectJump and the method returns.
                uint _br_target_08654B6 = (uint)(int)ctx.R0; Scheduler.Cycles += JumpCycles(_br_target_08654B6, (_br_target_08654B6 & 1) != 0); { /* indirect branch via register */ uint _tgt = ctx.R0; if ((_tgt & ~1u) != returnAddress) { if ((_tgt & ~1u) - 134767950u < 74) throw Recomp.JumpError("sub_808654C", 134768010u, _tgt); IndirectJump(ctx, _tgt); return; } }
            }
            /// <summary>
            /// Same shape as sub_808654C, but with 24 passes (R5 from 23), no X offset, and camera
            /// Y lowered by 256 before sub_803F878.
            /// </summary>
            public static void sub_8086598(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 1 + ROMFetch(1, 2, 2, 1, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                {
                 uint _sp_0865598 = ctx.R13;
                 uint _addr_0865598 = (uint)((int)_sp_0865598 - 12);
                 Memory.Write32(_addr_0865598, ((uint)ctx.R4));
                 Memory.Write32(_addr_0865598 + 4, ((uint)ctx.R5));
                 Memory.Write32(_addr_0865598 + 8, ((uint)ctx.R14));
                 Scheduler.Cycles -= SequentialSaving(_addr_0865598, 3);
                 ctx.R13 = (uint)((int)_sp_0865598 - 12); 
                }
                ctx.R0 = 134767545u;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134768033u; sub_80855E4(ctx);
                if (IsUnwinding && !TryResumeAt(134768032u)) return;
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                { uint _res = 23; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.R5 = _res; }
                do { Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx); Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134768039u; GetCameraXPos(ctx);
                if (IsUnwinding && !TryResumeAt(134768038u)) return;
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                { uint _rn = ctx.R0; uint _rm = 0; uint _res = (uint)(_rn + _rm); ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _res < _rn; ctx.V = (int)((_rn ^ _res) & (_rm ^ _res)) < 0; ctx.R4 = _res; }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134768045u; GetCameraYPos(ctx);
                if (IsUnwinding && !TryResumeAt(134768044u)) return;
                Scheduler.Cycles += 1 + ROMFetch(5, 1, 1, 0, 1);
                ctx.R1 = ctx.R0;
                // 4294967040 is 2^32 minus 256, so the unsigned add wraps and lowers camera Y by
                // 256. For Y = 300 the result is 44; for Y = 100 it wraps to 4294966940, the bit
                // pattern of -156.
                ctx.R0 = 4294967040u;
                ctx.R1 = ctx.R1 + ctx.R0;
                { uint _rn = ctx.R4; uint _rm = 0; uint _res = (uint)(_rn + _rm); ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _res < _rn; ctx.V = (int)((_rn ^ _res) & (_rm ^ _res)) < 0; ctx.R0 = _res; }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134768057u; sub_803F878(ctx);
                if (IsUnwinding && !TryResumeAt(134768056u)) return;
                Scheduler.Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 134767633u;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134768063u; sub_80855E4(ctx);
                if (IsUnwinding && !TryResumeAt(134768062u)) return;
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                { uint _res = 70; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.R0 = _res; }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134768069u; DungeonRunFrameActions(ctx);
                if (IsUnwinding && !TryResumeAt(134768068u)) return;
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R5 = ctx.R5 - 1U;
                { uint _rn = ctx.R5; uint _rm = 0; uint _res = (uint)(_rn - _rm); ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _rn >= _rm; ctx.V = (int)((_rn ^ _rm) & (_rn ^ _res)) < 0; }
                if (ctx.N != ctx.V) break;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            } while (true); // BGE
                Scheduler.Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 134767609u;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134768081u; sub_80855E4(ctx);
                if (IsUnwinding && !TryResumeAt(134768080u)) return;
                // Restores R4 and R5; the same pop and return check as in sub_808654C follows,
                // with a 78-byte window for this method.
                Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1); uint _sp_08655DA = ctx.R13; 
                    ctx.R4 = Memory.Read32(_sp_08655DA, 1191200512u);
                    ctx.R5 = Memory.Read32(_sp_08655DA + 4, 1191200512u);
                    Scheduler.Cycles -= SequentialSaving(_sp_08655DA, 2);
                    ctx.R13 = _sp_08655DA + (uint)(4 * 2); 
                uint _sp_08655DC = ctx.R13; 
                    ctx.R0 = Memory.Read32(_sp_08655DC, 0u);
                    ctx.R13 = _sp_08655DC + (uint)(1 * 4); 
                // A return to any address other than the entry link register goes through
                // IndirectJump. The exception is a target inside this method's own 78-byte window,
                // which throws.
                uint _br_target_08655DE = (uint)(int)ctx.R0; Scheduler.Cycles += JumpCycles(_br_target_08655DE, (_br_target_08655DE & 1) != 0); { /* indirect branch via register */ uint _tgt = ctx.R0; if ((_tgt & ~1u) != returnAddress) { if ((_tgt & ~1u) - 134768026u < 78) throw Recomp.JumpError("sub_8086598", 134768084u, _tgt); IndirectJump(ctx, _tgt); return; } }
            }
            /// <summary>
            /// Like the other two, but with four saved registers, 12 passes, and camera Y raised by
            /// 512. It also makes two sub_80855E4 calls per pass, using a value held in R6.
            /// </summary>
            public static void sub_80865E8(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 1 + ROMFetch(1, 2, 2, 1, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                {
                 uint _sp_08655E8 = ctx.R13;
                 // Four words are pushed, so the frame is 16 bytes: R4, R5, R6, then R14 at the
                 // highest address.
                 uint _addr_08655E8 = (uint)((int)_sp_08655E8 - 16);
                 Memory.Write32(_addr_08655E8, ((uint)ctx.R4));
                 Memory.Write32(_addr_08655E8 + 4, ((uint)ctx.R5));
                 Memory.Write32(_addr_08655E8 + 8, ((uint)ctx.R6));
                 Memory.Write32(_addr_08655E8 + 12, ((uint)ctx.R14));
                 Scheduler.Cycles -= SequentialSaving(_addr_08655E8, 4);
                 ctx.R13 = (uint)((int)_sp_08655E8 - 16); 
                }
                ctx.R0 = 134767593u;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134768113u; sub_80855E4(ctx);
                if (IsUnwinding && !TryResumeAt(134768112u)) return;
                // R6 keeps a constant that every pass copies into R0 for both sub_80855E4 calls.
                // The loop relies on R6 still holding it after each call, and the caller's R6 is
                // restored from the stack at exit.
                Scheduler.Cycles += 1 + ROMFetch(1, 1, 1, 0, 1); ctx.R6 = 134767653u;
                { uint _res = 11; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.R5 = _res; }
                do { Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx); Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134768121u; GetCameraXPos(ctx);
                if (IsUnwinding && !TryResumeAt(134768120u)) return;
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                { uint _rn = ctx.R0; uint _rm = 0; uint _res = (uint)(_rn + _rm); ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _res < _rn; ctx.V = (int)((_rn ^ _res) & (_rm ^ _res)) < 0; ctx.R4 = _res; }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134768127u; GetCameraYPos(ctx);
                if (IsUnwinding && !TryResumeAt(134768126u)) return;
                Scheduler.Cycles += ROMFetch(7, 0, 0, 0, 0);
                ctx.R1 = ctx.R0;
                ctx.R0 = 128;
                // 128 shifted left twice is 512, which is added to camera Y in R1. For Y = 40 the
                // second argument is 552.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = ctx.R1 + ctx.R0;
                { uint _rn = ctx.R4; uint _rm = 0; uint _res = (uint)(_rn + _rm); ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _res < _rn; ctx.V = (int)((_rn ^ _res) & (_rm ^ _res)) < 0; ctx.R0 = _res; }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134768141u; sub_803F878(ctx);
                if (IsUnwinding && !TryResumeAt(134768140u)) return;
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                { uint _rn = ctx.R6; uint _rm = 0; uint _res = (uint)(_rn + _rm); ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _res < _rn; ctx.V = (int)((_rn ^ _res) & (_rm ^ _res)) < 0; ctx.R0 = _res; }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134768147u; sub_80855E4(ctx);
                if (IsUnwinding && !TryResumeAt(134768146u)) return;
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                { uint _rn = ctx.R6; uint _rm = 0; uint _res = (uint)(_rn + _rm); ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _res < _rn; ctx.V = (int)((_rn ^ _res) & (_rm ^ _res)) < 0; ctx.R0 = _res; }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134768153u; sub_80855E4(ctx);
                if (IsUnwinding && !TryResumeAt(134768152u)) return;
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                { uint _res = 70; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.R0 = _res; }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134768159u; DungeonRunFrameActions(ctx);
                if (IsUnwinding && !TryResumeAt(134768158u)) return;
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R5 = ctx.R5 - 1U;
                { uint _rn = ctx.R5; uint _rm = 0; uint _res = (uint)(_rn - _rm); ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _rn >= _rm; ctx.V = (int)((_rn ^ _rm) & (_rn ^ _res)) < 0; }
                if (ctx.N != ctx.V) break;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            } while (true); // BGE
                Scheduler.Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 134767609u;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134768171u; sub_80855E4(ctx);
                if (IsUnwinding && !TryResumeAt(134768170u)) return;
                // Pops R4, R5 and R6, raising R13 by 12, before the saved return address is read.
                Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1); uint _sp_0865640 = ctx.R13; 
                    ctx.R4 = Memory.Read32(_sp_0865640, 1191200512u);
                    ctx.R5 = Memory.Read32(_sp_0865640 + 4, 1191200512u);
                    ctx.R6 = Memory.Read32(_sp_0865640 + 8, 1191200512u);
                    Scheduler.Cycles -= SequentialSaving(_sp_0865640, 3);
                    ctx.R13 = _sp_0865640 + (uint)(4 * 3); 
                uint _sp_0865642 = ctx.R13; 
                    ctx.R0 = Memory.Read32(_sp_0865642, 1676239849u);
                    ctx.R13 = _sp_0865642 + (uint)(1 * 4); 
                // Same return check as before, with an 82-byte window starting at this method's
                // constant.
                uint _br_target_0865644 = (uint)(int)ctx.R0; Scheduler.Cycles += JumpCycles(_br_target_0865644, (_br_target_0865644 & 1) != 0); { /* indirect branch via register */ uint _tgt = ctx.R0; if ((_tgt & ~1u) != returnAddress) { if ((_tgt & ~1u) - 134768106u < 82) throw Recomp.JumpError("sub_80865E8", 134768174u, _tgt); IndirectJump(ctx, _tgt); return; } }
            }
        }
    }
}
