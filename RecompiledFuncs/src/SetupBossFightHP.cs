/*
 * Four routines run Thumb-style register code on a RecompContext: each reads its arguments from
 * ctx registers, touches emulated memory through Memory, Word, Halfword and Read8, adds to Cycles
 * as it goes, and calls other routines in this class in a fixed order. Every method follows the
 * same frame: it records the entry R14 with bit 0 cleared, calls HandleEvents if Cycles has
 * reached NextEvent, pushes R14 and, where needed, R4–R6 onto the stack at R13, and at the end
 * pops the saved R14 into a scratch register and returns through it. After each nested call the
 * method stops early if IsUnwinding is set and TryResumeAt rejects the address just after the
 * call. SetupBossFightHP writes fields under the pointer at R0 + 0x70 and a halfword under the
 * pointer stored at 0x203B418, sub_8086AC0 and sub_8086AE4 gate a call on bytes read through that
 * same pointer, and sub_8086B14 drives a series of calls using three looked-up entities.
 */
using LibRecomp;
using AGBModern;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Takes R0 as a base pointer, R1 as an optional 16-bit value and R2 as a halfword; on
            /// return R4–R6 and R13 are restored, while R0 ends up holding the popped return
            /// address.
            /// </summary>
            public static void SetupBossFightHP(RecompContext ctx)
            {
                // Entry link register with the Thumb bit masked off; compared against the popped
                // address at the end to tell a plain return from a jump elsewhere.
                uint returnAddress = ctx.R14 & ~1u;
                Cycles += 2 + ROMFetch(8, 2, 3, 2, 1);
                // Pending scheduler events run before the body whenever the accumulated cycle
                // count has reached NextEvent.
                if (Cycles >= NextEvent)
                    HandleEvents(ctx);
                uint sp = ctx.R13;
                // Four words are pushed as one block: R4, R5, R6 then R14 from low to high
                // address, so the later pop of three words followed by one word restores them in
                // the same order.
                sp -= 16;
                Memory.Write32(sp, ctx.R4);
                Memory.Write32(sp + 4, ctx.R5);
                Memory.Write32(sp + 8, ctx.R6);
                Memory.Write32(sp + 12, ctx.R14);
                // The block store is charged once above; SequentialSaving for the four-word run at
                // sp is then taken back off Cycles.
                Cycles -= SequentialSaving(sp, 4);
                ctx.R13 = sp;
                // R5 keeps the base argument across both calls below, because R0 is reused as a
                // scratch and argument register.
                ctx.R5 = ctx.R0;
                // Shifting left then logically right by 16 keeps only the low halfword of R2, e.g.
                // R2 = 0x00012345 gives R4 = 0x2345; it is stored later at the 0x66A offset.
                ctx.R2 = ctx.R2 << 16;
                ctx.R4 = ctx.R2 >> 16; // lsrs r4, r2, #0x10
                // R3 is the pointer held in the word at base + 0x70; all the field writes below
                // are relative to it.
                ctx.R3 = Word(ctx.R5 + 0x70, 553066743u);
                ctx.R2 = ctx.R3; // movs r2, r3
                // R12 and R6 both end up as R3 + 0xF7; the byte there is set to 1, and R12 is used
                // again to read it back before the first call.
                ctx.R0 = 0xF7;
                ctx.R0 = ctx.R0 + ctx.R3;
                ctx.R12 = ctx.R0; // mov ip, r0
                ctx.R0 = 1;
                ctx.R6 = ctx.R12; // mov r6, ip
                Memory.Write8(ctx.R6, (byte)ctx.R0);
                // Copies the halfword at R3 + 0x10 into R3 + 0x12 before R3 + 0x10 may be
                // overwritten, so the previous value is kept in the neighbouring field.
                ctx.R0 = Halfword(ctx.R3 + 0x10, 687876352u);
                Memory.Write16(ctx.R3 + 0x12, (ushort)ctx.R0);
                var cond = ctx.R1;
                ctx.Z = cond == 0;
                // When R1 is zero the halfwords at R3 + 0x10 and R3 + 0xE are left unchanged;
                // otherwise the low 16 bits of R1 go into both, e.g. R1 = 0x1F4 writes 0x01F4 to
                // each.
                if (ctx.Z)
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                else
                {
                    Cycles += ROMFetch(0, 1, 0, 1, 0);
                    Memory.Write16(ctx.R3 + 0x10, (ushort)ctx.R1);
                    Memory.Write16(ctx.R3 + 0xe, (ushort)ctx.R1);
                }
                Cycles += 4 + ROMFetch(4, 3, 4, 2, 2);
                // The word at 0x203B418 is itself a pointer; R4's halfword is stored at that
                // pointer plus 0x66A.
                ctx.R0 = 0x203B418;
                ctx.R0 = Word(ctx.R0, 406853696u);
                ctx.R1 = 0x66A;
                ctx.R0 = ctx.R0 + ctx.R1;
                Memory.Write16(ctx.R0, (ushort)ctx.R4);
                // R0 = R3 + 0x8C becomes the first argument of SetDefaultIQSkills; the flags
                // follow add rules, with C set on unsigned wrap past 2^32 and V on signed
                // overflow.
                ctx.R0 = ctx.R2;
                var __tmp = ctx.R0;
                var __tmp0 = 0x8Cu;
                var __result = __tmp + __tmp0;
                ctx.N = (__result & 0x80000000) != 0;
                ctx.Z = __result == 0;
                ctx.C = __result < __tmp;
                ctx.V = (((__tmp ^ __result) & (__tmp0 ^ __result)) & 0x80000000) != 0;
                ctx.R0 = __result;
                ctx.R2 = ctx.R12; // mov r2, ip
                // R1 becomes the byte at R3 + 0xF7 written above, passed as the second argument.
                ctx.R1 = Memory.Read8(ctx.R2, 4176869621u);
                Cycles += ROMFetch(1, 1, 0, 0, 0); // bl taken
                // R14 gets the address following this call with bit 0 set; the same address
                // without bit 0 is what TryResumeAt is checked against below.
                ctx.R14 = 0x8086AAA + 1;
                SetDefaultIQSkills(ctx);
                // If an unwind is in progress and resuming after this call is not accepted, the
                // method returns at once without restoring its stack frame.
                if (IsUnwinding && !TryResumeAt(0x8086AAA))
                    return;
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // Adding zero copies R5 into R0 and sets N and Z from it; C and V always come out
                // false for a zero addend.
                var __tmp1 = ctx.R5;
                var __tmp2 = 0u;
                var __result1 = unchecked(__tmp1 + __tmp2);
                ctx.N = (__result1 & 0x80000000) != 0;
                ctx.Z = __result1 == 0;
                ctx.C = __result1 < __tmp1;
                ctx.V = (((__tmp1 ^ __result1) & (__tmp2 ^ __result1)) & 0x80000000) != 0;
                ctx.R0 = __result1;
                Cycles += ROMFetch(1, 1, 0, 0, 0); // bl taken
                ctx.R14 = 0x8086AB0 + 1;
                LoadIQSkills(ctx);
                if (IsUnwinding && !TryResumeAt(0x8086AB0))
                    return;
                Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                // Pops R4–R6 from the three words at R13, then the saved R14 into R0 as the jump
                // target.
                var sp1 = ctx.R13;
                ctx.R4 = Memory.Read32(sp1, 1191200512u);
                ctx.R5 = Memory.Read32(sp1 + 4, 1191200512u);
                ctx.R6 = Memory.Read32(sp1 + 8, 1191200512u);
                Cycles -= SequentialSaving(sp1, 3);
                ctx.R13 = sp1 + 12;
                var sp2 = ctx.R13;
                ctx.R0 = Memory.Read32(sp2, 0u);
                ctx.R13 = sp2 + 4;
                var target = ctx.R0;
                Cycles += JumpCycles(target, (target & 1u) != 0);
                // A popped target equal to the entry return address ends the method normally; any
                // other target inside this routine's own address range throws JumpError, and a
                // target outside it is handed to IndirectJump.
                if ((target & ~1u) != returnAddress)
                {
                    if ((target & ~1u) >= 0x8086A72 && (target & ~1u) <= 0x8086ABF)
                        throw JumpError(nameof(SetupBossFightHP), 0x8086AB4, target);
                    IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Calls IsFloorOver and, only when the low byte of its result is zero and the byte at
            /// offset 2 under the pointer in 0x203B418 is also zero, calls FlushTempCutsceneFlags.
            /// </summary>
            public static void sub_8086AC0(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                Cycles += 0 + ROMFetch(0, 1, 2, 0, 0);
                if (Cycles >= NextEvent)
                    HandleEvents(ctx);
                uint sp = ctx.R13;
                // Only R14 is pushed, one word below R13.
                Memory.Write32(sp - 4, ctx.R14);
                ctx.R13 = sp - 4;
                Cycles += ROMFetch(1, 1, 0, 0, 0); // bl taken
                ctx.R14 = 0x8086AC6 + 1;
                IsFloorOver(ctx);
                if (IsUnwinding && !TryResumeAt(0x8086AC6))
                    return;
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                var __tmp = ctx.R0;
                // Shifting left by 24 moves only the low byte of the IsFloorOver result into the
                // tested value, so bits 8–31 are ignored; e.g. a result of 0x100 tests as zero.
                ctx.R0 = __tmp << 24;
                var __tmp0 = ctx.R0;
                var __tmp1 = 0u;
                var __result = unchecked(__tmp0 - __tmp1);
                ctx.N = (__result & 0x80000000) != 0;
                ctx.Z = __result == 0;
                ctx.C = __tmp0 >= __tmp1;
                ctx.V = (((__tmp0 ^ __tmp1) & (__tmp0 ^ __result)) & 0x80000000) != 0;
                // A non-zero byte skips straight to the return.
                if (!ctx.Z)
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                else
                {
                    // Same pointer load as in SetupBossFightHP, but here the byte at pointer + 2
                    // is read and compared with zero.
                    Cycles += 3 + ROMFetch(2, 1, 1, 2, 1);
                    ctx.R0 = 0x203B418;
                    ctx.R0 = Word(ctx.R0, 671098880u);
                    ctx.R0 = Memory.Read8(ctx.R0 + 2, 3506557185u);
                    var __tmp2 = ctx.R0;
                    var __tmp3 = 0u;
                    var __result1 = unchecked(__tmp2 - __tmp3);
                    ctx.N = (__result1 & 0x80000000) != 0;
                    ctx.Z = __result1 == 0;
                    ctx.C = __tmp2 >= __tmp3;
                    ctx.V = (((__tmp2 ^ __tmp3) & (__tmp2 ^ __result1)) & 0x80000000) != 0;
                    if (!ctx.Z)
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    else
                    {
                        // Only reached when both tested bytes are zero.
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0); // bl taken
                        ctx.R14 = 0x8086ADA + 1;
                        FlushTempCutsceneFlags(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8086ADA))
                            return;
                    }
                }
                Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                var sp1 = ctx.R13;
                // The saved R14 is popped into R0, so this routine returns with R0 overwritten by
                // that address rather than the IsFloorOver result.
                ctx.R0 = Memory.Read32(sp1, 0u);
                ctx.R13 = sp1 + 4;
                var target = ctx.R0;
                Cycles += JumpCycles(target, (target & 1u) != 0);
                if ((target & ~1u) != returnAddress)
                {
                    if ((target & ~1u) >= 0x8086AC2 && (target & ~1u) <= 0x8086AE3)
                        throw JumpError(nameof(sub_8086AC0), 0x8086ADC, target);
                    IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Returns a byte in R0: 1 when the byte at offset 0x65C under the pointer in 0x203B418
            /// is zero, otherwise the low byte of HasRecruitedMon called with the sign-extended low
            /// halfword of the incoming R0.
            /// </summary>
            public static void sub_8086AE4(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                Cycles += 4 + ROMFetch(4, 3, 3, 2, 2);
                if (Cycles >= NextEvent)
                    HandleEvents(ctx);
                uint sp = ctx.R13;
                Memory.Write32(sp - 4, ctx.R14);
                ctx.R13 = sp - 4;
                // Left 16 then arithmetic right 16 sign-extends the low halfword into R1, e.g. R0
                // = 0x0000FFFE gives R1 = 0xFFFFFFFE.
                ctx.R0 = ctx.R0 << 16;
                ctx.R1 = unchecked((uint)((int)ctx.R0 >> 16));
                ctx.R0 = 0x203B418;
                ctx.R0 = Word(ctx.R0, 411048064u);
                ctx.R2 = 0x65C;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = Memory.Read8(ctx.R0, 3490304009u);
                var __tmp = ctx.R0;
                var __tmp0 = 0u;
                var __result = unchecked(__tmp - __tmp0);
                // Comparing with zero leaves C always true and V always false; only Z chooses the
                // branch.
                ctx.Z = __result == 0;
                ctx.C = __tmp >= __tmp0;
                ctx.V = (((__tmp ^ __tmp0) & (__tmp ^ __result)) & 0x80000000) != 0;
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    // Zero byte: the result is 1 and HasRecruitedMon is not called.
                    var __tmp4 = 1u;
                    ctx.N = (__tmp4 & 0x80000000) != 0;
                    ctx.Z = __tmp4 == 0;
                    ctx.R0 = __tmp4;
                }
                else
                {
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // Adding zero copies the sign-extended argument into R0, the callee's first
                    // argument register.
                    var __tmp1 = ctx.R1;
                    var __tmp2 = 0u;
                    var __result1 = unchecked(__tmp1 + __tmp2);
                    ctx.N = (__result1 & 0x80000000) != 0;
                    ctx.Z = __result1 == 0;
                    ctx.C = __result1 < __tmp1;
                    ctx.V = (((__tmp1 ^ __result1) & (__tmp2 ^ __result1)) & 0x80000000) != 0;
                    ctx.R0 = __result1;
                    Cycles += ROMFetch(1, 1, 0, 0, 0); // bl taken
                    ctx.R14 = 0x8086AFE + 1;
                    HasRecruitedMon(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8086AFE))
                        return;
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // Shift left then logical right by 24 keeps the low byte, e.g. 0x1234 becomes
                    // 0x34.
                    ctx.R0 = ctx.R0 << 24;
                    var __tmp3 = ctx.R0 >> 24;
                    ctx.N = (__tmp3 & 0x80000000) != 0;
                    ctx.Z = __tmp3 == 0;
                    ctx.C = (((uint)ctx.R0) & 0x800000) != 0;
                    ctx.R0 = __tmp3;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                var sp1 = ctx.R13;
                // The return address is popped into R1, so the byte result in R0 survives the
                // return.
                ctx.R1 = Memory.Read32(sp1, 0u);
                ctx.R13 = sp1 + 4;
                var target = ctx.R1;
                Cycles += JumpCycles(target, (target & 1u) != 0);
                if ((target & ~1u) != returnAddress)
                {
                    if ((target & ~1u) >= 0x8086AE6 && (target & ~1u) <= 0x8086B11)
                        throw JumpError(nameof(sub_8086AE4), 0x8086B10, target);
                    IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Saves R4–R6, R14 and then R8, calls a fixed series of routines, and restores
            /// everything in reverse order before returning through the popped R14.
            /// </summary>
            public static void sub_8086B14(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                Cycles += 0 + ROMFetch(0, 2, 3, 0, 0);
                if (Cycles >= NextEvent)
                    HandleEvents(ctx);
                uint sp = ctx.R13;
                sp -= 16;
                Memory.Write32(sp, ctx.R4);
                Memory.Write32(sp + 4, ctx.R5);
                Memory.Write32(sp + 8, ctx.R6);
                Memory.Write32(sp + 12, ctx.R14);
                Cycles -= SequentialSaving(sp, 4);
                ctx.R13 = sp;
                // R8 is saved by copying it into R6 and pushing that one word below the four-word
                // block; it is restored the same way at the end.
                ctx.R6 = ctx.R8;
                var sp1 = ctx.R13;
                Memory.Write32(sp1 - 4, ctx.R6);
                ctx.R13 = sp1 - 4;
                Cycles += ROMFetch(1, 1, 0, 0, 0); // bl taken
                ctx.R14 = 0x8086B1E + 1;
                CutsceneGetLeader(ctx);
                if (IsUnwinding && !TryResumeAt(0x8086B1E))
                    return;
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                // R8 holds the CutsceneGetLeader result for the halfword reads near the end.
                ctx.R8 = ctx.R0;
                // GetEntityFromMonsterBehavior is called with 4 and then with 3; the results are
                // kept in R6 and R5.
                ctx.R0 = 4u;
                ctx.N = (ctx.R0 & 0x80000000) != 0;
                ctx.Z = ctx.R0 == 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0); // bl taken
                ctx.R14 = 0x8086B26 + 1;
                GetEntityFromMonsterBehavior(ctx);
                if (IsUnwinding && !TryResumeAt(0x8086B26))
                    return;
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                var __tmp = ctx.R0;
                var __tmp0 = 0u;
                var __result = unchecked(__tmp + __tmp0);
                ctx.C = __result < __tmp;
                ctx.V = (((__tmp ^ __result) & (__tmp0 ^ __result)) & 0x80000000) != 0;
                ctx.R6 = __result;
                ctx.R0 = 3u;
                ctx.N = (ctx.R0 & 0x80000000) != 0;
                ctx.Z = ctx.R0 == 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0); // bl taken
                ctx.R14 = 0x8086B2E + 1;
                GetEntityFromMonsterBehavior(ctx);
                if (IsUnwinding && !TryResumeAt(0x8086B2E))
                    return;
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                var __tmp1 = ctx.R0;
                var __tmp2 = 0u;
                var __result1 = unchecked(__tmp1 + __tmp2);
                ctx.C = __result1 < __tmp1;
                ctx.V = (((__tmp1 ^ __result1) & (__tmp2 ^ __result1)) & 0x80000000) != 0;
                ctx.R5 = __result1;
                // DungeonStartNewBGM gets 0x72 in R0.
                ctx.R0 = 0x72u;
                ctx.N = (ctx.R0 & 0x80000000) != 0;
                ctx.Z = ctx.R0 == 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0); // bl taken
                ctx.R14 = 0x8086B36 + 1;
                DungeonStartNewBGM(ctx);
                if (IsUnwinding && !TryResumeAt(0x8086B36))
                    return;
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0); // bl taken
                ctx.R14 = 0x8086B3A + 1;
                sub_8085374(ctx);
                if (IsUnwinding && !TryResumeAt(0x8086B3A))
                    return;
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0); // bl taken
                ctx.R14 = 0x8086B3E + 1;
                sub_80854D4(ctx);
                if (IsUnwinding && !TryResumeAt(0x8086B3E))
                    return;
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 4u;
                ctx.N = (ctx.R0 & 0x80000000) != 0;
                ctx.Z = ctx.R0 == 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0); // bl taken
                ctx.R14 = 0x8086B44 + 1;
                sub_8085930(ctx);
                if (IsUnwinding && !TryResumeAt(0x8086B44))
                    return;
                Cycles += 1 + ROMFetch(3, 1, 1, 0, 1);
                // R4 is set to 0x8086A3D and copied into R0 for sub_80855E4; the later
                // _call_via_r4 call is made with R5, the entity from behaviour 3, in R0.
                ctx.R4 = 0x8086A3D;
                var __tmp3 = ctx.R4;
                var __tmp4 = 0u;
                var __result2 = unchecked(__tmp3 + __tmp4);
                ctx.N = (__result2 & 0x80000000) != 0;
                ctx.Z = __result2 == 0;
                ctx.C = __result2 < __tmp3;
                ctx.V = (((__tmp3 ^ __result2) & (__tmp4 ^ __result2)) & 0x80000000) != 0;
                ctx.R0 = __result2;
                Cycles += ROMFetch(1, 1, 0, 0, 0); // bl taken
                ctx.R14 = 0x8086B4C + 1;
                sub_80855E4(ctx);
                if (IsUnwinding && !TryResumeAt(0x8086B4C))
                    return;
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                var __tmp5 = ctx.R5;
                var __tmp6 = 0u;
                var __result3 = unchecked(__tmp5 + __tmp6);
                ctx.N = (__result3 & 0x80000000) != 0;
                ctx.Z = __result3 == 0;
                ctx.C = __result3 < __tmp5;
                ctx.V = (((__tmp5 ^ __result3) & (__tmp6 ^ __result3)) & 0x80000000) != 0;
                ctx.R0 = __result3;
                Cycles += ROMFetch(1, 1, 0, 0, 0); // bl taken
                ctx.R14 = 0x8086B52 + 1;
                _call_via_r4(ctx);
                if (IsUnwinding && !TryResumeAt(0x8086B52))
                    return;
                Cycles += 3 + ROMFetch(6, 1, 4, 0, 3);
                // Sets the byte at (word at R6 + 0x70) + 0x15C to 1; 0x15C comes from 0xAE << 1,
                // and R6 is the entity from behaviour 4.
                ctx.R0 = Word(ctx.R6 + 0x70, 4784201u);
                ctx.R1 = 0xAE;
                ctx.R1 = ctx.R1 << 1;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = 1u;
                Memory.Write8(ctx.R0, (byte)ctx.R1);
                // Reads signed halfwords at offsets 4 and 6 from the leader pointer in R8; the
                // second is lowered by 2, e.g. 10 becomes 8 and 1 becomes 0xFFFFFFFF, before both
                // are passed to sub_8085860.
                ctx.R2 = ctx.R8;
                ctx.R3 = 4u;
                ctx.R0 = SignedHalfword(ctx.R2 + ctx.R3, 1590779601u);
                ctx.R3 = 6u;
                ctx.R1 = SignedHalfword(ctx.R2 + ctx.R3, 4160681982u);
                var __tmp7 = ctx.R1;
                var __tmp8 = 2u;
                var __result4 = unchecked(__tmp7 - __tmp8);
                ctx.N = (__result4 & 0x80000000) != 0;
                ctx.Z = __result4 == 0;
                ctx.C = __tmp7 >= __tmp8;
                ctx.V = (((__tmp7 ^ __tmp8) & (__tmp7 ^ __result4)) & 0x80000000) != 0;
                ctx.R1 = __result4;
                Cycles += ROMFetch(1, 1, 0, 0, 0); // bl taken
                ctx.R14 = 0x8086B6E + 1;
                sub_8085860(ctx);
                if (IsUnwinding && !TryResumeAt(0x8086B6E))
                    return;
                Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
                // CopyMonsterNameToBuffer runs twice: buffer 0x202E038 with 0x32, then R4 + 0x50
                // with 0xFC, which is 0x202E088 while R4 is unchanged by the first copy.
                ctx.R4 = 0x202E038;
                var __tmp9 = ctx.R4;
                var __tmp10 = 0u;
                var __result5 = unchecked(__tmp9 + __tmp10);
                ctx.C = __result5 < __tmp9;
                ctx.V = (((__tmp9 ^ __result5) & (__tmp10 ^ __result5)) & 0x80000000) != 0;
                ctx.R0 = __result5;
                ctx.R1 = 0x32u;
                ctx.N = (ctx.R1 & 0x80000000) != 0;
                ctx.Z = ctx.R1 == 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0); // bl taken
                ctx.R14 = 0x8086B78 + 1;
                CopyMonsterNameToBuffer(ctx);
                if (IsUnwinding && !TryResumeAt(0x8086B78))
                    return;
                Cycles += ROMFetch(5, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 + 0x50;
                var __tmp11 = ctx.R4;
                var __tmp12 = 0u;
                var __result6 = unchecked(__tmp11 + __tmp12);
                ctx.C = __result6 < __tmp11;
                ctx.V = (((__tmp11 ^ __result6) & (__tmp12 ^ __result6)) & 0x80000000) != 0;
                ctx.R0 = __result6;
                ctx.R1 = 0xfcu;
                ctx.N = (ctx.R1 & 0x80000000) != 0;
                ctx.Z = ctx.R1 == 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0); // bl taken
                ctx.R14 = 0x8086B82 + 1;
                CopyMonsterNameToBuffer(ctx);
                if (IsUnwinding && !TryResumeAt(0x8086B82))
                    return;
                Cycles += 3 + ROMFetch(0, 0, 2, 1, 2);
                // Pops in reverse of the prologue: the R8 slot first, through R3, then R4–R6, then
                // the saved R14 into R0 for the return.
                var sp2 = ctx.R13;
                ctx.R3 = Memory.Read32(sp2, 3161504880u);
                ctx.R13 = sp2 + 4;
                ctx.R8 = ctx.R3;
                var sp3 = ctx.R13;
                ctx.R4 = Memory.Read32(sp3, 1191200512u);
                ctx.R5 = Memory.Read32(sp3 + 4, 1191200512u);
                ctx.R6 = Memory.Read32(sp3 + 8, 1191200512u);
                Cycles -= SequentialSaving(sp3, 3);
                ctx.R13 = sp3 + 12;
                var sp4 = ctx.R13;
                ctx.R0 = Memory.Read32(sp4, 1782409789u);
                ctx.R13 = sp4 + 4;
                var target = ctx.R0;
                Cycles += JumpCycles(target, (target & 1u) != 0);
                // Same return check as in SetupBossFightHP, using this routine's own address
                // range.
                if ((target & ~1u) != returnAddress)
                {
                    if ((target & ~1u) >= 0x8086B16 && (target & ~1u) <= 0x8086B93)
                        throw JumpError(nameof(sub_8086B14), 0x8086B8A, target);
                    IndirectJump(ctx, target);
                }
            }
        }
    }
}
