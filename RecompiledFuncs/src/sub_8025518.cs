/*
 * Runs one emulated Thumb routine that reads a selector from a structure reached through a global
 * pointer and, for selectors 0 to 19, jumps through a table of entry points. Each entry calls
 * menu, window, dialogue or sound helpers with arguments built from that same structure.
 * Registers, flags and the stack pointer live in ctx, and emulated memory is reached through
 * Memory and Loads. Scheduler.Cycles is charged at each step so that pending events run on time.
 * Entry saves R4, R5 and the return address and reserves 12 bytes of locals, and every case that
 * completes reaches loc_8025720, which undoes both. After each helper call the routine returns at
 * once if an unwind is in progress and it can't resume at that call's return point.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// All inputs come from ctx and shared memory, and results go back only through them; at
        /// the end R0 holds the popped return address, not a computed value.
        /// </summary>
        public static void sub_8025518(RecompContext ctx)
        {
            // Keeps the caller's return address with bit 0 cleared so the exit can tell a plain
            // return from a jump elsewhere; it has to be read here because R14 is reused as the
            // link value for every call below.
            uint sub8025516 = ctx.R14 & ~1u;
            // Charges the entry cost, and once the running count reaches the next scheduled event,
            // lets the event handler run before any of this routine's own memory accesses.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4, R5 and R14 as three words with R4 at the lowest address, so the exit can
            // pop R4 and R5 together and then read the return address from the third word.
            ctx.R13 = ctx.R13 - 12;
            uint addr80255180000 = ctx.R13;
            Memory.Write32(addr80255180000, ctx.R4);
            Memory.Write32(addr80255180000 + 4, ctx.R5);
            Memory.Write32(addr80255180000 + 8, ctx.R14);
            // The three stores are consecutive, so the saving for three sequential accesses is
            // taken back off the count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr80255180000, 3);
            // Reserves 12 bytes of locals: SP and SP+4 carry the fifth and sixth arguments for
            // sub_8012D60 and sub_801EE10, and SP+8 is the slot filled by BulkItemToItem.
            ctx.R13 = ctx.R13 - 12;
            ctx.R1 = 33796788;
            // R1 is the address of a global pointer; R0 becomes the structure it points to, and
            // the selector is the word at offset 4 of that structure.
            ctx.R0 = Loads.Word(ctx.R1, 470621197);
            ctx.R0 = Loads.Word(ctx.R0 + 4, 672344083);
            // R5 keeps the global's address for the cases below because R1 is overwritten straight
            // away; R5 is also restored at exit, so this routine may reuse it freely.
            ctx.R5 = ctx.R1;
            {
                // Compares the selector with 19 as an unsigned subtraction. Example: 19 sets Z, 20
                // sets C with Z clear, and -1 reads as a huge unsigned value and also sets C with
                // Z clear.
                uint tmpSub = ctx.R0;
                uint tmpSub2 = 19;
                uint alu = tmpSub - tmpSub2;
                ctx.N = (int)alu < 0;
                ctx.Z = alu == 0;
                ctx.C = tmpSub >= tmpSub2;
                ctx.V = (int)((tmpSub ^ tmpSub2) & (tmpSub ^ alu)) < 0;
            }
            // Falls through only when the selector is 19 or less; anything larger skips every
            // action and goes straight to the exit, charging the taken-branch cost.
            if (ctx.C != true || ctx.Z == true) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
            else { Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);  Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto loc_8025720; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            // Scales the index to a word offset and adds the table base. Example: selector 5 gives
            // 20, so the target is the word at 134370640.
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = 134370620;
            {
                uint tmpSub = ctx.R0;
                uint tmpSub2 = ctx.R1;
                uint alu = tmpSub + tmpSub2;
                ctx.N = (int)alu < 0;
                ctx.Z = alu == 0;
                ctx.C = alu < tmpSub;
                ctx.V = (int)((tmpSub ^ alu) & (tmpSub2 ^ alu)) < 0;
                ctx.R0 = alu;
            }
            ctx.R0 = Loads.Word(ctx.R0, 2998186676);
            // The raw table entry is kept for the error report below, while a masked copy is what
            // gets matched.
            uint tmpSwitch = ctx.R0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            uint selectedJump = (tmpSwitch & ~1u); /* Thumb bit stripped intentionally */
            // The range checks only split the lookup into smaller switches; each listed address
            // still maps to exactly one label.
            if (selectedJump <= 134370876)
            {
                switch (selectedJump)
                {
                    case 134370700: goto loc_802558C;
                    case 134370720: goto loc_80255A0;
                    case 134370746: goto loc_80255BA;
                    case 134370754: goto loc_80255C2;
                    case 134370828: goto loc_802560C;
                    case 134370842: goto loc_802561A;
                    case 134370854: goto loc_8025626;
                    case 134370868: goto loc_8025634;
                    case 134370876: goto loc_802563C;
                }
            }
            else if (selectedJump <= 134370984)
            {
                switch (selectedJump)
                {
                    case 134370920: goto loc_8025668;
                    case 134370938: goto loc_802567A;
                    case 134370952: goto loc_8025688;
                    case 134370968: goto loc_8025698;
                    case 134370984: goto loc_80256A8;
                }
            }
            else if (selectedJump <= 134371058)
            {
                switch (selectedJump)
                {
                    case 134371020: goto loc_80256CC;
                    case 134371058: goto loc_80256F2;
                }
            }
            else
            {
                switch (selectedJump)
                {
                    case 134371068: goto loc_80256FC;
                    case 134371092: goto loc_8025714;
                    case 134371104: goto loc_8025720;
                }
            }
            // An entry that matches no known label stops execution with an error naming this
            // routine, the dispatch address and the raw entry.
            throw Recomp.SwitchError("sub_8025518", 134370610, tmpSwitch);
        // Sets offset 8 of the structure to 1 and opens a dialogue with its own R0 constant and R3
        // = 769. It jumps past loc_80256B6 so that R3 isn't replaced by 257.
        loc_802558C:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 3, 2, 2, 1);
            ctx.R1 = Loads.Word(ctx.R5, 1619550344);
            ctx.R0 = 1;
            Memory.Write32((ctx.R1 + 8), ctx.R0);
            ctx.R0 = 135123368;
            ctx.R3 = 769;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto loc_80256B8;
        loc_80255A0:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            // FriendList_Init gets R0 = 4, or R0 = 2 when the first word of the structure is zero;
            // R1 and R2 are 0 and R3 is 10. Example: a first word of 0 sets Z, so R1 becomes 2 and
            // is copied to R0.
            ctx.R1 = 4;
            ctx.R0 = Loads.Word(ctx.R5, 671098880);
            ctx.R0 = Loads.Word(ctx.R0, 3506491648);
            {
                uint alu = ctx.R0;
                ctx.Z = alu == 0;
            }
            if (ctx.Z == true) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); ctx.R1 = 2; }
            else { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            {
                // The copy to R0 is done as an add of zero, which always clears C and V because
                // the sum can neither wrap nor change sign.
                uint tmpSub = ctx.R1;
                uint tmpSub2 = 0;
                uint alu = tmpSub + tmpSub2;
                ctx.C = alu < tmpSub;
                ctx.V = (int)((tmpSub ^ alu) & (tmpSub2 ^ alu)) < 0;
                ctx.R0 = alu;
            }
            ctx.R1 = 0;
            ctx.R2 = 0;
            ctx.R3 = 10;
            {
                uint alu = ctx.R3;
                ctx.N = (int)alu < 0;
                ctx.Z = alu == 0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The link value is the return point with bit 0 set. If an unwind is in progress and
            // TryResumeAt can't resume at the link value minus 1, the method returns at once and
            // skips the stack restore at loc_8025720. The same pattern follows every call below.
            ctx.R14 = 134370745;
            Funcs.FriendList_Init(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134370744)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto loc_8025720;
        // Calls sub_8023B7C with R0 = 1, then exits.
        loc_80255BA:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 1;
            {
                uint alu = ctx.R0;
                ctx.N = (int)alu < 0;
                ctx.Z = alu == 0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134370753;
            Funcs.sub_8023B7C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134370752)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto loc_8025720;
        // When the first word of the structure is zero, this case first calls sub_8025E68 with R0
        // = 3 and R1 pointing 24 bytes into the structure; either way, FriendList_ShowWindow
        // follows.
        loc_80255C2:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R1 = Loads.Word(ctx.R5, 671098880);
            ctx.R0 = Loads.Word(ctx.R1, 3506688259);
            {
                uint tmpSub = ctx.R0;
                uint tmpSub2 = 0;
                uint alu = tmpSub - tmpSub2;
                ctx.N = (int)alu < 0;
                ctx.Z = alu == 0;
                ctx.C = tmpSub >= tmpSub2;
                ctx.V = (int)((tmpSub ^ tmpSub2) & (tmpSub ^ alu)) < 0;
            }
            if (ctx.Z != true) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                {
                    uint tmpSub = ctx.R1;
                    uint tmpSub2 = 24;
                    uint alu = tmpSub + tmpSub2;
                    ctx.C = alu < tmpSub;
                    ctx.V = (int)((tmpSub ^ alu) & (tmpSub2 ^ alu)) < 0;
                    ctx.R1 = alu;
                }
                ctx.R0 = 3;
                {
                    uint alu = ctx.R0;
                    ctx.N = (int)alu < 0;
                    ctx.Z = alu == 0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134370771;
                Funcs.sub_8025E68(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134370770)) { return; }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134370775;
            Funcs.FriendList_ShowWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134370774)) { return; }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 1, 2, 1);
            // Fills two name buffers 80 bytes apart, the first at 33742744 with R2 = 7 and the
            // second at 33742824 with R2 = 6. Each takes the word at offset 28 of the structure,
            // and the second address is formed from R4 after the first call.
            ctx.R4 = 33742744;
            ctx.R0 = Loads.Word(ctx.R5, 471866400);
            ctx.R1 = Loads.Word(ctx.R0 + 28, 570892807);
            {
                uint tmpSub = ctx.R4;
                uint tmpSub2 = 0;
                uint alu = tmpSub + tmpSub2;
                ctx.C = alu < tmpSub;
                ctx.V = (int)((tmpSub ^ alu) & (tmpSub2 ^ alu)) < 0;
                ctx.R0 = alu;
            }
            ctx.R2 = 7;
            {
                uint alu = ctx.R2;
                ctx.N = (int)alu < 0;
                ctx.Z = alu == 0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134370789;
            Funcs.PrintColoredPokeNameToBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134370788)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 1, 1, 1);
            ctx.R4 = ctx.R4 + 80;
            ctx.R0 = Loads.Word(ctx.R5, 471866400);
            ctx.R1 = Loads.Word(ctx.R0 + 28, 570827270);
            {
                uint tmpSub = ctx.R4;
                uint tmpSub2 = 0;
                uint alu = tmpSub + tmpSub2;
                ctx.C = alu < tmpSub;
                ctx.V = (int)((tmpSub ^ alu) & (tmpSub2 ^ alu)) < 0;
                ctx.R0 = alu;
            }
            ctx.R2 = 6;
            {
                uint alu = ctx.R2;
                ctx.N = (int)alu < 0;
                ctx.Z = alu == 0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134370803;
            Funcs.PrintColoredPokeNameToBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134370802)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 0, 2, 0, 2);
            // Builds the sub_8012D60 arguments from the structure: R0 = base+120, R1 = base+200,
            // R3 = base+264 (132 shifted left by 1), and R2 = the word at base+112, which the
            // shared tail moves to SP.
            ctx.R2 = Loads.Word(ctx.R5, 813183096);
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + 120;
            ctx.R1 = ctx.R2;
            ctx.R1 = ctx.R1 + 200;
            ctx.R4 = 132;
            ctx.R4 = ctx.R4 << 1;
            {
                uint tmpAdd = ctx.R2;
                uint tmpAdd2 = ctx.R4;
                uint alu = tmpAdd + tmpAdd2;
                ctx.C = alu < tmpAdd;
                ctx.V = (int)((tmpAdd ^ alu) & (tmpAdd2 ^ alu)) < 0;
                ctx.R3 = alu;
            }
            ctx.R2 = Loads.Word(ctx.R2 + 112, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto loc_8025654;
        // Passes the signed halfword at offset 14 of the structure, with R1 = 2, to
        // RecruitedMonSummaryMenu_Create. Example: a stored 65535 arrives in R0 as -1.
        loc_802560C:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
            ctx.R0 = Loads.Word(ctx.R5, 1581276736);
            ctx.R1 = 14;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 4160681982);
            ctx.R1 = 2;
            {
                uint alu = ctx.R1;
                ctx.N = (int)alu < 0;
                ctx.Z = alu == 0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134370841;
            Funcs.RecruitedMonSummaryMenu_Create(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134370840)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto loc_8025720;
        // The same halfword at offset 14 goes to CreateIQSkillMenu; R4 serves only as the index
        // register here and is restored at exit.
        loc_802561A:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 3, 0, 2);
            ctx.R0 = Loads.Word(ctx.R5, 1593859840);
            ctx.R4 = 14;
            {
                uint alu = ctx.R4;
                ctx.N = (int)alu < 0;
                ctx.Z = alu == 0;
            }
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R4, 4234476644);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134370853;
            Funcs.CreateIQSkillMenu(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134370852)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto loc_8025720;
        // Calls sub_801A5D8 with R0 = 1, R1 = 0, R2 = 0 and R3 = 10.
        loc_8025626:
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R0 = 1;
            ctx.R1 = 0;
            ctx.R2 = 0;
            ctx.R3 = 10;
            {
                uint alu = ctx.R3;
                ctx.N = (int)alu < 0;
                ctx.Z = alu == 0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134370867;
            Funcs.sub_801A5D8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134370866)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto loc_8025720;
        // Calls sub_801A8D0 with R0 = 1.
        loc_8025634:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 1;
            {
                uint alu = ctx.R0;
                ctx.N = (int)alu < 0;
                ctx.Z = alu == 0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134370875;
            Funcs.sub_801A8D0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134370874)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto loc_8025720;
        // Calls sub_801A9E0 without setting arguments here. It then rebuilds the same sub_8012D60
        // arguments as the earlier window case, but reads the global through R0 and takes the
        // fifth argument from offset 116 instead of 112.
        loc_802563C:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134370881;
            Funcs.sub_801A9E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134370880)) { return; }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 1, 1, 1, 2);
            ctx.R0 = 33796788;
            ctx.R2 = Loads.Word(ctx.R0, 813183096);
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + 120;
            ctx.R1 = ctx.R2;
            ctx.R1 = ctx.R1 + 200;
            ctx.R4 = 132;
            ctx.R4 = ctx.R4 << 1;
            {
                uint tmpAdd = ctx.R2;
                uint tmpAdd2 = ctx.R4;
                uint alu = tmpAdd + tmpAdd2;
                ctx.C = alu < tmpAdd;
                ctx.V = (int)((tmpAdd ^ alu) & (tmpAdd2 ^ alu)) < 0;
                ctx.R3 = alu;
            }
            ctx.R2 = Loads.Word(ctx.R2 + 116, 570565122);
        // Shared tail: SP receives the fifth argument from R2, SP+4 receives the sixth, fixed at
        // 2, and R2 is cleared before the call.
        loc_8025654:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 2, 2, 0, 0);
            Memory.Write32(ctx.R13, ctx.R2);
            ctx.R2 = 2;
            Memory.Write32((ctx.R13 + 4), ctx.R2);
            ctx.R2 = 0;
            {
                uint alu = ctx.R2;
                ctx.N = (int)alu < 0;
                ctx.Z = alu == 0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134370913;
            Funcs.sub_8012D60(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134370912)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto loc_8025720;
        // Converts the value at offset 20 of the structure into the local slot at SP+8, then
        // passes that slot to InitItemDescriptionWindow. R0 is rebuilt before the second call
        // because the first call may change it.
        loc_8025668:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R1 = Loads.Word(ctx.R5, 2818746370);
            ctx.R0 = ctx.R1;
            {
                uint tmpAdd = ctx.R0;
                uint tmpAdd2 = 20;
                uint alu = tmpAdd + tmpAdd2;
                ctx.N = (int)alu < 0;
                ctx.Z = alu == 0;
                ctx.C = alu < tmpAdd;
                ctx.V = (int)((tmpAdd ^ alu) & (tmpAdd2 ^ alu)) < 0;
                ctx.R0 = alu;
            }
            ctx.R1 = ctx.R0;
            ctx.R0 = ctx.R13 + 8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134370931;
            Funcs.BulkItemToItem(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134370930)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R13 + 8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134370937;
            Funcs.InitItemDescriptionWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134370936)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto loc_8025720;
        // Sets offset 8 of the structure to 2 and loads its own R0 constant, then joins
        // loc_80256B6 so R3 becomes 257; the next two cases differ from this one only in that
        // constant.
        loc_802567A:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 1, 1);
            ctx.R1 = Loads.Word(ctx.R5, 1619550344);
            ctx.R0 = 2;
            Memory.Write32((ctx.R1 + 8), ctx.R0);
            ctx.R0 = 135123400;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto loc_80256B6;
        loc_8025688:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 1, 1);
            ctx.R1 = Loads.Word(ctx.R5, 1619550344);
            ctx.R0 = 2;
            Memory.Write32((ctx.R1 + 8), ctx.R0);
            ctx.R0 = 135123436;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto loc_80256B6;
        loc_8025698:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 1, 1);
            ctx.R1 = Loads.Word(ctx.R5, 1619550344);
            ctx.R0 = 2;
            Memory.Write32((ctx.R1 + 8), ctx.R0);
            ctx.R0 = 135123520;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto loc_80256B6;
        // Sets offset 8 to 1 and plays sound 207, then loads its own R0 constant and falls into
        // loc_80256B6.
        loc_80256A8:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
            ctx.R1 = Loads.Word(ctx.R5, 1619550344);
            ctx.R0 = 1;
            Memory.Write32((ctx.R1 + 8), ctx.R0);
            ctx.R0 = 207;
            {
                uint alu = ctx.R0;
                ctx.N = (int)alu < 0;
                ctx.Z = alu == 0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134370997;
            Funcs.PlaySound(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134370996)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
            ctx.R0 = 135123568;
        // Entry for dialogue cases that use R3 = 257; loc_802558C enters one label later with R3 =
        // 769 already set.
        loc_80256B6:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
            ctx.R3 = 257;
        // Common dialogue call: R0 and R3 come from the chosen case, and R1 and R2 are zeroed.
        loc_80256B8:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R1 = 0;
            ctx.R2 = 0;
            {
                uint alu = ctx.R2;
                ctx.N = (int)alu < 0;
                ctx.Z = alu == 0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134371009;
            Funcs.CreateDialogueBoxAndPortrait(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134371008)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto loc_8025720;
        // unk_CopyMoves4To8 gets R0 = base+40 and R1 = 44 bytes past the pointer at offset 28.
        // Then sub_801EE10 gets R0 = 3, R1 = the signed halfword at offset 14, R2 = base+40, R3 =
        // 0, and both stack arguments zero.
        loc_80256CC:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
            ctx.R1 = Loads.Word(ctx.R5, 807940136);
            ctx.R0 = ctx.R1;
            ctx.R0 = ctx.R0 + 40;
            ctx.R1 = Loads.Word(ctx.R1 + 28, 4033802350);
            {
                uint tmpAdd = ctx.R1;
                uint tmpAdd2 = 44;
                uint alu = tmpAdd + tmpAdd2;
                ctx.N = (int)alu < 0;
                ctx.Z = alu == 0;
                ctx.C = alu < tmpAdd;
                ctx.V = (int)((tmpAdd ^ alu) & (tmpAdd2 ^ alu)) < 0;
                ctx.R1 = alu;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134371035;
            Funcs.unk_CopyMoves4To8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134371034)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 3, 1, 2);
            ctx.R2 = Loads.Word(ctx.R5, 1578196497);
            ctx.R0 = 14;
            ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R0, 536879104);
            {
                uint tmpAdd = ctx.R2;
                uint tmpAdd2 = 40;
                uint alu = tmpAdd + tmpAdd2;
                ctx.C = alu < tmpAdd;
                ctx.V = (int)((tmpAdd ^ alu) & (tmpAdd2 ^ alu)) < 0;
                ctx.R2 = alu;
            }
            ctx.R0 = 0;
            Memory.Write32(ctx.R13, ctx.R0);
            Memory.Write32(ctx.R13 + 4, ctx.R0);
            ctx.R0 = 3;
            ctx.R3 = 0;
            {
                uint alu = ctx.R3;
                ctx.N = (int)alu < 0;
                ctx.Z = alu == 0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134371057;
            Funcs.sub_801EE10(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134371056)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto loc_8025720;
        // Calls sub_801F1B0 with R0 = 1 and R1 = 0.
        loc_80256F2:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 1;
            ctx.R1 = 0;
            {
                uint alu = ctx.R1;
                ctx.N = (int)alu < 0;
                ctx.Z = alu == 0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134371067;
            Funcs.sub_801F1B0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134371066)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto loc_8025720;
        // GetLinkedSequence gets R0 = the word at offset 32, R1 = base+40 and R2 = base+104. Then
        // sub_801F808 gets base+104 again, recomputed from a fresh read of the global.
        loc_80256FC:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 1, 1, 1);
            ctx.R2 = Loads.Word(ctx.R5, 470883345);
            ctx.R0 = Loads.Word(ctx.R2 + 32, 824717608);
            ctx.R1 = ctx.R2;
            ctx.R1 = ctx.R1 + 40;
            {
                uint tmpAdd = ctx.R2;
                uint tmpAdd2 = 104;
                uint alu = tmpAdd + tmpAdd2;
                ctx.N = (int)alu < 0;
                ctx.Z = alu == 0;
                ctx.C = alu < tmpAdd;
                ctx.V = (int)((tmpAdd ^ alu) & (tmpAdd2 ^ alu)) < 0;
                ctx.R2 = alu;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134371083;
            Funcs.GetLinkedSequence(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134371082)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R5, 4160419834);
            {
                uint tmpAdd = ctx.R0;
                uint tmpAdd2 = 104;
                uint alu = tmpAdd + tmpAdd2;
                ctx.N = (int)alu < 0;
                ctx.Z = alu == 0;
                ctx.C = alu < tmpAdd;
                ctx.V = (int)((tmpAdd ^ alu) & (tmpAdd2 ^ alu)) < 0;
                ctx.R0 = alu;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134371091;
            Funcs.sub_801F808(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134371090)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto loc_8025720;
        // CreateConfirmNameMenu gets R0 = 2 and R1 = 76 bytes past the pointer at offset 28; this
        // case is last in address order and falls straight into the exit.
        loc_8025714:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
            ctx.R0 = Loads.Word(ctx.R5, 827076940);
            ctx.R1 = Loads.Word(ctx.R0 + 28, 537010178);
            {
                uint tmpAdd = ctx.R1;
                uint tmpAdd2 = 76;
                uint alu = tmpAdd + tmpAdd2;
                ctx.N = (int)alu < 0;
                ctx.Z = alu == 0;
                ctx.C = alu < tmpAdd;
                ctx.V = (int)((tmpAdd ^ alu) & (tmpAdd2 ^ alu)) < 0;
                ctx.R1 = alu;
            }
            ctx.R0 = 2;
            {
                uint alu = ctx.R0;
                ctx.N = (int)alu < 0;
                ctx.Z = alu == 0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134371105;
            Funcs.CreateConfirmNameMenu(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134371104)) { return; }
        // Drops the 12 bytes of locals, pops R4 and R5, then pops the return address into R0 and
        // steps past it, leaving SP exactly where it was on entry.
        loc_8025720:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 = ctx.R13 + 12;
            uint addr8025722 = ctx.R13;
            ctx.R4 = Memory.Read32(addr8025722, 1191200512);
            ctx.R5 = Memory.Read32(addr8025722 + 4, 1191200512);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr8025722, 2);
            ctx.R13 = addr8025722 + 8;
            uint addr8025724 = ctx.R13;
            ctx.R0 = Memory.Read32(addr8025724, 3052451312);
            ctx.R13 = addr8025724 + 4;
            // Charges the jump cost, passing bit 0 of the popped value as the instruction-set
            // flag.
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            // A popped address equal to the saved return address is a plain return, and the method
            // simply ends. Otherwise, an address from 134370586 to 134371111 raises a jump error,
            // and any other address goes to IndirectJump. An address below 134370586 wraps to a
            // huge value in the subtraction and so fails the < 526 test.
            if ((ctx.R0 & ~1u) != sub8025516)
            {
                if ((ctx.R0 & ~1u) - 134370586u < 526)
                {
                    throw Recomp.JumpError("sub_8025518", 134371110, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
