/*
 * Reads a pointer from a fixed word, adds 79228 and four times the byte at R0+4, and loads a
 * record pointer (R7) from the result. That record's word at +112 (R6) locates a table of 8-byte
 * entries starting 280 bytes further on, and the byte at R0+12 selects entry R5. After calling
 * BufferMoveName on that entry, it sets bit 1 in the entry's byte 1, then clears bit 1 in byte 0
 * of each following entry while that bit is set, up to index 3, with R8 recording whether anything
 * was cleared. It then calls unk_FixLinkedMovesSetEnabled4 on the table start and PlaySoundEffect
 * with 307. When the low byte of the incoming R1 is non-zero, it also logs a message chosen by R8
 * and waits through DungeonWaitFrames_Async; after every call it returns early if an unwind is
 * pending and cannot resume here.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using System.Runtime.Intrinsics.Arm;
using System.Numerics;
using System.Runtime;
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void ActionDelinkMoves(RecompContext ctx) {
            // The incoming return address with bit 0 cleared; the final jump compares against it
            // to tell a plain return from a jump anywhere else.
            uint function_base = ctx.R14 & ~1U;
            // Charges the entry cost and lets due scheduler events run before any register or
            // memory work.
            Cycles += 8 + ROMFetch(17, 5, 6, 4, 4);
            if (Cycles >= NextEvent)
                HandleEvents(ctx);
            {
                // Pushes R4–R7 and R14 as five words, lowest address first, and lowers R13 by 20;
                // the pops at the end read them back in this layout.
                uint _v0_ = ctx.R13;
                uint _v1_ = _v0_ - 20U;
                Write32(_v1_, ctx.R4);
                Write32(_v1_ + 4U, ctx.R5);
                Write32(_v1_ + 8U, ctx.R6);
                Write32(_v1_ + 12U, ctx.R7);
                Write32(_v1_ + 16U, ctx.R14);
                Cycles -= SequentialSaving(_v1_, 5);
                ctx.R13 = _v0_ - 20U;
            }
            // R8–R10 are saved by copying them into R5–R7 and pushing those as a second 12-byte
            // block, which is popped first on exit.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            {
                uint _v0_ = ctx.R13;
                uint _v1_ = _v0_ - 12U;
                Write32(_v1_, ctx.R5);
                Write32(_v1_ + 4U, ctx.R6);
                Write32(_v1_ + 8U, ctx.R7);
                Cycles -= SequentialSaving(_v1_, 3);
                ctx.R13 = _v0_ - 12U;
            }
            // Shifting left then right by 24 keeps only the low byte, e.g. 0x1234 becomes 0x34;
            // R10 holds it for the message check near the end.
            ctx.R1 = ctx.R1 << 24; ctx.R1 = ctx.R1 >> 24;
            ctx.R10 = ctx.R1;
            ctx.R1 = 33797144U;
            // The word at a fixed address, plus 79228, plus the byte at R0+4 times 4, gives the
            // address of one word in a pointer table; index 3 adds 12.
            ctx.R2 = Loads.Word(ctx.R1, 8978569U);
            ctx.R1 = Read8(ctx.R0 + 4U, 1260669732U);
            ctx.R1 = ctx.R1 << 2;
            ctx.R3 = 79228U;
            ctx.R2 = ctx.R2 + ctx.R3;
            ctx.R2 = ctx.R2 + ctx.R1;
            // R7 is the chosen record pointer, later passed as R0 to the log call, and R6 is the
            // word stored 112 bytes into it.
            ctx.R7 = Loads.Word(ctx.R2, 2063956741U);
            ctx.R6 = Loads.Word(ctx.R7 + 112U, 536879104U);
            // R5 is the entry index; R8 starts at 0 and becomes 1 only if the loop below clears a
            // bit.
            ctx.R5 = Read8(ctx.R0 + 12U, 1182811776U);
            ctx.R0 = 0U;
            ctx.R8 = ctx.R0;
            ctx.R0 = 33742424U;
            ctx.R4 = ctx.R5 << 3;
            // 140 shifted left by one is 280, the table offset, kept in R9; R1 ends as R6 + 280 +
            // R5*8, the address of entry R5, e.g. index 2 gives R6+296.
            ctx.R1 = 140U;
            ctx.R1 = ctx.R1 << 1;
            ctx.R9 = ctx.R1;
            ctx.R1 = ctx.R4 + ctx.R1;
            {
                uint _a = ctx.R6;
                uint _b = ctx.R1;
                uint _r = _a + _b;
                ctx.C = _r < _a;
                ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                ctx.R1 = _r;
            }
            {
                uint _testres_ = 0U;
                ctx.N = (int)(_testres_) < 0;
                ctx.Z = _testres_ == 0U;
                ctx.R2 = _testres_;
            }
            // R14 gets the resume address with bit 0 set; if the callee leaves an unwind pending
            // and TryResumeAt refuses that address with bit 0 cleared, the rest of the method is
            // skipped.
            Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134626605; BufferMoveName(ctx); if (IsUnwinding && !TryResumeAt(134626604)) return;
            Cycles += 2 + ROMFetch(6, 2, 3, 0, 2);
            // Byte 1 of entry R5 (offset 281 from R6) gets bit 1 set by OR 2, other bits kept.
            ctx.R4 = ctx.R6 + ctx.R4;
            ctx.R3 = 281U;
            ctx.R2 = ctx.R4 + ctx.R3;
            ctx.R1 = Read8(ctx.R2, 1124614920U);
            ctx.R0 = 2U;
            ctx.R0 = ctx.R0 | ctx.R1;
            Write8(ctx.R2, (byte)(ctx.R0));
            // The walk starts at the entry after R5, with R3 counting steps; an index byte of 3 or
            // more makes R5 exceed 3 and skips the loop.
            ctx.R5 = ctx.R5 + 1U;
            ctx.R3 = 0U;
            {
                uint _v1_ = ctx.R5;
                uint _v2_ = 3U;
                uint _v3_ = _v1_ - _v2_;
                ctx.N = (int)(_v3_) < 0;
                ctx.Z = _v3_ == 0U;
                ctx.V = (int)((_v1_ ^ _v2_) & (_v1_ ^ _v3_)) < 0;
            }
            // Z clear with N equal to V is a signed greater-than test, used the same way at every
            // compare of this form in the file.
            if (!ctx.Z && ctx.N == ctx.V) { Cycles += ROMFetch(1, 1, 0, 0, 0); } else {
                Cycles += ROMFetch(6, 0, 0, 0, 0);
                ctx.R0 = 2U;
                ctx.R12 = ctx.R0;
                // R12 holds the test mask 2, R4 the mask 253 that keeps every bit except bit 1,
                // and R2 points at byte 0 of entry R5.
                ctx.R0 = ctx.R5 << 3;
                ctx.R0 = ctx.R0 + ctx.R9;
                ctx.R2 = ctx.R0 + ctx.R6;
                ctx.R4 = 253U;
                while (true) {
                    Cycles += 1 + ROMFetch(3, 0, 1, 0, 1); if (Cycles >= NextEvent) HandleEvents(ctx);
                    // Stops at the first entry whose bit 1 is clear; otherwise clears that bit,
                    // sets R8 to 1 and moves R2 on by one entry.
                    ctx.R1 = Read8(ctx.R2, 1074282504U);
                    ctx.R0 = ctx.R12;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    {
                        uint _testres_ = ctx.R0;
                        ctx.Z = _testres_ == 0U;
                    }
                    if (ctx.Z) { Cycles += ROMFetch(1, 1, 0, 0, 0); break; }
                    Cycles += ROMFetch(8, 1, 1, 0, 0);
                    ctx.R0 = ctx.R4;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    Write8(ctx.R2, (byte)(ctx.R0));
                    ctx.R1 = 1U;
                    ctx.R8 = ctx.R1;
                    ctx.R2 = ctx.R2 + 8U;
                    ctx.R5 = ctx.R5 + 1U;
                    // Ends once R3 or R5 passes 3; since R5 starts at 1 or more, at most three
                    // entries change, e.g. index 0 visits entries 1, 2 and 3.
                    ctx.R3 = ctx.R3 + 1U;
                    {
                        uint _v1_ = ctx.R3;
                        uint _v2_ = 3U;
                        uint _v3_ = _v1_ - _v2_;
                        ctx.N = (int)(_v3_) < 0;
                        ctx.Z = _v3_ == 0U;
                        ctx.V = (int)((_v1_ ^ _v2_) & (_v1_ ^ _v3_)) < 0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V) { Cycles += ROMFetch(1, 1, 0, 0, 0); break; }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint _v1_ = ctx.R5;
                        uint _v2_ = 3U;
                        uint _v3_ = _v1_ - _v2_;
                        ctx.N = (int)(_v3_) < 0;
                        ctx.Z = _v3_ == 0U;
                        ctx.V = (int)((_v1_ ^ _v2_) & (_v1_ ^ _v3_)) < 0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V) { break; }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Cycles += ROMFetch(5, 0, 0, 0, 0);
            // R0 = R6 + 280, the first entry of the table, is the argument for
            // unk_FixLinkedMovesSetEnabled4.
            ctx.R2 = 140U;
            ctx.R2 = ctx.R2 << 1;
            {
                uint _a = ctx.R6;
                uint _b = ctx.R2;
                uint _r = _a + _b;
                ctx.N = (int)_r < 0;
                ctx.Z = _r == 0U;
                ctx.C = _r < _a;
                ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                ctx.R0 = _r;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134626683; unk_FixLinkedMovesSetEnabled4(ctx); if (IsUnwinding && !TryResumeAt(134626682)) return;
            Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 307U;
            Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134626689; PlaySoundEffect(ctx); if (IsUnwinding && !TryResumeAt(134626688)) return;
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // A zero low byte in the incoming R1 skips both the message and the wait.
            ctx.R3 = ctx.R10;
            {
                uint _v1_ = ctx.R3;
                uint _v2_ = 0U;
                uint _v3_ = _v1_ - _v2_;
                ctx.N = (int)(_v3_) < 0;
                ctx.Z = _v3_ == 0U;
                ctx.C = _v1_ >= _v2_;
                ctx.V = (int)((_v1_ ^ _v2_) & (_v1_ ^ _v3_)) < 0;
            }
            if (ctx.Z) { Cycles += ROMFetch(1, 1, 0, 0, 0); } else {
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R8;
                {
                    uint _testres_ = ctx.R0;
                    ctx.Z = _testres_ == 0U;
                }
                // With R8 still 0 the message word is read from one fixed address, otherwise from
                // another; both pass R7 as R0.
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Cycles += 2 + ROMFetch(3, 1, 1, 1, 1);
                    ctx.R0 = 135236532U;
                    ctx.R1 = Loads.Word(ctx.R0, 4159633390U);
                    {
                        uint _a = ctx.R7;
                        uint _b = 0U;
                        uint _r = _a + _b;
                        ctx.N = (int)_r < 0;
                        ctx.Z = _r == 0U;
                        ctx.C = _r < _a;
                        ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                        ctx.R0 = _r;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134626747; LogMessageByIdWithPopupCheckUser_Async(ctx); if (IsUnwinding && !TryResumeAt(134626746)) return;
                } else {
                    Cycles += 2 + ROMFetch(3, 1, 1, 1, 1);
                    ctx.R0 = 135236488U;
                    ctx.R1 = Loads.Word(ctx.R0, 4159633390U);
                    {
                        uint _a = ctx.R7;
                        uint _b = 0U;
                        uint _r = _a + _b;
                        ctx.N = (int)_r < 0;
                        ctx.Z = _r == 0U;
                        ctx.C = _r < _a;
                        ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                        ctx.R0 = _r;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134626711; LogMessageByIdWithPopupCheckUser_Async(ctx); if (IsUnwinding && !TryResumeAt(134626710)) return;
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                // Either message path falls through to DungeonWaitFrames_Async with R0 = 120 and
                // R1 = 31.
                ctx.R0 = 120U;
                {
                    uint _testres_ = 31U;
                    ctx.N = (int)(_testres_) < 0;
                    ctx.Z = _testres_ == 0U;
                    ctx.R1 = _testres_;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134626755; DungeonWaitFrames_Async(ctx); if (IsUnwinding && !TryResumeAt(134626754)) return;
            }
            Cycles += 3 + ROMFetch(2, 0, 2, 1, 2);
            {
                // Pops the three saved words into R3–R5 and copies them back to R8–R10, then pops
                // R4–R7.
                uint _v0_ = ctx.R13;
                uint _v1_ = _v0_;
                ctx.R3 = Read32(_v1_, 1184974497U);
                ctx.R4 = Read32(_v1_ + 4U, 1184974497U);
                ctx.R5 = Read32(_v1_ + 8U, 1184974497U);
                Cycles -= SequentialSaving(_v1_, 3);
                ctx.R13 = _v0_ + 12U;
            }
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            {
                uint _v0_ = ctx.R13;
                uint _v1_ = _v0_;
                ctx.R4 = Read32(_v1_, 1191200512U);
                ctx.R5 = Read32(_v1_ + 4U, 1191200512U);
                ctx.R6 = Read32(_v1_ + 8U, 1191200512U);
                ctx.R7 = Read32(_v1_ + 12U, 1191200512U);
                Cycles -= SequentialSaving(_v1_, 4);
                ctx.R13 = _v0_ + 16U;
            }
            {
                // The saved return address is popped into R0 and jumped to: equal to function_base
                // means a plain return, a target in the 226 bytes from 134626546 (where the resume
                // addresses lie) throws JumpError, anything else goes to IndirectJump.
                uint _v0_ = ctx.R13;
                uint _v1_ = _v0_;
                ctx.R0 = Read32(_v1_, 2343865268U);
                ctx.R13 = _v0_ + 4U;
            }
            {uint _tmp_ = ctx.R0; Cycles += JumpCycles(_tmp_, (_tmp_ & 1) != 0); if ((_tmp_ & ~1U) != function_base) { if ((_tmp_ & ~1U) - 134626546U < 226U) throw JumpError("ActionDelinkMoves", 134626766U, _tmp_); IndirectJump(ctx, _tmp_); }}
        }
    }
}
