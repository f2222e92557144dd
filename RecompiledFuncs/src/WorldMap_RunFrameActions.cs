/*
 * Emulates two guest routines on a shared RecompContext register file. Every instruction fetch,
 * load and jump is charged to Scheduler.Cycles, and pending events are serviced whenever the count
 * reaches Scheduler.NextEvent. WorldMap_RunFrameActions saves R4–R6 and the return address on the
 * guest stack, then makes a fixed chain of calls with arguments in R0–R3; FadeScreen, defined
 * alongside it, is one of them. FadeScreen advances a counter word in the structure whose address
 * is loaded from 33796328. While that counter is not above 30, it rewrites two runs of palette
 * entries and returns 1 in R0; otherwise it returns 0. Both routines end by popping the saved
 * registers and returning, or by redirecting through Recomp.IndirectJump when the popped address
 * differs from the R14 received on entry.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Makes one fixed pass of calls with no branches except the unwind exits. On return, R4–R6
        /// are restored and R0 holds the popped return address, not a result.
        /// </summary>
        public static void WorldMap_RunFrameActions(RecompContext ctx) {
            // The caller's return address with bit 0 cleared, kept so the epilogue can tell a
            // plain return from a redirected one.
            uint r14 = ctx.R14 & ~1u;
            // Charges the prologue fetches before anything else, so pending events run before any
            // register or memory is touched.
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(5, 4, 4, 4, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            Recomp.HandleEvents(ctx);
            uint r13_1 = ctx.R13;
            // Builds a 16-byte frame below the incoming R13, with R4 at the lowest address and R14
            // at the highest; the epilogue pops in the same order.
            uint r13_2 = r13_1 - 16u;
            Memory.Write32(r13_2, ctx.R4);
            Memory.Write32(r13_2 + 4u, ctx.R5);
            Memory.Write32(r13_2 + 8u, ctx.R6);
            Memory.Write32(r13_2 + 12u, ctx.R14);
            // Credits back the cycles saved because the four stores hit consecutive words.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_2, 4);
            ctx.R13 = r13_1 - 16u;
            // R6 survives the calls below as a callee-saved register, but the word read through it
            // is fetched again after SetBG2RegOffsets, because R1 is scratch across calls.
            ctx.R6 = 33796328u;
            ctx.R1 = Word(ctx.R6, 419961096u);
            ctx.R4 = 21208u;
            ctx.R0 = ctx.R1 + ctx.R4;
            ctx.R2 = 0u;
            // Sign-extends the halfword at base+21208 into R0; for example, a stored 0xFFF0 gives
            // R0 = 0xFFFFFFF0 (-16). R1 gets the next halfword, at base+21210.
            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R2, 424221001u);
            ctx.R5 = 21210u;
            uint r0_8 = ctx.R1;
            uint r1_15 = ctx.R5;
            uint r1_16 = r0_8 + r1_15;
            // Carry is set when the unsigned sum wraps, for example 0xFFFFFFF0 + 0x20 gives 0x10
            // with C set.
            ctx.C = r1_16 < r0_8;
            // Overflow is set only when the result's sign differs from both operands' signs, the
            // signed-add rule.
            ctx.V = ((int)(r0_8 ^ r1_16) & (int)(r1_15 ^ r1_16)) < 0;
            ctx.R1 = r1_16;
            uint r2_3 = 0u;
            // The zeroing move also sets the flags: N clear and Z set.
            ctx.N = (int)r2_3 < 0;
            ctx.Z = r2_3 == 0u;
            ctx.R2 = r2_3;
            ctx.R1 = SignedHalfword(ctx.R1 + ctx.R2, 4187224467u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the resume address with bit 0 set; the unwind check after the call passes
            // the even address one below it.
            ctx.R14 = 134285691u;
            Funcs.SetBG2RegOffsets(ctx);
            // During an unwind, if this call site cannot be resumed, the routine returns at once.
            // This leaves the 16-byte frame on the guest stack and skips every later call.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134285690u)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 4, 0, 3);
            // Repeats the same two halfword offsets for SetBG3RegOffsets, except that R4 now keeps
            // base+21208 rather than the bare offset.
            ctx.R1 = Word(ctx.R6, 570434048u);
            ctx.R4 = ctx.R1 + ctx.R4;
            ctx.R2 = 0u;
            ctx.R0 = SignedHalfword(ctx.R4 + ctx.R2, 570434048u);
            uint r0_18 = ctx.R1;
            uint r1_21 = ctx.R5;
            uint r1_22 = r0_18 + r1_21;
            ctx.C = r1_22 < r0_18;
            ctx.V = ((int)(r0_18 ^ r1_22) & (int)(r1_21 ^ r1_22)) < 0;
            ctx.R1 = r1_22;
            uint r2_8 = 0u;
            ctx.N = (int)r2_8 < 0;
            ctx.Z = r2_8 == 0u;
            ctx.R2 = r2_8;
            ctx.R1 = SignedHalfword(ctx.R1 + ctx.R2, 4187027856u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134285709u;
            Funcs.SetBG3RegOffsets(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134285708u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // AnimateSprites receives 1 in R0.
            uint r0_26 = 1u;
            ctx.N = (int)r0_26 < 0;
            ctx.Z = r0_26 == 0u;
            ctx.R0 = r0_26;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134285715u;
            Funcs.AnimateSprites(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134285714u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134285719u;
            // R0 as left by FadeScreen is never read, because CopyWindowBgBuffer's arguments
            // overwrite it.
            Funcs.FadeScreen(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134285718u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // CopyWindowBgBuffer receives 0 in both R0 and R1.
            ctx.R0 = 0u;
            uint r1_49 = 0u;
            ctx.N = (int)r1_49 < 0;
            ctx.Z = r1_49 == 0u;
            ctx.R1 = r1_49;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134285727u;
            Funcs.CopyWindowBgBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134285726u)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
            ctx.R0 = 33797228u;
            ctx.R0 = Word(ctx.R0, 4160026612u);
            // Zero-extends the byte at offset 10 of the structure whose address is the word at
            // 33797228, and passes it to nullsub_8 in R0.
            ctx.R0 = Memory.Read8(ctx.R0 + 10u, 4278124286u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134285737u;
            Funcs.nullsub_8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134285736u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134285741u;
            Funcs.sub_8005180(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134285740u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134285745u;
            Funcs.ToggleWindowBgBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134285744u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
            ctx.R0 = 33797244u;
            // IncrementPlayTime receives the word at 33797244 in R0.
            ctx.R0 = Word(ctx.R0, 4211014398u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134285753u;
            Funcs.IncrementPlayTime(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134285752u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134285757u;
            Funcs.WaitForNextFrameAndAdvanceRNG(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134285756u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134285761u;
            Funcs.LoadBufferedInputs(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134285760u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134285765u;
            Funcs.CopySpritesToOam(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134285764u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134285769u;
            Funcs.sub_8005304(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134285768u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134285773u;
            Funcs.TransferBGPaletteBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134285772u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134285777u;
            Funcs.xxx_call_update_bg_vram(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134285776u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134285781u;
            Funcs.nullsub_24(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134285780u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134285785u;
            Funcs.DoScheduledMemCopies(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134285784u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134285789u;
            Funcs.xxx_call_update_bg_sound_input(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134285788u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134285793u;
            Funcs.UpdateSoundEffectCounters(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134285792u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // ResetSprites receives 0 in R0.
            uint r0_120 = 0u;
            ctx.N = (int)r0_120 < 0;
            ctx.Z = r0_120 == 0u;
            ctx.R0 = r0_120;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134285799u;
            Funcs.ResetSprites(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134285798u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint r13_8 = ctx.R13;
            uint r13_9 = r13_8;
            // Pops R4–R6 from the current R13. This works only if every callee left R13 where the
            // prologue put it.
            ctx.R4 = Memory.Read32(r13_9, 1191200512u);
            ctx.R5 = Memory.Read32(r13_9 + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(r13_9 + 8u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_9, 3);
            ctx.R13 = r13_8 + 12u;
            uint r13_11 = ctx.R13;
            uint r13_12 = r13_11;
            // The saved return address is popped into R0, so R0 carries no result back to the
            // caller.
            ctx.R0 = Memory.Read32(r13_12, 2968039656u);
            ctx.R13 = r13_11 + 4u;
            uint pc_2 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(pc_2, (pc_2 & 1) != 0);
            // A popped address that equals the entry R14, ignoring bit 0, is an ordinary return
            // and falls through.
            if ((pc_2 & ~1u) != r14) {
                // The unsigned subtraction covers both bounds with one compare: 134285670 gives 4
                // < 158 and throws, while any address below 134285666 wraps to a huge value and
                // goes to IndirectJump.
                if ((pc_2 & ~1u) - 134285666u < 158u)
                    throw Recomp.JumpError("WorldMap_RunFrameActions", 134285802u, pc_2);
                Recomp.IndirectJump(ctx, pc_2);
            }
        }

        /// <summary>
        /// Returns 1 in R0 when it advanced the counter and rewrote the palette entries, and 0 when
        /// the counter was already above 30. R4–R6 are restored on return.
        /// </summary>
        public static void FadeScreen(RecompContext ctx) {
            uint r14 = ctx.R14 & ~1u;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 3, 3, 2, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            Recomp.HandleEvents(ctx);
            uint r13_46 = ctx.R13;
            uint r13_47 = r13_46 - 16u;
            Memory.Write32(r13_47, ctx.R4);
            Memory.Write32(r13_47 + 4u, ctx.R5);
            Memory.Write32(r13_47 + 8u, ctx.R6);
            Memory.Write32(r13_47 + 12u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_47, 4);
            ctx.R13 = r13_46 - 16u;
            // R3 is the result, 0 by default; only the update path sets it to 1.
            ctx.R3 = 0u;
            ctx.R6 = 33796328u;
            ctx.R0 = Word(ctx.R6, 411113601u);
            ctx.R2 = 21200u;
            ctx.R1 = ctx.R0 + ctx.R2;
            // R1 keeps the counter's address (base+21200) for the stores below, and R2 gets its
            // current value.
            ctx.R2 = Word(ctx.R1, 3694189616u);
            uint r2_7 = ctx.R2;
            uint r3_7 = 30u;
            uint r3_8 = r2_7 - r3_7;
            ctx.N = (int)r3_8 < 0;
            ctx.Z = r3_8 == 0u;
            ctx.V = ((int)(r2_7 ^ r3_7) & (int)(r2_7 ^ r3_8)) < 0;
            // Taken when the counter is greater than 30 as a signed value (Z clear and N equal to
            // V). For example, 31 skips straight to the epilogue with result 0, while -1 or 30
            // runs the update.
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 1, 1);
                ctx.R3 = 136u;
                // 136 << 5 = 4352. The word at base+4352 is itself an address, and R5 becomes the
                // word 4 bytes past it. The second loop does the same through base+4356.
                ctx.R3 = ctx.R3 << 5;
                ctx.R0 = ctx.R0 + ctx.R3;
                ctx.R0 = Word(ctx.R0, 475012176u);
                ctx.R5 = Word(ctx.R0 + 4u, 1611161608u);
                ctx.R0 = ctx.R2 + 1u;
                // Stores counter+1 before the palette loops, so their re-reads of base+21200 see
                // the new value.
                Memory.Write32(ctx.R1, ctx.R0);
                uint r2_16 = ctx.R0;
                uint r3_13 = 30u;
                uint r3_14 = r2_16 - r3_13;
                ctx.N = (int)r3_14 < 0;
                ctx.Z = r3_14 == 0u;
                ctx.V = ((int)(r2_16 ^ r3_13) & (int)(r2_16 ^ r3_14)) < 0;
                // Clamps the stored value to 31. For example, an old value of 30 becomes 31, and
                // the next call then takes the early exit.
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R0 = 31u;
                    Memory.Write32(ctx.R1, ctx.R0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R4 = 0u;
                // The first loop calls SetBGPaletteBufferColorRGB with R0 = index 0..223, R1 = R5,
                // which steps 4 bytes each pass, R2 = the counter, and R3 = 0. R0–R3 are rebuilt
                // every pass because the call does not preserve them.
                do {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 2, 1, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                    ctx.R0 = Word(ctx.R6, 406853696u);
                    ctx.R1 = 21200u;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    // The counter is re-read from memory each pass rather than taken from a
                    // register, because R2 is scratch across the call.
                    ctx.R2 = Word(ctx.R0, 472456233u);
                    ctx.R0 = ctx.R4;
                    uint r0_36 = ctx.R5;
                    uint r1_13 = 0u;
                    uint r1_14 = r0_36 + r1_13;
                    ctx.C = r1_14 < r0_36;
                    ctx.V = ((int)(r0_36 ^ r1_14) & (int)(r1_13 ^ r1_14)) < 0;
                    ctx.R1 = r1_14;
                    uint r3_18 = 0u;
                    ctx.N = (int)r3_18 < 0;
                    ctx.Z = r3_18 == 0u;
                    ctx.R3 = r3_18;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134285885u;
                    Funcs.SetBGPaletteBufferColorRGB(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134285884u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R5 = ctx.R5 + 4u;
                    ctx.R4 = ctx.R4 + 1u;
                    uint r0_45 = ctx.R4;
                    uint r1_19 = 223u;
                    uint r1_20 = r0_45 - r1_19;
                    ctx.N = (int)r1_20 < 0;
                    ctx.Z = r1_20 == 0u;
                    ctx.V = ((int)(r0_45 ^ r1_19) & (int)(r0_45 ^ r1_20)) < 0;
                    // Exits when R4 exceeds 223 (signed), so the last index sent is 223, after 224
                    // calls.
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } while (true);
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(2, 2, 2, 3, 2);
                ctx.R0 = 33796328u;
                ctx.R0 = Word(ctx.R0, 411048064u);
                ctx.R2 = 4356u;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = Word(ctx.R0, 603988992u);
                // The second run starts from the word 4 bytes past the address held at base+4356,
                // with R4 restarting at 0.
                ctx.R5 = Word(ctx.R0 + 4u, 595600256u);
                ctx.R4 = 0u;
                do {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(8, 2, 2, 2, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                    ctx.R3 = 128u;
                    // 128 << 1 = 256, so this loop passes indices 256..495 in R0.
                    ctx.R3 = ctx.R3 << 1;
                    ctx.R0 = ctx.R4 + ctx.R3;
                    ctx.R1 = 33796328u;
                    ctx.R1 = Word(ctx.R1, 411637897u);
                    ctx.R2 = 21200u;
                    ctx.R1 = ctx.R1 + ctx.R2;
                    ctx.R2 = Word(ctx.R1, 587211520u);
                    uint r0_70 = ctx.R5;
                    uint r1_29 = 0u;
                    uint r1_30 = r0_70 + r1_29;
                    ctx.C = r1_30 < r0_70;
                    ctx.V = ((int)(r0_70 ^ r1_30) & (int)(r1_29 ^ r1_30)) < 0;
                    ctx.R1 = r1_30;
                    uint r3_31 = 0u;
                    ctx.N = (int)r3_31 < 0;
                    ctx.Z = r3_31 == 0u;
                    ctx.R3 = r3_31;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134285931u;
                    Funcs.SetBGPaletteBufferColorRGB(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134285930u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R5 = ctx.R5 + 4u;
                    ctx.R4 = ctx.R4 + 1u;
                    uint r0_81 = ctx.R4;
                    uint r1_34 = 239u;
                    uint r1_35 = r0_81 - r1_34;
                    ctx.N = (int)r1_35 < 0;
                    ctx.Z = r1_35 == 0u;
                    ctx.V = ((int)(r0_81 ^ r1_34) & (int)(r0_81 ^ r1_35)) < 0;
                    // Exits once R4 exceeds 239, after 240 calls.
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } while (true);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // Marks the update path so the epilogue returns 1.
                ctx.R3 = 1u;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            uint r3_39 = ctx.R3;
            uint r1_38 = 0u;
            // Copies R3 into R0 with flags as an add of zero: Z is set for result 0, and C and V
            // are always clear.
            uint r0_92 = r3_39 + r1_38;
            ctx.N = (int)r0_92 < 0;
            ctx.Z = r0_92 == 0u;
            ctx.C = r0_92 < r3_39;
            ctx.V = ((int)(r3_39 ^ r0_92) & (int)(r1_38 ^ r0_92)) < 0;
            ctx.R0 = r0_92;
            uint r13_93 = ctx.R13;
            uint r13_94 = r13_93;
            ctx.R4 = Memory.Read32(r13_94, 1191724808u);
            ctx.R5 = Memory.Read32(r13_94 + 4u, 1191724808u);
            ctx.R6 = Memory.Read32(r13_94 + 8u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_94, 3);
            ctx.R13 = r13_93 + 12u;
            uint r13_96 = ctx.R13;
            uint r13_97 = r13_96;
            // The return address is popped into R1, leaving the 0-or-1 result in R0 for the
            // caller.
            ctx.R1 = Memory.Read32(r13_97, 2968039656u);
            ctx.R13 = r13_96 + 4u;
            uint pc_2 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(pc_2, (pc_2 & 1) != 0);
            if ((pc_2 & ~1u) != r14) {
                // Same window test as in WorldMap_RunFrameActions: addresses from 134285826 up to
                // 134 bytes past it throw JumpError, and anything else other than the entry R14 is
                // dispatched through IndirectJump.
                if ((pc_2 & ~1u) - 134285826u < 134u)
                    throw Recomp.JumpError("FadeScreen", 134285946u, pc_2);
                Recomp.IndirectJump(ctx, pc_2);
            }
        }
    }
}
