/*
 * Four guest routines run here on a RecompContext register file: each adds its instruction costs
 * to Scheduler.Cycles, keeps saved registers on the emulated stack in Memory, and ends by a plain
 * C# return or by IndirectJump when the popped return address differs from the caller's R14.
 * sub_802CFD0 prints a string and a number into a window, then loops over rows, turning each row
 * into an entry index and building a stack buffer for CreateRescueTitle. sub_802D098 allocates a
 * 520-byte block, stores its pointer at the fixed address 33796856 and zeroes several fields.
 * sub_802D0E0 dispatches on the word at offset 0 of that block, and GetWonderMailAccepted returns
 * its byte at offset 8. Both read through the pointer sub_802D098 stores, so they depend on it
 * having been set.
 */
namespace RecompiledFuncs;

using AGBModern;
using LibRecomp;
using System;
using System.Buffers.Binary;
using System.Numerics;
using System.Runtime.Intrinsics;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes no arguments. It follows a structure pointer kept at address 33796852 and uses its
        /// word at offset 52 as the window argument for every drawing call. It keeps R6 as that
        /// address, R4 as a running x position or the current entry pointer, and R5 as an x
        /// position or the row counter. It returns nothing useful in R0.
        /// </summary>
        public static void sub_802CFD0(RecompContext ctx) {
            // The caller's return point with the Thumb bit cleared; the epilogue compares the
            // popped address against it to choose between a plain return and IndirectJump.
            uint _original_return_address = ctx.R14 & ~1u;
            // Events are handled only at entry and at the loop head, so a long row loop still
            // gives the scheduler a chance to run once per row.
            Scheduler.Cycles += 3 + ROMFetch(1, 2, 3, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            // Equivalent to push {r4-r6, lr}: four words at sp-16 upward, with lr highest,
            // matching the pop order in the epilogue.
            uint _saved_sp = ctx.R13;
            Memory.Write32(_saved_sp - 16, ctx.R4 /* r4 */);
            Memory.Write32(_saved_sp - 16 + 4, ctx.R5 /* r5 */);
            Memory.Write32(_saved_sp - 16 + 8, ctx.R6 /* r6 */);
            Memory.Write32(_saved_sp - 16 + 12, ctx.R14 /* r14 */);
            // SequentialSaving is subtracted because the four stores are sequential accesses and
            // cost less than four separate ones.
            Scheduler.Cycles -= SequentialSaving(_saved_sp - 16, 4);
            ctx.R13 = _saved_sp - 16/* sub sp, #0x10 */;
            // 96 more bytes give a local area: [sp] and [sp+4] carry stack arguments, and the
            // region from sp+8 is the buffer passed to sub_803B35C and CreateRescueTitle.
            ctx.R13 -= 96/* sub sp, #0x60 */;
            ctx.R6 = 33796852u/* hi */;
            // R0 becomes the structure pointer, then its word at offset 52, which is the only
            // argument for CallPrepareTextbox_8008C54.
            ctx.R0 = Word(ctx.R6, 4158388187u/* lo */);
            ctx.R0 = Word(ctx.R0 + 52, 4265344571u);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802CFDF/* adr r14, #0x802cfe0 */;
            CallPrepareTextbox_8008C54(ctx);
            // The resume address equals the R14 set just above without its low bit. If an unwind
            // is in progress and TryResumeAt does not accept this point, the routine stops here
            // without running anything further.
            if (IsUnwinding && !TryResumeAt(134402014u)) {
                return;
            }
            Scheduler.Cycles += 2 + ROMFetch(0, 0, 2, 1, 1);
            // The same field at offset 52 is fetched again rather than kept, since R0 is not
            // preserved across the call.
            ctx.R0 = Word(ctx.R6, 4158322650u/* lo */);
            ctx.R0 = Word(ctx.R0 + 52, 4192860649u);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802CFE7/* adr r14, #0x802cfe8 */;
            sub_80073B8(ctx);
            if (IsUnwinding && !TryResumeAt(134402022u)) {
                return;
            }
            Scheduler.Cycles += 4 + ROMFetch(6, 2, 4, 1, 3);
            ctx.R0 = Word(ctx.R6, 1581538884u/* lo */);
            ctx.R1 = 30u;
            // The signed halfword at offset 30 is multiplied by 8 with the shift, then 10 is added
            // for the string's x position; for a value of 2, R4 becomes 16 and R5 26.
            ctx.R4 = SignedHalfword(ctx.R0 + ctx.R1, 472194085u);
            ctx.R4 = ctx.R4 << 3;/* lsl r4, r4, #3 */
            ctx.R5 = ctx.R4/* mov r5, r4 */;
            ctx.R5 = ctx.R5 + 10/* add r5, #0xa */;
            // Arguments for PrintStringOnWindow: R0 is the x position, R1 the y position 0, R2 the
            // string address, R3 the window word, and [sp] an extra argument of 0.
            ctx.R2 = 0x80DFDBC/* adr r2, #0x80dfdbc */;
            ctx.R3 = Word(ctx.R0 + 52, 2415955968u);
            ctx.R0 = 0u;
            Memory.Write32(ctx.R13, ctx.R0 /* r0 */);
            // An add of zero that sets flags: C and V always end false because the result equals
            // the left operand, and the following move of 0 leaves Z set and N clear.
            var _add32_977968293_lhs = ctx.R5;
            var _add32_977968293_rhs = 0u;
            var _add32_977968293_result = _add32_977968293_lhs + _add32_977968293_rhs;
            ctx.C = _add32_977968293_result < _add32_977968293_lhs;
            ctx.V = (int)((_add32_977968293_lhs ^ _add32_977968293_result) & (_add32_977968293_rhs ^ _add32_977968293_result)) < 0;
            ctx.R0 = _add32_977968293_result;
            var _mov32_990005321v = 0u;
            ctx.N = (int)_mov32_990005321v < 0;
            ctx.Z = _mov32_990005321v == 0;
            ctx.R1 = _mov32_990005321v;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802D003/* adr r14, #0x802d004 */;
            PrintStringOnWindow(ctx);
            if (IsUnwinding && !TryResumeAt(134402050u)) {
                return;
            }
            Scheduler.Cycles += 4 + ROMFetch(9, 1, 4, 2, 3);
            // The number's x position starts at the halfword times 8 plus 4, then adds 8 times the
            // byte at offset 158; with a halfword of 2 and a byte of 3 that gives 16 + 4 + 24 =
            // 44.
            ctx.R4 = ctx.R4 + 4/* add r4, #4 */;
            ctx.R1 = Word(ctx.R6, 815673502u/* lo */);
            ctx.R0 = ctx.R1;
            ctx.R0 = ctx.R0 + 158/* add r0, #0x9e */;
            ctx.R0 = Memory.Read8(ctx.R0, 405084197u);
            ctx.R0 = ctx.R0 << 3;/* lsl r0, r0, #3 */
            ctx.R5 = ctx.R4 + ctx.R0/* add r5, r4, r0 */;
            ctx.R0 = 30u;
            // The printed value is the same signed halfword at offset 30 plus one, so 2 prints as
            // 3.
            ctx.R2 = SignedHalfword(ctx.R1 + ctx.R0, 537337863u);
            ctx.R2 = ctx.R2 + 1/* add r2, #1 */;
            ctx.R0 = 7u;
            // Stack arguments for PrintNumOnWindow: [sp] holds 7 and [sp+4] holds the window word;
            // R1 is y 0 and R3 is 2.
            Memory.Write32(ctx.R13, ctx.R0 /* r0 */);
            ctx.R0 = Word(ctx.R1 + 52, 472390696u);
            Memory.Write32(ctx.R13 + 4, ctx.R0 /* r0 */);
            var _add32_4266908298_lhs = ctx.R5;
            var _add32_4266908298_rhs = 0u;
            var _add32_4266908298_result = _add32_4266908298_lhs + _add32_4266908298_rhs;
            ctx.C = _add32_4266908298_result < _add32_4266908298_lhs;
            ctx.V = (int)((_add32_4266908298_lhs ^ _add32_4266908298_result) & (_add32_4266908298_rhs ^ _add32_4266908298_result)) < 0;
            ctx.R0 = _add32_4266908298_result;
            ctx.R1 = 0u;
            var _mov32_4197660283v = 2u;
            ctx.N = (int)_mov32_4197660283v < 0;
            ctx.Z = _mov32_4197660283v == 0;
            ctx.R3 = _mov32_4197660283v;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802D029/* adr r14, #0x802d02a */;
            PrintNumOnWindow(ctx);
            if (IsUnwinding && !TryResumeAt(134402088u)) {
                return;
            }
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            // Row counter starts at zero; control jumps to the test first, so the body never runs
            // when the count is zero or negative.
            ctx.R5 = 0u;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_802D076;
            L_802D02C:
            Scheduler.Cycles += 3 + ROMFetch(4, 0, 3, 1, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            // The entry index is halfword 30 times halfword 28 plus the row counter. Both are
            // sign-extended, but the low 32 bits of the product are the same as for a signed
            // multiply.
            ctx.R0 = Word(ctx.R6, 1585536641u/* lo */);
            ctx.R2 = 30u;
            ctx.R1 = SignedHalfword(ctx.R0 + ctx.R2, 1585471104u);
            ctx.R2 = 28u;
            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R2, 423631168u);
            // Multiply adds a cost that depends on the R0 operand value.
            Scheduler.Cycles += Multiply(ctx.R0);
            var _mul32_4111392911 = ctx.R1 * ctx.R0;
            ctx.R0 = _mul32_4111392911;
            var _add32_587028946_lhs = _mul32_4111392911;
            var _add32_587028946_rhs = ctx.R5;
            var _add32_587028946_result = _add32_587028946_lhs + _add32_587028946_rhs;
            ctx.V = (int)((_add32_587028946_lhs ^ _add32_587028946_result) & (_add32_587028946_rhs ^ _add32_587028946_result)) < 0;
            ctx.R0 = _add32_587028946_result;
            // Shifting left then right by 24 keeps only the low byte, so the index wraps modulo
            // 256; for example, 1 times 4 plus row 2 gives 6, while a sum of 260 gives 4. C
            // becomes bit 23 of the shifted value, the last bit shifted out.
            ctx.R0 = ctx.R0 << 24;/* lsl r0, r0, #0x18 */
            var _lsr32_680914682v = ctx.R0 >> 24;/* lsr r0, r0, #0x18 */
            ctx.N = (int)_lsr32_680914682v < 0;
            ctx.Z = _lsr32_680914682v == 0;
            ctx.C = (ctx.R0 & 8388608) != 0;
            ctx.R0 = _lsr32_680914682v;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802D04B/* adr r14, #0x802d04c */;
            // sub_803B344 receives the byte index in R0; its result is moved into R4 and used as a
            // pointer to the entry.
            sub_803B344(ctx);
            if (IsUnwinding && !TryResumeAt(134402122u)) {
                return;
            }
            Scheduler.Cycles += 2 + ROMFetch(3, 0, 1, 2, 1);
            ctx.R4 = ctx.R0;
            // The buffer at sp+8 starts with the window word. R0 still holds the structure pointer
            // when GetMenuEntryYCoord is called with the row counter in R1.
            ctx.R0 = Word(ctx.R6, 2432864514u/* lo */);
            ctx.R1 = Word(ctx.R0 + 52, 472456233u);
            Memory.Write32(ctx.R13 + 8, ctx.R1 /* r1 */);
            var _add32_4144073386_lhs = ctx.R5;
            var _add32_4144073386_rhs = 0u;
            var _add32_4144073386_result = _add32_4144073386_lhs + _add32_4144073386_rhs;
            ctx.N = (int)_add32_4144073386_result < 0;
            ctx.Z = _add32_4144073386_result == 0;
            ctx.C = _add32_4144073386_result < _add32_4144073386_lhs;
            ctx.V = (int)((_add32_4144073386_lhs ^ _add32_4144073386_result) & (_add32_4144073386_rhs ^ _add32_4144073386_result)) < 0;
            ctx.R1 = _add32_4144073386_result;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802D059/* adr r14, #0x802d05a */;
            GetMenuEntryYCoord(ctx);
            if (IsUnwinding && !TryResumeAt(134402136u)) {
                return;
            }
            Scheduler.Cycles += ROMFetch(3, 1, 1, 0, 0);
            // The y coordinate from GetMenuEntryYCoord lands at sp+80, which is 72 bytes into the
            // buffer at sp+8.
            Memory.Write32(ctx.R13 + 80, ctx.R0 /* r0 */);
            var _add32_2274216808_lhs = ctx.R4;
            var _add32_2274216808_rhs = 0u;
            var _add32_2274216808_result = _add32_2274216808_lhs + _add32_2274216808_rhs;
            ctx.N = (int)_add32_2274216808_result < 0;
            ctx.Z = _add32_2274216808_result == 0;
            ctx.C = _add32_2274216808_result < _add32_2274216808_lhs;
            ctx.V = (int)((_add32_2274216808_lhs ^ _add32_2274216808_result) & (_add32_2274216808_rhs ^ _add32_2274216808_result)) < 0;
            ctx.R0 = _add32_2274216808_result;
            ctx.R1 = ctx.R13 + 8;/* add r1, sp, #8 */
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802D063/* adr r14, #0x802d064 */;
            // sub_803B35C is given the entry pointer and the buffer. The writes after it, at sp+75
            // and sp+84, come later, so they replace anything the call put in those bytes.
            sub_803B35C(ctx);
            if (IsUnwinding && !TryResumeAt(134402146u)) {
                return;
            }
            Scheduler.Cycles += 1 + ROMFetch(5, 1, 1, 2, 0);
            // R1 becomes sp+75, 67 bytes into the buffer, and the byte 1 is stored there; the
            // flag-setting add and move leave N clear and Z clear.
            ctx.R1 = ctx.R13;
            var _add32_4150622123_lhs = ctx.R1;
            var _add32_4150622123_rhs = 75u;
            var _add32_4150622123_result = _add32_4150622123_lhs + _add32_4150622123_rhs;
            ctx.C = _add32_4150622123_result < _add32_4150622123_lhs;
            ctx.V = (int)((_add32_4150622123_lhs ^ _add32_4150622123_result) & (_add32_4150622123_rhs ^ _add32_4150622123_result)) < 0;
            ctx.R1 = _add32_4150622123_result;
            var _mov32_1882359635v = 1u;
            ctx.N = (int)_mov32_1882359635v < 0;
            ctx.Z = _mov32_1882359635v == 0;
            ctx.R0 = _mov32_1882359635v;
            Memory.Write8(ctx.R1, (byte)ctx.R0 /* r0 */);
            // The entry's word at offset 20 is copied to sp+84, 76 bytes into the buffer, before
            // the buffer goes to CreateRescueTitle.
            ctx.R0 = Word(ctx.R4 + 20, 2818746370u);
            Memory.Write32(ctx.R13 + 84, ctx.R0 /* r0 */);
            ctx.R0 = ctx.R13 + 8;/* add r0, sp, #8 */
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802D075/* adr r14, #0x802d076 */;
            CreateRescueTitle(ctx);
            if (IsUnwinding && !TryResumeAt(134402164u)) {
                return;
            }
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            // The counter increments only after CreateRescueTitle returns normally; an unwind that
            // is not resumed leaves the loop early.
            ctx.R5 = ctx.R5 + 1/* add r5, #1 */;
            L_802D076:
            Scheduler.Cycles += 2 + ROMFetch(1, 0, 2, 0, 2);
            // The row count is reloaded on each pass as the signed halfword at offset 26, so a
            // change made by the called routines takes effect at the next test.
            ctx.R0 = Word(ctx.R6, 1581276736u/* lo */);
            ctx.R1 = 26u;
            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 3688487897u);
            var _cmp32_2895474143_lhs = ctx.R5;
            var _cmp32_2895474143_rhs = ctx.R0;
            var _cmp32_2895474143_result = _cmp32_2895474143_lhs - _cmp32_2895474143_rhs;
            ctx.N = (int)_cmp32_2895474143_result < 0;
            ctx.Z = _cmp32_2895474143_result == 0;
            ctx.C = _cmp32_2895474143_lhs >= _cmp32_2895474143_rhs;
            ctx.V = (int)((_cmp32_2895474143_lhs ^ _cmp32_2895474143_rhs) & (_cmp32_2895474143_lhs ^ _cmp32_2895474143_result)) < 0;
            // N != V is a signed less-than, so the loop runs while the counter is below the count;
            // a count of 3 runs rows 0, 1 and 2.
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_802D02C;
            }
            Scheduler.Cycles += 3 + ROMFetch(1, 1, 2, 2, 1);
            ctx.R0 = 33796852u/* hi */;
            // After the loop the window word is fetched once more for sub_80073E0, mirroring the
            // two calls made before drawing.
            ctx.R0 = Word(ctx.R0, 4158322650u/* lo */);
            ctx.R0 = Word(ctx.R0 + 52, 4188797355u);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802D08B/* adr r14, #0x802d08c */;
            sub_80073E0(ctx);
            if (IsUnwinding && !TryResumeAt(134402186u)) {
                return;
            }
            Scheduler.Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            // Releases the 96-byte area first so that sp points at the saved r4, r5 and r6,
            // restored in the order they were pushed.
            ctx.R13 = ctx.R13 + 96;/* add sp, #0x60 */
            uint _restored_sp = ctx.R13;
            ctx.R4 = Memory.Read32(_restored_sp + 0, 1191200512u);
            ctx.R5 = Memory.Read32(_restored_sp + 4, 1191200512u);
            ctx.R6 = Memory.Read32(_restored_sp + 8, 1191200512u);
            Scheduler.Cycles -= SequentialSaving(_restored_sp + 0, 3);
            ctx.R13 = _restored_sp + 12;
            uint _addr_80030968 = ctx.R13;
            // The saved lr is popped into R0 rather than into pc, so it is checked before control
            // moves.
            ctx.R0 = Memory.Read32(_addr_80030968, 0u);
            ctx.R13 = _addr_80030968 + 4;/* pop { r0 } */
            uint _return_address = ctx.R0;
            Scheduler.Cycles += JumpCycles(_return_address, (_return_address & 1) != 0);
            // A matching address means the caller's own code continues after the C# return.
            // Otherwise, an address inside this routine's span raises JumpError, since the
            // unsigned subtraction wraps lower addresses to large values and one comparison covers
            // both bounds. Any other address goes to IndirectJump.
            if ((_return_address & ~1u) != _original_return_address) {
                if ((_return_address & ~1u) - 0x802CFD2u < 0xC6u) {
                    throw JumpError("sub_802CFD0", 0x802D090, _return_address);
                }
                IndirectJump(ctx, _return_address);
            }
            return;
        }
        /// <summary>
        /// Takes an argument in R0, keeps it in R4, allocates a 520-byte block with 8 as the second
        /// argument, stores the block pointer at address 33796856 and initialises fields. It
        /// returns 1 in R0.
        /// </summary>
        public static void sub_802D098(RecompContext ctx) {
            uint _original_return_address = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + ROMFetch(5, 2, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            uint _saved_sp = ctx.R13;
            Memory.Write32(_saved_sp - 16, ctx.R4 /* r4 */);
            Memory.Write32(_saved_sp - 16 + 4, ctx.R5 /* r5 */);
            Memory.Write32(_saved_sp - 16 + 8, ctx.R6 /* r6 */);
            Memory.Write32(_saved_sp - 16 + 12, ctx.R14 /* r14 */);
            Scheduler.Cycles -= SequentialSaving(_saved_sp - 16, 4);
            ctx.R13 = _saved_sp - 16/* sub sp, #0x10 */;
            // The add of zero copies the argument into R4 before R0 is reused; V is always false
            // since the result equals the input.
            var _add32_462920914_lhs = ctx.R0;
            var _add32_462920914_rhs = 0u;
            var _add32_462920914_result = _add32_462920914_lhs + _add32_462920914_rhs;
            ctx.V = (int)((_add32_462920914_lhs ^ _add32_462920914_result) & (_add32_462920914_rhs ^ _add32_462920914_result)) < 0;
            ctx.R4 = _add32_462920914_result;
            ctx.R6 = 33796856u/* hi */;
            // 130 shifted left by 2 gives the size 520; C is bit 30 of 130, which is clear.
            ctx.R0 = 130u;
            var _mov32_3076631869v = ctx.R0 << 2;/* lsl r0, r0, #2 */
            ctx.C = (ctx.R0 & 1073741824) != 0;
            ctx.R0 = _mov32_3076631869v;
            var _mov32_3496592967v = 8u;
            ctx.N = (int)_mov32_3496592967v < 0;
            ctx.Z = _mov32_3496592967v == 0;
            ctx.R1 = _mov32_3496592967v;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802D0A9/* adr r14, #0x802d0aa */;
            MemoryAlloc(ctx);
            if (IsUnwinding && !TryResumeAt(134402216u)) {
                return;
            }
            Scheduler.Cycles += 1 + ROMFetch(2, 2, 2, 5, 0);
            // The new block pointer goes to the fixed address held in R6; GetWonderMailAccepted
            // and sub_802D0E0 read it from there.
            Memory.Write32(ctx.R6, ctx.R0 /* r0 */);
            ctx.R5 = 0u;
            // The words at offsets 108, 112 and 116 and the byte at offset 8 are zeroed, and the
            // argument saved in R4 goes to offset 12.
            Memory.Write32(ctx.R0 + 108, ctx.R5 /* r5 */);
            Memory.Write32(ctx.R0 + 112, ctx.R5 /* r5 */);
            Memory.Write32(ctx.R0 + 116, ctx.R5 /* r5 */);
            Memory.Write32(ctx.R0 + 12, ctx.R4 /* r4 */);
            Memory.Write8(ctx.R0 + 8, (byte)ctx.R5 /* r5 */);
            // The pointer is read back from the fixed address, and block+10 is passed to
            // sub_8099328.
            ctx.R0 = Word(ctx.R6, 4033671276u/* lo */);
            var _add32_2265499314_lhs = ctx.R0;
            var _add32_2265499314_rhs = 10u;
            var _add32_2265499314_result = _add32_2265499314_lhs + _add32_2265499314_rhs;
            ctx.N = (int)_add32_2265499314_result < 0;
            ctx.Z = _add32_2265499314_result == 0;
            ctx.C = _add32_2265499314_result < _add32_2265499314_lhs;
            ctx.V = (int)((_add32_2265499314_lhs ^ _add32_2265499314_result) & (_add32_2265499314_rhs ^ _add32_2265499314_result)) < 0;
            ctx.R0 = _add32_2265499314_result;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802D0BF/* adr r14, #0x802d0c0 */;
            sub_8099328(ctx);
            if (IsUnwinding && !TryResumeAt(134402238u)) {
                return;
            }
            Scheduler.Cycles += 1 + ROMFetch(0, 0, 2, 1, 1);
            ctx.R1 = Word(ctx.R6, 4158978020u/* lo */);
            // The byte result of sub_8099328 is stored at offset 9 of the block.
            Memory.Write8(ctx.R1 + 9, (byte)ctx.R0 /* r0 */);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802D0C7/* adr r14, #0x802d0c8 */;
            sub_8011C1C(ctx);
            if (IsUnwinding && !TryResumeAt(134402246u)) {
                return;
            }
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            // Only a result of exactly 2 from sub_8011C1C keeps the byte at offset 9; any other
            // value overwrites it with R5, which was set to zero before the calls.
            var _cmp32_68967472_lhs = ctx.R0;
            var _cmp32_68967472_rhs = 2u;
            var _cmp32_68967472_result = _cmp32_68967472_lhs - _cmp32_68967472_rhs;
            ctx.Z = _cmp32_68967472_result == 0;
            ctx.C = _cmp32_68967472_lhs >= _cmp32_68967472_rhs;
            ctx.V = (int)((_cmp32_68967472_lhs ^ _cmp32_68967472_rhs) & (_cmp32_68967472_lhs ^ _cmp32_68967472_result)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 1 + ROMFetch(0, 0, 0, 1, 1);
                ctx.R0 = Word(ctx.R6, 536879104u/* lo */);
                Memory.Write8(ctx.R0 + 9, (byte)ctx.R5 /* r5 */);
            }
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            // sub_802D1A0 is called with 0 in R0 after the block is fully set up.
            var _mov32_2168411087v = 0u;
            ctx.N = (int)_mov32_2168411087v < 0;
            ctx.Z = _mov32_2168411087v == 0;
            ctx.R0 = _mov32_2168411087v;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802D0D5/* adr r14, #0x802d0d6 */;
            sub_802D1A0(ctx);
            if (IsUnwinding && !TryResumeAt(134402260u)) {
                return;
            }
            Scheduler.Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            // The return value 1 is set before the registers are restored, and the pop into R1
            // leaves it intact.
            var _mov32_4000538260v = 1u;
            ctx.N = (int)_mov32_4000538260v < 0;
            ctx.Z = _mov32_4000538260v == 0;
            ctx.R0 = _mov32_4000538260v;
            uint _restored_sp = ctx.R13;
            ctx.R4 = Memory.Read32(_restored_sp + 0, 1191724808u);
            ctx.R5 = Memory.Read32(_restored_sp + 4, 1191724808u);
            ctx.R6 = Memory.Read32(_restored_sp + 8, 1191724808u);
            Scheduler.Cycles -= SequentialSaving(_restored_sp + 0, 3);
            ctx.R13 = _restored_sp + 12;
            uint _addr_1879052376 = ctx.R13;
            ctx.R1 = Memory.Read32(_addr_1879052376, 3002643192u);
            ctx.R13 = _addr_1879052376 + 4;/* pop { r1 } */
            uint _jump_target_2803597155 = ctx.R1;
            Scheduler.Cycles += JumpCycles(_jump_target_2803597155, (_jump_target_2803597155 & 1) != 0);
            // Same return check as the other routines: a match returns, an address within this
            // routine raises JumpError, and anything else goes to IndirectJump.
            if ((_jump_target_2803597155 & ~1u) != _original_return_address) {
                if ((_jump_target_2803597155 & ~1u) - 0x802D09Au < 0x46u) {
                    throw JumpError("sub_802D098", 0x802D0DA, _jump_target_2803597155);
                }
                IndirectJump(ctx, _jump_target_2803597155);
            }
            return;
        }
        /// <summary>
        /// Reads the word at offset 0 of the block stored at address 33796856 and dispatches on it
        /// through a word table of code addresses at 0x802D100. Every path except one calls a
        /// single routine and returns 0; the path at 0x802D168 returns 3 without a call.
        /// </summary>
        public static void sub_802D0E0(RecompContext ctx) {
            uint _original_return_address = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + ROMFetch(2, 2, 1, 3, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            uint _saved_sp = ctx.R13;
            Memory.Write32(_saved_sp - 4, ctx.R14 /* r14 */);
            ctx.R13 = _saved_sp - 4/* push { r14 } */;
            ctx.R0 = 33796856u/* hi */;
            // The first load follows the fixed address to the block; the second reads the word at
            // offset 0 of the block.
            ctx.R0 = Word(ctx.R0, 672147472u/* lo */);
            ctx.R0 = Word(ctx.R0, 3628062783u/* lo */);
            var _cmp32_3703826789_lhs = ctx.R0;
            var _cmp32_3703826789_rhs = 16u;
            var _cmp32_3703826789_result = _cmp32_3703826789_lhs - _cmp32_3703826789_rhs;
            ctx.N = (int)_cmp32_3703826789_result < 0;
            ctx.Z = _cmp32_3703826789_result == 0;
            ctx.C = _cmp32_3703826789_lhs >= _cmp32_3703826789_rhs;
            ctx.V = (int)((_cmp32_3703826789_lhs ^ _cmp32_3703826789_rhs) & (_cmp32_3703826789_lhs ^ _cmp32_3703826789_result)) < 0;
            // C set with Z clear is an unsigned greater-than, so any value above 16, including
            // values that are negative when read as signed, goes straight to the fallback routine.
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_802D16C;
            }
            Scheduler.Cycles += 2 + ROMFetch(2, 1, 2, 0, 2);
            // Each table entry is 4 bytes, so a value of 5 reads the word at 0x802D100 + 20 =
            // 0x802D114.
            ctx.R0 = ctx.R0 << 2;/* lsl r0, r0, #2 */
            ctx.R1 = 0x802D100/* adr r1, #0x802d100 */;
            var _add32_2218524686_lhs = ctx.R0;
            var _add32_2218524686_rhs = ctx.R1;
            var _add32_2218524686_result = _add32_2218524686_lhs + _add32_2218524686_rhs;
            ctx.N = (int)_add32_2218524686_result < 0;
            ctx.Z = _add32_2218524686_result == 0;
            ctx.C = _add32_2218524686_result < _add32_2218524686_lhs;
            ctx.V = (int)((_add32_2218524686_lhs ^ _add32_2218524686_result) & (_add32_2218524686_rhs ^ _add32_2218524686_result)) < 0;
            ctx.R0 = _add32_2218524686_result;
            ctx.R0 = Word(ctx.R0, 0u);
            uint switch130104 = ctx.R0;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // The loaded target is compared with its Thumb bit cleared; the three range checks
            // only split the lookup among the nine known target addresses.
            uint switch_masked130104 = switch130104 & ~1u;
            if (switch_masked130104 <= 0x802D156u) {
                switch (switch_masked130104) {
                    case 0x802D144u:
                        goto L_802D144;
                    case 0x802D14Au:
                        goto L_802D14A;
                    case 0x802D150u:
                        goto L_802D150;
                    case 0x802D156u:
                        goto L_802D156;
                }
            }
            else if (switch_masked130104 <= 0x802D162u) {
                switch (switch_masked130104) {
                    case 0x802D15Cu:
                        goto L_802D15C;
                    case 0x802D162u:
                        goto L_802D162;
                }
            }
            else {
                switch (switch_masked130104) {
                    case 0x802D168u:
                        goto L_802D168;
                    case 0x802D16Cu:
                        goto L_802D16C;
                    case 0x802D170u:
                        goto L_802D170;
                }
            }
            // A table word that matches no known target raises SwitchError with the unmasked
            // value.
            throw SwitchError("sub_802D0E0", 0x802D0F4, switch130104);
            // Each call case adds its cycles, calls one routine, then jumps to the shared tail
            // that sets R0 to 0.
            L_802D144:
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802D149/* adr r14, #0x802d14a */;
            sub_802D7D0(ctx);
            if (IsUnwinding && !TryResumeAt(134402376u)) {
                return;
            }
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_802D170;
            L_802D14A:
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802D14F/* adr r14, #0x802d150 */;
            sub_802D8CC(ctx);
            if (IsUnwinding && !TryResumeAt(134402382u)) {
                return;
            }
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_802D170;
            L_802D150:
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802D155/* adr r14, #0x802d156 */;
            sub_802D940(ctx);
            if (IsUnwinding && !TryResumeAt(134402388u)) {
                return;
            }
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_802D170;
            L_802D156:
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802D15B/* adr r14, #0x802d15c */;
            sub_802D9F0(ctx);
            if (IsUnwinding && !TryResumeAt(134402394u)) {
                return;
            }
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_802D170;
            L_802D15C:
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802D161/* adr r14, #0x802d162 */;
            sub_802DA60(ctx);
            if (IsUnwinding && !TryResumeAt(134402400u)) {
                return;
            }
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_802D170;
            L_802D162:
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802D167/* adr r14, #0x802d168 */;
            sub_802D82C(ctx);
            if (IsUnwinding && !TryResumeAt(134402406u)) {
                return;
            }
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_802D170;
            L_802D168:
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            // This case sets R0 to 3 and jumps past the tail that would reset R0 to zero.
            var _mov32_2273286918v = 3u;
            ctx.N = (int)_mov32_2273286918v < 0;
            ctx.Z = _mov32_2273286918v == 0;
            ctx.R0 = _mov32_2273286918v;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_802D172;
            // Out-of-range values and the 0x802D16C table entry call
            // AdvancetoFallbackWonderMailRescueState, then fall through to return 0.
            L_802D16C:
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802D171/* adr r14, #0x802d172 */;
            AdvancetoFallbackWonderMailRescueState(ctx);
            if (IsUnwinding && !TryResumeAt(134402416u)) {
                return;
            }
            L_802D170:
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            var _mov32_2579312001v = 0u;
            ctx.N = (int)_mov32_2579312001v < 0;
            ctx.Z = _mov32_2579312001v == 0;
            ctx.R0 = _mov32_2579312001v;
            L_802D172:
            Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            // Only lr was pushed, so a single pop into R1 restores sp and yields the return
            // address while keeping R0's result.
            uint _restored_sp = ctx.R13;
            ctx.R1 = Memory.Read32(_restored_sp, 0u);
            ctx.R13 = _restored_sp + 4;/* pop { r1 } */
            uint _return_address = ctx.R1;
            Scheduler.Cycles += JumpCycles(_return_address, (_return_address & 1) != 0);
            if ((_return_address & ~1u) != _original_return_address) {
                if ((_return_address & ~1u) - 0x802D0E2u < 0x94u) {
                    throw JumpError("sub_802D0E0", 0x802D174, _return_address);
                }
                IndirectJump(ctx, _return_address);
            }
            return;
        }
        /// <summary>
        /// Leaf routine that returns in R0 the byte at offset 8 of the block stored at address
        /// 33796856, which sub_802D098 sets to zero when it creates the block. It saves no
        /// registers and returns through R14.
        /// </summary>
        public static void GetWonderMailAccepted(RecompContext ctx) {
            uint _original_return_address = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + ROMFetch(1, 1, 1, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            ctx.R0 = 33796856u/* hi */;
            ctx.R0 = Word(ctx.R0, 1198540656u/* lo */);
            ctx.R0 = Memory.Read8(ctx.R0 + 8, 3002643192u);
            // The return goes through R14 directly, since nothing was pushed; the same match,
            // JumpError and IndirectJump rules apply to that value.
            uint _bx_1953416758_target = ctx.R14;
            Scheduler.Cycles += JumpCycles(_bx_1953416758_target, (_bx_1953416758_target & 1) != 0);
            if ((_bx_1953416758_target & ~1u) != _original_return_address) {
                if ((_bx_1953416758_target & ~1u) - 0x802D17Au < 0xAu) {
                    throw JumpError("GetWonderMailAccepted", 0x802D17E, _bx_1953416758_target);
                }
                IndirectJump(ctx, _bx_1953416758_target);
            }
            return;
        }
    }
}
