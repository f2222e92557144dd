/*
 * Three routines that operate on a RecompContext register file and the Memory and Scheduler
 * globals, adding CPUTiming costs to Scheduler.Cycles as they go. GetLvlUpEntry keeps a one-entry
 * cache keyed by the halfword at 0x020384E8. On a miss it formats a name with sprintf into a
 * 12-byte stack buffer, opens that file, decompresses it into the table at 0x020384F0 and closes
 * it; it then copies one 12-byte record out. GetMovesLearnedAtLevel walks the byte stream returned
 * by GetLevelUpMoves, uses DecompressMoveID to decode each variable-length value, and collects up
 * to 16 matches into a caller array. Each method saves registers on the stack held in R13 and
 * returns by popping the saved R14 and checking it against the link value captured on entry.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Inputs: R0 points to a destination for a 12-byte record, R1 holds a key of which only
        /// the low 16 bits count (sign-extended), and R2 is a record index. Indexes 0 and 1 both
        /// select the first record.
        /// </summary>
        public static void GetLvlUpEntry(RecompContext ctx) {
            // The return target is captured before R14 is overwritten by the nested calls. The
            // epilogue compares the popped address against it to decide whether a plain return is
            // enough.
            uint targetLinkRegister = ctx.R14 & ~1u;
            // Entry cost is charged first, so pending scheduler events run before any register or
            // memory state changes.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 3, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Pushes R4, R5, R6 and R14 as four ascending words. The epilogue pops R4-R6 from the
            // same layout and reads the saved R14 last as the return address.
            ctx.R13 -= 16;
            Memory.Write32(ctx.R13, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            Memory.Write32(ctx.R13 + 8, ctx.R6);
            Memory.Write32(ctx.R13 + 12, ctx.R14);
            // Takes off Scheduler.Cycles the amount CPUTiming.SequentialSaving returns for the
            // four consecutive stores at the new stack pointer.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
            // Reserves 12 bytes of stack as the buffer that sprintf writes the file name into; it
            // is released just before the register pop.
            ctx.R13 -= 12;
            // R6 and R5 hold the destination and the index across the calls below, because R0-R3
            // are reassigned for each call.
            ctx.R6 = ctx.R0;
            ctx.R5 = ctx.R2;
            // Shifting left and then arithmetic-shifting right by 16 sign-extends the low
            // halfword. For example, 0x0001FFFF becomes 0xFFFF0000 and then 0xFFFFFFFF (-1).
            ctx.R1 = ctx.R1 << 16; ctx.R2 = (uint)((int)ctx.R1 >> 16);
            ctx.R1 = 0x020384E8;
            ctx.R3 = 0x0;
            // The signed halfword at 0x020384E8 is the key last stored before the table at
            // 0x020384F0 was filled. Comparing it with the new key decides whether the file must
            // be loaded again.
            ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 3490828305u);
            // Only Z is tested next; the other flags mirror a compare of R0 with R2.
            ctx.Z = ctx.R0 == ctx.R2; ctx.C = ctx.R0 >= ctx.R2; ctx.N = (int)(ctx.R0 - ctx.R2) < 0; ctx.V = (int)((ctx.R0 ^ ctx.R2) & (ctx.R0 ^ (ctx.R0 - ctx.R2))) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 1, 1, 0);
                // The new key is recorded before loading, so a later call with the same key skips
                // the reload.
                Memory.Write16(ctx.R1, (ushort)ctx.R2);
                // sprintf receives R0 as the stack buffer, R1 as the format at 0x0810768C, and R2,
                // which still holds the sign-extended key.
                ctx.R1 = 0x0810768C;
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 carries the return address handed to the callee. If the context is left
                // unwinding and TryResumeAt cannot resume here, this method returns at once
                // without running its epilogue.
                ctx.R14 = 0x080E0031; Funcs.sprintf(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080E0030)) {
            return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                // Opens the formatted name in the buffer (R0) with 0x08300500 in R1. The returned
                // pointer is moved to R4 so it survives for DecompressATFile and CloseFile.
                ctx.R1 = 0x08300500;
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080E0039; Funcs.OpenFileAndGetFileDataPtr(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080E0038)) {
            return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                ctx.R4 = ctx.R0;
                // DecompressATFile receives R0 as the table at 0x020384F0, R1 as 0, and R2 as the
                // file data pointer.
                ctx.R0 = 0x020384F0;
                ctx.R1 = 0x0;
                // Adding zero copies R4 while setting the flags the way a flag-setting move would.
                // C and V always come out clear, because adding zero can neither carry nor
                // overflow.
                uint R0_23; uint R1_9; { R0_23 = ctx.R4;
                R1_9 = 0x0; uint R0_24 = R0_23 + R1_9; uint __word11 = R0_24; ctx.N = (int)__word11 < 0; ctx.Z = __word11 == 0; ctx.C = __word11 < R0_23; ctx.V = (int)((R0_23 ^ __word11) & (R1_9 ^ __word11)) < 0; R0_23 = __word11; }
                ctx.R2 = R0_23;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080E0045; Funcs.DecompressATFile(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080E0044)) {
            return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The same flag-setting copy of R4 supplies CloseFile's argument.
                uint R0_25; uint R1_10; { R0_25 = ctx.R4;
                R1_10 = 0x0; uint R0_26 = R0_25 + R1_10; uint __word12 = R0_26; ctx.N = (int)__word12 < 0; ctx.Z = __word12 == 0; ctx.C = __word12 < R0_25; ctx.V = (int)((R0_25 ^ __word12) & (R1_10 ^ __word12)) < 0; R0_25 = __word12; }
                ctx.R0 = R0_25;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080E004B; Funcs.CloseFile(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080E004A)) {
            return; }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // The index becomes 0-based and is clamped. V is always clear after subtracting zero,
            // so N == V means R5 >= 0. Index 0 gives -1, which is replaced by 0.
            ctx.R5 = ctx.R5 - 1;
            ctx.N = (int)(ctx.R5 - 0) < 0; ctx.V = (int)((ctx.R5 ^ 0) & (ctx.R5 ^ (ctx.R5 - 0))) < 0;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R5 = 0x0;
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 1, 3, 2, 3);
            ctx.R0 = 0x020384F0;
            // The record offset, index*12, is built from shifts and an add: (R5<<1)+R5 = 3*R5,
            // then <<2. For index 3 (R5 = 2) the offset is 24, giving address 0x02038508.
            ctx.R1 = ctx.R5 << 1;
            ctx.R1 = ctx.R1 + ctx.R5;
            ctx.R1 = ctx.R1 << 2;
            ctx.R2 = ctx.R6;
            // A flag-setting add of the offset and the table base; nothing afterwards reads these
            // flags.
            uint R1_12; uint R0_27; { R1_12 = ctx.R1;
            R0_27 = ctx.R0; uint R1_13 = R1_12 + R0_27; uint __word13 = R1_13; ctx.N = (int)__word13 < 0; ctx.Z = __word13 == 0; ctx.C = __word13 < R1_12; ctx.V = (int)((R1_12 ^ __word13) & (R0_27 ^ __word13)) < 0; R1_12 = __word13; }
            ctx.R1 = R1_12;
            uint R1_11; R1_11 = ctx.R1;
            uint ea_359 = R1_11;
            // Copies three words (12 bytes) from the table record to the caller's destination. R1
            // and R2 end up past the copied bytes, as post-incremented pointers would.
            ctx.R0 = Memory.Read32(ea_359, 2953031683u);
            ctx.R3 = Memory.Read32(ea_359 + 4, 2953031683u);
            ctx.R4 = Memory.Read32(ea_359 + 8, 2953031683u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ea_359, 3);
            ctx.R1 = R1_11 + 12;
            uint R2_11; R2_11 = ctx.R2;
            uint ea_360 = R2_11;
            Memory.Write32(ea_360, ctx.R0);
            Memory.Write32(ea_360 + 4, ctx.R3);
            Memory.Write32(ea_360 + 8, ctx.R4);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ea_360, 3);
            ctx.R2 = R2_11 + 12;
            // Releases the 12-byte name buffer so R13 points at the saved R4 again.
            ctx.R13 += 12;
            uint R13_38; R13_38 = ctx.R13;
            uint ea_361 = R13_38;
            ctx.R4 = Memory.Read32(ea_361, 1191200512u);
            ctx.R5 = Memory.Read32(ea_361 + 4, 1191200512u);
            ctx.R6 = Memory.Read32(ea_361 + 8, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ea_361, 3);
            ctx.R13 = R13_38 + 12;
            uint R13_39; R13_39 = ctx.R13;
            uint ea_362 = R13_39;
            // The saved R14 is popped into R0 and becomes the jump target.
            ctx.R0 = Memory.Read32(ea_362, 0x0);
            ctx.R13 = R13_39 + 4;
            uint jt_362 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jt_362, (jt_362 & 1u) != 0);
            // A return to the captured link address needs nothing more. Otherwise, a target inside
            // the 106 bytes starting at 0x080E0012 raises Recomp.JumpError, and any other target
            // goes through Recomp.IndirectJump.
            if ((jt_362 & ~1u) != targetLinkRegister) {
                if ((jt_362 & ~1u) - 0x080E0012 < 106u) { throw Recomp.JumpError("GetLvlUpEntry", 0x080E0068, jt_362); }
                Recomp.IndirectJump(ctx, jt_362);
            }
        }
        /// <summary>
        /// Decodes one value of one or two bytes at R0 into the halfword at R1 and returns in R0
        /// the address just past the bytes consumed. If bit 7 of the first byte is clear, the value
        /// is that byte; if set, it is ((first &amp; 0x7F) &lt;&lt; 7) | (second &amp; 0x7F).
        /// Example: 0x81 0x05 gives 0x85 with R0 = source + 2; 0x23 alone gives 0x23 with R0 =
        /// source + 1. Results never exceed 0x3FFF.
        /// </summary>
        public static void DecompressMoveID(RecompContext ctx) {
            uint targetLinkRegister = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Only R4 and R14 are saved; R4 then holds the destination pointer.
            ctx.R13 -= 8;
            Memory.Write32(ctx.R13, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
            ctx.R2 = ctx.R0;
            ctx.R4 = ctx.R1;
            ctx.R1 = Memory.Read8(ctx.R2, 545267840u);
            ctx.R2 = ctx.R2 + 1;
            // Bit 7 of the first byte selects the one-byte or the two-byte form.
            ctx.R0 = 0x80;
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Found_0x080D9126;
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Two-byte form: the first byte, still in R1, supplies the high 7 bits and the
                // next byte supplies the low 7 bits.
                ctx.R3 = Memory.Read8(ctx.R2, 3758219265u);
                ctx.R2 = ctx.R2 + 1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Found_0x080D9128;
            }
        Found_0x080D9126:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // One-byte form: the byte becomes the low part and the high part is forced to zero.
            ctx.R3 = ctx.R1;
            ctx.R1 = 0x0;
        Found_0x080D9128:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 1, 1);
            // Masking both parts to 7 bits drops bit 7 before they are joined.
            ctx.R0 = 0x7F;
            ctx.R3 = ctx.R3 & ctx.R0;
            ctx.R1 = ctx.R1 & ctx.R0;
            ctx.R0 = ctx.R1 << 7;
            ctx.R0 = ctx.R0 | ctx.R3;
            Memory.Write16(ctx.R4, (ushort)ctx.R0);
            { ulong _sum = (ulong)(uint)ctx.R2 + (ulong)(uint)0u;
            ulong __sr = _sum; ctx.N = (int)__sr < 0; ctx.Z = __sr == 0; ctx.C = _sum > 0xFFFFFFFFul;
            ctx.V = (((ctx.R2 ^ (uint)__sr) & (0u ^ (uint)__sr)) & 0x80000000u) != 0; ctx.R0 = (uint)__sr; }
            uint R13_1; R13_1 = ctx.R13;
            uint ea_363 = R13_1;
            ctx.R4 = Memory.Read32(ea_363, 1191724808u);
            ctx.R13 = R13_1 + 4;
            uint R13_2; R13_2 = ctx.R13;
            uint ea_364 = R13_2;
            // The return address is popped into R1 because R0 already holds the result.
            ctx.R1 = Memory.Read32(ea_364, 3052451312u);
            ctx.R13 = R13_2 + 4;
            uint jt_364 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jt_364, (jt_364 & 1u) != 0);
            if ((jt_364 & ~1u) != targetLinkRegister) {
                // The guarded span for this routine is the 46 bytes starting at 0x080E007E.
                if ((jt_364 & ~1u) - 0x080E007E < 46u) { throw Recomp.JumpError("DecompressMoveID", 0x080E00AA, jt_364); }
                Recomp.IndirectJump(ctx, jt_364);
            }
        }
        /// <summary>
        /// Inputs: R0 points to an output array of halfwords, R1 holds a key (low 16 bits,
        /// sign-extended), R2 is a level, and R3 is a value checked against per-value thresholds.
        /// Returns in R0 the count of halfwords written, at most 16. Keys 0, 0x1A4 and 0x1A5 return
        /// 0 without reading any data.
        /// </summary>
        public static void GetMovesLearnedAtLevel(RecompContext ctx) {
            uint targetLinkRegister = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(11, 3, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Saves R4-R7 and R14, then saves R8-R10 by way of R5-R7, since the loop uses them: R8
            // for the level, and R9 and R10 for fixed values. The exit restores them in reverse.
            ctx.R13 -= 20;
            Memory.Write32(ctx.R13, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            Memory.Write32(ctx.R13 + 8, ctx.R6);
            Memory.Write32(ctx.R13 + 12, ctx.R7);
            Memory.Write32(ctx.R13 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            ctx.R13 -= 12;
            Memory.Write32(ctx.R13, ctx.R5);
            Memory.Write32(ctx.R13 + 4, ctx.R6);
            Memory.Write32(ctx.R13 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            // This 4-byte slot at R13 receives each halfword decoded by DecompressMoveID.
            ctx.R13 -= 4;
            // R6 is the output cursor, R8 the level, and R5 the value tested against the
            // thresholds.
            ctx.R6 = ctx.R0;
            ctx.R8 = ctx.R2;
            ctx.R5 = ctx.R3;
            ctx.R1 = ctx.R1 << 16; ctx.R1 = (uint)((int)ctx.R1 >> 16);
            ctx.R2 = ctx.R1;
            // R7 counts stored halfwords.
            ctx.R7 = 0x0;
            // The key is checked against 0x1A5 directly, then against 0, then against 0xD2 << 1 =
            // 0x1A4. Any match returns 0.
            ctx.R0 = 0x1A5;
            ctx.Z = ctx.R1 == ctx.R0; ctx.C = ctx.R1 >= ctx.R0; ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ (ctx.R1 - ctx.R0))) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Found_0x080D9182;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R1 == 0; ctx.C = ctx.R1 >= 0; ctx.V = (int)((ctx.R1 ^ 0) & (ctx.R1 ^ (ctx.R1 - 0))) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto Found_0x080D9182;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 0xD2;
                    ctx.R0 = ctx.R0 << 1;
                    ctx.Z = ctx.R1 == ctx.R0; ctx.C = ctx.R1 >= ctx.R0; ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ (ctx.R1 - ctx.R0))) < 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto Found_0x080D9184;
                    } else {
                        goto Found_0x080D9182;
                    }
                }
            }
        Found_0x080D9182:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 0x0;
            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Found_0x080D91E2;
        Found_0x080D9184:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            { ulong _sum = (ulong)ctx.R2 + (ulong)(uint)0u;
            ulong __sr = _sum; ctx.N = (int)__sr < 0; ctx.Z = __sr == 0; ctx.C = _sum > 0xFFFFFFFFul;
            ctx.V = (((ctx.R2 ^ (uint)__sr) & (0u ^ (uint)__sr)) & 0x80000000u) != 0; ctx.R0 = (uint)__sr; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080E00E7; Funcs.GetLevelUpMoves(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080E00E6)) {
            return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(9, 0, 0, 0, 0);
            ctx.R1 = ctx.R0;
            // R4 points at the scratch slot. R10 = 0x88 << 1 = 0x110 and R9 = 0xB1 << 1 = 0x162
            // stay in registers for the comparisons in the loop body.
            ctx.R4 = ctx.R13;
            ctx.R0 = 0x88;
            ctx.R0 = ctx.R0 << 1;
            ctx.R10 = ctx.R0;
            ctx.R3 = 0xB1;
            ctx.R3 = ctx.R3 << 1;
            ctx.R9 = ctx.R3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The loop is entered at its test, so the stream's first byte is checked before any
            // entry is handled.
            goto Found_0x080D91C8;
        Found_0x080D91A0:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // The loop body is reached only for an entry whose level byte is at most R8; this
            // check lets scheduled events run on every iteration.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Only an exact level match can be stored; entries at lower levels are passed over.
            ctx.Z = ctx.R0 == ctx.R8;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // R2 starts as the store decision, and any of the four gates below can clear it.
                ctx.R2 = 0x1;
                // Value 0xEE is kept only if R5 is at least the signed halfword at 0x0810ACB8; N
                // != V means R5 is lower. For example, a threshold of 10 with R5 = 9 clears R2.
                ctx.R0 = Loads.Halfword(ctx.R4, 3506819333u);
                ctx.Z = ctx.R0 == 0xEE;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    ctx.R0 = 0x0810ACB8;
                    ctx.R3 = 0x0;
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 3657488896u);
                    ctx.N = (int)(ctx.R5 - ctx.R0) < 0; ctx.V = (int)((ctx.R5 ^ ctx.R0) & (ctx.R5 ^ (ctx.R5 - ctx.R0))) < 0;
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R2 = 0x0;
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // The same gate for value 0xEF, against the threshold at 0x0810ACBA.
                ctx.R0 = Loads.Halfword(ctx.R4, 3506819333u);
                ctx.Z = ctx.R0 == 0xEF;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    ctx.R0 = 0x0810ACBA;
                    ctx.R3 = 0x0;
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 3657488896u);
                    ctx.N = (int)(ctx.R5 - ctx.R0) < 0; ctx.V = (int)((ctx.R5 ^ ctx.R0) & (ctx.R5 ^ (ctx.R5 - ctx.R0))) < 0;
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R2 = 0x0;
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // The same gate for the value in R10 (0x110), against the threshold at 0x0810ACBC.
                ctx.R0 = Loads.Halfword(ctx.R4, 3506819333u);
                ctx.Z = ctx.R0 == ctx.R10;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    ctx.R0 = 0x0810ACBC;
                    ctx.R3 = 0x0;
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 3657488896u);
                    ctx.N = (int)(ctx.R5 - ctx.R0) < 0; ctx.V = (int)((ctx.R5 ^ ctx.R0) & (ctx.R5 ^ (ctx.R5 - ctx.R0))) < 0;
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R2 = 0x0;
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // The same gate for the value in R9 (0x162), against the threshold at 0x0810ACBE.
                ctx.R0 = Loads.Halfword(ctx.R4, 3506819333u);
                ctx.Z = ctx.R0 == ctx.R9;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    ctx.R0 = 0x0810ACBE;
                    ctx.R3 = 0x0;
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 3657488896u);
                    ctx.N = (int)(ctx.R5 - ctx.R0) < 0; ctx.V = (int)((ctx.R5 ^ ctx.R0) & (ctx.R5 ^ (ctx.R5 - ctx.R0))) < 0;
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R2 = 0x0;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R2 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Storing happens only while R7 is at most 15 (signed), so the output never
                    // exceeds 16 halfwords. Further matches are dropped, but the scan continues.
                    ctx.Z = ctx.R7 == 0xF; ctx.N = (int)(ctx.R7 - 0xF) < 0; ctx.V = (int)((ctx.R7 ^ 0xF) & (ctx.R7 ^ (ctx.R7 - 0xF))) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                        // Appends the decoded halfword, then advances the cursor by 2 bytes and
                        // the count by 1.
                        ctx.R0 = Loads.Halfword(ctx.R4, 906114562u);
                        Memory.Write16(ctx.R6, (ushort)ctx.R0);
                        ctx.R6 = ctx.R6 + 2;
                        ctx.R7 = ctx.R7 + 1;
                    }
                }
            }
        // Loop test: a zero byte at the current position ends the stream, and the count is
        // returned.
        Found_0x080D91C8:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R1, 3490238472u);
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                { ulong _sum = (ulong)ctx.R1 + (ulong)(uint)0u;
                ulong __sr = _sum; ctx.N = (int)__sr < 0; ctx.Z = __sr == 0; ctx.C = _sum > 0xFFFFFFFFul;
                ctx.V = (((ctx.R1 ^ (uint)__sr) & (0u ^ (uint)__sr)) & 0x80000000u) != 0; ctx.R0 = (uint)__sr; }
                // DecompressMoveID reads from R0, the current stream position, and writes into the
                // scratch slot. Its returned pointer addresses the entry's level byte.
                ctx.R1 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080E0165; Funcs.DecompressMoveID(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080E0164)) {
            return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R1 = ctx.R0;
                // Each entry is an encoded value followed by one level byte; R1 steps past that
                // byte for the next iteration.
                ctx.R0 = Memory.Read8(ctx.R1, 1161839936u);
                ctx.R1 = ctx.R1 + 1;
                // A level at or below R8 (signed; Z, or N != V) continues the loop. The first
                // level above R8 ends the scan, so later entries are never examined. With R8 = 12
                // and levels 1, 12, 15, the first two are handled and the scan stops at 15.
                ctx.Z = ctx.R0 == ctx.R8; ctx.N = (int)(ctx.R0 - ctx.R8) < 0; ctx.V = (int)((ctx.R0 ^ ctx.R8) & (ctx.R0 ^ (ctx.R0 - ctx.R8))) < 0;
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto Found_0x080D91A0;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            { ulong _sum = (ulong)ctx.R7 + (ulong)(uint)0u;
            ulong __sr = _sum; ctx.N = (int)__sr < 0; ctx.Z = __sr == 0; ctx.C = _sum > 0xFFFFFFFFul;
            ctx.V = (((ctx.R7 ^ (uint)__sr) & (0u ^ (uint)__sr)) & 0x80000000u) != 0; ctx.R0 = (uint)__sr; }
        // Shared exit for both the count and the early 0. It frees the scratch slot, restores
        // R8-R10 by way of R3-R5, then R4-R7, and pops the return address into R1 so R0 keeps the
        // result.
        Found_0x080D91E2:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            ctx.R13 += 4;
            uint R13_3; R13_3 = ctx.R13;
            uint ea_365 = R13_3;
            ctx.R3 = Memory.Read32(ea_365, 1184974497u);
            ctx.R4 = Memory.Read32(ea_365 + 4, 1184974497u);
            ctx.R5 = Memory.Read32(ea_365 + 8, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ea_365, 3);
            ctx.R13 = R13_3 + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint R13_4; R13_4 = ctx.R13;
            uint ea_366 = R13_4;
            ctx.R4 = Memory.Read32(ea_366, 1191724808u);
            ctx.R5 = Memory.Read32(ea_366 + 4, 1191724808u);
            ctx.R6 = Memory.Read32(ea_366 + 8, 1191724808u);
            ctx.R7 = Memory.Read32(ea_366 + 12, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ea_366, 4);
            ctx.R13 = R13_4 + 16;
            uint R13_5; R13_5 = ctx.R13;
            uint ea_367 = R13_5;
            ctx.R1 = Memory.Read32(ea_367, 2897783992u);
            ctx.R13 = R13_5 + 4;
            uint jt_367 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jt_367, (jt_367 & 1u) != 0);
            if ((jt_367 & ~1u) != targetLinkRegister) {
                // The guarded span for this routine is the 226 bytes starting at 0x080E00AE.
                if ((jt_367 & ~1u) - 0x080E00AE < 226u) { throw Recomp.JumpError("GetMovesLearnedAtLevel", 0x080E017E, jt_367); }
                Recomp.IndirectJump(ctx, jt_367);
            }
        }
    }
}
