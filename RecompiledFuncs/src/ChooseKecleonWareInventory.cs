/*
 * Three routines operate on an emulated ARM register context. ChooseKecleonWareInventory runs
 * InitKecleonWareItem for indices 0–3. It then draws four items from a table word chosen by its
 * byte argument and passes each to AddKecleonWareItem before calling SortKecleonWareInventory.
 * AddKecleonWareItem stores one packed item into the first free of four 4-byte slots at offset 592
 * of the block whose address is held at 33797216. SaveTeamInventory streams that block, including
 * those slots, through a bit writer kept in a 16-byte stack frame. Arguments and results travel in
 * R0–R3, while R4–R7 carry loop state across calls and are saved at entry and restored at exit.
 */
#pragma warning disable CS0219, CS0162
using System;
using System.Buffers.Binary;
using System.Numerics;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void ChooseKecleonWareInventory(RecompContext ctx) {
        // The return address with its low bit cleared. The epilogue compares the popped target
        // against it to decide whether a real indirect jump is needed.
        uint __savedLR = ctx.R14 & ~1u;
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 2, 4, 1);
        // HandleEvents runs only once the accumulated cycle count reaches NextEvent. Events are
        // therefore checked at entry and at loop heads, not after every instruction.
        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
        {
            // Emulates push {r4-r7,lr}. Five words go below SP in ascending register order, so R4
            // lands lowest. SequentialSaving refunds cycles for the burst of sequential writes.
            uint __sp = ctx.R13, __a = __sp - 20;
            Memory.Write32(__a + 0, ctx.R4);
            Memory.Write32(__a + 4, ctx.R5);
            Memory.Write32(__a + 8, ctx.R6);
            Memory.Write32(__a + 12, ctx.R7);
            Memory.Write32(__a + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__a, 5);
            ctx.R13 = __sp - 20;
        }
        // push {r4-r7,lr}
        ctx.R13 -= 16;
        // sub sp,#16
        ctx.R0 <<= 24;
        // The left-then-right shift by 24 keeps only the argument's low byte. For example, 0x1234
        // becomes 0x34. This byte later picks one of the table words.
        ctx.R4 = ctx.R0 >> 24;
        // lsr r4,r0,#24
        ctx.R1 = ctx.R13;
        // mov r1,sp
        ctx.R0 = 135305208;
        // ldr r0,=#135305208
        {
            // Copies 16 bytes from the table at 135305208 into the frame at SP. Three words move
            // through the load/store-multiple pair, then a fourth is copied singly. Both base
            // registers advance by 12, as the writeback form requires.
            uint __addr = ctx.R0;
            uint __base = __addr;
            ctx.R2 = Memory.Read32(__base + 0, 1744857088);
            ctx.R3 = Memory.Read32(__base + 4, 1744857088);
            ctx.R5 = Memory.Read32(__base + 8, 1744857088);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__base, 3);
        }
        // ldm r0!,<r2,r3,r5>
        ctx.R0 = ctx.R0 + 12;
        {
            uint __addr = ctx.R1;
            uint __base = __addr;
            Memory.Write32(__base + 0, ctx.R2);
            Memory.Write32(__base + 4, ctx.R3);
            Memory.Write32(__base + 8, ctx.R5);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__base, 3);
        }
        ctx.R1 = ctx.R1 + 12;
        // stm r1!,<r2,r3,r5>
        ctx.R0 = Loads.Word(ctx.R0, 620766464);
        // The fourth word: R0 and R1 already sit 12 bytes past the table start and past SP,
        // respectively.
        Memory.Write32(ctx.R1 + 0, ctx.R0);
        // ldr r0,[r0]
        // str r0,[r1]
        ctx.R5 = 0;
        // movs r5,#0
        L0:
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
        // Loop L0 passes the counter in R5 as a byte argument to InitKecleonWareItem. The flags
        // mirror the shift, but nothing reads them before the call.
        ctx.R0 = ctx.R5 << 24;
        uint ___local61 = ctx.R0 >> 24;
        // lsr r0,r5,#24
        ctx.N = (int)___local61 < 0;
        ctx.Z = ___local61 == 0;
        ctx.C = (ctx.R0 & 0x800000) != 0;
        ctx.R0 = ___local61;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // The emulated link register holds the return point with its low bit set. TryResumeAt
        // receives the same address with that bit cleared, so 134814675 becomes 134814674.
        ctx.R14 = 134814675;
        Funcs.InitKecleonWareItem(ctx);
        // If an unwind is in progress and execution cannot resume at this return point, the
        // routine leaves at once without running its epilogue.
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134814674)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        ctx.R5 = ctx.R5 + 1;
        uint ___local62 = ctx.R5;
        uint ___local63 = 3;
        // The loop only falls out when R5 > 3 as a signed value. InitKecleonWareItem therefore
        // runs for 0, 1, 2 and 3, four calls in all.
        uint ___local64 = ___local62 - ___local63;
        ctx.N = (int)___local64 < 0;
        ctx.Z = ___local64 == 0;
        ctx.V = (((___local62 ^ ___local63) & (___local62 ^ ___local64)) >> 31) != 0;
        // cmp r5,#3
        if (!ctx.Z && ctx.N == ctx.V) {
        }
        else { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L0; }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
        // R7 is the byte argument × 4, the offset of one of the four table words copied to SP. For
        // example, argument 2 selects the word at SP+8. Only arguments 0–3 stay inside the copied
        // 16 bytes.
        ctx.R7 = ctx.R4 << 2;
        // lsl r7,r4,#2
        ctx.R6 = 9999;
        // ldr r6,=#9999
        ctx.R5 = 3;
        // movs r5,#3
        L3:
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
        // Each pass calls RandInt twice with 9999 in R0. R6 keeps 9999 across the calls because
        // callees preserve R4–R7 but not R0–R3.
        uint ___local65 = ctx.R6;
        uint ___local66 = 0;
        uint ___local67 = ___local65 + ___local66;
        ctx.N = (int)___local67 < 0;
        ctx.Z = ___local67 == 0;
        ctx.C = ___local67 < ___local65;
        ctx.V = (((___local65 ^ ___local67) & (___local66 ^ ___local67)) >> 31) != 0;
        ctx.R0 = ___local67;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134814693;
        Funcs.RandInt(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134814692)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        // The first draw is parked in R4 so that the second RandInt call cannot overwrite it.
        ctx.R4 = ctx.R0;
        uint ___local68 = ctx.R6;
        uint ___local69 = 0;
        uint ___local70 = ___local68 + ___local69;
        ctx.N = (int)___local70 < 0;
        ctx.Z = ___local70 == 0;
        ctx.C = ___local70 < ___local68;
        ctx.V = (((___local68 ^ ___local70) & (___local69 ^ ___local70)) >> 31) != 0;
        ctx.R0 = ___local70;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134814701;
        Funcs.RandInt(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134814700)) return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
        // Sets up GetRandomItemForSet: R0 is the table word chosen by the argument, R1 the first
        // draw and R2 the second draw.
        ctx.R2 = ctx.R0;
        ctx.R1 = ctx.R13;
        ctx.R0 = ctx.R1 + ctx.R7;
        ctx.R0 = Loads.Word(ctx.R0, 4026593280);
        uint ___local71 = ctx.R4;
        uint ___local72 = 0;
        uint ___local73 = ___local71 + ___local72;
        ctx.N = (int)___local73 < 0;
        ctx.Z = ___local73 == 0;
        ctx.C = ___local73 < ___local71;
        ctx.V = (((___local71 ^ ___local73) & (___local72 ^ ___local73)) >> 31) != 0;
        ctx.R1 = ___local73;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134814715;
        Funcs.GetRandomItemForSet(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134814714)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        // The chosen item is cut to its low byte before going to AddKecleonWareItem. Its 0/1
        // return value is not checked here.
        ctx.R0 = ctx.R0 << 24;
        uint ___local74 = ctx.R0 >> 24;
        ctx.N = (int)___local74 < 0;
        ctx.Z = ___local74 == 0;
        ctx.C = (ctx.R0 & 0x800000) != 0;
        ctx.R0 = ___local74;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134814723;
        Funcs.AddKecleonWareItem(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134814722)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // The countdown starts at 3 and the loop continues while R5 ≥ 0 (N equals V). Passes run
        // with R5 = 3, 2, 1 and 0, so four additions are attempted whatever each one returns.
        ctx.R5 = ctx.R5 - 1;
        uint ___local75 = ctx.R5;
        uint ___local76 = 0;
        uint ___local77 = ___local75 - ___local76;
        ctx.N = (int)___local77 < 0;
        ctx.Z = ___local77 == 0;
        ctx.C = ___local75 >= ___local76;
        ctx.V = (((___local75 ^ ___local76) & (___local75 ^ ___local77)) >> 31) != 0;
        // subs r5,#1
        if (ctx.N != ctx.V) {
        }
        else { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L3; }
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134814733;
        // Runs once, after all four additions.
        Funcs.SortKecleonWareInventory(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134814732)) return;
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
        // Releases the 16-byte table copy before R4–R7 are reloaded from the saved words.
        ctx.R13 = ctx.R13 + 16;
        {
            uint __addr = ctx.R13;
            uint __base = __addr;
            ctx.R4 = Memory.Read32(__base + 0, 1191200512);
            ctx.R5 = Memory.Read32(__base + 4, 1191200512);
            ctx.R6 = Memory.Read32(__base + 8, 1191200512);
            ctx.R7 = Memory.Read32(__base + 12, 1191200512);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__base, 4);
        }
        // pop {r4-r7}
        ctx.R13 = ctx.R13 + 16;
        {
            uint __addr = ctx.R13;
            // Pops the saved LR into R0. If the target differs from the entry LR, a target in
            // [134814646, 134814748) raises JumpError and any other goes through IndirectJump. The
            // unsigned subtraction makes lower addresses wrap to huge values, so one compare
            // checks both bounds.
            ctx.R0 = Memory.Read32(__addr, 2549651448);
            ctx.R13 = __addr + 4;
            uint __addr2 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(__addr2, (__addr2 & 1u) != 0);
            if ((__addr2 & ~1u) != __savedLR) { if ((__addr2 & ~1u) - 134814646u < 102u) { throw Recomp.JumpError(@"ChooseKecleonWareInventory", 134814738, __addr2); } Recomp.IndirectJump(ctx, __addr2); }
        }
        // pop {r0}
            }
            /// <summary>
            /// Packs the item byte in R0 via InitBulkItem into a 4-byte stack slot. It copies that
            /// slot into the first of four block slots (offsets 592–607) whose first byte is zero.
            /// R0 returns 0 when the item was stored and 1 when all four slots were occupied.
            /// </summary>
            public static void AddKecleonWareItem(RecompContext ctx) {
        uint __savedLR = ctx.R14 & ~1u;
        Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
        {
            uint __sp = ctx.R13, __a = __sp - 12;
            Memory.Write32(__a + 0, ctx.R4);
            Memory.Write32(__a + 4, ctx.R5);
            Memory.Write32(__a + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__a, 3);
            ctx.R13 = __sp - 12;
        }
        // push {r4-r5,lr}
        ctx.R13 -= 4;
        // sub sp,#4
        uint ___local78 = ctx.R0;
        uint ___local79 = 0;
        // The "adds r1,r0,#0" copies R0 into R1. Adding zero can never overflow, so V always ends
        // up clear.
        uint ___local80 = ___local78 + ___local79;
        ctx.V = (((___local78 ^ ___local80) & (___local79 ^ ___local80)) >> 31) != 0;
        ctx.R1 = ___local80;
        // adds r1,r0,#0
        ctx.R1 = ctx.R1 << 24;
        // lsl r1,r1,#24
        uint ___local81 = ctx.R1 >> 24;
        // R1 keeps only the item byte. R0 points at the 4-byte stack slot that InitBulkItem fills
        // from it.
        ctx.N = (int)___local81 < 0;
        ctx.Z = ___local81 == 0;
        ctx.C = (ctx.R1 & 0x800000) != 0;
        ctx.R1 = ___local81;
        ctx.R0 = ctx.R13;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134814765;
        Funcs.InitBulkItem(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134814764)) return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
        // R3 counts slots 0–3, and R4 = 148 << 2 = 592 is the offset of the first slot.
        ctx.R3 = 0;
        // movs r3,#0
        ctx.R5 = 33797216;
        // ldr r5,=#33797216
        ctx.R4 = 148;
        // movs r4,#148
        ctx.R4 = ctx.R4 << 2;
        // lsl r4,r4,#2
        L_13:
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
        // The block address is reloaded through 33797216 on every pass. The slot address is block
        // + 4×R3 + 592; for example, R3 = 2 reads block + 600. A zero first byte marks the slot as
        // empty.
        ctx.R1 = Loads.Word(ctx.R5, 411572360);
        ctx.R2 = ctx.R3 << 2;
        // lsl r2,r3,#2
        ctx.R0 = ctx.R1 + ctx.R2;
        ctx.R0 = ctx.R0 + ctx.R4;
        ctx.R0 = Memory.Read8(ctx.R0, 3507147018);
        uint ___local82 = ctx.R0;
        ctx.Z = ___local82 == 0;
        // ldrb r0,[r0,r4]
        // cmp r0,#0
        if (!ctx.Z) {
        }
        else { Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 1, 1);
            // An empty slot was found, so R3 is reused to rebuild 592 because the counter is no
            // longer needed. Adding 4×index gives the slot address, the packed item is copied
            // there from SP, and 0 is returned.
            ctx.R3 = 148;
            // movs r3,#148
            ctx.R3 = ctx.R3 << 2;
            // lsl r3,r3,#2
            ctx.R0 = ctx.R1 + ctx.R3;
            uint ___local87 = ctx.R0;
            uint ___local88 = ctx.R2;
            uint ___local89 = ___local87 + ___local88;
            ctx.C = ___local89 < ___local87;
            ctx.V = (((___local87 ^ ___local89) & (___local88 ^ ___local89)) >> 31) != 0;
            ctx.R0 = ___local89;
            ctx.R1 = Loads.Word(ctx.R13, 536879104);
            Memory.Write32(ctx.R0, ctx.R1);
            // str r1,[r0]
            uint ___local90 = 0;
            // movs r0,#0
            ctx.N = (int)___local90 < 0;
            ctx.Z = ___local90 == 0;
            ctx.R0 = ___local90;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_14; }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // The loop continues while R3 ≤ 3, so exactly slots 0–3 are examined.
        ctx.R3 = ctx.R3 + 1;
        uint ___local83 = ctx.R3;
        uint ___local84 = 3;
        uint ___local85 = ___local83 - ___local84;
        ctx.N = (int)___local85 < 0;
        ctx.Z = ___local85 == 0;
        ctx.C = ___local83 >= ___local84;
        ctx.V = (((___local83 ^ ___local84) & (___local83 ^ ___local85)) >> 31) != 0;
        // cmp r3,#3
        if (!ctx.Z && ctx.N == ctx.V) {
        }
        else { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_13; }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        {
            // All four slots had a nonzero first byte, so nothing is stored and R0 returns 1.
            uint ___local86 = 1;
            // movs r0,#1
            ctx.N = (int)___local86 < 0;
            ctx.Z = ___local86 == 0;
            ctx.R0 = ___local86;
        }
        // Both outcomes meet here with the result already in R0.
        L_14:
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
        ctx.R13 = ctx.R13 + 4;
        {
            uint __addr = ctx.R13;
            uint __base = __addr;
            ctx.R4 = Memory.Read32(__base + 0, 1191724808);
            ctx.R5 = Memory.Read32(__base + 4, 1191724808);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__base, 2);
        }
        // pop {r4-r5}
        ctx.R13 = ctx.R13 + 8;
        {
            uint __addr = ctx.R13;
            // The return address is popped into R1 so the result in R0 survives. Stray targets are
            // checked against [134814750, 134814824).
            ctx.R1 = Memory.Read32(__addr, 3044062576);
            ctx.R13 = __addr + 4;
            uint __addr2 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(__addr2, (__addr2 & 1u) != 0);
            if ((__addr2 & ~1u) != __savedLR) { if ((__addr2 & ~1u) - 134814750u < 74u) { throw Recomp.JumpError(@"AddKecleonWareItem", 134814822, __addr2); } Recomp.IndirectJump(ctx, __addr2); }
        }
        // pop {r1}
            }
            /// <summary>
            /// Serializes the block addressed through 33797216 into a bit writer built at SP. It
            /// returns in R0 the word at offset 8 of the writer state, read after
            /// FinishBitSerializer.
            /// </summary>
            public static void SaveTeamInventory(RecompContext ctx) {
        uint __savedLR = ctx.R14 & ~1u;
        Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
        {
            uint __sp = ctx.R13, __a = __sp - 16;
            Memory.Write32(__a + 0, ctx.R4);
            Memory.Write32(__a + 4, ctx.R5);
            Memory.Write32(__a + 8, ctx.R6);
            Memory.Write32(__a + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__a, 4);
            ctx.R13 = __sp - 16;
        }
        // push {r4-r6,lr}
        ctx.R13 -= 16;
        // sub sp,#16
        ctx.R3 = ctx.R0;
        // mov r3,r0
        ctx.R2 = ctx.R1;
        // mov r2,r1
        ctx.R0 = ctx.R13;
        // mov r0,sp
        uint ___local87 = ctx.R3;
        uint ___local88 = 0;
        // InitBitWriter receives R0 = writer state at SP, R1 = the caller's R0 and R2 = the
        // caller's R1. Routing through R3 keeps the first argument from being lost when R0 is
        // repointed.
        uint ___local89 = ___local87 + ___local88;
        ctx.N = (int)___local89 < 0;
        ctx.Z = ___local89 == 0;
        ctx.C = ___local89 < ___local87;
        ctx.V = (((___local87 ^ ___local89) & (___local88 ^ ___local89)) >> 31) != 0;
        // adds r1,r3,#0
        ctx.R1 = ___local89;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134814841;
        Funcs.InitBitWriter(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134814840)) return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 0, 0, 1);
        ctx.R4 = 0;
        // movs r4,#0
        ctx.R5 = 33797216;
        // ldr r5,=#33797216
        L18:
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
        // WriteItemSlotBits receives the writer and block + 4×R4. The loop continues while R4 ≤
        // 19, so it covers 20 four-byte entries spanning offsets 0–79.
        ctx.R0 = ctx.R4 << 2;
        // lsl r0,r4,#2
        ctx.R1 = Loads.Word(ctx.R5, 1181238888);
        uint ___local90 = ctx.R1;
        uint ___local91 = ctx.R0;
        uint ___local92 = ___local90 + ___local91;
        ctx.N = (int)___local92 < 0;
        ctx.Z = ___local92 == 0;
        ctx.C = ___local92 < ___local90;
        ctx.V = (((___local90 ^ ___local92) & (___local91 ^ ___local92)) >> 31) != 0;
        ctx.R1 = ___local92;
        ctx.R0 = ctx.R13;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134814857;
        Funcs.WriteItemSlotBits(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134814856)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        ctx.R4 = ctx.R4 + 1;
        uint ___local93 = ctx.R4;
        uint ___local94 = 19;
        uint ___local95 = ___local93 - ___local94;
        ctx.N = (int)___local95 < 0;
        ctx.Z = ___local95 == 0;
        ctx.V = (((___local93 ^ ___local94) & (___local93 ^ ___local95)) >> 31) != 0;
        // cmp r4,#19
        if (!ctx.Z && ctx.N == ctx.V) {
        }
        else { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L18; }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
        // The second pass steps R5 from offset 80 by 2 while R4 counts 239 down to 0. This gives
        // 240 fields written with WriteBits at 10 bits each, covering offsets 80 through 559.
        ctx.R6 = 33797216;
        // ldr r6,=#33797216
        ctx.R5 = 80;
        // movs r5,#80
        ctx.R4 = 239;
        // movs r4,#239
        L19:
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
        ctx.R1 = Loads.Word(ctx.R6, 1181238888);
        uint ___local96 = ctx.R1;
        uint ___local97 = ctx.R5;
        uint ___local98 = ___local96 + ___local97;
        ctx.C = ___local98 < ___local96;
        ctx.V = (((___local96 ^ ___local98) & (___local97 ^ ___local98)) >> 31) != 0;
        ctx.R1 = ___local98;
        ctx.R0 = ctx.R13;
        // Bit width passed to WriteBits in R2.
        uint ___local99 = 10;
        ctx.N = (int)___local99 < 0;
        ctx.Z = ___local99 == 0;
        ctx.R2 = ___local99;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134814881;
        Funcs.WriteBits(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134814880)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        ctx.R5 = ctx.R5 + 2;
        ctx.R4 = ctx.R4 - 1;
        uint ___local100 = ctx.R4;
        uint ___local101 = 0;
        uint ___local102 = ___local100 - ___local101;
        ctx.N = (int)___local102 < 0;
        ctx.V = (((___local100 ^ ___local101) & (___local100 ^ ___local102)) >> 31) != 0;
        // subs r4,#1
        if (ctx.N != ctx.V) {
        }
        else { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L19; }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
        // The third pass starts at offset 140 << 2 = 560. It writes eight 4-byte entries (R4 = 7
        // down to 0) at offsets 560–591, each through WriteHeldItemBits.
        ctx.R6 = 33797216;
        // ldr r6,=#33797216
        ctx.R5 = 140;
        // movs r5,#140
        ctx.R5 = ctx.R5 << 2;
        // lsl r5,r5,#2
        ctx.R4 = 7;
        // movs r4,#7
        L26:
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
        ctx.R1 = Loads.Word(ctx.R6, 1181238888);
        uint ___local103 = ctx.R1;
        uint ___local104 = ctx.R5;
        uint ___local105 = ___local103 + ___local104;
        ctx.N = (int)___local105 < 0;
        ctx.Z = ___local105 == 0;
        ctx.C = ___local105 < ___local103;
        ctx.V = (((___local103 ^ ___local105) & (___local104 ^ ___local105)) >> 31) != 0;
        ctx.R1 = ___local105;
        ctx.R0 = ctx.R13;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134814907;
        Funcs.WriteHeldItemBits(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134814906)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        ctx.R5 = ctx.R5 + 4;
        ctx.R4 = ctx.R4 - 1;
        uint ___local106 = ctx.R4;
        uint ___local107 = 0;
        uint ___local108 = ___local106 - ___local107;
        ctx.N = (int)___local108 < 0;
        ctx.V = (((___local106 ^ ___local107) & (___local106 ^ ___local108)) >> 31) != 0;
        // subs r4,#1
        if (ctx.N != ctx.V) {
        }
        else { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L26; }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
        // The fourth pass covers offsets 592–607, four entries (R4 = 3 down to 0). These are the
        // same slots AddKecleonWareItem fills.
        ctx.R6 = 33797216;
        // ldr r6,=#33797216
        ctx.R5 = 148;
        // movs r5,#148
        ctx.R5 = ctx.R5 << 2;
        // lsl r5,r5,#2
        ctx.R4 = 3;
        // movs r4,#3
        L31:
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
        ctx.R1 = Loads.Word(ctx.R6, 1181238888);
        uint ___local109 = ctx.R1;
        uint ___local110 = ctx.R5;
        uint ___local111 = ___local109 + ___local110;
        ctx.N = (int)___local111 < 0;
        ctx.Z = ___local111 == 0;
        ctx.C = ___local111 < ___local109;
        ctx.V = (((___local109 ^ ___local111) & (___local110 ^ ___local111)) >> 31) != 0;
        ctx.R1 = ___local111;
        ctx.R0 = ctx.R13;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134814933;
        Funcs.WriteHeldItemBits(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134814932)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        ctx.R5 = ctx.R5 + 4;
        ctx.R4 = ctx.R4 - 1;
        uint ___local112 = ctx.R4;
        uint ___local113 = 0;
        uint ___local114 = ___local112 - ___local113;
        ctx.N = (int)___local114 < 0;
        ctx.V = (((___local112 ^ ___local113) & (___local112 ^ ___local114)) >> 31) != 0;
        // subs r4,#1
        if (ctx.N != ctx.V) {
        }
        else { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L31; }
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 1, 1, 1);
        // R4 holds the pointer's address so it survives the first WriteBits call and can be reused
        // for the second.
        ctx.R4 = 33797216;
        // ldr r4,=#33797216
        ctx.R1 = Loads.Word(ctx.R4, 8388736);
        // Two 24-bit fields follow, at offset 152 << 2 = 608 and then 153 << 2 = 612.
        ctx.R0 = 152;
        // movs r0,#152
        ctx.R0 = ctx.R0 << 2;
        // lsl r0,r0,#2
        uint ___local115 = ctx.R1;
        uint ___local116 = ctx.R0;
        uint ___local117 = ___local115 + ___local116;
        ctx.C = ___local117 < ___local115;
        ctx.V = (((___local115 ^ ___local117) & (___local116 ^ ___local117)) >> 31) != 0;
        ctx.R1 = ___local117;
        ctx.R0 = ctx.R13;
        uint ___local118 = 24;
        // movs r2,#24
        ctx.N = (int)___local118 < 0;
        ctx.Z = ___local118 == 0;
        ctx.R2 = ___local118;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134814959;
        Funcs.WriteBits(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134814958)) return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
        ctx.R1 = Loads.Word(ctx.R4, 8388736);
        ctx.R0 = 153;
        // movs r0,#153
        ctx.R0 = ctx.R0 << 2;
        // lsl r0,r0,#2
        uint ___local119 = ctx.R1;
        uint ___local120 = ctx.R0;
        uint ___local121 = ___local119 + ___local120;
        ctx.C = ___local121 < ___local119;
        ctx.V = (((___local119 ^ ___local121) & (___local120 ^ ___local121)) >> 31) != 0;
        ctx.R1 = ___local121;
        ctx.R0 = ctx.R13;
        uint ___local122 = 24;
        // movs r2,#24
        ctx.N = (int)___local122 < 0;
        ctx.Z = ___local122 == 0;
        ctx.R2 = ___local122;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134814975;
        Funcs.WriteBits(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134814974)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // The writer state is handed to FinishBitSerializer only after every field has been
        // written.
        ctx.R0 = ctx.R13;
        // mov r0,sp
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134814981;
        Funcs.FinishBitSerializer(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134814980)) return;
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
        // The result is read from offset 8 of the writer state before the 16-byte frame is
        // released.
        ctx.R0 = Loads.Word(ctx.R13 + 8, 3161504880);
        ctx.R13 = ctx.R13 + 16;
        {
            uint __addr = ctx.R13;
            uint __base = __addr;
            ctx.R4 = Memory.Read32(__base + 0, 1191724808);
            ctx.R5 = Memory.Read32(__base + 4, 1191724808);
            ctx.R6 = Memory.Read32(__base + 8, 1191724808);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__base, 3);
        }
        // pop {r4-r6}
        ctx.R13 = ctx.R13 + 12;
        {
            uint __addr = ctx.R13;
            // The return address is popped into R1 so the result in R0 survives. Stray targets are
            // checked against [134814826, 134814996).
            ctx.R1 = Memory.Read32(__addr, 0);
            ctx.R13 = __addr + 4;
            uint __addr2 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(__addr2, (__addr2 & 1u) != 0);
            if ((__addr2 & ~1u) != __savedLR) { if ((__addr2 & ~1u) - 134814826u < 170u) { throw Recomp.JumpError(@"SaveTeamInventory", 134814988, __addr2); } Recomp.IndirectJump(ctx, __addr2); }
        }
        // pop {r1}
            }
        }
    }
}
