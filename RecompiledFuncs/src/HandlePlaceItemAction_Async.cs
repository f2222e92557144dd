/*
 * Checks and carries out an action for the entity whose pointer arrives in R0, working on a
 * register context whose R0–R14 and N, Z, C, V fields stand for CPU state, plus a shared Cycles
 * counter that each block advances and compares with NextEvent. It fetches a record through
 * sub_8044D90, then tests a byte reached through the entity, bits of the record and the tile at
 * the entity's coordinates; any failed test logs a message whose id is the word at one of three
 * fixed addresses. On success it clears a record bit, calls SpawnItem, zeroes the record's first
 * three bytes, calls FillInventoryGaps, plays sound 333, logs a second message and calls
 * TriggerMonsterHouse_Async. It ends by popping its return address and jumping to it.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void HandlePlaceItemAction_Async(RecompContext ctx) {
            // The return address from R14 with the low bit cleared, compared at the end so a
            // normal return needs no indirect jump.
            var _origReturn = ctx.R14 & ~(uint)1;
            // Each block adds its fetch cost to Cycles; once that reaches NextEvent the scheduler
            // runs pending events before the block continues.
            Cycles += 1 + ROMFetch(3, 1, 2, 0, 1); if (Cycles >= NextEvent) { HandleEvents(ctx); }
            var __temp0 = ctx.R13;
            var __temp1 = __temp0 - 16;
            // Pushes R4, R5, R6 and the link register into the 16 bytes below the stack pointer;
            // the pop at the end restores them in this order.
            Write32(__temp1, ctx.R4);
            Write32(__temp1 + 4, ctx.R5);
            Write32(__temp1 + 8, ctx.R6);
            Write32(__temp1 + 12, ctx.R14);
            Cycles -= SequentialSaving(__temp1, 4);
            ctx.R13 = __temp0 - 16;
            var __temp2 = ctx.R0;
            var __temp3 = 0U;
            var __temp4 = __temp2 + __temp3;
            // R0 is copied into R4 as an add of zero, so C and V are set as that add would set
            // them; with zero added both come out false.
            ctx.C = __temp4 < __temp2; ctx.V = ((int)(__temp2 ^ __temp4) & (int)(__temp3 ^ __temp4)) < 0;
            ctx.R4 = __temp4;
            // R6 holds the word at entity+112; its byte at offset 72 drives the first checks
            // below.
            ctx.R6 = Word(ctx.R4 + 112, 570696196U);
            ctx.R1 = 0;
            var __temp5 = 4U;
            ctx.N = (int)__temp5 < 0; ctx.Z = __temp5 == 0;
            ctx.R2 = __temp5;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the resume address with its low bit set; after the call the same address
            // minus one goes to TryResumeAt, and if that fails while unwinding the function
            // returns at once without restoring registers.
            ctx.R14 = 134638867U;
            Funcs.sub_8044D90(ctx);
            if (IsUnwinding && !TryResumeAt(134638866U)) return;
            Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
            // R5 keeps sub_8044D90's result for the rest of the function; it is then passed with a
            // fixed constant to sub_8045BF8, a pair passed again later after bit 4 of the record
            // is cleared.
            ctx.R5 = ctx.R0;
            ctx.R0 = 33742424U;
            var __temp6 = ctx.R5;
            var __temp7 = 0U;
            var __temp8 = __temp6 + __temp7;
            ctx.N = (int)__temp8 < 0; ctx.Z = __temp8 == 0;
            ctx.C = __temp8 < __temp6; ctx.V = ((int)(__temp6 ^ __temp8) & (int)(__temp7 ^ __temp8)) < 0;
            ctx.R1 = __temp8;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134638877U;
            Funcs.sub_8045BF8(ctx);
            if (IsUnwinding && !TryResumeAt(134638876U)) return;
            Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R6;
            ctx.R0 = ctx.R0 + 72;
            // If this byte is exactly 128 the action stops with the message at the first fixed
            // address.
            ctx.R0 = Read8(ctx.R0, 3506884870U);
            var __temp9 = ctx.R0 - 128;
            ctx.Z = __temp9 == 0;
            if (!ctx.Z) goto L_2A38;
            Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
            ctx.R0 = 135237088U;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_2A66;
        L_2A38:
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // Here the byte is not 128; for 20 or less, a record byte with both bits 3 and 4 set
            // gives the second message, e.g. 0x1A & 24 = 24 matches while 0x10 & 24 = 16 does not.
            var __temp10 = ctx.R0;
            var __temp11 = 20U;
            var __temp12 = __temp10 - __temp11;
            ctx.Z = __temp12 == 0;
            ctx.C = __temp10 >= __temp11;
            // C set and Z clear is the unsigned higher-than test, so 21 jumps to the 129 test and
            // 20 does not.
            if (ctx.C && !ctx.Z) goto L_2A5A;
            Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            ctx.R1 = Read8(ctx.R5, 1074282504U);
            ctx.R0 = 24;
            ctx.R0 = ctx.R0 & ctx.R1;
            var __temp13 = ctx.R0 - 24;
            ctx.Z = __temp13 == 0;
            if (!ctx.Z) goto L_2A5A;
            Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
            ctx.R0 = 135236576U;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_2A66;
        L_2A5A:
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            // The byte is read again since on one path R0 now holds the masked record byte; only
            // 129 leads to the bit 3 test, and a set bit 3 gives the same message as the mask-24
            // case.
            ctx.R0 = ctx.R6;
            ctx.R0 = ctx.R0 + 72;
            ctx.R0 = Read8(ctx.R0, 3507015944U);
            var __temp14 = ctx.R0;
            var __temp15 = 129U;
            var __temp16 = __temp14 - __temp15;
            ctx.Z = __temp16 == 0;
            ctx.C = __temp14 >= __temp15; ctx.V = ((int)(__temp14 ^ __temp15) & (int)(__temp14 ^ __temp16)) < 0;
            if (!ctx.Z) goto L_2A9C;
            Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            ctx.R1 = Read8(ctx.R5, 1074282504U);
            ctx.R0 = 8;
            ctx.R0 = ctx.R0 & ctx.R1;
            var __temp17 = ctx.R0;
            var __temp18 = 0U;
            var __temp19 = __temp17 - __temp18;
            ctx.Z = __temp19 == 0;
            ctx.C = __temp17 >= __temp18; ctx.V = ((int)(__temp17 ^ __temp18) & (int)(__temp17 ^ __temp19)) < 0;
            if (!ctx.Z) goto L_2A96;
            // 129 with bit 3 clear, like any other value reaching this point, falls through to the
            // tile checks.
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_2AAA;
        L_2A96:
            Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
            ctx.R0 = 135236576U;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_2A66;
        L_2A9C:
            Cycles += ROMFetch(1, 1, 0, 0, 0);
        L_2AAA:
            Cycles += 2 + ROMFetch(1, 0, 3, 0, 2);
            // GetTile receives the signed halfwords at entity+4 and entity+6, and its R0 result is
            // used as a pointer to the tile.
            ctx.R1 = 4;
            ctx.R0 = SignedHalfword(ctx.R4 + ctx.R1, 1587633825U);
            var __temp20 = 6U;
            ctx.N = (int)__temp20 < 0; ctx.Z = __temp20 == 0;
            ctx.R2 = __temp20;
            ctx.R1 = SignedHalfword(ctx.R4 + ctx.R2, 4226612204U);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134638965U;
            Funcs.GetTile(ctx);
            if (IsUnwinding && !TryResumeAt(134638964U)) return;
            Cycles += 1 + ROMFetch(5, 0, 1, 0, 1);
            ctx.R2 = ctx.R0;
            // All three tile tests must pass or the third fixed address's message is logged: bit 9
            // of this halfword clear (128 << 2 = 512), its low two bits equal to 1, and the word
            // at tile+20 zero; 0x0201 fails, 0x0001 passes both halfword tests.
            ctx.R1 = Halfword(ctx.R2, 8388736U);
            ctx.R0 = 128;
            ctx.R0 = ctx.R0 << 2;
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.Z = ctx.R0 == 0;
            if (!ctx.Z) goto L_2B02;
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 3;
            ctx.R0 = ctx.R0 & ctx.R1;
            var __temp21 = ctx.R0 - 1;
            ctx.Z = __temp21 == 0;
            if (!ctx.Z) goto L_2B02;
            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            // R6 stays zero past this test, and that zero later clears the record's first three
            // bytes.
            ctx.R6 = Word(ctx.R2 + 20, 3507474703U);
            ctx.Z = ctx.R6 == 0;
            if (!ctx.Z) goto L_2B02;
            Cycles += 2 + ROMFetch(4, 2, 2, 1, 1);
            // Masking with 239 clears bit 4 of the record's first byte before SpawnItem runs, e.g.
            // 0x18 becomes 0x08.
            ctx.R1 = Read8(ctx.R5, 1074282504U);
            ctx.R0 = 239;
            ctx.R0 = ctx.R0 & ctx.R1;
            Write8(ctx.R5, (byte)ctx.R0);
            ctx.R0 = 33742424U;
            var __temp22 = ctx.R5;
            var __temp23 = 0U;
            var __temp24 = __temp22 + __temp23;
            ctx.N = (int)__temp24 < 0; ctx.Z = __temp24 == 0;
            ctx.C = __temp24 < __temp22; ctx.V = ((int)(__temp22 ^ __temp24) & (int)(__temp23 ^ __temp24)) < 0;
            ctx.R1 = __temp24;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134639009U;
            Funcs.sub_8045BF8(ctx);
            if (IsUnwinding && !TryResumeAt(134639008U)) return;
            Cycles += ROMFetch(5, 0, 0, 0, 0);
            // SpawnItem gets entity+4, the record and 1; only the low byte of its result counts,
            // since shifting left by 24 drops the rest, and zero means failure.
            ctx.R0 = ctx.R4 + 4;
            var __temp25 = ctx.R5;
            var __temp26 = 0U;
            var __temp27 = __temp25 + __temp26;
            ctx.C = __temp27 < __temp25; ctx.V = ((int)(__temp25 ^ __temp27) & (int)(__temp26 ^ __temp27)) < 0;
            ctx.R1 = __temp27;
            var __temp28 = 1U;
            ctx.N = (int)__temp28 < 0; ctx.Z = __temp28 == 0;
            ctx.R2 = __temp28;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134639019U;
            Funcs.SpawnItem(ctx);
            if (IsUnwinding && !TryResumeAt(134639018U)) return;
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            var __temp29 = ctx.R0;
            var __temp30 = 0U;
            var __temp31 = __temp29 - __temp30;
            ctx.N = (int)__temp31 < 0; ctx.Z = __temp31 == 0;
            ctx.C = __temp29 >= __temp30; ctx.V = ((int)(__temp29 ^ __temp30) & (int)(__temp29 ^ __temp31)) < 0;
            if (!ctx.Z) goto L_2B1C;
            goto L_2B04;
        L_2B02:
            Cycles += ROMFetch(1, 1, 0, 0, 0);
        L_2B04:
            Cycles += 1 + ROMFetch(1, 1, 0, 0, 1);
            ctx.R0 = 135237124U;
        L_2A66:
            Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = Word(ctx.R0, 4159436779U);
            var __temp32 = ctx.R4;
            var __temp33 = 0U;
            var __temp34 = __temp32 + __temp33;
            ctx.N = (int)__temp34 < 0; ctx.Z = __temp34 == 0;
            ctx.C = __temp34 < __temp32; ctx.V = ((int)(__temp32 ^ __temp34) & (int)(__temp33 ^ __temp34)) < 0;
            ctx.R0 = __temp34;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134639035U;
            Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
            if (IsUnwinding && !TryResumeAt(134639034U)) return;
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_2B82;
        L_2B1C:
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            Cycles += ROMFetch(0, 1, 2, 2, 0);
            // The record's bytes at offsets 2, 1 and 0 are set to R6, which is zero on this path,
            // before FillInventoryGaps runs.
            Write8(ctx.R5 + 2, (byte)ctx.R6);
            Write8(ctx.R5 + 1, (byte)ctx.R6);
            Write8(ctx.R5, (byte)ctx.R6);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134639055U;
            Funcs.FillInventoryGaps(ctx);
            if (IsUnwinding && !TryResumeAt(134639054U)) return;
            Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 333U;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134639061U;
            Funcs.PlaySoundEffect(ctx);
            if (IsUnwinding && !TryResumeAt(134639060U)) return;
            Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
            // SubstitutePlaceholderStringTags receives a fixed constant, the entity and 0 ahead of
            // the success message, whose id is the word at a fixed address.
            ctx.R0 = 33742744U;
            var __temp35 = ctx.R4;
            var __temp36 = 0U;
            var __temp37 = __temp35 + __temp36;
            ctx.C = __temp37 < __temp35; ctx.V = ((int)(__temp35 ^ __temp37) & (int)(__temp36 ^ __temp37)) < 0;
            ctx.R1 = __temp37;
            var __temp38 = 0U;
            ctx.N = (int)__temp38 < 0; ctx.Z = __temp38 == 0;
            ctx.R2 = __temp38;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134639071U;
            Funcs.SubstitutePlaceholderStringTags(ctx);
            if (IsUnwinding && !TryResumeAt(134639070U)) return;
            Cycles += 2 + ROMFetch(3, 1, 1, 1, 1);
            ctx.R0 = 135237160U;
            ctx.R1 = Word(ctx.R0, 4159436779U);
            var __temp39 = ctx.R4;
            var __temp40 = 0U;
            var __temp41 = __temp39 + __temp40;
            ctx.N = (int)__temp41 < 0; ctx.Z = __temp41 == 0;
            ctx.C = __temp41 < __temp39; ctx.V = ((int)(__temp39 ^ __temp41) & (int)(__temp40 ^ __temp41)) < 0;
            ctx.R0 = __temp41;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134639081U;
            Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
            if (IsUnwinding && !TryResumeAt(134639080U)) return;
            Cycles += 4 + ROMFetch(4, 2, 2, 2, 2);
            // The byte at offset 14856 from the pointer stored at a fixed address is passed with
            // the entity to TriggerMonsterHouse_Async as the last step of the success path.
            ctx.R0 = 33797144U;
            ctx.R0 = Word(ctx.R0, 406853696U);
            ctx.R1 = 14856;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = Read8(ctx.R0, 4027838483U);
            var __temp42 = ctx.R4;
            var __temp43 = 0U;
            var __temp44 = __temp42 + __temp43;
            ctx.N = (int)__temp44 < 0; ctx.Z = __temp44 == 0;
            ctx.C = __temp44 < __temp42; ctx.V = ((int)(__temp42 ^ __temp44) & (int)(__temp43 ^ __temp44)) < 0;
            ctx.R0 = __temp44;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134639097U;
            Funcs.TriggerMonsterHouse_Async(ctx);
            if (IsUnwinding && !TryResumeAt(134639096U)) return;
        L_2B82:
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            // Pops R4–R6, then the saved link register into R0, undoing the push from entry.
            var __temp45 = ctx.R13;
            var __temp46 = __temp45;
            ctx.R4 = Read32(__temp46, 1191200512U);
            ctx.R5 = Read32(__temp46 + 4, 1191200512U);
            ctx.R6 = Read32(__temp46 + 8, 1191200512U);
            Cycles -= SequentialSaving(__temp46, 3);
            ctx.R13 = __temp45 + 12;
            var __temp47 = ctx.R13;
            var __temp48 = __temp47;
            ctx.R0 = Read32(__temp48, 0U);
            ctx.R13 = __temp47 + 4;
            var __temp49 = ctx.R0;
            Cycles += JumpCycles(__temp49, (__temp49 & 1) != 0);
            // A popped address equal to the entry return address simply returns; one inside this
            // function's own address range throws JumpError, and any other goes through
            // IndirectJump.
            if ((__temp49 & ~(uint)1) != _origReturn) {
                if ((__temp49 & ~(uint)1) - 134638854U < 134639124U - 134638854U) {
                    throw JumpError("HandlePlaceItemAction_Async", 134639100U, __temp49);
                }
                IndirectJump(ctx, __temp49);
            }
        }
    }
}
