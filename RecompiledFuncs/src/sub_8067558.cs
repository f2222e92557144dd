/*
 * Runs sub_8067558 over the emulated registers in ctx. R0 and R1 arrive as two base addresses and
 * R2 as a signed value. Labels serve as branch targets, and every called routine reads and writes
 * the same ctx. Several early checks can end in DisplayDungeonMessage_Async with a word from a
 * fixed address as R1: a zero R1, sub_8070BC0, GetTreatmentBetweenMonsters in both directions, and
 * CheckVariousStatuses2. Past them come two SetMessageArgument_2 calls, sub_806CEFC on both sides,
 * then one of four finishing routines chosen by bytes at R7+8 and R7+164. Normal paths leave
 * through L_Return, which pops the saved registers and the 300-byte work area in reverse.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Reads inputs from R0–R2. On reaching L_Return it puts R4–R9 and R13 back as on entry. R0
        /// ends holding the popped return word, R3 the saved R8, and R1 and R2 whatever the last
        /// call left.
        /// </summary>
        public static void sub_8067558(RecompContext ctx)
        {
            // Bit 0 is cleared so the word popped at the end can be compared against this value
            // regardless of bit 0.
            var __savedLinkRegister = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 2, 3, 0, 1);
            // The entry charge can push the counter past NextEvent, so pending events are handled
            // before any register or memory work.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            // Stores R4–R7 and R14 as five words below R13, lowest register at the lowest address.
            // R13 moves only after all five writes.
            var pushBase = ctx.R13 - 20;
            Memory.Write32(pushBase + (0 * 4), ctx.R4);
            Memory.Write32(pushBase + (1 * 4), ctx.R5);
            Memory.Write32(pushBase + (2 * 4), ctx.R6);
            Memory.Write32(pushBase + (3 * 4), ctx.R7);
            Memory.Write32(pushBase + (4 * 4), ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 5);
            ctx.R13 = pushBase;
            // R8 and R9 are copied into R6 and R7, already saved above, and pushed as a second
            // two-word block. L_Return pops them back in the same order through R3 and R4.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            var pushHighBase = ctx.R13 - 8;
            Memory.Write32(pushHighBase + (0 * 4), ctx.R6);
            Memory.Write32(pushHighBase + (1 * 4), ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushHighBase, 2);
            ctx.R13 = pushHighBase;
            // Reserves 300 bytes, making a 328-byte frame (20 + 8 + 300). The L_8067A80 path hands
            // this area to sub_806A3D4 and then to DisplayDungeonMessage_Async.
            ctx.R13 = ctx.R13 -300;
            // The arguments move into registers saved above, because the calls below receive their
            // own arguments in R0–R3. R6 holds the first address, R5 the second, and R9 the signed
            // value tested after the sub_806CEFC call.
            ctx.R6 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R9 = ctx.R2;
            // R8 keeps the word at R6+112. It becomes R1 of the second SetMessageArgument_2 call
            // and is read at offset 70 when R9 is negative.
            ctx.R0 = Loads.Word(ctx.R6 + 112, 754986240);
            ctx.R8 = ctx.R0;
            var v0 = ctx.R5;
            var v1 = (uint)(0);
            var v2 = (uint)(v0 - v1);
            ctx.Z = (v2 == 0);
            ctx.C = (v0 >= v1);
            ctx.V = ((((v0 ^ v1) & (v0 ^ v2)) & 0x80000000) != 0);
            // A zero second address skips all further work and goes to the shared message call at
            // L_80678F8.
            if (!ctx.Z)
            {
                // A taken branch charges one extra ROMFetch(1, 1, 0, 0, 0) before its goto, and
                // every branch below follows the same pattern.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80675E4;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
            // Early-exit pattern: R1 gets a word from a fixed address, R0 is cleared, and
            // L_80678F8 adds R2 = 1 before calling DisplayDungeonMessage_Async.
            ctx.R0 = 135237348;
            ctx.R1 = Loads.Word(ctx.R0, 3771654350);
            ctx.R0 = 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_80678F8;
L_80675E4:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Adding zero copies R6 into R0 as the only argument to sub_8070BC0.
            var v3 = ctx.R6;
            var v4 = (uint)(0);
            var v5 = (uint)(v3 + v4);
            ctx.N = ((int)(v5) < 0);
            ctx.Z = (v5 == 0);
            ctx.C = (v5 < v3);
            ctx.V = ((((v3 ^ v5) & (v4 ^ v5)) & 0x80000000) != 0);
            ctx.R0 = v5;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the return value with bit 0 set, and TryResumeAt gets the same value with
            // bit 0 cleared (134641027 vs 134641026). If unwinding is under way and that point is
            // refused, the method returns at once without popping its frame; each call below
            // repeats this.
            ctx.R14 = 134641027;
            Funcs.sub_8070BC0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134641026)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left 24 keeps only the low byte for the zero test, so a result of 0x100
            // counts as zero.
            ctx.R0 = (uint)((int)(ctx.R0) << 24);
            var v6 = ctx.R0;
            var v7 = (uint)(0);
            var v8 = (uint)(v6 - v7);
            ctx.Z = (v8 == 0);
            ctx.C = (v6 >= v7);
            ctx.V = ((((v6 ^ v7) & (v6 ^ v8)) & 0x80000000) != 0);
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_8067640;
            }
            // A zero low byte from sub_8070BC0 on R6 takes the message exit with a different fixed
            // word in R1.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
            ctx.R0 = 135237348;
            ctx.R1 = Loads.Word(ctx.R0, 3770867906);
            ctx.R0 = 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_80678F8;
L_8067640:
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // GetTreatmentBetweenMonsters is called with (R6, R5, 1, 0); the call at L_80676E0
            // swaps the first two.
            ctx.R0 = ctx.R6;
            var v9 = ctx.R5;
            var v10 = (uint)(0);
            var v11 = (uint)(v9 + v10);
            ctx.C = (v11 < v9);
            ctx.V = ((((v9 ^ v11) & (v10 ^ v11)) & 0x80000000) != 0);
            ctx.R1 = v11;
            ctx.R2 = 1;
            var v12 = (uint)(0);
            ctx.N = ((int)(v12) < 0);
            ctx.Z = (v12 == 0);
            ctx.R3 = v12;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134641057;
            Funcs.GetTreatmentBetweenMonsters(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134641056)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Shifting left 24 and then logically right 24 zero-extends the low byte, so 0x101
            // compares equal to 1.
            ctx.R0 = (uint)((int)(ctx.R0) << 24);
            ctx.R0 = ctx.R0 >> 24;
            var v13 = ctx.R0;
            var v14 = (uint)(1);
            var v15 = (uint)(v13 - v14);
            ctx.Z = (v15 == 0);
            ctx.C = (v13 >= v14);
            ctx.V = ((((v13 ^ v14) & (v13 ^ v15)) & 0x80000000) != 0);
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80676E0;
            }
            // A result of 1 from either direction ends at L_8067774, which loads its own R1 word
            // and calls DisplayDungeonMessage_Async directly.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_8067774;
L_80676E0:
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // Reversed order: (R5, R6, 1, 0).
            ctx.R0 = ctx.R5;
            var v16 = ctx.R6;
            var v17 = (uint)(0);
            var v18 = (uint)(v16 + v17);
            ctx.C = (v18 < v16);
            ctx.V = ((((v16 ^ v18) & (v17 ^ v18)) & 0x80000000) != 0);
            ctx.R1 = v18;
            ctx.R2 = 1;
            var v19 = (uint)(0);
            ctx.N = ((int)(v19) < 0);
            ctx.Z = (v19 == 0);
            ctx.R3 = v19;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134641079;
            Funcs.GetTreatmentBetweenMonsters(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134641078)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = (uint)((int)(ctx.R0) << 24);
            ctx.R0 = ctx.R0 >> 24;
            var v20 = ctx.R0;
            var v21 = (uint)(1);
            var v22 = (uint)(v20 - v21);
            ctx.Z = (v22 == 0);
            ctx.C = (v20 >= v21);
            ctx.V = ((((v20 ^ v21) & (v20 ^ v22)) & 0x80000000) != 0);
            // Equal to 1 goes to the same exit as above; any other value continues to the long
            // path.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_8067774;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
            // R7 becomes the word at R5+112, just as R8 came from R6+112. Every later field read
            // uses R7 as its base, at offsets 4, 8, 14, 16, 64 and 164.
            ctx.R7 = Loads.Word(ctx.R5 + 112, 471866400);
            // The first SetMessageArgument_2 call gets (33742744, R7, 0). R4 keeps the base so the
            // second call can use R4 + 80 without reloading it.
            ctx.R4 = 33742744;
            ctx.R0 = ctx.R4;
            var v23 = ctx.R7;
            var v24 = (uint)(0);
            var v25 = (uint)(v23 + v24);
            ctx.C = (v25 < v23);
            ctx.V = ((((v23 ^ v25) & (v24 ^ v25)) & 0x80000000) != 0);
            ctx.R1 = v25;
            var v26 = (uint)(0);
            ctx.N = ((int)(v26) < 0);
            ctx.Z = (v26 == 0);
            ctx.R2 = v26;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134641103;
            Funcs.SetMessageArgument_2(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134641102)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // The second call gets (33742824, R8, 7): the base moved 80 bytes on, paired with the
            // word from R6+112.
            ctx.R4 += 80;
            var v27 = ctx.R4;
            var v28 = (uint)(0);
            var v29 = (uint)(v27 + v28);
            ctx.C = (v29 < v27);
            ctx.V = ((((v27 ^ v29) & (v28 ^ v29)) & 0x80000000) != 0);
            ctx.R0 = v29;
            ctx.R1 = ctx.R8;
            var v30 = (uint)(7);
            ctx.N = ((int)(v30) < 0);
            ctx.Z = (v30 == 0);
            ctx.R2 = v30;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134641115;
            Funcs.SetMessageArgument_2(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134641114)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134641119;
            // sub_8084778 is called without any argument setup here, so it sees the R0–R3 the
            // previous call left.
            Funcs.sub_8084778(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134641118)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Calls TrySendImmobilizeSleepEndMsg(R6, R5), the same order as the first
            // GetTreatmentBetweenMonsters call.
            ctx.R0 = ctx.R6;
            var v31 = ctx.R5;
            var v32 = (uint)(0);
            var v33 = (uint)(v31 + v32);
            ctx.N = ((int)(v33) < 0);
            ctx.Z = (v33 == 0);
            ctx.C = (v33 < v31);
            ctx.V = ((((v31 ^ v33) & (v32 ^ v33)) & 0x80000000) != 0);
            ctx.R1 = v33;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134641127;
            Funcs.TrySendImmobilizeSleepEndMsg(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134641126)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            var v34 = ctx.R5;
            var v35 = (uint)(0);
            var v36 = (uint)(v34 + v35);
            ctx.N = ((int)(v36) < 0);
            ctx.Z = (v36 == 0);
            ctx.C = (v36 < v34);
            ctx.V = ((((v34 ^ v36) & (v35 ^ v36)) & 0x80000000) != 0);
            ctx.R0 = v36;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134641133;
            // A second sub_8070BC0 check, this time on R5. A zero low byte goes to the message
            // exit at L_80678A2.
            Funcs.sub_8070BC0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134641132)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = (uint)((int)(ctx.R0) << 24);
            var v37 = ctx.R0;
            var v38 = (uint)(0);
            var v39 = (uint)(v37 - v38);
            ctx.Z = (v39 == 0);
            ctx.C = (v37 >= v38);
            ctx.V = ((((v37 ^ v38) & (v37 ^ v39)) & 0x80000000) != 0);
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80678A2;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            var v40 = ctx.R5;
            var v41 = (uint)(0);
            var v42 = (uint)(v40 + v41);
            ctx.C = (v42 < v40);
            ctx.V = ((((v40 ^ v42) & (v41 ^ v42)) & 0x80000000) != 0);
            ctx.R0 = v42;
            var v43 = (uint)(1);
            ctx.N = ((int)(v43) < 0);
            ctx.Z = (v43 == 0);
            ctx.R1 = v43;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134641147;
            // CheckVariousStatuses2(R5, 1): a zero low byte continues at L_8067664, and a nonzero
            // one falls through into the L_80678A2 message exit.
            Funcs.CheckVariousStatuses2(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134641146)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = (uint)((int)(ctx.R0) << 24);
            var v44 = ctx.R0;
            var v45 = (uint)(0);
            var v46 = (uint)(v44 - v45);
            ctx.Z = (v46 == 0);
            ctx.C = (v44 >= v45);
            ctx.V = ((((v44 ^ v45) & (v44 ^ v46)) & 0x80000000) != 0);
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_8067664;
            }
L_80678A2:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
            // This message exit is shared by the two checks above and loads its own fixed word.
            ctx.R0 = 135258120;
            ctx.R1 = Loads.Word(ctx.R0, 3766935686);
            ctx.R0 = 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_80678F8;
L_8067664:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // GetDirectionTowardsPosition gets R6+4 and R5+4. Its R0 result becomes R1 for
            // sub_806CEFC(R6, ...).
            ctx.R0 = (uint)((int)(ctx.R6) + (4));
            var v47 = ctx.R5;
            var v48 = (uint)(4);
            var v49 = (uint)(v47 + v48);
            ctx.N = ((int)(v49) < 0);
            ctx.Z = (v49 == 0);
            ctx.C = (v49 < v47);
            ctx.V = ((((v47 ^ v49) & (v48 ^ v49)) & 0x80000000) != 0);
            ctx.R1 = v49;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134641177;
            Funcs.GetDirectionTowardsPosition(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134641176)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R1 = ctx.R0;
            var v50 = ctx.R6;
            var v51 = (uint)(0);
            var v52 = (uint)(v50 + v51);
            ctx.N = ((int)(v52) < 0);
            ctx.Z = (v52 == 0);
            ctx.C = (v52 < v50);
            ctx.V = ((((v50 ^ v52) & (v51 ^ v52)) & 0x80000000) != 0);
            ctx.R0 = v52;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134641185;
            Funcs.sub_806CEFC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134641184)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // R9 decides R1 for sub_806CEFC on R5: a non-negative R9 is passed unchanged, and a
            // negative one is replaced by the byte at R8+70 plus 4.
            ctx.R1 = ctx.R9;
            var v53 = ctx.R1;
            var v54 = (uint)(0);
            var v55 = (uint)(v53 - v54);
            ctx.N = ((int)(v55) < 0);
            ctx.V = ((((v53 ^ v54) & (v53 ^ v55)) & 0x80000000) != 0);
            // Subtracting zero leaves V clear, so N != V reduces to the sign of R9. For example,
            // 0xFFFFFFFF branches to L_80676A0 and 0 does not.
            if (ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80676A0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            var v56 = ctx.R5;
            var v57 = (uint)(0);
            var v58 = (uint)(v56 + v57);
            ctx.N = ((int)(v58) < 0);
            ctx.Z = (v58 == 0);
            ctx.C = (v58 < v56);
            ctx.V = ((((v56 ^ v58) & (v57 ^ v58)) & 0x80000000) != 0);
            ctx.R0 = v58;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134641197;
            Funcs.sub_806CEFC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134641196)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_80678E0;
L_80676A0:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            ctx.R0 = ctx.R8;
            ctx.R0 += 70;
            // Example: a byte of 3 at R8+70 gives R1 = 7.
            ctx.R1 = Memory.Read8(((ctx.R0 + 0)), 472390696);
            ctx.R1 += 4;
            var v59 = ctx.R5;
            var v60 = (uint)(0);
            var v61 = (uint)(v59 + v60);
            ctx.N = ((int)(v61) < 0);
            ctx.Z = (v61 == 0);
            ctx.C = (v61 < v59);
            ctx.V = ((((v59 ^ v61) & (v60 ^ v61)) & 0x80000000) != 0);
            ctx.R0 = v61;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134641213;
            Funcs.sub_806CEFC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134641212)) { return; }
L_80678E0:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // The byte at R7+8, then the byte at R7+164, pick the finishing routine. Only the
            // L_8067984 path fills the stack work area.
            ctx.R0 = Memory.Read8(((ctx.R7 + 8) + 0), 3506622722);
            var v62 = ctx.R0;
            var v63 = (uint)(1);
            var v64 = (uint)(v62 - v63);
            ctx.N = ((int)(v64) < 0);
            ctx.Z = (v64 == 0);
            ctx.C = (v62 >= v63);
            ctx.V = ((((v62 ^ v63) & (v62 ^ v64)) & 0x80000000) != 0);
            // When the byte is exactly 1, sub_807EF84 is called with R0 still 1 from this read,
            // and the method then returns.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_8067900;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134641223;
            Funcs.sub_807EF84(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134641222)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_Return;
L_8067900:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R7;
            ctx.R0 += 164;
            ctx.R0 = Memory.Read8(((ctx.R0 + 0)), 3508588832);
            // Only an exact 1 at R7+164 leads into the tests on the word at 33797144; any other
            // value goes to L_8067984.
            var v65 = ctx.R0 - 1;
            ctx.Z = (v65 == 0);
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_8067984;
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
            // R1 keeps the word loaded from 33797144 so the test at offset 1655 can reuse it.
            ctx.R0 = 33797144;
            ctx.R1 = Loads.Word(ctx.R0, 411572360);
            ctx.R2 = 1646;
            ctx.R0 = ctx.R1 + ctx.R2;
            ctx.R0 = Memory.Read8((ctx.R0 + 0), 3490304009);
            var v66 = ctx.R0;
            var v67 = (uint)(0);
            var v68 = (uint)(v66 - v67);
            ctx.Z = (v68 == 0);
            ctx.C = (v66 >= v67);
            ctx.V = ((((v66 ^ v67) & (v66 ^ v68)) & 0x80000000) != 0);
            // A nonzero byte at offset 1646 takes the message exit. A zero byte moves on to offset
            // 1655, which picks sub_80845E0 when nonzero and sub_8084448 when zero, both called
            // with R5.
            if (!ctx.Z)
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                ctx.R0 = 135263860;
                ctx.R1 = Loads.Word(ctx.R0, 3763789910);
                ctx.R0 = 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80678F8;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            ctx.R3 = 1655;
            ctx.R0 = ctx.R1 + ctx.R3;
            ctx.R0 = Memory.Read8((ctx.R0 + 0), 3490107398);
            var v69 = ctx.R0;
            ctx.Z = (v69 == 0);
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80679AE;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            var v70 = ctx.R5;
            var v71 = (uint)(0);
            var v72 = (uint)(v70 + v71);
            ctx.N = ((int)(v72) < 0);
            ctx.Z = (v72 == 0);
            ctx.C = (v72 < v70);
            ctx.V = ((((v70 ^ v72) & (v71 ^ v72)) & 0x80000000) != 0);
            ctx.R0 = v72;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134641285;
            Funcs.sub_80845E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134641284)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_Return;
L_80679AE:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            var v103 = ctx.R5;
            var v104 = (uint)(0);
            var v105 = (uint)(v103 + v104);
            ctx.N = ((int)(v105) < 0);
            ctx.Z = (v105 == 0);
            ctx.C = (v105 < v103);
            ctx.V = ((((v103 ^ v105) & (v104 ^ v105)) & 0x80000000) != 0);
            ctx.R0 = v105;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134641299;
            Funcs.sub_8084448(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134641298)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_Return;
L_8067984:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
            ctx.R0 = 4;
            // Defaults for sub_806A3D4 are R5 = signed halfword at R7+4 and R6 = 0. The byte at
            // R7+64 can override them.
            ctx.R5 = Loads.SignedHalfword(ctx.R7 + ctx.R0, 473439288);
            ctx.R6 = 0;
            ctx.R0 = ctx.R7;
            ctx.R0 += 64;
            ctx.R0 = Memory.Read8(((ctx.R0 + 0)), 3506622722);
            var v73 = ctx.R0 - 74;
            ctx.Z = (v73 == 0);
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80679A0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Byte 74 sets R5 = 210 << 1 = 420.
            ctx.R5 = 210;
            ctx.R5 = ctx.R5 << 1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_8067A66;
L_80679A0:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            var v74 = ctx.R0 - 71;
            ctx.Z = (v74 == 0);
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_8067A08;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
            // Byte 71 sets R5 = 421.
            ctx.R5 = 421;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_8067A66;
L_8067A08:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Byte 65 keeps R5 but may set R6 = 1; any other byte keeps both defaults.
            var v75 = ctx.R0 - 65;
            ctx.Z = (v75 == 0);
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_8067A66;
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
            // R6 becomes 1 only when the byte at (word at 33797144) + 1628 is zero.
            ctx.R0 = 33797144;
            ctx.R0 = Loads.Word(ctx.R0, 406853696);
            ctx.R1 = 1628;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = Memory.Read8((ctx.R0 + 0), 3506491648);
            var v76 = ctx.R0;
            ctx.Z = (v76 == 0);
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_8067A66;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R6 = 1;
            goto L_8067A66;
L_8067A66:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R3 = 16;
            // R2 = signed halfword at R7+16. A negative value gets 3 added before the arithmetic
            // shift at L_8067A84, so the shift by 2 divides by 4 rounding toward zero: -5 becomes
            // -2 and then -1, matching -5 / 4.
            ctx.R2 = Loads.SignedHalfword(ctx.R7 + ctx.R3, 704653824);
            ctx.R0 = ctx.R2;
            var v77 = ctx.R2;
            var v78 = (uint)(0);
            var v79 = (uint)(v77 - v78);
            ctx.N = ((int)(v79) < 0);
            ctx.V = ((((v77 ^ v78) & (v77 ^ v79)) & 0x80000000) != 0);
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_8067A84;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = (uint) (ctx.R2 + 3);
L_8067A84:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R3 = 14;
            // R1 = signed halfword at R7+14, compared with a quarter of the R7+16 value. With 100
            // at +16 the quarter is 25, so a value of 25 or less at +14 selects level 2.
            ctx.R1 = Loads.SignedHalfword(ctx.R7 + ctx.R3, 1115767425);
            ctx.R0 = (uint)((int)(ctx.R0) >> 2);
            var v80 = ctx.R1;
            var v81 = ctx.R0;
            var v82 = (uint)(v80 - v81);
            ctx.N = ((int)(v82) < 0);
            ctx.Z = (v82 == 0);
            ctx.V = ((((v80 ^ v81) & (v80 ^ v82)) & 0x80000000) != 0);
            // The branch needs both !Z and N == V, which together make a signed greater-than.
            if (!ctx.Z && ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_8067AA2;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R2 = 2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_8067A80;
L_8067AA2:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
            ctx.R0 = 14;
            // R4 holds the +14 halfword across __divsi3, which receives its operands in R0 and R1.
            ctx.R4 = Loads.SignedHalfword(ctx.R7 + ctx.R0, 411048064);
            // R0 = R2 * 2 + R2 = 3 * R2, then one left shift gives 6 * R2. Dividing by 10 through
            // __divsi3 yields 60% of the +16 value, so 100 gives 60.
            ctx.R0 = ctx.R2 << 1;
            var v83 = ctx.R0;
            var v84 = ctx.R2;
            var v85 = (uint)(v83 + v84);
            ctx.V = ((((v83 ^ v85) & (v84 ^ v85)) & 0x80000000) != 0);
            ctx.R0 = v85;
            var v86 = ((uint)(ctx.R0) << 1);
            ctx.C = ((ctx.R0 & 0x80000000) != 0);
            ctx.R0 = v86;
            var v87 = (uint)(10);
            ctx.N = ((int)(v87) < 0);
            ctx.Z = (v87 == 0);
            ctx.R1 = v87;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134641409;
            Funcs.__divsi3(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134641408)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // The level is 0 when +14 exceeds that 60% figure and 1 otherwise. With +16 = 100, +14
            // = 70 gives 0, 40 gives 1, and 20 had already taken level 2.
            ctx.R2 = 0;
            var v88 = ctx.R4;
            var v89 = ctx.R0;
            var v90 = (uint)(v88 - v89);
            ctx.N = ((int)(v90) < 0);
            ctx.Z = (v90 == 0);
            ctx.V = ((((v88 ^ v89) & (v88 ^ v90)) & 0x80000000) != 0);
            if (!ctx.Z && ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_8067A80;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R2 = 1;
            goto L_8067A80;
L_8067A80:
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // sub_806A3D4 gets the 300-byte stack area, the R5 value chosen above, the level in R2
            // and the flag from R6.
            ctx.R0 = ctx.R13;
            ctx.R1 = ctx.R5;
            var v91 = ctx.R6;
            var v92 = (uint)(0);
            var v93 = (uint)(v91 + v92);
            ctx.N = ((int)(v93) < 0);
            ctx.Z = (v93 == 0);
            ctx.C = (v93 < v91);
            ctx.V = ((((v91 ^ v93) & (v92 ^ v93)) & 0x80000000) != 0);
            ctx.R3 = v93;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134641427;
            Funcs.sub_806A3D4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134641426)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // The same stack address becomes R1 for DisplayDungeonMessage_Async, with R0 = 0 here
            // and R2 = 1 set at L_80678F8.
            ctx.R0 = 0;
            ctx.R1 = ctx.R13;
L_80678F8:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Every early message exit joins here with R0 and R1 already set; only R2 = 1 is
            // added.
            var v94 = (uint)(1);
            ctx.N = ((int)(v94) < 0);
            ctx.Z = (v94 == 0);
            ctx.R2 = v94;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134641437;
            Funcs.DisplayDungeonMessage_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134641436)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_Return;
L_8067774:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            // This exit handles a GetTreatmentBetweenMonsters result of 1. It sets R0–R2 and makes
            // the call itself, then falls into L_Return.
            ctx.R0 = 135237348;
            ctx.R1 = Loads.Word(ctx.R0, 570499585);
            ctx.R0 = 0;
            var v95 = (uint)(1);
            ctx.N = ((int)(v95) < 0);
            ctx.Z = (v95 == 0);
            ctx.R2 = v95;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134641451;
            Funcs.DisplayDungeonMessage_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134641450)) { return; }
L_Return:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            // Unwinds in reverse order: release the 300 bytes, pop two words into R8 and R9 by way
            // of R3 and R4, then pop R4–R7 and finally the saved R14 into R0.
            ctx.R13 = ctx.R13 +300;
            var v96 = ctx.R13;
            var v97 = v96;
            ctx.R3 = Memory.Read32(v97 + (0 * 4), 1184974497);
            ctx.R4 = Memory.Read32(v97 + (1 * 4), 1184974497);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(v97, 2);
            ctx.R13 = ctx.R13 +8;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            var v98 = ctx.R13;
            var v99 = v98;
            ctx.R4 = Memory.Read32(v99 + (0 * 4), 1191200512);
            ctx.R5 = Memory.Read32(v99 + (1 * 4), 1191200512);
            ctx.R6 = Memory.Read32(v99 + (2 * 4), 1191200512);
            ctx.R7 = Memory.Read32(v99 + (3 * 4), 1191200512);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(v99, 4);
            ctx.R13 = ctx.R13 +16;
            var v100 = ctx.R13;
            var v101 = v100;
            ctx.R0 = Memory.Read32(v101, 2397343460);
            ctx.R13 = ctx.R13 +4;
            var v102 = ctx.R0;
            // The jump to the popped address is charged, with its bit 0 passed as a flag.
            Scheduler.Cycles += CPUTiming.JumpCycles(v102, ((v102 & 1u) != 0u));
            // A match with the saved R14, ignoring bit 0, means returning from this C# method
            // completes the return. Otherwise a target within the 482-value window starting at
            // 134640986 throws JumpError, and any other target goes to Recomp.IndirectJump.
            if ((v102 & ~1u) != __savedLinkRegister) {
                if ((v102 & ~1u) - 134640986 < 482)
                {
                    throw Recomp.JumpError("sub_8067558", 134641462, v102);
                }
                Recomp.IndirectJump(ctx, v102);
            }
        }
    }
}
