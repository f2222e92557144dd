/*
 * Runs a group of guest-CPU routines on the registers and N, Z, C and V flags of a RecompContext.
 * Each adds its instruction costs to Scheduler.Cycles and services due events on entry. The four
 * routines with a frame push the caller's R14 onto the stack at R13 and call other Funcs with R14
 * set to a resume address. After each call they return early if Recomp is unwinding and cannot
 * resume at that address. Each branches on the R0 a callee leaves and passes a small state number
 * in R0 to SetThankYouMailMenuState. Each ends by popping the saved return address: it returns
 * normally when that address equals the caller's R14 without its low bit, and otherwise hands off
 * to Recomp.IndirectJump.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;
using RecompiledFuncs;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Calls sub_80144A4 with R0 pointing at a four-byte stack slot. When that returns 0 in R0,
        /// it passes state 3 to SetThankYouMailMenuState; any nonzero result goes straight to the
        /// epilogue.
        /// </summary>
        public static unsafe void sub_802AAC8(RecompContext ctx) {
            // The caller's return address with the low ARM Thumb-state bit cleared. The epilogue
            // compares the popped address against this to choose between a plain C# return and an
            // indirect jump.
            uint r15 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            // Pending events are serviced only here, at entry, not after the cycle charges that
            // follow in this method.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                // Push R14: store it one word below R13 and move R13 down. The epilogue pops it
                // back after the calls below have overwritten R14.
                var tmp = ctx.R13;
                Memory.Write32(tmp - 4, ctx.R14);
                ctx.R13 = tmp - 4;
            }
            // Reserves one more word as a local slot and passes its address in R0, so sub_80144A4
            // receives a pointer into this frame. The slot is released before the return address
            // is popped.
            ctx.R13 -= 4;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Resume address for the callee, with the low bit set. It is one above the address
            // checked after the call.
            ctx.R14 = 0x0802AAD3; // [AAC8 -> AAD2]
            Funcs.sub_80144A4(ctx);
            // If the callee left Recomp unwinding and execution can't continue at this resume
            // point, return at once so the unwind carries on up the C# call stack. Otherwise carry
            // on as after a normal return.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802AAD2)) return; // [AAC8 -> AAD2]
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // Compare R0 with 0. Subtracting zero leaves the value unchanged, so Z is set only
                // when the callee returned 0, C is always set and V is always clear.
                uint tmp = ctx.R0;
                uint tmp2 = 0u;
                uint res = tmp - tmp2;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = tmp >= tmp2;
                ctx.V = (int)((tmp ^ tmp2) & (tmp ^ res)) < 0;
            }
            // Zero result: load 3 into R0, which clears N and Z, and hand it to
            // SetThankYouMailMenuState.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint tmp = 3u;
                    ctx.N = (int)tmp < 0;
                    ctx.Z = tmp == 0u;
                    ctx.R0 = tmp;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0802AADD; // [AAC8 -> AADC]
                Funcs.SetThankYouMailMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802AADC)) return; // [AAC8 -> AADC]
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Epilogue: first drop the local slot, so that R13 points at the saved R14 again.
            ctx.R13 += 4;
            {
                var tmp = ctx.R13;
                uint tmp2 = tmp;
                ctx.R0 = Memory.Read32(tmp2, 0);
                ctx.R13 = tmp + 4;
            }
            {
                uint tmp = ctx.R0;
                // The jump's cycle cost depends on the target address and on its low bit.
                Scheduler.Cycles += CPUTiming.JumpCycles(tmp, (tmp & 1) != 0);
                // A target equal to the caller's own return address is an ordinary C# return. Any
                // other target goes to Recomp.IndirectJump.
                if ((tmp & ~1u) != r15) {
                    // A target inside this routine's own address range raises Recomp.JumpError,
                    // naming the routine and its jump site, instead of jumping.
                    if ((tmp & ~1u) is >= 0x0802AACA and <= 0x0802AAE1) throw Recomp.JumpError("sub_802AAC8", 0x0802AAE0, tmp);
                    Recomp.IndirectJump(ctx, tmp);
                }
                return;
            }
        }
        
        /// <summary>
        /// Same frame as sub_802AAC8, but a 0 result from sub_80144A4 reads the word left in the
        /// local slot into R2 and dispatches on it. A value of 1, 2 or 0 each leads to different
        /// stores and state numbers; negative values and values above 2 change nothing further.
        /// </summary>
        public static unsafe void HandleThankYouMailPelipperMainMenu(RecompContext ctx) {
            uint r15 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                var tmp = ctx.R13;
                Memory.Write32(tmp - 4, ctx.R14);
                ctx.R13 = tmp - 4;
            }
            // The same one-word local slot as in sub_802AAC8, but here its contents are read back
            // after the call.
            ctx.R13 -= 4;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0802AAEF; // [AAE4 -> AAEE]
            Funcs.sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802AAEE)) return; // [AAE4 -> AAEE]
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint tmp = ctx.R0;
                uint tmp2 = 0u;
                uint res = tmp - tmp2;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = tmp >= tmp2;
                ctx.V = (int)((tmp ^ tmp2) & (tmp ^ res)) < 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                {
                    // Reads the word at R13, the slot whose address was handed to sub_80144A4,
                    // into R2.
                    uint tmp = 3490172935u;
                    ctx.R2 = Loads.Word(ctx.R13, tmp);
                }
                {
                    // Only Z is updated, from R2 minus 1, so the branch below tests R2 == 1. N, C
                    // and V keep their values from the compare with 0.
                    uint tmp = ctx.R2;
                    uint res = tmp - 1;
                    ctx.Z = res == 0;
                }
                // R2 == 1: store 6 at offset 64 of a base address read from a fixed location,
                // store R2 at offset 1336 of the same base, and then call CountMailType with R0 =
                // 5.
                if (ctx.Z) {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Charges the cycle cost of the whole straight-line block below before it
                    // runs.
                    Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 3, 3, 1, 1);
                    {
                        uint tmp = 33796804u;
                        ctx.R0 = Loads.Word(tmp, 1677812737u);
                    }
                    {
                        uint tmp = 6u;
                        Memory.Write32(ctx.R0 + 64, tmp);
                        ctx.R1 = tmp;
                    }
                    // 167 << 3 = 1336, the offset added to the base in R0. The sum replaces R0,
                    // and the next store writes R2, which is 1 here, at that address.
                    ctx.R1 = 167u;
                    ctx.R1 <<= 3;
                    {
                        uint tmp = ctx.R0;
                        uint tmp2 = ctx.R1;
                        uint res = tmp + tmp2;
                        ctx.C = res < tmp;
                        ctx.V = (int)((tmp ^ res) & (tmp2 ^ res)) < 0;
                        ctx.R0 = res;
                    }
                    {
                        uint tmp = ctx.R2;
                        Memory.Write32(ctx.R0, tmp);
                    }
                    {
                        uint tmp = 5u;
                        ctx.N = (int)tmp < 0;
                        ctx.Z = tmp == 0u;
                        ctx.R0 = tmp;
                    }
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0802AB1F; // [AAE4 -> AB1E]
                    // CountMailType's R0 result picks the state: 0 gives state 4, and any other
                    // value gives 15.
                    Funcs.CountMailType(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802AB1E)) return; // [AAE4 -> AB1E]
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint tmp = ctx.R0;
                        uint tmp2 = 0u;
                        uint res = tmp - tmp2;
                        ctx.Z = res == 0;
                        ctx.C = tmp >= tmp2;
                        ctx.V = (int)((tmp ^ tmp2) & (tmp ^ res)) < 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            uint tmp = 4u;
                            ctx.N = (int)tmp < 0;
                            ctx.Z = tmp == 0u;
                            ctx.R0 = tmp;
                        }
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0802AB29; // [AAE4 -> AB28]
                        Funcs.SetThankYouMailMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802AB28)) return; // [AAE4 -> AB28]
                    } else {
                        // Nonzero CountMailType result: load 15 and set that state.
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            uint tmp = 15u;
                            ctx.N = (int)tmp < 0;
                            ctx.Z = tmp == 0u;
                            ctx.R0 = tmp;
                        }
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0802AB37; // [AAE4 -> AB36]
                        Funcs.SetThankYouMailMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802AB36)) return; // [AAE4 -> AB36]
                    }
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // R2 is not 1: compare it with 1 again, this time setting N, Z and V so that a
                    // signed greater-than test is possible.
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint tmp = ctx.R2;
                        uint tmp2 = 1u;
                        uint res = tmp - tmp2;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.V = (int)((tmp ^ tmp2) & (tmp ^ res)) < 0;
                    }
                    // Signed R2 > 1 means Z clear and N equal to V. For R2 = 2 the result is 1,
                    // with N and V clear, so the test passes. For R2 = 0 the result is 0xFFFFFFFF,
                    // with N set and V clear, so it fails and the zero check below runs.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint tmp = ctx.R2;
                            uint tmp2 = 2u;
                            uint res = tmp - tmp2;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0;
                            ctx.C = tmp >= tmp2;
                            ctx.V = (int)((tmp ^ tmp2) & (tmp ^ res)) < 0;
                        }
                        // Only R2 == 2 acts in this branch. It stores 7 at base + 64 and R2 at
                        // base + 1336, then sets state 6. Any larger positive value falls through
                        // unchanged.
                        if (ctx.Z) {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 3, 3, 1, 1);
                            {
                                uint tmp = 33796804u;
                                ctx.R0 = Loads.Word(tmp, 1677812737u);
                            }
                            {
                                uint tmp = 7u;
                                Memory.Write32(ctx.R0 + 64, tmp);
                                ctx.R1 = tmp;
                            }
                            // The same offset as on the R2 == 1 path: 167 << 3 = 1336.
                            ctx.R1 = 167u;
                            ctx.R1 <<= 3;
                            {
                                uint tmp = ctx.R0;
                                uint tmp2 = ctx.R1;
                                uint res = tmp + tmp2;
                                ctx.C = res < tmp;
                                ctx.V = (int)((tmp ^ res) & (tmp2 ^ res)) < 0;
                                ctx.R0 = res;
                            }
                            {
                                uint tmp = ctx.R2;
                                Memory.Write32(ctx.R0, tmp);
                            }
                            {
                                uint tmp = 6u;
                                ctx.N = (int)tmp < 0;
                                ctx.Z = tmp == 0u;
                                ctx.R0 = tmp;
                            }
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x0802AB4F; // [AAE4 -> AB4E]
                            Funcs.SetThankYouMailMenuState(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802AB4E)) return; // [AAE4 -> AB4E]
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    } else {
                        // R2 is below 1 as a signed value, so it is 0 or negative. Only 0 sets
                        // state 2; negative values just fall through to the epilogue.
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint tmp = ctx.R2;
                            uint tmp2 = 0u;
                            uint res = tmp - tmp2;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0;
                            ctx.C = tmp >= tmp2;
                            ctx.V = (int)((tmp ^ tmp2) & (tmp ^ res)) < 0;
                        }
                        if (ctx.Z) {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            {
                                uint tmp = 2u;
                                ctx.N = (int)tmp < 0;
                                ctx.Z = tmp == 0u;
                                ctx.R0 = tmp;
                            }
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x0802AB5B; // [AAE4 -> AB5A]
                            Funcs.SetThankYouMailMenuState(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802AB5A)) return; // [AAE4 -> AB5A]
                        } else {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
            } else {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Epilogue shared by every path: free the slot, then pop the saved return address into
            // R0.
            ctx.R13 += 4;
            {
                var tmp = ctx.R13;
                uint tmp2 = tmp;
                ctx.R0 = Memory.Read32(tmp2, 3036722432u);
                ctx.R13 = tmp + 4;
            }
            {
                uint tmp = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(tmp, (tmp & 1) != 0);
                if ((tmp & ~1u) != r15) {
                    // Refuses any target within this routine's own bounds rather than jumping back
                    // into its middle.
                    if ((tmp & ~1u) is >= 0x0802AAE6 and <= 0x0802AB5F) throw Recomp.JumpError("HandleThankYouMailPelipperMainMenu", 0x0802AB5E, tmp);
                    Recomp.IndirectJump(ctx, tmp);
                }
                return;
            }
        }
        
        /// <summary>
        /// Same shape as sub_802AAC8, except that state 34 goes to SetThankYouMailMenuState when
        /// sub_80144A4 returns 0.
        /// </summary>
        public static unsafe void sub_802AB60(RecompContext ctx) {
            uint r15 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                var tmp = ctx.R13;
                Memory.Write32(tmp - 4, ctx.R14);
                ctx.R13 = tmp - 4;
            }
            ctx.R13 -= 4;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0802AB6B; // [AB60 -> AB6A]
            Funcs.sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802AB6A)) return; // [AB60 -> AB6A]
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint tmp = ctx.R0;
                uint tmp2 = 0u;
                uint res = tmp - tmp2;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = tmp >= tmp2;
                ctx.V = (int)((tmp ^ tmp2) & (tmp ^ res)) < 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint tmp = 34u;
                    ctx.N = (int)tmp < 0;
                    ctx.Z = tmp == 0u;
                    ctx.R0 = tmp;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0802AB75; // [AB60 -> AB74]
                Funcs.SetThankYouMailMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802AB74)) return; // [AB60 -> AB74]
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 += 4;
            {
                var tmp = ctx.R13;
                uint tmp2 = tmp;
                ctx.R0 = Memory.Read32(tmp2, 0);
                ctx.R13 = tmp + 4;
            }
            {
                uint tmp = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(tmp, (tmp & 1) != 0);
                if ((tmp & ~1u) != r15) {
                    if ((tmp & ~1u) is >= 0x0802AB62 and <= 0x0802AB79) throw Recomp.JumpError("sub_802AB60", 0x0802AB78, tmp);
                    Recomp.IndirectJump(ctx, tmp);
                }
                return;
            }
        }
        
        /// <summary>
        /// Same logic as sub_802AB60, including state 34. Only its resume addresses and the address
        /// range its epilogue rejects differ.
        /// </summary>
        public static unsafe void sub_802AB7C(RecompContext ctx) {
            uint r15 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                var tmp = ctx.R13;
                Memory.Write32(tmp - 4, ctx.R14);
                ctx.R13 = tmp - 4;
            }
            ctx.R13 -= 4;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0802AB87; // [AB7C -> AB86]
            Funcs.sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802AB86)) return; // [AB7C -> AB86]
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint tmp = ctx.R0;
                uint tmp2 = 0u;
                uint res = tmp - tmp2;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = tmp >= tmp2;
                ctx.V = (int)((tmp ^ tmp2) & (tmp ^ res)) < 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint tmp = 34u;
                    ctx.N = (int)tmp < 0;
                    ctx.Z = tmp == 0u;
                    ctx.R0 = tmp;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0802AB91; // [AB7C -> AB90]
                Funcs.SetThankYouMailMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802AB90)) return; // [AB7C -> AB90]
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 += 4;
            {
                var tmp = ctx.R13;
                uint tmp2 = tmp;
                ctx.R0 = Memory.Read32(tmp2, 0);
                ctx.R13 = tmp + 4;
            }
            {
                uint tmp = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(tmp, (tmp & 1) != 0);
                if ((tmp & ~1u) != r15) {
                    if ((tmp & ~1u) is >= 0x0802AB7E and <= 0x0802AB95) throw Recomp.JumpError("sub_802AB7C", 0x0802AB94, tmp);
                    Recomp.IndirectJump(ctx, tmp);
                }
                return;
            }
        }
        
        /// <summary>
        /// Saves R4 as well as R14, because R4 holds 304 for reuse after a call. It calls
        /// MR_Update, and only when that returns 3 does it run MR_Destroy,
        /// CopyYellowMonsterNametoBuffer, GetMonSpecies, strcpy, GetMailIndex and DeleteMailAtIndex
        /// in that order, ending with state 36.
        /// </summary>
        public static unsafe void sub_802AB98(RecompContext ctx) {
            uint r15 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                // Push R4 and R14 as one 8-byte block, R4 in the lower word and R14 above it,
                // matching the two pops in the epilogue.
                var tmp = ctx.R13;
                var res = tmp - 8;
                Memory.Write32(res, ctx.R4);
                Memory.Write32(res + 4, ctx.R14);
                // The cycles that SequentialSaving reports for this two-word store are subtracted
                // from the running total.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(res, 2);
                ctx.R13 = tmp - 8;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0802AB9F; // [AB98 -> AB9E]
            Funcs.MR_Update(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802AB9E)) return; // [AB98 -> AB9E]
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // Compare MR_Update's R0 with 3. Only an exact 3 runs the block below; every other
                // value goes straight to the epilogue.
                uint tmp = ctx.R0;
                uint tmp2 = 3u;
                uint res = tmp - tmp2;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = tmp >= tmp2;
                ctx.V = (int)((tmp ^ tmp2) & (tmp ^ res)) < 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0802ABA7; // [AB98 -> ABA6]
                Funcs.MR_Destroy(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802ABA6)) return; // [AB98 -> ABA6]
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                {
                    // R0 takes a fixed address as the first argument to
                    // CopyYellowMonsterNametoBuffer.
                    uint tmp = 33744344u;
                    ctx.R0 = tmp;
                }
                {
                    // 152 << 1 = 304, kept in R4 so it is still at hand for the GetMonSpecies
                    // call.
                    uint tmp = 152u;
                    tmp <<= 1;
                    ctx.R4 = tmp;
                }
                {
                    // R1 = R4 + 0, a move that also sets flags. For 304 this leaves N, Z, C and V
                    // all clear.
                    uint tmp = ctx.R4;
                    uint tmp2 = 0u;
                    uint res = tmp + tmp2;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = res < tmp;
                    ctx.V = (int)((tmp ^ res) & (tmp2 ^ res)) < 0;
                    ctx.R1 = res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0802ABB3; // [AB98 -> ABB2]
                Funcs.CopyYellowMonsterNametoBuffer(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802ABB2)) return; // [AB98 -> ABB2]
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    // Reload 304 from R4 into R0 as GetMonSpecies's argument. This routine relies
                    // on R4, not R0 or R1, to hold the value across CopyYellowMonsterNametoBuffer.
                    uint tmp = ctx.R4;
                    uint tmp2 = 0u;
                    uint res = tmp + tmp2;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = res < tmp;
                    ctx.V = (int)((tmp ^ res) & (tmp2 ^ res)) < 0;
                    ctx.R0 = res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0802ABB9; // [AB98 -> ABB8]
                Funcs.GetMonSpecies(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802ABB8)) return; // [AB98 -> ABB8]
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                {
                    // GetMonSpecies's R0 result becomes R1, the second argument to strcpy. A fixed
                    // address goes into R0 as the first argument.
                    uint tmp = ctx.R0;
                    uint tmp2 = 0u;
                    uint res = tmp + tmp2;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = res < tmp;
                    ctx.V = (int)((tmp ^ res) & (tmp2 ^ res)) < 0;
                    ctx.R1 = res;
                }
                {
                    uint tmp = 33742744u;
                    ctx.R0 = tmp;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0802ABC1; // [AB98 -> ABC0]
                Funcs.strcpy(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802ABC0)) return; // [AB98 -> ABC0]
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 2, 1, 2);
                {
                    // Reads the base through the same fixed location the mail menu handler uses,
                    // adds 134 << 3 = 1072, and loads the word stored there into R1 for
                    // GetMailIndex.
                    uint tmp = 33796804u;
                    ctx.R0 = Loads.Word(tmp, 13172937u);
                }
                {
                    uint tmp = 134u;
                    tmp <<= 3;
                    ctx.R1 = tmp;
                }
                {
                    uint tmp = ctx.R0;
                    uint tmp2 = ctx.R1;
                    uint res = tmp + tmp2;
                    ctx.C = res < tmp;
                    ctx.V = (int)((tmp ^ res) & (tmp2 ^ res)) < 0;
                    ctx.R0 = res;
                }
                {
                    uint tmp = ctx.R0;
                    ctx.R1 = Loads.Word(tmp, 4033540202u);
                }
                {
                    // GetMailIndex gets R0 = 6 together with the loaded word in R1.
                    uint tmp = 6u;
                    ctx.N = (int)tmp < 0;
                    ctx.Z = tmp == 0u;
                    ctx.R0 = tmp;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0802ABD3; // [AB98 -> ABD2]
                Funcs.GetMailIndex(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802ABD2)) return; // [AB98 -> ABD2]
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                {
                    // Keeps only the low 8 bits of the returned index. Shifting left and then
                    // right by 24 turns 0x00000134 into 0x34, which is passed to
                    // DeleteMailAtIndex.
                    ctx.R0 <<= 24;
                    uint tmp = ctx.R0 >> 24;
                    ctx.N = (int)tmp < 0;
                    ctx.Z = tmp == 0u;
                    ctx.C = (ctx.R0 & 8388608u) != 0u;
                    ctx.R0 = tmp;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0802ABDB; // [AB98 -> ABDA]
                Funcs.DeleteMailAtIndex(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802ABDA)) return; // [AB98 -> ABDA]
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    // After the deletion, state 36 is passed to SetThankYouMailMenuState.
                    uint tmp = 36u;
                    ctx.N = (int)tmp < 0;
                    ctx.Z = tmp == 0u;
                    ctx.R0 = tmp;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0802ABE1; // [AB98 -> ABE0]
                Funcs.SetThankYouMailMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802ABE0)) return; // [AB98 -> ABE0]
            } else {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                // Pops in push order: the lower word restores the caller's R4, then the next word,
                // the saved R14, goes into R0 for the jump.
                var tmp = ctx.R13;
                uint tmp2 = tmp;
                ctx.R4 = Memory.Read32(tmp2, 1191200512u);
                ctx.R13 = tmp + 4;
            }
            {
                var tmp = ctx.R13;
                uint tmp2 = tmp;
                ctx.R0 = Memory.Read32(tmp2, 0);
                ctx.R13 = tmp + 4;
            }
            {
                uint tmp = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(tmp, (tmp & 1) != 0);
                if ((tmp & ~1u) != r15) {
                    // Same return check as the other routines, using this routine's own bounds for
                    // JumpError.
                    if ((tmp & ~1u) is >= 0x0802AB9A and <= 0x0802ABF3) throw Recomp.JumpError("sub_802AB98", 0x0802ABE4, tmp);
                    Recomp.IndirectJump(ctx, tmp);
                }
                return;
            }
        }
        
        /// <summary>
        /// Has no frame and makes no calls: it charges one fetch, services due events and returns
        /// through R14.
        /// </summary>
        public static unsafe void nullsub_131(RecompContext ctx) {
            uint r15 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                uint tmp = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(tmp, (tmp & 1) != 0);
                // R14 is not changed here, so its address matches r15 and the method returns
                // without an indirect jump.
                if ((tmp & ~1u) != r15) Recomp.IndirectJump(ctx, tmp);
                return;
            }
        }
    }
}
