/*
 * Two Thumb routines run here against the RecompContext register file, emulated Memory and the
 * shared Scheduler cycle counter, which both charge as they go and check against NextEvent so
 * pending events run. GroundScript_Unlock acts only when a flag byte is set: it clears the flag,
 * walks slot indices 0 through 128 and, for each slot whose pending byte is nonzero, logs it and
 * passes the index to four NotifyAll routines. It ORs their results together, may run a second
 * round of notifications with the index tagged by 0x80, and then clears the slot's bytes.
 * FindLabel copies 16-byte records one at a time into a stack buffer until it finds one with type
 * byte 244 and a matching signed halfword. It returns the address just past that record. Both
 * routines end by popping the saved link value and comparing it with the caller's return point,
 * either returning normally or dispatching through Recomp.IndirectJump.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using RecompiledFuncs;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Register contract: no inputs are read besides SP and LR, and R4–R7 are restored on exit.
        /// The routine stops early if a callee leaves Recomp.IsUnwinding set and TryResumeAt
        /// refuses to resume.
        /// </summary>
        public static void GroundScript_Unlock(RecompContext ctx)
        {
            // Bit 0 (the Thumb bit) is masked off so that the popped link value at the end can be
            // compared against it regardless of that bit.
            uint returnPoint = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // push {r4,r5,r6,r7,lr}
            {
                // Stack grows downward. R4 lands at the new SP and LR at SP+16, the same layout
                // the two pops at the end read back.
                uint __sp = ctx.R13 - 20;
                Memory.Write32(__sp, ctx.R4);
                Memory.Write32(__sp + 4, ctx.R5);
                Memory.Write32(__sp + 8, ctx.R6);
                Memory.Write32(__sp + 12, ctx.R7);
                Memory.Write32(__sp + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__sp, 5);
                ctx.R13 = __sp;
            }
            // R1 holds the flag byte's fixed address and is kept through the branch below so that
            // the flag can be cleared by storing to it.
            ctx.R1 = 33790518u;
            // ldrb r0, [r1]
            ctx.R0 = Memory.Read8(ctx.R1, 3494170692u);
            {
                uint __val = ctx.R0;
                uint __cmpB = 0;
                uint __cmpR = unchecked(__val - __cmpB);
                ctx.N = ((int)__cmpR < 0);
                ctx.Z = __cmpR == 0;
                ctx.C = __val >= __cmpB;
                ctx.V = (((int)(__val ^ __cmpB) & (int)(__val ^ __cmpR)) < 0);
            }
            // A zero flag skips the whole scan. The epilogue then only restores the untouched
            // R4–R7.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // taken
            }
            else
            {
                // Clearing the flag before scanning means a single setting of the flag triggers
                // only one scan.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0); // not taken
                // movs r0, #0
                ctx.R0 = 0u;
                // strb r0, [r1]
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                // movs r6, #0
                ctx.R6 = 0x0u;
                // R6 is the slot index. R4–R7 carry values across the calls below because, under
                // the ARM calling convention, callees preserve them.
                while (true)
                {
                    // Cycles are charged and events are serviced once per iteration, so the scan
                    // of up to 129 slots doesn't hold events back until it ends.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                        Recomp.HandleEvents(ctx);
                    // R7 addresses this slot's pending byte. It stays fixed for the iteration
                    // because the final store at the bottom writes through it.
                    ctx.R0 = 33790520u;
                    // add r7, r6, r0
                    ctx.R7 = ctx.R6 + ctx.R0;
                    // ldrb r0, [r7]
                    ctx.R0 = Memory.Read8(ctx.R7, 3493449785u);
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // taken
                    }
                    else
                    {
                        // A slot is pending, so Log is called with R0 = 1, R1 = a fixed value and
                        // R2 = the slot index.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1); // not taken
                        // movs r0, #1
                        ctx.R0 = 0x1u;
                        ctx.R1 = 135358536u;
                        // add r2, r6, #0
                        // (add imm)
                        {
                            uint a = ctx.R6;
                            uint im12 = 0x0u;
                            uint r = unchecked(a + im12);
                            ctx.N = ((int)r < 0);
                            ctx.Z = r == 0;
                            ctx.C = r < a;
                            ctx.V = (((int)(a ^ r) & (int)(im12 ^ r)) < 0);
                            ctx.R2 = r;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL
                        // LR gets the resume address plus one (Thumb bit set), for example
                        // 134882213 for resume point 134882212. If TryResumeAt returns false, this
                        // routine returns at once without popping its frame.
                        ctx.R14 = 134882213u;
                        Funcs.Log(ctx);
                        if (Recomp.IsUnwinding)
                        {
                            if (!Recomp.TryResumeAt(134882212u))
                                return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0); // BL
                        // lsls r5, r6, #16
                        ctx.R5 = ctx.R6 << (int)16;
                        // asrs r5, r5, #16
                        ctx.R5 = unchecked((uint)((int)ctx.R5 >> (int)16));
                        // adds r0, r5, #0
                        // (add imm)
                        {
                            uint a = ctx.R5;
                            uint im12 = 0x0u;
                            uint r = unchecked(a + im12);
                            ctx.N = ((int)r < 0);
                            ctx.Z = r == 0;
                            ctx.C = r < a;
                            ctx.V = (((int)(a ^ r) & (int)(im12 ^ r)) < 0);
                            ctx.R0 = r;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL
                        ctx.R14 = 134882223u;
                        // The first of four notifiers. Each gets the slot index in R0 and returns
                        // a value in R0.
                        Funcs.GroundMapNotifyAll(ctx);
                        if (Recomp.IsUnwinding)
                        {
                            if (!Recomp.TryResumeAt(134882222u))
                                return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0); // BL
                        // movs r4, r0
                        ctx.R4 = ctx.R0;
                        // lsls r4, r4, #24
                        ctx.R4 = ctx.R4 << (int)24;
                        ctx.R4 = ctx.R4 >> (int)24;
                        // adds r0, r5, #0
                        // (add imm)
                        {
                            uint a = ctx.R5;
                            uint im12 = 0x0u;
                            uint r = unchecked(a + im12);
                            ctx.N = ((int)r < 0);
                            ctx.Z = r == 0;
                            ctx.C = r < a;
                            ctx.V = (((int)(a ^ r) & (int)(im12 ^ r)) < 0);
                            ctx.R0 = r;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL
                        ctx.R14 = 134882235u;
                        Funcs.GroundLivesNotifyAll(ctx);
                        if (Recomp.IsUnwinding)
                        {
                            if (!Recomp.TryResumeAt(134882234u))
                                return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0); // BL
                        // orrs r4, r0
                        ctx.R4 = ctx.R4 | ctx.R0;
                        // lsls r4, r4, #24
                        ctx.R4 = ctx.R4 << (int)24;
                        ctx.R4 = ctx.R4 >> (int)24;
                        // adds r0, r5, #0
                        // (add imm)
                        {
                            uint a = ctx.R5;
                            uint im12 = 0x0u;
                            uint r = unchecked(a + im12);
                            ctx.N = ((int)r < 0);
                            ctx.Z = r == 0;
                            ctx.C = r < a;
                            ctx.V = (((int)(a ^ r) & (int)(im12 ^ r)) < 0);
                            ctx.R0 = r;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL
                        ctx.R14 = 134882247u;
                        Funcs.GroundObjectsNotifyAll(ctx);
                        if (Recomp.IsUnwinding)
                        {
                            if (!Recomp.TryResumeAt(134882246u))
                                return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0); // BL
                        // orrs r4, r0
                        ctx.R4 = ctx.R4 | ctx.R0;
                        // lsls r4, r4, #24
                        ctx.R4 = ctx.R4 << (int)24;
                        ctx.R4 = ctx.R4 >> (int)24;
                        // adds r0, r5, #0
                        // (add imm)
                        {
                            uint a = ctx.R5;
                            uint im12 = 0x0u;
                            uint r = unchecked(a + im12);
                            ctx.N = ((int)r < 0);
                            ctx.Z = r == 0;
                            ctx.C = r < a;
                            ctx.V = (((int)(a ^ r) & (int)(im12 ^ r)) < 0);
                            ctx.R0 = r;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL
                        ctx.R14 = 134882259u;
                        Funcs.GroundEffectsNotifyAll(ctx);
                        if (Recomp.IsUnwinding)
                        {
                            if (!Recomp.TryResumeAt(134882258u))
                                return;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2); // BL
                        // orrs r4, r0
                        ctx.R4 = ctx.R4 | ctx.R0;
                        // lsls r4, r4, #24
                        ctx.R4 = ctx.R4 << (int)24;
                        ctx.R4 = ctx.R4 >> (int)24;
                        // R5 is reused as the address of this slot's byte in a second array, since
                        // the sign-extended index is no longer needed.
                        ctx.R0 = 33790656u;
                        // add r5, r6, r0
                        ctx.R5 = ctx.R6 + ctx.R0;
                        // ldrb r0, [r5]
                        ctx.R0 = Memory.Read8(ctx.R5, 3491024916u);
                        // The final store to the pending byte is skipped only when the
                        // second-array byte is set and R4 is 0. In that case both bytes stay set
                        // for a later scan.
                        bool clearSlot = true;
                        ctx.Z = ctx.R0 == 0u;
                        // A zero second-array byte leaves R0 = 0 from the load, and that zero is
                        // what the store under clearSlot writes.
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // taken
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // not taken
                            // cmp r4, #0
                            ctx.Z = ctx.R4 == 0u;
                            // The second-array byte is set, but no notifier reported anything, so
                            // neither byte is cleared.
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // taken
                                clearSlot = false;
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(8, 0, 0, 0, 0); // not taken
                                // movs r0, #128
                                ctx.R0 = 0x80u;
                                ctx.R4 = ctx.R6;
                                ctx.R4 = ctx.R4 | ctx.R0;
                                // lsls r4, r4, #16
                                ctx.R4 = ctx.R4 << (int)16;
                                // asrs r4, r4, #16
                                ctx.R4 = unchecked((uint)((int)ctx.R4 >> (int)16));
                                // adds r0, r4, #0
                                // (add imm)
                                {
                                    uint a = ctx.R4;
                                    uint im12 = 0x0u;
                                    uint r = unchecked(a + im12);
                                    ctx.N = ((int)r < 0);
                                    ctx.Z = r == 0;
                                    ctx.C = r < a;
                                    ctx.V = (((int)(a ^ r) & (int)(im12 ^ r)) < 0);
                                    ctx.R0 = r;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL
                                ctx.R14 = 134882295u;
                                // Second notification round with the tagged index. Each result in
                                // R0 is replaced by R4 before the next call, so these results are
                                // not combined.
                                Funcs.GroundMapNotifyAll(ctx);
                                if (Recomp.IsUnwinding)
                                {
                                    if (!Recomp.TryResumeAt(134882294u))
                                        return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // BL
                                // adds r0, r4, #0
                                // (add imm)
                                {
                                    uint a = ctx.R4;
                                    uint im12 = 0x0u;
                                    uint r = unchecked(a + im12);
                                    ctx.N = ((int)r < 0);
                                    ctx.Z = r == 0;
                                    ctx.C = r < a;
                                    ctx.V = (((int)(a ^ r) & (int)(im12 ^ r)) < 0);
                                    ctx.R0 = r;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL
                                ctx.R14 = 134882301u;
                                Funcs.GroundLivesNotifyAll(ctx);
                                if (Recomp.IsUnwinding)
                                {
                                    if (!Recomp.TryResumeAt(134882300u))
                                        return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // BL
                                // adds r0, r4, #0
                                // (add imm)
                                {
                                    uint a = ctx.R4;
                                    uint im12 = 0x0u;
                                    uint r = unchecked(a + im12);
                                    ctx.N = ((int)r < 0);
                                    ctx.Z = r == 0;
                                    ctx.C = r < a;
                                    ctx.V = (((int)(a ^ r) & (int)(im12 ^ r)) < 0);
                                    ctx.R0 = r;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL
                                ctx.R14 = 134882307u;
                                Funcs.GroundObjectsNotifyAll(ctx);
                                if (Recomp.IsUnwinding)
                                {
                                    if (!Recomp.TryResumeAt(134882306u))
                                        return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // BL
                                // adds r0, r4, #0
                                // (add imm)
                                {
                                    uint a = ctx.R4;
                                    uint im12 = 0x0u;
                                    uint r = unchecked(a + im12);
                                    ctx.N = ((int)r < 0);
                                    ctx.Z = r == 0;
                                    ctx.C = r < a;
                                    ctx.V = (((int)(a ^ r) & (int)(im12 ^ r)) < 0);
                                    ctx.R0 = r;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL
                                ctx.R14 = 134882313u;
                                Funcs.GroundEffectsNotifyAll(ctx);
                                if (Recomp.IsUnwinding)
                                {
                                    if (!Recomp.TryResumeAt(134882312u))
                                        return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL
                                // movs r0, #0
                                ctx.R0 = 0u;
                                // strb r0, [r5]
                                Memory.Write8(ctx.R5, (byte)ctx.R0);
                            }
                        }
                        // Every path that reaches this store has R0 = 0, so the pending byte is
                        // cleared.
                        if (clearSlot)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0); // merged
                            // strb r0, [r7]
                            Memory.Write8(ctx.R7, (byte)ctx.R0);
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // ADD
                    // adds r6, r6, #1
                    ctx.R6 = ctx.R6 + 1u;
                    // cmp r6, #128
                    {
                        uint __val = ctx.R6;
                        uint __cmpB = 128;
                        uint __cmpR = unchecked(__val - __cmpB);
                        ctx.N = ((int)__cmpR < 0);
                        ctx.Z = __cmpR == 0;
                        ctx.C = __val >= __cmpB;
                        ctx.V = (((int)(__val ^ __cmpB) & (int)(__val ^ __cmpR)) < 0);
                    }
                    if (!ctx.Z && ctx.N == ctx.V)
                        break;
                    // Cycle cost of the backward branch, charged only when the loop continues.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // pop {r4,r5,r6,r7}
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                // Restores R4–R7 from the slots written by the push and moves SP up 16, leaving
                // only the saved LR on the stack.
                uint __sp = ctx.R13;
                ctx.R4 = Memory.Read32(__sp, 1191200512u);
                ctx.R5 = Memory.Read32(__sp + 4, 1191200512u);
                ctx.R6 = Memory.Read32(__sp + 8, 1191200512u);
                ctx.R7 = Memory.Read32(__sp + 12, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__sp, 4);
                ctx.R13 = __sp + 16;
            }
            // pop {r0}
            {
                // The saved LR is popped into R0 and used as the branch target, so on exit R0
                // holds that link value rather than any notifier result.
                uint __sp = ctx.R13;
                ctx.R0 = Memory.Read32(__sp, 0u);
                ctx.R13 = __sp + 4;
            }
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // When the target matches the caller's return point, the routine simply returns to its
            // C# caller. Any other target is dispatched dynamically.
            if ((target & ~1u) != returnPoint)
            {
                // The unsigned subtraction wraps for addresses below 0x80a2382, so only the
                // 170-byte window from 0x80a2382 throws. For example, 0x80a2390 gives 14 and
                // throws, while 0x80a2300 wraps to a large value and goes to IndirectJump.
                if ((target & ~1u) - 0x80a2382u < 170u)
                    throw Recomp.JumpError("GroundScript_Unlock", 0x80a2418u, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Inputs: R0 points to a structure whose word at offset 44 is a table pointer, and R1 is
        /// the label value. R0 returns the address immediately after the matching 16-byte record,
        /// and R4–R7 are restored.
        /// </summary>
        public static void FindLabel(RecompContext ctx)
        {
            uint returnPoint = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // push {r4,r5,r6,r7,lr}
            {
                // Same five-register frame as GroundScript_Unlock. R5–R7 can then be clobbered
                // freely by the record copy below.
                uint __sp = ctx.R13 - 20;
                Memory.Write32(__sp, ctx.R4);
                Memory.Write32(__sp + 4, ctx.R5);
                Memory.Write32(__sp + 8, ctx.R6);
                Memory.Write32(__sp + 12, ctx.R7);
                Memory.Write32(__sp + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__sp, 5);
                ctx.R13 = __sp;
            }
            // sub sp, #16
            ctx.R13 = ctx.R13 - 16u;
            // movs r4, r1
            ctx.R4 = ctx.R1;
            // ldr r0, [r0, #44]
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0 + 44, 839922192u);
            // adds r2, r0, #0
            ctx.R2 = ctx.R0;
            // adds r2, #16
            ctx.R2 = ctx.R2 + 16u;
            // mov r3, sp
            ctx.R3 = ctx.R13;
            // The only exit is the break on a matching record.
            while (true)
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 3, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                // mov r1, sp
                ctx.R1 = ctx.R13;
                // adds r0, r2, #0
                ctx.R0 = ctx.R2;
                {
                    // Loads three consecutive words of the current record into R5–R7, the first 12
                    // bytes of the copy.
                    uint __x = (ctx.R0);
                    ctx.R5 = Memory.Read32(__x, 1744857088u);
                    ctx.R6 = Memory.Read32(__x + 4, 1744857088u);
                    ctx.R7 = Memory.Read32(__x + 8, 1744857088u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(__x, 3);
                }
                // adds r0, #12
                ctx.R0 = ctx.R0 + 12u;
                {
                    // Stores the three words to scratch offsets 0, 4 and 8.
                    uint __x = ctx.R1;
                    Memory.Write32(__x, ctx.R5);
                    Memory.Write32(__x + 4, ctx.R6);
                    Memory.Write32(__x + 8, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(__x, 3);
                }
                // adds r1, #12
                ctx.R1 = ctx.R1 + 12u;
                // ldr r0, [r0]
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 839922192u);
                // str r0, [r1]
                Memory.Write32(ctx.R1, ctx.R0);
                // adds r2, #16
                ctx.R2 = ctx.R2 + 16u;
                // ldrb r0, [r3]
                ctx.R0 = Memory.Read8(ctx.R3, 3522548213u);
                // cmp r0, #244
                ctx.Z = ctx.R0 - 244u == 0u;
                // Any other type byte moves straight on to the next record.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    // movs r1, #2
                    ctx.R1 = 0x2u;
                    // ldrsh r0, [r3, r1]
                    ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R3 + ctx.R1, 3522286065u);
                    // cmp r4, r0
                    ctx.Z = ctx.R4 - ctx.R0 == 0u;
                    if (ctx.Z)
                        break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            // adds r0, r2, #0
            // (add imm)
            {
                // Copies the past-the-match address into R0 as the return value and sets flags
                // from it.
                uint a = ctx.R2;
                uint im12 = 0x0u;
                uint r = unchecked(a + im12);
                ctx.N = ((int)r < 0);
                ctx.Z = r == 0;
                ctx.C = r < a;
                ctx.V = (((int)(a ^ r) & (int)(im12 ^ r)) < 0);
                ctx.R0 = r;
            }
            // add sp, #16
            ctx.R13 = ctx.R13 + 16u;
            // pop {r4,r5,r6,r7}
            {
                uint __sp = ctx.R13;
                ctx.R4 = Memory.Read32(__sp, 1191724808u);
                ctx.R5 = Memory.Read32(__sp + 4, 1191724808u);
                ctx.R6 = Memory.Read32(__sp + 8, 1191724808u);
                ctx.R7 = Memory.Read32(__sp + 12, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__sp, 4);
                ctx.R13 = __sp + 16;
            }
            // pop {r1}
            {
                // The saved LR is popped into R1 rather than R0, so the returned address in R0
                // survives the return sequence.
                uint __sp = ctx.R13;
                ctx.R1 = Memory.Read32(__sp, 3052451312u);
                ctx.R13 = __sp + 4;
            }
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & ~1u) != returnPoint)
            {
                // As in GroundScript_Unlock, wrap-around limits the error to the 50-byte window
                // starting at 0x80a242e. Every other mismatched target goes to IndirectJump.
                if ((target & ~1u) - 0x80a242eu < 50u)
                    throw Recomp.JumpError("FindLabel", 0x80a245eu, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
