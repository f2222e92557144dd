/*
 * Decides from emulated memory whether the structure returned by GetLeader passes a series of map
 * checks, and returns 1 in R0 if it does and 0 if it does not. The routine works only on the
 * registers in ctx and on AGBModern.Memory. It saves R4–R10 and LR and reserves a 36-byte frame.
 * It then runs a chain of early-out tests: a flag byte, the current tile, sub_805EC2C and
 * sub_8070F14, then three tiles in an arc picked by an index byte, then a 3x3 scan, and last a row
 * or column test. Every rejection ends at L_805EA66 and every acceptance at L_ReturnTrue, and both
 * fall into L_Epilogue. Cycle accounting and event servicing run alongside.
 */
using System;
using LibRecomp;
using static LibRecomp.Loads;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// From the caller the routine uses only R13, R14 and the callee-saved R4–R10; all its
            /// other inputs are read from memory. When it runs to its end, R0 is 0 or 1 and R4–R10
            /// and R13 are back to their entry values. R1 and R3 are left holding values from the
            /// epilogue pops, so a caller cannot rely on them.
            /// </summary>
            public static void sub_805E874(RecompContext ctx)
            {
                // The return address is captured here, before the first call overwrites R14. Bit 0
                // of an ARM return address marks Thumb state, so it is cleared to give a plain
                // address that the epilogue can compare against.
                uint return_target = ctx.R14 & ~1u;
                // Charges the cycles for the entry block. If the scheduler's next event is already
                // due, it is serviced before any memory is touched.
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 3, 4, 1, 1);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                {
                    // Events are handled at this block boundary, in the shared reject block and at
                    // the top of every loop pass, so a long scan cannot run far past NextEvent.
                    Recomp.HandleEvents(ctx);
                }
                {
                    // Pushes R4–R7 and LR as one descending block. The lowest register goes to the
                    // lowest address, so afterwards R13 points at the saved R4 and the saved LR
                    // sits 16 bytes above it. The final pop in the epilogue reads LR back from
                    // that slot.
                    uint _sp = ctx.R13;
                    uint _addr = _sp - 20u;
                    AGBModern.Memory.Write32(_addr, ctx.R4);
                    AGBModern.Memory.Write32(_addr + 4u, ctx.R5);
                    AGBModern.Memory.Write32(_addr + 8u, ctx.R6);
                    AGBModern.Memory.Write32(_addr + 12u, ctx.R7);
                    AGBModern.Memory.Write32(_addr + 16u, ctx.R14);
                    // Subtracting SequentialSaving after the five consecutive stores lowers the
                    // cycle charge for the burst. The same adjustment follows every multi-word
                    // push and pop in this routine.
                    AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 5);
                    ctx.R13 = _sp - 20u;
                }
                // R8–R10 cannot go into the same push as the low registers. They are first copied
                // into R5–R7, whose own values are already saved, and then pushed as a second
                // three-word block. The epilogue undoes this in reverse order.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                {
                    // After this second push, R13 is 32 bytes below its entry value: 20 bytes for
                    // the first block and 12 for this one.
                    uint _sp = ctx.R13;
                    uint _addr = _sp - 12u;
                    AGBModern.Memory.Write32(_addr, ctx.R5);
                    AGBModern.Memory.Write32(_addr + 4u, ctx.R6);
                    AGBModern.Memory.Write32(_addr + 8u, ctx.R7);
                    AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 3);
                    ctx.R13 = _sp - 12u;
                }
                // Reserves the 36-byte frame. sp+0, 4 and 8 will hold three x values and sp+12, 16
                // and 20 the matching y values. sp+24 holds the index byte, sp+28 holds y, and
                // sp+32 holds the current tile's byte at offset 9.
                ctx.R13 = ctx.R13 - 36u;
                // R4 gets the pointer stored at the fixed address 33797144 before GetLeader is
                // called. It is read again only after the call returns, which relies on the callee
                // keeping R4 intact, as the ARM procedure call standard requires.
                ctx.R0 = 33797144u;
                ctx.R4 = Word(ctx.R0, 4273798844u);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // This call-site pattern repeats throughout. R14 is set to the address after the
                // call with bit 0 set, here 134604937. When the callee returns during an unwind,
                // TryResumeAt receives the same address with bit 0 clear, 134604936. If that
                // fails, this method returns at once and skips its epilogue, so R13 and the saved
                // registers are not restored.
                ctx.R14 = 134604937u;
                Funcs.GetLeader(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134604936u)) return;
                // R9 keeps the GetLeader result for the rest of the method, because every later
                // call to sub_805EC2C and sub_8070F14 takes it in R0.
                AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 0, 4, 2, 4);
                ctx.R9 = ctx.R0;
                // Follows the pointer at offset 112 of that structure and adds 70 to reach a byte.
                ctx.R0 = Word(ctx.R0 + 112u, 2013296640u);
                ctx.R0 = ctx.R0 + 70u;
                // This byte is the index byte. It selects 4-byte entries of the table at
                // 135218248, and its bit 0 and its values 0 and 4 choose branches near the end of
                // the method.
                ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 1179141704u);
                // The index is kept in the frame and not in a register because calls and loops
                // reuse every low register. It is reloaded from sp+24 each time it is needed.
                AGBModern.Memory.Write32(ctx.R13 + 24u, ctx.R0);
                ctx.R0 = ctx.R9;
                ctx.R1 = 4u;
                // The signed halfwords at offsets 4 and 6 become the two coordinates, called x and
                // y here. x stays in R10 for the whole method. y is spilled to sp+28 because there
                // is no free high register left for it.
                ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 1179272778u);
                ctx.R10 = ctx.R0;
                ctx.R2 = ctx.R9;
                ctx.R3 = 6u;
                // R2 and R3 are used as base and offset because the load form takes a register
                // offset. The byte offset is 6.
                ctx.R2 = SignedHalfword(ctx.R2 + ctx.R3, 470883345u);
                // The stored y at sp+28 is the base for every later row: y − 1 and y + 1 in the
                // scans are all derived from this slot.
                AGBModern.Memory.Write32(ctx.R13 + 28u, ctx.R2);
                {
                    // Copies y into R1 with the flags set, the way a move between low registers is
                    // performed. The N, Z, C and V values it computes are overwritten before
                    // anything in this method reads them.
                    uint _a = ctx.R2;
                    uint _b = 0u;
                    uint _r = _a + _b;
                    ctx.N = (int)_r < 0;
                    ctx.Z = _r == 0u;
                    ctx.C = _r < _a;
                    ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                    ctx.R1 = _r;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134604969u;
                // GetTile receives x in R0 and y in R1. Its result, the current tile, stays in R5
                // until the arc checks, and its word at offset 20, byte at offset 9 and first
                // halfword are examined below.
                Funcs.GetTile(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134604968u)) return;
                AGBModern.Scheduler.Cycles += 7 + CPUTiming.ROMFetch(8, 2, 5, 2, 5);
                ctx.R5 = ctx.R0;
                // Each entry in the table at 135218248 is 4 bytes: a signed halfword added to x,
                // then one added to y. The index is multiplied by 4, and unlike the later lookups
                // no &7 mask is applied. Example: index 3 reads its pair from 135218260 and
                // 135218262.
                ctx.R1 = 135218248u;
                ctx.R2 = Word(ctx.R13 + 24u, 406853696u);
                ctx.R0 = ctx.R2 << 2;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R3 = 0u;
                ctx.R1 = SignedHalfword(ctx.R0 + ctx.R3, 408361047u);
                ctx.R2 = ctx.R10;
                // R7 and R6 become the neighbouring coordinates (x + dx, y + dy) for the indexed
                // entry. They are read only on the path where the current tile's byte at offset 9
                // is 255.
                ctx.R7 = ctx.R2 + ctx.R1;
                ctx.R3 = 2u;
                ctx.R0 = SignedHalfword(ctx.R0 + ctx.R3, 403576846u);
                ctx.R1 = Word(ctx.R13 + 28u, 1242843668u);
                ctx.R6 = ctx.R1 + ctx.R0;
                // Adds 1644 to the pointer loaded at entry and reads the byte there. A zero byte
                // sends control straight to the result 0, before any other tile is examined.
                ctx.R2 = 1644u;
                ctx.R4 = ctx.R4 + ctx.R2;
                ctx.R0 = AGBModern.Memory.Read8(ctx.R4, 3491549212u);
                {
                    // This block compares against zero in ARM flag form. Z is set when the value
                    // equals 0, C is always set because subtracting 0 never borrows, and V stays
                    // clear. Only Z is read by the branch that follows.
                    uint _a = ctx.R0;
                    uint _b = 0u;
                    uint _r = _a - _b;
                    ctx.Z = _r == 0u;
                    ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                // A zero flag byte rejects. Every reject in this method jumps to L_805EA66 instead
                // of returning directly, so the epilogue always restores the stack.
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_805EA66;
                }
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // A nonzero word at offset 20 of the current tile rejects.
                ctx.R0 = Word(ctx.R5 + 20u, 3508130073u);
                {
                    uint _a = ctx.R0;
                    uint _b = 0u;
                    uint _r = _a - _b;
                    ctx.N = (int)_r < 0;
                    ctx.Z = _r == 0u;
                    ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                // Reaching the next step requires that word to be exactly zero.
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_805EA66;
                }
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 2, 0, 1);
                // sub_805EC2C is given the GetLeader structure in R0, x in R1 and y in R2. The
                // same three-argument shape is used for every later call to it.
                ctx.R0 = ctx.R9;
                ctx.R1 = ctx.R10;
                ctx.R2 = Word(ctx.R13 + 28u, 4188600744u);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134605021u;
                Funcs.sub_805EC2C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134605020u)) return;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low 8 bits of the sub_805EC2C result count: shifting left by 24 keeps
                // bits 0–7 at the top of the word. For example, a result of 256 shifts to 0 and
                // passes, while 1 becomes nonzero and rejects.
                ctx.R0 = ctx.R0 << 24;
                {
                    uint _a = ctx.R0;
                    uint _b = 0u;
                    uint _r = _a - _b;
                    ctx.N = (int)_r < 0;
                    ctx.Z = _r == 0u;
                    ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_805EA66;
                }
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                // sub_8070F14 receives the GetLeader structure and the index byte. The test on its
                // low byte is the reverse of the one above: a zero low byte rejects.
                ctx.R0 = ctx.R9;
                ctx.R1 = Word(ctx.R13 + 24u, 4212521749u);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134605035u;
                Funcs.sub_8070F14(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134605034u)) return;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting by 24 again limits the test to the low byte of R0.
                ctx.R0 = ctx.R0 << 24;
                {
                    uint _a = ctx.R0;
                    uint _b = 0u;
                    uint _r = _a - _b;
                    ctx.Z = _r == 0u;
                    ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_805EA66;
                }
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // The current tile's byte at offset 9 is saved at sp+32 for the edge-cell
                // comparison in the 3x3 scan. The value 255 selects the path that inspects the
                // neighbouring tile; any other value goes to L_805E9EA.
                ctx.R3 = AGBModern.Memory.Read8(ctx.R5 + 9u, 738143231u);
                AGBModern.Memory.Write32(ctx.R13 + 32u, ctx.R3);
                ctx.Z = ctx.R3 - 255u == 0u;
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_805E9EA;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // The current tile's byte is 255 here. The tile at (R7, R6), which is offset by
                // the indexed table entry, is fetched, with R6 copied into R1 in the flag-setting
                // move form.
                ctx.R0 = ctx.R7;
                {
                    uint _a = ctx.R6;
                    uint _b = 0u;
                    uint _r = _a + _b;
                    ctx.N = (int)_r < 0;
                    ctx.Z = _r == 0u;
                    ctx.C = _r < _a;
                    ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                    ctx.R1 = _r;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134605057u;
                Funcs.GetTile(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134605056u)) return;
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // The neighbouring tile must also have 255 at offset 9 to reach the arc checks at
                // L_805EB30. Any other value falls straight through into the reject block.
                ctx.R0 = AGBModern.Memory.Read8(ctx.R0 + 9u, 3490566157u);
                {
                    uint _a = ctx.R0;
                    uint _b = 255u;
                    uint _r = _a - _b;
                    ctx.Z = _r == 0u;
                    ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                // Only the equal case branches. Otherwise execution continues into L_805EA66
                // directly below.
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_805EB30;
                }
