/*
 * Runs one Thumb-mode routine on the emulated CPU context. It pushes R4 and the return address,
 * reads a state value through a pointer stored at a fixed address, and uses that value to index a
 * jump table of 18 word entries. Each matching case loads argument registers and stack slots, then
 * calls one or more routines that build menus, windows or dialogue boxes; values above 17 skip the
 * table. Cycle costs are added to Scheduler.Cycles throughout. After every call an unwind check
 * may end the method early; otherwise the epilog restores R4 and SP and either returns or jumps
 * indirectly.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_8027274(RecompContext ctx) { unchecked {
            // Bit 0 of R14 only marks Thumb state, so it is cleared here. The epilog compares the
            // popped return target against this value to tell a plain return from a jump
            // elsewhere.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;

            // PROLOG
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 2, 1);
            // Events are serviced only here, after the prolog's charge; later charges in this
            // method accumulate without another check before it ends.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // R4 goes to stackTop-8 and R14 to stackTop-4, the order the epilog pops them: R4
            // first, then the saved return address into R0.
            uint stackTop = ctx.R13;
            uint frame = stackTop - 8u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 2);
            ctx.R13 = stackTop - 8u;
            // Reserves 24 bytes below the saved pair. SP+0 to SP+16 carry extra call arguments in
            // several cases, and the area from SP+20 is a local buffer in case 9. The epilog adds
            // the 24 back before popping.
            ctx.R13 = ctx.R13 - 24u;

            // R1 is a fixed address of a pointer cell. The first load reads the pointer and the
            // second reads the word it points to, which becomes the table index.
            ctx.R1 = 33796796u;
            ctx.R0 = Loads.Word(ctx.R1, 470555660u);
            ctx.R0 = Loads.Word(ctx.R0, 672213009u);
            // R4 keeps the cell address, not the pointer, so cases reload the current pointer with
            // Loads.Word(ctx.R4, ...) after calls. R4 survives calls because it is callee-saved
            // under the ARM calling convention, which is why the prolog saved the caller's copy.
            ctx.R4 = ctx.R1;

            // Flags are set as by a Thumb CMP R0, #17: the difference gives N and Z, C means no
            // borrow, and V means signed overflow.
            uint compareLeft = ctx.R0;
            uint compareRight = 17u;
            uint compareResult = compareLeft - compareRight;
            ctx.N = (int)compareResult < 0;
            ctx.Z = compareResult == 0u;
            ctx.C = compareLeft >= compareRight;
            ctx.V = (int)((compareLeft ^ compareRight) & (compareLeft ^ compareResult)) < 0;

            // C set with Z clear is the unsigned "higher" test, so only indices 0 to 17 reach the
            // table. Example: R0=17 gives 0, so Z is set and the table is used. R0=18, or
            // 0xFFFFFFFF read from a negative value, gives C set and Z clear, so only fetch cycles
            // are charged before the epilog.
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Entries are 4-byte words: index 5 becomes offset 20, which is added to the table
                // base in R1, and the word at that address is the target.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 134378136u;
                ctx.R0 = AddWithFlags(ctx.R0, ctx.R1, true);
                ctx.R0 = Loads.Word(ctx.R0, 2998710972u);

                // Follow jump table logic based on unmasked value
                uint jumpTarget = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // Remove LSB for comparison
                uint testValue = jumpTarget & 0xFFFFFFFEu;
                // Entries carry the Thumb bit, hence the masking. A target matching no case throws
                // SwitchError carrying the unmasked value.
                switch (testValue)
                {
                    // Each case sets R14 to the address after the call with bit 0 set, then calls.
                    // If the runtime is unwinding afterwards, the case continues only when
                    // TryResumeAt accepts that address with bit 0 clear; otherwise the method
                    // returns at once, skipping the epilog and leaving SP and R4 unrestored.
                    case 134378208u:
                        // Jumptable case 0
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        // Arguments are R0=1, R1=0, R2=0 and R3=7; case 5 passes the same first
                        // three with R3=10.
                        ctx.R0 = 1u;
                        ctx.R1 = 0u;
                        ctx.R2 = 0u;
                        // MoveWithFlags sets N and Z from 7 (both clear) but leaves C and V from
                        // the table-address addition.
                        ctx.R3 = MoveWithFlags(7u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134378221u;
                        Funcs.FriendList_Init(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134378220u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;

                    case 134378222u:
                        // Jumptable case 1
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = MoveWithFlags(1u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134378229u;
                        Funcs.sub_8023B7C(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134378228u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;

                    case 134378230u:
                        // Jumptable case 2
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // R1 becomes the pointer plus 20 and R0 becomes 3 for sub_8027D40.
                        // FriendList_ShowWindow is then called with no new arguments set.
                        ctx.R1 = Loads.Word(ctx.R4, 537075715u);
                        ctx.R1 = AddWithFlags(ctx.R1, 20u, false);
                        ctx.R0 = MoveWithFlags(3u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134378241u;
                        Funcs.sub_8027D40(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134378240u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134378245u;
                        Funcs.FriendList_ShowWindow(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134378244u)) return;
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 0, 2, 0, 2);
                        // The pointer is reloaded from the cell after two calls. R0, R1 and R3
                        // become the pointer plus 124, 284 (142<<1) and 364 (182<<1), and R2 the
                        // word at pointer+112. R4 is reused as scratch only after its last use as
                        // the cell address, since the rest of the path never needs it and the
                        // epilog restores the caller's R4.
                        ctx.R2 = Loads.Word(ctx.R4, 813445244u);
                        ctx.R0 = ctx.R2;
                        ctx.R0 = ctx.R0 + 124u;
                        ctx.R3 = 142u;
                        ctx.R3 = ctx.R3 << 1;
                        ctx.R1 = ctx.R2 + ctx.R3;
                        ctx.R4 = 182u;
                        ctx.R4 = ctx.R4 << 1;
                        ctx.R3 = AddWithFlags(ctx.R2, ctx.R4, false);
                        ctx.R2 = Loads.Word(ctx.R2 + 112u, 1746954272u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // A false result means the shared call was unwound and TryResumeAt
                        // declined, so this method also returns without the epilog.
                        if (!OpenListWindow()) return;
                        break;

                    case 134378266u:
                        // Jumptable case 3
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                        // R0 becomes the signed 16-bit value at pointer+8, sign-extended, with
                        // R1=2. Case 4 reads the same halfword but sets only R3 and R0 before its
                        // call.
                        ctx.R0 = Loads.Word(ctx.R4, 1581276736u);
                        ctx.R1 = 8u;
                        ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 4160616445u);
                        ctx.R1 = MoveWithFlags(2u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134378279u;
                        Funcs.RecruitedMonSummaryMenu_Create(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134378278u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;

                    case 134378280u:
                        // Jumptable case 4
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 3, 0, 2);
                        ctx.R0 = Loads.Word(ctx.R4, 1589665472u);
                        ctx.R3 = MoveWithFlags(8u);
                        ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 4259184093u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134378291u;
                        Funcs.CreateIQSkillMenu(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134378290u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;

                    case 134378292u:
                        // Jumptable case 5
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        ctx.R0 = 1u;
                        ctx.R1 = 0u;
                        ctx.R2 = 0u;
                        ctx.R3 = MoveWithFlags(10u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134378305u;
                        Funcs.sub_801A5D8(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134378304u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;

                    case 134378306u:
                        // Jumptable case 6
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = MoveWithFlags(1u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134378313u;
                        Funcs.sub_801A8D0(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134378312u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;

                    case 134378314u:
                        // Jumptable case 7
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134378319u;
                        Funcs.sub_801A9E0(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134378318u)) return;
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 1, 1, 1, 2);
                        // Case 7 takes the cell address from the constant rather than R4. It
                        // builds the same R0, R1 and R3 as case 2 (pointer+124, +284, and
                        // 284+80=364), but takes R2 from pointer+116 instead of +112.
                        ctx.R0 = 33796796u;
                        ctx.R2 = Loads.Word(ctx.R0, 813445244u);
                        ctx.R0 = ctx.R2;
                        ctx.R0 = ctx.R0 + 124u;
                        ctx.R4 = 142u;
                        ctx.R4 = ctx.R4 << 1;
                        ctx.R1 = ctx.R2 + ctx.R4;
                        ctx.R4 = ctx.R4 + 80u;
                        ctx.R3 = AddWithFlags(ctx.R2, ctx.R4, false);
                        ctx.R2 = Loads.Word(ctx.R2 + 116u, 570565122u);
                        if (!OpenListWindow()) return;
                        break;

                    case 134378356u:
                        // Jumptable case 9
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // R1 becomes pointer+16. R0 points at SP+20, a local buffer inside the
                        // reserved bytes that BulkItemToItem receives first.
                        ctx.R1 = Loads.Word(ctx.R4, 2818942981u);
                        ctx.R1 = AddWithFlags(ctx.R1, 16u, true);
                        ctx.R0 = ctx.R13 + 20u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134378367u;
                        Funcs.BulkItemToItem(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134378366u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // R0 is recomputed because it is not preserved across the call under the
                        // ARM convention, so the same SP+20 buffer is passed on explicitly.
                        ctx.R0 = ctx.R13 + 20u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134378373u;
                        Funcs.InitItemDescriptionWindow(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134378372u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;

                    case 134378374u:
                        // Jumptable case 10
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                        // R0 becomes pointer+40 and R1 the word at pointer+24 plus 44.
                        ctx.R1 = Loads.Word(ctx.R4, 807940136u);
                        ctx.R0 = ctx.R1;
                        ctx.R0 = ctx.R0 + 40u;
                        ctx.R1 = Loads.Word(ctx.R1 + 24u, 4033671276u);
                        ctx.R1 = AddWithFlags(ctx.R1, 44u, true);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134378389u;
                        Funcs.unk_CopyMoves4To8(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134378388u)) return;
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 3, 1, 2);
                        // After the call the pointer is reloaded. R1 is the signed halfword at
                        // pointer+8, R2 is pointer+40, and the zero words at SP and SP+4 are the
                        // fifth and sixth arguments, alongside R0=3 and R3=0.
                        ctx.R2 = Loads.Word(ctx.R4, 1578196497u);
                        ctx.R0 = 8u;
                        ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R0, 536879104u);
                        ctx.R2 = AddWithFlags(ctx.R2, 40u, false);
                        ctx.R0 = 0u;
                        Memory.Write32(ctx.R13, ctx.R0);
                        Memory.Write32(ctx.R13 + 4u, ctx.R0);
                        ctx.R0 = 3u;
                        ctx.R3 = MoveWithFlags(0u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134378411u;
                        Funcs.sub_801EE10(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134378410u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;

                    case 134378412u:
                        // Jumptable case 11
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = 1u;
                        ctx.R1 = MoveWithFlags(0u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134378421u;
                        Funcs.sub_801F1B0(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134378420u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;

                    case 134378422u:
                        // Jumptable case 12
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134378427u;
                        Funcs.sub_8027794(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134378426u)) return;
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 1, 2, 1);
                        // R3 becomes pointer+284 read through the fixed cell, with a constant in
                        // R0 that case 13 replaces with another.
                        ctx.R0 = 135124836u;
                        ctx.R1 = 33796796u;
                        ctx.R3 = Loads.Word(ctx.R1, 4784201u);
                        ctx.R1 = 142u;
                        ctx.R1 = ctx.R1 << 1;
                        ctx.R3 = ctx.R3 + ctx.R1;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        if (!OpenMenuDialogue()) return;
                        break;

                    case 134378448u:
                        // Jumptable case 13
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134378453u;
                        Funcs.sub_8027794(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134378452u)) return;
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 1, 2, 1);
                        ctx.R0 = 135124988u;
                        ctx.R1 = 33796796u;
                        ctx.R3 = Loads.Word(ctx.R1, 6553700u);
                        // R4 is used for the 284 here where case 12 uses R1; either works, because
                        // OpenMenuDialogue sets R1 to 0 before its call.
                        ctx.R4 = 142u;
                        ctx.R4 = ctx.R4 << 1;
                        ctx.R3 = ctx.R3 + ctx.R4;
                        if (!OpenMenuDialogue()) return;
                        break;

                    case 134378500u:
                        // Jumptable case 14
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 1, 1, 1);
                        // R0 becomes the word at pointer+32, R1 becomes pointer+40 and R2 becomes
                        // pointer+104.
                        ctx.R2 = Loads.Word(ctx.R4, 470883345u);
                        ctx.R0 = Loads.Word(ctx.R2 + 32u, 824717608u);
                        ctx.R1 = ctx.R2;
                        ctx.R1 = ctx.R1 + 40u;
                        ctx.R2 = AddWithFlags(ctx.R2, 104u, true);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134378515u;
                        Funcs.GetLinkedSequence(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134378514u)) return;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        // R2 is not preserved across the call, so pointer+104 is rebuilt from R4
                        // and passed in R0 this time.
                        ctx.R0 = Loads.Word(ctx.R4, 4160288760u);
                        ctx.R0 = AddWithFlags(ctx.R0, 104u, true);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134378523u;
                        Funcs.sub_801F808(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134378522u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;

                    case 134378524u:
                        // Jumptable case 16
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 3, 2, 2, 1);
                        // Stores 2 into the word at pointer+4 before the call, with R1=0, R2=0 and
                        // R3=257. Case 17 repeats this with a different constant in R0.
                        ctx.R1 = Loads.Word(ctx.R4, 1615355976u);
                        ctx.R0 = 2u;
                        Memory.Write32(ctx.R1 + 4u, ctx.R0);
                        ctx.R0 = 135125152u;
                        ctx.R3 = 257u;
                        ctx.R1 = 0u;
                        ctx.R2 = MoveWithFlags(0u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134378543u;
                        Funcs.CreateDialogueBoxAndPortrait(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134378542u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;

                    case 134378552u:
                        // Jumptable case 17
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 3, 2, 2, 1);
                        ctx.R1 = Loads.Word(ctx.R4, 1615355976u);
                        ctx.R0 = 2u;
                        Memory.Write32(ctx.R1 + 4u, ctx.R0);
                        ctx.R0 = 135125200u;
                        ctx.R3 = 257u;
                        ctx.R1 = 0u;
                        ctx.R2 = MoveWithFlags(0u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134378571u;
                        Funcs.CreateDialogueBoxAndPortrait(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134378570u)) return;
                        // Case 17 charges no cycles after its call. Its resume address equals the
                        // target of the bare case below, which also goes straight to the epilog.
                        break;

                    case 134378570u:
                        break;

                    default:
                        throw Recomp.SwitchError("sub_8027274", 134378126u, jumpTarget);
                }
            }

            // EPILOG
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Releases the 24 local bytes, then pops R4 and loads the saved return address into
            // R0, so R0 no longer holds any value a callee returned.
            ctx.R13 = ctx.R13 + 24u;
            uint epilogAddr = ctx.R13;
            ctx.R4 = Memory.Read32(epilogAddr, 1191200512u);
            ctx.R13 = epilogAddr + 4u;
            uint epilogAddr2 = ctx.R13;
            ctx.R0 = Memory.Read32(epilogAddr2, 0u);
            ctx.R13 = epilogAddr2 + 4u;

            uint epilogJumpTarget = ctx.R0;
            // The charge depends on the target and on whether bit 0, the Thumb bit, is set.
            Scheduler.Cycles += CPUTiming.JumpCycles(epilogJumpTarget, (epilogJumpTarget & 1u) != 0u);

            // Remove LSB for comparison
            uint epilogTestValue = epilogJumpTarget & 0xFFFFFFFEu;
            // A match is an ordinary return: the method simply ends and the C# caller carries on.
            if (epilogTestValue != returnAddress)
            {
                // The unsigned subtraction makes one test cover a range. Targets from 134378102 up
                // to 134378587 give a difference below 486, while lower targets wrap to large
                // values. The window holds every case target above, so a jump into it throws
                // JumpError, and any other address goes to IndirectJump.
                if (epilogTestValue - 134378102u < 486u)
                {
                    throw Recomp.JumpError("sub_8027274", 134378576u, epilogJumpTarget);
                }
                Recomp.IndirectJump(ctx, epilogJumpTarget);
            }

            // Common code for cases 2 and 7
            bool OpenListWindow()
            {
                // Shared by cases 2 and 7. It passes the caller's R2 at SP and the value 2 at SP+4
                // as stack arguments, and clears R2 (setting Z) as the third register argument;
                // R0, R1 and R3 come from the calling case.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 2, 2, 0, 0);
                Memory.Write32(ctx.R13, ctx.R2);
                ctx.R2 = 2u;
                Memory.Write32(ctx.R13 + 4u, ctx.R2);
                ctx.R2 = MoveWithFlags(0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134378351u;
                Funcs.sub_8012D60(ctx);
                // Returning false tells the calling case to return too, so the whole method stops
                // at this unwound call.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134378350u)) return false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return true;
            }

            // Common code for cases 12 and 13
            bool OpenMenuDialogue()
            {
                // Shared by cases 12 and 13. It writes five stack words, 0, 4, 0, 0 and 257
                // (4+253), at SP to SP+16, then sets R1=0 and R2=3; R0 and R3 come from the
                // calling case.
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 3, 3, 2, 0);
                ctx.R2 = 0u;
                Memory.Write32(ctx.R13, ctx.R2);
                ctx.R1 = 4u;
                Memory.Write32(ctx.R13 + 4u, ctx.R1);
                Memory.Write32(ctx.R13 + 8u, ctx.R2);
                Memory.Write32(ctx.R13 + 12u, ctx.R2);
                ctx.R1 = AddWithFlags(ctx.R1, 253u, false);
                Memory.Write32(ctx.R13 + 16u, ctx.R1);
                ctx.R1 = 0u;
                ctx.R2 = MoveWithFlags(3u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134378489u;
                Funcs.CreateMenuDialogueBoxAndPortrait(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134378488u)) return false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return true;
            }

            // The carry is set when the unsigned sum wraps (result below the first operand). V is
            // set when both operands share a sign the result lacks: 0x7FFFFFFF+1 sets V but not C,
            // while 0xFFFFFFFF+1 sets C but not V. With setNegativeZero false, N and Z keep their
            // earlier values.
            uint AddWithFlags(uint addTemp, uint addVal, bool setNegativeZero)
            {
                uint addResult = addTemp + addVal;
                if (setNegativeZero)
                {
                    ctx.N = (int)addResult < 0;
                    ctx.Z = addResult == 0u;
                }
                ctx.C = addResult < addTemp;
                ctx.V = (int)((addTemp ^ addResult) & (addVal ^ addResult)) < 0;
                return addResult;
            }

            // Sets only N and Z from the value; C and V stay as they were, as a Thumb MOV with an
            // immediate does.
            uint MoveWithFlags(uint value)
            {
                ctx.N = (int)value < 0;
                ctx.Z = value == 0u;
                return value;
            }
        }}
    }
}
