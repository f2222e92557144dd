/*
 * Holds a menu-cursor routine that refreshes two coordinates and then calls ShowDarkerArrow, plus
 * four routines that move the cursor up or down. All of them work on one object passed in R0. Its
 * word at +0 selects a 72-byte record in a table at 0x2027370, the halfword at +4 is added to a
 * coordinate, +8 and +10 receive the computed coordinates, +24 holds the cursor index, +26 the
 * entry count, and +36 is cleared by every move routine. Each method charges cycles at entry and
 * handles due events. It then saves registers on the emulated stack, runs its body, and pops the
 * return address, either returning normally or jumping by address.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// When the signed entry count at +26 is positive, this refreshes the coordinates at +8
            /// and +10 and then calls ShowDarkerArrow on them; otherwise it only restores R4 and
            /// returns.
            /// </summary>
            public static void sub_8013660(RecompContext ctx) {
                // The low bit of R14 is cleared so the exit check compares plain addresses,
                // whatever state bit the caller's link value carries.
                uint returnAddr = ctx.R14 & ~1U;

                // Cycles are charged before any work so that an event that falls due is handled at
                // entry, ahead of the body.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);

                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                uint sp = ctx.R13;
                // R4 goes to the lower slot and R14 to the higher, as a multi-register push lays
                // them out. The stack pointer is lowered only after both writes, and the
                // sequential-store discount is taken back from the cycle count.
                Memory.Write32(sp - 8, ctx.R4);
                Memory.Write32(sp - 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp - 8, 2);
                ctx.R13 -= 8;
                // R4 keeps the object pointer for the whole body, because R0 is overwritten by the
                // count load and by each call.
                ctx.R4 = ctx.R0;
                ctx.R1 = (26);
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 3708214534); // 0xdd06dd06
                uint tmp;
                tmp = ctx.R0;
                tmp -= (0);
                ctx.N = ((int)tmp) < 0;
                ctx.Z = tmp == 0;
                ctx.C = tmp <= ctx.R0;
                ctx.V = ((ctx.R0 ^ (0)) & (ctx.R0 ^ tmp)) >> 31 != 0;
                // Z set or N differing from V means the count is less than or equal to zero as a
                // signed value. For example, 0 sets Z, and a stored 0xFFFF loads as -1 and sets N,
                // so both calls are skipped.
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Adding zero only copies the object pointer into R0 as the argument while
                    // setting flags; nothing reads those flags afterward.
                    ctx.R0 = ctx.R4;
                    tmp = ctx.R0;
                    tmp += (0);
                    ctx.N = ((int)tmp) < 0;
                    ctx.Z = tmp == 0;
                    ctx.C = tmp < ctx.R0;
                    ctx.V = ((tmp ^ ctx.R0) & (tmp ^ (0))) >> 31 != 0;
                    ctx.R0 = tmp;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    // R14 is set to the return point with the low bit set, and the resume check
                    // after the call uses the same address with that bit clear.
                    ctx.R14 = 0x8013673;
                    Funcs.UpdateMenuCursorSpriteCoords(ctx);
                    // If an unwind is in progress and execution cannot resume right after this
                    // call, the method returns at once and skips everything that follows.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8013672)) return;


                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // R0 becomes object+8, so ShowDarkerArrow receives a pointer to the halfword
                    // pair that UpdateMenuCursorSpriteCoords has just written.
                    ctx.R0 = ctx.R4;
                    tmp = ctx.R0;
                    tmp += (8);
                    ctx.N = ((int)tmp) < 0;
                    ctx.Z = tmp == 0;
                    ctx.C = tmp < ctx.R0;
                    ctx.V = ((tmp ^ ctx.R0) & (tmp ^ (8))) >> 31 != 0;
                    ctx.R0 = tmp;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    ctx.R14 = 0x801367B;
                    Funcs.ShowDarkerArrow(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801367A)) return;
                }

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                sp = ctx.R13;
                // The saved R4 is restored first and the saved R14 is popped into R0, reversing
                // the two-word push at entry.
                ctx.R4 = Memory.Read32(sp, 1191200512); // 0x47004700
                ctx.R13 = sp + 4;
                sp = ctx.R13;
                ctx.R0 = Memory.Read32(sp, 3039868208); // 0xb530b530
                ctx.R13 = sp + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
                // A popped address that equals the entry link value means a normal return, so
                // leaving the C# method is enough.
                if ((ctx.R0 & ~1U) != (returnAddr & ~1U))
                {
                    // The unsigned subtraction tests start <= address < start+30 in one
                    // comparison, because addresses below 0x8013662 wrap to huge values. For
                    // example, 0x8013670 gives 14 and throws, while 0x8013600 wraps and goes to
                    // IndirectJump.
                    if ((ctx.R0 & ~1U) - 0x8013662U < 30U)
                        throw Recomp.JumpError("sub_8013660", 0x801367E, ctx.R0);
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }
            /// <summary>
            /// Computes two halfword coordinates for the object in R0: +8 from the selected table
            /// record plus the base at +4, and +10 from that record plus the result of
            /// GetMenuEntryYCoord.
            /// </summary>
            public static void UpdateMenuCursorSpriteCoords(RecompContext ctx) {
                uint returnAddr = ctx.R14 & ~1U;

                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(6, 3, 7, 0, 5);

                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                uint sp = ctx.R13;
                Memory.Write32(sp - 12, ctx.R4);
                Memory.Write32(sp - 8, ctx.R5);
                Memory.Write32(sp - 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp - 12, 3);
                ctx.R13 -= 12;
                // R5 holds the object pointer and R4 the record pointer, and both are read again
                // after GetMenuEntryYCoord returns. That is why both are pushed and later
                // restored.
                ctx.R5 = ctx.R0;
                ctx.R0 = Loads.Word(ctx.R5, 405018660); // 0x18241824
                // The shift, add and shift compute word*8, then *9, then *72, giving a byte offset
                // into the table of 72-byte records. For example, word 2 gives 144, so R4 becomes
                // 0x2027400.
                ctx.R4 = ctx.R0 << (3);
                ctx.R4 += ctx.R0;
                ctx.R4 <<= (3);
                ctx.R0 = 0x2027370;
                ctx.R4 += ctx.R0;
                ctx.R1 = (0);
                // The record's signed halfword at +0 is scaled by 8 and added to the halfword at
                // +4; only the low 16 bits are stored at +8. For example, 3 and 16 give 40.
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 2292877482); // 0x88aa88aa
                ctx.R0 <<= 3;
                ctx.R2 = Loads.Halfword(ctx.R5 + 4, 2166915368); // 0x81288128
                ctx.R0 += ctx.R2;
                Memory.Write16(ctx.R5 + 8, (ushort)ctx.R0);
                ctx.R0 = (24);
                // The signed cursor index at +24 becomes the second argument, with the object
                // pointer as the first.
                ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 4026593280); // 0xf000f000
                uint tmp;
                tmp = ctx.R5;
                tmp += (0);
                ctx.N = ((int)tmp) < 0;
                ctx.Z = tmp == 0;
                ctx.C = tmp < ctx.R5;
                ctx.V = ((tmp ^ ctx.R5) & (tmp ^ (0))) >> 31 != 0;
                ctx.R0 = tmp;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                ctx.R14 = 0x80136A7;
                Funcs.GetMenuEntryYCoord(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80136A6)) return;


                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 2, 2, 1);
                ctx.R2 = (2);
                // The record's signed halfword at +2 is scaled by 8 and added to the value
                // GetMenuEntryYCoord returned in R0, and the low 16 bits are stored at +10. For
                // example, 5 and 12 give 52.
                ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 403249161); // 0x18091809
                ctx.R1 <<= 3;
                tmp = ctx.R1;
                tmp += ctx.R0;
                ctx.N = ((int)tmp) < 0;
                ctx.Z = tmp == 0;
                ctx.C = tmp < ctx.R1;
                ctx.V = ((tmp ^ ctx.R1) & (tmp ^ ctx.R0)) >> 31 != 0;
                ctx.R1 = tmp;
                Memory.Write16(ctx.R5 + 10, (ushort)ctx.R1);
                sp = ctx.R13;
                // R4 and R5 come back from the two lowest stack words, and the return address from
                // the third.
                ctx.R4 = Memory.Read32(sp, 1191200512); // 0x47004700
                ctx.R5 = Memory.Read32(sp + 4, 1191200512); // 0x47004700
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
                ctx.R13 = sp + 8;
                sp = ctx.R13;
                ctx.R0 = Memory.Read32(sp, 0);
                ctx.R13 = sp + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
                if ((ctx.R0 & ~1U) != (returnAddr & ~1U))
                {
                    // Targets inside this method's own 58-byte span raise JumpError, while other
                    // foreign addresses continue through IndirectJump.
                    if ((ctx.R0 & ~1U) - 0x8013682U < 58U)
                        throw Recomp.JumpError("UpdateMenuCursorSpriteCoords", 0x80136B4, ctx.R0);
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }
            /// <summary>
            /// Advances the cursor index at +24 by one and resets it to 0 when it reaches the
            /// signed count at +26 or when the count is not positive.
            /// </summary>
            public static void MoveMenuCursorDown(RecompContext ctx) {
                uint returnAddr = ctx.R14 & ~1U;

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 3, 0, 1);

                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                uint sp = ctx.R13;
                // Only R14 is pushed, because the body uses nothing beyond R0 to R3.
                Memory.Write32(sp - 4, ctx.R14);
                ctx.R13 = sp - 4;
                ctx.R1 = ctx.R0;
                ctx.R3 = (0);
                // R3 is zero here, and it is reused later as the reset value for the cursor.
                Memory.Write16(ctx.R1 + 36, (ushort)ctx.R3);
                ctx.R0 = (26);
                ctx.R2 = Loads.SignedHalfword(ctx.R1 + ctx.R0, 3708214534); // 0xdd06dd06
                uint tmp;
                tmp = ctx.R2;
                tmp -= (0);
                ctx.N = ((int)tmp) < 0;
                ctx.Z = tmp == 0;
                ctx.C = tmp <= ctx.R2;
                ctx.V = ((ctx.R2 ^ (0)) & (ctx.R2 ^ tmp)) >> 31 != 0;
                bool clearCursor = true;
                // With a count of zero or less, clearCursor stays true and the cursor is set to 0.
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                    // The incremented index is stored before the range check, so the reset branch
                    // overwrites it when it runs out of range.
                    ctx.R0 = Loads.Halfword(ctx.R1 + 24, 2198373128); // 0x83088308
                    ctx.R0 += (1);
                    Memory.Write16(ctx.R1 + 24, (ushort)ctx.R0);
                    // The shift left and arithmetic shift right sign-extend the 16-bit value, so
                    // 0xFFFF compares as -1 rather than 65535.
                    ctx.R0 <<= (16);
                    ctx.R0 = (uint)((int)ctx.R0 >> (16));
                    tmp = ctx.R0;
                    tmp -= ctx.R2;
                    ctx.N = ((int)tmp) < 0;
                    ctx.Z = tmp == 0;
                    ctx.C = tmp <= ctx.R0;
                    ctx.V = ((ctx.R0 ^ ctx.R2) & (ctx.R0 ^ tmp)) >> 31 != 0;
                    // N differing from V means signed less than. With count 5, an index of 2
                    // becomes 3 and is kept, while 4 becomes 5 and is reset to 0.
                    if (ctx.N != ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        clearCursor = false;
                    }
                }

                if (clearCursor)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    Memory.Write16(ctx.R1 + 24, (ushort)ctx.R3);
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                sp = ctx.R13;
                ctx.R0 = Memory.Read32(sp, 3039868208); // 0xb530b530
                ctx.R13 = sp + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
                if ((ctx.R0 & ~1U) != (returnAddr & ~1U))
                {
                    // Targets inside this method's own 34-byte span raise JumpError, while other
                    // foreign addresses go to IndirectJump.
                    if ((ctx.R0 & ~1U) - 0x80136BEU < 34U)
                        throw Recomp.JumpError("MoveMenuCursorDown", 0x80136DE, ctx.R0);
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }
            /// <summary>
            /// Like MoveMenuCursorDown, except that the low byte of R1 chooses what happens past
            /// the end: nonzero resets the index to 0, and zero holds it at count-1.
            /// </summary>
            public static void MoveMenuCursorDownWrapAround(RecompContext ctx) {
                uint returnAddr = ctx.R14 & ~1U;

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 3, 1, 1);

                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                uint sp = ctx.R13;
                Memory.Write32(sp - 12, ctx.R4);
                Memory.Write32(sp - 8, ctx.R5);
                Memory.Write32(sp - 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp - 12, 3);
                ctx.R13 = sp - 12;
                ctx.R2 = ctx.R0;
                // Only the low byte of the second argument is kept, in R5, so 0x100 counts as
                // zero.
                ctx.R1 <<= 24;
                ctx.R5 = ctx.R1 >> 24;
                // R1 is zeroed here and then used both to clear +36 and as the reset value written
                // by the clearCursor branch.
                ctx.R1 = (0);
                Memory.Write16(ctx.R2 + 36, (ushort)ctx.R1);
                // The unsigned copy of the count in R4 feeds the count-1 store, while the signed
                // copy in R3 drives the comparisons.
                ctx.R4 = Loads.Halfword(ctx.R2 + 26, 1578327571); // 0x5e135e13
                ctx.R0 = (26);
                ctx.R3 = Loads.SignedHalfword(ctx.R2 + ctx.R0, 3708345608); // 0xdd08dd08
                uint tmp;
                tmp = ctx.R3;
                tmp -= (0);
                ctx.N = ((int)tmp) < 0;
                ctx.Z = tmp == 0;
                ctx.C = tmp <= ctx.R3;
                ctx.V = ((ctx.R3 ^ (0)) & (ctx.R3 ^ tmp)) >> 31 != 0;
                bool clearCursor = true;
                bool moveToLast = false;
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                    ctx.R0 = Loads.Halfword(ctx.R2 + 24, 2198897424); // 0x83108310
                    ctx.R0 += (1);
                    Memory.Write16(ctx.R2 + 24, (ushort)ctx.R0);
                    ctx.R0 <<= (16);
                    ctx.R0 = (uint)((int)ctx.R0 >> (16));
                    tmp = ctx.R0;
                    tmp -= ctx.R3;
                    ctx.N = ((int)tmp) < 0;
                    ctx.Z = tmp == 0;
                    ctx.C = tmp <= ctx.R0;
                    ctx.V = ((ctx.R0 ^ ctx.R3) & (ctx.R0 ^ tmp)) >> 31 != 0;
                    if (ctx.N != ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        clearCursor = false;
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        tmp = ctx.R5;
                        tmp -= (0);
                        ctx.N = ((int)tmp) < 0;
                        ctx.Z = tmp == 0;
                        ctx.C = tmp <= ctx.R5;
                        ctx.V = ((ctx.R5 ^ (0)) & (ctx.R5 ^ tmp)) >> 31 != 0;
                        // Only a zero flag sets moveToLast. A nonzero flag leaves clearCursor
                        // true, so with count 5 an index of 4 becomes 5 and then either stays at 4
                        // (flag 0) or resets to 0 (flag 1).
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            clearCursor = false;
                            moveToLast = true;
                        }
                    }
                }

                if (clearCursor)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                    Memory.Write16(ctx.R2 + 24, (ushort)ctx.R1);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                if (moveToLast)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // The value stored is count minus one, truncated to 16 bits, which is the last
                    // valid index.
                    ctx.R0 = ctx.R4;
                    tmp = ctx.R0;
                    tmp -= (1);
                    ctx.N = ((int)tmp) < 0;
                    ctx.Z = tmp == 0;
                    ctx.C = tmp <= ctx.R0;
                    ctx.V = ((ctx.R0 ^ (1)) & (ctx.R0 ^ tmp)) >> 31 != 0;
                    ctx.R0 = tmp;
                    Memory.Write16(ctx.R2 + 24, (ushort)ctx.R0);
                }

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                sp = ctx.R13;
                ctx.R4 = Memory.Read32(sp, 1191200512); // 0x47004700
                ctx.R5 = Memory.Read32(sp + 4, 1191200512); // 0x47004700
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
                ctx.R13 = sp + 8;
                sp = ctx.R13;
                ctx.R0 = Memory.Read32(sp, 0);
                ctx.R13 = sp + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
                if ((ctx.R0 & ~1U) != (returnAddr & ~1U))
                {
                    // Targets inside this method's own 52-byte span raise JumpError, while other
                    // foreign addresses go to IndirectJump.
                    if ((ctx.R0 & ~1U) - 0x80136E2U < 52U)
                        throw Recomp.JumpError("MoveMenuCursorDownWrapAround", 0x8013714, ctx.R0);
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }
            /// <summary>
            /// Lowers the cursor index at +24 by one, wraps it to count-1 when it goes below zero,
            /// and sets it to 0 when the signed count at +26 is not positive.
            /// </summary>
            public static void MoveMenuCursorUp(RecompContext ctx) {
                uint returnAddr = ctx.R14 & ~1U;

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 3, 1, 1);

                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                uint sp = ctx.R13;
                Memory.Write32(sp - 8, ctx.R4);
                Memory.Write32(sp - 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp - 8, 2);
                ctx.R13 -= 8;
                ctx.R1 = ctx.R0;
                ctx.R2 = (0);
                Memory.Write16(ctx.R1 + 36, (ushort)ctx.R2);
                // R3 keeps the unsigned count for the wrap value. R4 only holds the offset 26, yet
                // it is still pushed and popped around the body.
                ctx.R3 = Loads.Halfword(ctx.R1 + 26, 1594384136); // 0x5f085f08
                ctx.R4 = (26);
                ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R4, 3691109377); // 0xdc01dc01
                uint tmp;
                tmp = ctx.R0;
                tmp -= (0);
                ctx.N = ((int)tmp) < 0;
                ctx.Z = tmp == 0;
                ctx.C = tmp <= ctx.R0;
                ctx.V = ((ctx.R0 ^ (0)) & (ctx.R0 ^ tmp)) >> 31 != 0;
                // This branch runs only for a count greater than zero, which is signed
                // greater-than.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                    ctx.R0 = Loads.Halfword(ctx.R1 + 24, 2198373128); // 0x83088308
                    ctx.R0 -= (1);
                    Memory.Write16(ctx.R1 + 24, (ushort)ctx.R0);
                    // Shifting left by 16 moves bit 15 into the sign bit, so the test against zero
                    // sees the stored halfword as signed without a shift back.
                    ctx.R0 <<= (16);
                    tmp = ctx.R0;
                    tmp -= (0);
                    ctx.N = ((int)tmp) < 0;
                    ctx.Z = tmp == 0;
                    ctx.C = tmp <= ctx.R0;
                    ctx.V = ((ctx.R0 ^ (0)) & (ctx.R0 ^ tmp)) >> 31 != 0;
                    // N equal to V means the decremented index is zero or more, so it stays as
                    // stored.
                    if (ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // An index that went below zero wraps to count-1. For example, with count
                        // 5, index 0 becomes 0xFFFF, tests negative, and is replaced by 4.
                        ctx.R0 = ctx.R3;
                        tmp = ctx.R0;
                        tmp -= (1);
                        ctx.N = ((int)tmp) < 0;
                        ctx.Z = tmp == 0;
                        ctx.C = tmp <= ctx.R0;
                        ctx.V = ((ctx.R0 ^ (1)) & (ctx.R0 ^ tmp)) >> 31 != 0;
                        ctx.R0 = tmp;
                        Memory.Write16(ctx.R1 + 24, (ushort)ctx.R0);
                    }
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                    // R2 is still zero here, so a non-positive count leaves the cursor at 0.
                    Memory.Write16(ctx.R1 + 24, (ushort)ctx.R2);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                sp = ctx.R13;
                ctx.R4 = Memory.Read32(sp, 1191200512); // 0x47004700
                ctx.R13 = sp + 4;
                sp = ctx.R13;
                ctx.R0 = Memory.Read32(sp, 3044062576); // 0xb570b570
                ctx.R13 = sp + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
                if ((ctx.R0 & ~1U) != (returnAddr & ~1U))
                {
                    // Targets inside this method's own 42-byte span raise JumpError, while other
                    // foreign addresses go to IndirectJump.
                    if ((ctx.R0 & ~1U) - 0x801371AU < 42U)
                        throw Recomp.JumpError("MoveMenuCursorUp", 0x8013742, ctx.R0);
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }
            /// <summary>
            /// Like MoveMenuCursorUp, except that the low byte of R1 chooses what happens below
            /// zero: zero holds the index at 0, and nonzero wraps it to count-1.
            /// </summary>
            public static void MoveMenuCursorUpWrapAround(RecompContext ctx) {
                uint returnAddr = ctx.R14 & ~1U;

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 3, 1, 1);

                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                uint sp = ctx.R13;
                Memory.Write32(sp - 16, ctx.R4);
                Memory.Write32(sp - 12, ctx.R5);
                Memory.Write32(sp - 8, ctx.R6);
                Memory.Write32(sp - 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp - 16, 4);
                ctx.R13 -= 16;
                ctx.R2 = ctx.R0;
                // R1 and R5 both end up holding the same low byte. R1 is tested later, and R5 is
                // written when that test finds zero.
                ctx.R1 <<= 24;
                ctx.R1 >>= 24;
                ctx.R5 = ctx.R1;
                ctx.R3 = (0);
                Memory.Write16(ctx.R2 + 36, (ushort)ctx.R3);
                ctx.R4 = Loads.Halfword(ctx.R2 + 26, 1603297168); // 0x5f905f90
                // R6 only holds the offset 26, yet it is pushed and restored along with R4 and R5.
                ctx.R6 = (26);
                ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R6, 3691109377); // 0xdc01dc01
                uint tmp;
                tmp = ctx.R0;
                tmp -= (0);
                ctx.N = ((int)tmp) < 0;
                ctx.Z = tmp == 0;
                ctx.C = tmp <= ctx.R0;
                ctx.V = ((ctx.R0 ^ (0)) & (ctx.R0 ^ tmp)) >> 31 != 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                    ctx.R0 = Loads.Halfword(ctx.R2 + 24, 2198897424); // 0x83108310
                    ctx.R0 -= (1);
                    Memory.Write16(ctx.R2 + 24, (ushort)ctx.R0);
                    ctx.R0 <<= (16);
                    tmp = ctx.R0;
                    tmp -= (0);
                    ctx.N = ((int)tmp) < 0;
                    ctx.Z = tmp == 0;
                    ctx.C = tmp <= ctx.R0;
                    ctx.V = ((ctx.R0 ^ (0)) & (ctx.R0 ^ tmp)) >> 31 != 0;
                    if (ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        tmp = ctx.R1;
                        tmp -= (0);
                        ctx.N = ((int)tmp) < 0;
                        ctx.Z = tmp == 0;
                        ctx.C = tmp <= ctx.R1;
                        ctx.V = ((ctx.R1 ^ (0)) & (ctx.R1 ^ tmp)) >> 31 != 0;
                        // With a zero flag the value written is R5, which also equals zero, so the
                        // cursor stays at 0. With count 5 and index 0, flag 0 gives 0 and flag 1
                        // gives 4.
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                            Memory.Write16(ctx.R2 + 24, (ushort)ctx.R5);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                            ctx.R0 = ctx.R4;
                            tmp = ctx.R0;
                            tmp -= (1);
                            ctx.N = ((int)tmp) < 0;
                            ctx.Z = tmp == 0;
                            ctx.C = tmp <= ctx.R0;
                            ctx.V = ((ctx.R0 ^ (1)) & (ctx.R0 ^ tmp)) >> 31 != 0;
                            ctx.R0 = tmp;
                            Memory.Write16(ctx.R2 + 24, (ushort)ctx.R0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                    // R3 is still zero here, so a non-positive count resets the cursor to 0.
                    Memory.Write16(ctx.R2 + 24, (ushort)ctx.R3);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                sp = ctx.R13;
                // Three saved registers are popped from consecutive words before the return
                // address, mirroring the four-word push at entry.
                ctx.R4 = Memory.Read32(sp, 1191200512); // 0x47004700
                ctx.R5 = Memory.Read32(sp + 4, 1191200512); // 0x47004700
                ctx.R6 = Memory.Read32(sp + 8, 1191200512); // 0x47004700
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
                ctx.R13 = sp + 12;
                sp = ctx.R13;
                ctx.R0 = Memory.Read32(sp, 0);
                ctx.R13 = sp + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
                if ((ctx.R0 & ~1U) != (returnAddr & ~1U))
                {
                    // Targets inside this method's own 56-byte span raise JumpError, while other
                    // foreign addresses go to IndirectJump.
                    if ((ctx.R0 & ~1U) - 0x8013746U < 56U)
                        throw Recomp.JumpError("MoveMenuCursorUpWrapAround", 0x801377C, ctx.R0);
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }
        }
    }
}
