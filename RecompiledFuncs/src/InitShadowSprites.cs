/*
 * Four routines that run against a shared register context (ctx) and AGBModern.Memory, charging
 * cycles to AGBModern.Scheduler and calling HandleEvents whenever Cycles reaches NextEvent. Each
 * one pushes the registers it uses onto the stack addressed by R13, does its work, restores them
 * and pops a return target. If that target equals the entry R14 the method simply returns; a
 * target inside the routine's own address range throws JumpError, and any other target goes
 * through IndirectJump. Before each call to another Funcs method, R14 is set to a resume address;
 * afterwards, if Recomp.IsUnwinding is set, the method returns early unless TryResumeAt accepts
 * that address. InitShadowSprites and AddShadowSprite both edit 8-byte entries of one table at the
 * same base address: the first resets fields of entries 0 to 2, and the second fills bits of
 * halfwords +2 and +6 in the entry picked by GetShadowSize's result.
 */
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes R0 and R1 as inputs. R0 is kept in R8, scales the copy destination and is added
        /// into the 10-bit field at +4. The low two bits of R1 go into bits 10-11 of that same
        /// field. The method calls OpenFileAndGetFileDataPtr, then CpuCopy seven times, then
        /// CloseFile, and finally rewrites three table entries.
        /// </summary>
        public static void InitShadowSprites(LibRecomp.RecompContext ctx) {
            // Bit 0 of R14 is cleared so the comparison with the popped target at the end ignores
            // that bit, which JumpCycles receives separately; a match means a plain return.
            uint _returnAddress = ctx.R14 & ~1u;
            // The cost of the whole first straight-line block is added before any of it runs, so
            // pending events are serviced at entry rather than partway through.
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 5, 4, 2, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            {
                // Pushes R4-R7 and R14 as 20 bytes below R13, with R4 at the lowest address. R13
                // only moves after all five stores. The charged cycles are reduced by what
                // SequentialSaving returns for five consecutive words.
                uint _stackPointer = ctx.R13;
                uint _addr = _stackPointer - 20u;
                AGBModern.Memory.Write32(_addr + 0, ctx.R4);
                AGBModern.Memory.Write32(_addr + 4, ctx.R5);
                AGBModern.Memory.Write32(_addr + 8, ctx.R6);
                AGBModern.Memory.Write32(_addr + 12, ctx.R7);
                AGBModern.Memory.Write32(_addr + 16, ctx.R14);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_addr, 5);
                ctx.R13 = _stackPointer - 20u;
            }
            // R8-R10 are copied into R5-R7 so the next block can push them; the pops near the end
            // bring them back through R3-R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            {
                // After this push the stack holds, from low to high, the copies of R8, R9 and R10,
                // then R4-R7 and R14: 32 bytes in all.
                uint _stackPointer = ctx.R13;
                uint _addr = _stackPointer - 12u;
                AGBModern.Memory.Write32(_addr + 0, ctx.R5);
                AGBModern.Memory.Write32(_addr + 4, ctx.R6);
                AGBModern.Memory.Write32(_addr + 8, ctx.R7);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_addr, 3);
                ctx.R13 = _stackPointer - 12u;
            }
            // One more word is reserved and filled with incoming R1, because R1 is overwritten by
            // the call arguments. It is read back from [R13] after the copies and dropped at the
            // end. R8 keeps incoming R0 for the same reason.
            ctx.R13 = ctx.R13 - 4u;
            ctx.R8 = ctx.R0;
            AGBModern.Memory.Write32(ctx.R13, ctx.R1);
            // Fixed arguments for OpenFileAndGetFileDataPtr. R14 is set to the resume address,
            // which is one above the value later passed to TryResumeAt.
            ctx.R0 = 135296700u;
            ctx.R1 = 138084352u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134800725u;
            Funcs.OpenFileAndGetFileDataPtr(ctx);
            // If the callee left an unwind in progress, execution continues here only if
            // TryResumeAt accepts this address. Otherwise the method returns at once and leaves
            // the unwinding to its own caller. The same check follows every call in this file.
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134800724u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 1, 2, 0, 2);
            // R7 keeps the returned pointer for CloseFile. The copy source is the word at R7+4
            // plus 4. The destination is base + R8*32, so R8 = 3 gives base + 96. R6 = 7 counts
            // the passes.
            ctx.R7 = ctx.R0;
            ctx.R4 = LibRecomp.Loads.Word(ctx.R7 + 4u, 872690692u);
            ctx.R6 = 7u;
            ctx.R4 = ctx.R4 + 4u;
            ctx.R1 = ctx.R8;
            ctx.R0 = ctx.R1 << 5;
            ctx.R2 = 100728832u;
            ctx.R5 = ctx.R0 + ctx.R2;
            // Each pass calls CpuCopy with R0 = destination, R1 = source and R2 = 32, then
            // advances both pointers by 32. R6 counts down and the loop ends when it reaches zero,
            // so exactly seven calls are made and both pointers end 224 bytes further on.
            while (true) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                ctx.R0 = ctx.R5;
                // Moving R4 into R1 through an add of zero updates C and V, and both always come
                // out false here; N and Z are set by the next block instead.
                var _temp = ctx.R4;
                var _temp1 = 0u;
                var _result = _temp + _temp1;
                ctx.C = _result < _temp;
                ctx.V = (int)((_temp ^ _result) & (_temp1 ^ _result)) < 0;
                ctx.R1 = _result;
                {
                    // N and Z are set from the constant 32, so both are false going into CpuCopy.
                    uint _val = 32u;
                    ctx.N = (int)(_val) < 0;
                    ctx.Z = (_val) == 0;
                    ctx.R2 = _val;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134800751u;
                    Funcs.CpuCopy(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134800750u)) {
                        return;
                    }
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R5 = ctx.R5 + 32u;
                ctx.R4 = ctx.R4 + 32u;
                // Only Z is updated by this test; N keeps its earlier value. R6 starts at 7, so Z
                // first becomes true after the seventh call.
                ctx.R6 = ctx.R6 - 1u;
                {
                    uint _val = ctx.R6;
                    ctx.Z = (_val) == 0;
                    if (ctx.Z) {
                        break;
                    }
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // R0 = R7, the pointer returned earlier. Flags are set from it: Z if it is zero, N
            // from bit 31, and C and V are cleared.
            var _temp2 = ctx.R7;
            var _temp3 = 0u;
            var _result1 = _temp2 + _temp3;
            ctx.N = (int)(_result1) < 0;
            ctx.Z = (_result1) == 0;
            ctx.C = _result1 < _temp2;
            ctx.V = (int)((_temp2 ^ _result1) & (_temp3 ^ _result1)) < 0;
            ctx.R0 = _result1;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134800767u;
            Funcs.CloseFile(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134800766u)) {
                return;
            }
            // Setup for the second loop. R6 is the entry index and R12 = 3 is a two-bit mask. R10
            // = 0xF3FF clears bits 10-11, and R9 = 0x3FFF clears bits 14-15. R5 and R7 walk a
            // 12-byte-per-row table from its start.
            AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(8, 3, 4, 0, 4);
            ctx.R6 = 0u;
            ctx.R0 = 3u;
            ctx.R12 = ctx.R0;
            ctx.R1 = 62463u;
            ctx.R10 = ctx.R1;
            ctx.R2 = 16383u;
            ctx.R9 = ctx.R2;
            ctx.R5 = 135296664u;
            ctx.R7 = 0u;
            ctx.R4 = ctx.R12;
            // The saved R1 is reloaded from the reserved stack word and its low two bits are moved
            // to bits 10-11. For example, R1 = 6 gives 6 & 3 = 2, which becomes 0x800.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R13, 44303012u);
            ctx.R4 = ctx.R4 & ctx.R0;
            ctx.R4 = ctx.R4 << 10;
            // Handles entries 0, 1 and 2. R6 is incremented at the end, and the loop leaves when
            // R6 - 2 is positive (signed greater-than), which first happens at R6 = 3.
            while (true) {
                AGBModern.Scheduler.Cycles += 18 + LibRecomp.CPUTiming.ROMFetch(35, 17, 16, 8, 10);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                // The entry address is base + R6*8. Halfword +0 has bits 8, 9, 10-11, 12 and 13
                // cleared in turn and is stored. It is then rewritten with bits 14-15 taken from
                // the low two bits of the word at R5.
                ctx.R3 = ctx.R6 << 3;
                ctx.R0 = 33747944u;
                ctx.R3 = ctx.R3 + ctx.R0;
                ctx.R1 = LibRecomp.Loads.Halfword(ctx.R3, 1074282504u);
                ctx.R0 = 65279u;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R1 = 65023u;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R2 = ctx.R10;
                ctx.R0 = ctx.R0 & ctx.R2;
                ctx.R1 = 61439u;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R1 = 57343u;
                ctx.R0 = ctx.R0 & ctx.R1;
                AGBModern.Memory.Write16(ctx.R3, (ushort)(ctx.R0));
                ctx.R1 = LibRecomp.Loads.Word(ctx.R5, 1074872337u);
                ctx.R2 = ctx.R12;
                ctx.R1 = ctx.R1 & ctx.R2;
                ctx.R1 = ctx.R1 << 14;
                ctx.R2 = ctx.R9;
                ctx.R0 = ctx.R0 & ctx.R2;
                ctx.R0 = ctx.R0 | ctx.R1;
                AGBModern.Memory.Write16(ctx.R3, (ushort)(ctx.R0));
                // Halfword +2 keeps bits 0-8 and 14-15 (mask 0xC1FF) and is stored. Its bits 14-15
                // are then replaced by the low two bits of the word at table+4+R7. Because R7 and
                // R5 advance together from offset 0 and the table base, that word is the one at
                // R5+4.
                ctx.R0 = LibRecomp.Loads.Halfword(ctx.R3 + 2u, 1073823745u);
                ctx.R1 = 49663u;
                ctx.R1 = ctx.R1 & ctx.R0;
                AGBModern.Memory.Write16(ctx.R3 + 2u, (ushort)(ctx.R1));
                ctx.R0 = 135296664u;
                ctx.R0 = ctx.R0 + 4u;
                ctx.R0 = ctx.R7 + ctx.R0;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 1074806800u);
                ctx.R2 = ctx.R12;
                ctx.R0 = ctx.R0 & ctx.R2;
                ctx.R0 = ctx.R0 << 14;
                ctx.R2 = ctx.R9;
                ctx.R1 = ctx.R1 & ctx.R2;
                ctx.R1 = ctx.R1 | ctx.R0;
                AGBModern.Memory.Write16(ctx.R3 + 2u, (ushort)(ctx.R1));
                // Halfword +4 is rebuilt. Bits 0-9 become (word at R5+8 + R8) & 1023, bits 10-11
                // come from R4, and bits 12-15 are cleared by the final 4095 mask. Example: table
                // word 5, R8 = 2 and saved R1 = 1 give 7 | 0x400 = 0x407.
                ctx.R1 = LibRecomp.Loads.Word(ctx.R5 + 8u, 1209747483u);
                ctx.R1 = ctx.R1 + ctx.R8;
                ctx.R0 = 1023u;
                ctx.R1 = ctx.R1 & ctx.R0;
                ctx.R2 = LibRecomp.Loads.Halfword(ctx.R3 + 4u, 33554944u);
                ctx.R0 = 252u;
                ctx.R0 = ctx.R0 << 8;
                ctx.R0 = ctx.R0 & ctx.R2;
                ctx.R0 = ctx.R0 | ctx.R1;
                ctx.R1 = ctx.R10;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R0 = ctx.R0 | ctx.R4;
                ctx.R1 = 4095u;
                ctx.R0 = ctx.R0 & ctx.R1;
                AGBModern.Memory.Write16(ctx.R3 + 4u, (ushort)(ctx.R0));
                // Halfword +6 has bits 0 and 1 cleared; its other bits are written back as loaded.
                ctx.R1 = LibRecomp.Loads.Halfword(ctx.R3 + 6u, 1074282504u);
                ctx.R0 = 65534u;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R1 = 65533u;
                ctx.R0 = ctx.R0 & ctx.R1;
                AGBModern.Memory.Write16(ctx.R3 + 6u, (ushort)(ctx.R0));
                // Each table row is 12 bytes (words at +0, +4 and +8), while each destination
                // entry is 8 bytes.
                ctx.R5 = ctx.R5 + 12u;
                ctx.R7 = ctx.R7 + 12u;
                ctx.R6 = ctx.R6 + 1u;
                {
                    uint _left = ctx.R6;
                    uint _right = 2u;
                    uint _result = _left - _right;
                    ctx.N = (int)_result < 0;
                    ctx.Z = (_result) == 0;
                    ctx.C = _left >= _right;
                    ctx.V = (int)((_left ^ _right) & (_left ^ _result)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Drops the reserved word that held the saved R1.
            ctx.R13 = ctx.R13 + 4u;
            {
                // Pops the copies of R8, R9 and R10 into R3-R5 and moves them back into place. R3
                // still holds R8's old value on return.
                uint _stackPointer = ctx.R13;
                uint _addr = _stackPointer + 0u;
                ctx.R3 = AGBModern.Memory.Read32(_addr + 0, 1184974497u);
                ctx.R4 = AGBModern.Memory.Read32(_addr + 4, 1184974497u);
                ctx.R5 = AGBModern.Memory.Read32(_addr + 8, 1184974497u);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_addr, 3);
                ctx.R13 = _stackPointer + 12u;
            }
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            {
                // Pops R4-R7, leaving only the saved R14 on the stack.
                uint _stackPointer = ctx.R13;
                uint _addr = _stackPointer + 0u;
                ctx.R4 = AGBModern.Memory.Read32(_addr + 0, 1191200512u);
                ctx.R5 = AGBModern.Memory.Read32(_addr + 4, 1191200512u);
                ctx.R6 = AGBModern.Memory.Read32(_addr + 8, 1191200512u);
                ctx.R7 = AGBModern.Memory.Read32(_addr + 12, 1191200512u);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_addr, 4);
                ctx.R13 = _stackPointer + 16u;
            }
            {
                uint _stackPointer = ctx.R13;
                uint _addr = _stackPointer + 0u;
                // The popped return target goes into R0, so R0 holds no result after this method.
                ctx.R0 = AGBModern.Memory.Read32(_addr + 0, 1992062652u);
                ctx.R13 = _stackPointer + 4u;
                uint _target = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(_target, (_target & 1u) != 0);
                // Only a target different from the entry return address is dispatched. A target
                // inside this method's own address range raises JumpError instead of going through
                // IndirectJump.
                if ((_target & ~1u) != _returnAddress) {
                    if ((_target & ~1u) >= 134800702u && (_target & ~1u) < 134801000u) {
                        throw LibRecomp.Recomp.JumpError(nameof(InitShadowSprites), 134800934u, _target);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, _target);
                }
            }
        }
        
        /// <summary>
        /// Takes a 16-bit value in R0 and two pointers in R1 and R2, and returns R0 = 1 on both
        /// paths. Unless the value is 50 or 51, it calls GetShadowSize and computes two fields from
        /// signed halfwords at both pointers plus a per-size offset. It writes those fields into
        /// the entry selected by the size, then calls AddSprite on that entry.
        /// </summary>
        public static void AddShadowSprite(LibRecomp.RecompContext ctx) {
            uint _returnAddress = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(7, 2, 2, 0, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            {
                uint _stackPointer = ctx.R13;
                uint _addr = _stackPointer - 12u;
                AGBModern.Memory.Write32(_addr + 0, ctx.R4);
                AGBModern.Memory.Write32(_addr + 4, ctx.R5);
                AGBModern.Memory.Write32(_addr + 8, ctx.R14);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_addr, 3);
                ctx.R13 = _stackPointer - 12u;
            }
            // R4 and R5 keep the pointer arguments across calls. R1 gets the low 16 bits of R0,
            // sign-extended. R0 becomes (low16 - 50) & 0xFFFF, because adding 4291690496 subtracts
            // 50 << 16 before the shift down.
            ctx.R4 = ctx.R1;
            ctx.R5 = ctx.R2;
            ctx.R0 = ctx.R0 << 16;
            ctx.R1 = (uint)((int)ctx.R0 >> 16);
            ctx.R2 = 4291690496u;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = ctx.R0 >> 16;
            {
                // Only C, Z and V are set. The branch below tests unsigned lower-or-same against
                // 1, so it skips all work when R0 is 0 or 1, that is, when the input's low half is
                // 50 or 51. Example: 52 gives 2 and proceeds; 10 wraps to 65496 and also proceeds.
                uint _left = ctx.R0;
                uint _right = 1u;
                uint _result = _left - _right;
                ctx.Z = (_result) == 0;
                ctx.C = _left >= _right;
                ctx.V = (int)((_left ^ _right) & (_left ^ _result)) < 0;
            }
            if (!ctx.C || ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // GetShadowSize receives the sign-extended value in R0. This move sets N and Z
                // from it and always clears C and V.
                var _temp = ctx.R1;
                var _temp1 = 0u;
                var _result1 = _temp + _temp1;
                ctx.N = (int)(_result1) < 0;
                ctx.Z = (_result1) == 0;
                ctx.C = _result1 < _temp;
                ctx.V = (int)((_temp ^ _result1) & (_temp1 ^ _result1)) < 0;
                ctx.R0 = _result1;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134801027u;
                Funcs.GetShadowSize(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134801026u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 11 + LibRecomp.CPUTiming.ROMFetch(21, 6, 12, 1, 10);
                // Only the low byte of the result is kept. It indexes both the offset table (4
                // bytes per entry) and the 8-byte entry table.
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = ctx.R0 >> 24;
                ctx.R3 = 0u;
                // R2 = signed half at R4+0 + signed half at R5+16 + table offset, later masked to
                // 9 bits. R3 = signed half at R4+2 + signed half at R5+18 - 4, later masked to 12
                // bits. Negative sums wrap into range, e.g. -3 & 511 = 509.
                ctx.R2 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R3, 1592352489u);
                ctx.R3 = 16u;
                ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R5 + ctx.R3, 553787650u);
                ctx.R2 = ctx.R2 + ctx.R1;
                ctx.R1 = 2u;
                ctx.R3 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R1, 1596546857u);
                ctx.R4 = 18u;
                ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R5 + ctx.R4, 1276267538u);
                ctx.R3 = ctx.R3 + ctx.R1;
                ctx.R4 = 135296708u;
                ctx.R1 = ctx.R0 << 2;
                ctx.R1 = ctx.R1 + ctx.R4;
                ctx.R1 = LibRecomp.Loads.Word(ctx.R1, 990132996u);
                ctx.R2 = ctx.R2 + ctx.R1;
                ctx.R3 = ctx.R3 - 4u;
                ctx.R1 = 511u;
                ctx.R2 = ctx.R2 & ctx.R1;
                ctx.R0 = ctx.R0 << 3;
                ctx.R1 = 33747944u;
                // The entry address is base + index*8, in the same table whose entries 0-2
                // InitShadowSprites rewrites.
                var _temp2 = ctx.R0;
                var _temp3 = ctx.R1;
                var _sum = _temp2 + _temp3;
                ctx.V = (int)((_temp2 ^ _sum) & (_temp3 ^ _sum)) < 0;
                ctx.R0 = _sum;
                // Halfword +2 keeps bits 9-15 (0xFE00) and takes R2 in bits 0-8. Example: halves
                // 10 and 3 plus an offset of 2 give 15.
                ctx.R4 = LibRecomp.Loads.Halfword(ctx.R0 + 2u, 34144777u);
                ctx.R1 = 254u;
                ctx.R1 = ctx.R1 << 8;
                ctx.R1 = ctx.R1 & ctx.R4;
                ctx.R1 = ctx.R1 | ctx.R2;
                AGBModern.Memory.Write16(ctx.R0 + 2u, (ushort)(ctx.R1));
                ctx.R1 = 4095u;
                ctx.R3 = ctx.R3 & ctx.R1;
                // C takes bit 28 of R3 before the shift, and that bit is always 0 after the 4095
                // mask. Halfword +6 then keeps its low 4 bits and takes R3 in bits 4-15, so 20
                // becomes 320.
                var _shifted = ctx.R3 << 4;
                ctx.C = (ctx.R3 & (1u << 28)) != 0;
                ctx.R3 = _shifted;
                ctx.R2 = LibRecomp.Loads.Halfword(ctx.R0 + 6u, 1074872337u);
                ctx.R1 = 15u;
                ctx.R1 = ctx.R1 & ctx.R2;
                ctx.R1 = ctx.R1 | ctx.R3;
                AGBModern.Memory.Write16(ctx.R0 + 6u, (ushort)(ctx.R1));
                // AddSprite gets R0 = entry address and R1, R2, R3 = 0, with N false and Z true
                // from the zero.
                ctx.R1 = 0u;
                ctx.R2 = 0u;
                {
                    uint _val = 0u;
                    ctx.N = (int)(_val) < 0;
                    ctx.Z = (_val) == 0;
                    ctx.R3 = _val;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134801111u;
                    Funcs.AddSprite(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134801110u)) {
                        return;
                    }
                }
            }
            // Both paths meet here and R0 = 1 becomes the result.
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            {
                uint _val = 1u;
                ctx.N = (int)(_val) < 0;
                ctx.Z = (_val) == 0;
                ctx.R0 = _val;
            }
            {
                uint _stackPointer = ctx.R13;
                uint _addr = _stackPointer + 0u;
                ctx.R4 = AGBModern.Memory.Read32(_addr + 0, 1191724808u);
                ctx.R5 = AGBModern.Memory.Read32(_addr + 4, 1191724808u);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_addr, 2);
                ctx.R13 = _stackPointer + 8u;
            }
            {
                uint _stackPointer = ctx.R13;
                uint _addr = _stackPointer + 0u;
                // The return target is popped into R1 so the result in R0 survives.
                ctx.R1 = AGBModern.Memory.Read32(_addr + 0, 0u);
                ctx.R13 = _stackPointer + 4u;
                uint _target = ctx.R1;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(_target, (_target & 1u) != 0);
                if ((_target & ~1u) != _returnAddress) {
                    if ((_target & ~1u) >= 134801002u && (_target & ~1u) < 134801140u) {
                        throw LibRecomp.Recomp.JumpError(nameof(AddShadowSprite), 134801116u, _target);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, _target);
                }
            }
        }
        
        /// <summary>
        /// Fills a record at R0 in two parts. The halfword at +0 comes from a table indexed by
        /// RandInt(10). The byte at +2 is a nonzero draw from RandInt(18), tried up to 100 times,
        /// falling back to 2.
        /// </summary>
        public static void GenerateHiddenPower(LibRecomp.RecompContext ctx) {
            uint _returnAddress = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            {
                uint _stackPointer = ctx.R13;
                uint _addr = _stackPointer - 12u;
                AGBModern.Memory.Write32(_addr + 0, ctx.R4);
                AGBModern.Memory.Write32(_addr + 4, ctx.R5);
                AGBModern.Memory.Write32(_addr + 8, ctx.R14);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_addr, 3);
                ctx.R13 = _stackPointer - 12u;
            }
            // R5 keeps the record pointer across the RandInt calls; the add of zero clears C and
            // V.
            var _temp = ctx.R0;
            var _temp1 = 0u;
            var _result = _temp + _temp1;
            ctx.C = _result < _temp;
            ctx.V = (int)((_temp ^ _result) & (_temp1 ^ _result)) < 0;
            ctx.R5 = _result;
            {
                uint _val = 10u;
                ctx.N = (int)(_val) < 0;
                ctx.Z = (_val) == 0;
                ctx.R0 = _val;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134801151u;
                Funcs.RandInt(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134801150u)) {
                    return;
                }
            }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 1, 2, 1, 2);
            // The RandInt result indexes a table of 4-byte words, and only the low 16 bits of the
            // selected word are stored at R5. Example: a result of 3 reads the word at base + 12.
            ctx.R1 = 135310480u;
            ctx.R0 = ctx.R0 << 2;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 603988992u);
            AGBModern.Memory.Write16(ctx.R5, (ushort)(ctx.R0));
            // R4 counts the draws that gave a zero byte.
            ctx.R4 = 0u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Each pass first checks R4 against 99 (signed greater-than) and leaves with R4 = 100
            // after 100 zero draws. Otherwise it draws RandInt(18), stores the low byte at R5+2,
            // and leaves as soon as that byte is nonzero.
            while (true) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint _left = ctx.R4;
                    uint _right = 99u;
                    uint _result1 = _left - _right;
                    ctx.N = (int)_result1 < 0;
                    ctx.Z = (_result1) == 0;
                    ctx.C = _left >= _right;
                    ctx.V = (int)((_left ^ _right) & (_left ^ _result1)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint _val = 18u;
                    ctx.N = (int)(_val) < 0;
                    ctx.Z = (_val) == 0;
                    ctx.R0 = _val;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134801181u;
                    Funcs.RandInt(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134801180u)) {
                        return;
                    }
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                AGBModern.Memory.Write8(ctx.R5 + 2, (byte)(ctx.R0));
                // Shifting left by 24 tests only the stored low byte, so a result such as 256
                // counts as zero.
                ctx.R0 = ctx.R0 << 24;
                {
                    uint _val = ctx.R0;
                    ctx.Z = (_val) == 0;
                    if (!ctx.Z) {
                        break;
                    }
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                ctx.R4 = ctx.R4 + 1u;
            }
            // R4 equals 100 only when every draw gave a zero byte, since an early exit leaves R4
            // at 99 or less. In that case the byte at +2 is set to 2, so it is never zero on
            // return.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint _left = ctx.R4;
                uint _right = 100u;
                uint _result1 = _left - _right;
                ctx.N = (int)_result1 < 0;
                ctx.Z = (_result1) == 0;
                ctx.C = _left >= _right;
                ctx.V = (int)((_left ^ _right) & (_left ^ _result1)) < 0;
            }
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                uint _val = 2u;
                ctx.N = (int)(_val) < 0;
                ctx.Z = (_val) == 0;
                ctx.R0 = _val;
                AGBModern.Memory.Write8(ctx.R5 + 2, (byte)(ctx.R0));
            }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                uint _stackPointer = ctx.R13;
                uint _addr = _stackPointer + 0u;
                ctx.R4 = AGBModern.Memory.Read32(_addr + 0, 1191200512u);
                ctx.R5 = AGBModern.Memory.Read32(_addr + 4, 1191200512u);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_addr, 2);
                ctx.R13 = _stackPointer + 8u;
            }
            {
                uint _stackPointer = ctx.R13;
                uint _addr = _stackPointer + 0u;
                // The return target is popped into R0, so this method leaves no result in R0.
                ctx.R0 = AGBModern.Memory.Read32(_addr + 0, 0u);
                ctx.R13 = _stackPointer + 4u;
                uint _target = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(_target, (_target & 1u) != 0);
                if ((_target & ~1u) != _returnAddress) {
                    if ((_target & ~1u) >= 134801142u && (_target & ~1u) < 134801202u) {
                        throw LibRecomp.Recomp.JumpError(nameof(GenerateHiddenPower), 134801200u, _target);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, _target);
                }
            }
        }
        
        /// <summary>
        /// Returns R0 = 1 if any of 413 records of 88 bytes matches, otherwise R0 = 0. Records
        /// start at the pointer read from a fixed address. A record matches when bit 0 of its first
        /// byte is set and its signed halfword at +8 equals the sign-extended low 16 bits of R0.
        /// </summary>
        public static void HasRecruitedMon(LibRecomp.RecompContext ctx) {
            uint _returnAddress = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 2, 2, 1, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            {
                uint _stackPointer = ctx.R13;
                uint _addr = _stackPointer - 16u;
                AGBModern.Memory.Write32(_addr + 0, ctx.R4);
                AGBModern.Memory.Write32(_addr + 4, ctx.R5);
                AGBModern.Memory.Write32(_addr + 8, ctx.R6);
                AGBModern.Memory.Write32(_addr + 12, ctx.R14);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_addr, 4);
                ctx.R13 = _stackPointer - 16u;
            }
            // R4 sign-extends the low half of R0 so it compares equal to a signed halfword load.
            // For example, 0x1FFFF becomes -1 and matches a stored 0xFFFF.
            ctx.R0 = ctx.R0 << 16;
            ctx.R4 = (uint)((int)ctx.R0 >> 16);
            // R3 is the record index, R2 the record pointer, R6 = 1 the bit-0 mask, and R5 = 206
            // << 1 = 412 the last index tried.
            ctx.R3 = 0u;
            ctx.R0 = 33797212u;
            ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 634267086u);
            ctx.R6 = 1u;
            ctx.R5 = 206u;
            ctx.R5 = ctx.R5 << 1;
            bool _found = false;
            while (true) {
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                // A record with bit 0 clear is skipped without reading its halfword.
                ctx.R1 = AGBModern.Memory.Read8(ctx.R2, 1074282504u);
                ctx.R0 = ctx.R6;
                ctx.R0 = ctx.R0 & ctx.R1;
                {
                    uint _val = ctx.R0;
                    ctx.Z = (_val) == 0;
                }
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R1 = 8u;
                    ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R2 + ctx.R1, 3506688259u);
                    {
                        // This compare leaves N unchanged; only Z decides whether the record
                        // matches.
                        uint _left = ctx.R0;
                        uint _right = ctx.R4;
                        uint _result = _left - _right;
                        ctx.Z = (_result) == 0;
                        ctx.C = _left >= _right;
                        ctx.V = (int)((_left ^ _right) & (_left ^ _result)) < 0;
                    }
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint _val = 1u;
                        ctx.N = (int)(_val) < 0;
                        ctx.Z = (_val) == 0;
                        ctx.R0 = _val;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // _found lets the code after the loop skip setting R0 = 0 when the match
                        // path has already set R0 = 1.
                        _found = true;
                        break;
                    }
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R2 = ctx.R2 + 88u;
                ctx.R3 = ctx.R3 + 1u;
                {
                    uint _left = ctx.R3;
                    uint _right = ctx.R5;
                    uint _result = _left - _right;
                    ctx.N = (int)_result < 0;
                    ctx.Z = (_result) == 0;
                    ctx.C = _left >= _right;
                    ctx.V = (int)((_left ^ _right) & (_left ^ _result)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            if (!_found) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                uint _val = 0u;
                ctx.N = (int)(_val) < 0;
                ctx.Z = (_val) == 0;
                ctx.R0 = _val;
            }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                uint _stackPointer = ctx.R13;
                uint _addr = _stackPointer + 0u;
                ctx.R4 = AGBModern.Memory.Read32(_addr + 0, 1191724808u);
                ctx.R5 = AGBModern.Memory.Read32(_addr + 4, 1191724808u);
                ctx.R6 = AGBModern.Memory.Read32(_addr + 8, 1191724808u);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_addr, 3);
                ctx.R13 = _stackPointer + 12u;
            }
            {
                uint _stackPointer = ctx.R13;
                uint _addr = _stackPointer + 0u;
                // The return target is popped into R1 so the 0 or 1 result in R0 survives.
                ctx.R1 = AGBModern.Memory.Read32(_addr + 0, 3036722432u);
                ctx.R13 = _stackPointer + 4u;
                uint _target = ctx.R1;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(_target, (_target & 1u) != 0);
                if ((_target & ~1u) != _returnAddress) {
                    if ((_target & ~1u) >= 134801206u && (_target & ~1u) < 134801264u) {
                        throw LibRecomp.Recomp.JumpError(nameof(HasRecruitedMon), 134801262u, _target);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, _target);
                }
            }
        }
    }
}
