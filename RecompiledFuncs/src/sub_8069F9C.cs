/*
 * Works on emulated CPU registers held in a RecompContext. R0 and R1 carry two entity pointers and
 * R2 a third pointer. Both entities must pass EntityIsValid and must differ. Two updates may then
 * change byte fields in the block whose address is stored at the second entity's offset 112. The
 * first copies a nonzero byte from the first entity's block into whichever of the second block's
 * offsets 94 or 95 holds 40, then posts a message and calls EndAbilityImmuneStatus. The second
 * runs when the byte at offset 346 is set: it may store a type value at offset 92 and post another
 * message. R4–R9 and R14 are saved on the emulated stack on entry and restored at the shared exit,
 * and Scheduler.Cycles is charged throughout.
 */
using System;
using LibRecomp;
using AGBModern;
using static LibRecomp.Recomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Reads its arguments from R0–R2 of ctx and works only through memory writes and the
            /// routines it calls; registers R4–R9 hold its working values across those calls.
            /// </summary>
            public static void sub_8069F9C(RecompContext ctx) {
                // The caller's return address with bit 0 cleared; at the exit it is compared with
                // the popped target to choose a plain return. For example, R14 = 0x08001235 gives
                // _ret = 0x08001234.
                uint _ret = ctx.R14 & ~1u;
                uint res;
                
                // Entry fetch cost is charged first. Pending events are handled only here, before
                // the prologue, once Cycles has reached NextEvent.
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 2, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    HandleEvents(ctx);
                
                // Pushes five words with R4 at the lowest address and R14 at SP+16; the exit pops
                // them in the same layout.
                ctx.R13 -= 20u;
                Memory.Write32(ctx.R13 + 0 * 4, ctx.R4);
                Memory.Write32(ctx.R13 + 1 * 4, ctx.R5);
                Memory.Write32(ctx.R13 + 2 * 4, ctx.R6);
                Memory.Write32(ctx.R13 + 3 * 4, ctx.R7);
                Memory.Write32(ctx.R13 + 4 * 4, ctx.R14);
                
                // SequentialSaving is subtracted after each multi-word store or load, as a timing
                // refund for the sequential accesses of that block.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
                
                // R8 and R9 are copied through R6 and R7 so they can be saved as a second pair.
                // The exit restores them the same indirect way before R4–R7 are popped.
                ctx.R7 = ctx.R9;
                ctx.R6 = ctx.R8;
                
                ctx.R13 -= 8u;
                Memory.Write32(ctx.R13 + 0 * 4, ctx.R6);
                Memory.Write32(ctx.R13 + 1 * 4, ctx.R7);
                
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
                
                // Reserves a 4-byte scratch area at SP that later serves as a byte buffer holding
                // up to two candidate values.
                ctx.R13 -= 4u;
                // R8 keeps the first argument, R6 the second and R9 the third for the whole body,
                // because every call reuses R0–R3.
                ctx.R8 = ctx.R0;
                ctx.R6 = (uint)(ctx.R1 + 0);
                ctx.N = (int)ctx.R6 < 0;
                ctx.Z = ctx.R6 == 0u;
                ctx.C = false;
                ctx.V = false;
                ctx.R9 = ctx.R2;
                
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the return point with bit 0 set: 134651825 = 134651824 | 1, and
                // TryResumeAt receives the even address. If unwinding and the resume fails, the
                // method returns at once, without restoring the saved registers or SP.
                ctx.R14 = 134651825u;
                Funcs.EntityIsValid(ctx);
                if (IsUnwinding && !TryResumeAt(134651824u))
                    return;
                
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The shift keeps only the low byte of the result. A zero byte means the check
                // failed, and control branches to the common exit.
                ctx.R0 <<= 24;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                ctx.C = true;
                ctx.V = false;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0806A0FA;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Runs the same validity check on the second entity, with the same low-byte test.
                ctx.R0 = (uint)(ctx.R6 + 0);
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                ctx.C = false;
                ctx.V = false;
                
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134651839u;
                Funcs.EntityIsValid(ctx);
                if (IsUnwinding && !TryResumeAt(134651838u))
                    return;
                
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 <<= 24;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                ctx.C = true;
                ctx.V = false;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0806A0FA;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Subtracts the second pointer from the first; equal pointers mean the same
                // entity, and the routine exits with no change.
                res = ctx.R8 - ctx.R6;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0u;
                ctx.C = ctx.R8 >= ctx.R6;
                ctx.V = (int)((ctx.R8 ^ ctx.R6) & (ctx.R8 ^ res)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0806A0FA;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 0, 3, 0, 3);
                ctx.R0 = ctx.R8;
                // R2 and R3 both hold the word at first+112. R7 holds the word at second+112 and
                // is the base for every later field read and write.
                ctx.R2 = Loads.Word(ctx.R0 + 112, 0x6F376F37);
                ctx.R3 = ctx.R2;
                ctx.R7 = Loads.Word(ctx.R6 + 112, 0x42644264);
                // R4 starts as 0xFFFFFFFF, meaning no slot. A byte of 40 at offset 94 sets it to
                // 0, and one at offset 95 sets it to 1. The second test runs last, so when both
                // hold 40, R4 ends at 1.
                ctx.R4 = 1;
                ctx.R4 = 0u - ctx.R4;
                ctx.R0 = ctx.R7;
                ctx.R0 += 94;
                ctx.R0 = Memory.Read8(ctx.R0, 0xD100D100);
                ctx.Z = ctx.R0 - 40u == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R4 = 0u;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R7;
                ctx.R0 += 95;
                ctx.R0 = Memory.Read8(ctx.R0, 0xD100D100);
                ctx.Z = ctx.R0 - 40u == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R4 = 1u;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.N = (int)ctx.R4 < 0;
                ctx.V = false;
                // A still-negative R4 means neither slot held 40, so the whole copy part is
                // skipped.
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0806A068;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                // Gathers candidates from the first entity's block. A nonzero byte at +94 goes to
                // SP[0], and a nonzero byte at +95 goes to SP[R1]. R1 ends as the count. For
                // example, +94 = 0 and +95 = 7 give SP[0] = 7 and R1 = 1.
                ctx.R1 = 0u;
                ctx.R0 = ctx.R2;
                ctx.R0 += 94;
                ctx.R2 = Memory.Read8(ctx.R0, 0xD002D002);
                ctx.Z = ctx.R2 == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                    ctx.R0 = ctx.R13;
                    Memory.Write8(ctx.R0, (byte)ctx.R2);
                    ctx.R1 = 1u;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R3;
                ctx.R0 += 95;
                ctx.R2 = Memory.Read8(ctx.R0, 0xD003D003);
                ctx.Z = ctx.R2 == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                    ctx.R3 = ctx.R13;
                    ctx.R0 = ctx.R3 + ctx.R1;
                    Memory.Write8(ctx.R0, (byte)ctx.R2);
                    ctx.R1 = (uint)(ctx.R1 + 1);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // A count of 0 leaves nothing to copy. A count of 1 uses index 0 directly, with no
                // random draw.
                ctx.Z = ctx.R1 == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0806A068;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R1 - 1u == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R1 = 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0806A030;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // With two candidates, DungeonRandInt is called with R0 = 2, and its result
                // becomes the buffer index. A negative result skips the copy.
                ctx.R0 = (uint)(ctx.R1 + 0);
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134651947u;
                Funcs.DungeonRandInt(ctx);
                if (IsUnwinding && !TryResumeAt(134651946u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = ctx.R0;
                ctx.N = (int)ctx.R1 < 0;
                ctx.V = false;
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0806A068;
                }
                
                L_0806A030:
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(9, 3, 2, 4, 1);
                // The destination is R7+94+R4, the slot that held 40, and the source is SP[R1].
                // For example, R4 = 1 and R1 = 0 write SP[0] to R7+95.
                ctx.R0 = ctx.R7;
                ctx.R0 += 94;
                ctx.R0 += ctx.R4;
                ctx.R1 = (uint)(ctx.R1 + ctx.R13);
                ctx.R1 = Memory.Read8(ctx.R1, 0x48324832);
                Memory.Write8(ctx.R0, (byte)ctx.R1);
                // Sets to 1 the byte at offset 12 of the block whose address is stored at
                // 0x0203B418.
                ctx.R0 = 0x0203B418;
                ctx.R1 = Loads.Word(ctx.R0, 0x73087308);
                ctx.R0 = 1u;
                Memory.Write8(ctx.R1 + 12, (byte)ctx.R0);
                // Prepares SubstitutePlaceholderStringTags with R0 = 0x0202DF98, R1 = the second
                // entity and R2 = 0. The message call that follows takes its text word from
                // 0x080FCC7C in R2, with the two entities in R0 and R1.
                ctx.R0 = 0x0202DF98;
                ctx.R1 = (uint)(ctx.R6 + 0);
                ctx.C = false;
                ctx.V = false;
                ctx.R2 = 0u;
                ctx.N = (int)ctx.R2 < 0;
                ctx.Z = ctx.R2 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134651983u;
                Funcs.SubstitutePlaceholderStringTags(ctx);
                if (IsUnwinding && !TryResumeAt(134651982u))
                    return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x080FCC7C;
                ctx.R2 = Loads.Word(ctx.R0, 0x1C311C31);
                ctx.R0 = ctx.R8;
                ctx.R1 = (uint)(ctx.R6 + 0);
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0u;
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134651995u;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (IsUnwinding && !TryResumeAt(134651994u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Passes the second entity to sub_8042900. EndAbilityImmuneStatus then gets the
                // first entity in R0 and the second in R1, and control falls into the second part.
                ctx.R0 = (uint)(ctx.R6 + 0);
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134652001u;
                Funcs.sub_8042900(ctx);
                if (IsUnwinding && !TryResumeAt(134652000u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R8;
                ctx.R1 = (uint)(ctx.R6 + 0);
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0u;
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134652009u;
                Funcs.EndAbilityImmuneStatus(ctx);
                if (IsUnwinding && !TryResumeAt(134652008u))
                    return;
                
                L_0806A068:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                // 173 << 1 = 346 gives the offset of a byte in the second block. This label is
                // reached both after the copy and from every skip branch. A zero byte there sends
                // control to the exit.
                ctx.R0 = 173u;
                ctx.R0 <<= 1;
                ctx.R1 = ctx.R7 + ctx.R0;
                ctx.R0 = Memory.Read8(ctx.R1, 0xD042D042);
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                ctx.C = true;
                ctx.V = false;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0806A0FA;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                // The byte is cleared before the remaining checks, so it is consumed even when a
                // later test exits early.
                ctx.R0 = 0u;
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                ctx.R0 = (uint)(ctx.R6 + 0);
                ctx.C = false;
                ctx.V = false;
                // Calls AbilityIsActive with the second entity and 59. A zero low byte in the
                // result exits.
                ctx.R1 = 59u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134652033u;
                Funcs.AbilityIsActive(ctx);
                if (IsUnwinding && !TryResumeAt(134652032u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 <<= 24;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                ctx.C = true;
                ctx.V = false;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0806A0FA;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Calls GetMoveTypeForMonster with the first entity and the third pointer, and
                // keeps the low byte of its result in R5.
                ctx.R0 = ctx.R8;
                ctx.R1 = ctx.R9;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134652047u;
                Funcs.GetMoveTypeForMonster(ctx);
                if (IsUnwinding && !TryResumeAt(134652046u))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R0 <<= 24;
                ctx.R5 = ctx.R0 >> 24;
                ctx.R1 = ctx.R9;
                // When the halfword at third+2 equals 31, R5 is replaced by a byte from the table
                // at 0x080F51E4. That byte is indexed by the low byte of GetApparentWeather for
                // the first entity. Otherwise R5 keeps the move type.
                ctx.R0 = Loads.Halfword(ctx.R1 + 2, 0xD107D107);
                res = ctx.R0 - 31u;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0u;
                ctx.C = ctx.R0 >= 31u;
                ctx.V = (int)((ctx.R0 ^ 31u) & (ctx.R0 ^ res)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R8;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134652065u;
                    Funcs.GetApparentWeather(ctx);
                    if (IsUnwinding && !TryResumeAt(134652064u))
                        return;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 0, 2);
                    ctx.R0 <<= 24;
                    ctx.R0 >>= 24;
                    ctx.R1 = 0x080F51E4;
                    ctx.R0 += ctx.R1;
                    ctx.R5 = Memory.Read8(ctx.R0, 0xD025D025);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // A zero R5 ends the routine with no type change.
                ctx.N = (int)ctx.R5 < 0;
                ctx.Z = ctx.R5 == 0u;
                ctx.C = true;
                ctx.V = false;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0806A0FA;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R6;
                ctx.R1 = (uint)(ctx.R5 + 0);
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0u;
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134652087u;
                // A nonzero low byte from MonsterIsType(second, R5) exits, so the write below
                // happens only when the check returned zero.
                Funcs.MonsterIsType(ctx);
                if (IsUnwinding && !TryResumeAt(134652086u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 <<= 24;
                ctx.R0 >>= 24;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                ctx.C = true;
                ctx.V = false;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0806A0FA;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 4, 3, 1, 0);
                // On this path R0 is 0, left by the MonsterIsType test. Offset 92 therefore gets
                // R5 and offset 93 gets 0. R1, advanced by 153 from 93, addresses offset 246,
                // which is set to 1.
                ctx.R4 = ctx.R7;
                ctx.R4 += 92;
                Memory.Write8(ctx.R4, (byte)ctx.R5);
                ctx.R1 = ctx.R7;
                ctx.R1 += 93;
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                ctx.R1 += 153;
                ctx.R0 = 1u;
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                ctx.R0 = 0x0202DF98;
                ctx.R1 = (uint)(ctx.R6 + 0);
                ctx.C = false;
                ctx.V = false;
                ctx.R2 = 0u;
                ctx.N = (int)ctx.R2 < 0;
                ctx.Z = ctx.R2 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134652123u;
                Funcs.SubstitutePlaceholderStringTags(ctx);
                if (IsUnwinding && !TryResumeAt(134652122u))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // R4 still addresses offset 92 after the call. The byte reread there goes to
                // GetUnformattedTypeString, and strcpy then copies the returned string to
                // 0x0202DE58.
                ctx.R0 = Memory.Read8(ctx.R4, 0xF92AF92A);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134652129u;
                Funcs.GetUnformattedTypeString(ctx);
                if (IsUnwinding && !TryResumeAt(134652128u))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                ctx.R1 = (uint)(ctx.R0 + 0);
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0u;
                ctx.C = false;
                ctx.V = false;
                ctx.R0 = 0x0202DE58;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134652137u;
                Funcs.strcpy(ctx);
                if (IsUnwinding && !TryResumeAt(134652136u))
                    return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                // Posts the second message, using the text word at 0x080FCCAC, then passes the
                // second entity to sub_8042968.
                ctx.R0 = 0x080FCCAC;
                ctx.R2 = Loads.Word(ctx.R0, 0x1C311C31);
                ctx.R0 = ctx.R8;
                ctx.R1 = (uint)(ctx.R6 + 0);
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0u;
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134652149u;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (IsUnwinding && !TryResumeAt(134652148u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)(ctx.R6 + 0);
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134652155u;
                Funcs.sub_8042968(ctx);
                if (IsUnwinding && !TryResumeAt(134652154u))
                    return;
                
                L_0806A0FA:
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
                // The shared exit drops the 4-byte scratch area and pops the saved pair through R3
                // and R4 into R8 and R9. It then pops R4–R7 and finally the return target,
                // mirroring the entry layout.
                ctx.R13 += 4u;
                ctx.R0 = ctx.R13;
                ctx.R3 = Memory.Read32(ctx.R0 + 0 * 4, 0x46A146A1);
                ctx.R4 = Memory.Read32(ctx.R0 + 1 * 4, 0x46A146A1);
                
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R0, 2);
                
                ctx.R13 += 8u;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R0 = ctx.R13;
                ctx.R4 = Memory.Read32(ctx.R0 + 0 * 4, 0x47004700);
                ctx.R5 = Memory.Read32(ctx.R0 + 1 * 4, 0x47004700);
                ctx.R6 = Memory.Read32(ctx.R0 + 2 * 4, 0x47004700);
                ctx.R7 = Memory.Read32(ctx.R0 + 3 * 4, 0x47004700);
                
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R0, 4);
                
                ctx.R13 += 16u;
                ctx.R0 = ctx.R13;
                ctx.R0 = Memory.Read32(ctx.R0, 0xB418B418);
                // A target equal to _ret after clearing bit 0 is a plain return. A target inside
                // this routine's own span, 0x08069F9E to 0x0806A11F, throws JumpError. Any other
                // target is handed to IndirectJump.
                uint target0 = ctx.R0;
                ctx.R13 += 4u;
                Scheduler.Cycles += CPUTiming.JumpCycles(target0, (target0 & 1) != 0);
                if ((target0 & ~1u) != _ret) {
                    if ((target0 & ~1u) >= 0x08069F9E && (target0 & ~1u) <= 0x0806A11F) throw JumpError("sub_8069F9C", 0x0806A106u, target0);
                    IndirectJump(ctx, target0);
                    return;
                }
            }
        }
    }
}