// This is the shared reject target. After servicing any due event it sets R0 to 0 and sets N and Z
// as a move of 0 would, then leaves through the epilogue.
L_805EA66:
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                {
                    // N ends clear and Z set. The epilogue does not read them, so the flags only
                    // match what the move would produce.
                    uint _r = 0u;
                    ctx.N = (int)_r < 0;
                    ctx.Z = _r == 0u;
                    ctx.R0 = _r;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_Epilogue;
// Reached when the current tile's byte at offset 9 is not 255. Bit 3 (value 8) of the tile's first
// halfword must be clear to continue; if it is set, the result is 0.
L_805E9EA:
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // The halfword is read from offset 0 of the tile in R5.
                ctx.R1 = Halfword(ctx.R5, 1074282504u);
                ctx.R0 = 8u;
                ctx.R0 = ctx.R0 & ctx.R1;
                {
                    uint _a = ctx.R0;
                    uint _b = 0u;
                    uint _r = _a - _b;
                    ctx.Z = _r == 0u;
                    ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_805EA66;
                }
// Checks three tiles, reached through table entries index − 1, index and index + 1, each wrapped
// with &7. R4 counts −1, 0 and 1, starting from 0 − 1 = 4294967295, and R6 holds the mask 512 (128
// << 2). Example: index 0 visits entries 7, 0 and 1.
L_805EB30:
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                ctx.R4 = 1u;
                ctx.R4 = 0u - ctx.R4;
                ctx.R7 = 135218248u;
                ctx.R5 = 128u;
                ctx.R5 = ctx.R5 << 2;
                ctx.R6 = ctx.R5;
                // Each pass begins by servicing due events. The loop runs three times unless a
                // tile rejects first.
                while (true)
                {
                    AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(8, 0, 3, 1, 3);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    // The index is reloaded from sp+24 on every pass because GetTile overwrites
                    // R0. R5 is set to 7 here and still holds 7 after the loop, where the code
                    // that follows uses it as the mask again.
                    ctx.R0 = Word(ctx.R13 + 24u, 621225223u);
                    ctx.R1 = ctx.R0 + ctx.R4;
                    ctx.R5 = 7u;
                    ctx.R1 = ctx.R1 & ctx.R5;
                    ctx.R1 = ctx.R1 << 2;
                    ctx.R1 = ctx.R1 + ctx.R7;
                    ctx.R2 = 0u;
                    // The entry's first halfword is added to x in R10. Its second halfword is
                    // added to y from sp+28 and passed in R1 through the flag-setting add.
                    ctx.R0 = SignedHalfword(ctx.R1 + ctx.R2, 587342594u);
                    ctx.R0 = ctx.R0 + ctx.R10;
                    ctx.R3 = 2u;
                    ctx.R1 = SignedHalfword(ctx.R1 + ctx.R3, 407967825u);
                    // y comes from the frame rather than a register because R2 and R3 are
                    // clobbered by GetTile on each pass.
                    ctx.R2 = Word(ctx.R13 + 28u, 4159371242u);
                    {
                        uint _a = ctx.R2;
                        uint _b = ctx.R1;
                        uint _r = _a + _b;
                        ctx.N = (int)_r < 0;
                        ctx.Z = _r == 0u;
                        ctx.C = _r < _a;
                        ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                        ctx.R1 = _r;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134605133u;
                    Funcs.GetTile(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134605132u)) return;
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    // The result of GetTile moves to R1 so that R0 can hold the field being
                    // tested. A nonzero word at offset 16 of any of the three tiles rejects.
                    ctx.R1 = ctx.R0;
                    ctx.R0 = Word(ctx.R1 + 16u, 3520647640u);
                    {
                        uint _a = ctx.R0;
                        uint _b = 0u;
                        uint _r = _a - _b;
                        ctx.Z = _r == 0u;
                        ctx.C = _a >= _b;
                        ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                    }
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_805EA66;
                    }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    // Bit 9 (value 512, held in R6) set in the tile's first halfword also rejects.
                    ctx.R0 = Halfword(ctx.R1, 671098880u);
                    ctx.R0 = ctx.R0 & ctx.R6;
                    {
                        uint _a = ctx.R0;
                        uint _b = 0u;
                        uint _r = _a - _b;
                        ctx.Z = _r == 0u;
                        ctx.C = _a >= _b;
                        ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                    }
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_805EA66;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The loop exits on a signed greater-than test, which means Z clear and N
                    // equal to V after computing R4 − 1. With R4 = 0 the result is negative, so
                    // the loop continues. With R4 = 1 the result is zero and Z is set, so it
                    // continues again. With R4 = 2, N and V are both clear, so it ends after three
                    // passes.
                    ctx.R4 = ctx.R4 + 1u;
                    {
                        uint _a = ctx.R4;
                        uint _b = 1u;
                        uint _r = _a - _b;
                        ctx.N = (int)_r < 0;
                        ctx.Z = _r == 0u;
                        ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        break;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // Builds three coordinate pairs from entries index + 3, index + 4 and index + 5,
                // each masked with R5 = 7. The x values go to sp+0, 4 and 8, and the y values to
                // sp+12, 16 and 20. Example: index 2 uses entries 5, 6 and 7; index 6 wraps to 1,
                // 2 and 3.
                AGBModern.Scheduler.Cycles += 11 + CPUTiming.ROMFetch(16, 7, 13, 4, 7);
                ctx.R4 = 135218248u;
                ctx.R3 = Word(ctx.R13 + 24u, 1076576299u);
                ctx.R3 = ctx.R3 + 3u;
                ctx.R3 = ctx.R3 & ctx.R5;
                ctx.R3 = ctx.R3 << 2;
                ctx.R3 = ctx.R3 + ctx.R4;
                ctx.R1 = 0u;
                ctx.R0 = SignedHalfword(ctx.R3 + ctx.R1, 2415955968u);
                ctx.R0 = ctx.R0 + ctx.R10;
                // The x of entry index + 3 is stored at sp+0. R3 keeps that entry's address so its
                // y offset can be read further down, and R2 and R1 keep the other two entry
                // addresses the same way.
                AGBModern.Memory.Write32(ctx.R13, ctx.R0);
                ctx.R2 = Word(ctx.R13 + 24u, 1076510762u);
                ctx.R2 = ctx.R2 + 4u;
                ctx.R2 = ctx.R2 & ctx.R5;
                ctx.R2 = ctx.R2 << 2;
                ctx.R2 = ctx.R2 + ctx.R4;
                ctx.R1 = 0u;
                ctx.R0 = SignedHalfword(ctx.R2 + ctx.R1, 2416021505u);
                ctx.R0 = ctx.R0 + ctx.R10;
                AGBModern.Memory.Write32(ctx.R13 + 4u, ctx.R0);
                ctx.R1 = Word(ctx.R13 + 24u, 1076445225u);
                ctx.R1 = ctx.R1 + 5u;
                ctx.R1 = ctx.R1 & ctx.R5;
                ctx.R1 = ctx.R1 << 2;
                ctx.R1 = ctx.R1 + ctx.R4;
                ctx.R4 = 0u;
                ctx.R0 = SignedHalfword(ctx.R1 + ctx.R4, 2416087042u);
                ctx.R0 = ctx.R0 + ctx.R10;
                AGBModern.Memory.Write32(ctx.R13 + 8u, ctx.R0);
                // R4 points at sp+12, the base of the y values, so the second and third y land at
                // R4 + 4 and R4 + 8.
                ctx.R4 = ctx.R13 + 12u;
                ctx.R5 = 2u;
                ctx.R0 = SignedHalfword(ctx.R3 + ctx.R5, 404232216u);
                // R3 now holds y from sp+28 and is used for all three y sums.
                ctx.R3 = Word(ctx.R13 + 28u, 2416152579u);
                ctx.R0 = ctx.R3 + ctx.R0;
                AGBModern.Memory.Write32(ctx.R13 + 12u, ctx.R0);
                ctx.R5 = 2u;
                ctx.R0 = SignedHalfword(ctx.R2 + ctx.R5, 1616928864u);
                ctx.R0 = ctx.R3 + ctx.R0;
                AGBModern.Memory.Write32(ctx.R4 + 4u, ctx.R0);
                ctx.R2 = 2u;
                ctx.R0 = SignedHalfword(ctx.R1 + ctx.R2, 1621123232u);
                ctx.R0 = ctx.R3 + ctx.R0;
                AGBModern.Memory.Write32(ctx.R4 + 8u, ctx.R0);
                // Scans the 3x3 block around (x, y). R8 is the column offset from −1 to 1. Inside,
                // R4 is the row offset from −1 to 1, with R7 = x + R8 and R6 starting at y − 1.
                // Both loops end with the same signed greater-than test used in the arc loop.
                ctx.R3 = 1u;
                ctx.R3 = 0u - ctx.R3;
                ctx.R8 = ctx.R3;
                while (true)
                {
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R4 = 1u;
                    ctx.R4 = 0u - ctx.R4;
                    ctx.R7 = ctx.R10;
                    ctx.R7 = ctx.R7 + ctx.R8;
                    // R6 is recomputed from y at the start of each column because the inner loop
                    // advances it.
                    ctx.R6 = Word(ctx.R13 + 28u, 473439288u);
                    ctx.R6 = ctx.R6 - 1u;
                    while (true)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                        {
                            Recomp.HandleEvents(ctx);
                        }
                        // The cell position is passed as R7 in R0 and R6 in R1, with R1 set by the
                        // flag-setting move.
                        ctx.R0 = ctx.R7;
                        {
                            uint _a = ctx.R6;
                            uint _b = 0u;
                            uint _r = _a + _b;
                            ctx.N = (int)_r < 0;
                            ctx.Z = _r == 0u;
                            ctx.C = _r < _a;
                            ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                            ctx.R1 = _r;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134605265u;
                        // The cell's tile stays in R5 for every test of this cell. A zero word at
                        // offset 20 skips the pair lookup and the type check that follow.
                        Funcs.GetTile(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134605264u)) return;
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R5 = ctx.R0;
                        ctx.R0 = Word(ctx.R5 + 20u, 3491614749u);
                        ctx.Z = ctx.R0 == 0u;
                        if (ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            // Looks up (R7, R6) among the three pairs stored earlier. R2 ends as
                            // the matching index 0, 1 or 2, or as 3 when nothing matches. A pair
                            // matches only when both its x at sp + 4·R2 and its y at sp + 12 +
                            // 4·R2 are equal.
                            ctx.R2 = 0u;
                            ctx.R0 = Word(ctx.R13, 3506622722u);
                            ctx.Z = ctx.R7 - ctx.R0 == 0u;
                            if (!ctx.Z)
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                ctx.R0 = Word(ctx.R13 + 12u, 3490631694u);
                                ctx.Z = ctx.R6 - ctx.R0 == 0u;
                                if (ctx.Z)
                                {
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto L_805ECC0;
                                }
                            }
                            // Tries pairs 1 and 2. The signed test on R2 − 2 exits once R2 reaches
                            // 3 without a match, and a match leaves through the inner break with
                            // R2 unchanged.
                            while (true)
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                                {
                                    Recomp.HandleEvents(ctx);
                                }
                                ctx.R2 = ctx.R2 + 1u;
                                {
                                    uint _a = ctx.R2;
                                    uint _b = 2u;
                                    uint _r = _a - _b;
                                    ctx.N = (int)_r < 0;
                                    ctx.Z = _r == 0u;
                                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                                }
                                if (!ctx.Z && ctx.N == ctx.V)
                                {
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    break;
                                }
                                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                                // R1 = R2 · 4 serves as the offset for both the x slot (sp + R1)
                                // and the y slot (sp + R1 + 12).
                                ctx.R1 = ctx.R2 << 2;
                                ctx.R3 = ctx.R13;
                                ctx.R0 = ctx.R3 + ctx.R1;
                                ctx.R0 = Word(ctx.R0, 3522613750u);
                                ctx.Z = ctx.R7 - ctx.R0 == 0u;
                                if (!ctx.Z)
                                {
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                                    ctx.R0 = ctx.R13;
                                    ctx.R0 = ctx.R0 + ctx.R1;
                                    ctx.R0 = ctx.R0 + 12u;
                                    ctx.R0 = Word(ctx.R0, 3522220528u);
                                    ctx.Z = ctx.R6 - ctx.R0 == 0u;
                                    if (ctx.Z)
                                    {
                                        break;
                                    }
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                            }
// Only a cell outside the three stored pairs goes on to GetEntityType, called with its word at
// offset 20 in R0. A result of 3 rejects. A cell that matched a pair skips the call.
L_805ECC0:
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            {
                                uint _a = ctx.R2;
                                uint _b = 3u;
                                uint _r = _a - _b;
                                ctx.N = (int)_r < 0;
                                ctx.Z = _r == 0u;
                                ctx.C = _a >= _b;
                                ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                            }
                            if (!ctx.Z)
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                                // The word at offset 20 is reloaded because R0 was used for the
                                // pair comparisons.
                                ctx.R0 = Word(ctx.R5 + 20u, 4218813301u);
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134605327u;
                                Funcs.GetEntityType(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134605326u)) return;
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                {
                                    uint _a = ctx.R0;
                                    uint _b = 3u;
                                    uint _r = _a - _b;
                                    ctx.Z = _r == 0u;
                                    ctx.C = _a >= _b;
                                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                                }
                                // Any type other than 3 lets the cell continue to the checks that
                                // depend on the index byte.
                                if (!ctx.Z)
                                {
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto L_805EA66;
                                }
                            }
                        }
                        // Bit 0 of the index byte selects this branch. For a cell whose word at
                        // offset 20 is nonzero, GetEntityType is called twice on that same word,
                        // and both results must be 2 for the further byte checks to run. Otherwise
                        // the cell goes on to L_805ED9A.
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R0 = 1u;
                        ctx.R1 = Word(ctx.R13 + 24u, 671098880u);
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = ctx.R0 == 0u;
                        if (ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = Word(ctx.R5 + 20u, 3493318711u);
                            {
                                uint _a = ctx.R0;
                                uint _b = 0u;
                                uint _r = _a - _b;
                                ctx.N = (int)_r < 0;
                                ctx.Z = _r == 0u;
                                ctx.C = _a >= _b;
                                ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                            }
                            if (ctx.Z)
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L_805ED9A;
                            }
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134605353u;
                            // R0 still holds the word from offset 20 when this call is made,
                            // because the compare block above writes only the flags.
                            Funcs.GetEntityType(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134605352u)) return;
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            {
                                uint _a = ctx.R0;
                                uint _b = 2u;
                                uint _r = _a - _b;
                                ctx.N = (int)_r < 0;
                                ctx.Z = _r == 0u;
                                ctx.C = _a >= _b;
                                ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                            }
                            if (!ctx.Z)
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L_805ED9A;
                            }
                            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                            // The second call gets the word reloaded from offset 20, the same
                            // value as the first.
                            ctx.R0 = Word(ctx.R5 + 20u, 4217633635u);
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134605363u;
                            Funcs.GetEntityType(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134605362u)) return;
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.Z = ctx.R0 - 2u == 0u;
                            if (!ctx.Z)
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L_805ED9A;
                            }
                            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                            // When both type results are 2, the pointer at offset 112 of that
                            // word's target is followed and the byte at offset 32 there is read. A
                            // nonzero byte rejects.
                            ctx.R0 = Word(ctx.R5 + 20u, 2013296640u);
                            ctx.R0 = ctx.R0 + 32u;
                            ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3489714176u);
                            {
                                uint _a = ctx.R0;
                                uint _b = 0u;
                                uint _r = _a - _b;
                                ctx.Z = _r == 0u;
                                ctx.C = _a >= _b;
                                ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                            }
                            if (ctx.Z)
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L_805EA66;
                            }
                            AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                            // Next, the byte at offset 98831 from the pointer at 33797144 is read.
                            // A nonzero byte rejects; a zero byte lets this cell continue to
                            // L_805ED9A.
                            ctx.R0 = 33797144u;
                            ctx.R0 = Word(ctx.R0, 411048064u);
                            ctx.R2 = 98831u;
                            ctx.R0 = ctx.R0 + ctx.R2;
                            ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3491876897u);
                            {
                                uint _a = ctx.R0;
                                uint _b = 0u;
                                uint _r = _a - _b;
                                ctx.Z = _r == 0u;
                                ctx.C = _a >= _b;
                                ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                            }
                            if (ctx.Z)
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L_805ED9A;
                            }
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_805EA66;
                        }
                        // Even index. The entity checks apply only to cells with R8 == 0 or R4 ==
                        // 0, which are the centre column, the centre row and the centre itself.
                        // The four corner cells skip to L_805ED9A.
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R3 = ctx.R8;
                        ctx.Z = ctx.R3 == 0u;
                        if (ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.Z = ctx.R4 == 0u;
                            if (!ctx.Z)
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L_805ED9A;
                            }
                        }
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // This follows the same sequence as the odd branch but calls GetEntityType
                        // once. A type of 2 leads to the byte at offset 32 behind offset 112 and
                        // then to the byte at offset 98831 behind 33797144. Either byte being
                        // nonzero rejects.
                        ctx.R0 = Word(ctx.R5 + 20u, 3490828305u);
                        {
                            uint _a = ctx.R0;
                            uint _b = 0u;
                            uint _r = _a - _b;
                            ctx.N = (int)_r < 0;
                            ctx.Z = _r == 0u;
                            ctx.C = _a >= _b;
                            ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                        }
                        if (ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134605429u;
                            Funcs.GetEntityType(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134605428u)) return;
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // A type other than 2 leaves this cell to L_805ED9A without reading
                            // either byte.
                            ctx.Z = ctx.R0 - 2u == 0u;
                            if (!ctx.Z)
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                                ctx.R0 = Word(ctx.R5 + 20u, 2013296640u);
                                ctx.R0 = ctx.R0 + 32u;
                                ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3489714176u);
                                {
                                    uint _a = ctx.R0;
                                    uint _b = 0u;
                                    uint _r = _a - _b;
                                    ctx.Z = _r == 0u;
                                    ctx.C = _a >= _b;
                                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                                }
                                if (ctx.Z)
                                {
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto L_805EA66;
                                }
                                AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                                ctx.R0 = 33797144u;
                                ctx.R0 = Word(ctx.R0, 406853696u);
                                ctx.R1 = 98831u;
                                ctx.R0 = ctx.R0 + ctx.R1;
                                ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3489714176u);
                                {
                                    uint _a = ctx.R0;
                                    uint _b = 0u;
                                    uint _r = _a - _b;
                                    ctx.Z = _r == 0u;
                                    ctx.C = _a >= _b;
                                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                                }
                                if (ctx.Z)
                                {
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto L_805EA66;
                                }
                            }
                        }
