/*
 * Four routines drive a menu through a data block whose address is stored at 0x203B25C, and each
 * one runs against the emulated register context ctx, emulated memory and the shared Cycles
 * counter. sub_801DED0 reads a state word from offset 0 of the block and dispatches through a ROM
 * jump table to one of several setup calls. CreateOthersMenu and CreateChangeSettingsConfirmMenu
 * each clear 0x10 bytes at block+0xAC and write an item list at block+0x6C..0x80, which
 * sub_801DED0 later passes on by address. HandleOthersMenu polls the list at block+0x1C, stores a
 * chosen value at block+0x18 and maps it to a SetOptionsMenuState call. Every routine charges
 * cycles first, services due events, and ends by popping its saved return address and comparing it
 * with the entry R14.
 */
using System;
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static unsafe partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Keeps R4 and R5 through a stack frame. It reads the state word at offset 0 of the block,
        /// and for states 0 through 7 it jumps through the table at 0x801DEF4; larger values go
        /// straight to the epilogue.
        /// </summary>
        public static void sub_801DED0(RecompContext ctx)
        {
            // Clearing the Thumb bit lets the final return check compare plain addresses; for
            // example, R14 = 0x8001235 gives ra = 0x8001234.
            uint ra = ctx.R14 &~1u;
            Cycles += (3 + ROMFetch(3, 2, 2, 2, 1));
            // Pending scheduler events run before any of this routine's work once the charged
            // cycles reach NextEvent.
            if (Cycles >= NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            // The frame holds R4, R5 and R14 at ascending addresses from sp-12, matching the
            // epilogue, which reads back R4, R5 and then the return address.
            uint pushAddr = sp - 12;
            Write32(pushAddr, ctx.R4);
            Write32(pushAddr + 4, ctx.R5);
            Write32(pushAddr + 8, ctx.R14);
            // For the three consecutive words written from pushAddr, the cycle count is reduced by
            // what SequentialSaving returns.
            Cycles -= SequentialSaving(pushAddr, 3);
            ctx.R13 = sp - 12;
            // The next 20 bytes are scratch space, and their lowest words carry the stack
            // arguments for sub_8012D60 and CreateMenuDialogueBoxAndPortrait.
            ctx.R13 = ctx.R13 - 20;
            ctx.R1 = 0x203B25C;
            // R0 becomes the block pointer and then the word at its offset 0, which is the state;
            // R3 keeps 0x203B25C so that cases can reload the pointer.
            ctx.R0 = Word(ctx.R1, 470490123u);
            ctx.R0 = Word(ctx.R0, 671557639u);
            ctx.R3 = ctx.R1;
            uint subState = ctx.R0;
            // This is an unsigned compare with 7, and the skip path needs C set with Z clear.
            // State 7 gives a difference of 0 (Z set) and uses the table. State 8 sets C with Z
            // clear and skips. State 0 borrows (C clear) and uses the table.
            uint stateLimit = 7;
            uint stateDiff = subState - stateLimit;
            ctx.N = (int)stateDiff < 0;
            ctx.Z = stateDiff == 0;
            ctx.C = subState >= stateLimit;
            ctx.V = (int)((subState ^ stateLimit) & (subState ^ stateDiff)) < 0;
            if (ctx.C && !ctx.Z)
            {
                // For an out-of-range state, only the branch fetch is charged before the shared
                // epilogue.
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += (2 + ROMFetch(2, 1, 2, 0, 2));
                // Each table entry is 4 bytes, so state 5 gives offset 20 and entry address
                // 0x801DEF4 + 20 = 0x801DF08.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 0x801DEF4;
                uint tableOffset = ctx.R0;
                uint tableBase = ctx.R1;
                uint entryAddr = tableOffset + tableBase;
                ctx.N = (int)entryAddr < 0;
                ctx.Z = entryAddr == 0;
                ctx.C = entryAddr < tableOffset;
                ctx.V = (int)((tableOffset ^ entryAddr) & (tableBase ^ entryAddr)) < 0;
                ctx.R0 = entryAddr;
                // The loaded word is a code address that may have bit 0 set, which is why the
                // switch masks bit 0 before matching.
                ctx.R0 = Word(ctx.R0, 0u);
                uint caseTarget = ctx.R0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // Only the listed targets are handled; any other word in the table raises
                // SwitchError, reporting dispatch address 0x801DEE8.
                switch (caseTarget &~1u)
                {
                    // This case stores 0x80DBFE4 at block+0x1C, the same area HandleOthersMenu
                    // later passes on. It then calls sub_8012D60 with R0=block+0x1C,
                    // R1=block+0x6C, R2=0 and R3=block+0xAC, plus stack words [sp]=the word at
                    // block+0x18 and [sp+4]=0.
                    case 0x801DF14:
                    {
                        Cycles += (3 + ROMFetch(6, 2, 4, 3, 2));
                        ctx.R2 = Word(ctx.R3, 1641046480u);
                        ctx.R0 = 0x80DBFE4;
                        Write32(ctx.R2 + 0x1C, ctx.R0);
                        ctx.R0 = ctx.R2;
                        ctx.R0 = ctx.R0 + 0x1C;
                        ctx.R1 = ctx.R2;
                        ctx.R1 = ctx.R1 + 0x6C;
                        ctx.R3 = ctx.R2;
                        uint menuBase = ctx.R3;
                        uint menuOffset = 0xAC;
                        uint menuAddr = menuBase + menuOffset;
                        ctx.C = menuAddr < menuBase;
                        ctx.V = (int)((menuBase ^ menuAddr) & (menuOffset ^ menuAddr)) < 0;
                        ctx.R3 = menuAddr;
                        ctx.R2 = Word(ctx.R2 + 0x18, 570434048u);
                        Write32(ctx.R13, ctx.R2);
                        // R2 is zeroed only after its loaded value has been saved to [sp], so the
                        // callee sees 0 in R2 and the block+0x18 word on the stack.
                        ctx.R2 = 0;
                        ctx.N = (int)ctx.R2 < 0;
                        ctx.Z = ctx.R2 == 0;
                        Write32(ctx.R13 + 4, ctx.R2);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        // R14 is the resume address with bit 0 set. If the callee is unwinding and
                        // TryResumeAt cannot resume at 0x801DF32, this method returns at once and
                        // skips its epilogue, leaving R13 and the pushed frame as they are.
                        ctx.R14 = 0x801DF33;
                        Funcs.sub_8012D60(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801DF32))
                        {
                            return;
                        }
                        Cycles += (ROMFetch(1, 0, 0, 0, 0));
                        Cycles += (ROMFetch(1, 1, 0, 0, 0));
                        break;
                    }
                    // Calls sub_801E3F0 with R0=0 and no other set-up.
                    case 0x801DF38:
                    {
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 0;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x801DF3F;
                        Funcs.sub_801E3F0(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801DF3E))
                        {
                            return;
                        }
                        Cycles += (ROMFetch(1, 0, 0, 0, 0));
                        Cycles += (ROMFetch(1, 1, 0, 0, 0));
                        break;
                    }
                    // Has the same shape as the previous case, but with R0=1 and a call to
                    // CreateHintSelectionScreen.
                    case 0x801DF40:
                    {
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 1;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x801DF47;
                        Funcs.CreateHintSelectionScreen(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801DF46))
                        {
                            return;
                        }
                        Cycles += (ROMFetch(1, 0, 0, 0, 0));
                        Cycles += (ROMFetch(1, 1, 0, 0, 0));
                        break;
                    }
                    case 0x801DF48:
                    {
                        Cycles += (2 + ROMFetch(0, 0, 2, 1, 1));
                        // R3 still holds 0x203B25C, so two loads give the block pointer and then
                        // the word at block+4, which goes to CreateHintDisplayScreen in R0.
                        ctx.R0 = Word(ctx.R3, 4026593280u);
                        ctx.R0 = Word(ctx.R0 + 4, 4219796356u);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x801DF51;
                        Funcs.CreateHintDisplayScreen(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801DF50))
                        {
                            return;
                        }
                        Cycles += (ROMFetch(1, 0, 0, 0, 0));
                        Cycles += (ROMFetch(1, 1, 0, 0, 0));
                        break;
                    }
                    // Copies 16 bytes from the buffer whose address is held at 0x203B46C into
                    // block+8..block+0x17, then calls sub_801E198 with R0=block+8.
                    case 0x801DF52:
                    {
                        Cycles += (6 + ROMFetch(3, 1, 2, 6, 2));
                        ctx.R1 = Word(ctx.R3, 822620424u);
                        ctx.R0 = 0x203B46C;
                        ctx.R1 = ctx.R1 + 8;
                        ctx.R0 = Word(ctx.R0, 3241460020u);
                        uint source = ctx.R0;
                        // R4 and R5 serve as scratch for the three-word copy, which is why the
                        // prologue saved them.
                        ctx.R2 = Read32(source, 1744857088u);
                        ctx.R4 = Read32(source + 4, 1744857088u);
                        ctx.R5 = Read32(source + 8, 1744857088u);
                        Cycles -= SequentialSaving(source, 3);
                        ctx.R0 = source + 12;
                        uint dest = ctx.R1;
                        Write32(dest, ctx.R2);
                        Write32(dest + 4, ctx.R4);
                        Write32(dest + 8, ctx.R5);
                        Cycles -= SequentialSaving(dest, 3);
                        // After the three-word store R1 stands at block+0x14, and the fourth word
                        // of the buffer is written there separately.
                        ctx.R1 = dest + 12;
                        ctx.R0 = Word(ctx.R0, 1746429976u);
                        Write32(ctx.R1, ctx.R0);
                        // R0 was advanced past the source buffer, so the block pointer is loaded
                        // again to form the argument block+8.
                        ctx.R0 = Word(ctx.R3, 4026593280u);
                        uint value = ctx.R0;
                        uint addend = 8;
                        uint sum = value + addend;
                        ctx.N = (int)sum < 0;
                        ctx.Z = sum == 0;
                        ctx.C = sum < value;
                        ctx.V = (int)((value ^ sum) & (addend ^ sum)) < 0;
                        ctx.R0 = sum;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x801DF6B;
                        Funcs.sub_801E198(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801DF6A))
                        {
                            return;
                        }
                        Cycles += (ROMFetch(1, 0, 0, 0, 0));
                        Cycles += (ROMFetch(1, 1, 0, 0, 0));
                        break;
                    }
                    // First has CreateChangeSettingsConfirmMenu fill the item list at block+0x6C.
                    // Then passes that list as R3 to CreateMenuDialogueBoxAndPortrait, with
                    // R0=0x80DBFEC, R1=0, R2=4 and stack words 0, 4, 0, 0, 0x20 at sp..sp+16.
                    case 0x801DF70:
                    {
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x801DF75;
                        Funcs.CreateChangeSettingsConfirmMenu(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801DF74))
                        {
                            return;
                        }
                        Cycles += (3 + ROMFetch(6, 5, 4, 4, 1));
                        ctx.R0 = 0x80DBFEC;
                        // The block pointer is read again from 0x203B25C rather than kept in a
                        // register across the previous call.
                        ctx.R1 = 0x203B25C;
                        ctx.R3 = Word(ctx.R1, 570434048u);
                        uint menuBase = ctx.R3;
                        uint itemsOffset = 0x6C;
                        uint itemsAddr = menuBase + itemsOffset;
                        ctx.C = itemsAddr < menuBase;
                        ctx.V = (int)((menuBase ^ itemsAddr) & (itemsOffset ^ itemsAddr)) < 0;
                        ctx.R3 = itemsAddr;
                        ctx.R2 = 0;
                        Write32(ctx.R13, ctx.R2);
                        ctx.R1 = 4;
                        Write32(ctx.R13 + 4, ctx.R1);
                        Write32(ctx.R13 + 8, ctx.R2);
                        Write32(ctx.R13 + 12, ctx.R2);
                        ctx.R1 = 0x20;
                        Write32(ctx.R13 + 16, ctx.R1);
                        ctx.R1 = 0;
                        ctx.R2 = 4;
                        ctx.N = (int)ctx.R2 < 0;
                        ctx.Z = ctx.R2 == 0;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x801DF95;
                        Funcs.CreateMenuDialogueBoxAndPortrait(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801DF94))
                        {
                            return;
                        }
                        // No trailing fetch is charged here because the call returns to 0x801DF94,
                        // the shared epilogue, whose cost is added below.
                        break;
                    }
                    // A table entry that points straight at the epilogue performs no work.
                    case 0x801DF94:
                        break;
                    default:
                        throw Recomp.SwitchError("sub_801DED0", 0x801DEE8, caseTarget);
                }
            }
            Cycles += (2 + ROMFetch(1, 0, 1, 1, 1));
            // Releases the 20-byte area and restores R4 and R5. The saved R14 is then popped into
            // R0, so R0 carries no result out of this routine.
            ctx.R13 = ctx.R13 + 20;
            uint popAddr = ctx.R13;
            ctx.R4 = Read32(popAddr, 1191200512u);
            ctx.R5 = Read32(popAddr + 4, 1191200512u);
            Cycles -= SequentialSaving(popAddr, 2);
            ctx.R13 = popAddr + 8;
            uint returnAddr = ctx.R13;
            ctx.R0 = Read32(returnAddr, 3219963884u);
            ctx.R13 = returnAddr + 4;
            uint jumpTarget = ctx.R0;
            Cycles += JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
            // A return to the entry R14 just leaves the method. Any other target inside
            // 0x801DED2..0x801DFA3 throws JumpError. Because the subtraction is unsigned, targets
            // below 0x801DED2 wrap to large values and, like those above the range, go to
            // IndirectJump.
            if ((jumpTarget &~1u) != ra)
            {
                if ((jumpTarget &~1u) - 0x801DED2 < 0xD2)
                {
                    throw Recomp.JumpError("sub_801DED0", 0x801DF9A, jumpTarget);
                }
                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }
        /// <summary>
        /// Calls MemoryFill16 with R0=block+0xAC, R1=0 and R2=0x10. It then writes the list that
        /// sub_801DED0 passes by address: block+0x6C=0x80DC000, +0x70=3, +0x74=0x80DC010, +0x78=2,
        /// +0x7C=0 and +0x80=1.
        /// </summary>
        public static void CreateOthersMenu(RecompContext ctx)
        {
            uint ra = ctx.R14 &~1u;
            Cycles += (2 + ROMFetch(5, 2, 1, 2, 0));
            if (Cycles >= NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            uint pushAddr = sp - 8;
            Write32(pushAddr, ctx.R4);
            Write32(pushAddr + 4, ctx.R14);
            Cycles -= SequentialSaving(pushAddr, 2);
            ctx.R13 = sp - 8;
            // R4 keeps 0x203B25C across the MemoryFill16 call, which is why R4 is in the pushed
            // frame.
            ctx.R4 = 0x203B25C;
            ctx.R0 = Word(ctx.R4, 553656576u);
            uint menuBase = ctx.R0;
            uint fillOffset = 0xAC;
            uint fillAddr = menuBase + fillOffset;
            ctx.C = fillAddr < menuBase;
            ctx.V = (int)((menuBase ^ fillAddr) & (fillOffset ^ fillAddr)) < 0;
            ctx.R0 = fillAddr;
            ctx.R1 = 0;
            ctx.R2 = 0x10;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801DFB5;
            Funcs.MemoryFill16(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801DFB4))
            {
                return;
            }
            Cycles += (5 + ROMFetch(2, 5, 6, 5, 3));
            // R0 was used as the fill address, so the block pointer is read again from the address
            // held in R4.
            ctx.R0 = Word(ctx.R4, 1225279752u);
            ctx.R3 = 0;
            ctx.R1 = 0x80DC000;
            Write32(ctx.R0 + 0x6C, ctx.R1);
            ctx.R1 = 3;
            Write32(ctx.R0 + 0x70, ctx.R1);
            // R2 is loaded with 1 early and stored last, at block+0x80, after the two
            // address/number pairs and the zero word at block+0x7C.
            ctx.R2 = 1;
            ctx.R1 = 0x80DC010;
            Write32(ctx.R0 + 0x74, ctx.R1);
            ctx.R1 = 2;
            Write32(ctx.R0 + 0x78, ctx.R1);
            Write32(ctx.R0 + 0x7C, ctx.R3);
            uint itemsBase = ctx.R0;
            uint cursorOffset = 0x80;
            uint cursorAddr = itemsBase + cursorOffset;
            ctx.N = (int)cursorAddr < 0;
            ctx.Z = cursorAddr == 0;
            ctx.C = cursorAddr < itemsBase;
            ctx.V = (int)((itemsBase ^ cursorAddr) & (cursorOffset ^ cursorAddr)) < 0;
            ctx.R0 = cursorAddr;
            Write32(ctx.R0, ctx.R2);
            uint popAddr = ctx.R13;
            // Pops R4 and then the saved R14 into R0; the 8-byte frame is the only stack space
            // this routine uses.
            ctx.R4 = Read32(popAddr, 1191200512u);
            ctx.R13 = popAddr + 4;
            uint returnAddr = ctx.R13;
            ctx.R0 = Read32(returnAddr, 0u);
            ctx.R13 = returnAddr + 4;
            uint jumpTarget = ctx.R0;
            Cycles += JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
            if ((jumpTarget &~1u) != ra)
            {
                // Jump targets within 0x801DFA6..0x801DFE3 throw JumpError; any other target that
                // differs from the entry R14 goes to IndirectJump.
                if ((jumpTarget &~1u) - 0x801DFA6 < 0x3E)
                {
                    throw Recomp.JumpError("CreateOthersMenu", 0x801DFD4, jumpTarget);
                }
                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }
        /// <summary>
        /// Uses the same fill and list layout as CreateOthersMenu, but the two list addresses are
        /// words read from ROM at 0x80D4920 and 0x80D4928 rather than constants, and they are
        /// paired with 4 and 5.
        /// </summary>
        public static void CreateChangeSettingsConfirmMenu(RecompContext ctx)
        {
            uint ra = ctx.R14 &~1u;
            Cycles += (2 + ROMFetch(5, 2, 1, 2, 0));
            if (Cycles >= NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            uint pushAddr = sp - 8;
            Write32(pushAddr, ctx.R4);
            Write32(pushAddr + 4, ctx.R14);
            Cycles -= SequentialSaving(pushAddr, 2);
            ctx.R13 = sp - 8;
            ctx.R4 = 0x203B25C;
            ctx.R0 = Word(ctx.R4, 553656576u);
            uint menuBase = ctx.R0;
            uint fillOffset = 0xAC;
            uint fillAddr = menuBase + fillOffset;
            ctx.C = fillAddr < menuBase;
            ctx.V = (int)((menuBase ^ fillAddr) & (fillOffset ^ fillAddr)) < 0;
            ctx.R0 = fillAddr;
            ctx.R1 = 0;
            ctx.R2 = 0x10;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801DFF5;
            Funcs.MemoryFill16(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801DFF4))
            {
                return;
            }
            Cycles += (7 + ROMFetch(2, 5, 6, 7, 3));
            // Here R1 holds the block pointer, because R0 is reused to load the two list addresses
            // from ROM.
            ctx.R1 = Word(ctx.R4, 1208567817u);
            ctx.R3 = 0;
            ctx.R0 = 0x80D4920;
            ctx.R0 = Word(ctx.R0, 537141252u);
            Write32(ctx.R1 + 0x6C, ctx.R0);
            ctx.R0 = 4;
            Write32(ctx.R1 + 0x70, ctx.R0);
            ctx.R2 = 1;
            ctx.R0 = 0x80D4928;
            ctx.R0 = Word(ctx.R0, 537206789u);
            Write32(ctx.R1 + 0x74, ctx.R0);
            ctx.R0 = 5;
            Write32(ctx.R1 + 0x78, ctx.R0);
            // As in CreateOthersMenu, the pairs are followed by 0 at block+0x7C and 1 at
            // block+0x80.
            Write32(ctx.R1 + 0x7C, ctx.R3);
            uint itemsBase = ctx.R1;
            uint cursorOffset = 0x80;
            uint cursorAddr = itemsBase + cursorOffset;
            ctx.N = (int)cursorAddr < 0;
            ctx.Z = cursorAddr == 0;
            ctx.C = cursorAddr < itemsBase;
            ctx.V = (int)((itemsBase ^ cursorAddr) & (cursorOffset ^ cursorAddr)) < 0;
            ctx.R1 = cursorAddr;
            Write32(ctx.R1, ctx.R2);
            uint popAddr = ctx.R13;
            ctx.R4 = Read32(popAddr, 1191200512u);
            ctx.R13 = popAddr + 4;
            uint returnAddr = ctx.R13;
            ctx.R0 = Read32(returnAddr, 0u);
            ctx.R13 = returnAddr + 4;
            uint jumpTarget = ctx.R0;
            Cycles += JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
            if ((jumpTarget &~1u) != ra)
            {
                // Jump targets within 0x801DFE6..0x801E027 throw JumpError; any other target that
                // differs from the entry R14 goes to IndirectJump.
                if ((jumpTarget &~1u) - 0x801DFE6 < 0x42)
                {
                    throw Recomp.JumpError("CreateChangeSettingsConfirmMenu", 0x801E018, jumpTarget);
                }
                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }
        /// <summary>
        /// Reserves one stack word and calls sub_8012FD8 on block+0x1C. Only when the low byte of
        /// the returned R0 is zero does it call sub_8013114 with R0=block+0x1C and R1 pointing at
        /// that stack word, then copy the word to block+0x18. The stack word then selects the
        /// SetOptionsMenuState argument: 1 gives 2, 2 gives 3 and 3 gives 6, while any other value
        /// makes no call.
        /// </summary>
        public static void HandleOthersMenu(RecompContext ctx)
        {
            uint ra = ctx.R14 &~1u;
            Cycles += (2 + ROMFetch(4, 3, 2, 2, 0));
            if (Cycles >= NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            uint pushAddr = sp - 8;
            Write32(pushAddr, ctx.R4);
            Write32(pushAddr + 4, ctx.R14);
            Cycles -= SequentialSaving(pushAddr, 2);
            ctx.R13 = sp - 8;
            // The local word is zeroed so that a skipped lookup reads as 0, which matches none of
            // the cases below.
            ctx.R13 = ctx.R13 - 4;
            ctx.R0 = 0;
            Write32(ctx.R13, ctx.R0);
            ctx.R4 = 0x203B25C;
            ctx.R0 = Word(ctx.R4, 4160026612u);
            uint menuBase = ctx.R0;
            uint listOffset = 0x1C;
            uint listAddr = menuBase + listOffset;
            ctx.N = (int)listAddr < 0;
            ctx.Z = listAddr == 0;
            ctx.C = listAddr < menuBase;
            ctx.V = (int)((menuBase ^ listAddr) & (listOffset ^ listAddr)) < 0;
            ctx.R0 = listAddr;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801E03B;
            Funcs.sub_8012FD8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801E03A))
            {
                return;
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte. For example, 0x101 becomes 0x1000000,
            // which is non-zero and skips the lookup, while 0x100 becomes 0 and runs it.
            ctx.R0 <<= 24;
            ctx.Z = ctx.R0 == 0;
            if (!ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += (1 + ROMFetch(3, 0, 1, 0, 1));
                ctx.R0 = Word(ctx.R4, 1181304425u);
                uint inputBase = ctx.R0;
                uint inputOffset = 0x1C;
                uint inputAddr = inputBase + inputOffset;
                ctx.N = (int)inputAddr < 0;
                ctx.Z = inputAddr == 0;
                ctx.C = inputAddr < inputBase;
                ctx.V = (int)((inputBase ^ inputAddr) & (inputOffset ^ inputAddr)) < 0;
                ctx.R0 = inputAddr;
                // R1 points at the local word on the stack, so the stack word is handed to
                // sub_8013114 by address.
                ctx.R1 = ctx.R13;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801E04B;
                Funcs.sub_8013114(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801E04A))
                {
                    return;
                }
                Cycles += (2 + ROMFetch(0, 0, 0, 2, 1));
                // The block pointer is read again after the call, and the stack word's current
                // value is stored at block+0x18.
                ctx.R1 = Word(ctx.R4, 1636327816u);
                ctx.R0 = Word(ctx.R13, 2550175744u);
                Write32(ctx.R1 + 0x18, ctx.R0);
            }
            Cycles += (1 + ROMFetch(1, 0, 1, 0, 1));
            // The stack word is read back whichever branch ran above, and then compared with 2.
            ctx.R0 = Word(ctx.R13, 3490304009u);
            uint selection = ctx.R0;
            uint selectionDiff = selection - 2;
            ctx.Z = selectionDiff == 0;
            ctx.C = selection >= 2;
            ctx.V = (int)((selection ^ 2) & (selection ^ selectionDiff)) < 0;
            if (ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 3;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801E071;
                Funcs.SetOptionsMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801E070))
                {
                    return;
                }
                Cycles += (ROMFetch(1, 0, 0, 0, 0));
                Cycles += (ROMFetch(1, 1, 0, 0, 0));
            }
            else
            {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint compared = ctx.R0;
                uint compareDiff = compared - 2;
                ctx.N = (int)compareDiff < 0;
                ctx.Z = compareDiff == 0;
                ctx.V = (int)((compared ^ 2) & (compared ^ compareDiff)) < 0;
                // This is a signed greater-than test (Z clear and N equal to V), so 0xFFFFFFFF
                // counts as -1 and takes the lower branch.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    uint high = ctx.R0;
                    uint highDiff = high - 3;
                    ctx.N = (int)highDiff < 0;
                    ctx.Z = highDiff == 0;
                    ctx.C = high >= 3;
                    ctx.V = (int)((high ^ 3) & (high ^ highDiff)) < 0;
                    // Only exactly 3 leads to SetOptionsMenuState(6); values of 4 and above make
                    // no call.
                    if (ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 6;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x801E079;
                        Funcs.SetOptionsMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801E078))
                        {
                            return;
                        }
                        Cycles += (ROMFetch(1, 0, 0, 0, 0));
                        Cycles += (ROMFetch(1, 1, 0, 0, 0));
                    }
                    else
                    {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                else
                {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    uint low = ctx.R0;
                    uint lowDiff = low - 1;
                    ctx.N = (int)lowDiff < 0;
                    ctx.Z = lowDiff == 0;
                    ctx.C = low >= 1;
                    ctx.V = (int)((low ^ 1) & (low ^ lowDiff)) < 0;
                    // Only exactly 1 leads to SetOptionsMenuState(2); 0 and negative values make
                    // no call.
                    if (ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 2;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x801E081;
                        Funcs.SetOptionsMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801E080))
                        {
                            return;
                        }
                    }
                    else
                    {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            Cycles += (2 + ROMFetch(1, 0, 1, 1, 1));
            // Frees the 4-byte local, restores R4 and pops the saved R14 into R0.
            ctx.R13 = ctx.R13 + 4;
            uint popAddr = ctx.R13;
            ctx.R4 = Read32(popAddr, 1191200512u);
            ctx.R13 = popAddr + 4;
            uint returnAddr = ctx.R13;
            ctx.R0 = Read32(returnAddr, 3036722432u);
            ctx.R13 = returnAddr + 4;
            uint jumpTarget = ctx.R0;
            Cycles += JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
            // Jump targets within 0x801E02A..0x801E087 throw JumpError; any other target that
            // differs from the entry R14 goes to IndirectJump.
            if ((jumpTarget &~1u) != ra)
            {
                if ((jumpTarget &~1u) - 0x801E02A < 0x5E)
                {
                    throw Recomp.JumpError("HandleOthersMenu", 0x801E086, jumpTarget);
                }
                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }
    }
}
