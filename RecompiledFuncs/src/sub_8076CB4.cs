/*
 * Changes per-entity status data that each entity reaches through the word at its offset 0x70,
 * called the info block below. PetrifiedStatusTarget takes a user in R0 and a target in R1. If the
 * target passes EntityIsValid and SafeguardIsActive returns a zero low byte, it calls sub_8041C08.
 * It calls sub_8076CB4 when the target's byte at info+0xB0 is 3 or 4, sets that byte to 6 with a
 * turn count (or only calls the message routine if it was already 6), and clears fields in other
 * entities that point at the target. sub_8076CB4 walks a 20-slot entity-pointer table and, in
 * every valid entity whose info+0x9C word equals R0, zeroes that word. Both functions save R4–R7
 * and R14 on the emulated stack, charge cycles to Scheduler.Cycles, and return at once if a callee
 * leaves an unwind that TryResumeAt rejects.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes a value in R0 and scans table slots 0 through 19. For every valid entity whose
        /// word at info+0x9C equals that value, it zeroes that word and resets a 3 or 4 in the byte
        /// at info+0xB0 to 0. UpdateStatusIconFlags runs for every valid entity, matched or not.
        /// R0–R3 are used as scratch, and R4–R7 are restored before returning.
        /// </summary>
        public static void sub_8076CB4(RecompContext ctx)
        {
            // exit point for missing target
            uint missing = ctx.R14 & ~1u;
            // Charges the fetch cost of the entry instructions, then lets pending scheduler events
            // run before any memory is touched, once the cycle count has reached NextEvent.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4–R7 and the return address R14 as five words below the current stack
            // pointer, lowest address first, in the order the epilogue pops them. The cost of the
            // burst is reduced by the value from SequentialSaving.
            uint _bh = ctx.R13;
            uint _bj = _bh - 20U;
            Memory.Write32(_bj, ctx.R4);
            Memory.Write32(_bj + 4U, ctx.R5);
            Memory.Write32(_bj + 8U, ctx.R6);
            Memory.Write32(_bj + 12U, ctx.R7);
            Memory.Write32(_bj + 16U, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_bj, 5);
            ctx.R13 = _bh - 20U;
            // R7 keeps the value to match for the whole scan, R5 is the slot index starting at 0,
            // and R6 stays 0 so it can be stored as the cleared value.
            ctx.R7 = ctx.R0;
            ctx.R5 = 0U;
            ctx.R6 = 0U;
            while (true)
            {
                // The event deadline is checked again on each pass, so a scan cannot run past
                // NextEvent by more than one iteration.
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // Slot address = (word at 0x203B418) + 0x135CC + index*4; for index 5 that is base
                // + 0x135E0. The word there is the entity pointer, which R4 keeps across the
                // calls.
                ctx.R0 = 0x203B418U;
                ctx.R0 = Loads.Word(ctx.R0, 0x4A124A12U);
                ctx.R1 = ctx.R5 << 2;
                ctx.R2 = 0x135CCU;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R4 = Loads.Word(ctx.R0, 0xF7C6F7CEU);
                // Moving R4 into R0 by adding zero also sets N, Z, C and V as the emulated
                // instruction does; with zero added, C and V always come out false.
                uint _bm = ctx.R4;
                uint _bn = 0U;
                uint _bp = _bm + _bn;
                ctx.N = (int)_bp < 0;
                ctx.Z = _bp == 0U;
                ctx.C = _bp < _bm;
                ctx.V = (int)((_bm ^ _bp) & (_bn ^ _bp)) < 0;
                ctx.R0 = _bp;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the resume address with bit 0 set. After the call, the function returns
                // at once if an unwind is under way and TryResumeAt does not accept 0x8076CD0.
                ctx.R14 = 0x8076CD1U;
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8076CD0U))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the result counts: after the left shift by 24, Z is true
                // exactly when that byte is zero. For example, 0x00000100 gives Z and the slot is
                // skipped as invalid.
                ctx.R0 = ctx.R0 << 24;
                uint _bq = ctx.R0;
                ctx.Z = _bq == 0U;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                    // R1 is the entity's info pointer (the word at +0x70), and R2 is the address
                    // of its word at +0x9C, which is compared with the value saved in R7.
                    ctx.R1 = Loads.Word(ctx.R4 + 0x70U, 0x329C329CU);
                    ctx.R2 = ctx.R1;
                    ctx.R2 = ctx.R2 + 0x9CU;
                    ctx.R0 = Loads.Word(ctx.R2, 0xD108D108U);
                    uint _bs = ctx.R0 - ctx.R7;
                    ctx.Z = _bs == 0U;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                        // Reads byte b at info+0xB0 and computes (b - 3) & 0xFF. C set with Z
                        // clear means unsigned higher than 1, which skips the write. So only b = 3
                        // (giving 0) or b = 4 (giving 1) is cleared, while b = 2 wraps to 0xFF and
                        // is left as it is.
                        ctx.R1 = ctx.R1 + 0xB0U;
                        ctx.R0 = Memory.Read8(ctx.R1, 0x6000600U);
                        ctx.R0 = ctx.R0 - 3U;
                        ctx.R0 = ctx.R0 << 24;
                        ctx.R0 = ctx.R0 >> 24;
                        uint _bt = ctx.R0;
                        uint _bu = 1U;
                        uint _bv = _bt - _bu;
                        ctx.Z = _bv == 0U;
                        ctx.C = _bt >= _bu;
                        if (ctx.C && !ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                            Memory.Write8(ctx.R1, (byte)(ctx.R6));
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                        // The +0x9C word is zeroed for every match, whatever the byte at +0xB0
                        // held.
                        Memory.Write32(ctx.R2, ctx.R6);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Reached for every valid slot, matched or not, so UpdateStatusIconFlags gets
                    // the entity pointer in R0 after any clearing above.
                    uint _bw = ctx.R4;
                    uint _bx = 0U;
                    uint _by = _bw + _bx;
                    ctx.N = (int)_by < 0;
                    ctx.Z = _by == 0U;
                    ctx.C = _by < _bw;
                    ctx.V = (int)((_bw ^ _by) & (_bx ^ _by)) < 0;
                    ctx.R0 = _by;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8076CFBU;
                    Funcs.UpdateStatusIconFlags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8076CFAU))
                    {
                        return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The break test is signed greater-than (Z clear and N equal to V). With R5 = 19
                // the compare sets Z and the loop goes on; with R5 = 20 it ends. So slots 0
                // through 19 are visited, twenty in all.
                ctx.R5 = ctx.R5 + 1U;
                uint _bz = ctx.R5;
                uint _ca = 19U;
                uint _cb = _bz - _ca;
                ctx.N = (int)_cb < 0;
                ctx.Z = _cb == 0U;
                ctx.C = _bz >= _ca;
                ctx.V = (int)((_bz ^ _ca) & (_bz ^ _cb)) < 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Pops R4–R7 from the four lowest saved words, then pops the saved R14 into R0 as the
            // return target.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint _cc = ctx.R13;
            uint _cd = _cc;
            ctx.R4 = Memory.Read32(_cd, 0x47004700U);
            ctx.R5 = Memory.Read32(_cd + 4, 0x47004700U);
            ctx.R6 = Memory.Read32(_cd + 8, 0x47004700U);
            ctx.R7 = Memory.Read32(_cd + 12, 0x47004700U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_cd, 4);
            ctx.R13 = _cc + 16U;
            uint _ce = ctx.R13;
            uint _cf = _ce;
            ctx.R0 = Memory.Read32(_cf, 0U);
            ctx.R13 = _ce + 4;
            uint _cg = ctx.R0;
            // A return target equal to the entry R14 simply returns to the C# caller. Any other
            // target inside this function's own range, 0x8076CB6 to 0x8076D0F, raises JumpError,
            // and anything else goes to IndirectJump. Addresses below the start wrap high under
            // unsigned subtraction: 0x8076CB4 - 0x8076CB6 is 0xFFFFFFFE, so it is not in range.
            Scheduler.Cycles += CPUTiming.JumpCycles(_cg, (_cg & 1) != 0);
            if ((_cg & ~1u) != missing)
            {
                if ((_cg & ~1u) - 0x8076CB6U < 90U)
                {
                    throw Recomp.JumpError("sub_8076CB4", 0x8076D04U, _cg);
                }
                Recomp.IndirectJump(ctx, _cg);
            }
        }

        /// <summary>
        /// Takes a user entity in R0, kept in R7, and a target entity in R1, kept in R6. No status
        /// data is touched unless the target is valid and SafeguardIsActive(user, target, 1)
        /// returns a zero low byte.
        /// </summary>
        public static void PetrifiedStatusTarget(RecompContext ctx)
        {
            // exit point for missing target
            uint missing = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Uses the same five-word frame as sub_8076CB4. R7 and R6 must hold the arguments
            // before the calls below overwrite R0 and R1.
            uint _ch = ctx.R13;
            uint _ci = _ch - 20U;
            Memory.Write32(_ci, ctx.R4);
            Memory.Write32(_ci + 4U, ctx.R5);
            Memory.Write32(_ci + 8U, ctx.R6);
            Memory.Write32(_ci + 12U, ctx.R7);
            Memory.Write32(_ci + 16U, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_ci, 5);
            ctx.R13 = _ch - 20U;
            ctx.R7 = ctx.R0;
            ctx.R6 = ctx.R1;
            uint _cj = ctx.R6;
            uint _ck = 0U;
            uint _cl = _cj + _ck;
            ctx.N = (int)_cl < 0;
            ctx.Z = _cl == 0U;
            ctx.C = _cl < _cj;
            ctx.V = (int)((_cj ^ _cl) & (_ck ^ _cl)) < 0;
            ctx.R0 = _cl;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8076D1DU;
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8076D1CU))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Comparing with 0 after the shift always leaves C set and V clear. Only Z drives the
            // branch, and it is true when the low byte returned by EntityIsValid is 0.
            ctx.R0 = ctx.R0 << 24;
            uint _cm = ctx.R0;
            uint _cn = 0U;
            uint _co = _cm - _cn;
            ctx.N = (int)_co < 0;
            ctx.Z = _co == 0U;
            ctx.C = _cm >= _cn;
            ctx.V = (int)((_cm ^ _cn) & (_cm ^ _co)) < 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // Sets up the arguments for SafeguardIsActive: R0 = user, R1 = target, R2 = 1. A
                // nonzero low byte in its result jumps straight to the epilogue, so sub_8041C08
                // and everything after it are skipped.
                ctx.R0 = ctx.R7;
                uint _cp = ctx.R6;
                uint _cq = 0U;
                uint _cr = _cp + _cq;
                ctx.C = _cr < _cp;
                ctx.V = (int)((_cp ^ _cr) & (_cq ^ _cr)) < 0;
                ctx.R1 = _cr;
                uint _cs = 1U;
                ctx.N = (int)_cs < 0;
                ctx.Z = _cs == 0U;
                ctx.R2 = _cs;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8076D2DU;
                Funcs.SafeguardIsActive(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8076D2CU))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint _ct = ctx.R0;
                uint _cu = 0U;
                uint _cv = _ct - _cu;
                ctx.N = (int)_cv < 0;
                ctx.Z = _cv == 0U;
                ctx.C = _ct >= _cu;
                ctx.V = (int)((_ct ^ _cu) & (_ct ^ _cv)) < 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // sub_8041C08 receives the target in R0 and runs before any status byte is
                    // read.
                    uint _cw = ctx.R6;
                    uint _cx = 0U;
                    uint _cy = _cw + _cx;
                    ctx.N = (int)_cy < 0;
                    ctx.Z = _cy == 0U;
                    ctx.C = _cy < _cw;
                    ctx.V = (int)((_cw ^ _cy) & (_cx ^ _cy)) < 0;
                    ctx.R0 = _cy;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8076D39U;
                    Funcs.sub_8041C08(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8076D38U))
                    {
                        return;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 0, 2);
                    // R4 becomes the target's info pointer and R5 becomes info+0xB0; both are kept
                    // for the rest of the function. A byte of 3 or 4 there, found by the same (b -
                    // 3) & 0xFF <= 1 test as in sub_8076CB4, calls sub_8076CB4 with the word at
                    // info+0x9C. This test has to run before the byte is set to 6 below.
                    ctx.R4 = Loads.Word(ctx.R6 + 0x70U, 0x35B035B0U);
                    ctx.R5 = ctx.R4;
                    ctx.R5 = ctx.R5 + 0xB0U;
                    ctx.R0 = Memory.Read8(ctx.R5, 0x6000600U);
                    ctx.R0 = ctx.R0 - 3U;
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R0 = ctx.R0 >> 24;
                    uint _cz = ctx.R0;
                    uint _da = 1U;
                    uint _db = _cz - _da;
                    ctx.Z = _db == 0U;
                    ctx.C = _cz >= _da;
                    if (ctx.C && !ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 2, 0, 1);
                        ctx.R0 = ctx.R4;
                        uint _dc = ctx.R0;
                        uint _dd = 0x9CU;
                        uint _de = _dc + _dd;
                        ctx.N = (int)_de < 0;
                        ctx.Z = _de == 0U;
                        ctx.C = _de < _dc;
                        ctx.V = (int)((_dc ^ _de) & (_dd ^ _de)) < 0;
                        ctx.R0 = _de;
                        ctx.R0 = Loads.Word(ctx.R0, 0xFFB0FFB0U);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8076D55U;
                        Funcs.sub_8076CB4(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8076D54U))
                        {
                            return;
                        }
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    // Calls SubstitutePlaceholderStringTags with R0 = 0x202DF98, R1 = target and
                    // R2 = 0, ahead of either TryDisplayDungeonLoggableMessage3_Async call.
                    ctx.R0 = 0x202DF98U;
                    uint _df = ctx.R6;
                    uint _dg = 0U;
                    uint _dh = _df + _dg;
                    ctx.C = _dh < _df;
                    ctx.V = (int)((_df ^ _dh) & (_dg ^ _dh)) < 0;
                    ctx.R1 = _dh;
                    uint _di = 0U;
                    ctx.N = (int)_di < 0;
                    ctx.Z = _di == 0U;
                    ctx.R2 = _di;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8076D5FU;
                    Funcs.SubstitutePlaceholderStringTags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8076D5EU))
                    {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // The byte at info+0xB0 is read again after the calls above. If it already
                    // holds 6, the only call made is TryDisplayDungeonLoggableMessage3_Async with
                    // the word at 0x80FB7DC in R2, and no turn count is set.
                    ctx.R0 = Memory.Read8(ctx.R5, 0xD023D023U);
                    uint _dj = ctx.R0 - 6U;
                    ctx.Z = _dj == 0U;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        ctx.R0 = 0x80FB7DCU;
                        ctx.R2 = Loads.Word(ctx.R0, 0x1C311C31U);
                        ctx.R0 = ctx.R7;
                        uint _ds = ctx.R6;
                        uint _dt = 0U;
                        uint _du = _ds + _dt;
                        ctx.N = (int)_du < 0;
                        ctx.Z = _du == 0U;
                        ctx.C = _du < _ds;
                        ctx.V = (int)((_ds ^ _du) & (_dt ^ _du)) < 0;
                        ctx.R1 = _du;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8076DB9U;
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8076DB8U))
                        {
                            return;
                        }
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 1, 0);
                        // Otherwise the byte becomes 6, and the byte at info+7 chooses R1 for
                        // CalculateStatusTurns: 0x80F4EC0 when it is zero, 0x80F4EBC when it is
                        // not. R0 is the target and R2 is 1.
                        ctx.R0 = 6U;
                        Memory.Write8(ctx.R5, (byte)(ctx.R0));
                        ctx.R0 = Memory.Read8(ctx.R4 + 0x7U, 0xD006D006U);
                        uint _dk = ctx.R0;
                        ctx.Z = _dk == 0U;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                            ctx.R1 = 0x80F4EC0U;
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                            ctx.R1 = 0x80F4EBCU;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        uint _dl = ctx.R6;
                        uint _dm = 0U;
                        uint _dn = _dl + _dm;
                        ctx.C = _dn < _dl;
                        ctx.V = (int)((_dl ^ _dn) & (_dm ^ _dn)) < 0;
                        ctx.R0 = _dn;
                        uint _do = 1U;
                        ctx.N = (int)_do < 0;
                        ctx.Z = _do == 0U;
                        ctx.R2 = _do;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8076D87U;
                        Funcs.CalculateStatusTurns(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8076D86U))
                        {
                            return;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(9, 3, 2, 2, 0);
                        // Stores the result + 1 as a byte at info+0xB8 and zeroes info+0xB9. A
                        // result of 3 stores 4, while 255 wraps to 0 in the byte. The message call
                        // then gets the word at 0x80FB7BC in R2, the user in R0 and the target in
                        // R1.
                        ctx.R0 = ctx.R0 + 1U;
                        ctx.R1 = ctx.R4;
                        ctx.R1 = ctx.R1 + 0xB8U;
                        Memory.Write8(ctx.R1, (byte)(ctx.R0));
                        ctx.R1 = ctx.R4;
                        ctx.R1 = ctx.R1 + 0xB9U;
                        ctx.R0 = 0U;
                        Memory.Write8(ctx.R1, (byte)(ctx.R0));
                        ctx.R0 = 0x80FB7BCU;
                        ctx.R2 = Loads.Word(ctx.R0, 0x1C311C31U);
                        ctx.R0 = ctx.R7;
                        uint _dp = ctx.R6;
                        uint _dq = 0U;
                        uint _dr = _dp + _dq;
                        ctx.N = (int)_dr < 0;
                        ctx.Z = _dr == 0U;
                        ctx.C = _dr < _dp;
                        ctx.V = (int)((_dp ^ _dr) & (_dq ^ _dr)) < 0;
                        ctx.R1 = _dr;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8076DA3U;
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8076DA2U))
                        {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // A nonzero byte at info+6 runs a second scan over four slots starting at
                    // table offset 0x1357C. A zero byte goes straight to UpdateStatusIconFlags.
                    ctx.R0 = Memory.Read8(ctx.R4 + 0x6U, 0xD024D024U);
                    uint _dv = ctx.R0;
                    ctx.Z = _dv == 0U;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // From here on R7 no longer holds the user; it is the zero written into
                        // matched fields, and R5 is the slot index.
                        ctx.R5 = 0U;
                        ctx.R7 = 0U;
                        while (true)
                        {
                            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                            {
                                Recomp.HandleEvents(ctx);
                            }
                            // Slot address = (word at 0x203B418) + 0x1357C + index*4; index 3
                            // gives base + 0x13588.
                            ctx.R0 = 0x203B418U;
                            ctx.R0 = Loads.Word(ctx.R0, 0x4A144A14U);
                            ctx.R1 = ctx.R5 << 2;
                            ctx.R2 = 0x1357CU;
                            ctx.R0 = ctx.R0 + ctx.R2;
                            ctx.R0 = ctx.R0 + ctx.R1;
                            ctx.R4 = Loads.Word(ctx.R0, 0xF7C6F7CEU);
                            uint _dw = ctx.R4;
                            uint _dx = 0U;
                            uint _dy = _dw + _dx;
                            ctx.N = (int)_dy < 0;
                            ctx.Z = _dy == 0U;
                            ctx.C = _dy < _dw;
                            ctx.V = (int)((_dw ^ _dy) & (_dx ^ _dy)) < 0;
                            ctx.R0 = _dy;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8076DD7U;
                            Funcs.EntityIsValid(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8076DD6U))
                            {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            uint _dz = ctx.R0;
                            ctx.Z = _dz == 0U;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                                // A valid entity matches only when the byte at info+0x78 is 1 and
                                // the word at info+0x80 equals the target pointer in R6. On a
                                // match the byte at +0x78 is set to 6, and the word at +0x80, the
                                // halfword at +0x7C and the byte at +0x7A are cleared. R0 steps
                                // down 2 from +0x7C to reach +0x7A.
                                ctx.R1 = Loads.Word(ctx.R4 + 0x70U, 0x33783378U);
                                ctx.R3 = ctx.R1;
                                ctx.R3 = ctx.R3 + 0x78U;
                                ctx.R0 = Memory.Read8(ctx.R3, 0xD10CD10CU);
                                uint _ea = ctx.R0 - 1U;
                                ctx.Z = _ea == 0U;
                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                    ctx.R2 = ctx.R1;
                                    ctx.R2 = ctx.R2 + 0x80U;
                                    ctx.R0 = Loads.Word(ctx.R2, 0xD107D107U);
                                    uint _eb = ctx.R0 - ctx.R6;
                                    ctx.Z = _eb == 0U;
                                    if (!ctx.Z)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 3, 2, 1, 0);
                                        ctx.R0 = 6U;
                                        Memory.Write8(ctx.R3, (byte)(ctx.R0));
                                        Memory.Write32(ctx.R2, ctx.R7);
                                        ctx.R0 = ctx.R1;
                                        ctx.R0 = ctx.R0 + 0x7CU;
                                        Memory.Write16(ctx.R0, (ushort)(ctx.R7));
                                        ctx.R0 = ctx.R0 - 2U;
                                        Memory.Write8(ctx.R0, (byte)(ctx.R7));
                                    }
                                }
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // Uses the same signed greater-than break as the first scan, but
                            // against 3, so indices 0 through 3 (four slots) are visited. C is not
                            // updated here.
                            ctx.R5 = ctx.R5 + 1U;
                            uint _ec = ctx.R5;
                            uint _ed = 3U;
                            uint _ee = _ec - _ed;
                            ctx.N = (int)_ee < 0;
                            ctx.Z = _ee == 0U;
                            ctx.V = (int)((_ec ^ _ed) & (_ec ^ _ee)) < 0;
                            if (!ctx.Z && ctx.N == ctx.V)
                            {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Every path that gets past the SafeguardIsActive check reaches this point, so
                    // UpdateStatusIconFlags runs with the target in R0 after its status data is
                    // handled.
                    uint _ef = ctx.R6;
                    uint _eg = 0U;
                    uint _eh = _ef + _eg;
                    ctx.N = (int)_eh < 0;
                    ctx.Z = _eh == 0U;
                    ctx.C = _eh < _ef;
                    ctx.V = (int)((_ef ^ _eh) & (_eg ^ _eh)) < 0;
                    ctx.R0 = _eh;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8076E0FU;
                    Funcs.UpdateStatusIconFlags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8076E0EU))
                    {
                        return;
                    }
                }
            }
            // Restores R4–R7, then pops the saved R14 into R0 as the return target, in the same
            // way as the epilogue of sub_8076CB4.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint _ei = ctx.R13;
            uint _ej = _ei;
            ctx.R4 = Memory.Read32(_ej, 0x47004700U);
            ctx.R5 = Memory.Read32(_ej + 4, 0x47004700U);
            ctx.R6 = Memory.Read32(_ej + 8, 0x47004700U);
            ctx.R7 = Memory.Read32(_ej + 12, 0x47004700U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_ej, 4);
            ctx.R13 = _ei + 16U;
            uint _ek = ctx.R13;
            uint _el = _ek;
            ctx.R0 = Memory.Read32(_el, 0xB7DCB7DCU);
            ctx.R13 = _ek + 4;
            uint _em = ctx.R0;
            // The range check covers 0x8076D12 to 0x8076E1F, 270 bytes. A changed return target
            // inside it throws JumpError with 0x8076E12, any other changed target goes through
            // IndirectJump, and an unchanged entry R14 returns normally.
            Scheduler.Cycles += CPUTiming.JumpCycles(_em, (_em & 1) != 0);
            if ((_em & ~1u) != missing)
            {
                if ((_em & ~1u) - 0x8076D12U < 270U)
                {
                    throw Recomp.JumpError("PetrifiedStatusTarget", 0x8076E12U, _em);
                }
                Recomp.IndirectJump(ctx, _em);
            }
        }
    }
}