// Sends the cells where exactly one of R8 and R4 is zero, the four edge-adjacent cells, to
// L_805EDD0. The centre and the corners go to L_805EE1E. Example: R8 = 0 and R4 = 1 takes
// L_805EDD0, while R8 = 1 and R4 = 1 skips it.
L_805ED9A:
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R2 = ctx.R8;
                        ctx.Z = ctx.R2 == 0u;
                        if (ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.Z = ctx.R4 == 0u;
                            if (!ctx.Z)
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L_805EE1E;
                            }
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_805EDD0;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.Z = ctx.R4 == 0u;
                        if (ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_805EE1E;
                        }
// The edge cell equal to the middle stored pair (sp+4, sp+16) skips the sub_805EC2C test and goes
// to L_805EE1E.
L_805EDD0:
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Word(ctx.R13 + 4u, 3506622722u);
                        ctx.Z = ctx.R0 - ctx.R7 == 0u;
                        if (!ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = Word(ctx.R13 + 16u, 3490631694u);
                            ctx.Z = ctx.R0 - ctx.R6 == 0u;
                            if (ctx.Z)
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L_805EE1E;
                            }
                        }
                        // For the other edge cells, sub_805EC2C is called with the GetLeader
                        // structure, R7 and R6. A nonzero low byte lets the cell pass.
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        ctx.R0 = ctx.R9;
                        ctx.R1 = ctx.R7;
                        {
                            uint _a = ctx.R6;
                            uint _b = 0u;
                            uint _r = _a + _b;
                            ctx.N = (int)_r < 0;
                            ctx.Z = _r == 0u;
                            ctx.C = _r < _a;
                            ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                            ctx.R2 = _r;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134605507u;
                        Funcs.sub_805EC2C(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134605506u)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.Z = ctx.R0 == 0u;
                        if (!ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            // When that low byte is zero, the cell passes only if the current
                            // tile's byte saved at sp+32 is 255 or equals this cell's tile byte at
                            // offset 9. Otherwise the result is 0.
                            ctx.R3 = Word(ctx.R13 + 32u, 3489910787u);
                            ctx.Z = ctx.R3 - 255u == 0u;
                            if (ctx.Z)
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                // R5 is overwritten with the byte; the next cell reloads R5 from
                                // GetTile.
                                ctx.R5 = AGBModern.Memory.Read8(ctx.R5 + 9u, 3489714176u);
                                {
                                    uint _a = ctx.R3;
                                    uint _b = ctx.R5;
                                    uint _r = _a - _b;
                                    ctx.Z = _r == 0u;
                                    ctx.C = _a >= _b;
                                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                                }
                                if (ctx.Z)
                                {
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto L_805EA66;
                                }
                            }
                        }
