using AGBModern;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Runs its setup only when the word at the address stored at 50364400 holds the stamp
            /// that SoundInit writes last. That word is set to stamp + 1 while the handlers and
            /// fields are written, and set back to the stamp before the epilogue.
            /// </summary>
            public static void MPlayExtender(RecompContext ctx)
            {
                // Bit 0 of lr is the Thumb flag, not part of the address. It is cleared so the
                // final bx target can be compared with the plain return address.
                uint returnAddress = ctx.R14 & ~1u;
                // The prologue's cycles are charged first, so pending events run before this
                // routine changes any emulated state.
                Scheduler.Cycles += 7 + CPUTiming.ROMFetch(8, 16, 12, 6, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                // push	{r4, r5, r6, lr}
                uint sp_27_d = (uint)(ctx.R13 - 4 * 4);
                Memory.Write32(sp_27_d + 0 * 4, ctx.R4);
                Memory.Write32(sp_27_d + 1 * 4, ctx.R5);
                Memory.Write32(sp_27_d + 2 * 4, ctx.R6);
                Memory.Write32(sp_27_d + 3 * 4, ctx.R14);
                // The four pushed words are consecutive, so the sequential-access saving is taken
                // back from the charge made above.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_27_d, 4);
                ctx.R13 -= 4 * 4;
                // sub	sp, #4
                ctx.R13 -= 4;
                // cpy	r5, r0
                ctx.R5 = ctx.R0;
                // ldr	r1, .L0800c5d4
                ctx.R1 = 67108996U;
                // ldr	r0, .L0800c5d8
                ctx.R0 = 143U;
                // strh	r0, [r1, #0]
                Memory.Write16((uint)(ctx.R1 + 0U), (ushort)ctx.R0);
                // ldr	r3, .L0800c5dc
                ctx.R3 = 67108992U;
                // movs	r2, #0
                ctx.R2 = 0U;
                // strh	r2, [r3, #0]
                Memory.Write16((uint)(ctx.R3 + 0U), (ushort)ctx.R2);
                // ldr	r0, .L0800c5e0
                ctx.R0 = 67108963U;
                // movs	r1, #8
                ctx.R1 = 8U;
                // strb	r1, [r0, #0]
                Memory.Write8(ctx.R0, (byte)ctx.R1);
                // adds	r0, #6
                ctx.R0 = (uint)(ctx.R0 + 6);
                // strb	r1, [r0, #0]
                Memory.Write8(ctx.R0, (byte)ctx.R1);
                // adds	r0, #16
                ctx.R0 = (uint)(ctx.R0 + 16);
                // strb	r1, [r0, #0]
                Memory.Write8(ctx.R0, (byte)ctx.R1);
                // subs	r0, #20
                ctx.R0 = (uint)(ctx.R0 - 20);
                // movs	r1, #128	; 0x80
                ctx.R1 = 128U;
                // strb	r1, [r0, #0]
                Memory.Write8(ctx.R0, (byte)ctx.R1);
                // adds	r0, #8
                ctx.R0 = (uint)(ctx.R0 + 8);
                // strb	r1, [r0, #0]
                Memory.Write8(ctx.R0, (byte)ctx.R1);
                // adds	r0, #16
                ctx.R0 = (uint)(ctx.R0 + 16);
                // strb	r1, [r0, #0]
                Memory.Write8(ctx.R0, (byte)ctx.R1);
                // subs	r0, #13
                ctx.R0 = (uint)(ctx.R0 - 13);
                // strb	r2, [r0, #0]
                Memory.Write8(ctx.R0, (byte)ctx.R2);
                // movs	r0, #119	; 0x77
                ctx.R0 = 119U;
                // strb	r0, [r3, #0]
                Memory.Write8(ctx.R3, (byte)ctx.R0);
                // ldr	r0, .L0800c5e4
                ctx.R0 = 50364400U;
                // ldr	r4, [r0, #0]
                ctx.R4 = Loads.Word(ctx.R0, 1210468390u);
                // ldr	r6, [r4, #0]
                ctx.R6 = Loads.Word(ctx.R4, 1116095110u);
                // ldr	r0, .L0800c5e8
                ctx.R0 = 1752395091U;
                // cmp	r6, r0
                {
                    // All four flags are set as cmp sets them, even though only Z decides the
                    // branch that follows.
                    uint rn = ctx.R6;
                    uint op2 = ctx.R0;
                    uint result = rn - op2;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = rn >= op2;
                    ctx.V = (int)((rn ^ op2) & (rn ^ result)) < 0;
                }
                // bne	.L0800c528
                if (!ctx.Z)
                {
                    // A missing stamp pays only the branch's fetch cost and goes straight to the
                    // shared epilogue.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Charges the whole setup block at once, up to the CpuSet call.
                    Scheduler.Cycles += 15 + CPUTiming.ROMFetch(20, 17, 4, 27, 2);
                    // adds	r0, r6, #1
                    ctx.R0 = (uint)(ctx.R6 + 1);
                    // str	r0, [r4, #0]
                    Memory.Write32(ctx.R4, ctx.R0);
                    // ldr	r1, .L0800c5ec
                    ctx.R1 = 33795712U;
                    // ldr	r0, .L0800c5f0
                    ctx.R0 = 134939037U;
                    // str	r0, [r1, #32]
                    Memory.Write32((uint)(ctx.R1 + 32U), ctx.R0);
                    // ldr	r0, .L0800c5f4
                    ctx.R0 = 134934105U;
                    // str	r0, [r1, #68]	; 0x44
                    Memory.Write32((uint)(ctx.R1 + 68U), ctx.R0);
                    // ldr	r0, .L0800c5f8
                    ctx.R0 = 134934125U;
                    // str	r0, [r1, #76]	; 0x4c
                    Memory.Write32((uint)(ctx.R1 + 76U), ctx.R0);
                    // ldr	r0, .L0800c5fc
                    ctx.R0 = 134939381U;
                    // str	r0, [r1, #112]	; 0x70
                    Memory.Write32((uint)(ctx.R1 + 112U), ctx.R0);
                    // ldr	r0, .L0800c600
                    ctx.R0 = 134934001U;
                    // str	r0, [r1, #116]	; 0x74
                    Memory.Write32((uint)(ctx.R1 + 116U), ctx.R0);
                    // ldr	r0, .L0800c604
                    ctx.R0 = 134935581U;
                    // str	r0, [r1, #120]	; 0x78
                    Memory.Write32((uint)(ctx.R1 + 120U), ctx.R0);
                    // ldr	r0, .L0800c608
                    ctx.R0 = 134933373U;
                    // str	r0, [r1, #124]	; 0x7c
                    Memory.Write32((uint)(ctx.R1 + 124U), ctx.R0);
                    // mov	r2, r1
                    ctx.R2 = ctx.R1;
                    // adds	r2, #128	; 0x80
                    ctx.R2 = (uint)(ctx.R2 + 128);
                    // ldr	r0, .L0800c60c
                    ctx.R0 = 134936577U;
                    // str	r0, [r2, #0]
                    Memory.Write32(ctx.R2, ctx.R0);
                    // adds	r1, #132	; 0x84
                    ctx.R1 = (uint)(ctx.R1 + 132);
                    // ldr	r0, .L0800c610
                    ctx.R0 = 134936777U;
                    // str	r0, [r1, #0]
                    Memory.Write32(ctx.R1, ctx.R0);
                    // str	r5, [r4, #28]
                    Memory.Write32((uint)(ctx.R4 + 28U), ctx.R5);
                    // ldr	r0, .L0800c614
                    ctx.R0 = 134937309U;
                    // str	r0, [r4, #40]	; 0x28
                    Memory.Write32((uint)(ctx.R4 + 40U), ctx.R0);
                    // ldr	r0, .L0800c618
                    ctx.R0 = 134937125U;
                    // str	r0, [r4, #44]	; 0x2c
                    Memory.Write32((uint)(ctx.R4 + 44U), ctx.R0);
                    // ldr	r0, .L0800c61c
                    ctx.R0 = 134936957U;
                    // str	r0, [r4, #48]	; 0x30
                    Memory.Write32((uint)(ctx.R4 + 48U), ctx.R0);
                    // movs	r0, #0
                    ctx.R0 = 0U;
                    // movs	r1, #0
                    ctx.R1 = 0U;
                    // strb	r0, [r4, #12]
                    Memory.Write8((uint)(ctx.R4 + 12U), (byte)ctx.R0);
                    // str	r1, [sp, #0]
                    Memory.Write32(ctx.R13, ctx.R1);
                    // ldr	r2, .L0800c620
                    ctx.R2 = 83886144U;
                    // mov	r0, sp
                    ctx.R0 = ctx.R13;
                    // add	r1, r5, #0
                    {
                        // This is a flag-setting copy of r5 into r1. With an operand of 0, C and V
                        // always end up false, and N and Z follow r5.
                        uint _rn = ctx.R5;
                        uint _op2 = 0u;
                        uint _result = (uint)(_rn + _op2);
                        ctx.N = (int)_result < 0;
                        ctx.Z = _result == 0;
                        ctx.C = _result < _rn;
                        ctx.V = (int)((_rn ^ _result) & (_op2 ^ _result)) < 0;
                        ctx.R1 = _result;
                    }
                    // The next routine's cost is paid before the call, so cycles stay in step if
                    // the callee handles events.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // bl	CpuSet
                    ctx.R14 = 0x080AF272 + 1u;
                    // The return address has bit 0 set so the callee returns in Thumb state. If
                    // the callee starts unwinding and execution cannot resume at this call site,
                    // this routine stops here.
                    Funcs.CpuSet(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080AF272)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(7, 8, 7, 1, 0);
                    // movs	r0, #1
                    ctx.R0 = 1U;
                    // strb	r0, [r5, #1]
                    Memory.Write8((uint)(ctx.R5 + 1U), (byte)ctx.R0);
                    // movs	r0, #17
                    ctx.R0 = 17U;
                    // strb	r0, [r5, #28]
                    Memory.Write8((uint)(ctx.R5 + 28U), (byte)ctx.R0);
                    // adds	r1, r5, #1
                    ctx.R1 = (uint)(ctx.R5 + 1);
                    // adds	r1, #64	; 0x40
                    ctx.R1 = (uint)(ctx.R1 + 64);
                    // movs	r0, #2
                    ctx.R0 = 2U;
                    // strb	r0, [r1, #0]
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                    // adds	r1, #27
                    ctx.R1 = (uint)(ctx.R1 + 27);
                    // movs	r0, #34	; 0x22
                    ctx.R0 = 34U;
                    // strb	r0, [r1, #0]
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                    // adds	r1, #37	; 0x25
                    ctx.R1 = (uint)(ctx.R1 + 37);
                    // movs	r0, #3
                    ctx.R0 = 3U;
                    // strb	r0, [r1, #0]
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                    // adds	r1, #27
                    ctx.R1 = (uint)(ctx.R1 + 27);
                    // movs	r0, #68	; 0x44
                    ctx.R0 = 68U;
                    // strb	r0, [r1, #0]
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                    {
                        // r1 reaches r5 + 192 here (1 + 64 + 27 + 37 + 27 + 36). With the stores
                        // below, bytes 1, 2, 3 and 4 land at offsets 1, 65, 129 and 193. Bytes 17,
                        // 34, 68 and 136 land at offsets 28, 92, 156 and 220, giving a 64-byte
                        // stride.
                        uint _rn = ctx.R1;
                        uint _op2 = 36u;
                        uint _result = (uint)(_rn + _op2);
                        ctx.C = _result < _rn;
                        ctx.V = (int)((_rn ^ _result) & (_op2 ^ _result)) < 0;
                        ctx.R1 = _result;
                    }
                    // movs	r0, #4
                    ctx.R0 = 4U;
                    // strb	r0, [r1, #1]
                    Memory.Write8((uint)(ctx.R1 + 1U), (byte)ctx.R0);
                    {
                        // movs updates only N and Z. C and V keep the values left by the add
                        // above.
                        uint _result = 136u;
                        ctx.N = (int)_result < 0;
                        ctx.Z = _result == 0;
                        ctx.R0 = _result;
                    }
                    // strb	r0, [r1, #28]
                    Memory.Write8((uint)(ctx.R1 + 28U), (byte)ctx.R0);
                    // str	r6, [r4, #0]
                    Memory.Write32(ctx.R4, ctx.R6);
                }
                // Epilogue cost, paid on both the stamped and the unstamped path.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // add	sp, #4
                ctx.R13 += 4;
                // pop	{r4, r5, r6}
                {
                    uint sp_58_d = ctx.R13;
                    ctx.R4 = Memory.Read32(sp_58_d + 0U, 1191200512u);
                    ctx.R5 = Memory.Read32(sp_58_d + 4U, 1191200512u);
                    ctx.R6 = Memory.Read32(sp_58_d + 8U, 1191200512u);
                    // The three pops read consecutive words, so the sequential saving is taken
                    // back.
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_58_d, 3);
                }
                ctx.R13 += 3 * 4;
                // pop	{r0}
                ctx.R0 = Memory.Read32(ctx.R13, 8650884u);
                ctx.R13 += 4;
                // bx	r0
                uint target = ctx.R0;
                // The Thumb bit of the popped target is passed on, because the jump cost depends
                // on the target state.
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // Popping the caller's own return address ends the call as a plain C# return. Any
                // other target must be dispatched.
                if ((target & ~1u) != returnAddress)
                {
                    // The unsigned subtraction wraps for addresses below the start, so one compare
                    // covers both bounds. It catches targets inside this routine (0x080AF1E2 up to
                    // 0x080AF2F8), which cannot be entered mid-way.
                    if ((target & ~1u) - 0x080AF1E2u < 278u)
                        throw Recomp.JumpError("MPlayExtender", 0x080AF2A6u, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
            /// <summary>
            /// Wraps software interrupt 42 and returns through lr untouched.
            /// </summary>
            public static void MusicPlayerJumpTableCopy(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                // swi	42
                Scheduler.Cycles += 2;
                // The 2 cycles for the swi instruction are added before the call, so the handler
                // sees the count at the point it is entered.
                Recomp.SWI(ctx, 42);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bx	lr
                uint target = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // lr is a different address only if the handler changed R14. A return to this
                // routine's own two bytes is rejected.
                if ((target & ~1u) != returnAddress)
                {
                    if ((target & ~1u) - 0x080AF2FAu < 2u)
                        throw Recomp.JumpError("MusicPlayerJumpTableCopy", 0x080AF2FAu, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
            /// <summary>
            /// Calls the routine whose address is stored 136 bytes past 33795712, the table base
            /// that MPlayExtender and SoundInit fill.
            /// </summary>
            public static void ClearChain(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 2, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                // push	{lr}
                Memory.Write32(ctx.R13 - 1 * 4, ctx.R14);
                // lr is saved because the bl below overwrites it.
                ctx.R13 -= 1 * 4;
                // ldr	r1, .L0800c60c
                ctx.R1 = 33795848U;
                // ldr	r1, [r1, #0]
                ctx.R1 = Loads.Word(ctx.R1, 4240571585u);
                // bl	.call_via_r1
                ctx.R14 = 0x080AF306 + 1u;
                // The fetch cost is charged before the call, matching the other call sites.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Funcs._call_via_r1(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080AF306)) return;
                // pop	{r0}
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                {
                    // The saved lr is popped into r0 and used as the return target, as pop {r0};
                    // bx r0 does.
                    uint sp_76_d = (uint)(ctx.R13 + 0);
                    ctx.R0 = Memory.Read32(sp_76_d + 0U, 0u);
                }
                ctx.R13 += 1 * 4;
                // bx	r0
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != returnAddress)
                {
                    // The rejected range (0x080AF2FE up to 0x080AF310) is this routine's own body.
                    if ((target & ~1u) - 0x080AF2FEu < 18u)
                        throw Recomp.JumpError("ClearChain", 0x080AF308u, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
            /// <summary>
            /// Same shape as ClearChain, but calls through the entry 144 bytes past the table base
            /// (33795852 + 4).
            /// </summary>
            public static void Clear64byte(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 2, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                // push	{lr}
                Memory.Write32(ctx.R13 - 1 * 4, ctx.R14);
                ctx.R13 -= 1 * 4;
                // ldr	r1, .L0800c62c
                ctx.R1 = 33795852U;
                // ldr	r1, [r1, #4]
                ctx.R1 = Loads.Word(ctx.R1, 4239916215u);
                // bl	.call_via_r1
                ctx.R14 = 0x080AF31A + 1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Funcs._call_via_r1(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080AF31A)) return;
                // pop	{r0}
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                {
                    uint sp_78_d = (uint)(ctx.R13 + 0);
                    ctx.R0 = Memory.Read32(sp_78_d + 0U, 0u);
                }
                ctx.R13 += 1 * 4;
                // bx	r0
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != returnAddress)
                {
                    // The rejected range (0x080AF312 up to 0x080AF324) is this routine's own body.
                    if ((target & ~1u) - 0x080AF312u < 18u)
                        throw Recomp.JumpError("Clear64byte", 0x080AF31Cu, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
            /// <summary>
            /// Takes the area address in r0. The first word of the area is cleared at entry and
            /// holds the stamp only after every step below has run, so MPlayExtender skips a
            /// half-built area.
            /// </summary>
            public static void SoundInit(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 3, 2, 2, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                // push	{r4, r5, lr}
                uint sp_78_d = (uint)(ctx.R13 - 3 * 4);
                Memory.Write32(sp_78_d + 0 * 4, ctx.R4);
                Memory.Write32(sp_78_d + 1 * 4, ctx.R5);
                Memory.Write32(sp_78_d + 2 * 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_78_d, 3);
                // The four extra bytes reserved below hold the zero word used as the CpuSet
                // source.
                ctx.R13 -= 3 * 4;
                // sub	sp, #4
                ctx.R13 -= 4;
                // mov	r5, r0
                ctx.R5 = ctx.R0;
                // movs	r3, #0
                ctx.R3 = 0U;
                // str	r3, [r5, #0]
                Memory.Write32(ctx.R5, ctx.R3);
                // ldr	r1, .L0800c6e8
                ctx.R1 = 67109060U;
                // ldr	r0, [r1, #0]
                ctx.R0 = Loads.Word(ctx.R1, 76678290u);
                // ldr	r2, .L0800c6ec
                ctx.R2 = 128U;
                // lsls	r2, r2, #18
                ctx.R2 = (uint)(ctx.R2 << 18);
                // ands	r0, r2
                ctx.R0 = (uint)(ctx.R0 & ctx.R2);
                // beq	.L0800c668
                if (ctx.R0 == 0U)
                {
                    // r2 is 128 << 18 = 0x02000000, so only bit 25 of the loaded word decides.
                    // When the bit is set, the word is overwritten with 2218786820.
                    ctx.Z = true;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    ctx.Z = false;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 1, 1);
                    // ldr	r0, .L0800c6f0
                    ctx.R0 = 2218786820U;
                    // str	r0, [r1, #0]
                    Memory.Write32(ctx.R1, ctx.R0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                // ldr	r1, .L0800c6f4
                ctx.R1 = 67109072U;
                // ldr	r0, [r1, #0]
                ctx.R0 = Loads.Word(ctx.R1, 671098880u);
                // ands	r0, r2
                ctx.R0 = (uint)(ctx.R0 & ctx.R2);
                // beq	.L0800c678
                if (ctx.R0 == 0U)
                {
                    // Same bit-25 test and overwrite, this time for the word at 67109072, reusing
                    // the mask still held in r2.
                    ctx.Z = true;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    ctx.Z = false;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 1, 1);
                    // ldr	r0, .L0800c6f0
                    ctx.R0 = 2218786820U;
                    // str	r0, [r1, #0]
                    Memory.Write32(ctx.R1, ctx.R0);
                }
                // The values below are derived from literals. 128 << 3 = 1024 goes into two
                // halfwords 12 bytes apart. The byte at 67109001 becomes (v & 63) | 64, for
                // example 0xC5 becomes 0x45. r5 + 848 (212 << 2) and r5 + 2432 (152 << 4) are
                // stored at 67109052 and 67109064.
                Scheduler.Cycles += 10 + CPUTiming.ROMFetch(22, 16, 11, 10, 4);
                // ldr	r0, .L0800c6f8
                ctx.R0 = 67109062U;
                // ldr	r2, .L0800c6fc
                ctx.R2 = 128U;
                // ldr	r1, .L0800c700
                ctx.R1 = ctx.R2 << 3;
                // strh	r1, [r0, #0]
                Memory.Write16(ctx.R0, (ushort)ctx.R1);
                // adds	r0, #12
                ctx.R0 = (uint)(ctx.R0 + 12);
                // strh	r1, [r0, #0]
                Memory.Write16(ctx.R0, (ushort)ctx.R1);
                // ldr	r1, .L0800c704
                ctx.R1 = 67108996U;
                // ldr	r0, .L0800c6e0
                ctx.R0 = 143U;
                // strh	r0, [r1, #0]
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                // subs	r1, #2
                ctx.R1 = (uint)(ctx.R1 - 2);
                // ldr	r2, .L0800c708
                ctx.R2 = 43278U;
                // ldr	r0, .L0800c70c
                ctx.R0 = ctx.R2;
                // strh	r0, [r1, #0]
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                // ldr	r2, .L0800c710
                ctx.R2 = 67109001U;
                // ldrb	r1, [r2, #0]
                ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
                // movs	r0, #63	; 0x3f
                ctx.R0 = 63U;
                // ands	r0, r1
                ctx.R0 = (uint)(ctx.R0 & ctx.R1);
                // movs	r1, #64	; 0x40
                ctx.R1 = 64U;
                // orrs	r0, r1
                ctx.R0 = (uint)(ctx.R0 | ctx.R1);
                // strb	r0, [r2, #0]
                Memory.Write8(ctx.R2, (byte)ctx.R0);
                // ldr	r1, .L0800c714
                ctx.R1 = 67109052U;
                // ldr	r2, .L0800c718
                ctx.R2 = 212U;
                // lsls	r2, r2, #2
                ctx.R2 = (uint)(ctx.R2 << 2);
                // adds	r0, r5, r2
                ctx.R0 = (uint)(ctx.R5 + ctx.R2);
                // str	r0, [r1, #0]
                Memory.Write32(ctx.R1, ctx.R0);
                // adds	r1, #4
                ctx.R1 = (uint)(ctx.R1 + 4);
                // ldr	r0, .L0800c71c
                ctx.R0 = 67109024U;
                // str	r0, [r1, #0]
                Memory.Write32(ctx.R1, ctx.R0);
                // adds	r1, #8
                ctx.R1 = (uint)(ctx.R1 + 8);
                // ldr	r2, .L0800c720
                ctx.R2 = 152U;
                // lsls	r2, r2, #4
                ctx.R2 = (uint)(ctx.R2 << 4);
                // adds	r0, r5, r2
                ctx.R0 = (uint)(ctx.R5 + ctx.R2);
                // str	r0, [r1, #0]
                Memory.Write32(ctx.R1, ctx.R0);
                // adds	r1, #4
                ctx.R1 = (uint)(ctx.R1 + 4);
                // ldr	r0, .L0800c724
                ctx.R0 = 67109028U;
                // str	r0, [r1, #0]
                Memory.Write32(ctx.R1, ctx.R0);
                // ldr	r0, .L0800c5e4
                ctx.R0 = 50364400U;
                // str	r5, [r0, #0]
                Memory.Write32(ctx.R0, ctx.R5);
                // str	r3, [sp, #0]
                Memory.Write32(ctx.R13, ctx.R3);
                // ldr	r2, .L0800c728
                ctx.R2 = 83887084U;
                // mov	r0, sp
                ctx.R0 = ctx.R13;
                // add	r1, r5, #0
                {
                    // r0 points at the zero stored at sp, r1 at the area, and r2 holds the control
                    // word. r3 is still 0 from the first store, which is why it supplies that
                    // zero.
                    uint _rn = ctx.R5;
                    uint _op2 = 0u;
                    uint _result = (uint)(_rn + _op2);
                    ctx.N = (int)_result < 0;
                    ctx.Z = _result == 0;
                    ctx.C = _result < _rn;
                    ctx.V = (int)((_rn ^ _result) & (_op2 ^ _result)) < 0;
                    ctx.R1 = _result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl	CpuSet
                ctx.R14 = 0x080AF3A8 + 1u;
                Funcs.CpuSet(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080AF3A8)) return;
                // These fields are written after CpuSet so the fill does not overwrite them.
                // MPlayExtender later replaces offsets 40, 44 and 48 with its own odd (Thumb)
                // handler addresses.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 5, 2, 8, 0);
                // movs	r0, #8
                ctx.R0 = 8U;
                // strb	r0, [r5, #6]
                Memory.Write8((uint)(ctx.R5 + 6U), (byte)ctx.R0);
                // movs	r0, #15
                ctx.R0 = 15U;
                // strb	r0, [r5, #7]
                Memory.Write8((uint)(ctx.R5 + 7U), (byte)ctx.R0);
                // ldr	r0, .L0800c72c
                ctx.R0 = 134933489U;
                // str	r0, [r5, #56]	; 0x38
                Memory.Write32((uint)(ctx.R5 + 56U), ctx.R0);
                // ldr	r0, .L0800c730
                ctx.R0 = 134939669U;
                // str	r0, [r5, #40]	; 0x28
                Memory.Write32((uint)(ctx.R5 + 40U), ctx.R0);
                // str	r0, [r5, #44]	; 0x2c
                Memory.Write32((uint)(ctx.R5 + 44U), ctx.R0);
                // str	r0, [r5, #48]	; 0x30
                Memory.Write32((uint)(ctx.R5 + 48U), ctx.R0);
                // str	r0, [r5, #60]	; 0x3c
                Memory.Write32((uint)(ctx.R5 + 60U), ctx.R0);
                // ldr	r4, .L0800c5ec
                ctx.R4 = 33795712U;
                // add	r0, r4, #0
                {
                    // r4 keeps the table base across the call because r4 is saved in the prologue.
                    // The base is then stored in the area at offset 52.
                    uint _rn = ctx.R4;
                    uint _op2 = 0u;
                    uint _result = (uint)(_rn + _op2);
                    ctx.N = (int)_result < 0;
                    ctx.Z = _result == 0;
                    ctx.C = _result < _rn;
                    ctx.V = (int)((_rn ^ _result) & (_op2 ^ _result)) < 0;
                    ctx.R0 = _result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl	MPlayJumpTableCopy
                ctx.R14 = 0x080AF3C6 + 1u;
                Funcs.MPlayJumpTableCopy(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080AF3C6)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                // str	r4, [r5, #52]	; 0x34
                Memory.Write32((uint)(ctx.R5 + 52U), ctx.R4);
                // movs	r0, #128	; 0x80
                ctx.R0 = 128U;
                // lsls	r0, r0, #11
                {
                    // 128 << 11 = 262144 is the argument to SampleFreqSet. C takes the last bit
                    // shifted out, bit 21 of the original r0, which is 0 for 128.
                    uint _result = (uint)(ctx.R0 << 11);
                    ctx.N = (int)_result < 0;
                    ctx.Z = _result == 0;
                    ctx.C = (ctx.R0 & 0x200000u) != 0;
                    ctx.R0 = _result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl	SampleFreqSet
                ctx.R14 = 0x080AF3D0 + 1u;
                Funcs.SampleFreqSet(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080AF3D0)) return;
                // The stamp is stored last, after all calls return, so the area is marked ready
                // only when it is complete.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 2);
                // ldr	r0, .L0800c718
                ctx.R0 = 1752395091U;
                // str	r0, [r5, #0]
                Memory.Write32(ctx.R5, ctx.R0);
                // add	sp, #4
                ctx.R13 += 4;
                // pop	{r4, r5}
                {
                    uint sp_111_d = ctx.R13;
                    ctx.R4 = Memory.Read32(sp_111_d + 0U, 1191200512u);
                    ctx.R5 = Memory.Read32(sp_111_d + 4U, 1191200512u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_111_d, 2);
                }
                ctx.R13 += 2 * 4;
                // pop	{r0}
                ctx.R0 = Memory.Read32(ctx.R13, 12845252u);
                ctx.R13 += 4;
                // bx	r0
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != returnAddress)
                {
                    // The rejected range (0x080AF326 up to 0x080AF41C) is this routine's own body.
                    if ((target & ~1u) - 0x080AF326u < 246u)
                        throw Recomp.JumpError("SoundInit", 0x080AF3DAu, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
