/*
 * Draws text into a tile-organised memory area by reproducing two Thumb routines on the registers
 * in RecompContext. Both routines charge their cost to Scheduler.Cycles and run pending events
 * whenever Cycles reaches Scheduler.NextEvent. DisplayStringOnScreen walks a zero-terminated byte
 * string, handles three control bytes and two-byte codes, and calls DisplayCharOnScreen once per
 * drawn character, advancing x by the width that call returns. DisplayCharOnScreen looks up a
 * record through sub_803DEC8 and has sub_803DD30 fill a 288-byte stack buffer from it. It then ORs
 * that buffer, 24 rows of three words each, into memory at the position derived from x and y.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static unsafe partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes the string pointer in R0, x in R1 and y in R2, and returns the final y in R0.
        /// </summary>
        public static void DisplayStringOnScreen(RecompContext ctx) {
            // The entry return address, without its Thumb bit, is compared with the popped address
            // at the end to decide how to return.
            uint targetLr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            // Pushes R4-R6 and LR below SP in the order the epilogue reads them back.
            Memory.Write32(ctx.R13 - 16u, ctx.R4);
            Memory.Write32(ctx.R13 - 12u, ctx.R5);
            Memory.Write32(ctx.R13 - 8u, ctx.R6);
            Memory.Write32(ctx.R13 - 4u, ctx.R14);
Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 - 16u, 4);
            ctx.R13 = ctx.R13 - 16u;
            // The cursor (R4), x (R5) and y (R6) are kept in registers that DisplayCharOnScreen
            // restores before it returns.
            ctx.R4 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R6 = ctx.R2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            while (true) {
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Peeks at the byte without advancing the cursor; a zero byte ends the string.
            ctx.R0 = Memory.Read8(ctx.R4, 0xD1DDD1DDu);
            ctx.Z = ctx.R0 == 0u;
            if (ctx.Z) {
            break;
        }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            // Reads the same byte again, this time advancing the cursor past it.
            ctx.R1 = Memory.Read8(ctx.R4, 0x292F292Fu);
            ctx.R4 = ctx.R4 + 1u;
            ctx.Z = ctx.R1 - 47u == 0u;
            if (!ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Byte 47 draws nothing: it resets x to 0 and moves y down 24, e.g. x=50, y=5 becomes
            // x=0, y=29.
            ctx.R5 = 0u;
            ctx.R6 = ctx.R6 + 24u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            continue;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        ctx.Z = ctx.R1 - 35u == 0u;
            if (!ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Byte 35 moves x right by 8 without drawing.
            ctx.R5 = ctx.R5 + 8u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            continue;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        ctx.Z = ctx.R1 - 32u == 0u;
            if (!ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Byte 32 moves x right by 12 without drawing.
            ctx.R5 = ctx.R5 + 12u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            continue;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0x80u;
            // A set high bit marks the lead byte of a two-byte code.
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.Z = ctx.R0 == 0u;
            if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // If the next byte is zero it is not consumed, so the lead byte is drawn alone and the
            // next pass stops at the terminator.
            ctx.R0 = Memory.Read8(ctx.R4, 0xD002D002u);
            ctx.Z = ctx.R0 == 0u;
            if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Joins the two bytes into one code, e.g. 0x81 followed by 0x40 gives 0x8140, and the
            // cursor moves past both.
            ctx.R1 = ctx.R1 << 8;
            ctx.R1 = ctx.R1 | ctx.R0;
            ctx.R4 = ctx.R4 + 1u;
        }
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
        // Passes the code in R0, x in R1 and y in R2 to DisplayCharOnScreen.
        ctx.R0 = ctx.R1;
        ctx.R1 = ctx.R5;
        {
                uint a = ctx.R6;
                uint b = 0u;
                uint result_ = a + b;
                ctx.N = (int)result_ < 0;
                ctx.Z = result_ == 0u;
                ctx.C = result_ < a;
                ctx.V = (int)((a ^ result_) & (b ^ result_)) < 0;
                ctx.R2 = result_;
            }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 is set to the return address with its Thumb bit; if the call is unwinding
                // and cannot resume here, this method stops.
                ctx.R14 = (uint)0x0803DC5B;
                Funcs.DisplayCharOnScreen(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0803DC5A)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // Adds the width returned by DisplayCharOnScreen to x, so the next character
                // starts right after this one.
                ctx.R5 = ctx.R5 + ctx.R0;
            }
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
        {
                uint a = ctx.R6;
                uint b = 0u;
                uint result_ = a + b;
                ctx.N = (int)result_ < 0;
                ctx.Z = result_ == 0u;
                ctx.C = result_ < a;
                ctx.V = (int)((a ^ result_) & (b ^ result_)) < 0;
                // Returns the final y, e.g. 29 for a string holding one byte 47 that started at
                // y=5.
                ctx.R0 = result_;
            }
            // Restores R4-R6; the saved LR is popped into R1 to serve as the return address.
            ctx.R4 = Memory.Read32(ctx.R13, 0x47084708u);
            ctx.R5 = Memory.Read32(ctx.R13 + 4u, 0x47084708u);
            ctx.R6 = Memory.Read32(ctx.R13 + 8u, 0x47084708u);
Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            ctx.R13 = ctx.R13 + 12u;
            ctx.R1 = Memory.Read32(ctx.R13, 0x00000000u);
            ctx.R13 = ctx.R13 + 4u;
            uint branchTarget = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(branchTarget, (branchTarget & 1u) != 0u);
            // A matching address returns to the C# caller. An address inside this routine throws
            // JumpError, and any other address goes through IndirectJump.
            if ((branchTarget & ~1u) != targetLr) {
                if ((branchTarget & ~1u) >= 0x0803DC16u && (branchTarget & ~1u) < 0x0803DC6Au) { throw LibRecomp.Recomp.JumpError("DisplayStringOnScreen", 0x0803DC68u, branchTarget); };
                LibRecomp.Recomp.IndirectJump(ctx, branchTarget);
            }
        }
/// <summary>
/// Takes a character code in R0, x in R1 and y in R2, and returns in R0 the byte at offset 6 of the
/// record from sub_803DEC8.
/// </summary>
public static void DisplayCharOnScreen(RecompContext ctx) {
            uint targetLr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            // Saves R4-R7 and LR, then R8 and R9 through R6/R7, and reserves 288 bytes, enough for
            // 24 rows of 3 words of 4 bytes.
            Memory.Write32(ctx.R13 - 20u, ctx.R4);
            Memory.Write32(ctx.R13 - 16u, ctx.R5);
            Memory.Write32(ctx.R13 - 12u, ctx.R6);
            Memory.Write32(ctx.R13 - 8u, ctx.R7);
            Memory.Write32(ctx.R13 - 4u, ctx.R14);
Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 - 20u, 5);
            ctx.R13 = ctx.R13 - 20u;
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            Memory.Write32(ctx.R13 - 8u, ctx.R6);
            Memory.Write32(ctx.R13 - 4u, ctx.R7);
Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 - 8u, 2);
            ctx.R13 = ctx.R13 - 8u;
            ctx.R13 = ctx.R13 - 288u;
            // x is kept in R7 and y in R5 across both calls; the code in R0 goes to sub_803DEC8
            // unchanged.
            ctx.R7 = ctx.R1;
            {
                uint a = ctx.R2;
                uint b = 0u;
                uint result_ = a + b;
                ctx.N = (int)result_ < 0;
                ctx.Z = result_ == 0u;
                ctx.C = result_ < a;
                ctx.V = (int)((a ^ result_) & (b ^ result_)) < 0;
                ctx.R5 = result_;
            }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)0x0803DC7F;
                Funcs.sub_803DEC8(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0803DC7E)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            {
                uint a = ctx.R0;
                uint b = 0u;
                uint result_ = a + b;
                ctx.N = (int)result_ < 0;
                ctx.Z = result_ == 0u;
                ctx.C = result_ < a;
                ctx.V = (int)((a ^ result_) & (b ^ result_)) < 0;
                ctx.R4 = result_;
            }
                // The record pointer returned by sub_803DEC8 stays in R4. Its first word and the
                // buffer address at SP go to sub_803DD30, which fills the buffer that the copy
                // loop reads.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 0xF000F000u);
                ctx.R1 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)0x0803DC89;
                Funcs.sub_803DD30(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0803DC88)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // Keeps the byte at record offset 6 in R9 until the epilogue, where it becomes the
            // return value.
            ctx.R4 = Memory.Read8(ctx.R4 + 6u, 0x466E466Eu);
            ctx.R9 = ctx.R4;
            ctx.R6 = ctx.R13;
            ctx.R0 = ctx.R5;
            { uint resultRaw_ = ctx.R5; uint a_ = ctx.R5;
            uint b_ = 0u;
            uint result_ = a_ - b_;
            ctx.N = (int)result_ < 0;
            ctx.V = (int)((resultRaw_ ^ b_) & (resultRaw_ ^ result_)) < 0; }
            // Divides y by 8 with signed rounding toward zero; a negative y gets 7 added before
            // the arithmetic shift.
            if (ctx.N == ctx.V) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = ctx.R5 + 7u;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
            // Sets R3 to row*8 and R0 to row*7*4, which is row*28.
            ctx.R0 = (uint)((int)ctx.R0 >> 3);
            ctx.R3 = ctx.R0 << 3;
            ctx.R0 = ctx.R3 - ctx.R0;
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = ctx.R7;
            { uint resultRaw_ = ctx.R7; uint a_ = ctx.R7;
            uint b_ = 0u;
            uint result_ = a_ - b_;
            ctx.N = (int)result_ < 0;
            ctx.V = (int)((resultRaw_ ^ b_) & (resultRaw_ ^ result_)) < 0; }
            if (ctx.N == ctx.V) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R1 = ctx.R7 + 7u;
        }
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(12, 2, 2, 0, 2);
            // Uses 32-byte blocks laid out 28 per band of 8 rows, with 4 bytes per pixel row. For
            // x=20, y=10: row 1, col 2, block 30, giving 960 + (10-8)*4 = 968 bytes past
            // 0x06000140.
            ctx.R1 = (uint)((int)ctx.R1 >> 3);
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 << 5;
            ctx.R4 = (uint)0x06000140;
            ctx.R2 = ctx.R0 + ctx.R4;
            ctx.R0 = ctx.R5 - ctx.R3;
            ctx.R0 = ctx.R0 << 2;
            ctx.R2 = ctx.R2 + ctx.R0;
            // Selects a 16-byte entry of the table at 0x080F6120 by x mod 8. Words 0 and 1 of the
            // entry are masks, and words 2 and 3 are shift counts. For x=20 this is entry 4, at
            // +64.
            ctx.R1 = ctx.R1 << 3;
            ctx.R1 = ctx.R7 - ctx.R1;
            ctx.R1 = ctx.R1 << 4;
            ctx.R0 = (uint)0x080F6120;
            ctx.R4 = ctx.R1 + ctx.R0;
            // R0 counts pixel rows drawn so far.
            ctx.R0 = (uint)0x00000000;
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            ctx.R3 = ctx.R2;
            // The next row's address (+4), y+1 and the row count are parked in R7, R12 and R8,
            // because the inner loop reuses R5 and R0.
            ctx.R7 = ctx.R3 + 4u;
            ctx.R5 = ctx.R5 + 1u;
            ctx.R12 = ctx.R5;
            ctx.R0 = ctx.R0 + 1u;
            ctx.R8 = ctx.R0;
                // The counter starts at 2 and the loop exits when it drops below zero, giving
                // three words per row.
                ctx.R5 = (uint)0x00000002;
                while (true) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
                // A zero buffer word skips both writes and leaves that memory untouched.
                ctx.R2 = LibRecomp.Loads.Word(ctx.R6, 0xD00FD00Fu);
            { uint resultRaw_ = ctx.R2; uint a_ = ctx.R2;
            uint b_ = 0u;
            uint result_ = a_ - b_;
            ctx.Z = result_ == 0u;
            ctx.C = a_ >= b_; }
            if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += 8 + CPUTiming.ROMFetch(0, 2, 6, 4, 4);
            // The masked bits, shifted left, are ORed into the current block. The other masked
            // part, shifted right, is ORed into the block 32 bytes further on, so one word can
            // touch two adjacent blocks.
            ctx.R1 = LibRecomp.Loads.Word(ctx.R4, 0x68A068A0u);
            ctx.R1 = ctx.R1 & ctx.R2;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 8u, 0x68186818u);
            ctx.R1 = LibRecomp.Shifter.LSL(ctx.R1, ctx.R0 & 0xFFu);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R3, 0x60186018u);
            ctx.R0 = ctx.R0 | ctx.R1;
            Memory.Write32(ctx.R3, ctx.R0);
            {
                uint a = ctx.R3;
                uint b = 0x00000020u;
                uint result_ = a + b;
                ctx.C = result_ < a;
                ctx.R3 = result_;
            }
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 4u, 0x68E068E0u);
            ctx.R2 = ctx.R2 & ctx.R0;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 12u, 0x68186818u);
            ctx.R2 = LibRecomp.Shifter.LSR(ctx.R2, ctx.R0 & 0xFFu);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R3, 0x60186018u);
            ctx.R0 = ctx.R0 | ctx.R2;
            Memory.Write32(ctx.R3, ctx.R0);
            // Steps R3 back to the current block, so the common +32 below moves on exactly one
            // block whether or not the word was written.
            ctx.R3 = ctx.R3 - 32u;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R6 = ctx.R6 + 4u;
            ctx.R3 = ctx.R3 + 32u;
            ctx.R5 = ctx.R5 - 1u;
            { uint resultRaw_ = ctx.R5;
            uint a_ = ctx.R5;
            uint b_ = 0u;
            uint result_ = a_ - b_;
            ctx.N = (int)result_ < 0;
            ctx.V = (int)((resultRaw_ ^ b_) & (resultRaw_ ^ result_)) < 0; }
            // Breaks once the counter reaches -1, after its third pass.
            if (ctx.N != ctx.V) {
            break;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // The next pixel row normally starts 4 bytes after the previous one.
            ctx.R2 = ctx.R7;
            ctx.R5 = ctx.R12;
            ctx.R0 = 0x00000007u;
            ctx.R0 = ctx.R0 & ctx.R5;
            ctx.Z = ctx.R0 == 0u;
            if (!ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // When y+1 is a multiple of 8 the row has crossed into the next band. R7 is then 32
            // bytes past the block start, and adding 0xD8<<2 = 864 lands 896 = 28*32 bytes on, at
            // the same column one band down.
            ctx.R0 = 0x000000D8u;
            ctx.R0 = ctx.R0 << 2;
            ctx.R2 = ctx.R7 + ctx.R0;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R8;
            { uint resultRaw_ = ctx.R8; uint a_ = ctx.R8;
            uint b_ = 0x00000017u;
            uint result_ = a_ - b_;
            ctx.N = (int)result_ < 0;
            ctx.Z = result_ == 0u;
            ctx.C = a_ >= b_;
            ctx.V = (int)((resultRaw_ ^ b_) & (resultRaw_ ^ result_)) < 0; }
            // Stops once R8 exceeds 23, so 24 rows are drawn, consuming all 72 buffer words.
            if (!ctx.Z && ctx.N == ctx.V) { break;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Sets the return value, frees the 288-byte buffer, then restores R8 and R9 through
            // R3/R4, followed by R4-R7.
            ctx.R0 = ctx.R9;
            ctx.R13 = ctx.R13 + 288u;
            ctx.R3 = Memory.Read32(ctx.R13, 0x46A146A1u);
            ctx.R4 = Memory.Read32(ctx.R13 + 4u, 0x46A146A1u);
Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
            ctx.R13 = ctx.R13 + 8u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R4 = Memory.Read32(ctx.R13, 0x47084708u);
            ctx.R5 = Memory.Read32(ctx.R13 + 4u, 0x47084708u);
            ctx.R6 = Memory.Read32(ctx.R13 + 8u, 0x47084708u);
            ctx.R7 = Memory.Read32(ctx.R13 + 12u, 0x47084708u);
Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
            ctx.R13 = ctx.R13 + 16u;
            ctx.R1 = Memory.Read32(ctx.R13, 0x01400140u);
            ctx.R13 = ctx.R13 + 4u;
            uint branchTarget = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(branchTarget, (branchTarget & 1u) != 0u);
            // Handles the return as in DisplayStringOnScreen: a match returns normally, an address
            // inside this routine throws, and any other goes through IndirectJump.
            if ((branchTarget & ~1u) != targetLr) {
                if ((branchTarget & ~1u) >= 0x0803DC6Eu && (branchTarget & ~1u) < 0x0803DD30u) { throw LibRecomp.Recomp.JumpError("DisplayCharOnScreen", 0x0803DD26u, branchTarget); };
                LibRecomp.Recomp.IndirectJump(ctx, branchTarget);
            }
        }
    }
}
