using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using System.Numerics;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static unsafe partial class Funcs
{
    public static partial class Original
    {
		// 0x08004af0
		public static void UpdateAnimatedColors(RecompContext ctx)
		{
			// Bit 0 is the Thumb state bit. It is dropped so the saved address can be compared
			// with the popped one at the end.
			uint returnAddress = ctx.R14 & 0xFFFFFFFE;
			// Function prologue.
			Scheduler.Cycles += CPUTiming.ROMFetch(7, 2, 2);
			if (Scheduler.Cycles >= Scheduler.NextEvent)
			    Recomp.HandleEvents(ctx);
			// 0x08004AF0	push {r4, r5, r6, r7, lr}
			{
			    // The push stores r4 at the lowest address and lr at sp-4, matching the pop order
			    // later on.
			    uint sp = ctx.R13;
			    uint sp_ = sp - 20;
			    Write32(sp_ + 0U, ctx.R4);
			    Write32(sp_ + 4U, ctx.R5);
			    Write32(sp_ + 8U, ctx.R6);
			    Write32(sp_ + 12U, ctx.R7);
			    Write32(sp_ + 16U, ctx.R14);
			    Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_, 5);
			    ctx.R13 = sp - 20;
			}
			// 0x08004AF2	mov r7, r8
			ctx.R7 = ctx.R8;
			// 0x08004AF4	push {r7}
			{
			    // Thumb push accepts only low registers and lr, so r8 is saved through r7.
			    uint sp = ctx.R13;
			    Write32(sp - 4U, ctx.R7);
			    ctx.R13 = sp - 4;
			}
			// 0x08004AF6	mov r4, r1
			ctx.R4 = ctx.R1;
			// 0x08004AF8	mov r6, r2
			ctx.R6 = ctx.R2;
			// 0x08004AFA	lsl r0, r0, #0x18
			ctx.R0 = ctx.R0 << 24;
			// 0x08004AFC	lsr r0, r0, #0x18
			ctx.R0 = ctx.R0 >> 24;
			// 0x08004AFE	mov r8, r0
			ctx.R8 = ctx.R0;
			// 0x08004B00	mov r7, #0
			ctx.R7 = 0;
			// 0x08004B02	cmp r7, r3
			ctx.N = (int)(ctx.R7 - ctx.R3) < 0;
			// Only N and V are produced, as bge needs nothing else. The count in r3 is compared as
			// signed, so a count of zero or below skips the table and returns 0.
			ctx.V = (int)((ctx.R7 ^ ctx.R3) & (ctx.R7 ^ (ctx.R7 - ctx.R3))) < 0;
			// 0x08004B04	bge 0x08004b6a
			if (ctx.N == ctx.V)
			{
			    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
			}
			else
			{
			    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0);
			    // 0x08004B06	mov r5, r3
			    ctx.R5 = ctx.R3;
			    // r5 counts down from the positive count, so the loop runs exactly that many
			    // entries.
			    while (true)
			    {
			        // 0x08004B08	add r0, r4, #0
			        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0);
			        // Events are checked once per entry, so a long table still lets scheduled
			        // events run between entries.
			        if (Scheduler.Cycles >= Scheduler.NextEvent)
			            Recomp.HandleEvents(ctx);
			        {
			            uint _x = ctx.R4;
			            uint _y = (uint)(0);
			            uint _sum = (uint)(_x + _y);
			            ctx.C = _sum < _x;
			            ctx.V = (int)((_x ^ _sum) & (_y ^ _sum)) < 0;
			                        ctx.R0 = _sum;
			        }
			        // 0x08004B0A	mov r1, #1
			        ctx.R1 = 1;
			        ctx.N = ((int)ctx.R1) < 0;
			        ctx.Z = ctx.R1 == 0;
			        // 0x08004B0C	bl 0x08004d14
			        ctx.R14 = 134236945;
			        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
			        Funcs.sub_8004D14(ctx);
			        // R14 was loaded with the address after the bl with bit 0 set for Thumb, and
			        // TryResumeAt takes that address without the bit. If unwinding does not resume
			        // here, the method returns at once and leaves its pushed registers on the
			        // guest stack.
			        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134236944))
			            return;
			        // Only the low byte of the callee's result is kept by the shift, so any
			        // nonzero byte lets the entry continue.
			        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0);
			        // 0x08004B10	lsl r0, r0, #0x18
			        ctx.R0 = ctx.R0 << 24;
			        // 0x08004B12	cmp r0, #0
			        ctx.Z = ctx.R0 == 0;
			        // 0x08004B14	beq 0x08004b60
			        if (ctx.Z)
			        {
			            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
			        }
			        else
			        {
			            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0);
			            // 0x08004B16	add r0, r4, #0
			            {
			                uint _x = ctx.R4;
			                uint _y = (uint)(0);
			                uint _sum = (uint)(_x + _y);
			                ctx.C = _sum < _x;
			                ctx.V = (int)((_x ^ _sum) & (_y ^ _sum)) < 0;
			                            ctx.R0 = _sum;
			            }
			            // 0x08004B18	mov r1, #1
			            ctx.R1 = 1;
			            ctx.N = ((int)ctx.R1) < 0;
			            ctx.Z = ctx.R1 == 0;
			            // 0x08004B1A	bl 0x08004d40
			            ctx.R14 = 134236959;
			            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
			            Funcs.sub_8004D40(ctx);
			            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134236958))
			                return;
			            // This check is inverted from the first one: a nonzero low byte from
			            // sub_8004D40 skips the entry.
			            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0);
			            // 0x08004B1E	lsl r0, r0, #0x18
			            ctx.R0 = ctx.R0 << 24;
			            // 0x08004B20	cmp r0, #0
			            ctx.Z = ctx.R0 == 0;
			            // 0x08004B22	bne 0x08004b60
			            if (!ctx.Z)
			            {
			                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
			            }
			            else
			            {
			                // r8 holds the first argument cut to its low byte by the shift pair in
			                // the prologue, for example 0x1FF becomes 0xFF.
			                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
			                // 0x08004B24	mov r1, r8
			                ctx.R1 = ctx.R8;
			                // 0x08004B26	ldrh r0, [r4, #6]
			                ctx.R0 = Halfword(ctx.R4 + 6U, 2162196704U);
			                // 0x08004B28	sub r0, #1
			                ctx.R0 = (uint)(ctx.R0 - 1);
			                // 0x08004B2A	strh r0, [r4, #6]
			                            Write16(ctx.R4 + 6U, (ushort)ctx.R0);
			                // 0x08004B2C	lsl r0, r0, #0x10
			                ctx.R0 = ctx.R0 << 16;
			                // 0x08004B2E	cmp r0, #0
			                ctx.Z = ctx.R0 == 0;
			                // The halfword is shifted into the top bits, so the countdown is
			                // tested as a signed 16-bit value. With a reload value of 3, the
			                // counter goes 3→2→1→0 and fires on every third pass. With a reload
			                // value of 0, it goes 0→0xFFFF, which reads as -1, and fires on every
			                // pass. Any value that becomes 0x8000 or above after the decrement
			                // also fires at once.
			                ctx.N = ((int)ctx.R0) < 0;
			                ctx.V = false;
			                // 0x08004B30	bgt 0x08004b4e
			                if (!ctx.Z && ctx.N == ctx.V)
			                {
			                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
			                }
			                else
			                {
			                    // On expiry, the counter reloads from +4. The list pointer at +0xC
			                    // is checked against the end at +0x10 before it is read. If the
			                    // pointer is at or past the end (unsigned), it restarts from +8,
			                    // so a pointer left at the end by the last read wraps on the next
			                    // expiry.
			                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 1, 3, 1);
			                    // 0x08004B32	ldrh r0, [r4, #4]
			                    ctx.R0 = Halfword(ctx.R4 + 4U, 1759602913U);
			                    // 0x08004B34	strh r0, [r4, #6]
			                                Write16(ctx.R4 + 6U, (ushort)ctx.R0);
			                    // 0x08004B36	ldr r1, [r4, #0xc]
			                    ctx.R1 = Word(ctx.R4 + 12U, 1115767425U);
			                    // 0x08004B38	ldr r0, [r4, #0x10]
			                    ctx.R0 = Word(ctx.R4 + 16U, 3540112129U);
			                    // 0x08004B3A	cmp r1, r0
			                    ctx.C = ctx.R1 >= ctx.R0;
			                    // 0x08004B3C	bcc 0x08004b42
			                    if (!ctx.C)
			                    {
			                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
			                    }
			                    else
			                    {
			                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
			                        // 0x08004B3E	ldr r0, [r4, #8]
			                        ctx.R0 = Word(ctx.R4 + 8U, 1759602913U);
			                        // 0x08004B40	str r0, [r4, #0xc]
			                                    Write32(ctx.R4 + 12U, ctx.R0);
			                    }
			                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 3, 1);
			                    // 0x08004B42	ldr r1, [r4, #0xc]
			                    ctx.R1 = Word(ctx.R4 + 12U, 1633706336U);
			                    // 0x08004B44	ldmia r1!, {r0}
			                    ctx.R0 = Read32(ctx.R1 + 0U, 1625383137U);
			                    // The ldmia writeback advances the pointer by one 32-bit colour.
			                    // Storing it back at +0xC makes the next expiry read the following
			                    // colour. For a three-colour list at S, the pointer goes S+4, S+8,
			                    // S+12, then back to S.
			                    ctx.R1 = (uint)(ctx.R1 + 4);
			                    // 0x08004B46	str r0, [r4, #0x14]
			                                Write32(ctx.R4 + 20U, ctx.R0);
			                    // 0x08004B48	str r1, [r4, #0xc]
			                                Write32(ctx.R4 + 12U, ctx.R1);
			                    // 0x08004B4A	mov r1, #1
			                    ctx.R1 = 1;
			                    // 0x08004B4C	mov r7, #1
			                    ctx.R7 = 1;
			                }
			                // r1 arrives here holding either 1, after the countdown expired, or
			                // the byte argument kept in r8. With a nonzero byte argument, the
			                // entry's current colour at +0x14 is passed on every pass even when
			                // the countdown has not expired, but r7 stays untouched, so the return
			                // value still reports only real advances.
			                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0);
			                // 0x08004B4E	cmp r1, #0
			                ctx.Z = ctx.R1 == 0;
			                // 0x08004B50	beq 0x08004b60
			                if (ctx.Z)
			                {
			                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
			                }
			                else
			                {
			                    // The callee receives the palette index in r0, a pointer to the
			                    // entry's colour at +0x14 in r1, and two words from the stack.
			                    // Offset 0x18 is the 20 pushed bytes plus 4 for r8, so r2 and r3
			                    // are the caller's fifth and sixth arguments.
			                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 1, 1);
			                    // 0x08004B52	mov r1, r4
			                    ctx.R1 = ctx.R4;
			                    // 0x08004B54	add r1, #0x14
			                    ctx.R1 = (uint)(ctx.R1 + 20);
			                    // 0x08004B56	add r0, r6, #0
			                    {
			                        uint _x = ctx.R6;
			                        uint _y = (uint)(0);
			                        uint _sum = (uint)(_x + _y);
			                        ctx.N = ((int)_sum) < 0;
			                        ctx.Z = _sum == 0;
			                        ctx.C = _sum < _x;
			                        ctx.V = (int)((_x ^ _sum) & (_y ^ _sum)) < 0;
			                                    ctx.R0 = _sum;
			                    }
			                    // 0x08004B58	ldr r2, [sp, #0x18]
			                    ctx.R2 = Word(ctx.R13 + 24U, 4160747519U);
			                    // 0x08004B5A	ldr r3, [sp, #0x1c]
			                    ctx.R3 = Word(ctx.R13 + 28U, 4253220226U);
			                    // 0x08004B5C	bl SetBGPaletteBufferColorRGB
			                    ctx.R14 = 134237025;
			                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
			                    Funcs.SetBGPaletteBufferColorRGB(ctx);
			                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134237024))
			                        return;
			                }
			            }
			        }
			        // Entries are 24 bytes apart, and the palette index rises by one per entry.
			        // With table B and starting index 5, the third entry is at B+48 with index 7.
			        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0);
			        // 0x08004B60	sub r5, #1
			        ctx.R5 = (uint)(ctx.R5 - 1);
			        // 0x08004B62	add r4, #0x18
			        ctx.R4 = (uint)(ctx.R4 + 24);
			        // 0x08004B64	add r6, #1
			        ctx.R6 = (uint)(ctx.R6 + 1);
			        // 0x08004B66	cmp r5, #0
			        ctx.Z = ctx.R5 == 0;
			        // 0x08004B68	bne 0x08004b08
			        if (ctx.Z)
			            break;
			        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
			    }
			}
			// r7 is 1 if at least one entry's countdown expired and advanced its colour, and 0
			// otherwise.
			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
			// 0x08004B6A	add r0, r7, #0
			{
			    uint _x = ctx.R7;
			    uint _y = (uint)(0);
			    uint _sum = (uint)(_x + _y);
			    ctx.N = ((int)_sum) < 0;
			    ctx.Z = _sum == 0;
			    ctx.C = _sum < _x;
			    ctx.V = (int)((_x ^ _sum) & (_y ^ _sum)) < 0;
			        ctx.R0 = _sum;
			}
			// 0x08004B6C	pop {r3}
			{
			    // This pops the r8 value saved after the first push. It goes into r3 and then back
			    // to r8 before the low registers are restored.
			    uint sp = ctx.R13;
			    ctx.R3 = Read32(sp + 0U, 3169893616U);
			    ctx.R13 = sp + 4;
			}
			// 0x08004B6E	mov r8, r3
			ctx.R8 = ctx.R3;
			// 0x08004B70	pop {r4, r5, r6, r7}
			{
			    uint sp = ctx.R13;
			    ctx.R4 = Read32(sp + 0U, 1191724808U);
			    ctx.R5 = Read32(sp + 4U, 1191724808U);
			    ctx.R6 = Read32(sp + 8U, 1191724808U);
			    ctx.R7 = Read32(sp + 12U, 1191724808U);
			    Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
			    ctx.R13 = sp + 16;
			}
			// 0x08004B72	pop {r1}
			{
			    uint sp = ctx.R13;
			    ctx.R1 = Read32(sp + 0U, 0U);
			    ctx.R13 = sp + 4;
			}
			Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
			// A popped address that differs from the caller's return address is dispatched as an
			// indirect jump. If it lands inside this function's own body, from 0x08004AF2 for 132
			// bytes, it raises a jump error instead.
			if ((ctx.R1 & 0xFFFFFFFE) != returnAddress) 
			    if ((ctx.R1 & 0xFFFFFFFE) - 134236914U < 132)
			        throw Recomp.JumpError("UpdateAnimatedColors", 134237044, ctx.R1);
			    else
			        Recomp.IndirectJump(ctx, ctx.R1);
		}

		// 0x08004b78
		public static void sub_8004B78(RecompContext ctx)
		{
			// Same table walk, countdown, wrap rules and return value as UpdateAnimatedColors. The
			// only difference is that the colour is passed to nullsub_4.
			uint returnAddress = ctx.R14 & 0xFFFFFFFE;
			// Function prologue.
			Scheduler.Cycles += CPUTiming.ROMFetch(7, 2, 2);
			if (Scheduler.Cycles >= Scheduler.NextEvent)
			    Recomp.HandleEvents(ctx);
			// 0x08004B78	push {r4, r5, r6, r7, lr}
			{
			    uint sp = ctx.R13;
			    uint sp_ = sp - 20;
			    Write32(sp_ + 0U, ctx.R4);
			    Write32(sp_ + 4U, ctx.R5);
			    Write32(sp_ + 8U, ctx.R6);
			    Write32(sp_ + 12U, ctx.R7);
			    Write32(sp_ + 16U, ctx.R14);
			    Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_, 5);
			    ctx.R13 = sp - 20;
			}
			// 0x08004B7A	mov r7, r8
			ctx.R7 = ctx.R8;
			// 0x08004B7C	push {r7}
			{
			    uint sp = ctx.R13;
			    Write32(sp - 4U, ctx.R7);
			    ctx.R13 = sp - 4;
			}
			// 0x08004B7E	mov r4, r1
			ctx.R4 = ctx.R1;
			// 0x08004B80	mov r6, r2
			ctx.R6 = ctx.R2;
			// 0x08004B82	lsl r0, r0, #0x18
			ctx.R0 = ctx.R0 << 24;
			// 0x08004B84	lsr r0, r0, #0x18
			ctx.R0 = ctx.R0 >> 24;
			// 0x08004B86	mov r8, r0
			ctx.R8 = ctx.R0;
			// 0x08004B88	mov r7, #0
			ctx.R7 = 0;
			// 0x08004B8A	cmp r7, r3
			ctx.N = (int)(ctx.R7 - ctx.R3) < 0;
			ctx.V = (int)((ctx.R7 ^ ctx.R3) & (ctx.R7 ^ (ctx.R7 - ctx.R3))) < 0;
			// 0x08004B8C	bge 0x08004bf2
			if (ctx.N == ctx.V)
			{
			    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
			}
			else
			{
			    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0);
			    // 0x08004B8E	mov r5, r3
			    ctx.R5 = ctx.R3;
			    while (true)
			    {
			        // 0x08004B90	add r0, r4, #0
			        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0);
			        if (Scheduler.Cycles >= Scheduler.NextEvent)
			            Recomp.HandleEvents(ctx);
			        {
			            uint _x = ctx.R4;
			            uint _y = (uint)(0);
			            uint _sum = (uint)(_x + _y);
			            ctx.C = _sum < _x;
			            ctx.V = (int)((_x ^ _sum) & (_y ^ _sum)) < 0;
			                        ctx.R0 = _sum;
			        }
			        // 0x08004B92	mov r1, #1
			        ctx.R1 = 1;
			        ctx.N = ((int)ctx.R1) < 0;
			        ctx.Z = ctx.R1 == 0;
			        // 0x08004B94	bl 0x08004d14
			        ctx.R14 = 134237081;
			        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
			        Funcs.sub_8004D14(ctx);
			        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134237080))
			            return;
			        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0);
			        // 0x08004B98	lsl r0, r0, #0x18
			        ctx.R0 = ctx.R0 << 24;
			        // 0x08004B9A	cmp r0, #0
			        ctx.Z = ctx.R0 == 0;
			        // 0x08004B9C	beq 0x08004be8
			        if (ctx.Z)
			        {
			            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
			        }
			        else
			        {
			            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0);
			            // 0x08004B9E	add r0, r4, #0
			            {
			                uint _x = ctx.R4;
			                uint _y = (uint)(0);
			                uint _sum = (uint)(_x + _y);
			                ctx.C = _sum < _x;
			                ctx.V = (int)((_x ^ _sum) & (_y ^ _sum)) < 0;
			                            ctx.R0 = _sum;
			            }
			            // 0x08004BA0	mov r1, #1
			            ctx.R1 = 1;
			            ctx.N = ((int)ctx.R1) < 0;
			            ctx.Z = ctx.R1 == 0;
			            // 0x08004BA2	bl 0x08004d40
			            ctx.R14 = 134237095;
			            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
			            Funcs.sub_8004D40(ctx);
			            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134237094))
			                return;
			            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0);
			            // 0x08004BA6	lsl r0, r0, #0x18
			            ctx.R0 = ctx.R0 << 24;
			            // 0x08004BA8	cmp r0, #0
			            ctx.Z = ctx.R0 == 0;
			            // 0x08004BAA	bne 0x08004be8
			            if (!ctx.Z)
			            {
			                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
			            }
			            else
			            {
			                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
			                // 0x08004BAC	mov r1, r8
			                ctx.R1 = ctx.R8;
			                // 0x08004BAE	ldrh r0, [r4, #6]
			                ctx.R0 = Halfword(ctx.R4 + 6U, 2162196704U);
			                // 0x08004BB0	sub r0, #1
			                ctx.R0 = (uint)(ctx.R0 - 1);
			                // 0x08004BB2	strh r0, [r4, #6]
			                            Write16(ctx.R4 + 6U, (ushort)ctx.R0);
			                // 0x08004BB4	lsl r0, r0, #0x10
			                ctx.R0 = ctx.R0 << 16;
			                // 0x08004BB6	cmp r0, #0
			                ctx.Z = ctx.R0 == 0;
			                ctx.N = ((int)ctx.R0) < 0;
			                ctx.V = false;
			                // 0x08004BB8	bgt 0x08004bd6
			                if (!ctx.Z && ctx.N == ctx.V)
			                {
			                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
			                }
			                else
			                {
			                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 1, 3, 1);
			                    // 0x08004BBA	ldrh r0, [r4, #4]
			                    ctx.R0 = Halfword(ctx.R4 + 4U, 1759602913U);
			                    // 0x08004BBC	strh r0, [r4, #6]
			                                Write16(ctx.R4 + 6U, (ushort)ctx.R0);
			                    // 0x08004BBE	ldr r1, [r4, #0xc]
			                    ctx.R1 = Word(ctx.R4 + 12U, 1115767425U);
			                    // 0x08004BC0	ldr r0, [r4, #0x10]
			                    ctx.R0 = Word(ctx.R4 + 16U, 3540112129U);
			                    // 0x08004BC2	cmp r1, r0
			                    ctx.C = ctx.R1 >= ctx.R0;
			                    // 0x08004BC4	bcc 0x08004bca
			                    if (!ctx.C)
			                    {
			                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
			                    }
			                    else
			                    {
			                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
			                        // 0x08004BC6	ldr r0, [r4, #8]
			                        ctx.R0 = Word(ctx.R4 + 8U, 1759602913U);
			                        // 0x08004BC8	str r0, [r4, #0xc]
			                                    Write32(ctx.R4 + 12U, ctx.R0);
			                    }
			                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 3, 1);
			                    // 0x08004BCA	ldr r1, [r4, #0xc]
			                    ctx.R1 = Word(ctx.R4 + 12U, 1633706336U);
			                    // 0x08004BCC	ldmia r1!, {r0}
			                    ctx.R0 = Read32(ctx.R1 + 0U, 1625383137U);
			                    ctx.R1 = (uint)(ctx.R1 + 4);
			                    // 0x08004BCE	str r0, [r4, #0x14]
			                                Write32(ctx.R4 + 20U, ctx.R0);
			                    // 0x08004BD0	str r1, [r4, #0xc]
			                                Write32(ctx.R4 + 12U, ctx.R1);
			                    // 0x08004BD2	mov r1, #1
			                    ctx.R1 = 1;
			                    // 0x08004BD4	mov r7, #1
			                    ctx.R7 = 1;
			                }
			                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0);
			                // 0x08004BD6	cmp r1, #0
			                ctx.Z = ctx.R1 == 0;
			                // 0x08004BD8	beq 0x08004be8
			                if (ctx.Z)
			                {
			                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
			                }
			                else
			                {
			                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 1, 1);
			                    // 0x08004BDA	mov r1, r4
			                    ctx.R1 = ctx.R4;
			                    // 0x08004BDC	add r1, #0x14
			                    ctx.R1 = (uint)(ctx.R1 + 20);
			                    // 0x08004BDE	add r0, r6, #0
			                    {
			                        uint _x = ctx.R6;
			                        uint _y = (uint)(0);
			                        uint _sum = (uint)(_x + _y);
			                        ctx.N = ((int)_sum) < 0;
			                        ctx.Z = _sum == 0;
			                        ctx.C = _sum < _x;
			                        ctx.V = (int)((_x ^ _sum) & (_y ^ _sum)) < 0;
			                                    ctx.R0 = _sum;
			                    }
			                    // 0x08004BE0	ldr r2, [sp, #0x18]
			                    ctx.R2 = Word(ctx.R13 + 24U, 4160747519U);
			                    // 0x08004BE2	ldr r3, [sp, #0x1c]
			                    ctx.R3 = Word(ctx.R13 + 28U, 4258856408U);
			                    // 0x08004BE4	bl nullsub_4
			                    ctx.R14 = 134237161;
			                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
			                    // Arguments are set up exactly as for SetBGPaletteBufferColorRGB,
			                    // so the counters and list pointers still advance even though
			                    // nothing is written to a palette.
			                    Funcs.nullsub_4(ctx);
			                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134237160))
			                        return;
			                }
			            }
			        }
			        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0);
			        // 0x08004BE8	sub r5, #1
			        ctx.R5 = (uint)(ctx.R5 - 1);
			        // 0x08004BEA	add r4, #0x18
			        ctx.R4 = (uint)(ctx.R4 + 24);
			        // 0x08004BEC	add r6, #1
			        ctx.R6 = (uint)(ctx.R6 + 1);
			        // 0x08004BEE	cmp r5, #0
			        ctx.Z = ctx.R5 == 0;
			        // 0x08004BF0	bne 0x08004b90
			        if (ctx.Z)
			            break;
			        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
			    }
			}
			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
			// 0x08004BF2	add r0, r7, #0
			{
			    uint _x = ctx.R7;
			    uint _y = (uint)(0);
			    uint _sum = (uint)(_x + _y);
			    ctx.N = ((int)_sum) < 0;
			    ctx.Z = _sum == 0;
			    ctx.C = _sum < _x;
			    ctx.V = (int)((_x ^ _sum) & (_y ^ _sum)) < 0;
			        ctx.R0 = _sum;
			}
			// 0x08004BF4	pop {r3}
			{
			    uint sp = ctx.R13;
			    ctx.R3 = Read32(sp + 0U, 3169893616U);
			    ctx.R13 = sp + 4;
			}
			// 0x08004BF6	mov r8, r3
			ctx.R8 = ctx.R3;
			// 0x08004BF8	pop {r4, r5, r6, r7}
			{
			    uint sp = ctx.R13;
			    ctx.R4 = Read32(sp + 0U, 1191724808U);
			    ctx.R5 = Read32(sp + 4U, 1191724808U);
			    ctx.R6 = Read32(sp + 8U, 1191724808U);
			    ctx.R7 = Read32(sp + 12U, 1191724808U);
			    Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
			    ctx.R13 = sp + 16;
			}
			// 0x08004BFA	pop {r1}
			{
			    uint sp = ctx.R13;
			    ctx.R1 = Read32(sp + 0U, 0U);
			    ctx.R13 = sp + 4;
			}
			Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
			// A return address inside this function's body, from 0x08004B7A for 132 bytes, raises
			// a jump error, and any other mismatch becomes an indirect jump.
			if ((ctx.R1 & 0xFFFFFFFE) != returnAddress) 
			    if ((ctx.R1 & 0xFFFFFFFE) - 134237050U < 132)
			        throw Recomp.JumpError("sub_8004B78", 134237180, ctx.R1);
			    else
			        Recomp.IndirectJump(ctx, ctx.R1);
		}
    }
}
