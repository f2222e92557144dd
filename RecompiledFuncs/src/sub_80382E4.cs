/*
 * Sets up a block whose pointer is kept in the word at 0x203B360, then hands parts of it to
 * display helpers; the incoming R0 is the only input and is kept in R8 throughout. If that word is
 * zero, MemoryAlloc is called with R0 = 436 and R1 = 8. Its result is stored at 0x203B360 and
 * passed to MemoryFill8 with R1 = 0 and R2 = 436. A non-zero word is reused as it is. Four copies
 * of the 24 bytes at 0x080E6E7C are then written to offsets 328 to 423, ShowWindows gets block +
 * 328, SetMenuItems runs only when R0 was 37, and sub_8035CF4 and sub_8038440 follow. R4–R7, R8,
 * R9 and the return address are saved at entry and restored in reverse order before the return.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Address: 0x080382E4
        /// </summary>
        /// <param name="ctx">The recompilation context.</param>
        public static void sub_80382E4(LibRecomp.RecompContext ctx) {
            // Caller's return address with bit 0 (the Thumb state bit) cleared; the final pop
            // compares against it to tell an ordinary return from a jump elsewhere.
            uint returnAddr = ctx.R14 & ~1U;
            // Charges the entry block's cycles before any work, then runs pending scheduler events
            // once the count reaches the next event time.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 3, 3, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            {
                // Emulates a five-register push: R4–R7 and R14 go to SP−20 through SP−4 in
                // ascending order, and the pops at the end read them back in this layout.
                uint spAdd = ctx.R13;
                uint spSubArg = unchecked(spAdd - 20U);
                Memory.Write32(spSubArg + 0U, ctx.R4);
                Memory.Write32(spSubArg + 4U, ctx.R5);
                Memory.Write32(spSubArg + 8U, ctx.R6);
                Memory.Write32(spSubArg + 12U, ctx.R7);
                Memory.Write32(spSubArg + 16U, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(spSubArg, 5);
                ctx.R13 = unchecked(spAdd - 20U);
            }
            {
                // R8 and R9 are moved through R6 and R7, which are already saved, and pushed as a
                // pair; the epilogue reverses this through R3 and R4.
                ctx.R7 = ctx.R9;
            }
            {
                ctx.R6 = ctx.R8;
            }
            {
                uint spAdd = ctx.R13;
                uint spSubArg = unchecked(spAdd - 8U);
                Memory.Write32(spSubArg + 0U, ctx.R6);
                Memory.Write32(spSubArg + 4U, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(spSubArg, 2);
                ctx.R13 = unchecked(spAdd - 8U);
            }
            {
                // Reserves 16 bytes of locals at SP..SP+15; only the R8 == 37 path fills them, as
                // the four stack arguments of SetMenuItems.
                ctx.R13 = unchecked(ctx.R13 - 16U);
            }
            {
                // The incoming R0 is kept in R8 because every call below overwrites R0; it is
                // later tested against 37 and stored at offset 0 of the block.
                ctx.R8 = ctx.R0;
            }
            {
                // Address of the word holding the block pointer; sub_80383A8 and sub_80383D4 read
                // the same word.
                ctx.R5 = 0x203B360U;
            }
            {
                ctx.R0 = Loads.Word(ctx.R5, 0xD10AD10AU);
            }
            {
                uint rOp = ctx.R0;
                // Only Z is updated: a zero pointer takes the allocation path, and any other value
                // skips it.
                ctx.Z = rOp == 0;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // Size is built as 218 << 1 = 436 and kept in R4 so it can be reused as the fill
                // length after the call.
                ctx.R4 = 218U;
                ctx.R4 <<= 1;
                {
                    uint rL = ctx.R4;
                    uint rI = 0U;
                    uint rA = unchecked(rL + rI);
                    ctx.C = rA < rL;
                    ctx.V = ((int)((rL ^ rA) & (rI ^ rA)) < 0);
                    ctx.R0 = rA;
                }
                {
                    uint rB = 8U;
                    ctx.N = (int)rB < 0;
                    ctx.Z = rB == 0;
                    ctx.R1 = rB;
                }
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R14 is set to the address after the call with bit 0 set, so the callee's
                    // return check matches it; if the runtime is unwinding and TryResumeAt rejects
                    // that address, this method returns at once without running the rest.
                    ctx.R14 = 0x8038305U;
                    Funcs.MemoryAlloc(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8038304U)) {
                        return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                // Stores MemoryAlloc's R0 result at 0x203B360 without changing R0, so the same
                // value becomes MemoryFill8's first argument.
                Memory.Write32(ctx.R5, ctx.R0);
                ctx.R1 = 0U;
                {
                    uint rL = ctx.R4;
                    uint rI = 0U;
                    uint rA = unchecked(rL + rI);
                    ctx.N = (int)rA < 0;
                    ctx.Z = rA == 0;
                    ctx.C = rA < rL;
                    ctx.V = ((int)((rL ^ rA) & (rI ^ rA)) < 0);
                    ctx.R2 = rA;
                }
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x803830FU;
                    Funcs.MemoryFill8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803830EU)) {
                        return;
                    }
                }
            }
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 1, 0, 1);
                // R12 keeps 0x203B360 because the loop's three-register loads overwrite R5. R9 =
                // 164 << 1 = 328 is the destination offset inside the block, R4 the fixed source
                // address, R3 the running byte offset and R2 the counter.
                ctx.R12 = ctx.R5;
                ctx.R0 = 164U;
                ctx.R0 <<= 1;
                ctx.R9 = ctx.R0;
                ctx.R4 = 0x080E6E7CU;
                ctx.R3 = 0U;
                ctx.R2 = 3U;
            }
            while (true) {
                {
                    // Each iteration charges its cycles and checks for due events before copying.
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 0, 2, 3, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        HandleEvents(ctx);
                    }
                    ctx.R5 = ctx.R12;
                }
                {
                    // Destination = block pointer + R3 + 328, with the pointer re-read from
                    // 0x203B360 on every iteration.
                    ctx.R1 = Loads.Word(ctx.R5, 0x44494449U);
                }
                {
                    ctx.R1 = unchecked(ctx.R1 + ctx.R3);
                }
                {
                    ctx.R1 = unchecked(ctx.R1 + ctx.R9);
                }
                {
                    // The source restarts at R4 each time and R4 is never advanced, so every
                    // iteration copies the same 24 bytes as two 12-byte load/store bursts through
                    // R5–R7.
                    ctx.R0 = ctx.R4;
                }
                {
                    uint spCopy = ctx.R0;
                    uint spLoad = spCopy;
                    ctx.R5 = Memory.Read32(spLoad + 0, 0xC8E0C8E0U);
                    ctx.R6 = Memory.Read32(spLoad + 4, 0xC8E0C8E0U);
                    ctx.R7 = Memory.Read32(spLoad + 8, 0xC8E0C8E0U);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(spLoad, 3);
                    ctx.R0 = unchecked(spCopy + 12U);
                }
                {
                    uint spCopy = ctx.R1;
                    uint spStore = spCopy;
                    Memory.Write32(spStore + 0, ctx.R5);
                    Memory.Write32(spStore + 4, ctx.R6);
                    Memory.Write32(spStore + 8, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(spStore, 3);
                    ctx.R1 = unchecked(spCopy + 12U);
                }
                {
                    uint spCopy = ctx.R0;
                    uint spLoad = spCopy;
                    ctx.R5 = Memory.Read32(spLoad + 0, 0x33183318U);
                    ctx.R6 = Memory.Read32(spLoad + 4, 0x33183318U);
                    ctx.R7 = Memory.Read32(spLoad + 8, 0x33183318U);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(spLoad, 3);
                    ctx.R0 = unchecked(spCopy + 12U);
                }
                {
                    uint spCopy = ctx.R1;
                    uint spStore = spCopy;
                    Memory.Write32(spStore + 0, ctx.R5);
                    Memory.Write32(spStore + 4, ctx.R6);
                    Memory.Write32(spStore + 8, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(spStore, 3);
                    ctx.R1 = unchecked(spCopy + 12U);
                }
                {
                    // R3 advances by 24, giving destination offsets 328, 352, 376 and 400.
                    ctx.R3 = unchecked(ctx.R3 + 24U);
                }
                {
                    ctx.R2 = unchecked(ctx.R2 - 1U);
                }
                {
                    // The loop exits only when N != V, that is, when R2 is signed-negative. R2
                    // goes 3→2→1→0→−1, so four iterations run, and the last one writes up to
                    // offset 423, inside the 436 bytes.
                    uint rOp = ctx.R2;
                    uint rIM = 0U;
                    uint rSub = unchecked(rOp - rIM);
                    ctx.N = (int)rSub < 0;
                    ctx.Z = rSub == 0;
                    ctx.C = rOp >= rIM;
                    ctx.V = ((int)((rOp ^ rIM) & (rOp ^ rSub)) < 0);
                }
                if (ctx.N != ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x803833BU;
                Funcs.ResetUnusedInputStruct(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803833AU)) {
                    return;
                }
            }
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 1, 1, 1);
                // R5 must be reloaded because the copy loop left data words in it.
                ctx.R5 = 0x203B360U;
            }
            {
                ctx.R0 = Loads.Word(ctx.R5, 0x00760076U);
            }
            {
                ctx.R6 = 164U;
                ctx.R6 <<= 1;
            }
            {
                // R0 = block + 328, the first copied record, is passed to ShowWindows with R1 = 1
                // and R2 = 1; R6 keeps 328 for the next branch.
                uint rL = ctx.R0;
                uint rI = ctx.R6;
                uint rS = unchecked(rL + rI);
                ctx.C = rS < rL;
                ctx.V = ((int)((rL ^ rS) & (rI ^ rS)) < 0);
                ctx.R0 = rS;
            }
            {
                ctx.R1 = 1U;
            }
            {
                uint rB = 1U;
                ctx.N = (int)rB < 0;
                ctx.Z = rB == 0;
                ctx.R2 = rB;
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x803834DU;
                Funcs.ShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803834CU)) {
                    return;
                }
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R7 = ctx.R8;
                // Only Z from R8 − 37 is used; any argument other than 37 skips SetMenuItems.
                uint rSub = unchecked(ctx.R7 - 37U);
                ctx.Z = rSub == 0;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 4, 4, 3, 2);
                // Register arguments are R0 = block + 8, R1 = block + 328, R2 = 0 and R3 =
                // 0x080E6E94. The stack words at SP, SP+4, SP+8 and SP+12 receive 0x080E6EAC, 0, 4
                // and 0.
                ctx.R1 = Loads.Word(ctx.R5, 0x30083008U);
                ctx.R0 = ctx.R1;
                ctx.R0 = unchecked(ctx.R0 + 8U);
                {
                    uint rL = ctx.R1;
                    uint rI = ctx.R6;
                    uint rS = unchecked(rL + rI);
                    ctx.C = rS < rL;
                    ctx.V = ((int)((rL ^ rS) & (rI ^ rS)) < 0);
                    ctx.R1 = rS;
                }
                {
                    ctx.R3 = 0x080E6E94U;
                }
                {
                    ctx.R2 = 0x080E6EACU;
                }
                {
                    uint addr = ctx.R13;
                    Memory.Write32(addr, ctx.R2);
                }
                {
                    ctx.R4 = 0U;
                }
                {
                    uint addr = unchecked(ctx.R13 + 4U);
                    Memory.Write32(addr, ctx.R4);
                }
                {
                    ctx.R2 = 4U;
                }
                {
                    uint addr = unchecked(ctx.R13 + 8U);
                    Memory.Write32(addr, ctx.R2);
                }
                {
                    uint addr = unchecked(ctx.R13 + 12U);
                    Memory.Write32(addr, ctx.R4);
                }
                {
                    uint rB = 0U;
                    ctx.N = (int)rB < 0;
                    ctx.Z = rB == 0;
                    ctx.R2 = rB;
                }
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8038371U;
                    Funcs.SetMenuItems(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8038370U)) {
                        return;
                    }
                }
            }
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                // sub_8035CF4 gets R0 = block + 8, R1 = 0 and R2 = 1, whether or not SetMenuItems
                // ran.
                ctx.R0 = Loads.Word(ctx.R5, 0x21002100U);
                uint rL = ctx.R0;
                uint rI = 8U;
                uint rA = unchecked(rL + rI);
                ctx.C = rA < rL;
                ctx.V = ((int)((rL ^ rA) & (rI ^ rA)) < 0);
                ctx.R0 = rA;
                ctx.R1 = 0U;
                uint rB = 1U;
                ctx.N = (int)rB < 0;
                ctx.Z = rB == 0;
                ctx.R2 = rB;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x803837DU;
                Funcs.sub_8035CF4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803837CU)) {
                    return;
                }
            }
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 2, 4, 0, 1);
                // Writes the saved argument to offset 0 of the block and zero to offset 4, then
                // calls sub_8038440 with R0 = 0.
                ctx.R1 = Loads.Word(ctx.R5, 0x60086008U);
                ctx.R0 = ctx.R8;
                Memory.Write32(ctx.R1, ctx.R0);
                uint rB = 0U;
                ctx.N = (int)rB < 0;
                ctx.Z = rB == 0;
                ctx.R0 = rB;
                Memory.Write32(ctx.R1 + 4, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x803838BU;
                Funcs.sub_8038440(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803838AU)) {
                    return;
                }
            }
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
                // Drops the 16 bytes of locals, pops the saved R8/R9 pair through R3 and R4, and
                // moves them back into the high registers.
                ctx.R13 = unchecked(ctx.R13 + 16U);
                uint spLoad = ctx.R13;
                uint spCopy = spLoad;
                ctx.R3 = Memory.Read32(spCopy + 0, 0x46A146A1U);
                ctx.R4 = Memory.Read32(spCopy + 4, 0x46A146A1U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(spCopy, 2);
                ctx.R13 = unchecked(spLoad + 8U);
                ctx.R8 = ctx.R3;
            }
            {
                ctx.R9 = ctx.R4;
            }
            {
                // Pops R4–R7 in the same layout they were pushed at entry.
                uint spLoad = ctx.R13;
                uint spCopy = spLoad;
                ctx.R4 = Memory.Read32(spCopy + 0, 0x47004700U);
                ctx.R5 = Memory.Read32(spCopy + 4, 0x47004700U);
                ctx.R6 = Memory.Read32(spCopy + 8, 0x47004700U);
                ctx.R7 = Memory.Read32(spCopy + 12, 0x47004700U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(spCopy, 4);
                ctx.R13 = unchecked(spLoad + 16U);
            }
            {
                uint spLoad = ctx.R13;
                uint spCopy = spLoad;
                // Pops the saved R14 into R0 and branches to it, so nothing is returned in R0. A
                // value equal to returnAddr is a plain return. An address inside this body
                // (0x080382E6 to 0x080383A7) goes to JumpError; the single unsigned subtraction
                // wraps lower addresses to huge values, so one compare covers both ends. Any other
                // address goes to IndirectJump.
                ctx.R0 = Memory.Read32(spCopy + 0, 0xB360B360U);
                ctx.R13 = unchecked(spLoad + 4U);
                uint addr = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(addr, (addr & 1U) != 0U);
                if ((addr & ~1U) != returnAddr) {
                    if (unchecked((addr & ~1U) - 0x080382E6U) < 194U) {
                        throw Recomp.JumpError("sub_80382E4", 0x08038396U, addr);
                    }
                    Recomp.IndirectJump(ctx, addr);
                }
            }
        }
    }
}
