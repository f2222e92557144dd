/*
 * Three routines that run against the register context ctx, charge each step to Cycles and run
 * scheduled events once Cycles reaches NextEvent. Each one saves registers on the guest stack in
 * ctx.R13 and restores them on the way out. ReadSavePak reads the pointer at 0x203B188, takes the
 * word it points to as a state number from 0 to 6, and uses the table at 0x80124A8 to pick one
 * step. That step may call helpers and write the next state back. FinishReadSavePak frees that
 * block and zeroes the pointer. PrepareSavePakWrite allocates and fills a 0x20-byte block, stores
 * its pointer at 0x203B18C, opens a dialogue box and sets the block's state word to 3.
 */
using LibRecomp;

using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Advances the state machine by one step per call. It returns 1 in R0 unless the step at
        /// 0x8012548 runs, which returns 0.
        /// </summary>
        public static void ReadSavePak(RecompContext ctx) {
            // Caller's return address with bit 0 cleared. If the address popped at the end matches
            // it, the method just returns to its C# caller instead of jumping.
            var UwU = ctx.R14 & 0xFFFFFFFE;
            Cycles += 3 + ROMFetch(3, 2, 2, 2, 1);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            // Pushes R4, R5 and R14 in one block, then reserves 8 more bytes. The helper writes a
            // word at [sp] and uses [sp+4]. Cycles is reduced by SequentialSaving for the three
            // consecutive stores.
            var sp = ctx.R13 - 12;
            Write32(sp, ctx.R4);
            Write32(sp + 4, ctx.R5);
            Write32(sp + 8, ctx.R14);
            Cycles -= SequentialSaving(sp, 3);
            ctx.R13 -= 12;
            ctx.R13 -= 8;
            ctx.R1 = 0x203B188;
            // Two loads: R0 gets the block pointer stored at 0x203B188, then the state word at
            // offset 0 of that block. R4 keeps the address 0x203B188 so the steps can reload the
            // pointer.
            ctx.R0 = Word(ctx.R1, 0x1C0C1C0C);
            ctx.R0 = Word(ctx.R0, 0x28062806);
            ctx.R4 = ctx.R1;
            {
                // Compares the state with 6 without setting N. C set and Z clear means the state
                // is above 6 unsigned, so no step runs and the method returns 1. For example, 7
                // gives C=1, Z=0; 6 gives Z=1 and still dispatches.
                var _tmp1 = ctx.R0;
                var _tmp2 = (uint)6;
                var result = _tmp1 - _tmp2;
                ctx.Z = result == 0u;
                ctx.C = _tmp1 >= _tmp2;
                ctx.V = ((_tmp1 ^ _tmp2) & (_tmp1 ^ result)) >> 31 != 0;
            }
            var setResult = true;
            if (ctx.C && !ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 2 + ROMFetch(2, 1, 2, 0, 2);
                // Table lookup: the state times 4 plus 0x80124A8 selects a word-sized entry. For
                // state 2: 8 + 0x80124A8 = 0x80124B0. Bit 0 of the loaded target is cleared before
                // matching the cases. Any unknown target throws SwitchError.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 0x80124A8;
                {
                    var _tmp1 = ctx.R0;
                    var _tmp2 = ctx.R1;
                    var result = _tmp1 + _tmp2;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.C = result < _tmp1;
                    ctx.V = ((_tmp1 ^ result) & (_tmp2 ^ result)) >> 31 != 0;
                    ctx.R0 = result;
                }
                ctx.R0 = Word(ctx.R0, 0);
                var swt = ctx.R0 & 0xFFFFFFFE;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                switch (swt) {
                case 0x80124C4u: //Jump table
                    // Sets the block's state word to 1.
                    Cycles += 1 + ROMFetch(0, 1, 2, 0, 1);
                    ctx.R1 = Word(ctx.R4, 0x60086008);
                    ctx.R0 = 1;
                    Write32(ctx.R1, ctx.R0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    break;
                case 0x80124CCu: //Jump table
                    Cycles += ROMFetch(3, 1, 1, 0, 0);
                    {
                        // R0 = [sp] = 0 after this block, and R0 then points at that stack slot,
                        // which is the argument for ReadSaveFromPak.
                        var result = (uint)0;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0u;
                        ctx.R0 = result;
                    }
                    Write32(ctx.R13, ctx.R0);
                    ctx.R0 = ctx.R13;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80124D7;
                    // R14 is set to the return address before each call. If the call leaves the
                    // context unwinding and execution cannot resume at that address, this method
                    // returns at once.
                    Funcs.ReadSaveFromPak(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80124D6)) return;
                    Cycles += 2 + ROMFetch(1, 2, 2, 2, 1);
                    // Stores ReadSaveFromPak's R0 result at block offset 4, then moves to state 2.
                    ctx.R1 = 0x203B188;
                    ctx.R1 = Word(ctx.R1, 0x20022002);
                    Write32(ctx.R1 + 4, ctx.R0);
                    ctx.R0 = 2;
                    Write32(ctx.R1, ctx.R0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    break;
                case 0x80124E8u: //Jump table
                    Cycles += 2 + ROMFetch(2, 0, 1, 1, 1);
                    ctx.R5 = ctx.R4;
                    ctx.R1 = Word(ctx.R5, 0x28002800);
                    // Reads the word at block offset 4. If it is zero, the next state is 6 and
                    // nothing else runs.
                    ctx.R0 = Word(ctx.R1 + 4, 0xD024D024);
                    {
                        var _tmp1 = ctx.R0;
                        var _tmp2 = (uint)0;
                        var result = _tmp1 - _tmp2;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0u;
                        ctx.C = _tmp1 >= _tmp2;
                        ctx.V = ((_tmp1 ^ _tmp2) & (_tmp1 ^ result)) >> 31 != 0;
                    }
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 1, 0, 0);
                        ctx.R0 = 6;
                        Write32(ctx.R1, ctx.R0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80124F7;
                    Funcs.IsSaveCorrupted(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80124F6)) return;
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // Shifting left by 24 keeps only the low byte of IsSaveCorrupted's result for
                    // the zero test. For example, 0x100 becomes 0 and counts as false.
                    ctx.R0 = ctx.R0 << 24;
                    {
                        var _tmp1 = ctx.R0;
                        var _tmp2 = (uint)0;
                        var result = _tmp1 - _tmp2;
                        ctx.Z = result == 0u;
                        ctx.C = _tmp1 >= _tmp2;
                        ctx.V = ((_tmp1 ^ _tmp2) & (_tmp1 ^ result)) >> 31 != 0;
                    }
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += 2 + ROMFetch(5, 2, 1, 1, 1);
                        // Nonzero byte: opens a dialogue box from 0x80D4354 with R1=0, R2=0 and
                        // R3=0x301, then sets state 3.
                        ctx.R0 = 0x80D4354;
                        ctx.R3 = 0x301;
                        ctx.R1 = 0;
                        {
                            var result = (uint)0;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0u;
                            ctx.R2 = result;
                        }
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8012509;
                        Funcs.CreateDialogueBoxAndPortrait(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8012508)) return;
                        Cycles += 1 + ROMFetch(0, 1, 2, 0, 1);
                        ctx.R1 = Word(ctx.R5, 0x60086008);
                        ctx.R0 = 3;
                        Write32(ctx.R1, ctx.R0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                    // Zero byte: reloads the block pointer through R4 and sets state 4.
                    ctx.R1 = Word(ctx.R4, 0xA801A801);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 1, 0, 0);
                    ctx.R0 = 4;
                    Write32(ctx.R1, ctx.R0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    break;
                case 0x801251Cu: //Jump table
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // Passes the address of the second local word, sp+4, to sub_80144A4.
                    ctx.R0 = ctx.R13 + 4;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8012523;
                    Funcs.sub_80144A4(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8012522)) return;
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {
                        var _tmp1 = ctx.R0;
                        var _tmp2 = (uint)0;
                        var result = _tmp1 - _tmp2;
                        ctx.Z = result == 0u;
                        ctx.C = _tmp1 >= _tmp2;
                        ctx.V = ((_tmp1 ^ _tmp2) & (_tmp1 ^ result)) >> 31 != 0;
                    }
                    // A nonzero result leaves the state unchanged, so this step runs again on the
                    // next call. Zero advances to state 4.
                    if (!ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Cycles += 2 + ROMFetch(1, 1, 0, 1, 1);
                    ctx.R0 = 0x203B188;
                    ctx.R1 = Word(ctx.R0, 0x60086008);
                    Cycles += ROMFetch(1, 1, 1, 0, 0);
                    ctx.R0 = 4;
                    Write32(ctx.R1, ctx.R0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    break;
                case 0x8012534u: //Jump table
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8012539;
                    // Calls sub_8012298 unconditionally, then sets state 6.
                    Funcs.sub_8012298(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8012538)) return;
                    Cycles += 2 + ROMFetch(1, 1, 0, 1, 1);
                    ctx.R0 = 0x203B188;
                    ctx.R1 = Word(ctx.R0, 0x60086008);
                    Cycles += ROMFetch(1, 1, 1, 0, 0);
                    ctx.R0 = 6;
                    Write32(ctx.R1, ctx.R0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    break;
                case 0x8012548u: //Jump table
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {
                        var result = (uint)0;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0u;
                        ctx.R0 = result;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // Skipping setResult leaves R0 at 0 as the return value. This is the only path
                    // that returns 0.
                    setResult = false;
                    break;
                case 0x801254Cu: //Jump table
                    // This target is the shared return-1 point itself, so it only falls through to
                    // set R0 to 1.
                    break;
                default:
                    throw SwitchError("ReadSavePak", 0x801249C, ctx.R0);
                }
            }
            if (setResult) {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                {
                    var result = (uint)1;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.R0 = result;
                }
            }
            // Drops the 8-byte local area, pops R4 and R5, then pops the saved R14 into R1 as the
            // jump target.
            Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 += 8;
            var sp_1 = ctx.R13;
            ctx.R4 = Read32(sp_1, 0x47084708);
            ctx.R5 = Read32(sp_1 + 4, 0x47084708);
            Cycles -= SequentialSaving(sp_1, 2);
            ctx.R13 += 8;
            var sp_3 = ctx.R13;
            ctx.R1 = Read32(sp_3, 0);
            ctx.R13 += 4;
            var _self_1 = ctx.R1;
            Cycles += JumpCycles(_self_1, (_self_1 & 1) != 0);
            // A return address that differs from the entry one is only accepted outside this
            // routine's own range, 0x8012486 up to 0x8012486+208 = 0x8012556. Inside that range it
            // throws JumpError; otherwise IndirectJump continues at the address.
            if ((_self_1 & 0xFFFFFFFE) != UwU) {
            if ((_self_1 & 0xFFFFFFFE) - 0x8012486u < 1*13 * 16) {
                throw JumpError("ReadSavePak", 0x8012554, _self_1);
            }
            IndirectJump(ctx, _self_1);
            }
        }
        /// <summary>
        /// Releases the block pointed to by 0x203B188, if any, and clears the pointer so later
        /// reads see zero.
        /// </summary>
        public static void FinishReadSavePak(RecompContext ctx) {
            var UwU = ctx.R14 & 0xFFFFFFFE;
            Cycles += 2 + ROMFetch(2, 2, 1, 2, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            // Pushes R4 and R14. R4 holds 0x203B188 across the MemoryFree call.
            var sp = ctx.R13 - 8;
            Write32(sp, ctx.R4);
            Write32(sp + 4, ctx.R14);
            Cycles -= SequentialSaving(sp, 2);
            ctx.R13 -= 8;
            ctx.R4 = 0x203B188;
            ctx.R0 = Word(ctx.R4, 0xD003D003);
            {
                var _tmp1 = ctx.R0;
                var _tmp2 = (uint)0;
                var result = _tmp1 - _tmp2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = _tmp1 >= _tmp2;
                ctx.V = ((_tmp1 ^ _tmp2) & (_tmp1 ^ result)) >> 31 != 0;
            }
            // A zero pointer skips both the free and the store.
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8012567;
            Funcs.MemoryFree(ctx);
            if (IsUnwinding && !TryResumeAt(0x8012566)) return;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            {
                var result = (uint)0;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.R0 = result;
            }
            // Zeroes the pointer only after MemoryFree returns, so a resumed unwind does not leave
            // it cleared over a live block.
            Write32(ctx.R4, ctx.R0);
            }
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            var sp_1 = ctx.R13;
            // Pops R4, then pops the return address into R0, so R0 holds that address and not a
            // result when the jump happens. The error range is 0x801255A to 0x8012574.
            ctx.R4 = Read32(sp_1, 0x47004700);
            ctx.R13 += 4;
            var sp_2 = ctx.R13;
            ctx.R0 = Read32(sp_2, 0xB188B188);
            ctx.R13 += 4;
            var _self_1 = ctx.R0;
            Cycles += JumpCycles(_self_1, (_self_1 & 1) != 0);
            if ((_self_1 & 0xFFFFFFFE) != UwU) {
            if ((_self_1 & 0xFFFFFFFE) - 0x801255Au < 26) {
                throw JumpError("FinishReadSavePak", 0x801256E, _self_1);
            }
            IndirectJump(ctx, _self_1);
            }
        }
        /// <summary>
        /// Takes a 16-bit id in R0 and builds the write block from it. Afterwards 0x203B18C points
        /// at a 0x20-byte block whose state word is 3.
        /// </summary>
        public static void PrepareSavePakWrite(RecompContext ctx) {
            var UwU = ctx.R14 & 0xFFFFFFFE;
            Cycles += ROMFetch(3, 1, 1, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            var sp = ctx.R13 - 16;
            Write32(sp, ctx.R4);
            Write32(sp + 4, ctx.R5);
            Write32(sp + 8, ctx.R6);
            Write32(sp + 12, ctx.R14);
            Cycles -= SequentialSaving(sp, 4);
            ctx.R13 -= 16;
            // Sign-extends the low 16 bits of R0 into R4. For example, 0xFFFF gives 0xFFFFFFFF and
            // 0x0005 gives 5. C gets the last bit shifted out. R0 keeps the value shifted left by
            // 16, and that is what sub_80993D8 receives.
            ctx.R0 = ctx.R0 << 16;
            ctx.C = (ctx.R0 & 0x8000) != 0;
            {
                var result = (uint)((int)ctx.R0 >> 16);
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.R4 = result;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801257F;
            Funcs.sub_80993D8(ctx);
            if (IsUnwinding && !TryResumeAt(0x801257E)) return;
            Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
            ctx.R5 = 0x203B18C;
            // MemoryAlloc is called with size 0x20 in R0 and 5 in R1. The returned pointer is
            // stored at 0x203B18C, which R5 keeps.
            ctx.R0 = 0x20;
            {
                var result = (uint)5;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.R1 = result;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8012589;
            Funcs.MemoryAlloc(ctx);
            if (IsUnwinding && !TryResumeAt(0x8012588)) return;
            Cycles += ROMFetch(2, 2, 2, 2, 0);
            Write32(ctx.R5, ctx.R0);
            ctx.R6 = 0;
            ctx.R1 = 0;
            // Initial fields: halfword 28 holds the id, and words 12 and 16 are zeroed so they
            // stay 0 when the id is 0.
            Write16(ctx.R0 + 28, (ushort)ctx.R4);
            Write32(ctx.R0 + 12, ctx.R1);
            Write32(ctx.R0 + 16, ctx.R1);
            var _self_1 = ctx.R4;
            ctx.Z = _self_1 == 0u;
            // An id of 0 skips the sprite lookup and all fields set in the else branch.
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            {
                var _tmp1 = ctx.R4;
                var _tmp2 = (uint)0;
                var result = _tmp1 + _tmp2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = result < _tmp1;
                ctx.V = ((_tmp1 ^ result) & (_tmp2 ^ result)) >> 31 != 0;
                ctx.R0 = result;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801259F;
            // The sign-extended id is passed in R0. The returned pointer goes to offset 12, and
            // the word at pointer+4 goes to offset 16.
            Funcs.GetDialogueSpriteDataPtr(ctx);
            if (IsUnwinding && !TryResumeAt(0x801259E)) return;
            Cycles += 5 + ROMFetch(0, 2, 2, 9, 1);
            ctx.R1 = Word(ctx.R5, 0x68406840);
            Write32(ctx.R1 + 12, ctx.R0);
            ctx.R0 = Word(ctx.R0 + 4, 0x760E760E);
            Write32(ctx.R1 + 16, ctx.R0);
            // R6 is 0, so bytes 24, 25 and 26 are cleared. Halfwords 20 and 22 get 2 and 8.
            Write8(ctx.R1 + 24, (byte)ctx.R6);
            ctx.R0 = Word(ctx.R5, 0x68286828);
            Write8(ctx.R0 + 25, (byte)ctx.R6);
            ctx.R0 = Word(ctx.R5, 0x68296829);
            Write8(ctx.R0 + 26, (byte)ctx.R6);
            ctx.R1 = Word(ctx.R5, 0x82888288);
            ctx.R0 = 2;
            Write16(ctx.R1 + 20, (ushort)ctx.R0);
            ctx.R0 = 8;
            Write16(ctx.R1 + 22, (ushort)ctx.R0);
            }
            Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            ctx.R1 = Word(ctx.R5, 0x28002800);
            // Offset 12 chooses how the dialogue box opens. If it is zero, R2 is 0. Otherwise R2
            // is the address of offset 12 inside the block. Both paths use 0x80D4398 with R1=0 and
            // R3=32.
            ctx.R0 = Word(ctx.R1 + 12, 0xD00CD00C);
            {
                var _tmp1 = ctx.R0;
                var _tmp2 = (uint)0;
                var result = _tmp1 - _tmp2;
                ctx.Z = result == 0u;
                ctx.C = _tmp1 >= _tmp2;
                ctx.V = ((_tmp1 ^ _tmp2) & (_tmp1 ^ result)) >> 31 != 0;
            }
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                Cycles += 1 + ROMFetch(5, 1, 1, 0, 1);
                ctx.R0 = 0x80D4398;
                ctx.R1 = 0;
                ctx.R2 = 0;
                {
                    var result = (uint)32;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.R3 = result;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80125E9;
                Funcs.CreateDialogueBoxAndPortrait(ctx);
                if (IsUnwinding && !TryResumeAt(0x80125E8)) return;
            } else {
            Cycles += 1 + ROMFetch(6, 1, 1, 0, 1);
            ctx.R2 = ctx.R1;
            {
                var _tmp1 = ctx.R2;
                var _tmp2 = (uint)12;
                var result = _tmp1 + _tmp2;
                ctx.C = result < _tmp1;
                ctx.V = ((_tmp1 ^ result) & (_tmp2 ^ result)) >> 31 != 0;
                ctx.R2 = result;
            }
            ctx.R0 = 0x80D4398;
            ctx.R1 = 0;
            {
                var result = (uint)32;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.R3 = result;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80125D1;
            Funcs.CreateDialogueBoxAndPortrait(ctx);
            if (IsUnwinding && !TryResumeAt(0x80125D0)) return;
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += 4 + ROMFetch(1, 2, 2, 3, 1);
            // Reloads the block pointer from 0x203B18C after the calls and writes state 3 at
            // offset 0.
            ctx.R0 = 0x203B18C;
            ctx.R1 = Word(ctx.R0, 0x60086008);
            {
                var result = (uint)3;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.R0 = result;
            }
            Write32(ctx.R1, ctx.R0);
            var sp_4 = ctx.R13;
            // Pops R4 to R6, then pops the return address into R0. The error range is 0x8012576 to
            // 0x8012576+138 = 0x8012600.
            ctx.R4 = Read32(sp_4, 0x47004700);
            ctx.R5 = Read32(sp_4 + 4, 0x47004700);
            ctx.R6 = Read32(sp_4 + 8, 0x47004700);
            Cycles -= SequentialSaving(sp_4, 3);
            ctx.R13 += 12;
            var sp_6 = ctx.R13;
            ctx.R0 = Read32(sp_6, 0);
            ctx.R13 += 4;
            var _self_5 = ctx.R0;
            Cycles += JumpCycles(_self_5, (_self_5 & 1) != 0);
            if ((_self_5 & 0xFFFFFFFE) != UwU) {
            if ((_self_5 & 0xFFFFFFFE) - 0x8012576u < 138) {
                throw JumpError("PrepareSavePakWrite", 0x80125F4, _self_5);
            }
            IndirectJump(ctx, _self_5);
            }
        }
    }
}
