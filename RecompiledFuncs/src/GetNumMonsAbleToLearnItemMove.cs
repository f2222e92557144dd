/*
 * Four routines that run on an emulated register context, where R0 carries arguments and results
 * and R14 holds the return address. Each routine adds cycles to Scheduler, services events once
 * Cycles reaches NextEvent, saves the link register and the callee-saved registers it uses on the
 * emulated stack, and returns by popping a return address and comparing it with the link register
 * it was entered with. GetNumMonsAbleToLearnItemMove takes indices from a stack buffer filled by
 * sub_808D580, looks each one up in an 88-byte-per-entry table, and records the matches that
 * CanMonLearnMove accepts. It keeps the matches as halfwords at offset 80 and their count at
 * offset 76 of the object pointed to by the word at 33796652. sub_801B374 scans the same table for
 * any entry that can learn the move GetItemMoveID returns. InitItemDescriptionWindow allocates a
 * 148-byte object and stores its pointer at 33796656, and sub_801B410 dispatches on that object's
 * first word.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

// Functions
public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Returns in R0 the count at offset 76 of the object pointed to by the word at 33796652.
        /// The count is reset to zero and then rebuilt from the buffer indices that pass
        /// CanMonLearnMove. R4-R8 are restored before returning.
        /// </summary>
        public static void GetNumMonsAbleToLearnItemMove(RecompContext ctx)
        {
            // The entry link register with bit 0 cleared. The epilogue compares the popped return
            // address with it to decide whether a plain C# return resumes the caller.
            var thumb_pc = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 0, 0);

            // Pending events are serviced before any of the function's own memory work.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            var tmp = ctx.R13;
            
            // R4-R7 and LR are pushed as one five-word block. The sequential-access credit is
            // taken off the cycle count, and SP is lowered by 20 only after all five writes, so
            // every write is addressed from the entry SP.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp - 20, 5);
            Memory.Write32(tmp - 20, ctx.R4);
            Memory.Write32(tmp - 16, ctx.R5);
            Memory.Write32(tmp - 12, ctx.R6);
            Memory.Write32(tmp - 8, ctx.R7);
            Memory.Write32(tmp - 4, ctx.R14);
            ctx.R13 = tmp - 20;
            // R8 is saved by copying it into R7, which has already been pushed, and storing that
            // copy as a sixth word.
            ctx.R7 = ctx.R8;
            tmp = ctx.R13;
            
            Memory.Write32(tmp - 4, ctx.R7);
            ctx.R13 = tmp - 4;
            // Reserves 16 bytes, room for four words, and passes their address as the only
            // argument to sub_808D580. Its result in R0 is used as the number of buffer words to
            // walk.
            ctx.R13 -= 16;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the address after the call with bit 0 set. If an unwind is in progress and
            // cannot resume at that address with bit 0 cleared, this method returns at once and
            // skips everything after the call.
            ctx.R14 = 134329091U; Funcs.sub_808D580(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134329090U)) return;
            Scheduler.Cycles += (2 + CPUTiming.ROMFetch(4, 2, 2, 1, 1));
            ctx.R6 = ctx.R0;
            // Zeroes the count at offset 76 before any match is recorded. R2 keeps the address
            // 33796652 for the loop setup.
            ctx.R2 = 33796652;
            ctx.R1 = Loads.Word(ctx.R2, 1690854600);
            ctx.R0 = 0;
            Memory.Write32(ctx.R1 + 76, ctx.R0);
            ctx.R5 = 0;
            // Compares the loop index 0 with the count from sub_808D580, setting N, Z, C and V as
            // a subtraction would.
            tmp = ctx.R5;
            var tmp2 = ctx.R6;
            var tmp3 = tmp - tmp2;
            ctx.N = ((int) (tmp3) < 0);
            ctx.Z = (tmp3 == 0);
            ctx.C = (tmp >= tmp2);
            ctx.V = ((int) ((tmp ^ tmp2) & (tmp ^ tmp3)) < 0);
            uint tmp9;
            // N equal to V means 0 >= count as signed values. A count of zero, or a negative
            // count, skips the loop, and the function returns 0.
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1));
                // Loop registers: R8 holds the address whose word is the table base, R7 holds
                // 33796652, and R4 walks the buffer a word at a time.
                ctx.R0 = 33797212;
                ctx.R8 = ctx.R0;
                ctx.R7 = ctx.R2;
                ctx.R4 = ctx.R13;
            
                while (true)
                {
                    Scheduler.Cycles += (5 + CPUTiming.ROMFetch(0, 0, 6, 1, 5));
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    // Entry address = table base + buffer index * 88. For example, index 3 gives
                    // base + 264. The base is re-read from memory on every pass.
                    ctx.R1 = Loads.Word(ctx.R4, 1128809288);
                    ctx.R0 = 88;
                    Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                    var tmp4 = (ctx.R1 * ctx.R0);
                    ctx.R0 = tmp4;
                    ctx.R2 = ctx.R8;
                    ctx.R1 = Loads.Word(ctx.R2, 1748527160);
                    var tmp5 = ctx.R1;
                    var tmp6 = ctx.R0;
                    tmp4 = tmp5 + tmp6;
                    ctx.C = (tmp4 < tmp5);
                    ctx.V = ((int) ((tmp5 ^ tmp4) & (tmp6 ^ tmp4)) < 0);
                    ctx.R1 = tmp4;
                    // R0 is the halfword at offset 10 of the result object, re-read on every pass.
                    // R1 is the signed halfword at offset 8 of the table entry. These two values
                    // are the CanMonLearnMove arguments.
                    ctx.R0 = Loads.Word(ctx.R7, 570958344);
                    ctx.R0 = Loads.Halfword(ctx.R0 + 0xA, 1586060937);
                    var tmp7 = 8U;
                    ctx.N = ((int) (tmp7) < 0);
                    ctx.Z = (tmp7 == 0);
                    ctx.R2 = tmp7;
                    ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 4281335599U);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134329139U; Funcs.CanMonLearnMove(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134329138U)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of the result counts. Shifting left by 24 drops the other
                    // bits, so a result of 0x100 is treated as zero.
                    ctx.R0 = ctx.R0 << 24;
                    var tmp8 = ctx.R0;
                    ctx.Z = (tmp8 == 0);
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += (4 + CPUTiming.ROMFetch(4, 0, 2, 3, 2));
                        // Stores the low halfword of the current buffer word into the halfword
                        // array at offset 80, with the current count as the slot. For example, a
                        // count of 2 writes to object + 84.
                        ctx.R2 = Loads.Word(ctx.R7, 4194368);
                        ctx.R0 = Loads.Word(ctx.R2 + 76, 470883345);
                        ctx.R0 = ctx.R0 << 1;
                        ctx.R1 = ctx.R2;
                        ctx.R1 = ctx.R1 + 80;
                        ctx.R1 = ctx.R1 + ctx.R0;
                        ctx.R0 = Loads.Word(ctx.R4, 1825598672);
                        Memory.Write16(ctx.R1, (ushort) ctx.R0);
                        // The count is re-read and compared with 3 as signed values. Counts 0 to 3
                        // are incremented. A match that finds the count already at 4 is still
                        // written to slot 4, but it ends the whole loop and leaves the count at 4.
                        ctx.R0 = Loads.Word(ctx.R2 + 76, 3691371525U);
                        tmp9 = ctx.R0;
                        var tmp10 = 3U;
                        var tmp11 = tmp9 - tmp10;
                        ctx.N = ((int) (tmp11) < 0);
                        ctx.Z = (tmp11 == 0);
                        ctx.C = (tmp9 >= tmp10);
                        ctx.V = ((int) ((tmp9 ^ tmp10) & (tmp9 ^ tmp11)) < 0);
                        if (!ctx.Z && ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // The increment is written back at once, so the next match and the final
                        // return value both see it.
                        ctx.R0 = ctx.R0 + 1;
                        Memory.Write32(ctx.R2 + 76, ctx.R0);
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Moves to the next buffer word. The loop ends once the index reaches the
                    // count from sub_808D580, compared as signed values.
                    ctx.R4 = ctx.R4 + 4;
                    ctx.R5 = ctx.R5 + 1;
                    tmp9 = ctx.R5;
                    var tmp12 = ctx.R6;
                    var tmp13 = tmp9 - tmp12;
                    ctx.N = ((int) (tmp13) < 0);
                    ctx.Z = (tmp13 == 0);
                    ctx.C = (tmp9 >= tmp12);
                    ctx.V = ((int) ((tmp9 ^ tmp12) & (tmp9 ^ tmp13)) < 0);
                    if (ctx.N == ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // The result is loaded from memory rather than kept in a register, so R0 reflects the
            // count as stored at offset 76.
            Scheduler.Cycles += (6 + CPUTiming.ROMFetch(1, 1, 3, 3, 3));
            ctx.R0 = 33796652;
            ctx.R0 = Loads.Word(ctx.R0, 2953097220U);
            ctx.R0 = Loads.Word(ctx.R0 + 76, 3154689032U);
            // Releases the 16-byte buffer and pops the saved R8 through R3, matching the two-step
            // save in the prologue.
            ctx.R13 = ctx.R13 + 16;
            var tmp14 = ctx.R13;
            tmp9 = tmp14;
            ctx.R3 = Memory.Read32(tmp9, 3169893616U);
            ctx.R13 = tmp14 + 4;
            ctx.R8 = ctx.R3;
            var tmp15 = ctx.R13;
            tmp9 = tmp15;
            // Restores R4-R7 from the five-word block. The fifth word, the return address, is
            // popped separately below.
            ctx.R4 = Memory.Read32(tmp9, 1191724808U);
            ctx.R5 = Memory.Read32(tmp9 + 4, 1191724808U);
            ctx.R6 = Memory.Read32(tmp9 + 8, 1191724808U);
            ctx.R7 = Memory.Read32(tmp9 + 12, 1191724808U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp9, 4);
            ctx.R13 = tmp15 + 16;
            var tmp16 = ctx.R13;
            tmp9 = tmp16;
            
            // Pops the return address into R1. If it matches the entry link register, ignoring bit
            // 0, the C# return already resumes the caller.
            ctx.R1 = Memory.Read32(tmp9, 2989273644U);
            ctx.R13 = tmp16 + 4;
            tmp9 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(tmp9, (tmp9 & 1) != 0);
            if ((tmp9 & ~1U) != thumb_pc)
            {
                // A return target that lands inside this function's own address range raises a
                // JumpError naming the function. Any other target is handed to
                // Recomp.IndirectJump.
                if ((tmp9 & ~1U) >= 134329078U && (tmp9 & ~1U) < 134329204U)
                {
                    throw Recomp.JumpError(nameof(GetNumMonsAbleToLearnItemMove), 134329194U, tmp9);
                }
                else
                {
                    Recomp.IndirectJump(ctx, tmp9);
                }
            }
        }
        /// <summary>
        /// Takes an item value in R0, of which only the low byte is used, and gets its move from
        /// GetItemMoveID. Returns 0 in R0 as soon as a table entry with bit 1 of its first halfword
        /// set passes CanMonLearnMove, and returns 1 if none does.
        /// </summary>
        public static void sub_801B374(RecompContext ctx)
        {
            var thumb_pc = ctx.R14 & ~1U;
            Scheduler.Cycles += (2 + CPUTiming.ROMFetch(2, 2, 3, 1, 1));

            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            var tmp = ctx.R13;
            
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp - 16, 4);
            Memory.Write32(tmp - 16, ctx.R4);
            Memory.Write32(tmp - 12, ctx.R5);
            Memory.Write32(tmp - 8, ctx.R6);
            Memory.Write32(tmp - 4, ctx.R14);
            ctx.R13 = tmp - 16;
            // Masks R0 to its low byte by shifting left and then right by 24. For example, 0x1234
            // becomes 0x34. C is set from bit 23 of the left-shifted value, which is the last bit
            // shifted out.
            ctx.R0 = ctx.R0 << 24;
            var tmp17 = ctx.R0 >> 24;
            ctx.N = ((int) (tmp17) < 0);
            ctx.Z = (tmp17 == 0);
            ctx.C = (ctx.R0 & (1U << (24 - 1))) > 0;
            ctx.R0 = tmp17;
            // R4 starts at the table base read from the word at 33797212, the same base
            // GetNumMonsAbleToLearnItemMove indexes.
            ctx.R1 = 33797212;
            ctx.R4 = Loads.Word(ctx.R1, 4163237925U);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134329219U; Funcs.GetItemMoveID(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134329218U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Keeps only the low 16 bits of the move; R6 holds the move for the whole scan.
            ctx.R0 = ctx.R0 << 16;
            ctx.R6 = ctx.R0 >> 16;
            ctx.R5 = 0;
            uint tmp18;
            uint tmp19;
            uint tmp20;
            uint tmp21;
            uint tmp22;
            uint tmp23;
            uint tmp24;
            uint tmp25;
            uint tmp26;
            while (true)
            {
                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1));
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // Bit 1 of the entry's first halfword gates the check. Entries with that bit clear
                // are skipped without calling CanMonLearnMove.
                ctx.R0 = Loads.Halfword(ctx.R4, 553722113);
                ctx.R0 = ctx.R0 >> 1;
                ctx.R1 = 1;
                ctx.R0 = ctx.R0 & ctx.R1;
                tmp18 = ctx.R0;
                ctx.Z = (tmp18 == 0);
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += (1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1));
                    ctx.R0 = 8;
                    // R1 is the entry's signed halfword at offset 8, and R0 is the move. Adding
                    // zero only copies R6 and sets the flags.
                    ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 4034064498U);
                    tmp19 = ctx.R6;
                    tmp20 = 0;
                    tmp21 = tmp19 + tmp20;
                    ctx.N = ((int) (tmp21) < 0);
                    ctx.Z = (tmp21 == 0);
                    ctx.C = (tmp21 < tmp19);
                    ctx.V = ((int) ((tmp19 ^ tmp21) & (tmp20 ^ tmp21)) < 0);
                    ctx.R0 = tmp21;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134329247U; Funcs.CanMonLearnMove(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134329246U)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // As in GetNumMonsAbleToLearnItemMove, only the low byte of the
                    // CanMonLearnMove result decides.
                    ctx.R0 = ctx.R0 << 24;
                    tmp22 = ctx.R0;
                    tmp23 = 0;
                    tmp24 = tmp22 - tmp23;
                    ctx.Z = (tmp24 == 0);
                    ctx.C = (tmp22 >= tmp23);
                    ctx.V = ((int) ((tmp22 ^ tmp23) & (tmp22 ^ tmp24)) < 0);
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // The first entry that can learn the move stops the scan and returns 0.
                        tmp25 = 0;
                        ctx.N = ((int) (tmp25) < 0);
                        ctx.Z = (tmp25 == 0);
                        ctx.R0 = tmp25;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // Moves 88 bytes to the next entry. The limit is 206 << 1 = 412, and the loop
                // exits only when the index exceeds it, so entries 0 through 412 (413 in all) are
                // checked before 1 is returned.
                ctx.R5 = ctx.R5 + 1;
                ctx.R4 = ctx.R4 + 88;
                ctx.R0 = 206;
                ctx.R0 = ctx.R0 << 1;
                tmp22 = ctx.R5;
                tmp26 = ctx.R0;
                tmp24 = tmp22 - tmp26;
                ctx.N = ((int) (tmp24) < 0);
                ctx.Z = (tmp24 == 0);
                ctx.C = (tmp22 >= tmp26);
                ctx.V = ((int) ((tmp22 ^ tmp26) & (tmp22 ^ tmp24)) < 0);
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    tmp25 = 1;
                    ctx.N = ((int) (tmp25) < 0);
                    ctx.Z = (tmp25 == 0);
                    ctx.R0 = tmp25;
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += (2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1));
            var tmp27 = ctx.R13;
            tmp22 = tmp27;
            // Restores R4-R6 without touching R0, which already holds 0 or 1.
            ctx.R4 = Memory.Read32(tmp22, 1191724808U);
            ctx.R5 = Memory.Read32(tmp22 + 4, 1191724808U);
            ctx.R6 = Memory.Read32(tmp22 + 8, 1191724808U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp22, 3);
            ctx.R13 = tmp27 + 12;
            var tmp28 = ctx.R13;
            tmp22 = tmp28;
            
            // Pops the return address and resumes the caller, raises a JumpError, or makes an
            // indirect jump, by the same rule as GetNumMonsAbleToLearnItemMove.
            ctx.R1 = Memory.Read32(tmp22, 3039868208U);
            ctx.R13 = tmp28 + 4;
            tmp22 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(tmp22, (tmp22 & 1) != 0);
            if ((tmp22 & ~1U) != thumb_pc)
            {
                if ((tmp22 & ~1U) >= 134329206U && (tmp22 & ~1U) < 134329280U)
                {
                    throw Recomp.JumpError(nameof(sub_801B374), 134329278U, tmp22);
                }
                else
                {
                    Recomp.IndirectJump(ctx, tmp22);
                }
            }
        }
        /// <summary>
        /// Takes a pointer in R0 and resets sprites. It then allocates a 148-byte object, publishes
        /// the object's pointer at 33796656 and initialises parts of it, shows windows, and calls
        /// sub_801B46C with 0. It returns 1 in R0.
        /// </summary>
        public static void InitItemDescriptionWindow(RecompContext ctx)
        {
            var thumb_pc = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);

            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            var tmp = ctx.R13;
            
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp - 12, 3);
            Memory.Write32(tmp - 12, ctx.R4);
            Memory.Write32(tmp - 8, ctx.R5);
            Memory.Write32(tmp - 4, ctx.R14);
            ctx.R13 = tmp - 12;
            // Adding zero copies the argument pointer into R5 so that it survives ResetSprites and
            // MemoryAlloc.
            var tmp29 = ctx.R0;
            var tmp30 = 0U;
            var tmp31 = tmp29 + tmp30;
            ctx.C = (tmp31 < tmp29);
            ctx.V = ((int) ((tmp29 ^ tmp31) & (tmp30 ^ tmp31)) < 0);
            ctx.R5 = tmp31;
            var tmp32 = 1U;
            ctx.N = ((int) (tmp32) < 0);
            ctx.Z = (tmp32 == 0);
            // ResetSprites is called with 1 in R0.
            ctx.R0 = tmp32;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134329291U; Funcs.ResetSprites(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134329290U)) return;
            Scheduler.Cycles += (1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1));
            // R4 keeps the address where the new object's pointer is stored. MemoryAlloc gets a
            // size of 148 in R0 and 8 in R1.
            ctx.R4 = 33796656;
            ctx.R0 = 148;
            var tmp33 = 8U;
            ctx.N = ((int) (tmp33) < 0);
            ctx.Z = (tmp33 == 0);
            ctx.R1 = tmp33;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134329301U; Funcs.MemoryAlloc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134329300U)) return;
            Scheduler.Cycles += (1 + CPUTiming.ROMFetch(2, 1, 1, 2, 0));
            // The pointer is stored before anything else uses it, because later steps and
            // sub_801B410 reach the object only through 33796656. The first word of the argument
            // is then copied to offset 4.
            Memory.Write32(ctx.R4, ctx.R0);
            ctx.R1 = Loads.Word(ctx.R5, 814231688);
            Memory.Write32(ctx.R0 + 4, ctx.R1);
            // ResetTouchScreenMenuInput receives object + 136, the last 12 bytes of the 148.
            var tmp34 = ctx.R0;
            var tmp35 = 136U;
            var tmp36 = tmp34 + tmp35;
            ctx.N = ((int) (tmp36) < 0);
            ctx.Z = (tmp36 == 0);
            ctx.C = (tmp36 < tmp34);
            ctx.V = ((int) ((tmp34 ^ tmp36) & (tmp35 ^ tmp36)) < 0);
            ctx.R0 = tmp36;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134329313U; Funcs.ResetTouchScreenMenuInput(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134329312U)) return;
            Scheduler.Cycles += (1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1));
            // The object pointer is reloaded from 33796656 because the call overwrote R0. Offset
            // 36 is then zeroed.
            ctx.R0 = Loads.Word(ctx.R4, 1648452161);
            ctx.R1 = 0;
            Memory.Write32(ctx.R0 + 36, ctx.R1);
            var tmp37 = ctx.R0;
            var tmp38 = 40U;
            var tmp39 = tmp37 + tmp38;
            ctx.N = ((int) (tmp39) < 0);
            ctx.Z = (tmp39 == 0);
            ctx.C = (tmp39 < tmp37);
            ctx.V = ((int) ((tmp37 ^ tmp39) & (tmp38 ^ tmp39)) < 0);
            ctx.R0 = tmp39;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // sub_80140B4 receives object + 40.
            ctx.R14 = 134329325U; Funcs.sub_80140B4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134329324U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // No argument registers are set for ResetUnusedInputStruct, so R0 still holds whatever
            // sub_80140B4 returned.
            ctx.R14 = 134329329U; Funcs.ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134329328U)) return;
            Scheduler.Cycles += (1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1));
            // ShowWindows is called with object + 40, 1 and 1 in R0, R1 and R2.
            ctx.R0 = Loads.Word(ctx.R4, 553722113);
            var tmp40 = ctx.R0;
            var tmp41 = 40U;
            var tmp42 = tmp40 + tmp41;
            ctx.C = (tmp42 < tmp40);
            ctx.V = ((int) ((tmp40 ^ tmp42) & (tmp41 ^ tmp42)) < 0);
            ctx.R0 = tmp42;
            ctx.R1 = 1;
            var tmp43 = 1U;
            ctx.N = ((int) (tmp43) < 0);
            ctx.Z = (tmp43 == 0);
            ctx.R2 = tmp43;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134329341U; Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134329340U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // sub_801B46C is called with 0.
            var tmp44 = 0U;
            ctx.N = ((int) (tmp44) < 0);
            ctx.Z = (tmp44 == 0);
            ctx.R0 = tmp44;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134329347U; Funcs.sub_801B46C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134329346U)) return;
            Scheduler.Cycles += (2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1));
            // The return value 1 is placed in R0 before the pops, which restore only R4, R5 and
            // the return address.
            var tmp45 = 1U;
            ctx.N = ((int) (tmp45) < 0);
            ctx.Z = (tmp45 == 0);
            ctx.R0 = tmp45;
            var tmp46 = ctx.R13;
            var tmp47 = tmp46;
            // Restores R4 and R5 from the three-word block pushed on entry.
            ctx.R4 = Memory.Read32(tmp47, 1191724808U);
            ctx.R5 = Memory.Read32(tmp47 + 4, 1191724808U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp47, 2);
            ctx.R13 = tmp46 + 8;
            var tmp48 = ctx.R13;
            tmp47 = tmp48;
            
            // Pops the return address, and then returns, raises a JumpError or makes an indirect
            // jump, by the same rule as the other routines here.
            ctx.R1 = Memory.Read32(tmp47, 0);
            ctx.R13 = tmp48 + 4;
            tmp47 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(tmp47, (tmp47 & 1) != 0);
            if ((tmp47 & ~1U) != thumb_pc)
            {
                if ((tmp47 & ~1U) >= 134329282U && (tmp47 & ~1U) < 134329360U)
                {
                    throw Recomp.JumpError(nameof(InitItemDescriptionWindow), 134329352U, tmp47);
                }
                else
                {
                    Recomp.IndirectJump(ctx, tmp47);
                }
            }
        }
        /// <summary>
        /// Reads the first word of the object whose pointer is stored at 33796656 and dispatches on
        /// its value. It returns 0 in R0 after calling sub_801B51C or sub_801B590, and otherwise
        /// returns 2 or 3 without calling either.
        /// </summary>
        public static void sub_801B410(RecompContext ctx)
        {
            var thumb_pc = ctx.R14 & ~1U;
            Scheduler.Cycles += (3 + CPUTiming.ROMFetch(2, 2, 1, 3, 0));

            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            var tmp = ctx.R13;
            
            // Only the link register is pushed, since this routine keeps no callee-saved
            // registers.
            Memory.Write32(tmp - 4, ctx.R14);
            ctx.R13 = tmp - 4;
            // Two loads: first the object pointer from 33796656, then the object's first word.
            ctx.R0 = 33796656;
            ctx.R0 = Loads.Word(ctx.R0, 671164417);
            ctx.R0 = Loads.Word(ctx.R0, 3490697231U);
            var tmp49 = ctx.R0;
            var tmp50 = 1U;
            var tmp51 = tmp49 - tmp50;
            ctx.N = ((int) (tmp51) < 0);
            ctx.Z = (tmp51 == 0);
            ctx.C = (tmp49 >= tmp50);
            ctx.V = ((int) ((tmp49 ^ tmp50) & (tmp49 ^ tmp51)) < 0);
            uint tmp52;
            uint tmp53;
            uint tmp54;
            uint tmp55;
            uint tmp56;
            uint tmp57;
            uint tmp58;
            uint tmp59;
            uint tmp60;
            uint tmp61;
            uint tmp62;
            uint tmp63;
            // 0 and 1 select the handler to call, 2 and 3 are returned as they are
            uint path = 1;
            // A value equal to 1 keeps the default path 1.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                tmp52 = ctx.R0;
                tmp53 = 1;
                tmp54 = tmp52 - tmp53;
                ctx.N = ((int) (tmp54) < 0);
                ctx.Z = (tmp54 == 0);
                ctx.V = ((int) ((tmp52 ^ tmp53) & (tmp52 ^ tmp54)) < 0);
                // For signed values greater than 1: 2 and 3 keep their own paths, and anything
                // above 3 falls to path 2. For example, a value of 7 gives path 2.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    tmp58 = ctx.R0;
                    tmp59 = 2;
                    tmp60 = tmp58 - tmp59;
                    ctx.Z = (tmp60 == 0);
                    ctx.C = (tmp58 >= tmp59);
                    ctx.V = ((int) ((tmp58 ^ tmp59) & (tmp58 ^ tmp60)) < 0);
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        path = 2;
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        tmp61 = ctx.R0;
                        tmp62 = 3;
                        tmp63 = tmp61 - tmp62;
                        ctx.Z = (tmp63 == 0);
                        ctx.C = (tmp61 >= tmp62);
                        ctx.V = ((int) ((tmp61 ^ tmp62) & (tmp61 ^ tmp63)) < 0);
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            path = 3;
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            path = 2;
                        }
                    }
                } else {
                    // For values below 1: 0 gives path 0, and negative values fall to path 2. For
                    // example, 0xFFFFFFFF, which is -1 as a signed value, gives path 2.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    tmp55 = ctx.R0;
                    tmp56 = 0;
                    tmp57 = tmp55 - tmp56;
                    ctx.N = ((int) (tmp57) < 0);
                    ctx.Z = (tmp57 == 0);
                    ctx.C = (tmp55 >= tmp56);
                    ctx.V = ((int) ((tmp55 ^ tmp56) & (tmp55 ^ tmp57)) < 0);
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        path = 0;
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        path = 2;
                    }
                }
            }

            // Paths 0 and 1 each run one handler. If an unwind cannot resume after the handler,
            // this method returns at once.
            if (path == 0)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134329403U; Funcs.sub_801B51C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134329402U)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else if (path == 1)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134329409U; Funcs.sub_801B590(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134329408U)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            // The path number itself becomes R0. A value of 7 therefore returns 2, the same as a
            // value of 2.
            if (path == 2 || path == 3)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                var tmp64 = path;
                ctx.N = ((int) (tmp64) < 0);
                ctx.Z = (tmp64 == 0);
                ctx.R0 = tmp64;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // After either handler, R0 is overwritten with 0, so the handler's own result is
                // not passed back to the caller.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                var tmp66 = 0U;
                ctx.N = ((int) (tmp66) < 0);
                ctx.Z = (tmp66 == 0);
                ctx.R0 = tmp66;
            }
            Scheduler.Cycles += (1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1));
            var tmp67 = ctx.R13;
            var tmp68 = tmp67;
            // Pops the return address and then returns, raises a JumpError or makes an indirect
            // jump, following the rule used by the routines above.
            ctx.R1 = Memory.Read32(tmp68, 3037771024U);
            ctx.R13 = tmp67 + 4;
            var tmp69 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(tmp69, (tmp69 & 1) != 0);
            if ((tmp69 & ~1U) != thumb_pc)
            {
                if ((tmp69 & ~1U) >= 134329362U && (tmp69 & ~1U) < 134329424U)
                {
                    throw Recomp.JumpError(nameof(sub_801B410), 134329422U, tmp69);
                }
                else
                {
                    Recomp.IndirectJump(ctx, tmp69);
                }
            }
        }
    }
}
