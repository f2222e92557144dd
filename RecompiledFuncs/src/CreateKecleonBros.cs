/*
 * Two ARM Thumb routines run against the shared RecompContext registers, emulated memory and the
 * Scheduler cycle counter, with N/Z/C/V set as each instruction would set them. CreateKecleonBros
 * allocates a work block and stores its pointer in the global word at 0x203B210. It then fills
 * fields according to the mode passed in R0, runs name setup for modes 0–3, attaches dialogue
 * sprite data, calls SetKecleonBrosState with 0 and returns 1 in R0. KecleonBrosCallback reads a
 * state word at offset 8 of the block, through that same global, and dispatches through a jump
 * table in emulated memory to one handler, returning 3 or 0.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void CreateKecleonBros(RecompContext ctx) {
            // The entry return address, with its Thumb bit cleared, is kept so the address popped
            // at exit can be checked against it.
            uint RegistersR14LSBCleared = ctx.R14 & ~1u;
            // Entry cycles are charged first, and pending events are serviced before any register
            // or memory changes.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint _sp = ctx.R13;
            // Pushes R4, R5 and R14 as one 12-byte block below SP, lowest register at the lowest
            // address. SP is lowered only after the writes, and SequentialSaving takes back cycles
            // for the consecutive words.
            uint _sp_tmp0 = _sp - 12u;
            Memory.Write32(_sp_tmp0 + 0u, ctx.R4);
            Memory.Write32(_sp_tmp0 + 4u, ctx.R5);
            Memory.Write32(_sp_tmp0 + 8u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp_tmp0, 3); ctx.R13 = _sp - 12u;
            // Copies the mode argument from R0 into R4 so it survives the MemoryAlloc call.
            uint _alu_a = ctx.R0; uint _alu_b = 0x0u; uint _alu_r = _alu_a + _alu_b;
            ctx.V = (((_alu_a ^ _alu_r) & (_alu_b ^ _alu_r)) >> 31) != 0;
            ctx.R4 = _alu_r;
            ctx.R5 = 0x203B210u;
            // MemoryAlloc gets size 0xA4 << 1 = 0x148 (328) bytes in R0 and 8 in R1.
            ctx.R0 = 0xA4u;
            ctx.C = (ctx.R0 & 0x80000000u) != 0;
            ctx.R0 = ctx.R0 << 1;
            ctx.R1 = 0x8u;
            ctx.N = ((int)ctx.R1) < 0; ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the return address with the Thumb bit set. If the call leaves the context
            // unwinding and TryResumeAt cannot resume at the call site, the routine returns at
            // once without popping its stack.
            ctx.R14 = 0x8018B11u;
            Funcs.MemoryAlloc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8018B10u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 2, 2, 3, 0);
            // The new block pointer goes into the global at 0x203B210 and stays in R1. Words at
            // +40, +44 and +48 are zeroed, and word +0 holds the mode.
            ctx.R1 = ctx.R0;
            Memory.Write32(ctx.R5, ctx.R1);
            ctx.R2 = 0x0u;
            Memory.Write32(ctx.R1 + 40u, ctx.R2);
            Memory.Write32(ctx.R1 + 44u, ctx.R2);
            Memory.Write32(ctx.R1 + 48u, ctx.R2);
            Memory.Write32(ctx.R1, ctx.R4);
            // Maps the mode in R4 to _mode by unsigned tests. R4 = 1 gives 1. R4 = 0 fails 1 <= 0,
            // so C is clear and _mode is 0. R4 = 2 gives 2 and R4 = 3 gives 3. Any other value,
            // such as 7 or 0xFFFFFFFF, gives 4.
            _alu_r = ctx.R4 - 0x1u;
            ctx.Z = _alu_r == 0;
            int _mode;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                _mode = 1;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                _alu_a = ctx.R4; _alu_b = 0x1u;
                ctx.C = (_alu_b <= _alu_a);
                if (!ctx.C) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    _mode = 0;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    _alu_r = ctx.R4 - 0x2u;
                    ctx.Z = _alu_r == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        _mode = 2;
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        _alu_a = ctx.R4; _alu_b = 0x3u; _alu_r = _alu_a - _alu_b;
                        ctx.Z = _alu_r == 0; ctx.V = (((_alu_a ^ _alu_b) & (_alu_a ^ _alu_r)) >> 31) != 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            _mode = 3;
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            _mode = 4;
                        }
                    }
                }
            }
            // Mode 1 stores the mode byte (1) at +4 and zeroes word +0xE4, reloading the block
            // pointer from the global.
            if (_mode == 1) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 2, 2, 1, 0);
                Memory.Write8(ctx.R1 + 4u, (byte)(ctx.R4));
                ctx.R0 = Loads.Word(ctx.R5, 0x60026002u);
                ctx.R0 = ctx.R0 + 0xE4u;
                Memory.Write32(ctx.R0, ctx.R2);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else if (_mode == 0 || _mode == 2) {
                // Mode 0 stores byte 1 at +4 and mode 2 stores byte 0. Both then point word +0xE4
                // at the block's own +0xD4 field. For a block at 0x2001000, the word at 0x20010E4
                // becomes 0x20010D4.
                if (_mode == 0) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                    ctx.R0 = 0x1u;
                    Memory.Write8(ctx.R1 + 4u, (byte)(ctx.R0));
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    Memory.Write8(ctx.R1 + 4u, (byte)(ctx.R2));
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R5, 0x31E431E4u);
                ctx.R1 = ctx.R0;
                ctx.R1 = ctx.R1 + 0xE4u;
                ctx.R0 = ctx.R0 + 0xD4u;
                Memory.Write32(ctx.R1, ctx.R0);
            }
            // Modes 0–2 share one name-setup call site. Mode 3 first clears byte +4 and word
            // +0xE4, then uses its own call site. Mode 4 skips name setup. The two resumeBase
            // values let unwinding resume at the matching call site.
            if (_mode <= 2) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                // A false result means unwinding could not resume, so the routine stops here, as
                // after its direct calls.
                if (!SetUpKecleonNames(ctx, 0x8018B5Cu)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else if (_mode == 3) {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 3, 2, 2, 0);
                Memory.Write8(ctx.R1 + 4u, (byte)(ctx.R2));
                ctx.R0 = Loads.Word(ctx.R5, 0x60026002u);
                ctx.R0 = ctx.R0 + 0xE4u;
                Memory.Write32(ctx.R0, ctx.R2);
                if (!SetUpKecleonNames(ctx, 0x8018B94u)) return;
            }
            // Tail shared by every mode. GetDialogueSpriteDataPtr gets 0xBE << 1 = 0x17C (380) in
            // R0, with flags set as for a left shift.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0xBEu;
            _alu_r = ctx.R0 << 1;
            ctx.N = (((int)_alu_r) < 0); ctx.Z = (_alu_r == 0); ctx.C = (ctx.R0 & 0x80000000u) != 0;
            ctx.R0 = _alu_r;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8018BB7u;
            Funcs.GetDialogueSpriteDataPtr(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8018BB6u)) return;
            // The block pointer is reloaded from 0x203B210 because SetUpKecleonNames overwrites R4
            // and R5. The returned pointer goes into +0xD4, and the word at its offset 4 is copied
            // into +0xD8.
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(9, 7, 8, 5, 2);
            ctx.R2 = 0x203B210u;
            ctx.R3 = Loads.Word(ctx.R2, 0x31D431D4u);
            ctx.R1 = ctx.R3;
            ctx.R1 = ctx.R1 + 0xD4u;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R1 = ctx.R1 + 0x4u;
            ctx.R0 = Loads.Word(ctx.R0 + 4u, 0x1C181C18u);
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R0 = ctx.R3;
            ctx.R0 = ctx.R0 + 0xE0u;
            ctx.R1 = 0x0u;
            // Bytes +0xE0, +0xE1 and +0xE2 are cleared, reloading the block pointer from the
            // global before each store.
            Memory.Write8(ctx.R0, (byte)(ctx.R1));
            ctx.R0 = Loads.Word(ctx.R2, 0x70017001u);
            ctx.R0 = ctx.R0 + 0xE1u;
            Memory.Write8(ctx.R0, (byte)(ctx.R1));
            ctx.R0 = Loads.Word(ctx.R2, 0x70017001u);
            ctx.R0 = ctx.R0 + 0xE2u;
            Memory.Write8(ctx.R0, (byte)(ctx.R1));
            // Halfword +0xDC is set to 2 and halfword +0xDE to 8.
            ctx.R1 = Loads.Word(ctx.R2, 0x32DC32DCu);
            ctx.R2 = ctx.R1;
            ctx.R2 = ctx.R2 + 0xDCu;
            ctx.R0 = 0x2u;
            Memory.Write16(ctx.R2, (ushort)(ctx.R0));
            _alu_a = ctx.R1; _alu_b = 0xDEu; _alu_r = _alu_a + _alu_b;
            ctx.C = _alu_r < _alu_a; ctx.V = (((_alu_a ^ _alu_r) & (_alu_b ^ _alu_r)) >> 31) != 0;
            ctx.R1 = _alu_r;
            ctx.R0 = 0x8u;
            Memory.Write16(ctx.R1, (ushort)(ctx.R0));
            // SetKecleonBrosState is called with 0 in R0.
            ctx.R0 = 0x0u;
            ctx.N = false; ctx.Z = true;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8018BF1u;
            Funcs.SetKecleonBrosState(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8018BF0u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Returns 1 in R0. R4 and R5 are restored from the words pushed at entry, then the
            // saved R14 is popped into R1 as the return target.
            ctx.R0 = 0x1u;
            ctx.N = false; ctx.Z = false;
            uint _ct10 = ctx.R13;
            ctx.R4 = Memory.Read32(_ct10 + 0u, 0x47084708u);
            ctx.R5 = Memory.Read32(_ct10 + 4u, 0x47084708u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_ct10, 2); ctx.R13 = _ct10 + 8u;
            uint _pop21 = ctx.R13;
            ctx.R1 = Memory.Read32(_pop21 + 0u, 0xE5D8E5D8u);
            ctx.R13 = _pop21 + 4u;
            uint _ret27 = (ctx.R1);
            Scheduler.Cycles += CPUTiming.JumpCycles(_ret27, (_ret27 & 1u) != 0);
            // If the popped address is not the entry R14, a target between 0x8018B02 and 0x8018C04
            // (exclusive) throws JumpError; any other target goes to IndirectJump. The unsigned
            // subtraction wraps addresses below 0x8018B02, so one compare checks both bounds.
            if ((_ret27 & ~1u) != RegistersR14LSBCleared) {
                if ((_ret27 & ~1u) - 0x8018B02u < 0x102u) {
                    throw Recomp.JumpError("CreateKecleonBros", 0x8018BF6u, _ret27);
                }
                Recomp.IndirectJump(ctx, _ret27);
            }

            // resumeBase is the resume address of the first call; later calls use fixed offsets
            // from it. The helper overwrites R0, R1, R4, R5 and R14, and returns false when
            // unwinding cannot resume.
            static bool SetUpKecleonNames(RecompContext ctx, uint resumeBase) {
                // CopyYellowMonsterNametoBuffer is called twice with 380 in R1: first with buffer
                // 0x202E5D8, then with 0x202E1C8. GetMonSpecies(380)'s result is then copied by
                // strcpy.
                ctx.R0 = 0x202E5D8u;
                ctx.R5 = 0xBEu;
                ctx.R5 = ctx.R5 << 1;
                uint _alu_a = ctx.R5; uint _alu_b = 0x0u; uint _alu_r = _alu_a + _alu_b;
                ctx.N = (((int)_alu_r) < 0); ctx.Z = (_alu_r == 0); ctx.C = _alu_r < _alu_a; ctx.V = (((_alu_a ^ _alu_r) & (_alu_b ^ _alu_r)) >> 31) != 0;
                ctx.R1 = _alu_r;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = resumeBase + 0x1u;
                Funcs.CopyYellowMonsterNametoBuffer(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(resumeBase)) return false;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                ctx.R4 = 0x202E1C8u;
                ctx.R0 = ctx.R4;
                _alu_a = ctx.R5; _alu_b = 0x0u; _alu_r = _alu_a + _alu_b;
                ctx.N = (((int)_alu_r) < 0); ctx.Z = (_alu_r == 0); ctx.C = _alu_r < _alu_a; ctx.V = (((_alu_a ^ _alu_r) & (_alu_b ^ _alu_r)) >> 31) != 0;
                ctx.R1 = _alu_r;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = resumeBase + 0xBu;
                Funcs.CopyYellowMonsterNametoBuffer(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(resumeBase + 0xAu)) return false;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                _alu_a = ctx.R5; _alu_b = 0x0u; _alu_r = _alu_a + _alu_b;
                ctx.N = (((int)_alu_r) < 0); ctx.Z = (_alu_r == 0); ctx.C = _alu_r < _alu_a; ctx.V = (((_alu_a ^ _alu_r) & (_alu_b ^ _alu_r)) >> 31) != 0;
                ctx.R0 = _alu_r;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = resumeBase + 0x11u;
                Funcs.GetMonSpecies(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(resumeBase + 0x10u)) return false;
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R1 = ctx.R0;
                // The strcpy destination is 0x202E1C8 − 0x50 = 0x202E178, and its source is
                // GetMonSpecies's return value, moved into R1.
                ctx.R4 = ctx.R4 - 0x50u;
                _alu_a = ctx.R4; _alu_b = 0x0u; _alu_r = _alu_a + _alu_b;
                ctx.N = (((int)_alu_r) < 0); ctx.Z = (_alu_r == 0); ctx.C = _alu_r < _alu_a; ctx.V = (((_alu_a ^ _alu_r) & (_alu_b ^ _alu_r)) >> 31) != 0;
                ctx.R0 = _alu_r;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = resumeBase + 0x1Bu;
                Funcs.strcpy(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(resumeBase + 0x1Au)) return false;
                return true;
            }
        }

        public static void KecleonBrosCallback(RecompContext ctx) {
            uint RegistersR14LSBCleared = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 1, 3, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint _sp = ctx.R13;
            // Only R14 is pushed, as a single word below SP.
            Memory.Write32(_sp - 4u, ctx.R14);
            ctx.R13 = _sp - 4u;
            ctx.R0 = 0x203B210u;
            // Follows the global at 0x203B210 to the block, then loads the state word at +8.
            ctx.R0 = Loads.Word(ctx.R0, 0x281F281Fu);
            ctx.R0 = Loads.Word(ctx.R0 + 8u, 0xD869D869u);
            // Unsigned compare with 31. C set and Z clear means state > 31, which goes to the
            // fallback entry. State 31 still uses the table, and 32 or 0xFFFFFFFF do not.
            uint _alu_a = ctx.R0; uint _alu_b = 0x1Fu; uint _alu_r = _alu_a - _alu_b;
            ctx.N = (((int)_alu_r) < 0); ctx.Z = (_alu_r == 0); ctx.C = (_alu_b <= _alu_a); ctx.V = (((_alu_a ^ _alu_b) & (_alu_a ^ _alu_r)) >> 31) != 0;
            uint _entry;
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                _entry = 0x8018CE4u;
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // The table slot is state × 4 + 0x8018C24; for state 3 it is 0x8018C30. The loaded
                // word has its Thumb bit cleared to give _entry.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 0x8018C24u;
                _alu_a = ctx.R0; _alu_b = ctx.R1; _alu_r = _alu_a + _alu_b;
                ctx.N = (((int)_alu_r) < 0); ctx.Z = (_alu_r == 0); ctx.C = _alu_r < _alu_a; ctx.V = (((_alu_a ^ _alu_r) & (_alu_b ^ _alu_r)) >> 31) != 0;
                ctx.R0 = _alu_r;
                ctx.R0 = Loads.Word(ctx.R0, 0x0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                _entry = ctx.R0 & ~1u;
            }
            Action<RecompContext> _handler;
            // Maps each table target to a handler. 0x8018CE0 has no handler. Any other word throws
            // SwitchError carrying the loaded word in R0.
            switch (_entry) {
                case 0x8018CA4u: _handler = Funcs.HandleKecleonBrosMainMenu; break;
                case 0x8018CAAu: _handler = Funcs.sub_80199CC; break;
                case 0x8018CB0u: _handler = Funcs.sub_8019B08; break;
                case 0x8018CB6u: _handler = Funcs.HandleKecleonBrosBuyItemMenu; break;
                case 0x8018CBCu: _handler = Funcs.HandleKecleonBrosSellItemMenu; break;
                case 0x8018CC2u: _handler = Funcs.HandleKecleonBrosBuyItemYesNoMenu; break;
                case 0x8018CC8u: _handler = Funcs.HandleKecleonBrosSellItemYesNoMenu; break;
                case 0x8018CCEu: _handler = Funcs.HandleKecleonBrosSellAllItemsMenu; break;
                case 0x8018CD4u: _handler = Funcs.sub_8019D30; break;
                case 0x8018CDAu: _handler = Funcs.sub_8019D4C; break;
                case 0x8018CE0u: _handler = null; break;
                case 0x8018CE4u: _handler = Funcs.ProceedToKecleonBros1FallbackState; break;
                default: throw Recomp.SwitchError("KecleonBrosCallback", 0x8018C18u, ctx.R0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // The no-handler entry returns 3 without making a call.
            if (_handler == null) {
                ctx.R0 = 0x3u;
                ctx.N = false; ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The handler returns to _entry + 5 (Thumb bit set), and unwinding resumes at
                // _entry + 4.
                ctx.R14 = _entry + 0x5u;
                _handler(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(_entry + 0x4u)) return;
                // Only the fallback entry skips these extra fetch cycles.
                if (_entry != 0x8018CE4u) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // Every entry that calls a handler returns 0.
                ctx.R0 = 0x0u;
                ctx.N = false; ctx.Z = true;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint _pop30 = ctx.R13;
            ctx.R1 = Memory.Read32(_pop30 + 0u, 0x0u);
            ctx.R13 = _pop30 + 4u;
            uint _ret31 = (ctx.R1);
            Scheduler.Cycles += CPUTiming.JumpCycles(_ret31, (_ret31 & 1u) != 0);
            // A mismatched return target between 0x8018C06 and 0x8018CEE (exclusive) throws
            // JumpError; any other target goes to IndirectJump.
            if ((_ret31 & ~1u) != RegistersR14LSBCleared) {
                if ((_ret31 & ~1u) - 0x8018C06u < 0xE8u) {
                    throw Recomp.JumpError("KecleonBrosCallback", 0x8018CECu, _ret31);
                }
                Recomp.IndirectJump(ctx, _ret31);
            }
        }
    }
}
