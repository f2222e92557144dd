/*
 * Emulates six ARM Thumb routines against a shared RecompContext, where R0–R3 carry arguments and
 * results, R13 is the stack pointer into emulated Memory, and R14 holds the return address. Every
 * method does the following: it adds instruction-fetch costs to Scheduler.Cycles and runs due
 * events on entry, then saves R14 on the emulated stack. It calls other routines with R14 set to
 * an odd return address, and after each call it stops early if Recomp is unwinding and cannot
 * resume at that point. Four of them pass a state number to SetFriendAreaActionMenuState, chosen
 * from a helper's result. Each one ends by popping the saved return address and then either
 * returning normally or jumping elsewhere.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        public static void sub_8027C84(RecompContext ctx) {
            // The caller's return address with the Thumb bit cleared, kept so the final pop can
            // tell a normal return from a redirected one.
            uint ret_0 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            // Events are serviced before anything is pushed, so handlers see the stack exactly as
            // the caller left it.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R13 -= 4;
            Memory.Write32(ctx.R13 - 0 - 0, (uint)(ctx.R14));
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The odd value marks a Thumb return address; the matching TryResumeAt below uses the
            // same address with bit 0 cleared.
            ctx.R14 = 0x8027c8bu;
            sub_801B410(ctx);
            // If an unwind is in progress and cannot stop here, the rest of the routine is skipped
            // and control goes straight back to the caller.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8027c8au)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint m_9 = ctx.R0;
                uint s_9 = 1 >>> 0;
                uint r_9 = m_9 - s_9;
                // Unsigned compare of the helper's result with 1: C is clear when R0 is 0 and Z is
                // set when R0 is 1, so the branch below skips everything for R0 ≤ 1.
                ctx.N = (int)(r_9) < 0; ctx.Z = r_9 == 0; ctx.C = m_9 >= s_9; ctx.V = (int)((m_9 ^ s_9) & (m_9 ^ r_9)) < 0;
            }
            if (!ctx.C || ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint m_13 = ctx.R0;
                    uint s_13 = 3 >>> 0;
                    uint r_13 = m_13 - s_13;
                    ctx.N = (int)(r_13) < 0; ctx.Z = r_13 == 0; ctx.C = m_13 >= s_13; ctx.V = (int)((m_13 ^ s_13) & (m_13 ^ r_13)) < 0;
                }
                // C set with Z clear means R0 > 3 unsigned, so only R0 of 2 or 3 reaches the
                // calls. For example, R0 = 2 gives 2 − 3 = 0xFFFFFFFF with C clear, so it goes in;
                // R0 = 0xFFFFFFFF is skipped by this test.
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8027c97u;
                    FreeItemDescriptionWindow(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8027c96u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The state value 11 is passed in R0, and the MOV-style update sets N and Z
                    // but leaves C and V as they were.
                    ctx.N = (int)(11u) < 0; ctx.Z = 11u == 0; ctx.R0 = 11u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8027c9du;
                    SetFriendAreaActionMenuState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8027c9cu)) {
                        return;
                    }
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint t_30 = ctx.R13;
            uint a_30 = t_30;
            // Pops the word saved on entry into R0 and releases its 4 stack bytes, which balances
            // the push at the top.
            ctx.R0 = Memory.Read32(a_30 - 0, 0xb500b500u);
            ctx.R13 = t_30 + 4;
            uint __there_30 = ctx.R0 & ~1u;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, ctx.R0 % 2 != 0);
            // A popped address equal to the entry R14 means a plain return, so the C# method
            // simply ends.
            if (__there_30 != ret_0) {
                // Unsigned range test: the target falls within 0x8027C86 to 0x8027C9F, inside this
                // routine's own body, which cannot be entered from outside, so the mismatch is
                // reported as an error instead of being jumped to.
                if (__there_30 - 0x8027c86u < 26u) {
                    throw Recomp.JumpError("sub_8027C84", 134380702u, ctx.R0);
                }
                // Any other mismatched target is handed to Recomp.IndirectJump with the unmasked
                // R0, keeping its Thumb bit.
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
        public static void sub_8027CA0(RecompContext ctx) {
            uint ret_0 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R13 -= 4;
            Memory.Write32(ctx.R13 - 0 - 0, (uint)(ctx.R14));
            // Passes 1 as the argument to sub_801EF38.
            ctx.N = (int)(1u) < 0; ctx.Z = 1u == 0; ctx.R0 = 1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8027ca9u;
            sub_801EF38(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8027ca8u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint m_4 = ctx.R0;
                uint s_4 = 4 >>> 0;
                uint r_4 = m_4 - s_4;
                ctx.N = (int)(r_4) < 0; ctx.Z = r_4 == 0; ctx.C = m_4 >= s_4; ctx.V = (int)((m_4 ^ s_4) & (m_4 ^ r_4)) < 0;
            }
            // Only results 0 to 4 reach the jump table; anything above 4 unsigned, including
            // negative values, skips it.
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Each table entry is a 4-byte word, so the index is scaled by 4. For example, R0
                // = 2 reads the entry at 0x8027CBC + 8 = 0x8027CC4.
                ctx.R0 <<= 2;
                ctx.R1 = 0x8027cbcu;
                {
                    uint m_7 = ctx.R0;
                    uint n_7 = ctx.R1;
                    uint r_7 = m_7 + n_7;
                    ctx.N = (int)(r_7) < 0; ctx.Z = r_7 == 0; ctx.C = r_7 < m_7; ctx.V = (int)((m_7 ^ r_7) & (n_7 ^ r_7)) < 0;
                    ctx.R0 = r_7;
                }
                ctx.R0 = Loads.Word(ctx.R0, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                uint jumpTarget = ctx.R0 & ~1u;
                // The loaded table entry is matched against the three code addresses it can hold;
                // a value outside the three cases throws SwitchError.
                switch (jumpTarget) {
                    // This target is the routine's shared exit, so the entry falls through to the
                    // epilogue with no calls.
                    case 0x8027cfau: {
                            break;
                        }
                    case 0x8027cd0u: {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8027cd5u;
                            sub_801F194(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8027cd4u)) {
                                return;
                            }
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 3, 2);
                            ctx.R1 = 0x203b2bcu;
                            // R1 becomes the pointer stored at 0x203B2BC, and the next stores
                            // write relative to the block it points to.
                            ctx.R1 = Loads.Word(ctx.R1, 0xc000c0u);
                            // The result of sub_801F194 is stored at offset 32 before being reused
                            // as an index.
                            Memory.Write32(ctx.R1 + 32, ctx.R0);
                            // Scaling by 8 selects 8-byte entries. With R0 = 3, the halfword is
                            // read from R1 + 24 + 42 = R1 + 66 and copied to offset 36 of the same
                            // block.
                            ctx.R0 <<= 3;
                            {
                                uint l_103 = ctx.R1;
                                uint m_103 = ctx.R0;
                                uint r_103 = l_103 + m_103;
                                ctx.C = r_103 < l_103; ctx.V = (int)((l_103 ^ r_103) & (m_103 ^ r_103)) < 0;
                                ctx.R0 = r_103;
                            }
                            ctx.R0 = Loads.Halfword(ctx.R0 + 42, 0x20102010u);
                            Memory.Write16(ctx.R1 + 36, (ushort)(ctx.R0));
                            // This case then moves the menu to state 0x10; the 0x8027CF0 case
                            // moves it to state 2 after calling sub_801F214.
                            ctx.N = (int)(0x10u) < 0; ctx.Z = 0x10u == 0; ctx.R0 = 0x10u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8027ce9u;
                            SetFriendAreaActionMenuState(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8027ce8u)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                    case 0x8027cf0u: {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8027cf5u;
                            sub_801F214(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8027cf4u)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.N = (int)(2u) < 0; ctx.Z = 2u == 0; ctx.R0 = 2u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8027cfbu;
                            SetFriendAreaActionMenuState(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8027cfau)) {
                                return;
                            }
                            break;
                        }
                    default: {
                            throw Recomp.SwitchError("sub_8027CA0", 134380724u, ctx.R0);
                        }
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint t_166 = ctx.R13;
            uint a_166 = t_166;
            // Same epilogue as above, but the range that counts as internal is 0x8027CA2 to
            // 0x8027CFD, 92 bytes, which covers the jump table and case bodies.
            ctx.R0 = Memory.Read32(a_166 - 0, 0);
            ctx.R13 = t_166 + 4;
            uint __there_166 = ctx.R0 & ~1u;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, ctx.R0 % 2 != 0);
            if (__there_166 != ret_0) {
                if (__there_166 - 0x8027ca2u < 92u) {
                    throw Recomp.JumpError("sub_8027CA0", 134380796u, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
        public static void sub_8027D00(RecompContext ctx) {
            uint ret_0 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R13 -= 4;
            Memory.Write32(ctx.R13 - 0 - 0, (uint)(ctx.R14));
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8027d07u;
            sub_801F890(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8027d06u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint m_9 = ctx.R0;
                uint s_9 = 1 >>> 0;
                uint r_9 = m_9 - s_9;
                ctx.N = (int)(r_9) < 0; ctx.Z = r_9 == 0; ctx.C = m_9 >= s_9; ctx.V = (int)((m_9 ^ s_9) & (m_9 ^ r_9)) < 0;
            }
            // The same window as in sub_8027C84: only a sub_801F890 result of 2 or 3 leads to
            // sub_801F8D0 and the move to state 0xF.
            if (!ctx.C || ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint m_13 = ctx.R0;
                    uint s_13 = 3 >>> 0;
                    uint r_13 = m_13 - s_13;
                    ctx.N = (int)(r_13) < 0; ctx.Z = r_13 == 0; ctx.C = m_13 >= s_13; ctx.V = (int)((m_13 ^ s_13) & (m_13 ^ r_13)) < 0;
                }
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8027d13u;
                    sub_801F8D0(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8027d12u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.N = (int)(0xfu) < 0; ctx.Z = 0xfu == 0; ctx.R0 = 0xfu;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8027d19u;
                    SetFriendAreaActionMenuState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8027d18u)) {
                        return;
                    }
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint t_30 = ctx.R13;
            uint a_30 = t_30;
            ctx.R0 = Memory.Read32(a_30 - 0, 0xb500b500u);
            ctx.R13 = t_30 + 4;
            uint __there_30 = ctx.R0 & ~1u;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, ctx.R0 % 2 != 0);
            if (__there_30 != ret_0) {
                // Targets from 0x8027D02 to 0x8027D1B lie inside this routine and are reported
                // with JumpError.
                if (__there_30 - 0x8027d02u < 26u) {
                    throw Recomp.JumpError("sub_8027D00", 134380826u, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
        public static void FriendAreaActionMenu_GotoFallbackState(RecompContext ctx) {
            uint ret_0 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R13 -= 4;
            Memory.Write32(ctx.R13 - 0 - 0, (uint)(ctx.R14));
            // Reserves one 4-byte local slot under the saved return address, and its address is
            // passed to sub_80144A4 in R0.
            ctx.R13 -= 4;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8027d27u;
            sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8027d26u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint m_35 = ctx.R0;
                uint s_35 = 0 >>> 0;
                uint r_35 = m_35 - s_35;
                ctx.N = (int)(r_35) < 0; ctx.Z = r_35 == 0; ctx.C = m_35 >= s_35; ctx.V = (int)((m_35 ^ s_35) & (m_35 ^ r_35)) < 0;
            }
            // Compare with 0 sets Z only for a zero result; any nonzero result skips the fallback
            // and goes straight to the exit.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
                ctx.R0 = 0x203b2bcu;
                // Two chained loads: first the pointer kept at 0x203B2BC, then the word at offset
                // 4 of the block it points to, which becomes the state argument.
                ctx.R0 = Loads.Word(ctx.R0, 0xf7fff7ffu);
                ctx.R0 = Loads.Word(ctx.R0 + 4, 0xfa28fa28u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8027d35u;
                SetFriendAreaActionMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8027d34u)) {
                    return;
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Drops the local slot first so that the pop reads the return address saved on entry,
            // not the local word.
            ctx.R13 += 4;
            uint t_62 = ctx.R13;
            uint a_62 = t_62;
            ctx.R0 = Memory.Read32(a_62 - 0, 0);
            ctx.R13 = t_62 + 4;
            uint __there_62 = ctx.R0 & ~1u;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, ctx.R0 % 2 != 0);
            if (__there_62 != ret_0) {
                // The internal range here is 0x8027D1E to 0x8027D3F, 34 bytes.
                if (__there_62 - 0x8027d1eu < 34u) {
                    throw Recomp.JumpError("FriendAreaActionMenu_GotoFallbackState", 134380856u, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
        public static void sub_8027D40(RecompContext ctx) {
            uint ret_0 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4, R5, R6 and R14 as one 16-byte block, lowest register at the lowest
            // address, so the epilogue can restore them in the same order.
            uint t_198 = ctx.R13;
            uint b_198 = t_198 - 16;
            uint a_198 = b_198;
            Memory.Write32(a_198 - 0, (uint)(ctx.R4));
            Memory.Write32(a_198 + 4, (uint)(ctx.R5));
            Memory.Write32(a_198 + 8, (uint)(ctx.R6));
            Memory.Write32(a_198 + 12, (uint)(ctx.R14));
            // The four sequential stores are charged as one block transfer, so a timing correction
            // for the block is subtracted from the cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(a_198, 4);
            ctx.R13 = b_198;
            // Reserves 20 bytes of locals. The word at sp+0 is a stack argument, sp+4 to sp+15 is
            // a block passed to sub_8090E14, and sp+16 is the buffer filled by BulkItemToItem.
            ctx.R13 -= 20;
            // The first argument is kept in callee-saved R6 because each later call overwrites R0;
            // it is passed again to sub_80073B8, PrintFormattedStringOnWindow and sub_80073E0.
            ctx.R6 = ctx.R0;
            {
            uint m_9 = ctx.R1;
            uint n_9 = 0 >>> 0;
            uint r_9 = m_9 + n_9;
            ctx.N = (int)(r_9) < 0; ctx.Z = r_9 == 0; ctx.C = r_9 < m_9; ctx.V = (int)((m_9 ^ r_9) & (n_9 ^ r_9)) < 0;
            // Adding 0 copies the second argument into R5 and sets N and Z from it; the copy
            // survives the calls that follow.
            ctx.R5 = r_9;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8027d4du;
            // R0 and R1 still hold the caller's two arguments at this call.
            CallPrepareTextbox_8008C54(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8027d4cu)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
            uint m_21 = ctx.R6;
            uint n_21 = 0 >>> 0;
            uint r_21 = m_21 + n_21;
            ctx.N = (int)(r_21) < 0; ctx.Z = r_21 == 0; ctx.C = r_21 < m_21; ctx.V = (int)((m_21 ^ r_21) & (n_21 ^ r_21)) < 0;
            ctx.R0 = r_21;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8027d53u;
            sub_80073B8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8027d52u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R4 = ctx.R13 + 16;
            ctx.R0 = ctx.R4;
            {
            uint m_43 = ctx.R5;
            uint n_43 = 0 >>> 0;
            uint r_43 = m_43 + n_43;
            ctx.N = (int)(r_43) < 0; ctx.Z = r_43 == 0; ctx.C = r_43 < m_43; ctx.V = (int)((m_43 ^ r_43) & (n_43 ^ r_43)) < 0;
            ctx.R1 = r_43;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8027d5du;
            // Fills the 4-byte buffer at sp+16 from the second argument kept in R5.
            BulkItemToItem(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8027d5cu)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 4, 3, 2, 0);
            // R5 is reused as a zero source now that the second argument is no longer needed.
            ctx.R5 = 0;
            Memory.Write32(ctx.R13 + 4, (uint)(ctx.R5));
            ctx.R0 = ctx.R13 + 4;
            Memory.Write8(ctx.R0 + 4, (byte)(ctx.R5));
            ctx.R1 = ctx.R0;
            ctx.R0 = 1u;
            Memory.Write8(ctx.R1 + 8, (byte)(ctx.R0));
            // Written after BulkItemToItem has run, so this 1 replaces whatever the conversion put
            // in the buffer's first byte. Moving it earlier would let the conversion overwrite it.
            Memory.Write8(ctx.R4, (byte)(ctx.R0));
            ctx.R0 = 0x202de58u;
            {
            uint m_87 = ctx.R4;
            uint n_87 = 0 >>> 0;
            uint r_87 = m_87 + n_87;
            ctx.N = (int)(r_87) < 0; ctx.Z = r_87 == 0; ctx.C = r_87 < m_87; ctx.V = (int)((m_87 ^ r_87) & (n_87 ^ r_87)) < 0;
            ctx.R1 = r_87;
            }
            // sub_8090E14 receives 0x202DE58, the item buffer and the block at sp+4, in which the
            // word at +4 is 0, the byte at +8 is 0 and the byte at +12 is 1.
            ctx.R2 = ctx.R13 + 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8027d77u;
            sub_8090E14(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8027d76u)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
            ctx.R2 = 0x80dd958u;
            // The zero at sp+0 is the fifth argument, since only R0–R3 carry arguments in
            // registers.
            Memory.Write32(ctx.R13, (uint)(ctx.R5));
            ctx.R0 = 4u;
            ctx.R1 = 3u;
            {
            uint m_113 = ctx.R6;
            uint n_113 = 0 >>> 0;
            uint r_113 = m_113 + n_113;
            ctx.N = (int)(r_113) < 0; ctx.Z = r_113 == 0; ctx.C = r_113 < m_113; ctx.V = (int)((m_113 ^ r_113) & (n_113 ^ r_113)) < 0;
            ctx.R3 = r_113;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8027d85u;
            PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8027d84u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
            uint m_123 = ctx.R6;
            uint n_123 = 0 >>> 0;
            uint r_123 = m_123 + n_123;
            ctx.N = (int)(r_123) < 0; ctx.Z = r_123 == 0; ctx.C = r_123 < m_123; ctx.V = (int)((m_123 ^ r_123) & (n_123 ^ r_123)) < 0;
            ctx.R0 = r_123;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8027d8bu;
            sub_80073E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8027d8au)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 += 20;
            uint t_156 = ctx.R13;
            uint a_156 = t_156;
            // Restores R4–R6 from the block saved at entry, after the 20 local bytes have been
            // released.
            ctx.R4 = Memory.Read32(a_156 - 0, 0x47004700u);
            ctx.R5 = Memory.Read32(a_156 + 4, 0x47004700u);
            ctx.R6 = Memory.Read32(a_156 + 8, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(a_156, 3);
            ctx.R13 = t_156 + 12;
            uint t_160 = ctx.R13;
            uint a_160 = t_160;
            // The saved R14 is popped into R0 last; a match with the entry value ends the method
            // normally, and the internal range is 0x8027D42 to 0x8027D9B.
            ctx.R0 = Memory.Read32(a_160 - 0, 0);
            ctx.R13 = t_160 + 4;
            uint __there_160 = ctx.R0 & ~1u;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, ctx.R0 % 2 != 0);
            if (__there_160 != ret_0) {
                if (__there_160 - 0x8027d42u < 90u) {
                    throw Recomp.JumpError("sub_8027D40", 134380944u, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
        public static void sub_8027D9C(RecompContext ctx) {
            uint ret_0 = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R13 -= 4;
            Memory.Write32(ctx.R13 - 0 - 0, (uint)(ctx.R14));
            // Keeps the pointer argument in R1 so that R0 can hold the bytes read from it.
            ctx.R1 = ctx.R0;
            // A nonzero byte at offset 2 makes the routine return 0 without any further checks.
            ctx.R0 = Memory.Read8(ctx.R1 + 2, 0xd10cd10cu);
            {
                uint m_12 = ctx.R0;
                uint s_12 = 0 >>> 0;
                uint r_12 = m_12 - s_12;
                ctx.Z = r_12 == 0; ctx.C = m_12 >= s_12; ctx.V = (int)((m_12 ^ s_12) & (m_12 ^ r_12)) < 0;
            }
            // Collects the outcome of the nested branches so that one place sets the result in R0.
            bool returnsOne = false;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R2 = 0u;
                ctx.R0 = Memory.Read8(ctx.R1 + 4, 0xd100d100u);
                {
                    uint r_21 = ctx.R0 - 65;
                    // Only Z is needed here: R2 becomes 1 only when the byte at offset 4 equals
                    // 65.
                    ctx.Z = r_21 == 0;
                }
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R2 = 1u;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint m_27 = ctx.R2;
                    uint s_27 = 0 >>> 0;
                    uint r_27 = m_27 - s_27;
                    ctx.Z = r_27 == 0; ctx.C = m_27 >= s_27; ctx.V = (int)((m_27 ^ s_27) & (m_27 ^ r_27)) < 0;
                }
                // When the byte at offset 4 is not 65, the result is 1 with no quest check.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    returnsOne = true;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.N = (int)(8u) < 0; ctx.Z = 8u == 0; ctx.R0 = 8u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8027dbbu;
                    // CheckQuest is called with 8 only when the offset-4 byte is 65.
                    CheckQuest(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8027dbau)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Shifting left by 24 keeps only the low byte of the CheckQuest result for the
                    // zero test. For example, a result of 0x100 becomes 0, so the routine returns
                    // 0.
                    ctx.R0 <<= 24;
                    {
                        uint m_33 = ctx.R0;
                        uint s_33 = 0 >>> 0;
                        uint r_33 = m_33 - s_33;
                        ctx.Z = r_33 == 0; ctx.C = m_33 >= s_33; ctx.V = (int)((m_33 ^ s_33) & (m_33 ^ r_33)) < 0;
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        returnsOne = true;
                    }
                }
            }
            // The result is 1 when the byte at offset 2 is 0 and either the byte at offset 4 is
            // not 65 or CheckQuest gives a nonzero low byte; every other path gives 0.
            if (returnsOne) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.N = (int)(1u) < 0; ctx.Z = 1u == 0; ctx.R0 = 1u;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.N = (int)(0u) < 0; ctx.Z = 0u == 0; ctx.R0 = 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint t_145 = ctx.R13;
            uint a_145 = t_145;
            // The return address is popped into R1 rather than R0 so that the 0 or 1 result in R0
            // is kept.
            ctx.R1 = Memory.Read32(a_145 - 0, 0);
            ctx.R13 = t_145 + 4;
            uint __there_145 = ctx.R1 & ~1u;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, ctx.R1 % 2 != 0);
            if (__there_145 != ret_0) {
                // Targets from 0x8027D9E to 0x8027DC9 fall inside this routine and raise
                // JumpError.
                if (__there_145 - 0x8027d9eu < 44u) {
                    throw Recomp.JumpError("sub_8027D9C", 134381000u, ctx.R1);
                }
                Recomp.IndirectJump(ctx, ctx.R1);
            }
        }
    }
}
