/*
 * Two routines drive a menu whose state lives in a heap block; the block's address is kept in the
 * word at 0x203B21C, with guest registers, N/Z/C/V flags and the stack held in RecompContext.
 * sub_801A20C asks CountKecleonWareItems for a count and returns 0 in R0 if it is zero. Otherwise
 * it allocates the block, records its address in that word, fills a 24-byte window record, opens
 * the windows and builds the menu, then returns 1. sub_801A2A8 reads the same word on each of its
 * paths, so it relies on a prior successful setup. It turns one key press into a result code from
 * 0 to 4. Both methods add fetch costs to Scheduler.Cycles. Both pop a return address from the
 * stack and compare it with the R14 they were entered with.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes an index in R0, which is kept in R6 for the whole call. Returns 0 in R0 when
        /// CountKecleonWareItems reports no items, and 1 after a full setup. R4 to R6 are restored
        /// from the stack on both paths.
        /// </summary>
        public static void sub_801A20C(RecompContext ctx)
        {
            // This is the entry link address with the Thumb bit cleared. The exit code compares
            // the popped address against it to choose between a plain return and
            // Recomp.IndirectJump.
            uint ret = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            // Pending scheduler events are handled once, on entry, before any guest state changes.
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint _t0 = ctx.R13;
            // This pushes R4, R5, R6 and R14 as one 16-byte block, R4 at the lowest address. The
            // pop at the end reads them back in the same order, so the two must stay in step.
            uint _t1 = _t0 - 16;
            Memory.Write32(_t1, ctx.R4);
            Memory.Write32(_t1 + 4, ctx.R5);
            Memory.Write32(_t1 + 8, ctx.R6);
            Memory.Write32(_t1 + 12, ctx.R14);
            // The four stores are sequential, so the saving from CPUTiming.SequentialSaving is
            // taken off the cycle count added above.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_t1, 4);
            ctx.R13 = _t0 - 16;
            uint _r0 = ctx.R0;
            uint _imm = 0;
            // Adding zero with flags copies R0 into R6. Nothing reads these flags before the next
            // compare sets them again.
            uint _result = _r0 + _imm;
            ctx.N = (int)_result < 0;
            ctx.Z = _result == 0;
            ctx.C = _result < _r0;
            ctx.V = (int)(((_r0 ^ _result) & (_imm ^ _result)) & 0x80000000) != 0;
            ctx.R6 = _result;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return address is stored with bit 0 set. TryResumeAt gets the same address with
            // bit 0 clear.
            ctx.R14 = 0x801A215;
            Funcs.CountKecleonWareItems(ctx);
            // If the runtime is unwinding and will not resume here, the method returns at once. It
            // skips the pop, so R13 stays 16 below its entry value.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A214)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint _r0_24 = ctx.R0;
            uint _imm2 = 0;
            // Comparing R0 with zero sets C, because there is no borrow, and clears V. Only Z
            // decides the branch.
            uint _result2 = _r0_24 - _imm2;
            ctx.Z = _result2 == 0;
            ctx.C = _r0_24 >= _imm2;
            ctx.V = (int)(((_r0_24 ^ _imm2) & (_r0_24 ^ _result2)) & 0x80000000) != 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // No items: R0 becomes 0 and the shared word is left unchanged.
                uint _imm9 = 0;
                ctx.N = (int)_imm9 < 0;
                ctx.Z = _imm9 == 0;
                ctx.R0 = _imm9;
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                // R5 holds the slot address for the rest of setup. Later steps reload the block
                // through R5 after other calls, so they rely on those calls leaving R5 unchanged.
                ctx.R5 = 0x203B21C;
                // MemoryAlloc gets a 160-byte request in R0 and 8 in R1. The block address comes
                // back in R0.
                ctx.R0 = 0xA0;
                uint _immAlloc = 8;
                ctx.N = (int)_immAlloc < 0;
                ctx.Z = _immAlloc == 0;
                ctx.R1 = _immAlloc;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801A223;
                Funcs.MemoryAlloc(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A222)) return;

                Scheduler.Cycles += CPUTiming.ROMFetch(6, 2, 2, 1, 0);
                // The block address goes into the shared word, and the index goes into block
                // offset 52.
                Memory.Write32(ctx.R5, ctx.R0);
                Memory.Write32(ctx.R0 + 52, ctx.R6);
                // R1 = block + 60 + 24·index, from a shift, an add and another shift. For index 2:
                // 2<<1=4, 4+2=6, 6<<3=48, 48+60=108, so R1 = block+108. A 24-byte record at that
                // offset ends inside the 160 bytes only for index 0 to 3, since index 3 ends at
                // byte 156.
                ctx.R1 = ctx.R6 << 1;
                ctx.R1 = ctx.R1 + ctx.R6;
                ctx.R1 = ctx.R1 << 3;
                ctx.R1 = ctx.R1 + 60;
                ctx.R1 = ctx.R0 + ctx.R1;
                // Offset 56 holds the address of this index's record, and later steps read it back
                // from there.
                Memory.Write32(ctx.R0 + 56, ctx.R1);
                uint _r0_66 = ctx.R0;
                uint _imm3 = 0x3C;
                uint _result3 = _r0_66 + _imm3;
                ctx.N = (int)_result3 < 0;
                ctx.Z = _result3 == 0;
                ctx.C = _result3 < _r0_66;
                ctx.V = (int)(((_r0_66 ^ _result3) & (_imm3 ^ _result3)) & 0x80000000) != 0;
                // R0 = block+60 is the only argument set up for RestoreSavedWindows.
                ctx.R0 = _result3;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801A239;
                Funcs.RestoreSavedWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A238)) return;

                Scheduler.Cycles += 7 + CPUTiming.ROMFetch(5, 2, 4, 7, 2);
                // The block is reloaded from the shared word, and the record address
                // block+60+24·[block+52] is worked out again, giving the same value stored at
                // offset 56.
                ctx.R1 = Loads.Word(ctx.R5, 0x500050u);
                ctx.R2 = Loads.Word(ctx.R1 + 52, 0x18801880u);
                ctx.R0 = ctx.R2 << 1;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = ctx.R0 << 3;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R1 = ctx.R1 + 60;
                // 24 bytes are copied from 0x80DB914 into the record in two groups of three words.
                // After each group the source (R0) and the destination (R1) move on by 12, as with
                // write-back.
                ctx.R0 = 0x80DB914;
                uint _r0_114 = ctx.R0;
                uint _ptr = _r0_114;
                ctx.R2 = Memory.Read32(_ptr, 0xC81CC81Cu);
                ctx.R3 = Memory.Read32(_ptr + 4, 0xC81CC81Cu);
                ctx.R4 = Memory.Read32(_ptr + 8, 0xC81CC81Cu);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_ptr, 3);
                ctx.R0 = _r0_114 + 12;
                uint _r1 = ctx.R1;
                uint _ptr2 = _r1;
                Memory.Write32(_ptr2, ctx.R2);
                Memory.Write32(_ptr2 + 4, ctx.R3);
                Memory.Write32(_ptr2 + 8, ctx.R4);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_ptr2, 3);
                ctx.R1 = _r1 + 12;
                uint _r0_138 = ctx.R0;
                uint _ptr3 = _r0_138;
                ctx.R2 = Memory.Read32(_ptr3, 0x68286828u);
                ctx.R3 = Memory.Read32(_ptr3 + 4, 0x68286828u);
                ctx.R4 = Memory.Read32(_ptr3 + 8, 0x68286828u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_ptr3, 3);
                ctx.R0 = _r0_138 + 12;
                uint _r1_2 = ctx.R1;
                uint _ptr4 = _r1_2;
                Memory.Write32(_ptr4, ctx.R2);
                Memory.Write32(_ptr4 + 4, ctx.R3);
                Memory.Write32(_ptr4 + 8, ctx.R4);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_ptr4, 3);
                ctx.R1 = _r1_2 + 12;
                // Block offset 56 is read back to reach the record. The address block+0x9C
                // (block+156) is written into the record at offset 20.
                ctx.R0 = Loads.Word(ctx.R5, 0x309C309Cu);
                ctx.R1 = Loads.Word(ctx.R0 + 56, 0x61486148u);
                uint _r0_162 = ctx.R0;
                uint _imm4 = 0x9C;
                uint _result4 = _r0_162 + _imm4;
                ctx.N = (int)_result4 < 0;
                ctx.Z = _result4 == 0;
                ctx.C = _result4 < _r0_162;
                ctx.V = (int)(((_r0_162 ^ _result4) & (_imm4 ^ _result4)) & 0x80000000) != 0;
                ctx.R0 = _result4;
                Memory.Write32(ctx.R1 + 20, ctx.R0);

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801A25D;
                // At this call R0 still holds block+156 and R1 holds the record address.
                Funcs.ResetUnusedInputStruct(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A25C)) return;

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                // This sets up ShowWindows with R0 = block+60, R1 = 1 and R2 = 1. The flags come
                // from the move of 1 into R2, not from the add.
                ctx.R0 = Loads.Word(ctx.R5, 0x21012101u);
                uint _r0_190 = ctx.R0;
                uint _imm5 = 0x3C;
                uint _result5 = _r0_190 + _imm5;
                ctx.C = _result5 < _r0_190;
                ctx.V = (int)(((_r0_190 ^ _result5) & (_imm5 ^ _result5)) & 0x80000000) != 0;
                ctx.R0 = _result5;
                ctx.R1 = 1;
                uint _imm6 = 1;
                ctx.N = (int)_imm6 < 0;
                ctx.Z = _imm6 == 0;
                ctx.R2 = _imm6;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801A269;
                Funcs.ShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A268)) return;

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // R4 keeps the block address across the count call so it can become the first menu
                // argument.
                ctx.R4 = Loads.Word(ctx.R5, 0xFBEDFBEDu);

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801A26F;
                Funcs.CountKecleonWareItems(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A26E)) return;

                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // CreateMenuOnWindow gets R0 = block, R1 = the fresh item count, R2 = 10 and R3 =
                // the index saved in R6.
                ctx.R1 = ctx.R0;
                ctx.R0 = ctx.R4;
                ctx.R2 = 10;
                uint _r3 = ctx.R6;
                uint _imm7 = 0;
                uint _result7 = _r3 + _imm7;
                ctx.N = (int)_result7 < 0;
                ctx.Z = _result7 == 0;
                ctx.C = _result7 < _r3;
                ctx.V = (int)(((_r3 ^ _result7) & (_imm7 ^ _result7)) & 0x80000000) != 0;
                ctx.R3 = _result7;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801A27B;
                Funcs.CreateMenuOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A27A)) return;

                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 3, 1);
                // The halfword at 0x203B220 is copied into block offset 24. R0 still holds the
                // block address when MenuUpdatePagesData is called.
                ctx.R0 = Loads.Word(ctx.R5, 0x88098809u);
                ctx.R1 = 0x203B220;
                ctx.R1 = Loads.Halfword(ctx.R1, 0xF7F9F7F9u);
                Memory.Write16(ctx.R0 + 24, (ushort)ctx.R1);

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801A287;
                Funcs.MenuUpdatePagesData(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A286)) return;

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801A28B;
                // sub_801A430 and sub_801A4A4 run with whatever registers the previous call left.
                // sub_801A2A8 uses the same pair after a cursor update.
                Funcs.sub_801A430(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A28A)) return;

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801A28F;
                Funcs.sub_801A4A4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A28E)) return;

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint _imm8 = 1;
                ctx.N = (int)_imm8 < 0;
                ctx.Z = _imm8 == 0;
                // Setup finished: R0 = 1 is the success result.
                ctx.R0 = _imm8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // This pops R4 to R6 first, then the return address into R1. Together, the +12 and +4
            // bring R13 back to its entry value.
            uint _r13 = ctx.R13;
            uint _ptr5 = _r13;
            ctx.R4 = Memory.Read32(_ptr5, 0x47084708u);
            ctx.R5 = Memory.Read32(_ptr5 + 4, 0x47084708u);
            ctx.R6 = Memory.Read32(_ptr5 + 8, 0x47084708u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_ptr5, 3);
            ctx.R13 = _r13 + 12;
            uint _r13_2 = ctx.R13;
            uint _ptr6 = _r13_2;
            ctx.R1 = Memory.Read32(_ptr6, 0xB500B500u);
            ctx.R13 = _r13_2 + 4;
            uint _r1_3 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(_r1_3, (_r1_3 & 1) != 0);
            // A popped address equal to the entry link address means an ordinary return. Any other
            // value is treated as a jump.
            if ((_r1_3 & ~1u) != ret)
            {
                // The unsigned subtraction wraps for addresses below 0x801A20E. So only a target
                // from 0x801A20E up to 0x801A2A7, inside this routine, throws JumpError; every
                // other target goes to IndirectJump.
                if (((_r1_3 & ~1u) - 0x801A20Eu) < 0x9A) throw Recomp.JumpError("sub_801A20C", 0x801A2A6, _r1_3);
                Recomp.IndirectJump(ctx, _r1_3);
            }
        }

        /// <summary>
        /// Uses the low byte of R0 as a mode flag. When it is zero, it calls sub_8013660 on the
        /// menu block and returns 0. Otherwise it reads one key and returns 2 or 4 for those keys,
        /// 3 after the key-1 price check, or 1 or 0 from the cursor path.
        /// </summary>
        public static void sub_801A2A8(RecompContext ctx)
        {
            uint ret = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint _t0 = ctx.R13;
            // This pushes only the link register, then lowers R13 by another 4 to reserve one
            // word. That word at R13 is later used as a scratch value passed by address.
            Memory.Write32(_t0 - 4, ctx.R14);
            ctx.R13 = _t0 - 4;
            ctx.R13 = ctx.R13 - 4;
            // Shifting left by 24 keeps only the low byte for the zero test. For example, R0 =
            // 0x100 becomes 0 and takes the sub_8013660 path.
            ctx.R0 = ctx.R0 << 24;
            uint _r0 = ctx.R0;
            uint _imm = 0;
            uint _result = _r0 - _imm;
            ctx.N = (int)_result < 0;
            ctx.Z = _result == 0;
            ctx.C = _r0 >= _imm;
            ctx.V = (int)(((_r0 ^ _imm) & (_r0 ^ _result)) & 0x80000000) != 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                ctx.R0 = 0x203B21C;
                ctx.R0 = Loads.Word(ctx.R0, 0xFBEAFBEAu);

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801A2CD;
                // GetKeyPress gets the menu block from the shared word in R0, and its result in R0
                // chooses the branch.
                Funcs.GetKeyPress(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A2CC)) return;

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint _r0_2 = ctx.R0;
                uint _imm3 = 2;
                uint _result2 = _r0_2 - _imm3;
                ctx.Z = _result2 == 0;
                ctx.C = _r0_2 >= _imm3;
                ctx.V = (int)(((_r0_2 ^ _imm3) & (_r0_2 ^ _result2)) & 0x80000000) != 0;
                bool moveCursor = false;
                // Key code 2 plays sound effect 1 and returns 2.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint _imm6 = 1;
                    ctx.N = (int)_imm6 < 0;
                    ctx.Z = _imm6 == 0;
                    ctx.R0 = _imm6;

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x801A2ED;
                    Funcs.PlayMenuSoundEffect(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A2EC)) return;

                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint _imm6b = 2;
                    ctx.N = (int)_imm6b < 0;
                    ctx.Z = _imm6b == 0;
                    ctx.R0 = _imm6b;

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint _r0_3 = ctx.R0;
                    uint _imm4 = 2;
                    uint _result3 = _r0_3 - _imm4;
                    ctx.Z = _result3 == 0;
                    ctx.N = (int)_result3 < 0;
                    ctx.V = (int)(((_r0_3 ^ _imm4) & (_r0_3 ^ _result3)) & 0x80000000) != 0;
                    // Not zero with N equal to V is a signed greater-than test, so this branch
                    // handles codes above 2.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint _r0_5 = ctx.R0;
                        uint _immCancel = 4;
                        uint _resultCancel = _r0_5 - _immCancel;
                        ctx.Z = _resultCancel == 0;
                        ctx.C = _r0_5 >= _immCancel;
                        ctx.V = (int)(((_r0_5 ^ _immCancel) & (_r0_5 ^ _resultCancel)) & 0x80000000) != 0;
                        // Code 4 plays sound effect 4 and returns 4. Codes 3 and 5 or higher fall
                        // through to the cursor update.
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            uint _imm10 = 4;
                            ctx.N = (int)_imm10 < 0;
                            ctx.Z = _imm10 == 0;
                            ctx.R0 = _imm10;

                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x801A351;
                            Funcs.PlayMenuSoundEffect(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A350)) return;

                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            uint _imm11 = 4;
                            ctx.N = (int)_imm11 < 0;
                            ctx.Z = _imm11 == 0;
                            ctx.R0 = _imm11;

                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            moveCursor = true;
                        }
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint _r0_4 = ctx.R0;
                        uint _imm5 = 1;
                        uint _result4 = _r0_4 - _imm5;
                        ctx.N = (int)_result4 < 0;
                        ctx.Z = _result4 == 0;
                        ctx.C = _r0_4 >= _imm5;
                        ctx.V = (int)(((_r0_4 ^ _imm5) & (_r0_4 ^ _result4)) & 0x80000000) != 0;
                        // This branch gets codes of 1 or less in signed order. Only code 1 runs
                        // the purchase check, and 0 or negative codes go to the cursor update.
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x801A2F5;
                            Funcs.sub_801A37C(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A2F4)) return;

                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            // The result of sub_801A37C is cut to its low byte by shifting left
                            // then right by 24. C takes bit 23 of the shifted value, which is the
                            // last bit shifted out.
                            ctx.R0 = ctx.R0 << 24;
                            uint _r0_8 = ctx.R0 >> 24;
                            ctx.N = (int)_r0_8 < 0;
                            ctx.Z = _r0_8 == 0;
                            ctx.C = (ctx.R0 & 0x800000) != 0;
                            ctx.R0 = _r0_8;

                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x801A2FD;
                            Funcs.GetKecleonWareItem(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A2FC)) return;

                            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(6, 4, 5, 2, 3);
                            // The two bytes at the item address are merged into the local word
                            // without touching its other bits. If the stack word was 0x11223344
                            // and the bytes are 0x05 and 0x07, the first step gives 0x11053344 and
                            // the second gives 0x11050744.
                            ctx.R2 = Memory.Read8(ctx.R0, 0x4B0C4B0Cu);
                            ctx.R2 = ctx.R2 << 16;
                            ctx.R3 = 0xFF00FFFF;
                            ctx.R1 = Loads.Word(ctx.R13, 0x43114311u);
                            ctx.R1 = ctx.R1 & ctx.R3;
                            ctx.R1 = ctx.R1 | ctx.R2;
                            Memory.Write32(ctx.R13, ctx.R1);
                            ctx.R0 = Memory.Read8(ctx.R0 + 1, 0x4A0A4A0Au);
                            uint _r0_7 = ctx.R0 << 8;
                            ctx.C = (ctx.R0 & 0x1000000) != 0;
                            ctx.R0 = _r0_7;
                            ctx.R2 = 0xFFFF00FF;
                            ctx.R1 = ctx.R1 & ctx.R2;
                            uint _dst5 = ctx.R1 | ctx.R0;
                            ctx.N = (int)_dst5 < 0;
                            ctx.Z = _dst5 == 0;
                            ctx.R1 = _dst5;
                            Memory.Write32(ctx.R13, ctx.R1);
                            // GetActualBuyPrice gets the address of that local word, not its
                            // value.
                            ctx.R0 = ctx.R13;

                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x801A31D;
                            Funcs.GetActualBuyPrice(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A31C)) return;

                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                            // The limit is the word at offset 0x98<<2 = 0x260 (608) from the
                            // address stored at 0x203B460.
                            ctx.R1 = 0x203B460;
                            ctx.R1 = Loads.Word(ctx.R1, 0x920092u);
                            ctx.R2 = 0x98;
                            ctx.R2 = ctx.R2 << 2;
                            ctx.R1 = ctx.R1 + ctx.R2;
                            ctx.R1 = Loads.Word(ctx.R1, 0xDD09DD09u);
                            uint _r0_9 = ctx.R0;
                            uint _r1_8 = ctx.R1;
                            uint _r1_11 = _r0_9 - _r1_8;
                            ctx.C = _r1_8 <= _r0_9;
                            ctx.Z = _r0_9 == _r1_8;
                            ctx.N = (int)_r1_11 < 0;
                            ctx.V = (int)(((_r0_9 ^ _r1_8) & (_r0_9 ^ _r1_11)) & 0x80000000) != 0;
                            // Z set or N different from V is signed less-or-equal. A price not
                            // above the limit plays sound effect 0, and a higher price plays sound
                            // effect 2.
                            if (ctx.Z || ctx.N != ctx.V)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                uint _imm8 = 0;
                                ctx.N = (int)_imm8 < 0;
                                ctx.Z = _imm8 == 0;
                                ctx.R0 = _imm8;

                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x801A347;
                                Funcs.PlayMenuSoundEffect(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A346)) return;
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                uint _imm7 = 2;
                                ctx.N = (int)_imm7 < 0;
                                ctx.Z = _imm7 == 0;
                                ctx.R0 = _imm7;

                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x801A333;
                                Funcs.PlayMenuSoundEffect(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A332)) return;

                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }

                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // Both price outcomes end here with R0 = 3; only the sound played
                            // differs.
                            uint _imm9 = 3;
                            ctx.N = (int)_imm9 < 0;
                            ctx.Z = _imm9 == 0;
                            ctx.R0 = _imm9;

                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            moveCursor = true;
                        }
                    }
                }

                // Reached for codes 0, 3, any code above 4 and negative codes. MenuCursorUpdate
                // gets the block in R0 and 1 in R1.
                if (moveCursor)
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                    ctx.R0 = 0x203B21C;
                    ctx.R0 = Loads.Word(ctx.R0, 0xF7F9F7F9u);
                    uint _imm12 = 1;
                    ctx.N = (int)_imm12 < 0;
                    ctx.Z = _imm12 == 0;
                    ctx.R1 = _imm12;

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x801A35F;
                    Funcs.MenuCursorUpdate(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A35E)) return;

                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of the cursor result is tested. A nonzero byte runs the
                    // same sub_801A430 and sub_801A4A4 pair as setup and returns 1; zero returns
                    // 0.
                    ctx.R0 = ctx.R0 << 24;
                    uint _r0_16 = ctx.R0;
                    uint _imm13 = 0;
                    uint _result5 = _r0_16 - _imm13;
                    ctx.N = (int)_result5 < 0;
                    ctx.Z = _result5 == 0;
                    ctx.C = _r0_16 >= _imm13;
                    ctx.V = (int)(((_r0_16 ^ _imm13) & (_r0_16 ^ _result5)) & 0x80000000) != 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x801A371;
                        Funcs.sub_801A430(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A370)) return;

                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x801A375;
                        Funcs.sub_801A4A4(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A374)) return;

                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        uint _imm15 = 1;
                        ctx.N = (int)_imm15 < 0;
                        ctx.Z = _imm15 == 0;
                        ctx.R0 = _imm15;
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint _imm14 = 0;
                        ctx.N = (int)_imm14 < 0;
                        ctx.Z = _imm14 == 0;
                        ctx.R0 = _imm14;

                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                ctx.R0 = 0x203B21C;
                // The mode byte was zero: sub_8013660 gets the block from the shared word, and the
                // result is 0.
                ctx.R0 = Loads.Word(ctx.R0, 0xF9D3F9D3u);

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801A2BB;
                Funcs.sub_8013660(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A2BA)) return;

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint _imm2 = 0;
                ctx.N = (int)_imm2 < 0;
                ctx.Z = _imm2 == 0;
                ctx.R0 = _imm2;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // This frees the 4-byte local first, so the next read pops the saved link register,
            // leaving R13 at its entry value.
            ctx.R13 = ctx.R13 + 4;
            uint _r13_5 = ctx.R13;
            uint _ptr4 = _r13_5;
            ctx.R1 = Memory.Read32(_ptr4, 0x48054805u);
            ctx.R13 = _r13_5 + 4;
            uint _r1_20 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(_r1_20, (_r1_20 & 1) != 0);
            if ((_r1_20 & ~1u) != ret)
            {
                // Only a target from 0x801A2AA up to 0x801A37B, inside this routine, throws
                // JumpError. Any other address that does not match the entry link address goes to
                // IndirectJump.
                if (((_r1_20 & ~1u) - 0x801A2AAu) < 0xD2) throw Recomp.JumpError("sub_801A2A8", 0x801A37A, _r1_20);
                Recomp.IndirectJump(ctx, _r1_20);
            }
        }

    }
}
