/*
 * These methods carry out short routines on a shared RecompContext: registers R0 to R14, the N, Z,
 * C and V flags, and a stack in emulated Memory addressed by R13. Each one follows the same
 * pattern. It adds cycle costs to the scheduler's Cycles counter and handles due events on entry,
 * then pushes R14, and also R4 when R4 is used. It calls helpers, passing arguments and taking
 * results in R0, and branches on those results to choose the number passed to
 * UpdateLuminousCaveState. On exit the saved return word is popped into R0 and compared with the
 * R14 value from entry. If they differ, the target goes either to IndirectJump or to JumpError.
 */
using LibRecomp;
using AGBModern;
using static LibRecomp.Recomp;
using static AGBModern.Scheduler;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Gets a value from sub_8013114 into a stack slot and acts on it. A value of 2 runs
            /// sub_8099690 and then passes 14, 5 runs sub_801A928 and then passes 17, and 1 passes
            /// 12, each to UpdateLuminousCaveState. Any other value changes nothing.
            /// </summary>
            public static void sub_802515C(RecompContext ctx) {
                // Bit 0 is cleared so the exit check ignores the mode bit of both R14 and the
                // popped word.
                var returnAddress = ctx.R14 & 0xFFFFFFFEu;
                // NextEvent is checked only here at entry. Cycles added later in this body are not
                // compared against it within this method.
                Cycles += CPUTiming.ROMFetch(1, 2, 3, 0, 0); if (Cycles >= NextEvent) HandleEvents(ctx);
                {var sp = ctx.R13 - 8u; Memory.Write32(sp, ctx.R4); Memory.Write32(sp + 4u, ctx.R14); Cycles -= CPUTiming.SequentialSaving(sp, 2); ctx.R13 = sp;}
                ctx.R13 -= 4u;
                ctx.R0 = 0u; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
                Memory.Write32(ctx.R13, ctx.R0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The return address has bit 0 set. The resume check after the call uses the same
                // address with that bit cleared.
                ctx.R14 = 0x08025169u;
                Funcs.sub_801A6E8(ctx);
                // While unwinding, execution continues here only if TryResumeAt accepts this
                // point. Otherwise the method returns at once, skipping the epilogue, so R13 is
                // not restored by this method.
                if (IsUnwinding && !TryResumeAt(0x08025168u)) return;
                Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                // R4 holds this base address across the calls that follow and is reused at 36 and
                // 50, which is why R4 was pushed on entry.
                ctx.R4 = 0x0203B2B0u;
                ctx.R0 = Loads.Word(ctx.R4, 4159567853u);
                {var lhs = ctx.R0; var sum = lhs + 0x84u; ctx.N = (int)sum < 0; ctx.Z = sum == 0u; ctx.C = sum < lhs; ctx.V = (int)((lhs ^ sum) & (0x84u ^ sum)) < 0; ctx.R0 = sum;}
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08025173u;
                Funcs.sub_8012FD8(ctx);
                if (IsUnwinding && !TryResumeAt(0x08025172u)) return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte of the helper's result. For example,
                // a result of 0x100 becomes 0, sets Z and takes the lookup path.
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0u;
                if (!ctx.Z) {
                    // A nonzero low byte skips the lookup, so the local slot stays 0.
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R4, 1181304425u);
                    {var lhs = ctx.R0; var sum = lhs + 0x84u; ctx.N = (int)sum < 0; ctx.Z = sum == 0u; ctx.C = sum < lhs; ctx.V = (int)((lhs ^ sum) & (0x84u ^ sum)) < 0; ctx.R0 = sum;}
                    // R1 points at the local slot, so sub_8013114 has somewhere to leave the value
                    // read back at 44.
                    ctx.R1 = ctx.R13;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08025183u;
                    Funcs.sub_8013114(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08025182u)) return;
                    Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R1 = Loads.Word(ctx.R13, 3489779713u);
                    // Z is set only when the value is 1. Every other value, including 0, is
                    // written at offset 48 of the structure whose address is the word at the base.
                    ctx.Z = ctx.R1 - 1u == 0u;
                    if (ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
                        ctx.R0 = Loads.Word(ctx.R4, 2550175744u);
                        Memory.Write32(ctx.R0 + 48u, ctx.R1);
                    }
                }
                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Reloads the slot. On the skipped path it still holds 0.
                ctx.R0 = Loads.Word(ctx.R13, 3490631694u);
                {var lhs = ctx.R0; var diff = lhs - 2u; ctx.Z = diff == 0u; ctx.C = lhs >= 2u; ctx.V = (int)((lhs ^ 2u) & (lhs ^ diff)) < 0;}
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 0u; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080251B7u;
                    Funcs.sub_8099690(ctx);
                    if (IsUnwinding && !TryResumeAt(0x080251B6u)) return;
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 14u; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080251BDu;
                    Funcs.UpdateLuminousCaveState(ctx);
                    if (IsUnwinding && !TryResumeAt(0x080251BCu)) return;
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {var lhs = ctx.R0; var diff = lhs - 2u; ctx.N = (int)diff < 0; ctx.Z = diff == 0u; ctx.V = (int)((lhs ^ 2u) & (lhs ^ diff)) < 0;}
                    // The test !Z && N == V is a signed greater-than. A value of 3 or more goes
                    // this way, while 0xFFFFFFFF counts as −1 and falls to the else branch.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {var lhs = ctx.R0; var diff = lhs - 5u; ctx.N = (int)diff < 0; ctx.Z = diff == 0u; ctx.C = lhs >= 5u; ctx.V = (int)((lhs ^ 5u) & (lhs ^ diff)) < 0;}
                        // Only exactly 5 leads to sub_801A928 and the value 17; 3, 4 and anything
                        // above 5 do nothing.
                        if (!ctx.Z) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x080251A9u;
                            Funcs.sub_801A928(ctx);
                            if (IsUnwinding && !TryResumeAt(0x080251A8u)) return;
                            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 17u; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x080251AFu;
                            Funcs.UpdateLuminousCaveState(ctx);
                            if (IsUnwinding && !TryResumeAt(0x080251AEu)) return;
                            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    } else {
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {var lhs = ctx.R0; var diff = lhs - 1u; ctx.N = (int)diff < 0; ctx.Z = diff == 0u; ctx.C = lhs >= 1u; ctx.V = (int)((lhs ^ 1u) & (lhs ^ diff)) < 0;}
                        // Only 1 passes 12. A value of 0, such as the untouched slot, ends with no
                        // call.
                        if (ctx.Z) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 12u; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x080251C5u;
                            Funcs.UpdateLuminousCaveState(ctx);
                            if (IsUnwinding && !TryResumeAt(0x080251C4u)) return;
                        } else {
                            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Drops the local slot, restores R4, then pops the return word into R0, so R0 on
                // exit holds that word and not a helper result.
                ctx.R13 = ctx.R13 + 4u; var t1 = ctx.R13;
                ctx.R4 = Memory.Read32(t1, 1191200512u);
                ctx.R13 = t1 + 4u; var t2 = ctx.R13;
                ctx.R0 = Memory.Read32(t2, 3036722432u);
                ctx.R13 = t2 + 4u;
                var t3 = ctx.R0;
                Cycles += CPUTiming.JumpCycles(t3, (t3 & 1u) != 0u);
                // The unsigned subtraction checks both bounds at once. A target of 0x08025160
                // gives 2, which is under 110, so JumpError is thrown. An address below 0x0802515E
                // wraps to a large number and goes to IndirectJump.
                if ((t3 & 0xFFFFFFFEu) != returnAddress) { if ((t3 & 0xFFFFFFFEu) - 0x0802515Eu < 110u) throw JumpError("sub_802515C", 0x080251CAu, t3); IndirectJump(ctx, t3); }
            }

            /// <summary>
            /// Calls sub_801B410. If the result is 2 or 3, it runs FreeItemDescriptionWindow and
            /// then passes 7 to UpdateLuminousCaveState. Only R14 is saved, and no local slot is
            /// used.
            /// </summary>
            public static void sub_80251CC(RecompContext ctx) {
                var returnAddress = ctx.R14 & 0xFFFFFFFEu;
                Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0); if (Cycles >= NextEvent) HandleEvents(ctx);
                {var sp = ctx.R13 - 4u; Memory.Write32(sp, ctx.R14); ctx.R13 = sp;}
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080251D3u;
                Funcs.sub_801B410(ctx);
                if (IsUnwinding && !TryResumeAt(0x080251D2u)) return;
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {var lhs = ctx.R0; var diff = lhs - 1u; ctx.N = (int)diff < 0; ctx.Z = diff == 0u; ctx.C = lhs >= 1u; ctx.V = (int)((lhs ^ 1u) & (lhs ^ diff)) < 0;}
                // The test !C || Z is an unsigned lower-or-same against 1. For example, R0 = 0
                // gives a difference of 0xFFFFFFFF with C clear, so the branch skips.
                if (!ctx.C || ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {var lhs = ctx.R0; var diff = lhs - 3u; ctx.N = (int)diff < 0; ctx.Z = diff == 0u; ctx.C = lhs >= 3u; ctx.V = (int)((lhs ^ 3u) & (lhs ^ diff)) < 0;}
                    // The test C && !Z is an unsigned higher-than against 3, so 4 and above skip.
                    // Only 2 and 3 reach the calls.
                    if (ctx.C && !ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080251DFu;
                        // The window is freed before the new value is passed on.
                        Funcs.FreeItemDescriptionWindow(ctx);
                        if (IsUnwinding && !TryResumeAt(0x080251DEu)) return;
                        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 7u; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080251E5u;
                        Funcs.UpdateLuminousCaveState(ctx);
                        if (IsUnwinding && !TryResumeAt(0x080251E4u)) return;
                    }
                }
                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                var t5 = ctx.R13;
                // The only pushed word is the return word, so one pop into R0 restores R13 to its
                // entry value.
                ctx.R0 = Memory.Read32(t5, 3036722432u);
                ctx.R13 = t5 + 4u;
                var t6 = ctx.R0;
                Cycles += CPUTiming.JumpCycles(t6, (t6 & 1u) != 0u);
                // The range starting at 0x080251CE with a length of 26 covers this method's own
                // addresses. A target inside it throws JumpError.
                if ((t6 & 0xFFFFFFFEu) != returnAddress) { if ((t6 & 0xFFFFFFFEu) - 0x080251CEu < 26u) throw JumpError("sub_80251CC", 0x080251E6u, t6); IndirectJump(ctx, t6); }
            }

            /// <summary>
            /// Same flow as sub_80251CC, calling sub_801B410 and acting on results 2 and 3, but it
            /// passes 12 to UpdateLuminousCaveState instead of 7.
            /// </summary>
            public static void sub_80251E8(RecompContext ctx) {
                var returnAddress = ctx.R14 & 0xFFFFFFFEu;
                Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0); if (Cycles >= NextEvent) HandleEvents(ctx);
                {var sp = ctx.R13 - 4u; Memory.Write32(sp, ctx.R14); ctx.R13 = sp;}
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080251EFu;
                Funcs.sub_801B410(ctx);
                if (IsUnwinding && !TryResumeAt(0x080251EEu)) return;
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {var lhs = ctx.R0; var diff = lhs - 1u; ctx.N = (int)diff < 0; ctx.Z = diff == 0u; ctx.C = lhs >= 1u; ctx.V = (int)((lhs ^ 1u) & (lhs ^ diff)) < 0;}
                // The result 0 or 1 skips everything, tested unsigned.
                if (!ctx.C || ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {var lhs = ctx.R0; var diff = lhs - 3u; ctx.N = (int)diff < 0; ctx.Z = diff == 0u; ctx.C = lhs >= 3u; ctx.V = (int)((lhs ^ 3u) & (lhs ^ diff)) < 0;}
                    // Results of 4 and above skip, so only 2 and 3 continue.
                    if (ctx.C && !ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080251FBu;
                        Funcs.FreeItemDescriptionWindow(ctx);
                        if (IsUnwinding && !TryResumeAt(0x080251FAu)) return;
                        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 12u; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08025201u;
                        Funcs.UpdateLuminousCaveState(ctx);
                        if (IsUnwinding && !TryResumeAt(0x08025200u)) return;
                    }
                }
                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                var t8 = ctx.R13;
                ctx.R0 = Memory.Read32(t8, 3037771024u);
                ctx.R13 = t8 + 4u;
                var t9 = ctx.R0;
                Cycles += CPUTiming.JumpCycles(t9, (t9 & 1u) != 0u);
                // A target within 26 bytes of 0x080251EA throws JumpError. Any other mismatch goes
                // to IndirectJump.
                if ((t9 & 0xFFFFFFFEu) != returnAddress) { if ((t9 & 0xFFFFFFFEu) - 0x080251EAu < 26u) throw JumpError("sub_80251E8", 0x08025202u, t9); IndirectJump(ctx, t9); }
            }

            /// <summary>
            /// If sub_8016080 returns exactly 3, it cleans the confirm-name menu, stores the low
            /// byte of IsPokemonRenamed's result, and passes 3 to UpdateLuminousCaveState. Any
            /// other result goes straight to the epilogue.
            /// </summary>
            public static void sub_8025204(RecompContext ctx) {
                var returnAddress = ctx.R14 & 0xFFFFFFFEu;
                Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0); if (Cycles >= NextEvent) HandleEvents(ctx);
                {var sp = ctx.R13 - 8u; Memory.Write32(sp, ctx.R4); Memory.Write32(sp + 4u, ctx.R14); Cycles -= CPUTiming.SequentialSaving(sp, 2); ctx.R13 = sp;}
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0802520Bu;
                Funcs.sub_8016080(ctx);
                if (IsUnwinding && !TryResumeAt(0x0802520Au)) return;
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {var lhs = ctx.R0; var diff = lhs - 3u; ctx.N = (int)diff < 0; ctx.Z = diff == 0u; ctx.C = lhs >= 3u; ctx.V = (int)((lhs ^ 3u) & (lhs ^ diff)) < 0;}
                // Only Z decides this branch, so any value other than 3 skips, whether signed or
                // unsigned.
                if (!ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08025213u;
                    Funcs.CleanConfirmNameMenu(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08025212u)) return;
                    Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
                    // R4 is loaded only after CleanConfirmNameMenu returns. It is then used across
                    // the IsPokemonRenamed call, which is why it was pushed on entry.
                    ctx.R4 = 0x0203B2B0u;
                    ctx.R0 = Loads.Word(ctx.R4, 4033409128u);
                    // The argument is the word at offset 12 of the structure whose address is
                    // stored at the base.
                    ctx.R0 = Loads.Word(ctx.R0 + 12u, 4211407620u);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0802521Du;
                    Funcs.IsPokemonRenamed(ctx);
                    if (IsUnwinding && !TryResumeAt(0x0802521Cu)) return;
                    Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                    // R1 is reloaded from the base after the call instead of being kept from
                    // before it.
                    ctx.R1 = Loads.Word(ctx.R4, 537075715u);
                    // Only the low 8 bits are stored. For example, a result of 0x101 writes 1 at
                    // offset 16.
                    Memory.Write8(ctx.R1 + 16u, (byte)ctx.R0);
                    // Passes 3 only after the byte store, so UpdateLuminousCaveState runs with
                    // that byte already written.
                    ctx.R0 = 3u; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08025227u;
                    Funcs.UpdateLuminousCaveState(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08025226u)) return;
                }
                Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                var t11 = ctx.R13;
                // R4 is restored first because it was pushed at the lower address. The return word
                // follows it.
                ctx.R4 = Memory.Read32(t11, 1191200512u);
                ctx.R13 = t11 + 4u; var t12 = ctx.R13;
                ctx.R0 = Memory.Read32(t12, 2997924528u);
                ctx.R13 = t12 + 4u;
                var t13 = ctx.R0;
                Cycles += CPUTiming.JumpCycles(t13, (t13 & 1u) != 0u);
                // A target within 42 bytes of 0x08025206 throws JumpError. Any other mismatch goes
                // to IndirectJump.
                if ((t13 & 0xFFFFFFFEu) != returnAddress) { if ((t13 & 0xFFFFFFFEu) - 0x08025206u < 42u) throw JumpError("sub_8025204", 0x0802522Au, t13); IndirectJump(ctx, t13); }
            }

            /// <summary>
            /// Reserves a word and passes its address to sub_80144A4. If that returns 0, it passes
            /// the word at offset 36 of the base structure to UpdateLuminousCaveState. A nonzero
            /// result leads to no call.
            /// </summary>
            public static void LuminousCave_AdvancetoFallbackState(RecompContext ctx) {
                var returnAddress = ctx.R14 & 0xFFFFFFFEu;
                Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0); if (Cycles >= NextEvent) HandleEvents(ctx);
                {var sp = ctx.R13 - 4u; Memory.Write32(sp, ctx.R14); ctx.R13 = sp;}
                ctx.R13 -= 4u;
                // R0 receives the address of the reserved slot, so sub_80144A4 gets a pointer into
                // this frame as its argument.
                ctx.R0 = ctx.R13;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0802523Bu;
                Funcs.sub_80144A4(ctx);
                if (IsUnwinding && !TryResumeAt(0x0802523Au)) return;
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {var lhs = ctx.R0; var diff = lhs - 0u; ctx.N = (int)diff < 0; ctx.Z = diff == 0u; ctx.C = lhs >= 0u; ctx.V = (int)((lhs ^ 0u) & (lhs ^ diff)) < 0;}
                if (!ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
                    ctx.R0 = 0x0203B2B0u;
                    ctx.R0 = Loads.Word(ctx.R0, 4160747519u);
                    // The value passed on is read at call time from offset 36 of the structure
                    // whose address is stored at the base. It is not a fixed number like the other
                    // callers use.
                    ctx.R0 = Loads.Word(ctx.R0 + 36u, 4208130770u);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08025249u;
                    Funcs.UpdateLuminousCaveState(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08025248u)) return;
                }
                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Releases the reserved slot before popping, so the pop reads the R14 saved on
                // entry.
                ctx.R13 = ctx.R13 + 4u; var t15 = ctx.R13;
                ctx.R0 = Memory.Read32(t15, 0u);
                ctx.R13 = t15 + 4u;
                var t16 = ctx.R0;
                Cycles += CPUTiming.JumpCycles(t16, (t16 & 1u) != 0u);
                // A target within 34 bytes of 0x08025232 throws JumpError. Other mismatches go to
                // IndirectJump.
                if ((t16 & 0xFFFFFFFEu) != returnAddress) { if ((t16 & 0xFFFFFFFEu) - 0x08025232u < 34u) throw JumpError("LuminousCave_AdvancetoFallbackState", 0x0802524Cu, t16); IndirectJump(ctx, t16); }
            }
        }
    }
}