// Advances to the next row of the column. R6 and R4 move together, so R6 = y + R4 on every pass.
L_805EE1E:
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R6 = ctx.R6 + 1u;
                        ctx.R4 = ctx.R4 + 1u;
                        {
                            uint _a = ctx.R4;
                            uint _b = 1u;
                            uint _r = _a - _b;
                            ctx.N = (int)_r < 0;
                            ctx.Z = _r == 0u;
                            ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                        }
                        if (!ctx.Z && ctx.N == ctx.V)
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    // R8 advances to the next column. The scan ends after R8 = 1, having visited
                    // nine cells unless a reject left early.
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R4 = 1u;
                    ctx.R8 = ctx.R8 + ctx.R4;
                    ctx.R5 = ctx.R8;
                    {
                        uint _a = ctx.R5;
                        uint _b = 1u;
                        uint _r = _a - _b;
                        ctx.N = (int)_r < 0;
                        ctx.Z = _r == 0u;
                        ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // After the scan, an odd index returns 1 at once. For an even index, the values 0
                // and 4 test the columns x − 1 and x + 1, and any other even value goes to
                // L_CheckOtherAxis to test the rows y − 1 and y + 1.
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = 1u;
                ctx.R1 = Word(ctx.R13 + 24u, 671098880u);
                ctx.R0 = ctx.R0 & ctx.R1;
                {
                    uint _a = ctx.R0;
                    uint _b = 0u;
                    uint _r = _a - _b;
                    ctx.Z = _r == 0u;
                    ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_ReturnTrue;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // R1 still holds the index from sp+24, so the index is compared with 0 and then 4
                // without reloading it.
                ctx.Z = ctx.R1 == 0u;
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R1 - 4u == 0u;
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_CheckOtherAxis;
                    }
                }
                // Column x − 1: R8, R7 and R0 get the low bytes of sub_805EC2C at (x − 1, y − 1),
                // (x − 1, y) and (x − 1, y + 1). R4 = x − 1 and R5 = y + 1 are computed once and
                // reused for these calls, and R5 is reused for the column after it.
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1);
                ctx.R4 = ctx.R10;
                ctx.R4 = ctx.R4 - 1u;
                ctx.R6 = Word(ctx.R13 + 28u, 1179141704u);
                ctx.R6 = ctx.R6 - 1u;
                ctx.R0 = ctx.R9;
                ctx.R1 = ctx.R4;
                {
                    uint _a = ctx.R6;
                    uint _b = 0u;
                    uint _r = _a + _b;
                    ctx.N = (int)_r < 0;
                    ctx.Z = _r == 0u;
                    ctx.C = _r < _a;
                    ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                    ctx.R2 = _r;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134605587u;
                Funcs.sub_805EC2C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134605586u)) return;
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 2, 0, 1);
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = ctx.R0 >> 24;
                ctx.R8 = ctx.R0;
                ctx.R0 = ctx.R9;
                {
                    uint _a = ctx.R4;
                    uint _b = 0u;
                    uint _r = _a + _b;
                    ctx.N = (int)_r < 0;
                    ctx.Z = _r == 0u;
                    ctx.C = _r < _a;
                    ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                    ctx.R1 = _r;
                }
                ctx.R2 = Word(ctx.R13 + 28u, 4169529477u);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134605603u;
                Funcs.sub_805EC2C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134605602u)) return;
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1);
                ctx.R0 = ctx.R0 << 24;
                ctx.R7 = ctx.R0 >> 24;
                ctx.R5 = Word(ctx.R13 + 28u, 1179141704u);
                ctx.R5 = ctx.R5 + 1u;
                ctx.R0 = ctx.R9;
                ctx.R1 = ctx.R4;
                {
                    uint _a = ctx.R5;
                    uint _b = 0u;
                    uint _r = _a + _b;
                    ctx.N = (int)_r < 0;
                    ctx.Z = _r == 0u;
                    ctx.C = _r < _a;
                    ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                    ctx.R2 = _r;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134605621u;
                Funcs.sub_805EC2C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134605620u)) return;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = ctx.R0 >> 24;
                // R2 = y − 1 is not read by the test below. It is the y passed in R2 to the first
                // call for column x + 1, which does not set R2 itself.
                ctx.R2 = ctx.R6;
                // If the middle byte in R7 is zero, the top byte in R8 and the bottom byte in R0
                // must also be zero, or the result is 0. A nonzero middle byte accepts this column
                // outright. Examples: 0, 0, 0 passes; 0, 0, 5 rejects; 4, 3, 9 passes.
                ctx.Z = ctx.R7 == 0u;
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R3 = ctx.R8;
                    {
                        uint _a = ctx.R3;
                        uint _b = 0u;
                        uint _r = _a - _b;
                        ctx.Z = _r == 0u;
                        ctx.C = _a >= _b;
                        ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                    }
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_805EA66;
                    }
                    // R7 is already known to be zero here, so R7 == R0 means the bottom byte is
                    // zero too.
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint _a = ctx.R7;
                        uint _b = ctx.R0;
                        uint _r = _a - _b;
                        ctx.Z = _r == 0u;
                        ctx.C = _a >= _b;
                        ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                    }
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_805EA66;
                    }
                }
                // Column x + 1 uses the same three rows and gives the final outcome. A nonzero
                // middle byte, or all three bytes zero, returns 1; anything else returns 0.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R4 = ctx.R10;
                ctx.R4 = ctx.R4 + 1u;
                ctx.R0 = ctx.R9;
                {
                    uint _a = ctx.R4;
                    uint _b = 0u;
                    uint _r = _a + _b;
                    ctx.N = (int)_r < 0;
                    ctx.Z = _r == 0u;
                    ctx.C = _r < _a;
                    ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                    ctx.R1 = _r;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134605657u;
                Funcs.sub_805EC2C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134605656u)) return;
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 2, 0, 1);
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = ctx.R0 >> 24;
                // Only the low byte is kept: the shift left then right by 24 clears bits 8–31
                // before it is stored in R8.
                ctx.R8 = ctx.R0;
                ctx.R0 = ctx.R9;
                {
                    uint _a = ctx.R4;
                    uint _b = 0u;
                    uint _r = _a + _b;
                    ctx.N = (int)_r < 0;
                    ctx.Z = _r == 0u;
                    ctx.C = _r < _a;
                    ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                    ctx.R1 = _r;
                }
                ctx.R2 = Word(ctx.R13 + 28u, 4167235682u);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134605673u;
                Funcs.sub_805EC2C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134605672u)) return;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.R7 = ctx.R0 >> 24;
                ctx.R0 = ctx.R9;
                ctx.R1 = ctx.R4;
                {
                    uint _a = ctx.R5;
                    uint _b = 0u;
                    uint _r = _a + _b;
                    ctx.N = (int)_r < 0;
                    ctx.Z = _r == 0u;
                    ctx.C = _r < _a;
                    ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                    ctx.R2 = _r;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134605687u;
                Funcs.sub_805EC2C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134605686u)) return;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = ctx.R0 >> 24;
                {
                    uint _a = ctx.R7;
                    uint _b = 0u;
                    uint _r = _a - _b;
                    ctx.Z = _r == 0u;
                    ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                // A nonzero middle byte for x + 1 accepts without looking at the top or bottom
                // byte.
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_ReturnTrue;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R4 = ctx.R8;
                {
                    uint _a = ctx.R4;
                    uint _b = 0u;
                    uint _r = _a - _b;
                    ctx.Z = _r == 0u;
                    ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_805EA66;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint _a = ctx.R7;
                    uint _b = ctx.R0;
                    uint _r = _a - _b;
                    ctx.Z = _r == 0u;
                    ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_ReturnTrue;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_805EA66;
// This path tests rows instead of columns. R8, R7 and R0 get the low bytes at (x − 1, y − 1), (x,
// y − 1) and (x + 1, y − 1), and the same rule as the column test applies.
L_CheckOtherAxis:
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1);
                ctx.R6 = ctx.R10;
                ctx.R6 = ctx.R6 - 1u;
                ctx.R4 = Word(ctx.R13 + 28u, 1179141704u);
                ctx.R4 = ctx.R4 - 1u;
                ctx.R0 = ctx.R9;
                ctx.R1 = ctx.R6;
                {
                    uint _a = ctx.R4;
                    uint _b = 0u;
                    uint _r = _a + _b;
                    ctx.N = (int)_r < 0;
                    ctx.Z = _r == 0u;
                    ctx.C = _r < _a;
                    ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                    ctx.R2 = _r;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134605727u;
                Funcs.sub_805EC2C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134605726u)) return;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(8, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = ctx.R0 >> 24;
                ctx.R8 = ctx.R0;
                ctx.R0 = ctx.R9;
                ctx.R1 = ctx.R10;
                {
                    uint _a = ctx.R4;
                    uint _b = 0u;
                    uint _r = _a + _b;
                    ctx.N = (int)_r < 0;
                    ctx.Z = _r == 0u;
                    ctx.C = _r < _a;
                    ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                    ctx.R2 = _r;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134605743u;
                Funcs.sub_805EC2C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134605742u)) return;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(9, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.R7 = ctx.R0 >> 24;
                ctx.R5 = ctx.R10;
                ctx.R5 = ctx.R5 + 1u;
                ctx.R0 = ctx.R9;
                ctx.R1 = ctx.R5;
                {
                    uint _a = ctx.R4;
                    uint _b = 0u;
                    uint _r = _a + _b;
                    ctx.N = (int)_r < 0;
                    ctx.Z = _r == 0u;
                    ctx.C = _r < _a;
                    ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                    ctx.R2 = _r;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134605761u;
                Funcs.sub_805EC2C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134605760u)) return;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = ctx.R0 >> 24;
                // R1 = x − 1 is the x passed to the first call for row y + 1, which does not set
                // R1 itself.
                ctx.R1 = ctx.R6;
                // If the middle byte of row y − 1 is zero, both neighbours must be zero as well. A
                // nonzero middle byte accepts the row.
                ctx.Z = ctx.R7 == 0u;
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R2 = ctx.R8;
                    {
                        uint _a = ctx.R2;
                        uint _b = 0u;
                        uint _r = _a - _b;
                        ctx.Z = _r == 0u;
                        ctx.C = _a >= _b;
                        ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                    }
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_805EA66;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint _a = ctx.R7;
                        uint _b = ctx.R0;
                        uint _r = _a - _b;
                        ctx.Z = _r == 0u;
                        ctx.C = _a >= _b;
                        ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                    }
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_805EA66;
                    }
                }
                // Row y + 1 covers cells (x − 1, y + 1), (x, y + 1) and (x + 1, y + 1). R4 = y + 1
                // serves as R2 for all three calls.
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R4 = Word(ctx.R13 + 28u, 1179141704u);
                ctx.R4 = ctx.R4 + 1u;
                ctx.R0 = ctx.R9;
                {
                    uint _a = ctx.R4;
                    uint _b = 0u;
                    uint _r = _a + _b;
                    ctx.N = (int)_r < 0;
                    ctx.Z = _r == 0u;
                    ctx.C = _r < _a;
                    ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                    ctx.R2 = _r;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134605797u;
                Funcs.sub_805EC2C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134605796u)) return;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(8, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = ctx.R0 >> 24;
                ctx.R8 = ctx.R0;
                ctx.R0 = ctx.R9;
                ctx.R1 = ctx.R10;
                {
                    uint _a = ctx.R4;
                    uint _b = 0u;
                    uint _r = _a + _b;
                    ctx.N = (int)_r < 0;
                    ctx.Z = _r == 0u;
                    ctx.C = _r < _a;
                    ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                    ctx.R2 = _r;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134605813u;
                Funcs.sub_805EC2C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134605812u)) return;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.R7 = ctx.R0 >> 24;
                ctx.R0 = ctx.R9;
                ctx.R1 = ctx.R5;
                {
                    uint _a = ctx.R4;
                    uint _b = 0u;
                    uint _r = _a + _b;
                    ctx.N = (int)_r < 0;
                    ctx.Z = _r == 0u;
                    ctx.C = _r < _a;
                    ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                    ctx.R2 = _r;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134605827u;
                Funcs.sub_805EC2C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134605826u)) return;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = ctx.R0 >> 24;
                {
                    uint _a = ctx.R7;
                    uint _b = 0u;
                    uint _r = _a - _b;
                    ctx.Z = _r == 0u;
                    ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                // A nonzero middle byte, or all three bytes zero, falls into L_ReturnTrue.
                // Anything else returns 0.
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R3 = ctx.R8;
                    {
                        uint _a = ctx.R3;
                        uint _b = 0u;
                        uint _r = _a - _b;
                        ctx.Z = _r == 0u;
                        ctx.C = _a >= _b;
                        ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                    }
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_805EA66;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint _a = ctx.R7;
                        uint _b = ctx.R0;
                        uint _r = _a - _b;
                        ctx.Z = _r == 0u;
                        ctx.C = _a >= _b;
                        ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                    }
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_805EA66;
                    }
                }
