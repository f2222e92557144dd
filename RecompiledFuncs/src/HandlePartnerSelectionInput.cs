/*
 * Runs a partner-selection menu through a heap block whose pointer is kept at one fixed guest
 * address. sub_803CEAC calls MemoryAlloc and stores the result there. sub_803CECC frees the block
 * and writes zero back. HandlePartnerSelectionInput, sub_803CE34 and sub_803CE6C read the pointer
 * without testing it for zero, so the allocation must already be stored. Each method keeps the
 * emulated ARM register file, flags and stack in ctx, goes through Memory for guest reads and
 * writes, and adds instruction costs to Cycles. Calls set R14 to an odd return address, and
 * methods with a frame return by popping their saved link value and checking it against the R14
 * they were entered with.
 */
using LibRecomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs {
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Leaves its result in R0. If GetKeyPress returns exactly 1, the result is the halfword at
        /// block offset 2 + 2*index, where index is the signed halfword at offset 0x30. Otherwise
        /// the result is 65534 if the byte at offset 0x16 became non-zero during the cursor calls,
        /// and 65535 if not. R4 and R5 come back unchanged through the stack frame.
        /// </summary>
        public static void HandlePartnerSelectionInput(RecompContext ctx) {
            // This is the link register with bit 0 (the Thumb state bit) cleared. The exit code
            // compares the popped return address with it to decide whether a plain C# return is
            // enough.
            var _recomp_return_address = ctx.R14 & (uint)0xFFFFFFFE;
            // The scheduler is polled only here, after the entry cost is added. Later costs in
            // this method are only summed, and the next poll sees them, such as the one at the
            // start of a called routine.
            Cycles += 4 + ROMFetch(3, 3, 3, 3, 1);
            if (Cycles >= NextEvent) {
            	HandleEvents(ctx);
            }
            uint _recomp_sp = ctx.R13;
            {
            	// Mirrors push {r4, r5, lr} by storing the lowest register at the lowest address.
            	// The pop at the end reads back the same layout: R4 at SP, R5 at SP+4 and the
            	// saved R14 at SP+8.
            	uint _recomp_addr = _recomp_sp - 12;
            	Write32(_recomp_addr, ctx.R4);
            	Write32(_recomp_addr + 4, ctx.R5);
            	Write32(_recomp_addr + 8, ctx.R14);
            	// Three sequential word stores cost less than three separate accesses, so the
            	// difference is taken back off the cost charged at entry.
            	Cycles -= SequentialSaving(_recomp_addr, 3);
            }
            // SP moves down only after all three stores, as on a full-descending stack.
            _recomp_sp = _recomp_sp - 12;
            ctx.R13 = _recomp_sp;
            // ldr r4, [pc, #0xa4]
            ctx.R4 = 33797124;
            // ldr r1, [r4, #4]
            ctx.R1 = Word(ctx.R4, 1577934349);
            // mov r0, #0x30
            ctx.R0 = 48;
            // ldrsh r5, [r1, r0]
            ctx.R5 = SignedHalfword(ctx.R1 + ctx.R0, 1971877256);
            // mov r0, #0
            ctx.R0 = 0;
            // strb r0, [r1, #0x16]
            Write8(ctx.R1 + 22, (byte)(ctx.R0));
            // ldr r0, [r4]
            ctx.R0 = Word(ctx.R4, 4157994965);
            // add r0, #0x18
            uint _recomp_tmp_1 = ctx.R0;
            // By now R4 holds the fixed address of the block pointer and R5 the index read at
            // entry, and the byte at offset 0x16 has been cleared. This add forms GetKeyPress's
            // argument, block + 0x18; a block at 0x1000 passes 0x1018.
            uint _recomp_tmp_2 = 24;
            uint _recomp_tmp_3 = _recomp_tmp_1 + _recomp_tmp_2;
            // ARM add flags: C is the unsigned carry, seen as a sum smaller than the first
            // operand. V is set when both operands share a sign bit that the sum lacks.
            ctx.N = (int)_recomp_tmp_3 < 0;
            ctx.Z = _recomp_tmp_3 == 0;
            ctx.C = _recomp_tmp_3 < _recomp_tmp_1;
            ctx.V = (int)((_recomp_tmp_1 ^ _recomp_tmp_3) & (_recomp_tmp_2 ^ _recomp_tmp_3)) < 0;
            ctx.R0 = _recomp_tmp_3;
            // bl GetKeyPress
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // The odd value marks a Thumb return. The resume check below uses the same address
            // with bit 0 clear.
            ctx.R14 = 134467031;
            Funcs.GetKeyPress(ctx);
            // If the callee started an unwind, execution continues only when TryResumeAt accepts
            // this call's return point. Otherwise the method returns at once and skips its
            // epilogue.
            if (IsUnwinding && !TryResumeAt(134467030)) {
            	return;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // cmp r0, #1
            uint _recomp_cmp_lhs_1 = ctx.R0;
            // Only Z steers the branch. R0 == 1 takes the selection path in the else branch; any
            // other value, including 0, goes to cursor handling.
            uint _recomp_cmp_rhs_1 = 1;
            ctx.Z = _recomp_cmp_lhs_1 == _recomp_cmp_rhs_1;
            ctx.C = _recomp_cmp_lhs_1 >= _recomp_cmp_rhs_1;
            ctx.V = (int)((_recomp_cmp_lhs_1 ^ _recomp_cmp_rhs_1) & (_recomp_cmp_lhs_1 ^ _recomp_cmp_lhs_1 - _recomp_cmp_rhs_1)) < 0;
            if (!ctx.Z) {
            	Cycles += ROMFetch(1, 1, 0, 0, 0);
            	Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            	// ldr r0, [r4]
            	ctx.R0 = Word(ctx.R4, 553722113);
            	// add r0, #0x18
            	uint _recomp_tmp_4 = ctx.R0;
            	// MenuCursorUpdate gets block + 0x18 in R0 and 1 in R1.
            	uint _recomp_tmp_5 = 24;
            	uint _recomp_tmp_6 = _recomp_tmp_4 + _recomp_tmp_5;
            	ctx.C = _recomp_tmp_6 < _recomp_tmp_4;
            	ctx.V = (int)((_recomp_tmp_4 ^ _recomp_tmp_6) & (_recomp_tmp_5 ^ _recomp_tmp_6)) < 0;
            	ctx.R0 = _recomp_tmp_6;
            	// mov r1, #1
            	ctx.R1 = 1;
            	ctx.N = (int)ctx.R1 < 0;
            	ctx.Z = ctx.R1 == 0;
            	Cycles += ROMFetch(1, 1, 0, 0, 0);
            	ctx.R14 = 134467071;
            	Funcs.MenuCursorUpdate(ctx);
            	if (IsUnwinding && !TryResumeAt(134467070)) {
            		return;
            	}
            	Cycles += ROMFetch(3, 0, 0, 0, 0);
            	// lsl r0, r0, #0x18
            	ctx.R0 = ctx.R0 << 24;
            	// cmp r0, #0
            	uint _recomp_cmp_lhs_2 = ctx.R0;
            	// The lsl by 24 keeps only the low byte of MenuCursorUpdate's result, so this test
            	// means "low byte non-zero". A result of 0x100 becomes 0 and skips the redraw,
            	// while 0x101 becomes 0x01000000 and redraws.
            	uint _recomp_cmp_rhs_2 = 0;
            	ctx.N = (int)(_recomp_cmp_lhs_2 - _recomp_cmp_rhs_2) < 0;
            	ctx.Z = _recomp_cmp_lhs_2 == _recomp_cmp_rhs_2;
            	ctx.C = _recomp_cmp_lhs_2 >= _recomp_cmp_rhs_2;
            	ctx.V = (int)((_recomp_cmp_lhs_2 ^ _recomp_cmp_rhs_2) & (_recomp_cmp_lhs_2 ^ _recomp_cmp_lhs_2 - _recomp_cmp_rhs_2)) < 0;
            	// With a zero low byte only the branch cost is charged and
            	// RedrawPartnerSelectionMenu is not called.
            	if (ctx.Z) {
            		Cycles += ROMFetch(1, 1, 0, 0, 0);
            	} else {
            		Cycles += ROMFetch(2, 0, 0, 0, 0);
            		Cycles += ROMFetch(1, 1, 0, 0, 0);
            		ctx.R14 = 134467081;
            		Funcs.RedrawPartnerSelectionMenu(ctx);
            		if (IsUnwinding && !TryResumeAt(134467080)) {
            			return;
            		}
            	}
            	// The index at offset 0x30 is read again after the cursor update so it can be
            	// compared with R5, the value captured before any input was handled.
            	Cycles += 2 + ROMFetch(1, 0, 2, 0, 2);
            	// ldr r0, [r4]
            	ctx.R0 = Word(ctx.R4, 1581276736);
            	// mov r1, #0x30
            	ctx.R1 = 48;
            	// ldrsh r0, [r0, r1]
            	ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 3489779713);
            	// cmp r5, r0
            	uint _recomp_cmp_lhs_3 = ctx.R5;
            	// Both values come from sign-extending loads, so equality holds for negative
            	// indices too. For example, 2 at entry and 3 now differ, so the partner sprite is
            	// redrawn; equal values skip it.
            	uint _recomp_cmp_rhs_3 = ctx.R0;
            	ctx.N = (int)(_recomp_cmp_lhs_3 - _recomp_cmp_rhs_3) < 0;
            	ctx.Z = _recomp_cmp_lhs_3 == _recomp_cmp_rhs_3;
            	ctx.C = _recomp_cmp_lhs_3 >= _recomp_cmp_rhs_3;
            	ctx.V = (int)((_recomp_cmp_lhs_3 ^ _recomp_cmp_rhs_3) & (_recomp_cmp_lhs_3 ^ _recomp_cmp_lhs_3 - _recomp_cmp_rhs_3)) < 0;
            	if (ctx.Z) {
            		Cycles += ROMFetch(1, 1, 0, 0, 0);
            	} else {
            		Cycles += ROMFetch(2, 0, 0, 0, 0);
            		Cycles += ROMFetch(1, 1, 0, 0, 0);
            		ctx.R14 = 134467095;
            		Funcs.PersonalityTest_DisplayPartnerSprite(ctx);
            		if (IsUnwinding && !TryResumeAt(134467094)) {
            			return;
            		}
            	}
            	Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            	// ldr r0, [r4]
            	ctx.R0 = Word(ctx.R4, 671098880);
            	// ldrb r0, [r0, #0x16]
            	ctx.R0 = Read8(ctx.R0 + 22, 3506753796);
            	// cmp r0, #0
            	uint _recomp_cmp_lhs_4 = ctx.R0;
            	// The byte at offset 0x16 was cleared at entry, so a non-zero value here was
            	// written by one of the calls made since then.
            	uint _recomp_cmp_rhs_4 = 0;
            	ctx.N = (int)(_recomp_cmp_lhs_4 - _recomp_cmp_rhs_4) < 0;
            	ctx.Z = _recomp_cmp_lhs_4 == _recomp_cmp_rhs_4;
            	ctx.C = _recomp_cmp_lhs_4 >= _recomp_cmp_rhs_4;
            	ctx.V = (int)((_recomp_cmp_lhs_4 ^ _recomp_cmp_rhs_4) & (_recomp_cmp_lhs_4 ^ _recomp_cmp_lhs_4 - _recomp_cmp_rhs_4)) < 0;
            	// A non-zero byte selects 65534 and a zero byte selects 65535. These are the only
            	// two results of the path where the key result was not 1.
            	if (!ctx.Z) {
            		Cycles += ROMFetch(1, 1, 0, 0, 0);
            		Cycles += 1 + ROMFetch(1, 1, 0, 0, 1);
            		ctx.R0 = 65534;
            	} else {
            		Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
            		ctx.R0 = 65535;
            		Cycles += ROMFetch(1, 1, 0, 0, 0);
            	}
            } else {
            	// The key result was 1. The code plays sound effect 0, then returns a halfword
            	// chosen by the current index.
            	Cycles += ROMFetch(3, 0, 0, 0, 0);
            	// mov r0, #0
            	ctx.R0 = 0;
            	ctx.N = (int)ctx.R0 < 0;
            	ctx.Z = ctx.R0 == 0;
            	Cycles += ROMFetch(1, 1, 0, 0, 0);
            	ctx.R14 = 134467041;
            	Funcs.PlayMenuSoundEffect(ctx);
            	if (IsUnwinding && !TryResumeAt(134467040)) {
            		return;
            	}
            	Cycles += 3 + ROMFetch(2, 0, 3, 0, 3);
            	// ldr r0, [r4]
            	ctx.R0 = Word(ctx.R4, 1585536641);
            	// 0x30 is the offset of the signed index within the block, the same field captured
            	// into R5 at entry.
            	ctx.R2 = 48;
            	// ldrsh r1, [r0, r2]
            	ctx.R1 = SignedHalfword(ctx.R0 + ctx.R2, 805449730);
            	// lsl r1, r1, #1
            	ctx.R1 = ctx.R1 << 1;
            	// The table starts at offset 2 and the index was doubled for halfword entries.
            	// Index 3 gives block + 2 + 6 = block + 8, and index 0 gives block + 2.
            	ctx.R0 = ctx.R0 + 2;
            	// add r0, r0, r1
            	uint _recomp_tmp_7 = ctx.R0;
            	uint _recomp_tmp_8 = ctx.R1;
            	uint _recomp_tmp_9 = _recomp_tmp_7 + _recomp_tmp_8;
            	ctx.N = (int)_recomp_tmp_9 < 0;
            	ctx.Z = _recomp_tmp_9 == 0;
            	ctx.C = _recomp_tmp_9 < _recomp_tmp_7;
            	ctx.V = (int)((_recomp_tmp_7 ^ _recomp_tmp_9) & (_recomp_tmp_8 ^ _recomp_tmp_9)) < 0;
            	ctx.R0 = _recomp_tmp_9;
            	// ldrh r0, [r0]
            	ctx.R0 = Halfword(ctx.R0, 3020207108);
            	Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            // pop {r4, r5}
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            // Mirrors pop {r4, r5}: it restores the values saved at entry from SP and SP+4, then
            // raises SP by 8.
            uint _recomp_tmp_10 = ctx.R13;
            uint _recomp_tmp_11 = _recomp_tmp_10;
            ctx.R4 = Read32(_recomp_tmp_11, 1191724808);
            ctx.R5 = Read32(_recomp_tmp_11 + 4, 1191724808);
            Cycles -= SequentialSaving(_recomp_tmp_11, 2);
            ctx.R13 = _recomp_tmp_10 + 8;
            uint _recomp_tmp_12 = ctx.R13;
            uint _recomp_tmp_13 = _recomp_tmp_12;
            // The saved return address is popped into R1, not R0, so the result in R0 survives the
            // bx r1 that follows.
            ctx.R1 = Read32(_recomp_tmp_13, 4294901758);
            ctx.R13 = _recomp_tmp_12 + 4;
            // bx r1
            var _recomp_jump_address_1 = ctx.R1;
            // The branch cost depends on the target and on bit 0, which selects Thumb state.
            Cycles += JumpCycles(_recomp_jump_address_1, (_recomp_jump_address_1 & 1) != 0);
            // In the usual case the popped address equals the entry R14 with bit 0 clear, and the
            // method just returns to its C# caller. Otherwise, a target inside the window holding
            // this method's own call sites raises JumpError, and any other target goes to
            // IndirectJump. The unsigned subtraction makes targets below the window start wrap to
            // large values, which fail the < test.
            if ((_recomp_jump_address_1 & (uint)0xFFFFFFFE) != _recomp_return_address) {
            	if ((_recomp_jump_address_1 & (uint)0xFFFFFFFE) - 134467010 < 114) {
            		throw JumpError("HandlePartnerSelectionInput", 134467118, _recomp_jump_address_1);
            	}
            	IndirectJump(ctx, _recomp_jump_address_1);
            }
        }
        /// <summary>
        /// Keeps the low byte of the argument in R4 and passes R0 unchanged to GetValidPartners. It
        /// stores that call's result as a halfword at block offset 0x3A, then refreshes the page
        /// data, menu and partner sprite. A cursor sprite is added only when the kept byte is
        /// non-zero.
        /// </summary>
        public static void sub_803CE34(RecompContext ctx) {
            var _recomp_return_address = ctx.R14 & (uint)0xFFFFFFFE;
            Cycles += ROMFetch(4, 1, 1, 0, 0);
            if (Cycles >= NextEvent) {
            	HandleEvents(ctx);
            }
            uint _recomp_sp = ctx.R13;
            {
            	uint _recomp_addr = _recomp_sp - 12;
            	Write32(_recomp_addr, ctx.R4);
            	Write32(_recomp_addr + 4, ctx.R5);
            	Write32(_recomp_addr + 8, ctx.R14);
            	Cycles -= SequentialSaving(_recomp_addr, 3);
            }
            _recomp_sp = _recomp_sp - 12;
            ctx.R13 = _recomp_sp;
            // add r4, r0, #0
            uint _recomp_tmp_1 = ctx.R0;
            uint _recomp_tmp_2 = 0;
            uint _recomp_tmp_3 = _recomp_tmp_1 + _recomp_tmp_2;
            ctx.V = (int)((_recomp_tmp_1 ^ _recomp_tmp_3) & (_recomp_tmp_2 ^ _recomp_tmp_3)) < 0;
            ctx.R4 = _recomp_tmp_3;
            // lsl r4, r4, #0x18
            ctx.R4 = ctx.R4 << 24;
            // lsr r4, r4, #0x18
            uint _recomp_tmp_4 = ctx.R4 >> 24;
            ctx.N = (int)_recomp_tmp_4 < 0;
            ctx.Z = _recomp_tmp_4 == 0;
            ctx.C = (ctx.R4 & 8388608) != 0;
            ctx.R4 = _recomp_tmp_4;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134467137;
            Funcs.GetValidPartners(ctx);
            if (IsUnwinding && !TryResumeAt(134467136)) {
            	return;
            }
            Cycles += 2 + ROMFetch(4, 1, 1, 2, 1);
            // R1 takes the GetValidPartners result for the store, and R5 keeps the fixed address
            // for the rest of the method. Write16 keeps only the low 16 bits, so 0x12345 is stored
            // as 0x2345.
            ctx.R1 = ctx.R0;
            ctx.R5 = 33797124;
            // ldr r0, [r5, #4]
            ctx.R0 = Word(ctx.R5, 806891544);
            // strh r1, [r0, #0x3a]
            Write16(ctx.R0 + 58, (ushort)(ctx.R1));
            // R0 becomes block + 0x18 for MenuUpdatePagesData. The two calls after it are made
            // without setting R0 here.
            uint _recomp_tmp_5 = ctx.R0;
            uint _recomp_tmp_6 = 24;
            uint _recomp_tmp_7 = _recomp_tmp_5 + _recomp_tmp_6;
            ctx.N = (int)_recomp_tmp_7 < 0;
            ctx.Z = _recomp_tmp_7 == 0;
            ctx.C = _recomp_tmp_7 < _recomp_tmp_5;
            ctx.V = (int)((_recomp_tmp_5 ^ _recomp_tmp_7) & (_recomp_tmp_6 ^ _recomp_tmp_7)) < 0;
            ctx.R0 = _recomp_tmp_7;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134467151;
            Funcs.MenuUpdatePagesData(ctx);
            if (IsUnwinding && !TryResumeAt(134467150)) {
            	return;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134467155;
            Funcs.RedrawPartnerSelectionMenu(ctx);
            if (IsUnwinding && !TryResumeAt(134467154)) {
            	return;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134467159;
            Funcs.PersonalityTest_DisplayPartnerSprite(ctx);
            if (IsUnwinding && !TryResumeAt(134467158)) {
            	return;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // cmp r4, #0
            uint _recomp_cmp_lhs_4 = ctx.R4;
            uint _recomp_cmp_rhs_4 = 0;
            ctx.N = (int)(_recomp_cmp_lhs_4 - _recomp_cmp_rhs_4) < 0;
            ctx.Z = _recomp_cmp_lhs_4 == _recomp_cmp_rhs_4;
            ctx.C = _recomp_cmp_lhs_4 >= _recomp_cmp_rhs_4;
            ctx.V = (int)((_recomp_cmp_lhs_4 ^ _recomp_cmp_rhs_4) & (_recomp_cmp_lhs_4 ^ _recomp_cmp_lhs_4 - _recomp_cmp_rhs_4)) < 0;
            if (ctx.Z) {
            	Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
            	Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
            	// ldr r0, [r5]
            	ctx.R0 = Word(ctx.R5, 4158060502);
            	// The block pointer is reloaded from the fixed address because the calls overwrote
            	// R0; the cursor call gets block + 0x18.
            	uint _recomp_tmp_8 = ctx.R0;
            	uint _recomp_tmp_9 = 24;
            	uint _recomp_tmp_10 = _recomp_tmp_8 + _recomp_tmp_9;
            	ctx.N = (int)_recomp_tmp_10 < 0;
            	ctx.Z = _recomp_tmp_10 == 0;
            	ctx.C = _recomp_tmp_10 < _recomp_tmp_8;
            	ctx.V = (int)((_recomp_tmp_8 ^ _recomp_tmp_10) & (_recomp_tmp_9 ^ _recomp_tmp_10)) < 0;
            	ctx.R0 = _recomp_tmp_10;
            	Cycles += ROMFetch(1, 1, 0, 0, 0);
            	ctx.R14 = 134467171;
            	Funcs.AddMenuCursorSprite(ctx);
            	if (IsUnwinding && !TryResumeAt(134467170)) {
            		return;
            	}
            }
            // pop {r4, r5}
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            // This pop restores R4 and R5 from the frame made at entry.
            uint _recomp_tmp_11 = ctx.R13;
            uint _recomp_tmp_12 = _recomp_tmp_11;
            ctx.R4 = Read32(_recomp_tmp_12, 1191200512);
            ctx.R5 = Read32(_recomp_tmp_12 + 4, 1191200512);
            Cycles -= SequentialSaving(_recomp_tmp_12, 2);
            ctx.R13 = _recomp_tmp_11 + 8;
            uint _recomp_tmp_13 = ctx.R13;
            uint _recomp_tmp_14 = _recomp_tmp_13;
            // The return address is loaded into R0 for bx r0, so R0 on return holds that address,
            // not a callee result.
            ctx.R0 = Read32(_recomp_tmp_14, 3020207108);
            ctx.R13 = _recomp_tmp_13 + 4;
            // bx r0
            var _recomp_jump_address_1 = ctx.R0;
            Cycles += JumpCycles(_recomp_jump_address_1, (_recomp_jump_address_1 & 1) != 0);
            // This is the same exit check as in HandlePartnerSelectionInput, with the window
            // covering this method's call sites.
            if ((_recomp_jump_address_1 & (uint)0xFFFFFFFE) != _recomp_return_address) {
            	if ((_recomp_jump_address_1 & (uint)0xFFFFFFFE) - 134467126 < 54) {
            		throw JumpError("sub_803CE34", 134467174, _recomp_jump_address_1);
            	}
            	IndirectJump(ctx, _recomp_jump_address_1);
            }
        }
        /// <summary>
        /// Copies a 24-byte record from a fixed address into the block at offset 0x54 + 24*n, where
        /// n is the word at offset 0x4C. It then calls ResetUnusedInputStruct, then ShowWindows
        /// with block + 0x54 and 1, 1, and finally sub_803CECC, which releases the block.
        /// </summary>
        public static void sub_803CE6C(RecompContext ctx) {
            var _recomp_return_address = ctx.R14 & (uint)0xFFFFFFFE;
            // push {r4, r5, lr}
            Cycles += 6 + ROMFetch(6, 3, 3, 7, 1);
            if (Cycles >= NextEvent) {
            	HandleEvents(ctx);
            }
            uint _recomp_sp = ctx.R13;
            {
            	uint _recomp_addr = _recomp_sp - 12;
            	Write32(_recomp_addr, ctx.R4);
            	Write32(_recomp_addr + 4, ctx.R5);
            	Write32(_recomp_addr + 8, ctx.R14);
            	Cycles -= SequentialSaving(_recomp_addr, 3);
            }
            _recomp_sp = _recomp_sp - 12;
            ctx.R13 = _recomp_sp;
            // ldr r4, [pc, #0xf0]
            ctx.R4 = 33797124;
            // R1 is the block pointer, and R2 becomes the word at offset 0x4C (76), which picks
            // the record slot.
            ctx.R1 = Word(ctx.R4, 5242960);
            // ldr r2, [r1, #0x4c]
            ctx.R2 = Word(ctx.R1 + 76, 411048064);
            // lsl r0, r2, #1
            ctx.R0 = ctx.R2 << 1;
            // add r0, r0, r2
            ctx.R0 = ctx.R0 + ctx.R2;
            // lsl r0, r0, #3
            ctx.R0 = ctx.R0 << 3;
            // add r1, r1, r0
            ctx.R1 = ctx.R1 + ctx.R0;
            // ((n << 1) + n) << 3 = n*24, so R1 = block + 24n + 0x54. n = 2 gives 48 + 84 = block
            // + 132, and n = 0 gives block + 84.
            uint _recomp_tmp_3 = ctx.R1;
            uint _recomp_tmp_4 = 84;
            uint _recomp_tmp_19 = _recomp_tmp_3 + _recomp_tmp_4;
            ctx.N = (int)_recomp_tmp_19 < 0;
            ctx.Z = _recomp_tmp_19 == 0;
            ctx.C = _recomp_tmp_19 < _recomp_tmp_3;
            ctx.V = (int)((_recomp_tmp_3 ^ _recomp_tmp_19) & (_recomp_tmp_4 ^ _recomp_tmp_19)) < 0;
            ctx.R1 = _recomp_tmp_19;
            // ldr r0, [pc, #0xd4]
            ctx.R0 = 135217784;
            // Two ldmia/stmia pairs of three registers copy 24 bytes from the fixed source to R1,
            // and each advances both pointers by 12. R5 serves as the third transfer register
            // here; the pop restores it.
            uint _recomp_tmp_5 = ctx.R0;
            uint _recomp_tmp_6 = _recomp_tmp_5;
            ctx.R2 = Read32(_recomp_tmp_6, 3358378028);
            ctx.R3 = Read32(_recomp_tmp_6 + 4, 3358378028);
            ctx.R5 = Read32(_recomp_tmp_6 + 8, 3358378028);
            Cycles -= SequentialSaving(_recomp_tmp_6, 3);
            ctx.R0 = _recomp_tmp_5 + 12;
            uint _recomp_tmp_7 = ctx.R1;
            uint _recomp_tmp_8 = _recomp_tmp_7;
            Write32(_recomp_tmp_8, ctx.R2);
            Write32(_recomp_tmp_8 + 4, ctx.R3);
            Write32(_recomp_tmp_8 + 8, ctx.R5);
            Cycles -= SequentialSaving(_recomp_tmp_8, 3);
            ctx.R1 = _recomp_tmp_7 + 12;
            // The second pair reads source bytes 12–23 and writes them to destination bytes 12–23.
            uint _recomp_tmp_9 = ctx.R0;
            uint _recomp_tmp_10 = _recomp_tmp_9;
            ctx.R2 = Read32(_recomp_tmp_10, 4157077447);
            ctx.R3 = Read32(_recomp_tmp_10 + 4, 4157077447);
            ctx.R5 = Read32(_recomp_tmp_10 + 8, 4157077447);
            Cycles -= SequentialSaving(_recomp_tmp_10, 3);
            ctx.R0 = _recomp_tmp_9 + 12;
            uint _recomp_tmp_11 = ctx.R1;
            uint _recomp_tmp_12 = _recomp_tmp_11;
            Write32(_recomp_tmp_12, ctx.R2);
            Write32(_recomp_tmp_12 + 4, ctx.R3);
            Write32(_recomp_tmp_12 + 8, ctx.R5);
            Cycles -= SequentialSaving(_recomp_tmp_12, 3);
            ctx.R1 = _recomp_tmp_11 + 12;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134467213;
            Funcs.ResetUnusedInputStruct(ctx);
            if (IsUnwinding && !TryResumeAt(134467212)) {
            	return;
            }
            Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
            // ldr r0, [r4]
            ctx.R0 = Word(ctx.R4, 553722113);
            // ShowWindows gets block + 0x54 in R0 and 1 in both R1 and R2. The base is offset 0x54
            // itself, which matches the record just written only when n is 0.
            uint _recomp_tmp_13 = ctx.R0;
            uint _recomp_tmp_14 = 84;
            ctx.C = _recomp_tmp_13 + _recomp_tmp_14 < _recomp_tmp_13;
            ctx.V = (int)((_recomp_tmp_13 ^ _recomp_tmp_13 + _recomp_tmp_14) & (_recomp_tmp_14 ^ _recomp_tmp_13 + _recomp_tmp_14)) < 0;
            ctx.R0 = _recomp_tmp_13 + _recomp_tmp_14;
            // mov r1, #1
            ctx.R1 = 1;
            // mov r2, #1
            ctx.R2 = 1;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134467225;
            Funcs.ShowWindows(ctx);
            if (IsUnwinding && !TryResumeAt(134467224)) {
            	return;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134467229;
            // sub_803CECC frees the block and zeroes its pointer, so nothing after this call
            // touches the block; the epilogue uses only the stack.
            Funcs.sub_803CECC(ctx);
            if (IsUnwinding && !TryResumeAt(134467228)) {
            	return;
            }
            // pop {r4, r5}
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            uint _recomp_tmp_15 = ctx.R13;
            uint _recomp_tmp_16 = _recomp_tmp_15;
            ctx.R4 = Read32(_recomp_tmp_16, 1191200512);
            ctx.R5 = Read32(_recomp_tmp_16 + 4, 1191200512);
            Cycles -= SequentialSaving(_recomp_tmp_16, 2);
            ctx.R13 = _recomp_tmp_15 + 8;
            uint _recomp_tmp_17 = ctx.R13;
            uint _recomp_tmp_18 = _recomp_tmp_17;
            ctx.R0 = Read32(_recomp_tmp_18, 0);
            ctx.R13 = _recomp_tmp_17 + 4;
            // bx r0
            var _recomp_jump_address_2 = ctx.R0;
            Cycles += JumpCycles(_recomp_jump_address_2, (_recomp_jump_address_2 & 1) != 0);
            // This is the same exit check, with the window covering this method's call sites.
            if ((_recomp_jump_address_2 & (uint)0xFFFFFFFE) != _recomp_return_address) {
            	if ((_recomp_jump_address_2 & (uint)0xFFFFFFFE) - 134467182 < 62) {
            		throw JumpError("sub_803CE6C", 134467232, _recomp_jump_address_2);
            	}
            	IndirectJump(ctx, _recomp_jump_address_2);
            }
        }
        /// <summary>
        /// Calls MemoryAlloc with 184 in R0 and 8 in R1, stores the result at the fixed address
        /// read by the other routines, then calls nullsub_135 with that result still in R0.
        /// </summary>
        public static void sub_803CEAC(RecompContext ctx) {
            var _recomp_return_address = ctx.R14 & (uint)0xFFFFFFFE;
            // push {r4, lr}
            Cycles += 1 + ROMFetch(4, 2, 1, 1, 0);
            if (Cycles >= NextEvent) {
            	HandleEvents(ctx);
            }
            uint _recomp_sp = ctx.R13;
            {
            	// Mirrors push {r4, lr}: R4 goes at SP-8 and R14 at SP-4.
            	uint _recomp_addr = _recomp_sp - 8;
            	Write32(_recomp_addr, ctx.R4);
            	Write32(_recomp_addr + 4, ctx.R14);
            	Cycles -= SequentialSaving(_recomp_addr, 2);
            }
            _recomp_sp = _recomp_sp - 8;
            ctx.R13 = _recomp_sp;
            // ldr r4, [pc, #0x50]
            ctx.R4 = 33797124;
            // mov r0, #0xb8
            ctx.R0 = 184;
            // mov r1, #8
            ctx.R1 = 8;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134467257;
            Funcs.MemoryAlloc(ctx);
            if (IsUnwinding && !TryResumeAt(134467256)) {
            	return;
            }
            Cycles += ROMFetch(0, 1, 2, 0, 0);
            // str r0, [r4]
            Write32(ctx.R4, ctx.R0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134467263;
            Funcs.nullsub_135(ctx);
            if (IsUnwinding && !TryResumeAt(134467262)) {
            	return;
            }
            // pop {r4}
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            // Only R4 is restored. The return address is then popped into R0, so the allocation
            // result is not handed back in R0.
            uint _recomp_tmp_1 = ctx.R13;
            uint _recomp_tmp_2 = _recomp_tmp_1;
            ctx.R4 = Read32(_recomp_tmp_2, 1191200512);
            ctx.R13 = _recomp_tmp_1 + 4;
            uint _recomp_tmp_3 = ctx.R13;
            uint _recomp_tmp_4 = _recomp_tmp_3;
            ctx.R0 = Read32(_recomp_tmp_4, 3020207108);
            ctx.R13 = _recomp_tmp_3 + 4;
            // bx r0
            var _recomp_jump_address_1 = ctx.R0;
            Cycles += JumpCycles(_recomp_jump_address_1, (_recomp_jump_address_1 & 1) != 0);
            if ((_recomp_jump_address_1 & (uint)0xFFFFFFFE) != _recomp_return_address) {
            	if ((_recomp_jump_address_1 & (uint)0xFFFFFFFE) - 134467246 < 26) {
            		throw JumpError("sub_803CEAC", 134467266, _recomp_jump_address_1);
            	}
            	IndirectJump(ctx, _recomp_jump_address_1);
            }
        }
        /// <summary>
        /// Its only effects are one fetch cost, a scheduler poll and a return through R14.
        /// </summary>
        public static void nullsub_135(RecompContext ctx) {
            var _recomp_return_address = ctx.R14 & (uint)0xFFFFFFFE;
            // bx lr
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            if (Cycles >= NextEvent) {
            	HandleEvents(ctx);
            }
            // There is no JumpError window here: any non-matching target goes straight to
            // IndirectJump.
            var _recomp_jump_address_1 = ctx.R14;
            Cycles += JumpCycles(_recomp_jump_address_1, (_recomp_jump_address_1 & 1) != 0);
            if ((_recomp_jump_address_1 & (uint)0xFFFFFFFE) != _recomp_return_address) {
            	IndirectJump(ctx, _recomp_jump_address_1);
            }
        }
        /// <summary>
        /// Releases the block when its pointer is non-zero. It calls nullsub_135, passes the
        /// pointer to MemoryFree, then writes 0 to the fixed address. Because of that store, a
        /// second call finds 0 and only returns.
        /// </summary>
        public static void sub_803CECC(RecompContext ctx) {
            var _recomp_return_address = ctx.R14 & (uint)0xFFFFFFFE;
            // push {r4, lr}
            Cycles += 2 + ROMFetch(2, 2, 1, 2, 0);
            if (Cycles >= NextEvent) {
            	HandleEvents(ctx);
            }
            uint _recomp_sp = ctx.R13;
            {
            	uint _recomp_addr = _recomp_sp - 8;
            	Write32(_recomp_addr, ctx.R4);
            	Write32(_recomp_addr + 4, ctx.R14);
            	Cycles -= SequentialSaving(_recomp_addr, 2);
            }
            _recomp_sp = _recomp_sp - 8;
            ctx.R13 = _recomp_sp;
            // ldr r4, [pc, #0x5c]
            ctx.R4 = 33797124;
            // ldr r0, [r4]
            ctx.R0 = Word(ctx.R4, 3490107398);
            // cmp r0, #0
            uint _recomp_tmp_1 = ctx.R0;
            // A zero pointer skips the whole release, so calling this twice frees the block only
            // once.
            uint _recomp_tmp_2 = 0;
            ctx.N = (int)(_recomp_tmp_1 - _recomp_tmp_2) < 0;
            ctx.Z = _recomp_tmp_1 == _recomp_tmp_2;
            ctx.C = _recomp_tmp_1 >= _recomp_tmp_2;
            ctx.V = (int)((_recomp_tmp_1 ^ _recomp_tmp_2) & (_recomp_tmp_1 ^ _recomp_tmp_1 - _recomp_tmp_2)) < 0;
            if (ctx.Z) {
            	Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
            	Cycles += ROMFetch(2, 0, 0, 0, 0);
            	Cycles += ROMFetch(1, 1, 0, 0, 0);
            	ctx.R14 = 134467291;
            	Funcs.nullsub_135(ctx);
            	if (IsUnwinding && !TryResumeAt(134467290)) {
            		return;
            	}
            	// The pointer is reloaded after nullsub_135 so that MemoryFree receives it in R0
            	// no matter what the call left there.
            	Cycles += 1 + ROMFetch(0, 0, 2, 0, 1);
            	// ldr r0, [r4]
            	ctx.R0 = Word(ctx.R4, 4203149958);
            	Cycles += ROMFetch(1, 1, 0, 0, 0);
            	ctx.R14 = 134467297;
            	Funcs.MemoryFree(ctx);
            	if (IsUnwinding && !TryResumeAt(134467296)) {
            		return;
            	}
            	Cycles += ROMFetch(1, 1, 0, 0, 0);
            	// mov r0, #0
            	ctx.R0 = 0;
            	// The slot is cleared after the free, so later readers see 0 instead of a pointer
            	// to freed memory.
            	ctx.N = (int)ctx.R0 < 0;
            	ctx.Z = ctx.R0 == 0;
            	// str r0, [r4]
            	Write32(ctx.R4, ctx.R0);
            }
            // pop {r4}
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            // This pop restores R4, then loads the return address into R0 for bx r0.
            uint _recomp_tmp_3 = ctx.R13;
            uint _recomp_tmp_4 = _recomp_tmp_3;
            ctx.R4 = Read32(_recomp_tmp_4, 1191200512);
            ctx.R13 = _recomp_tmp_3 + 4;
            uint _recomp_tmp_5 = ctx.R13;
            uint _recomp_tmp_6 = _recomp_tmp_5;
            ctx.R0 = Read32(_recomp_tmp_6, 0);
            ctx.R13 = _recomp_tmp_5 + 4;
            // bx r0
            var _recomp_jump_address_1 = ctx.R0;
            Cycles += JumpCycles(_recomp_jump_address_1, (_recomp_jump_address_1 & 1) != 0);
            // This is the same exit check as above, with the window covering this method's call
            // sites.
            if ((_recomp_jump_address_1 & (uint)0xFFFFFFFE) != _recomp_return_address) {
            	if ((_recomp_jump_address_1 & (uint)0xFFFFFFFE) - 134467278 < 34) {
            		throw JumpError("sub_803CECC", 134467304, _recomp_jump_address_1);
            	}
            	IndirectJump(ctx, _recomp_jump_address_1);
            }
        }
    }
}
}
