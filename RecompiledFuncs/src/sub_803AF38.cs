/*
 * Four methods that each call a routine, compare the value it leaves in ctx.R0 against small
 * constants using emulated ARM flags, and for some values call a follow-up routine, mostly
 * sub_803ACD0 with a code in R0. Each method adds cycles to Scheduler.Cycles as it runs, and at
 * entry it runs pending events once the count reaches Scheduler.NextEvent. Each one pushes its
 * return address, and R4 where it uses it, onto the stack addressed by ctx.R13 and pops it on
 * exit. The popped address is compared with the entry R14 to choose between a plain return and
 * Recomp.IndirectJump. After every call, if unwinding cannot resume at the given address, the
 * method returns at once and leaves its frame on the stack.
 */
using System;
using LibRecomp;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using AGBModern;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Calls FriendList_HandleInput with R0 = 1 and acts on its result. A result of 2 frees the
        /// list and calls sub_803ACD0 with 7. A result of 3 stores the current id and an address
        /// derived from it into the structure pointed to by the word at 0x0203B3F8, then calls
        /// sub_803ACD0 with 3. Results 0, 1 and anything above 3 return with no further call.
        /// </summary>
        public static void sub_803AF38(RecompContext ctx) {
            // R14 at entry, with bit 0 cleared, is kept so the exit path can tell a normal return
            // from a changed return address.
            uint temp_r14 = ctx.R14 & (~1u);
            // The fetch cost is charged first, then due scheduler events run before any register
            // or memory work, so the events see the caller's state.
            Scheduler.Cycles += ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) // 0x0803AF38
            {
                Recomp.HandleEvents(ctx);
            }
            // Pushes the return address: the word goes to R13 - 4 and R13 then moves down by 4.
            // This matches the single pop at block_7.
            uint temp_r13 = ctx.R13;
            Memory.Write32(temp_r13 - 4, ctx.R14);
            ctx.R13 = temp_r13 - 4;

            // Argument for FriendList_HandleInput; N and Z are set as a flag-setting move of 1
            // would set them.
            ctx.N = (int)(1) < 0; ctx.Z = ((1)) == 0; ctx.R0 = 1;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);

            // Return address with bit 0 set; the resume check below uses the same address with bit
            // 0 clear.
            ctx.R14 = 0x0803AF41u;
            Funcs.FriendList_HandleInput(ctx); // bubble
            // While unwinding, execution continues here only if TryResumeAt accepts this return
            // point; otherwise the method returns at once without popping its frame.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803AF40))
            {
                return;
            }

            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            uint temp_r0 = ctx.R0;
            uint temp_r2 = (2);
            uint temp_r0_2 = (uint)((int)temp_r0 - (int)temp_r2);
            // Compare of R0 with 2. Z means equal, C means unsigned greater-or-equal, and V is the
            // signed overflow of the subtraction. The flags stay in ctx after the method returns.
            ctx.N = (int)(temp_r0_2) < 0; ctx.Z = ((temp_r0_2)) == 0; ctx.C = (((temp_r0)) >= ((temp_r2))); ctx.V = (int)(((temp_r0) ^ (temp_r2)) & ((temp_r0) ^ (temp_r0_2))) < 0;
            // A result of 2 skips this block and reaches the FriendList_Free path after it.
            if (ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint temp_r0_3 = ctx.R0;
                uint temp_r2_2 = (2);
                uint temp_r0_4 = (uint)((int)temp_r0_3 - (int)temp_r2_2);
                ctx.N = (int)(temp_r0_4) < 0; ctx.Z = ((temp_r0_4)) == 0; ctx.C = (((temp_r0_3)) >= ((temp_r2_2))); ctx.V = (int)(((temp_r0_3) ^ (temp_r2_2)) & ((temp_r0_3) ^ (temp_r0_4))) < 0;
                // C clear means R0 is below 2 unsigned, so results 0 and 1 exit with no further
                // calls.
                if (!ctx.C)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto block_7;
                }
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint temp_r0_5 = ctx.R0;
                uint temp_r1 = (3);
                uint temp_r0_6 = (uint)((int)temp_r0_5 - (int)temp_r1);
                ctx.N = (int)(temp_r0_6) < 0; ctx.Z = ((temp_r0_6)) == 0; ctx.C = (((temp_r0_5)) >= ((temp_r1))); ctx.V = (int)(((temp_r0_5) ^ (temp_r1)) & ((temp_r0_5) ^ (temp_r0_6))) < 0;
                // R0 is at least 3 here, so only exactly 3 reaches the id update; 4 and above
                // exit.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto block_7;
                }
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);

                ctx.R14 = 0x0803AF51u;
                // FriendList_GetCurrId leaves its value in R0, which is stored just below.
                Funcs.FriendList_GetCurrId(ctx); // bubble
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803AF50))
                {
                    return;
                }

                Scheduler.Cycles += 5 + ROMFetch(4, 3, 4, 4, 3);
                // Loads the pointer held at 0x0203B3F8, then writes the low 16 bits of the id at
                // offset 4 of the structure it points to.
                ctx.R1 = 0x0203B3F8;
                ctx.R1 = Loads.Word(ctx.R1, 1258769159u);
                Memory.Write16(ctx.R1 + (4), (ushort)(ctx.R0));
                ctx.R3 = 0x0203B45C;
                ctx.R0 = 4;
                // Reads the halfword back with sign extension, so an id with bit 15 set turns
                // negative before scaling.
                ctx.R2 = Loads.SignedHalfword(ctx.R1 + ctx.R0, 1128416066u);
                ctx.R0 = (88);
                Scheduler.Cycles += Multiply(ctx.R2);
                // Scales the id by 88; for example, id 2 gives 176. The multiply cost depends on
                // R2 and is charged just above.
                ctx.R0 = (uint)((int)ctx.R0 * (int)ctx.R2);
                ctx.R2 = ctx.R0;
                // Adds the scaled id to the word at 0x0203B45C and stores the sum at offset 8; a
                // base B with id 2 stores B + 176. This add updates only C and V.
                ctx.R0 = Loads.Word(ctx.R3, 1619550344u);
                uint temp_r0_7 = ctx.R0;
                uint temp_r2_3 = ctx.R2;
                uint temp_r0_8 = (uint)((int)temp_r0_7 + (int)temp_r2_3);
                ctx.C = ((temp_r0_8)) < ((temp_r0_7)); ctx.V = (int)(((temp_r0_7) ^ (temp_r0_8)) & ((temp_r2_3) ^ (temp_r0_8))) < 0;
                ctx.R0 = temp_r0_8;
                Memory.Write32(ctx.R1 + (8), ctx.R0);
                uint temp_r0_9 = (3);
                // Code 3 for sub_803ACD0 after the id update.
                ctx.N = (int)(temp_r0_9) < 0; ctx.Z = ((temp_r0_9)) == 0; ctx.R0 = temp_r0_9;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);

                ctx.R14 = 0x0803AF6Du;
                Funcs.sub_803ACD0(ctx); // bubble
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803AF6Cu))
                {
                    return;
                }

                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);

                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // After sub_803ACD0 returns, this skips the free path and goes straight to the
                // pop.
                goto block_7;
            }
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 0x0803AF7Du;
            // Reached only when FriendList_HandleInput returned 2.
            Funcs.FriendList_Free(ctx); // bubble
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803AF7C))
            {
                return;
            }

            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            uint temp_r0_10 = (7);
            // Code 7 for sub_803ACD0 after the free.
            ctx.N = (int)(temp_r0_10) < 0; ctx.Z = ((temp_r0_10)) == 0; ctx.R0 = temp_r0_10;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 0x0803AF83u;
            Funcs.sub_803ACD0(ctx); // bubble
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803AF82))
            {
                return;
            }

            // Common exit that pops the saved return address into R0 and moves R13 back up by 4.
            block_7:
            Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            uint temp_r13_2 = ctx.R13;
            uint temp_r13_3 = temp_r13_2;
            ctx.R0 = Memory.Read32(temp_r13_3, 0u);
            ctx.R13 = temp_r13_2 + (4);
            uint target = ctx.R0;
            Scheduler.Cycles += JumpCycles(target, (target & 1) != 0);
            // An unchanged return address returns to the C# caller; a different one is dispatched.
            if ((target & (~1u)) != temp_r14)
            {
                // A target from two bytes past this method's entry through 0x0803AF85 lies within
                // this method's own address span and is reported through Recomp.JumpError instead
                // of being dispatched.
                if ((target & (~1u)) >= 134459194 && (target & (~1u)) < 134459194+76) {
                    throw Recomp.JumpError($"{nameof(sub_803AF38)}", 0x0803AF84u, target);
                }
                // Other targets go through Recomp.IndirectJump, and this method returns after it.
                Recomp.IndirectJump(ctx, target);
                return;
            }
        }
        /// <summary>
        /// Calls FriendList_HandleInput with R0 = 0, then sub_8012FD8 on the pointer at 0x0203B3F8
        /// plus 16. When the low byte of that result is zero, it lets sub_8013114 fill a local
        /// word. That word picks the sub_803ACD0 code: 1 gives 2, 4 gives 5, 5 gives 6, and any
        /// other value makes no call.
        /// </summary>
        public static void sub_803AF88(RecompContext ctx) {
            uint temp_r14 = ctx.R14 & (~1u);
            Scheduler.Cycles += ROMFetch(1, 2, 3, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) // 0x0803AF88
            {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4 below the return address in one 8-byte frame. SequentialSaving takes back
            // cycles because the second store is sequential.
            uint temp_r13_4 = ctx.R13;
            uint temp_r13_5 = temp_r13_4 - (8);
            Memory.Write32(temp_r13_5, ctx.R4);
            Memory.Write32(temp_r13_5 + 4, ctx.R14);
            Scheduler.Cycles -= SequentialSaving(temp_r13_5, 2);
            ctx.R13 = temp_r13_4 - (8);
            // Reserves a 4-byte local at the new R13 and sets it to 0. If sub_8013114 is skipped,
            // the local stays 0, which matches none of the dispatch values.
            ctx.R13 -= 4;
            uint temp_r0_11 = 0;
            ctx.N = (int)(temp_r0_11) < 0; ctx.Z = ((temp_r0_11)) == 0; ctx.R0 = temp_r0_11;
            Memory.Write32(ctx.R13, ctx.R0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 0x0803AF95;
            // Its return value is not used, because R0 is overwritten below.
            Funcs.FriendList_HandleInput(ctx); // bubble
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803AF94u))
            {
                return;
            }

            Scheduler.Cycles += 2 + ROMFetch(3, 1, 1, 1, 1);
            // R4 takes the address 0x0203B3F8 so the pointer can be reloaded after the next call.
            // R0 becomes the loaded pointer plus 16 and is passed to sub_8012FD8.
            ctx.R4 = 0x0203B3F8;
            ctx.R0 = Loads.Word(ctx.R4, 4158191576u);
            uint temp_r0_12 = ctx.R0;
            uint temp_r1 = (16);
            uint temp_r0_13 = (uint)((int)temp_r0_12 + (int)temp_r1);
            ctx.N = (int)(temp_r0_13) < 0; ctx.Z = ((temp_r0_13)) == 0; ctx.C = ((temp_r0_13)) < ((temp_r0_12)); ctx.V = (int)(((temp_r0_12) ^ (temp_r0_13)) & ((temp_r1) ^ (temp_r0_13))) < 0;
            ctx.R0 = temp_r0_13;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 0x0803AF9F;
            Funcs.sub_8012FD8(ctx); // bubble
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803AF9Eu))
            {
                return;
            }

            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            {
                // Shifting left by 24 keeps only the low byte of the result, now in the top bits.
                // Z is set when that byte is 0; no other flag is updated here.
                uint input = ctx.R0;
                var temp_result = (input << 24);
                ctx.Z = ((temp_result)) == 0;
                ctx.R0 = temp_result;
            }
            // A non-zero low byte skips sub_8013114 and leaves the local at 0.
            if (!ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                // Reloads the pointer, since R0 now holds the shifted result, and passes the same
                // pointer plus 16 with R1 set to the local's address.
                ctx.R0 = Loads.Word(ctx.R4, 1181304425u);
                uint temp_r0_14 = ctx.R0;
                uint temp_r1_2 = (16);
                uint temp_r0_15 = (uint)((int)temp_r0_14 + (int)temp_r1_2);
                ctx.N = (int)(temp_r0_15) < 0; ctx.Z = ((temp_r0_15)) == 0; ctx.C = ((temp_r0_15)) < ((temp_r0_14)); ctx.V = (int)(((temp_r0_14) ^ (temp_r0_15)) & ((temp_r1_2) ^ (temp_r0_15))) < 0;
                ctx.R0 = temp_r0_15;
                ctx.R1 = ctx.R13;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);

                ctx.R14 = 0x0803AFAF;
                Funcs.sub_8013114(ctx); // bubble
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803AFAEu))
                {
                    return;
                }
            }
            Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            // Reads the local word that drives the dispatch below.
            ctx.R0 = Loads.Word(ctx.R13, 3490369546u);
            uint temp_r0_16 = ctx.R0;
            uint temp_r0_17 = (4);
            uint temp_r0_18 = (uint)((int)temp_r0_16 - (int)temp_r0_17);
            ctx.Z = ((temp_r0_18)) == 0; ctx.C = (((temp_r0_16)) >= ((temp_r0_17))); ctx.V = (int)(((temp_r0_16) ^ (temp_r0_17)) & ((temp_r0_16) ^ (temp_r0_18))) < 0;
            // A value of exactly 4 skips this block and reaches the call with code 5.
            if (ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint temp_r0_19 = ctx.R0;
                uint temp_r0_20 = (4);
                uint temp_r0_21 = (uint)((int)temp_r0_19 - (int)temp_r0_20);
                ctx.N = (int)(temp_r0_21) < 0; ctx.Z = ((temp_r0_21)) == 0; ctx.V = (int)(((temp_r0_19) ^ (temp_r0_20)) & ((temp_r0_19) ^ (temp_r0_21))) < 0;
                // Signed greater than 4 (Z clear and N equal to V) goes on to test for 5; values
                // below 4 test for 1.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    uint temp_r0_22 = ctx.R0;
                    uint temp_r0_23 = (1);
                    uint temp_r0_24 = (uint)((int)temp_r0_22 - (int)temp_r0_23);
                    ctx.N = (int)(temp_r0_24) < 0; ctx.Z = ((temp_r0_24)) == 0; ctx.C = (((temp_r0_22)) >= ((temp_r0_23))); ctx.V = (int)(((temp_r0_22) ^ (temp_r0_23)) & ((temp_r0_22) ^ (temp_r0_24))) < 0;
                    // A value of 1 calls sub_803ACD0 with code 2 at block_16. Values 0, 2, 3 and
                    // negatives exit.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto block_16;
                    }
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto block_19;
                }
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint temp_r0_25 = ctx.R0;
                uint temp_r0_26 = (5);
                uint temp_r0_27 = (uint)((int)temp_r0_25 - (int)temp_r0_26);
                ctx.N = (int)(temp_r0_27) < 0; ctx.Z = ((temp_r0_27)) == 0; ctx.C = (((temp_r0_25)) >= ((temp_r0_26))); ctx.V = (int)(((temp_r0_25) ^ (temp_r0_26)) & ((temp_r0_25) ^ (temp_r0_27))) < 0;
                // A value of 5 calls sub_803ACD0 with code 6 at block_13; larger values exit.
                if (ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto block_13;
                }
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto block_19;
            }
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            uint temp_r0_30 = (5);
            // Code 5, chosen when the local equals 4.
            ctx.N = (int)(temp_r0_30) < 0; ctx.Z = ((temp_r0_30)) == 0; ctx.R0 = temp_r0_30;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 0x0803AFD1;
            Funcs.sub_803ACD0(ctx); // bubble
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803AFD0u))
            {
                return;
            }

            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);

            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto block_19;

            block_13:
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            uint temp_r0_28 = (6);
            // Code 6, chosen when the local equals 5.
            ctx.N = (int)(temp_r0_28) < 0; ctx.Z = ((temp_r0_28)) == 0; ctx.R0 = temp_r0_28;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 0x0803AFD9;
            Funcs.sub_803ACD0(ctx); // bubble
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803AFD8u))
            {
                return;
            }

            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);

            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto block_19;

            block_16:
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            uint temp_r0_29 = (2);
            // Code 2, chosen when the local equals 1.
            ctx.N = (int)(temp_r0_29) < 0; ctx.Z = ((temp_r0_29)) == 0; ctx.R0 = temp_r0_29;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 0x0803AFE1;
            Funcs.sub_803ACD0(ctx); // bubble
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803AFE0u))
            {
                return;
            }

            // Drops the 4-byte local, then pops R4 and the return address in that order, which
            // undoes the pushes.
            block_19:
            Scheduler.Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 = ctx.R13 + (4);
            uint temp_r13_6 = ctx.R13;
            uint temp_r13_7 = temp_r13_6;
            ctx.R4 = Memory.Read32(temp_r13_7, 1191200512u);
            ctx.R13 = temp_r13_6 + (4);
            uint temp_r13_8 = ctx.R13;
            uint temp_r13_9 = temp_r13_8;
            ctx.R0 = Memory.Read32(temp_r13_9, 3037771024u);
            ctx.R13 = temp_r13_8 + (4);
            uint target = ctx.R0;
            Scheduler.Cycles += JumpCycles(target, (target & 1) != 0);
            if ((target & (~1u)) != temp_r14)
            {
                // A target from two bytes past this method's entry through 0x0803AFE7 lies within
                // this method's address span and raises a JumpError.
                if ((target & (~1u)) >= 134459274 && (target & (~1u)) < 134459274+94) {
                    throw Recomp.JumpError($"{nameof(sub_803AF88)}", 0x0803AFE6u, target);
                }
                Recomp.IndirectJump(ctx, target);
                return;
            }
        }
        /// <summary>
        /// Calls FriendList_HandleInput with R0 = 0, sub_8012FD8 on the pointer at 0x0203B3F8 plus
        /// 16, then sub_8013BBC on that pointer plus 96. A result of 1 calls sub_803AE58, and 2
        /// calls sub_803ACD0 with code 2. A result of 3 copies a byte first, then makes the same
        /// call. Results 0 and values above 3 make no further call.
        /// </summary>
        public static void sub_803AFE8(RecompContext ctx) {
            uint temp_r14 = ctx.R14 & (~1u);
            Scheduler.Cycles += ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) // 0x0803AFE8
            {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4 and the return address as one 8-byte frame; unlike sub_803AF88, this
            // method reserves no local.
            uint temp_r13_10 = ctx.R13;
            uint temp_r13_11 = temp_r13_10 - (8);
            Memory.Write32(temp_r13_11, ctx.R4);
            Memory.Write32(temp_r13_11 + 4, ctx.R14);
            Scheduler.Cycles -= SequentialSaving(temp_r13_11, 2);
            ctx.R13 = temp_r13_10 - (8);
            uint temp_r0_30 = 0;
            ctx.N = (int)(temp_r0_30) < 0; ctx.Z = ((temp_r0_30)) == 0; ctx.R0 = temp_r0_30;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 0x0803AFF1;
            Funcs.FriendList_HandleInput(ctx); // bubble
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803AFF0u))
            {
                return;
            }

            Scheduler.Cycles += 2 + ROMFetch(3, 1, 1, 1, 1);
            // R0 becomes the pointer plus 16 for sub_8012FD8, whose result is not examined.
            ctx.R4 = 0x0203B3F8;
            ctx.R0 = Loads.Word(ctx.R4, 4158126039u);
            uint temp_r0_31 = ctx.R0;
            uint temp_r1 = (16);
            uint temp_r0_32 = (uint)((int)temp_r0_31 + (int)temp_r1);
            ctx.N = (int)(temp_r0_32) < 0; ctx.Z = ((temp_r0_32)) == 0; ctx.C = ((temp_r0_32)) < ((temp_r0_31)); ctx.V = (int)(((temp_r0_31) ^ (temp_r0_32)) & ((temp_r1) ^ (temp_r0_32))) < 0;
            ctx.R0 = temp_r0_32;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 0x0803AFFBu;
            Funcs.sub_8012FD8(ctx); // bubble
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803AFFAu))
            {
                return;
            }

            Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
            // Reloads the pointer through R4 and adds 96 for sub_8013BBC, whose result in R0 is
            // dispatched below.
            ctx.R0 = Loads.Word(ctx.R4, 4158191576u);
            uint temp_r0_33 = ctx.R0;
            uint temp_r1_2 = (96);
            uint temp_r0_34 = (uint)((int)temp_r0_33 + (int)temp_r1_2);
            ctx.N = (int)(temp_r0_34) < 0; ctx.Z = ((temp_r0_34)) == 0; ctx.C = ((temp_r0_34)) < ((temp_r0_33)); ctx.V = (int)(((temp_r0_33) ^ (temp_r0_34)) & ((temp_r1_2) ^ (temp_r0_34))) < 0;
            ctx.R0 = temp_r0_34;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 0x0803B003;
            Funcs.sub_8013BBC(ctx); // bubble
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803B002u))
            {
                return;
            }

            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            uint temp_r0_35 = ctx.R0;
            uint temp_r2 = (2);
            uint temp_r0_36 = (uint)((int)temp_r0_35 - (int)temp_r2);
            ctx.Z = ((temp_r0_36)) == 0; ctx.C = (((temp_r0_35)) >= ((temp_r2))); ctx.V = (int)(((temp_r0_35) ^ (temp_r2)) & ((temp_r0_35) ^ (temp_r0_36))) < 0;
            // A result of 2 skips this block and reaches the code-2 call after it.
            if (ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint temp_r0_37 = ctx.R0;
                uint temp_r2_2 = (2);
                uint temp_r0_38 = (uint)((int)temp_r0_37 - (int)temp_r2_2);
                ctx.Z = ((temp_r0_38)) == 0; ctx.C = (((temp_r0_37)) >= ((temp_r2_2)));
                // Unsigned higher than 2 goes on to test for 3; results 0 and 1 test for 1.
                if (ctx.C && !ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    uint temp_r0_39 = ctx.R0;
                    uint temp_r1_3 = (1);
                    uint temp_r0_40 = (uint)((int)temp_r0_39 - (int)temp_r1_3);
                    ctx.N = (int)(temp_r0_40) < 0; ctx.Z = ((temp_r0_40)) == 0; ctx.C = (((temp_r0_39)) >= ((temp_r1_3))); ctx.V = (int)(((temp_r0_39) ^ (temp_r1_3)) & ((temp_r0_39) ^ (temp_r0_40))) < 0;
                    // A result of 1 goes to block_10 and sub_803AE58; a result of 0 exits.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto block_10;
                    }
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto block_14;
                }
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint temp_r0_41 = ctx.R0;
                uint temp_r1_4 = (3);
                uint temp_r0_42 = (uint)((int)temp_r0_41 - (int)temp_r1_4);
                ctx.N = (int)(temp_r0_42) < 0; ctx.Z = ((temp_r0_42)) == 0; ctx.C = (((temp_r0_41)) >= ((temp_r1_4))); ctx.V = (int)(((temp_r0_41) ^ (temp_r1_4)) & ((temp_r0_41) ^ (temp_r0_42))) < 0;
                // Values above 3 exit, so only 3 reaches the byte copy.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto block_14;
                }
                Scheduler.Cycles += 3 + ROMFetch(0, 0, 0, 3, 1);
                // Reads the pointer again, then the word at its offset 8 and the word at its
                // offset 96. The low byte of the latter is stored at offset 3 of the structure the
                // former points to, before the code-2 call.
                ctx.R0 = Loads.Word(ctx.R4, 1845521920u);
                ctx.R1 = Loads.Word(ctx.R0 + (8), 1892184264u);
                ctx.R0 = Loads.Word(ctx.R0 + (96), 537010178u);
                Memory.Write8(ctx.R1 + (3), (byte)ctx.R0);
            }
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            uint temp_r0_43 = (2);
            // Code 2 for sub_803ACD0, shared by results 2 and 3.
            ctx.N = (int)(temp_r0_43) < 0; ctx.Z = ((temp_r0_43)) == 0; ctx.R0 = temp_r0_43;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 0x0803B027;
            Funcs.sub_803ACD0(ctx); // bubble
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803B026u))
            {
                return;
            }

            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);

            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto block_14;

            block_10:
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);

            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 0x0803B02D;
            // sub_803AE58 is entered with R0 still 1, the value that selected it.
            Funcs.sub_803AE58(ctx); // bubble
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803B02Cu))
            {
                return;
            }

            block_14:
            Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            uint temp_r13_12 = ctx.R13;
            uint temp_r13_13 = temp_r13_12;
            ctx.R4 = Memory.Read32(temp_r13_13, 1191200512u);
            ctx.R13 = temp_r13_12 + (4);
            uint temp_r13_14 = ctx.R13;
            uint temp_r13_15 = temp_r13_14;
            ctx.R0 = Memory.Read32(temp_r13_15, 0u);
            ctx.R13 = temp_r13_14 + (4);
            uint target = ctx.R0;
            Scheduler.Cycles += JumpCycles(target, (target & 1) != 0);
            if ((target & (~1u)) != temp_r14)
            {
                // A target from two bytes past this method's entry through 0x0803B031 lies within
                // this method's address span and raises a JumpError.
                if ((target & (~1u)) >= 134459370 && (target & (~1u)) < 134459370+72) {
                    throw Recomp.JumpError($"{nameof(sub_803AFE8)}", 0x0803B030u, target);
                }
                Recomp.IndirectJump(ctx, target);
                return;
            }
        }
        /// <summary>
        /// Calls sub_8016080 and, only when it returns 2 or 3, calls CleanConfirmNameMenu and then
        /// sub_803ACD0 with code 2. Other results return straight away.
        /// </summary>
        public static void sub_803B034(RecompContext ctx) {
            uint temp_r14 = ctx.R14 & (~1u);
            Scheduler.Cycles += ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) // 0x0803B034
            {
                Recomp.HandleEvents(ctx);
            }
            // Pushes only the return address; the exit at block_2 pops that single word.
            uint temp_r13_16 = ctx.R13;
            Memory.Write32(temp_r13_16 - 4, ctx.R14);
            ctx.R13 = temp_r13_16 - 4;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 0x0803B03Bu;
            Funcs.sub_8016080(ctx); // bubble
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803B03Au))
            {
                return;
            }

            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            uint temp_r0_44 = ctx.R0;
            uint temp_r1_5 = (3);
            uint temp_r0_45 = (uint)((int)temp_r0_44 - (int)temp_r1_5);
            ctx.N = (int)(temp_r0_45) < 0; ctx.Z = ((temp_r0_45)) == 0; ctx.C = (((temp_r0_44)) >= ((temp_r1_5))); ctx.V = (int)(((temp_r0_44) ^ (temp_r1_5)) & ((temp_r0_44) ^ (temp_r0_45))) < 0;
            // Results unsigned above 3 exit.
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto block_2;
            }
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            uint temp_r0_46 = ctx.R0;
            uint temp_r1_6 = (2);
            uint temp_r0_47 = (uint)((int)temp_r0_46 - (int)temp_r1_6);
            ctx.N = (int)(temp_r0_47) < 0; ctx.Z = ((temp_r0_47)) == 0; ctx.C = (((temp_r0_46)) >= ((temp_r1_6))); ctx.V = (int)(((temp_r0_46) ^ (temp_r1_6)) & ((temp_r0_46) ^ (temp_r0_47))) < 0;
            // Results below 2 exit, so only 2 and 3 get through, and CleanConfirmNameMenu is
            // entered with that value still in R0.
            if (!ctx.C)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto block_2;
            }
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);

            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 0x0803B047u;
            Funcs.CleanConfirmNameMenu(ctx); // bubble
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803B046u))
            {
                return;
            }

            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            uint temp_r0_48 = (2);
            // Code 2 for sub_803ACD0 after CleanConfirmNameMenu.
            ctx.N = (int)(temp_r0_48) < 0; ctx.Z = ((temp_r0_48)) == 0; ctx.R0 = temp_r0_48;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 0x0803B04Du;
            Funcs.sub_803ACD0(ctx); // bubble
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803B04Cu))
            {
                return;
            }

            block_2:
            Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            uint temp_r13_17 = ctx.R13;
            uint temp_r13_18 = temp_r13_17;
            ctx.R0 = Memory.Read32(temp_r13_18, 3052451312u);
            ctx.R13 = temp_r13_17 + (4);
            uint target = ctx.R0;
            Scheduler.Cycles += JumpCycles(target, (target & 1) != 0);
            if ((target & (~1u)) != temp_r14)
            {
                // A target from two bytes past this method's entry through 0x0803B04F lies within
                // this method's address span and raises a JumpError.
                if ((target & (~1u)) >= 134459446 && (target & (~1u)) < 134459446+26) {
                    throw Recomp.JumpError($"{nameof(sub_803B034)}", 0x0803B04Eu, target);
                }
                Recomp.IndirectJump(ctx, target);
                return;
            }
        }
    }
}
