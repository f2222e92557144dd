/*
 * Two routines run as emulated Thumb code on the register file ctx, reading and writing guest
 * memory through Memory and Word and counting time in Scheduler.Cycles. Each one saves R4–R7, the
 * high registers it uses and R14 on the stack at R13, then keeps its R0–R3 arguments in saved
 * registers across calls. Calls to other Funcs routines pass arguments in R0–R3 and set R14 to a
 * resume address first. AbsorbMoveAction returns 0 or 1 in R0 after a chain of checks that ends in
 * either DealDamageToEntity_Async or HealTargetHP. SkillSwapMoveAction either shows a message and
 * returns 0, or swaps two bytes between two structures and returns 1; both return by popping the
 * saved R14 and branching to it.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs {
public static partial class Original {
/// <summary>
/// Arguments in R0–R3 are kept in R7, R4, R6 and R5 across calls. R8 starts at 0 and becomes the
/// return value in R0; it is set to 1 only after HandleDamagingMove and EntityIsValid both give
/// non-zero results. R9 keeps the AbilityIsActive result, which later picks
/// DealDamageToEntity_Async (non-zero) over HealTargetHP (zero) once RollSecondaryEffect returns
/// non-zero.
/// </summary>
public static void AbsorbMoveAction(RecompContext ctx) {
    // The entry R14 with the Thumb bit cleared; the final bx returns normally from this method
    // only when the popped target matches it.
    uint _jAddr = ctx.R14 & ~1u;
    // Charges fetch cycles for the entry block, then lets pending scheduler events run before any
    // state is touched once Cycles has reached NextEvent.
    Scheduler.Cycles += CPUTiming.ROMFetch(11, 2, 2, 0, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent) {
        Recomp.HandleEvents(ctx);
    }
    // push		 r4-7, r14
    {
        // Stores R4–R7 and R14 at ascending addresses below the old R13, with R4 at the lowest,
        // then lowers R13 by 20 bytes. The pops at the end read them back in the same order.
        uint _ctx_r13_31 = ctx.R13;
        uint _ctx_r13_32 = _ctx_r13_31 - 4u * 5u;
        Memory.Write32(_ctx_r13_32, ctx.R4);
        Memory.Write32(_ctx_r13_32 + 4u * 1u, ctx.R5);
        Memory.Write32(_ctx_r13_32 + 4u * 2u, ctx.R6);
        Memory.Write32(_ctx_r13_32 + 4u * 3u, ctx.R7);
        Memory.Write32(_ctx_r13_32 + 4u * 4u, ctx.R14);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(_ctx_r13_32, 5);
        ctx.R13 = _ctx_r13_31 - 4u * 5u;
    }
    // mov		 r7, r9
    ctx.R7 = ctx.R9;
    // mov		 r6, r8
    ctx.R6 = ctx.R8;
    // push		 r6, r7
    {
        // R6 and R7 now hold copies of R8 and R9, so this second push saves those two high
        // registers. The exit pops them into R3/R4 and copies them back.
        uint _ctx_r13_31 = ctx.R13;
        uint _ctx_r13_32 = _ctx_r13_31 - 4u * 2u;
        Memory.Write32(_ctx_r13_32, ctx.R6);
        Memory.Write32(_ctx_r13_32 + 4u * 1u, ctx.R7);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(_ctx_r13_32, 2);
        ctx.R13 = _ctx_r13_31 - 4u * 2u;
    }
    // sub		 r13, r13, #4
    ctx.R13 = ctx.R13 - 4;
    // mov		 r7, r0
    ctx.R7 = ctx.R0;
    // mov		 r4, r1
    ctx.R4 = ctx.R1;
    // mov		 r6, r2
    ctx.R6 = ctx.R2;
    // mov		 r5, r3
    ctx.R5 = ctx.R3;
    // mov		 r0, #0
    ctx.R0 = 0u;
    // mov		 r8, r0
    ctx.R8 = ctx.R0;
    // add		 r0, r4, #0
    {
        // R0 = R4 (the caller's R1) is the first argument to AbilityIsActive. The preceding
        // subtraction of 4 from R13 left one word at [R13], which later carries a fifth,
        // stack-passed argument.
        uint _nzcv_s1 = ctx.R4;
        uint _nzcv_s2 = 0u;
        uint _nzcv_res = _nzcv_s1 + _nzcv_s2;
        ctx.C = _nzcv_res < _nzcv_s1;
        ctx.V = (int)((_nzcv_s1 ^ _nzcv_res) & (_nzcv_s2 ^ _nzcv_res)) < 0;
        ctx.R0 = _nzcv_res;
    }
    // mov		 r1, #0x3a
    {
        // The second argument to AbilityIsActive is the constant 0x3A; only N and Z are updated
        // here.
        uint _val = 58u;
        ctx.N = (int)(_val) < 0;
        ctx.Z = (_val) == 0;
        ctx.R1 = _val;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // The return address has bit 0 set to mark Thumb state. 0x8059203 - 1 = 0x8059202 is the
    // resume point given to TryResumeAt.
    ctx.R14 = 0x8059203u;
    Funcs.AbilityIsActive(ctx);
    // While the stack is unwinding, execution continues here only if TryResumeAt accepts this
    // resume address. Otherwise the method exits at once, without restoring registers or the
    // stack.
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8059202u)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(9, 1, 1, 0, 0);
    // lsl		 r0, r0, #0x18
    ctx.R0 = (ctx.R0 << 24);
    // asr		 r0, r0, #0x18
    ctx.R0 = (ctx.R0 >> 24);
    // mov		 r9, r0
    ctx.R9 = ctx.R0;
    // mov		 r3, #0x80
    ctx.R3 = 128u;
    // lsl		 r3, r3, #1
    ctx.R3 = (ctx.R3 << 1);
    // str		 r5, [r13]
    Memory.Write32(ctx.R13, ctx.R5);
    // mov		 r0, r7
    ctx.R0 = ctx.R7;
    // mov		 r1, r4
    ctx.R1 = ctx.R4;
    // add		 r2, r6, #0
    {
        // Builds the HandleDamagingMove call: R0 = R7, R1 = R4, R2 = R6, R3 = 0x80 << 1 = 256. The
        // caller's fourth argument, R5, was just stored at [R13] as the fifth.
        uint _x = ctx.R6;
        uint _y = 0u;
        uint _r = _x + _y;
        ctx.N = (int)(_r) < 0;
        ctx.Z = (_r) == 0;
        ctx.C = (_r) < (_x);
        ctx.V = (int)(((_x ^ _r) & (_y ^ _r))) < 0;
        ctx.R2 = _r;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8059219u;
    Funcs.HandleDamagingMove(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8059218u)) return;
    // HandleDamagingMove's result is moved to R1 and compared with zero. A zero result goes
    // straight to the exit with R8 still 0, so the method returns 0.
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    // mov		 r1, r0
    ctx.R1 = ctx.R0;
    // cmp		 r1, #0
    {
        uint _lhs = ctx.R1;
        uint _rhs = 0u;
        uint _res = _lhs - _rhs;
        ctx.N = (int)(_res) < 0;
        ctx.Z = (_res) == 0;
        ctx.C = (_lhs) >= (_rhs);
        ctx.V = (int)(((_lhs ^ _rhs) & (_lhs ^ _res))) < 0;
    }
    if (ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        // Halves the non-zero result with signed rounding toward zero by adding the sign bit (R1
        // >> 31) before the arithmetic shift. For R1 = 7: 7 + 0 = 7, and 7 >> 1 = 3. For R1 = -7:
        // -7 + 1 = -6, and -6 >> 1 = -3.
        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
        // lsr		 r0, r1, #0x1f
        ctx.R0 = (ctx.R1 >> 31);
        // add		 r0, r1, r0
        ctx.R0 = ctx.R1 + ctx.R0;
        // asr		 r4, r0, #1
        ctx.R4 = (uint)((int)ctx.R0 >> 1);
        // cmp		 r4, #0
        {
            // Only N, Z and V are set here. The bgt below needs Z clear and N equal to V, meaning
            // R4 > 0 as a signed value.
            uint _lhs = ctx.R4;
            uint _rhs = 0u;
            uint _res = _lhs - _rhs;
            ctx.N = (int)(_res) < 0;
            ctx.Z = (_res) == 0;
            ctx.V = (int)(((_lhs ^ _rhs) & (_lhs ^ _res))) < 0;
        }
        // bgt		
        if ((!ctx.Z && ctx.N == ctx.V)) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // A halved value of 0 or below is raised to 1, so R4 is at least 1 from here on; for
            // example, R1 = 1 halves to 0 and becomes 1.
            ctx.R4 = 1u;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // add		 r0, r7, #0
        {
            uint _x = ctx.R7;
            uint _y = 0u;
            uint _r = _x + _y;
            ctx.N = (int)(_r) < 0;
            ctx.Z = (_r) == 0;
            ctx.C = (_r) < (_x);
            ctx.V = (int)(((_x ^ _r) & (_y ^ _r))) < 0;
            ctx.R0 = _r;
        }
        // EntityIsValid is called on R7. If its result has a zero low byte, the code skips to the
        // exit and still returns 0.
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x8059231u;
        Funcs.EntityIsValid(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8059230u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // lsl		 r0, r0, #0x18
        ctx.R0 = (ctx.R0 << 24);
        // cmp		 r0, #0
        {
            uint _lhs = ctx.R0;
            uint _rhs = 0u;
            uint _res = _lhs - _rhs;
            ctx.N = (int)(_res) < 0;
            ctx.Z = (_res) == 0;
            ctx.C = (_lhs) >= (_rhs);
            ctx.V = (int)(((_lhs ^ _rhs) & (_lhs ^ _res))) < 0;
        }
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            // From here the return value is 1 (R8 = 1). R0 is the word at R7 + 112 (the printed
            // 0x1C counts words: 0x1C × 4 = 112), and R1 points 251 bytes past that address. The
            // byte there is read and set to 1 only when it is zero, so a non-zero value is left as
            // it is.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
            // ldr		 r0, [r7, #0x1c]
            ctx.R0 = Word(ctx.R7 + 112u, 0x46884688u);
            // mov		 r1, #1
            ctx.R1 = 1u;
            // mov		 r8, r1
            ctx.R8 = ctx.R1;
            // mov		 r1, r0
            ctx.R1 = ctx.R0;
            // add		 r1, #0xfb
            ctx.R1 = ctx.R1 + 251u;
            // ldrb		 r0, [r1]
            ctx.R0 = Memory.Read8(ctx.R1, 0xD101D101u);
            // cmp		 r0, #0
            {
                uint _lhs = ctx.R0;
                uint _rhs = 0u;
                uint _res = _lhs - _rhs;
                ctx.Z = (_res) == 0;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // mov		 r0, r8
                ctx.R0 = ctx.R8;
                // strb		 r0, [r1]
                Memory.Write8(ctx.R1, (byte)ctx.R0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // add		 r0, r7, #0
            {
                uint _x = ctx.R7;
                uint _y = 0u;
                uint _r = _x + _y;
                ctx.C = (_r) < (_x);
                ctx.V = (int)(((_x ^ _r) & (_y ^ _r))) < 0;
                ctx.R0 = _r;
            }
            // mov		 r1, #0
            {
                uint _val = 0u;
                ctx.N = (int)(_val) < 0;
                ctx.Z = (_val) == 0;
                ctx.R1 = _val;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8059253u;
            // RollSecondaryEffect gets R7 and 0. If the low byte of its result is zero, the method
            // exits returning 1 without dealing damage or healing.
            Funcs.RollSecondaryEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8059252u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // lsl		 r0, r0, #0x18
            ctx.R0 = (ctx.R0 << 24);
            // cmp		 r0, #0
            {
                uint _lhs = ctx.R0;
                uint _rhs = 0u;
                uint _res = _lhs - _rhs;
                ctx.N = (int)(_res) < 0;
                ctx.Z = (_res) == 0;
                ctx.C = (_lhs) >= (_rhs);
                ctx.V = (int)(((_lhs ^ _rhs) & (_lhs ^ _res))) < 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // R9, the AbilityIsActive result saved before HandleDamagingMove, selects the
                // branch. Non-zero calls DealDamageToEntity_Async; zero falls through to
                // HealTargetHP.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // mov		 r1, r9
                ctx.R1 = ctx.R9;
                // cmp		 r1, #0
                {
                    uint _lhs = ctx.R1;
                    uint _rhs = 0u;
                    uint _res = _lhs - _rhs;
                    ctx.Z = (_res) == 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Arguments for DealDamageToEntity_Async: R0 = R7, R1 = the halved amount R4
                    // (at least 1), R2 = 13, and R3 = 0xFD << 1 = 506.
                    Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                    // mov		 r3, #0xfd
                    ctx.R3 = 253u;
                    // lsl		 r3, r3, #1
                    ctx.R3 = (ctx.R3 << 1);
                    // mov		 r0, r7
                    ctx.R0 = ctx.R7;
                    // mov		 r1, r4
                    {
                        uint _x = ctx.R4;
                        uint _y = 0u;
                        uint _r = _x + _y;
                        ctx.C = (_r) < (_x);
                        ctx.V = (int)(((_x ^ _r) & (_y ^ _r))) < 0;
                        ctx.R1 = _r;
                    }
                    // mov		 r2, #0xd
                    {
                        uint _val = 13u;
                        ctx.N = (int)(_val) < 0;
                        ctx.Z = (_val) == 0;
                        ctx.R2 = _val;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805926Du;
                    Funcs.DealDamageToEntity_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805926Cu)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // After the async call, both the return path and the branch to the shared exit
                    // are charged; the jump there keeps R8 = 1.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_80017DA_entry;
                }
                // HealTargetHP receives R0 = R1 = R7, R2 = the halved amount R4 and R3 = 0, with
                // R8 (1) written into the reserved stack word as its fifth argument. Afterwards it
                // falls through to the exit.
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                // mov		 r0, r8
                ctx.R0 = ctx.R8;
                // str		 r0, [r13]
                Memory.Write32(ctx.R13, ctx.R0);
                // mov		 r0, r7
                ctx.R0 = ctx.R7;
                // mov		 r1, r7
                ctx.R1 = ctx.R7;
                // add		 r2, r4, #0
                {
                    uint _x = ctx.R4;
                    uint _y = 0u;
                    uint _r = _x + _y;
                    ctx.C = (_r) < (_x);
                    ctx.V = (int)(((_x ^ _r) & (_y ^ _r))) < 0;
                    ctx.R2 = _r;
                }
                // mov		 r3, #0
                {
                    uint _val = 0u;
                    ctx.N = (int)(_val) < 0;
                    ctx.Z = (_val) == 0;
                    ctx.R3 = _val;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805927Fu;
                Funcs.HealTargetHP(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805927Eu)) return;
            }
        }
    }
    // Shared exit for every path: R0 takes R8 (0 or 1) and the 4-byte argument slot is released.
    // The saved R8/R9 copies are then popped into R3/R4 and moved back.
    L_80017DA_entry:
    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
    // mov		 r0, r8
    ctx.R0 = ctx.R8;
    // add		 r13, r13, #4
    ctx.R13 = ctx.R13 + 4;
    // pop		 r3, r4
    {
        uint _ctx_r13_31 = ctx.R13;
        uint _ctx_r13_32 = _ctx_r13_31;
        ctx.R3 = Memory.Read32(_ctx_r13_32, 0x46A146A1u);
        ctx.R4 = Memory.Read32(_ctx_r13_32 + 4u * 1u, 0x46A146A1u);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(_ctx_r13_32, 2);
        ctx.R13 = _ctx_r13_31 + 4u * 2u;
    }
    // mov		 r8, r3
    ctx.R8 = ctx.R3;
    // mov		 r9, r4
    ctx.R9 = ctx.R4;
    // pop		 r4-7
    {
        // Restores R4–R7 from the first push; as at the push, SequentialSaving(…, 4) is deducted
        // from Cycles.
        uint _ctx_r13_31 = ctx.R13;
        uint _ctx_r13_32 = _ctx_r13_31;
        ctx.R4 = Memory.Read32(_ctx_r13_32, 0x47084708u);
        ctx.R5 = Memory.Read32(_ctx_r13_32 + 4u * 1u, 0x47084708u);
        ctx.R6 = Memory.Read32(_ctx_r13_32 + 4u * 2u, 0x47084708u);
        ctx.R7 = Memory.Read32(_ctx_r13_32 + 4u * 3u, 0x47084708u);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(_ctx_r13_32, 4);
        ctx.R13 = _ctx_r13_31 + 4u * 4u;
    }
    // pop		 r1
    {
        // Pops the saved R14 into R1. R13 is now back to its value on entry: 32 bytes were pushed
        // and 32 popped.
        uint _ctx_r13_31 = ctx.R13;
        uint _ctx_r13_32 = _ctx_r13_31;
        ctx.R1 = Memory.Read32(_ctx_r13_32, 0x0000u);
        ctx.R13 = _ctx_r13_31 + 4u * 1u;
    }
    // bx		 r1
    {
        // A target equal to the entry R14 (bit 0 ignored) simply returns. A target within
        // [0x80591E6, 0x805928E) raises JumpError, and any other target is handed to
        // Recomp.IndirectJump.
        uint _target = ctx.R1;
        Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1u) != 0);
        if ((_target & ~1u) == _jAddr) return;
        if ((_target & ~1u) >= 0x80591E6u && (_target & ~1u) < 0x805928Eu) {
            throw Recomp.JumpError("AbsorbMoveAction", 0x805928Cu, _target);
        }
        Recomp.IndirectJump(ctx, _target);
    }
    // .pool
}

/// <summary>
/// Takes two pointers in R0 and R1, kept in R4 and R6, and loads the words at offset 112 of each
/// into R7 and R5. If AbilityIsActive with 0x35 is non-zero for R6, or zero for R6 but non-zero for
/// R4, it shows the message from the word at 0x80FC8C0 and returns 0. Only when both calls return
/// zero does it take the swap path and return 1.
/// </summary>
public static void SkillSwapMoveAction(RecompContext ctx) {
    uint _jAddr = ctx.R14 & ~1u;
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 3, 1, 1);
    if (Scheduler.Cycles >= Scheduler.NextEvent) {
        Recomp.HandleEvents(ctx);
    }
    // push		 r4-7, r14
    {
        // The same 20-byte save of R4–R7 and R14 as in AbsorbMoveAction. Only R8 is saved
        // afterward, so the exit pops a single word back into R8.
        uint _ctx_r13_31 = ctx.R13;
        uint _ctx_r13_32 = _ctx_r13_31 - 4u * 5u;
        Memory.Write32(_ctx_r13_32, ctx.R4);
        Memory.Write32(_ctx_r13_32 + 4u * 1u, ctx.R5);
        Memory.Write32(_ctx_r13_32 + 4u * 2u, ctx.R6);
        Memory.Write32(_ctx_r13_32 + 4u * 3u, ctx.R7);
        Memory.Write32(_ctx_r13_32 + 4u * 4u, ctx.R14);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(_ctx_r13_32, 5);
        ctx.R13 = _ctx_r13_31 - 4u * 5u;
    }
    // mov		 r7, r8
    ctx.R7 = ctx.R8;
    // push		 r7
    {
        uint _ctx_r13_31 = ctx.R13;
        Memory.Write32(_ctx_r13_31 - 4u * 1u, ctx.R7);
        ctx.R13 = _ctx_r13_31 - 4u * 1u;
    }
    // mov		 r4, r0
    ctx.R4 = ctx.R0;
    // mov		 r6, r1
    ctx.R6 = ctx.R1;
    // ldr		 r7, [r4, #0x1c]
    ctx.R7 = Word(ctx.R4 + 112u, 0x1C301C30u);
    // ldr		 r5, [r6, #0x1c]
    ctx.R5 = Word(ctx.R6 + 112u, 0x21352135u);
    // add		 r0, r6, #0
    {
        // R7 and R5 were just loaded from offset 112 of the R0 and R1 structures. R0 = R6 is the
        // first argument of the first AbilityIsActive call.
        uint _x = ctx.R6;
        uint _y = 0u;
        uint _r = _x + _y;
        ctx.C = (_r) < (_x);
        ctx.V = (int)(((_x ^ _r) & (_y ^ _r))) < 0;
        ctx.R0 = _r;
    }
    // mov		 r1, #0x35
    {
        uint _val = 53u;
        ctx.N = (int)(_val) < 0;
        ctx.Z = (_val) == 0;
        ctx.R1 = _val;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x80592A7u;
    Funcs.AbilityIsActive(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80592A6u)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    // lsl		 r0, r0, #0x18
    ctx.R0 = (ctx.R0 << 24);
    // cmp		 r0, #0
    {
        // Only Z is computed, since bne reads only Z; it tests the low byte of the result.
        uint _lhs = ctx.R0;
        uint _rhs = 0u;
        uint _res = _lhs - _rhs;
        ctx.Z = (_res) == 0;
    }
    // bne		
    if (!ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        // add		 r0, r4, #0
        {
            uint _x = ctx.R4;
            uint _y = 0u;
            uint _r = _x + _y;
            ctx.C = (_r) < (_x);
            ctx.V = (int)(((_x ^ _r) & (_y ^ _r))) < 0;
            ctx.R0 = _r;
        }
        // mov		 r1, #0x35
        {
            uint _val = 53u;
            ctx.N = (int)(_val) < 0;
            ctx.Z = (_val) == 0;
            ctx.R1 = _val;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x80592B5u;
        Funcs.AbilityIsActive(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80592B4u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // lsl		 r0, r0, #0x18
        ctx.R0 = (ctx.R0 << 24);
        // cmp		 r0, #0
        {
            uint _lhs = ctx.R0;
            uint _rhs = 0u;
            uint _res = _lhs - _rhs;
            ctx.Z = (_res) == 0;
        }
        // beq		
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_80018F0_entry;
        }
    }
    // Message path, reached when either AbilityIsActive check above is non-zero.
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
    // ldr		 r0, =0x80fc8c0
    ctx.R0 = 0x80FC8C0u;
    // ldr		 r2, [r0]
    ctx.R2 = Word(ctx.R0, 0x1C311C31u);
    // mov		 r0, r4
    ctx.R0 = ctx.R4;
    // mov		 r1, r6
    {
        uint _x = ctx.R6;
        uint _y = 0u;
        uint _r = _x + _y;
        ctx.N = (int)(_r) < 0;
        ctx.Z = (_r) == 0;
        ctx.C = (_r) < (_x);
        ctx.V = (int)(((_x ^ _r) & (_y ^ _r))) < 0;
        ctx.R1 = _r;
    }
    // Message call with R0 = R4, R1 = R6 and R2 = the word loaded from 0x80FC8C0. Afterwards R0 =
    // 0 is the return value and the swap is skipped.
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x80592C7u;
    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80592C6u)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    // mov		 r0, #0
    {
        uint _val = 0u;
        ctx.N = (int)(_val) < 0;
        ctx.Z = (_val) == 0;
        ctx.R0 = _val;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto L_8001830_entry;
    // Swap path: exchanges the bytes at offsets 0x5E and 0x5F between the structure at R5 (from
    // R6) and the one at R7 (from R4). R8 and R2 hold R5's two bytes while R7's bytes are copied
    // into R5's, then they are written into R7's, so neither pair is lost. For example, R5 bytes
    // (2, 3) and R7 bytes (4, 5) end as (4, 5) and (2, 3). Then the byte at offset 12 of the
    // structure whose address is stored at 0x203B418 is set to 1.
    L_80018F0_entry:
    Scheduler.Cycles += 8 + CPUTiming.ROMFetch(13, 6, 8, 5, 4);
    // mov		 r0, #0x5e
    ctx.R0 = 94u;
    // add		 r0, r5
    ctx.R0 = ctx.R0 + ctx.R5;
    // mov		 r12, r0
    ctx.R12 = ctx.R0;
    // ldrb		 r3, [r0]
    ctx.R3 = Memory.Read8(ctx.R0, 0x1C291C29u);
    // mov		 r8, r3
    ctx.R8 = ctx.R3;
    // mov		 r1, r5
    ctx.R1 = ctx.R5;
    // add		 r1, #0x5f
    ctx.R1 = ctx.R1 + 95u;
    // ldrb		 r2, [r1]
    ctx.R2 = Memory.Read8(ctx.R1, 0x355E355Eu);
    // mov		 r5, r7
    ctx.R5 = ctx.R7;
    // add		 r5, #0x5e
    ctx.R5 = ctx.R5 + 94u;
    // ldrb		 r0, [r5]
    ctx.R0 = Memory.Read8(ctx.R5, 0x70187018u);
    // mov		 r3, r12
    ctx.R3 = ctx.R12;
    // strb		 r0, [r3]
    Memory.Write8(ctx.R3, (byte)ctx.R0);
    // mov		 r0, #0x5f
    ctx.R0 = 95u;
    // add		 r0, r7
    ctx.R0 = ctx.R0 + ctx.R7;
    // mov		 r12, r0
    ctx.R12 = ctx.R0;
    // ldrb		 r0, [r0]
    ctx.R0 = Memory.Read8(ctx.R0, 0x46434643u);
    // strb		 r0, [r1]
    Memory.Write8(ctx.R1, (byte)ctx.R0);
    // mov		 r3, r8
    ctx.R3 = ctx.R8;
    // strb		 r3, [r5]
    Memory.Write8(ctx.R5, (byte)ctx.R3);
    // mov		 r0, r12
    ctx.R0 = ctx.R12;
    // strb		 r2, [r0]
    Memory.Write8(ctx.R0, (byte)ctx.R2);
    // ldr		 r0, =0x203b418
    ctx.R0 = 0x203B418u;
    // ldr		 r0, [r0]
    ctx.R0 = Word(ctx.R0, 0x73057305u);
    // mov		 r5, #1
    ctx.R5 = 1u;
    // strb		 r5, [r0, #0xc]
    Memory.Write8(ctx.R0 + 12u, (byte)ctx.R5);
    // ldr		 r0, =0x80fc888
    ctx.R0 = 0x80FC888u;
    // ldr		 r2, [r0]
    ctx.R2 = Word(ctx.R0, 0x1C311C31u);
    // mov		 r0, r4
    ctx.R0 = ctx.R4;
    // mov		 r1, r6
    {
        uint _x = ctx.R6;
        uint _y = 0u;
        uint _r = _x + _y;
        ctx.N = (int)(_r) < 0;
        ctx.Z = (_r) == 0;
        ctx.C = (_r) < (_x);
        ctx.V = (int)(((_x ^ _r) & (_y ^ _r))) < 0;
        ctx.R1 = _r;
    }
    // Shows the message from the word at 0x80FC888 with R0 = R4 and R1 = R6. The byte update below
    // stores R5, which was set to 1 before this call.
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8059311u;
    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8059310u)) return;
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
    // mov		 r1, r7
    ctx.R1 = ctx.R7;
    // add		 r1, #0xfb
    ctx.R1 = ctx.R1 + 251u;
    // ldrb		 r0, [r1]
    ctx.R0 = Memory.Read8(ctx.R1, 0xD100D100u);
    // cmp		 r0, #0
    {
        uint _lhs = ctx.R0;
        uint _rhs = 0u;
        uint _res = _lhs - _rhs;
        ctx.Z = (_res) == 0;
    }
    // The byte 251 bytes into the R7 structure is set to R5 only when it is zero, the same rule as
    // in AbsorbMoveAction.
    if (!ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
        // strb		 r5, [r1]
        Memory.Write8(ctx.R1, (byte)ctx.R5);
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
    // mov		 r0, r4
    ctx.R0 = ctx.R4;
    // add		 r1, r4, #0
    {
        uint _x = ctx.R4;
        uint _y = 0u;
        uint _r = _x + _y;
        ctx.N = (int)(_r) < 0;
        ctx.Z = (_r) == 0;
        ctx.C = (_r) < (_x);
        ctx.V = (int)(((_x ^ _r) & (_y ^ _r))) < 0;
        ctx.R1 = _r;
    }
    // EndAbilityImmuneStatus is called twice: first with (R4, R4), then with (R4, R6).
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8059325u;
    Funcs.EndAbilityImmuneStatus(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8059324u)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
    // mov		 r0, r4
    ctx.R0 = ctx.R4;
    // mov		 r1, r6
    {
        uint _x = ctx.R6;
        uint _y = 0u;
        uint _r = _x + _y;
        ctx.N = (int)(_r) < 0;
        ctx.Z = (_r) == 0;
        ctx.C = (_r) < (_x);
        ctx.V = (int)(((_x ^ _r) & (_y ^ _r))) < 0;
        ctx.R1 = _r;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x805932Du;
    Funcs.EndAbilityImmuneStatus(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805932Cu)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    // mov		 r0, #1
    {
        // Return value 1 for the swap path, which falls into the shared exit; the message path
        // reaches the same exit by goto with R0 = 0.
        uint _val = 1u;
        ctx.N = (int)(_val) < 0;
        ctx.Z = (_val) == 0;
        ctx.R0 = _val;
    }
    L_8001830_entry:
    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
    // pop		 r3
    {
        // Pops the R8 copy saved after the first push. R0 is not touched, so the return value
        // survives.
        uint _ctx_r13_31 = ctx.R13;
        uint _ctx_r13_32 = _ctx_r13_31;
        ctx.R3 = Memory.Read32(_ctx_r13_32, 0xBCF0BCF0u);
        ctx.R13 = _ctx_r13_31 + 4u * 1u;
    }
    // mov		 r8, r3
    ctx.R8 = ctx.R3;
    // pop		 r4-7
    {
        uint _ctx_r13_31 = ctx.R13;
        uint _ctx_r13_32 = _ctx_r13_31;
        ctx.R4 = Memory.Read32(_ctx_r13_32, 0x47084708u);
        ctx.R5 = Memory.Read32(_ctx_r13_32 + 4u * 1u, 0x47084708u);
        ctx.R6 = Memory.Read32(_ctx_r13_32 + 4u * 2u, 0x47084708u);
        ctx.R7 = Memory.Read32(_ctx_r13_32 + 4u * 3u, 0x47084708u);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(_ctx_r13_32, 4);
        ctx.R13 = _ctx_r13_31 + 4u * 4u;
    }
    // pop		 r1
    {
        uint _ctx_r13_31 = ctx.R13;
        uint _ctx_r13_32 = _ctx_r13_31;
        ctx.R1 = Memory.Read32(_ctx_r13_32, 0xB418B418u);
        ctx.R13 = _ctx_r13_31 + 4u * 1u;
    }
    // bx		 r1
    {
        // Same return logic as AbsorbMoveAction, except that targets in [0x8059292, 0x8059340)
        // raise JumpError.
        uint _target = ctx.R1;
        Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1u) != 0);
        if ((_target & ~1u) == _jAddr) return;
        if ((_target & ~1u) >= 0x8059292u && (_target & ~1u) < 0x8059340u) {
            throw Recomp.JumpError("SkillSwapMoveAction", 0x8059336u, _target);
        }
        Recomp.IndirectJump(ctx, _target);
    }
    // .pool
}
}
}
