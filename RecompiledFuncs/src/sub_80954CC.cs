/*
 * Reads a bit stream into memory, driven by a bit reader whose 16-byte state sits in a stack
 * frame. The incoming r0 and r1 go to InitBitReader. The code then hands a run of 48-byte records,
 * based at the pointer stored at 0x0203b480, to sub_8095774. Next it fills the structure behind
 * the pointer at 0x0203b484 field by field, and reads 32-bit words into the structure behind the
 * pointer at 0x0203b48c. Every helper takes the reader state in r0 and a destination in r1, and
 * ReadBits also takes a bit count in r2. The calls share that state, so their order fixes which
 * bits land where. After FinishBitSerializer, the word at offset 8 of the state is returned in r0.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
    // sub_80954CC @ 0x080954cc

    public static void sub_80954CC(RecompContext ctx) {
        // The caller's return address with the Thumb bit cleared. The closing bx compares against
        // it to choose between a plain C# return and an indirect jump.
        var rL = ctx.R14 & 0xFFFF_FFFEu;
        // push {r4, r5, r6, lr}
        Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
        // Pending scheduler events are serviced once the accumulated cycle count reaches the next
        // event time. Here that happens before the push touches memory.
        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
        var spBefore = ctx.R13;
        // The push stores four words below the current sp: r4 at the lowest address and lr at the
        // highest. sp is only lowered after all four writes.
        var pushAddr = (uint)(spBefore - 16u);
            Memory.Write32(pushAddr, (uint)(ctx.R4));
            Memory.Write32(pushAddr + 4, (uint)(ctx.R5));
            Memory.Write32(pushAddr + 8, (uint)(ctx.R6));
            Memory.Write32(pushAddr + 12, (uint)(ctx.R14));
        // The four stores are sequential accesses, so this takes back cycles from the per-access
        // cost already charged.
        Scheduler.Cycles -= CPUTiming.SequentialSaving((pushAddr), 4);
        ctx.R13 = (spBefore - 16u);
        // A second 16-byte drop reserves the bit reader state. Every later call receives its
        // address through r0 = sp, and the slot at sp+8 is read again just before returning.
        ctx.R13 = ctx.R13 - 16u;
        // The two inputs are moved aside so r0 can carry the state pointer. InitBitReader ends up
        // with (state, original r0, original r1) in r0, r1 and r2.
        ctx.R3 = ctx.R0; // mov r3, r0
        ctx.R2 = ctx.R1; // mov r2, r1
        ctx.R0 = ctx.R13; // mov r0, sp
        // adds r1, r3, #0
        {
            // An add of zero acts as a flag-setting move. The result equals src, so C and V always
            // come out false, and only N and Z follow the value.
            var src = ctx.R3;
            var imm = 0u;
            var result = unchecked(src + imm);
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < src;
            ctx.V = (int)((src ^ result) & (imm ^ result)) < 0;
            ctx.R1 = result;
        }
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // LR gets the return point with the Thumb bit set (0x080954dd). The resume check below
        // uses the same address with bit 0 cleared (134829276 = 0x080954dc).
        ctx.R14 = 134829277u; // 0x080954dd
        Funcs.InitBitReader(ctx);
        // If the callee is unwinding and execution cannot resume at this return point, the method
        // leaves at once, without popping its frame or restoring registers. Every later call
        // repeats this check.
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134829276u)) return;
        // ldr r6, [pc, #32]
        Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 1);
        // The literal-pool load is folded into a constant. r6 holds the address of a pointer
        // variable, not the pointer, so the loop reads *r6 afresh on every pass.
        ctx.R6 = 0x0203b480u;
        // movs r5, #0
        ctx.R5 = 0;
        // movs r4, #31
        ctx.R4 = 31;
        // r5 is a byte offset that grows by 48 per pass, and r4 counts down from 31. r4 to r6 hold
        // the loop state because the calling convention keeps them across calls, while r0 to r3
        // are rebuilt before each call.
        while (true) {
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // Events are checked once at the head of each pass, so a long loop still yields to the
            // scheduler.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // ldr r1, [r6, #0]
            ctx.R1 = Loads.Word(ctx.R6 + 0u, 1181238888u);
            // adds r1, r1, r5
            {
                // This forms the record address. On the third pass r5 = 96, so r1 = *(0x0203b480)
                // + 96.
                var src = ctx.R1;
                var imm = ctx.R5;
                var result = unchecked(src + imm);
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < src;
                ctx.V = (int)((src ^ result) & (imm ^ result)) < 0;
                ctx.R1 = result;
            }
            // mov r0, sp
            ctx.R0 = ctx.R13;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134829293u; // 0x080954ed
            // sub_8095774 receives only the reader state and the record address; r2 is not set for
            // it.
            Funcs.sub_8095774(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134829292u)) return;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // adds r5, #48
            ctx.R5 = ctx.R5 + 48u;
            // subs r4, #1
            ctx.R4 = ctx.R4 - 1u;
            // cmp r4, #0
            {
                var ain = ctx.R4;
                var ccm = 0u;
                var ccd = unchecked(ain - ccm);
                ctx.N = (int)ccd < 0;
                ctx.C = ain >= ccm;
                ctx.V = (int)((ain ^ ccm) & (ain ^ ccd)) < 0;
            }
            // bgt
            if (!(ctx.N == ctx.V)) break;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        // Charges the loop exit and the setup of the next block.
        Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 1, 1);
        // ldr r4, [pc, #28]
        ctx.R4 = 0x0203b484u;
        // ldr r1, [r4, #0]
        ctx.R1 = Loads.Word(ctx.R4 + 0u, 572531232u);
        // mov r0, sp
        ctx.R0 = ctx.R13;
        // movs r2, #32
        ctx.N = (int)32 < 0;
        ctx.Z = 32 == 0;
        // A full 32-bit read. Its destination r1 is the value stored at 0x0203b484, loaded before
        // the call, so the bits land at offset 0 of the structure that pointer names.
        ctx.R2 = 32u;
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134829313u; // 0x08095501
        Funcs.ReadBits(ctx);
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134829312u)) return;
        // The call may change r1, so the pointer is loaded again into r5. From here on r5 is the
        // base for every field offset in this block.
        Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(5, 0, 1, 0, 1);
        // ldr r5, [r4, #0]
        ctx.R5 = Loads.Word(ctx.R4 + 0u, 471866400u);
        // adds r4, r5, #4
        ctx.R4 = ctx.R5 + 4u;
        // mov r0, r4
        {
            // memset gets its start address base+4 in r0.
            var src = ctx.R4;
            var imm = 0u;
            var result = unchecked(src + imm);
            ctx.C = result < src;
            ctx.V = (int)((src ^ result) & (imm ^ result)) < 0;
            ctx.R0 = result;
        }
        // movs r1, #0
        ctx.R1 = 0;
        // movs r2, #88
        ctx.N = (int)88 < 0;
        ctx.Z = 88 == 0;
        // memset clears 88 bytes from base+4 through base+91 before any field in that range is
        // read. Bytes the following reads don't write stay zero.
        ctx.R2 = 88u;
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134829327u; // 0x0809550f
        // The clear must run after the offset-0 word read and before the field reads. Moving it
        // later would wipe fields already read.
        Funcs.memset(ctx);
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134829326u)) return;
        // mov r0, sp
        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
        ctx.R0 = ctx.R13;
        // adds r1, r4, #0
        {
            var src = ctx.R4;
            var imm = 0u;
            var result = unchecked(src + imm);
            ctx.C = result < src;
            ctx.V = (int)((src ^ result) & (imm ^ result)) < 0;
            ctx.R1 = result;
        }
        // movs r2, #2
        ctx.N = (int)2 < 0;
        ctx.Z = 2 == 0;
        // A 2-bit field goes to base+4, the first byte of the cleared range.
        ctx.R2 = 2u;
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134829337u; // 0x08095519
        Funcs.ReadBits(ctx);
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134829336u)) return;
        // adds r1, r5, #6
        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
        {
            var src = ctx.R5;
            var imm = 6u;
            var result = unchecked(src + imm);
            ctx.C = result < src;
            ctx.V = (int)((src ^ result) & (imm ^ result)) < 0;
            ctx.R1 = result;
        }
        // mov r0, sp
        ctx.R0 = ctx.R13;
        // movs r2, #1
        ctx.N = (int)1 < 0;
        ctx.Z = 1 == 0;
        // A 1-bit field goes to base+6.
        ctx.R2 = 1u;
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134829347u; // 0x08095523
        Funcs.ReadBits(ctx);
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134829346u)) return;
        // adds r1, r5, #7
        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
        {
            var src = ctx.R5;
            var imm = 7u;
            var result = unchecked(src + imm);
            ctx.C = result < src;
            ctx.V = (int)((src ^ result) & (imm ^ result)) < 0;
            ctx.R1 = result;
        }
        // mov r0, sp
        ctx.R0 = ctx.R13;
        // movs r2, #7
        ctx.N = (int)7 < 0;
        ctx.Z = 7 == 0;
        // A 7-bit field goes to base+7.
        ctx.R2 = 7u;
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134829357u; // 0x0809552d
        Funcs.ReadBits(ctx);
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134829356u)) return;
        // adds r4, #4
        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
        // r4 advances from base+4 to base+8 and is passed straight on as the destination.
        ctx.R4 = ctx.R4 + 4u;
        // mov r0, sp
        ctx.R0 = ctx.R13;
        // adds r1, r4, #0
        {
            var src = ctx.R4;
            var imm = 0u;
            var result = unchecked(src + imm);
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < src;
            ctx.V = (int)((src ^ result) & (imm ^ result)) < 0;
            ctx.R1 = result;
        }
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134829367u; // 0x08095537
        // ReadDungeonLocationBits takes only the state and destination. r2 still holds the 7 from
        // the previous call and is not reset.
        Funcs.ReadDungeonLocationBits(ctx);
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134829366u)) return;
        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
        // mov r1, r5
        ctx.R1 = ctx.R5;
        // adds r1, #12
        {
            var src = ctx.R1;
            var imm = 12u;
            var result = unchecked(src + imm);
            ctx.C = result < src;
            ctx.V = (int)((src ^ result) & (imm ^ result)) < 0;
            ctx.R1 = result;
        }
        // mov r0, sp
        ctx.R0 = ctx.R13;
        // movs r2, #9
        ctx.N = (int)9 < 0;
        ctx.Z = 9 == 0;
        // A 9-bit field goes to base+12.
        ctx.R2 = 9u;
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134829379u; // 0x08095543
        Funcs.ReadBits(ctx);
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134829378u)) return;
        // mov r1, r5
        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
        ctx.R1 = ctx.R5;
        // adds r1, #16
        {
            var src = ctx.R1;
            var imm = 16u;
            var result = unchecked(src + imm);
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < src;
            ctx.V = (int)((src ^ result) & (imm ^ result)) < 0;
            ctx.R1 = result;
        }
        // mov r0, sp
        ctx.R0 = ctx.R13;
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134829389u; // 0x0809554d
        // The first of two ReadPoke1LevelBits calls, one at base+16 and one at base+20. Neither
        // call sets r2.
        Funcs.ReadPoke1LevelBits(ctx);
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134829388u)) return;
        // mov r1, r5
        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
        ctx.R1 = ctx.R5;
        // adds r1, #20
        {
            var src = ctx.R1;
            var imm = 20u;
            var result = unchecked(src + imm);
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < src;
            ctx.V = (int)((src ^ result) & (imm ^ result)) < 0;
            ctx.R1 = result;
        }
        // mov r0, sp
        ctx.R0 = ctx.R13;
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134829399u; // 0x08095557
        Funcs.ReadPoke1LevelBits(ctx);
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134829398u)) return;
        // mov r1, r5
        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
        ctx.R1 = ctx.R5;
        // adds r1, #24
        {
            var src = ctx.R1;
            var imm = 24u;
            var result = unchecked(src + imm);
            ctx.C = result < src;
            ctx.V = (int)((src ^ result) & (imm ^ result)) < 0;
            ctx.R1 = result;
        }
        // mov r0, sp
        ctx.R0 = ctx.R13;
        // movs r2, #10
        ctx.N = (int)10 < 0;
        ctx.Z = 10 == 0;
        // Two 10-bit fields follow, at base+24 and base+26, each given a two-byte slot.
        ctx.R2 = 10u;
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134829411u; // 0x08095563
        Funcs.ReadBits(ctx);
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134829410u)) return;
        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
        // mov r1, r5
        ctx.R1 = ctx.R5;
        // adds r1, #26
        {
            var src = ctx.R1;
            var imm = 26u;
            var result = unchecked(src + imm);
            ctx.C = result < src;
            ctx.V = (int)((src ^ result) & (imm ^ result)) < 0;
            ctx.R1 = result;
        }
        // mov r0, sp
        ctx.R0 = ctx.R13;
        // movs r2, #10
        ctx.N = (int)10 < 0;
        ctx.Z = 10 == 0;
        ctx.R2 = 10u;
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134829423u; // 0x0809556f
        Funcs.ReadBits(ctx);
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134829422u)) return;
        // mov r1, r5
        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
        ctx.R1 = ctx.R5;
        // adds r1, #28
        {
            var src = ctx.R1;
            var imm = 28u;
            var result = unchecked(src + imm);
            ctx.C = result < src;
            ctx.V = (int)((src ^ result) & (imm ^ result)) < 0;
            ctx.R1 = result;
        }
        // mov r0, sp
        ctx.R0 = ctx.R13;
        // movs r2, #8
        ctx.N = (int)8 < 0;
        ctx.Z = 8 == 0;
        // Four 8-bit fields follow, one byte each, from base+28 through base+31.
        ctx.R2 = 8u;
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134829435u; // 0x0809557b
        Funcs.ReadBits(ctx);
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134829434u)) return;
        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
        // mov r1, r5
        ctx.R1 = ctx.R5;
        // adds r1, #29
        {
            var src = ctx.R1;
            var imm = 29u;
            var result = unchecked(src + imm);
            ctx.C = result < src;
            ctx.V = (int)((src ^ result) & (imm ^ result)) < 0;
            ctx.R1 = result;
        }
        // mov r0, sp
        ctx.R0 = ctx.R13;
        // movs r2, #8
        ctx.N = (int)8 < 0;
        ctx.Z = 8 == 0;
        ctx.R2 = 8u;
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134829447u; // 0x08095587
        Funcs.ReadBits(ctx);
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134829446u)) return;
        // mov r1, r5
        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
        ctx.R1 = ctx.R5;
        // adds r1, #30
        {
            var src = ctx.R1;
            var imm = 30u;
            var result = unchecked(src + imm);
            ctx.C = result < src;
            ctx.V = (int)((src ^ result) & (imm ^ result)) < 0;
            ctx.R1 = result;
        }
        // mov r0, sp
        ctx.R0 = ctx.R13;
        // movs r2, #8
        ctx.N = (int)8 < 0;
        ctx.Z = 8 == 0;
        ctx.R2 = 8u;
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134829459u; // 0x08095593
        Funcs.ReadBits(ctx);
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134829458u)) return;
        // mov r1, r5
        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
        ctx.R1 = ctx.R5;
        // adds r1, #31
        {
            var src = ctx.R1;
            var imm = 31u;
            var result = unchecked(src + imm);
            ctx.C = result < src;
            ctx.V = (int)((src ^ result) & (imm ^ result)) < 0;
            ctx.R1 = result;
        }
        // mov r0, sp
        ctx.R0 = ctx.R13;
        // movs r2, #8
        ctx.N = (int)8 < 0;
        ctx.Z = 8 == 0;
        ctx.R2 = 8u;
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134829471u; // 0x0809559f
        Funcs.ReadBits(ctx);
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134829470u)) return;
        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
        // mov r1, r5
        ctx.R1 = ctx.R5;
        // adds r1, #32
        {
            var src = ctx.R1;
            var imm = 32u;
            var result = unchecked(src + imm);
            ctx.C = result < src;
            ctx.V = (int)((src ^ result) & (imm ^ result)) < 0;
            ctx.R1 = result;
        }
        // mov r0, sp
        ctx.R0 = ctx.R13;
        // movs r2, #24
        ctx.N = (int)24 < 0;
        ctx.Z = 24 == 0;
        // Two 24-bit fields follow, at base+32 and base+36, each in its own word.
        ctx.R2 = 24u;
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134829483u; // 0x080955ab
        Funcs.ReadBits(ctx);
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134829482u)) return;
        // mov r1, r5
        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
        ctx.R1 = ctx.R5;
        // adds r1, #36
        {
            var src = ctx.R1;
            var imm = 36u;
            var result = unchecked(src + imm);
            ctx.C = result < src;
            ctx.V = (int)((src ^ result) & (imm ^ result)) < 0;
            ctx.R1 = result;
        }
        // mov r0, sp
        ctx.R0 = ctx.R13;
        // movs r2, #24
        ctx.N = (int)24 < 0;
        ctx.Z = 24 == 0;
        ctx.R2 = 24u;
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134829495u; // 0x080955b7
        Funcs.ReadBits(ctx);
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134829494u)) return;
        // mov r1, r5
        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
        ctx.R1 = ctx.R5;
        // adds r1, #40
        {
            var src = ctx.R1;
            var imm = 40u;
            var result = unchecked(src + imm);
            ctx.C = result < src;
            ctx.V = (int)((src ^ result) & (imm ^ result)) < 0;
            ctx.R1 = result;
        }
        // mov r0, sp
        ctx.R0 = ctx.R13;
        // movs r2, #4
        ctx.N = (int)4 < 0;
        ctx.Z = 4 == 0;
        // A 4-bit field goes to base+40.
        ctx.R2 = 4u;
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134829507u; // 0x080955c3
        Funcs.ReadBits(ctx);
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134829506u)) return;
        // mov r1, r5
        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
        ctx.R1 = ctx.R5;
        // adds r1, #44
        {
            var src = ctx.R1;
            var imm = 44u;
            var result = unchecked(src + imm);
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < src;
            ctx.V = (int)((src ^ result) & (imm ^ result)) < 0;
            ctx.R1 = result;
        }
        // mov r0, sp
        ctx.R0 = ctx.R13;
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134829517u; // 0x080955cd
        // ReadHeldItemBits fills base+44 from the shared stream position, with no explicit bit
        // count.
        Funcs.ReadHeldItemBits(ctx);
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134829516u)) return;
        // mov r1, r5
        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
        ctx.R1 = ctx.R5;
        // adds r1, #48
        {
            var src = ctx.R1;
            var imm = 48u;
            var result = unchecked(src + imm);
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < src;
            ctx.V = (int)((src ^ result) & (imm ^ result)) < 0;
            ctx.R1 = result;
        }
        // mov r0, sp
        ctx.R0 = ctx.R13;
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134829527u; // 0x080955d7
        // ReadPoke1MovesBits fills the block starting at base+48.
        Funcs.ReadPoke1MovesBits(ctx);
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134829526u)) return;
        // mov r1, r5
        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
        ctx.R1 = ctx.R5;
        // adds r1, #80
        {
            var src = ctx.R1;
            var imm = 80u;
            var result = unchecked(src + imm);
            ctx.C = result < src;
            ctx.V = (int)((src ^ result) & (imm ^ result)) < 0;
            ctx.R1 = result;
        }
        // mov r0, sp
        ctx.R0 = ctx.R13;
        // movs r2, #80
        ctx.N = (int)80 < 0;
        ctx.Z = 80 == 0;
        // The last field of this structure is 80 bits (10 bytes) at base+80, which ends at
        // base+89, inside the area memset cleared.
        ctx.R2 = 80u;
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134829539u; // 0x080955e3
        Funcs.ReadBits(ctx);
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134829538u)) return;
        // ldr r4, [pc, #32]
        Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 1, 1);
        // The third pointer variable. Its address stays in r4 across the next read and is then
        // moved to r6 as the loop base.
        ctx.R4 = 0x0203b48cu;
        // ldr r1, [r4, #0]
        ctx.R1 = Loads.Word(ctx.R4 + 0u, 572531232u);
        // mov r0, sp
        ctx.R0 = ctx.R13;
        // movs r2, #32
        ctx.N = (int)32 < 0;
        ctx.Z = 32 == 0;
        ctx.R2 = 32u;
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134829551u; // 0x080955ef
        // The first 32-bit word of the structure behind 0x0203b48c is read to offset 0, so the
        // loop below starts at offset 4.
        Funcs.ReadBits(ctx);
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134829550u)) return;
        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // mov r6, r4
        ctx.R6 = ctx.R4;
        // movs r5, #4
        ctx.R5 = 4;
        // movs r4, #31
        ctx.R4 = 31;
        // Each pass reads one 32-bit word at *(0x0203b48c) + r5, with r5 growing by 4 and r4
        // counting down from 31.
        while (true) {
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // ldr r1, [r6, #0]
            ctx.R1 = Loads.Word(ctx.R6 + 0u, 1181238888u);
            // adds r1, r1, r5
            {
                // This forms the word address. On the second pass r5 = 8, so r1 = *(0x0203b48c) +
                // 8.
                var src = ctx.R1;
                var imm = ctx.R5;
                var result = unchecked(src + imm);
                ctx.C = result < src;
                ctx.V = (int)((src ^ result) & (imm ^ result)) < 0;
                ctx.R1 = result;
            }
            // mov r0, sp
            ctx.R0 = ctx.R13;
            // movs r2, #32
            ctx.N = (int)32 < 0;
            ctx.Z = 32 == 0;
            // Every pass asks for a full 32 bits.
            ctx.R2 = 32u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134829569u; // 0x08095601
            Funcs.ReadBits(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134829568u)) return;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // adds r5, #4
            ctx.R5 = ctx.R5 + 4u;
            // subs r4, #1
            ctx.R4 = ctx.R4 - 1u;
            // cmp r4, #0
            {
                var ain = ctx.R4;
                var ccm = 0u;
                var ccd = unchecked(ain - ccm);
                ctx.N = (int)ccd < 0;
                ctx.Z = ccd == 0;
                ctx.C = ain >= ccm;
                ctx.V = (int)((ain ^ ccm) & (ain ^ ccd)) < 0;
            }
            // bgt
            if (!(ctx.N == ctx.V)) break;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        // mov r0, sp
        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        ctx.R0 = ctx.R13;
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134829583u; // 0x0809560f
        // The reader is finished only after all reads, while its state is still on the stack at
        // sp.
        Funcs.FinishBitSerializer(ctx);
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134829582u)) return;
        // ldr r0, [sp, #8]
        Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(0, 0, 2, 1, 2);
        // The return value is read from the reader state at sp+8 before the add below releases
        // those 16 bytes.
        ctx.R0 = Loads.Word(ctx.R13 + 8u, 3161504880u);
        // add sp, #16
        ctx.R13 = ctx.R13 + 16u;
        // pop {r4, r5, r6}
        var popSp = ctx.R13;
        // The pop restores r4, r5 and r6 from the first three words the push wrote, and leaves sp
        // at the saved lr slot.
        var popAddr = (uint)(popSp + 0u);
        ctx.R4 = Memory.Read32(popAddr, 1191724808u);
        ctx.R5 = Memory.Read32(popAddr + 4u, 1191724808u);
        ctx.R6 = Memory.Read32(popAddr + 8u, 1191724808u);
        // As with the push, the three sequential loads get part of their cycle cost back.
        AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving((popAddr), 3);
        ctx.R13 = popSp + 12u;
        // pop {r1}
        var retSp = ctx.R13;
        var retAddr = (uint)(retSp + 0u);
        // The saved lr is popped into r1, so r1 does not survive the return. The result travels
        // only in r0.
        ctx.R1 = Memory.Read32(retAddr, 3028333696u);
        ctx.R13 = retSp + 4u;
        // bx r1
        {
            var target = ctx.R1;
            // The branch cost depends on the target and on whether bit 0 asks for Thumb state.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // When the popped address matches the entry LR, the caller's own C# frame continues
            // after this call, so a plain return is enough.
            if ((target & 0xFFFF_FFFEu) != rL) {
                // A target inside this function's code raises a JumpError instead. The unsigned
                // subtraction throws for 0x080954ce up to 0x08095623, because lower addresses wrap
                // to large values and fail the < 342 test.
                if ((target & 0xFFFF_FFFEu) - 0x080954ceu < 342) throw LibRecomp.Recomp.JumpError("sub_80954CC", 0x08095616u, target);
                // Any other target is passed to IndirectJump with the current context.
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }
            return;
        }
    }
    }
}
