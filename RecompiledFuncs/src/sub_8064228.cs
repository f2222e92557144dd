using AGBModern;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Takes R0 (kept in R9), R1 (the record table, kept in R10), R2 (a block kept in R5)
            /// and R3 (a byte block kept in R7). R8 holds the count of flagged records, which feeds
            /// `CalcEntriesTotalHeight` and `PrintMoveNamesOnWindow`. Nothing is returned in R0,
            /// because R0 is overwritten by the popped return address at the end.
            /// </summary>
            public static void sub_8064228(RecompContext ctx)
            {
                // Entry return address with bit 0, the ARM Thumb-state bit, cleared; the address
                // popped at the end is compared with it to choose between a plain C# return and an
                // indirect jump.
                uint exceptionReturn = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(13, 5, 4, 3, 1);
                // Events that are already due are handled before the body runs; the loop below
                // repeats this check on every pass.
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                {
                    // Saves R4–R7 and R14 as five ascending words below R13; the final pops read
                    // them back in the same order, so this layout and the restore must change
                    // together.
                    uint ea = (ctx.R13 - 20);
                    Memory.Write32((ea), ctx.R4);
                    Memory.Write32((ea + 4), ctx.R5);
                    Memory.Write32((ea + 8), ctx.R6);
                    Memory.Write32((ea + 12), ctx.R7);
                    Memory.Write32((ea + 16), ctx.R14);
                    // After each multi-word transfer, `CPUTiming.SequentialSaving` for the base
                    // address and word count is subtracted from the cycles already charged.
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 5);
                }
                ctx.R13 = ctx.R13 - 20;
                // R8–R10 are reused below for the count and two arguments, so their caller values
                // are copied through R5–R7 and saved as three more words; at exit they come back
                // through R3–R5.
                ctx.R7 = (uint)(ctx.R10);
                ctx.R6 = (uint)(ctx.R9);
                ctx.R5 = (uint)(ctx.R8);
                {
                    uint ea = (ctx.R13 - 12);
                    Memory.Write32((ea), ctx.R5);
                    Memory.Write32((ea + 4), ctx.R6);
                    Memory.Write32((ea + 8), ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 3);
                }
                ctx.R13 = ctx.R13 - 12;
                // Eight more bytes make the two stacked argument slots, filled with R4 just before
                // `PrintMoveNamesOnWindow`; the whole frame is 20 + 12 + 8 = 40 bytes.
                ctx.R13 = ctx.R13 - 8;
                // The four arguments move out of R0–R3 because those registers are reloaded for
                // each call below.
                ctx.R9 = (uint)(ctx.R0);
                ctx.R10 = (uint)(ctx.R1);
                ctx.R5 = (uint)(ctx.R2);
                ctx.R7 = (uint)(ctx.R3);
                ctx.R1 = 0;
                ctx.R0 = 1;
                // The byte block at R7 gets 1 at offset 0 and 0 at offsets 1 and 3; offset 2 is
                // written later, after the height call.
                Memory.Write8((ctx.R7), (byte)ctx.R0);
                Memory.Write8((ctx.R7 + 1), (byte)ctx.R1);
                Memory.Write8((ctx.R7 + 3), (byte)ctx.R1);
                // R8 starts at 0 and counts records whose first byte has bit 0 set.
                ctx.R8 = (uint)(ctx.R1);
                // R6 is the fixed block filled after the loop; R12 keeps the address whose word is
                // loaded into that block's offset 24.
                ctx.R6 = 0x0202ee10;
                ctx.R0 = 0x0202f2d8;
                ctx.R12 = (uint)(ctx.R0);
                // Loop setup: R4 is the bit-0 mask, R2 walks the table from R10 in 8-byte steps,
                // and R3 counts down from 7.
                ctx.R4 = 1;
                ctx.R2 = (uint)(ctx.R10);
                ctx.R3 = 7;
                // The loop runs eight times. R3 reads 6, 5, …, 0 after the first seven decrements
                // and −1 after the eighth, so records at R10+0 through R10+56 are tested. For
                // example, if only records 0, 2 and 5 have bit 0 set, R8 ends at 3.
                while (true)
                {
                    // Each pass charges its fetch cost and services due events, so events are not
                    // held back until the whole table has been scanned.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                        Recomp.HandleEvents(ctx);
                    ctx.R1 = Memory.Read8((ctx.R2), 0x40084008);
                    ctx.R0 = (uint)(ctx.R4);
                    ctx.R0 &= ctx.R1;
                    ctx.Z = ctx.R0 == 0;
                    // The two paths charge different fetch costs; only the set-bit path increments
                    // R8.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R1 = 1;
                        ctx.R8 = (uint)(ctx.R8 + ctx.R1);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R2 = (uint)(ctx.R2 + 8);
                    ctx.R3 = (uint)(ctx.R3 - 1);
                    {
                        // Comparing R3 with 0 always leaves V clear, so `N != V` here means R3 is
                        // negative as a signed value.
                        uint a33 = ctx.R3;
                        uint b33 = 0;
                        uint r33 = (uint)(a33 - b33);
                        ctx.N = (int)(r33) < 0;
                        ctx.V = (int)(((a33 ^ b33) & (a33 ^ r33))) < 0;
                    }
                    if (ctx.N != ctx.V)
                        break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 3, 4, 8, 1);
                ctx.R2 = (uint)(ctx.R12);
                // Loads the word at 0x0202f2d8; its low halfword becomes offset 24 of the R6
                // block.
                ctx.R0 = Loads.Word((ctx.R2), 0x83308330);
                ctx.R4 = 0;
                // R6 block fields: +24 gets the loaded low halfword, +26 and +28 the flagged
                // count, +6 the value 16, and +4, +12, +14, +20, +30, +32 and the word at +0 are
                // set to zero from R4.
                Memory.Write16((ctx.R6 + 24), (ushort)(ctx.R0));
                ctx.R3 = (uint)(ctx.R8);
                Memory.Write16((ctx.R6 + 26), (ushort)(ctx.R3));
                Memory.Write16((ctx.R6 + 28), (ushort)(ctx.R3));
                Memory.Write16((ctx.R6 + 30), (ushort)(ctx.R4));
                Memory.Write16((ctx.R6 + 32), (ushort)(ctx.R4));
                Memory.Write16((ctx.R6 + 4), (ushort)(ctx.R4));
                ctx.R0 = 16;
                Memory.Write16((ctx.R6 + 6), (ushort)(ctx.R0));
                Memory.Write16((ctx.R6 + 12), (ushort)(ctx.R4));
                Memory.Write16((ctx.R6 + 14), (ushort)(ctx.R4));
                Memory.Write16((ctx.R6 + 20), (ushort)(ctx.R4));
                Memory.Write32((ctx.R6), ctx.R4);
                // `ResetTouchScreenMenuInput` is passed the address 40 bytes past the start of the
                // R6 block.
                ctx.R0 = (uint)(ctx.R6);
                {
                    uint a34 = ctx.R0;
                    uint b34 = 0x28;
                    uint r34 = (uint)(a34 + b34);
                    ctx.N = (int)(r34) < 0;
                    ctx.Z = r34 == 0;
                    ctx.C = r34 < a34;
                    ctx.V = (int)(((a34 ^ r34) & (b34 ^ r34))) < 0;
                    ctx.R0 = (uint)(r34);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08064293;
                Funcs.ResetTouchScreenMenuInput(ctx);
                // During unwinding, execution continues only if `TryResumeAt` accepts this point.
                // 134627986 equals the R14 just set, 0x08064293, with bit 0 cleared, and every
                // later call site uses the same pattern.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134627986u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // `CalcEntriesTotalHeight` gets the flagged count in R0 and 12 in R1.
                ctx.R0 = (uint)(ctx.R8);
                {
                    uint value = 12;
                    ctx.N = (int)(value) < 0;
                    ctx.Z = value == 0;
                    ctx.R1 = value;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0806429b;
                Funcs.CalcEntriesTotalHeight(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134627994u)) return;
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(10, 3, 5, 7, 2);
                // The returned R0 plus 2 is stored as a halfword at both R5+16 and R5+14; for
                // instance, a result of 36 is stored as 38, truncated to 16 bits.
                ctx.R0 = (uint)(ctx.R0 + 2);
                Memory.Write16((ctx.R5 + 16), (ushort)(ctx.R0));
                Memory.Write16((ctx.R5 + 14), (ushort)(ctx.R0));
                ctx.R0 = 14;
                // Offset 2 of the byte block at R7 gets 14, completing its four bytes. Once R3 is
                // saved elsewhere, R7 is free to serve as a transfer register for the copies.
                Memory.Write8((ctx.R7 + 2), (byte)ctx.R0);
                ctx.R0 = 2;
                Memory.Write16((ctx.R5 + 8), (ushort)(ctx.R0));
                // Copies the 24 bytes at R5+72 to R5+24 in two three-word chunks through R2, R3
                // and R7, advancing the source (R0) and destination (R1) by 12 after each chunk.
                ctx.R1 = (uint)(ctx.R5);
                ctx.R1 = (uint)(ctx.R1 + 24);
                ctx.R0 = (uint)(ctx.R5);
                ctx.R0 = (uint)(ctx.R0 + 72);
                {
                    uint ea = (ctx.R0);
                    ctx.R2 = Memory.Read32((ea), 0xc88cc88c);
                    ctx.R3 = Memory.Read32((ea + 4), 0xc88cc88c);
                    ctx.R7 = Memory.Read32((ea + 8), 0xc88cc88c);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 3);
                }
                ctx.R0 = (uint)(ctx.R0 + 12);
                {
                    uint ea = (ctx.R1);
                    Memory.Write32((ea), ctx.R2);
                    Memory.Write32((ea + 4), ctx.R3);
                    Memory.Write32((ea + 8), ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 3);
                }
                ctx.R1 = (uint)(ctx.R1 + 12);
                {
                    uint ea = (ctx.R0);
                    ctx.R2 = Memory.Read32((ea), 0x1c291c29);
                    ctx.R3 = Memory.Read32((ea + 4), 0x1c291c29);
                    ctx.R7 = Memory.Read32((ea + 8), 0x1c291c29);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 3);
                }
                ctx.R0 = (uint)(ctx.R0 + 12);
                {
                    uint ea = (ctx.R1);
                    Memory.Write32((ea), ctx.R2);
                    Memory.Write32((ea + 4), ctx.R3);
                    Memory.Write32((ea + 8), ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 3);
                }
                ctx.R1 = (uint)(ctx.R1 + 12);
                // The same 24 bytes at R5+72 are copied again, this time to R5+48, so afterwards
                // the regions at +24, +48 and +72 hold equal contents.
                ctx.R1 = (uint)(ctx.R5);
                ctx.R1 = (uint)(ctx.R1 + 48);
                ctx.R0 = (uint)(ctx.R5);
                ctx.R0 = (uint)(ctx.R0 + 72);
                {
                    uint ea = (ctx.R0);
                    ctx.R2 = Memory.Read32((ea), 0xc88cc88c);
                    ctx.R3 = Memory.Read32((ea + 4), 0xc88cc88c);
                    ctx.R7 = Memory.Read32((ea + 8), 0xc88cc88c);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 3);
                }
                ctx.R0 = (uint)(ctx.R0 + 12);
                {
                    uint ea = (ctx.R1);
                    Memory.Write32((ea), ctx.R2);
                    Memory.Write32((ea + 4), ctx.R3);
                    Memory.Write32((ea + 8), ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 3);
                }
                ctx.R1 = (uint)(ctx.R1 + 12);
                {
                    uint ea = (ctx.R0);
                    ctx.R2 = Memory.Read32((ea), 0x1c281c28);
                    ctx.R3 = Memory.Read32((ea + 4), 0x1c281c28);
                    ctx.R7 = Memory.Read32((ea + 8), 0x1c281c28);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 3);
                }
                ctx.R0 = (uint)(ctx.R0 + 12);
                {
                    uint ea = (ctx.R1);
                    Memory.Write32((ea), ctx.R2);
                    Memory.Write32((ea + 4), ctx.R3);
                    Memory.Write32((ea + 8), ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 3);
                }
                ctx.R1 = (uint)(ctx.R1 + 12);
                // `DungeonShowWindows` gets the R5 block in R0 and 1 in R1.
                ctx.R0 = (uint)(ctx.R5);
                {
                    uint a36 = ctx.R0;
                    uint b36 = 0;
                    uint r36 = (uint)(a36 + b36);
                    ctx.C = r36 < a36;
                    ctx.V = (int)(((a36 ^ r36) & (b36 ^ r36))) < 0;
                    ctx.R0 = (uint)(r36);
                }
                {
                    uint value = 1;
                    ctx.N = (int)(value) < 0;
                    ctx.Z = value == 0;
                    ctx.R1 = value;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080642d1;
                Funcs.DungeonShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134628048u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // `sub_80137B0` gets the R6 block address and 0.
                ctx.R0 = (uint)(ctx.R6);
                {
                    uint a37 = ctx.R0;
                    uint b37 = 0;
                    uint r37 = (uint)(a37 + b37);
                    ctx.C = r37 < a37;
                    ctx.V = (int)(((a37 ^ r37) & (b37 ^ r37))) < 0;
                    ctx.R0 = (uint)(r37);
                }
                {
                    uint value = 0;
                    ctx.N = (int)(value) < 0;
                    ctx.Z = value == 0;
                    ctx.R1 = value;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080642d9;
                Funcs.sub_80137B0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134628056u)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                // `SetMessageArgument_2` gets the fixed address 0x0202df98, the word at offset 112
                // of the first argument (kept in R9), and 0.
                ctx.R0 = 0x0202df98;
                ctx.R7 = (uint)(ctx.R9);
                ctx.R1 = Loads.Word((ctx.R7 + 112), 0xf00cf00c);
                {
                    uint value = 0;
                    ctx.N = (int)(value) < 0;
                    ctx.Z = value == 0;
                    ctx.R2 = value;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080642e5;
                Funcs.SetMessageArgument_2(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134628068u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 1, 0);
                // R4, set to 0 before the calls, is written into both stacked argument slots.
                Memory.Write32((ctx.R13), ctx.R4);
                Memory.Write32((ctx.R13 + 4), ctx.R4);
                // `PrintMoveNamesOnWindow` gets the flagged count, the first two arguments, and 0
                // in R0–R3, plus the two stacked zero words.
                ctx.R0 = (uint)(ctx.R8);
                ctx.R1 = (uint)(ctx.R9);
                ctx.R2 = (uint)(ctx.R10);
                {
                    uint value = 0;
                    ctx.N = (int)(value) < 0;
                    ctx.Z = value == 0;
                    ctx.R3 = value;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080642f5;
                Funcs.PrintMoveNamesOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134628084u)) return;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                // Teardown reverses the entry steps. It drops the 8 argument bytes, pops the saved
                // R8–R10 values into R3–R5 and moves them back, pops R4–R7, then pops the return
                // address into R0.
                ctx.R13 = (uint)(ctx.R13 + 8);
                {
                    uint ea = (ctx.R13);
                    ctx.R3 = Memory.Read32((ea), 0x46a146a1);
                    ctx.R4 = Memory.Read32((ea + 4), 0x46a146a1);
                    ctx.R5 = Memory.Read32((ea + 8), 0x46a146a1);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 3);
                }
                ctx.R13 = (uint)(ctx.R13 + 12);
                ctx.R8 = (uint)(ctx.R3);
                ctx.R9 = (uint)(ctx.R4);
                ctx.R10 = (uint)(ctx.R5);
                {
                    uint ea = (ctx.R13);
                    ctx.R4 = Memory.Read32((ea), 0x47004700);
                    ctx.R5 = Memory.Read32((ea + 4), 0x47004700);
                    ctx.R6 = Memory.Read32((ea + 8), 0x47004700);
                    ctx.R7 = Memory.Read32((ea + 12), 0x47004700);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 4);
                }
                ctx.R13 = (uint)(ctx.R13 + 16);
                {
                    uint ea = (ctx.R13);
                    ctx.R0 = Memory.Read32((ea), 0xee10ee10);
                    ctx.R13 = ctx.R13 + 4;
                }
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
                // If the popped address equals the entry return address, the routine ends with a
                // plain C# return. Otherwise, an address inside this routine's own range raises
                // `JumpError`, and any other address goes to `IndirectJump`.
                if ((ctx.R0 & ~1u) != exceptionReturn)
                {
                    // The unsigned subtraction wraps for addresses below 0x0806422a, so the test
                    // holds only from 0x0806422a through 0x0806430f. For example, 0x08064300 gives
                    // 0xd6 < 0xe6 and throws, while 0x08064200 wraps to a huge value and jumps.
                    if ((ctx.R0 & ~1u) - 0x0806422a < 0xe6)
                        throw Recomp.JumpError("sub_8064228", 134628098u, ctx.R0);
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }

            /// <summary>
            /// Takes one argument in R0, kept in R4 until it is passed to `sub_8064358`. On return,
            /// R0 holds the popped return address rather than a result.
            /// </summary>
            public static void sub_8064310(RecompContext ctx)
            {
                uint exceptionReturn = ctx.R14 & ~1u;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 3, 3, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                {
                    // Only R4 and the return address are saved, since R4 is the only one of R4–R11
                    // this routine changes.
                    uint ea = (ctx.R13 - 8);
                    Memory.Write32((ea), ctx.R4);
                    Memory.Write32((ea + 4), ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 2);
                }
                ctx.R13 = ctx.R13 - 8;
                {
                    // Copies the argument into R4 so it survives the two
                    // `AddActionToDungeonSubMenu` calls before `sub_8064358`.
                    uint a38 = ctx.R0;
                    uint b38 = 0;
                    uint r38 = (uint)(a38 + b38);
                    ctx.C = r38 < a38;
                    ctx.V = (int)(((a38 ^ r38) & (b38 ^ r38))) < 0;
                    ctx.R4 = (uint)(r38);
                }
                // Sets the word at 0x0202ee6c to 0 before any action is added.
                ctx.R1 = 0x0202ee6c;
                ctx.R0 = 0;
                Memory.Write32((ctx.R1), ctx.R0);
                ctx.R0 = 34;
                {
                    uint value = 0;
                    ctx.N = (int)(value) < 0;
                    ctx.Z = value == 0;
                    ctx.R1 = value;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08064323;
                // `AddActionToDungeonSubMenu` is called with R0 = 34 and R1 = 0, then again with
                // 33 and 0.
                Funcs.AddActionToDungeonSubMenu(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134628130u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 33;
                {
                    uint value = 0;
                    ctx.N = (int)(value) < 0;
                    ctx.Z = value == 0;
                    ctx.R1 = value;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0806432b;
                Funcs.AddActionToDungeonSubMenu(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134628138u)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                // `sub_8064358` receives the saved argument in R0 and the word at 0x0202f2d8 in
                // R1.
                ctx.R0 = 0x0202f2d8;
                ctx.R1 = Loads.Word((ctx.R0), 0xf000f000);
                {
                    uint a39 = ctx.R4;
                    uint b39 = 0;
                    uint r39 = (uint)(a39 + b39);
                    ctx.N = (int)(r39) < 0;
                    ctx.Z = r39 == 0;
                    ctx.C = r39 < a39;
                    ctx.V = (int)(((a39 ^ r39) & (b39 ^ r39))) < 0;
                    ctx.R0 = (uint)(r39);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08064335;
                Funcs.sub_8064358(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134628148u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte of the result, so any return value
                // whose low byte is 0 counts as zero. For example, 0x100 becomes 0 and leads to
                // action 33 being marked unusable.
                ctx.R0 = (uint)(ctx.R0 << 24);
                {
                    uint a40 = ctx.R0;
                    uint b40 = 0;
                    uint r40 = (uint)(a40 - b40);
                    ctx.Z = r40 == 0;
                    ctx.C = a40 >= b40;
                    ctx.V = (int)(((a40 ^ b40) & (a40 ^ r40))) < 0;
                }
                // Nonzero low byte: only the branch fetch cost is charged, and action 33 is left
                // as added.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        // `SetActionUnusableInDungeonSubMenu` is passed 33, the action added
                        // second.
                        uint value = 33;
                        ctx.N = (int)(value) < 0;
                        ctx.Z = value == 0;
                        ctx.R0 = value;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08064341;
                    Funcs.SetActionUnusableInDungeonSubMenu(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134628160u)) return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Action 29 is added on both paths, after the check.
                ctx.R0 = 29;
                {
                    uint value = 0;
                    ctx.N = (int)(value) < 0;
                    ctx.Z = value == 0;
                    ctx.R1 = value;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08064349;
                Funcs.AddActionToDungeonSubMenu(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134628168u)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                {
                    // Pops R4, then pops the return address into R0, matching the two-word save at
                    // entry.
                    uint ea = (ctx.R13);
                    ctx.R4 = Memory.Read32((ea), 0x47004700);
                    ctx.R13 = ctx.R13 + 4;
                }
                {
                    uint ea = (ctx.R13);
                    ctx.R0 = Memory.Read32((ea), 0x0);
                    ctx.R13 = ctx.R13 + 4;
                }
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
                if ((ctx.R0 & ~1u) != exceptionReturn)
                {
                    // Only popped addresses from 0x08064312 through 0x08064357 count as a jump
                    // into this routine and throw.
                    if ((ctx.R0 & ~1u) - 0x08064312 < 0x46)
                        throw Recomp.JumpError("sub_8064310", 134628172u, ctx.R0);
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }

            /// <summary>
            /// Takes a table base in R0 and an index in R1; records are 8 bytes apart. Returns 1 in
            /// R0 when record R1+1 has an index of at most 7 and bit 1 of its first byte set, and 0
            /// otherwise.
            /// </summary>
            public static void sub_8064358(RecompContext ctx)
            {
                uint exceptionReturn = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                {
                    // Saves R4–R6 and the return address. R5 then serves as the result flag, R4 as
                    // a step counter, R6 as the bit-1 mask and R3 as the record pointer.
                    uint ea = (ctx.R13 - 16);
                    Memory.Write32((ea), ctx.R4);
                    Memory.Write32((ea + 4), ctx.R5);
                    Memory.Write32((ea + 8), ctx.R6);
                    Memory.Write32((ea + 12), ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 4);
                }
                ctx.R13 = ctx.R13 - 16;
                ctx.R3 = (uint)(ctx.R0);
                ctx.R2 = (uint)(ctx.R1);
                ctx.R5 = 0;
                // R2 is the index after R1. For R1 = 2, the record at R0+24 is tested; for R1 = 7,
                // R2 is 8, which fails the limit test, and the result is 0.
                ctx.R2 = (uint)(ctx.R2 + 1);
                ctx.R4 = 0;
                {
                    uint a41 = ctx.R2;
                    uint b41 = 7;
                    uint r41 = (uint)(a41 - b41);
                    ctx.N = (int)(r41) < 0;
                    ctx.Z = r41 == 0;
                    ctx.V = (int)(((a41 ^ b41) & (a41 ^ r41))) < 0;
                }
                // `!Z && N == V` is the signed greater-than test for R2 − 7, so any R2 above 7
                // skips straight to the 0 result.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                    // Record R2 starts at base + R2*8, and only bit 1 (mask 2) of its first byte
                    // is tested.
                    ctx.R0 = (uint)(ctx.R2 << 3);
                    ctx.R0 = (uint)(ctx.R3 + ctx.R0);
                    ctx.R1 = Memory.Read8((ctx.R0), 0x40084008);
                    ctx.R0 = 2;
                    ctx.R0 &= ctx.R1;
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // Bit set: R5 becomes 1, R2 moves to the following record, and R3 is
                        // pointed straight at that record.
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        ctx.R5 = 1;
                        ctx.R2 = (uint)(ctx.R2 + 1);
                        ctx.R6 = 2;
                        ctx.R0 = (uint)(ctx.R2 << 3);
                        ctx.R3 = (uint)(ctx.R0 + ctx.R3);
                        // The scan steps forward while following records keep bit 1 set. It stops
                        // once R4 exceeds 7, once R2 exceeds 7, or at the first record with bit 1
                        // clear, and R5 stays 1 throughout.
                        while (true)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // Due events are handled on every scan pass.
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                                Recomp.HandleEvents(ctx);
                            ctx.R4 = (uint)(ctx.R4 + 1);
                            {
                                uint a42 = ctx.R4;
                                uint b42 = 7;
                                uint r42 = (uint)(a42 - b42);
                                ctx.N = (int)(r42) < 0;
                                ctx.Z = r42 == 0;
                                ctx.V = (int)(((a42 ^ b42) & (a42 ^ r42))) < 0;
                            }
                            if (!ctx.Z && ctx.N == ctx.V)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            {
                                uint a43 = ctx.R2;
                                uint b43 = 7;
                                uint r43 = (uint)(a43 - b43);
                                ctx.N = (int)(r43) < 0;
                                ctx.Z = r43 == 0;
                                ctx.V = (int)(((a43 ^ b43) & (a43 ^ r43))) < 0;
                            }
                            if (!ctx.Z && ctx.N == ctx.V)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            // Reads the first byte of the record at R3 and tests it against the
                            // mask in R6.
                            ctx.R1 = Memory.Read8((ctx.R3), 0x40084008);
                            ctx.R0 = (uint)(ctx.R6);
                            ctx.R0 &= ctx.R1;
                            ctx.Z = ctx.R0 == 0;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R5 = 1;
                            ctx.R3 = (uint)(ctx.R3 + 8);
                            ctx.R2 = (uint)(ctx.R2 + 1);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint a44 = ctx.R5;
                    uint b44 = 0;
                    uint r44 = (uint)(a44 - b44);
                    ctx.Z = r44 == 0;
                    ctx.C = a44 >= b44;
                    ctx.V = (int)(((a44 ^ b44) & (a44 ^ r44))) < 0;
                }
                // Nonzero R5 yields 1 in R0 and zero yields 0; the two paths charge different
                // fetch costs.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    {
                        uint value = 1;
                        ctx.N = (int)(value) < 0;
                        ctx.Z = value == 0;
                        ctx.R0 = value;
                    }
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint value = 0;
                        ctx.N = (int)(value) < 0;
                        ctx.Z = value == 0;
                        ctx.R0 = value;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                {
                    // Restores R4–R6, then pops the return address into R1 rather than R0, so the
                    // 0/1 result in R0 reaches the caller.
                    uint ea = (ctx.R13);
                    ctx.R4 = Memory.Read32((ea), 0x47084708);
                    ctx.R5 = Memory.Read32((ea + 4), 0x47084708);
                    ctx.R6 = Memory.Read32((ea + 8), 0x47084708);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 3);
                }
                ctx.R13 = ctx.R13 + 12;
                {
                    uint ea = (ctx.R13);
                    ctx.R1 = Memory.Read32((ea), 0xb5f0b5f0);
                    ctx.R13 = ctx.R13 + 4;
                }
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0);
                if ((ctx.R1 & ~1u) != exceptionReturn)
                {
                    // Popped addresses from 0x0806435a through 0x080643ab count as a jump into
                    // this routine and throw.
                    if ((ctx.R1 & ~1u) - 0x0806435a < 0x52)
                        throw Recomp.JumpError("sub_8064358", 134628266u, ctx.R1);
                    Recomp.IndirectJump(ctx, ctx.R1);
                }
            }
        }
    }
}
