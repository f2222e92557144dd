/*
 * Recompiled Thumb routines run on a RecompContext register file. Each instruction group charges
 * cycles to the Scheduler, and each call sets R14 to a return address before calling another
 * recompiled function. sub_8027EB8 follows a block pointer kept at 0x0203B2BC and passes a word
 * from that block to sub_8027E18. On a result of 1 or 2 it plays sound 333, updates item data and
 * sets friend-area menu state 6 or 7; otherwise it sets state 2. sub_8027F88 allocates and zeroes
 * a 1352-byte block and stores its pointer at 0x0203B2C0. It then fills in fields, copies name
 * data into two fixed buffers and returns 1.
 */
using System;
using System.Runtime.CompilerServices;
using System.Numerics;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original {

        // Range: 0x8027EB8 -> 0x8027F88
        public static void sub_8027EB8(RecompContext ctx) {
            // Return address with the Thumb bit cleared. At exit it is compared with the popped
            // return address; a plain C# return is only correct when the two match.
            uint __savedR14 = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 2, 2, 3, 0);
            // Pending scheduler events are serviced before the prologue whenever the cycle count
            // has reached NextEvent.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
        // Emulates push {r4, lr}: R4 goes at the lower address and LR four bytes above it. R13 is
        // only lowered after both writes.
        uint pushBase = ctx.R13 - 8 /* push 2 */;
        Memory.Write32(pushBase, ctx.R4);
        Memory.Write32(pushBase + 4, ctx.R14);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 2);
        ctx.R13 = pushBase;
        // push { r4, lr }
        ctx.R4 = 0x0203B2BC;
        // R4 holds the global address throughout, so later branches can reload the block pointer
        // with Loads.Word(ctx.R4, ...). The word at block+24 is the argument passed to
        // sub_8027E18.
        ctx.R0 = Loads.Word(ctx.R4, 4160747519);
        ctx.R0 = Loads.Word(ctx.R0 + 24, 4289396650);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // mov
        // R14 carries the return address with bit 0 set for Thumb. TryResumeAt gets the even
        // address. If the callee is unwinding and execution cannot resume here, this function
        // returns at once as well; every call below repeats this pattern.
        ctx.R14 = 0x08027ec5;
        Funcs.sub_8027E18(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08027ec4)) {
            return /* unwind */;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        (uint _t0, uint _t1) = (ctx.R0, 0x1);
        // Three compares split the result: 1 goes to lbl_8027F08, 0 (unsigned below 1) goes to
        // lbl_8027F34, 2 goes to lbl_8027F1E, and any value above 2 also ends at lbl_8027F34.
        uint _tc = _t0 - _t1;
        ctx.N = (int)_tc < 0;
        ctx.Z = _tc == 0u;
        ctx.C = _t0 >= _t1;
        ctx.V = (int)((_t0 ^ _t1) & (_t0 ^ _tc)) < 0;
        // cmp r0, #0x1
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // beq
            goto lbl_8027F08;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        (uint _t2, uint _t3) = (ctx.R0, 0x1);
        // Only the carry is tested after this compare, so N and Z are left as the previous
        // identical compare set them.
        uint _td = _t2 - _t3;
        ctx.C = _t2 >= _t3;
        ctx.V = (int)((_t2 ^ _t3) & (_t2 ^ _td)) < 0;
        // cmp r0, #0x1
        if (!ctx.C) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // bcc
            goto lbl_8027F34;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        (uint _t4, uint _t5) = (ctx.R0, 0x2);
        uint _te = _t4 - _t5;
        ctx.N = (int)_te < 0;
        ctx.Z = _te == 0u;
        ctx.C = _t4 >= _t5;
        ctx.V = (int)((_t4 ^ _t5) & (_t4 ^ _te)) < 0;
        // cmp r0, #0x2
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // beq
            goto lbl_8027F1E;
        }
        // Cycles for the bne and the unconditional b are both charged on this fall-through path
        // before jumping to the default state-2 path.
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);  // bne
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // b
        goto lbl_8027F34;
    lbl_8027F08:
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
        // Result-1 path. Sound 333 is played, then the word at the block plus 20 is passed to
        // AddHeldItemToInventory, followed by FillInventoryGaps with whatever R0 that call
        // returned.
        ctx.R0 = 333;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // mov
        ctx.R14 = 0x08027edf;
        Funcs.PlaySound(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08027ede)) {
            return /* unwind */;
        }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
        ctx.R0 = Loads.Word(ctx.R4, 4033474665);
        (uint _t6, uint _t7) = (ctx.R0, 0x14);
        uint _tf = _t6 + _t7;
        ctx.N = (int)_tf < 0;
        ctx.Z = _tf == 0u;
        ctx.C = _tf < _t6;
        ctx.V = (int)((_t6 ^ _tf) & (_t7 ^ _tf)) < 0;
        ctx.R0 = _tf;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // mov
        ctx.R14 = 0x08027ee7;
        Funcs.AddHeldItemToInventory(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08027ee6)) {
            return /* unwind */;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // mov
        ctx.R14 = 0x08027eeb;
        Funcs.FillInventoryGaps(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08027eea)) {
            return /* unwind */;
        }
        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 1, 3, 3, 2);
        // The block pointer is reloaded before each store because the calls above may change
        // R0–R3. The bytes at +20 and +21 are zeroed, with R1 holding the zero.
        ctx.R0 = Loads.Word(ctx.R4, 1963029761);
        ctx.R1 = 0x0;
        Memory.Write8(ctx.R0 + 20, (byte)ctx.R1);
        ctx.R0 = Loads.Word(ctx.R4, 1747019809);
        Memory.Write8(ctx.R0 + 21, (byte)ctx.R1);
        ctx.R1 = Loads.Word(ctx.R4, 1585995400);
        ctx.R2 = 0x8;
        // The argument setup for GivePokemonItem is R0 = the signed halfword at block+8 and R1 =
        // block+20, which points at the two bytes just cleared.
        ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 4033212517);
        (uint _t8, uint _t9) = (ctx.R1, 0x14);
        uint _t10 = _t8 + _t9;
        ctx.N = (int)_t10 < 0;
        ctx.Z = _t10 == 0u;
        ctx.C = _t10 < _t8;
        ctx.V = (int)((_t8 ^ _t10) & (_t9 ^ _t10)) < 0;
        ctx.R1 = _t10;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // mov
        ctx.R14 = 0x08027f01;
        Funcs.GivePokemonItem(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08027f00)) {
            return /* unwind */;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // Menu state 6 marks the result-1 path; both item paths then jump to the shared epilogue.
        uint _t11 = 0x6;
        ctx.N = (int)_t11 < 0;
        ctx.Z = _t11 == 0u;
        ctx.R0 = _t11;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // mov
        ctx.R14 = 0x08027f07;
        Funcs.SetFriendAreaActionMenuState(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08027f06)) {
            return /* unwind */;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);  // b
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // b
        goto lbl_8027F6A;
    lbl_8027F1E:
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
        // Result-2 path. After the same sound, the byte at block+20 is tested with IsThrownItem.
        ctx.R0 = 333;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // mov
        ctx.R14 = 0x08027f13;
        Funcs.PlaySound(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08027f12)) {
            return /* unwind */;
        }
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
        ctx.R0 = Loads.Word(ctx.R4, 4033409128);
        ctx.R0 = Memory.Read8(ctx.R0 + 20, 4255382947);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // mov
        ctx.R14 = 0x08027f1b;
        Funcs.IsThrownItem(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08027f1a)) {
            return /* unwind */;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // Shifting left by 24 keeps only the low byte of the callee's result. A zero byte means
        // not thrown and goes to lbl_8027F9C.
        ctx.R0 = ctx.R0 << 24;
        uint _t12 = ctx.R0;
        ctx.Z = _t12 == 0u;
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // beq
            goto lbl_8027F9C;
        }
        Scheduler.Cycles += 6 + CPUTiming.ROMFetch(4, 1, 2, 4, 2);
        // R1 ends as the address of a halfword counter, base + 80 + 2 × item byte, where base is
        // the word at 33797216. For example, item byte 5 selects base+90. On this thrown path the
        // byte at block+21 is added to the counter: 10 plus 3 gives 13.
        ctx.R0 = 33797216;
        ctx.R1 = Loads.Word(ctx.R0, 2098232592);
        ctx.R2 = Loads.Word(ctx.R4, 4194368);
        ctx.R0 = Memory.Read8(ctx.R2 + 20, 827339088);
        ctx.R0 = ctx.R0 << 1;
        ctx.R1 = ctx.R1 + 80;
        ctx.R1 = ctx.R1 + ctx.R0;
        ctx.R0 = Loads.Halfword(ctx.R1, 411048064);
        ctx.R2 = Memory.Read8(ctx.R2 + 21, 3759005709);
        ctx.R0 = ctx.R0 + ctx.R2;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // b
        goto lbl_8027FC4;
    lbl_8027F9C:
        Scheduler.Cycles += 5 + CPUTiming.ROMFetch(3, 1, 2, 3, 2);
        // Non-thrown path. It uses the same slot address but adds exactly 1, so a counter of 10
        // becomes 11.
        ctx.R0 = 33797216;
        ctx.R1 = Loads.Word(ctx.R0, 2097184000);
        ctx.R0 = Loads.Word(ctx.R4, 4194368);
        ctx.R0 = Memory.Read8(ctx.R0 + 20, 827339088);
        ctx.R0 = ctx.R0 << 1;
        ctx.R1 = ctx.R1 + 80;
        ctx.R1 = ctx.R1 + ctx.R0;
        ctx.R0 = Loads.Halfword(ctx.R1, 2148040712);
        ctx.R0 = ctx.R0 + 1;
    lbl_8027FC4:
        Scheduler.Cycles += 5 + CPUTiming.ROMFetch(3, 3, 3, 5, 1);
        // Both counter paths join here with R1 still pointing at the slot. The ushort cast means a
        // sum past 65535 wraps.
        Memory.Write16(ctx.R1, (ushort)ctx.R0);
        // 33796796 is 0x0203B2BC, the same address held in R4. The clear of +20/+21 and the
        // GivePokemonItem call repeat the result-1 sequence exactly.
        ctx.R1 = 33796796;
        ctx.R0 = Loads.Word(ctx.R1, 1963095298);
        ctx.R2 = 0x0;
        Memory.Write8(ctx.R0 + 20, (byte)ctx.R2);
        ctx.R0 = Loads.Word(ctx.R1, 1745446921);
        Memory.Write8(ctx.R0 + 21, (byte)ctx.R2);
        ctx.R1 = Loads.Word(ctx.R1, 1585995400);
        ctx.R2 = 0x8;
        ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 4033212517);
        (uint _t13, uint _t14) = (ctx.R1, 0x14);
        uint _t15 = _t13 + _t14;
        ctx.N = (int)_t15 < 0;
        ctx.Z = _t15 == 0u;
        ctx.C = _t15 < _t13;
        ctx.V = (int)((_t13 ^ _t15) & (_t14 ^ _t15)) < 0;
        ctx.R1 = _t15;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // mov
        ctx.R14 = 0x08027f6d;
        Funcs.GivePokemonItem(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08027f6c)) {
            return /* unwind */;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // Menu state 7 marks the result-2 path.
        uint _t16 = 0x7;
        ctx.N = (int)_t16 < 0;
        ctx.Z = _t16 == 0u;
        ctx.R0 = _t16;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // mov
        ctx.R14 = 0x08027f73;
        Funcs.SetFriendAreaActionMenuState(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08027f72)) {
            return /* unwind */;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);  // b
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // b
        goto lbl_8027F6A;
    lbl_8027F34:
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // Default path for results 0 and above 2: only menu state 2 is set.
        uint _t17 = 0x2;
        ctx.N = (int)_t17 < 0;
        ctx.Z = _t17 == 0u;
        ctx.R0 = _t17;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // mov
        ctx.R14 = 0x08027f83;
        Funcs.SetFriendAreaActionMenuState(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08027f82)) {
            return /* unwind */;
        }
        goto lbl_8027F6A;
    lbl_8027F6A:
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
        // Emulates pop {r4, r0}: R4 is restored and the saved LR lands in R0, which becomes the
        // branch target.
        ctx.R4 = Memory.Read32(ctx.R13, 1191200512);
        ctx.R13 = ctx.R13 + 4;
        ctx.R0 = Memory.Read32(ctx.R13, 3044062576);
        ctx.R13 = ctx.R13 + 4;
        uint _tret = ctx.R0;
        Scheduler.Cycles += CPUTiming.JumpCycles(_tret, (_tret & 1u) != 0u);
        // pop { r4, r0 } / bx r0
        if ((_tret & ~1u) != __savedR14) {
            // Unsigned range test: targets from two bytes past this function's start up to its end
            // raise JumpError instead of being re-entered indirectly.
            if ((_tret & ~1u) - 134381242u < 0xceu) {
                throw Recomp.JumpError("sub_8027EB8", 134381446u, _tret);
            }
            Recomp.IndirectJump(ctx, _tret);  // bx
        }
    }

        // Range: 0x8027F88 -> 0x8028078
        public static void sub_8027F88(RecompContext ctx) {
            // As in the routine above, this is the expected return address used for the exit
            // comparison.
            uint __savedR14 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
        // Emulates push {r4, r5, r6, lr} into 16 bytes below R13, with LR at the highest word.
        uint pushBase = ctx.R13 - 16 /* push 4 */;
        Memory.Write32(pushBase, ctx.R4);
        Memory.Write32(pushBase + 4, ctx.R5);
        Memory.Write32(pushBase + 8, ctx.R6);
        Memory.Write32(pushBase + 12, ctx.R14);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 4);
        ctx.R13 = pushBase;
        // push { r4, r5, r6, lr }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // mov
        ctx.R14 = 0x08027f8f;
        Funcs.ResetUnusedInputStruct(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08027f8e)) {
            return /* unwind */;
        }
        // ShowWindows is called with R0 = 0, R1 = 1, R2 = 1.
        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
        ctx.R0 = 0x0;
        ctx.R1 = 0x1;
        uint _t0 = 0x1;
        ctx.N = (int)_t0 < 0;
        ctx.Z = _t0 == 0u;
        ctx.R2 = _t0;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // mov
        ctx.R14 = 0x08027f99;
        Funcs.ShowWindows(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08027f98)) {
            return /* unwind */;
        }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 1, 0, 1);
        // R5 holds the global pointer slot. R4 = 0xA9 << 3 = 1352 is the block size, kept in R4 so
        // the fill below can reuse it.
        ctx.R5 = 0x0203B2C0;
        ctx.R4 = 0xa9;
        ctx.R4 = ctx.R4 << 3;
        (uint _t1, uint _t2) = (ctx.R4, 0x0);
        uint _t3 = _t1 + _t2;
        ctx.C = _t3 < _t1;
        ctx.V = (int)((_t1 ^ _t3) & (_t2 ^ _t3)) < 0;
        ctx.R0 = _t3;
        uint _t4 = 0x8;
        ctx.N = (int)_t4 < 0;
        ctx.Z = _t4 == 0u;
        ctx.R1 = _t4;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // mov
        ctx.R14 = 0x08027fa7;
        Funcs.MemoryAlloc(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08027fa6)) {
            return /* unwind */;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
        // The new pointer is stored in the global before filling. MemoryFill8 then gets R0 = that
        // same pointer, R1 = 0 and R2 = 1352, so the whole block is zeroed.
        Memory.Write32(ctx.R5, ctx.R0);
        ctx.R1 = 0x0;
        (uint _t5, uint _t6) = (ctx.R4, 0x0);
        uint _t7 = _t5 + _t6;
        ctx.N = (int)_t7 < 0;
        ctx.Z = _t7 == 0u;
        ctx.C = _t7 < _t5;
        ctx.V = (int)((_t5 ^ _t7) & (_t6 ^ _t7)) < 0;
        ctx.R2 = _t7;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // mov
        ctx.R14 = 0x08027fb1;
        Funcs.MemoryFill8(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08027fb0)) {
            return /* unwind */;
        }
        Scheduler.Cycles += 6 + CPUTiming.ROMFetch(12, 6, 4, 5, 2);
        // R6 stays 0 and is reused for later byte clears. Writes: word at +0x53C = 0, byte at
        // +0x218 (0x86 << 2) = 0xFF, and halfword at +0x544 = 0xFFFF.
        ctx.R1 = Loads.Word(ctx.R5, 411572360);
        ctx.R2 = 0x53c;
        ctx.R0 = ctx.R1 + ctx.R2;
        ctx.R6 = 0x0;
        Memory.Write32(ctx.R0, ctx.R6);
        ctx.R3 = 0x86;
        ctx.R3 = ctx.R3 << 2;
        ctx.R1 = ctx.R1 + ctx.R3;
        ctx.R0 = 0xff;
        Memory.Write8(ctx.R1, (byte)ctx.R0);
        ctx.R0 = Loads.Word(ctx.R5, 406853696);
        ctx.R1 = 0x544;
        ctx.R0 = ctx.R0 + ctx.R1;
        ctx.R1 = 0xffff;
        Memory.Write16(ctx.R0, (ushort)ctx.R1);
        // R4 is overwritten with 0x98 << 1 = 304. That value is the argument to the next three
        // calls; here it goes with the buffer 0x0202E5D8.
        ctx.R0 = 0x0202E5D8;
        ctx.R4 = 0x98;
        ctx.R4 = ctx.R4 << 1;
        (uint _t8, uint _t9) = (ctx.R4, 0x0);
        uint _ta = _t8 + _t9;
        ctx.N = (int)_ta < 0;
        ctx.Z = _ta == 0u;
        ctx.C = _ta < _t8;
        ctx.V = (int)((_t8 ^ _ta) & (_t9 ^ _ta)) < 0;
        ctx.R1 = _ta;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // mov
        ctx.R14 = 0x08027fdb;
        Funcs.CopyYellowMonsterNametoBuffer(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08027fda)) {
            return /* unwind */;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        (uint _tb, uint _tc) = (ctx.R4, 0x0);
        uint _td = _tb + _tc;
        ctx.N = (int)_td < 0;
        ctx.Z = _td == 0u;
        ctx.C = _td < _tb;
        ctx.V = (int)((_tb ^ _td) & (_tc ^ _td)) < 0;
        ctx.R0 = _td;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // mov
        ctx.R14 = 0x08027fe1;
        Funcs.GetMonSpecies(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08027fe0)) {
            return /* unwind */;
        }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
        (uint _te, uint _tf) = (ctx.R0, 0x0);
        uint _t10 = _te + _tf;
        ctx.N = (int)_t10 < 0;
        ctx.Z = _t10 == 0u;
        ctx.C = _t10 < _te;
        ctx.V = (int)((_te ^ _t10) & (_tf ^ _t10)) < 0;
        ctx.R1 = _t10;
        ctx.R0 = 0x0202DF98;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // mov
        ctx.R14 = 0x08027fe9;
        Funcs.strcpy(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08027fe8)) {
            return /* unwind */;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        (uint _t11, uint _t12) = (ctx.R4, 0x0);
        uint _t13 = _t11 + _t12;
        ctx.N = (int)_t13 < 0;
        ctx.Z = _t13 == 0u;
        ctx.C = _t13 < _t11;
        ctx.V = (int)((_t11 ^ _t13) & (_t12 ^ _t13)) < 0;
        ctx.R0 = _t13;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // mov
        ctx.R14 = 0x08027fef;
        Funcs.GetDialogueSpriteDataPtr(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08027fee)) {
            return /* unwind */;
        }
        Scheduler.Cycles += 9 + CPUTiming.ROMFetch(12, 10, 8, 8, 2);
        // The pointer returned by GetDialogueSpriteDataPtr is stored at +0x420 (0x84 << 3), and
        // the word at that pointer + 4 is stored at +0x424. R3 then advances by 4 to +0x428, which
        // receives halfword 2.
        ctx.R2 = Loads.Word(ctx.R5, 14352603);
        ctx.R3 = 0x84;
        ctx.R3 = ctx.R3 << 3;
        ctx.R1 = ctx.R2 + ctx.R3;
        Memory.Write32(ctx.R1, ctx.R0);
        ctx.R3 = ctx.R3 + 4;
        ctx.R1 = ctx.R2 + ctx.R3;
        ctx.R0 = Loads.Word(ctx.R0 + 4, 1209616409);
        Memory.Write32(ctx.R1, ctx.R0);
        // Bytes +0x42C, +0x42D and +0x42E are cleared from R6, and halfword +0x42A gets 8. R2 and
        // R3 are reset to 0 for the loop, and R1 keeps the global slot address.
        ctx.R0 = 0x42c;
        ctx.R2 = ctx.R2 + ctx.R0;
        Memory.Write8(ctx.R2, (byte)ctx.R6);
        ctx.R0 = Loads.Word(ctx.R5, 406853696);
        ctx.R1 = 0x42d;
        ctx.R0 = ctx.R0 + ctx.R1;
        Memory.Write8(ctx.R0, (byte)ctx.R6);
        ctx.R0 = Loads.Word(ctx.R5, 411048064);
        ctx.R2 = 0x42e;
        ctx.R0 = ctx.R0 + ctx.R2;
        Memory.Write8(ctx.R0, (byte)ctx.R6);
        ctx.R1 = Loads.Word(ctx.R5, 415897802);
        ctx.R3 = ctx.R3 + 4;
        ctx.R2 = ctx.R1 + ctx.R3;
        ctx.R0 = 0x2;
        Memory.Write16(ctx.R2, (ushort)ctx.R0);
        ctx.R0 = 0x42a;
        ctx.R1 = ctx.R1 + ctx.R0;
        ctx.R0 = 0x8;
        Memory.Write16(ctx.R1, (ushort)ctx.R0);
        ctx.R2 = 0x0;
        ctx.R3 = 0x0;
        ctx.R1 = ctx.R5;
    lbl_802804E:
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
        if (Scheduler.Cycles >= Scheduler.NextEvent) {
            Recomp.HandleEvents(ctx);
        }
        ctx.R0 = Loads.Word(ctx.R5, 411048064);
        ctx.R0 = ctx.R0 + 8;
        ctx.R0 = ctx.R0 + ctx.R2;
        Memory.Write8(ctx.R0, (byte)ctx.R3);
        ctx.R2 = ctx.R2 + 1;
        uint _t14 = ctx.R2;
        uint _t15 = 0x35;
        uint _t16 = _t14 - _t15;
        ctx.N = (int)_t16 < 0;
        ctx.Z = _t16 == 0u;
        ctx.C = _t14 >= _t15;
        ctx.V = (int)((_t14 ^ _t15) & (_t14 ^ _t16)) < 0;
        // cmp r2, #0x35
        if (ctx.Z || ctx.N != ctx.V) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // ble
            goto lbl_802804E;
        }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
        // R1 was set to R5 before the loop, so this reloads the block pointer and stores 0x3D in
        // its first word.
        ctx.R1 = Loads.Word(ctx.R1, 1611161608);
        ctx.R0 = 0x3d;
        Memory.Write32(ctx.R1, ctx.R0);
        uint _t17 = 0x0;
        ctx.N = (int)_t17 < 0;
        ctx.Z = _t17 == 0u;
        ctx.R0 = _t17;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // mov
        ctx.R14 = 0x08028049;
        Funcs.SetFriendRescueCounterState(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08028048)) {
            return /* unwind */;
        }
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
        // The function returns 1 in R0. R4–R6 are restored, and the saved LR is popped into R1 so
        // R0 is not clobbered.
        uint _t18 = 0x1;
        ctx.N = (int)_t18 < 0;
        ctx.Z = _t18 == 0u;
        ctx.R0 = _t18;
        ctx.R4 = Memory.Read32(ctx.R13, 1191724808);
        ctx.R5 = Memory.Read32(ctx.R13 + 4, 1191724808);
        ctx.R6 = Memory.Read32(ctx.R13 + 8, 1191724808);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
        ctx.R13 = ctx.R13 + 12;
        ctx.R1 = Memory.Read32(ctx.R13, 2998973120);
        ctx.R13 = ctx.R13 + 4;
        uint _tret = ctx.R1;
        Scheduler.Cycles += CPUTiming.JumpCycles(_tret, (_tret & 1u) != 0u);
        // mov r0, #0x1 / pop { r4, r5, r6, r1 } / bx r1
        if ((_tret & ~1u) != __savedR14) {
            // Targets inside this function's own range, from two bytes past its start to
            // 0x8028078, raise JumpError rather than jumping.
            if ((_tret & ~1u) - 134381450u < 0xeeu) {
                throw Recomp.JumpError("sub_8027F88", 134381646u, _tret);
            }
            Recomp.IndirectJump(ctx, _tret);  // bx
        }
    }        }
    }
}
