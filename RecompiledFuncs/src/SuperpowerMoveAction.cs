/*
 * Four move-effect routines run on a shared RecompContext register file using ARM calling
 * conventions: arguments arrive in R0–R3 and on the emulated stack, R4–R7 are saved on entry and
 * restored before return, and the result goes back in R0. Three of them call HandleDamagingMove
 * and, only when it returns nonzero, go on to sub_805727C and then, if that result's low byte is
 * nonzero, to a stat or status helper. SpitUpMoveAction instead uses a stored byte to choose
 * between HandleDamagingMove and a message routine. Every step adds its cost to Scheduler.Cycles,
 * and each call is followed by an unwinding check that can abandon the routine early. Each routine
 * leaves through an address popped from the emulated stack, and it jumps elsewhere when that
 * address differs from the caller's link register.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Returns 1 in R0 when HandleDamagingMove reported nonzero and 0 otherwise; the stat drops
        /// run only on the nonzero path, and only if sub_805727C's low byte is also nonzero.
        /// </summary>
        public static void SuperpowerMoveAction(RecompContext ctx) {
            // Bit 0 of the return address is cleared so it can be compared with the popped return
            // address in the epilogue, which is masked the same way.
            uint jumpback = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 2, 2, 0, 0);
            // Pending scheduler events are serviced only here at entry, not between the later
            // steps.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            // Pushes R4–R7 and the link register as a 20-byte block, lowest register at the lowest
            // address; this is the layout the epilogue reads back.
            sp -= 20;
            Memory.Write32 (sp, ctx.R4);
            Memory.Write32 (sp + 4, ctx.R5);
            Memory.Write32 (sp + 8, ctx.R6);
            Memory.Write32 (sp + 12, ctx.R7);
            Memory.Write32 (sp + 16, ctx.R14);
            // The cycle count is reduced after the five stores, crediting the sequential-access
            // saving of a multi-register store.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 5);
            ctx.R13 = sp;
            // Eight more bytes hold the two stack arguments for the stat helpers below; the first
            // slot also carries HandleDamagingMove's stack argument.
            ctx.R13 -= 8;
            ctx.R6 = ctx.R0;
            // R7 holds the result and starts at 0; because it is a saved register, it survives the
            // calls.
            ctx.R7 = 0;
            ctx.R4 = 128;
            // R4 becomes 128 << 1 = 256, which goes to HandleDamagingMove in R3.
            ctx.R4 <<= 1;
            // The caller's R3 is stored in the stack slot as HandleDamagingMove's fifth argument
            // before R3 is overwritten. The block after it copies 256 into R3 by adding zero,
            // which sets N and Z and always leaves C and V false.
            Memory.Write32(ctx.R13, ctx.R3);
            { uint _t0 = ctx.R4; uint _t1 = 0; uint _t2 = _t0 + _t1; ctx.N = (int)_t2 < 0; ctx.Z = _t2 == 0; ctx.C = _t2 < _t0; ctx.V = (int)((_t0 ^ _t2) & (_t1 ^ _t2)) < 0; ctx.R3 = _t2; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the address after the call with bit 0 set, which is the return address
            // HandleDamagingMove sees.
            ctx.R14 = (uint)0x0805A59D;
            HandleDamagingMove(ctx);
            // If the call leaves the context unwinding and TryResumeAt does not accept the
            // matching even address, the routine returns at once without restoring R4–R7 or the
            // stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805A59C)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint t8 = ctx.R0;
            // A zero result from HandleDamagingMove skips all follow-up effects and leaves R7 at
            // 0.
            ctx.Z = t8 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // R7 is set to 1 before sub_805727C is called, so the routine reports 1 even when
                // the later check skips the stat drops.
                ctx.R7 = 1;
                // sub_805727C receives the first argument in both R0 and R1, with R2 = 0.
                ctx.R0 = ctx.R6;
                { uint _t0 = ctx.R6; uint _t1 = 0; uint _t2 = _t0 + _t1; ctx.C = _t2 < _t0; ctx.V = (int)((_t0 ^ _t2) & (_t1 ^ _t2)) < 0; ctx.R1 = _t2; }
                { uint _t2 = 0; ctx.N = (int)_t2 < 0; ctx.Z = _t2 == 0; ctx.R2 = _t2; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)0x0805A5AD;
                sub_805727C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805A5AC)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of sub_805727C's result counts, because shifting left by 24
                // drops the upper bytes: a result of 0x100 tests as zero and 0x1 tests as nonzero.
                ctx.R0 <<= 24;
                { uint _t2 = ctx.R0; ctx.Z = _t2 == 0; }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 2, 2, 1);
                    ctx.R0 = 0x08106A4C;
                    // R5 gets a word read from a fixed address and serves as the third argument of
                    // both stat helpers; as a saved register it stays valid across the first call.
                    ctx.R5 = Loads.Word(ctx.R0, 0x94009400);
                    // R4 = 0 supplies both zero stack arguments.
                    ctx.R4 = 0;
                    Memory.Write32(ctx.R13, ctx.R4);
                    Memory.Write32(ctx.R13 + 4, ctx.R4);
                    ctx.R0 = ctx.R6;
                    ctx.R1 = ctx.R6;
                    { uint _t0 = ctx.R5; uint _t1 = 0; uint _t2 = _t0 + _t1; ctx.C = _t2 < _t0; ctx.V = (int)((_t0 ^ _t2) & (_t1 ^ _t2)) < 0; ctx.R2 = _t2; }
                    { uint _t2 = 1; ctx.N = (int)_t2 < 0; ctx.Z = _t2 == 0; ctx.R3 = _t2; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)0x0805A5C9;
                    LowerOffensiveStat(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805A5C8)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 1, 0);
                    // Both stack slots are rewritten before the second call because the first
                    // callee may have changed them; R4 still holds 0 because it is callee-saved.
                    Memory.Write32(ctx.R13, ctx.R4);
                    Memory.Write32(ctx.R13 + 4, ctx.R4);
                    ctx.R0 = ctx.R6;
                    ctx.R1 = ctx.R6;
                    { uint _t0 = ctx.R5; uint _t1 = 0; uint _t2 = _t0 + _t1; ctx.C = _t2 < _t0; ctx.V = (int)((_t0 ^ _t2) & (_t1 ^ _t2)) < 0; ctx.R2 = _t2; }
                    { uint _t2 = 1; ctx.N = (int)_t2 < 0; ctx.Z = _t2 == 0; ctx.R3 = _t2; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)0x0805A5D9;
                    LowerDefensiveStat(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805A5D8)) return;
                }
            }
            // The block below copies R7 into R0 by adding zero, so the return value also sets N
            // and Z.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            { uint _t0 = ctx.R7; uint _t1 = 0; uint _t2 = _t0 + _t1; ctx.N = (int)_t2 < 0; ctx.Z = _t2 == 0; ctx.C = _t2 < _t0; ctx.V = (int)((_t0 ^ _t2) & (_t1 ^ _t2)) < 0; ctx.R0 = _t2; }
            // Releases the 8-byte argument area so that R13 points back at the saved R4–R7.
            ctx.R13 += 8;
            uint sp_22 = ctx.R13;
            uint addr = sp_22;
            ctx.R4 = Memory.Read32 (addr, 0x47084708);
            ctx.R5 = Memory.Read32 (addr + 4, 0x47084708);
            ctx.R6 = Memory.Read32 (addr + 8, 0x47084708);
            ctx.R7 = Memory.Read32 (addr + 12, 0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);
            ctx.R13 = sp_22 + 16;
            uint sp_23 = ctx.R13;
            addr = sp_23;
            // The saved link register is popped into R1 and used as the return target.
            ctx.R1 = Memory.Read32 (addr, 0);
            ctx.R13 = sp_23 + 4;
            uint t62 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(t62, (t62 & 1) != 0);
            // When the popped address matches the entry link register, the C# method simply
            // returns to its caller; otherwise control has to move to another routine.
            if ((t62 & ~(uint)1) != jumpback) {
                // The unsigned subtraction lets one comparison check both bounds, because targets
                // below 0x0805A58A wrap to huge values and fail it. Only targets from 0x0805A58A
                // up to 0x0805A5E7, the span holding this routine's resume addresses, throw.
                if ((t62 & ~(uint)1) - 0x0805A58A < 0x5E) throw Recomp.JumpError("SuperpowerMoveAction", 0x0805A5E0, t62);
                Recomp.IndirectJump(ctx, t62);
            }
        }
        /// <summary>
        /// Returns 1 in R0 when HandleDamagingMove reported nonzero and 0 otherwise. On the success
        /// path it may also raise a defensive stat and set a flag byte.
        /// </summary>
        public static void SteelWingMoveAction(RecompContext ctx) {
            uint jumpback = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 2, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            sp -= 20;
            Memory.Write32 (sp, ctx.R4);
            Memory.Write32 (sp + 4, ctx.R5);
            Memory.Write32 (sp + 8, ctx.R6);
            Memory.Write32 (sp + 12, ctx.R7);
            Memory.Write32 (sp + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 5);
            ctx.R13 = sp;
            // Only 4 extra bytes are reserved, for HandleDamagingMove's single stack argument.
            ctx.R13 -= 4;
            ctx.R5 = ctx.R0;
            // The caller's R3 is kept in R7 to become BoostDefensiveStat's third argument later.
            ctx.R7 = ctx.R3;
            // R13 + 24 skips the new 4-byte slot and the 20-byte pushed block, reaching the
            // caller's first stack argument. That value is forwarded to HandleDamagingMove through
            // the new slot.
            ctx.R0 = Loads.Word(ctx.R13 + 24, 0x23802380);
            ctx.R6 = 0;
            ctx.R3 = 128;
            ctx.R3 <<= 1;
            Memory.Write32(ctx.R13, ctx.R0);
            { uint _t0 = ctx.R5; uint _t1 = 0; uint _t2 = _t0 + _t1; ctx.N = (int)_t2 < 0; ctx.Z = _t2 == 0; ctx.C = _t2 < _t0; ctx.V = (int)((_t0 ^ _t2) & (_t1 ^ _t2)) < 0; ctx.R0 = _t2; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)0x0805A601;
            HandleDamagingMove(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805A600)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint t9 = ctx.R0;
            ctx.Z = t9 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                // R6 is the result, and from here on it is 1.
                ctx.R6 = 1;
                // R2 gets a sign-extended halfword from a fixed address (the base 0x080F4DD2 plus
                // R1 = 0) as sub_805727C's third argument, with the first argument passed in both
                // R0 and R1.
                ctx.R0 = 0x080F4DD2;
                ctx.R1 = 0;
                { uint _t6 = ctx.R0 + ctx.R1; ctx.R2 = Loads.SignedHalfword(_t6, 0x1C291C29); }
                ctx.R0 = ctx.R5;
                { uint _t0 = ctx.R5; uint _t1 = 0; uint _t2 = _t0 + _t1; ctx.N = (int)_t2 < 0; ctx.Z = _t2 == 0; ctx.C = _t2 < _t0; ctx.V = (int)((_t0 ^ _t2) & (_t1 ^ _t2)) < 0; ctx.R1 = _t2; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)0x0805A615;
                sub_805727C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805A614)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 <<= 24;
                { uint _t2 = ctx.R0; ctx.Z = _t2 == 0; }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                    // R4 is loaded from offset 112 of the structure in R5 before the call, so as a
                    // saved register it still holds that pointer afterward.
                    ctx.R4 = Loads.Word(ctx.R5 + 112, 0x1C291C29);
                    ctx.R0 = ctx.R5;
                    // BoostDefensiveStat receives the first argument twice, then the caller's
                    // original R3 from R7, then 1.
                    ctx.R1 = ctx.R5;
                    { uint _t0 = ctx.R7; uint _t1 = 0; uint _t2 = _t0 + _t1; ctx.C = _t2 < _t0; ctx.V = (int)((_t0 ^ _t2) & (_t1 ^ _t2)) < 0; ctx.R2 = _t2; }
                    { uint _t2 = 1; ctx.N = (int)_t2 < 0; ctx.Z = _t2 == 0; ctx.R3 = _t2; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)0x0805A629;
                    BoostDefensiveStat(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805A628)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    // 0xFB is 251, so the flag byte sits 251 bytes past the loaded pointer.
                    ctx.R4 += 0xFB;
                    ctx.R0 = Memory.Read8 (ctx.R4, 0xD100D100);
                    uint t54 = ctx.R0;
                    ctx.Z = t54 == 0;
                    // The byte is written only when it is zero, and R6 is 1 on this path, so a
                    // zero becomes 1 and an existing nonzero value is kept.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                        Memory.Write8 (ctx.R4, (byte)ctx.R6);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            // The block below returns the result from R6 in R0.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            { uint _t0 = ctx.R6; uint _t1 = 0; uint _t2 = _t0 + _t1; ctx.N = (int)_t2 < 0; ctx.Z = _t2 == 0; ctx.C = _t2 < _t0; ctx.V = (int)((_t0 ^ _t2) & (_t1 ^ _t2)) < 0; ctx.R0 = _t2; }
            ctx.R13 += 4;
            uint sp_21 = ctx.R13;
            uint addr = sp_21;
            ctx.R4 = Memory.Read32 (addr, 0x47084708);
            ctx.R5 = Memory.Read32 (addr + 4, 0x47084708);
            ctx.R6 = Memory.Read32 (addr + 8, 0x47084708);
            ctx.R7 = Memory.Read32 (addr + 12, 0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);
            ctx.R13 = sp_21 + 16;
            uint sp_28 = ctx.R13;
            addr = sp_28;
            ctx.R1 = Memory.Read32 (addr, 0x4DD24DD2);
            ctx.R13 = sp_28 + 4;
            uint t65 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(t65, (t65 & 1) != 0);
            if ((t65 & ~(uint)1) != jumpback) {
                // As in SuperpowerMoveAction, one unsigned comparison covers both bounds; targets
                // from 0x0805A5EA up to 0x0805A63F throw.
                if ((t65 & ~(uint)1) - 0x0805A5EA < 0x56) throw Recomp.JumpError("SteelWingMoveAction", 0x0805A63A, t65);
                Recomp.IndirectJump(ctx, t65);
            }
        }
        /// <summary>
        /// Always returns 1 in R0. A stored byte decides between a damaging call scaled by that
        /// byte and a message call.
        /// </summary>
        public static void SpitUpMoveAction(RecompContext ctx) {
            uint jumpback = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 3, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            sp -= 16;
            Memory.Write32 (sp, ctx.R4);
            Memory.Write32 (sp + 4, ctx.R5);
            Memory.Write32 (sp + 8, ctx.R6);
            Memory.Write32 (sp + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
            ctx.R13 = sp;
            // These 4 bytes hold HandleDamagingMove's stack argument on the damaging path.
            ctx.R13 -= 4;
            ctx.R5 = ctx.R0;
            ctx.R6 = ctx.R1;
            // The caller's R3 is parked in R1 so it can still be stored as the stack argument
            // after R3 is reused.
            ctx.R1 = ctx.R3;
            ctx.R0 = Loads.Word(ctx.R5 + 112, 0x005B005B);
            ctx.R3 = 137;
            ctx.R3 <<= 1;
            // R4 = the pointer at offset 112 of the R5 structure plus 137 << 1 = 274. This is the
            // address of the byte that selects the path, and R4 survives the call as a saved
            // register.
            ctx.R4 = ctx.R0 + ctx.R3;
            ctx.R0 = Memory.Read8 (ctx.R4, 0xD009D009);
            uint t56 = ctx.R0;
            ctx.Z = t56 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                ctx.R3 = ctx.R0;
                // R3 = byte << 8, so a stored 1 passes 256 as HandleDamagingMove's fourth
                // argument, the same value the other routines pass, and a stored 3 passes 768.
                ctx.R3 <<= 8;
                // The caller's R3 becomes HandleDamagingMove's stack argument, and R2 passes
                // through unchanged.
                Memory.Write32(ctx.R13, ctx.R1);
                ctx.R0 = ctx.R5;
                { uint _t0 = ctx.R6; uint _t1 = 0; uint _t2 = _t0 + _t1; ctx.N = (int)_t2 < 0; ctx.Z = _t2 == 0; ctx.C = _t2 < _t0; ctx.V = (int)((_t0 ^ _t2) & (_t1 ^ _t2)) < 0; ctx.R1 = _t2; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)0x0805A667;
                HandleDamagingMove(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805A666)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                ctx.R0 = 0;
                // The byte is cleared after the damaging call, so a later run of this routine
                // reads zero and takes the message path unless the byte has been set again.
                Memory.Write8 (ctx.R4, (byte)ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                // With a zero byte no damage call is made; a word from a fixed address becomes R2
                // for the message routine, alongside the first two arguments.
                ctx.R0 = 0x080FCA3C;
                ctx.R2 = Loads.Word(ctx.R0, 0x1C311C31);
                ctx.R0 = ctx.R5;
                { uint _t0 = ctx.R6; uint _t1 = 0; uint _t2 = _t0 + _t1; ctx.N = (int)_t2 < 0; ctx.Z = _t2 == 0; ctx.C = _t2 < _t0; ctx.V = (int)((_t0 ^ _t2) & (_t1 ^ _t2)) < 0; ctx.R1 = _t2; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)0x0805A679;
                TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805A678)) return;
            }
            // The return value is the constant 1 on both paths.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            { uint _t2 = 1; ctx.N = (int)_t2 < 0; ctx.Z = _t2 == 0; ctx.R0 = _t2; }
            ctx.R13 += 4;
            uint sp_19 = ctx.R13;
            uint addr = sp_19;
            ctx.R4 = Memory.Read32 (addr, 0x47084708);
            ctx.R5 = Memory.Read32 (addr + 4, 0x47084708);
            ctx.R6 = Memory.Read32 (addr + 8, 0x47084708);
            // Only three registers were pushed here, so the saving is credited for three loads.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
            ctx.R13 = sp_19 + 12;
            uint sp_20 = ctx.R13;
            addr = sp_20;
            ctx.R1 = Memory.Read32 (addr, 0);
            ctx.R13 = sp_20 + 4;
            uint t60 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(t60, (t60 & 1) != 0);
            if ((t60 & ~(uint)1) != jumpback) {
                // Targets from 0x0805A642 up to 0x0805A687 throw; addresses below the start wrap
                // around and fall through to IndirectJump.
                if ((t60 & ~(uint)1) - 0x0805A642 < 0x46) throw Recomp.JumpError("SpitUpMoveAction", 0x0805A680, t60);
                Recomp.IndirectJump(ctx, t60);
            }
        }
        /// <summary>
        /// Has the same shape as SuperpowerMoveAction, but sub_805727C and ConfuseStatusTarget
        /// receive R0 and R1 as the caller passed them (kept in R5 and R6), with R2 = 0. A nonzero
        /// low byte leads to a single ConfuseStatusTarget call.
        /// </summary>
        public static void DynamicPunchMoveAction(RecompContext ctx) {
            uint jumpback = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            sp -= 20;
            Memory.Write32 (sp, ctx.R4);
            Memory.Write32 (sp + 4, ctx.R5);
            Memory.Write32 (sp + 8, ctx.R6);
            Memory.Write32 (sp + 12, ctx.R7);
            Memory.Write32 (sp + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 5);
            ctx.R13 = sp;
            ctx.R13 -= 4;
            ctx.R5 = ctx.R0;
            ctx.R6 = ctx.R1;
            ctx.R7 = 0;
            ctx.R4 = 128;
            ctx.R4 <<= 1;
            // The caller's R3 becomes HandleDamagingMove's stack argument, and R3 is then set to
            // 256.
            Memory.Write32(ctx.R13, ctx.R3);
            { uint _t0 = ctx.R4; uint _t1 = 0; uint _t2 = _t0 + _t1; ctx.N = (int)_t2 < 0; ctx.Z = _t2 == 0; ctx.C = _t2 < _t0; ctx.V = (int)((_t0 ^ _t2) & (_t1 ^ _t2)) < 0; ctx.R3 = _t2; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)0x0805A69F;
            HandleDamagingMove(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805A69E)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint t13 = ctx.R0;
            ctx.Z = t13 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // R7 = 1 marks success before the follow-up calls, whatever they return.
                ctx.R7 = 1;
                ctx.R0 = ctx.R5;
                { uint _t0 = ctx.R6; uint _t1 = 0; uint _t2 = _t0 + _t1; ctx.C = _t2 < _t0; ctx.V = (int)((_t0 ^ _t2) & (_t1 ^ _t2)) < 0; ctx.R1 = _t2; }
                { uint _t2 = 0; ctx.N = (int)_t2 < 0; ctx.Z = _t2 == 0; ctx.R2 = _t2; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)0x0805A6AF;
                sub_805727C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805A6AE)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Keeps only the low byte of sub_805727C's result for the zero test.
                ctx.R0 <<= 24;
                { uint _t2 = ctx.R0; ctx.Z = _t2 == 0; }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5;
                    { uint _t0 = ctx.R6; uint _t1 = 0; uint _t2 = _t0 + _t1; ctx.C = _t2 < _t0; ctx.V = (int)((_t0 ^ _t2) & (_t1 ^ _t2)) < 0; ctx.R1 = _t2; }
                    { uint _t2 = 0; ctx.N = (int)_t2 < 0; ctx.Z = _t2 == 0; ctx.R2 = _t2; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)0x0805A6BF;
                    ConfuseStatusTarget(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805A6BE)) return;
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            { uint _t0 = ctx.R7; uint _t1 = 0; uint _t2 = _t0 + _t1; ctx.N = (int)_t2 < 0; ctx.Z = _t2 == 0; ctx.C = _t2 < _t0; ctx.V = (int)((_t0 ^ _t2) & (_t1 ^ _t2)) < 0; ctx.R0 = _t2; }
            ctx.R13 += 4;
            uint sp_17 = ctx.R13;
            uint addr = sp_17;
            ctx.R4 = Memory.Read32 (addr, 0x47084708);
            ctx.R5 = Memory.Read32 (addr + 4, 0x47084708);
            ctx.R6 = Memory.Read32 (addr + 8, 0x47084708);
            ctx.R7 = Memory.Read32 (addr + 12, 0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);
            ctx.R13 = sp_17 + 16;
            uint sp_18 = ctx.R13;
            addr = sp_18;
            ctx.R1 = Memory.Read32 (addr, 0xB5F0B5F0);
            ctx.R13 = sp_18 + 4;
            uint t56 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(t56, (t56 & 1) != 0);
            if ((t56 & ~(uint)1) != jumpback) {
                // Targets from 0x0805A68A up to 0x0805A6C7 throw; any other mismatched target goes
                // to IndirectJump.
                if ((t56 & ~(uint)1) - 0x0805A68A < 0x3E) throw Recomp.JumpError("DynamicPunchMoveAction", 0x0805A6C6, t56);
                Recomp.IndirectJump(ctx, t56);
            }
        }
    }
}
