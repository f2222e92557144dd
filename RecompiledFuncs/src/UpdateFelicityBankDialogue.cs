/*
 * Runs one update step of a dialogue routine against the shared register context. It reads a
 * selector from offset 4 of a structure whose pointer is stored at a fixed address, and for
 * selectors 0 through 12 it jumps through a table of code addresses to one of the labeled blocks.
 * Most blocks store a new value at offset 8 of that structure, pick one word from a 60-byte record
 * chosen by the word at offset 0, and hand it in R0–R3 to a dialogue-box routine. Two blocks
 * instead fill fields of the structure and call sub_8013AA0, sub_8016B48 and
 * CreateFelicityMoneySavingsHeader. Scheduler.Cycles is charged for each block taken. After every
 * call the method returns at once if the callee started unwinding and resuming at the matching
 * return point fails; other finished paths end at L16, which undoes the entry frame.
 */
namespace RecompiledFuncs;

using System;
using LibRecomp;
using AGBModern;
public static partial class Funcs {
    public static partial class Original {
        public static void UpdateFelicityBankDialogue(RecompContext ctx) {
            // The return address with bit 0 cleared, kept so the exit at L16 can tell a plain
            // return to the caller from any other jump target.
            uint ra = ctx.R14 & ~1U;
            // Charges the entry instructions, then lets the scheduler run any events that came due
            // before this method changes memory.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }
            {
                // Pushes R4, R5 and R14 as three words below the current stack pointer, with R4 at
                // the lowest address. The epilogue pops them in the same layout, so the order must
                // match.
                uint sp = (ctx.R13);
                Memory.Write32(sp - 12 + 0, ctx.R4);
                Memory.Write32(sp - 12 + 4, ctx.R5);
                Memory.Write32(sp - 12 + 8, ctx.R14);
                // The three stores are sequential, so a SequentialSaving credit for three words is
                // taken back from the cycle count.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp - 12, 3);
            }
            // The first 12 bytes cover the pushed registers. The next 20 bytes reserve five words
            // at sp+0 through sp+16, which are filled as stack arguments only on the path that
            // calls CreateMenuDialogueBoxAndPortrait.
            ctx.R13 = ctx.R13 - 12;
            ctx.R13 = ctx.R13 - 20;
            ctx.R1 = (uint)(33796612);
            // R0 becomes the structure pointer stored at the fixed address in R1. The next load
            // replaces it with the selector at offset 4 of that structure.
            ctx.R0 = Loads.Word(ctx.R1, 470424586U);
            ctx.R0 = Loads.Word(ctx.R0 + 4, 671885324U);
            // R2 keeps the fixed address so that later blocks can load the structure pointer again
            // from it.
            ctx.R2 = ctx.R1;
            {
                // Unsigned compare of the selector with 12. The branch condition C && !Z means
                // unsigned higher. For example, 13 gives C true and Z false and leaves through
                // L16, while 12 gives Z true and stays. Because the compare is unsigned, any value
                // above 12 takes the early exit, including values with the top bit set.
                uint rn = ctx.R0;
                uint op = 12;
                uint _result = rn - op;
                ctx.N = (int)(_result) < 0;
                ctx.Z = _result == 0;
                ctx.C = (rn) >= op;
                ctx.V = (int)(((rn ^ op) & (rn ^ _result))) < 0;
                if (ctx.C && !ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0) + CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L16; } else { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            // Scales the selector to a word offset into the address table at 134309216. For
            // example, selector 2 reads the word at 134309224.
            ctx.R0 = ctx.R0 * 4;
            ctx.R1 = (uint)(134309216);
            {
                uint a = ctx.R0;
                uint b = ctx.R1;
                uint _result = a + b;
                ctx.N = (int)(_result) < 0;
                ctx.Z = _result == 0;
                // On this add, carry is set only when the unsigned sum wrapped around, which shows
                // up as a result smaller than the first operand.
                ctx.C = _result < a;
                ctx.V = (int)(((a ^ _result) & (b ^ _result))) < 0;
                ctx.R0 = _result;
            }
            ctx.R0 = Loads.Word(ctx.R0, 2986652164U);
            uint r0_got1 = ctx.R0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Bit 0 of the loaded table word is cleared before matching, so an entry counts as a
            // match whether or not that bit is set. The nested range checks only split the search;
            // each case jumps to its label.
            uint uaddr1 = r0_got1 & ~1U;
            if (uaddr1 <= 134309596) {
                switch (uaddr1) {
                    case 134309268: goto L0;
                    case 134309300: goto L1;
                    case 134309456: goto L3;
                    case 134309480: goto L4;
                    case 134309572: goto L5;
                    case 134309596: goto L6;
                }
            } else if (uaddr1 <= 134309836) {
                switch (uaddr1) {
                    case 134309708: goto L7;
                    case 134309800: goto L8;
                    case 134309836: goto L9;
                }
            } else if (uaddr1 <= 134310066) {
                switch (uaddr1) {
                    case 134309980: goto L12;
                    case 134310066: goto L14;
                }
            } else {
                switch (uaddr1) {
                    case 134310084: goto L15;
                    case 134310124: goto L16;
                }
            }
            // A table entry that names none of the labels raises SwitchError. The error reports
            // the unmodified loaded value.
            throw LibRecomp.Recomp.SwitchError("UpdateFelicityBankDialogue", (uint)(134309206), r0_got1);
            L0: ;  // Branch here
            // Block for one selector: loads the structure pointer again into R2 and stores 1 into
            // its offset 8.
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(4, 2, 4, 2, 3);
            ctx.R2 = Loads.Word(ctx.R2, 1620074640U);
            ctx.R0 = (uint)(1);
            Memory.Write32(ctx.R2 + 8, ctx.R0);
            ctx.R3 = (uint)(135088608);
            ctx.R1 = Loads.Word(ctx.R2, 440408640U);
            // Computes R1*16 - R1 = 15*R1, then shifts left by 2 to get 60*R1, the byte offset of
            // record R1 in the table at 135088608. For example, R1 = 3 gives 48 - 3 = 45, then
            // 180. This block takes word 0 of that record.
            ctx.R0 = ctx.R1 << 4;
            ctx.R0 = ctx.R0 - ctx.R1;
            ctx.R0 = ctx.R0 << 2;
            ctx.R0 = ctx.R0 + ctx.R3;
            ctx.R0 = Loads.Word(ctx.R0, 1746036754U);
            {
                // R2 moves to offset 164 of the structure. The word loaded there becomes the third
                // argument for CreateDialogueBoxAndPortrait at L11.
                uint rn = (ctx.R2);
                uint p2 = 164;
                uint sum = rn + p2;
                ctx.C = sum < rn;
                ctx.V = (int)(((rn ^ sum) & (p2 ^ sum))) < 0;
                ctx.R2 = +sum;
            }
            ctx.R2 = Loads.Word(ctx.R2, 0U);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L11;
            L1: ;  // Branch here
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to the return point plus 1. The unwinding check right after the call
            // resumes at the even address 134309304, so these two values stay paired.
            ctx.R14 = (uint)(134309305);
            Funcs.CreateFelicityBankShopMenu(ctx);
            // If the callee is unwinding and resuming at this call's return point fails, the
            // method stops here. The stack frame it pushed is not popped on this path.
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134309304U)) { return; }
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(7, 3, 3, 3, 2);
            ctx.R0 = (uint)(33796612);
            // R12 holds the structure pointer for the rest of this block, because R0 through R3
            // are reused to build the call arguments.
            ctx.R0 = Loads.Word(ctx.R0, 537010178U);
            ctx.R12 = ctx.R0;
            ctx.R0 = (uint)(2);
            ctx.R1 = ctx.R12;
            Memory.Write32(ctx.R1 + 8, ctx.R0);
            ctx.R0 = (uint)(33797216);
            ctx.R0 = Loads.Word(ctx.R0, 10158235U);
            // 153 << 2 = 612, the offset of a word inside the object whose pointer is stored at
            // 33797216. Blocks for other selectors use the same offset, along with 152 << 2 = 608.
            ctx.R3 = (uint)(153);
            ctx.R3 = ctx.R3 << 2;
            ctx.R0 = ctx.R0 + ctx.R3;
            ctx.R4 = Loads.Word(ctx.R0, 3508130073U);
            {
                uint r = ctx.R4;
                uint _result = r;
                ctx.Z = _result == 0;
                // When the word at offset 612 is zero, the else path takes word 1 of the record
                // (offset 4). When it is nonzero, the code falls through to the block below, which
                // takes word 2 (offset 8) and first copies that value to the fixed address
                // 33742384.
                if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } else {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(8, 3, 5, 2, 3);
                    ctx.R2 = (uint)(135088608);
                    ctx.R1 = Loads.Word(ctx.R1, 440408640U);
                    ctx.R0 = ctx.R1 << 4;
                    ctx.R0 = ctx.R0 - ctx.R1;
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R2 = ctx.R2 + 4;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = Loads.Word(ctx.R0, 1764387114U);
                    ctx.R5 = ctx.R12;
                    // Builds the register arguments: R2 is the word at offset 16 of the structure
                    // and R3 is the address of offset 20.
                    ctx.R2 = Loads.Word(ctx.R5 + 16, 856961812U);
                    ctx.R3 = ctx.R12;
                    ctx.R3 = ctx.R3 + 20;
                    ctx.R1 = ctx.R12;
                    ctx.R1 = ctx.R1 + 84;
                    // Stack arguments at sp+0 through sp+8 are the address of offset 84, the
                    // constant 4, and R4. R4 is zero on this path, because the branch above was
                    // taken only when it was zero.
                    Memory.Write32(ctx.R13 + 0, ctx.R1);
                    ctx.R1 = (uint)(4);
                    Memory.Write32(ctx.R13 + 4, ctx.R1);
                    Memory.Write32(ctx.R13 + 8, ctx.R4);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L2;
                }
            }
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(8, 5, 6, 2, 4);
            ctx.R0 = (uint)(33742384);
            // Copies the nonzero word read from offset 612 to the fixed address 33742384. Later
            // blocks write there too.
            Memory.Write32(ctx.R0, ctx.R4);
            ctx.R2 = (uint)(135088608);
            ctx.R0 = ctx.R12;
            ctx.R1 = Loads.Word(ctx.R0, 440408640U);
            ctx.R0 = ctx.R1 << 4;
            ctx.R0 = ctx.R0 - ctx.R1;
            ctx.R0 = ctx.R0 << 2;
            ctx.R2 = ctx.R2 + 8;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = Loads.Word(ctx.R0, 1762289930U);
            ctx.R1 = ctx.R12;
            ctx.R2 = Loads.Word(ctx.R1 + 16, 856961812U);
            ctx.R3 = ctx.R12;
            ctx.R3 = ctx.R3 + 20;
            ctx.R1 = ctx.R1 + 84;
            Memory.Write32(ctx.R13 + 0, ctx.R1);
            ctx.R1 = (uint)(4);
            Memory.Write32(ctx.R13 + 4, ctx.R1);
            ctx.R1 = (uint)(0);
            // On this path the third stack argument is an explicit 0, so both routes into L2 pass
            // 0 in that slot.
            Memory.Write32(ctx.R13 + 8, ctx.R1);
            // Both branches of the selector block join here. The last two stack arguments, the
            // word at offset 164 and the constant 12, are added, and R1 is cleared before
            // CreateMenuDialogueBoxAndPortrait is called.
            L2: ;  // Branch here
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 1, 1);
            ctx.R1 = ctx.R12;
            {
                uint rn = (ctx.R1);
                uint p2 = 164;
                uint sum = rn + p2;
                ctx.C = sum < rn;
                ctx.V = (int)(((rn ^ sum) & (p2 ^ sum))) < 0;
                ctx.R1 = +sum;
            }
            ctx.R1 = Loads.Word(ctx.R1, 554443020U);
            Memory.Write32(ctx.R13 + 12, ctx.R1);
            ctx.R1 = (uint)(12);
            Memory.Write32(ctx.R13 + 16, ctx.R1);
            {
                uint _result = 0;
                ctx.N = (int)(_result) < 0;
                ctx.Z = _result == 0;
                ctx.R1 = _result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)(134309445);
            Funcs.CreateMenuDialogueBoxAndPortrait(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134309444U)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0) + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // After the menu dialogue call, control goes straight to the shared epilogue.
            goto L16;
            L3: ;  // Branch here
            // Stores 1 at offset 8 and takes word 14 (offset 56) of the record. The table load and
            // the CreateDialogueBoxAndPortrait call are shared at L10.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 2, 2, 1);
            ctx.R3 = Loads.Word(ctx.R2, 1620598936U);
            ctx.R0 = (uint)(1);
            Memory.Write32(ctx.R3 + 8, ctx.R0);
            ctx.R2 = (uint)(135088608);
            ctx.R1 = Loads.Word(ctx.R3, 440408640U);
            ctx.R0 = ctx.R1 << 4;
            ctx.R0 = ctx.R0 - ctx.R1;
            ctx.R0 = ctx.R0 << 2;
            ctx.R2 = ctx.R2 + 56;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L10;
            L4: ;  // Branch here
            // Stores 6 at offset 8, then tests the word at offset 612 of the object whose pointer
            // is stored at 33797216.
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 3, 2, 2);
            ctx.R3 = Loads.Word(ctx.R2, 1620598936U);
            ctx.R0 = (uint)(6);
            Memory.Write32(ctx.R3 + 8, ctx.R0);
            ctx.R0 = (uint)(33797216);
            ctx.R0 = Loads.Word(ctx.R0, 11337901U);
            ctx.R5 = (uint)(153);
            ctx.R5 = ctx.R5 << 2;
            ctx.R0 = ctx.R0 + ctx.R5;
            ctx.R1 = Loads.Word(ctx.R0, 3507540240U);
            {
                uint r = ctx.R1;
                uint _result = r;
                ctx.Z = _result == 0;
                // When that word is zero, word 4 (offset 16) of the record is used. When it is
                // nonzero, the fall-through path first copies it to 33742384 and then uses word 5
                // (offset 20). Both routes load R2 from offset 164 and join at L11.
                if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } else {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 1, 3, 1, 3);
                    ctx.R2 = (uint)(135088608);
                    ctx.R1 = Loads.Word(ctx.R3, 440408640U);
                    ctx.R0 = ctx.R1 << 4;
                    ctx.R0 = ctx.R0 - ctx.R1;
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R2 = ctx.R2 + 16;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = Loads.Word(ctx.R0, 832844196U);
                    ctx.R1 = ctx.R3;
                    {
                        uint rn = (ctx.R1);
                        uint p2 = 164;
                        uint sum = rn + p2;
                        ctx.C = sum < rn;
                        ctx.V = (int)(((rn ^ sum) & (p2 ^ sum))) < 0;
                        ctx.R1 = +sum;
                    }
                    ctx.R2 = Loads.Word(ctx.R1, 0U);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L11;
                }
            }
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(7, 2, 3, 3, 3);
            ctx.R0 = (uint)(33742384);
            Memory.Write32(ctx.R0, ctx.R1);
            ctx.R2 = (uint)(135088608);
            ctx.R1 = Loads.Word(ctx.R3, 440408640U);
            ctx.R0 = ctx.R1 << 4;
            ctx.R0 = ctx.R0 - ctx.R1;
            ctx.R0 = ctx.R0 << 2;
            ctx.R2 = ctx.R2 + 20;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = Loads.Word(ctx.R0, 832844196U);
            ctx.R1 = ctx.R3;
            {
                uint rn = (ctx.R1);
                uint p2 = 164;
                uint sum = rn + p2;
                ctx.C = sum < rn;
                ctx.V = (int)(((rn ^ sum) & (p2 ^ sum))) < 0;
                ctx.R1 = +sum;
            }
            ctx.R2 = Loads.Word(ctx.R1, 3727744560U);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L11;
            L5: ;  // Branch here
            // Stores 1 at offset 8 and takes word 3 (offset 12) of the record through L10.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 2, 2, 1);
            ctx.R3 = Loads.Word(ctx.R2, 1620598936U);
            ctx.R0 = (uint)(1);
            Memory.Write32(ctx.R3 + 8, ctx.R0);
            ctx.R2 = (uint)(135088608);
            ctx.R1 = Loads.Word(ctx.R3, 440408640U);
            ctx.R0 = ctx.R1 << 4;
            ctx.R0 = ctx.R0 - ctx.R1;
            ctx.R0 = ctx.R0 << 2;
            ctx.R2 = ctx.R2 + 12;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L10;
            L6: ;  // Branch here
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
            ctx.R0 = (uint)(33797216);
            // R1 keeps the object pointer from 33797216, so the second test below can reach its
            // offset 612 without loading the pointer again.
            ctx.R1 = Loads.Word(ctx.R0, 10158235U);
            ctx.R3 = (uint)(152);
            ctx.R3 = ctx.R3 << 2;
            ctx.R0 = ctx.R1 + ctx.R3;
            ctx.R0 = Loads.Word(ctx.R0, 3507343629U);
            {
                uint r = ctx.R0;
                uint _result = r;
                ctx.Z = _result == 0;
                // When the word at offset 608 is zero, the else block stores 1 and uses word 7
                // (offset 28). Otherwise the code goes on to compare the word at offset 612 with
                // 9999998.
                if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } else {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 2, 2, 1);
                    ctx.R3 = Loads.Word(ctx.R2, 1620598936U);
                    ctx.R0 = (uint)(1);
                    Memory.Write32(ctx.R3 + 8, ctx.R0);
                    ctx.R2 = (uint)(135088608);
                    ctx.R1 = Loads.Word(ctx.R3, 440408640U);
                    ctx.R0 = ctx.R1 << 4;
                    ctx.R0 = ctx.R0 - ctx.R1;
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R2 = ctx.R2 + 28;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L10;
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
            ctx.R5 = (uint)(153);
            ctx.R5 = ctx.R5 << 2;
            ctx.R0 = ctx.R1 + ctx.R5;
            ctx.R1 = Loads.Word(ctx.R0, 1115767425U);
            ctx.R0 = (uint)(9999998);
            {
                uint rn = ctx.R1;
                uint op = ctx.R0;
                uint _result = rn - op;
                ctx.N = (int)(_result) < 0;
                ctx.Z = _result == 0;
                ctx.V = (int)(((rn ^ op) & (rn ^ _result))) < 0;
                // Z || N != V is a signed less-than-or-equal test. A value above 9999998 takes the
                // else block, storing 1 and using word 8 (offset 32). For example, 9999999 -
                // 9999998 = 1 leaves N, Z and V clear, so that value goes to the else block. A
                // value of 9999998 or less goes on to store 8 and use word 6 (offset 24).
                if (ctx.Z || ctx.N != ctx.V) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } else {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 2, 2, 1);
                    ctx.R3 = Loads.Word(ctx.R2, 1620598936U);
                    ctx.R0 = (uint)(1);
                    Memory.Write32(ctx.R3 + 8, ctx.R0);
                    ctx.R2 = (uint)(135088608);
                    ctx.R1 = Loads.Word(ctx.R3, 440408640U);
                    ctx.R0 = ctx.R1 << 4;
                    ctx.R0 = ctx.R0 - ctx.R1;
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R2 = ctx.R2 + 32;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L10;
                }
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 2, 2, 1);
            ctx.R3 = Loads.Word(ctx.R2, 1620598936U);
            ctx.R0 = (uint)(8);
            Memory.Write32(ctx.R3 + 8, ctx.R0);
            ctx.R2 = (uint)(135088608);
            ctx.R1 = Loads.Word(ctx.R3, 440408640U);
            ctx.R0 = ctx.R1 << 4;
            ctx.R0 = ctx.R0 - ctx.R1;
            ctx.R0 = ctx.R0 << 2;
            ctx.R2 = ctx.R2 + 24;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L10;
            L7: ;  // Branch here
            // R4 and, below, R2 both receive the structure pointer loaded from the fixed address
            // still held in R2.
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(7, 3, 4, 3, 3);
            ctx.R4 = Loads.Word(ctx.R2, 1745053699U);
            ctx.R0 = (uint)(33797216);
            ctx.R3 = Loads.Word(ctx.R0, 8978569U);
            ctx.R1 = (uint)(153);
            ctx.R1 = ctx.R1 << 2;
            ctx.R0 = ctx.R3 + ctx.R1;
            ctx.R1 = Loads.Word(ctx.R0, 440408640U);
            ctx.R0 = (uint)(9999999);
            // Stores 9999999 minus the word at offset 612 into offset 112 of the structure.
            ctx.R0 = ctx.R0 - ctx.R1;
            Memory.Write32(ctx.R4 + 112, ctx.R0);
            ctx.R5 = (uint)(152);
            ctx.R5 = ctx.R5 << 2;
            ctx.R1 = ctx.R3 + ctx.R5;
            ctx.R1 = Loads.Word(ctx.R1, 3707821312U);
            {
                uint rn = ctx.R0;
                uint op = ctx.R1;
                uint _result = rn - op;
                ctx.N = (int)(_result) < 0;
                ctx.Z = _result == 0;
                ctx.V = (int)(((rn ^ op) & (rn ^ _result))) < 0;
                // Signed compare. If the word at offset 608 is smaller than the stored difference,
                // it replaces the difference, so offset 112 ends up as the signed minimum of the
                // two. For example, a difference of 999 with 5000 at offset 608 keeps 999.
                if (ctx.Z || ctx.N != ctx.V) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    Memory.Write32(ctx.R4 + 112, ctx.R1);
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 6, 7, 2, 1);
            ctx.R2 = Loads.Word(ctx.R2, 1720739472U);
            ctx.R0 = Loads.Word(ctx.R2 + 112, 536944641U);
            // Copies the clamped value to offset 104 and fills the words at offsets 108 through
            // 132 with fixed values. Offset 124 receives the address of offset 216. R0 is then set
            // to point at offset 100 for the call to sub_8013AA0.
            Memory.Write32(ctx.R2 + 104, ctx.R0);
            ctx.R0 = (uint)(1);
            Memory.Write32(ctx.R2 + 108, ctx.R0);
            ctx.R0 = (uint)(5);
            Memory.Write32(ctx.R2 + 116, ctx.R0);
            ctx.R0 = (uint)(2);
            Memory.Write32(ctx.R2 + 120, ctx.R0);
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + 216;
            Memory.Write32(ctx.R2 + 124, ctx.R0);
            ctx.R1 = ctx.R2;
            ctx.R1 = ctx.R1 + 128;
            ctx.R0 = (uint)(80);
            Memory.Write32(ctx.R1 + 0, ctx.R0);
            ctx.R1 = ctx.R1 + 4;
            ctx.R0 = (uint)(18);
            Memory.Write32(ctx.R1 + 0, ctx.R0);
            ctx.R0 = ctx.R2;
            {
                uint rn = ctx.R0;
                uint p2 = 100;
                uint sum = rn + p2;
                ctx.N = (int)(sum) < 0;
                ctx.Z = sum == 0;
                ctx.C = sum < rn;
                ctx.V = (int)(((rn ^ sum) & (p2 ^ sum))) < 0;
                ctx.R0 = +sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)(134309789);
            Funcs.sub_8013AA0(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134309788U)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // Passes 1 in R0 to sub_8016B48 at L13. The similar block at L12 passes 0.
                uint _result = 1;
                ctx.N = (int)(_result) < 0;
                ctx.Z = _result == 0;
                ctx.R0 = _result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L13;
            L8: ;  // Branch here
            // Stores 1 at offset 8, copies the word at offset 12 of the structure to 33742384, and
            // takes word 9 (offset 36) through L10.
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(6, 3, 2, 5, 1);
            ctx.R3 = Loads.Word(ctx.R2, 1620598936U);
            ctx.R0 = (uint)(1);
            Memory.Write32(ctx.R3 + 8, ctx.R0);
            ctx.R1 = (uint)(33742384);
            ctx.R0 = Loads.Word(ctx.R3 + 12, 1241795076U);
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R2 = (uint)(135088608);
            ctx.R1 = Loads.Word(ctx.R3, 440408640U);
            ctx.R0 = ctx.R1 << 4;
            ctx.R0 = ctx.R0 - ctx.R1;
            ctx.R0 = ctx.R0 << 2;
            ctx.R2 = ctx.R2 + 36;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L10;
            L9: ;  // Branch here
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 2, 2, 2);
            ctx.R0 = (uint)(33797216);
            ctx.R3 = Loads.Word(ctx.R0, 8978569U);
            ctx.R1 = (uint)(152);
            ctx.R1 = ctx.R1 << 2;
            ctx.R0 = ctx.R3 + ctx.R1;
            ctx.R1 = Loads.Word(ctx.R0, 1115767425U);
            ctx.R0 = (uint)(99998);
            {
                uint rn = ctx.R1;
                uint op = ctx.R0;
                uint _result = rn - op;
                ctx.N = (int)(_result) < 0;
                ctx.Z = _result == 0;
                ctx.V = (int)(((rn ^ op) & (rn ^ _result))) < 0;
                // A word at offset 608 above 99998 (signed) leads to storing 1 and using word 12
                // (offset 48). Otherwise the word at offset 612 is tested next.
                if (ctx.Z || ctx.N != ctx.V) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } else {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 2, 2, 1);
                    ctx.R3 = Loads.Word(ctx.R2, 1620598936U);
                    ctx.R0 = (uint)(1);
                    Memory.Write32(ctx.R3 + 8, ctx.R0);
                    ctx.R2 = (uint)(135088608);
                    ctx.R1 = Loads.Word(ctx.R3, 440408640U);
                    ctx.R0 = ctx.R1 << 4;
                    ctx.R0 = ctx.R0 - ctx.R1;
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R2 = ctx.R2 + 48;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L10;
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R5 = (uint)(153);
            ctx.R5 = ctx.R5 << 2;
            // R4 keeps the address of offset 612. The fall-through block below copies that word to
            // 33742384 after the zero test.
            ctx.R4 = ctx.R3 + ctx.R5;
            ctx.R0 = Loads.Word(ctx.R4, 3507212555U);
            {
                uint r = ctx.R0;
                uint _result = r;
                ctx.Z = _result == 0;
                // A zero word at offset 612 leads to storing 1 and using word 11 (offset 44). A
                // nonzero word goes on to store 11 and use word 10 (offset 40).
                if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } else {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 2, 2, 1);
                    ctx.R3 = Loads.Word(ctx.R2, 1620598936U);
                    ctx.R0 = (uint)(1);
                    Memory.Write32(ctx.R3 + 8, ctx.R0);
                    ctx.R2 = (uint)(135088608);
                    ctx.R1 = Loads.Word(ctx.R3, 440408640U);
                    ctx.R0 = ctx.R1 << 4;
                    ctx.R0 = ctx.R0 - ctx.R1;
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R2 = ctx.R2 + 44;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L10;
                }
            }
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(5, 3, 2, 5, 1);
            ctx.R3 = Loads.Word(ctx.R2, 1620598936U);
            ctx.R0 = (uint)(11);
            Memory.Write32(ctx.R3 + 8, ctx.R0);
            ctx.R1 = (uint)(33742384);
            ctx.R0 = Loads.Word(ctx.R4, 1242057224U);
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R2 = (uint)(135088608);
            ctx.R1 = Loads.Word(ctx.R3, 440408640U);
            ctx.R0 = ctx.R1 << 4;
            ctx.R0 = ctx.R0 - ctx.R1;
            ctx.R0 = ctx.R0 << 2;
            ctx.R2 = ctx.R2 + 40;
            // Shared tail for the record blocks. On entry, R0 holds 60 times the record index, R2
            // holds the table base plus the chosen word offset, and R3 holds the structure
            // pointer. R0 ends as the selected word and R2 as the word at offset 164 of the
            // structure.
            L10: ;  // Branch here
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 0, 2);
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = Loads.Word(ctx.R0, 1746561050U);
            {
                uint rn = (ctx.R3);
                uint p2 = 164;
                uint sum = rn + p2;
                ctx.C = sum < rn;
                ctx.V = (int)(((rn ^ sum) & (p2 ^ sum))) < 0;
                ctx.R3 = +sum;
            }
            ctx.R2 = Loads.Word(ctx.R3, 553656576U);
            // R0 and R2 are set on every path into this label. The call then gets R1 = 0 and R3 =
            // 269.
            L11: ;  // Branch here
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            ctx.R3 = (uint)(269);
            {
                uint _result = 0;
                ctx.N = (int)(_result) < 0;
                ctx.Z = _result == 0;
                ctx.R1 = _result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)(134309965);
            Funcs.CreateDialogueBoxAndPortrait(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134309964U)) { return; }
            // After the dialogue box call, control goes to the shared epilogue.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0) + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L16;
            L12: ;
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(7, 3, 4, 3, 3);
            ctx.R4 = Loads.Word(ctx.R2, 1745053699U);
            ctx.R0 = (uint)(33797216);
            ctx.R3 = Loads.Word(ctx.R0, 8978569U);
            ctx.R1 = (uint)(152);
            ctx.R1 = ctx.R1 << 2;
            ctx.R0 = ctx.R3 + ctx.R1;
            // This block mirrors the one at L7 with the roles reversed. Offset 112 receives 99999
            // minus the word at offset 608, capped by the word at offset 612 through the same
            // signed minimum.
            ctx.R1 = Loads.Word(ctx.R0, 440408640U);
            ctx.R0 = (uint)(99999);
            ctx.R0 = ctx.R0 - ctx.R1;
            Memory.Write32(ctx.R4 + 112, ctx.R0);
            ctx.R5 = (uint)(153);
            ctx.R5 = ctx.R5 << 2;
            ctx.R1 = ctx.R3 + ctx.R5;
            ctx.R1 = Loads.Word(ctx.R1, 3707821312U);
            {
                uint rn = ctx.R0;
                uint op = ctx.R1;
                uint _result = rn - op;
                ctx.N = (int)(_result) < 0;
                ctx.Z = _result == 0;
                ctx.V = (int)(((rn ^ op) & (rn ^ _result))) < 0;
                if (ctx.Z || ctx.N != ctx.V) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    Memory.Write32(ctx.R4 + 112, ctx.R1);
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 6, 7, 2, 1);
            ctx.R2 = Loads.Word(ctx.R2, 1720739472U);
            ctx.R0 = Loads.Word(ctx.R2 + 112, 536944641U);
            Memory.Write32(ctx.R2 + 104, ctx.R0);
            ctx.R0 = (uint)(1);
            Memory.Write32(ctx.R2 + 108, ctx.R0);
            ctx.R0 = (uint)(5);
            Memory.Write32(ctx.R2 + 116, ctx.R0);
            ctx.R0 = (uint)(2);
            Memory.Write32(ctx.R2 + 120, ctx.R0);
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + 216;
            Memory.Write32(ctx.R2 + 124, ctx.R0);
            ctx.R1 = ctx.R2;
            ctx.R1 = ctx.R1 + 128;
            ctx.R0 = (uint)(80);
            Memory.Write32(ctx.R1 + 0, ctx.R0);
            ctx.R1 = ctx.R1 + 4;
            ctx.R0 = (uint)(18);
            Memory.Write32(ctx.R1 + 0, ctx.R0);
            ctx.R0 = ctx.R2;
            {
                uint rn = ctx.R0;
                uint p2 = 100;
                uint sum = rn + p2;
                ctx.N = (int)(sum) < 0;
                ctx.Z = sum == 0;
                ctx.C = sum < rn;
                ctx.V = (int)(((rn ^ sum) & (p2 ^ sum))) < 0;
                ctx.R0 = +sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)(134310061);
            Funcs.sub_8013AA0(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134310060U)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            {
                // Passes 0 in R0 to sub_8016B48, where the L7 block passed 1.
                uint _result = 0;
                ctx.N = (int)(_result) < 0;
                ctx.Z = _result == 0;
                ctx.R0 = _result;
            }
            // Both sub_8013AA0 blocks join here to call sub_8016B48 with the R0 value each one
            // set.
            L13: ;  // Branch here
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)(134310067);
            Funcs.sub_8016B48(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134310066U)) { return; }
            // Also a direct target in the dispatch table. A selector that lands here skips
            // sub_8016B48 and only calls CreateFelicityMoneySavingsHeader with R0 = 3.
            L14: ;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint _result = 3;
                ctx.N = (int)(_result) < 0;
                ctx.Z = _result == 0;
                ctx.R0 = _result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)(134310073);
            Funcs.CreateFelicityMoneySavingsHeader(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134310072U)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0) + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L16;
            L15: ;
            // Stores 1 at offset 8, copies the word at offset 12 to 33742384, and uses word 13
            // (offset 52) of the record. The L10 and L11 steps are repeated inline before the call
            // to CreateDialogueBoxAndPortrait.
            Scheduler.Cycles += 8 + CPUTiming.ROMFetch(9, 4, 4, 6, 3);
            ctx.R3 = Loads.Word(ctx.R2, 1620598936U);
            ctx.R0 = (uint)(1);
            Memory.Write32(ctx.R3 + 8, ctx.R0);
            ctx.R1 = (uint)(33742384);
            ctx.R0 = Loads.Word(ctx.R3 + 12, 1242122761U);
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R2 = (uint)(135088608);
            ctx.R1 = Loads.Word(ctx.R3, 440408640U);
            ctx.R0 = ctx.R1 << 4;
            ctx.R0 = ctx.R0 - ctx.R1;
            ctx.R0 = ctx.R0 << 2;
            ctx.R2 = ctx.R2 + 52;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = Loads.Word(ctx.R0, 1746561050U);
            {
                uint rn = (ctx.R3);
                uint p2 = 164;
                uint sum = rn + p2;
                ctx.C = sum < rn;
                ctx.V = (int)(((rn ^ sum) & (p2 ^ sum))) < 0;
                ctx.R3 = +sum;
            }
            ctx.R2 = Loads.Word(ctx.R3, 553656576U);
            ctx.R3 = (uint)(269);
            {
                uint _result = 0;
                ctx.N = (int)(_result) < 0;
                ctx.Z = _result == 0;
                ctx.R1 = _result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)(134310125);
            Funcs.CreateDialogueBoxAndPortrait(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134310124U)) { return; }
            // Epilogue. It is reached directly when the selector is above 12, and after every
            // dialogue or header call that did not stop for unwinding.
            L16: ;  // Branch here
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Releases the 20 argument bytes, pops R4 and R5, then pops the saved R14 into R0. The
            // popped word is the jump target.
            ctx.R13 = ctx.R13 + 20;
            uint ctxsp = ctx.R13;
            uint pop_sp = ctxsp;
            ctx.R4 = Memory.Read32(pop_sp + 0, 1191200512U);
            ctx.R5 = Memory.Read32(pop_sp + 4, 1191200512U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pop_sp, 2);
            ctx.R13 = ctxsp + 8;
            uint pop_sp1 = ctx.R13;
            ctx.R0 = Memory.Read32(pop_sp1 + 0, 3727744560U);
            ctx.R13 = pop_sp1 + 4;
            uint pop_jaddr = ctx.R0;
            // Bit 0 of the popped address is passed to JumpCycles as a flag, and it is ignored in
            // the comparisons that follow.
            Scheduler.Cycles += CPUTiming.JumpCycles(pop_jaddr, (pop_jaddr & 1) != 0);
            // A target equal to ra returns normally. A target in the 962-byte range starting at
            // 134309182, which contains every dispatch target above, raises JumpError. Any other
            // target is handed to IndirectJump.
            if ((pop_jaddr & ~1U) == ra) { return; }
            else if ((pop_jaddr & ~1U) - 134309182 < 962) { throw LibRecomp.Recomp.JumpError("UpdateFelicityBankDialogue", (uint)134310130U, (uint)pop_jaddr); }
            else { LibRecomp.Recomp.IndirectJump(ctx, pop_jaddr); }
        }
    }
}
