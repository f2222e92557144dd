/*
 * Moves a four-word rectangle stored in an object by a two-word delta, keeps it inside limits held
 * in the same object, and writes it back only if a follow-up check accepts it. R0 brings the
 * object pointer and R1 the delta pointer. The words at object offsets 324, 328, 332 and 336 are
 * shifted into a 16-byte stack buffer and clamped against limits at offsets 40 to 52, using the
 * extents at 12 and 16. The buffer is then passed with the object to sub_80A9488, and a zero
 * result copies it back into the object. Every path then calls sub_80AAF68 and returns a status in
 * R0, while cycles are charged to the shared scheduler throughout.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using LibRecomp;

namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// R0 must point to the object and R1 to a two-word delta. On return, R0 holds 0, 1 or the
        /// nonzero result of sub_80A9488, and R4 to R6 are restored from the stack.
        /// </summary>
        public static void sub_80A9F94(RecompContext ctx) {
          // These constants are extra arguments handed to Loads.Word and Memory.Read32 alongside
          // each address; this method only passes them through.
          const uint reloc_411048064 = 0x18801880u;
          const uint reloc_2415955968 = 0x90009000u;
          const uint reloc_406853696 = 0x18401840u;
          const uint reloc_2416021505 = 0x90019001u;
          const uint reloc_2416087042 = 0x90029002u;
          const uint reloc_2835523842 = 0xa902a902u;
          const uint reloc_470424586 = 0x1c0a1c0au;
          const uint reloc_1117274776 = 0x42984298u;
          const uint reloc_1116226184 = 0x42884288u;
          const uint reloc_3674528516 = 0xdb04db04u;
          const uint reloc_3657751044 = 0xda04da04u;
          const uint reloc_1615880272 = 0x60506050u;
          const uint reloc_1611685904 = 0x60106010u;
          const uint reloc_1615945809 = 0x60516051u;
          const uint reloc_1191724808 = 0x47084708u;
            {
                uint entrypoint;
                uint push_r13;
                uint push_temp;
                uint pop_r13;
                uint pop_temp;
                uint cmp_lhs;
                uint cmp_rhs;
                uint cmp_res;
                uint add_lhs;
                uint add_rhs;
                uint add_res;
                uint mov_res;
                bool clamped;
                // This is the caller's return address with the Thumb bit cleared, kept so that the
                // final pop can tell a plain return from a redirected one.
                entrypoint = ctx.R14 & 0xFFFFFFFEu;
                AGBModern.Scheduler.Cycles += 8 + CPUTiming.ROMFetch(12, 5, 10, 3, 5);
                // The prologue's cost is charged first, and any scheduler events that are now due
                // run before the stack or object memory is touched.
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // R4, R5, R6 and R14 are pushed as four consecutive words below the stack pointer,
                // lowest register at the lowest address, which is the order the epilogue pops them
                // in; SequentialSaving then subtracts cycles for the sequential run.
                push_r13 = ctx.R13;
                push_temp = push_r13 - 16u;
                AGBModern.Memory.Write32(push_temp, ctx.R4);
                AGBModern.Memory.Write32(push_temp + 4u, ctx.R5);
                AGBModern.Memory.Write32(push_temp + 8u, ctx.R6);
                AGBModern.Memory.Write32(push_temp + 12u, ctx.R14);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(push_temp, 4);
                ctx.R13 = push_r13 - 16u;
                // This reserves the 16-byte buffer at R13. Words +0 and +8 get the delta's first
                // word added, and words +4 and +12 get its second word.
                ctx.R13 -= 16u;
                ctx.R4 = ctx.R0;
                ctx.R2 = 162u;
                // 162 << 1 = 324, the offset of the first stored word.
                ctx.R2 <<= 1;
                ctx.R0 = ctx.R4 + ctx.R2;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, reloc_411048064);
                // R2 keeps the delta's first word so it can be added again at offset 332.
                ctx.R2 = LibRecomp.Loads.Word(ctx.R1, reloc_2415955968);
                ctx.R0 += ctx.R2;
                AGBModern.Memory.Write32(ctx.R13, ctx.R0);
                ctx.R3 = 164u;
                ctx.R3 <<= 1;
                ctx.R0 = ctx.R4 + ctx.R3;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, reloc_406853696);
                // R1 is overwritten with the delta's second word, so the delta pointer is gone
                // after this. Buffer +4 = object[328] + that word.
                ctx.R1 = LibRecomp.Loads.Word(ctx.R1 + 4u, reloc_2416021505);
                ctx.R0 += ctx.R1;
                AGBModern.Memory.Write32(ctx.R13 + 4u, ctx.R0);
                // 328 + 4 = 332. Reusing R2 makes buffer +8 = object[332] + the delta's first
                // word.
                ctx.R3 += 4u;
                ctx.R0 = ctx.R4 + ctx.R3;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, reloc_2416087042);
                ctx.R0 += ctx.R2;
                AGBModern.Memory.Write32(ctx.R13 + 8u, ctx.R0);
                ctx.R2 = 168u;
                // 168 << 1 = 336. Buffer +12 = object[336] + the delta's second word, written
                // through R1 = R13 + 8, which also becomes R2 for the second pair's checks.
                ctx.R2 <<= 1;
                ctx.R0 = ctx.R4 + ctx.R2;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, reloc_2835523842);
                ctx.R0 += ctx.R1;
                ctx.R1 = ctx.R13 + 8u;
                AGBModern.Memory.Write32(ctx.R1 + 4u, ctx.R0);
                // R6 records whether any clamp happened. It starts at 0, and either pair's clamp
                // sets it to 1.
                ctx.R6 = 0u;
                // The lower limit for the first pair comes from object +40. The compare is signed:
                // N equal to V means buffer +0 >= limit.
                ctx.R3 = LibRecomp.Loads.Word(ctx.R4 + 40u, reloc_470424586);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R13, reloc_1117274776);
                ctx.R2 = ctx.R1;
                cmp_lhs = ctx.R0;
                cmp_rhs = ctx.R3;
                cmp_res = cmp_lhs - cmp_rhs;
                ctx.N = (int)cmp_res < 0;
                ctx.V = (int)((cmp_lhs ^ cmp_rhs) & (cmp_lhs ^ cmp_res)) < 0;
                // Example: lower limit 0, upper limit 240 at +48, extent 32 at +12. Buffer +0 = -5
                // fails this test, so the else branch sets +0 to 0 and +8 to 32. Buffer +0 = 220
                // with +8 = 252 passes, but 252 >= 240 then sets +8 to 240 and +0 to 208.
                if (ctx.N == ctx.V) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R4 + 48u, reloc_1116226184);
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 8u, reloc_3674528516);
                    cmp_lhs = ctx.R0;
                    cmp_rhs = ctx.R1;
                    cmp_res = cmp_lhs - cmp_rhs;
                    ctx.N = (int)cmp_res < 0;
                    ctx.V = (int)((cmp_lhs ^ cmp_rhs) & (cmp_lhs ^ cmp_res)) < 0;
                    // Only a third word strictly below the upper limit leaves the pair untouched.
                    // Equality still counts as a clamp and sets R6.
                    if (ctx.N != ctx.V) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        clamped = false;
                    } else {
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 1, 1);
                        // The third word is pinned to the upper limit and the first word is placed
                        // one extent (object +12) below it. The pair therefore takes that stored
                        // width, not its moved width.
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 12u, reloc_2415955968);
                        ctx.R0 = ctx.R1 - ctx.R0;
                        AGBModern.Memory.Write32(ctx.R13, ctx.R0);
                        AGBModern.Memory.Write32(ctx.R13 + 8u, ctx.R1);
                        clamped = true;
                    }
                } else {
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 2, 2, 1, 0);
                    // The first word is pinned to the lower limit and the third word is placed one
                    // extent above it.
                    AGBModern.Memory.Write32(ctx.R13, ctx.R3);
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 12u, reloc_2416087042);
                    ctx.R0 = ctx.R3 + ctx.R0;
                    AGBModern.Memory.Write32(ctx.R13 + 8u, ctx.R0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    clamped = true;
                }
                // Both clamp outcomes of the first pair join here. Nothing later resets R6 to 0,
                // so a clamp on either pair is enough to flag it.
                if (clamped) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R6 = 1u;
                }
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // The second pair gets the same test: lower limit at object +44, upper limit at
                // +52, extent at +16. R2 still points at buffer +8, so R2 + 4 is buffer +12.
                ctx.R1 = LibRecomp.Loads.Word(ctx.R4 + 44u, reloc_1116226184);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 4u, reloc_3657751044);
                cmp_lhs = ctx.R0;
                cmp_rhs = ctx.R1;
                cmp_res = cmp_lhs - cmp_rhs;
                ctx.N = (int)cmp_res < 0;
                ctx.V = (int)((cmp_lhs ^ cmp_rhs) & (cmp_lhs ^ cmp_res)) < 0;
                if (ctx.N == ctx.V) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R4 + 52u, reloc_1116226184);
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R2 + 4u, reloc_3674528516);
                    cmp_lhs = ctx.R0;
                    cmp_rhs = ctx.R1;
                    cmp_res = cmp_lhs - cmp_rhs;
                    ctx.N = (int)cmp_res < 0;
                    ctx.V = (int)((cmp_lhs ^ cmp_rhs) & (cmp_lhs ^ cmp_res)) < 0;
                    if (ctx.N != ctx.V) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        clamped = false;
                    } else {
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 1, 1);
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 16u, reloc_2416021505);
                        // If buffer +12 reaches the upper limit, +12 is set to that limit and +4
                        // to the limit minus the extent.
                        ctx.R0 = ctx.R1 - ctx.R0;
                        AGBModern.Memory.Write32(ctx.R13 + 4u, ctx.R0);
                        AGBModern.Memory.Write32(ctx.R2 + 4u, ctx.R1);
                        clamped = true;
                    }
                } else {
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 2, 2, 1, 0);
                    // If buffer +4 is below the lower limit, +4 is set to that limit and +12 to
                    // the limit plus the extent.
                    AGBModern.Memory.Write32(ctx.R13 + 4u, ctx.R1);
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 16u, reloc_1615880272);
                    ctx.R0 = ctx.R1 + ctx.R0;
                    AGBModern.Memory.Write32(ctx.R2 + 4u, ctx.R0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    clamped = true;
                }
                if (clamped) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R6 = 1u;
                }
                // R0 gets the object and R1 the buffer address as the two arguments to
                // sub_80A9488. The add-zero copy also sets the flags as a side effect.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                add_lhs = ctx.R4;
                add_rhs = 0u;
                add_res = add_lhs + add_rhs;
                ctx.N = (int)add_res < 0;
                ctx.Z = add_res == 0u;
                ctx.C = add_res < add_lhs;
                ctx.V = (int)((add_lhs ^ add_res) & (add_rhs ^ add_res)) < 0;
                ctx.R0 = add_res;
                ctx.R1 = ctx.R13;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 holds the odd, Thumb-marked return address. If the callee starts unwinding,
                // TryResumeAt with the even address decides whether execution continues here or
                // this method returns at once.
                ctx.R14 = 0x80aa023u;
                Funcs.sub_80A9488(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80aa022u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R5 keeps the result of sub_80A9488 and is tested for zero. Zero leads to the
                // commit path; any other value is returned after sub_80AAF68 runs.
                ctx.R5 = ctx.R0;
                mov_res = ctx.R5;
                ctx.Z = mov_res == 0u;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 0, 2, 6, 2);
                    ctx.R3 = 162u;
                    ctx.R3 <<= 1;
                    // Buffer +0 and +4 are copied to object +324 and +328, then +8 and +12 to
                    // object +332 and +336, the same slots the rectangle was read from.
                    ctx.R2 = ctx.R4 + ctx.R3;
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R13, reloc_1611685904);
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 4u, reloc_1615945809);
                    AGBModern.Memory.Write32(ctx.R2, ctx.R0);
                    AGBModern.Memory.Write32(ctx.R2 + 4u, ctx.R1);
                    ctx.R0 = 166u;
                    ctx.R0 <<= 1;
                    ctx.R2 = ctx.R4 + ctx.R0;
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 8u, reloc_1611685904);
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 12u, reloc_1615945809);
                    AGBModern.Memory.Write32(ctx.R2, ctx.R0);
                    AGBModern.Memory.Write32(ctx.R2 + 4u, ctx.R1);
                    mov_res = ctx.R6;
                    ctx.Z = mov_res == 0u;
                    // When a clamp happened, sub_80AAF68 gets (object, 0) and the method returns
                    // 1. With no clamp it gets (object, 1) and returns 0.
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        add_lhs = ctx.R4;
                        add_rhs = 0u;
                        add_res = add_lhs + add_rhs;
                        ctx.C = add_res < add_lhs;
                        ctx.V = (int)((add_lhs ^ add_res) & (add_rhs ^ add_res)) < 0;
                        ctx.R0 = add_res;
                        mov_res = 0u;
                        ctx.N = (int)mov_res < 0;
                        ctx.Z = mov_res == 0u;
                        ctx.R1 = mov_res;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80aa069u;
                        Funcs.sub_80AAF68(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80aa068u)) {
                            return;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        mov_res = 1u;
                        ctx.N = (int)mov_res < 0;
                        ctx.Z = mov_res == 0u;
                        ctx.R0 = mov_res;
                    } else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        add_lhs = ctx.R4;
                        add_rhs = 0u;
                        add_res = add_lhs + add_rhs;
                        ctx.C = add_res < add_lhs;
                        ctx.V = (int)((add_lhs ^ add_res) & (add_rhs ^ add_res)) < 0;
                        ctx.R0 = add_res;
                        mov_res = 1u;
                        ctx.N = (int)mov_res < 0;
                        ctx.Z = mov_res == 0u;
                        ctx.R1 = mov_res;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80aa05du;
                        Funcs.sub_80AAF68(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80aa05cu)) {
                            return;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        mov_res = 0u;
                        ctx.N = (int)mov_res < 0;
                        ctx.Z = mov_res == 0u;
                        ctx.R0 = mov_res;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                } else {
                    // On a nonzero result the buffer is not copied back. sub_80AAF68 gets (object,
                    // 0), and R0 is then set back to R5.
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    add_lhs = ctx.R4;
                    add_rhs = 0u;
                    add_res = add_lhs + add_rhs;
                    ctx.C = add_res < add_lhs;
                    ctx.V = (int)((add_lhs ^ add_res) & (add_rhs ^ add_res)) < 0;
                    ctx.R0 = add_res;
                    mov_res = 0u;
                    ctx.N = (int)mov_res < 0;
                    ctx.Z = mov_res == 0u;
                    ctx.R1 = mov_res;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80aa031u;
                    Funcs.sub_80AAF68(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80aa030u)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    add_lhs = ctx.R5;
                    add_rhs = 0u;
                    add_res = add_lhs + add_rhs;
                    ctx.N = (int)add_res < 0;
                    ctx.Z = add_res == 0u;
                    ctx.C = add_res < add_lhs;
                    ctx.V = (int)((add_lhs ^ add_res) & (add_rhs ^ add_res)) < 0;
                    ctx.R0 = add_res;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // This frees the 16-byte buffer and pops R4 to R6 from the first three saved
                // words. The fourth word, the saved R14, is read into R1 as the return target.
                ctx.R13 += 16u;
                pop_r13 = ctx.R13;
                pop_temp = pop_r13;
                ctx.R4 = AGBModern.Memory.Read32(pop_temp, reloc_1191724808);
                ctx.R5 = AGBModern.Memory.Read32(pop_temp + 4u, reloc_1191724808);
                ctx.R6 = AGBModern.Memory.Read32(pop_temp + 8u, reloc_1191724808);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(pop_temp, 3);
                ctx.R13 = pop_r13 + 12u;
                pop_r13 = ctx.R13;
                pop_temp = pop_r13;
                ctx.R1 = AGBModern.Memory.Read32(pop_temp, 0u);
                ctx.R13 = pop_r13 + 4u;
                var popPc_temp0_r15 = ctx.R1;
                AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(popPc_temp0_r15, (popPc_temp0_r15 & 1u) != 0u);
                // A popped address equal to the entry's return address is a plain return that
                // falls out of the method. An address inside this method's own range, 0x80a9f96 up
                // to but not including 0x80aa072, cannot be resumed here and raises JumpError; any
                // other address is dispatched through IndirectJump.
                if ((popPc_temp0_r15 & 0xFFFFFFFEu) != entrypoint) {
                    if ((popPc_temp0_r15 & 0xFFFFFFFEu) - 0x80a9f96u < 0xdcu) {
                        throw Recomp.JumpError(nameof(sub_80A9F94), 0x80aa070u, popPc_temp0_r15);
                    } else {
                        Recomp.IndirectJump(ctx, popPc_temp0_r15);
                    }
                }
            }
        }
    }
}
