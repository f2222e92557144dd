/*
 * Three routines that work on a shared RecompContext register set and memory, adding timing costs
 * to Scheduler.Cycles as they go. sub_808875C takes the cutscene leader and two entities looked up
 * by behavior, then makes a chain of helper calls. It chooses one of two branches on the low byte
 * that sub_8086AE4 returns, passes two halfwords read through the leader value to sub_8085860, and
 * copies two monster names into buffers. HandleGroudonBossFaint tests two byte arguments and, for
 * one combination, sets a flag and writes a byte through a stored pointer, while sub_8088848 only
 * forwards to sub_8086854. Each routine pushes R14 at entry and pops it into R0 at exit. After
 * every call, each one returns early if an unwind is in progress and cannot resume at that call's
 * return point.
 */
using LibRecomp;
using System.Runtime.CompilerServices;
using AGBModern;

namespace RecompiledFuncs;

public unsafe static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// R4, R5 and R7 hold helper results across later calls, since this routine saves them at
        /// entry and restores them before leaving.
        /// </summary>
        public static void sub_808875C(RecompContext ctx) {
            // Bit 0 is cleared so the exit can compare the popped link against it; for example,
            // 0x08001235 becomes 0x08001234.
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            // Pending scheduler events are serviced only here at entry, not between the calls
            // below.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            // R4–R7 and R14 go to ascending slots from sp-20 to sp-4, the layout the four-word
            // restore and the R0 pop at the end read back.
            Memory.Write32(sp-20, ctx.R4);
            Memory.Write32(sp-16, ctx.R5);
            Memory.Write32(sp-12, ctx.R6);
            Memory.Write32(sp-8, ctx.R7);
            Memory.Write32(sp-4, ctx.R14);
            // The five stores are charged as one sequential burst by subtracting the saving that
            // SequentialSaving reports.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp-20, 5);
            // The stack drops 20 bytes for the saved registers, then 4 more for a local word at
            // [sp] that later becomes LevelUpTarget's fifth argument.
            ctx.R13 -= 0x14;
            ctx.R13 -= 0x4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the address just past the call with bit 0 set; the resume check below uses
            // the same address with bit 0 cleared.
            ctx.R14 = 0x8088765;
            RecompiledFuncs.Funcs.CutsceneGetLeader(ctx);
            // If an unwind cannot resume here, the routine returns at once and leaves the stack
            // and saved registers as they are.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8088764)) return;
            // Adding zero copies the leader value into R7; C and V always end false because adding
            // zero can neither carry nor overflow.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            { uint _r0 = ctx.R0, _r1 = 0x0, _res = (uint)(_r0 + _r1); ctx.C = _res < _r0; ctx.V = (int)((_r0 ^ _res) & (_r1 ^ _res)) < 0; ctx.R7 = _res; }
            { uint _r0 = 0xa, _res = _r0; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.R0 = _res; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808876d;
            RecompiledFuncs.Funcs.GetEntityFromMonsterBehavior(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808876c)) return;
            // R4 receives the entity found for behavior value 0xA, and the next lookup uses 0xE.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            { uint _r0 = ctx.R0, _r1 = 0x0, _res = (uint)(_r0 + _r1); ctx.C = _res < _r0; ctx.V = (int)((_r0 ^ _res) & (_r1 ^ _res)) < 0; ctx.R4 = _res; }
            { uint _r0 = 0xe, _res = _r0; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.R0 = _res; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8088775;
            RecompiledFuncs.Funcs.GetEntityFromMonsterBehavior(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8088774)) return;
            // R5 receives the second lookup's result, and R0 still holds the same value when
            // sub_80867F4 is called.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            { uint _r0 = ctx.R0, _r1 = 0x0, _res = (uint)(_r0 + _r1); ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _res < _r0; ctx.V = (int)((_r0 ^ _res) & (_r1 ^ _res)) < 0; ctx.R5 = _res; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808877b;
            RecompiledFuncs.Funcs.sub_80867F4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808877a)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808877f;
            RecompiledFuncs.Funcs.sub_80854D4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808877e)) return;
            // sub_80854D4 gets whatever registers sub_80867F4 left, and sub_8085930 then gets R0 =
            // 4.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            { uint _res = 0x4; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.R0 = _res; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8088785;
            RecompiledFuncs.Funcs.sub_8085930(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8088784)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // The constant 0x8086a3d is the only argument set for sub_80855E4.
            ctx.R0 = 0x8086a3d;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808878b;
            RecompiledFuncs.Funcs.sub_80855E4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808878a)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
            // R6 = 0x87 << 2 = 0x21C (540), kept in R6 so that both HandleFaint_Async calls pass
            // the same second argument.
            ctx.R6 = 0x87u << 2;
            ctx.R0 = ctx.R4;
            { uint _r0 = ctx.R6, _r1 = 0x0, _res = (uint)(_r0 + _r1); ctx.C = _res < _r0; ctx.V = (int)((_r0 ^ _res) & (_r1 ^ _res)) < 0; ctx.R1 = _res; }
            { uint _res = 0x0; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.R2 = _res; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8088799;
            // This call receives R4, 0x21C and 0.
            RecompiledFuncs.Funcs.HandleFaint_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8088798)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x19b;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808879f;
            // sub_8086AE4 receives 0x19b, the same constant later passed to the first
            // CopyMonsterNameToBuffer call.
            RecompiledFuncs.Funcs.sub_8086AE4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808879e)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Shifting left and then right by 24 keeps only the low byte, so 0x12345600 gives 0
            // and 0x000001FF gives 0xFF. A zero byte sets Z and takes the first branch.
            ctx.R0 = ctx.R0 << 24;
            ctx.R1 = ctx.R0 >> 24;
            uint _tmp2811 = ctx.R1;
            { uint _res = _tmp2811; ctx.Z = _res == 0; }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 1, 2);
                ctx.R0 = 0x80f57d2;
                ctx.R3 = 0x0;
                // R2 is a sign-extended halfword read from 0x80f57d2, and the extra number given
                // to Loads is passed on unchanged.
                ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 472390696u);
                // R1 is zero on this path, so [sp] holds 0 as the fifth argument, after R0 = R5,
                // R1 = R5, R2 = the halfword and R3 = 0.
                AGBModern.Memory.Write32(ctx.R13, ctx.R1);
                ctx.R0 = ctx.R5;
                { uint _r0 = ctx.R5, _r1 = 0x0, _res = (uint)(_r0 + _r1); ctx.C = _res < _r0; ctx.V = (int)((_r0 ^ _res) & (_r1 ^ _res)) < 0; ctx.R1 = _res; }
                { uint _res = 0x0; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.R3 = _res; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80887cf;
                RecompiledFuncs.Funcs.LevelUpTarget(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80887ce)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                { uint _r0 = ctx.R5, _r1 = 0x0, _res = (uint)(_r0 + _r1); ctx.C = _res < _r0; ctx.V = (int)((_r0 ^ _res) & (_r1 ^ _res)) < 0; ctx.R0 = _res; }
                { uint _res = 0x0; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.R1 = _res; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80887d7;
                // R5 is passed with direction argument 0.
                RecompiledFuncs.Funcs.SetFacingDirection(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80887d6)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                { uint _r0 = ctx.R5, _r1 = 0x0, _res = (uint)(_r0 + _r1); ctx.C = _res < _r0; ctx.V = (int)((_r0 ^ _res) & (_r1 ^ _res)) < 0; ctx.R0 = _res; }
                ctx.R1 = /*0xf:p=movs r1, #15*/ 15u;
                { uint _res = 0x0; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.R2 = _res; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80887e1;
                // sub_80861D4 receives R5, 15 and 0.
                RecompiledFuncs.Funcs.sub_80861D4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80887e0)) return;
            }
            else {
                // On the non-zero path, HandleFaint_Async runs on R5 instead of R4, with the same
                // 0x21C and 0.
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R5;
                { uint _r0 = ctx.R6, _r1 = 0x0, _res = (uint)(_r0 + _r1); ctx.C = _res < _r0; ctx.V = (int)((_r0 ^ _res) & (_r1 ^ _res)) < 0; ctx.R1 = _res; }
                { uint _res = 0x0; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.R2 = _res; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80887b1;
                RecompiledFuncs.Funcs.HandleFaint_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80887b0)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Both branches join here. R0 and R1 take sign-extended halfwords at offsets 4 and 6
            // from the leader value in R7, and R1 is then reduced by 3, so 10 becomes 7 and 1
            // becomes -2 (0xFFFFFFFE).
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
            ctx.R1 = 0x4;
            ctx.R0 = // ldrsh r0, [r7, r1]
            Loads.SignedHalfword(ctx.R7 + ctx.R1, 1589206713u);
            ctx.R2 = 0x6;
            ctx.R1 = // ldrsh r1, [r7, r2]
            Loads.SignedHalfword(ctx.R7 + ctx.R2, 4160616445u);
            { uint _r0 = ctx.R1, _r1 = 0x3, _res = (uint)(_r0 - _r1); ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _r0 >= _r1; ctx.V = (int)((_r0 ^ _r1) & (_r0 ^ _res)) < 0; ctx.R1 = _res; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80887ef;
            RecompiledFuncs.Funcs.sub_8085860(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80887ee)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 1, 1, 1);
            // R4 keeps 0x202e038 across the call so that the second copy can target 0x50 bytes
            // further on, at 0x202e088.
            ctx.R4 = 0x202e038;
            ctx.R1 = 0x19b;
            { uint _r0 = ctx.R4, _r1 = 0x0, _res = (uint)(_r0 + _r1); ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _res < _r0; ctx.V = (int)((_r0 ^ _res) & (_r1 ^ _res)) < 0; ctx.R0 = _res; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80887f9;
            // The first copy gets (0x202e038, 0x19b) and the second gets (0x202e088, 0x41).
            RecompiledFuncs.Funcs.CopyMonsterNameToBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80887f8)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R4 = ctx.R4 + /*0x50*/ 80u;
            { uint _r0 = ctx.R4, _r1 = 0x0, _res = (uint)(_r0 + _r1); ctx.C = _res < _r0; ctx.V = (int)((_r0 ^ _res) & (_r1 ^ _res)) < 0; ctx.R0 = _res; }
            { uint _res = 0x41; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.R1 = _res; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8088803;
            RecompiledFuncs.Funcs.CopyMonsterNameToBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8088802)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // This releases the local word, so R13 then points at the saved R4 for the four-word
            // restore.
            ctx.R13 = ctx.R13 + /*0x4*/ 4u;
            uint _tmp2821 = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(_tmp2821 + /*0x0*/ 0u, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(_tmp2821 + /*0x4*/ 4u, 1191200512u);
            ctx.R6 = AGBModern.Memory.Read32(_tmp2821 + /*0x8*/ 8u, 1191200512u);
            ctx.R7 = AGBModern.Memory.Read32(_tmp2821 + /*0xc*/ 12u, 1191200512u);
            // The four loads are charged as a sequential burst, mirroring the push at entry.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_tmp2821, 4);
            ctx.R13 = ctx.R13 + /*0x10*/ 16u;
            uint _tmp2822 = ctx.R13;
            // The saved R14 is popped into R0, which overwrites any helper result, so this routine
            // gives the caller nothing in R0.
            ctx.R0 = AGBModern.Memory.Read32(_tmp2822 + /*0x0*/ 0u, 0u);
            ctx.R13 = ctx.R13 + /*0x4*/ 4u;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // A target equal to the caller's link returns through plain C# return. A target inside
            // this routine's own span, 0x808875e–0x8088817, throws JumpError, and any other target
            // goes through IndirectJump.
            if ((target & ~1u) != returnAddress) {
                if ((target & ~1u) >= 0x808875eu && (target & ~1u) <= 0x8088817u) {
                    throw Recomp.JumpError("sub_808875C", 0x8088808u, target);
                }
                else {
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }

        /// <summary>
        /// Only the low bytes of R0 and R1 are used as arguments.
        /// </summary>
        public static void HandleGroudonBossFaint(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(8, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            Memory.Write32(sp-4, ctx.R14);
            ctx.R13 -= 0x4;
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            // R1 becomes (R1 + 0xEE) & 0xFF by adding in the top byte and shifting down, so 0x12
            // gives 0, 0x14 gives 2 and 0x11 gives 0xFF.
            ctx.R1 = ctx.R1 << 24;
            ctx.R2 = /*0xee:p=mov r2, 0xee*/ 0xeeu;
            ctx.R2 = ctx.R2 << 24;
            ctx.R1 = ctx.R1 + ctx.R2;
            ctx.R1 = ctx.R1 >> 24;
            uint _val123 = ctx.R1;
            { uint _r0 = _val123, _r1 = 0x2, _res = (uint)(_r0 - _r1); ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _r0 >= _r1; ctx.V = (int)((_r0 ^ _r1) & (_r0 ^ _res)) < 0; }
            // C set with Z clear means an unsigned result above 2, and the flag work is then
            // skipped; only R1 low bytes 0x12, 0x13 and 0x14 continue.
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint _val124 = ctx.R0;
                { uint _r0 = _val124, _r1 = 0xe, _res = (uint)(_r0 - _r1); ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _r0 >= _r1; ctx.V = (int)((_r0 ^ _r1) & (_r0 ^ _res)) < 0; }
                // Among those, the flag work runs only when R0's low byte is 0xE.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    { uint _res = 0xc; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.R0 = _res; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8088837;
                    // SetTempCutsceneFlag receives 0xC.
                    RecompiledFuncs.Funcs.SetTempCutsceneFlag(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8088836)) return;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 1, 1, 1);
                    ctx.R0 = 0x203b418;
                    // This reads a pointer word stored at 0x203b418 and writes byte 1 at offset 2
                    // of the block it points to.
                    ctx.R1 = Loads.Word(ctx.R0, 1887989896u);
                    { uint _res = 0x1; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.R0 = _res; }
                    AGBModern.Memory.Write8(ctx.R1 + 0x2, (byte)ctx.R0);
                }
            }
            // All three paths join here, and the pop into R0 replaces any value set above.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint _tmp2823 = ctx.R13;
            ctx.R0 = AGBModern.Memory.Read32(_tmp2823 + /*0x0*/ 0u, 0u);
            ctx.R13 = ctx.R13 + /*0x4*/ 4u;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // The exit follows the same rule as sub_808875C, with this routine's span being
            // 0x808881a–0x8088847.
            if ((target & ~1u) != returnAddress) {
                if ((target & ~1u) >= 0x808881au && (target & ~1u) <= 0x8088847u) {
                    throw Recomp.JumpError("HandleGroudonBossFaint", 0x8088840u, target);
                }
                else {
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }

        /// <summary>
        /// R0–R3 pass to sub_8086854 unchanged; only R14 is saved and rewritten for the call.
        /// </summary>
        public static void sub_8088848(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            Memory.Write32(sp-4, ctx.R14);
            ctx.R13 -= 0x4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808884f;
            RecompiledFuncs.Funcs.sub_8086854(ctx);
            // If resuming fails, the pushed link stays on the stack and R13 stays 4 bytes lower.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808884e)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint _tmp2824 = ctx.R13;
            // The pop replaces whatever sub_8086854 left in R0.
            ctx.R0 = AGBModern.Memory.Read32(_tmp2824 + /*0x0*/ 0u, 0u);
            ctx.R13 = ctx.R13 + /*0x4*/ 4u;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // The exit follows the same rule as above, with this routine's span being
            // 0x808884a–0x8088851.
            if ((target & ~1u) != returnAddress) {
                if ((target & ~1u) >= 0x808884au && (target & ~1u) <= 0x8088851u) {
                    throw Recomp.JumpError("sub_8088848", 0x8088850u, target);
                }
                else {
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
