/*
 * Runs a loop that tests bits of the halfwords at 33707504, 33707506 and 33707510 and turns them
 * into leader actions, messages, minimap changes, a facing update or a move, working only through
 * the register context ctx and shared memory. After saving R4-R10 and R14 and reserving a 36-byte
 * frame, it makes a few one-time calls. Each outer pass then re-reads GetLeader's result into R10
 * and the word at its offset 112 into R8. A pass either enters the polling loop at label16 or goes
 * straight to label38, which starts another pass or breaks to label40 to restore registers and
 * return.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Takes and returns all state through ctx. Arguments and results travel in its
            /// registers, memory goes through Memory and Loads, and time goes through
            /// Scheduler.Cycles. R4-R10 are restored at label40 from the frame built below. An
            /// early return taken while Recomp.IsUnwinding is set leaves without running label40.
            /// </summary>
            public static void DungeonHandlePlayerInput(RecompContext ctx) {
                // The low bit is cleared so that the final comparison with the popped target
                // ignores it. Every R14 value set before a call below is odd, for example
                // 134600941, and is paired with a resume address one lower, 134600940.
                uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
                // Charges the entry cost to the shared cycle count and lets Recomp.HandleEvents
                // run once the count reaches Scheduler.NextEvent. The same check recurs at each
                // loop head and label entry, so pending events also get a chance to run inside the
                // long polling loops.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 7, 7, 2, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                {
                    // Stores R4, R5, R6, R7 and R14 in the five words below R13, lowest register
                    // at the lowest address. label40 reads them back in the same order, so this
                    // layout and the one at label40 must change together.
                    uint __base = ctx.R13;
                    Memory.Write32(__base - 20u, ctx.R4);
                    Memory.Write32((__base - 20u) + 4u, ctx.R5);
                    Memory.Write32((__base - 20u) + 8u, ctx.R6);
                    Memory.Write32((__base - 20u) + 12u, ctx.R7);
                    Memory.Write32((__base - 20u) + 16u, ctx.R14);
                    // Subtracts the amount CPUTiming.SequentialSaving gives for a run of 5 words
                    // starting at this address, so the five stores are costed as one block rather
                    // than as five separate writes.
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(__base - 20u, 5);
                }
                // R13 is lowered only after the stores, so the addresses computed from the old
                // value stay correct. The saved words now sit at R13 through R13+19.
                ctx.R13 = ctx.R13 - 20u;
                // Copies R10, R9 and R8 into R7, R6 and R5 so they can be saved with the same
                // block-store pattern. The caller's R4-R7 are already stored, so overwriting R5-R7
                // here loses nothing.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                {
                    uint __base = ctx.R13;
                    // The words go out as R5, R6, R7, which puts the saved R8 lowest, then R9,
                    // then R10. label40 reads them into R3, R4 and R5 and moves them back to R8,
                    // R9 and R10 in that order.
                    Memory.Write32(__base - 12u, ctx.R5);
                    Memory.Write32((__base - 12u) + 4u, ctx.R6);
                    Memory.Write32((__base - 12u) + 8u, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(__base - 12u, 3);
                }
                ctx.R13 = ctx.R13 - 12u;
                // Reserves 36 bytes of locals below the 32 saved bytes. Bytes R13+0 to +4 are
                // flags cleared on each polling pass. +8 is a pass counter and +12 a one-shot
                // countdown. +16 and +24 hold pointers derived from a shared word, and +20 holds a
                // copy of R6's low byte. +28 holds the address R8+68, and +32 keeps R3 across
                // calls.
                ctx.R13 = ctx.R13 - 36u;
                // R4 holds the fixed address 33797144 during the set-up. The word stored at that
                // address is used as a base pointer for the whole method. Later code re-reads it
                // at each use instead of keeping it in a register.
                ctx.R4 = 33797144u;
                ctx.R1 = Loads.Word(ctx.R4, 403183624u);
                // R0 becomes the base pointer plus 98792, and the result is kept at R13+16. Later
                // code adds 50, 51 and 52 to this saved value to reach three separate bytes.
                ctx.R0 = 98792u;
                {
                    uint __a = ctx.R1;
                    uint __b = ctx.R0;
                    uint __r = __a + __b;
                    ctx.C = __r < __a;
                    ctx.V = (((__a ^ __r) & (__b ^ __r)) >> 31) != 0;
                    ctx.R0 = __r;
                }
                Memory.Write32(ctx.R13 + 16u, ctx.R0);
                // The countdown at R13+12 starts at 3 and is decremented once per pass at label17.
                // sub_8075680 runs only on the pass that takes it from 1 to 0, which is the third
                // pass. After that the slot stays 0, because label17 skips the decrement when it
                // reads zero.
                ctx.R2 = 3u;
                Memory.Write32(ctx.R13 + 12u, ctx.R2);
                // R5 = 0 is the zero that label1 stores at base plus 1651. The first-run block
                // also uses it to clear the byte at offset 1 of the base structure.
                ctx.R5 = 0u;
                {
                    uint __val = 0u;
                    ctx.N = (int)__val < 0;
                    ctx.Z = __val == 0;
                    ctx.R0 = __val;
                }
                // Writes zero as a halfword at offset 18 of the structure the base pointer names;
                // R1 still holds that pointer from the load above.
                Memory.Write16(ctx.R1 + 18u, (ushort)ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Every call below follows one pattern. R14 is set to an odd address and the
                // callee receives ctx. Afterwards, if Recomp.IsUnwinding is set and
                // Recomp.TryResumeAt refuses the matching even address, the method returns at once
                // without restoring its frame. Arguments are placed in R0-R3 and results are read
                // from R0.
                ctx.R14 = 134600941u;
                Funcs.GetLeader(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134600940u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    // The value GetLeader left in R0 is passed on unchanged as the first argument,
                    // with R1 = 1 as the second argument to TryPointCameraToMonster. No
                    // instruction touches R0 in between.
                    uint __val = 1u;
                    ctx.N = (int)__val < 0;
                    ctx.Z = __val == 0;
                    ctx.R1 = __val;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134600947u;
                Funcs.TryPointCameraToMonster(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134600946u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134600951u;
                // GetLeader is called again instead of reusing the earlier result, because
                // TryPointCameraToMonster has replaced R0. The fresh value is the only register
                // set up for sub_80701A4.
                Funcs.GetLeader(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134600950u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134600955u;
                Funcs.sub_80701A4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134600954u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte of the result, in the top bits, so
                // the zero test looks at a byte-sized answer and ignores anything above it. For
                // example 0x100 tests as zero and 0x01 as nonzero.
                ctx.R0 = ctx.R0 << 24;
                {
                    uint __a = ctx.R0;
                    uint __b = 0u;
                    uint __r = __a - __b;
                    ctx.Z = __r == 0;
                    ctx.C = __a >= __b;
                    ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                }
                // A zero byte goes on to label1 and the normal work. A nonzero byte takes the
                // early exit below.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label1;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Early exit: waits through DungeonWaitFrames_Async with R0 = 60 and R1 = 16, then
                // jumps to label40 without entering the outer loop. On this path only the slots at
                // R13+12 and R13+16 have been written.
                ctx.R0 = 60u;
                {
                    uint __val = 16u;
                    ctx.N = (int)__val < 0;
                    ctx.Z = __val == 0;
                    ctx.R1 = __val;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134600969u;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134600968u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134600973u;
                goto label40;
                // label0 is reached only from the outer loop, when sub_805E874 returns a nonzero
                // byte. It stores halfword 2 at R8+68 and byte 0 at R8+72, then leaves the method
                // through label40. R8 is the pointer read from offset 112 of the leader.
                label0:;
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 2, 3, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R1 = ctx.R8;
                ctx.R1 = ctx.R1 + 68u;
                ctx.R2 = 0u;
                ctx.R0 = 2u;
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                ctx.R0 = ctx.R8;
                {
                    uint __a = ctx.R0;
                    uint __b = 72u;
                    uint __r = __a + __b;
                    ctx.N = (int)__r < 0;
                    ctx.Z = __r == 0;
                    ctx.C = __r < __a;
                    ctx.V = (((__a ^ __r) & (__b ^ __r)) >> 31) != 0;
                    ctx.R0 = __r;
                }
                Memory.Write8(ctx.R0, (byte)ctx.R2);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134601001u;
                goto label40;
                // label1, the normal start. The byte at base plus 1651 is cleared using R5, which
                // is still 0, and then ResetMapPlayerDotFrames runs. Several action branches below
                // later write 1 to this same byte.
                label1:;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 3, 1, 1);
                ctx.R0 = Loads.Word(ctx.R4, 415242432u);
                ctx.R3 = 1651u;
                {
                    uint __a = ctx.R0;
                    uint __b = ctx.R3;
                    uint __r = __a + __b;
                    ctx.N = (int)__r < 0;
                    ctx.Z = __r == 0;
                    ctx.C = __r < __a;
                    ctx.V = (((__a ^ __r) & (__b ^ __r)) >> 31) != 0;
                    ctx.R0 = __r;
                }
                Memory.Write8(ctx.R0, (byte)ctx.R5);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134601013u;
                Funcs.ResetMapPlayerDotFrames(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134601012u)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Reads the byte at offset 1 of the base structure. A nonzero byte is cleared and
                // the one-time block below runs. A zero byte goes straight on to sub_806A914.
                ctx.R1 = Loads.Word(ctx.R4, 671098880u);
                ctx.R0 = Memory.Read8(ctx.R1 + 1u, 3491549212u);
                {
                    uint __a = ctx.R0;
                    uint __b = 0u;
                    uint __r = __a - __b;
                    ctx.N = (int)__r < 0;
                    ctx.Z = __r == 0;
                    ctx.C = __a >= __b;
                    ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                    // The byte is cleared before any call in the block, so by the time the calls
                    // run the flag already reads 0.
                    Memory.Write8(ctx.R1 + 1u, (byte)ctx.R5);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134601027u;
                    Funcs.GetLeader(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134601026u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint __val = 1u;
                        ctx.N = (int)__val < 0;
                        ctx.Z = __val == 0;
                        ctx.R1 = __val;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134601033u;
                    // ShouldMonsterRunAwayAndShowEffect receives the fresh GetLeader result in R0
                    // and 1 in R1. A nonzero low byte skips the rest of the block. Only a zero
                    // byte runs the stairs-menu sequence.
                    Funcs.ShouldMonsterRunAwayAndShowEffect(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134601032u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    {
                        uint __a = ctx.R0;
                        uint __b = 0u;
                        uint __r = __a - __b;
                        ctx.Z = __r == 0;
                        ctx.C = __a >= __b;
                        ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            uint __val = 1u;
                            ctx.N = (int)__val < 0;
                            ctx.Z = __val == 0;
                            ctx.R0 = __val;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134601045u;
                        // The sequence runs in a fixed order: SetLeaderActionToNothing with R0 =
                        // 1, sub_805E804, GetLeader, ShowDungeonStairsMenu, ResetRepeatTimers,
                        // then ResetUnusedInputStruct. GetLeader directly precedes
                        // ShowDungeonStairsMenu so that its result is still in R0 when the menu
                        // call starts.
                        Funcs.SetLeaderActionToNothing(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134601044u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134601049u;
                        Funcs.sub_805E804(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134601048u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134601053u;
                        Funcs.GetLeader(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134601052u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134601057u;
                        Funcs.ShowDungeonStairsMenu(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134601056u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134601061u;
                        Funcs.ResetRepeatTimers(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134601060u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134601065u;
                        Funcs.ResetUnusedInputStruct(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134601064u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134601069u;
                        Funcs.GetLeaderActionId(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134601068u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // GetLeaderActionId's result is shifted left by 16, so only its low
                        // halfword decides. A nonzero halfword returns at once through label40. A
                        // zero halfword falls through to sub_806A914 and the outer loop.
                        ctx.R0 = ctx.R0 << 16;
                        {
                            uint __a = ctx.R0;
                            uint __b = 0u;
                            uint __r = __a - __b;
                            ctx.N = (int)__r < 0;
                            ctx.Z = __r == 0;
                            ctx.C = __a >= __b;
                            ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                        }
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134601079u;
                            goto label40;
                        }
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // sub_806A914 is called once, with R0, R1 and R2 all set to 1. Every path that
                // reaches the outer loop passes through this call first.
                ctx.R0 = 1u;
                ctx.R1 = 1u;
                {
                    uint __val = 1u;
                    ctx.N = (int)__val < 0;
                    ctx.Z = __val == 0;
                    ctx.R2 = __val;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134601089u;
                Funcs.sub_806A914(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134601088u)) return;
                // Outer loop. It is left only by the break statements, which all lead to label40,
                // by the jump to label0, or by an unwinding return. Each pass starts by re-reading
                // the leader and the pointer at its offset 112.
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134601093u;
                    Funcs.GetLeader(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134601092u)) return;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 3, 0, 2);
                    // R10 keeps the leader value and R8 keeps the pointer from leader+112 for the
                    // rest of the pass. Most actions below address fields as R8 plus an offset,
                    // such as 68, 70, 72, 76, 78, 80, 176, the records from 280 and the word at
                    // 316.
                    ctx.R10 = ctx.R0;
                    ctx.R5 = Loads.Word(ctx.R0 + 112u, 553787650u);
                    ctx.R8 = ctx.R5;
                    {
                        uint __val = 2u;
                        ctx.N = (int)__val < 0;
                        ctx.Z = __val == 0;
                        ctx.R1 = __val;
                    }
                    // Loads the signed halfword at R8+2 as the argument to sub_80978C8; R1 = 2
                    // supplies the offset. Because the load is signed, values above 32767 arrive
                    // negative: 0xFFFF becomes 0xFFFFFFFF, which is -1.
                    ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 4288413595u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134601107u;
                    Funcs.sub_80978C8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134601106u)) return;
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                    ctx.R2 = 33797144u;
                    // Tests the byte at base plus 1644. Zero skips both calls. Nonzero calls
                    // sub_805E874: a nonzero byte from it leaves through label0, while zero runs
                    // sub_805E804 and carries on. Offset 1644 is set to 1 further down, in the
                    // move branch after FixedPointToInt returns nonzero.
                    ctx.R0 = Loads.Word(ctx.R2, 415242432u);
                    ctx.R3 = 1644u;
                    ctx.R0 = ctx.R0 + ctx.R3;
                    ctx.R0 = Memory.Read8(ctx.R0, 3490107398u);
                    {
                        uint __a = ctx.R0;
                        uint __b = 0u;
                        uint __r = __a - __b;
                        ctx.N = (int)__r < 0;
                        ctx.Z = __r == 0;
                        ctx.C = __a >= __b;
                        ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134601125u;
                        Funcs.sub_805E874(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134601124u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        {
                            uint __a = ctx.R0;
                            uint __b = 0u;
                            uint __r = __a - __b;
                            ctx.N = (int)__r < 0;
                            ctx.Z = __r == 0;
                            ctx.C = __a >= __b;
                            ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                        }
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto label0;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134601135u;
                        Funcs.sub_805E804(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134601134u)) return;
                    }
                    Scheduler.Cycles += 5 + CPUTiming.ROMFetch(6, 4, 3, 4, 2);
                    // Clears the bytes at 33747501 and 33747500 at the start of every pass.
                    // 33747500 works as a latch for bit 8 of the halfword at 33747504's neighbour
                    // 33707504: it is set while that bit is held and cleared at label26. 33747501
                    // is tested before the facing update and cleared after ShowMainMenu.
                    ctx.R0 = 33747501u;
                    ctx.R1 = 0u;
                    Memory.Write8(ctx.R0, (byte)ctx.R1);
                    ctx.R0 = 33747500u;
                    Memory.Write8(ctx.R0, (byte)ctx.R1);
                    ctx.R5 = 33797144u;
                    // Reads the word at base plus 1472, which is 184 shifted left by 3. label7,
                    // label8 and label9 store 0, 1 and 2 into this same word. Its sign chooses
                    // R6's low byte: a negative word gives 0 via label14, and zero or positive
                    // gives 1.
                    ctx.R0 = Loads.Word(ctx.R5, 13172937u);
                    ctx.R1 = 184u;
                    ctx.R1 = ctx.R1 << 3;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = Loads.Word(ctx.R0, 3657488896u);
                    {
                        uint __a = ctx.R0;
                        uint __b = 0u;
                        uint __r = __a - __b;
                        ctx.N = (int)__r < 0;
                        ctx.C = __a >= __b;
                        ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                    }
                    // After subtracting 0, the computed V is always false, so N == V holds exactly
                    // when the word is not negative. A value such as 0xFFFFFFFF, which is -1,
                    // fails the test and goes to label14.
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label14;
                    }
                    // R6 packs three byte fields that label39 reads. A nonzero byte 0 chooses the
                    // ShowMainMenu path. Byte 1 sets ShowMainMenu's first argument, which is 1
                    // when byte 1 is 0 and 0 otherwise. Byte 2 becomes its second argument. Here
                    // byte 0 is set to 1, and label15 then clears bytes 1 and 2.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    ctx.R0 = 0xFFFFFF00u;
                    ctx.R6 = ctx.R6 & ctx.R0;
                    ctx.R2 = 1u;
                    ctx.R6 = ctx.R6 | ctx.R2;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label15;
                    // label2 is entered from the first input test, when bits 0 and 1 of the
                    // halfword at 33707504 are both set and FixedPointToInt returns nonzero. It
                    // calls SetLeaderActionFields with 1, stores R4 (1, set before that test) at
                    // base plus 1651, and finishes at label38.
                    label2:;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    {
                        uint __val = 1u;
                        ctx.N = (int)__val < 0;
                        ctx.Z = __val == 0;
                        ctx.R0 = __val;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134601203u;
                    Funcs.SetLeaderActionFields(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134601202u)) return;
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 3, 2, 2, 1);
                    ctx.R3 = 33797144u;
                    ctx.R0 = Loads.Word(ctx.R3, 423631168u);
                    ctx.R5 = 1651u;
                    ctx.R0 = ctx.R0 + ctx.R5;
                    Memory.Write8(ctx.R0, (byte)ctx.R4);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label38;
                    // label3 is reached when ShouldMonsterRunAwayAndShowEffect returns a nonzero
                    // byte at label19. It loads the word stored at the fixed address 135255216
                    // into R1 and puts the leader in R0 for
                    // LogMessageByIdWithPopupCheckUser_Async. It then joins label18, which records
                    // action 1 as the normal path does.
                    label3:;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R0 = 135255216u;
                    ctx.R1 = Loads.Word(ctx.R0, 4160026612u);
                    ctx.R0 = ctx.R10;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134601235u;
                    Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134601234u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label18;
                    // label4 is taken when the first slot scan found no record with bits 0 and 3
                    // set, leaving R4 at 4. R0 gets the address 135236136, and label20 loads the
                    // word stored there as the message argument.
                    label4:;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R0 = 135236136u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label20;
                    // label5 is taken when the second slot scan found no record with bit 0 set and
                    // a nonzero byte at offset 284, leaving R3 at 4. SetMonsterActionFields
                    // receives R8+68, read back from R13+28, together with 23.
                    label5:;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R0 = Loads.Word(ctx.R13 + 28u, 4159174631u);
                    {
                        uint __val = 23u;
                        ctx.N = (int)__val < 0;
                        ctx.Z = __val == 0;
                        ctx.R1 = __val;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134601257u;
                    Funcs.SetMonsterActionFields(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134601256u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label38;
                    // label6 is taken when bit 1 of the halfword at 33707510 (33707504+6) is set.
                    // R6 becomes byte 0 = 1 and byte 1 = 0, and label13 clears byte 2. label39
                    // later calls ShowMainMenu with R0 = 1 and R1 = 0.
                    label6:;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 0, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R0 = 0xFFFFFF00u;
                    ctx.R6 = ctx.R6 & ctx.R0;
                    ctx.R3 = 1u;
                    ctx.R6 = ctx.R6 | ctx.R3;
                    ctx.R0 = 0xFFFF00FFu;
                    ctx.R6 = ctx.R6 & ctx.R0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label13;
                    // label7, label8 and label9 are taken when the flag byte at R13+1, +2 or +3 is
                    // nonzero. Each stores a value into the word at base plus 1472, sets R6's byte
                    // 0 to 1, and joins label11. label7 stores R1, which is 0 here because the
                    // bit-1 mask that led to this point was clear.
                    label7:;
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 3, 2, 2, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R5 = 33797144u;
                    ctx.R0 = Loads.Word(ctx.R5, 13762770u);
                    ctx.R2 = 184u;
                    ctx.R2 = ctx.R2 << 3;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    Memory.Write32(ctx.R0, ctx.R1);
                    ctx.R0 = 0xFFFFFF00u;
                    ctx.R6 = ctx.R6 & ctx.R0;
                    ctx.R3 = 1u;
                    ctx.R6 = ctx.R6 | ctx.R3;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label11;
                    // label8 stores the constant 1 into the same word at base plus 1472.
                    label8:;
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 3, 2, 2, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R5 = 33797144u;
                    ctx.R0 = Loads.Word(ctx.R5, 13172937u);
                    ctx.R1 = 184u;
                    ctx.R1 = ctx.R1 << 3;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R2 = 1u;
                    Memory.Write32(ctx.R0, ctx.R2);
                    ctx.R0 = 0xFFFFFF00u;
                    ctx.R6 = ctx.R6 & ctx.R0;
                    ctx.R6 = ctx.R6 | ctx.R2;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label11;
                    // label9 stores R2, which still holds 2 from the bit mask at label23.
                    label9:;
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 3, 2, 2, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R3 = 33797144u;
                    ctx.R0 = Loads.Word(ctx.R3, 15532269u);
                    ctx.R5 = 184u;
                    ctx.R5 = ctx.R5 << 3;
                    ctx.R0 = ctx.R0 + ctx.R5;
                    Memory.Write32(ctx.R0, ctx.R2);
                    ctx.R0 = 0xFFFFFF00u;
                    ctx.R6 = ctx.R6 & ctx.R0;
                    ctx.R0 = 1u;
                    ctx.R6 = ctx.R6 | ctx.R0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label11;
                    // label10 is taken when the flag byte at R13+4 is nonzero. It leaves the word
                    // at base plus 1472 untouched and only sets R6's byte 0 to 1 before label11.
                    label10:;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R0 = 0xFFFFFF00u;
                    ctx.R6 = ctx.R6 & ctx.R0;
                    ctx.R1 = 1u;
                    ctx.R6 = ctx.R6 | ctx.R1;
                    // label11 clears byte 1 and sets byte 2 to 1, since 128 << 9 = 65536. Worked
                    // example: the low three bytes of R6 end as 0x010001, so label39 passes R0 = 1
                    // (byte 1 is 0) and R1 = 1 to ShowMainMenu.
                    label11:;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 2, 0, 2);
                    ctx.R0 = 0xFFFF00FFu;
                    ctx.R6 = ctx.R6 & ctx.R0;
                    ctx.R0 = 0xFF00FFFFu;
                    ctx.R6 = ctx.R6 & ctx.R0;
                    ctx.R0 = 128u;
                    ctx.R0 = ctx.R0 << 9;
                    ctx.R6 = ctx.R6 | ctx.R0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label38;
                    // label12 is taken when the pass counter at R13+8 exceeds 1799. It sets byte 0
                    // to 1 and byte 1 to 1, since 128 << 1 = 256, and label13 clears byte 2. With
                    // byte 1 nonzero, ShowMainMenu later receives R0 = 0 and R1 = 0.
                    label12:;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 2, 2, 0, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R0 = 0xFFFFFF00u;
                    ctx.R6 = ctx.R6 & ctx.R0;
                    ctx.R2 = 1u;
                    ctx.R6 = ctx.R6 | ctx.R2;
                    ctx.R0 = 0xFFFF00FFu;
                    ctx.R6 = ctx.R6 & ctx.R0;
                    ctx.R0 = 128u;
                    ctx.R0 = ctx.R0 << 1;
                    ctx.R6 = ctx.R6 | ctx.R0;
                    // label13 is shared by label6 and label12. It clears only byte 2 and keeps
                    // whatever byte 1 each of them set.
                    label13:;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                    ctx.R0 = 0xFF00FFFFu;
                    ctx.R6 = ctx.R6 & ctx.R0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label38;
                    // label14 handles a negative word at base plus 1472. Byte 0 is cleared, so
                    // this pass will enter the polling loop.
                    label14:;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 0xFFFFFF00u;
                    ctx.R6 = ctx.R6 & ctx.R0;
                    // label15 clears bytes 1 and 2 after either outcome of the sign test. It then
                    // starts the per-pass set-up: the counter at R13+8 is zeroed before
                    // SetLeaderActionFields runs with R0 = 0.
                    label15:;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 3, 3, 0, 2);
                    ctx.R0 = 0xFFFF00FFu;
                    ctx.R6 = ctx.R6 & ctx.R0;
                    ctx.R0 = 0xFF00FFFFu;
                    ctx.R6 = ctx.R6 & ctx.R0;
                    ctx.R3 = 0u;
                    Memory.Write32(ctx.R13 + 8u, ctx.R3);
                    {
                        uint __val = 0u;
                        ctx.N = (int)__val < 0;
                        ctx.Z = __val == 0;
                        ctx.R0 = __val;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134601471u;
                    Funcs.SetLeaderActionFields(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134601470u)) return;
                    Scheduler.Cycles += 5 + CPUTiming.ROMFetch(5, 4, 5, 5, 3);
                    // Copies the low byte of the just-zeroed counter at R13+8 into the bytes at
                    // 33747504 and 33747505, so both start every pass at 0.
                    ctx.R0 = 33747504u;
                    ctx.R5 = ctx.R13;
                    ctx.R5 = Memory.Read8(ctx.R5 + 8u, 1209092113u);
                    Memory.Write8(ctx.R0, (byte)ctx.R5);
                    ctx.R0 = 33747505u;
                    ctx.R1 = ctx.R13;
                    ctx.R1 = Memory.Read8(ctx.R1 + 8u, 103810608u);
                    Memory.Write8(ctx.R0, (byte)ctx.R1);
                    // R0 = R6 << 24 keeps only byte 0 and is stored at R13+20. R13+28 gets R8+68,
                    // and R13+24 gets the pointer saved at R13+16 plus 50. The polling loop reads
                    // all of these slots, so they must be written before label16 is entered.
                    ctx.R0 = ctx.R6 << 24;
                    ctx.R2 = ctx.R8;
                    ctx.R2 = ctx.R2 + 68u;
                    Memory.Write32(ctx.R13 + 28u, ctx.R2);
                    Memory.Write32(ctx.R13 + 20u, ctx.R0);
                    ctx.R3 = Loads.Word(ctx.R13 + 16u, 2466681606u);
                    ctx.R3 = ctx.R3 + 50u;
                    Memory.Write32(ctx.R13 + 24u, ctx.R3);
                    // A nonzero byte 0 means the word at base plus 1472 was not negative; polling
                    // is skipped and control goes straight to label38. There label39 takes the
                    // menu path unless the halfword at R8+68 is 45 or 19. A zero byte 0 falls into
                    // label16.
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label38;
                    }
                    // label16 is the head of the polling loop and is repeated from label37. Each
                    // pass adds 1 to the halfword at 33747502; only 16 bits are stored, so 65535
                    // wraps to 0.
                    label16:;
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 2, 2, 3, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R0 = 33747502u;
                    ctx.R1 = Loads.Halfword(ctx.R0, 2147581953u);
                    ctx.R1 = ctx.R1 + 1u;
                    Memory.Write16(ctx.R0, (ushort)ctx.R1);
                    // The counter at R13+8 counts consecutive passes in which the byte at the
                    // R13+24 pointer reads 0. A nonzero byte resets the counter to 0, and a zero
                    // byte adds 1. After 1800 zero passes in a row it exceeds 1799, which label23
                    // can turn into label12.
                    ctx.R5 = Loads.Word(ctx.R13 + 24u, 671098880u);
                    ctx.R0 = Memory.Read8(ctx.R5, 3490697231u);
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                        ctx.R0 = 0u;
                        Memory.Write32(ctx.R13 + 8u, ctx.R0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label17;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 0, 1);
                    ctx.R1 = Loads.Word(ctx.R13 + 8u, 2432864514u);
                    ctx.R1 = ctx.R1 + 1u;
                    Memory.Write32(ctx.R13 + 8u, ctx.R1);
                    // label17 is the one-shot countdown. Starting from 3, passes one and two store
                    // 2 and 1. Pass three stores 0 and calls sub_8075680 with R0 = 0. Later passes
                    // read 0 and skip both the decrement and the call.
                    label17:;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R2 = Loads.Word(ctx.R13 + 12u, 3490107398u);
                    {
                        uint __a = ctx.R2;
                        uint __b = 0u;
                        uint __r = __a - __b;
                        ctx.N = (int)__r < 0;
                        ctx.Z = __r == 0;
                        ctx.C = __a >= __b;
                        ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                        ctx.R2 = ctx.R2 - 1u;
                        Memory.Write32(ctx.R13 + 12u, ctx.R2);
                        {
                            uint __a = ctx.R2;
                            uint __b = 0u;
                            uint __r = __a - __b;
                            ctx.N = (int)__r < 0;
                            ctx.Z = __r == 0;
                            ctx.C = __a >= __b;
                            ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                        }
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            {
                                uint __val = 0u;
                                ctx.N = (int)__val < 0;
                                ctx.Z = __val == 0;
                                ctx.R0 = __val;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134601583u;
                            Funcs.sub_8075680(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134601582u)) return;
                        }
                    }
                    // TryCreateModeArrows receives the leader from R10 on every pass. R7 is then
                    // reset to 0 before the flag bytes are cleared.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R10;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134601589u;
                    Funcs.TryCreateModeArrows(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134601588u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Clears the five flag bytes from R13+4 down to R13+0, writing each byte
                    // before stepping down. Trace: R0 takes the values R13+4, +3, +2, +1 and +0.
                    // After the fifth write R0 is R13-1, the signed test R0 < R13 holds, and the
                    // loop ends.
                    ctx.R7 = 0u;
                    ctx.R1 = 0u;
                    ctx.R0 = ctx.R13 + 4u;
                    while (true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        Memory.Write8(ctx.R0, (byte)ctx.R1);
                        ctx.R0 = ctx.R0 - 1u;
                        {
                            uint __a = ctx.R0;
                            uint __b = ctx.R13;
                            uint __r = __a - __b;
                            ctx.N = (int)__r < 0;
                            ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                        }
                        if (ctx.N != ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
                    // First input test on the halfword at 33707504. Bit 0 (1) and bit 1 (2) must
                    // both be set before FixedPointToInt is consulted. Only a nonzero result goes
                    // to label2; every other case falls through to the next test. R4 = 1 is set
                    // beforehand so that label2 can store it.
                    ctx.R0 = 33707504u;
                    ctx.R1 = Loads.Halfword(ctx.R0, 536944641u);
                    ctx.R4 = 1u;
                    ctx.R0 = 1u;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = 2u;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        {
                            uint __a = ctx.R0;
                            uint __b = 0u;
                            uint __r = __a - __b;
                            ctx.Z = __r == 0;
                            ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                        }
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            // 158 shifted left by 1 gives offset 316. The word at R8+316 is passed
                            // to FixedPointToInt, and its R0 result is tested for zero.
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 2, 0, 1);
                            ctx.R0 = 158u;
                            {
                                uint __val = ctx.R0 << 1;
                                ctx.N = (int)__val < 0;
                                ctx.Z = __val == 0;
                                ctx.C = (ctx.R0 & 0x80000000u) != 0;
                                ctx.R0 = __val;
                            }
                            ctx.R0 = ctx.R0 + ctx.R8;
                            ctx.R0 = Loads.Word(ctx.R0, 4233559126u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134601637u;
                            Funcs.FixedPointToInt(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134601636u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            {
                                uint __a = ctx.R0;
                                uint __b = 0u;
                                uint __r = __a - __b;
                                ctx.Z = __r == 0;
                                ctx.C = __a >= __b;
                                ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                            }
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto label2;
                            }
                        }
                    }
                    // Second test. R9 = 0 and R5 = 1 are set first; R5 is the value label18
                    // stores. If bit 0 of the halfword at 33707506 is clear, control goes to
                    // label23. If it is set, bit 1 of the halfword at 33707504 is checked next.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 1, 1, 1);
                    ctx.R3 = 0u;
                    ctx.R9 = ctx.R3;
                    ctx.R4 = 33707504u;
                    ctx.R1 = Loads.Halfword(ctx.R4 + 2u, 536944641u);
                    ctx.R5 = 1u;
                    ctx.R0 = 1u;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.Z = ctx.R0 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label23;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R1 = Loads.Halfword(ctx.R4, 1074282504u);
                    ctx.R0 = 2u;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    {
                        uint __a = ctx.R0;
                        uint __b = 0u;
                        uint __r = __a - __b;
                        ctx.Z = __r == 0;
                        ctx.C = __a >= __b;
                        ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                    }
                    // If bit 1 at 33707504 is clear, control goes to label19. If it is set, the
                    // word at R8+316 is converted: a zero result goes to label23, and a nonzero
                    // result falls into label18.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label19;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 2, 0, 1);
                    ctx.R0 = 158u;
                    {
                        uint __val = ctx.R0 << 1;
                        ctx.N = (int)__val < 0;
                        ctx.Z = __val == 0;
                        ctx.C = (ctx.R0 & 0x80000000u) != 0;
                        ctx.R0 = __val;
                    }
                    ctx.R0 = ctx.R0 + ctx.R8;
                    ctx.R0 = Loads.Word(ctx.R0, 4231986238u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134601685u;
                    Funcs.FixedPointToInt(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134601684u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint __a = ctx.R0;
                        uint __b = 0u;
                        uint __r = __a - __b;
                        ctx.Z = __r == 0;
                        ctx.C = __a >= __b;
                        ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label23;
                    }
                    // label18 records action 1 through SetLeaderActionFields and stores R5 as a
                    // byte at base plus 1651. Both routes into it, the fall-through and label3,
                    // come after R5 was set to 1 in the second test.
                    label18:;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint __val = 1u;
                        ctx.N = (int)__val < 0;
                        ctx.Z = __val == 0;
                        ctx.R0 = __val;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134601697u;
                    Funcs.SetLeaderActionFields(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134601696u)) return;
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 3, 2, 2, 1);
                    ctx.R1 = 33797144u;
                    ctx.R0 = Loads.Word(ctx.R1, 411048064u);
                    ctx.R2 = 1651u;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    Memory.Write8(ctx.R0, (byte)ctx.R5);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label38;
                    // label19 is reached when bit 0 at 33707506 is set but bit 1 at 33707504 is
                    // clear. ShouldMonsterRunAwayAndShowEffect(R10, 1) decides first: a nonzero
                    // low byte goes to label3. Otherwise bit 9 (128 << 2 = 512) of the halfword at
                    // 33707504 chooses: set runs the slot scans, and clear goes to label22.
                    label19:;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R10;
                    {
                        uint __val = 1u;
                        ctx.N = (int)__val < 0;
                        ctx.Z = __val == 0;
                        ctx.R1 = __val;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134601729u;
                    Funcs.ShouldMonsterRunAwayAndShowEffect(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134601728u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    {
                        uint __a = ctx.R0;
                        uint __b = 0u;
                        uint __r = __a - __b;
                        ctx.N = (int)__r < 0;
                        ctx.Z = __r == 0;
                        ctx.C = __a >= __b;
                        ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label3;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                    ctx.R0 = Loads.Halfword(ctx.R4, 10158235u);
                    ctx.R3 = 128u;
                    ctx.R3 = ctx.R3 << 2;
                    ctx.R1 = ctx.R3;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    {
                        uint __a = ctx.R0;
                        uint __b = 0u;
                        uint __r = __a - __b;
                        ctx.N = (int)__r < 0;
                        ctx.Z = __r == 0;
                        ctx.C = __a >= __b;
                        ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label22;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // First slot scan over four 8-byte records starting at R8+280 (140 << 1). It
                    // stops at the first record whose flag byte has both bit 0 and bit 3 (R3 = 8)
                    // set, leaving that record's index in R4. Example: flag bytes 0x01 then 0x09
                    // stop at index 1. With no match, R4 ends at 4.
                    ctx.R4 = 0u;
                    ctx.R2 = 140u;
                    ctx.R2 = ctx.R2 << 1;
                    ctx.R2 = ctx.R2 + ctx.R8;
                    ctx.R3 = 8u;
                    while (true) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
                        ctx.R0 = 1u;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R3;
                            ctx.R0 = ctx.R0 & ctx.R1;
                            ctx.Z = ctx.R0 == 0;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R2 = ctx.R2 + 8u;
                        ctx.R4 = ctx.R4 + 1u;
                        {
                            uint __a = ctx.R4;
                            uint __b = 3u;
                            uint __r = __a - __b;
                            ctx.N = (int)__r < 0;
                            ctx.Z = __r == 0;
                            ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                        }
                        // The condition !Z && N == V is a signed greater-than, so the loop ends
                        // once R4 > 3, that is, after index 3 has been checked.
                        if (!ctx.Z && ctx.N == ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint __a = ctx.R4;
                        uint __b = 4u;
                        uint __r = __a - __b;
                        ctx.N = (int)__r < 0;
                        ctx.Z = __r == 0;
                        ctx.C = __a >= __b;
                        ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                    }
                    // R4 == 4 means no record matched, which leads to label4 and its message. Any
                    // index from 0 to 3 continues to the second scan.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label4;
                    }
                    // Second slot scan over the same four records. It looks for a record with bit
                    // 0 set (R7 = 1 is the mask) and a nonzero byte at offset 284 (142 << 1). R2
                    // walks the record base and R3 the index. R3 reaching 4 means no match and
                    // leads to label5.
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R3 = 0u;
                    ctx.R5 = 140u;
                    ctx.R5 = ctx.R5 << 1;
                    ctx.R7 = 1u;
                    ctx.R2 = ctx.R8;
                    while (true) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        ctx.R0 = ctx.R3 << 3;
                        ctx.R0 = ctx.R0 + ctx.R8;
                        ctx.R0 = ctx.R0 + ctx.R5;
                        ctx.R1 = Memory.Read8(ctx.R0, 1074282504u);
                        ctx.R0 = ctx.R7;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                            ctx.R1 = 142u;
                            ctx.R1 = ctx.R1 << 1;
                            ctx.R0 = ctx.R2 + ctx.R1;
                            ctx.R0 = Memory.Read8(ctx.R0, 3506688259u);
                            ctx.Z = ctx.R0 == 0;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R2 = ctx.R2 + 8u;
                        ctx.R3 = ctx.R3 + 1u;
                        {
                            uint __a = ctx.R3;
                            uint __b = 3u;
                            uint __r = __a - __b;
                            ctx.N = (int)__r < 0;
                            ctx.Z = __r == 0;
                            ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                        }
                        if (!ctx.Z && ctx.N == ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint __a = ctx.R3;
                        uint __b = 4u;
                        uint __r = __a - __b;
                        ctx.Z = __r == 0;
                        ctx.C = __a >= __b;
                        ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label5;
                    }
                    // Starting at the index the first scan found (R4), this loop checks each
                    // record's byte at offset 284; the first nonzero one goes to label21. After a
                    // zero it moves to the next record, but only while the index stays at most 3
                    // and that record's offset-280 byte has bit 1 (R5 = 2) set. Example: R4 = 1,
                    // record 1 reads 0, record 2 has bit 1 and a nonzero byte, so label21.
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R7 = 0u;
                    ctx.R3 = ctx.R4;
                    {
                        uint __a = ctx.R4;
                        uint __b = 3u;
                        uint __r = __a - __b;
                        ctx.N = (int)__r < 0;
                        ctx.Z = __r == 0;
                        ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(10, 0, 0, 0, 0);
                        ctx.R0 = ctx.R4 << 3;
                        ctx.R2 = ctx.R0;
                        ctx.R2 = ctx.R2 + ctx.R8;
                        ctx.R12 = ctx.R2;
                        ctx.R5 = 142u;
                        ctx.R5 = ctx.R5 << 1;
                        ctx.R0 = ctx.R0 + ctx.R5;
                        ctx.R1 = ctx.R8;
                        ctx.R2 = ctx.R0 + ctx.R1;
                        ctx.R5 = 2u;
                        while (true) {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                            ctx.R0 = Memory.Read8(ctx.R2, 3508195610u);
                            {
                                uint __a = ctx.R0;
                                uint __b = 0u;
                                uint __r = __a - __b;
                                ctx.Z = __r == 0;
                                ctx.C = __a >= __b;
                                ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                            }
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto label21;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                            ctx.R0 = 8u;
                            ctx.R12 = ctx.R12 + ctx.R0;
                            ctx.R2 = ctx.R2 + 8u;
                            ctx.R3 = ctx.R3 + 1u;
                            {
                                uint __a = ctx.R3;
                                uint __b = 3u;
                                uint __r = __a - __b;
                                ctx.N = (int)__r < 0;
                                ctx.Z = __r == 0;
                                ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                            }
                            if (!ctx.Z && ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.Z = ctx.R3 - ctx.R4 == 0;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                                ctx.R0 = 140u;
                                ctx.R0 = ctx.R0 << 1;
                                ctx.R0 = ctx.R0 + ctx.R12;
                                ctx.R1 = Memory.Read8(ctx.R0, 1074282504u);
                                ctx.R0 = ctx.R5;
                                ctx.R0 = ctx.R0 & ctx.R1;
                                ctx.Z = ctx.R0 == 0;
                                if (ctx.Z) {
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint __a = ctx.R7;
                        uint __b = 0u;
                        uint __r = __a - __b;
                        ctx.N = (int)__r < 0;
                        ctx.Z = __r == 0;
                        ctx.C = __a >= __b;
                        ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label21;
                    }
                    // When the walk finds no nonzero offset-284 byte, the fixed address 135236172
                    // is handed to label20, which loads the word stored there as the message.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                    ctx.R0 = 135236172u;
                    // label20 is the shared message path. R0 holds a fixed address, 135236136 from
                    // label4 or 135236172 from the walk. The word stored there becomes R1, the
                    // leader goes in R0 for LogMessageByIdWithPopupCheckUser_Async, and the pass
                    // continues at label38.
                    label20:;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R1 = Loads.Word(ctx.R0, 4160026612u);
                    ctx.R0 = ctx.R10;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134601925u;
                    Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134601924u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label38;
                    // label21: SetMonsterActionFields receives R8+68, read from R13+28, together
                    // with 20. Then GetTeamMemberEntityIndex(R10)'s result is stored as a byte at
                    // R8+72. R4, the index the first scan stopped at, is stored as a byte at
                    // R8+80, even when the walk ended on a later record.
                    label21:;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R13 + 28u, 4159109094u);
                    {
                        uint __val = 20u;
                        ctx.N = (int)__val < 0;
                        ctx.Z = __val == 0;
                        ctx.R1 = __val;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134601941u;
                    Funcs.SetMonsterActionFields(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134601940u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R10;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134601947u;
                    Funcs.GetTeamMemberEntityIndex(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134601946u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 0, 0);
                    ctx.R1 = ctx.R8;
                    ctx.R1 = ctx.R1 + 72u;
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                    ctx.R0 = ctx.R8;
                    ctx.R0 = ctx.R0 + 80u;
                    Memory.Write8(ctx.R0, (byte)ctx.R4);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label38;
                    // label22 is reached when bit 9 at 33707504 is clear. sub_805EF60 receives the
                    // leader in R0 and R8 in R1. A nonzero low byte ends the pass at label38 with
                    // nothing more. A zero byte first calls SetMonsterActionFields with R8+68 and
                    // 50.
                    label22:;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R10;
                    ctx.R1 = ctx.R8;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134601969u;
                    Funcs.sub_805EF60(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134601968u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    {
                        uint __a = ctx.R0;
                        uint __b = 0u;
                        uint __r = __a - __b;
                        ctx.Z = __r == 0;
                        ctx.C = __a >= __b;
                        ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label38;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R13 + 28u, 4159109094u);
                    {
                        uint __val = 50u;
                        ctx.N = (int)__val < 0;
                        ctx.Z = __val == 0;
                        ctx.R1 = __val;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134601985u;
                    Funcs.SetMonsterActionFields(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134601984u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label38;
                    // label23 handles the case where neither earlier test produced an action. Bit
                    // 1 of the halfword at 33707510 goes to label6. Otherwise the flag bytes at
                    // R13+1 to R13+4 are checked in order, and the first nonzero one chooses
                    // label7 to label10. Shifting the mask left then right by 16 keeps a halfword,
                    // which is 0 or 2 here.
                    label23:;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 1, 1, 1);
                    ctx.R3 = 33707504u;
                    ctx.R1 = Loads.Halfword(ctx.R3 + 6u, 470817808u);
                    ctx.R2 = 2u;
                    ctx.R0 = ctx.R2;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.R0 = ctx.R0 << 16;
                    ctx.R1 = ctx.R0 >> 16;
                    ctx.Z = ctx.R1 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label6;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R0 = ctx.R13;
                    ctx.R0 = Memory.Read8(ctx.R0 + 1u, 3489714176u);
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label7;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R0 = ctx.R13;
                    ctx.R0 = Memory.Read8(ctx.R0 + 2u, 3489714176u);
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label8;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R0 = ctx.R13;
                    ctx.R0 = Memory.Read8(ctx.R0 + 3u, 3489714176u);
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label9;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R0 = ctx.R13;
                    ctx.R0 = Memory.Read8(ctx.R0 + 4u, 3489714176u);
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label10;
                    }
                    // Signed comparison of the pass counter with 1799. Z || N != V means
                    // less-or-equal, so a count of 1799 stays on this path, while 1800 and above
                    // go to label12.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                    ctx.R0 = 1799u;
                    ctx.R1 = Loads.Word(ctx.R13 + 8u, 3707821312u);
                    {
                        uint __a = ctx.R1;
                        uint __b = ctx.R0;
                        uint __r = __a - __b;
                        ctx.N = (int)__r < 0;
                        ctx.Z = __r == 0;
                        ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                    }
                    if (ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label12;
                    }
                    // Reads the byte at offset 9 of the structure pointed to by the word at
                    // 33797228 into R4. Only when that byte is 0 and bit 1 of the halfword at
                    // 33707506 is set does the block below run. Every other combination ends at
                    // label24.
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
                    ctx.R0 = 33797228u;
                    ctx.R0 = Loads.Word(ctx.R0, 738208768u);
                    ctx.R4 = Memory.Read8(ctx.R0 + 9u, 3507867925u);
                    ctx.Z = ctx.R4 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R1 = Loads.Halfword(ctx.R3 + 2u, 1074282504u);
                        ctx.R0 = ctx.R2;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.Z = ctx.R7 == 0;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto label24;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R2 = 0u;
                            ctx.Z = ctx.R2 == 0;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto label24;
                            }
                        }
                        // Inside the block, a nonzero byte at the R13+24 pointer triggers
                        // sub_804AA60. Then R4, which is 0 on this path, is stored at 33747501,
                        // and ResetRepeatTimers and ResetUnusedInputStruct run. A zero byte skips
                        // all of this.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                        ctx.R3 = Loads.Word(ctx.R13 + 24u, 671098880u);
                        ctx.R0 = Memory.Read8(ctx.R3, 3490172935u);
                        {
                            uint __a = ctx.R0;
                            uint __b = 0u;
                            uint __r = __a - __b;
                            ctx.N = (int)__r < 0;
                            ctx.Z = __r == 0;
                            ctx.C = __a >= __b;
                            ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                        }
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134602099u;
                            Funcs.sub_804AA60(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134602098u)) return;
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                            ctx.R0 = 33747501u;
                            Memory.Write8(ctx.R0, (byte)ctx.R4);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134602107u;
                            Funcs.ResetRepeatTimers(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134602106u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134602111u;
                            Funcs.ResetUnusedInputStruct(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134602110u)) return;
                        }
                    }
                    // label24: when bit 9 of the halfword at 33707504 and bit 1 of the halfword at
                    // 33707506 are both set, DisplayMessageLog runs, followed by the same two
                    // reset calls. This does not end the pass; control continues to the bit-8
                    // latch below.
                    label24:;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 1, 1, 1);
                    ctx.R2 = 33707504u;
                    ctx.R0 = Loads.Halfword(ctx.R2, 11337901u);
                    ctx.R5 = 128u;
                    ctx.R5 = ctx.R5 << 2;
                    ctx.R1 = ctx.R5;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R1 = Loads.Halfword(ctx.R2 + 2u, 1074282504u);
                        ctx.R0 = 2u;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        {
                            uint __a = ctx.R0;
                            uint __b = 0u;
                            uint __r = __a - __b;
                            ctx.N = (int)__r < 0;
                            ctx.Z = __r == 0;
                            ctx.C = __a >= __b;
                            ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                        }
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134602141u;
                            Funcs.DisplayMessageLog(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134602140u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134602145u;
                            Funcs.ResetRepeatTimers(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134602144u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134602149u;
                            Funcs.ResetUnusedInputStruct(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134602148u)) return;
                        }
                    }
                    // Bit 8 (128 << 1 = 256) of the halfword at 33707504 drives a latch in the
                    // byte at 33747500, which is 1 while the bit is set. On the first pass where
                    // the bit is seen set, with the latch still 0, the counter at 33747502 is
                    // reset to 0. When the bit is clear, label26 clears the latch. R4 = 0 supplies
                    // the zero for both stores.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 1, 1, 1);
                    ctx.R4 = 0u;
                    ctx.R0 = 33707504u;
                    ctx.R0 = Loads.Halfword(ctx.R0, 5374034u);
                    ctx.R2 = 128u;
                    ctx.R2 = ctx.R2 << 1;
                    ctx.R1 = ctx.R2;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label26;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                    ctx.R1 = 33747500u;
                    ctx.R0 = Memory.Read8(ctx.R1, 3506557185u);
                    ctx.Z = ctx.R0 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 1, 1);
                        ctx.R0 = 33747502u;
                        Memory.Write16(ctx.R0, (ushort)ctx.R4);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                    ctx.R3 = 1u;
                    Memory.Write8(ctx.R1, (byte)ctx.R3);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label27;
                    // label25: the table scan found an entry, and R4 holds its 0-based index.
                    // SetLeaderActionFields(11) runs. Then R8+72 gets R4 + 1 as a byte, and the
                    // halfwords at R8+76 and R8+78 get 0. Example: a match at entry 2 stores 3.
                    // Control then checks R8+68 at label29.
                    label25:;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    {
                        uint __val = 11u;
                        ctx.N = (int)__val < 0;
                        ctx.Z = __val == 0;
                        ctx.R0 = __val;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134602215u;
                    Funcs.SetLeaderActionFields(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134602214u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 3, 3, 0, 0);
                    ctx.R2 = ctx.R4 + 1u;
                    ctx.R0 = ctx.R8;
                    ctx.R0 = ctx.R0 + 72u;
                    ctx.R1 = 0u;
                    Memory.Write8(ctx.R0, (byte)ctx.R2);
                    ctx.R0 = ctx.R0 + 4u;
                    Memory.Write16(ctx.R0, (ushort)ctx.R1);
                    ctx.R0 = ctx.R0 + 2u;
                    Memory.Write16(ctx.R0, (ushort)ctx.R1);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label29;
                    // label26: bit 8 is clear, so the latch at 33747500 is released.
                    label26:;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 1, 1);
                    ctx.R0 = 33747500u;
                    Memory.Write8(ctx.R0, (byte)ctx.R4);
                    // label27 computes R3 as a yes or no. R3 stays 0 when the byte at offset 9 of
                    // the 33797228 structure is nonzero. Otherwise R3 becomes 1 if bit 8 of the
                    // halfword at 33707510 is set, or R9 is nonzero, or bit 3 (8) of the halfword
                    // at 33707506 is set. Only when all three are clear does label28 see 0.
                    label27:;
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 1, 2, 1);
                    ctx.R3 = 0u;
                    ctx.R0 = 33797228u;
                    ctx.R0 = Loads.Word(ctx.R0, 671098880u);
                    ctx.R0 = Memory.Read8(ctx.R0 + 9u, 3507540240u);
                    ctx.Z = ctx.R0 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 1, 1, 1);
                        ctx.R2 = 33707504u;
                        ctx.R0 = Loads.Halfword(ctx.R2 + 6u, 7143533u);
                        ctx.R5 = 128u;
                        ctx.R5 = ctx.R5 << 1;
                        ctx.R1 = ctx.R5;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R9;
                            ctx.Z = ctx.R0 == 0;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                ctx.R1 = Loads.Halfword(ctx.R2 + 2u, 1074282504u);
                                ctx.R0 = 8u;
                                ctx.R0 = ctx.R0 & ctx.R1;
                                ctx.Z = ctx.R0 == 0;
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto label28;
                                }
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R3 = 1u;
                    }
                    // label28: when R3 is 1, sub_805E738(R10) runs and 33747501 is set to 1. The
                    // byte at R8+70 is copied to the R13+16 pointer plus 51, and 255 is stored at
                    // plus 52. ResetRepeatTimers runs last. The copy reads R8+70 before the facing
                    // code further down rewrites it.
                    label28:;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint __a = ctx.R3;
                        uint __b = 0u;
                        uint __r = __a - __b;
                        ctx.N = (int)__r < 0;
                        ctx.Z = __r == 0;
                        ctx.C = __a >= __b;
                        ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R10;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134602295u;
                        Funcs.sub_805E738(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134602294u)) return;
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 4, 6, 2, 2);
                        ctx.R0 = 33747501u;
                        ctx.R1 = 1u;
                        Memory.Write8(ctx.R0, (byte)ctx.R1);
                        ctx.R0 = ctx.R8;
                        ctx.R0 = ctx.R0 + 70u;
                        ctx.R0 = Memory.Read8(ctx.R0, 825438515u);
                        ctx.R1 = Loads.Word(ctx.R13 + 16u, 1879601160u);
                        ctx.R1 = ctx.R1 + 51u;
                        Memory.Write8(ctx.R1, (byte)ctx.R0);
                        ctx.R1 = Loads.Word(ctx.R13 + 16u, 553591039u);
                        {
                            uint __a = ctx.R1;
                            uint __b = 52u;
                            uint __r = __a + __b;
                            ctx.C = __r < __a;
                            ctx.V = (((__a ^ __r) & (__b ^ __r)) >> 31) != 0;
                            ctx.R1 = __r;
                        }
                        {
                            uint __val = 255u;
                            ctx.N = (int)__val < 0;
                            ctx.Z = __val == 0;
                            ctx.R0 = __val;
                        }
                        Memory.Write8(ctx.R1, (byte)ctx.R0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134602325u;
                        Funcs.ResetRepeatTimers(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134602324u)) return;
                    }
                    // R4 becomes 1 when the word at 33707504 has both bit 9 and bit 24 set, or
                    // when the flag byte at R13+0 is nonzero. For example, 0x01000200 masked with
                    // 0x1000200 equals the mask. Otherwise control goes directly to label30,
                    // skipping the table scan and the R8+68 check.
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 1, 2, 1);
                    ctx.R0 = 33707504u;
                    ctx.R1 = Loads.Word(ctx.R0, 1073823745u);
                    ctx.R0 = 0x1000200u;
                    ctx.R1 = ctx.R1 & ctx.R0;
                    ctx.Z = ctx.R1 - ctx.R0 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R4 = 1u;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R0 = ctx.R13;
                    ctx.R0 = Memory.Read8(ctx.R0, 3489714176u);
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R4 = 1u;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R4 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label30;
                    }
                    // Table scan over up to 20 entries, 4 bytes apart, starting at the address
                    // stored at 33797216. The first entry whose byte has both bit 0 and bit 4 (R3
                    // = 16) set goes to label25. After index 19 the signed test R4 > 19 ends the
                    // loop, and control reaches label29 with no action.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                    ctx.R4 = 0u;
                    ctx.R0 = 33797216u;
                    ctx.R2 = Loads.Word(ctx.R0, 2014410769u);
                    ctx.R3 = 16u;
                    while (true) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
                        ctx.R0 = 1u;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R3;
                            ctx.R0 = ctx.R0 & ctx.R1;
                            {
                                uint __a = ctx.R0;
                                uint __b = 0u;
                                uint __r = __a - __b;
                                ctx.Z = __r == 0;
                                ctx.C = __a >= __b;
                                ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                            }
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto label25;
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R2 = ctx.R2 + 4u;
                        ctx.R4 = ctx.R4 + 1u;
                        {
                            uint __a = ctx.R4;
                            uint __b = 19u;
                            uint __r = __a - __b;
                            ctx.N = (int)__r < 0;
                            ctx.Z = __r == 0;
                            ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                        }
                        if (!ctx.Z && ctx.N == ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    // label29: a nonzero halfword at R8+68, whose address comes from R13+28, ends
                    // the pass at label38. A zero halfword goes on to label30.
                    label29:;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    ctx.R2 = Loads.Word(ctx.R13 + 28u, 671098880u);
                    ctx.R0 = Loads.Halfword(ctx.R2, 3489714176u);
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label38;
                    }
                    // label30: the block below runs only when all three conditions hold: the byte
                    // at base plus 98826 is 0, the byte at offset 4 of the 33797228 structure is
                    // not 6, and bit 2 (4) of the halfword at 33707506 is set. Otherwise control
                    // passes straight to the direction code.
                    label30:;
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                    ctx.R5 = 33797144u;
                    ctx.R3 = Loads.Word(ctx.R5, 408426584u);
                    ctx.R1 = 98826u;
                    ctx.R0 = ctx.R3 + ctx.R1;
                    ctx.R0 = Memory.Read8(ctx.R0, 3513504107u);
                    ctx.Z = ctx.R0 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
                        ctx.R0 = 33797228u;
                        ctx.R2 = Loads.Word(ctx.R0, 671492102u);
                        ctx.R0 = Memory.Read8(ctx.R2 + 4u, 3496398950u);
                        ctx.Z = ctx.R0 - 6u == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                            ctx.R0 = 33707504u;
                            ctx.R1 = Loads.Halfword(ctx.R0 + 2u, 1074282504u);
                            ctx.R0 = 4u;
                            ctx.R0 = ctx.R0 & ctx.R1;
                            ctx.Z = ctx.R0 == 0;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                // Saves the offset-4 byte in R4 so it can be written back after
                                // the loop. Then 33746432 and base plus 98836 are set to 1.
                                // GameOptions_SetTransparentMiniMap runs only when
                                // GameOptions_ShowMiniMap returns a zero low byte.
                                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 4, 4, 2, 1);
                                ctx.R4 = Memory.Read8(ctx.R2 + 4u, 570499585u);
                                ctx.R0 = 33746432u;
                                ctx.R2 = 1u;
                                Memory.Write8(ctx.R0, (byte)ctx.R2);
                                ctx.R5 = 98836u;
                                {
                                    uint __a = ctx.R3;
                                    uint __b = ctx.R5;
                                    uint __r = __a + __b;
                                    ctx.N = (int)__r < 0;
                                    ctx.Z = __r == 0;
                                    ctx.C = __r < __a;
                                    ctx.V = (((__a ^ __r) & (__b ^ __r)) >> 31) != 0;
                                    ctx.R0 = __r;
                                }
                                Memory.Write8(ctx.R0, (byte)ctx.R2);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134602451u;
                                Funcs.GameOptions_ShowMiniMap(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134602450u)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = ctx.R0 << 24;
                                {
                                    uint __a = ctx.R0;
                                    uint __b = 0u;
                                    uint __r = __a - __b;
                                    ctx.N = (int)__r < 0;
                                    ctx.Z = __r == 0;
                                    ctx.C = __a >= __b;
                                    ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                                }
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134602461u;
                                    Funcs.GameOptions_SetTransparentMiniMap(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134602460u)) return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                {
                                    uint __val = 1u;
                                    ctx.N = (int)__val < 0;
                                    ctx.Z = __val == 0;
                                    ctx.R0 = __val;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134602467u;
                                // Set-up before the wait loop: sub_8052210(1), UpdateMinimap and
                                // SetBGOBJEnableFlags(30). Then DungeonWaitFrames_Async runs with
                                // R0 = 10 and R1 = 47, after which label32 runs the first frame.
                                Funcs.sub_8052210(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134602466u)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134602471u;
                                Funcs.UpdateMinimap(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134602470u)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                {
                                    uint __val = 30u;
                                    ctx.N = (int)__val < 0;
                                    ctx.Z = __val == 0;
                                    ctx.R0 = __val;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134602477u;
                                Funcs.SetBGOBJEnableFlags(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134602476u)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R0 = 10u;
                                {
                                    uint __val = 47u;
                                    ctx.N = (int)__val < 0;
                                    ctx.Z = __val == 0;
                                    ctx.R1 = __val;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134602485u;
                                Funcs.DungeonWaitFrames_Async(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134602484u)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto label32;
                                // label31 is one iteration of the wait loop in which neither exit
                                // bit was set. If bit 0 of the same halfword is set, the byte at
                                // 33746432 is toggled and UpdateMinimap runs: a 1 becomes 0 and a
                                // 0 becomes 1. With bit 0 clear nothing changes.
                                label31:;
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                                ctx.R0 = 1u;
                                ctx.R0 = ctx.R0 & ctx.R1;
                                {
                                    uint __a = ctx.R0;
                                    uint __b = 0u;
                                    uint __r = __a - __b;
                                    ctx.Z = __r == 0;
                                    ctx.C = __a >= __b;
                                    ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                                }
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                                    ctx.R2 = 33746432u;
                                    ctx.R1 = 0u;
                                    ctx.R0 = Memory.Read8(ctx.R2, 3506491648u);
                                    {
                                        uint __a = ctx.R0;
                                        uint __b = 0u;
                                        uint __r = __a - __b;
                                        ctx.N = (int)__r < 0;
                                        ctx.Z = __r == 0;
                                        ctx.C = __a >= __b;
                                        ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                                    }
                                    if (!ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        {
                                            uint __val = 1u;
                                            ctx.N = (int)__val < 0;
                                            ctx.Z = __val == 0;
                                            ctx.R1 = __val;
                                        }
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                                    Memory.Write8(ctx.R2, (byte)ctx.R1);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134602555u;
                                    Funcs.UpdateMinimap(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134602554u)) return;
                                }
                                // label32: every frame calls DungeonRunFrameActions(47) and reads
                                // the halfword at 33707506 into R1, which label31 reuses. If bit 2
                                // (4) or bit 1 (2) is set the loop ends; otherwise it repeats
                                // through label31.
                                label32:;
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                {
                                    uint __val = 47u;
                                    ctx.N = (int)__val < 0;
                                    ctx.Z = __val == 0;
                                    ctx.R0 = __val;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134602561u;
                                Funcs.DungeonRunFrameActions(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134602560u)) return;
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                                ctx.R0 = 33707504u;
                                ctx.R1 = Loads.Halfword(ctx.R0 + 2u, 1074282504u);
                                ctx.R0 = 4u;
                                ctx.R0 = ctx.R0 & ctx.R1;
                                ctx.Z = ctx.R0 == 0;
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                    ctx.R0 = 2u;
                                    ctx.R0 = ctx.R0 & ctx.R1;
                                    ctx.Z = ctx.R0 == 0;
                                    if (ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        goto label31;
                                    }
                                }
                                // Loop exit: base plus 98836 is cleared and R4's saved byte goes
                                // back to offset 4 of the 33797228 structure. Then 33746432 is set
                                // to 1, and UpdateMinimap, SetBGOBJEnableFlags(0) and two
                                // DungeonRunFrameActions(47) calls follow in that order. The
                                // restore needs R4 to hold the saved byte across all the calls
                                // made since it was read.
                                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(5, 6, 4, 6, 1);
                                ctx.R1 = 33797144u;
                                ctx.R0 = Loads.Word(ctx.R1, 411048064u);
                                ctx.R2 = 98836u;
                                {
                                    uint __a = ctx.R0;
                                    uint __b = ctx.R2;
                                    uint __r = __a + __b;
                                    ctx.C = __r < __a;
                                    ctx.V = (((__a ^ __r) & (__b ^ __r)) >> 31) != 0;
                                    ctx.R0 = __r;
                                }
                                ctx.R1 = 0u;
                                Memory.Write8(ctx.R0, (byte)ctx.R1);
                                ctx.R0 = 33797228u;
                                ctx.R0 = Loads.Word(ctx.R0, 1208895502u);
                                Memory.Write8(ctx.R0 + 4u, (byte)ctx.R4);
                                ctx.R0 = 33746432u;
                                {
                                    uint __val = 1u;
                                    ctx.N = (int)__val < 0;
                                    ctx.Z = __val == 0;
                                    ctx.R3 = __val;
                                }
                                Memory.Write8(ctx.R0, (byte)ctx.R3);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134602609u;
                                Funcs.UpdateMinimap(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134602608u)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                {
                                    uint __val = 0u;
                                    ctx.N = (int)__val < 0;
                                    ctx.Z = __val == 0;
                                    ctx.R0 = __val;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134602615u;
                                Funcs.SetBGOBJEnableFlags(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134602614u)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                {
                                    uint __val = 47u;
                                    ctx.N = (int)__val < 0;
                                    ctx.Z = __val == 0;
                                    ctx.R0 = __val;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134602621u;
                                Funcs.DungeonRunFrameActions(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134602620u)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                {
                                    uint __val = 47u;
                                    ctx.N = (int)__val < 0;
                                    ctx.Z = __val == 0;
                                    ctx.R0 = __val;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134602627u;
                                Funcs.DungeonRunFrameActions(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134602626u)) return;
                            }
                        }
                    }
                    // Chooses the two halfwords the direction code reads. When the byte at base
                    // plus 1645 is nonzero and the latch at 33747500 is 0, both R1 and R2 take the
                    // halfword at 33707506. Otherwise R1 takes the halfword at 33707504. R2 takes
                    // that same value unless the byte at the R13+24 pointer is nonzero, in which
                    // case it takes 33707506's halfword.
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                    ctx.R5 = 33797144u;
                    ctx.R0 = Loads.Word(ctx.R5, 406853696u);
                    ctx.R1 = 1645u;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = Memory.Read8(ctx.R0, 3491090453u);
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                        ctx.R0 = 33747500u;
                        ctx.R0 = Memory.Read8(ctx.R0, 3507605777u);
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                            ctx.R0 = 33707504u;
                            ctx.R2 = Loads.Halfword(ctx.R0 + 2u, 3759530005u);
                            ctx.R1 = ctx.R2;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto label33;
                        }
                    }
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 1, 1, 3, 1);
                    ctx.R3 = 33707504u;
                    ctx.R1 = Loads.Halfword(ctx.R3, 2014345232u);
                    ctx.R2 = Loads.Word(ctx.R13 + 24u, 470424586u);
                    ctx.R0 = Memory.Read8(ctx.R2, 671098880u);
                    ctx.R2 = ctx.R1;
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 0, 1);
                        ctx.R2 = Loads.Halfword(ctx.R3 + 2u, 1073823745u);
                    }
                    // label33 keeps only bits 4 to 7 (mask 240) of each halfword. R5 starts at -1
                    // (0 minus 1), and each exact match overwrites it, so a later test wins. R1
                    // values 80, 96, 144 and 160 give 3, 5, 1 and 7. Then R2 values 64, 128, 16
                    // and 32 give 4, 0, 2 and 6. Example: R1 = R2 = 144 gives 1, while R1 = 80
                    // with R2 = 64 gives 4.
                    label33:;
                    Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                    ctx.R0 = 240u;
                    ctx.R1 = ctx.R1 & ctx.R0;
                    ctx.R2 = ctx.R2 & ctx.R0;
                    ctx.R5 = 1u;
                    ctx.R5 = 0u - ctx.R5;
                    ctx.Z = ctx.R1 - 80u == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R5 = 3u;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R1 - 96u == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R5 = 5u;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R1 - 144u == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R5 = 1u;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R1 - 160u == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R5 = 7u;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R2 - 64u == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R5 = 4u;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R2 - 128u == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R5 = 0u;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R2 - 16u == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R5 = 2u;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R2 - 32u == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R5 = 6u;
                    }
                    // Signed test: -1, meaning no pattern matched, is negative and goes to
                    // label37, so no facing or movement happens this pass.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint __a = ctx.R5;
                        uint __b = 0u;
                        uint __r = __a - __b;
                        ctx.N = (int)__r < 0;
                        ctx.C = __a >= __b;
                        ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                    }
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label37;
                    }
                    // While the latch at 33747500 is set, only odd results are accepted; these are
                    // 1, 3, 5 and 7, which come from the R1 tests. Even results go to label37.
                    // Example: R5 = 4 with the latch set is skipped.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                    ctx.R0 = 33747500u;
                    ctx.R0 = Memory.Read8(ctx.R0, 3490041861u);
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        ctx.R0 = ctx.R5;
                        ctx.R3 = 1u;
                        ctx.R0 = ctx.R0 & ctx.R3;
                        {
                            uint __a = ctx.R0;
                            uint __b = 0u;
                            uint __r = __a - __b;
                            ctx.Z = __r == 0;
                            ctx.C = __a >= __b;
                            ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                        }
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto label37;
                        }
                    }
                    // R7 becomes 1 when the stored byte at R8+70 differs from R5, and 0 when they
                    // are equal, because (0 - x) | x has bit 31 set for any nonzero x. Example:
                    // stored 2 and R5 = 5 give x = 7, so R7 = 1; stored 5 gives x = 0, so R7 = 0.
                    // Then R5 & 7 becomes the new stored byte.
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(10, 2, 2, 2, 1);
                    ctx.R2 = ctx.R8;
                    ctx.R2 = ctx.R2 + 70u;
                    ctx.R1 = Memory.Read8(ctx.R2, 1112031816u);
                    ctx.R1 = ctx.R1 ^ ctx.R5;
                    ctx.R0 = 0u - ctx.R1;
                    ctx.R0 = ctx.R0 | ctx.R1;
                    ctx.R7 = ctx.R0 >> 31;
                    ctx.R1 = 7u;
                    ctx.R0 = ctx.R5;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    Memory.Write8(ctx.R2, (byte)ctx.R0);
                    // When 33747501 is nonzero, R5 is written to the R13+16 pointer plus 51, and
                    // sub_806CEBC(R10) is called. Its low byte goes as R1 to sub_806CDD4, with R10
                    // in R0 and R5 in R2. The pass then ends at label37 without trying to move.
                    ctx.R0 = 33747501u;
                    ctx.R0 = Memory.Read8(ctx.R0, 3491024916u);
                    {
                        uint __a = ctx.R0;
                        uint __b = 0u;
                        uint __r = __a - __b;
                        ctx.Z = __r == 0;
                        ctx.C = __a >= __b;
                        ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R13 + 16u, 1879404549u);
                        {
                            uint __a = ctx.R0;
                            uint __b = 51u;
                            uint __r = __a + __b;
                            ctx.N = (int)__r < 0;
                            ctx.Z = __r == 0;
                            ctx.C = __r < __a;
                            ctx.V = (((__a ^ __r) & (__b ^ __r)) >> 31) != 0;
                            ctx.R0 = __r;
                        }
                        Memory.Write8(ctx.R0, (byte)ctx.R5);
                        ctx.R0 = ctx.R10;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134602827u;
                        Funcs.sub_806CEBC(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134602826u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                        ctx.R1 = ctx.R0;
                        ctx.R1 = ctx.R1 << 24;
                        ctx.R1 = ctx.R1 >> 24;
                        ctx.R0 = ctx.R10;
                        {
                            uint __a = ctx.R5;
                            uint __b = 0u;
                            uint __r = __a + __b;
                            ctx.N = (int)__r < 0;
                            ctx.Z = __r == 0;
                            ctx.C = __r < __a;
                            ctx.V = (((__a ^ __r) & (__b ^ __r)) >> 31) != 0;
                            ctx.R2 = __r;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134602841u;
                        Funcs.sub_806CDD4(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134602840u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label37;
                    }
                    // Movement attempt. R4 collects two bits: bit 0 is set when the R8+176 lookup
                    // finds a message, and bit 1 when CanMoveInDirection returns zero. R3 holds
                    // the message word or 0 and is kept at R13+32 across each call.
                    // sub_805EC4C(R10, 1) returning a nonzero low byte ends the pass at label38.
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 2, 0, 0);
                    ctx.R4 = 0u;
                    ctx.R3 = 0u;
                    ctx.R0 = ctx.R10;
                    {
                        uint __val = 1u;
                        ctx.N = (int)__val < 0;
                        ctx.Z = __val == 0;
                        ctx.R1 = __val;
                    }
                    Memory.Write32(ctx.R13 + 32u, ctx.R3);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134602871u;
                    Funcs.sub_805EC4C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134602870u)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R3 = Loads.Word(ctx.R13 + 32u, 3489714176u);
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label38;
                    }
                    // The byte at R8+176 selects one of five fixed addresses: 2, 7, 5, 3 and 4
                    // give 135236228, 135236204, 135236272, 135236316 and 135236364. label34 loads
                    // the word stored there into R3 and sets R4 to 1. Any other value goes to
                    // label35 with R3 and R4 still 0.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R8;
                    ctx.R0 = ctx.R0 + 176u;
                    ctx.R0 = Memory.Read8(ctx.R0, 3506753796u);
                    ctx.Z = ctx.R0 - 2u == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        ctx.R0 = 135236228u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label34;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R0 - 7u == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        ctx.R0 = 135236204u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label34;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R0 - 5u == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        ctx.R0 = 135236272u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label34;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R0 - 3u == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        ctx.R0 = 135236316u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label34;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R0 - 4u == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label35;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                    ctx.R0 = 135236364u;
                    label34:;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                    ctx.R3 = Loads.Word(ctx.R0, 1179666000u);
                    ctx.R4 = 1u;
                    // label35: CanMoveInDirection receives the leader and R5. A zero low byte sets
                    // bit 1 of R4, so for example R4 = 1 becomes 3. R3 is written to R13+32 before
                    // the call and read back afterwards.
                    label35:;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 2, 0, 0);
                    ctx.R0 = ctx.R10;
                    {
                        uint __a = ctx.R5;
                        uint __b = 0u;
                        uint __r = __a + __b;
                        ctx.N = (int)__r < 0;
                        ctx.Z = __r == 0;
                        ctx.C = __r < __a;
                        ctx.V = (((__a ^ __r) & (__b ^ __r)) >> 31) != 0;
                        ctx.R1 = __r;
                    }
                    Memory.Write32(ctx.R13 + 32u, ctx.R3);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134602957u;
                    Funcs.CanMoveInDirection(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134602956u)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R3 = Loads.Word(ctx.R13 + 32u, 3506557185u);
                    ctx.Z = ctx.R0 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 2u;
                        ctx.R4 = ctx.R4 | ctx.R0;
                    }
                    // If the facing changed (R7 = 1), the same sub_806CEBC and sub_806CDD4 pair
                    // runs with R5, with R3 saved and reloaded around it. This happens whether or
                    // not the move is possible.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint __a = ctx.R7;
                        uint __b = 0u;
                        uint __r = __a - __b;
                        ctx.N = (int)__r < 0;
                        ctx.Z = __r == 0;
                        ctx.C = __a >= __b;
                        ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 2, 0, 0);
                        ctx.R0 = ctx.R10;
                        Memory.Write32(ctx.R13 + 32u, ctx.R3);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134602981u;
                        Funcs.sub_806CEBC(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134602980u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                        ctx.R1 = ctx.R0;
                        ctx.R1 = ctx.R1 << 24;
                        ctx.R1 = ctx.R1 >> 24;
                        ctx.R0 = ctx.R10;
                        {
                            uint __a = ctx.R5;
                            uint __b = 0u;
                            uint __r = __a + __b;
                            ctx.N = (int)__r < 0;
                            ctx.Z = __r == 0;
                            ctx.C = __r < __a;
                            ctx.V = (((__a ^ __r) & (__b ^ __r)) >> 31) != 0;
                            ctx.R2 = __r;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134602995u;
                        Funcs.sub_806CDD4(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134602994u)) return;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 0, 1);
                        ctx.R3 = Loads.Word(ctx.R13 + 32u, 471866400u);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // R7 = 2 now serves as a mask. If bit 1 of R4 is set, meaning the move was
                    // refused, control goes to the blocked branch. If it is clear, R9 becomes 1
                    // and R5 becomes bit 0 of R4.
                    ctx.R7 = 2u;
                    ctx.R0 = ctx.R4;
                    ctx.R0 = ctx.R0 & ctx.R7;
                    ctx.Z = ctx.R0 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        ctx.R5 = 1u;
                        ctx.R9 = ctx.R5;
                        ctx.R5 = ctx.R5 & ctx.R4;
                        {
                            uint __a = ctx.R5;
                            uint __b = 0u;
                            uint __r = __a - __b;
                            ctx.Z = __r == 0;
                            ctx.C = __a >= __b;
                            ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                        }
                        // With bit 0 set, meaning a message was found, R3's word is logged if it
                        // is nonzero. Then SetLeaderActionFields(1) runs, R9 (1) is stored at base
                        // plus 1651, and the pass ends at label38.
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            {
                                uint __a = ctx.R3;
                                uint __b = 0u;
                                uint __r = __a - __b;
                                ctx.Z = __r == 0;
                                ctx.C = __a >= __b;
                                ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                            }
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R0 = ctx.R10;
                                {
                                    uint __a = ctx.R3;
                                    uint __b = 0u;
                                    uint __r = __a + __b;
                                    ctx.N = (int)__r < 0;
                                    ctx.Z = __r == 0;
                                    ctx.C = __r < __a;
                                    ctx.V = (((__a ^ __r) & (__b ^ __r)) >> 31) != 0;
                                    ctx.R1 = __r;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134603029u;
                                Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134603028u)) return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            {
                                uint __val = 1u;
                                ctx.N = (int)__val < 0;
                                ctx.Z = __val == 0;
                                ctx.R0 = __val;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134603035u;
                            Funcs.SetLeaderActionFields(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134603034u)) return;
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 3, 2, 2, 1);
                            ctx.R1 = 33797144u;
                            ctx.R0 = Loads.Word(ctx.R1, 411048064u);
                            ctx.R2 = 1651u;
                            ctx.R0 = ctx.R0 + ctx.R2;
                            ctx.R3 = ctx.R9;
                            Memory.Write8(ctx.R0, (byte)ctx.R3);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto label38;
                        }
                        // With no message, SetLeaderActionFields(2) runs. If bit 1 of the halfword
                        // at 33707504 is clear, control goes to label36. If it is set,
                        // FixedPointToInt on the word at R8+316 decides: 0 goes to label36. A
                        // nonzero result stores 1 at base plus 1644, unless the offset-188 byte of
                        // the word at R10+112 is 2, and then stores R5 (0) at R8+72.
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            uint __val = 2u;
                            ctx.N = (int)__val < 0;
                            ctx.Z = __val == 0;
                            ctx.R0 = __val;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134603067u;
                        Funcs.SetLeaderActionFields(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134603066u)) return;
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        ctx.R0 = 33707504u;
                        ctx.R1 = Loads.Halfword(ctx.R0, 1074282504u);
                        ctx.R0 = ctx.R7;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        {
                            uint __a = ctx.R0;
                            uint __b = 0u;
                            uint __r = __a - __b;
                            ctx.Z = __r == 0;
                            ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                        }
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            // R0 is loaded with 0 and compared with 0, so Z is set and this route
                            // reaches label36.
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 0u;
                            {
                                uint __a = ctx.R0;
                                uint __b = 0u;
                                uint __r = __a - __b;
                                ctx.Z = __r == 0;
                                ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                            }
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto label36;
                            }
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 2, 0, 1);
                        ctx.R0 = 158u;
                        {
                            uint __val = ctx.R0 << 1;
                            ctx.N = (int)__val < 0;
                            ctx.Z = __val == 0;
                            ctx.C = (ctx.R0 & 0x80000000u) != 0;
                            ctx.R0 = __val;
                        }
                        ctx.R0 = ctx.R0 + ctx.R8;
                        ctx.R0 = Loads.Word(ctx.R0, 4185717116u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134603097u;
                        Funcs.FixedPointToInt(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134603096u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                            ctx.R1 = ctx.R10;
                            ctx.R0 = Loads.Word(ctx.R1 + 112u, 2013296640u);
                            ctx.R0 = ctx.R0 + 188u;
                            ctx.R0 = Memory.Read8(ctx.R0, 3490041861u);
                            ctx.Z = ctx.R0 - 2u == 0;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 3, 1, 2, 1);
                                ctx.R2 = 33797144u;
                                ctx.R0 = Loads.Word(ctx.R2, 415242432u);
                                ctx.R3 = 1644u;
                                ctx.R0 = ctx.R0 + ctx.R3;
                                ctx.R1 = ctx.R9;
                                Memory.Write8(ctx.R0, (byte)ctx.R1);
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                            ctx.R0 = ctx.R8;
                            ctx.R0 = ctx.R0 + 72u;
                            Memory.Write8(ctx.R0, (byte)ctx.R5);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto label38;
                        }
                        // label36 stores 1 as a byte at R8+72 and ends the pass.
                        label36:;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                        ctx.R0 = ctx.R8;
                        ctx.R0 = ctx.R0 + 72u;
                        ctx.R2 = 1u;
                        Memory.Write8(ctx.R0, (byte)ctx.R2);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label38;
                    }
                    // Blocked branch: only bit 0 of R4 is kept. If a message word was found,
                    // sub_803E724 is called with 35. In both cases label37 follows.
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R3 = 1u;
                    ctx.R4 = ctx.R4 & ctx.R3;
                    {
                        uint __a = ctx.R4;
                        uint __b = 0u;
                        uint __r = __a - __b;
                        ctx.Z = __r == 0;
                        ctx.C = __a >= __b;
                        ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            uint __val = 35u;
                            ctx.N = (int)__val < 0;
                            ctx.Z = __val == 0;
                            ctx.R0 = __val;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134603169u;
                        Funcs.sub_803E724(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134603168u)) return;
                    }
                    // label37 ends a polling pass with DungeonRunFrameActions(15). The word at
                    // R13+20 is written in only one place, and a nonzero value there jumps to
                    // label38 instead of entering label16. So the slot holds zero here, and this
                    // test repeats the polling loop.
                    label37:;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint __val = 15u;
                        ctx.N = (int)__val < 0;
                        ctx.Z = __val == 0;
                        ctx.R0 = __val;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134603175u;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134603174u)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R5 = Loads.Word(ctx.R13 + 20u, 3506491648u);
                    ctx.Z = ctx.R5 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label16;
                    }
                    // label38 ends an action. A nonzero byte at the R13+24 pointer triggers
                    // sub_804AA60. Then the halfword at R8+68, reached through R13+28 and kept in
                    // R4 for label39, decides what follows.
                    label38:;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    ctx.R1 = Loads.Word(ctx.R13 + 24u, 671098880u);
                    ctx.R0 = Memory.Read8(ctx.R1, 3489779713u);
                    {
                        uint __a = ctx.R0;
                        uint __b = 0u;
                        uint __r = __a - __b;
                        ctx.N = (int)__r < 0;
                        ctx.Z = __r == 0;
                        ctx.C = __a >= __b;
                        ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134603195u;
                        Funcs.sub_804AA60(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134603194u)) return;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    // A value of 45 falls through to the field-action calls. Otherwise a value of
                    // 19 also falls through, and any other value jumps to label39.
                    ctx.R4 = Loads.Word(ctx.R13 + 28u, 674048045u);
                    ctx.R0 = Loads.Halfword(ctx.R4, 3489779713u);
                    {
                        uint __a = ctx.R0;
                        uint __b = 45u;
                        uint __r = __a - __b;
                        ctx.N = (int)__r < 0;
                        ctx.Z = __r == 0;
                        ctx.C = __a >= __b;
                        ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint __a = ctx.R0;
                            uint __b = 19u;
                            uint __r = __a - __b;
                            ctx.N = (int)__r < 0;
                            ctx.Z = __r == 0;
                            ctx.C = __a >= __b;
                            ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                        }
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto label39;
                        }
                    }
                    // HandleTalkFieldAction(R10) runs, then IsFloorOver. A nonzero low byte breaks
                    // out of the outer loop to label40. A zero byte calls SetLeaderActionFields(0)
                    // and starts the next outer pass.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R10;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134603213u;
                    Funcs.HandleTalkFieldAction(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134603212u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134603217u;
                    Funcs.IsFloorOver(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134603216u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    {
                        uint __a = ctx.R0;
                        uint __b = 0u;
                        uint __r = __a - __b;
                        ctx.N = (int)__r < 0;
                        ctx.Z = __r == 0;
                        ctx.C = __a >= __b;
                        ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint __val = 0u;
                        ctx.N = (int)__val < 0;
                        ctx.Z = __val == 0;
                        ctx.R0 = __val;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134603229u;
                    Funcs.SetLeaderActionFields(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134603228u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134603233u;
                    continue;
                    // label39: R1 is R6's byte 0. A zero byte means no menu: it is also stored at
                    // base plus 1645, and then the halfword at R8+68 decides. A nonzero byte skips
                    // ahead to the ShowMainMenu sequence after this block.
                    label39:;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R6 << 24;
                    ctx.R1 = ctx.R0 >> 24;
                    {
                        uint __a = ctx.R1;
                        uint __b = 0u;
                        uint __r = __a - __b;
                        ctx.Z = __r == 0;
                        ctx.C = __a >= __b;
                        ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 3, 2, 3, 1);
                        ctx.R2 = 33797144u;
                        ctx.R0 = Loads.Word(ctx.R2, 415242432u);
                        ctx.R3 = 1645u;
                        ctx.R0 = ctx.R0 + ctx.R3;
                        Memory.Write8(ctx.R0, (byte)ctx.R1);
                        // A nonzero halfword asks IsNotAttacking(R10, 0). A nonzero low byte
                        // breaks out at once. A zero byte first runs DungeonRunFrameActions(15)
                        // and then breaks too, so both cases leave the outer loop.
                        ctx.R0 = Loads.Halfword(ctx.R4, 3490697231u);
                        {
                            uint __a = ctx.R0;
                            uint __b = 0u;
                            uint __r = __a - __b;
                            ctx.Z = __r == 0;
                            ctx.C = __a >= __b;
                            ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                        }
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R10;
                            {
                                uint __val = 0u;
                                ctx.N = (int)__val < 0;
                                ctx.Z = __val == 0;
                                ctx.R1 = __val;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134603265u;
                            Funcs.IsNotAttacking(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134603264u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            {
                                uint __a = ctx.R0;
                                uint __b = 0u;
                                uint __r = __a - __b;
                                ctx.N = (int)__r < 0;
                                ctx.Z = __r == 0;
                                ctx.C = __a >= __b;
                                ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                            }
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            {
                                uint __val = 15u;
                                ctx.N = (int)__val < 0;
                                ctx.Z = __val == 0;
                                ctx.R0 = __val;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134603277u;
                            Funcs.DungeonRunFrameActions(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134603276u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        // A zero halfword runs one DungeonRunFrameActions(15) frame, and then the
                        // outer loop repeats.
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            uint __val = 15u;
                            ctx.N = (int)__val < 0;
                            ctx.Z = __val == 0;
                            ctx.R0 = __val;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134603295u;
                        Funcs.DungeonRunFrameActions(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134603294u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134603299u;
                        continue;
                    }
                    // Menu path: DungeonRunFrameActions(15) and ClearUnpaidFlagFromAllItems run
                    // first. ShowMainMenu then gets R0 = 1 when R6's byte 1 is 0, or 0 otherwise,
                    // and R1 = byte 2. Example from label12: byte 1 = 1 and byte 2 = 0 give R0 = 0
                    // and R1 = 0.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint __val = 15u;
                        ctx.N = (int)__val < 0;
                        ctx.Z = __val == 0;
                        ctx.R0 = __val;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134603305u;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134603304u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134603309u;
                    Funcs.ClearUnpaidFlagFromAllItems(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134603308u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // R2 starts at 0 and becomes 1 only when byte 1 is zero. (R6 >> 8) << 24
                    // isolates byte 1 in the top bits for that test.
                    ctx.R2 = 0u;
                    ctx.R0 = ctx.R6 >> 8;
                    ctx.R0 = ctx.R0 << 24;
                    ctx.Z = ctx.R0 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R2 = 1u;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    // Shifting left then right by 24 gives R1 = (R6 >> 16) & 0xFF, which is byte
                    // 2. R2 is moved into R0 by the flag-setting add of 0.
                    ctx.R1 = ctx.R6 >> 16;
                    ctx.R1 = ctx.R1 << 24;
                    ctx.R1 = ctx.R1 >> 24;
                    {
                        uint __a = ctx.R2;
                        uint __b = 0u;
                        uint __r = __a + __b;
                        ctx.N = (int)__r < 0;
                        ctx.Z = __r == 0;
                        ctx.C = __r < __a;
                        ctx.V = (((__a ^ __r) & (__b ^ __r)) >> 31) != 0;
                        ctx.R0 = __r;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134603333u;
                    Funcs.ShowMainMenu(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134603332u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134603337u;
                    Funcs.ResetRepeatTimers(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134603336u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134603341u;
                    Funcs.ResetUnusedInputStruct(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134603340u)) return;
                    // After the menu, 33747501 and the byte at the R13+24 pointer are cleared,
                    // followed by sub_804AA60 and IsFloorOver. A nonzero low byte from IsFloorOver
                    // breaks out of the outer loop.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 4, 1, 2);
                    ctx.R1 = 33747501u;
                    ctx.R0 = 0u;
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                    {
                        uint __val = 0u;
                        ctx.N = (int)__val < 0;
                        ctx.Z = __val == 0;
                        ctx.R0 = __val;
                    }
                    ctx.R5 = Loads.Word(ctx.R13 + 24u, 4159502316u);
                    Memory.Write8(ctx.R5, (byte)ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134603357u;
                    Funcs.sub_804AA60(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134603356u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134603361u;
                    Funcs.IsFloorOver(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134603360u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R1 = ctx.R0 >> 24;
                    {
                        uint __a = ctx.R1;
                        uint __b = 0u;
                        uint __r = __a - __b;
                        ctx.N = (int)__r < 0;
                        ctx.Z = __r == 0;
                        ctx.C = __a >= __b;
                        ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    // The halfword at R8+68 decides the ending; R4 still holds its address. For a
                    // nonzero value: 43 sets offsets 4 and 3 of the base structure to 1, and any
                    // value other than 46 then breaks. For 46, offset 4 is set to 1 and offset 3
                    // to R1 before breaking; R1 is 0 because IsFloorOver's byte was 0.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Halfword(ctx.R4, 3491155990u);
                    {
                        uint __a = ctx.R0;
                        uint __b = 0u;
                        uint __r = __a - __b;
                        ctx.Z = __r == 0;
                        ctx.C = __a >= __b;
                        ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.Z = ctx.R0 - 43u == 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 2, 1, 3, 1);
                            ctx.R2 = 33797144u;
                            ctx.R0 = Loads.Word(ctx.R2, 1896050947u);
                            ctx.R3 = 1u;
                            Memory.Write8(ctx.R0 + 4u, (byte)ctx.R3);
                            ctx.R0 = Loads.Word(ctx.R2, 2634521863u);
                            Memory.Write8(ctx.R0 + 3u, (byte)ctx.R3);
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                        ctx.R5 = Loads.Word(ctx.R13 + 28u, 674113582u);
                        ctx.R0 = Loads.Halfword(ctx.R5, 3507802388u);
                        {
                            uint __a = ctx.R0;
                            uint __b = 46u;
                            uint __r = __a - __b;
                            ctx.N = (int)__r < 0;
                            ctx.Z = __r == 0;
                            ctx.C = __a >= __b;
                            ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                        }
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 2, 2, 3, 1);
                        ctx.R2 = 33797144u;
                        ctx.R0 = Loads.Word(ctx.R2, 1896050947u);
                        {
                            uint __val = 1u;
                            ctx.N = (int)__val < 0;
                            ctx.Z = __val == 0;
                            ctx.R3 = __val;
                        }
                        Memory.Write8(ctx.R0 + 4u, (byte)ctx.R3);
                        ctx.R0 = Loads.Word(ctx.R2, 3759005709u);
                        Memory.Write8(ctx.R0 + 3u, (byte)ctx.R1);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    // A zero halfword runs one DungeonRunFrameActions(15) frame, and then the byte
                    // at offset 4 of the base structure decides. A nonzero byte breaks. A zero
                    // byte lets the while(true) loop run another pass.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint __val = 15u;
                        ctx.N = (int)__val < 0;
                        ctx.Z = __val == 0;
                        ctx.R0 = __val;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134603427u;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134603426u)) return;
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
                    ctx.R5 = 33797144u;
                    ctx.R0 = Loads.Word(ctx.R5, 671098880u);
                    ctx.R0 = Memory.Read8(ctx.R0 + 4u, 3506557185u);
                    {
                        uint __a = ctx.R0;
                        uint __b = 0u;
                        uint __r = __a - __b;
                        ctx.N = (int)__r < 0;
                        ctx.Z = __r == 0;
                        ctx.C = __a >= __b;
                        ctx.V = (((__a ^ __b) & (__a ^ __r)) >> 31) != 0;
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134603441u;
                }
                // label40 is the shared exit. It drops the 36 local bytes, reads three words that
                // are moved to R8-R10, reads four words back into R4-R7, and takes the last word,
                // the R14 saved on entry, as the jump target. In total 36 + 12 + 16 + 4 = 68 bytes
                // are released, matching the 20 + 12 + 36 bytes reserved on entry.
                label40:;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                ctx.R13 = ctx.R13 + 36u;
                {
                    uint __base = ctx.R13;
                    ctx.R3 = Memory.Read32(__base, 1184974497u);
                    ctx.R4 = Memory.Read32(__base + 4u, 1184974497u);
                    ctx.R5 = Memory.Read32(__base + 8u, 1184974497u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(__base, 3);
                    ctx.R13 = __base + 12u;
                }
                // The three words come back in the order they were stored, so the saved R8 comes
                // first.
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                {
                    uint __base = ctx.R13;
                    ctx.R4 = Memory.Read32(__base, 1191200512u);
                    ctx.R5 = Memory.Read32(__base + 4u, 1191200512u);
                    ctx.R6 = Memory.Read32(__base + 8u, 1191200512u);
                    ctx.R7 = Memory.Read32(__base + 12u, 1191200512u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(__base, 4);
                    ctx.R13 = __base + 16u;
                }
                {
                    uint __base = ctx.R13;
                    ctx.R0 = Memory.Read32(__base, 3021517848u);
                    ctx.R13 = __base + 4u;
                }
                // A target equal to the caller's R14 is the normal case and simply returns. A
                // different target inside the 2554 bytes starting at 134600906 raises
                // Recomp.JumpError; that span covers every resume address used in this method. A
                // target anywhere else goes to Recomp.IndirectJump.
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
                if ((target & 0xFFFFFFFEu) != returnAddress) {
                    if ((target & 0xFFFFFFFEu) - 134600906u < 2554u) {
                        throw Recomp.JumpError("DungeonHandlePlayerInput", 134603454u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
