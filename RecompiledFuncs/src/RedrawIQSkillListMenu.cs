/*
 * Routines for the IQ skill list menu that work on an emulated ARM register context and a menu
 * state block whose pointer is kept in the word at 0x203B23C. RedrawIQSkillListMenu calls
 * ShowWindows, MenuUpdatePagesData, sub_801C440 and BuildIQSkillList in that order, then adds a
 * cursor sprite when its byte argument is nonzero. sub_801C440 fills the byte fields at offsets
 * 192 to 195 and stores a computed height into the current layout entry. CleanIQSkillListMenu
 * copies a 24-byte table into that entry, frees the block and zeroes the pointer slot. Each
 * routine charges cycles to Scheduler, pushes callee-saved registers onto the emulated stack, sets
 * R14 before every call and checks for unwinding after it, then pops the saved link word and
 * returns, jumps or throws depending on where it points.
 */
using System;
using static LibRecomp.Loads;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {


        public static partial class Original
        {
            // RedrawIQSkillListMenu: (void)
            public static void RedrawIQSkillListMenu(RecompContext ctx)
            {
                // Caller's return address with the Thumb bit cleared; at exit the popped link word
                // is compared against it to decide whether this method can simply return.
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                // Pending scheduled events are serviced only here at entry, once the accumulated
                // cycle count has reached the next event time.
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                // Builds a 12-byte frame holding R4, R5 and R14 below the stack pointer; the exit
                // sequence pops them back in the same order.
                uint frame = ctx.R13 - 12u;
                Memory.Write32(frame, ctx.R4);
                Memory.Write32(frame + 4u, ctx.R5);
                Memory.Write32(frame + 8u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
                ctx.R13 = frame;
                // Keeps only the low byte of the argument in R4 as the cursor flag tested after
                // BuildIQSkillList: shifting left and then right by 24 drops the upper bits, so R0
                // = 0x1FF leaves R4 = 0xFF. R4 must stay intact across the calls that follow,
                // which is why it was pushed above.
                uint sum = ctx.R0 + 0u; ctx.V = (int)((ctx.R0 ^ sum) & (0u ^ sum)) < 0; ctx.R4 = sum;
                ctx.R4 <<= 24; uint shifted = ctx.R4 >> 24; ctx.N = (int)shifted < 0; ctx.Z = shifted == 0u;
                ctx.C = (ctx.R4 & 0x800000u) != 0u; ctx.R4 = shifted;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 holds the address after the call site with bit 0 set to mark Thumb code; the
                // resume check uses the same address without that bit.
                ctx.R14 = 0x801C3BD;
                Funcs.ResetUnusedInputStruct(ctx);
                // During an unwind, execution continues only if it can resume at this call site;
                // otherwise the method returns at once so the unwind keeps propagating.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801C3BC)) { return; }

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
                // R5 keeps the address of the slot holding the menu state pointer; the pointer is
                // reloaded from it after each call because R0 to R3 do not survive calls.
                ctx.R5 = 0x203B23C;
                ctx.R0 = Word(ctx.R5, 0x21002100u);
                uint windowBase = ctx.R0; uint windows = windowBase + 96u; ctx.C = windows < windowBase; ctx.V = (int)((windowBase ^ windows) & (96u ^ windows)) < 0;
                // ShowWindows receives the window data at offset 96 of the menu state, with zero
                // in both R1 and R2.
                ctx.R0 = windows; ctx.R1 = 0; ctx.R2 = 0; ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801C3CB;
                Funcs.ShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801C3CA)) { return; }

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 1, 1);
                ctx.R0 = Word(ctx.R5, 0x1C021C02u);
                // Copies the halfword at offset 32 of the menu state to offset 70 before the page
                // data at offset 36 is updated.
                ctx.R1 = Word(ctx.R0 + 32u, 0x32463246u);
                ctx.R2 = ctx.R0;
                ctx.R2 = ctx.R2 + 70u;
                Memory.Write16(ctx.R2, (ushort)ctx.R1);
                uint menuBase = ctx.R0; uint menu = menuBase + 36u;
                ctx.N = (int)menu < 0; ctx.Z = menu == 0u; ctx.C = menu < menuBase; ctx.V = (int)((menuBase ^ menu) & (36u ^ menu)) < 0;
                ctx.R0 = menu;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801C3DB;
                Funcs.MenuUpdatePagesData(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801C3DA)) { return; }

                // sub_801C440 needs no arguments; it reloads the menu state from the same slot on
                // its own.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801C3DF;
                Funcs.sub_801C440(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801C3DE)) { return; }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801C3E3;
                Funcs.BuildIQSkillList(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801C3E2)) { return; }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint cursorFlag = ctx.R4; uint diff = cursorFlag - 0u;
                ctx.N = (int)diff < 0; ctx.Z = diff == 0u; ctx.C = cursorFlag >= 0u; ctx.V = (int)((cursorFlag ^ 0u) & (cursorFlag ^ diff)) < 0;
                // A zero flag byte skips the cursor entirely, so only a nonzero argument adds a
                // cursor sprite for the menu at offset 36.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R0 = Word(ctx.R5, 0xF7F6F7F6u);
                    uint cursorBase = ctx.R0; uint cursorMenu = cursorBase + 36u;
                    ctx.N = (int)cursorMenu < 0; ctx.Z = cursorMenu == 0u; ctx.C = cursorMenu < cursorBase; ctx.V = (int)((cursorBase ^ cursorMenu) & (36u ^ cursorMenu)) < 0;
                    ctx.R0 = cursorMenu;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x801C3EF;
                    Funcs.AddMenuCursorSprite(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801C3EE)) { return; }
                }

                // Restores R4 and R5 from the frame, then pops the saved link word into R0 to use
                // as the jump target.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint savedRegs = ctx.R13;
                ctx.R4 = Memory.Read32(savedRegs, 0x47004700u);
                ctx.R5 = Memory.Read32(savedRegs + 4u, 0x47004700u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(savedRegs, 2);
                ctx.R13 = savedRegs + 8u;
                uint savedLink = ctx.R13;
                ctx.R0 = Memory.Read32(savedLink, 0xB23CB23Cu);
                ctx.R13 = savedLink + 4u;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // When the target equals the caller's return address, nothing happens and the
                // method returns normally.
                if ((target & ~1u) != returnAddress)
                {
                    // A target inside this routine's own 70-byte span from 0x801C3B2 raises a jump
                    // error, and any other target goes to Recomp.IndirectJump. Because the
                    // subtraction is unsigned, addresses below the start wrap to large values, so
                    // this single comparison checks both ends of the span.
                    if ((target & ~1u) - 0x801C3B2u < 70u)
                    {
                        throw Recomp.JumpError(nameof(RedrawIQSkillListMenu), 0x801C3F2u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }

            // CleanIQSkillListMenu: (void)
            public static void CleanIQSkillListMenu(RecompContext ctx)
            {
                // Follows the same entry, frame and exit scheme as RedrawIQSkillListMenu.
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                uint frame = ctx.R13 - 12u;
                Memory.Write32(frame, ctx.R4);
                Memory.Write32(frame + 4u, ctx.R5);
                Memory.Write32(frame + 8u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
                ctx.R13 = frame;
                ctx.R4 = 0x203B23C;
                ctx.R2 = Word(ctx.R4, 0xD017D017u);
                // A null pointer in the slot skips all cleanup, so calling this again after a
                // completed clean does nothing.
                uint menuPtr = ctx.R2; uint diff = menuPtr - 0u;
                ctx.N = (int)diff < 0; ctx.Z = diff == 0u; ctx.C = menuPtr >= 0u; ctx.V = (int)((menuPtr ^ 0u) & (menuPtr ^ diff)) < 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 1, 3, 4, 2);
                    // Multiplies the entry index stored at offset 88 by 24 as ((i << 1) + i) << 3;
                    // for example, index 2 gives 48, so the destination becomes menu + 48 + 96.
                    ctx.R0 = Word(ctx.R2 + 88u, 0x18091809u); ctx.R1 = ctx.R0 << 1; ctx.R1 = ctx.R1 + ctx.R0; ctx.R1 = ctx.R1 << 3;
                    ctx.R1 = ctx.R2 + ctx.R1;
                    uint layoutBase = ctx.R1; uint layout = layoutBase + 96u;
                    ctx.N = (int)layout < 0; ctx.Z = layout == 0u; ctx.C = layout < layoutBase; ctx.V = (int)((layoutBase ^ layout) & (96u ^ layout)) < 0;
                    ctx.R1 = layout;
                    // Copies 24 bytes from the table at 0x80DBDD8 into that layout entry in two
                    // three-word batches, moving both source and destination forward by 12 after
                    // each batch.
                    ctx.R0 = 0x80DBDD8;
                    uint source = ctx.R0;
                    ctx.R2 = Memory.Read32(source, 0xC82CC82Cu);
                    ctx.R3 = Memory.Read32(source + 4u, 0xC82CC82Cu);
                    ctx.R5 = Memory.Read32(source + 8u, 0xC82CC82Cu);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(source, 3);
                    ctx.R0 = source + 12u;
                    uint destination = ctx.R1;
                    Memory.Write32(destination, ctx.R2);
                    Memory.Write32(destination + 4u, ctx.R3);
                    Memory.Write32(destination + 8u, ctx.R5);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(destination, 3);
                    ctx.R1 = destination + 12u;
                    uint source2 = ctx.R0;
                    ctx.R2 = Memory.Read32(source2, 0xF7E8F7E8u);
                    ctx.R3 = Memory.Read32(source2 + 4u, 0xF7E8F7E8u);
                    ctx.R5 = Memory.Read32(source2 + 8u, 0xF7E8F7E8u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(source2, 3);
                    ctx.R0 = source2 + 12u;
                    uint destination2 = ctx.R1;
                    Memory.Write32(destination2, ctx.R2);
                    Memory.Write32(destination2 + 4u, ctx.R3);
                    Memory.Write32(destination2 + 8u, ctx.R5);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(destination2, 3);
                    ctx.R1 = destination2 + 12u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x801C41D;
                    Funcs.ResetUnusedInputStruct(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801C41C)) { return; }

                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    ctx.R0 = Word(ctx.R4, 0x21012101u);
                    uint windowBase = ctx.R0; uint windows = windowBase + 96u; ctx.C = windows < windowBase; ctx.V = (int)((windowBase ^ windows) & (96u ^ windows)) < 0;
                    // Here ShowWindows gets 1 in both R1 and R2, unlike the zeros that
                    // RedrawIQSkillListMenu passes.
                    ctx.R0 = windows; ctx.R1 = 1; ctx.R2 = 1; ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x801C429;
                    Funcs.ShowWindows(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801C428)) { return; }

                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                    // The block is freed through the pointer reloaded from the slot, after its
                    // last use above.
                    ctx.R0 = Word(ctx.R4, 0xFFDFFFDFu);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x801C42F;
                    Funcs.MemoryFree(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801C42E)) { return; }

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Zeroing the slot after MemoryFree makes later calls, including this method,
                    // see no block and skip cleanup.
                    ctx.R0 = 0; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
                    Memory.Write32(ctx.R4, ctx.R0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint savedRegs = ctx.R13;
                ctx.R4 = Memory.Read32(savedRegs, 0x47004700u);
                ctx.R5 = Memory.Read32(savedRegs + 4u, 0x47004700u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(savedRegs, 2);
                ctx.R13 = savedRegs + 8u;
                uint savedLink = ctx.R13;
                ctx.R0 = Memory.Read32(savedLink, 0xB23CB23Cu);
                ctx.R13 = savedLink + 4u;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != returnAddress)
                {
                    if ((target & ~1u) - 0x801C3FAu < 70u)
                    {
                        throw Recomp.JumpError(nameof(CleanIQSkillListMenu), 0x801C436u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
            // sub_801C440: (void)
            public static void sub_801C440(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 7 + CPUTiming.ROMFetch(5, 6, 8, 5, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                // Builds an 8-byte frame holding only R4 and R14, which the exit pops one word at
                // a time.
                uint frame = ctx.R13 - 8u;
                Memory.Write32(frame, ctx.R4);
                Memory.Write32(frame + 4u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 2);
                ctx.R13 = frame;
                // R4 holds the slot address for the whole method, and each access reloads the menu
                // pointer through it.
                ctx.R4 = 0x203B23C;
                ctx.R0 = Word(ctx.R4, 0x31443144u);
                ctx.R1 = ctx.R0;
                ctx.R1 = ctx.R1 + 68u;
                // The byte fields at offsets 192 and 193 receive the low bytes of the halfwords at
                // offsets 68 and 66. R2 is zeroed here for the later store to offset 195.
                ctx.R1 = Halfword(ctx.R1, 0x22002200u);
                ctx.R0 = ctx.R0 + 192u; ctx.R2 = 0; Memory.Write8(ctx.R0, (byte)ctx.R1);
                ctx.R0 = Word(ctx.R4, 0x31423142u);
                ctx.R1 = ctx.R0;
                ctx.R1 = ctx.R1 + 66u;
                ctx.R1 = Halfword(ctx.R1, 0x70017001u);
                ctx.R0 = ctx.R0 + 193u; Memory.Write8(ctx.R0, (byte)ctx.R1);
                ctx.R0 = Word(ctx.R4, 0x210A210Au);
                ctx.R0 = ctx.R0 + 194u;
                // Offset 194 is set to the constant 10, and offset 195 is then set to the 0 held
                // in R2.
                ctx.R1 = 10; Memory.Write8(ctx.R0, (byte)ctx.R1);
                ctx.R0 = Word(ctx.R4, 0x70027002u);
                uint fieldBase = ctx.R0; uint field = fieldBase + 195u;
                ctx.N = (int)field < 0; ctx.Z = field == 0u; ctx.C = field < fieldBase; ctx.V = (int)((fieldBase ^ field) & (195u ^ field)) < 0;
                ctx.R0 = field; Memory.Write8(ctx.R0, (byte)ctx.R2);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801C471;
                Funcs.ResetUnusedInputStruct(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801C470)) { return; }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R0 = Word(ctx.R4, 0x21012101u);
                uint windowBase = ctx.R0; uint windows = windowBase + 96u; ctx.C = windows < windowBase; ctx.V = (int)((windowBase ^ windows) & (96u ^ windows)) < 0;
                ctx.R0 = windows; ctx.R1 = 1; ctx.R2 = 1; ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801C47D;
                Funcs.ShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801C47C)) { return; }

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                ctx.R0 = Word(ctx.R4, 0x5E405E40u);
                ctx.R1 = 62;
                // CalcEntriesTotalHeight receives the sign-extended halfword at offset 62 in R0
                // and 12 in R1, and returns its result in R0.
                ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 0xF7EDF7EDu);
                ctx.R1 = 12; ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801C489;
                Funcs.CalcEntriesTotalHeight(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801C488)) { return; }

                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(11, 2, 4, 2, 1);
                // Adds 2 to the returned height and keeps only the low 16 bits, so 0xFFFF turns
                // into 0x0001 after the add and the truncation.
                ctx.R0 = ctx.R0 + 2u;
                ctx.R2 = Word(ctx.R4, 0x00590059u);
                ctx.R3 = Word(ctx.R2 + 88u, 0x18C918C9u);
                ctx.R1 = ctx.R3 << 1; ctx.R1 = ctx.R1 + ctx.R3; ctx.R1 = ctx.R1 << 3;
                // The same height is stored at offsets 110 and 112 past menu + 24 × index, where
                // the index is the word at offset 88; for index 1 these are offsets 134 and 136.
                ctx.R1 = ctx.R2 + ctx.R1; ctx.R1 = ctx.R1 + 110u; ctx.R0 = ctx.R0 << 16;
                ctx.R0 = ctx.R0 >> 16; Memory.Write16(ctx.R1, (ushort)ctx.R0);
                ctx.R3 = Word(ctx.R2 + 88u, 0x18C918C9u);
                ctx.R1 = ctx.R3 << 1; ctx.R1 = ctx.R1 + ctx.R3; ctx.R1 = ctx.R1 << 3;
                ctx.R2 = ctx.R2 + ctx.R1;
                uint layoutBase = ctx.R2; uint layout = layoutBase + 112u;
                ctx.N = (int)layout < 0; ctx.Z = layout == 0u; ctx.C = layout < layoutBase; ctx.V = (int)((layoutBase ^ layout) & (112u ^ layout)) < 0;
                ctx.R2 = layout; Memory.Write16(ctx.R2, (ushort)ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801C4B1;
                // After the heights are written, the input reset and ShowWindows with 1 and 1 run
                // again.
                Funcs.ResetUnusedInputStruct(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801C4B0)) { return; }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R0 = Word(ctx.R4, 0x21012101u);
                uint windowBase2 = ctx.R0; uint windows2 = windowBase2 + 96u; ctx.C = windows2 < windowBase2; ctx.V = (int)((windowBase2 ^ windows2) & (96u ^ windows2)) < 0;
                ctx.R0 = windows2; ctx.R1 = 1; ctx.R2 = 1; ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801C4BD;
                Funcs.ShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801C4BC)) { return; }

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint savedReg = ctx.R13;
                ctx.R4 = Memory.Read32(savedReg, 0x47004700u);
                ctx.R13 = savedReg + 4u;
                uint savedLink = ctx.R13;
                ctx.R0 = Memory.Read32(savedLink, 0u);
                ctx.R13 = savedLink + 4u;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != returnAddress)
                {
                    // Uses the same return check as the other routines, with a 134-byte span from
                    // 0x801C442 counted as this routine's own.
                    if ((target & ~1u) - 0x801C442u < 134u)
                    {
                        throw Recomp.JumpError(nameof(sub_801C440), 0x801C4C0u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
