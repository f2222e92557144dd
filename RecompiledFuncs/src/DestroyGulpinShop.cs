/*
 * Three routines run guest ARM code against a shared register context (ctx) and emulated memory,
 * adding fetch and execution costs to Scheduler.Cycles and handling due events whenever the count
 * reaches NextEvent. All three work on a block whose pointer is stored at address 33796716.
 * DestroyGulpinShop passes the word at block+280 to CloseFile, passes the block to MemoryFree and
 * zeroes the pointer. SetGulpinShopState writes its R0 argument to block+4 and then calls
 * sub_801E980, which branches on whether that word equals 2 before copying 24-byte records into
 * the block and calling the window routines with block+300. Each routine saves registers on the
 * emulated stack at R13 and ends by checking the popped return address against the R14 it was
 * entered with.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Guest routine that tears down the block only when its pointer is nonzero, then
            /// clears the pointer so the block is never freed twice through this path.
            /// </summary>
            public static void DestroyGulpinShop(LibRecomp.RecompContext ctx) {
                unsafe {
                    // The caller's R14 with bit 0 cleared. The epilogue compares the popped return
                    // address with it to decide whether this C# method can simply return.
                    uint savedRA = ctx.R14 & 0xFFFFFFFEU;
                    Scheduler.Cycles = Scheduler.Cycles + 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
                    // Events that are already due are handled once, at entry. Nothing later in
                    // this routine checks again.
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        LibRecomp.Recomp.HandleEvents(ctx);
                    }
                    {
                        // Pushes R4 at SP-8 and R14 at SP-4, then lowers SP by 8. SequentialSaving
                        // is subtracted once for the two-word burst. The epilogue pops the two
                        // words in the same order.
                        uint _spVal = (uint)(ctx.R13);
                        uint _spEff = _spVal - 8;
                        Memory.Write32(_spEff, ctx.R4);
                        Memory.Write32(_spEff + 4, ctx.R14);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(_spEff, 2);
                        ctx.R13 = (uint)((long)(long)(int)(uint)_spVal - 8);
                    }
                    // R4 holds the address of the block pointer for the whole routine, so the
                    // pointer can be read again after CloseFile and cleared at the end.
                    ctx.R4 = (uint)(33796716);
                    ctx.R0 = Loads.Word(ctx.R4, 3490369546U);
                    {
                        // Compares the pointer with 0. Only Z is used afterwards: when it is set,
                        // all cleanup is skipped.
                        uint _d = ctx.R0;
                        uint _s = 0;
                        uint _r = (uint)((long)_d - (long)_s);
                        ctx.N = ((int)_r) < 0;
                        ctx.Z = _r == 0;
                        ctx.C = _d >= _s;
                        ctx.V = ((int)((_d ^ _s) & (_d ^ _r))) < 0;
                    }
                    // A zero pointer means there is nothing to close or free, so calling this
                    // again after a successful run does nothing.
                    if (ctx.Z) {
                        Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles = Scheduler.Cycles + 1 + CPUTiming.ROMFetch(3, 0, 2, 0, 1);
                        // 140 << 1 = 280. This is the offset within the block of the word passed
                        // to CloseFile.
                        ctx.R1 = 140U;
                        ctx.R1 = ctx.R1 << (int)1;
                        {
                            uint _aVal = ctx.R0;
                            uint _bVal = ctx.R1;
                            ctx.R0 = unchecked((uint)((long)(_aVal + _bVal)));
                            ctx.N = ((int)ctx.R0) < 0;
                            ctx.Z = ctx.R0 == 0;
                            ctx.C = ctx.R0 < _aVal;
                            ctx.V = ((int)((_aVal ^ ctx.R0) & (_bVal ^ ctx.R0))) < 0;
                        }
                        // R0 becomes the word stored at block+280 and is the argument to
                        // CloseFile.
                        ctx.R0 = Loads.Word(ctx.R0, 4167170145U);
                        Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // R14 gets the guest return address, which is one more than the address
                        // passed to TryResumeAt. If the call is unwinding and resumption there
                        // fails, the routine returns at once, leaving the stack and the pointer
                        // untouched.
                        ctx.R14 = 134342995U;
                        Funcs.CloseFile(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134342994U)) return;
                        Scheduler.Cycles = Scheduler.Cycles + 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                        // The block pointer is reloaded from the fixed address after CloseFile and
                        // passed in R0 to MemoryFree.
                        ctx.R0 = Loads.Word(ctx.R4, 4249550154U);
                        Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134343001U;
                        Funcs.MemoryFree(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134343000U)) return;
                        Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        {
                            // Sets R0 to 0 as a flag-setting move (N=0, Z=1). It is then stored
                            // over the freed pointer, so later calls see no block.
                            uint _result = 0U;
                            ctx.N = ((int)_result) < 0;
                            ctx.Z = _result == 0;
                            ctx.R0 = _result;
                        }
                        Memory.Write32(ctx.R4, ctx.R0);
                    }
                    // Pops R4 first and then the saved R14 into R0. SP is back to its entry value.
                    Scheduler.Cycles = Scheduler.Cycles + 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                    {
                        uint _popBase = (uint)(ctx.R13);
                        ctx.R4 = Memory.Read32(_popBase, 1191200512U);
                        ctx.R13 = unchecked((uint)((long)(long)(int)(uint)_popBase + 4));
                    }
                    {
                        uint _popBase = (uint)(ctx.R13);
                        ctx.R0 = Memory.Read32(_popBase, 0U);
                        ctx.R13 = unchecked((uint)((long)(long)(int)(uint)_popBase + 4));
                    }
                    {
                        // A target equal to the saved return address ends the method normally. A
                        // target inside this routine's own guest address range raises JumpError.
                        // Any other target is handed to IndirectJump.
                        uint branchTarget = ctx.R0;
                        Scheduler.Cycles += CPUTiming.JumpCycles(branchTarget, (branchTarget & 1) != 0);
                        if ((branchTarget & ~1U) != savedRA) {
                            if ((branchTarget & ~1U) >= 134342974U && (branchTarget & ~1U) <= 134343015U) {
                                throw LibRecomp.Recomp.JumpError("DestroyGulpinShop", 134343008U, branchTarget);
                            } else {
                                Recomp.IndirectJump(ctx, branchTarget);
                            }
                        }
                    }
                }
            }
            /// <summary>
            /// Stores the caller's R0 as a state word at block+4, then runs sub_801E980 and
            /// sub_801EA28 in that order.
            /// </summary>
            public static void SetGulpinShopState(LibRecomp.RecompContext ctx) {
                unsafe {
                    uint savedRA = ctx.R14 & 0xFFFFFFFEU;
                    Scheduler.Cycles = Scheduler.Cycles + 2 + CPUTiming.ROMFetch(1, 2, 2, 3, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        LibRecomp.Recomp.HandleEvents(ctx);
                    }
                    {
                        // Only R14 is pushed, at SP-4. No callee-saved register is changed here.
                        uint _spVal = (uint)(ctx.R13);
                        Memory.Write32(_spVal - 4, ctx.R14);
                        ctx.R13 = _spVal - 4;
                    }
                    // Loads the block pointer and writes the caller's R0 to block+4. sub_801E980
                    // reads this word back and takes its second path when it equals 2.
                    ctx.R1 = (uint)(33796716);
                    ctx.R1 = Loads.Word(ctx.R1, 4026593280U);
                    Memory.Write32(ctx.R1 + 4, ctx.R0);
                    Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Each call is followed by the unwinding check. If resuming at the next guest
                    // address fails, the routine returns without popping its stack slot.
                    ctx.R14 = 134343029U;
                    Funcs.sub_801E980(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134343028U)) return;
                    Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134343033U;
                    Funcs.sub_801EA28(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134343032U)) return;
                    Scheduler.Cycles = Scheduler.Cycles + 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                    {
                        // Pops the saved R14 into R0 and branches on it the same way
                        // DestroyGulpinShop does.
                        uint _popBase = (uint)(ctx.R13);
                        ctx.R0 = Memory.Read32(_popBase, 2993468012U);
                        ctx.R13 = unchecked((uint)((long)(long)(int)(uint)_popBase + 4));
                    }
                    {
                        uint branchTarget = ctx.R0;
                        Scheduler.Cycles += CPUTiming.JumpCycles(branchTarget, (branchTarget & 1) != 0);
                        if ((branchTarget & ~1U) != savedRA) {
                            if ((branchTarget & ~1U) >= 134343018U && (branchTarget & ~1U) <= 134343039U) {
                                throw LibRecomp.Recomp.JumpError("SetGulpinShopState", 134343034U, branchTarget);
                            } else {
                                Recomp.IndirectJump(ctx, branchTarget);
                            }
                        }
                    }
                }
            }
            /// <summary>
            /// Calls RestoreSavedWindows with block+300, then either fills the block from a fixed
            /// table or runs the state-2 setup, and ends with ResetUnusedInputStruct and
            /// ShowWindows.
            /// </summary>
            public static void sub_801E980(LibRecomp.RecompContext ctx) {
                unsafe {
                    uint savedRA = ctx.R14 & 0xFFFFFFFEU;
                    Scheduler.Cycles = Scheduler.Cycles + 2 + CPUTiming.ROMFetch(5, 3, 2, 2, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        LibRecomp.Recomp.HandleEvents(ctx);
                    }
                    {
                        // Pushes R4–R7 and R14 as a five-word burst, with R4 at SP-20 and R14 at
                        // SP-4. R8 is then copied to R7 and pushed on its own below that. In total
                        // SP drops by 24.
                        uint _spVal = (uint)(ctx.R13);
                        uint _spEff = _spVal - 20;
                        Memory.Write32(_spEff, ctx.R4);
                        Memory.Write32(_spEff + 4, ctx.R5);
                        Memory.Write32(_spEff + 8, ctx.R6);
                        Memory.Write32(_spEff + 12, ctx.R7);
                        Memory.Write32(_spEff + 16, ctx.R14);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(_spEff, 5);
                        ctx.R13 = (uint)((long)(long)(int)(uint)_spVal - 20);
                    }
                    ctx.R7 = ctx.R8;
                    {
                        uint _spVal = (uint)(ctx.R13);
                        Memory.Write32(_spVal - 4, ctx.R7);
                        ctx.R13 = _spVal - 4;
                    }
                    // Sets R0 = block pointer + 300 (150 << 1) as the argument to
                    // RestoreSavedWindows. R5 is set to 300, and the copy loop below later copies
                    // it into R8 as its base offset.
                    ctx.R4 = (uint)(33796716);
                    ctx.R0 = Loads.Word(ctx.R4, 7143533U);
                    ctx.R5 = 150U;
                    ctx.R5 = ctx.R5 << (int)1;
                    {
                        uint _aVal = ctx.R0;
                        uint _bVal = ctx.R5;
                        ctx.R0 = unchecked((uint)((long)(_aVal + _bVal)));
                        ctx.N = ((int)ctx.R0) < 0;
                        ctx.Z = ctx.R0 == 0;
                        ctx.C = ctx.R0 < _aVal;
                        ctx.V = ((int)((_aVal ^ ctx.R0) & (_bVal ^ ctx.R0))) < 0;
                    }
                    Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134343061U;
                    Funcs.RestoreSavedWindows(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134343060U)) return;
                    Scheduler.Cycles = Scheduler.Cycles + 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    // Reads the word at block+4, where SetGulpinShopState stores its argument, and
                    // compares it with 2.
                    ctx.R0 = Loads.Word(ctx.R4, 671229954U);
                    ctx.R0 = Loads.Word(ctx.R0 + 4, 3508523295U);
                    {
                        uint _a = ctx.R0;
                        uint _b = 2U;
                        uint _result = _a - _b;
                        ctx.N = ((int)_result) < 0;
                        ctx.Z = _result == 0;
                        ctx.C = _a >= _b;
                        ctx.V = ((int)((_a ^ _b) & (_a ^ _result))) < 0;
                    }
                    // Value is not 2: this path copies the same 24 source bytes from address
                    // 135119132 into four consecutive 24-byte slots, starting at block+R8+0.
                    if (!ctx.Z) {
                        Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles = Scheduler.Cycles + 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                        // R12 keeps the pointer's address, so the block pointer is re-read on
                        // every pass. R8 is the base offset, R2 the running offset (0, 24, 48, 72)
                        // and R3 the counter, which starts at 3.
                        ctx.R12 = ctx.R4;
                        ctx.R8 = ctx.R5;
                        ctx.R4 = 135119132U;
                        ctx.R2 = 0U;
                        ctx.R3 = 3U;
                        while (true) {
                            // Due events are checked on every pass, because this loop can run
                            // several times between checks at routine entry.
                            Scheduler.Cycles = Scheduler.Cycles + 3 + CPUTiming.ROMFetch(6, 0, 2, 3, 2);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                LibRecomp.Recomp.HandleEvents(ctx);
                            }
                            ctx.R6 = ctx.R12;
                            ctx.R1 = Loads.Word(ctx.R6, 1145128001U);
                            ctx.R1 = ctx.R1 + ctx.R2;
                            ctx.R1 = ctx.R1 + ctx.R8;
                            // The source address is reset to R4 on each pass, so every slot gets
                            // the same two 12-byte groups. Only the destination moves forward.
                            ctx.R0 = ctx.R4;
                            {
                                uint _lsrAddr1 = ctx.R0;
                                ctx.R5 = Memory.Read32(_lsrAddr1, 3370174688U);
                                ctx.R6 = Memory.Read32(_lsrAddr1 + 4, 3370174688U);
                                ctx.R7 = Memory.Read32(_lsrAddr1 + 8, 3370174688U);
                                Scheduler.Cycles -= CPUTiming.SequentialSaving(_lsrAddr1, 3);
                            }
                            ctx.R0 = ctx.R0 + 12;
                            {
                                uint _ssAddr1 = ctx.R1;
                                Memory.Write32(_ssAddr1, ctx.R5);
                                Memory.Write32(_ssAddr1 + 4, ctx.R6);
                                Memory.Write32(_ssAddr1 + 8, ctx.R7);
                                Scheduler.Cycles -= CPUTiming.SequentialSaving(_ssAddr1, 3);
                            }
                            ctx.R1 = ctx.R1 + 12;
                            {
                                uint _lsrAddr2 = ctx.R0;
                                ctx.R5 = Memory.Read32(_lsrAddr2, 840446488U);
                                ctx.R6 = Memory.Read32(_lsrAddr2 + 4, 840446488U);
                                ctx.R7 = Memory.Read32(_lsrAddr2 + 8, 840446488U);
                                Scheduler.Cycles -= CPUTiming.SequentialSaving(_lsrAddr2, 3);
                            }
                            ctx.R0 = ctx.R0 + 12;
                            {
                                uint _ssAddr2 = ctx.R1;
                                Memory.Write32(_ssAddr2, ctx.R5);
                                Memory.Write32(_ssAddr2 + 4, ctx.R6);
                                Memory.Write32(_ssAddr2 + 8, ctx.R7);
                                Scheduler.Cycles -= CPUTiming.SequentialSaving(_ssAddr2, 3);
                            }
                            ctx.R1 = ctx.R1 + 12;
                            // R2 advances by one 24-byte slot and R3 counts down. The compare with
                            // 0 breaks when N != V, which means R3 is signed-negative. Trace: R3
                            // goes 3→2→1→0→-1, so four passes run and the loop exits after the
                            // pass that leaves -1.
                            ctx.R2 = ctx.R2 + 24;
                            ctx.R3 = ctx.R3 - 1;
                            {
                                uint _cmpVal = ctx.R3;
                                {
                                    uint _a = _cmpVal;
                                    uint _b = 0U;
                                    uint _result = _a - _b;
                                    ctx.N = ((int)_result) < 0;
                                    ctx.Z = _result == 0;
                                    ctx.C = _a >= _b;
                                    ctx.V = ((int)((_a ^ _b) & (_a ^ _result))) < 0;
                                }
                            }
                            if (ctx.N != ctx.V) {
                                break;
                            }
                            Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    } else {
                        // Value equals 2: sub_801EBC4 runs first, then two 24-byte records are
                        // copied from fixed addresses into the block.
                        Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134343073U;
                        Funcs.sub_801EBC4(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134343072U)) return;
                        Scheduler.Cycles = Scheduler.Cycles + 9 + CPUTiming.ROMFetch(9, 2, 3, 10, 3);
                        // The destination is block+324 (162 << 1). It receives 24 bytes from
                        // address 135119132, copied as two 12-byte groups.
                        ctx.R1 = Loads.Word(ctx.R4, 4194368U);
                        ctx.R0 = 162U;
                        ctx.R0 = ctx.R0 << (int)1;
                        ctx.R1 = ctx.R1 + ctx.R0;
                        ctx.R0 = 135119132U;
                        {
                            uint _lsrAddr1 = ctx.R0;
                            ctx.R2 = Memory.Read32(_lsrAddr1, 3368339652U);
                            ctx.R3 = Memory.Read32(_lsrAddr1 + 4, 3368339652U);
                            ctx.R5 = Memory.Read32(_lsrAddr1 + 8, 3368339652U);
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(_lsrAddr1, 3);
                        }
                        ctx.R0 = ctx.R0 + 12;
                        {
                            uint _ssAddr1 = ctx.R1;
                            Memory.Write32(_ssAddr1, ctx.R2);
                            Memory.Write32(_ssAddr1 + 4, ctx.R3);
                            Memory.Write32(_ssAddr1 + 8, ctx.R5);
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(_ssAddr1, 3);
                        }
                        ctx.R1 = ctx.R1 + 12;
                        {
                            uint _lsrAddr2 = ctx.R0;
                            ctx.R2 = Memory.Read32(_lsrAddr2, 1747085346U);
                            ctx.R6 = Memory.Read32(_lsrAddr2 + 4, 1747085346U);
                            ctx.R7 = Memory.Read32(_lsrAddr2 + 8, 1747085346U);
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(_lsrAddr2, 3);
                        }
                        ctx.R0 = ctx.R0 + 12;
                        {
                            uint _ssAddr2 = ctx.R1;
                            Memory.Write32(_ssAddr2, ctx.R2);
                            Memory.Write32(_ssAddr2 + 4, ctx.R6);
                            Memory.Write32(_ssAddr2 + 8, ctx.R7);
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(_ssAddr2, 3);
                        }
                        ctx.R1 = ctx.R1 + 12;
                        // The destination is block+348 (174 << 1). It receives the next 24 bytes,
                        // read from 135119156, which is 135119132 + 24.
                        ctx.R2 = Loads.Word(ctx.R4, 4194368U);
                        ctx.R0 = 174U;
                        ctx.R0 = ctx.R0 << (int)1;
                        ctx.R2 = ctx.R2 + ctx.R0;
                        ctx.R1 = 135119156U;
                        {
                            uint _lsrAddr3 = ctx.R1;
                            ctx.R3 = Memory.Read32(_lsrAddr3, 3383282088U);
                            ctx.R5 = Memory.Read32(_lsrAddr3 + 4, 3383282088U);
                            ctx.R6 = Memory.Read32(_lsrAddr3 + 8, 3383282088U);
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(_lsrAddr3, 3);
                        }
                        ctx.R1 = ctx.R1 + 12;
                        {
                            uint _ssAddr3 = ctx.R2;
                            Memory.Write32(_ssAddr3, ctx.R3);
                            Memory.Write32(_ssAddr3 + 4, ctx.R5);
                            Memory.Write32(_ssAddr3 + 8, ctx.R6);
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(_ssAddr3, 3);
                        }
                        ctx.R2 = ctx.R2 + 12;
                        {
                            uint _lsrAddr4 = ctx.R1;
                            ctx.R3 = Memory.Read32(_lsrAddr4, 1747019809U);
                            ctx.R5 = Memory.Read32(_lsrAddr4 + 4, 1747019809U);
                            ctx.R7 = Memory.Read32(_lsrAddr4 + 8, 1747019809U);
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(_lsrAddr4, 3);
                        }
                        ctx.R1 = ctx.R1 + 12;
                        {
                            uint _ssAddr4 = ctx.R2;
                            Memory.Write32(_ssAddr4, ctx.R3);
                            Memory.Write32(_ssAddr4 + 4, ctx.R5);
                            Memory.Write32(_ssAddr4 + 8, ctx.R7);
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(_ssAddr4, 3);
                        }
                        ctx.R2 = ctx.R2 + 12;
                        // Builds the arguments for sub_8012CAC. R0 still holds 348 and becomes
                        // block+348, and R1 becomes block+40.
                        ctx.R1 = Loads.Word(ctx.R4, 824717608U);
                        ctx.R0 = ctx.R1 + ctx.R0;
                        {
                            uint _a = ctx.R1;
                            uint _b = 40U;
                            ctx.R1 = unchecked((uint)((long)(_a + _b)));
                            ctx.N = ((int)ctx.R1) < 0;
                            ctx.Z = ctx.R1 == 0;
                            ctx.C = ctx.R1 < _a;
                            ctx.V = ((int)((_a ^ ctx.R1) & (_b ^ ctx.R1))) < 0;
                        }
                        Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134343119U;
                        Funcs.sub_8012CAC(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134343118U)) return;
                        Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    // Both paths join here. ResetUnusedInputStruct runs before ShowWindows.
                    Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134343173U;
                    Funcs.ResetUnusedInputStruct(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134343172U)) return;
                    Scheduler.Cycles = Scheduler.Cycles + 2 + CPUTiming.ROMFetch(7, 1, 1, 1, 1);
                    // ShowWindows gets R0 = block+300, the same offset earlier given to
                    // RestoreSavedWindows, with R1 = R2 = 1.
                    ctx.R0 = (uint)(33796716);
                    ctx.R0 = Loads.Word(ctx.R0, 8323199U);
                    ctx.R7 = 150U;
                    ctx.R7 = ctx.R7 << (int)1;
                    {
                        // This add updates only C and V. N and Z come from the move that copies 1
                        // into R2 below.
                        uint _a = ctx.R0;
                        uint _b = ctx.R7;
                        ctx.R0 = unchecked((uint)((long)(_a + _b)));
                        ctx.C = ctx.R0 < _a;
                        ctx.V = ((int)((_a ^ ctx.R0) & (_b ^ ctx.R0))) < 0;
                    }
                    ctx.R1 = 1U;
                    {
                        uint _result = ctx.R1;
                        ctx.N = ((int)_result) < 0;
                        ctx.Z = _result == 0;
                        ctx.R2 = _result;
                    }
                    Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134343191U;
                    Funcs.ShowWindows(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134343190U)) return;
                    Scheduler.Cycles = Scheduler.Cycles + 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
                    {
                        // Pops R8 first, by way of R3, then R4–R7 as a four-word burst, then the
                        // saved R14 into R0. 24 bytes were pushed and 24 are popped, so SP ends at
                        // its entry value.
                        uint _popBase = (uint)(ctx.R13);
                        ctx.R3 = Memory.Read32(_popBase, 3169893616U);
                        ctx.R13 = unchecked((uint)((long)(long)(int)(uint)_popBase + 4));
                    }
                    ctx.R8 = ctx.R3;
                    {
                        uint _popBase = (uint)(ctx.R13);
                        ctx.R4 = Memory.Read32(_popBase, 1191200512U);
                        ctx.R5 = Memory.Read32(_popBase + 4, 1191200512U);
                        ctx.R6 = Memory.Read32(_popBase + 8, 1191200512U);
                        ctx.R7 = Memory.Read32(_popBase + 12, 1191200512U);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(_popBase, 4);
                        ctx.R13 = unchecked((uint)((long)(long)(int)(uint)_popBase + 16));
                    }
                    {
                        uint _popBase = (uint)(ctx.R13);
                        ctx.R0 = Memory.Read32(_popBase, 3239887132U);
                        ctx.R13 = unchecked((uint)((long)(long)(int)(uint)_popBase + 4));
                    }
                    {
                        // Same return rule as the other routines: the saved address returns
                        // normally, an address within this routine's range raises JumpError, and
                        // anything else goes to IndirectJump.
                        uint branchTarget = ctx.R0;
                        Scheduler.Cycles += CPUTiming.JumpCycles(branchTarget, (branchTarget & 1) != 0);
                        if ((branchTarget & ~1U) != savedRA) {
                            if ((branchTarget & ~1U) >= 134343042U && (branchTarget & ~1U) <= 134343207U) {
                                throw LibRecomp.Recomp.JumpError("sub_801E980", 134343198U, branchTarget);
                            } else {
                                Recomp.IndirectJump(ctx, branchTarget);
                            }
                        }
                    }
                }
            }
        }
    }
}
