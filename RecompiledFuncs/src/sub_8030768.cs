/*
 * Handles one input step for the menu whose block pointer is stored at 33796896 and returns a
 * result code in R0. When the low byte of the argument is zero, it calls sub_8013660 on block + 36
 * and returns 0. Otherwise the value from GetKeyPress on block + 36 is mapped: 1 plays sound 0 and
 * returns 3, 2 plays sound 1 and returns 2, and 4 plays sound 4 and returns 4. Any other value
 * goes to MenuCursorUpdate; a zero low byte from it returns 0, otherwise sub_80308A0 and
 * sub_803092C run and 1 is returned. All paths meet at one pop-and-return epilogue.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_8030768(RecompContext ctx)
        {
            // Masked incoming return address, compared in the epilogue to decide how to return.
            uint _185 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Only the return address is saved, because R4–R8 are never written in this routine.
            uint _186 = ctx.R13;
            Memory.Write32(_186 - 4, ctx.R14);
            ctx.R13 = _186 - 4u;
            // Only the low byte of the argument is kept. Only Z is computed because the branch
            // reads nothing else.
            ctx.R0 = ctx.R0 << 24;
            uint _187 = ctx.R0;
            ctx.Z = _187 == 0;
            uint _188;
            uint _189;
            uint _190;
            uint _191;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto LOC_80307CE;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            // The block pointer is reloaded from its fixed word on every path; no register keeps
            // it across calls.
            ctx.R0 = 33796896u;
            ctx.R0 = Loads.Word(ctx.R0, 4158846946u);
            _188 = ctx.R0;
            _189 = 36;
            _190 = _188 + _189;
            ctx.N = (int)_190 < 0;
            ctx.Z = _190 == 0;
            ctx.C = _190 < _188;
            ctx.V = (((_188 ^ _190) & (_189 ^ _190)) >> 31 != 0);
            ctx.R0 = _190;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134416251;
            Funcs.sub_8013660(ctx);
            {
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134416250)) {
                    return;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // The zero-argument path returns 0 after sub_8013660.
            _191 = 0;
            ctx.N = (int)_191 < 0;
            ctx.Z = _191 == 0;
            ctx.R0 = _191;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto LOC_8030858;
        // A nonzero argument lands here to read a key code from block + 36.
        LOC_80307CE:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            ctx.R0 = 33796896u;
            ctx.R0 = Loads.Word(ctx.R0, 4158846946u);
            uint _192 = ctx.R0;
            uint _193 = 36;
            uint _194 = _192 + _193;
            ctx.N = (int)_194 < 0;
            ctx.Z = _194 == 0;
            ctx.C = _194 < _192;
            ctx.V = (((_192 ^ _194) & (_193 ^ _194)) >> 31 != 0);
            ctx.R0 = _194;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134416271;
            Funcs.GetKeyPress(ctx);
            {
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134416270)) {
                    return;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // The first compare is with 2, and equality jumps to the code after this if/else that
            // returns 2.
            uint _195 = ctx.R0;
            uint _196 = 2;
            uint _197 = _195 - _196;
            ctx.Z = _197 == 0;
            ctx.C = _195 >= _196;
            ctx.V = (((_195 ^ _196) & (_195 ^ _197)) >> 31 != 0);
            uint _198;
            uint _199;
            uint _200;
            uint _201;
            uint _202;
            uint _203;
            uint _204;
            uint _205;
            uint _206;
            uint _207;
            uint _208;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // The value is compared with 2 again for a signed greater-than test. Values above
                // 2 go on to the check for 4; values below go to the check for 1. For example, 3
                // takes the first way, fails the test for 4 and reaches the cursor update.
                _198 = ctx.R0;
                _199 = 2;
                _200 = _198 - _199;
                ctx.N = (int)_200 < 0;
                ctx.Z = _200 == 0;
                ctx.V = (((_198 ^ _199) & (_198 ^ _200)) >> 31 != 0);
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Below 2, only exactly 1 goes to LOC_8030814. 0, or a value that is negative
                    // as a signed number, goes to the cursor update.
                    _201 = ctx.R0;
                    _202 = 1;
                    _203 = _201 - _202;
                    ctx.Z = _203 == 0;
                    ctx.C = _201 >= _202;
                    ctx.V = (((_201 ^ _202) & (_201 ^ _203)) >> 31 != 0);
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto LOC_8030874;
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto LOC_8030814;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Above 2, anything other than 4 falls through to the cursor update.
                _204 = ctx.R0;
                _205 = 4;
                _206 = _204 - _205;
                ctx.Z = _206 == 0;
                ctx.C = _204 >= _205;
                ctx.V = (((_204 ^ _205) & (_204 ^ _206)) >> 31 != 0);
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto LOC_8030874;
                }
                // A key code of 4 plays sound 4 and returns 4.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                _207 = 4;
                ctx.N = (int)_207 < 0;
                ctx.Z = _207 == 0;
                ctx.R0 = _207;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134416299;
                Funcs.PlayMenuSoundEffect(ctx);
                {
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134416298)) {
                        return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                _208 = 4;
                ctx.N = (int)_208 < 0;
                ctx.Z = _208 == 0;
                ctx.R0 = _208;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto LOC_8030858;
            }
            // A key code of 2 plays sound 1 and returns 2.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint _209 = 1;
            ctx.N = (int)_209 < 0;
            ctx.Z = _209 == 0;
            ctx.R0 = _209;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134416309;
            Funcs.PlayMenuSoundEffect(ctx);
            {
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134416308)) {
                    return;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint _210 = 2;
            ctx.N = (int)_210 < 0;
            ctx.Z = _210 == 0;
            ctx.R0 = _210;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto LOC_8030858;
        // A key code of 1 plays sound 0 and returns 3.
        LOC_8030814:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint _211 = 0;
            ctx.N = (int)_211 < 0;
            ctx.Z = _211 == 0;
            ctx.R0 = _211;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134416319;
            Funcs.PlayMenuSoundEffect(ctx);
            {
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134416318)) {
                    return;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint _212 = 3;
            ctx.N = (int)_212 < 0;
            ctx.Z = _212 == 0;
            ctx.R0 = _212;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto LOC_8030858;
        // MenuCursorUpdate receives block + 36 and R1 = 1. The add sets only C and V; N and Z come
        // from the following move of 1.
        LOC_8030874:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            ctx.R0 = 33796896u;
            ctx.R0 = Loads.Word(ctx.R0, 553722113u);
            uint _213 = ctx.R0;
            uint _214 = 36;
            uint _215 = _213 + _214;
            ctx.C = _215 < _213;
            ctx.V = (((_213 ^ _215) & (_214 ^ _215)) >> 31 != 0);
            ctx.R0 = _215;
            uint _216 = 1;
            ctx.N = (int)_216 < 0;
            ctx.Z = _216 == 0;
            ctx.R1 = _216;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134416335;
            Funcs.MenuCursorUpdate(ctx);
            {
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134416334)) {
                    return;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // A zero low byte from MenuCursorUpdate returns 0 and skips the two follow-up calls.
            ctx.R0 = ctx.R0 << 24;
            uint _217 = ctx.R0;
            uint _218 = 0;
            uint _219 = _217 - _218;
            ctx.N = (int)_219 < 0;
            ctx.Z = _219 == 0;
            ctx.C = _217 >= _218;
            ctx.V = (((_217 ^ _218) & (_217 ^ _219)) >> 31 != 0);
            uint _220;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                _220 = 0;
                ctx.N = (int)_220 < 0;
                ctx.Z = _220 == 0;
                ctx.R0 = _220;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto LOC_8030858;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134416353;
            Funcs.sub_80308A0(ctx);
            {
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134416352)) {
                    return;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134416357;
            Funcs.sub_803092C(ctx);
            {
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134416356)) {
                    return;
                }
            }
            // Returns 1 after sub_80308A0 and sub_803092C have run.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint _221 = 1;
            ctx.N = (int)_221 < 0;
            ctx.Z = _221 == 0;
            ctx.R0 = _221;
        LOC_8030858:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // Pop the return address into R1 and return with the same match check as sub_80306A8.
            // This function's 128-byte range is the one that raises JumpError.
            uint _222 = ctx.R13;
            uint _223 = _222;
            ctx.R1 = Memory.Read32(_223, 0u);
            ctx.R13 = _222 + 4u;
            var addr0 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(addr0, (addr0 & 1) != 0);
            if ((addr0 & ~1u) != _185) {
                if ((addr0 & ~1u) - 134416234u < 128u) {
                    throw Recomp.JumpError("sub_8030768", 134416360u, addr0);
                }
                Recomp.IndirectJump(ctx, addr0);
            }
        }
    }
}