// Accepting exit: R0 is set to 1, with N and Z set as a move of 1 would set them.
L_ReturnTrue:
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                {
                    uint _r = 1u;
                    ctx.N = (int)_r < 0;
                    ctx.Z = _r == 0u;
                    ctx.R0 = _r;
                }
// Releases the 36-byte frame and pops in the reverse order of the prologue. Three words go into
// R3–R5 and are moved back to R8–R10, then R4–R7 are popped, then the saved LR is popped into R1.
L_Epilogue:
                AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                ctx.R13 = ctx.R13 + 36u;
                {
                    uint _sp = ctx.R13;
                    uint _addr = _sp;
                    ctx.R3 = AGBModern.Memory.Read32(_addr, 1184974497u);
                    ctx.R4 = AGBModern.Memory.Read32(_addr + 4u, 1184974497u);
                    ctx.R5 = AGBModern.Memory.Read32(_addr + 8u, 1184974497u);
                    AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 3);
                    ctx.R13 = _sp + 12u;
                }
                // The restore into R8–R10 must happen before the second pop, because that pop
                // overwrites R4 and R5.
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                {
                    uint _sp = ctx.R13;
                    uint _addr = _sp;
                    ctx.R4 = AGBModern.Memory.Read32(_addr, 1191724808u);
                    ctx.R5 = AGBModern.Memory.Read32(_addr + 4u, 1191724808u);
                    ctx.R6 = AGBModern.Memory.Read32(_addr + 8u, 1191724808u);
                    ctx.R7 = AGBModern.Memory.Read32(_addr + 12u, 1191724808u);
                    AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 4);
                    ctx.R13 = _sp + 16u;
                }
                {
                    uint _sp = ctx.R13;
                    ctx.R1 = AGBModern.Memory.Read32(_sp, 0u);
                    ctx.R13 = _sp + 4u;
                }
                // The popped LR becomes the jump target. JumpCycles charges the branch, with bit 0
                // telling Thumb state from ARM state. If the target with bit 0 cleared equals the
                // entry R14, the method simply returns to its caller.
                uint target = ctx.R1;
                AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != return_target)
                {
                    // A differing target inside the 948 bytes from 134604918 through 134605865
                    // throws a JumpError that names this routine and 134605864.
                    if ((target & ~1u) - 134604918u < 948u)
                    {
                        throw Recomp.JumpError("sub_805E874", 134605864u, target);
                    }
                    // Any other differing target is handed to IndirectJump with the current
                    // context.
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
