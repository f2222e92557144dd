/*
 * Runs three Thumb routines of a trade-items menu against a recompiled CPU context, charging
 * cycles as it goes. UpdateTradeItemsMenu reads a state word through the pointer stored at
 * 0x0203b358. For values 0 to 18 it jumps through a ROM word table to one handler call, then
 * leaves 0 in R0, or 3 for one table target. TradeItem_MainMenu and sub_8036590 each pass the
 * address of a 4-byte stack slot to sub_80144A4, and when it returns zero they choose a value for
 * SetTradeItemMenu; TradeItem_MainMenu also writes two fields of the block behind the same
 * pointer. All three share one frame shape: push LR and service scheduler events on entry, then
 * pop the saved return address and either return to the C# caller or hand off through
 * Recomp.IndirectJump.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using System.Runtime.Intrinsics.X86;
using LibRecomp;
using System;
using System.Numerics;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Dispatches on the state word. A value above 18 skips straight to the shared tail
            /// that sets R0 to 0. Otherwise the table word at 0x08036468 + index*4 is matched
            /// against the case addresses below. Every case except 0x08036520 runs one handler and
            /// then reaches the same tail, while 0x08036520 leaves 3 in R0.
            /// </summary>
            public static void UpdateTradeItemsMenu(RecompContext ctx) {
                // sa is the entry return address with the Thumb bit cleared. The epilogue compares
                // the popped return address against it to decide whether a plain C# return is
                // enough.
                uint sa = ctx.R14 & ~1u;
                // push {lr}
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 1, 3, 0);
                // Events are serviced once on entry, after the prologue's cycles are charged, so
                // that time counts toward reaching NextEvent.
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // push {lr} stores LR at SP-4 and then lowers SP by 4. The pop in the epilogue
                // reads back this same slot.
                uint sb = ctx.R13;
                Memory.Write32(sb - 0x4u, ctx.R14);
                ctx.R13 = sb - 4u;
                // ldr r0, =0x0203b358
                ctx.R0 = 0x0203b358u;
                // ldr r0, [r0]
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 0x28122812u);
                // ldr r0, [r0]
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 0xd867d867u);
                // cmp r0, #0x12
                {
                    // This compare sets only Z, C and V, which is all the unsigned bhi below
                    // reads. N keeps whatever value it had before.
                    uint sc = ctx.R0;
                    uint sd = 0x12u;
                    uint se = sc - sd;
                    ctx.Z = se == 0; ctx.C = sc >= sd;
                    // V is the signed overflow of sc - sd: it is set when the operands differ in
                    // sign and the result's sign differs from sc. For example, 0x80000000 - 0x12 =
                    // 0x7FFFFFEE sets V.
                    ctx.V = (int)(((sc ^ sd) & (sc ^ se)) & 0x80000000) != 0;
                }
                // Tells the shared tail at .L08036524 whether to overwrite R0 with 0. Only the
                // 0x08036520 case clears it, so that case's 3 survives to the caller.
                bool clearResult = true;
                // bhi .L08036524
                if (ctx.C && !ctx.Z) {
                    // bhi is taken when C is set and Z is clear, meaning the state is above 18
                    // unsigned. For example, 19 gives C=1 and Z=0. A word such as 0xFFFFFFFF is
                    // also huge as unsigned and lands here, skipping the table.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Table path for indexes 0 to 18. For example, index 5 shifts to 20, so the
                    // entry is read from 0x08036468 + 20 = 0x0803647C.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    // lsls r0, r0, #2
                    ctx.R0 = ctx.R0 << 2;
                    // ldr r1, =.L08036468
                    ctx.R1 = 0x08036468u;
                    // adds r0, r0, r1
                    { uint sf=ctx.R0, sg=ctx.R1, sh=sf+sg; ctx.N=(int)sh<0; ctx.Z=sh==0; ctx.C=sh<sf; ctx.V=(int)(((sf^sh)&(sg^sh))&0x80000000)!=0; ctx.R0=sh; }
                    // ldr r0, [r0]
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 0u);
                    // mov pc, r0
                    uint si = ctx.R0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // The loaded target, with bit 0 cleared, must equal one of the nineteen case
                    // addresses. Any other word in the table throws SwitchError, tagged with this
                    // name and the address given.
                    switch (si & ~1u) {
                        case 0x080364b4u:
        // bl TradeItem_MainMenu
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // As bl would, R14 holds the return address with bit 0 set for Thumb
                        // state. The same address without bit 0 is the resume point checked after
                        // the call.
                        ctx.R14 = 0x080364b9u;
                        Funcs.TradeItem_MainMenu(ctx);
                        // If the callee began an unwind and this frame cannot resume after the bl,
                        // the method returns at once. The tail never runs, and R13 still points at
                        // the saved LR.
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080364b8u)) return;
        // b .L08036524
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // break leaves clearResult true, so R0 becomes 0 after the handler. Every
                        // handler case below follows this same call, resume-check and break shape.
                        break;
                        case 0x080364bau:
        // bl sub_8036590
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080364bfu;
                        Funcs.sub_8036590(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080364beu)) return;
        // b .L08036524
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                        case 0x080364c0u:
        // bl sub_80365AC
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080364c5u;
                        Funcs.sub_80365AC(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080364c4u)) return;
        // b .L08036524
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                        case 0x080364c6u:
        // bl sub_8036674
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080364cbu;
                        Funcs.sub_8036674(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080364cau)) return;
        // b .L08036524
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                        case 0x080364ccu:
        // bl sub_8036728
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080364d1u;
                        Funcs.sub_8036728(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080364d0u)) return;
        // b .L08036524
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                        case 0x080364d2u:
        // bl sub_8036788
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080364d7u;
                        Funcs.sub_8036788(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080364d6u)) return;
        // b .L08036524
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                        case 0x080364d8u:
        // bl TradeItem_SendItemConfirm
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080364ddu;
                        Funcs.TradeItem_SendItemConfirm(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080364dcu)) return;
        // b .L08036524
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                        case 0x080364deu:
        // bl sub_803689C
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080364e3u;
                        Funcs.sub_803689C(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080364e2u)) return;
        // b .L08036524
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                        case 0x080364e4u:
        // bl sub_80368D4
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080364e9u;
                        Funcs.sub_80368D4(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080364e8u)) return;
        // b .L08036524
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                        case 0x080364eau:
        // bl sub_8036A7C
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080364efu;
                        Funcs.sub_8036A7C(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080364eeu)) return;
        // b .L08036524
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                        case 0x080364f0u:
        // bl sub_8036934
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080364f5u;
                        Funcs.sub_8036934(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080364f4u)) return;
        // b .L08036524
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                        case 0x080364f6u:
        // bl sub_8036950
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080364fbu;
                        Funcs.sub_8036950(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080364fau)) return;
        // b .L08036524
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                        case 0x080364fcu:
        // bl sub_8036AA4
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08036501u;
                        Funcs.sub_8036AA4(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08036500u)) return;
        // b .L08036524
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                        case 0x08036502u:
        // bl sub_80369FC
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08036507u;
                        Funcs.sub_80369FC(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08036506u)) return;
        // b .L08036524
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                        case 0x08036508u:
        // bl sub_8036A34
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0803650du;
                        Funcs.sub_8036A34(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803650cu)) return;
        // b .L08036524
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                        case 0x0803650eu:
        // bl sub_8036A54
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08036513u;
                        Funcs.sub_8036A54(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08036512u)) return;
        // b .L08036524
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                        case 0x08036514u:
        // bl sub_8036A18
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08036519u;
                        Funcs.sub_8036A18(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08036518u)) return;
        // b .L08036524
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                        case 0x0803651au:
        // bl WriteandExitTradeItemsMenu
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0803651fu;
                        Funcs.WriteandExitTradeItemsMenu(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803651eu)) return;
        // b .L08036524
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                        case 0x08036520u:
        // movs r0, #3
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            // movs updates only N and Z. C and V keep the values from the earlier
                            // compare.
                            uint sj = 3u;
                            ctx.N = (int)sj < 0; ctx.Z = sj == 0;
                            ctx.R0 = sj;
                        }
        // b .L08036526
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // Skipping the tail is what lets this case return 3 instead of 0.
                        clearResult = false;
                        break;
                        default:
                        // Reached only for a table word that is not one of the listed addresses.
                        // The unsigned bound check above keeps the index itself within 0 to 18.
                        throw Recomp.SwitchError("UpdateTradeItemsMenu", 0x0803645cu, si);
                    }
                }
                // Runs after every handler case and after an out-of-range state. Its movs leaves N
                // clear and Z set.
                if (clearResult) {
                    // .L08036524:
                    // movs r0, #0
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    uint sk = 0u;
                    ctx.N = (int)sk < 0; ctx.Z = sk == 0;
                    ctx.R0 = sk;
                }
                // .L08036526:
                // pop {r1}
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                // pop {r1} reads the LR saved in the prologue and raises SP by 4. The return
                // address goes into R1, so the result in R0 is kept.
                uint sl = ctx.R13;
                uint sm = sl;
                ctx.R1 = Memory.Read32(sm, 0x0u);
                ctx.R13 = sl + 4u;
                uint sn = ctx.R1;
                // bx r1
                Scheduler.Cycles += CPUTiming.JumpCycles(sn, (sn & 1u) != 0u);
                // When the popped address equals the entry LR, falling out of the method returns
                // to the C# caller, which continues at that address.
                if ((sn & ~1u) != sa) {
                    // A target inside this routine's own range 0x0803644a to 0x0803644a+223 throws
                    // JumpError. Addresses below the start wrap to large unsigned values and fail
                    // the < 224 test, so they go to IndirectJump instead.
                    if ((sn & ~1u) - 0x0803644au < 224u) throw Recomp.JumpError("UpdateTradeItemsMenu", 0x08036528u, sn);
                    // Any other address is handed to IndirectJump, and this method then returns
                    // without doing anything more.
                    Recomp.IndirectJump(ctx, sn);
                    return;
                }
            }

            /// <summary>
            /// Calls sub_80144A4 with the address of a 4-byte stack slot, and returns early if the
            /// call's result is nonzero. Otherwise it reads the slot. A value of 1 stores 0 at +8
            /// and 1 at +0x10 of the block at [0x0203b358], then calls SetTradeItemMenu(1). A value
            /// of 2 stores 1 at +8 and 2 at +0x10, then calls SetTradeItemMenu(7). A value of 0 or
            /// 7 calls SetTradeItemMenu(0x12). Any other value does nothing.
            /// </summary>
            public static void TradeItem_MainMenu(RecompContext ctx) {
                // Entry LR without the Thumb bit, compared in the epilogue exactly as in
                // UpdateTradeItemsMenu.
                uint sa = ctx.R14 & ~1u;
                // push {lr}
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // push {lr}, followed by sub sp, #4, which reserves the word slot that the callee
                // receives a pointer to.
                uint so = ctx.R13;
                Memory.Write32(so - 0x4u, ctx.R14);
                ctx.R13 = so - 4u;
                // sub sp, #4
                ctx.R13 = ctx.R13 - 4u;
                // mov r0, sp
                ctx.R0 = ctx.R13;
                // bl sub_80144A4
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08036537u;
                // R0 holds SP after the 4-byte reservation, so sub_80144A4 gets the address of the
                // slot that is read back below.
                Funcs.sub_80144A4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08036536u)) return;
                // mov r1, r0
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The result is kept in R1. On the zero path it is 0, and the target-1 branch
                // stores it at offset 8.
                ctx.R1 = ctx.R0;
                // cmp r1, #0
                {
                    uint sp = ctx.R1;
                    uint sq = 0u;
                    uint sr = sp - sq;
                    ctx.N = (int)sr < 0; ctx.Z = sr == 0; ctx.C = sp >= sq;
                    ctx.V = (int)(((sp ^ sq) & (sp ^ sr)) & 0x80000000) != 0;
                }
                // bne .L0803658A
                if (!ctx.Z) {
                    // A nonzero result skips every branch, so no field is written and
                    // SetTradeItemMenu is not called.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // ldr r2, [sp]
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // Reads the word at the reserved slot, at the address that was passed to
                    // sub_80144A4.
                    ctx.R2 = LibRecomp.Loads.Word(ctx.R13, 0xd009d009u);
                    // cmp r2, #1
                    {
                        uint ss = ctx.R2;
                        uint st = 1u;
                        uint su = ss - st;
                        ctx.Z = su == 0; ctx.C = ss >= st;
                        ctx.V = (int)(((ss ^ st) & (ss ^ su)) & 0x80000000) != 0;
                    }
                    // 0 = .L0803658A, 1 = .L08036556, 2 = .L08036566, 3 = .L08036584
                    int target;
                    // beq .L08036556
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // A slot value of 1 selects the branch that stores fields and calls
                        // SetTradeItemMenu(1).
                        target = 1;
                    } else {
                        // cmp r2, #1
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            // This second cmp r2, #1 recomputes N, Z and V but leaves C from the
                            // first compare; the bgt below does not read C.
                            uint sv = ctx.R2;
                            uint sw = 1u;
                            uint sx = sv - sw;
                            ctx.N = (int)sx < 0; ctx.Z = sx == 0;
                            ctx.V = (int)(((sv ^ sw) & (sv ^ sx)) & 0x80000000) != 0;
                        }
                        // bgt .L0803654C
                        if (!ctx.Z && ctx.N == ctx.V) {
                            // bgt takes the signed greater-than path: Z clear and N equal to V.
                            // For example, r2 = 0xFFFFFFFF gives 0xFFFFFFFE with N=1 and V=0, so
                            // -1 goes to the cmp r2, #0 branch instead.
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // .L0803654C:
                            // cmp r2, #2
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            {
                                uint tb = ctx.R2;
                                uint tc = 2u;
                                uint td = tb - tc;
                                ctx.Z = td == 0; ctx.C = tb >= tc;
                                ctx.V = (int)(((tb ^ tc) & (tb ^ td)) & 0x80000000) != 0;
                            }
                            // beq .L08036566
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                // A slot value of 2 selects the branch that calls
                                // SetTradeItemMenu(7).
                                target = 2;
                            } else {
                                // cmp r2, #7
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                {
                                    uint te = ctx.R2;
                                    uint tf = 7u;
                                    uint tg = te - tf;
                                    ctx.N = (int)tg < 0; ctx.Z = tg == 0; ctx.C = te >= tf;
                                    ctx.V = (int)(((te ^ tf) & (te ^ tg)) & 0x80000000) != 0;
                                }
                                // beq .L08036584
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    // A slot value of 7 shares target 3 with a slot value of 0.
                                    target = 3;
                                } else {
                                    // b .L0803658A
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    // Values above 2 other than 7 leave everything unchanged and
                                    // go straight to the epilogue.
                                    target = 0;
                                }
                            }
                        } else {
                            // cmp r2, #0
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            {
                                // Only values below 1 as signed reach here, so 0 is the one match
                                // and negative values fall to target 0.
                                uint sy = ctx.R2;
                                uint sz = 0u;
                                uint ta = sy - sz;
                                ctx.N = (int)ta < 0; ctx.Z = ta == 0; ctx.C = sy >= sz;
                                ctx.V = (int)(((sy ^ sz) & (sy ^ ta)) & 0x80000000) != 0;
                            }
                            // beq .L08036584
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                target = 3;
                            } else {
                                // b .L0803658A
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                // Negative slot values do nothing.
                                target = 0;
                            }
                        }
                    }
                    if (target == 1) {
                        // .L08036556:
                        // ldr r0, =0x0203b358
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 3, 1);
                        // This is the same pointer whose pointed-to word UpdateTradeItemsMenu
                        // reads as its state. Here the writes go to offsets 8 and 0x10 of that
                        // block.
                        ctx.R0 = 0x0203b358u;
                        // ldr r0, [r0]
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 0x61026102u);
                        // str r1, [r0, #8]
                        Memory.Write32(ctx.R0 + 0x8u, ctx.R1);
                        // str r2, [r0, #0x10]
                        Memory.Write32(ctx.R0 + 0x10u, ctx.R2);
                        // movs r0, #1
                        {
                            // The argument for SetTradeItemMenu travels in R0. The stores above
                            // used R0 as the base pointer, so it is loaded only after them.
                            uint tj = 1u;
                            ctx.N = (int)tj < 0; ctx.Z = tj == 0;
                            ctx.R0 = tj;
                        }
                        // bl SetTradeItemMenu
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08036565u;
                        Funcs.SetTradeItemMenu(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08036564u)) return;
                        // b .L0803658A
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else if (target == 2) {
                        // .L08036566:
                        // ldr r0, =0x0203b358
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 2, 1);
                        // In this branch the pointer goes into R1, because R0 is needed to hold
                        // the constant 1 stored at offset 8. The slot value 2 is stored at offset
                        // 0x10.
                        ctx.R0 = 0x0203b358u;
                        // ldr r1, [r0]
                        ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 0x60886088u);
                        // movs r0, #1
                        ctx.R0 = 1u;
                        // str r0, [r1, #8]
                        Memory.Write32(ctx.R1 + 0x8u, ctx.R0);
                        // str r2, [r1, #0x10]
                        Memory.Write32(ctx.R1 + 0x10u, ctx.R2);
                        // movs r0, #7
                        {
                            // Argument 7 for SetTradeItemMenu.
                            uint tk = 7u;
                            ctx.N = (int)tk < 0; ctx.Z = tk == 0;
                            ctx.R0 = tk;
                        }
                        // bl SetTradeItemMenu
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0803657du;
                        Funcs.SetTradeItemMenu(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803657cu)) return;
                        // b .L0803658A
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else if (target == 3) {
                        // .L08036584:
                        // movs r0, #0x12
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            // 0x12 is 18, the largest index UpdateTradeItemsMenu's dispatch
                            // accepts before its out-of-range path.
                            uint tl = 0x12u;
                            ctx.N = (int)tl < 0; ctx.Z = tl == 0;
                            ctx.R0 = tl;
                        }
                        // bl SetTradeItemMenu
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0803658bu;
                        Funcs.SetTradeItemMenu(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803658au)) return;
                    }
                }
                // .L0803658A:
                // add sp, #4
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Releases the 4-byte slot so that SP points at the saved LR again.
                ctx.R13 = ctx.R13 + 4u;
                // pop {r0}
                uint tp = ctx.R13;
                uint tq = tp;
                // pop {r0} loads the return address into R0, replacing any earlier value. When
                // UpdateTradeItemsMenu is the caller, its tail then overwrites R0 with 0.
                ctx.R0 = Memory.Read32(tq, 0xb500b500u);
                ctx.R13 = tp + 4u;
                // bx r0
                uint tr = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(tr, (tr & 1u) != 0u);
                // The return is handled as in UpdateTradeItemsMenu: a match with sa returns
                // normally. Otherwise a target in 0x0803652e to 0x0803652e+97 throws JumpError,
                // and any other address goes to IndirectJump.
                if ((tr & ~1u) != sa) {
                    if ((tr & ~1u) - 0x0803652eu < 98u) throw Recomp.JumpError("TradeItem_MainMenu", 0x0803658eu, tr);
                    Recomp.IndirectJump(ctx, tr);
                    return;
                }
            }

            /// <summary>
            /// Calls sub_80144A4 with the address of a 4-byte stack slot, and only when it returns
            /// 0 calls SetTradeItemMenu(2). The slot's contents are never read here.
            /// </summary>
            public static void sub_8036590(RecompContext ctx) {
                uint sa = ctx.R14 & ~1u;
                // push {lr}
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                // Events are serviced on entry after the prologue cycles, as in the other two
                // routines.
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // push {lr} and then sub sp, #4, giving the same frame layout as
                // TradeItem_MainMenu.
                uint ts = ctx.R13;
                Memory.Write32(ts - 0x4u, ctx.R14);
                ctx.R13 = ts - 4u;
                // sub sp, #4
                ctx.R13 = ctx.R13 - 4u;
                // mov r0, sp
                ctx.R0 = ctx.R13;
                // bl sub_80144A4
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803659bu;
                // R0 points at the reserved slot when sub_80144A4 runs.
                Funcs.sub_80144A4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803659au)) return;
                // cmp r0, #0
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint tt = ctx.R0;
                    uint tu = 0u;
                    uint tv = tt - tu;
                    ctx.N = (int)tv < 0; ctx.Z = tv == 0; ctx.C = tt >= tu;
                    ctx.V = (int)(((tt ^ tu) & (tt ^ tv)) & 0x80000000) != 0;
                }
                // bne .L080365A4
                if (!ctx.Z) {
                    // A nonzero result goes straight to the epilogue without calling
                    // SetTradeItemMenu.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // movs r0, #2
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        // Argument 2 for SetTradeItemMenu.
                        uint tw = 2u;
                        ctx.N = (int)tw < 0; ctx.Z = tw == 0;
                        ctx.R0 = tw;
                    }
                    // bl SetTradeItemMenu
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080365a5u;
                    Funcs.SetTradeItemMenu(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080365a4u)) return;
                }
                // .L080365A4:
                // add sp, #4
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Frees the slot before popping the saved LR.
                ctx.R13 = ctx.R13 + 4u;
                // pop {r0}
                uint tx = ctx.R13;
                uint ty = tx;
                // The return address is popped into R0, so this routine does not return its call
                // result in R0.
                ctx.R0 = Memory.Read32(ty, 0x0u);
                ctx.R13 = tx + 4u;
                // bx r0
                uint tz = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(tz, (tz & 1u) != 0u);
                // A target other than the entry LR that falls in 0x08036592 to 0x08036592+23
                // throws JumpError. Any other address goes to IndirectJump.
                if ((tz & ~1u) != sa) {
                    if ((tz & ~1u) - 0x08036592u < 24u) throw Recomp.JumpError("sub_8036590", 0x080365a8u, tz);
                    Recomp.IndirectJump(ctx, tz);
                    return;
                }
            }
        }
    }
}
