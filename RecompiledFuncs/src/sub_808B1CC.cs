// Original function implementations.

using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
    /// <summary>
    /// Reads two 16-bit values into a stack pair from offsets 1668 and 1670 of the structure that
    /// the word at 33797144 points to. If either value is negative, it replaces them with the
    /// halfwords at offsets 4 and 6 of the structure GetLeader returns; if GetLeader returns zero,
    /// it instead sets byte 2 of the base structure to 1 and returns early. It then passes the pair
    /// to sub_807FE04 and GetTileMut and sets bit 0x200 of the returned halfword. It may pass the
    /// argument's low byte to ItemIdToItem and SpawnItem, and ends with UpdateTrapsVisibility and
    /// UpdateMinimap.
    /// </summary>
    public static void sub_808B1CC(RecompContext ctx)
    {
        // This is the return address with its low bit cleared. The epilogue compares the popped
        // target against it to choose between a plain return and an indirect jump.
        uint lr = ctx.R14 & ~1u;
        // The entry cost is charged before any state changes, so pending scheduler events run
        // before the first store.
        Scheduler.Cycles += 10 + CPUTiming.ROMFetch(12, 8, 8, 5, 5);
        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
        {
            // Pushes R4–R7 and R14 as five words with R4 at the lowest address, then lowers R13 by
            // 20. The epilogue pops them in the same order.
            uint addr = ctx.R13;
			uint ea = addr - 20;
				Memory.Write32(ea, ctx.R4);
				Memory.Write32(ea + 4, ctx.R5);
				Memory.Write32(ea + 8, ctx.R6);
				Memory.Write32(ea + 12, ctx.R7);
				Memory.Write32(ea + 16, ctx.R14);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 5);
				ctx.R13 = addr - 20;
			}
			// Reserves 8 more bytes. The word at sp holds the halfword pair, and sp+4 is the
			// buffer later handed to ItemIdToItem.
			ctx.R13 = ctx.R13 - 8;
			// The shift left then right by 24 keeps only the low byte in R6, so 0x1234 becomes
			// 0x34. R6 is tested again after the tile update.
			ctx.R0 = ctx.R0 << 24;
			ctx.R6 = ctx.R0 >> 24;
			ctx.R7 = 33797144;
			// R2 holds the base structure pointer for both halfword reads.
			ctx.R2 = Loads.Word(ctx.R7, 407902288);
			ctx.R1 = 1668;
			ctx.R0 = (ctx.R2 + ctx.R1);
			ctx.R0 = Loads.Halfword(ctx.R0, 2566953216);
			ctx.R5 = 4294901760;
			// R5 = 0xFFFF0000 keeps the high half of the stack word while the halfword from offset
			// 1668 fills the low half.
			ctx.R1 = Loads.Word(ctx.R13, 1124156161);
			ctx.R1 = (ctx.R1 & ctx.R5);
			ctx.R1 = (ctx.R1 | ctx.R0);
			Memory.Write32(ctx.R13, ctx.R1);
			ctx.R3 = 1670;
			ctx.R2 = (ctx.R2 + ctx.R3);
			ctx.R0 = Loads.Halfword(ctx.R2, 1276005390);
			// The halfword from offset 1670 moves into the high half, and R4 = 0xFFFF keeps the
			// low half. R2 ends up holding the whole packed word, which the second test uses.
			ctx.R0 = ctx.R0 << 16;
			ctx.R4 = 65535;
			ctx.R2 = ctx.R4;
			ctx.R2 = (ctx.R2 & ctx.R1);
			ctx.R2 = (ctx.R2 | ctx.R0);
			Memory.Write32(ctx.R13, ctx.R2);
			ctx.R0 = ctx.R13;
			ctx.R1 = 0;
			// Reloads the low half sign-extended, so a stored 0xFFFF reads as -1.
			ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 3674331905);
				{
					uint dst = ctx.R0;
					uint src = 0;
					uint r = dst - src;
					ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = dst >= src; ctx.V = ((int)((dst ^ src) & (dst ^ r)) < 0);
					}
			// After the compare with zero, N != V means the low halfword is negative as a signed
			// 16-bit value. That case goes straight to the GetLeader call.
			if (ctx.N != ctx.V) { 			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else { Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				{
					// Tests the packed word, whose sign bit is bit 15 of the high halfword. When
					// both halves are non-negative, control jumps to L0 and keeps the values read
					// from offsets 1668 and 1670. For example, 0x00050003 jumps to L0, while
					// 0x80000003 calls GetLeader.
					uint dst = ctx.R2;
					uint src = 0;
					uint r = dst - src;
					ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = dst >= src; ctx.V = ((int)((dst ^ src) & (dst ^ r)) < 0);
					}
			if (ctx.N == ctx.V) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L0;} }
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			// R14 is set one above the resume point passed to TryResumeAt. If unwinding is under
			// way and cannot resume here, the method returns immediately and skips its own
			// epilogue. Every later call follows this pattern.
			ctx.R14 = 134787597;
			GetLeader(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134787596)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			ctx.R2 = ctx.R0;
				{
					uint dst = ctx.R2;
					uint src = 0;
					uint r = dst - src;
					ctx.Z = r == 0; ctx.C = dst >= src; ctx.V = ((int)((dst ^ src) & (dst ^ r)) < 0);
					}
			// A zero result writes 1 into byte 2 of the structure the word at 33797144 points to,
			// then jumps to L1. This skips sub_807FE04, the tile update and both update calls.
			if (!ctx.Z) { 			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else { Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 2, 0, 1);
			ctx.R1 = Loads.Word(ctx.R7, 1887989896);
			ctx.R0 = 1;
					ctx.N = (int)ctx.R0 < 0;
					ctx.Z = ctx.R0 == 0;
			Memory.Write8(ctx.R1 + 2, (byte)ctx.R0);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L1;} 			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 2, 1);
			// Otherwise the halfwords at offsets 4 and 6 of the returned structure replace the low
			// and high halves of the pair, using the same masks as before.
			ctx.R0 = Loads.Halfword(ctx.R2 + 4, 1076445225);
			ctx.R1 = Loads.Word(ctx.R13, 1124156161);
			ctx.R1 = (ctx.R1 & ctx.R5);
			ctx.R1 = (ctx.R1 | ctx.R0);
			Memory.Write32(ctx.R13, ctx.R1);
			ctx.R0 = Loads.Halfword(ctx.R2 + 6, 1075920929);
				uint l4 = ctx.R0 << 16;
				ctx.C = (ctx.R0 & 0x10000) != 0;
				ctx.R0 = l4;
			ctx.R1 = (ctx.R1 & ctx.R4);
			ctx.R1 = (ctx.R1 | ctx.R0);
			Memory.Write32(ctx.R13, ctx.R1);
			// All non-early paths meet here. R5 keeps the pair's address for the later reads and
			// the write at R5+2.
			L0: 			Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
			ctx.R5 = ctx.R13;
			ctx.R0 = ctx.R13;
			ctx.R1 = 0;
					ctx.N = (int)ctx.R1 < 0;
					ctx.Z = ctx.R1 == 0;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134787663;
			// sub_807FE04 receives the pair's address in R0 and 0 in R1.
			sub_807FE04(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134787662)) return;
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 3, 0, 2);
			ctx.R0 = ctx.R13;
			ctx.R2 = 0;
			// Both halves are read back from memory after sub_807FE04, which was given their
			// address. They are loaded sign-extended, low half into R0 and high half into R1, as
			// GetTileMut's arguments.
			ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 1592352489);
			ctx.R3 = 2;
					ctx.N = (int)ctx.R3 < 0;
					ctx.Z = ctx.R3 == 0;
			ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R3, 4187683226);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134787677;
			GetTileMut(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134787676)) return;
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
			// 128 << 2 = 0x200 is ORed into the halfword at the address GetTileMut returned, and
			// its other bits are kept.
			ctx.R2 = Loads.Halfword(ctx.R0, 10158235);
			ctx.R3 = 128;
			ctx.R3 = ctx.R3 << 2;
			ctx.R1 = ctx.R3;
			ctx.R1 = (ctx.R1 | ctx.R2);
			Memory.Write16(ctx.R0, (ushort)ctx.R1);
				{
					uint dst = ctx.R6;
					uint src = 0;
					uint r = dst - src;
					ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = dst >= src; ctx.V = ((int)((dst ^ src) & (dst ^ r)) < 0);
					}
			// If the low byte of the argument is zero, the item steps are skipped and control goes
			// straight to the two update calls.
			if (ctx.Z) { 			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else { Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				{
					uint dst = ctx.R6;
					uint src = 0;
					uint r = dst + src;
					ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = r < dst; ctx.V = ((int)((dst ^ r) & (src ^ r)) < 0);
					ctx.R0 = r;
					}
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134787699;
			ItemInInventoryOrHeld(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134787698)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			// Only the low byte of the result counts. Shifting left by 24 gives zero exactly when
			// that byte is zero, and a non-zero byte skips the spawn.
			ctx.R0 = ctx.R0 << 24;
				{
					uint dst = ctx.R0;
					uint src = 0;
					uint r = dst - src;
					ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = dst >= src; ctx.V = ((int)((dst ^ src) & (dst ^ r)) < 0);
					}
			if (!ctx.Z) { 			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else { Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			// A second query uses the constant 122. The spawn proceeds only when both queries
			// return a zero low byte.
			ctx.R0 = 122;
					ctx.N = (int)ctx.R0 < 0;
					ctx.Z = ctx.R0 == 0;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134787711;
			ItemInInventoryOrHeld(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134787710)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			ctx.R0 = ctx.R0 << 24;
				{
					uint dst = ctx.R0;
					uint src = 0;
					uint r = dst - src;
					ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = dst >= src; ctx.V = ((int)((dst ^ src) & (dst ^ r)) < 0);
					}
			if (!ctx.Z) { 			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else { Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
			// ItemIdToItem is called with the buffer at sp+4 in R0, the argument byte in R1 and 0
			// in R2.
			ctx.R4 = ctx.R13 + 4;
			ctx.R0 = ctx.R4;
				{
					uint dst = ctx.R6;
					uint src = 0;
					uint r = dst + src;
					ctx.C = r < dst; ctx.V = ((int)((dst ^ r) & (src ^ r)) < 0);
					ctx.R1 = r;
					}
					ctx.R2 = 0;
					ctx.N = (int)ctx.R2 < 0;
					ctx.Z = ctx.R2 == 0;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134787729;
			ItemIdToItem(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134787728)) return;
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
			// Decrements the high half of the pair before SpawnItem reads it, so 7 becomes 6 and 0
			// wraps to 0xFFFF in the stored halfword.
			ctx.R0 = Loads.Halfword(ctx.R5 + 2, 2154332264);
			ctx.R0 = ctx.R0 - 1;
			Memory.Write16(ctx.R5 + 2, (ushort)ctx.R0);
			ctx.R0 = ctx.R13;
				{
					uint dst = ctx.R4;
					uint src = 0;
					uint r = dst + src;
					ctx.C = r < dst; ctx.V = ((int)((dst ^ r) & (src ^ r)) < 0);
					ctx.R1 = r;
					}
					ctx.R2 = 1;
					ctx.N = (int)ctx.R2 < 0;
					ctx.Z = ctx.R2 == 0;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134787745;
			SpawnItem(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134787744)) return;
			} } }
			// Every path except the early exit after a zero GetLeader result reaches these two
			// calls.
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134787749;
			UpdateTrapsVisibility(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134787748)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134787753;
			UpdateMinimap(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134787752)) return;
			// L1 frees the 8-byte pair area first, so R13 points at the saved R4 again before the
			// pops.
			L1: 			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
			ctx.R13 = ctx.R13 + 8;
			{
            uint addr = ctx.R13;
			uint ea = addr;
				// Only four registers are restored here. The saved R14 slot is popped separately
				// into R0, so R0 holds the return target rather than any computed value when the
				// method exits.
				ctx.R4 = Memory.Read32(ea, 1191200512u);
				ctx.R5 = Memory.Read32(ea + 4, 1191200512u);
				ctx.R6 = Memory.Read32(ea + 8, 1191200512u);
				ctx.R7 = Memory.Read32(ea + 12, 1191200512u);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 4);
				ctx.R13 = addr + 16;
			}
			{
            uint addr = ctx.R13;
			uint ea = addr;
				ctx.R0 = Memory.Read32(ea, 3036722432u);
				ctx.R13 = addr + 4;
				{
					uint b = ctx.R0;
					Scheduler.Cycles += CPUTiming.JumpCycles(b, (b & 1u) != 0);
					// A target equal to the entry return address is a plain return. Any other
					// target is either rejected or dispatched through IndirectJump.
					if ((b & ~1u) != (lr & ~1u))
					{
						// The unsigned subtraction wraps targets below 0x0808B1CE to large values,
						// so only targets from 0x0808B1CE to 0x0808B2AF throw. For example,
						// 0x0808B200 throws, while 0x08000000 goes to IndirectJump.
						if ((b & ~1u) - 0x0808B1CEu < 0xE2u) throw Recomp.JumpError("sub_808B1CC", 0x0808B2AEu, b);
						Recomp.IndirectJump(ctx, b);
					}
				}
			} return;
        }
        
        /// <summary>
        /// Writes 4 into the byte at offset 70 of the object whose pointer sits at offset 112 of
        /// the R0 structure. It then calls sub_806CE68 with R0 unchanged and R1 = 4. Only R14 is
        /// saved, because no callee-saved register is used.
        /// </summary>
        public static void SetupRegiFacingDirection(RecompContext ctx)
        {
            uint lr = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 2, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
            uint addr = ctx.R13;
            Memory.Write32(addr - 4, ctx.R14);
			ctx.R13 = addr - 4;
			}
			// R0 is never modified before the call, so sub_806CE68 receives the same structure
			// pointer.
			ctx.R1 = Loads.Word(ctx.R0 + 112, 570696196);
				{
					uint dst = ctx.R1;
					uint src = 70;
					uint r = dst + src;
					ctx.C = r < dst; ctx.V = ((int)((dst ^ r) & (src ^ r)) < 0);
					ctx.R1 = r;
					}
			ctx.R2 = 4;
			Memory.Write8(ctx.R1, (byte)ctx.R2);
			ctx.R1 = 4;
					ctx.N = (int)ctx.R1 < 0;
					ctx.Z = ctx.R1 == 0;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134787777;
			sub_806CE68(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134787776)) return;
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
			{
            uint addr = ctx.R13;
			ctx.R0 = Memory.Read32(addr, 3036722432u);
			ctx.R13 = addr + 4;
				{
					uint b = ctx.R0;
					Scheduler.Cycles += CPUTiming.JumpCycles(b, (b & 1u) != 0);
					if ((b & ~1u) != (lr & ~1u))
					{
						// Uses the same range check as the other epilogues: targets from
						// 0x0808B2B2 to 0x0808B2C3 throw, and others go to IndirectJump.
						if ((b & ~1u) - 0x0808B2B2u < 0x12u) throw Recomp.JumpError("SetupRegiFacingDirection", 0x0808B2C2u, b);
						Recomp.IndirectJump(ctx, b);
					}
				}
			} return;
        }
        
        /// <summary>
        /// Calls SetupBossFightHP with R0 passed through unchanged, R1 = 450 (225 &lt;&lt; 1) and
        /// R2 = 11. Apart from the saved return address, this method touches no other memory.
        /// </summary>
        public static void SetupRegirockFightHP(RecompContext ctx)
        {
            uint lr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
            uint addr = ctx.R13;
            Memory.Write32(addr - 4, ctx.R14);
			ctx.R13 = addr - 4;
			}
			ctx.R1 = 225;
			ctx.R1 = ctx.R1 << 1;
					ctx.C = (ctx.R1 & 0x80000000) != 0;
			ctx.R2 = 11;
					ctx.N = (int)ctx.R2 < 0;
					ctx.Z = ctx.R2 == 0;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134787793;
			SetupBossFightHP(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134787792)) return;
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
			{
            uint addr = ctx.R13;
			ctx.R0 = Memory.Read32(addr, 3036722432u);
			ctx.R13 = addr + 4;
				{
					uint b = ctx.R0;
					Scheduler.Cycles += CPUTiming.JumpCycles(b, (b & 1u) != 0);
					if ((b & ~1u) != (lr & ~1u))
					{
						// Only a target from 0x0808B2C6 to 0x0808B2D3 that differs from the entry
						// return address throws.
						if ((b & ~1u) - 0x0808B2C6u < 0xEu) throw Recomp.JumpError("SetupRegirockFightHP", 0x0808B2D2u, b);
						Recomp.IndirectJump(ctx, b);
					}
				}
			} return;
        }
        
        /// <summary>
        /// Passes exactly the same R1 and R2 values as SetupRegirockFightHP, with R0 passed through
        /// unchanged.
        /// </summary>
        public static void SetupRegiceFightHP(RecompContext ctx)
        {
            uint lr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
            uint addr = ctx.R13;
            Memory.Write32(addr - 4, ctx.R14);
			ctx.R13 = addr - 4;
			}
			ctx.R1 = 225;
			ctx.R1 = ctx.R1 << 1;
					ctx.C = (ctx.R1 & 0x80000000) != 0;
			ctx.R2 = 11;
					ctx.N = (int)ctx.R2 < 0;
					ctx.Z = ctx.R2 == 0;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134787809;
			SetupBossFightHP(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134787808)) return;
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
			{
            uint addr = ctx.R13;
			ctx.R0 = Memory.Read32(addr, 3036722432u);
			ctx.R13 = addr + 4;
				{
					uint b = ctx.R0;
					Scheduler.Cycles += CPUTiming.JumpCycles(b, (b & 1u) != 0);
					if ((b & ~1u) != (lr & ~1u))
					{
						if ((b & ~1u) - 0x0808B2D6u < 0xEu) throw Recomp.JumpError("SetupRegiceFightHP", 0x0808B2E2u, b);
						Recomp.IndirectJump(ctx, b);
					}
				}
			} return;
        }
        
        /// <summary>
        /// Also passes R1 = 450 and R2 = 11 to SetupBossFightHP, with R0 unchanged.
        /// </summary>
        public static void SetupRegisteelFightHP(RecompContext ctx)
        {
            uint lr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
            uint addr = ctx.R13;
            Memory.Write32(addr - 4, ctx.R14);
			ctx.R13 = addr - 4;
			}
			ctx.R1 = 225;
			ctx.R1 = ctx.R1 << 1;
					ctx.C = (ctx.R1 & 0x80000000) != 0;
			ctx.R2 = 11;
					ctx.N = (int)ctx.R2 < 0;
					ctx.Z = ctx.R2 == 0;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134787825;
			SetupBossFightHP(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134787824)) return;
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
			{
            uint addr = ctx.R13;
			ctx.R0 = Memory.Read32(addr, 3044062576u);
			ctx.R13 = addr + 4;
				{
					uint b = ctx.R0;
					Scheduler.Cycles += CPUTiming.JumpCycles(b, (b & 1u) != 0);
					if ((b & ~1u) != (lr & ~1u))
					{
						// Targets from 0x0808B2E6 to 0x0808B2F3 throw. All other non-matching
						// targets go to IndirectJump.
						if ((b & ~1u) - 0x0808B2E6u < 0xEu) throw Recomp.JumpError("SetupRegisteelFightHP", 0x0808B2F2u, b);
						Recomp.IndirectJump(ctx, b);
					}
				}
			} return;
        }
        }
    }
}
