/*
 * Two move handlers work on a shared RecompContext as emulated Thumb routines. Each charges bus
 * cycles as it runs and lets pending scheduler events run on entry. SuperFangMoveAction halves a
 * signed halfword reached through its second argument. If the half is zero it logs a message;
 * otherwise it passes the half, with move type and exit reason, to sub_806F370_Async and returns a
 * byte flag. PainSplitMoveAction averages that halfword across two arguments, caps each at a
 * neighbouring halfword, fills two string slots, logs a message and returns 1.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Numerics;
using LibRecomp;
using static LibRecomp.Recomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Arguments arrive in R0 to R3 and are moved into R10, R5, R7 and R9, which the pushes
            /// below keep across every call.
            /// </summary>
            public static void SuperFangMoveAction(RecompContext ctx) {
                // The low bit is cleared so the popped return address can be compared with the
                // entry link register whatever its state bit.
                uint savedLR = ctx.R14 & ~1U;
                // Entry cost is charged first, so HandleEvents runs once the running count reaches
                // NextEvent.
                Cycles += 2 + ROMFetch(13, 3, 5, 0, 2);
                if (Cycles >= NextEvent) {
                    HandleEvents(ctx);
                }
                // Pushes R4 to R7 and the link register. SequentialSaving then gives back cycles
                // for the five back-to-back stores.
                ctx.R13 = ctx.R13 - 20;
                Write32(ctx.R13, ctx.R4);
                Write32(ctx.R13 + 4, ctx.R5);
                Write32(ctx.R13 + 8, ctx.R6);
                Write32(ctx.R13 + 12, ctx.R7);
                Write32(ctx.R13 + 16, ctx.R14);
                Cycles -= SequentialSaving(ctx.R13, 5);
                // R8 to R10 go through R5 to R7 into a second frame, because they are reused for
                // arguments and restored only in the epilogue.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                ctx.R13 = ctx.R13 - 12;
                Write32(ctx.R13, ctx.R5);
                Write32(ctx.R13 + 4, ctx.R6);
                Write32(ctx.R13 + 8, ctx.R7);
                Cycles -= SequentialSaving(ctx.R13, 3);
                // Reserves 28 bytes of locals: six outgoing stack words at offsets 0 to 20 and a
                // result flag byte at offset 24.
                ctx.R13 = ctx.R13 - 28;
                ctx.R10 = ctx.R0;
                ctx.R5 = ctx.R1;
                ctx.R7 = ctx.R2;
                ctx.R9 = ctx.R3;
                // Follows the word at R5+112 as a pointer and reads the signed halfword at its
                // offset 14.
                ctx.R0 = Word(ctx.R5 + 112, 0x5E405E40);
                ctx.R1 = 14;
                ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 0x18401840);
                // Adding the sign bit before the arithmetic shift rounds toward zero. For example,
                // -7 becomes -6 and then -3, while 7 gives 3.
                ctx.R1 = ctx.R0 >> 31;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = (uint)((int)ctx.R0 >> 1);
                ctx.R8 = ctx.R0;
                // R6 stays zero and is reused below as the zero stack arguments.
                ctx.R6 = 0;
                ctx.R0 = ctx.R13 + 24;
                // The flag is cleared before the branch, so the zero path returns 0.
                Write8(ctx.R0, (byte)ctx.R6);
                ctx.R0 = ctx.R8;
                uint _tmp = ctx.R0;
                ctx.Z = (_tmp) == 0;
                // A stored value of 0 or ±1 halves to 0, which takes this message-only path.
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                    // R2 is loaded from the word at a fixed address and given to the message
                    // routine as its third argument.
                    ctx.R0 = 0x080FD018;
                    ctx.R2 = Word(ctx.R0, 0x1C291C29);
                    ctx.R0 = ctx.R10;
                    // Adding zero copies R5 into R1, sets N and Z from it, and clears C and V.
                    uint _arg14 = ctx.R5;
                    uint _arg24 = 0;
                    ulong _full2 = (ulong)_arg14 + (ulong)_arg24;
                    uint _result6 = (uint)_full2;
                    ctx.N = (int)_result6 < (int)0;
                    ctx.Z = _result6 == 0;
                    ctx.C = (ulong)_result6 != _full2;
                    ctx.V = (int)((_arg14 ^ _result6) & (_arg24 ^ _result6)) < (int)0;
                    ctx.R1 = _result6;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // The return address is set with its low bit on. TryResumeAt receives the same
                    // address with that bit cleared.
                    ctx.R14 = 134576629;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    // If an unwind is in progress and cannot resume here, the method returns at
                    // once without restoring registers or the stack.
                    if (IsUnwinding && !TryResumeAt(134576628)) {
                        return;
                    }
                } else {
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    uint _arg1 = ctx.R7;
                    uint _arg2 = 0;
                    uint _result = (uint)(_arg1 + (long)_arg2);
                    ctx.N = (int)_result < (int)0;
                    ctx.Z = _result == 0;
                    ctx.C = _result < _arg1;
                    ctx.V = (int)((_arg1 ^ _result) & (_arg2 ^ _result)) < (int)0;
                    ctx.R0 = _result;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134576553;
                    Funcs.GetMoveType(ctx);
                    if (IsUnwinding && !TryResumeAt(134576552)) {
                        return;
                    }
                    Cycles += ROMFetch(7, 0, 0, 0, 0);
                    ctx.R4 = ctx.R0;
                    // Shifting left and right by 24 keeps only the low byte of the move type.
                    ctx.R4 = ctx.R4 << 24;
                    ctx.R4 = ctx.R4 >> 24;
                    uint _arg11 = ctx.R7;
                    uint _arg21 = 0;
                    uint _result1 = (uint)(_arg11 + (long)_arg21);
                    ctx.N = (int)_result1 < (int)0;
                    ctx.Z = _result1 == 0;
                    ctx.C = _result1 < _arg11;
                    ctx.V = (int)((_arg11 ^ _result1) & (_arg21 ^ _result1)) < (int)0;
                    ctx.R0 = _result1;
                    ctx.R1 = ctx.R9;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134576567;
                    Funcs.GetDungeonExitReasonFromMoveOrItem(ctx);
                    if (IsUnwinding && !TryResumeAt(134576566)) {
                        return;
                    }
                    Cycles += ROMFetch(8, 2, 2, 4, 0);
                    // Sign-extends the low 16 bits of the exit reason, so 0xFFFF becomes -1.
                    ctx.R0 = ctx.R0 << 16;
                    ctx.R0 = (uint)((int)ctx.R0 >> 16);
                    // Stack arguments: the address of the flag byte, the move type, the exit
                    // reason, then 0, 1, 0.
                    ctx.R1 = ctx.R13 + 24;
                    Write32(ctx.R13, ctx.R1);
                    Write32(ctx.R13 + 4, ctx.R4);
                    Write32(ctx.R13 + 8, ctx.R0);
                    Write32(ctx.R13 + 12, ctx.R6);
                    ctx.R0 = 1;
                    Write32(ctx.R13 + 16, ctx.R0);
                    Write32(ctx.R13 + 20, ctx.R6);
                    ctx.R0 = ctx.R10;
                    uint _arg12 = ctx.R5;
                    uint _arg22 = 0;
                    ulong _full1 = (ulong)_arg12 + (ulong)_arg22;
                    uint _result2 = (uint)_full1;
                    ctx.C = (ulong)_result2 != _full1;
                    ctx.V = (int)((_arg12 ^ _result2) & (_arg22 ^ _result2)) < (int)0;
                    ctx.R1 = _result2;
                    // R2 carries the halved value and R3 is set to 1, as a flag-setting move
                    // would.
                    ctx.R2 = ctx.R8;
                    uint _result3 = 1;
                    ctx.N = (int)_result3 < (int)0;
                    ctx.Z = _result3 == 0;
                    ctx.R3 = _result3;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134576599;
                    Funcs.sub_806F370_Async(ctx);
                    if (IsUnwinding && !TryResumeAt(134576598)) {
                        return;
                    }
                    Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                    ctx.R1 = ctx.R13 + 24;
                    ctx.R2 = 0;
                    ctx.R0 = ctx.R1;
                    // The callee can update the flag through the pointer passed at stack offset 0.
                    ctx.R0 = Read8(ctx.R0, 0xD100D100);
                    uint _arg13 = ctx.R0;
                    uint _arg23 = 0;
                    uint _result4 = (uint)(_arg13 - (long)_arg23);
                    ctx.N = (int)_result4 < (int)0;
                    ctx.Z = _result4 == 0;
                    ctx.C = _arg13 >= _arg23;
                    ctx.V = (int)((_arg13 ^ _arg23) & (_arg13 ^ _result4)) < (int)0;
                    // Inverts the flag: a nonzero byte is rewritten as 0, and zero becomes 1.
                    if (!ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        uint _result5 = 1U;
                        ctx.N = (int)_result5 < (int)0;
                        ctx.Z = _result5 == 0;
                        ctx.R2 = _result5;
                    }
                    Cycles += ROMFetch(0, 1, 1, 0, 0);
                    Write8(ctx.R1, (byte)ctx.R2);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                // The epilogue is shared by both paths and returns the flag byte in R0.
                Cycles += 4 + ROMFetch(3, 0, 3, 1, 3);
                ctx.R0 = ctx.R13 + 24;
                ctx.R0 = Read8(ctx.R0, 0xBC38BC38);
                // Drops the locals, then pops the saved high registers through R3 to R5 into R8 to
                // R10.
                ctx.R13 = ctx.R13 + 28;
                ctx.R3 = Read32(ctx.R13, 0x46A146A1);
                ctx.R4 = Read32(ctx.R13 + 4, 0x46A146A1);
                ctx.R5 = Read32(ctx.R13 + 8, 0x46A146A1);
                Cycles -= SequentialSaving(ctx.R13, 3);
                ctx.R13 = ctx.R13 + 12;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                ctx.R4 = Read32(ctx.R13, 0x47084708);
                ctx.R5 = Read32(ctx.R13 + 4, 0x47084708);
                ctx.R6 = Read32(ctx.R13 + 8, 0x47084708);
                ctx.R7 = Read32(ctx.R13 + 12, 0x47084708);
                Cycles -= SequentialSaving(ctx.R13, 4);
                ctx.R13 = ctx.R13 + 16;
                // The pushed link register is popped into R1 and used as the return target.
                ctx.R1 = Read32(ctx.R13, 0xD018D018);
                ctx.R13 = ctx.R13 + 4;
                uint _addr = ctx.R1;
                Cycles += JumpCycles(_addr, (_addr & 1) != 0);
                // A match with savedLR is an ordinary return to the caller. Any other target goes
                // through IndirectJump.
                if ((_addr & ~1U) != savedLR) {
                    // The unsigned subtraction covers this routine's own span of 150 bytes in one
                    // compare. Targets inside it raise JumpError instead of jumping.
                    if ((_addr & ~1U) - 134576502 < 150) {
                        throw JumpError(nameof(SuperFangMoveAction), 134576646, _addr);
                    }
                    IndirectJump(ctx, _addr);
                }
            }
            /// <summary>
            /// R0 and R1 are kept in R5 and R6. Each one's word at offset 112 is followed to a
            /// record whose halfword at offset 14 is changed.
            /// </summary>
            public static void PainSplitMoveAction(RecompContext ctx) {
                uint savedLR = ctx.R14 & ~1U;
                // Entry cost is charged up front, so scheduler events due by now run before any
                // memory is touched.
                Cycles += 7 + ROMFetch(6, 3, 9, 2, 6);
                if (Cycles >= NextEvent) {
                    HandleEvents(ctx);
                }
                ctx.R13 = ctx.R13 - 20;
                Write32(ctx.R13, ctx.R4);
                Write32(ctx.R13 + 4, ctx.R5);
                Write32(ctx.R13 + 8, ctx.R6);
                Write32(ctx.R13 + 12, ctx.R7);
                Write32(ctx.R13 + 16, ctx.R14);
                Cycles -= SequentialSaving(ctx.R13, 5);
                // R8 is saved through R7 because it later holds the first record pointer across
                // calls.
                ctx.R7 = ctx.R8;
                ctx.R13 = ctx.R13 - 4;
                Write32(ctx.R13, ctx.R7);
                ctx.R5 = ctx.R0;
                ctx.R6 = ctx.R1;
                ctx.R2 = Word(ctx.R5 + 112, 0x6F306F30);
                ctx.R8 = ctx.R2;
                ctx.R0 = Word(ctx.R6 + 112, 0x210E210E);
                ctx.R3 = ctx.R0;
                ctx.R1 = 14;
                ctx.R0 = SignedHalfword(ctx.R2 + ctx.R1, 0x5F195F19);
                ctx.R4 = 14;
                ctx.R1 = SignedHalfword(ctx.R3 + ctx.R4, 0x0FC10FC1);
                // The two signed halfwords are summed and halved toward zero. For example, 30 and
                // 11 give 41, then 20, which is written to both records.
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = ctx.R0 >> 31;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = (uint)((int)ctx.R0 >> 1);
                Write16(ctx.R2 + 14, (ushort)ctx.R0);
                Write16(ctx.R3 + 14, (ushort)ctx.R0);
                ctx.R7 = 14;
                // Compares the new value with the signed halfword at offset 16 of the same record.
                ctx.R1 = SignedHalfword(ctx.R2 + ctx.R7, 0x27102710);
                ctx.R4 = Halfword(ctx.R2 + 16, 0x5FD05FD0);
                ctx.R7 = 16;
                ctx.R0 = SignedHalfword(ctx.R2 + ctx.R7, 0xDD00DD00);
                uint _arg1 = ctx.R1;
                uint _arg2 = ctx.R0;
                uint _result = (uint)(_arg1 - (long)_arg2);
                ctx.N = (int)_result < (int)0;
                ctx.Z = _result == 0;
                ctx.V = (int)((_arg1 ^ _arg2) & (_arg1 ^ _result)) < (int)0;
                // No write happens when the value is less than or equal to the cap. Otherwise the
                // cap is copied into offset 14, so 20 with a cap of 15 is stored as 15.
                if (ctx.Z || ctx.N != ctx.V) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(0, 1, 0, 0, 0);
                    Write16(ctx.R2 + 14, (ushort)ctx.R4);
                }
                Cycles += 3 + ROMFetch(2, 0, 2, 1, 2);
                ctx.R0 = 14;
                // The same cap is applied to the second record, with its own halfword at offset
                // 16.
                ctx.R1 = SignedHalfword(ctx.R3 + ctx.R0, 0x24102410);
                ctx.R2 = Halfword(ctx.R3 + 16, 0x5F185F18);
                ctx.R4 = 16;
                ctx.R0 = SignedHalfword(ctx.R3 + ctx.R4, 0xDD00DD00);
                uint _arg11 = ctx.R1;
                uint _arg21 = ctx.R0;
                uint _result1 = (uint)(_arg11 - (long)_arg21);
                ctx.N = (int)_result1 < (int)0;
                ctx.Z = _result1 == 0;
                ctx.V = (int)((_arg11 ^ _arg21) & (_arg11 ^ _result1)) < (int)0;
                if (ctx.Z || ctx.N != ctx.V) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(0, 1, 0, 0, 0);
                    Write16(ctx.R3 + 14, (ushort)ctx.R2);
                }
                Cycles += 1 + ROMFetch(5, 1, 1, 0, 1);
                // R4 holds a fixed buffer address. The first call fills it from R5, and the second
                // fills the slot 80 bytes later from R6.
                ctx.R4 = 0x0202DF98;
                ctx.R0 = ctx.R4;
                uint _arg12 = ctx.R5;
                uint _arg22 = 0;
                // Adding zero copies the argument into R1. R2 is then set to 0 with N and Z
                // updated.
                ulong _full1 = (ulong)_arg12 + (ulong)_arg22;
                uint _result2 = (uint)_full1;
                ctx.C = (ulong)_result2 != _full1;
                ctx.V = (int)((_arg12 ^ _result2) & (_arg22 ^ _result2)) < (int)0;
                ctx.R1 = _result2;
                uint _result3 = 0;
                ctx.N = (int)_result3 < (int)0;
                ctx.Z = _result3 == 0;
                ctx.R2 = _result3;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134576735;
                Funcs.SubstitutePlaceholderStringTags(ctx);
                // On an unwind that cannot resume here, the method returns with the frame still
                // pushed.
                if (IsUnwinding && !TryResumeAt(134576734)) {
                    return;
                }
                Cycles += ROMFetch(6, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 + 80;
                ctx.R0 = ctx.R4;
                uint _arg13 = ctx.R6;
                uint _arg23 = 0;
                ulong _full2 = (ulong)_arg13 + (ulong)_arg23;
                uint _result4 = (uint)_full2;
                ctx.C = (ulong)_result4 != _full2;
                ctx.V = (int)((_arg13 ^ _result4) & (_arg23 ^ _result4)) < (int)0;
                ctx.R1 = _result4;
                uint _result5 = 0;
                ctx.N = (int)_result5 < (int)0;
                ctx.Z = _result5 == 0;
                ctx.R2 = _result5;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134576747;
                Funcs.SubstitutePlaceholderStringTags(ctx);
                if (IsUnwinding && !TryResumeAt(134576746)) {
                    return;
                }
                Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                ctx.R1 = ctx.R8;
                // A zero byte at offset 251 of the first record is set to 1; a nonzero byte is
                // left unchanged.
                ctx.R1 = ctx.R1 + 251;
                ctx.R0 = Read8(ctx.R1, 0xD101D101);
                uint _result6 = ctx.R0;
                ctx.Z = (_result6) == 0;
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R0 = 1;
                    Write8(ctx.R1, (byte)ctx.R0);
                }
                Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                // The message routine gets the word at a fixed address in R2, with the two
                // original arguments in R0 and R1.
                ctx.R0 = 0x080FC7EC;
                ctx.R2 = Word(ctx.R0, 0x1C311C31);
                ctx.R0 = ctx.R5;
                uint _arg14 = ctx.R6;
                uint _arg24 = 0;
                ulong _full3 = (ulong)_arg14 + (ulong)_arg24;
                uint _result7 = (uint)_full3;
                ctx.N = (int)_result7 < (int)0;
                ctx.Z = _result7 == 0;
                ctx.C = (ulong)_result7 != _full3;
                ctx.V = (int)((_arg14 ^ _result7) & (_arg24 ^ _result7)) < (int)0;
                ctx.R1 = _result7;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134576773;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (IsUnwinding && !TryResumeAt(134576772)) {
                    return;
                }
                Cycles += 3 + ROMFetch(1, 0, 2, 1, 2);
                // Returns 1 in R0 on every path that completes.
                uint _result8 = 1;
                ctx.N = (int)_result8 < (int)0;
                ctx.Z = _result8 == 0;
                ctx.R0 = _result8;
                // Restores R8 from its own slot before popping R4 to R7.
                ctx.R3 = Read32(ctx.R13, 0xBCF0BCF0);
                ctx.R13 = ctx.R13 + 4;
                ctx.R8 = ctx.R3;
                ctx.R4 = Read32(ctx.R13, 0x47084708);
                ctx.R5 = Read32(ctx.R13 + 4, 0x47084708);
                ctx.R6 = Read32(ctx.R13 + 8, 0x47084708);
                ctx.R7 = Read32(ctx.R13 + 12, 0x47084708);
                Cycles -= SequentialSaving(ctx.R13, 4);
                ctx.R13 = ctx.R13 + 16;
                // The return address is popped into R1 and checked against savedLR as in
                // SuperFangMoveAction.
                ctx.R1 = Read32(ctx.R13, 0xDF98DF98);
                ctx.R13 = ctx.R13 + 4;
                uint _addr = ctx.R1;
                Cycles += JumpCycles(_addr, (_addr & 1) != 0);
                if ((_addr & ~1U) != savedLR) {
                    // Targets within this routine's 138-byte span raise JumpError. Other unmatched
                    // addresses go through IndirectJump.
                    if ((_addr & ~1U) - 134576654 < 138) {
                        throw JumpError(nameof(PainSplitMoveAction), 134576782, _addr);
                    }
                    IndirectJump(ctx, _addr);
                }
            }
        }
    }
}
