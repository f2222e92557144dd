/*
 * Recompiled Thumb routines that each work on one slot of an array of 452-byte records. The
 * array's base pointer is read from 0x03001B88, and the slot is picked by a 16-bit signed index in
 * R0. Every method adds ROM-fetch and memory timing to Scheduler.Cycles, handles pending events on
 * entry, and keeps the guest stack in R13 through Memory reads and writes. A slot whose signed
 * halfword at offset 6 is -1 counts as empty: the getter and script methods return 0 for it, and
 * the two mask methods leave it alone. GroundObject_Delete logs, passes the slot's blocks at
 * offsets 324 and 56 to other routines, then writes 0xFFFF at offset 6. Calls go through Funcs
 * with R14 set to the return point. Each method exits by comparing the popped return address with
 * the caller's R14 captured at entry.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Empties the slot whose index is in R0, without first checking whether it is already
        /// empty. The index is sign-extended from its low 16 bits, so 0xFFFF becomes -1. The slot
        /// address is held in R4, which is saved on entry and restored on exit, so it can be reused
        /// after each of the three calls.
        /// </summary>
        public static void GroundObject_Delete(RecompContext ctx) {
            // The caller's return address with the Thumb bit cleared. The exit path compares the
            // popped address with it to choose between a plain C# return and an indirect jump.
            uint branchTarget = ctx.R14 & ~1u;
            // The entry cost is charged before any work. If the running total has reached the next
            // scheduled event, events are handled before the body runs.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0xa, 3, 4, 0, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            {
                // push r4, lr
                ctx.R13 -= 8;
                // R4 goes to the lower word and R14 to the word above it, the same order in which
                // the exit pops them back.
                uint pushAddr = ctx.R13;
                Memory.Write32(pushAddr, ctx.R4);
                Memory.Write32(pushAddr + 4, ctx.R14);
                // The count is lowered by whatever CPUTiming.SequentialSaving reports for these
                // two consecutive stack words.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushAddr, 2);
            }
            {
                // movs r2,r0
                ctx.R2 = ctx.R0;
            }
            {
                // lsls r2,r2,#16
                ctx.R2 = ctx.R2 << 16;
            }
            {
                // asrs r2,r2,#16
                ctx.R2 = (uint)((int)ctx.R2 >> 16);
            }
            {
                // ldr r1,=0x03001B88
                ctx.R1 = 0x3001B88u;
            }
            {
                // lsls r0,r2,#3
                ctx.R0 = ctx.R2 << 3;
            }
            {
                // subs r0,r0,r2
                ctx.R0 = ctx.R0 - ctx.R2;
            }
            {
                // lsls r0,r0,#4
                ctx.R0 = ctx.R0 << 4;
            }
            {
                // adds r0,r0,r2
                ctx.R0 = ctx.R0 + ctx.R2;
            }
            {
                // lsls r0,r0,#2
                ctx.R0 = ctx.R0 << 2;
            }
            {
                // ldr r1,[r1]
                ctx.R1 = Loads.Word(ctx.R1, 0x49094909u);
            }
            {
                // adds r4,r1,r0
                uint op1 = ctx.R1;
                // R0 now holds the index times 452. For index 2: 2<<3 = 16, minus 2 is 14, <<4 is
                // 224, plus 2 is 226, <<2 is 904, which is 2*452.
                uint op2 = ctx.R0;
                uint result = op1 + op2;
                ctx.C = result < op1; // unsigned overflow
                ctx.V = (((op1 ^ result) & (op2 ^ result)) & (1 << 31)) != 0; // signed overflow
                // R4 = base + index*452 is the slot address used by every later step. The index is
                // not range-checked, and a negative index wraps in 32 bits to an address below the
                // base.
                ctx.R4 = result;
            }
            {
                // ldr r1,=0x081184B0
                ctx.R1 = 0x81184B0u;
            }
            {
                // movs r0,#0x00
                uint result = 0u;
                // A movs of an immediate updates only N and Z, so C and V from the previous add
                // stay as they were.
                ctx.N = (result & (1u << 31)) != 0; // negative flags
                ctx.Z = result == 0;
                ctx.R0 = result;
            }
            {
                // bl   Log
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
                // R0 = 0, R1 = 0x081184B0 and R2, which still holds the sign-extended index, are
                // the arguments to Log. R14 is set to the address after the call with bit 0 set
                // for Thumb state.
                ctx.R14 = 0x80AC189u;
                Funcs.Log(ctx);
                // If the call left an unwind in progress and resuming at the instruction after the
                // call fails, the method returns at once. The rest of the body does not run, and
                // the pushed words stay on the guest stack.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80AC188u))
                    return;
            }
            // Timing for the straight run up to the next call is added in one step before that
            // run.
            Scheduler.Cycles += CPUTiming.ROMFetch(0x5, 0, 0, 0, 0);
            {
                // movs r1,#0xA2
                ctx.R1 = 162u;
            }
            {
                // lsls r1,r1,#1
                ctx.R1 = ctx.R1 << 1;
            }
            {
                // adds r0,r4,r1
                uint op1 = ctx.R4;
                // 162 << 1 gives 324, so R0 = slot + 324 is the single argument set for
                // sub_80A7658.
                uint op2 = ctx.R1;
                uint result = op1 + op2;
                ctx.N = (int)result < 0; // negative flag
                ctx.Z = result == 0;
                ctx.C = result < op1; // unsigned overflow
                ctx.V = (((op1 ^ result) & (op2 ^ result)) & (1 << 31)) != 0; // signed overflow
                ctx.R0 = result;
            }
            {
                // bl   sub_80A7658
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
                ctx.R14 = 0x80AC193u;
                // R4 is not passed, but the code after the call relies on it still holding the
                // slot address.
                Funcs.sub_80A7658(ctx);
                // Same unwind check as after Log, with the resume address at the next instruction.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80AC192u))
                    return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(0x4, 0, 0, 0, 0);
            {
                // movs r0,r4
                ctx.R0 = ctx.R4;
            }
            {
                // adds r0,#0x38
                uint op1 = ctx.R0;
                // R0 = slot + 0x38 (56) is the block handed to InitAction2. GroundObject_GetAction
                // returns this same address for a non-empty slot.
                uint op2 = 56u;
                uint result = op1 + op2;
                ctx.N = (int)result < 0; // negative flag
                ctx.Z = result == 0;
                ctx.C = result < op1; // unsigned overflow
                ctx.V = (((op1 ^ result) & (op2 ^ result)) & (1 << 31)) != 0; // signed overflow
                ctx.R0 = result;
            }
            {
                // bl   InitAction2
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
                ctx.R14 = 0x80AC19Bu;
                Funcs.InitAction2(ctx);
                // After InitAction2 returns normally, the slot is marked empty below.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80AC19Au))
                    return;
            }
            // Covers the fetches plus the extra internal and memory cycles of the store and the
            // two pops that follow.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0x1, 1, 1, 3, 1);
            {
                // ldr r0,=0x0000FFFF
                ctx.R0 = 0xFFFFu;
            }
            {
                // strh r0,[r4,#0x06]
                Memory.Write16(ctx.R4 + 6, (ushort)(ctx.R0));
            }
            {
                // pop r4
                uint popAddr = ctx.R13;
                // Restores the caller's R4 from the lower of the two pushed words.
                ctx.R4 = Memory.Read32(popAddr, 0x47004700u);
                ctx.R13 += 4;
            }
            {
                // pop r0
                uint popAddr = ctx.R13;
                // The saved return address is popped into R0, so R0 carries no result out of this
                // method.
                ctx.R0 = Memory.Read32(popAddr, 0x1B881B88u);
                ctx.R13 += 4;
            }
            {
                // bx r0
                uint returnTarget = ctx.R0;
                // Adds the branch cost; bit 0 of the target tells CPUTiming whether the target is
                // Thumb code.
                Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, (returnTarget & 1) != 0);
                // When the popped address equals the R14 captured at entry, the method simply
                // returns to its C# caller.
                if ((returnTarget & ~1u) != branchTarget) {
                    // A target inside 0x80AC16A–0x80AC1AF lies in this method's own body, which a
                    // C# return cannot reach, so it raises the jump error.
                    if ((returnTarget & ~1u) >= 0x80AC16Au && (returnTarget & ~1u) < 0x80AC1B0u) {
                        throw Recomp.JumpError("GroundObject_Delete", 0x80AC1A2u, returnTarget);
                    }
                    // Any other target is passed to Recomp.IndirectJump together with the context.
                    Recomp.IndirectJump(ctx, returnTarget);
                }
            }
        }
        
        /// <summary>
        /// ORs a mask into the word at offset 284 of a slot. R0 is the slot index and R1 is the
        /// mask. For a non-empty slot, the slot's block at offset 324 is then passed to
        /// sub_80A6688. An empty slot gets neither the update nor the call.
        /// </summary>
        public static void sub_80AC1B0(RecompContext ctx) {
            uint branchTarget = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0xb, 2, 4, 0, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            {
                // push lr
                ctx.R13 -= 4;
                // Only R14 is pushed. The mask is moved to R3 because R1 is reused for the index
                // arithmetic.
                uint pushAddr = ctx.R13;
                Memory.Write32(pushAddr, ctx.R14);
            }
            {
                // movs r3,r1
                ctx.R3 = ctx.R1;
            }
            {
                // lsls r0,r0,#16
                ctx.R0 = ctx.R0 << 16;
            }
            {
                // asrs r0,r0,#16
                ctx.R0 = (uint)((int)ctx.R0 >> 16);
            }
            {
                // ldr r2,=0x03001B88
                ctx.R2 = 0x3001B88u;
            }
            {
                // lsls r1,r0,#3
                ctx.R1 = ctx.R0 << 3;
            }
            {
                // subs r1,r1,r0
                ctx.R1 = ctx.R1 - ctx.R0;
            }
            {
                // lsls r1,r1,#4
                ctx.R1 = ctx.R1 << 4;
            }
            {
                // adds r1,r1,r0
                ctx.R1 = ctx.R1 + ctx.R0;
            }
            {
                // lsls r1,r1,#2
                ctx.R1 = ctx.R1 << 2;
            }
            {
                // ldr r0,[r2]
                ctx.R0 = Loads.Word(ctx.R2, 0x20062006u);
            }
            {
                // adds r2,r0,r1
                ctx.R2 = ctx.R0 + ctx.R1;
            }
            {
                // movs r0,#0x06
                ctx.R0 = 6u;
            }
            {
                // ldrsh r1,[r2,r0]
                ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R0, 0x42404240u);
            }
            {
                // movs r0,#0x01
                ctx.R0 = 1u;
            }
            {
                // rsbs r0,r0,#0
                ctx.R0 = 0u - ctx.R0;
            }
            {
                // cmp r1,r0
                uint result = ctx.R1 - ctx.R0;
                // Compares the signed halfword at slot+6 with R0 = 0 - 1 = 0xFFFFFFFF. Because
                // ldrsh sign-extends 0xFFFF to 0xFFFFFFFF, a stored 0xFFFF sets Z.
                ctx.N = (int)result < 0; // negative flag
                ctx.Z = result == 0;
                ctx.C = ctx.R1 >= ctx.R0; // no borrow (unsigned greater or equal)
                ctx.V = (((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ result)) & (1 << 31)) != 0; // signed overflow
            }
            // Z set means the slot is empty. Only the branch fetch is charged, and the update and
            // the call are skipped.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
            } else {
                // Non-empty slot. The word at slot+284 (142<<1) is read, ORed with the mask in R3
                // and written back. For mask 0x10 and a stored 0x3, the new word is 0x13. R3 is
                // then reused for the next offset.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0x7, 1, 2, 0, 1);
                {
                    // movs r1,#0x8E
                    ctx.R1 = 142u;
                }
                {
                    // lsls r1,r1,#1
                    ctx.R1 = ctx.R1 << 1;
                }
                {
                    // adds r0,r2,r1
                    ctx.R0 = ctx.R2 + ctx.R1;
                }
                {
                    // ldr r1,[r0]
                    ctx.R1 = Loads.Word(ctx.R0, 0x60016001u);
                }
                {
                    // orrs r1,r3
                    ctx.R1 = ctx.R1 | ctx.R3;
                }
                {
                    // str r1,[r0]
                    Memory.Write32(ctx.R0, ctx.R1);
                }
                {
                    // movs r3,#0xA2
                    ctx.R3 = 162u;
                }
                {
                    // lsls r3,r3,#1
                    ctx.R3 = ctx.R3 << 1;
                }
                {
                    // adds r0,r2,r3
                    uint op1 = ctx.R2;
                    // 162 << 1 = 324, so R0 = slot + 324 is the argument for sub_80A6688.
                    uint op2 = ctx.R3;
                    uint result = op1 + op2;
                    ctx.N = (int)result < 0; // negative flag
                    ctx.Z = result == 0;
                    ctx.C = result < op1; // unsigned overflow
                    ctx.V = (((op1 ^ result) & (op2 ^ result)) & (1 << 31)) != 0; // signed overflow
                    ctx.R0 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
                // bl   sub_80A6688
                ctx.R14 = 0x80AC1EBu;
                Funcs.sub_80A6688(ctx);
                // An unwind that cannot resume after the call ends the method here, leaving R14 on
                // the guest stack.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80AC1EAu))
                    return;
            }
            // This exit timing is shared by the empty and non-empty paths.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0x0, 0, 1, 0, 1);
            {
                // pop r0
                uint popAddr = ctx.R13;
                // On both paths R0 is overwritten by the saved return address, so anything
                // sub_80A6688 left in R0 is not returned.
                ctx.R0 = Memory.Read32(popAddr, 0u);
                ctx.R13 += 4;
            }
            {
                // bx r0
                uint returnTarget = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, (returnTarget & 1) != 0);
                if ((returnTarget & ~1u) != branchTarget) {
                    // A target inside this method's own body, 0x80AC1B2–0x80AC1F3, is reported as
                    // a jump error instead of being jumped to.
                    if ((returnTarget & ~1u) >= 0x80AC1B2u && (returnTarget & ~1u) < 0x80AC1F4u) {
                        throw Recomp.JumpError("sub_80AC1B0", 0x80AC1ECu, returnTarget);
                    }
                    Recomp.IndirectJump(ctx, returnTarget);
                }
            }
        }
        
        /// <summary>
        /// Clears bits in the word at offset 284 of a slot. R0 is the slot index and R1 is the
        /// mask, which is kept in R4 until the update. The word is ANDed with 0x337FFFFF XOR mask.
        /// For mask 1 the operand is 0x337FFFFE, so bit 0 is cleared along with every bit that is 0
        /// in 0x337FFFFF. A mask bit that lies outside 0x337FFFFF is left as it was. Afterwards
        /// slot+324 goes to sub_80A6688, and an empty slot skips both steps.
        /// </summary>
        public static void sub_80AC1F4(RecompContext ctx) {
            uint branchTarget = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0xb, 2, 4, 0, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            {
                // push r4, lr
                ctx.R13 -= 8;
                uint pushAddr = ctx.R13;
                Memory.Write32(pushAddr, ctx.R4);
                Memory.Write32(pushAddr + 4, ctx.R14);
                // Two consecutive stack writes, so the sequential saving for two words is taken
                // back off the count.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushAddr, 2);
            }
            {
                // movs r4,r1
                ctx.R4 = ctx.R1;
            }
            {
                // lsls r0,r0,#16
                ctx.R0 = ctx.R0 << 16;
            }
            {
                // asrs r0,r0,#16
                ctx.R0 = (uint)((int)ctx.R0 >> 16);
            }
            {
                // ldr r2,=0x03001B88
                ctx.R2 = 0x3001B88u;
            }
            {
                // lsls r1,r0,#3
                ctx.R1 = ctx.R0 << 3;
            }
            {
                // subs r1,r1,r0
                ctx.R1 = ctx.R1 - ctx.R0;
            }
            {
                // lsls r1,r1,#4
                ctx.R1 = ctx.R1 << 4;
            }
            {
                // adds r1,r1,r0
                ctx.R1 = ctx.R1 + ctx.R0;
            }
            {
                // lsls r1,r1,#2
                ctx.R1 = ctx.R1 << 2;
            }
            {
                // ldr r0,[r2]
                ctx.R0 = Loads.Word(ctx.R2, 0x20062006u);
            }
            {
                // adds r3,r0,r1
                ctx.R3 = ctx.R0 + ctx.R1;
            }
            {
                // movs r0,#0x06
                ctx.R0 = 6u;
            }
            {
                // ldrsh r1,[r3,r0]
                ctx.R1 = Loads.SignedHalfword(ctx.R3 + ctx.R0, 0x42404240u);
            }
            {
                // movs r0,#0x01
                ctx.R0 = 1u;
            }
            {
                // rsbs r0,r0,#0
                ctx.R0 = 0u - ctx.R0;
            }
            {
                // cmp r1,r0
                uint result = ctx.R1 - ctx.R0;
                // The same empty-slot test as the other slot routines: the signed halfword at
                // slot+6 against -1.
                ctx.N = (int)result < 0; // negative flag
                ctx.Z = result == 0;
                ctx.C = ctx.R1 >= ctx.R0; // no borrow (unsigned greater or equal)
                ctx.V = (((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ result)) & (1 << 31)) != 0; // signed overflow
            }
            // Empty slot: no update and no call, only the branch fetch is charged.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
            } else {
                // Non-empty slot. R2 becomes slot+284, the AND operand is built from the mask in
                // R4, and the masked word is stored back before the call.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0x8, 2, 3, 0, 2);
                {
                    // movs r0,#0x8E
                    ctx.R0 = 142u;
                }
                {
                    // lsls r0,r0,#1
                    ctx.R0 = ctx.R0 << 1;
                }
                {
                    // adds r2,r3,r0
                    ctx.R2 = ctx.R3 + ctx.R0;
                }
                {
                    // ldr r0,=0x337FFFFF
                    ctx.R0 = 0x337FFFFFu;
                }
                {
                    // eors r0,r4
                    ctx.R0 = ctx.R0 ^ ctx.R4;
                }
                {
                    // ldr r1,[r2]
                    ctx.R1 = Loads.Word(ctx.R2, 0x60116011u);
                }
                {
                    // ands r1,r0
                    ctx.R1 = ctx.R1 & ctx.R0;
                }
                {
                    // str r1,[r2]
                    Memory.Write32(ctx.R2, ctx.R1);
                }
                {
                    // movs r2,#0xA2
                    ctx.R2 = 162u;
                }
                {
                    // lsls r2,r2,#1
                    ctx.R2 = ctx.R2 << 1;
                }
                {
                    // adds r0,r3,r2
                    uint op1 = ctx.R3;
                    // 162 << 1 = 324, so R0 = slot + 324 is the argument for sub_80A6688.
                    uint op2 = ctx.R2;
                    uint result = op1 + op2;
                    ctx.N = (int)result < 0; // negative flag
                    ctx.Z = result == 0;
                    ctx.C = result < op1; // unsigned overflow
                    ctx.V = (((op1 ^ result) & (op2 ^ result)) & (1 << 31)) != 0; // signed overflow
                    ctx.R0 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
                // bl   sub_80A6688
                ctx.R14 = 0x80AC233u;
                Funcs.sub_80A6688(ctx);
                // An unwind that cannot resume at 0x80AC232 returns here with R4 and R14 still
                // pushed.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80AC232u))
                    return;
            }
            // Covers the two pops and the return branch fetch on both paths.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0x0, 0, 1, 1, 1);
            {
                // pop r4
                uint popAddr = ctx.R13;
                // Restores the caller's R4, so the mask held there does not leak out.
                ctx.R4 = Memory.Read32(popAddr, 0x47004700u);
                ctx.R13 += 4;
            }
            {
                // pop r0
                uint popAddr = ctx.R13;
                // The return address lands in R0, so R0 holds no result on exit.
                ctx.R0 = Memory.Read32(popAddr, 0x1B881B88u);
                ctx.R13 += 4;
            }
            {
                // bx r0
                uint returnTarget = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, (returnTarget & 1) != 0);
                if ((returnTarget & ~1u) != branchTarget) {
                    // A target inside 0x80AC1F6–0x80AC23F is this method's own body and raises the
                    // jump error.
                    if ((returnTarget & ~1u) >= 0x80AC1F6u && (returnTarget & ~1u) < 0x80AC240u) {
                        throw Recomp.JumpError("sub_80AC1F4", 0x80AC236u, returnTarget);
                    }
                    Recomp.IndirectJump(ctx, returnTarget);
                }
            }
        }
        
        /// <summary>
        /// Returns in R0 the address slot+56 for the slot index in R0, or 0 when the slot's
        /// halfword at offset 6 is -1. Only R14 is pushed, and no call is made.
        /// </summary>
        public static void GroundObject_GetAction(RecompContext ctx) {
            uint branchTarget = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0xa, 2, 4, 0, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            {
                // push lr
                ctx.R13 -= 4;
                uint pushAddr = ctx.R13;
                Memory.Write32(pushAddr, ctx.R14);
            }
            {
                // lsls r0,r0,#16
                ctx.R0 = ctx.R0 << 16;
            }
            {
                // asrs r0,r0,#16
                ctx.R0 = (uint)((int)ctx.R0 >> 16);
            }
            {
                // ldr r2,=0x03001B88
                ctx.R2 = 0x3001B88u;
            }
            {
                // lsls r1,r0,#3
                ctx.R1 = ctx.R0 << 3;
            }
            {
                // subs r1,r1,r0
                ctx.R1 = ctx.R1 - ctx.R0;
            }
            {
                // lsls r1,r1,#4
                ctx.R1 = ctx.R1 << 4;
            }
            {
                // adds r1,r1,r0
                ctx.R1 = ctx.R1 + ctx.R0;
            }
            {
                // lsls r1,r1,#2
                ctx.R1 = ctx.R1 << 2;
            }
            {
                // ldr r0,[r2]
                ctx.R0 = Loads.Word(ctx.R2, 0x20062006u);
            }
            {
                // adds r2,r0,r1
                ctx.R2 = ctx.R0 + ctx.R1;
            }
            {
                // movs r0,#0x06
                ctx.R0 = 6u;
            }
            {
                // ldrsh r1,[r2,r0]
                ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R0, 0x42404240u);
            }
            {
                // movs r0,#0x01
                ctx.R0 = 1u;
            }
            {
                // rsbs r0,r0,#0
                ctx.R0 = 0u - ctx.R0;
            }
            {
                // cmp r1,r0
                uint result = ctx.R1 - ctx.R0;
                // Only Z is tested by the branch that follows.
                ctx.Z = result == 0;
                ctx.C = ctx.R1 >= ctx.R0; // no borrow (unsigned greater or equal)
                ctx.V = (((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ result)) & (1 << 31)) != 0; // signed overflow
            }
            // Non-empty slot: R0 becomes slot + 56. With base B and index 1, the result is B + 452
            // + 56 = B + 508.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(0x2, 0, 0, 0, 0);
                {
                    // movs r0,r2
                    ctx.R0 = ctx.R2;
                }
                {
                    // adds r0,#0x38
                    uint op1 = ctx.R0;
                    uint op2 = 56u;
                    uint result = op1 + op2;
                    ctx.N = (int)result < 0; // negative flag
                    ctx.Z = result == 0;
                    ctx.C = result < op1; // unsigned overflow
                    ctx.V = (((op1 ^ result) & (op2 ^ result)) & (1 << 31)) != 0; // signed overflow
                    ctx.R0 = result;
                }
            } else {
                // Empty slot: R0 = 0 is the result.
                Scheduler.Cycles += CPUTiming.ROMFetch(0x2, 0, 0, 0, 0);
                {
                    // movs r0,#0x00
                    uint result = 0u;
                    ctx.N = (result & (1u << 31)) != 0; // negative flags
                    ctx.Z = result == 0;
                    ctx.R0 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0x0, 0, 1, 0, 1);
            {
                // pop r1
                uint popAddr = ctx.R13;
                // The return address is popped into R1, so R0 keeps the result.
                ctx.R1 = Memory.Read32(popAddr, 0xB510B510u);
                ctx.R13 += 4;
            }
            {
                // bx r1
                uint returnTarget = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, (returnTarget & 1) != 0);
                if ((returnTarget & ~1u) != branchTarget) {
                    // A target inside 0x80AC242–0x80AC273 lies in this method's own body and
                    // raises the jump error.
                    if ((returnTarget & ~1u) >= 0x80AC242u && (returnTarget & ~1u) < 0x80AC274u) {
                        throw Recomp.JumpError("GroundObject_GetAction", 0x80AC272u, returnTarget);
                    }
                    Recomp.IndirectJump(ctx, returnTarget);
                }
            }
        }
        
        /// <summary>
        /// Asks GetPredefinedScript for a script of the slot whose index is in R0. R1 is passed
        /// through unchanged, and R2 is sign-extended from its low 16 bits. The result is cut to
        /// its low byte. An empty slot returns 0 without the call.
        /// </summary>
        public static void GroundObject_GetScript(RecompContext ctx) {
            uint branchTarget = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0xd, 2, 4, 0, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            {
                // push r4, lr
                ctx.R13 -= 8;
                uint pushAddr = ctx.R13;
                Memory.Write32(pushAddr, ctx.R4);
                Memory.Write32(pushAddr + 4, ctx.R14);
                // R4 is saved because it carries the R1 argument past the index arithmetic.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushAddr, 2);
            }
            {
                // movs r4,r1
                ctx.R4 = ctx.R1;
            }
            {
                // lsls r0,r0,#16
                ctx.R0 = ctx.R0 << 16;
            }
            {
                // asrs r0,r0,#16
                ctx.R0 = (uint)((int)ctx.R0 >> 16);
            }
            {
                // lsls r2,r2,#16
                ctx.R2 = ctx.R2 << 16;
            }
            {
                // asrs r3,r2,#16
                ctx.R3 = (uint)((int)ctx.R2 >> 16);
            }
            {
                // ldr r2,=0x03001B88
                ctx.R2 = 0x3001B88u;
            }
            {
                // lsls r1,r0,#3
                ctx.R1 = ctx.R0 << 3;
            }
            {
                // subs r1,r1,r0
                ctx.R1 = ctx.R1 - ctx.R0;
            }
            {
                // lsls r1,r1,#4
                ctx.R1 = ctx.R1 << 4;
            }
            {
                // adds r1,r1,r0
                ctx.R1 = ctx.R1 + ctx.R0;
            }
            {
                // lsls r1,r1,#2
                ctx.R1 = ctx.R1 << 2;
            }
            {
                // ldr r0,[r2]
                ctx.R0 = Loads.Word(ctx.R2, 0x20062006u);
            }
            {
                // adds r2,r0,r1
                ctx.R2 = ctx.R0 + ctx.R1;
            }
            {
                // movs r0,#0x06
                ctx.R0 = 6u;
            }
            {
                // ldrsh r1,[r2,r0]
                ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R0, 0x42404240u);
            }
            {
                // movs r0,#0x01
                ctx.R0 = 1u;
            }
            {
                // rsbs r0,r0,#0
                ctx.R0 = 0u - ctx.R0;
            }
            {
                // cmp r1,r0
                uint result = ctx.R1 - ctx.R0;
                // Only Z decides the branch below.
                ctx.Z = result == 0;
                ctx.C = ctx.R1 >= ctx.R0; // no borrow (unsigned greater or equal)
                ctx.V = (((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ result)) & (1 << 31)) != 0; // signed overflow
            }
            // Non-empty slot: the arguments are rebuilt as slot+56, the saved R1, and the
            // sign-extended R2.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(0x6, 0, 0, 0, 0);
                {
                    // movs r0,r2
                    ctx.R0 = ctx.R2;
                }
                {
                    // adds r0,#0x38
                    ctx.R0 += 56;
                }
                {
                    // movs r1,r4
                    ctx.R1 = ctx.R4;
                }
                {
                    // adds r2,r3,#0
                    uint op1 = ctx.R3;
                    // R3 holds the sign-extended R2 argument. For an incoming 0x0001FFFF, the
                    // shift left gives 0xFFFF0000 and the arithmetic shift right gives 0xFFFFFFFF,
                    // which is -1.
                    uint op2 = 0u;
                    uint result = op1 + op2;
                    ctx.N = (int)result < 0; // negative flag
                    ctx.Z = result == 0;
                    ctx.C = result < op1; // unsigned overflow
                    ctx.V = (((op1 ^ result) & (op2 ^ result)) & (1 << 31)) != 0; // signed overflow
                    ctx.R2 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
                // bl   GetPredefinedScript
                ctx.R14 = 0x80AC2B1u;
                // GetPredefinedScript receives R0 = slot+56, R1 = the caller's R1 and R2 = the
                // sign-extended value.
                Funcs.GetPredefinedScript(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80AC2B0u))
                    return;
                // Charges the two shifts that narrow the call's result.
                Scheduler.Cycles += CPUTiming.ROMFetch(0x2, 0, 0, 0, 0);
                {
                    // lsls r0,r0,#24
                    ctx.R0 = ctx.R0 << 24;
                }
                {
                    // lsrs r0,r0,#24
                    uint result = ctx.R0 >> 24;
                    // Shifting left then right by 24 keeps only bits 0–7, so a returned 0x1234
                    // becomes 0x34.
                    ctx.N = (int)result < 0; // negative flag
                    ctx.Z = result == 0;
                    // C takes the last bit shifted out, which is bit 23 of the value after the
                    // left shift.
                    ctx.C = (ctx.R0 & (1u << 23)) != 0;
                    ctx.R0 = result;
                }
            } else {
                // Empty slot: the result is 0 and GetPredefinedScript is not called.
                Scheduler.Cycles += CPUTiming.ROMFetch(0x2, 0, 0, 0, 0);
                {
                    // movs r0,#0x00
                    uint result = 0u;
                    ctx.N = (result & (1u << 31)) != 0; // negative flags
                    ctx.Z = result == 0;
                    ctx.R0 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0x0, 0, 1, 1, 1);
            {
                // pop r4
                uint popAddr = ctx.R13;
                // Restores the caller's R4 on both paths.
                ctx.R4 = Memory.Read32(popAddr, 0x47084708u);
                ctx.R13 += 4;
            }
            {
                // pop r1
                uint popAddr = ctx.R13;
                // The return address goes to R1, so the byte result in R0 survives the exit.
                ctx.R1 = Memory.Read32(popAddr, 0u);
                ctx.R13 += 4;
            }
            {
                // bx r1
                uint returnTarget = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, (returnTarget & 1) != 0);
                if ((returnTarget & ~1u) != branchTarget) {
                    // A target inside 0x80AC276–0x80AC2B9 is this method's own body and raises the
                    // jump error.
                    if ((returnTarget & ~1u) >= 0x80AC276u && (returnTarget & ~1u) < 0x80AC2BAu) {
                        throw Recomp.JumpError("GroundObject_GetScript", 0x80AC2B8u, returnTarget);
                    }
                    Recomp.IndirectJump(ctx, returnTarget);
                }
            }
        }
        
        /// <summary>
        /// Logs, then runs a script for the slot index in R0, with the R1 and R2 arguments kept in
        /// R5 and R6 across the Log call. For a non-empty slot it calls GroundScript_ExecutePP with
        /// slot+56, R1, R2 and 0x08118504 in R3. It then sets the byte at slot+316 to 1 and returns
        /// 1. For an empty slot it returns 0.
        /// </summary>
        public static void GroundObject_ExecuteScript(RecompContext ctx) {
            uint branchTarget = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0xd, 3, 4, 0, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            {
                // push r4-r6, lr
                ctx.R13 -= 16;
                // Four words are pushed: R4 at the lowest address, then R5 and R6, with R14 at the
                // top.
                uint pushAddr = ctx.R13;
                Memory.Write32(pushAddr, ctx.R4);
                Memory.Write32(pushAddr + 4, ctx.R5);
                Memory.Write32(pushAddr + 8, ctx.R6);
                Memory.Write32(pushAddr + 12, ctx.R14);
                // The count is lowered by the sequential saving for the four consecutive stack
                // writes.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushAddr, 4);
            }
            {
                // movs r3,r0
                ctx.R3 = ctx.R0;
            }
            {
                // movs r5,r1
                ctx.R5 = ctx.R1;
            }
            {
                // movs r6,r2
                ctx.R6 = ctx.R2;
            }
            {
                // lsls r3,r3,#16
                ctx.R3 = ctx.R3 << 16;
            }
            {
                // asrs r3,r3,#16
                ctx.R3 = (uint)((int)ctx.R3 >> 16);
            }
            {
                // ldr r1,=0x03001B88
                ctx.R1 = 0x3001B88u;
            }
            {
                // lsls r0,r3,#3
                ctx.R0 = ctx.R3 << 3;
            }
            {
                // subs r0,r0,r3
                ctx.R0 = ctx.R0 - ctx.R3;
            }
            {
                // lsls r0,r0,#4
                ctx.R0 = ctx.R0 << 4;
            }
            {
                // adds r0,r0,r3
                ctx.R0 = ctx.R0 + ctx.R3;
            }
            {
                // lsls r0,r0,#2
                ctx.R0 = ctx.R0 << 2;
            }
            {
                // ldr r1,[r1]
                ctx.R1 = Loads.Word(ctx.R1, 0x49074907u);
            }
            {
                // adds r4,r1,r0
                ctx.R4 = ctx.R1 + ctx.R0;
            }
            {
                // ldr r1,=0x081184CC
                ctx.R1 = 0x81184CCu;
            }
            {
                // movs r0,#0x00
                ctx.R0 = 0u;
            }
            {
                // adds r2,r3,#0
                uint op1 = ctx.R3;
                // R2 = sign-extended index, the third argument to Log after R0 = 0 and R1 =
                // 0x081184CC.
                uint op2 = 0u;
                uint result = op1 + op2;
                ctx.N = (int)result < 0; // negative flag
                ctx.Z = result == 0;
                ctx.C = result < op1; // unsigned overflow
                ctx.V = (((op1 ^ result) & (op2 ^ result)) & (1 << 31)) != 0; // signed overflow
                ctx.R2 = result;
            }
            {
                // bl   Log
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
                ctx.R14 = 0x80AC2E3u;
                // R4, R5 and R6 are the only values the code after this call still uses.
                Funcs.Log(ctx);
                // An unwind that cannot resume after Log ends the method with all four pushed
                // words left on the guest stack.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80AC2E2u))
                    return;
            }
            // The empty-slot test comes after Log, so Log is called for empty slots too.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0x4, 0, 1, 0, 1);
            {
                // movs r0,#0x06
                ctx.R0 = 6u;
            }
            {
                // ldrsh r1,[r4,r0]
                ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 0x42404240u);
            }
            {
                // movs r0,#0x01
                ctx.R0 = 1u;
            }
            {
                // rsbs r0,r0,#0
                ctx.R0 = 0u - ctx.R0;
            }
            {
                // cmp r1,r0
                uint result = ctx.R1 - ctx.R0;
                // Only Z is tested by the branch below.
                ctx.Z = result == 0;
                ctx.C = ctx.R1 >= ctx.R0; // no borrow (unsigned greater or equal)
                ctx.V = (((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ result)) & (1 << 31)) != 0; // signed overflow
            }
            // Non-empty slot: R0 = slot+56, R3 = 0x08118504, R1 = saved R1 and R2 = saved R2.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0x6, 1, 1, 0, 1);
                {
                    // movs r0,r4
                    ctx.R0 = ctx.R4;
                }
                {
                    // adds r0,#0x38
                    ctx.R0 += 56;
                }
                {
                    // ldr r3,=0x08118504
                    ctx.R3 = 0x8118504u;
                }
                {
                    // movs r1,r5
                    ctx.R1 = ctx.R5;
                }
                {
                    // adds r2,r6,#0
                    uint op1 = ctx.R6;
                    // R2 is the incoming R2 taken from R6 without sign extension, unlike the
                    // index.
                    uint op2 = 0u;
                    uint result = op1 + op2;
                    ctx.N = (int)result < 0; // negative flag
                    ctx.Z = result == 0;
                    ctx.C = result < op1; // unsigned overflow
                    ctx.V = (((op1 ^ result) & (op2 ^ result)) & (1 << 31)) != 0; // signed overflow
                    ctx.R2 = result;
                }
                {
                    // bl   GroundScript_ExecutePP
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
                    ctx.R14 = 0x80AC30Bu;
                    Funcs.GroundScript_ExecutePP(ctx);
                    // If resuming after GroundScript_ExecutePP fails during an unwind, the slot
                    // byte is not set and nothing is popped.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80AC30Au))
                        return;
                }
                // Charges the fetches for the byte store sequence that follows.
                Scheduler.Cycles += CPUTiming.ROMFetch(0x4, 1, 0, 0, 0);
                {
                    // movs r0,#0x9E
                    ctx.R0 = 158u;
                }
                {
                    // lsls r0,r0,#1
                    ctx.R0 = ctx.R0 << 1;
                }
                {
                    // adds r1,r4,r0
                    uint op1 = ctx.R4;
                    // 158 << 1 = 316, so R1 = slot + 316 is the byte that receives 1.
                    uint op2 = ctx.R0;
                    uint result = op1 + op2;
                    ctx.C = result < op1; // unsigned overflow
                    ctx.V = (((op1 ^ result) & (op2 ^ result)) & (1 << 31)) != 0; // signed overflow
                    ctx.R1 = result;
                }
                {
                    // movs r0,#0x01
                    uint result = 1u;
                    // R0 = 1 is both the byte stored and the return value, and it replaces
                    // whatever GroundScript_ExecutePP returned.
                    ctx.N = (result & (1u << 31)) != 0; // negative flags
                    ctx.Z = result == 0;
                    ctx.R0 = result;
                }
                {
                    // strb r0,[r1]
                    Memory.Write8(ctx.R1, (byte)(ctx.R0));
                }
            } else {
                // Empty slot: the result is 0 and nothing is written to the slot.
                Scheduler.Cycles += CPUTiming.ROMFetch(0x2, 0, 0, 0, 0);
                {
                    // movs r0,#0x00
                    uint result = 0u;
                    ctx.N = (result & (1u << 31)) != 0; // negative flags
                    ctx.Z = result == 0;
                    ctx.R0 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
            }
            // This exit timing is shared by both paths.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0x0, 0, 1, 1, 1);
            {
                // pop r4-r6
                uint popAddr = ctx.R13;
                // Restores R4–R6 from the three lowest pushed words, in the order they were
                // pushed.
                ctx.R4 = Memory.Read32(popAddr, 0x47084708u);
                ctx.R5 = Memory.Read32(popAddr + 4, 0x47084708u);
                ctx.R6 = Memory.Read32(popAddr + 8, 0x47084708u);
                // The three consecutive reads earn a sequential saving that is taken off the
                // count.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddr, 3);
                // R13 moves past the three restored words. The fourth word, the return address, is
                // popped next into R1, so R0 keeps the result.
                ctx.R13 += 12;
            }
            {
                // pop r1
                uint popAddr = ctx.R13;
                ctx.R1 = Memory.Read32(popAddr, 0u);
                ctx.R13 += 4;
            }
            {
                // bx r1
                uint returnTarget = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, (returnTarget & 1) != 0);
                if ((returnTarget & ~1u) != branchTarget) {
                    // A target inside 0x80AC2BE–0x80AC31F lies in this method's own body and
                    // raises the jump error.
                    if ((returnTarget & ~1u) >= 0x80AC2BEu && (returnTarget & ~1u) < 0x80AC320u) {
                        throw Recomp.JumpError("GroundObject_ExecuteScript", 0x80AC318u, returnTarget);
                    }
                    // Other targets that differ from the entry R14 go to Recomp.IndirectJump.
                    Recomp.IndirectJump(ctx, returnTarget);
                }
            }
        }
    }
}
