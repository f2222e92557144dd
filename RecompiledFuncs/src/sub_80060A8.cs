/*
 * Recompiled routines that work on a shared RecompContext register file and emulated memory. Two
 * of them update a block of display-state words and a flag byte; the rest implement a
 * pseudo-random generator whose 32-bit state lives in the word at 33796220. Each routine charges
 * its instruction cost to Scheduler.Cycles on entry, handles pending events once Cycles reaches
 * NextEvent, and keeps the caller's R14 with bit 0 cleared. Calls go through Funcs with R14 set to
 * a resume address, and after each call an unwind in progress returns early unless TryResumeAt
 * accepts that point. Every exit compares the return address, taken from R14 or the stack, with
 * the saved R14 and returns directly on a match; otherwise it dispatches through
 * Recomp.IndirectJump, or throws JumpError if the address falls inside a fixed span.
 */
using AGBModern;
using LibRecomp;
using System;
using System.Buffers.Binary;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.Arm;
using System.Runtime.Intrinsics.Wasm;
using System.Runtime.Intrinsics.X86;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Copies the word at 33713752 into 33713724 and replaces the words at 33713748 and
            /// 33713744 each with 1 if it was zero and 0 otherwise. It then clears the byte at
            /// 33713720. Nothing is read from R0 or R1 on entry; R0, R1 and R2 are clobbered, and
            /// R13 returns to its entry value after the pop.
            /// </summary>
            public static void sub_80060A8(RecompContext ctx)
            {
                // Saved with bit 0 cleared so the exit can compare the popped return address
                // against it whatever state bit the caller set.
                uint R14 = ctx.R14 & 0xFFFFFFFEu;
                // The entry cost is charged before any work, so pending events are handled while
                // memory still holds the values from before this routine.
                Scheduler.Cycles += (5 + CPUTiming.ROMFetch(4, 4, 2, 5, 1));
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                // Pushes the caller's R14 one word below R13; the matching pop before the exit
                // reads it back as the return address.
                uint __sp = ctx.R13;
                Memory.Write32(__sp - 4, ctx.R14);
                ctx.R13 = __sp - 4;
                ctx.R1 = 33713724u;
                ctx.R0 = 33713752u;
                ctx.R0 = Loads.Word(ctx.R0, 1242253835u);
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R2 = 33713748u;
                ctx.R1 = 0u;
                // Logical negation of the word: R1 is preset to 0 and set to 1 only when the
                // loaded value is zero, so 5 becomes 0 and 0 becomes 1. The two branches differ
                // otherwise only in the fetch cost charged.
                ctx.R0 = Loads.Word(ctx.R2, 3506491648u);
                var __local_2 = ctx.R0;
                ctx.Z = __local_2 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = 1u;
                }
                Scheduler.Cycles += (2 + CPUTiming.ROMFetch(2, 2, 2, 1, 1));
                Memory.Write32(ctx.R2, ctx.R1);
                ctx.R2 = 33713744u;
                ctx.R1 = 0u;
                ctx.R0 = Loads.Word(ctx.R2, 3506491648u);
                // Same negation for the word at 33713744. The compare with zero also leaves Z, C
                // and V in ctx, though only Z picks the branch.
                var __local_3 = ctx.R0;
                var __local_4 = 0u;
                var __local_7 = __local_3 - __local_4;
                ctx.Z = __local_7 == 0u;
                ctx.C = __local_3 >= __local_4;
                ctx.V = (int)((__local_3 ^ __local_4) & (__local_3 ^ __local_7)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = 1u;
                }
                Scheduler.Cycles += (2 + CPUTiming.ROMFetch(1, 3, 2, 2, 0));
                Memory.Write32(ctx.R2, ctx.R1);
                ctx.R1 = 33713720u;
                // Writes 0 to the byte at 33713720 through R0 and sets N and Z as a move-immediate
                // does; ToggleWindowBgBuffer writes 1 to the same byte.
                var __local_11 = 0u;
                ctx.N = (int)__local_11 < 0;
                ctx.Z = __local_11 == 0u;
                ctx.R0 = __local_11;
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                // Pops the return address into R0, so the exit jumps through R0 and R0 carries no
                // result out.
                uint __local_12 = ctx.R13;
                ctx.R0 = Memory.Read32(__local_12, 1849454140u);
                ctx.R13 = __local_12 + 4;
                var __local_14 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(__local_14, (__local_14 & 1) == 1u);
                // A popped address equal to the saved R14 is a normal return. Any other target is
                // dispatched through Recomp.IndirectJump, except one inside the 66-byte span
                // starting at 134242474, which throws JumpError.
                if ((__local_14 & 0xFFFFFFFEu) != R14) {
                    if ((__local_14 & 0xFFFFFFFEu) - 134242474u < 66u)
                        throw Recomp.JumpError("sub_80060A8", 134242518u, __local_14);
                    Recomp.IndirectJump(ctx, __local_14);
                }
                return;
            }
            /// <summary>
            /// Does the same copy and the same two negations as sub_80060A8. It then splits the
            /// halfword at 33713742 into two 5-bit fields, passes them to SetBldAlphaReg in R0 and
            /// R1, and sets the byte at 33713720 to 1 instead of 0.
            /// </summary>
            public static void ToggleWindowBgBuffer(RecompContext ctx)
            {
                uint R14 = ctx.R14 & 0xFFFFFFFEu;
                Scheduler.Cycles += (5 + CPUTiming.ROMFetch(4, 4, 2, 5, 1));
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                uint __sp = ctx.R13;
                Memory.Write32(__sp - 4, ctx.R14);
                ctx.R13 = __sp - 4;
                ctx.R1 = 33713724u;
                ctx.R0 = 33713752u;
                ctx.R0 = Loads.Word(ctx.R0, 1242581520u);
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R2 = 33713748u;
                ctx.R1 = 0u;
                ctx.R0 = Loads.Word(ctx.R2, 3506491648u);
                var __local_5 = ctx.R0;
                ctx.Z = __local_5 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = 1u;
                }
                Scheduler.Cycles += (2 + CPUTiming.ROMFetch(2, 2, 2, 1, 1));
                Memory.Write32(ctx.R2, ctx.R1);
                ctx.R2 = 33713744u;
                ctx.R1 = 0u;
                ctx.R0 = Loads.Word(ctx.R2, 3506491648u);
                var __local_7 = ctx.R0;
                var __local_8 = 0u;
                var __local_11 = __local_7 - __local_8;
                ctx.Z = __local_11 == 0u;
                ctx.V = (int)((__local_7 ^ __local_8) & (__local_7 ^ __local_11)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = 1u;
                }
                Scheduler.Cycles += (2 + CPUTiming.ROMFetch(8, 2, 1, 2, 0));
                Memory.Write32(ctx.R2, ctx.R1);
                ctx.R0 = 33713742u;
                ctx.R2 = Loads.Halfword(ctx.R0, 20971840u);
                // 248 << 5 is the mask 0x1F00, so R0 gets bits 8 to 12 shifted down and R1 gets
                // bits 0 to 4. For a halfword of 0x0A10, R0 = 10 and R1 = 16.
                ctx.R0 = (ctx.R0 = 248) << 5;
                var __local_14 = (ctx.R0 &= ctx.R2);
                var __local_16 = (ctx.R0 = __local_14 >> 8);
                ctx.C = (__local_14 & (uint)(1 << 7)) != 0u;
                ctx.R0 = __local_16;
                var __local_19 = (ctx.R1 = 31);
                var __local_21 = (ctx.R1 &= ctx.R2);
                ctx.N = (int)__local_21 < 0;
                ctx.Z = __local_21 == 0u;
                ctx.R1 = __local_21;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 holds the resume address with bit 0 set, and TryResumeAt is given the same
                // address without that bit. If the resume fails during an unwind, the rest of this
                // routine is skipped, including the flag write and the pop.
                ctx.R14 = 134242599u;
                Funcs.SetBldAlphaReg(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134242598u))
                    return;
                Scheduler.Cycles += (2 + CPUTiming.ROMFetch(1, 2, 2, 1, 1));
                // Sets the byte at 33713720 to 1 after SetBldAlphaReg returns; R0 then holds that
                // 1, not anything SetBldAlphaReg left in it.
                ctx.R1 = 33713720u;
                var __local_25 = 1u;
                ctx.N = (int)__local_25 < 0;
                ctx.Z = __local_25 == 0u;
                ctx.R0 = __local_25;
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                uint __local_26 = ctx.R13;
                ctx.R0 = Memory.Read32(__local_26, 1849454140u);
                ctx.R13 = __local_26 + 4;
                var __local_28 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(__local_28, (__local_28 & 1) == 1u);
                // Same exit check as sub_80060A8, here against the 90-byte span starting at
                // 134242542.
                if ((__local_28 & 0xFFFFFFFEu) != R14) {
                    if ((__local_28 & 0xFFFFFFFEu) - 134242542u < 90u)
                        throw Recomp.JumpError("ToggleWindowBgBuffer", 134242606u, __local_28);
                    Recomp.IndirectJump(ctx, __local_28);
                }
                return;
            }
            /// <summary>
            /// Derives a new generator state from six bytes at the address in R0: b0*b1 + (b2*b3 +
            /// 54021) + b4*b5, wrapped to 32 bits, and stores it at 33796220. For bytes 1, 2, 3, 4,
            /// 5, 6 the state is 2 + 12 + 54021 + 30 = 54065. R4 is preserved through the stack.
            /// </summary>
            public static void SeedRng(RecompContext ctx)
            {
                uint R14 = ctx.R14 & 0xFFFFFFFEu;
                Scheduler.Cycles += (10 + CPUTiming.ROMFetch(3, 4, 3, 12, 1));
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                // Pushes R4 and R14 as one adjacent pair and subtracts from the cycle count the
                // saving SequentialSaving computes for two consecutive words at that address.
                uint __sp = ctx.R13;
                uint __local_34 = (__sp - 8);
                Memory.Write32(__local_34, ctx.R4);
                Memory.Write32(__local_34 + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__local_34, 2);
                ctx.R13 = __sp - 8;
                ctx.R4 = 33796220u;
                ctx.R2 = Memory.Read8(ctx.R0 + 0, 1128940362u);
                ctx.R1 = Memory.Read8(ctx.R0 + 1, 2021881987u);
                // The multiply cost is computed from the operand in R2, so it is charged before
                // the product overwrites R2.
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R2);
                var __local_36 = (ctx.R2 = ctx.R1 * ctx.R2);
                ctx.R3 = Memory.Read8(ctx.R0 + 2, 1129923417u);
                ctx.R1 = Memory.Read8(ctx.R0 + 3, 1258703622u);
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
                var __local_38 = (ctx.R1 = ctx.R3 * ctx.R1);
                ctx.R3 = 54021u;
                var __local_40 = (ctx.R1 = __local_38 + ctx.R3);
                var __local_42 = (ctx.R2 = __local_36 + __local_40);
                ctx.R1 = Memory.Read8(ctx.R0 + 4, 1128809288u);
                ctx.R0 = Memory.Read8(ctx.R0 + 5, 403838994u);
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                var __local_43 = (ctx.R0 = ctx.R1 * ctx.R0);
                // Only this final add sets flags. The sum in R2 is the stored state, and R0 ends
                // as the b4*b5 product, not the state.
                var __local_45 = __local_42;
                var __local_46 = __local_43;
                var __local_49 = __local_45 + __local_46;
                ctx.N = (int)__local_49 < 0;
                ctx.Z = __local_49 == 0u;
                ctx.C = __local_49 < __local_45;
                ctx.V = (int)((__local_45 ^ __local_49) & (__local_46 ^ __local_49)) < 0;
                ctx.R2 = __local_49;
                Memory.Write32(ctx.R4, ctx.R2);
                // Restores R4 first, then pops the return address into R0 for the exit check.
                uint __local_50 = ctx.R13;
                ctx.R4 = Memory.Read32(__local_50, 1191200512u);
                ctx.R13 = __local_50 + 4;
                uint __local_51 = ctx.R13;
                ctx.R0 = Memory.Read32(__local_51, 0u);
                ctx.R13 = __local_51 + 4;
                var __local_52 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(__local_52, (__local_52 & 1) == 1u);
                if ((__local_52 & 0xFFFFFFFEu) != R14) {
                    if ((__local_52 & 0xFFFFFFFEu) - 134242634u < 46u)
                        throw Recomp.JumpError("SeedRng", 134242668u, __local_52);
                    Recomp.IndirectJump(ctx, __local_52);
                }
                return;
            }
            /// <summary>
            /// Advances the state at 33796220 to state * 1566083941 + 1, modulo 2^32, stores it,
            /// and returns its top 16 bits shifted down arithmetically in R0. From state 0 the new
            /// state is 1 and the result is 0; from state 1 the new state is 1566083942 and the
            /// result is 23896. When bit 31 of the new state is set the result is sign-extended, so
            /// its upper half is all ones.
            /// </summary>
            public static void Rand16Bit(RecompContext ctx)
            {
                // Leaf routine: nothing is pushed and the exit uses R14 directly, so R14 must
                // still hold the caller's return address on entry.
                uint R14 = ctx.R14 & 0xFFFFFFFEu;
                Scheduler.Cycles += (3 + CPUTiming.ROMFetch(3, 3, 2, 3, 1));
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                ctx.R2 = 33796220u;
                ctx.R1 = Loads.Word(ctx.R2, 1128809288u);
                ctx.R0 = 1566083941u;
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                var __local_55 = (ctx.R0 = ctx.R1 * ctx.R0);
                var __local_57 = ctx.R0;
                var __local_58 = 1u;
                var __local_61 = __local_57 + __local_58;
                ctx.V = (int)((__local_57 ^ __local_61) & (__local_58 ^ __local_61)) < 0;
                ctx.R0 = __local_61;
                Memory.Write32(ctx.R2, ctx.R0);
                // C receives bit 15, the last bit shifted out, as an arithmetic shift right by 16
                // sets it.
                uint __local_62 = (uint)((int)ctx.R0 >> 16);
                ctx.N = (int)__local_62 < 0;
                ctx.Z = __local_62 == 0u;
                ctx.C = (ctx.R0 & (uint)(1 << 15)) != 0u;
                ctx.R0 = __local_62;
                uint __local_65 = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(__local_65, (__local_65 & 1) == 1u);
                if ((__local_65 & 0xFFFFFFFEu) != R14) {
                    if ((__local_65 & 0xFFFFFFFEu) - 134242682u < 22u)
                        throw Recomp.JumpError("Rand16Bit", 134242694u, __local_65);
                    Recomp.IndirectJump(ctx, __local_65);
                }
                return;
            }
            /// <summary>
            /// Builds a 32-bit value from two Rand16Bit calls, advancing the state twice. The first
            /// result is sign-extended from its low 16 bits into R4, the second likewise into R0,
            /// and (R4 &lt;&lt; 16) | R0 is returned in R0. R4 is preserved on the stack, and R1
            /// ends holding the popped return address.
            /// </summary>
            public static void Rand32Bit(RecompContext ctx)
            {
                uint R14 = ctx.R14 & 0xFFFFFFFEu;
                Scheduler.Cycles += (0 + CPUTiming.ROMFetch(0, 1, 2, 0, 0));
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                uint __sp = ctx.R13;
                uint __local_68 = (__sp - 8);
                Memory.Write32(__local_68, ctx.R4);
                Memory.Write32(__local_68 + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__local_68, 2);
                ctx.R13 = __sp - 8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R4 and R14 are already on the stack, so Rand16Bit can use R14 as its own return
                // address without losing this routine's.
                ctx.R14 = 134242711u;
                Funcs.Rand16Bit(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134242710u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // Adding 0 acts as a flag-setting move. The shift pair that follows keeps only the
                // low 16 bits and sign-extends them, so 0x00008001 becomes 0xFFFF8001.
                var __local_70 = ctx.R0;
                var __local_71 = 0u;
                var __local_74 = __local_70 + __local_71;
                ctx.V = (int)((__local_70 ^ __local_74) & (__local_71 ^ __local_74)) < 0;
                ctx.R4 = __local_74;
                ctx.R4 = ctx.R4 << 16;
                var __local_76 = (uint)((int)ctx.R4 >> 16);
                ctx.N = (int)__local_76 < 0;
                ctx.Z = __local_76 == 0u;
                ctx.C = (ctx.R4 & (uint)(1 << 15)) != 0u;
                ctx.R4 = __local_76;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134242721u;
                Funcs.Rand16Bit(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134242720u))
                    return;
                Scheduler.Cycles += (2 + CPUTiming.ROMFetch(5, 0, 1, 1, 1));
                // The second result gets the same 16-bit sign extension before it is ORed under
                // the first result, which is shifted into the top half. A first result of 0x1234
                // and a second of 0x0056 give 0x12340056.
                ctx.R0 = ctx.R0 << 16;
                var __local_81 = (uint)((int)ctx.R0 >> 16);
                ctx.R0 = __local_81;
                ctx.R4 = ctx.R4 << 16;
                var __local_84 = (ctx.R4 |= ctx.R0);
                var __local_86 = __local_84;
                var __local_87 = 0u;
                var __local_90 = __local_86 + __local_87;
                ctx.N = (int)__local_90 < 0;
                ctx.Z = __local_90 == 0u;
                ctx.C = __local_90 < __local_86;
                ctx.V = (int)((__local_86 ^ __local_90) & (__local_87 ^ __local_90)) < 0;
                ctx.R0 = __local_90;
                // R4 comes back from the stack and the return address is popped into R1, which is
                // why R1 does not survive this routine.
                uint __local_91 = ctx.R13;
                ctx.R4 = Memory.Read32(__local_91, 1191724808u);
                ctx.R13 = __local_91 + 4;
                uint __local_92 = ctx.R13;
                var __local_93 = Memory.Read32(__local_92, 3037771024u);
                ctx.R13 = __local_92 + 4;
                var __local_94 = __local_93;
                ctx.R1 = __local_94;
                Scheduler.Cycles += CPUTiming.JumpCycles(__local_94, (__local_94 & 1) == 1u);
                if ((__local_94 & 0xFFFFFFFEu) != R14) {
                    if ((__local_94 & 0xFFFFFFFEu) - 134242706u < 30u)
                        throw Recomp.JumpError("Rand32Bit", 134242734u, __local_94);
                    Recomp.IndirectJump(ctx, __local_94);
                }
                return;
            }
            /// <summary>
            /// Returns a value below the bound passed in R0. It draws from Rand32Bit, keeps the low
            /// 16 bits r, and returns (bound * r) &gt;&gt; 16 masked to 16 bits. For bound 6 and r
            /// = 0x8000 the product is 196608 and the result is 3. A bound of 0 always yields 0;
            /// for bounds from 1 to 65535 the result lies in 0 to bound - 1.
            /// </summary>
            public static void RandInt(RecompContext ctx)
            {
                uint R14 = ctx.R14 & 0xFFFFFFFEu;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                uint __sp = ctx.R13;
                uint __local_98 = (__sp - 8);
                Memory.Write32(__local_98, ctx.R4);
                Memory.Write32(__local_98 + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__local_98, 2);
                ctx.R13 = __sp - 8;
                // The bound is kept in R4 across the call because Rand32Bit overwrites R0 and R1
                // and restores R4.
                var __local_100 = ctx.R0;
                var __local_101 = 0u;
                var __local_104 = __local_100 + __local_101;
                ctx.N = (int)__local_104 < 0;
                ctx.Z = __local_104 == 0u;
                ctx.C = __local_104 < __local_100;
                ctx.V = (int)((__local_100 ^ __local_104) & (__local_101 ^ __local_104)) < 0;
                ctx.R4 = __local_104;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134242745u;
                Funcs.Rand32Bit(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134242744u))
                    return;
                Scheduler.Cycles += (3 + CPUTiming.ROMFetch(2, 1, 3, 1, 3));
                ctx.R1 = 65535u;
                var __local_112 = (ctx.R0 &= ctx.R1);
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                var __local_114 = (ctx.R0 = ctx.R4 * ctx.R0);
                var __local_116 = (ctx.R0 = __local_114);
                // The arithmetic shift brings sign bits down when the product reaches 2^31. The
                // mask with 0xFFFF, still in R1, drops them, so the result equals the unsigned
                // product shifted right by 16.
                var __local_117 = (ctx.R0 = (uint)((int)ctx.R0 >> 16));
                ctx.C = (__local_116 & (uint)(1 << 15)) != 0u;
                ctx.R0 = __local_117;
                var __local_121 = (ctx.R0 &= ctx.R1);
                ctx.N = (int)__local_121 < 0;
                ctx.Z = __local_121 == 0u;
                ctx.R0 = __local_121;
                // Restores R4 and pops the return address into R1, leaving the result in R0.
                uint __local_122 = ctx.R13;
                ctx.R4 = Memory.Read32(__local_122, 1191724808u);
                ctx.R13 = __local_122 + 4;
                uint __local_123 = ctx.R13;
                var __local_124 = Memory.Read32(__local_123, uint.MaxValue);
                ctx.R13 = __local_123 + 4;
                var __local_125 = __local_124;
                ctx.R1 = __local_125;
                Scheduler.Cycles += CPUTiming.JumpCycles(__local_125, (__local_125 & 1) == 1u);
                if ((__local_125 & 0xFFFFFFFEu) != R14) {
                    if ((__local_125 & 0xFFFFFFFEu) - 134242738u < 26u)
                        throw Recomp.JumpError("RandInt", 134242758u, __local_125);
                    Recomp.IndirectJump(ctx, __local_125);
                }
                return;
            }
            /// <summary>
            /// Returns a value between the bounds passed in R0 and R1. If they are equal it returns
            /// that value; otherwise it returns the lower bound plus RandInt of their difference,
            /// so the result runs from the lower bound up to but not including the higher one.
            /// Either argument may be the larger, and the comparison is signed. R4 and R5 are
            /// preserved on the stack.
            /// </summary>
            public static void RandRange(RecompContext ctx)
            {
                uint R14 = ctx.R14 & 0xFFFFFFFEu;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                uint __sp = ctx.R13;
                uint __local_129 = (__sp - 12);
                Memory.Write32(__local_129, ctx.R4);
                Memory.Write32(__local_129 + 4, ctx.R5);
                Memory.Write32(__local_129 + 8, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__local_129, 3);
                ctx.R13 = __sp - 12;
                // R5 keeps the first bound and R4 the second so both survive the RandInt call.
                ctx.R5 = ctx.R0;
                ctx.R4 = ctx.R1;
                var __local_131 = ctx.R5;
                var __local_132 = ctx.R4;
                var __local_135 = __local_131 - __local_132;
                ctx.N = (int)__local_135 < 0;
                ctx.Z = __local_135 == 0u;
                ctx.C = __local_131 >= __local_132;
                ctx.V = (int)((__local_131 ^ __local_132) & (__local_131 ^ __local_135)) < 0;
                // Equal bounds skip the draw, and R0, still the first bound, is returned.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    var __local_137 = ctx.R5;
                    var __local_138 = ctx.R4;
                    var __local_141 = __local_137 - __local_138;
                    ctx.N = (int)__local_141 < 0;
                    ctx.V = (int)((__local_137 ^ __local_138) & (__local_137 ^ __local_141)) < 0;
                    // N != V after R5 - R4 is the signed less-than test, so this branch handles a
                    // first bound below the second. For bounds 3 and 10 it passes 7 to RandInt and
                    // adds 3, giving a value from 3 to 9.
                    if (ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        var __local_155 = ctx.R4;
                        var __local_156 = ctx.R5;
                        var __local_159 = __local_155 - __local_156;
                        ctx.N = (int)__local_159 < 0;
                        ctx.Z = __local_159 == 0u;
                        ctx.C = __local_155 >= __local_156;
                        ctx.V = (int)((__local_155 ^ __local_156) & (__local_155 ^ __local_159)) < 0;
                        ctx.R0 = __local_159;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134242795u;
                        Funcs.RandInt(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134242794u))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        var __local_161 = ctx.R0;
                        var __local_162 = ctx.R5;
                        var __local_165 = __local_161 + __local_162;
                        ctx.N = (int)__local_165 < 0;
                        ctx.Z = __local_165 == 0u;
                        ctx.C = __local_165 < __local_161;
                        ctx.V = (int)((__local_161 ^ __local_165) & (__local_162 ^ __local_165)) < 0;
                        ctx.R0 = __local_165;
                    } else {
                        // First bound above the second: the difference R5 - R4 goes to RandInt and
                        // the second bound is added, so bounds 10 and 3 also give a value from 3
                        // to 9.
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        var __local_143 = ctx.R5;
                        var __local_144 = ctx.R4;
                        var __local_147 = __local_143 - __local_144;
                        ctx.N = (int)__local_147 < 0;
                        ctx.Z = __local_147 == 0u;
                        ctx.C = __local_143 >= __local_144;
                        ctx.V = (int)((__local_143 ^ __local_144) & (__local_143 ^ __local_147)) < 0;
                        ctx.R0 = __local_147;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134242785u;
                        Funcs.RandInt(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134242784u))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        var __local_149 = ctx.R0;
                        var __local_150 = ctx.R4;
                        var __local_153 = __local_149 + __local_150;
                        ctx.N = (int)__local_153 < 0;
                        ctx.Z = __local_153 == 0u;
                        ctx.C = __local_153 < __local_149;
                        ctx.V = (int)((__local_149 ^ __local_153) & (__local_150 ^ __local_153)) < 0;
                        ctx.R0 = __local_153;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += (2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1));
                // Both saved registers are restored with one sequential-load credit, then the
                // return address is popped into R1.
                uint __local_166 = ctx.R13;
                ctx.R4 = Memory.Read32(__local_166, 1191724808u);
                ctx.R5 = Memory.Read32(__local_166 + 4, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__local_166, 2);
                ctx.R13 = __local_166 + 8;
                uint __local_167 = ctx.R13;
                var __local_168 = Memory.Read32(__local_167, 0u);
                ctx.R13 = __local_167 + 4;
                var __local_169 = __local_168;
                ctx.R1 = __local_169;
                Scheduler.Cycles += CPUTiming.JumpCycles(__local_169, (__local_169 & 1) == 1u);
                if ((__local_169 & 0xFFFFFFFEu) != R14) {
                    if ((__local_169 & 0xFFFFFFFEu) - 134242766u < 36u)
                        throw Recomp.JumpError("RandRange", 134242800u, __local_169);
                    Recomp.IndirectJump(ctx, __local_169);
                }
                return;
            }
            /// <summary>
            /// Returns the current generator state, the word at 33796220, in R0 without changing
            /// it; a leaf routine that exits through R14.
            /// </summary>
            public static void GetRNGState(RecompContext ctx)
            {
                uint R14 = ctx.R14 & 0xFFFFFFFEu;
                Scheduler.Cycles += (2 + CPUTiming.ROMFetch(1, 1, 1, 1, 1));
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                ctx.R0 = 33796220u;
                ctx.R0 = Loads.Word(ctx.R0, 0u);
                uint __local_171 = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(__local_171, (__local_171 & 1) == 1u);
                if ((__local_171 & 0xFFFFFFFEu) != R14) {
                    if ((__local_171 & 0xFFFFFFFEu) - 134242806u < 10u)
                        throw Recomp.JumpError("GetRNGState", 134242808u, __local_171);
                    Recomp.IndirectJump(ctx, __local_171);
                }
                return;
            }
            /// <summary>
            /// Stores the seed from R0 as the state and calls Rand32Bit, which advances the state
            /// twice from that seed. It then overwrites the state with Rand32Bit's 32-bit result,
            /// so the state left behind is that combined output, not the seed or the twice-advanced
            /// value. The same seed always leads to the same state.
            /// </summary>
            public static void SetRNGSeed(RecompContext ctx)
            {
                uint R14 = ctx.R14 & 0xFFFFFFFEu;
                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(1, 2, 2, 2, 0));
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                uint __sp = ctx.R13;
                uint __local_175 = (__sp - 8);
                Memory.Write32(__local_175, ctx.R4);
                Memory.Write32(__local_175 + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__local_175, 2);
                ctx.R13 = __sp - 8;
                // R4 holds the state address across the call because Rand32Bit restores R4 before
                // returning.
                ctx.R4 = 33796220u;
                Memory.Write32(ctx.R4, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134242827u;
                Funcs.Rand32Bit(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134242826u))
                    return;
                Scheduler.Cycles += (2 + CPUTiming.ROMFetch(0, 1, 1, 2, 0));
                // Replaces the twice-advanced state written by Rand16Bit with the value Rand32Bit
                // returned in R0.
                Memory.Write32(ctx.R4, ctx.R0);
                uint __local_179 = ctx.R13;
                ctx.R4 = Memory.Read32(__local_179, 1191200512u);
                ctx.R13 = __local_179 + 4;
                uint __local_180 = ctx.R13;
                // The return address is popped into R0, so R0 carries no result back to the
                // caller.
                ctx.R0 = Memory.Read32(__local_180, 0u);
                ctx.R13 = __local_180 + 4;
                var __local_181 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(__local_181, (__local_181 & 1) == 1u);
                if ((__local_181 & 0xFFFFFFFEu) != R14) {
                    if ((__local_181 & 0xFFFFFFFEu) - 134242818u < 22u)
                        throw Recomp.JumpError("SetRNGSeed", 134242832u, __local_181);
                    Recomp.IndirectJump(ctx, __local_181);
                }
                return;
            }
        }
    }
}
