/*
 * Runs a tile menu loop against an emulated ARM register context. It saves R4 to R10, builds a
 * 96-byte parameter block on the stack and copies it to SP. It then shows the menu through
 * ShowAndPrintOnTileMenu, AddTileSubMenuOptions and CreateDungeonMenuSubWindow, and tests bits in
 * the halfwords at 0x020255f2 and 0x020255f4 once per frame to call the cursor-move, confirm and
 * cancel routines. A result code in R4 drives the outer loop: 2 (after ShowTileDescription)
 * rebuilds and redraws the whole menu, while 0 (after SetMonsterActionFields) or 1 (no choice)
 * leaves it. The exit path calls sub_803EAF0, pops the saved registers and returns to the popped
 * R14, raising JumpError for targets inside this method's own address span.
 */
namespace RecompiledFuncs;

using LibRecomp;
using AGBModern;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes its one argument in R0 and keeps it in R7 for the whole run. R4 to R10 are pushed
        /// on entry and popped before the final jump, so the caller gets them back only when the
        /// method reaches its end.
        /// </summary>
        public static void ShowDungeonTileMenu(RecompContext ctx)
        {
            // __lr keeps the caller's return address with bit 0 cleared. The final jump uses it to
            // tell a normal return from any other target, since R14 is overwritten by every call
            // below.
            uint __lr = ctx.R14 & ~(uint)1;
            // Charges the entry cost before any work; when the count has reached
            // Scheduler.NextEvent, pending events run first.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(13, 12, 11, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            {
                // Pushes R4 to R7 and R14 as five words, lowest register at the lowest address,
                // then lowers SP by 20. For SP 1000 the words land at 980, 984, 988, 992 and 996,
                // and the new SP is 980.
                uint sp = ctx.R13;
                uint ptr_call = (sp - 20);
                Memory.Write32(ptr_call, (uint)(ctx.R4));
                Memory.Write32(ptr_call + 4, (uint)(ctx.R5));
                Memory.Write32(ptr_call + 8, (uint)(ctx.R6));
                Memory.Write32(ptr_call + 12, (uint)(ctx.R7));
                Memory.Write32(ptr_call + 16, (uint)(ctx.R14));
                // Subtracts the saving SequentialSaving reports for a five-word sequential store
                // from the cycle count charged above.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ptr_call, 5);
                ctx.R13 = (sp - 20);
            }
            // R8 to R10 are copied into R5 to R7 so the same kind of push block can store them.
            // The pops at the end reverse this through R3 to R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            {
                uint sp = ctx.R13;
                uint ptr_call = (sp - 12);
                Memory.Write32(ptr_call, (uint)(ctx.R5));
                Memory.Write32(ptr_call + 4, (uint)(ctx.R6));
                Memory.Write32(ptr_call + 8, (uint)(ctx.R7));
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ptr_call, 3);
                ctx.R13 = (sp - 12);
            }
            // Reserves 228 bytes of locals. With S as the new SP, S..S+95 receives the copied
            // parameter block and S+96..S+191 is where that block is built. S+192 is a further
            // address passed on, and S+196..S+224 hold eight cached words, seven of them pointers
            // into the build area.
            ctx.R13 = (uint)(ctx.R13 - 228);
            // The argument moves to R7 so R0 can be reused. R7 is read again for
            // ShowAndPrintOnTileMenu, AddTileSubMenuOptions and the word at R7+112.
            ctx.R7 = ctx.R0;
            ctx.R0 = (((ctx.R13)) + 104);
            // R9 keeps S+104, where two halfwords of 2 are stored on each pass.
            ctx.R9 = ctx.R0;
            ctx.R1 = ctx.R13;
            ctx.R1 = (uint)(ctx.R1 + 108);
            Memory.Write32(ctx.R13 + 208, ctx.R1);
            ctx.R2 = ctx.R13;
            ctx.R2 = (uint)(ctx.R2 + 110);
            Memory.Write32(ctx.R13 + 212, ctx.R2);
            ctx.R0 = ctx.R13;
            ctx.R0 = (uint)(ctx.R0 + 112);
            Memory.Write32(ctx.R13 + 216, ctx.R0);
            // Offsets are chained from earlier values: S+108+12 = S+120, S+110+34 = S+144,
            // S+112+56 = S+168, and then S+120-24 = S+96, the start of the build area, stored at
            // S+196.
            ctx.R1 = (uint)(ctx.R1 + 12);
            Memory.Write32(ctx.R13 + 220, ctx.R1);
            ctx.R2 = (uint)(ctx.R2 + 34);
            Memory.Write32(ctx.R13 + 224, ctx.R2);
            ctx.R0 = (uint)(ctx.R0 + 56);
            Memory.Write32(ctx.R13 + 200, ctx.R0);

            ctx.R1 = (uint)(ctx.R1 - 24);
            Memory.Write32(ctx.R13 + 196, ctx.R1);
            // R10 holds S+192 for the whole loop. It is written into the block at S+116 and passed
            // as R2 to ShowAndPrintOnTileMenu.
            ctx.R2 = ctx.R13 + 192;
            ctx.R10 = ctx.R2;
            // R5 stays 0x0202ee10 throughout. It is the address passed to AddMenuCursorSprite and
            // to both cursor-move calls, and it is written at offsets 8 and 10 and read at 24 and
            // 41.
            ctx.R5 = 33746448; // 0x0202ee10
            ctx.R0 = ctx.R7;
            {
                // Computes the argument plus 4 once with ARM add semantics and stores it at S+204,
                // where it is reloaded for ShowTileDescription.
                uint a_raw = ctx.R0;
                uint b_raw = (uint)(4);
                ulong _long = (ulong)a_raw + (ulong)b_raw;
                uint _result = (uint)_long;
                ctx.C = _long > 0xFFFFFFFF;
                // V is set when both operands share a sign that the result lacks. For example,
                // 0x7FFFFFFC + 4 = 0x80000000 sets V. C is set only when the 64-bit sum passes
                // 0xFFFFFFFF.
                ctx.V = (Int32)((a_raw ^ _result) & (b_raw ^ _result)) < 0;
                ctx.R0 = _result;
            }
            Memory.Write32(ctx.R13 + 204, ctx.R0);
            // R8 keeps 0x020255f0. The loop reads the halfwords at R8+2 and R8+4 and tests single
            // bits in them.
            ctx.R1 = 33707504; // 0x020255f0
            ctx.R8 = ctx.R1;
            // R6 = 0 is the value later stored into six fields after SetMonsterActionFields.
            ctx.R6 = 0;
            // Each pass builds and shows the menu, runs the per-frame loop, and leaves only when
            // the result in R4 is not 2.
            while (true)
            {
                // Events are serviced at the top of each pass so a long menu session still lets
                // scheduled work run.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                // R4 = 0 is stored into the halfwords at R5+8 and R5+10 before the sub-window is
                // made, and is later replaced by the pass result.
                ctx.R4 = 0;
                // memset gets R0 = S+96 from the cached slot, R1 = 0 and R2 = 96, clearing the
                // whole build area before its fields are written.
                ctx.R0 = Loads.Word(ctx.R13 + 196, 576725600);
                ctx.R1 = 0;
                {
                    uint _result = (uint)(96);
                    ctx.N = (Int32)_result < 0;
                    ctx.Z = _result == 0;
                    ctx.R2 = _result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the return address with bit 0 set. The resume check after the call uses
                // the same address with bit 0 cleared.
                ctx.R14 = 0x80643FD;
                memset(ctx);
                // While an unwind is in progress, a failed TryResumeAt makes the method return at
                // once, leaving SP and the pushed registers as they are. The same check follows
                // every call below.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80643FC))
                    return;
                Scheduler.Cycles += 7 + CPUTiming.ROMFetch(4, 3, 8, 9, 5);
                // The build area fields, as offsets from S+96, are set to: 4 = 6; 8 and 10 = 2; 12
                // = 18; 14 = 4; 16 = 16; 20 = S+192; and the words at 28, 52 and 76 = 3.
                // Everything else stays zero from memset.
                ctx.R0 = (6);
                Memory.Write32(ctx.R13 + 100, ctx.R0);
                ctx.R0 = (2);
                ctx.R2 = ctx.R9;
                Memory.Write16(ctx.R2, (UInt16)(UInt32)(ctx.R0));
                Memory.Write16(ctx.R2 + 2, (UInt16)(UInt32)(ctx.R0));
                ctx.R0 = (18);
                ctx.R1 = Loads.Word(ctx.R13 + 208, 537141252);
                Memory.Write16(ctx.R1, (UInt16)(UInt32)(ctx.R0));
                ctx.R0 = (4);
                ctx.R2 = Loads.Word(ctx.R13 + 212, 537927696);
                Memory.Write16(ctx.R2, (UInt16)(UInt32)(ctx.R0));
                ctx.R0 = (16);
                ctx.R1 = Loads.Word(ctx.R13 + 216, 1179797074);
                Memory.Write16(ctx.R1, (UInt16)(UInt32)(ctx.R0));
                ctx.R2 = ctx.R10;
                Memory.Write32(ctx.R13 + 116, ctx.R2);
                ctx.R0 = (3);
                ctx.R1 = Loads.Word(ctx.R13 + 220, 2587400760);
                Memory.Write32(ctx.R1 + 4, ctx.R0);
                ctx.R2 = Loads.Word(ctx.R13 + 224, 2570230066);
                Memory.Write32(ctx.R2 + 4, ctx.R0);
                ctx.R1 = Loads.Word(ctx.R13 + 200, 1181238888);
                Memory.Write32(ctx.R1 + 4, ctx.R0);
                // memcpy copies the 96 bytes from S+96 to S, so the finished block sits at SP for
                // the calls that take R13 as a pointer.
                ctx.R0 = ctx.R13;
                ctx.R1 = Loads.Word(ctx.R13 + 196, 4031705166);
                {
                    uint _result = (uint)(96);
                    ctx.N = (Int32)_result < 0;
                    ctx.Z = _result == 0;
                    ctx.R2 = _result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8064437;
                memcpy(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064436))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806443B;
                // PlayDungeonStartButtonSE runs on every pass, including the rebuilds that follow
                // ShowTileDescription.
                PlayDungeonStartButtonSE(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806443A))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                {
                    // ShowAndPrintOnTileMenu gets R0 = argument + 4, R1 = S (the copied block) and
                    // R2 = S+192.
                    uint a_raw = ctx.R7;
                    uint b_raw = (uint)(4);
                    ulong _long = (ulong)a_raw + (ulong)b_raw;
                    uint _result = (uint)_long;
                    ctx.N = (Int32)_result < 0;
                    ctx.Z = _result == 0;
                    ctx.C = _long > 0xFFFFFFFF;
                    ctx.V = (Int32)((a_raw ^ _result) & (b_raw ^ _result)) < 0;
                    ctx.R0 = _result;
                }
                ctx.R1 = ctx.R13;
                ctx.R2 = ctx.R10;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8064445;
                ShowAndPrintOnTileMenu(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064444))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    // DungeonRunFrameActions is called with 45 here, once per inner-loop frame,
                    // and once after the inner loop ends.
                    uint _result = (uint)(45);
                    ctx.N = (Int32)_result < 0;
                    ctx.Z = _result == 0;
                    ctx.R0 = _result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806444B;
                DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806444A))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    // AddTileSubMenuOptions receives the unchanged argument from R7. The add of 0
                    // acts as a move that also sets N, Z, C and V.
                    uint a_raw = ctx.R7;
                    uint b_raw = (uint)(0);
                    ulong _long = (ulong)a_raw + (ulong)b_raw;
                    uint _result = (uint)_long;
                    ctx.N = (Int32)_result < 0;
                    ctx.Z = _result == 0;
                    ctx.C = _long > 0xFFFFFFFF;
                    ctx.V = (Int32)((a_raw ^ _result) & (b_raw ^ _result)) < 0;
                    ctx.R0 = _result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8064451;
                AddTileSubMenuOptions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064450))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 1, 0);
                // Zeroes the halfwords at 0x0202ee18 and 0x0202ee1a, using R4 which is still 0 at
                // this point.
                Memory.Write16(ctx.R5 + 8, (UInt16)(UInt32)(ctx.R4));
                Memory.Write16(ctx.R5 + 10, (UInt16)(UInt32)(ctx.R4));
                ctx.R0 = ctx.R13;
                {
                    // CreateDungeonMenuSubWindow gets R0 = S, the copied block, and R1 = 22.
                    uint _result = (uint)(22);
                    ctx.N = (Int32)_result < 0;
                    ctx.Z = _result == 0;
                    ctx.R1 = _result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806445D;
                CreateDungeonMenuSubWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806445C))
                    return;
                // chosen records whether a confirm path already set R4 and played its sound. If it
                // did not, the code after the loop plays the cancel sound and sets R4 to 1.
                bool chosen = false;
                // Runs once per frame. It draws with AddMenuCursorSprite and runs
                // DungeonRunFrameActions, then tests bits 128 and 64 at R8+4 and bits 1 and 2 at
                // R8+2, plus the bytes at R5+41 and 0x0202ee3a.
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                        Recomp.HandleEvents(ctx);
                    {
                        uint a_raw = ctx.R5;
                        uint b_raw = (uint)(0);
                        ulong _long = (ulong)a_raw + (ulong)b_raw;
                        uint _result = (uint)_long;
                        ctx.N = (Int32)_result < 0;
                        ctx.Z = _result == 0;
                        ctx.C = _long > 0xFFFFFFFF;
                        ctx.V = (Int32)((a_raw ^ _result) & (b_raw ^ _result)) < 0;
                        ctx.R0 = _result;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8064463;
                    AddMenuCursorSprite(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064462))
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint _result = (uint)(45);
                        ctx.N = (Int32)_result < 0;
                        ctx.Z = _result == 0;
                        ctx.R0 = _result;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8064469;
                    DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064468))
                        return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    ctx.R2 = ctx.R8;
                    // When bit 128 of the halfword at 0x020255f4 is set, the code calls
                    // PlayDungeonCursorSE(1) and then MoveMenuCursorDownWrapAround(R5, 1).
                    ctx.R1 = Loads.Halfword(ctx.R2 + 4, 1074282504);
                    ctx.R0 = 128;
                    ctx.R0 &= ctx.R1;
                    {
                        uint a_raw = ctx.R0;
                        uint b_raw = (uint)(0);
                        ulong _long = (ulong)a_raw - (ulong)b_raw;
                        uint _result = (uint)_long;
                        ctx.Z = _result == 0;
                        ctx.C = a_raw >= b_raw;
                        ctx.V = (int)(((a_raw ^ b_raw) & (a_raw ^ _result))) < 0;
                    }
                    // Z set means the tested bit is clear, so only the cost of the skipped branch
                    // is charged.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            uint _result = (uint)(1);
                            ctx.N = (Int32)_result < 0;
                            ctx.Z = _result == 0;
                            ctx.R0 = _result;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x806447B;
                        PlayDungeonCursorSE(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806447A))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        {
                            // Copies R5 into R0 while updating C and V but not N or Z; Z was just
                            // set by loading R1 = 1.
                            uint a_raw = ctx.R5;
                            uint b_raw = (uint)(0);
                            ulong _long = (ulong)a_raw + (ulong)b_raw;
                            uint _result = (uint)_long;
                            ctx.C = _long > 0xFFFFFFFF;
                            ctx.V = (Int32)((a_raw ^ _result) & (b_raw ^ _result)) < 0;
                            ctx.R0 = _result;
                        }
                        {
                            uint _result = (uint)(1);
                            ctx.N = (Int32)_result < 0;
                            ctx.Z = _result == 0;
                            ctx.R1 = _result;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8064483;
                        MoveMenuCursorDownWrapAround(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064482))
                            return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    ctx.R0 = ctx.R8;
                    // Bit 64 of the same halfword does the same with MoveMenuCursorUpWrapAround.
                    // With both bits set, one frame moves down and then up.
                    ctx.R1 = Loads.Halfword(ctx.R0 + 4, 1074282504);
                    ctx.R0 = 64;
                    ctx.R0 &= ctx.R1;
                    {
                        uint a_raw = ctx.R0;
                        uint b_raw = (uint)(0);
                        ulong _long = (ulong)a_raw - (ulong)b_raw;
                        uint _result = (uint)_long;
                        ctx.Z = _result == 0;
                        ctx.C = a_raw >= b_raw;
                        ctx.V = (int)(((a_raw ^ b_raw) & (a_raw ^ _result))) < 0;
                    }
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            uint _result = (uint)(1);
                            ctx.N = (Int32)_result < 0;
                            ctx.Z = _result == 0;
                            ctx.R0 = _result;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8064495;
                        PlayDungeonCursorSE(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064494))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        {
                            uint a_raw = ctx.R5;
                            uint b_raw = (uint)(0);
                            ulong _long = (ulong)a_raw + (ulong)b_raw;
                            uint _result = (uint)_long;
                            ctx.C = _long > 0xFFFFFFFF;
                            ctx.V = (Int32)((a_raw ^ _result) & (b_raw ^ _result)) < 0;
                            ctx.R0 = _result;
                        }
                        {
                            uint _result = (uint)(1);
                            ctx.N = (Int32)_result < 0;
                            ctx.Z = _result == 0;
                            ctx.R1 = _result;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x806449D;
                        MoveMenuCursorUpWrapAround(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806449C))
                            return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    ctx.R2 = ctx.R8;
                    // The choice step runs when bit 1 of the halfword at 0x020255f2 is set. When
                    // that bit is clear, it still runs if the byte at R5+41 is nonzero. Only a
                    // clear bit together with a zero byte skips it.
                    ctx.R1 = Loads.Halfword(ctx.R2 + 2, 1074282504);
                    ctx.R0 = 1;
                    ctx.R0 &= ctx.R1;
                    {
                        uint _result = (uint)(ctx.R0);
                        ctx.Z = _result == 0;
                        ctx.R0 = _result;
                    }
                    bool skipChoice = false;
                    // A nonzero masked value means bit 1 is set, and the choice step follows with
                    // no further test.
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R0 = ctx.R5;
                        ctx.R0 = (((ctx.R0)) + 41);
                        // Reads the byte at 0x0202ee39. Zero sets skipChoice, so the frame goes
                        // straight to the exit tests.
                        ctx.R0 = Memory.Read8(ctx.R0, 3492728878);
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            skipChoice = true;
                        }
                    }
                    if (!skipChoice)
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R1 = 24;
                        // The signed halfword at R5+24 picks the case. A value of 1 shows the tile
                        // description; any other value is first checked by CanSubMenuItemBeChosen.
                        ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 3507147018);
                        {
                            uint a_raw = ctx.R0;
                            uint b_raw = (uint)(1);
                            ulong _long = (ulong)a_raw - (ulong)b_raw;
                            uint _result = (uint)_long;
                            ctx.N = (Int32)_result < 0;
                            ctx.Z = _result == 0;
                            ctx.C = a_raw >= b_raw;
                            ctx.V = (int)(((a_raw ^ b_raw) & (a_raw ^ _result))) < 0;
                        }
                        // Z set means the halfword equals 1. Other values, negative ones included,
                        // fall through to the check below.
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x80644BF;
                            PlayDungeonConfirmationSE(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80644BE))
                                return;
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                            // ShowTileDescription gets the argument + 4 saved at S+204. R4 = 2
                            // then makes the outer loop rebuild the menu from the memset.
                            ctx.R0 = Loads.Word(ctx.R13 + 204, 4170905754);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x80644C5;
                            ShowTileDescription(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80644C4))
                                return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            {
                                uint _result = (uint)(2);
                                ctx.N = (Int32)_result < 0;
                                ctx.Z = _result == 0;
                                ctx.R4 = _result;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            chosen = true;
                            break;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                        {
                            uint _result = (uint)(24);
                            ctx.N = (Int32)_result < 0;
                            ctx.Z = _result == 0;
                            ctx.R2 = _result;
                        }
                        // CanSubMenuItemBeChosen receives the same signed halfword at R5+24 in R0.
                        ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 4247977266);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80644D9;
                        CanSubMenuItemBeChosen(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80644D8))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Only the low byte of the return value counts, because shifting left by
                        // 24 drops the rest. For example, 0x100 is treated as false and 0x101 as
                        // true.
                        ctx.R0 = ctx.R0 << 24;
                        {
                            uint a_raw = ctx.R0;
                            uint b_raw = (uint)(0);
                            ulong _long = (ulong)a_raw - (ulong)b_raw;
                            uint _result = (uint)_long;
                            ctx.N = (Int32)_result < 0;
                            ctx.Z = _result == 0;
                            ctx.C = a_raw >= b_raw;
                            ctx.V = (int)(((a_raw ^ b_raw) & (a_raw ^ _result))) < 0;
                        }
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 1, 4, 0, 4);
                            // R4 becomes the word at argument+112 plus 68. This is the address
                            // passed to SetMonsterActionFields and the base of the six fields
                            // cleared after it.
                            ctx.R4 = Loads.Word(ctx.R7 + 112, 1225345289);
                            ctx.R4 = ctx.R4 + 68;
                            ctx.R1 = 33746500; // 0x0202ee44
                            ctx.R2 = 24;
                            ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 406853696);
                            // The same index, times 4, selects an entry in a table at 0x0202ee44,
                            // and that entry's first halfword becomes R1. For example, index 3
                            // reads the halfword at 0x0202ee50.
                            ctx.R0 = ctx.R0 << 2;
                            ctx.R0 += ctx.R1;
                            ctx.R1 = Loads.Halfword(ctx.R0, 4158715872);
                            {
                                uint a_raw = ctx.R4;
                                uint b_raw = (uint)(0);
                                ulong _long = (ulong)a_raw + (ulong)b_raw;
                                uint _result = (uint)_long;
                                ctx.N = (Int32)_result < 0;
                                ctx.Z = _result == 0;
                                ctx.C = _long > 0xFFFFFFFF;
                                ctx.V = (Int32)((a_raw ^ _result) & (b_raw ^ _result)) < 0;
                                ctx.R0 = _result;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x80644F5;
                            SetMonsterActionFields(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80644F4))
                                return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x80644F9;
                            PlayDungeonConfirmationSE(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80644F8))
                                return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 5, 0);
                            // R6 (0) clears the bytes at +4 and +12 and the halfwords at +8, +10,
                            // +16 and +18 of the address in R4.
                            Memory.Write8(ctx.R4 + 4, (byte)(UInt32)(ctx.R6));
                            Memory.Write16(ctx.R4 + 8, (UInt16)(UInt32)(ctx.R6));
                            Memory.Write16(ctx.R4 + 10, (UInt16)(UInt32)(ctx.R6));
                            Memory.Write8(ctx.R4 + 12, (byte)(UInt32)(ctx.R6));
                            Memory.Write16(ctx.R4 + 16, (UInt16)(UInt32)(ctx.R6));
                            Memory.Write16(ctx.R4 + 18, (UInt16)(UInt32)(ctx.R6));
                            {
                                // R4 = 0 makes the outer loop end after the closing cursor and
                                // frame calls.
                                uint _result = (uint)(0);
                                ctx.N = (Int32)_result < 0;
                                ctx.Z = _result == 0;
                                ctx.R4 = _result;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            chosen = true;
                            break;
                        }
                        // An entry other than 1 that CanSubMenuItemBeChosen rejects plays the
                        // cancel sound, and the frame goes on to the exit tests.
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8064511;
                        PlayDungeonCancelSE(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064510))
                            return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    ctx.R0 = ctx.R8;
                    // Bit 2 of the halfword at 0x020255f2 leaves the inner loop without a choice.
                    ctx.R1 = Loads.Halfword(ctx.R0 + 2, 1074282504);
                    ctx.R0 = 2;
                    ctx.R0 &= ctx.R1;
                    {
                        uint a_raw = ctx.R0;
                        uint b_raw = (uint)(0);
                        ulong _long = (ulong)a_raw - (ulong)b_raw;
                        uint _result = (uint)_long;
                        ctx.N = (Int32)_result < 0;
                        ctx.Z = _result == 0;
                        ctx.C = a_raw >= b_raw;
                        ctx.V = (int)(((a_raw ^ b_raw) & (a_raw ^ _result))) < 0;
                    }
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                    // A nonzero byte at 0x0202ee3a also leaves without a choice; otherwise the
                    // next frame begins.
                    ctx.R1 = 33746490; // 0x0202ee3a
                    ctx.R0 = Memory.Read8(ctx.R1, 3499872411);
                    {
                        uint a_raw = ctx.R0;
                        uint b_raw = (uint)(0);
                        ulong _long = (ulong)a_raw - (ulong)b_raw;
                        uint _result = (uint)_long;
                        ctx.N = (Int32)_result < 0;
                        ctx.Z = _result == 0;
                        ctx.C = a_raw >= b_raw;
                        ctx.V = (int)(((a_raw ^ b_raw) & (a_raw ^ _result))) < 0;
                    }
                    if (!ctx.Z)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // Both exits without a choice play PlayDungeonCancelSE and set R4 to 1, which ends
                // the outer loop.
                if (!chosen)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8064529;
                    PlayDungeonCancelSE(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064528))
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    {
                        uint _result = (uint)(1);
                        ctx.N = (Int32)_result < 0;
                        ctx.Z = _result == 0;
                        ctx.R4 = _result;
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                // AddMenuCursorSprite is called with the fixed address 0x0202ee10, and a frame
                // runs, before R4 is tested.
                ctx.R0 = 33746448; // 0x0202ee10
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8064531;
                AddMenuCursorSprite(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064530))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint _result = (uint)(45);
                    ctx.N = (Int32)_result < 0;
                    ctx.Z = _result == 0;
                    ctx.R0 = _result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8064537;
                DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064536))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // R4 is compared with 2. Any other value (0 or 1 as set above) leaves the
                    // outer loop, while 2 repeats it from the memset.
                    uint a_raw = ctx.R4;
                    uint b_raw = (uint)(2);
                    ulong _long = (ulong)a_raw - (ulong)b_raw;
                    uint _result = (uint)_long;
                    ctx.Z = _result == 0;
                    ctx.C = a_raw >= b_raw;
                    ctx.V = (int)(((a_raw ^ b_raw) & (a_raw ^ _result))) < 0;
                }
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // After the loop, sub_803EAF0 is called once with R0 = 0 and R1 = 0.
            ctx.R0 = (0);
            {
                uint _result = (uint)(0);
                ctx.N = (Int32)_result < 0;
                ctx.Z = _result == 0;
                ctx.R1 = _result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8064545;
            sub_803EAF0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064544))
                return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Frees the 228-byte area. SP must be back at its value after the second push for the
            // pops to read the right words.
            ctx.R13 = (uint)(ctx.R13 + 228);
            {
                uint sp = ctx.R13;
                uint ptr_return = sp;
                // Pops the three words pushed second into R3 to R5 and moves them into R8 to R10,
                // undoing the copy made on entry.
                ctx.R3 = Memory.Read32(ptr_return, 1184974497);
                ctx.R4 = Memory.Read32(ptr_return + 4, 1184974497);
                ctx.R5 = Memory.Read32(ptr_return + 8, 1184974497);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ptr_return, 3);
                ctx.R13 = sp + 12;
            }
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            {
                uint sp = ctx.R13;
                uint ptr_return = sp;
                // Pops R4 to R7 from the first push, leaving SP at the saved R14.
                ctx.R4 = Memory.Read32(ptr_return, 1191200512);
                ctx.R5 = Memory.Read32(ptr_return + 4, 1191200512);
                ctx.R6 = Memory.Read32(ptr_return + 8, 1191200512);
                ctx.R7 = Memory.Read32(ptr_return + 12, 1191200512);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ptr_return, 4);
                ctx.R13 = sp + 16;
            }
            {
                uint sp = ctx.R13;
                uint ptr_return = sp;
                // The saved R14 is popped into R0 and used as the jump target, so R0 no longer
                // holds anything the body set.
                ctx.R0 = Memory.Read32(ptr_return, 3996839482);
                ctx.R13 = sp + 4;
            }
            {
                uint addr = (uint)(ctx.R0);
                // JumpCycles charges the branch. A target equal to __lr, with bit 0 ignored, ends
                // as a plain return from this C# method.
                Scheduler.Cycles += CPUTiming.JumpCycles(addr, (addr & 1) != 0);
                if ((addr & ~1u) != __lr)
                {
                    // Unsigned subtraction makes this a single range test for 0x80643AE ≤ target <
                    // 0x806455C, a span that holds every resume address used above. A target in
                    // that span raises JumpError; any other target goes to Recomp.IndirectJump.
                    // For 0x8064400 the difference is 0x52, under 0x1AE, so it throws. For
                    // 0x8000000 the difference wraps to a large value, so it does not.
                    if ((addr & ~1u) - 0x80643AEu < 0x1AEu)
                        throw Recomp.JumpError("ShowDungeonTileMenu", 0x8064552u, addr);
                    Recomp.IndirectJump(ctx, addr);
                }
            }
        }
    }
}
