/*
 * Allocates a 108-byte block through MemoryAlloc and keeps its pointer at a fixed address. It
 * fills the block with four 24-byte records copied from two fixed templates, then a zero and both
 * arguments in its last 12 bytes. It then calls ResetUnusedInputStruct, ShowWindows and a few
 * numbered routines, walks a zero-terminated list of 12-byte entries picked by the first argument,
 * and calls PrintStringOnWindow once per entry, sometimes through a copy in a stack buffer.
 * Registers live in ctx, with R13 as the stack pointer holding saved registers and locals; Cycles
 * is charged as code runs, and HandleEvents runs whenever it reaches NextEvent. It ends with 1 in
 * R0, restored registers, and a return or an indirect jump to the popped address.
 */
#pragma warning disable CS0219
#pragma warning disable CS8600
#pragma warning disable CS8601
#pragma warning disable CS8604
#pragma warning disable CS8618
#pragma warning disable CS8625
using LibRecomp;
using static LibRecomp.CPUTiming;
using AGBModern;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Arguments arrive in ctx.R0 (an index into a table of entry lists, also stored at
            /// block offset 104) and ctx.R1 (stored at block offset 100). The stack pointer and
            /// R4-R9 are restored before a normal return.
            /// </summary>
            public static void DrawCredits(RecompContext ctx) {
                // The return address with its low bit cleared, compared at the end with the popped
                // address to decide whether a plain return is enough.
                var __SaveR14 = ctx.R14 & ~1u;
                Cycles += 1 + ROMFetch(7, 3, 3, 0, 1);
                // Events that have come due are serviced here, and the same check sits at the head
                // of every loop, so they run on each pass as well.
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                // Pushes R4-R7 and the return address as 20 bytes, with R4 at the lowest address;
                // the subtract-then-add pair leaves R13 pointing at the saved R4.
                ctx.R13 = ((ctx.R13 - 20) + 0);
                Memory.Write32((uint)((ctx.R13 + 0)), (uint)((ctx.R4)));
                Memory.Write32((uint)((ctx.R13 + 4)), (uint)((ctx.R5)));
                Memory.Write32((uint)((ctx.R13 + 8)), (uint)((ctx.R6)));
                Memory.Write32((uint)((ctx.R13 + 12)), (uint)((ctx.R7)));
                Memory.Write32((uint)((ctx.R13 + 16)), (uint)((ctx.R14 + 0)));
                Cycles -= SequentialSaving((uint)((ctx.R13 + 0)), 5);
                ctx.R13 = ((ctx.R13 - 20) + 20);
                // R8 and R9 are saved by moving them through R6 and R7, whose own values are
                // already on the stack, then pushing those two as 8 more bytes.
                ctx.R7 = (uint)((ctx.R9));
                ctx.R6 = (uint)((ctx.R8));
                ctx.R13 = ((ctx.R13 - 8) + 0);
                Memory.Write32((uint)((ctx.R13 + 0)), (uint)((ctx.R6)));
                Memory.Write32((uint)((ctx.R13 + 4)), (uint)((ctx.R7)));
                Cycles -= SequentialSaving((uint)((ctx.R13 + 0)), 2);
                ctx.R13 = ((ctx.R13 - 8) + 8);
                // Reserves 132 bytes of locals. The word at SP+0 carries a fifth argument to
                // PrintStringOnWindow, and SP+4 onward is the text buffer the copy loops write
                // into.
                ctx.R13 = ((ctx.R13 - 132) + 0);
                // The first argument is kept in R8 and the second in R5 so they survive the
                // MemoryAlloc call.
                ctx.R8 = (uint)((ctx.R0));
                ctx.R5 = (uint)((ctx.R1 + 0));
                // Adding zero makes R5 equal R1, so both C and V come out false here.
                ctx.C = (ctx.R5 < ctx.R1);
                ctx.V = ((((ctx.R1 ^ ctx.R5) & (0 ^ ctx.R5)) & 0x80000000) != 0);
                // R4 holds a fixed address used as a slot for the allocated block's pointer; later
                // code reaches the block only by reloading it from this slot, whose address is
                // kept in R9.
                ctx.R4 = (uint)((33796928));
                // MemoryAlloc is called with 108 in R0 and 8 in R1, and its result comes back in
                // R0.
                ctx.R0 = (uint)((108));
                ctx.R1 = (uint)((8));
                ctx.N = (ctx.R1 & 0x80000000) != 0;
                ctx.Z = ctx.R1 == 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the address after the call with its low bit set, and TryResumeAt
                // receives the same value with that bit cleared. If an unwind is in progress and
                // cannot resume here, the method returns without restoring registers or the stack.
                ctx.R14 = (uint)((134435933));
                Funcs.MemoryAlloc(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134435932)) return;
                Cycles += 1 + ROMFetch(4, 4, 3, 2, 0);
                // Stores the new pointer in the slot, then sets bytes 96-107: 0 at offset 96, the
                // second argument at 100 and the first argument at 104.
                Memory.Write32((uint)((ctx.R4)), (uint)((ctx.R0)));
                ctx.R1 = (uint)((0));
                Memory.Write32((uint)((ctx.R0 + 96)), (uint)((ctx.R1)));
                Memory.Write32((uint)((ctx.R0 + 100)), (uint)((ctx.R5)));
                ctx.R1 = (uint)((ctx.R8));
                Memory.Write32((uint)((ctx.R0 + 104)), (uint)((ctx.R1)));
                // R12 points at a 24-byte template, R3 is the destination offset into the block,
                // and R2 is the loop counter.
                ctx.R2 = (uint)((135154192));
                ctx.R12 = (uint)((ctx.R2));
                ctx.R9 = (uint)((ctx.R4));
                ctx.R3 = (uint)((0));
                ctx.R2 = (uint)((3));
                // R0 is reset to R12 on every pass, so the same 24 bytes are copied each time. R2
                // goes from 3 to 2, 1, 0 and then -1, and the loop repeats while it is
                // non-negative. Offsets 0, 24, 48 and 72 are therefore written, filling bytes 0-95
                // up to the fields set at 96.
                while (true) {
                    Cycles += 3 + ROMFetch(4, 0, 2, 3, 2);
                    if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                    // The block address is reloaded from the slot on each pass and offset by R3.
                    ctx.R1 = (uint)((Loads.Word(ctx.R4 + 0, 1180714592)));
                    ctx.R1 = ((ctx.R1 + ctx.R3) + 0);
                    ctx.R0 = (uint)((ctx.R12));
                    var _0 = ctx.R0 + 0;
                    var _1 = (uint)((_0));
                    ctx.R5 = (uint)((Memory.Read32(_1, 3370174688)));
                    ctx.R6 = (uint)((Memory.Read32(_1 + 4, 3370174688)));
                    ctx.R7 = (uint)((Memory.Read32(_1 + 8, 3370174688)));
                    Cycles -= SequentialSaving(_1, 3);
                    ctx.R0 = ((ctx.R0 + 12) + 0);
                    // The two three-word copies move 24 bytes in all. R1 advances by 12 after
                    // each, but the next pass recomputes it from the slot.
                    var _2 = ctx.R1 + 0;
                    var _3 = (uint)((_2));
                    Memory.Write32(_3, (uint)((ctx.R5)));
                    Memory.Write32(_3 + 4, (uint)((ctx.R6)));
                    Memory.Write32(_3 + 8, (uint)((ctx.R7)));
                    Cycles -= SequentialSaving(_3, 3);
                    ctx.R1 = ((ctx.R1 + 12) + 0);
                    var _4 = ctx.R0 + 0;
                    var _5 = (uint)((_4));
                    ctx.R5 = (uint)((Memory.Read32(_5, 857223960)));
                    ctx.R6 = (uint)((Memory.Read32(_5 + 4, 857223960)));
                    ctx.R7 = (uint)((Memory.Read32(_5 + 8, 857223960)));
                    Cycles -= SequentialSaving(_5, 3);
                    ctx.R0 = ((ctx.R0 + 12) + 0);
                    var _6 = ctx.R1 + 0;
                    var _7 = (uint)((_6));
                    Memory.Write32(_7, (uint)((ctx.R5)));
                    Memory.Write32(_7 + 4, (uint)((ctx.R6)));
                    Memory.Write32(_7 + 8, (uint)((ctx.R7)));
                    Cycles -= SequentialSaving(_7, 3);
                    ctx.R1 = ((ctx.R1 + 12) + 0);
                    ctx.R3 = ((ctx.R3 + 24) + 0);
                    // A signed decrement followed by a compare with zero; continuing while N
                    // equals V means R2 is still zero or above as a signed value.
                    ctx.R2 = (uint)((((int)ctx.R2) - 1));
                    {
                        var _8 = (int)ctx.R2;
                        var _9 = (int)0x0;
                        var _10 = _8 - _9;
                        ctx.N = (_10 & 0x80000000) != 0;
                        ctx.Z = _10 == 0;
                        ctx.C = (((uint)_8 >= (uint)_9));
                        ctx.V = (((((uint)_8 ^ (uint)_9) & ((uint)_8 ^ (uint)_10)) & 0x80000000) != 0);
                        if (ctx.N == ctx.V) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            continue;
                        }
                    }
                    break;
                }
                // Overwrites record 0 of the block with 24 bytes from a second template, so record
                // 0 differs from records 1-3.
                Cycles += 4 + ROMFetch(2, 1, 2, 5, 1);
                ctx.R0 = (uint)((ctx.R9));
                ctx.R1 = (uint)((Loads.Word(ctx.R0 + 0, 3357329436)));
                ctx.R0 = (uint)((135154216));
                var _11 = ctx.R0 + 0;
                var _12 = (uint)((_11));
                ctx.R2 = (uint)((Memory.Read32(_12, 3370174688)));
                ctx.R3 = (uint)((Memory.Read32(_12 + 4, 3370174688)));
                ctx.R4 = (uint)((Memory.Read32(_12 + 8, 3370174688)));
                Cycles -= SequentialSaving(_12, 3);
                ctx.R0 = ((ctx.R0 + 12) + 0);
                var _13 = ctx.R1 + 0;
                var _14 = (uint)((_13));
                Memory.Write32(_14, (uint)((ctx.R2)));
                Memory.Write32(_14 + 4, (uint)((ctx.R3)));
                Memory.Write32(_14 + 8, (uint)((ctx.R4)));
                Cycles -= SequentialSaving(_14, 3);
                ctx.R1 = ((ctx.R1 + 12) + 0);
                var _15 = ctx.R0 + 0;
                var _16 = (uint)((_15));
                ctx.R5 = (uint)((Memory.Read32(_16, 4157601743)));
                ctx.R6 = (uint)((Memory.Read32(_16 + 4, 4157601743)));
                ctx.R7 = (uint)((Memory.Read32(_16 + 8, 4157601743)));
                Cycles -= SequentialSaving(_16, 3);
                ctx.R0 = ((ctx.R0 + 12) + 0);
                var _17 = ctx.R1 + 0;
                var _18 = (uint)((_17));
                Memory.Write32(_18, (uint)((ctx.R5)));
                Memory.Write32(_18 + 4, (uint)((ctx.R6)));
                Memory.Write32(_18 + 8, (uint)((ctx.R7)));
                Cycles -= SequentialSaving(_18, 3);
                ctx.R1 = ((ctx.R1 + 12) + 0);
                // ResetUnusedInputStruct is entered with R0 24 bytes past the second template and
                // R1 24 bytes into the block, where the copies left them.
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)((134435995));
                Funcs.ResetUnusedInputStruct(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134435994)) return;
                Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                // ShowWindows receives the block pointer, reloaded from the slot, in R0, with 1 in
                // both R1 and R2.
                ctx.R1 = (uint)((ctx.R9));
                ctx.R0 = (uint)((Loads.Word(ctx.R1 + 0, 570499585)));
                ctx.R1 = (uint)((1));
                ctx.N = (ctx.R1 & 0x80000000) != 0;
                ctx.Z = ctx.R1 == 0;
                ctx.R2 = (uint)((ctx.R1));
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)((134436007));
                Funcs.ShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134436006)) return;
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // sub_8099690 is called with 2 and then sub_80073B8 with 0; R0 is overwritten
                // after each, so neither result is read.
                ctx.R0 = (uint)((2));
                ctx.N = (ctx.R0 & 0x80000000) != 0;
                ctx.Z = ctx.R0 == 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)((134436013));
                Funcs.sub_8099690(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134436012)) return;
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)((0));
                ctx.N = (ctx.R0 & 0x80000000) != 0;
                ctx.Z = ctx.R0 == 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)((134436019));
                Funcs.sub_80073B8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134436018)) return;
                Cycles += 2 + ROMFetch(4, 1, 2, 0, 2);
                // Indexes a table of 4-byte pointers by the first argument, so argument 3 reads
                // the word 12 bytes past the base. The loaded pointer, kept in R1, addresses the
                // first 12-byte entry of a list.
                ctx.R2 = (uint)((ctx.R8));
                ctx.R0 = (uint)((ctx.R2 << 2));
                ctx.R1 = (uint)((135158044));
                ctx.R0 = ((ctx.R0 + ctx.R1) + 0);
                ctx.R1 = (uint)((Loads.Word(ctx.R0 + 0, 3762348096)));
                // R5 is the running position handed to PrintStringOnWindow; it starts at 0 and
                // carries over from one entry to the next.
                ctx.R5 = (uint)((0));
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // Jumps to the list test first, so if the first entry already has zero at +8
                // nothing is printed.
                goto L5;
            L0:
                Cycles += 2 + ROMFetch(1, 0, 2, 0, 2);
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                // Each entry holds a signed halfword at +0 choosing how the text is passed, a
                // signed halfword at +2 passed through in R0, a signed halfword at +4 adjusting
                // the position, and a text pointer at +8.
                ctx.R2 = (uint)((Loads.Word(ctx.R1 + 8, 1590189768)));
                ctx.R3 = (uint)((4));
                ctx.R0 = (uint)((Loads.SignedHalfword(ctx.R1 + ctx.R3, 3674331905)));
                {
                    var _19 = (int)ctx.R0;
                    var _20 = (int)0x0;
                    var _21 = _19 - _20;
                    ctx.N = (_21 & 0x80000000) != 0;
                    ctx.V = (((((uint)_19 ^ (uint)_20) & ((uint)_19 ^ (uint)_21)) & 0x80000000) != 0);
                    // V is always false when comparing with zero, so this branch is taken only for
                    // a negative value at +4.
                    if (ctx.N != ctx.V) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L1;
                    }
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                // A non-negative value at +4 replaces R5 outright; with R5 = 10 and a value of 40,
                // R5 becomes 40.
                ctx.R5 = (uint)((ctx.R0));
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L2;
            L1:
                Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                ctx.R6 = (uint)((4));
                ctx.R0 = (uint)((Loads.SignedHalfword(ctx.R1 + ctx.R6, 654452482)));
                // A negative value is subtracted, moving R5 forward by its magnitude; with R5 = 10
                // and a value of -16, R5 becomes 26.
                ctx.R5 = (uint)((ctx.R5 - ctx.R0));
            L2:
                Cycles += 2 + ROMFetch(2, 0, 2, 0, 2);
                ctx.R7 = (uint)((2));
                ctx.R6 = (uint)((Loads.SignedHalfword(ctx.R1 + ctx.R7, 1590189768)));
                ctx.R3 = (uint)((0));
                // A value of 1 or 2 at +0 sends the text through a copy loop into the stack
                // buffer. Any other value passes the text pointer on unchanged.
                ctx.R0 = (uint)((Loads.SignedHalfword(ctx.R1 + ctx.R3, 3489976324)));
                var _22 = (int)ctx.R0;
                var _23 = (int)0x1;
                var _24 = _22 - _23;
                ctx.Z = _24 == 0;
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L3;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                var _25 = (int)ctx.R0;
                var _26 = (int)0x2;
                var _27 = _25 - _26;
                ctx.Z = _27 == 0;
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L4;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // R4 keeps the address of the next entry, current plus 12, because R1 is
                // overwritten by the print call.
                ctx.R4 = (uint)((ctx.R1));
                ctx.R4 = ((ctx.R4 + 12) + 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L10;
            L3:
                Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                // Copies bytes from the text into the buffer at SP+4 up to, but not including, its
                // zero byte; an empty string skips straight to the terminator write.
                ctx.R3 = (uint)((ctx.R13 + 4));
                ctx.R0 = (uint)((Memory.Read8(ctx.R2 + 0, 873214988)));
                ctx.R4 = (uint)((ctx.R1));
                ctx.R4 = ((ctx.R4 + 12) + 0);
                var _28 = (int)ctx.R0;
                var _29 = (int)0x0;
                var _30 = _28 - _29;
                ctx.Z = _30 == 0;
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L6;
                }
            L7:
                Cycles += 1 + ROMFetch(2, 1, 2, 0, 1);
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                Memory.Write8((uint)((ctx.R3)), (byte)((ctx.R0)));
                ctx.R2 = ((ctx.R2 + 1) + 0);
                ctx.R3 = ((ctx.R3 + 1) + 0);
                ctx.R0 = (uint)((Memory.Read8(ctx.R2 + 0, 3522810361)));
                var _31 = (int)ctx.R0;
                var _32 = (int)0x0;
                var _33 = _31 - _32;
                ctx.Z = _33 == 0;
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L6;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L7;
            L4:
                Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                // The same copy as the value-1 path with the loop test inverted, ending at the
                // shared terminator write.
                ctx.R3 = (uint)((ctx.R13 + 4));
                ctx.R0 = (uint)((Memory.Read8(ctx.R2 + 0, 873214988)));
                ctx.R4 = (uint)((ctx.R1));
                ctx.R4 = ((ctx.R4 + 12) + 0);
                var _34 = (int)ctx.R0;
                var _35 = (int)0x0;
                var _36 = _34 - _35;
                ctx.Z = _36 == 0;
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L8;
                }
            L9:
                Cycles += 1 + ROMFetch(2, 1, 2, 0, 1);
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                Memory.Write8((uint)((ctx.R3)), (byte)((ctx.R0)));
                ctx.R2 = ((ctx.R2 + 1) + 0);
                ctx.R3 = ((ctx.R3 + 1) + 0);
                ctx.R0 = (uint)((Memory.Read8(ctx.R2 + 0, 3522810361)));
                var _37 = (int)ctx.R0;
                var _38 = (int)0x0;
                var _39 = _37 - _38;
                ctx.Z = _39 == 0;
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L9;
                }
            L8:
            L6:
                Cycles += ROMFetch(1, 1, 1, 0, 0);
                // Writes the zero terminator and passes the buffer address to the print call in
                // place of the source text.
                ctx.R0 = (uint)((0));
                Memory.Write8((uint)((ctx.R3)), (byte)((ctx.R0)));
                ctx.R2 = (uint)((ctx.R13 + 4));
            L10:
                Cycles += ROMFetch(5, 1, 1, 0, 0);
                ctx.R0 = (uint)((0));
                // PrintStringOnWindow receives the +2 field in R0, the running position in R1, the
                // text or buffer in R2, 0 in R3 and a zero word at SP+0.
                Memory.Write32((uint)((ctx.R13 + 0)), (uint)((ctx.R0)));
                ctx.R0 = (uint)((ctx.R6));
                ctx.R1 = (uint)((ctx.R5 + 0));
                ctx.C = (ctx.R1 < ctx.R5);
                ctx.V = ((((ctx.R5 ^ ctx.R1) & (0 ^ ctx.R1)) & 0x80000000) != 0);
                ctx.R3 = (uint)((0));
                ctx.N = (ctx.R3 & 0x80000000) != 0;
                ctx.Z = ctx.R3 == 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)((134436161));
                Funcs.PrintStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134436160)) return;
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                // Moves to the next entry, using the address saved in R4 before the call.
                ctx.R1 = (uint)((ctx.R4));
            L5:
                Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                // A zero word at +8 ends the list; only Z decides the branch, and the C and V
                // updates below do not affect it.
                ctx.R0 = (uint)((Loads.Word(ctx.R1 + 8, 3519271363)));
                ctx.Z = ctx.R0 == 0;
                {
                    var _40 = (int)ctx.R0;
                    var _41 = (int)0x0;
                    var _42 = _40 - _41;
                    ctx.C = (((uint)_40 >= (uint)_41));
                    ctx.V = (((((uint)_40 ^ (uint)_41) & ((uint)_40 ^ (uint)_42)) & 0x80000000) != 0);
                }
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L0;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)((0));
                ctx.N = (ctx.R0 & 0x80000000) != 0;
                ctx.Z = ctx.R0 == 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)((134436175));
                // After the list, sub_80073E0 and SelectCharmap are each called with 0, then
                // sub_8099AFC with 9, 0 and a word loaded from another fixed address.
                Funcs.sub_80073E0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134436174)) return;
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)((0));
                ctx.N = (ctx.R0 & 0x80000000) != 0;
                ctx.Z = ctx.R0 == 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)((134436181));
                Funcs.SelectCharmap(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134436180)) return;
                Cycles += 2 + ROMFetch(2, 1, 3, 0, 2);
                ctx.R2 = (uint)((135154240));
                ctx.R0 = (uint)((9));
                ctx.R1 = (uint)((0));
                ctx.N = (ctx.R1 & 0x80000000) != 0;
                ctx.Z = ctx.R1 == 0;
                ctx.R2 = (uint)((Loads.Word(ctx.R2 + 0, 4207868622)));
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)((134436193));
                Funcs.sub_8099AFC(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134436192)) return;
                Cycles += 3 + ROMFetch(3, 0, 2, 1, 2);
                // The method's result in R0 is always 1.
                ctx.R0 = (uint)((1));
                ctx.N = (ctx.R0 & 0x80000000) != 0;
                ctx.Z = ctx.R0 == 0;
                // Releases the locals and pops in reverse order: the saved R8 and R9 come back
                // through R3 and R4, then R4-R7, then the return address into R1.
                ctx.R13 = ((ctx.R13 + 132) + 0);
                var _43 = ctx.R13 + 0;
                var _44 = (uint)((_43));
                ctx.R3 = (uint)((Memory.Read32(_44, 1184974497)));
                ctx.R4 = (uint)((Memory.Read32(_44 + 4, 1184974497)));
                Cycles -= SequentialSaving(_44, 2);
                ctx.R13 = ((ctx.R13 + 0) + 8);
                ctx.R8 = (uint)((ctx.R3));
                ctx.R9 = (uint)((ctx.R4));
                var _45 = ctx.R13 + 0;
                var _46 = (uint)((_45));
                ctx.R4 = (uint)((Memory.Read32(_46, 1191724808)));
                ctx.R5 = (uint)((Memory.Read32(_46 + 4, 1191724808)));
                ctx.R6 = (uint)((Memory.Read32(_46 + 8, 1191724808)));
                ctx.R7 = (uint)((Memory.Read32(_46 + 12, 1191724808)));
                Cycles -= SequentialSaving(_46, 4);
                ctx.R13 = ((ctx.R13 + 0) + 16);
                var _47 = ctx.R13 + 0;
                var _48 = (uint)((_47));
                ctx.R1 = (uint)((Memory.Read32(_48, 1245727296)));
                ctx.R13 = ((ctx.R13 + 0) + 4);
                var _49 = ctx.R1 + 0;
                Cycles += JumpCycles(_49, (_49 & 1u) != 0);
                // A popped address equal to the one saved on entry needs no further action.
                // Otherwise an address inside this method's own range, which holds every return
                // address set in R14 above, raises a jump error, and any other address goes to
                // IndirectJump.
                if ((ctx.R1 & ~1u) != __SaveR14) {
                    if ((ctx.R1 & ~1u) - 134435910 < 302) {
                        throw Recomp.JumpError("DrawCredits", 134436206 + 0, _49);
                    }
                    Recomp.IndirectJump(ctx, _49);
                }
            }
        }
    }
}
