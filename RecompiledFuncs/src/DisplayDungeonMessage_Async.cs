/*
 * Runs a Thumb routine that calls CreateMenuDialogueBoxAndPortrait, then repeats
 * DrawDialogueBoxString_Async, DungeonRunFrameActions and sub_80144A4 until the last returns 0,
 * and then tidies up and waits frames. The incoming R0 is a record pointer held in R4, R1 is kept
 * in R7 as the first argument for CreateMenuDialogueBoxAndPortrait, and the low byte of R2 is a
 * flag held in R6. A 40-byte local frame holds stacked arguments, an optional 15-byte portrait
 * record and a word polled by the loop. A byte in the block whose address is stored at 0x203B418
 * is set to 1 for the loop and cleared after it. Each guest call sets a Thumb return address in
 * R14 and returns early when unwinding cannot resume there.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void DisplayDungeonMessage_Async(RecompContext ctx) {
            // Entry return address with the Thumb bit cleared, compared against the popped target
            // in the epilogue.
            uint thumbTarget = ctx.R14 & ~1u;
            // Charges the entry block's fetch cycles and services any events already due before
            // the body runs.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // Push of R4–R7 and R14 into 20 bytes, then 40 more bytes for locals: SP+0 to SP+16
            // hold stacked arguments, SP+20 to SP+34 the optional portrait record, and SP+36 the
            // word whose address the loop passes to sub_80144A4.
            uint _savedSp_0x8052E38 = ctx.R13;
            uint t0_0x8052E38 = _savedSp_0x8052E38 - 20;
            Memory.Write32(t0_0x8052E38, ctx.R4);
            Memory.Write32(t0_0x8052E38 + 4, ctx.R5);
            Memory.Write32(t0_0x8052E38 + 8, ctx.R6);
            Memory.Write32(t0_0x8052E38 + 12, ctx.R7);
            Memory.Write32(t0_0x8052E38 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t0_0x8052E38, 5);
            ctx.R13 = _savedSp_0x8052E38 - 20;
            ctx.R13 -= 40;
            ctx.R4 = ctx.R0;
            ctx.R7 = ctx.R1;
            // Shifting an unsigned value left then right by 24 keeps only the low byte, so 0x1FF
            // becomes 0xFF and R6 is a zero-extended byte flag.
            ctx.R2 <<= 24;
            ctx.R6 = ctx.R2 >> 24;
            ctx.R0 = 0x203B40C;
            // A nonzero byte at 0x203B40C adds a call to sub_8052740 with R0 = 10; a zero byte
            // skips it.
            ctx.R0 = Memory.Read8(ctx.R0, 0xD002D002);
            {
                uint _lhs = ctx.R0;
                uint _rhs = 0;
                uint _result = _lhs - _rhs;
                ctx.Z = _result == 0;
                ctx.C = _lhs >= _rhs;
                ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _result)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint value = 10;
                        ctx.N = (int)value < 0;
                        ctx.Z = value == 0;
                        ctx.R0 = value;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80527DF;
                    sub_8052740(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80527DE)) { return; }
                }
            }
            // sub_803EAF0 is called here with (2, 0); near the end it can be called again with (0,
            // 0) or (1, 0).
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 2;
            {
                uint value = 0;
                ctx.N = (int)value < 0;
                ctx.Z = value == 0;
                ctx.R1 = value;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80527E7;
            sub_803EAF0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80527E6)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint value = 0;
                ctx.N = (int)value < 0;
                ctx.Z = value == 0;
                ctx.R0 = value;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80527ED;
            sub_8052210(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80527EC)) { return; }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 3, 2, 4, 1);
            // R5 and the words at SP+20 and SP+24 start at 0, so unless every test below passes,
            // R5 stays 0 and both the stacked record argument and the later CloseFile test see
            // zero.
            ctx.R5 = 0;
            Memory.Write32(ctx.R13 + 20, ctx.R5);
            Memory.Write32(ctx.R13 + 24, ctx.R5);
            // R1 holds the base pointer read from 0x203B418; the bytes at base+98826 and then
            // base+98832 (98826 + 6) must both be zero before a portrait is tried.
            ctx.R0 = 0x203B418;
            ctx.R1 = Loads.Word(ctx.R0, 0x18881888);
            ctx.R2 = 98826;
            ctx.R0 = ctx.R1 + ctx.R2;
            ctx.R0 = Memory.Read8(ctx.R0, 0xD121D121);
            {
                uint _lhs = ctx.R0;
                uint _rhs = 0;
                // _result unused for this operation
                ctx.Z = _lhs == _rhs;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R2 += 6;
                ctx.R0 = ctx.R1 + ctx.R2;
                ctx.R0 = Memory.Read8(ctx.R0, 0xD11CD11C);
                {
                    uint _lhs = ctx.R0;
                    uint _rhs = 0;
                    // _result unused for this operation
                    ctx.Z = _lhs == _rhs;
                }
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // A record pointer of 0 in R4 also skips the portrait.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint _lhs = ctx.R4;
                        uint _rhs = 0;
                        uint _result = _lhs - _rhs;
                        ctx.Z = _result == 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _result)) < 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 1, 1);
                        {
                            uint value = 0;
                            ctx.N = (int)value < 0;
                            ctx.Z = value == 0;
                            ctx.R1 = value;
                        }
                        // R1 is zeroed only as the offset, so R0 is the signed halfword at the
                        // start of the record and R1 the byte at offset 2.
                        ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 0xF03BF03B);
                        ctx.R1 = Memory.Read8(ctx.R4 + 2, 0xFAFCFAFC);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8052819;
                        IsPokemonDialogueSpriteAvail(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8052818)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Only the low byte of the result counts: the shift by 24 drops the upper
                        // bits before the zero test.
                        ctx.R0 <<= 24;
                        {
                            uint _lhs = ctx.R0;
                            uint _rhs = 0;
                            uint _result = _lhs - _rhs;
                            ctx.Z = _result == 0;
                            ctx.C = _lhs >= _rhs;
                            ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _result)) < 0;
                        }
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                            {
                                uint value = 0;
                                ctx.N = (int)value < 0;
                                ctx.Z = value == 0;
                                ctx.R2 = value;
                            }
                            // The record's leading halfword is loaded again because the previous
                            // call overwrote R0.
                            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 0xFAD5FAD5);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8052827;
                            GetDialogueSpriteDataPtr(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8052826)) { return; }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 4, 4, 5, 0);
                            // The returned pointer goes to SP+20 and the word at its offset 4 to
                            // SP+24; halfwords 2 and 9 at SP+28 and SP+30, the record's byte at
                            // offset 2 at SP+32 and zero bytes at SP+33 and SP+34 finish the
                            // record, whose address SP+20 becomes R5.
                            Memory.Write32(ctx.R13 + 20, ctx.R0);
                            ctx.R0 = Loads.Word(ctx.R0 + 4, 0xA905A905);
                            Memory.Write32(ctx.R13 + 24, ctx.R0);
                            ctx.R1 = ctx.R13 + 20;
                            ctx.R2 = 0;
                            ctx.R0 = 2;
                            Memory.Write16(ctx.R1 + 8, (ushort)ctx.R0);
                            ctx.R0 = 9;
                            Memory.Write16(ctx.R1 + 10, (ushort)ctx.R0);
                            ctx.R0 = Memory.Read8(ctx.R4 + 2, 0x1C081C08);
                            Memory.Write8(ctx.R1 + 12, (byte)ctx.R0);
                            ctx.R0 = ctx.R1;
                            Memory.Write8(ctx.R0 + 13, (byte)ctx.R2);
                            Memory.Write8(ctx.R0 + 14, (byte)ctx.R2);
                            ctx.R5 = ctx.R0;
                        }
                    }
                }
            }
            // Five stacked words for CreateMenuDialogueBoxAndPortrait: 0, 3, 0, R5 (the record
            // address or 0) and, at SP+16, a value chosen by R6.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 2, 2, 2, 0);
            ctx.R1 = 0;
            Memory.Write32(ctx.R13, ctx.R1);
            ctx.R0 = 3;
            Memory.Write32(ctx.R13 + 4, ctx.R0);
            Memory.Write32(ctx.R13 + 8, ctx.R1);
            Memory.Write32(ctx.R13 + 12, ctx.R5);
            {
                uint _lhs = ctx.R6;
                uint _rhs = 0;
                // _result unused for this operation
                ctx.Z = _lhs == _rhs;
            }
            // A nonzero R6 stores 1793; a zero R6 stores 128 shifted left by 3, which is 1024.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 1793;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0x8052F37;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 128;
            ctx.R0 <<= 3;
        L0x8052F37:
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            Memory.Write32(ctx.R13 + 16, ctx.R0);
            {
                // R7, the incoming R1, becomes the first register argument, with R1, R2 and R3 all
                // 0.
                uint _lhs = ctx.R7;
                uint _rhs = 0;
                uint _result = _lhs + _rhs;
                ctx.C = _result < _lhs;
                ctx.V = (int)((_lhs ^ _result) & (_rhs ^ _result)) < 0;
                ctx.R0 = _result;
            }
            ctx.R1 = 0;
            ctx.R2 = 0;
            {
                uint value = 0;
                ctx.N = (int)value < 0;
                ctx.Z = value == 0;
                ctx.R3 = value;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x805287B;
            CreateMenuDialogueBoxAndPortrait(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805287A)) { return; }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 3, 2, 2, 1);
            // Sets the byte at base+114783 to 1, with base read from 0x203B418; it stays 1 through
            // the loop and is written back to 0 once the loop ends.
            ctx.R0 = 0x203B418;
            ctx.R0 = Loads.Word(ctx.R0, 0x18401840);
            ctx.R1 = 114783;
            {
                uint _lhs = ctx.R0;
                uint _rhs = ctx.R1;
                uint _result = _lhs + _rhs;
                ctx.C = _result < _lhs;
                ctx.V = (int)((_lhs ^ _result) & (_rhs ^ _result)) < 0;
                ctx.R0 = _result;
            }
            {
                uint value = 1;
                ctx.N = (int)value < 0;
                ctx.Z = value == 0;
                ctx.R1 = value;
            }
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            // R4 now holds the address SP+36 and is relied on to survive every call in the loop;
            // the incoming record pointer is not used after this.
            ctx.R4 = ctx.R13 + 36;
        // Each pass calls DrawDialogueBoxString_Async, then DungeonRunFrameActions with R0 = 9,
        // then sub_80144A4 with R0 = SP+36; a nonzero result jumps back here and zero leaves the
        // loop.
        L0x8052F95:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Due scheduler events are handled at the top of every pass, not only at entry,
            // however many passes the loop makes.
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x805288D;
            DrawDialogueBoxString_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805288C)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint value = 9;
                ctx.N = (int)value < 0;
                ctx.Z = value == 0;
                ctx.R0 = value;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8052893;
            DungeonRunFrameActions(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8052892)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint _lhs = ctx.R4;
                uint _rhs = 0;
                uint _result = _lhs + _rhs;
                ctx.N = (int)_result < 0;
                ctx.Z = _result == 0;
                ctx.C = _result < _lhs;
                ctx.V = (int)((_lhs ^ _result) & (_rhs ^ _result)) < 0;
                ctx.R0 = _result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8052899;
            sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8052898)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R1 = ctx.R0;
            {
                uint _lhs = ctx.R1;
                uint _rhs = 0;
                uint _result = _lhs - _rhs;
                ctx.N = (int)_result < 0;
                ctx.Z = _result == 0;
                ctx.C = _lhs >= _rhs;
                ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _result)) < 0;
            }
                // On exit R1 holds the zero result, so this write clears the byte that was set to
                // 1 before the loop.
                if (ctx.Z) {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 3, 2, 3, 1);
                    ctx.R0 = 0x203B418;
                    ctx.R0 = Loads.Word(ctx.R0, 0x18801880);
                    ctx.R2 = 114783;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    Memory.Write8(ctx.R0, (byte)ctx.R1);
                    // A nonzero word at SP+20 means a portrait pointer was stored there, and that
                    // pointer goes to CloseFile in R0.
                    ctx.R0 = Loads.Word(ctx.R13 + 20, 0xD001D001);
                    {
                        uint _lhs = ctx.R0;
                        uint _rhs = 0;
                        uint _result = _lhs - _rhs;
                        ctx.N = (int)_result < 0;
                        ctx.Z = _result == 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _result)) < 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80528B3;
                        CloseFile(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80528B2)) { return; }
                    }
                    // A nonzero R6 adds sub_805E804, LoadDungeonMapPalette and one sub_803EAF0
                    // call; a zero R6 goes straight to the frame wait.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint _lhs = ctx.R6;
                        uint _rhs = 0;
                        uint _result = _lhs - _rhs;
                        ctx.N = (int)_result < 0;
                        ctx.Z = _result == 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _result)) < 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80528BB;
                        sub_805E804(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80528BA)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80528BF;
                        LoadDungeonMapPalette(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80528BE)) { return; }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                        ctx.R0 = 0x202EE01;
                        // The byte at 0x202EE01 picks the first argument: nonzero calls
                        // sub_803EAF0 with (0, 0) and jumps past the other call, zero calls it
                        // with (1, 0).
                        ctx.R0 = Memory.Read8(ctx.R0, 0xD00AD00A);
                        {
                            uint _lhs = ctx.R0;
                            uint _rhs = 0;
                            uint _result = _lhs - _rhs;
                            ctx.Z = _result == 0;
                            ctx.C = _lhs >= _rhs;
                            ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _result)) < 0;
                        }
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = 0;
                            {
                                uint value = 0;
                                ctx.N = (int)value < 0;
                                ctx.Z = value == 0;
                                ctx.R1 = value;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x80528CF;
                            sub_803EAF0(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80528CE)) { return; }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L0x8053007;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = 1;
                        {
                            uint value = 0;
                            ctx.N = (int)value < 0;
                            ctx.Z = value == 0;
                            ctx.R1 = value;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80528E5;
                        sub_803EAF0(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80528E4)) { return; }
                    }
                L0x8053007: ;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L0x8052F95;
                }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // All paths end with DungeonWaitFrames_Async called with R0 = 8 and R1 = 9.
            ctx.R0 = 8;
            {
                uint value = 9;
                ctx.N = (int)value < 0;
                ctx.Z = value == 0;
                ctx.R1 = value;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80528ED;
            DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80528EC)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Frees the 40-byte local frame, pops R4–R7, then pops the saved R14 into R0 as the
            // jump target, so R0 carries no result back.
            ctx.R13 += 40;
            uint _loadedSp_0x8053034 = ctx.R13;
            {
                uint t1_0x8053034 = _loadedSp_0x8053034;
                ctx.R4 = Memory.Read32(t1_0x8053034, 0x47004700);
                ctx.R5 = Memory.Read32(t1_0x8053034 + 4, 0x47004700);
                ctx.R6 = Memory.Read32(t1_0x8053034 + 8, 0x47004700);
                ctx.R7 = Memory.Read32(t1_0x8053034 + 12, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(t1_0x8053034, 4);
            }
            ctx.R13 = _loadedSp_0x8053034 + 16;
            _loadedSp_0x8053034 = ctx.R13;
            {
                uint t2_0x8053034 = _loadedSp_0x8053034;
                ctx.R0 = Memory.Read32(t2_0x8053034, 0xB530B530);
                ctx.R13 = _loadedSp_0x8053034 + 4;
                uint _thumbTarget = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(_thumbTarget, (_thumbTarget & 1u) != 0);
                // A target other than the entry return address is checked with one unsigned
                // compare: targets from 0x80527C6 up to 0x80528F3 throw, since 0x80528F2 -
                // 0x80527C6 = 0x12C < 0x12E. Any other target, including one below the start that
                // wraps to a large value, goes to IndirectJump.
                if ((_thumbTarget & ~1u) != thumbTarget) {
                    if (((_thumbTarget & ~1u) - 0x80527C6u) < 0x12Eu) { throw Recomp.JumpError("DisplayDungeonMessage_Async", 0x80528F2, _thumbTarget); }
                    Recomp.IndirectJump(ctx, _thumbTarget);
                }
            }
        }
    }
};
