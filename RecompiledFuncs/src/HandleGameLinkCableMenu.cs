/*
 * Runs five guest Thumb routines from the wonder-mail menu on a shared RecompContext. Each one
 * saves the link register on the emulated stack and performs its instructions as register and
 * memory updates. As it goes, it adds each instruction's cost to Scheduler.Cycles, and it ends by
 * popping the saved return address and jumping to it. Four of the routines reserve a 4-byte stack
 * slot, pass its address in R0 to sub_80144A4, and act only when that call returns zero. Paths
 * that act call SetWonderMailMainMenuState with a state number in R0. Two routines also branch on
 * words reached through the pointer stored at guest address 0x203B3E8.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;
namespace RecompiledFuncs;

using static Funcs;
public static partial class Funcs {
    public static partial class Original {

	/// <summary>
	/// Picks the next menu state from two inputs: the word read back from the local stack slot
	/// after sub_80144A4, and the word at offset 0x494 of the structure whose address is stored at
	/// 0x203B3E8. With a zero call result, slot value 0 gives state 1 when that word is 1 and state
	/// 4 otherwise. Slot value 6 gives state 2 when the word is 1 and state 0xC otherwise. Any
	/// other slot value, or a nonzero call result, changes nothing.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Reimplementation of recompiled function")]
	// Orginal name: HandleGameLinkCableMenu
	public static void HandleGameLinkCableMenu(RecompContext ctx) {
    		// The caller's return address, with the Thumb bit cleared, is captured before any call
    		// overwrites R14. The final bx compares against it to tell a plain return from any
    		// other jump.
    		uint var_r14 = ctx.R14 & ~(uint)1;
    		Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
		// Entry cost is charged first, and pending scheduler events run before any instruction
		// once the cycle count has reached NextEvent.
		if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
    		A0x8039AA8:
    		{
    			/* 0x8039AA8 push	{lr} */ 
    			uint var_r13 = ctx.R13;
    			// push {lr}: the word is stored below SP before SP drops, so the emulated stack
    			// grows downward by 4 bytes per push.
    			Memory.Write32(var_r13 - 4, ctx.R14);
    			ctx.R13 = var_r13 -= 0x4U;
    		}
    		/* 0x8039AAA sub	sp,#0x4 */ 
    		ctx.R13 = ctx.R13 - 4U;
    		/* 0x8039AAC mov	r0,sp */ 
    		ctx.R0 = ctx.R13;
    		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    		// R14 holds the return address with bit 0 set, so the callee returns in Thumb state;
    		// TryResumeAt receives the same address with bit 0 clear.
    		ctx.R14 = 0x8039AB3U;
    		Funcs.sub_80144A4(ctx);
    		// If the emulator is unwinding after the call and resuming at this point is refused,
    		// the method returns at once without running its epilogue.
    		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8039AB2U)) return;
    		Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    		/* 0x8039AB2 cmp r0,#0x0 */ 
    		uint var_r0 = ctx.R0;
    		// When comparing with zero, C always ends up true because any unsigned value is >= 0.
    		// V always ends up false because r0 ^ (r0 - 0) is zero. Only Z decides the branch
    		// below.
    		uint var_z = var_r0 - 0x0U;
    		ctx.N = (int)(var_z) < 0;
    		ctx.Z = var_z == 0U;
    		ctx.C = var_r0 >= 0x0U;
    		ctx.V = (int)((var_r0 ^ 0x0U) & (var_r0 ^ var_z)) < 0;
    		// A nonzero result from sub_80144A4 skips every state change and goes straight to the
    		// shared epilogue.
    		if (!ctx.Z) {
    			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    			goto A0x8039B0E;
    		}
    		Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
    		A0x8039AB6:
    		/* 0x8039AB6 ldr	r0,[sp] */ 
    		ctx.R0 = Loads.Word(ctx.R13, 0xD015D015U);
    		/* 0x8039AB8 cmp	r0,#0x0 */ 
    		uint var_r0_2 = ctx.R0;
    		ctx.Z = var_r0_2 == 0U;
    		// Slot value 0 takes the path at 0x8039AE8; anything else falls through to the test
    		// against 6.
    		if (ctx.Z) {
    			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    			goto A0x8039AE8;
    		}
    		Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    		A0x8039ABC:
    		/* 0x8039ABC cmp	r0,#0x6 */ 
    		uint var_r0_3 = ctx.R0;
    		uint var_z_3 = var_r0_3 - 0x6U;
    		ctx.N = (int)(var_z_3) < 0;
    		ctx.Z = var_z_3 == 0U;
    		ctx.C = var_r0_3 >= 0x6U;
    		ctx.V = (int)((var_r0_3 ^ 0x6U) & (var_r0_3 ^ var_z_3)) < 0;
    		// Slot values other than 0 and 6 leave the menu state untouched.
    		if (!ctx.Z) {
    			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    			goto A0x8039B0E;
    		}
    		Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
    		A0x8039AC0:
    		/* 0x8039AC0 ldr	r0,=0x203B3E8 */ 
    		ctx.R0 = 0x203B3E8U;
    		/* 0x8039AC2 ldr	r0,[r0,#0x0] */ 
    		ctx.R0 = Loads.Word(ctx.R0, 0x18401840U);
    		/* 0x8039AC4 ldr	r1,=0x494 */ 
    		ctx.R1 = 0x494U;
    		/* 0x8039AC6 add	r0,r0,r1 */ 
    		ctx.R0 = ctx.R0 + ctx.R1;
    		/* 0x8039AC8 ldr	r0,[r0,#0x0] */ 
    		ctx.R0 = Loads.Word(ctx.R0, 0xD108D108U);
    		/* 0x8039ACA cmp	r0,#0x1 */ 
    		uint var_r0_4 = ctx.R0;
    		uint var_z_4 = var_r0_4 - 0x1U;
    		ctx.Z = var_z_4 == 0U;
    		ctx.C = var_r0_4 >= 0x1U;
    		ctx.V = (int)((var_r0_4 ^ 0x1U) & (var_r0_4 ^ var_z_4)) < 0;
    		// A flag not equal to 1 selects state 0xC; a flag equal to 1 falls through to state 2.
    		if (!ctx.Z) {
    			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    			goto A0x8039AE0;
    		}
    		Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    		A0x8039ACE:
    		/* 0x8039ACE mov	r0,#0x2 */ 
    		uint var_r0_5 = 0x2U;
    		// mov with an immediate updates only N and Z. For 2 both become false, while C and V
    		// keep the values from the preceding compare.
    		ctx.N = (int)(var_r0_5) < 0;
    		ctx.Z = var_r0_5 == 0U;
    		ctx.R0 = var_r0_5;
    		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    		ctx.R14 = 0x8039AD5U;
    		// SetWonderMailMainMenuState takes its argument in R0, here 2.
    		Funcs.SetWonderMailMainMenuState(ctx);
    		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8039AD4U)) return;
    		Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    		goto A0x8039B0E;
    		A0x8039AE0:
    		Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    		/* 0x8039AE0 mov	r0,#0xC */ 
    		uint var_r0_6 = 0xCU;
    		ctx.N = (int)(var_r0_6) < 0;
    		ctx.Z = var_r0_6 == 0U;
    		ctx.R0 = var_r0_6;
    		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    		ctx.R14 = 0x8039AE7U;
    		Funcs.SetWonderMailMainMenuState(ctx);
    		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8039AE6U)) return;
    		Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    		goto A0x8039B0E;
    		A0x8039AE8:
    		Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
    		/* 0x8039AE8 ldr	r0,=0x203B3E8 */ 
    		ctx.R0 = 0x203B3E8U;
    		/* 0x8039AEA ldr	r0,[r0,#0x0] */ 
    		ctx.R0 = Loads.Word(ctx.R0, 0x18401840U);
    		/* 0x8039AEC ldr	r1,=0x494 */ 
    		ctx.R1 = 0x494U;
    		/* 0x8039AEE add	r0,r0,r1 */ 
    		ctx.R0 = ctx.R0 + ctx.R1;
    		/* 0x8039AF0 ldr	r0,[r0,#0x0] */ 
    		ctx.R0 = Loads.Word(ctx.R0, 0xD108D108U);
    		/* 0x8039AF2 cmp	r0,#0x1 */ 
    		uint var_r0_7 = ctx.R0;
    		uint var_z_7 = var_r0_7 - 0x1U;
    		ctx.Z = var_z_7 == 0U;
    		ctx.C = var_r0_7 >= 0x1U;
    		ctx.V = (int)((var_r0_7 ^ 0x1U) & (var_r0_7 ^ var_z_7)) < 0;
    		// A flag equal to 1 gives state 1; any other value jumps to state 4.
    		if (!ctx.Z) {
    			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    			goto A0x8039B08;
    		}
    		Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    		A0x8039AF6:
    		/* 0x8039AF6 mov	r0,#0x1 */ 
    		uint var_r0_8 = 0x1U;
    		ctx.N = (int)(var_r0_8) < 0;
    		ctx.Z = var_r0_8 == 0U;
    		ctx.R0 = var_r0_8;
    		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    		ctx.R14 = 0x8039AFDU;
    		Funcs.SetWonderMailMainMenuState(ctx);
    		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8039AFCU)) return;
    		Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    		goto A0x8039B0E;
    		A0x8039B08:
    		Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    		/* 0x8039B08 mov	r0,#0x4 */ 
    		uint var_r0_9 = 0x4U;
    		ctx.N = (int)(var_r0_9) < 0;
    		ctx.Z = var_r0_9 == 0U;
    		ctx.R0 = var_r0_9;
    		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    		ctx.R14 = 0x8039B0FU;
    		Funcs.SetWonderMailMainMenuState(ctx);
    		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8039B0EU)) return;
    		// Shared epilogue: every path, including the early exits, arrives here to release the
    		// local slot and pop the saved return address.
    		A0x8039B0E:
    		Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
    		/* 0x8039B0E add	sp,#0x4 */ 
    		ctx.R13 = ctx.R13 + 4U;
    		/* 0x8039B10 pop	{r0} */ 
    		uint var_r13_2 = ctx.R13;
    		uint var_r13_2_address = var_r13_2;
    		// pop {r0}: loads the word the prologue pushed. After adding 4 for the slot and 4 for
    		// this pop, SP is back at its value on entry.
    		ctx.R0 = Memory.Read32(var_r13_2_address, 0xB500B500U);
    		ctx.R13 = var_r13_2 += 0x4U;
    		/* 0x8039B12 bx	r0 */ 
    		uint jump_addr = ctx.R0;
    		Scheduler.Cycles += CPUTiming.JumpCycles(jump_addr, (jump_addr & 1) != 0);
    		// A return to the captured caller address simply ends the method, and any other target
    		// is checked first. The unsigned subtraction turns the check into a range test:
    		// 0x8039AAA + 0x6A = 0x8039B14, so targets in [0x8039AAA, 0x8039B14) throw. A target
    		// below 0x8039AAA wraps to a huge value, passes the test, and goes to
    		// Recomp.IndirectJump.
    		if ((jump_addr & ~(uint)1) != var_r14) {
    			if ((jump_addr & ~(uint)1) - 0x8039AAA < 0x6A) {
    				throw Recomp.JumpError("HandleGameLinkCableMenu", 0x8039B12U, jump_addr);
    			}
    			Recomp.IndirectJump(ctx, jump_addr);
    		}
    	}

	/// <summary>
	/// Sets the menu state to 6 unconditionally. It reserves no local slot, so its epilogue only
	/// pops the saved return address.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Reimplementation of recompiled function")]
	// Orginal name: sub_8039B14
	public static void sub_8039B14(RecompContext ctx) {
    		uint var_r14 = ctx.R14 & ~(uint)1;
    		Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
		// Pending events are serviced before the push, so they see R13 and R14 exactly as the
		// caller left them.
		if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
    		A0x8039B14:
    		/* 0x8039B14 push	{lr} */ 
    		uint var_r13 = ctx.R13;
    		Memory.Write32(var_r13 - 4, ctx.R14);
    		ctx.R13 = var_r13 -= 0x4U;
    		/* 0x8039B16 mov	r0,#0x6 */ 
    		uint var_r0 = 0x6U;
    		ctx.N = (int)(var_r0) < 0;
    		ctx.Z = var_r0 == 0U;
    		ctx.R0 = var_r0;
    		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    		ctx.R14 = 0x8039B1DU;
    		Funcs.SetWonderMailMainMenuState(ctx);
    		// As with every call here, an unwinding emulator that refuses the resume point makes
    		// the method return before popping its saved R14.
    		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8039B1CU)) return;
    		Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
    		A0x8039B1C:
    		/* 0x8039B1C pop	{r0} */ 
    		uint var_r13_2 = ctx.R13;
    		uint var_r13_2_address = var_r13_2;
    		ctx.R0 = Memory.Read32(var_r13_2_address, 0xB500B500U);
    		ctx.R13 = var_r13_2 += 0x4U;
    		/* 0x8039B1E bx	r0 */ 
    		uint jump_addr = ctx.R0;
    		Scheduler.Cycles += CPUTiming.JumpCycles(jump_addr, (jump_addr & 1) != 0);
    		if ((jump_addr & ~(uint)1) != var_r14) {
    			// The guarded range is 0x8039B16 up to 0x8039B1F, because 0x8039B16 + 0xA =
    			// 0x8039B20.
    			if ((jump_addr & ~(uint)1) - 0x8039B16 < 0xA) {
    				throw Recomp.JumpError("sub_8039B14", 0x8039B1EU, jump_addr);
    			}
    			Recomp.IndirectJump(ctx, jump_addr);
    		}
    	}

	/// <summary>
	/// Calls sub_80144A4 with a pointer to a 4-byte local slot and sets state 9 only when that call
	/// returns zero. The slot itself is never read back here.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Reimplementation of recompiled function")]
	// Orginal name: sub_8039B20
	public static void sub_8039B20(RecompContext ctx) {
    		uint var_r14 = ctx.R14 & ~(uint)1;
    		Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
		if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
    		A0x8039B20:
    		/* 0x8039B20 push	{lr} */ 
    		uint var_r13 = ctx.R13;
    		Memory.Write32(var_r13 - 4, ctx.R14);
    		ctx.R13 = var_r13 -= 0x4U;
    		/* 0x8039B22 sub	sp,#0x4 */ 
    		ctx.R13 = ctx.R13 - 4U;
    		/* 0x8039B24 mov	r0,sp */ 
    		ctx.R0 = ctx.R13;
    		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    		ctx.R14 = 0x8039B2BU;
    		Funcs.sub_80144A4(ctx);
    		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8039B2AU)) return;
    		Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    		/* 0x8039B2A cmp r0,#0x0 */ 
    		uint var_r0_2 = ctx.R0;
    		uint var_z = var_r0_2 - 0x0U;
    		ctx.N = (int)(var_z) < 0;
    		ctx.Z = var_z == 0U;
    		ctx.C = var_r0_2 >= 0x0U;
    		ctx.V = (int)((var_r0_2 ^ 0x0U) & (var_r0_2 ^ var_z)) < 0;
    		A0x8039B2A:
    		if (!ctx.Z) {
    			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    			goto A0x8039B34;
    		}
    		Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    		A0x8039B2E:
    		/* 0x8039B2E mov	r0,#0x9 */ 
    		uint var_r0_3 = 0x9U;
    		ctx.N = (int)(var_r0_3) < 0;
    		ctx.Z = var_r0_3 == 0U;
    		ctx.R0 = var_r0_3;
    		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    		ctx.R14 = 0x8039B35U;
    		Funcs.SetWonderMailMainMenuState(ctx);
    		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8039B34U)) return;
    		A0x8039B34:
    		Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
    		/* 0x8039B34 add	sp,#0x4 */ 
    		ctx.R13 = ctx.R13 + 4U;
    		/* 0x8039B36 pop	{r0} */ 
    		uint var_r13_3 = ctx.R13;
    		uint var_r13_3_address = var_r13_3;
    		ctx.R0 = Memory.Read32(var_r13_3_address, 0U);
    		ctx.R13 = var_r13_3 += 0x4U;
    		/* 0x8039B38 bx	r0 */ 
    		uint jump_addr = ctx.R0;
    		Scheduler.Cycles += CPUTiming.JumpCycles(jump_addr, (jump_addr & 1) != 0);
    		if ((jump_addr & ~(uint)1) != var_r14) {
    			// Targets from 0x8039B22 up to 0x8039B39 throw (0x8039B22 + 0x18 = 0x8039B3A). The
    			// routine's first address, 0x8039B20, lies outside the guarded range.
    			if ((jump_addr & ~(uint)1) - 0x8039B22 < 0x18) {
    				throw Recomp.JumpError("sub_8039B20", 0x8039B38U, jump_addr);
    			}
    			Recomp.IndirectJump(ctx, jump_addr);
    		}
    	}

	/// <summary>
	/// Same shape as sub_8039B20, but sets state 4 when sub_80144A4 returns zero; the local slot is
	/// again only passed, never read.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Reimplementation of recompiled function")]
	// Orginal name: ReturnToReceiveWonderMailMainScreen
	public static void ReturnToReceiveWonderMailMainScreen(RecompContext ctx) {
    		uint var_r14 = ctx.R14 & ~(uint)1;
    		Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
    		if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
    		A0x8039B3C:
    		/* 0x8039B3C push	{lr} */ 
    		uint var_r13 = ctx.R13;
    		Memory.Write32(var_r13 - 4, ctx.R14);
    		ctx.R13 = var_r13 -= 0x4U;
    		/* 0x8039B3E sub	sp,#0x4 */ 
    		ctx.R13 = ctx.R13 - 4U;
    		/* 0x8039B40 mov	r0,sp */ 
    		ctx.R0 = ctx.R13;
    		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    		ctx.R14 = 0x8039B47U;
    		Funcs.sub_80144A4(ctx);
    		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8039B46U)) return;
    		Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    		/* 0x8039B46 cmp r0,#0x0 */ 
    		uint var_r0_2 = ctx.R0;
    		uint var_z = var_r0_2 - 0x0U;
    		ctx.N = (int)(var_z) < 0;
    		ctx.Z = var_z == 0U;
    		ctx.C = var_r0_2 >= 0x0U;
    		ctx.V = (int)((var_r0_2 ^ 0x0U) & (var_r0_2 ^ var_z)) < 0;
    		A0x8039B46:
    		if (!ctx.Z) {
    			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    			goto A0x8039B50;
    		}
    		Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    		A0x8039B4A:
    		/* 0x8039B4A mov	r0,#0x4 */ 
    		uint var_r0_3 = 0x4U;
    		ctx.N = (int)(var_r0_3) < 0;
    		ctx.Z = var_r0_3 == 0U;
    		ctx.R0 = var_r0_3;
    		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    		ctx.R14 = 0x8039B51U;
    		Funcs.SetWonderMailMainMenuState(ctx);
    		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8039B50U)) return;
    		A0x8039B50:
    		Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
    		/* 0x8039B50 add	sp,#0x4 */ 
    		ctx.R13 = ctx.R13 + 4U;
    		/* 0x8039B52 pop	{r0} */ 
    		uint var_r13_3 = ctx.R13;
    		uint var_r13_3_address = var_r13_3;
    		ctx.R0 = Memory.Read32(var_r13_3_address, 0U);
    		ctx.R13 = var_r13_3 += 0x4U;
    		/* 0x8039B54 bx	r0 */ 
    		uint jump_addr = ctx.R0;
    		Scheduler.Cycles += CPUTiming.JumpCycles(jump_addr, (jump_addr & 1) != 0);
    		if ((jump_addr & ~(uint)1) != var_r14) {
    			// Targets from 0x8039B3E through 0x8039B55 throw, since 0x8039B3E + 0x18 =
    			// 0x8039B56.
    			if ((jump_addr & ~(uint)1) - 0x8039B3E < 0x18) {
    				throw Recomp.JumpError("ReturnToReceiveWonderMailMainScreen", 0x8039B54U, jump_addr);
    			}
    			Recomp.IndirectJump(ctx, jump_addr);
    		}
    	}

	/// <summary>
	/// After a zero result from sub_80144A4, inspects two words in the structure pointed to by the
	/// word at 0x203B3E8. A nonzero word at offset 0x250 prints the main-menu error and then sets
	/// state 0xA. Otherwise the word at offset 0x24C selects state 7 when it is 9 and state 0xD
	/// when it is 0xA. Any other value of that word leaves the state unchanged.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Reimplementation of recompiled function")]
	// Orginal name: sub_8039B58
	public static void sub_8039B58(RecompContext ctx) {
    		uint var_r14 = ctx.R14 & ~(uint)1;
    		Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
    		if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
    		A0x8039B58:
    		/* 0x8039B58 push	{lr} */ 
    		uint var_r13 = ctx.R13;
    		Memory.Write32(var_r13 - 4, ctx.R14);
    		ctx.R13 = var_r13 -= 0x4U;
    		/* 0x8039B5A sub	sp,#0x4 */ 
    		ctx.R13 = ctx.R13 - 4U;
    		/* 0x8039B5C mov	r0,sp */ 
    		ctx.R0 = ctx.R13;
    		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    		ctx.R14 = 0x8039B63U;
    		Funcs.sub_80144A4(ctx);
    		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8039B62U)) return;
    		Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    		/* 0x8039B62 cmp r0,#0x0 */ 
    		uint var_r0_2 = ctx.R0;
    		uint var_z = var_r0_2 - 0x0U;
    		ctx.N = (int)(var_z) < 0;
    		ctx.Z = var_z == 0U;
    		ctx.C = var_r0_2 >= 0x0U;
    		ctx.V = (int)((var_r0_2 ^ 0x0U) & (var_r0_2 ^ var_z)) < 0;
    		A0x8039B62:
    		if (!ctx.Z) {
    			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    			goto A0x8039BA6;
    		}
    		Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
    		A0x8039B66:
    		/* 0x8039B66 ldr	r0,=0x203B3E8 */ 
    		ctx.R0 = 0x203B3E8U;
    		/* 0x8039B68 ldr	r1,[r0,#0x0] */ 
    		ctx.R1 = Loads.Word(ctx.R0, 0x920092U);
    		/* 0x8039B6A ldr	r2,=0x94 */ 
    		ctx.R2 = 0x94U;
    		/* 0x8039B6C lsl	r2,r2,#0x2 */ 
    		ctx.R2 = ctx.R2 << 2;
    		/* 0x8039B6E add	r0,r1,r2 */ 
    		ctx.R0 = ctx.R1 + ctx.R2;
    		/* 0x8039B70 ldr	r0,[r0,#0x0] */ 
    		ctx.R0 = Loads.Word(ctx.R0, 0xD112D112U);
    		/* 0x8039B72 cmp	r0,#0x0 */ 
    		uint var_r0_3 = ctx.R0;
    		uint var_z_2 = var_r0_3 - 0x0U;
    		ctx.N = (int)(var_z_2) < 0;
    		ctx.Z = var_z_2 == 0U;
    		ctx.C = var_r0_3 >= 0x0U;
    		ctx.V = (int)((var_r0_3 ^ 0x0U) & (var_r0_3 ^ var_z_2)) < 0;
    		// A nonzero field at 0x250 takes the error path at 0x8039B9C.
    		if (!ctx.Z) {
    			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    			goto A0x8039B9C;
    		}
    		Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
    		A0x8039B76:
    		/* 0x8039B76 sub	r2,#0x4 */ 
    		ctx.R2 = ctx.R2 - 4U;
    		/* 0x8039B78 add	r0,r1,r2 */ 
    		ctx.R0 = ctx.R1 + ctx.R2;
    		/* 0x8039B7A ldr	r0,[r0,#0x0] */ 
    		ctx.R0 = Loads.Word(ctx.R0, 0xD005D005U);
    		/* 0x8039B7C cmp	r0,#0x9 */ 
    		uint var_r0_4 = ctx.R0;
    		uint var_z_3 = var_r0_4 - 0x9U;
    		ctx.Z = var_z_3 == 0U;
    		ctx.C = var_r0_4 >= 0x9U;
    		ctx.V = (int)((var_r0_4 ^ 0x9U) & (var_r0_4 ^ var_z_3)) < 0;
    		// Value 9 selects state 7.
    		if (ctx.Z) {
    			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    			goto A0x8039B8C;
    		}
    		Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    		A0x8039B80:
    		/* 0x8039B80 cmp	r0,#0xA */ 
    		uint var_r0_5 = ctx.R0;
    		uint var_z_4 = var_r0_5 - 0xAU;
    		ctx.N = (int)(var_z_4) < 0;
    		ctx.Z = var_z_4 == 0U;
    		ctx.C = var_r0_5 >= 0xAU;
    		ctx.V = (int)((var_r0_5 ^ 0xAU) & (var_r0_5 ^ var_z_4)) < 0;
    		// Value 0xA selects state 0xD; any other value falls to 0x8039B84.
    		if (ctx.Z) {
    			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    			goto A0x8039B94;
    		}
    		Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    		A0x8039B84:
    		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    		// No state change for values other than 9 and 0xA; only the branch cost is charged
    		// before the epilogue.
    		goto A0x8039BA6;
    		A0x8039B8C:
    		Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    		/* 0x8039B8C mov	r0,#0x7 */ 
    		uint var_r0_6 = 0x7U;
    		ctx.N = (int)(var_r0_6) < 0;
    		ctx.Z = var_r0_6 == 0U;
    		ctx.R0 = var_r0_6;
    		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    		ctx.R14 = 0x8039B93U;
    		Funcs.SetWonderMailMainMenuState(ctx);
    		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8039B92U)) return;
    		Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    		goto A0x8039BA6;
    		A0x8039B94:
    		Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    		/* 0x8039B94 mov	r0,#0xD */ 
    		uint var_r0_7 = 0xDU;
    		ctx.N = (int)(var_r0_7) < 0;
    		ctx.Z = var_r0_7 == 0U;
    		ctx.R0 = var_r0_7;
    		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    		ctx.R14 = 0x8039B9BU;
    		Funcs.SetWonderMailMainMenuState(ctx);
    		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8039B9AU)) return;
    		Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    		goto A0x8039BA6;
    		A0x8039B9C:
    		Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    		ctx.R14 = 0x8039BA1U;
    		// The error print runs before state 0xA is set, and R0 still holds the nonzero field
    		// value at this call.
    		Funcs.PrintWonderMailMainMenuError(ctx);
    		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8039BA0U)) return;
    		Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    		A0x8039BA0:
    		/* 0x8039BA0 mov	r0,#0xA */ 
    		uint var_r0_9 = 0xAU;
    		ctx.N = (int)(var_r0_9) < 0;
    		ctx.Z = var_r0_9 == 0U;
    		ctx.R0 = var_r0_9;
    		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    		ctx.R14 = 0x8039BA7U;
    		Funcs.SetWonderMailMainMenuState(ctx);
    		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8039BA6U)) return;
    		A0x8039BA6:
    		Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
    		/* 0x8039BA6 add	sp,#0x4 */ 
    		ctx.R13 = ctx.R13 + 4U;
    		/* 0x8039BA8 pop	{r0} */ 
    		uint var_r13_3 = ctx.R13;
    		uint var_r13_3_address = var_r13_3;
    		// Popping the saved return address restores SP to its entry value, since the slot and
    		// the pushed R14 are 4 bytes each.
    		ctx.R0 = Memory.Read32(var_r13_3_address, 0xB500B500U);
    		ctx.R13 = var_r13_3 += 0x4U;
    		/* 0x8039BAA bx	r0 */ 
    		uint jump_addr = ctx.R0;
    		Scheduler.Cycles += CPUTiming.JumpCycles(jump_addr, (jump_addr & 1) != 0);
    		if ((jump_addr & ~(uint)1) != var_r14) {
    			// 0x8039B5A + 0x52 = 0x8039BAC, so targets from 0x8039B5A through 0x8039BAB throw.
    			// Other non-return targets go to Recomp.IndirectJump.
    			if ((jump_addr & ~(uint)1) - 0x8039B5A < 0x52) {
    				throw Recomp.JumpError("sub_8039B58", 0x8039BAAU, jump_addr);
    			}
    			Recomp.IndirectJump(ctx, jump_addr);
    		}
    	}
    }
}
