using System.Numerics;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using static AGBModern.Memory;
using static LibRecomp.CPUTiming;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using System;

using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        // Function placed in section '.text'
        // Address: 0x8019bbc
        // Size: 0xba
        public static void HandleKecleonBrosBuyItemMenu(RecompContext ctx)
        {
            // Bit 0 is cleared so the final return check compares even addresses.
            uint __savedLR = ctx.R14 & ~1u;
            // Scheduler events are serviced only here at entry.
            Scheduler.Cycles += 3 + ROMFetch(0x3, 0x3, 0x2, 0x3, 0x0); if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
	// push	{r4, r14}
	uint cpu_addr_1 = ctx.R13;
	uint cpu_addr_2 = cpu_addr_1 - 8;
	Write32(cpu_addr_2, ctx.R4);
	Write32(cpu_addr_2 + 4, ctx.R14);
	Scheduler.Cycles -= SequentialSaving(cpu_addr_2, 2);
	// Below the pushed pair, four more bytes are reserved and zeroed; that slot carries the menu
	// result and stays 0 when no input is read.
	ctx.R13 = cpu_addr_1 - 0x8;
	// sub	r13, #0x4
	ctx.R13 = ctx.R13 - 0x4;
	// mov	r0, #0x0
	ctx.R0 = 0x0;
	// str	r0, [r13, #0x0]
	Write32(ctx.R13, ctx.R0);
	// ldr	r0, =0x203b210
	ctx.R0 = 33796624;
	// ldr	r0, [r0, #0x0]
	ctx.R0 = Word(ctx.R0, 671098880);
	// ldrb	r0, [r0, #0x4]
	ctx.R0 = Read8(ctx.R0 + 0x4, 3490107398);
	// cmp	r0, #0x0
	uint a_1 = ctx.R0;
	// A zero byte at +4 of the block at 0x203b210 selects sub_801A2A8, any other value
	// sub_8019EDC; both receive 0 and rejoin at the menu step.
	uint b_1 = 0x0;
	uint c_1 = a_1 - b_1;
	ctx.Z = c_1 == 0;
	ctx.C = a_1 >= b_1;
	ctx.V = ((int)((a_1 ^ b_1) & (a_1 ^ c_1))) < 0;
	// beq
	if (ctx.Z)
	{
		Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
	}
	else
	{
		Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
		// mov	r0, #0x0
		ctx.R0 = 0x0;
		ctx.N = (((int)ctx.R0)) < 0; ctx.Z = ctx.R0 == 0;
		Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
		// bl	0x8019edc
		ctx.R14 = 0x8019bd5;
		Funcs.sub_8019EDC(ctx);
		if (IsUnwinding && !TryResumeAt(0x8019bd4)) return;
		Scheduler.Cycles += ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
		// b	0x8019be2
		Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
		goto L_0x8019be2;
	}
	Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
	// mov	r0, #0x0
	ctx.R0 = 0x0;
	ctx.N = (((int)ctx.R0)) < 0; ctx.Z = ctx.R0 == 0;
	Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
	// bl	0x801a2a8
	ctx.R14 = 0x8019be3;
	Funcs.sub_801A2A8(ctx);
		if (IsUnwinding && !TryResumeAt(0x8019be2)) return;
	// The menu object lives at +0x84 in the block at 0x203b210, and r4 keeps that block's address
	// across the calls.
	L_0x8019be2:
	Scheduler.Cycles += 2 + ROMFetch(0x3, 0x1, 0x1, 0x1, 0x1);
	// ldr	r4, =0x203b210
	ctx.R4 = 33796624;
	// ldr	r0, [r4, #0x0]
	ctx.R0 = Word(ctx.R4, 4160354297);
	// add	r0, #0x84
	uint a_2 = ctx.R0;
	uint b_2 = 0x84;
	uint c_2 = a_2 + b_2;
	ctx.N = ((int)c_2) < 0; ctx.Z = c_2 == 0; ctx.C = (c_2) < a_2; ctx.V = (int)((a_2 ^ c_2) & (b_2 ^ c_2)) < 0;
	ctx.R0 = c_2;
	Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
	// bl	0x8012fd8
	ctx.R14 = 0x8019bed;
	// Only the low byte of the result counts, because the shift by 24 drops the rest; a zero byte
	// means the menu input is read next.
	Funcs.sub_8012FD8(ctx);
		if (IsUnwinding && !TryResumeAt(0x8019bec)) return;
	Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
	// lsl	r0, r0, #0x18
	ctx.R0 = ctx.R0 << 24;
	// cmp	r0, #0x0
	ctx.Z = ctx.R0 == 0;
	// bne
	if (!ctx.Z)
	{
		Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
	}
	else
	{
	Scheduler.Cycles += 1 + ROMFetch(0x3, 0x0, 0x1, 0x0, 0x1);
	// ldr	r0, [r4, #0x0]
	ctx.R0 = Word(ctx.R4, 1181304425);
	// add	r0, #0x84
	uint a_3 = ctx.R0;
	uint b_3 = 0x84;
	uint c_3 = a_3 + b_3;
	ctx.N = ((int)c_3) < 0; ctx.Z = c_3 == 0; ctx.C = (c_3) < a_3; ctx.V = (int)((a_3 ^ c_3) & (b_3 ^ c_3)) < 0;
	ctx.R0 = c_3;
	// mov	r1, r13
	ctx.R1 = ctx.R13;
	Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
	// bl	0x8013114
	ctx.R14 = 0x8019bfd;
	// r1 points at the zeroed stack slot, so the result comes back through memory rather than r0.
	Funcs.sub_8013114(ctx);
		if (IsUnwinding && !TryResumeAt(0x8019bfc)) return;
	Scheduler.Cycles += 1 + ROMFetch(0x1, 0x0, 0x1, 0x0, 0x1);
	// ldr	r1, [r13, #0x0]
	ctx.R1 = Word(ctx.R13, 3489779713);
	// cmp	r1, #0x1
	uint c_4 = ctx.R1 - 0x1;
	ctx.Z = c_4 == 0;
	// beq
	if (ctx.Z)
	{
		Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
	}
	else
	{
		Scheduler.Cycles += 1 + ROMFetch(0x0, 0x0, 0x0, 0x1, 0x1);
	// ldr	r0, [r4, #0x0]
	ctx.R0 = Word(ctx.R4, 2550175744);
	// str	r1, [r0, #0x30]
	Write32(ctx.R0 + 0x30, ctx.R1);
	}
	}
	// The slot is read even when sub_8013114 was skipped; it then still holds 0 and no case below
	// matches.
	Scheduler.Cycles += 1 + ROMFetch(0x1, 0x0, 0x1, 0x0, 0x1);
	// ldr	r0, [r13, #0x0]
	ctx.R0 = Word(ctx.R13, 3490369546);
	// cmp	r0, #0x2
	uint c_5 = ctx.R0 - 0x2;
	ctx.Z = c_5 == 0;
	// beq
	if (ctx.Z)
	{
		Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
	}
	else
	{
	Scheduler.Cycles += ROMFetch(0x2, 0x0, 0x0, 0x0, 0x0);
	// cmp	r0, #0x2
	uint a_6 = ctx.R0;
	// This compare is signed, so negative results take the path for values up to 2 and leave
	// unless they equal 1.
	uint b_6 = 0x2;
	uint c_6 = a_6 - b_6;
	ctx.N = (((int)c_6)) < 0; ctx.Z = c_6 == 0; ctx.V = ((int)((a_6 ^ b_6) & (a_6 ^ c_6))) < 0;
	// bgt
	if (!ctx.Z && ctx.N == ctx.V)
	{
		Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
	}
	else
	{
	Scheduler.Cycles += ROMFetch(0x2, 0x0, 0x0, 0x0, 0x0);
	// cmp	r0, #0x1
	uint a_7 = ctx.R0;
	uint b_7 = 0x1;
	uint c_7 = a_7 - b_7;
	ctx.N = (((int)c_7)) < 0;
	ctx.Z = c_7 == 0;
	ctx.C = a_7 >= b_7;
	ctx.V = ((int)((a_7 ^ b_7) & (a_7 ^ c_7))) < 0;
	// beq	0x8019c68
	if (ctx.Z)
	{
		// A result of 1 selects state 0x13.
		Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
		goto L_0x8019c68;
	}
	Scheduler.Cycles += ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
	// b	0x8019c6e
	Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
	goto L_0x8019c6e;
	}
	Scheduler.Cycles += ROMFetch(0x2, 0x0, 0x0, 0x0, 0x0);
	// cmp	r0, #0x7
	uint a_8 = ctx.R0;
	// Above 2, only 7 acts, selecting state 0x15; values 3 to 6 and anything larger leave without
	// a state change.
	uint b_8 = 0x7;
	uint c_8 = a_8 - b_8;
	ctx.N = (((int)c_8)) < 0;
	ctx.Z = c_8 == 0;
	ctx.C = a_8 >= b_8;
	ctx.V = ((int)((a_8 ^ b_8) & (a_8 ^ c_8))) < 0;
	// beq	0x8019c60
	if (ctx.Z)
	{
		Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
		goto L_0x8019c60;
	}
	Scheduler.Cycles += ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
	// b	0x8019c6e
	Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
	goto L_0x8019c6e;
	}
	// A result of 2 checks the word at offset 0x98 << 2 = 0x260 in the block whose pointer is at
	// 0x203b460.
	Scheduler.Cycles += 3 + ROMFetch(0x4, 0x1, 0x2, 0x1, 0x2);
	// ldr	r0, =0x203b460
	ctx.R0 = 33797216;
	// ldr	r0, [r0, #0x0]
	ctx.R0 = Word(ctx.R0, 8978569);
	// mov	r1, #0x98
	ctx.R1 = 0x98;
	// lsl	r1, r1, #0x2
	ctx.R1 = ctx.R1 << 2;
	// add	r0, r1
	ctx.R0 = ctx.R0 + ctx.R1;
	// ldr	r1, [r0, #0x0]
	ctx.R1 = Word(ctx.R0, 3506884870);
	// cmp	r1, #0x0
	uint a_9 = ctx.R1;
	uint b_9 = 0x0;
	uint c_9 = a_9 - b_9;
	ctx.Z = c_9 == 0;
	ctx.C = a_9 >= b_9;
	ctx.V = ((int)((a_9 ^ b_9) & (a_9 ^ c_9))) < 0;
	// bne
	if (!ctx.Z)
	{
		Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
	}
	else
	{
		// A zero word there selects state 6 without looking at the price.
		Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
	// mov	r0, #0x6
	ctx.R0 = 0x6;
	ctx.N = (((int)ctx.R0)) < 0; ctx.Z = ctx.R0 == 0;
	Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
	// bl	0x809aae4
	ctx.R14 = 0x8019c39;
	Funcs.SetKecleonBrosState(ctx);
		if (IsUnwinding && !TryResumeAt(0x8019c38)) return;
	Scheduler.Cycles += ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
	// b	0x8019c6e
	Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
	goto L_0x8019c6e;
	}
	// The sell price stored at +0x10 by sub_8019B08 is compared with that word.
	Scheduler.Cycles += 3 + ROMFetch(0x2, 0x1, 0x1, 0x2, 0x1);
	// ldr	r0, =0x203b210
	ctx.R0 = 33796624;
	// ldr	r0, [r0, #0x0]
	ctx.R0 = Word(ctx.R0, 1116226184);
	// ldr	r0, [r0, #0x10]
	ctx.R0 = Word(ctx.R0 + 0x10, 3708214534);
	// cmp	r0, r1
	uint a_10 = ctx.R0;
	uint b_10 = ctx.R1;
	uint c_10 = a_10 - b_10;
	// Signed compare: a price no higher than the word, such as 100 against 100, selects state
	// 0x16, while a larger price, such as 150 against 100, selects state 0xc.
	ctx.N = (((int)c_10)) < 0; ctx.Z = c_10 == 0; ctx.C = a_10 >= b_10; ctx.V = (int)((a_10 ^ b_10) & (a_10 ^ c_10)) < 0;
	// ble
	if (ctx.Z || ctx.N != ctx.V)
	{
		Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
	}
	else
	{
		Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
	// mov	r0, #0xc
	ctx.R0 = 0xc;
	ctx.N = (((int)ctx.R0)) < 0; ctx.Z = ctx.R0 == 0;
	Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
	// bl	0x809aae4
	ctx.R14 = 0x8019c51;
	Funcs.SetKecleonBrosState(ctx);
		if (IsUnwinding && !TryResumeAt(0x8019c50)) return;
	Scheduler.Cycles += ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
	// b	0x8019c6e
	Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
	goto L_0x8019c6e;
	}
	Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
	// mov	r0, #0x16
	ctx.R0 = 0x16;
	ctx.N = (((int)ctx.R0)) < 0; ctx.Z = ctx.R0 == 0;
	Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
	// bl	0x809aae4
	ctx.R14 = 0x8019c5f;
	Funcs.SetKecleonBrosState(ctx);
		if (IsUnwinding && !TryResumeAt(0x8019c5e)) return;
	Scheduler.Cycles += ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
	// b	0x8019c6e
	Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
	goto L_0x8019c6e;
	L_0x8019c60:
	Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
	// mov	r0, #0x15
	ctx.R0 = 0x15;
	ctx.N = (((int)ctx.R0)) < 0; ctx.Z = ctx.R0 == 0;
	Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
	// bl	0x809aae4
	ctx.R14 = 0x8019c67;
	Funcs.SetKecleonBrosState(ctx);
		if (IsUnwinding && !TryResumeAt(0x8019c66)) return;
	Scheduler.Cycles += ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
	// b	0x8019c6e
	Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
	goto L_0x8019c6e;
	L_0x8019c68:
	Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
	// mov	r0, #0x13
	ctx.R0 = 0x13;
	ctx.N = (((int)ctx.R0)) < 0; ctx.Z = ctx.R0 == 0;
	Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
	// bl	0x809aae4
	ctx.R14 = 0x8019c6f;
	Funcs.SetKecleonBrosState(ctx);
		if (IsUnwinding && !TryResumeAt(0x8019c6e)) return;
	// Every outcome, including no state change, exits through here.
	L_0x8019c6e:
	Scheduler.Cycles += 2 + ROMFetch(0x1, 0x0, 0x1, 0x1, 0x1);
	// add	r13, #0x4
	ctx.R13 = ctx.R13 + 0x4;
	// pop	{r4}
	uint cpu_addr_3 = ctx.R13;
	// The 4-byte slot is released first so the pops read r4 and then the return address.
	ctx.R4 = Read32(cpu_addr_3, 1191200512);
	ctx.R13 = cpu_addr_3 + 4;
	// pop	{r0}
	uint cpu_addr_4 = ctx.R13;
	ctx.R0 = Read32(cpu_addr_4, 0x0);
	ctx.R13 = cpu_addr_4 + 4;
	// bx	r0
	uint target_register_1 = ctx.R0;
	Scheduler.Cycles += JumpCycles(target_register_1, (target_register_1 & 1u) != 0);
	if ((target_register_1 & ~1u) != __savedLR)
	{
		// Targets from 0x8019bbe to the end of this function throw, and other targets go through
		// IndirectJump.
		if ((target_register_1 & ~1u) - 134323134u < 184u)
		{
			throw JumpError("HandleKecleonBrosBuyItemMenu", 0x8019c74, target_register_1);
		}
		IndirectJump(ctx, target_register_1);
	}
	}
}
}
