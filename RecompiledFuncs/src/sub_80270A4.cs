/*
 * Runs three guest routines against the shared RecompContext: each keeps the guest registers and
 * N/Z/C/V flags in ctx, charges emulated time to Cycles, pushes its link value on the R13 stack,
 * and pops it at the end to return or to jump elsewhere. sub_80270A4 reads an index, bounds-checks
 * it against 17, uses it to pick an entry from a table of targets, and runs one handler per entry.
 * SetFriendAreaActionMenuState stores R0 through a loaded pointer and then calls two routines in
 * order. sub_8027168 frees a block whose pointer is held at a fixed address when that pointer is
 * non-zero, then zeroes the slot.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static LibRecomp.CPUTiming;
using static AGBModern.Scheduler;
using static AGBModern.Memory;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {

            /// <summary>
            /// Returns 3 in R0 for the single table entry 0x802715C, and 0 for every other path
            /// that returns, including an out-of-range index and entries that call a handler; an
            /// entry outside the listed cases throws instead.
            /// </summary>
            public static void sub_80270A4(RecompContext ctx)
            {
                // Kept so the epilogue can tell a plain return to this C# caller apart from a
                // return to some other address; bit 0 is cleared on both sides of that comparison.
                uint r14_8027080_4 = ctx.R14 & 0xFFFFFFFE;
                Cycles += 3 + ROMFetch(2, 2, 1, 3, 0);
                // Pending scheduler events run at entry, once the cycle counter has reached the
                // next event time.
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                uint dst_ctx_R13_4 = ctx.R13;
                uint target_ctx_R13_4 = dst_ctx_R13_4 - 4;
                // Pushes the link value one word below R13, so the matching pop at the end reads
                // back the same slot.
                Write32(target_ctx_R13_4, ctx.R14);
                ctx.R13 = dst_ctx_R13_4 - 4;
                ctx.R0 = 33796796;
                // R0 is loaded through two chained Word reads starting from a fixed address; the
                // final value is the index used below.
                ctx.R0 = Word(ctx.R0, 672213009);
                ctx.R0 = Word(ctx.R0, 3629307986);
                uint old_dR0 = ctx.R0;
                uint old_i0 = 0x11;
                // Compare of the index with 0x11: C means no borrow (R0 >= 17), Z means R0 == 17,
                // and V uses the signed-overflow rule for subtraction.
                uint result = old_dR0 - old_i0;
                ctx.N = ((int)result) < 0;
                ctx.Z = result == 0;
                ctx.C = (old_dR0 >= old_i0);
                ctx.V = (int)((old_dR0 ^ old_i0) & (old_dR0 ^ result)) < 0;
                bool gotoFallback = false;
                bool clearResult = true;
                // Taken only when C is set and Z is clear, that is unsigned R0 > 17, so an index
                // of 18 or more, or a negative value read as unsigned, goes to the fallback.
                if (ctx.C && !ctx.Z) /* BHI */
                {
                    Cycles += + ROMFetch(1, 1, 0, 0, 0);
                    gotoFallback = true;
                }
                else
                {
                    Cycles += 2 + ROMFetch(2, 1, 2, 0, 2);
                    // Scales the index to a word offset; for example index 3 becomes 12, which is
                    // added to the table base in R1 below.
                    ctx.R0 = ctx.R0 << 2; // LSL #2
                    ctx.R1 = 134377668;
                    uint a_0 = ctx.R0;
                    uint b_0 = ctx.R1;
                    uint result_0 = a_0 + b_0;
                    ctx.N = ((int)result_0) < 0;
                    ctx.Z = result_0 == 0;
                    ctx.C = (result_0 < a_0);
                    ctx.V = (int)((a_0 ^ result_0) & (b_0 ^ result_0)) < 0;
                    ctx.R0 = result_0;
                    // Reads the table word for the index; this value, not the index, selects the
                    // case below.
                    ctx.R0 = Word(ctx.R0, 0);
                    uint old_val_ffffffc3 = ctx.R0;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // Bit 0 of the entry is cleared before matching, so an entry may carry a set
                    // low bit and still hit its case.
                    switch (((old_val_ffffffc3 & 0xFFFFFFFE)))
                    {
                        // A table word that matches none of these targets throws, reporting this
                        // routine, the dispatch address and the raw entry.
                        default: throw Recomp.SwitchError("sub_80270A4", 0x80270B8, old_val_ffffffc3);
                        case 0x802710C:
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            // R0 is set to 1 and passed as the argument to
                            // SetFriendAreaActionMenuState; clearResult stays true, so R0 is still
                            // replaced by 0 after the call.
                            uint old_dR0_0 = 1;
                            ctx.N = ((int)old_dR0_0) < 0;
                            ctx.Z = old_dR0_0 == 0;
                            ctx.R0 = old_dR0_0;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            // The link value is the resume address plus 1; bit 0 set marks a Thumb
                            // return, and TryResumeAt below uses the even address.
                            ctx.R14 = 134377747;
                            Funcs.SetFriendAreaActionMenuState(ctx);
                            // While an unwind is in progress, execution continues past this call
                            // only if it can resume here; otherwise the routine returns at once
                            // and skips the rest, including its own pop.
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134377746)) return;
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 0x8027114:
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134377753;
                            Funcs.sub_80277FC(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134377752)) return;
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 0x802711A:
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134377759;
                            Funcs.sub_80278B4(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134377758)) return;
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 0x8027120:
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134377765;
                            Funcs.sub_8027A40(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134377764)) return;
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 0x8027126:
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134377771;
                            Funcs.sub_8027A5C(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134377770)) return;
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 0x802712C:
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134377777;
                            Funcs.sub_8027A78(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134377776)) return;
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 0x8027132:
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134377783;
                            Funcs.sub_8027AE4(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134377782)) return;
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 0x8027138:
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134377789;
                            Funcs.sub_8027B28(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134377788)) return;
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 0x802713E:
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134377795;
                            Funcs.sub_8027BD8(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134377794)) return;
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 0x8027144:
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134377801;
                            Funcs.sub_8027C84(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134377800)) return;
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 0x802714A:
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134377807;
                            Funcs.sub_8027CA0(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134377806)) return;
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 0x8027150:
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134377813;
                            Funcs.sub_8027D00(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134377812)) return;
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 0x8027156:
                            // This table entry shares the fallback call with the out-of-range
                            // branch instead of calling a handler of its own.
                            gotoFallback = true;
                            break;
                        case 0x802715C:
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            uint old_dR0_1 = 3;
                            ctx.N = ((int)old_dR0_1) < 0;
                            ctx.Z = old_dR0_1 == 0;
                            ctx.R0 = old_dR0_1;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            // The only path that keeps a non-zero result: R0 stays 3 and the
                            // zeroing step is skipped.
                            clearResult = false;
                            break;
                    }
                }
                if (gotoFallback)
                {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134377819;
                    // Called both for indexes above 17 and for the 0x8027156 entry; on return R0
                    // is then cleared.
                    Funcs.FriendAreaActionMenu_GotoFallbackState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134377818)) return;
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                if (clearResult)
                {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    // Also sets N and Z as for 0, so callers reading the flags see Z set.
                    uint old_dR0_2 = 0;
                    ctx.N = ((int)old_dR0_2) < 0;
                    ctx.Z = old_dR0_2 == 0;
                    ctx.R0 = old_dR0_2;
                }
                Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                uint value_ctx_R13_4 = ctx.R13;
                uint src_ctx_R13_4 = value_ctx_R13_4;
                // Pops the saved link value into R1 and moves R13 back up by 4, undoing the push
                // at entry.
                ctx.R1 = Read32(src_ctx_R13_4, 0);
                ctx.R13 = value_ctx_R13_4 + 4;
                uint value_ctx_R1_4 = ctx.R1;
                Cycles += JumpCycles(value_ctx_R1_4, (value_ctx_R1_4 & 1) != 0);
                // When the popped target equals the masked entry link, the method simply returns
                // to its C# caller.
                if ((value_ctx_R1_4 & 0xFFFFFFFE) != r14_8027080_4) {
                    // A target inside this routine's own address range cannot be entered as a jump
                    // and throws; any other target goes through IndirectJump.
                    if ((value_ctx_R1_4 & 0xFFFFFFFE) >= 0x80270A6 && (value_ctx_R1_4 & 0xFFFFFFFE) <= 0x8027165) {
                        throw Recomp.JumpError("sub_80270A4", 134377828, value_ctx_R1_4);
                    }
                    Recomp.IndirectJump(ctx, value_ctx_R1_4);
                }
            }

            /// <summary>
            /// When the pointer read from a fixed slot is non-zero, it is passed to MemoryFree and
            /// the slot is then set to 0, so a second call sees 0 and frees nothing.
            /// </summary>
            public static void sub_8027168(RecompContext ctx)
            {
                uint r14_8027080_4 = ctx.R14 & 0xFFFFFFFE;
                Cycles += 2 + ROMFetch(2, 2, 1, 2, 0);
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                uint dst_ctx_R13_8 = ctx.R13;
                uint target_ctx_R13_8 = dst_ctx_R13_8 - 8;
                Write32(target_ctx_R13_8, ctx.R4);
                // R4 goes in the lower word and R14 in the upper one; the pops below read them
                // back in that order.
                Write32(target_ctx_R13_8 + 4, ctx.R14);
                // Storing two words in a row costs less than two single stores, so the sequential
                // saving is subtracted from the cycle count.
                Cycles -= SequentialSaving(target_ctx_R13_8, 2);
                ctx.R13 = dst_ctx_R13_8 - 8;
                ctx.R4 = 33796796;
                // R4 keeps the slot address for the later store, and R0 receives the pointer held
                // in that slot.
                ctx.R0 = Word(ctx.R4, 3489910787);
                uint old_dR0 = ctx.R0;
                uint old_i0 = 0;
                uint result = old_dR0 - old_i0;
                ctx.N = ((int)result) < 0;
                ctx.Z = result == 0;
                ctx.C = (old_dR0 >= old_i0);
                ctx.V = (int)((old_dR0 ^ old_i0) & (old_dR0 ^ result)) < 0;
                // A zero pointer skips both the free and the store, leaving the slot unchanged.
                if (ctx.Z) /* BEQ */
                {
                    Cycles += + ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134377847;
                    // R0 still holds the pointer loaded above, and it is the value passed to
                    // MemoryFree.
                    Funcs.MemoryFree(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134377846)) return;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    uint old_dR0_0 = 0;
                    ctx.N = ((int)old_dR0_0) < 0;
                    ctx.Z = old_dR0_0 == 0;
                    ctx.R0 = old_dR0_0;
                    // Writes 0 to the slot addressed by R4; this relies on R4 still holding that
                    // address after MemoryFree returns.
                    Write32(ctx.R4, ctx.R0);
                }
                Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                uint value_ctx_R13 = ctx.R13;
                uint src_ctx_R13 = value_ctx_R13;
                // Pops R4 first and then the saved link value into R0, each pop moving R13 up by
                // 4, which restores the caller's R4.
                ctx.R4 = Read32(src_ctx_R13, 1191200512);
                ctx.R13 = value_ctx_R13 + 4;
                uint value_ctx_R13_0 = ctx.R13;
                uint src_ctx_R13_0 = value_ctx_R13_0;
                ctx.R0 = Read32(src_ctx_R13_0, 2998710972);
                ctx.R13 = value_ctx_R13_0 + 4;
                uint value_ctx_R0 = ctx.R0;
                Cycles += JumpCycles(value_ctx_R0, (value_ctx_R0 & 1) != 0);
                // The same return check as above: the method returns normally when the target
                // matches the entry link, throws for an address inside its own range, and
                // otherwise makes an indirect jump.
                if ((value_ctx_R0 & 0xFFFFFFFE) != r14_8027080_4) {
                    if ((value_ctx_R0 & 0xFFFFFFFE) >= 0x802716A && (value_ctx_R0 & 0xFFFFFFFE) <= 0x8027183) {
                        throw Recomp.JumpError("sub_8027168", 134377854, value_ctx_R0);
                    }
                    Recomp.IndirectJump(ctx, value_ctx_R0);
                }
            }

            /// <summary>
            /// Expects the new value in R0: it is stored before either call, and the link value is
            /// popped into R0 at the end, so the stored value is not returned.
            /// </summary>
            public static void SetFriendAreaActionMenuState(RecompContext ctx)
            {
                uint r14_8027080_4 = ctx.R14 & 0xFFFFFFFE;
                Cycles += 2 + ROMFetch(1, 2, 2, 3, 0);
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                uint dst_ctx_R13_4 = ctx.R13;
                uint target_ctx_R13_4 = dst_ctx_R13_4 - 4;
                Write32(target_ctx_R13_4, ctx.R14);
                ctx.R13 = dst_ctx_R13_4 - 4;
                ctx.R1 = 33796796;
                // R1 becomes a pointer loaded from a fixed address, and R0 is written to the word
                // it points to.
                ctx.R1 = Word(ctx.R1, 4026593280);
                Write32(ctx.R1, ctx.R0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134377873;
                // R0 still holds the stored value when sub_802719C is entered; sub_8027274 then
                // runs with whatever registers sub_802719C leaves behind.
                Funcs.sub_802719C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134377872)) return;
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134377877;
                Funcs.sub_8027274(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134377876)) return;
                Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                uint value_ctx_R13_4_0 = ctx.R13;
                uint src_ctx_R13_4_0 = value_ctx_R13_4_0;
                // Pops the saved link value into R0 and frees the word reserved at entry.
                ctx.R0 = Read32(src_ctx_R13_4_0, 2998710972);
                ctx.R13 = value_ctx_R13_4_0 + 4;
                uint value_ctx_R0 = ctx.R0;
                Cycles += JumpCycles(value_ctx_R0, (value_ctx_R0 & 1) != 0);
                if ((value_ctx_R0 & 0xFFFFFFFE) != r14_8027080_4) {
                    // A target within this routine's own address range throws; a target other than
                    // the entry link goes through IndirectJump.
                    if ((value_ctx_R0 & 0xFFFFFFFE) >= 0x8027186 && (value_ctx_R0 & 0xFFFFFFFE) <= 0x802719B) {
                        throw Recomp.JumpError("SetFriendAreaActionMenuState", 134377878, value_ctx_R0);
                    }
                    Recomp.IndirectJump(ctx, value_ctx_R0);
                }
            }
        }
    }
}
