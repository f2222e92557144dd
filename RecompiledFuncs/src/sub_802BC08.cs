/*
 * Updates a state record whose address is stored at 0x0203B2D4, modelling each Thumb instruction
 * on the ctx register file and adding the cycles it uses to Scheduler. If the record's signed word
 * at offset 8 is below its word at offset 12, sub_8013E54 is called when bit 3 of the word at
 * offset 32 is set, and that offset-32 word is then incremented. Next, sub_8012A64 receives the
 * record address plus 136 and the record's word at offset 36. A result of 1 or 2 leads to a
 * PlayMenuSoundEffect call and then sub_802BB14 with 1, 2 or 3; any other result leads straight to
 * the return. r4 holds the address 0x0203B2D4 across every call, so the record pointer is read
 * again after each one.
 */
using System;
using System.Runtime.CompilerServices;

using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static RecompiledFuncs.Funcs;
using static LibRecomp.Recomp;
namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void sub_802BC08(RecompContext ctx) {
                // The caller's return address with the Thumb bit cleared; the epilogue compares
                // the popped return address with it to choose between a plain C# return and a
                // jump.
                uint savedLR = ctx.R14 & ~1U;
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 1, 4, 0);

                // Events that are already due are handled before the body runs, so this call's
                // cycles do not hold back scheduled work.
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    HandleEvents(ctx);

                // push {r4, lr}
                var oldSP = ctx.R13;
                // r4 goes in the lower word and lr in the word above it, which is the order the
                // two pops at the end read them back; SP changes only after both stores.
                uint newSP = oldSP - 8U;
                Write32(newSP + 0U, ctx.R4);
                Write32(newSP + 4U, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(newSP, 2);
                ctx.R13 = newSP;

                // ldr r0, =0x0203B2D4
                ctx.R0 = 0x0203B2D4U;

                // ldr r3, [r0]
                ctx.R3 = Loads.Word(ctx.R0, 1759078617U);

                // ldr r2, [r3, 8]
                ctx.R2 = Loads.Word(ctx.R3 + 8U, 470031364U);

                // ldr r1, [r3, 12]
                ctx.R1 = Loads.Word(ctx.R3 + 12U, 1116357258U);

                // mov r4, r0
                ctx.R4 = ctx.R0;

                // cmp r2, r1
                ctx.N = ((int)(ctx.R2 - ctx.R1)) < 0;
                // bge tests N == V, which holds when r2 >= r1 as signed numbers. Example: r2 =
                // 0xFFFFFFFF (-1) and r1 = 0 give a difference of 0xFFFFFFFF, so N = 1 and V = 0,
                // and control goes to the else block.
                ctx.V = (int)((ctx.R2 ^ ctx.R1) & (ctx.R2 ^ (ctx.R2 - ctx.R1))) < 0;

                // bge
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    // Taken when the offset-8 word is below the offset-12 word.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // ldr r0, [r3, 32]
                    ctx.R0 = Loads.Word(ctx.R3 + 32U, 1074282504U);
                    // movs r1, 8
                    ctx.R1 = 8U;

                    // ands r0, r1
                    ctx.R0 = ctx.R0 & ctx.R1;

                    // cmp r0, 0
                    ctx.N = ((int)(ctx.R0 - 0U)) < 0;
                    // Only Z decides the beq: sub_8013E54 runs only when bit 3 (value 8) of the
                    // offset-32 word is set. Example: 0x0C & 8 = 8 makes the call, while 0x07 & 8
                    // = 0 skips it.
                    ctx.Z = (ctx.R0 - 0U) == 0U;
                    ctx.C = ctx.R0 >= 0U;
                    ctx.V = (int)((ctx.R0 ^ 0U) & (ctx.R0 ^ (ctx.R0 - 0U))) < 0;

                    // beq
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                        // bl sub_8013E54
                        ctx.R14 = 0x0802BC27U;
                        Funcs.sub_8013E54(ctx);
                        // If the runtime is unwinding and TryResumeAt does not accept this call's
                        // return point, the method returns at once and the rest of its steps are
                        // not run.
                        if (IsUnwinding && !TryResumeAt(0x0802BC26U))
                            return;
                    }
                    // Both paths meet here. The record pointer is read again through r4 because
                    // r0–r3 are not kept across a call. The increment comes after the bit test, so
                    // a value of 7 becomes 8 with no call, and 8 becomes 9 after a call.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 1, 1, 1);

                    // ldr r1, [r4]
                    ctx.R1 = Loads.Word(ctx.R4, 805384193U);
                    // ldr r0, [r1, 32]
                    ctx.R0 = Loads.Word(ctx.R1 + 32U, 1644716552U);
                    // adds r0, 1
                    ctx.R0 = ctx.R0 + 1U;
                    // str r0, [r1, 32]
                    Write32(ctx.R1 + 32U, ctx.R0);
                }
                // Shared path: sub_8012A64 gets r0 = record address + 136 and r1 = the record's
                // word at offset 36.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 3, 0, 2);

                // ldr r1, [r4]
                ctx.R1 = Loads.Word(ctx.R4, 814231688U);

                // mov r0, r1
                ctx.R0 = ctx.R1;

                // adds r0, 136
                uint sum = ctx.R0 + 136U;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0U;
                ctx.C = sum < ctx.R0;
                // C is set when the 32-bit sum wraps. Example: 0xFFFFFFF0 + 136 gives 0x78 with C
                // set.
                ctx.V = (int)((ctx.R0 ^ sum) & (136U ^ sum)) < 0;
                ctx.R0 = sum;

                // ldr r1, [r1, 36]
                ctx.R1 = Loads.Word(ctx.R1 + 36U, 4279631637U);

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // bl sub_8012A64
                ctx.R14 = 0x0802BC3BU;
                // The value sub_8012A64 leaves in r0 picks the outcome: 1, 2 or anything else.
                Funcs.sub_8012A64(ctx);
                if (IsUnwinding && !TryResumeAt(0x0802BC3AU))
                    return;

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                // cmp r0, 1
                ctx.Z = (ctx.R0 - 1U) == 0U;
                ctx.C = ctx.R0 >= 1U;
                // r0 == 1 sets Z, and the beq then takes the first branch.
                ctx.V = (int)((ctx.R0 ^ 1U) & (ctx.R0 ^ (ctx.R0 - 1U))) < 0;

                // beq
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                    // movs r0, 0
                    ctx.R0 = 0U;
                    // r0 = 0 is the argument to PlayMenuSoundEffect.
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0U;

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    // bl PlayMenuSoundEffect
                    ctx.R14 = 0x0802BC4FU;
                    Funcs.PlayMenuSoundEffect(ctx);
                    if (IsUnwinding && !TryResumeAt(0x0802BC4EU))
                        return;

                    // The record is read again after the sound call, and its offset-8 and
                    // offset-12 words are compared once more as signed values, because the calls
                    // since the first compare may have written them.
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 1, 2, 1);

                    // ldr r0, [r4]
                    ctx.R0 = Loads.Word(ctx.R4, 1757440192U);

                    // ldr r1, [r0, 8]
                    ctx.R1 = Loads.Word(ctx.R0 + 8U, 1115767425U);

                    // ldr r0, [r0, 12]
                    ctx.R0 = Loads.Word(ctx.R0 + 12U, 3657685507U);

                    // cmp r1, r0
                    ctx.N = ((int)(ctx.R1 - ctx.R0)) < 0;
                    ctx.C = ctx.R1 >= ctx.R0;
                    // If offset 8 >= offset 12 as signed values, sub_802BB14 receives 3; otherwise
                    // it receives 1.
                    ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ (ctx.R1 - ctx.R0))) < 0;

                    // bge
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                        // movs r0, 3
                        ctx.R0 = 3U;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0U;

                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                        // bl sub_802BB14
                        ctx.R14 = 0x0802BC67U;
                        Funcs.sub_802BB14(ctx);
                        if (IsUnwinding && !TryResumeAt(0x0802BC66U))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                        // movs r0, 1
                        ctx.R0 = 1U;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0U;

                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                        // bl sub_802BB14
                        ctx.R14 = 0x0802BC5FU;
                        Funcs.sub_802BB14(ctx);
                        if (IsUnwinding && !TryResumeAt(0x0802BC5EU))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                else {
                    // Result other than 1: a result of 2 plays sound effect 1 and then passes 2 to
                    // sub_802BB14.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                    // cmp r0, 2
                    ctx.N = ((int)(ctx.R0 - 2U)) < 0;
                    ctx.Z = (ctx.R0 - 2U) == 0U;
                    ctx.C = ctx.R0 >= 2U;
                    ctx.V = (int)((ctx.R0 ^ 2U) & (ctx.R0 ^ (ctx.R0 - 2U))) < 0;

                    // beq
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                        // movs r0, 1
                        ctx.R0 = 1U;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0U;

                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                        // bl PlayMenuSoundEffect
                        ctx.R14 = 0x0802BC6FU;
                        Funcs.PlayMenuSoundEffect(ctx);
                        if (IsUnwinding && !TryResumeAt(0x0802BC6EU))
                            return;

                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                        // movs r0, 2
                        ctx.R0 = 2U;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0U;

                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                        // bl sub_802BB14
                        ctx.R14 = 0x0802BC75U;
                        Funcs.sub_802BB14(ctx);
                        if (IsUnwinding && !TryResumeAt(0x0802BC74U))
                            return;
                    }
                    else {
                        // Any result other than 1 or 2 makes no further call.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);

                // pop {r4}
                ctx.R4 = Read32(ctx.R13, 1191200512U);
                // The saved r4 comes back first, then the saved lr is popped into r0 as the return
                // address.
                ctx.R13 += 4U;

                // pop {r0}
                ctx.R0 = Read32(ctx.R13, 0U);
                ctx.R13 += 4U;

                // The cost of the return jump depends on the popped address and its Thumb bit.
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1U) != 0U);
                // If the popped address equals the caller's saved one, the method ends with an
                // ordinary C# return. Otherwise, an address inside this function's own range
                // raises JumpError, and any other address goes through IndirectJump.
                if ((ctx.R0 & ~1U) != savedLR) {
                    if ((ctx.R0 & ~1U) >= 0x0802BC0AU && (ctx.R0 & ~1U) < 0x0802BC7AU)
                        throw JumpError("sub_802BC08", 0x0802BC78U, ctx.R0);
                    IndirectJump(ctx, ctx.R0);
                }
            }
        }
    }
}
