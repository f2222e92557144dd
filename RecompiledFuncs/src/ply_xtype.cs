/*
 * Guest routines run as static methods on a shared RecompContext. Each one reads and writes guest
 * registers and the N, Z, C, V flags on the context, and reaches guest memory through
 * AGBModern.Memory and LibRecomp.Loads. Each adds its cost to AGBModern.Scheduler.Cycles and calls
 * HandleEvents once the count reaches NextEvent. The ply_x methods share one pattern: take a byte
 * through a pointer kept at R1+64, store it at a fixed offset from R1, then write the pointer back
 * advanced by one. The rest issue SWI calls, write fixed byte sequences, or, in ReadFlashId, build
 * a stack frame around calls and countdown loops.
 */
using LibRecomp;
using System;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using System.Runtime.Intrinsics.Arm;
using System.Runtime.Loader;
using System.Runtime.CompilerServices;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Copies the byte at the pointer stored in the word at R1+64 into R1+36, then advances
        /// that pointer by one. R0 ends holding the advanced pointer, R2 the copied byte, and N, Z,
        /// C, V are set as for an add of 1.
        /// </summary>
        public static void ply_xtype(RecompContext ctx)
        {
	// Bit 0 of the link value is cleared so the exit check compares addresses only, whichever mode
	// bit R14 carries.
	uint returnAddress = ctx.R14 & ~1u;
	AGBModern.Scheduler.Cycles += 3u+LibRecomp.CPUTiming.ROMFetch(1,2,3,2,1);
	// Pending scheduler events run before any guest memory is touched, once the cycle count has
	// reached NextEvent.
	if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }
	ctx.R0 = LibRecomp.Loads.Word(ctx.R1+64,470293512);
	ctx.R2 = AGBModern.Memory.Read8(ctx.R0+0,807677988);
	// R0 is reused as the destination address, so the pointer it held is lost and must be read
	// from R1+64 again.
	ctx.R0 = ctx.R1;
	ctx.R0 = ctx.R0 + 36;
	AGBModern.Memory.Write8(ctx.R0,(byte)ctx.R2);
	ctx.R0 = LibRecomp.Loads.Word(ctx.R1+64,1678271496);
	uint current = ctx.R0;
	uint next = current + 1;
	ctx.N = (int)next < 0;
	ctx.Z = next == 0;
	// Carry is set only when the add wraps. For example current 0xFFFFFFFF gives next 0, so Z and
	// C are true.
	ctx.C = next < current;
	// Overflow means both inputs share a sign and the result's sign differs. For example current
	// 0x7FFFFFFF gives next 0x80000000; (current^next) is 0xFFFFFFFF, (1^next) is 0x80000001,
	// their AND is negative, so V is true. For current 0xFFFFFFFF the AND is 1, so V stays false.
	ctx.V = (int)((current ^ next) & (1 ^ next)) < 0;
	ctx.R0 = next;
	// The advanced pointer goes back to R1+64, so the next ply_x call reads the following byte.
	AGBModern.Memory.Write32(ctx.R1+64,ctx.R0);
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) == 1);
	// When R14 still equals the entry value the method simply returns to its caller. Otherwise
	// control must continue at the new R14.
	if ((ctx.R14 & ~1u) != returnAddress)
	{
		// The unsigned subtraction tests whether the new target lies in the 16 bytes starting at
		// this routine's base address. A jump back into the routine cannot be continued here and
		// raises JumpError. Targets below the base wrap to large values and fall through to
		// IndirectJump.
		if ((ctx.R14 & ~1u) - 134939506 < 16)
			throw LibRecomp.Recomp.JumpError("ply_xtype", 134939520, ctx.R14);
		// Branch or fallthrough outside of the function.
		LibRecomp.Recomp.IndirectJump(ctx, ctx.R14);
		return;
	}
}

        /// <summary>
        /// Same sequence as ply_xtype, but the byte is stored at R1+44.
        /// </summary>
        public static void ply_xatta(RecompContext ctx)
        {
	uint returnAddress = ctx.R14 & ~1u;
	AGBModern.Scheduler.Cycles += 3u+LibRecomp.CPUTiming.ROMFetch(1,2,3,2,1);
	if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }
	ctx.R0 = LibRecomp.Loads.Word(ctx.R1+64,470293512);
	ctx.R2 = AGBModern.Memory.Read8(ctx.R0+0,808202284);
	ctx.R0 = ctx.R1;
	ctx.R0 = ctx.R0 + 44;
	AGBModern.Memory.Write8(ctx.R0,(byte)ctx.R2);
	ctx.R0 = LibRecomp.Loads.Word(ctx.R1+64,1678271496);
	uint current = ctx.R0;
	uint next = current + 1;
	ctx.N = (int)next < 0;
	ctx.Z = next == 0;
	ctx.C = next < current;
	ctx.V = (int)((current ^ next) & (1 ^ next)) < 0;
	ctx.R0 = next;
	AGBModern.Memory.Write32(ctx.R1+64,ctx.R0);
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) == 1);
	if ((ctx.R14 & ~1u) != returnAddress)
	{
		if ((ctx.R14 & ~1u) - 134939526 < 16)
			throw LibRecomp.Recomp.JumpError("ply_xatta", 134939540, ctx.R14);
		// Branch or fallthrough outside of the function.
		LibRecomp.Recomp.IndirectJump(ctx, ctx.R14);
		return;
	}
}

        /// <summary>
        /// Same pattern with the byte stored at R1+45. Here the byte travels in R0 and the address
        /// in R2, so R2 ends holding R1+45 rather than the byte.
        /// </summary>
        public static void ply_xdeca(RecompContext ctx)
        {
	uint returnAddress = ctx.R14 & ~1u;
	AGBModern.Scheduler.Cycles += 3u+LibRecomp.CPUTiming.ROMFetch(1,2,3,2,1);
	if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }
	ctx.R0 = LibRecomp.Loads.Word(ctx.R1+64,470424586);
	ctx.R0 = AGBModern.Memory.Read8(ctx.R0+0,841822765);
	ctx.R2 = ctx.R1;
	ctx.R2 = ctx.R2 + 45;
	AGBModern.Memory.Write8(ctx.R2,(byte)ctx.R0);
	ctx.R0 = LibRecomp.Loads.Word(ctx.R1+64,1678271496);
	uint current = ctx.R0;
	uint next = current + 1;
	ctx.N = (int)next < 0;
	ctx.Z = next == 0;
	ctx.C = next < current;
	ctx.V = (int)((current ^ next) & (1 ^ next)) < 0;
	ctx.R0 = next;
	AGBModern.Memory.Write32(ctx.R1+64,ctx.R0);
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) == 1);
	if ((ctx.R14 & ~1u) != returnAddress)
	{
		if ((ctx.R14 & ~1u) - 134939546 < 16)
			throw LibRecomp.Recomp.JumpError("ply_xdeca", 134939560, ctx.R14);
		// Branch or fallthrough outside of the function.
		LibRecomp.Recomp.IndirectJump(ctx, ctx.R14);
		return;
	}
}

        /// <summary>
        /// Same pattern as ply_xdeca, storing the byte at R1+46.
        /// </summary>
        public static void ply_xsust(RecompContext ctx)
        {
	uint returnAddress = ctx.R14 & ~1u;
	AGBModern.Scheduler.Cycles += 3u+LibRecomp.CPUTiming.ROMFetch(1,2,3,2,1);
	if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }
	ctx.R0 = LibRecomp.Loads.Word(ctx.R1+64,470424586);
	ctx.R0 = AGBModern.Memory.Read8(ctx.R0+0,841888302);
	ctx.R2 = ctx.R1;
	ctx.R2 = ctx.R2 + 46;
	AGBModern.Memory.Write8(ctx.R2,(byte)ctx.R0);
	ctx.R0 = LibRecomp.Loads.Word(ctx.R1+64,1678271496);
	uint current = ctx.R0;
	uint next = current + 1;
	ctx.N = (int)next < 0;
	ctx.Z = next == 0;
	ctx.C = next < current;
	ctx.V = (int)((current ^ next) & (1 ^ next)) < 0;
	ctx.R0 = next;
	AGBModern.Memory.Write32(ctx.R1+64,ctx.R0);
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) == 1);
	if ((ctx.R14 & ~1u) != returnAddress)
	{
		if ((ctx.R14 & ~1u) - 134939566 < 16)
			throw LibRecomp.Recomp.JumpError("ply_xsust", 134939580, ctx.R14);
		// Branch or fallthrough outside of the function.
		LibRecomp.Recomp.IndirectJump(ctx, ctx.R14);
		return;
	}
}

        /// <summary>
        /// Same pattern as ply_xdeca, storing the byte at R1+47.
        /// </summary>
        public static void ply_xrele(RecompContext ctx)
        {
	uint returnAddress = ctx.R14 & ~1u;
	AGBModern.Scheduler.Cycles += 3u+LibRecomp.CPUTiming.ROMFetch(1,2,3,2,1);
	if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }
	ctx.R0 = LibRecomp.Loads.Word(ctx.R1+64,470424586);
	ctx.R0 = AGBModern.Memory.Read8(ctx.R0+0,841953839);
	ctx.R2 = ctx.R1;
	ctx.R2 = ctx.R2 + 47;
	AGBModern.Memory.Write8(ctx.R2,(byte)ctx.R0);
	ctx.R0 = LibRecomp.Loads.Word(ctx.R1+64,1678271496);
	uint current = ctx.R0;
	uint next = current + 1;
	ctx.N = (int)next < 0;
	ctx.Z = next == 0;
	ctx.C = next < current;
	ctx.V = (int)((current ^ next) & (1 ^ next)) < 0;
	ctx.R0 = next;
	AGBModern.Memory.Write32(ctx.R1+64,ctx.R0);
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) == 1);
	if ((ctx.R14 & ~1u) != returnAddress)
	{
		if ((ctx.R14 & ~1u) - 134939586 < 16)
			throw LibRecomp.Recomp.JumpError("ply_xrele", 134939600, ctx.R14);
		// Branch or fallthrough outside of the function.
		LibRecomp.Recomp.IndirectJump(ctx, ctx.R14);
		return;
	}
}

        /// <summary>
        /// Stores the byte at R1+30. Unlike the longer variants, R0 still holds the pointer after
        /// the byte load, so it is incremented without reloading R1+64. The range check covers only
        /// 10 bytes.
        /// </summary>
        public static void ply_xiecv(RecompContext ctx)
        {
	uint returnAddress = ctx.R14 & ~1u;
	AGBModern.Scheduler.Cycles += 2;
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 1, 2, 2, 1);
	if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }
	ctx.R0 = LibRecomp.Loads.Word(ctx.R1+64,2005563274);
	ctx.R2 = AGBModern.Memory.Read8(ctx.R0+0,805384193);
	AGBModern.Memory.Write8(ctx.R1+30,(byte)ctx.R2);
	uint current = ctx.R0;
	uint next = current + 1;
	ctx.N = (int)next < 0;
	ctx.Z = next == 0;
	ctx.C = next < current;
	ctx.V = (int)((current ^ next) & (1 ^ next)) < 0;
	ctx.R0 = next;
	AGBModern.Memory.Write32(ctx.R1+64,ctx.R0);
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) == 1);
	if ((ctx.R14 & ~1u) != returnAddress)
	{
		if ((ctx.R14 & ~1u) - 134939606 < 10)
			throw LibRecomp.Recomp.JumpError("ply_xiecv", 134939614, ctx.R14);
		// Branch or fallthrough outside of the function.
		LibRecomp.Recomp.IndirectJump(ctx, ctx.R14);
		return;
	}
}

        /// <summary>
        /// Same as ply_xiecv, but the byte goes to R1+31.
        /// </summary>
        public static void ply_xiecl(RecompContext ctx)
        {
	uint returnAddress = ctx.R14 & ~1u;
	AGBModern.Scheduler.Cycles += 2;
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 1, 2, 2, 1);
	if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }
	ctx.R0 = LibRecomp.Loads.Word(ctx.R1+64,2009757642);
	ctx.R2 = AGBModern.Memory.Read8(ctx.R0+0,805384193);
	AGBModern.Memory.Write8(ctx.R1+31,(byte)ctx.R2);
	uint current = ctx.R0;
	uint next = current + 1;
	ctx.N = (int)next < 0;
	ctx.Z = next == 0;
	ctx.C = next < current;
	ctx.V = (int)((current ^ next) & (1 ^ next)) < 0;
	ctx.R0 = next;
	AGBModern.Memory.Write32(ctx.R1+64,ctx.R0);
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) == 1);
	if ((ctx.R14 & ~1u) != returnAddress)
	{
		if ((ctx.R14 & ~1u) - 134939618 < 10)
			throw LibRecomp.Recomp.JumpError("ply_xiecl", 134939626, ctx.R14);
		// Branch or fallthrough outside of the function.
		LibRecomp.Recomp.IndirectJump(ctx, ctx.R14);
		return;
	}
}

        /// <summary>
        /// Same pattern as ply_xdeca, storing the byte at R1+38.
        /// </summary>
        public static void ply_xleng(RecompContext ctx)
        {
	uint returnAddress = ctx.R14 & ~1u;
	AGBModern.Scheduler.Cycles += 3u+LibRecomp.CPUTiming.ROMFetch(1,2,3,2,1);
	if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }
	ctx.R0 = LibRecomp.Loads.Word(ctx.R1+64,470424586);
	ctx.R0 = AGBModern.Memory.Read8(ctx.R0+0,841364006);
	ctx.R2 = ctx.R1;
	ctx.R2 = ctx.R2 + 38;
	AGBModern.Memory.Write8(ctx.R2,(byte)ctx.R0);
	ctx.R0 = LibRecomp.Loads.Word(ctx.R1+64,1678271496);
	uint current = ctx.R0;
	uint next = current + 1;
	ctx.N = (int)next < 0;
	ctx.Z = next == 0;
	ctx.C = next < current;
	ctx.V = (int)((current ^ next) & (1 ^ next)) < 0;
	ctx.R0 = next;
	AGBModern.Memory.Write32(ctx.R1+64,ctx.R0);
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) == 1);
	if ((ctx.R14 & ~1u) != returnAddress)
	{
		if ((ctx.R14 & ~1u) - 134939630 < 16)
			throw LibRecomp.Recomp.JumpError("ply_xleng", 134939644, ctx.R14);
		// Branch or fallthrough outside of the function.
		LibRecomp.Recomp.IndirectJump(ctx, ctx.R14);
		return;
	}
}

        /// <summary>
        /// Same pattern as ply_xdeca, storing the byte at R1+39.
        /// </summary>
        public static void ply_xswee(RecompContext ctx)
        {
	uint returnAddress = ctx.R14 & ~1u;
	AGBModern.Scheduler.Cycles += 3u+LibRecomp.CPUTiming.ROMFetch(1,2,3,2,1);
	if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }
	ctx.R0 = LibRecomp.Loads.Word(ctx.R1+64,470424586);
	ctx.R0 = AGBModern.Memory.Read8(ctx.R0+0,841429543);
	ctx.R2 = ctx.R1;
	ctx.R2 = ctx.R2 + 39;
	AGBModern.Memory.Write8(ctx.R2,(byte)ctx.R0);
	ctx.R0 = LibRecomp.Loads.Word(ctx.R1+64,1678271496);
	uint current = ctx.R0;
	uint next = current + 1;
	ctx.N = (int)next < 0;
	ctx.Z = next == 0;
	ctx.C = next < current;
	ctx.V = (int)((current ^ next) & (1 ^ next)) < 0;
	ctx.R0 = next;
	AGBModern.Memory.Write32(ctx.R1+64,ctx.R0);
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) == 1);
	if ((ctx.R14 & ~1u) != returnAddress)
	{
		if ((ctx.R14 & ~1u) - 134939650 < 16)
			throw LibRecomp.Recomp.JumpError("ply_xswee", 134939664, ctx.R14);
		// Branch or fallthrough outside of the function.
		LibRecomp.Recomp.IndirectJump(ctx, ctx.R14);
		return;
	}
}

        /// <summary>
        /// Changes no registers or flags. It only charges one fetch and jump cycles, then returns
        /// or continues at R14.
        /// </summary>
        public static void DummyFunc(RecompContext ctx)
        {
	uint returnAddress = ctx.R14 & ~1u;
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
	if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) == 1);
	if ((ctx.R14 & ~1u) != returnAddress)
	{
		// Branch or fallthrough outside of the function.
		LibRecomp.Recomp.IndirectJump(ctx, ctx.R14);
		return;
	}
}

        /// <summary>
        /// Hands control to SWI service 11 with whatever R0 to R2 the caller set up. It has no
        /// range check beyond 2 bytes, since the routine is only a call and a return.
        /// </summary>
        public static void CpuSet(RecompContext ctx)
        {
	uint returnAddress = ctx.R14 & ~1u;
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
	if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }
	AGBModern.Scheduler.Cycles += 2;
	LibRecomp.Recomp.SWI(ctx, 11);
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) == 1);
	if ((ctx.R14 & ~1u) != returnAddress)
	{
		if ((ctx.R14 & ~1u) - 134939674 < 2)
			throw LibRecomp.Recomp.JumpError("CpuSet", 134939674, ctx.R14);
		// Branch or fallthrough outside of the function.
		LibRecomp.Recomp.IndirectJump(ctx, ctx.R14);
		return;
	}
}

        /// <summary>
        /// Sets R0 to 0, with Z true and N false, before SWI service 25. SoundBiasSet makes the
        /// same call with R0 set to 1.
        /// </summary>
        public static void SoundBiasReset(RecompContext ctx)
        {
	uint returnAddress = ctx.R14 & ~1u;
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
	if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }
	ctx.R0 = 0;
	ctx.Z = ctx.R0 == 0;
	ctx.N = (int)ctx.R0 < 0;
	AGBModern.Scheduler.Cycles += 2;
	LibRecomp.Recomp.SWI(ctx, 25);
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) == 1);
	if ((ctx.R14 & ~1u) != returnAddress)
	{
		if ((ctx.R14 & ~1u) - 134939678 < 4)
			throw LibRecomp.Recomp.JumpError("SoundBiasReset", 134939680, ctx.R14);
		// Branch or fallthrough outside of the function.
		LibRecomp.Recomp.IndirectJump(ctx, ctx.R14);
		return;
	}
}

        public static void SoundBiasSet(RecompContext ctx)
        {
	uint returnAddress = ctx.R14 & ~1u;
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
	if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }
	// The argument 1 is the only difference from SoundBiasReset. The flags are updated as for a
	// move of an immediate.
	ctx.R0 = 1;
	ctx.Z = ctx.R0 == 0;
	ctx.N = (int)ctx.R0 < 0;
	AGBModern.Scheduler.Cycles += 2;
	LibRecomp.Recomp.SWI(ctx, 25);
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) == 1);
	if ((ctx.R14 & ~1u) != returnAddress)
	{
		if ((ctx.R14 & ~1u) - 134939686 < 4)
			throw LibRecomp.Recomp.JumpError("SoundBiasSet", 134939688, ctx.R14);
		// Branch or fallthrough outside of the function.
		LibRecomp.Recomp.IndirectJump(ctx, ctx.R14);
		return;
	}
}

        public static void VBlankIntrWait(RecompContext ctx)
        {
	uint returnAddress = ctx.R14 & ~1u;
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
	if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }
	// Clears R2 and its flags, then calls SWI service 5. R0 and R1 pass through from the caller
	// unchanged.
	ctx.R2 = 0;
	ctx.Z = ctx.R2 == 0;
	ctx.N = (int)ctx.R2 < 0;
	AGBModern.Scheduler.Cycles += 2;
	LibRecomp.Recomp.SWI(ctx, 5);
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) == 1);
	if ((ctx.R14 & ~1u) != returnAddress)
	{
		if ((ctx.R14 & ~1u) - 134939694 < 4)
			throw LibRecomp.Recomp.JumpError("VBlankIntrWait", 134939696, ctx.R14);
		// Branch or fallthrough outside of the function.
		LibRecomp.Recomp.IndirectJump(ctx, ctx.R14);
		return;
	}
}

        /// <summary>
        /// Writes three fixed command bytes to two fixed addresses, then writes the low byte of R0
        /// to a third address. R0, R1 and R3 are overwritten.
        /// </summary>
        public static void SwitchFlashBank(RecompContext ctx)
        {
	uint returnAddress = ctx.R14 & ~1u;
	AGBModern.Scheduler.Cycles += 2;
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 6, 5, 1, 1);
	if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }
	// The shift pair keeps only the low 8 bits, for example 0x1234 becomes 0x34000000 and then
	// 0x34.
	ctx.R0 = ctx.R0 << 24;
	ctx.R0 = ctx.R0 >> 24;
	ctx.R3 = 234902868 + 1;
	ctx.R1 = 170;
	AGBModern.Memory.Write8(ctx.R3+0,(byte)ctx.R1);
	ctx.R2 = 234891945 + 1;
	ctx.R1 = 85;
	AGBModern.Memory.Write8(ctx.R2+0,(byte)ctx.R1);
	ctx.R1 = 176;
	AGBModern.Memory.Write8(ctx.R3+0,(byte)ctx.R1);
	ctx.R1 = 224;
	// 224 shifted left by 20 gives 234881024. C takes bit 12 of the unshifted value, the last bit
	// shifted out, which is 0 for 224.
	uint shifted = ctx.R1 << 20;
	ctx.N = (int)shifted < 0;
	ctx.Z = shifted == 0;
	ctx.C = (ctx.R1 & 0x1000) != 0;
	ctx.R1 = shifted;
	AGBModern.Memory.Write8(ctx.R1+0,(byte)ctx.R0);
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) == 1);
	if ((ctx.R14 & ~1u) != returnAddress)
	{
		if ((ctx.R14 & ~1u) - 134939702 < 34)
			throw LibRecomp.Recomp.JumpError("SwitchFlashBank", 134939726, ctx.R14);
		// Branch or fallthrough outside of the function.
		LibRecomp.Recomp.IndirectJump(ctx, ctx.R14);
		return;
	}
}

        /// <summary>
        /// Returns in R0 a 16-bit value built from the results of two _call_via_r5 calls, with the
        /// first result in bits 8 to 15 and the second in bits 0 to 7. R4, R5 and the return
        /// address are saved on the stack and restored at the end.
        /// </summary>
        public static void ReadFlashId(RecompContext ctx)
        {
	uint returnAddress = ctx.R14 & ~1u;
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 0);
	if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }
	// Pushes R4, R5 and R14 below R13, lowest register at the lowest address. SequentialSaving is
	// subtracted afterwards to adjust the charge for the consecutive stores.
	uint pushBase = ctx.R13 - 12;
	AGBModern.Memory.Write32(pushBase, ctx.R4);
	AGBModern.Memory.Write32(pushBase + 4, ctx.R5);
	AGBModern.Memory.Write32(pushBase + 8, ctx.R14);
	AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(pushBase, 3);
	ctx.R13 = pushBase;
	// Reserves 68 bytes of frame. R0 passes its base to SetReadFlash1, and the halfword at offset
	// 64 later serves as the countdown slot.
	ctx.R13 = ctx.R13 - 68;
	ctx.R0 = ctx.R13;
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	// R14 is set to the resume point with bit 0 set. If a callee leaves the runtime unwinding,
	// execution resumes here only if TryResumeAt accepts the address; otherwise the method returns
	// at once.
	ctx.R14 = 134939747;
	Funcs.SetReadFlash1(ctx);
	if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134939746)) return;

	AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(6, 6, 5, 1, 2);
	ctx.R5 = ctx.R13;
	// R5 becomes the frame base plus one, the value both later _call_via_r5 calls run with.
	ctx.R5 = ctx.R5 + 1;
	ctx.R2 = 234902869;
	ctx.R0 = 170;
	AGBModern.Memory.Write8(ctx.R2, (byte)ctx.R0);
	ctx.R1 = 234891946;
	ctx.R0 = 85;
	AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
	ctx.R0 = 144;
	AGBModern.Memory.Write8(ctx.R2, (byte)ctx.R0);
	ctx.R1 = ctx.R13 + 64;
	ctx.R2 = 20000;
	ctx.R0 = ctx.R2;
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	// Counts down from 20000 through the halfword at R13+64. Each pass stores R0, reads it back,
	// exits on zero, and otherwise reloads and decrements it. The first pass stores 20000, later
	// passes store 19999, 19998, and so on until 0 is stored and read back. HandleEvents inside
	// the loop lets scheduled events run during the wait.
	while (true)
	{
		AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 1, 0);
		AGBModern.Memory.Write16(ctx.R1, (ushort)ctx.R0);
		ctx.R0 = LibRecomp.Loads.Halfword(ctx.R1, 3522810361);
		ctx.N = (int)ctx.R0 < 0;
		ctx.Z = ctx.R0 == 0;
		// This compare form always leaves C true and V false. The later loop updates only Z.
		ctx.C = true;
		ctx.V = false;
		if (ctx.Z) break;
		AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1);
		if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }
		ctx.R0 = LibRecomp.Loads.Halfword(ctx.R1, 2148040712);
		ctx.R0 = ctx.R0 - 1;
	}

	AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 0, 1);
	ctx.R0 = 234881025;
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 134939807;
	Funcs._call_via_r5(ctx);
	if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134939806)) return;

	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
	// Keeps the low byte of the first call's result in bits 8 to 15 of R4, for example 0x12AB
	// becomes 0xAB000000 and then 0xAB00.
	ctx.R0 = ctx.R0 << 24;
	ctx.R4 = ctx.R0 >> 16;
	ctx.R0 = 224;
	uint deviceAddress = ctx.R0 << 20;
	ctx.N = (int)deviceAddress < 0;
	ctx.Z = deviceAddress == 0;
	ctx.C = (ctx.R0 & 0x1000) != 0;
	ctx.R0 = deviceAddress;
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 134939819;
	Funcs._call_via_r5(ctx);
	if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134939818)) return;

	AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(7, 6, 5, 2, 2);
	ctx.R0 = ctx.R0 << 24;
	ctx.R0 = ctx.R0 >> 24;
	// The second result's low byte fills bits 0 to 7, so 0xAB00 with a result of 0xCD gives
	// 0xABCD.
	ctx.R4 = ctx.R4 | ctx.R0;
	ctx.R1 = 234902869;
	ctx.R0 = 170;
	AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
	ctx.R2 = 234891946;
	ctx.R0 = 85;
	AGBModern.Memory.Write8(ctx.R2, (byte)ctx.R0);
	ctx.R0 = 240;
	// The byte 240 is written to the same address twice in a row.
	AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
	AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
	ctx.R1 = ctx.R13 + 64;
	ctx.R2 = 20000;
	ctx.R0 = ctx.R2;
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	while (true)
	{
		AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 1, 0);
		AGBModern.Memory.Write16(ctx.R1, (ushort)ctx.R0);
		ctx.R0 = LibRecomp.Loads.Halfword(ctx.R1, 3522810361);
		ctx.Z = ctx.R0 == 0;
		if (ctx.Z) break;
		AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1);
		if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }
		ctx.R0 = LibRecomp.Loads.Halfword(ctx.R1, 2148040712);
		ctx.R0 = ctx.R0 - 1;
	}

	AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 1, 1);
	// The result's flags are set from R4 with C and V cleared before R4 is returned in R0.
	ctx.N = (int)ctx.R4 < 0;
	ctx.Z = ctx.R4 == 0;
	ctx.C = false;
	ctx.V = false;
	ctx.R0 = ctx.R4;
	// Releases the 68-byte frame, then restores R4 and R5 from the pushed block. The saved R14 is
	// popped into R1 and used as the exit target rather than being restored to R14.
	ctx.R13 = ctx.R13 + 68;
	uint popBase = ctx.R13;
	ctx.R4 = AGBModern.Memory.Read32(popBase, 1191724808);
	ctx.R5 = AGBModern.Memory.Read32(popBase + 4, 1191724808);
	AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(popBase, 2);
	ctx.R13 = popBase + 8;
	ctx.R1 = AGBModern.Memory.Read32(ctx.R13, 0);
	ctx.R13 = ctx.R13 + 4;
	uint target = ctx.R1;
	AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1) == 1);
	// A saved link equal to the entry R14 means a normal return. Any other target inside this
	// routine's 152-byte range raises JumpError, and anything else continues through IndirectJump.
	if ((target & ~1u) != returnAddress)
	{
		if ((target & ~1u) - 134939738 < 152)
			throw LibRecomp.Recomp.JumpError("ReadFlashId", 134939888, target);
		// Branch or fallthrough outside of the function.
		LibRecomp.Recomp.IndirectJump(ctx, target);
		return;
	}
}
    }
}
