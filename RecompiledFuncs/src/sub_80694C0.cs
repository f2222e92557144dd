/*
 * Two routines that move the record passed in R0 to a new pair of signed halfword values, working
 * through a shared register context and emulated memory while counting cycles. sub_80694C0 takes
 * the pair in R1/R2 and a selector in R3. When the pair differs from the one stored at record
 * offsets 4 and 6, it clears offset 16 of the GetTileMut entry for the old pair if that slot
 * points at the record, and links the record into the entry for the new pair. It then calls
 * DrawMinimapTile for both pairs, updates a four-word history at offsets 104 to 116 of the object
 * whose pointer is at record offset 112, and finishes with DetermineMonsterShadow. sub_80695EC
 * makes the same position and history update from R1/R2 but does no tile linking or drawing, and
 * copies a byte from the GetTile result instead. Both push callee registers at entry, pop them in
 * reverse at exit, and return by jumping to the popped R14 value.
 */
namespace RecompiledFuncs;
using LibRecomp;
using AGBModern;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Arguments are R0 = record, R1/R2 = new pair and R3 = selector. The check on the byte at
        /// offset 176 and the EndFrozenClassStatus call run before the pair comparison at L0, so
        /// they happen even when the pair is unchanged.
        /// </summary>
        public static void sub_80694C0(RecompContext ctx) {
            // This is the R14 value at entry with bit 0 cleared. The epilogue compares the popped
            // return value against it, and a match ends the method with a plain C# return instead
            // of IndirectJump.
            var InterruptHandlerAddress = ctx.R14 & ~1u;
            Cycles += ROMFetch(11, 2, 2, 0, 0);
            // Pending scheduler events are handled here, once at entry, when the cycle counter has
            // reached NextEvent; this method does not check again.
            if (Cycles >= NextEvent) HandleEvents(ctx);
            var b = ctx.R13;

            // Five words are stored below R13 (R4–R7, then R14) before R13 drops by 20, so the
            // lowest address holds R4. The later pops read them back in the same order.
            Write32(b - 20, ctx.R4);
            Write32(b - 16, ctx.R5);
            Write32(b - 12, ctx.R6);
            Write32(b - 8, ctx.R7);
            Write32(b - 4, ctx.R14);
            Cycles -= SequentialSaving(b - 20, 5);
            ctx.R13 -= 20;
            // R8–R10 are staged in R5–R7 and pushed as a second 12-byte block so the high
            // registers survive. L3 pops this block first because it sits lower on the stack.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;

            var d = ctx.R13;

            Write32(d - 12, ctx.R5);
            Write32(d - 8, ctx.R6);
            Write32(d - 4, ctx.R7);
            Cycles -= SequentialSaving(d - 12, 3);
            ctx.R13 -= 12;
            // R4, R7 and R8 hold the arguments across the calls below: R4 is the record and R7/R8
            // are the new pair.
            ctx.R4 = ctx.R0;
            ctx.R7 = ctx.R1;
            ctx.R8 = ctx.R2;
            // The shift pair keeps only the low byte of R3, so 0x1FF becomes 0xFF. R9 therefore
            // ends in the range 0–255, and only the values 0 and 1 get special history handling
            // later.
            ctx.R3 = ctx.R3 << 24;
            ctx.R3 = ctx.R3 >> 24;
            ctx.R9 = ctx.R3;
            {var temp1 = ctx.R7;
            var temp2 = 0u;
            var temp3 = temp1 + temp2;
            // Adding zero copies R7 into R0 and sets the flags from it, so GetTileMut receives R0
            // = new first value and R1 = new second value.
            ctx.N = (int)temp3 < 0;ctx.Z = temp3 == 0;ctx.C = temp3 < temp1;ctx.V = ((temp1 ^ temp3) & (temp2 ^ temp3)) >> 31 != 0;ctx.R0 = temp3;}
            ctx.R1 = ctx.R8;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 gets an odd resume value, and TryResumeAt gets the same value minus one, that
            // is, with bit 0 cleared. Every call site below uses the same pairing.
            ctx.R14 = 134649055u;
            GetTileMut(ctx);
            // If an unwind is in progress and TryResumeAt refuses this point, the method returns
            // at once. The remaining writes and the register restore are then skipped.
            if (IsUnwinding && !TryResumeAt(134649054u)) return;
            Cycles += 2 + ROMFetch(6, 0, 2, 0, 2);
            // The GetTileMut result for the new pair stays in R10 until L2. Offset 16 of that
            // entry receives the record, and its byte at offset 9 is read.
            ctx.R10 = ctx.R0;
            // R5 is the word at record offset 112. R6 = R5 + 176 is the byte address tested twice
            // below.
            ctx.R5 = Word(ctx.R4 + 112u, 917518000);
            ctx.R6 = ctx.R5;
            ctx.R6 = ctx.R6 + 176;
            ctx.R0 = Read8(ctx.R6, 100664832);
            // Subtracting 3 and truncating to a byte turns the check into an unsigned range test.
            // A byte of 3 gives 0 and 4 gives 1, and both reach the call; 5 gives 2 and 2 gives
            // 255, and both skip it.
            ctx.R0 = ctx.R0 - 3;
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            {var temp4 = ctx.R0;
            var temp5 = 1u;
            var temp6 = temp4 - temp5;
            ctx.Z = temp6 == 0;ctx.C = temp4 >= temp5;}
            // Carry set with Z clear means unsigned higher than 1. So sub_8076CB4 runs only when
            // the byte at R5+176 is 3 or 4, and it receives R0 = the word at R5+156.
            if (!((ctx.C && !ctx.Z))) {
                Cycles += 1 + ROMFetch(2, 0, 2, 0, 1);
                ctx.R0 = ctx.R5;
                
                {var temp7 = ctx.R0;
                var temp8 = 156u;
                var temp9 = temp7 + temp8;
                ctx.N = (int)temp9 < 0;ctx.Z = temp9 == 0;ctx.C = temp9 < temp7;ctx.V = ((temp7 ^ temp9) & (temp8 ^ temp9)) >> 31 != 0;ctx.R0 = temp9;}
                ctx.R0 = Word(ctx.R0, 4225563612);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134649085u;
                sub_8076CB4(ctx);
                if (IsUnwinding && !TryResumeAt(134649084u)) return;
            } 
            else {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            // The same byte is read again. Values 7, 5 and 2 fall through to EndFrozenClassStatus;
            // any other value jumps to L0 without calling it.
            ctx.R0 = Read8(ctx.R6, 3489910787);
            {var temp10 = ctx.R0;
            var temp11 = 7u;
            var temp12 = temp10 - temp11;
            ctx.Z = temp12 == 0;}
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } 
            else {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                {var temp13 = ctx.R0;
                var temp14 = 5u;
                var temp15 = temp13 - temp14;
                ctx.Z = temp15 == 0;}
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } 
                else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {var temp16 = ctx.R0;
                    var temp17 = 2u;
                    var temp18 = temp16 - temp17;
                    ctx.Z = temp18 == 0;}
                    if (!((ctx.Z))) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L0;
                    }
                }
            }
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            // EndFrozenClassStatus receives the record in both R0 and R1.
            ctx.R0 = ctx.R4;
            {var temp19 = ctx.R4;
            var temp20 = 0u;
            var temp21 = temp19 + temp20;
            ctx.N = (int)temp21 < 0;ctx.Z = temp21 == 0;ctx.C = temp21 < temp19;ctx.V = ((temp19 ^ temp21) & (temp20 ^ temp21)) >> 31 != 0;ctx.R1 = temp21;}
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134649107u;
            EndFrozenClassStatus(ctx);
            if (IsUnwinding && !TryResumeAt(134649106u)) return;
            // L0:
            L0:;
            Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
            ctx.R0 = 4;
            // The signed halfwords at record offsets 4 and 6 hold the current pair. If both equal
            // R7 and R8, the jump to L3 skips the update, unlinking, drawing and
            // DetermineMonsterShadow, and goes straight to the restore.
            ctx.R2 = SignedHalfword(ctx.R4 + ctx.R0, 3506688259);
            {var temp22 = ctx.R7;
            var temp23 = ctx.R2;
            var temp24 = temp22 - temp23;
            ctx.Z = temp24 == 0;}
            if (!((ctx.Z))) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L1;
            }
            Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = 6;
            ctx.R0 = SignedHalfword(ctx.R4 + ctx.R1, 3495809117);
            {var temp25 = ctx.R8;
            var temp26 = ctx.R0;
            var temp27 = temp25 - temp26;
            ctx.N = (int)temp27 < 0;ctx.Z = temp27 == 0;ctx.C = temp25 >= temp26;ctx.V = ((temp25 ^ temp26) & (temp25 ^ temp27)) >> 31 != 0;}
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L3;
            }
            // L1:
            L1:;
            Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = 4;
            ctx.R0 = SignedHalfword(ctx.R4 + ctx.R1, 3675511571);
            {var temp28 = ctx.R0;
            var temp29 = 0u;
            var temp30 = temp28 - temp29;
            ctx.N = (int)temp30 < 0;ctx.V = ((temp28 ^ temp29) & (temp28 ^ temp30)) >> 31 != 0;}
            // N differing from V after a compare with zero is a signed less-than test. A negative
            // value at offset 4 or 6 therefore skips the old-entry unlink and redraw; for example,
            // 0xFFFF loads as -1 and skips.
            if ((ctx.N) != (ctx.V)) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } 
            else {
                Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                ctx.R1 = 6;
                ctx.R0 = SignedHalfword(ctx.R4 + ctx.R1, 3675249423);
                {var temp31 = ctx.R0;
                var temp32 = 0u;
                var temp33 = temp31 - temp32;
                ctx.N = (int)temp33 < 0;ctx.V = ((temp31 ^ temp32) & (temp31 ^ temp33)) >> 31 != 0;}
                if ((ctx.N) != (ctx.V)) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } 
                else {
                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                    // GetTileMut is called here with the old pair: R0 = the value at offset 4 and
                    // R1 = the value at offset 6.
                    ctx.R1 = ctx.R0;
                    {var temp34 = ctx.R2;
                    var temp35 = 0u;
                    var temp36 = temp34 + temp35;
                    ctx.N = (int)temp36 < 0;ctx.Z = temp36 == 0;ctx.C = temp36 < temp34;ctx.V = ((temp34 ^ temp36) & (temp35 ^ temp36)) >> 31 != 0;ctx.R0 = temp36;}
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134649147u;
                    GetTileMut(ctx);
                    if (IsUnwinding && !TryResumeAt(134649146u)) return;
                    Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                    ctx.R1 = ctx.R0;
                    ctx.R0 = Word(ctx.R1 + 16u, 3506557185);
                    {var temp37 = ctx.R0;
                    var temp38 = ctx.R4;
                    var temp39 = temp37 - temp38;
                    ctx.Z = temp39 == 0;ctx.C = temp37 >= temp38;ctx.V = ((temp37 ^ temp38) & (temp37 ^ temp39)) >> 31 != 0;}
                    // Offset 16 of the old entry is cleared only if it still holds this record. An
                    // entry pointing at another record is left unchanged.
                    if (!((ctx.Z))) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } 
                    else {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R0 = 0u;
                        Write32(ctx.R1 + 16u, ctx.R0);
                    }
                    Cycles += 2 + ROMFetch(1, 0, 3, 0, 2);
                    ctx.R1 = 4;
                    ctx.R0 = SignedHalfword(ctx.R4 + ctx.R1, 1587633825);
                    {var temp40 = 6u;ctx.N = (int)temp40 < 0;ctx.Z = temp40 == 0;ctx.R2 = temp40;}
                    ctx.R1 = SignedHalfword(ctx.R4 + ctx.R2, 4272815789);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134649171u;
                    DrawMinimapTile(ctx);
                    if (IsUnwinding && !TryResumeAt(134649170u)) return;
                }
            }
            Cycles += 3 + ROMFetch(1, 1, 2, 5, 1);
            // The current pair moves to offsets 8 and 10 before the new pair is written to 4 and
            // 6. Reversing this order would lose the previous pair, which the history update below
            // reads as the word at offset 8.
            ctx.R0 = Halfword(ctx.R4 + 4u, 2296416480);
            Write16(ctx.R4 + 8u, (ushort)ctx.R0);
            ctx.R0 = Halfword(ctx.R4 + 6u, 2158461095);
            Write16(ctx.R4 + 10u, (ushort)ctx.R0);
            Write16(ctx.R4 + 4u, (ushort)ctx.R7);
            ctx.R0 = ctx.R8;
            Write16(ctx.R4 + 6u, (ushort)ctx.R0);
            // When the byte at R5+7 is nonzero, the new pair is also written as two halfwords to a
            // fixed address and the halfword after it.
            ctx.R0 = Read8(ctx.R5 + 7u, 3489910787);
            var temp41 = ctx.R0;
            ctx.Z = temp41 == 0;
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } 
            else {
                Cycles += 1 + ROMFetch(1, 2, 1, 1, 1);
                ctx.R0 = 33797136u;
                Write16(ctx.R0, (ushort)ctx.R7);
                ctx.R1 = ctx.R8;
                Write16(ctx.R0 + 2u, (ushort)ctx.R1);
            }
            Cycles += 1 + ROMFetch(2, 1, 1, 1, 0);
            ctx.R2 = ctx.R10;
            // The record is linked into offset 16 of the entry for the new pair, obtained at the
            // start. This happens after any unlink of the old entry.
            Write32(ctx.R2 + 16u, ctx.R4);
            // This is a second test of the byte at R5+7. When it is nonzero, the pair also goes to
            // another fixed address, and a zero byte is written at offset 1 of the pointer loaded
            // from a third fixed address.
            ctx.R0 = Read8(ctx.R5 + 7u, 3490172935);
            var temp42 = ctx.R0;
            ctx.Z = temp42 == 0;
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } 
            else {
                Cycles += 3 + ROMFetch(2, 4, 2, 3, 1);
                ctx.R0 = 33746444u;
                Write16(ctx.R0, (ushort)ctx.R7);
                ctx.R1 = ctx.R8;
                Write16(ctx.R0 + 2u, (ushort)ctx.R1);
                ctx.R0 = 33797144u;
                ctx.R1 = Word(ctx.R0, 1883795528);
                ctx.R0 = 0u;
                Write8(ctx.R1 + 1u, (byte)ctx.R0);
            }
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            {var temp43 = ctx.R7;
            var temp44 = 0u;
            var temp45 = temp43 + temp44;
            ctx.N = (int)temp45 < 0;ctx.Z = temp45 == 0;ctx.C = temp45 < temp43;ctx.V = ((temp43 ^ temp45) & (temp44 ^ temp45)) >> 31 != 0;ctx.R0 = temp45;}
            ctx.R1 = ctx.R8;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134649233u;
            // DrawMinimapTile is called for the new pair after the record link and the fixed
            // addresses have been updated.
            DrawMinimapTile(ctx);
            if (IsUnwinding && !TryResumeAt(134649232u)) return;
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // R9 selects how the history is filled. 0 shifts the four words, 1 jumps to L8 to fill
            // all four, and any other value goes straight to L2 with the history unchanged.
            ctx.R2 = ctx.R9;
            var temp46 = ctx.R2;
            ctx.Z = temp46 == 0;
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } 
            else {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                var temp47 = ctx.R2 - 1;
                ctx.Z = temp47 == 0;
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L8;
                }
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L2;
            }
            Cycles += 4 + ROMFetch(2, 0, 2, 5, 2);
            // Copies run from the top down (112→116, 108→112, 104→108), so each word moves before
            // it is overwritten. For example, a history A,B,C,D at offsets 104..116 becomes
            // A,A,B,C before slot 104 is refilled.
            ctx.R0 = Word(ctx.R5 + 112u, 1860726504);
            Write32(ctx.R5 + 116u, ctx.R0);
            ctx.R0 = Word(ctx.R5 + 108u, 1856532136);
            Write32(ctx.R5 + 112u, ctx.R0);
            ctx.R0 = Word(ctx.R5 + 104u, 472390696);
            Write32(ctx.R5 + 108u, ctx.R0);
            ctx.R0 = ctx.R5;
            ctx.R0 = ctx.R0 + 228;
            // Unless the byte at R5+228 is 1, slot 104 receives the word at record offset 8, which
            // packs both halfwords of the previous pair. When it is 1, slot 104 keeps the shifted
            // copy.
            ctx.R0 = Read8(ctx.R0, 3490172935);
            {var temp48 = ctx.R0;
            var temp49 = 1u;
            var temp50 = temp48 - temp49;
            ctx.Z = temp50 == 0;}
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L2;
            }
            Cycles += 1 + ROMFetch(0, 0, 1, 1, 1);
            ctx.R0 = Word(ctx.R4 + 8u, 3758415876);
            Write32(ctx.R5 + 104u, ctx.R0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L2;
            // L8:
            L8:;
            Cycles += 1 + ROMFetch(0, 0, 0, 4, 1);
            // The word at record offset 4 packs both halfwords of the new pair and is written to
            // all four history slots.
            ctx.R0 = Word(ctx.R4 + 4u, 1726506728);
            Write32(ctx.R5 + 104u, ctx.R0);
            Write32(ctx.R5 + 108u, ctx.R0);
            Write32(ctx.R5 + 112u, ctx.R0);
            Write32(ctx.R5 + 116u, ctx.R0);
            // L2:
            L2:;
            Cycles += 1 + ROMFetch(4, 1, 2, 0, 1);
            ctx.R1 = ctx.R10;
            // Byte 9 of the new entry is copied into record byte 37. DetermineMonsterShadow is
            // then called with the record in R0.
            ctx.R0 = Read8(ctx.R1 + 9u, 824520997);
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 37;
            Write8(ctx.R1, (byte)ctx.R0);
            {var temp51 = ctx.R4;
            var temp52 = 0u;
            var temp53 = temp51 + temp52;
            ctx.N = (int)temp53 < 0;ctx.Z = temp53 == 0;ctx.C = temp53 < temp51;ctx.V = ((temp51 ^ temp53) & (temp52 ^ temp53)) >> 31 != 0;ctx.R0 = temp53;}
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134649311u;
            DetermineMonsterShadow(ctx);
            if (IsUnwinding && !TryResumeAt(134649310u)) return;
            // L3:
            L3:;
            Cycles += 3 + ROMFetch(2, 0, 2, 1, 2);
            var c = ctx.R13;
            {var temp54 = c;ctx.R3 = Read32(temp54, 1184974497);ctx.R4 = Read32(temp54 + 4u, 1184974497);ctx.R5 = Read32(temp54 + 8u, 1184974497);Cycles -= SequentialSaving(temp54, 3);ctx.R13 = c + 12u;}
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;

            var e = ctx.R13;

            // This restores R4–R7 from the first block and leaves R13 at the saved R14 slot.
            var temp55 = e;ctx.R4 = Read32(temp55, 1191200512);ctx.R5 = Read32(temp55 + 4u, 1191200512);ctx.R6 = Read32(temp55 + 8u, 1191200512);ctx.R7 = Read32(temp55 + 12u, 1191200512);Cycles -= SequentialSaving(temp55, 4);ctx.R13 = e + 16u;
            var f = ctx.R13;

            // The saved R14 is popped into R0, not PC, so control passes through the jump check
            // below.
            var temp56 = f;ctx.R0 = Read32(temp56, 3052451312);ctx.R13 = f + 4u;
            var temp57 = ctx.R0;
            Cycles += JumpCycles(temp57, (temp57 & 1) != 0);
            // If the target matches the entry R14, the method simply returns. A target inside the
            // fixed 298-byte window starting at 134649026 raises JumpError, and any other target
            // is dispatched with IndirectJump.
            if ((temp57 & ~1u) != InterruptHandlerAddress) {
                if (((temp57 & ~1u) - 134649026u) < 298) throw JumpError("sub_80694C0", 134649322u, temp57);
                IndirectJump(ctx, temp57);
            }
        }
        /// <summary>
        /// Arguments are R0 = record and R1/R2 = new pair. It shares the offset-176 check and the
        /// history shift with sub_80694C0, but has no tile unlinking, drawing or selector, and
        /// saves only R4–R7 and R14.
        /// </summary>
        public static void sub_80695EC(RecompContext ctx) {
            var InterruptHandlerAddress = ctx.R14 & ~1u;
            Cycles += 2 + ROMFetch(8, 1, 3, 0, 2);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            var b = ctx.R13;

            Write32(b - 20, ctx.R4);
            Write32(b - 16, ctx.R5);
            Write32(b - 12, ctx.R6);
            Write32(b - 8, ctx.R7);
            Write32(b - 4, ctx.R14);
            Cycles -= SequentialSaving(b - 20, 5);
            ctx.R13 -= 20;
            ctx.R4 = ctx.R0;
            ctx.R6 = ctx.R1;
            ctx.R7 = ctx.R2;
            // The word at record offset 112 is kept in R5. It is also used directly as the base
            // for the byte at +176 and the word at +156.
            ctx.R1 = Word(ctx.R4 + 112u, 470293512);
            ctx.R5 = ctx.R1;
            ctx.R0 = ctx.R1;
            ctx.R0 = ctx.R0 + 176;
            ctx.R0 = Read8(ctx.R0, 100664832);
            ctx.R0 = ctx.R0 - 3;
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            {var temp1 = ctx.R0;
            var temp2 = 1u;
            var temp3 = temp1 - temp2;
            ctx.Z = temp3 == 0;ctx.C = temp1 >= temp2;}
            // This is the same unsigned range test as in sub_80694C0: sub_8076CB4 runs only when
            // the byte at R5+176 is 3 or 4.
            if (!((ctx.C && !ctx.Z))) {
                Cycles += 1 + ROMFetch(2, 0, 2, 0, 1);
                ctx.R0 = ctx.R1;
                
                {var temp4 = ctx.R0;
                var temp5 = 156u;
                var temp6 = temp4 + temp5;
                ctx.N = (int)temp6 < 0;ctx.Z = temp6 == 0;ctx.C = temp6 < temp4;ctx.V = ((temp4 ^ temp6) & (temp5 ^ temp6)) >> 31 != 0;ctx.R0 = temp6;}
                ctx.R0 = Word(ctx.R0, 4216453969);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134649363u;
                sub_8076CB4(ctx);
                if (IsUnwinding && !TryResumeAt(134649362u)) return;
            } 
            else {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = 4;
            // Control jumps to L0, skipping every write, only when both stored halfwords match R6
            // and R7.
            ctx.R0 = SignedHalfword(ctx.R4 + ctx.R1, 3506688259);
            {var temp7 = ctx.R6;
            var temp8 = ctx.R0;
            var temp9 = temp7 - temp8;
            ctx.Z = temp9 == 0;}
            if (!((ctx.Z))) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } 
            else {
                Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                ctx.R1 = 6;
                ctx.R0 = SignedHalfword(ctx.R4 + ctx.R1, 3491418138);
                {var temp10 = ctx.R7;
                var temp11 = ctx.R0;
                var temp12 = temp10 - temp11;
                ctx.N = (int)temp12 < 0;ctx.Z = temp12 == 0;ctx.C = temp10 >= temp11;ctx.V = ((temp10 ^ temp11) & (temp10 ^ temp12)) >> 31 != 0;}
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L0;
                }
            }
            // The old pair moves to offsets 8/10 and the new pair is written to 4/6. The four
            // history words then shift up one slot, highest first.
            Cycles += 6 + ROMFetch(2, 0, 2, 11, 2);
            ctx.R0 = Halfword(ctx.R4 + 4u, 2296416480);
            Write16(ctx.R4 + 8u, (ushort)ctx.R0);
            ctx.R0 = Halfword(ctx.R4 + 6u, 2158395558);
            Write16(ctx.R4 + 10u, (ushort)ctx.R0);
            Write16(ctx.R4 + 4u, (ushort)ctx.R6);
            Write16(ctx.R4 + 6u, (ushort)ctx.R7);
            ctx.R0 = Word(ctx.R5 + 112u, 1860726504);
            Write32(ctx.R5 + 116u, ctx.R0);
            ctx.R0 = Word(ctx.R5 + 108u, 1856532136);
            Write32(ctx.R5 + 112u, ctx.R0);
            ctx.R0 = Word(ctx.R5 + 104u, 472390696);
            Write32(ctx.R5 + 108u, ctx.R0);
            ctx.R0 = ctx.R5;
            ctx.R0 = ctx.R0 + 228;
            ctx.R0 = Read8(ctx.R0, 3489779713);
            {var temp13 = ctx.R0;
            var temp14 = 1u;
            var temp15 = temp13 - temp14;
            ctx.Z = temp15 == 0;}
            // When the byte at R5+228 equals 1, slot 104 keeps the shifted copy. Otherwise it gets
            // the word at offset 8, which holds the previous pair.
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } 
            else {
                Cycles += 1 + ROMFetch(0, 0, 0, 1, 1);
                ctx.R0 = Word(ctx.R4 + 8u, 472914992);
                Write32(ctx.R5 + 104u, ctx.R0);
            }
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R6;
            {var temp16 = ctx.R7;
            var temp17 = 0u;
            var temp18 = temp16 + temp17;
            ctx.N = (int)temp18 < 0;ctx.Z = temp18 == 0;ctx.C = temp18 < temp16;ctx.V = ((temp16 ^ temp18) & (temp17 ^ temp18)) >> 31 != 0;ctx.R1 = temp18;}
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134649425u;
            // GetTile is called with the new pair, and byte 9 of its result is written to record
            // byte 37.
            GetTile(ctx);
            if (IsUnwinding && !TryResumeAt(134649424u)) return;
            Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
            ctx.R1 = Read8(ctx.R0 + 9u, 807743525);
            ctx.R0 = ctx.R4;
            {var temp19 = ctx.R0;
            var temp20 = 37u;
            var temp21 = temp19 + temp20;
            ctx.N = (int)temp21 < 0;ctx.Z = temp21 == 0;ctx.C = temp21 < temp19;ctx.V = ((temp19 ^ temp21) & (temp20 ^ temp21)) >> 31 != 0;ctx.R0 = temp21;}
            Write8(ctx.R0, (byte)ctx.R1);
            // L0:
            L0:;
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            var d = ctx.R13;

            // This restores R4–R7 from the four words pushed at entry. R8–R10 are not saved by
            // this method.
            var temp22 = d;ctx.R4 = Read32(temp22, 1191200512);ctx.R5 = Read32(temp22 + 4u, 1191200512);ctx.R6 = Read32(temp22 + 8u, 1191200512);ctx.R7 = Read32(temp22 + 12u, 1191200512);Cycles -= SequentialSaving(temp22, 4);ctx.R13 = d + 16u;
            var c = ctx.R13;

            var temp23 = c;ctx.R0 = Read32(temp23, 0u);ctx.R13 = c + 4u;
            var temp24 = ctx.R0;
            Cycles += JumpCycles(temp24, (temp24 & 1) != 0);
            if ((temp24 & ~1u) != InterruptHandlerAddress) {
                // This is the same return dispatch as in sub_80694C0, but with its own 112-byte
                // window starting at 134649326.
                if (((temp24 & ~1u) - 134649326u) < 112) throw JumpError("sub_80695EC", 134649436u, temp24);
                IndirectJump(ctx, temp24);
            }
        }
    }
}
