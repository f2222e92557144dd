/*
 * Manages a heap block whose pointer is kept in the word at 0x203B25C, with every routine working
 * on the registers in a shared RecompContext and charging its cycles to Scheduler. sub_801DCC4
 * allocates the block, stores its pointer there and calls SetOptionsMenuState with 0.
 * SetOptionsMenuState writes its argument into the block's first word and then runs two follow-up
 * routines. sub_801DCE8 reads that first word as a state number and dispatches through a jump
 * table to a handler, and sub_801DD50 frees the block and zeroes the pointer. Only sub_801DD50
 * checks the pointer for zero, so the allocation has to come first.
 */
using LibRecomp;
using AGBModern;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Returns 1 in R0 after allocating the block and resetting the state to 0. R4 and the
        /// return address are saved on the emulated stack and popped again at the end.
        /// </summary>
        public static void sub_801DCC4(RecompContext ctx) {
            // Entry link register with the Thumb bit cleared; at exit, a popped return address
            // equal to this is an ordinary return to the C# caller and needs no jump.
            uint rlr = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + ROMFetch(5, 2, 1, 1, 0);
            // Pending scheduler events run at entry, before any memory is touched, once the cycle
            // count reaches the next event time.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            // push {r4,r14}
            uint ea = sp - 8u;
            Memory.Write32(ea, ctx.R4);
            Memory.Write32(ea + 4u, ctx.R14);
            // The saving for storing two words in a row at ea is taken back off the cycle count
            // charged for the push.
            Scheduler.Cycles -= SequentialSaving(ea, 2);
            ctx.R13 = sp - 8u;
            // ldr r4, =0x203B25C
            ctx.R4 = 0x203B25Cu;
            // ldr r0, =0x8E
            ctx.R0 = (uint)0x8E;
            {
                var r = ctx.R0;
                var s = 1u;
                // Carry receives the last bit shifted out, bit 31 for a shift of 1. R0 becomes
                // 0x8E << 1 = 0x11C (284), the size passed to MemoryAlloc, with R1 = 8 as the
                // second argument.
                ctx.C = (r & (1u << (32 - (int)s))) != 0u; // lsls shift path
                ctx.R0 = r << (int)s;
            }
            // movs r1, #8
            ctx.N = ((int)(uint)8) < 0; ctx.Z = ((uint)8) == 0u; ctx.R1 = (uint)8;
            // bl MemoryAlloc
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the return address with bit 0 set to mark Thumb. If the callee is
            // unwinding, TryResumeAt with the cleared address decides whether execution continues
            // here; otherwise this routine returns at once so the unwind carries on.
            ctx.R14 = 0x801DCD3u;
            Funcs.MemoryAlloc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801DCD2u)) return;
            // str r0, [r4]
            Scheduler.Cycles += ROMFetch(2, 1, 1, 0, 0);
            // The pointer MemoryAlloc returned in R0 is stored at 0x203B25C, where the other
            // routines look it up.
            Memory.Write32(ctx.R4, ctx.R0);
            // R0 = 0 is the state passed to SetOptionsMenuState.
            uint _t0 = 0u; ctx.N = ((int)_t0) < 0; ctx.Z = _t0 == 0u; ctx.R0 = _t0;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801DCDBu;
            Funcs.SetOptionsMenuState(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801DCDAu)) return;
            Scheduler.Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            uint _t1 = 1u; ctx.N = ((int)_t1) < 0; ctx.Z = _t1 == 0u; ctx.R0 = _t1;
            uint _sp1 = ctx.R13;
            // The first pop restores R4; the second pops the saved return address into R1.
            ctx.R4 = Memory.Read32(_sp1 + 0u, 1191724808u);
            ctx.R13 = _sp1 + 4u;
            uint _p0 = ctx.R13;
            ctx.R1 = Memory.Read32(_p0 + 0u, 0u);
            ctx.R13 = _p0 + 4u;
            uint _r1 = ctx.R1;
            // bx r1
            Scheduler.Cycles += JumpCycles(_r1, (_r1 & 1) != 0);
            {
                var _t = _r1 & ~1u;
                if (_t != rlr) {
                    // Unsigned range test: 0x801DCC6 + 34 = 0x801DCE8, so targets from 0x801DCC6
                    // to 0x801DCE7 fall inside this routine's own body and throw. Lower addresses
                    // wrap to huge values and go to IndirectJump.
                    if (_t - 0x801DCC6u < 34u) throw Recomp.JumpError("sub_801DCC4", 0x801DCE0u, (uint)_r1);
                    Recomp.IndirectJump(ctx, (uint)_r1);
                }
            }
        }
        /// <summary>
        /// Dispatches on the state word at the start of the block. It returns 3 for one table entry
        /// and 0 in every other case, including states above 7 and the handler calls.
        /// </summary>
        public static void sub_801DCE8(RecompContext ctx) {
            uint rlr = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + ROMFetch(2, 2, 1, 3, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            // push {r14}
            Memory.Write32(sp - 4u, ctx.R14);
            ctx.R13 = sp - 4u;
            // ldr r0, =0x203B25C
            ctx.R0 = 0x203B25Cu;
            // The first read fetches the block pointer from 0x203B25C, and the second fetches the
            // state word at the start of the block.
            ctx.R0 = Word(ctx.R0, 671557639);
            ctx.R0 = Word(ctx.R0, 3626620969);
            {
                // Subtracting 7 sets Z, C and V for the unsigned test below; N is left unchanged.
                var _l = ctx.R0; var _r = (uint)7;
                var _res = _l - _r;
                ctx.Z = (_res) == 0u;
                ctx.C = _l >= _r;
                int _sl = (int)_l, _sr = (int)_r, _ss = (int)_res;
                ctx.V = (((_sl ^ _sr) & (_sl ^ _ss)) < 0);
            }
            // bhi
            bool _keepResult = false;
            // The bhi is taken when C is set and Z is clear, meaning the state is unsigned-greater
            // than 7. For state 9: 9 - 7 = 2, so C is true and Z false, the table is skipped and
            // the result is 0. For state 7, Z is true and the table is used.
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 2 + ROMFetch(2, 1, 2, 0, 2);
                // Each entry is 4 bytes. For state 3 the offset is 12, plus the base 0x801DD08
                // gives 0x801DD14, and the word read there is the jump target.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 0x801DD08u;
                {
                var _a = (ulong)ctx.R0; var _b = (ulong)ctx.R1;
                var _a32 = (uint)_a; var _br = (uint)_b;
                var _r32 = _a32 + _br;
                ctx.N = (int)_r32 < 0;
                ctx.Z = _r32 == 0u;
                ctx.C = _r32 < _a32;
                ctx.V = ((int)((_a32 ^ _r32) & (_br ^ _r32)) < 0);
                ctx.R0 = _r32;
            }
                ctx.R0 = Word(ctx.R0, 0u);
                uint _t_17 = ctx.R0;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // The target, with bit 0 cleared, must match one of six handler entry points; any
                // other table word throws SwitchError.
                switch (_t_17 & ~1u) {
                    case 0x801DD28:
                    {
                        Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                        uint _t2 = 3u; ctx.N = ((int)_t2) < 0; ctx.Z = _t2 == 0u; ctx.R0 = _t2;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        // Marks R0 = 3 as the result so the shared exit does not replace it with
                        // 0.
                        _keepResult = true;
                        break;
                    }
                    case 0x801DD2C:
                    {
                        Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x801DD31u;
                        // Whatever the handler leaves in R0 is replaced by 0 at the shared exit,
                        // because _keepResult stays false.
                        Funcs.HandleOthersMenu(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801DD30u)) return;
                        Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    case 0x801DD32:
                    {
                        Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x801DD37u;
                        Funcs.sub_801E088(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801DD36u)) return;
                        Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    case 0x801DD38:
                    {
                        Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x801DD3Du;
                        Funcs.sub_801E0E0(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801DD3Cu)) return;
                        Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    case 0x801DD3E:
                    {
                        Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x801DD43u;
                        Funcs.sub_801E0FC(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801DD42u)) return;
                        Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    case 0x801DD44:
                    {
                        Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x801DD49u;
                        Funcs.HandleChangeSettingsMenu(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801DD48u)) return;
                        break;
                    }
                    default:
                        throw Recomp.SwitchError("sub_801DCE8", 0x801DCFCu, (uint)_t_17);
                }
            }
            if (!_keepResult) {
                // Reached by states above 7 and by every handler case; the result is 0.
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                uint _t3 = 0u; ctx.N = ((int)_t3) < 0; ctx.Z = _t3 == 0u; ctx.R0 = _t3;
            }
            Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            uint _sp2 = ctx.R13;
            uint _p1 = _sp2;
            ctx.R1 = Memory.Read32(_p1 + 0u, 0u);
            ctx.R13 = _sp2 + 4u;
            uint _r4 = ctx.R1;
            // bx r1
            Scheduler.Cycles += JumpCycles(_r4, (_r4 & 1) != 0);
            {
                var _t = _r4 & ~1u;
                if (_t != rlr) {
                    // 0x801DCEA + 100 = 0x801DD4E, so targets inside this routine's body throw
                    // instead of jumping.
                    if (_t - 0x801DCEAu < 100u) throw Recomp.JumpError("sub_801DCE8", 0x801DD4Cu, (uint)_r4);
                    Recomp.IndirectJump(ctx, (uint)_r4);
                }
            }
        }
        /// <summary>
        /// Frees the block if the pointer at 0x203B25C is non-zero and then zeroes that pointer. A
        /// second call therefore finds zero and skips the free.
        /// </summary>
        public static void sub_801DD50(RecompContext ctx) {
            uint rlr = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + ROMFetch(2, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            // push {r4,r14}
            uint ea = sp - 8u;
            Memory.Write32(ea, ctx.R4);
            Memory.Write32(ea + 4u, ctx.R14);
            Scheduler.Cycles -= SequentialSaving(ea, 2);
            ctx.R13 = sp - 8u;
            // ldr r4, =0x203B25C
            ctx.R4 = 0x203B25Cu;
            // ldr r0, [r4]
            ctx.R0 = Word(ctx.R4, 3489910787u);
            {
                // Compares the pointer with 0; Z set means there is nothing to free.
                var _l = ctx.R0; var _r = (uint)0;
                var _res = _l - _r;
                ctx.N = ((int)_res) < 0;
                ctx.Z = _res == 0u;
                ctx.C = _l >= _r;
                int _sl = (int)_l, _sr = (int)_r, _ss = (int)_res;
                ctx.V = (((_sl ^ _sr) & (_sl ^ _ss)) < 0);
            }
            // beq
            if (ctx.Z) {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801DD5Fu;
                // MemoryFree gets the pointer in R0. The store below still uses R4 as the address
                // 0x203B25C after the call returns.
                Funcs.MemoryFree(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801DD5Eu)) return;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                uint _t4 = 0u; ctx.N = ((int)_t4) < 0; ctx.Z = _t4 == 0u; ctx.R0 = _t4;
                // Zeroing the pointer keeps a later call from freeing the same block again.
                Memory.Write32(ctx.R4, ctx.R0);
            }
            Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            uint _sp3 = ctx.R13;
            uint _p5 = _sp3;
            // The pops restore R4 and load the return address into R0, so R0 does not carry a
            // result out of this routine.
            ctx.R4 = Memory.Read32(_p5 + 0u, 1191200512u);
            ctx.R13 = _sp3 + 4u;
            uint _p6 = ctx.R13;
            ctx.R0 = Memory.Read32(_p6 + 0u, 2992419420u);
            ctx.R13 = _p6 + 4u;
            uint _r0 = ctx.R0;
            // bx r0
            Scheduler.Cycles += JumpCycles(_r0, (_r0 & 1) != 0);
            {
                var _t = _r0 & ~1u;
                if (_t != rlr) {
                    // 0x801DD52 + 26 = 0x801DD6C, the end of this routine's body.
                    if (_t - 0x801DD52u < 26u) throw Recomp.JumpError("sub_801DD50", 0x801DD66u, (uint)_r0);
                    Recomp.IndirectJump(ctx, (uint)_r0);
                }
            }
        }
        /// <summary>
        /// Writes R0 into the block's first word, the same word sub_801DCE8 reads as the state. It
        /// then calls sub_801DD84 and sub_801DED0, in that order.
        /// </summary>
        public static void SetOptionsMenuState(RecompContext ctx) {
            uint rlr = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + ROMFetch(1, 2, 2, 3, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            // push {r14}
            Memory.Write32(sp - 4u, ctx.R14);
            ctx.R13 = sp - 4u;
            // ldr r1, =0x203B25C
            ctx.R1 = 0x203B25Cu;
            // Reads the block pointer with no zero check, so the block must already be allocated.
            ctx.R1 = Word(ctx.R1, 4026593280);
            Memory.Write32(ctx.R1, ctx.R0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801DD79u;
            // R0 still holds the new state value on entry to sub_801DD84, since nothing before the
            // call changes it.
            Funcs.sub_801DD84(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801DD78u)) return;
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801DD7Du;
            Funcs.sub_801DED0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801DD7Cu)) return;
            Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            uint _sp1 = ctx.R13;
            uint _p0 = _sp1;
            ctx.R0 = Memory.Read32(_p0 + 0u, 2992419420u);
            ctx.R13 = _sp1 + 4u;
            uint _ret = ctx.R0;
            // bx r0
            Scheduler.Cycles += JumpCycles(_ret, (_ret & 1) != 0);
            {
                var _t = _ret & ~1u;
                if (_t != rlr) {
                    // 0x801DD6E + 22 = 0x801DD84, the entry of sub_801DD84, so the checked range
                    // covers exactly this routine's body.
                    if (_t - 0x801DD6Eu < 22u) throw Recomp.JumpError("SetOptionsMenuState", 0x801DD7Eu, (uint)_ret);
                    Recomp.IndirectJump(ctx, (uint)_ret);
                }
            }
        }
    }
}
