/*
 * Two guest routines run as C# over the shared RecompContext registers, guest Memory and the
 * Scheduler cycle counter. sub_8013DD0 takes a record pointer in R0 and reads an input code
 * through GetMenuInput. On code 7 it adds, and on code 8 it subtracts, a step from a word table to
 * the word at offset 0. It clamps that word to the maximum at offset 12 or the minimum at offset
 * 8, plays a menu sound, and returns 1 in R0 when it stores and 0 otherwise. sub_8013E54 builds an
 * 8-byte record on the guest stack and hands it to AddSprite. Both pop what they pushed in reverse
 * order and check the popped return address against R14 as it was on entry.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Expects R0 to point at the record and R13 at a valid guest stack. R4 holds the
            /// record pointer across both calls because the callees may overwrite R0 to R3. The
            /// result is in R0: 0 for any input other than 7 or 8, 0 when the value already sits at
            /// the relevant bound, and 1 after a store.
            /// </summary>
            public static void sub_8013DD0(RecompContext ctx) {
                // Register and address arithmetic must wrap modulo 2^32. Examples are R13 minus 12
                // in the prologue and the signed step sums compared below.
                unchecked {
                    // Bit 0 of R14 carries the instruction-set state, so it is cleared here. The
                    // epilogue then compares return addresses by location only.
                    var ra = ctx.R14 & 0xFFFFFFFEu;
                    // Only the first block's fetch cost is charged on entry. Each later branch or
                    // fall-through adds the cost of the block it enters, so the total follows the
                    // path actually taken.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                    // Pending scheduler events run before any guest instruction of this function
                    // executes.
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    /* Code originating from 08013DD0 */
                    /* 08013dd0 */ {var b = ctx.R13;var a = b-12;Memory.Write32(a + 0, ctx.R4);Memory.Write32(a + 4, ctx.R5);Memory.Write32(a + 8, ctx.R14);Scheduler.Cycles -= CPUTiming.SequentialSaving(a, 3);ctx.R13 = b - 12u;}
                    /* 08013dd2 */ {var a = ctx.R0;var b = 0u;var c = a + b;ctx.N = (int)c < 0;ctx.Z = c == 0;ctx.C = c < a;ctx.V = ((int)(a ^ c) & (int)(b ^ c)) < 0;ctx.R4 = c;}
                    /* 08013dd4 */ Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x08013DD9; Funcs.GetMenuInput(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08013DD8u)) return;
                    /* 08013dd8 */ Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); ctx.Z = (ctx.R0 - 7u) == 0;
                    /* 08013dda */ if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto Label_08013DE4; } Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    /* 08013ddc */ {var a = ctx.R0;var b = 8u;var c = a - b;ctx.Z = c == 0;ctx.C = a >= b;ctx.V = ((int)(a ^ b) & (int)(a ^ c)) < 0;}
                    /* 08013dde */ if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto Label_08013E10; } Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    /* 08013de0 */ ctx.N = false; ctx.Z = (ctx.R0 = 0) == 0;
                    /* 08013de2 */ Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto Label_08013E4C;
                    // Input 7 arrives here. If the value already equals the maximum at offset 12,
                    // control goes to the bound path. Otherwise the step is the table word at
                    // 0x080D4830 plus 4 times the byte at offset 36. The maximum is loaded again
                    // after PlayMenuSoundEffect, since R0 carries that call's argument. Example:
                    // value 10, step 5 and maximum 12 give R5 = 15. The signed greater-than test
                    // sends this case to the clamp, which stores 12.
                    Label_08013DE4: Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    /* 08013de4 */ ctx.R2 = Loads.Word(ctx.R4 + 0, 1115832962u);
                    /* 08013de6 */ ctx.R0 = Loads.Word(ctx.R4 + 12, 3491090453u);
                    /* 08013de8 */ {var a = ctx.R2;var b = ctx.R0;var c = a - b;ctx.Z = c == 0;ctx.C = a >= b;ctx.V = ((int)(a ^ b) & (int)(a ^ c)) < 0;}
                    /* 08013dea */ if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto Label_08013E18; } Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 3, 0, 3);
                    /* 08013dec */ ctx.R1 = 0x080D4830;
                    /* 08013dee */ ctx.R0 = ctx.R4;
                    /* 08013df0 */ ctx.R0 += 36;
                    /* 08013df2 */ ctx.R0 = Memory.Read8(ctx.R0, 406853696u);
                    /* 08013df4 */ ctx.R0 <<= 2;
                    /* 08013df6 */ ctx.R0 += ctx.R1;
                    /* 08013df8 */ ctx.R0 = Loads.Word(ctx.R0, 537075715u);
                    /* 08013dfa */ {var a = ctx.R2;var b = ctx.R0;var c = a + b;ctx.C = c < a;ctx.V = ((int)(a ^ c) & (int)(b ^ c)) < 0;ctx.R5 = c;}
                    /* 08013dfc */ ctx.N = false; ctx.Z = (ctx.R0 = 3) == 0;
                    /* 08013dfe */ Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x08013E03; Funcs.PlayMenuSoundEffect(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08013E02u)) return;
                    /* 08013e02 */ Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1); ctx.R0 = Loads.Word(ctx.R4 + 12, 3692747802u);
                    /* 08013e04 */ {var a = ctx.R5;var b = ctx.R0;var c = a - b;ctx.N = (int)c < 0;ctx.Z = c == 0;ctx.C = a >= b;ctx.V = ((int)(a ^ b) & (int)(a ^ c)) < 0;}
                    /* 08013e06 */ if (!ctx.Z && ctx.N == ctx.V) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto Label_08013E3E; } Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    /* 08013e08 */ Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto Label_08013E48;
                    // Input 8 arrives here. The value is compared with the minimum at offset 8; if
                    // they differ, the decrement path runs. If they are equal, execution falls
                    // through to the bound path.
                    Label_08013E10: Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    /* 08013e10 */ ctx.R2 = Loads.Word(ctx.R4 + 0, 1115832962u);
                    /* 08013e12 */ ctx.R0 = Loads.Word(ctx.R4 + 8, 3506753796u);
                    /* 08013e14 */ {var a = ctx.R2;var b = ctx.R0;var c = a - b;ctx.Z = c == 0;ctx.C = a >= b;ctx.V = ((int)(a ^ b) & (int)(a ^ c)) < 0;}
                    /* 08013e16 */ if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto Label_08013E22; }
                    // The value already sits at its limit, so nothing is stored. The sound effect
                    // is played with argument 2 and the function returns 0.
                    Label_08013E18: Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    /* 08013e18 */ ctx.N = false; ctx.Z = (ctx.R0 = 2) == 0;
                    /* 08013e1a */ Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x08013E1F; Funcs.PlayMenuSoundEffect(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08013E1Eu)) return;
                    /* 08013e1e */ Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); ctx.N = false; ctx.Z = (ctx.R0 = 0) == 0;
                    /* 08013e20 */ Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto Label_08013E4C;
                    // Subtracts the same table step selected by the byte at offset 36 and plays
                    // sound 3. The minimum is then reread, and the clamp branch is taken when the
                    // signed result is below it. Example: value 3, step 5 and minimum 0 give R5 =
                    // -2. Because -2 >= 0 is false, the code falls through to the clamp and stores
                    // 0.
                    Label_08013E22: Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 3, 0, 3);
                    /* 08013e22 */ ctx.R1 = 0x080D4830;
                    /* 08013e24 */ ctx.R0 = ctx.R4;
                    /* 08013e26 */ ctx.R0 += 36;
                    /* 08013e28 */ ctx.R0 = Memory.Read8(ctx.R0, 406853696u);
                    /* 08013e2a */ ctx.R0 <<= 2;
                    /* 08013e2c */ ctx.R0 += ctx.R1;
                    /* 08013e2e */ ctx.R0 = Loads.Word(ctx.R0, 537075715u);
                    /* 08013e30 */ {var a = ctx.R2;var b = ctx.R0;var c = a - b;ctx.C = a >= b;ctx.V = ((int)(a ^ b) & (int)(a ^ c)) < 0;ctx.R5 = c;}
                    /* 08013e32 */ ctx.N = false; ctx.Z = (ctx.R0 = 3) == 0;
                    /* 08013e34 */ Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x08013E39; Funcs.PlayMenuSoundEffect(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08013E38u)) return;
                    /* 08013e38 */ Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1); ctx.R0 = Loads.Word(ctx.R4 + 8, 3657751044u);
                    /* 08013e3a */ {var a = ctx.R5;var b = ctx.R0;var c = a - b;ctx.N = (int)c < 0;ctx.C = a >= b;ctx.V = ((int)(a ^ b) & (int)(a ^ c)) < 0;}
                    /* 08013e3c */ if (ctx.N == ctx.V) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto Label_08013E48; }
                    // The bound just compared, which is still in R0, replaces the value. This is
                    // shared by the increment overshoot and the decrement undershoot.
                    Label_08013E3E: Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                    /* 08013e3e */ Memory.Write32(ctx.R4 + 0, ctx.R0);
                    /* 08013e40 */ Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto Label_08013E4A;
                    // The stepped value lies within range and is stored as is. A result exactly
                    // equal to the maximum or the minimum also lands here, because the tests are
                    // strict greater-than and signed greater-or-equal.
                    Label_08013E48: Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    /* 08013e48 */ Memory.Write32(ctx.R4 + 0, ctx.R5);
                    // Every path that stores something returns 1.
                    Label_08013E4A: Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    /* 08013e4a */ ctx.N = false; ctx.Z = (ctx.R0 = 1) == 0;
                    // Pops R4 and R5 first, then the saved return address into R1. This undoes the
                    // 12-byte push in reverse order, leaving R13 as it was on entry.
                    Label_08013E4C: Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                    /* 08013e4c */ {var b = ctx.R13;var a = b;ctx.R4 = Memory.Read32(a + 0, 1191724808u);ctx.R5 = Memory.Read32(a + 4, 1191724808u);Scheduler.Cycles -= CPUTiming.SequentialSaving(a, 2);ctx.R13 = b + 8u;}
                    /* 08013e4e */ {var a = ctx.R13;ctx.R1 = Memory.Read32(a + 0, 0u);ctx.R13 = a + 4u;}
                    /* 08013e50 */ Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0); if ((ctx.R1 & 0xFFFFFFFEu) != ra) { if ((ctx.R1 & 0xFFFFFFFEu) - 0x08013DD2u < 0x80) { throw Recomp.JumpError("sub_8013DD0", 0x08013E50, ctx.R1); } Recomp.IndirectJump(ctx, ctx.R1); } return;
                }
            }
            /// <summary>
            /// Takes no register arguments and ignores the caller's R0 to R3. It reserves 8 bytes
            /// below the saved registers, zeroes them, fills them in, and calls AddSprite with R0
            /// pointing at them, R1 = 0x100, and R2 = R3 = 0. The only outside input is the signed
            /// halfword at 0x02027372.
            /// </summary>
            public static void sub_8013E54(RecompContext ctx) {
                // The shift and add on the signed halfword rely on wrapping. Negative results
                // become large unsigned values before the 12-bit mask is applied.
                unchecked {
                    // Bit 0 is cleared so that the final return-address check compares only the
                    // location.
                    var ra = ctx.R14 & 0xFFFFFFFEu;
                    // The body has no branches, so its whole fetch cost is charged once on entry.
                    Scheduler.Cycles += 25 + CPUTiming.ROMFetch(61, 26, 35, 8, 18);
                    // Events due at this point are handled before the stack frame is built.
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    /* Code originating from 08013E54 */
                    /* 08013e54 */ {var b = ctx.R13;var a = b-16;Memory.Write32(a + 0, ctx.R4);Memory.Write32(a + 4, ctx.R5);Memory.Write32(a + 8, ctx.R6);Memory.Write32(a + 12, ctx.R14);Scheduler.Cycles -= CPUTiming.SequentialSaving(a, 4);ctx.R13 = b - 16u;}
                    /* 08013e56 */ ctx.R13 -= 8;
                    /* 08013e58 */ ctx.R6 = 0x02027370;
                    /* 08013e5a */ ctx.R0 = 0;
                    /* 08013e5c */ ctx.R1 = 0;
                    /* 08013e5e */ Memory.Write32(ctx.R13 + 0, ctx.R0);
                    /* 08013e60 */ Memory.Write32(ctx.R13 + 4, ctx.R1);
                    /* 08013e62 */ ctx.R0 = ctx.R13;
                    /* 08013e64 */ ctx.R0 = Loads.Halfword(ctx.R0 + 0, 1073823745u);
                    /* 08013e66 */ ctx.R1 = 0xFEFFu;
                    /* 08013e68 */ ctx.R1 &= ctx.R0;
                    /* 08013e6a */ ctx.R3 = 0xFFFF0000u;
                    /* 08013e6c */ ctx.R0 = Loads.Word(ctx.R13 + 0, 1124614920u);
                    /* 08013e6e */ ctx.R0 &= ctx.R3;
                    /* 08013e70 */ ctx.R0 |= ctx.R1;
                    /* 08013e72 */ Memory.Write32(ctx.R13 + 0, ctx.R0);
                    /* 08013e74 */ ctx.R1 = ctx.R13;
                    /* 08013e76 */ ctx.R1 = Loads.Halfword(ctx.R1 + 0, 1073889282u);
                    /* 08013e78 */ ctx.R2 = ctx.R3;
                    /* 08013e7a */ ctx.R2 &= ctx.R0;
                    /* 08013e7c */ ctx.R2 |= ctx.R1;
                    /* 08013e7e */ Memory.Write32(ctx.R13 + 0, ctx.R2);
                    /* 08013e80 */ ctx.R0 = ctx.R13;
                    /* 08013e82 */ ctx.R1 = Loads.Halfword(ctx.R0 + 0, 1074282504u);
                    /* 08013e84 */ ctx.R0 = 0xFDFFu;
                    /* 08013e86 */ ctx.R0 &= ctx.R1;
                    /* 08013e88 */ ctx.R1 = ctx.R3;
                    /* 08013e8a */ ctx.R1 &= ctx.R2;
                    /* 08013e8c */ ctx.R1 |= ctx.R0;
                    /* 08013e8e */ Memory.Write32(ctx.R13 + 0, ctx.R1);
                    /* 08013e90 */ ctx.R0 = ctx.R13;
                    /* 08013e92 */ ctx.R0 = Loads.Halfword(ctx.R0 + 0, 1074413578u);
                    /* 08013e94 */ ctx.R2 = ctx.R3;
                    /* 08013e96 */ ctx.R2 &= ctx.R1;
                    /* 08013e98 */ ctx.R2 |= ctx.R0;
                    /* 08013e9a */ Memory.Write32(ctx.R13 + 0, ctx.R2);
                    /* 08013e9c */ ctx.R0 = ctx.R13;
                    /* 08013e9e */ ctx.R1 = Loads.Halfword(ctx.R0 + 0, 472390696u);
                    /* 08013ea0 */ ctx.R5 = 0xF3FFu;
                    /* 08013ea2 */ ctx.R0 = ctx.R5;
                    /* 08013ea4 */ ctx.R0 &= ctx.R1;
                    /* 08013ea6 */ ctx.R1 = ctx.R3;
                    /* 08013ea8 */ ctx.R1 &= ctx.R2;
                    /* 08013eaa */ ctx.R1 |= ctx.R0;
                    /* 08013eac */ Memory.Write32(ctx.R13 + 0, ctx.R1);
                    /* 08013eae */ ctx.R0 = ctx.R13;
                    /* 08013eb0 */ ctx.R0 = Loads.Halfword(ctx.R0 + 0, 1074413578u);
                    /* 08013eb2 */ ctx.R2 = ctx.R3;
                    /* 08013eb4 */ ctx.R2 &= ctx.R1;
                    /* 08013eb6 */ ctx.R2 |= ctx.R0;
                    /* 08013eb8 */ Memory.Write32(ctx.R13 + 0, ctx.R2);
                    /* 08013eba */ ctx.R0 = ctx.R13;
                    /* 08013ebc */ ctx.R1 = Loads.Halfword(ctx.R0 + 0, 1074282504u);
                    /* 08013ebe */ ctx.R0 = 0xEFFFu;
                    /* 08013ec0 */ ctx.R0 &= ctx.R1;
                    /* 08013ec2 */ ctx.R1 = ctx.R3;
                    /* 08013ec4 */ ctx.R1 &= ctx.R2;
                    /* 08013ec6 */ ctx.R1 |= ctx.R0;
                    /* 08013ec8 */ Memory.Write32(ctx.R13 + 0, ctx.R1);
                    /* 08013eca */ ctx.R0 = ctx.R13;
                    /* 08013ecc */ ctx.R0 = Loads.Halfword(ctx.R0 + 0, 1074413578u);
                    /* 08013ece */ ctx.R2 = ctx.R3;
                    /* 08013ed0 */ ctx.R2 &= ctx.R1;
                    /* 08013ed2 */ ctx.R2 |= ctx.R0;
                    /* 08013ed4 */ Memory.Write32(ctx.R13 + 0, ctx.R2);
                    /* 08013ed6 */ ctx.R0 = ctx.R13;
                    /* 08013ed8 */ ctx.R1 = Loads.Halfword(ctx.R0 + 0, 1074282504u);
                    /* 08013eda */ ctx.R0 = 0xDFFFu;
                    /* 08013edc */ ctx.R0 &= ctx.R1;
                    /* 08013ede */ ctx.R1 = ctx.R3;
                    /* 08013ee0 */ ctx.R1 &= ctx.R2;
                    /* 08013ee2 */ ctx.R1 |= ctx.R0;
                    /* 08013ee4 */ Memory.Write32(ctx.R13 + 0, ctx.R1);
                    /* 08013ee6 */ ctx.R0 = ctx.R13;
                    /* 08013ee8 */ ctx.R0 = Loads.Halfword(ctx.R0 + 0, 1074413578u);
                    /* 08013eea */ ctx.R2 = ctx.R3;
                    /* 08013eec */ ctx.R2 &= ctx.R1;
                    /* 08013eee */ ctx.R2 |= ctx.R0;
                    /* 08013ef0 */ Memory.Write32(ctx.R13 + 0, ctx.R2);
                    /* 08013ef2 */ ctx.R4 = 0x80;
                    /* 08013ef4 */ ctx.R4 <<= 7;
                    /* 08013ef6 */ ctx.R0 = ctx.R13;
                    /* 08013ef8 */ ctx.R1 = Loads.Halfword(ctx.R0 + 0, 1074282504u);
                    /* 08013efa */ ctx.R0 = 0x3FFFu;
                    /* 08013efc */ ctx.R0 &= ctx.R1;
                    /* 08013efe */ ctx.R1 = ctx.R3;
                    /* 08013f00 */ ctx.R1 &= ctx.R2;
                    /* 08013f02 */ ctx.R1 |= ctx.R0;
                    /* 08013f04 */ Memory.Write32(ctx.R13 + 0, ctx.R1);
                    /* 08013f06 */ ctx.R0 = ctx.R13;
                    /* 08013f08 */ ctx.R0 = Loads.Halfword(ctx.R0 + 0, 1074479115u);
                    /* 08013f0a */ ctx.R4 |= ctx.R0;
                    /* 08013f0c */ ctx.R3 &= ctx.R1;
                    /* 08013f0e */ ctx.R3 |= ctx.R4;
                    /* 08013f10 */ Memory.Write32(ctx.R13 + 0, ctx.R3);
                    /* 08013f12 */ ctx.R3 = ctx.R13;
                    /* 08013f14 */ ctx.R2 = 0xFC;
                    /* 08013f16 */ ctx.R2 <<= 2;
                    /* 08013f18 */ ctx.R1 = Loads.Halfword(ctx.R3 + 4, 33554944u);
                    /* 08013f1a */ ctx.R0 = 0xFC;
                    /* 08013f1c */ ctx.R0 <<= 8;
                    /* 08013f1e */ ctx.R0 &= ctx.R1;
                    /* 08013f20 */ ctx.R0 |= ctx.R2;
                    /* 08013f22 */ ctx.R0 &= ctx.R5;
                    /* 08013f24 */ ctx.R2 = 0x0F;
                    /* 08013f26 */ ctx.R1 = 0xF0;
                    /* 08013f28 */ ctx.R1 <<= 8;
                    /* 08013f2a */ ctx.R4 = 0x00000FFFu;
                    /* 08013f2c */ ctx.R0 &= ctx.R4;
                    /* 08013f2e */ ctx.R0 |= ctx.R1;
                    /* 08013f30 */ Memory.Write16(ctx.R3 + 0x04, (ushort)(ctx.R0));
                    /* 08013f32 */ ctx.R1 = 2;
                    /* 08013f34 */ ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 813707392u);
                    /* 08013f36 */ ctx.R0 <<= 3;
                    /* 08013f38 */ {var a = ctx.R0;var b = 0x80u;var c = a + b;ctx.V = ((int)(a ^ c) & (int)(b ^ c)) < 0;ctx.R0 = c;}
                    /* 08013f3a */ ctx.R0 &= ctx.R4;
                    /* 08013f3c */ ctx.R0 <<= 4;
                    /* 08013f3e */ ctx.R1 = Loads.Halfword(ctx.R3 + 6, 1124221698u);
                    /* 08013f40 */ ctx.R2 &= ctx.R1;
                    /* 08013f42 */ ctx.R2 |= ctx.R0;
                    /* 08013f44 */ Memory.Write16(ctx.R3 + 0x06, (ushort)(ctx.R2));
                    /* 08013f46 */ ctx.R0 = 0x70;
                    /* 08013f48 */ Memory.Write16(ctx.R3 + 0x02, (ushort)(ctx.R0));
                    /* 08013f4a */ ctx.R1 = 0x80;
                    /* 08013f4c */ {var a = ctx.R1;var c = a << 1;ctx.C = (a & 0x80000000) != 0;ctx.R1 = c;}
                    /* 08013f4e */ ctx.R0 = ctx.R13;
                    /* 08013f50 */ ctx.R2 = 0;
                    /* 08013f52 */ ctx.N = false; ctx.Z = (ctx.R3 = 0) == 0;
                    /* 08013f54 */ Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x08013F59; Funcs.AddSprite(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08013F58u)) return;
                    /* 08013f58 */ Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1); ctx.R13 += 8;
                    /* 08013f5a */ {var b = ctx.R13;var a = b;ctx.R4 = Memory.Read32(a + 0, 1191200512u);ctx.R5 = Memory.Read32(a + 4, 1191200512u);ctx.R6 = Memory.Read32(a + 8, 1191200512u);Scheduler.Cycles -= CPUTiming.SequentialSaving(a, 3);ctx.R13 = b + 12u;}
                    /* 08013f5c */ {var a = ctx.R13;ctx.R0 = Memory.Read32(a + 0, 1936749424u);ctx.R13 = a + 4u;}
                    /* 08013f5e */ Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0); if ((ctx.R0 & 0xFFFFFFFEu) != ra) { if ((ctx.R0 & 0xFFFFFFFEu) - 0x08013E56u < 0x12E) { throw Recomp.JumpError("sub_8013E54", 0x08013F5E, ctx.R0); } Recomp.IndirectJump(ctx, ctx.R0); } return;
                }
            }
        }
    }
}
