/*
 * Two Thumb routines run on the RecompContext registers. Each saves r4 and lr on the emulated
 * stack, calls helpers whose r0 result picks a branch, and ends by popping the saved lr into r0
 * and jumping through it. sub_8036728 does its window and menu work only when sub_801B410 returns
 * 2 or 3, while sub_8036788 branches on results 1, 2 and 3 from sub_8013BBC. Both add ROM fetch
 * costs to Scheduler.Cycles as they go and check IsUnwinding after each call. Both also set flags
 * through the file-local ThumbFlags helpers, whose results the later branches read from ctx.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_8036728(RecompContext ctx) { // ctx.pc=0x8036728, .text=0x36728, .size=0x60
            // Captured before any call overwrites R14, with bit 0 cleared (R14 0x8001235 gives
            // 0x8001234). The epilogue compares the popped target against it to decide whether a
            // plain return is enough.
            uint ctx_return_pc = ctx.R14 & ~1u; // pop {..., pc}
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            // Pending scheduler events run here, at entry, only once the accumulated cycles reach
            // NextEvent. This body makes no further check between its calls.
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            {
                // r4 goes to the lower word at sp-8 and lr to sp-4, the order in which the
                // epilogue pops them. R13 is updated only after both writes.
                uint sp = ctx.R13, value = ctx.R4, address = sp -= 8; // push {r4, lr}
                Memory.Write32(address, value);
                value = ctx.R14;
                Memory.Write32(address + 4u, value);
                // The two stores hit consecutive words, so SequentialSaving's amount is subtracted
                // from the cost just charged.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(address, 2);
                ctx.R13 = sp;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // lr gets the return address with bit 0 set (0x803672E | 1). After the call, an unwind
            // in progress returns from this method unless TryResumeAt accepts 0x803672E.
            ctx.R14 = 0x803672Fu; // bl
            Funcs.sub_801B410(ctx);
            if (IsUnwinding && !TryResumeAt(0x803672Eu)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // r0 from sub_801B410 is tested in three steps, and three cases skip to the epilogue:
            // equal to 1, below 1 (carry clear, so only 0), and above 3 (carry set, zero clear).
            // Only 2 and 3 reach the window work. For example, 5 gives Z clear and C set here,
            // then C set and Z clear against 3, so it exits.
            ThumbFlags.Sub(ctx, ctx.R0, 1u); // cmp r0, #1
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ThumbFlags.Sub(ctx, ctx.R0, 1u); // cmp r0, #1
                if (!ctx.C) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ThumbFlags.Sub(ctx, ctx.R0, 3u); // cmp r0, #3
                    // Unsigned higher test: r0 = 3 sets Z and falls through to the work, while r0
                    // = 4 gives C set with Z clear and exits.
                    if (ctx.C && !ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x803673Fu; // bl
                        Funcs.FreeItemDescriptionWindow(ctx);
                        if (IsUnwinding && !TryResumeAt(0x803673Eu)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8036743u; // bl
                        Funcs.ResetUnusedInputStruct(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8036742u)) return;
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 1, 1, 1);
                        ctx.R4 = 0x203B358u;
                        // r0 becomes the word stored at 0x203B358 plus 242<<1 = 484. It is passed
                        // to ShowWindows with r1 = 1 and r2 = 1.
                        ctx.R0 = Loads.Word(ctx.R4, 0x490049u);
                        ctx.R1 = 242u;
                        ctx.R1 <<= 1;
                        ctx.R0 = ThumbFlags.Add(ctx, ctx.R0, ctx.R1); // add r0, r0, r1
                        ctx.R1 = 1u;
                        ctx.R2 = ThumbFlags.Move(ctx, 1u); // mov r2, #1
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8036755u; // bl
                        Funcs.ShowWindows(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8036754u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ThumbFlags.Move(ctx, 1u); // mov r0, #1
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x803675Bu; // bl
                        Funcs.sub_801CB5C(ctx);
                        if (IsUnwinding && !TryResumeAt(0x803675Au)) return;
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                        // r4 is replaced by the word held at 0x203B358. The reads that follow, at
                        // offset 4 here and offset 68 below, are therefore relative to that
                        // pointer, not to the fixed address.
                        ctx.R4 = Loads.Word(ctx.R4, 0x28132813u);
                        ctx.R0 = Loads.Word(ctx.R4 + 4u, 0xD10CD10Cu);
                        // Only a value of exactly 19 at offset 4 takes the sub_8035CF4 path (r1 =
                        // 3, r2 = 1) followed by SetTradeItemMenu(3). Any other value reaches the
                        // single SetTradeItemMenu call after this block.
                        ThumbFlags.Sub(ctx, ctx.R0, 19u); // cmp r0, #19
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                            ctx.R0 = ctx.R4;
                            ctx.R0 = ThumbFlags.Add(ctx, ctx.R0, 68u); // add r0, #68
                            ctx.R1 = 3u;
                            ctx.R2 = ThumbFlags.Move(ctx, 1u); // mov r2, #1
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x803676Fu; // bl
                            Funcs.sub_8035CF4(ctx);
                            if (IsUnwinding && !TryResumeAt(0x803676Eu)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ThumbFlags.Move(ctx, 3u); // mov r0, #3
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8036775u; // bl
                            Funcs.SetTradeItemMenu(ctx);
                            if (IsUnwinding && !TryResumeAt(0x8036774u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // Skips the other SetTradeItemMenu call, so the menu is set once on
                            // this path.
                            goto L_08036784;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8036781u; // bl
                        Funcs.SetTradeItemMenu(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8036780u)) return;
                    }
                }
            }
            L_08036784:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                // Pops the saved r4, then pops the saved lr into r0 rather than pc. r0 is
                // overwritten with the return address, so no helper result survives in it.
                uint sp = ctx.R13, address = sp; // pop {r4, r0}
                ctx.R4 = Memory.Read32(address, 0x47004700u);
                ctx.R13 = sp += 4;
                address = sp;
                ctx.R0 = Memory.Read32(address, 0u);
                ctx.R13 = sp += 4;
                address = ctx.R0; // bx r0
                Scheduler.Cycles += CPUTiming.JumpCycles(address, (address & 1u) != 0);
                // A target equal to the return address captured at entry ends the method normally,
                // which happens whenever the stacked lr was left unchanged.
                if ((address & ~1u) == ctx_return_pc) return;
                // Unsigned range test for 0x803672A <= target < 0x8036786, where subtracting the
                // start wraps lower values to large numbers. Target 0x8036740 gives 0x16 < 0x5C
                // and throws, while 0x8036728 wraps and goes on to IndirectJump.
                if ((address & ~1u) - 0x803672Au < 0x8036786u - 0x803672Au) throw JumpError(nameof(sub_8036728), 0x8036784u, address);
                // Any other target is handed to IndirectJump with the current context.
                IndirectJump(ctx, address);
            }
        }

        public static void sub_8036788(RecompContext ctx) { // ctx.pc=0x8036788, .text=0x36788
            uint ctx_return_pc = ctx.R14 & ~1u; // pop {..., pc}
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            {
                // Same stack frame as sub_8036728: r4 at sp-8, lr at sp-4, popped in that order at
                // L_08036828.
                uint sp = ctx.R13, value = ctx.R4, address = sp -= 8; // push {r4, lr}
                Memory.Write32(address, value);
                value = ctx.R14;
                Memory.Write32(address + 4u, value);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(address, 2);
                ctx.R13 = sp;
            }
            ctx.R4 = 0x203B358u;
            // r0 is the word at 0x203B358 plus 154<<1 = 308, the argument passed to sub_8012FD8.
            ctx.R0 = Loads.Word(ctx.R4, 0x490049u);
            ctx.R1 = 154u;
            ctx.R1 <<= 1;
            ctx.R0 = ThumbFlags.Add(ctx, ctx.R0, ctx.R1); // add r0, r0, r1
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8036799u; // bl
            Funcs.sub_8012FD8(ctx);
            if (IsUnwinding && !TryResumeAt(0x8036798u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ThumbFlags.Move(ctx, 0u); // mov r0, #0
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x803679Fu; // bl
            Funcs.sub_801CA08(ctx);
            if (IsUnwinding && !TryResumeAt(0x803679Eu)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // r4 keeps the fixed address in this routine, so the base word is reloaded from it
            // before each use. Here the base plus 20 goes to sub_8013BBC.
            ctx.R0 = Loads.Word(ctx.R4, 0xF7DDF7DDu);
            ctx.R0 = ThumbFlags.Add(ctx, ctx.R0, 20u); // add r0, #20
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80367A7u; // bl
            Funcs.sub_8013BBC(ctx);
            if (IsUnwinding && !TryResumeAt(0x80367A6u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Dispatch on sub_8013BBC's result: 1 falls into the sub_801CCD8 path below, 0 exits,
            // 2 goes to L_080367D2, 3 goes to L_080367F8, and anything above 3 exits.
            ThumbFlags.Sub(ctx, ctx.R0, 1u); // cmp r0, #1
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ThumbFlags.Sub(ctx, ctx.R0, 1u); // cmp r0, #1
                if (!ctx.C) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_08036828;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Only Z is recomputed for this compare, because the branch reads nothing else and
                // the next compare rewrites all four flags.
                ctx.Z = ctx.R0 - 2u == 0u; // cmp r0, #2
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_080367D2;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ThumbFlags.Sub(ctx, ctx.R0, 3u); // cmp r0, #3
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_080367F8;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08036828;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80367C1u; // bl
            Funcs.sub_801CCD8(ctx);
            if (IsUnwinding && !TryResumeAt(0x80367C0u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // Same sub_8035CF4 call as the result-2 path (base+68, r1 = 3), but with r2 = 0 where
            // that path passes 1. sub_8036F30 then follows instead of SetTradeItemMenu.
            ctx.R0 = Loads.Word(ctx.R4, 0x21032103u);
            ctx.R0 = ThumbFlags.Add(ctx, ctx.R0, 68u); // add r0, #68
            ctx.R1 = 3u;
            ctx.R2 = ThumbFlags.Move(ctx, 0u); // mov r2, #0
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80367CDu; // bl
            Funcs.sub_8035CF4(ctx);
            if (IsUnwinding && !TryResumeAt(0x80367CCu)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80367D1u; // bl
            Funcs.sub_8036F30(ctx);
            if (IsUnwinding && !TryResumeAt(0x80367D0u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_08036828;
            L_080367D2:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            // Base plus 194<<1 = 388, with r1 = 2, is passed to sub_8035CC0 before the shared
            // sub_801CCD8 and sub_8035CF4 calls.
            ctx.R0 = Loads.Word(ctx.R4, 0x520052u);
            ctx.R2 = 194u;
            ctx.R2 <<= 1;
            ctx.R0 = ThumbFlags.Add(ctx, ctx.R0, ctx.R2); // add r0, r0, r2
            ctx.R1 = ThumbFlags.Move(ctx, 2u); // mov r1, #2
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80367E1u; // bl
            Funcs.sub_8035CC0(ctx);
            if (IsUnwinding && !TryResumeAt(0x80367E0u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80367E5u; // bl
            Funcs.sub_801CCD8(ctx);
            if (IsUnwinding && !TryResumeAt(0x80367E4u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R4, 0x21032103u);
            ctx.R0 = ThumbFlags.Add(ctx, ctx.R0, 68u); // add r0, #68
            ctx.R1 = 3u;
            ctx.R2 = ThumbFlags.Move(ctx, 1u); // mov r2, #1
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80367F1u; // bl
            Funcs.sub_8035CF4(ctx);
            if (IsUnwinding && !TryResumeAt(0x80367F0u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ThumbFlags.Move(ctx, 3u); // mov r0, #3
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80367F7u; // bl
            Funcs.SetTradeItemMenu(ctx);
            if (IsUnwinding && !TryResumeAt(0x80367F6u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_08036828;
            L_080367F8:
            Scheduler.Cycles += 7 + CPUTiming.ROMFetch(4, 3, 6, 5, 3);
            // Copies fields within the base structure: the low byte of the word at base+20 goes to
            // base+605, the byte at base+606 goes to base+596, and the whole word at base+20 goes
            // to base+600. r2 steps through 605, 606, 596 and 600, each offset derived from the
            // one before.
            ctx.R0 = Loads.Word(ctx.R4, 0x4A0B4A0Bu);
            ctx.R1 = Loads.Word(ctx.R0 + 20u, 0x18801880u);
            ctx.R2 = 605u;
            ctx.R0 += ctx.R2; // add r0, r0, r2
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = Loads.Word(ctx.R4, 0x18811881u);
            ctx.R2 += 1u; // add r2, r2, #1
            ctx.R1 = ctx.R0 + ctx.R2;
            ctx.R1 = Memory.Read8(ctx.R1, 0x18801880u);
            ctx.R2 -= 10u; // sub r2, #10
            ctx.R0 += ctx.R2; // add r0, r0, r2
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = Loads.Word(ctx.R4, 0x18811881u);
            ctx.R2 += 4u; // add r2, r2, #4
            // This add goes through ThumbFlags, so it sets flags, though only the sum is used as
            // the store address.
            ctx.R1 = ThumbFlags.Add(ctx, ctx.R0, ctx.R2); // add r1, r0, r2
            ctx.R0 = Loads.Word(ctx.R0 + 20u, 0xF7E6F7E6u);
            Memory.Write32(ctx.R1, ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x803681Fu; // bl
            Funcs.sub_801CBB8(ctx);
            if (IsUnwinding && !TryResumeAt(0x803681Eu)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ThumbFlags.Move(ctx, 6u); // mov r0, #6
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8036825u; // bl
            Funcs.SetTradeItemMenu(ctx);
            if (IsUnwinding && !TryResumeAt(0x8036824u)) return;
            // Result 3 falls through here after SetTradeItemMenu(6). Results 1 and 2 jump here,
            // and 0 or values above 3 arrive straight from the dispatch.
            L_08036828:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                uint sp = ctx.R13, address = sp; // pop {r4, r0}
                ctx.R4 = Memory.Read32(address, 0x47004700u);
                ctx.R13 = sp += 4;
                address = sp;
                ctx.R0 = Memory.Read32(address, 0u);
                ctx.R13 = sp += 4;
                address = ctx.R0; // bx r0
                Scheduler.Cycles += CPUTiming.JumpCycles(address, (address & 1u) != 0);
                if ((address & ~1u) == ctx_return_pc) return;
                // Rejects targets with 0x803678A <= target < 0x8036830. For example, 0x80367F8
                // gives 0x6E < 0xA6 and throws.
                if ((address & ~1u) - 0x803678Au < 0x8036830u - 0x803678Au) throw JumpError(nameof(sub_8036788), 0x8036828u, address);
                IndirectJump(ctx, address);
            }
        }
    }
}

/// <summary>
/// Flag helpers for the compares and flag-setting moves above. Each writes N and Z into ctx, and
/// Add and Sub also write C and V, for the branch that follows.
/// </summary>
file static class ThumbFlags {
    public static uint Add(RecompContext ctx, uint lhs, uint rhs) {
        uint result = lhs + rhs;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0u;
        // Unsigned carry out: the sum wrapped exactly when it is smaller than lhs. For example,
        // 0xFFFFFFFF + 2 = 1, which is below lhs, so C is set.
        ctx.C = result < lhs;
        // Signed overflow occurs when both operands share a sign that the result lacks. For
        // example, 0x7FFFFFFF + 1 = 0x80000000 sets V.
        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
        return result;
    }

    public static uint Sub(RecompContext ctx, uint lhs, uint rhs) {
        uint result = lhs - rhs;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0u;
        // C means no borrow, so comparing against 1 clears C only for lhs = 0. Both routines rely
        // on this to detect a zero result.
        ctx.C = lhs >= rhs;
        // Overflow occurs when the operands differ in sign and the result's sign differs from lhs.
        // For example, 0x80000000 - 1 = 0x7FFFFFFF sets V.
        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
        return result;
    }

    public static uint Move(RecompContext ctx, uint value) {
        // C and V keep whatever the previous flag-setting step left.
        ctx.N = (int)value < 0;
        ctx.Z = value == 0u;
        return value;
    }
}
