/*
 * Emulates five guest routines against a shared register context and emulated memory, and charges
 * each step's cycle cost to the scheduler. The two lookup routines turn a signed 16-bit index into
 * an 8-byte record. The record sits in a table whose base pointer is read from 0x203B4B8. They
 * write a pair of words derived from the record to caller buffers and return the record's byte 6
 * in R0. The other three manage a 1024-byte block of 32 slots whose pointer is kept at 0x3001B90:
 * allocation stores that pointer, marks each slot and runs the deletion pass; deletion calls
 * GroundEvent_Delete for each slot whose marker is not -1; freeing runs deletion, releases the
 * block and zeroes the pointer. Each routine pushes its registers on entry, restores them at exit
 * and returns by comparing the popped target with the entry R14.
 */
using static AGBModern.Memory;

namespace RecompiledFuncs;

using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;
using AGBModern;

public static partial class Funcs {
    public static partial class Original {
        // Original: GroundLink_GetPos
        public static void GroundLink_GetPos(RecompContext ctx) {
            // Bit 0 is cleared so the exit check matches the popped return target whether or not
            // that target has its low bit set.
            uint returnAddress = ctx.R14 & ~1u;
            // The entry cost is charged first, and pending scheduler events run as soon as the
            // cycle count reaches NextEvent, so events are serviced at routine entry and at loop
            // heads.
            Scheduler.Cycles += 3 + ROMFetch(5, 2, 4, 0, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4 and the link register as an 8-byte frame, because R4 is reused below to
            // hold the caller's output pointer.
            uint _temp_r13_0 = ctx.R13;
            uint _alloc_sp_0 = _temp_r13_0 - 8u;
            Write32(_alloc_sp_0, ctx.R4);
            Write32(_alloc_sp_0 + 4u, ctx.R14);
            Scheduler.Cycles -= SequentialSaving(_alloc_sp_0, 2);
            ctx.R13 = _temp_r13_0 - 8u;
            ctx.R4 = ctx.R1;
            // Shifting left 16 and then arithmetically right 13 sign-extends the low halfword and
            // multiplies it by the 8-byte record size: index 3 gives 0x30000 >> 13 = 24, and index
            // 0xFFFF gives -8.
            ctx.R0 = ctx.R0 << 16;
            ctx.R1 = 0x203B4B8u;
            ctx.R0 = (uint)((int)ctx.R0 >> 13);

            // R1 receives the table base pointer stored at that address, so R2 becomes the address
            // of the selected record.
            ctx.R1 = Word(ctx.R1, 0x78917891u);

            ctx.R2 = ctx.R1 + ctx.R0;
            // Byte 2 holds the flags for the first word. If the bit with value 4 is set, the
            // caller's word is left untouched. Otherwise byte 0 scaled by 2048 is written, and the
            // bit with value 2 then adds 1024.
            ctx.R1 = Read8(ctx.R2 + 2, 0x40084008u);
            ctx.R0 = 0x4u;
            ctx.R0 = ctx.R0 & ctx.R1;
            uint _var_Z_1 = ctx.R0;
            ctx.Z = _var_Z_1 == 0u;
            if (!ctx.Z) {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + ROMFetch(3, 1, 2, 1, 1);
                ctx.R0 = Read8(ctx.R2 + 0, 0x60236023u);
                // A shift by 11 multiplies by 2048: byte value 5 becomes 10240, or 11264 once the
                // 0x80 << 3 = 1024 offset below is added.
                ctx.R3 = ctx.R0 << 11;
                Write32(ctx.R4, ctx.R3);
                ctx.R1 = Read8(ctx.R2 + 2, 0x40084008u);
                ctx.R0 = 0x2u;
                ctx.R0 = ctx.R0 & ctx.R1;
                uint _var_Z_2 = ctx.R0;
                ctx.Z = _var_Z_2 == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(3, 1, 0, 0, 0);
                    ctx.R1 = 0x80u;
                    ctx.R1 = ctx.R1 << 3;
                    ctx.R0 = ctx.R3 + ctx.R1;
                    Write32(ctx.R4, ctx.R0);
                }
            }
            Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            // The second word at out+4 uses the same logic, driven by flag byte 3 and value byte
            // 1. The explicit compare with zero sets all four flags, but only Z steers the branch.
            ctx.R1 = Read8(ctx.R2 + 3, 0x40084008u);
            ctx.R0 = 0x4u;
            ctx.R0 = ctx.R0 & ctx.R1;
            uint _var_u0_5 = ctx.R0;
            uint _var_u1_5 = 0u;
            uint _var_result_5 = _var_u0_5 - _var_u1_5;
            ctx.N = (int)_var_result_5 < 0;
            ctx.Z = _var_result_5 == 0;
            ctx.C = _var_u0_5 >= _var_u1_5;
            ctx.V = (int)((_var_u0_5 ^ _var_u1_5) & (_var_u0_5 ^ _var_result_5)) < 0;
            if (!ctx.Z) {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + ROMFetch(3, 1, 2, 1, 1);
                ctx.R0 = Read8(ctx.R2 + 1, 0x60636063u);
                ctx.R3 = ctx.R0 << 11;
                Write32(ctx.R4 + 4, ctx.R3);
                ctx.R1 = Read8(ctx.R2 + 3, 0x40084008u);
                ctx.R0 = 0x2u;
                ctx.R0 = ctx.R0 & ctx.R1;
                uint _var_u0_7 = ctx.R0;
                uint _var_u1_7 = 0u;
                uint _var_result_7 = _var_u0_7 - _var_u1_7;
                ctx.N = (int)_var_result_7 < 0;
                ctx.Z = _var_result_7 == 0;
                ctx.C = _var_u0_7 >= _var_u1_7;
                ctx.V = (int)((_var_u0_7 ^ _var_u1_7) & (_var_u0_7 ^ _var_result_7)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(3, 1, 0, 0, 0);
                    ctx.R1 = 0x80u;
                    ctx.R1 = ctx.R1 << 3;
                    uint _var_u0_add_7 = ctx.R3;
                    uint _var_u1_add_7 = ctx.R1;
                    uint _var_result_add_7 = _var_u0_add_7 + _var_u1_add_7;
                    ctx.N = (int)_var_result_add_7 < 0;
                    ctx.Z = _var_result_add_7 == 0;
                    ctx.C = _var_result_add_7 < _var_u0_add_7;
                    ctx.V = (int)((_var_u0_add_7 ^ _var_result_add_7) & (_var_u1_add_7 ^ _var_result_add_7)) < 0;
                    ctx.R0 = _var_result_add_7;
                    Write32(ctx.R4 + 4, ctx.R0);
                }
            }
            Scheduler.Cycles += 3 + ROMFetch(0, 0, 1, 2, 1);
            // Byte 6 of the record is the result left in R0 while the saved R4 and the return
            // target are popped.
            ctx.R0 = Read8(ctx.R2 + 6, 0xBC02BC02u);
            uint _temp_r13_8 = ctx.R13;
            uint _res_ptr_8 = _temp_r13_8;
            ctx.R4 = Read32(_res_ptr_8, 0x47084708u);
            ctx.R13 = _temp_r13_8 + 4u;
            uint _temp_r13_9 = ctx.R13;
            uint _res_ptr_9 = _temp_r13_9;
            // The return target is popped into R1 because R0 already holds the result.
            ctx.R1 = Read32(_res_ptr_9, 0x00000000);
            ctx.R13 = _temp_r13_9 + 4u;
            uint _jump_target_10 = ctx.R1;
            Scheduler.Cycles += JumpCycles(_jump_target_10, (_jump_target_10 & 0x1u) != 0u);
            // A target equal to the entry return address returns normally. A target inside this
            // routine's own address range raises a JumpError. Any other target goes to
            // IndirectJump.
            if ((_jump_target_10 & ~1u) == returnAddress) {
                return;
            } else if ((_jump_target_10 & ~1u) >= 0x080AD8B6u && (_jump_target_10 & ~1u) <= 0x080AD913u) {
                throw Recomp.JumpError("GroundLink_GetPos", 0x080AD90Cu, _jump_target_10);
            } else {
                Recomp.IndirectJump(ctx, _jump_target_10);
            }
        }
        // Original: GroundLink_GetArea
        public static void GroundLink_GetArea(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 5 + ROMFetch(6, 2, 4, 4, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // A 12-byte frame saves R4, R5 and the link register, since R5 keeps the second output
            // pointer for the whole routine.
            uint _temp_r13_11 = ctx.R13;
            uint _alloc_sp_11 = _temp_r13_11 - 12u;
            Write32(_alloc_sp_11, ctx.R4);
            Write32(_alloc_sp_11 + 4u, ctx.R5);
            Write32(_alloc_sp_11 + 8u, ctx.R14);
            Scheduler.Cycles -= SequentialSaving(_alloc_sp_11, 3);
            ctx.R13 = _temp_r13_11 - 12u;
            // R1 and R2 are the two output pairs and R3 points to a source pair of words. R1 and
            // R2 move to R4 and R5 before the index scaling reuses them for the table lookup.
            ctx.R4 = ctx.R1;
            ctx.R5 = ctx.R2;
            ctx.R0 = ctx.R0 << 16;
            ctx.R1 = 0x203B4B8u;
            ctx.R0 = (uint)((int)ctx.R0 >> 13);

            ctx.R1 = Word(ctx.R1, 0x68186818u);

            ctx.R2 = ctx.R1 + ctx.R0;
            // The source pair is copied into the first output before the flag checks, so it stays
            // there as the default when both value-4 flags are set. R3 must be read here, since
            // the branches below overwrite it as scratch.
            ctx.R0 = Word(ctx.R3, 0x60206020u);
            ctx.R1 = Word(ctx.R3 + 4, 0x60616061u);

            Write32(ctx.R4, ctx.R0);
            Write32(ctx.R4 + 4, ctx.R1);
            // Each word of the first output is overridden from the record exactly as in
            // GroundLink_GetPos.
            ctx.R1 = Read8(ctx.R2 + 2, 0x40084008u);
            ctx.R0 = 0x4u;
            ctx.R0 = ctx.R0 & ctx.R1;
            uint _var_Z_12 = ctx.R0;
            ctx.Z = _var_Z_12 == 0u;
            if (!ctx.Z) {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + ROMFetch(3, 1, 2, 1, 1);
                ctx.R0 = Read8(ctx.R2 + 0, 0x60236023u);
                ctx.R3 = ctx.R0 << 11;
                Write32(ctx.R4, ctx.R3);
                ctx.R1 = Read8(ctx.R2 + 2, 0x40084008u);
                ctx.R0 = 0x2u;
                ctx.R0 = ctx.R0 & ctx.R1;
                uint _var_Z_13 = ctx.R0;
                ctx.Z = _var_Z_13 == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(3, 1, 0, 0, 0);
                    ctx.R1 = 0x80u;
                    ctx.R1 = ctx.R1 << 3;
                    ctx.R0 = ctx.R3 + ctx.R1;
                    Write32(ctx.R4, ctx.R0);
                }
            }
            Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            ctx.R1 = Read8(ctx.R2 + 3, 0x40084008u);
            ctx.R0 = 0x4u;
            ctx.R0 = ctx.R0 & ctx.R1;
            uint _var_Z_16 = ctx.R0;
            ctx.Z = _var_Z_16 == 0u;
            if (!ctx.Z) {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + ROMFetch(3, 1, 2, 1, 1);
                ctx.R0 = Read8(ctx.R2 + 1, 0x60636063u);
                ctx.R3 = ctx.R0 << 11;
                Write32(ctx.R4 + 4, ctx.R3);
                ctx.R1 = Read8(ctx.R2 + 3, 0x40084008u);
                ctx.R0 = 0x2u;
                ctx.R0 = ctx.R0 & ctx.R1;
                uint _var_Z_17 = ctx.R0;
                ctx.Z = _var_Z_17 == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(3, 1, 0, 0, 0);
                    ctx.R1 = 0x80u;
                    ctx.R1 = ctx.R1 << 3;
                    ctx.R0 = ctx.R3 + ctx.R1;
                    Write32(ctx.R4 + 4, ctx.R0);
                }
            }
            Scheduler.Cycles += 7 + ROMFetch(0, 2, 5, 4, 3);
            // The second output is the first output plus record bytes 4 and 5 scaled by 2048. For
            // example, a first word of 11264 and byte 4 equal to 2 give 11264 + 4096 = 15360.
            // Reading back through R4 picks up the source defaults and any overrides alike.
            ctx.R1 = Read8(ctx.R2 + 4, 0x68206820u);
            ctx.R1 = ctx.R1 << 11;
            ctx.R0 = Word(ctx.R4, 0x60286028u);
            ctx.R0 = ctx.R0 + ctx.R1;
            Write32(ctx.R5, ctx.R0);
            ctx.R1 = Read8(ctx.R2 + 5, 0x68606860u);
            ctx.R1 = ctx.R1 << 11;
            ctx.R0 = Word(ctx.R4 + 4, 0x60686068u);
            uint _var_u0_19 = ctx.R0;
            uint _var_u1_19 = ctx.R1;
            uint _var_result_19 = _var_u0_19 + _var_u1_19;
            ctx.N = (int)_var_result_19 < 0;
            ctx.Z = _var_result_19 == 0;
            ctx.C = _var_result_19 < _var_u0_19;
            ctx.V = (int)((_var_u0_19 ^ _var_result_19) & (_var_u1_19 ^ _var_result_19)) < 0;
            ctx.R0 = _var_result_19;
            Write32(ctx.R5 + 4, ctx.R0);
            // Byte 6 of the record is returned, as in GroundLink_GetPos.
            ctx.R0 = Read8(ctx.R2 + 6, 0xBC02BC02u);
            uint _temp_r13_21 = ctx.R13;
            uint _res_ptr_21 = _temp_r13_21;
            // R4 and R5 are restored from the frame, then the return target is popped into R1 and
            // dispatched.
            ctx.R4 = Read32(_res_ptr_21, 0x47084708u);
            ctx.R5 = Read32(_res_ptr_21 + 4, 0x47084708u);
            Scheduler.Cycles -= SequentialSaving(_res_ptr_21, 2);
            ctx.R13 = _temp_r13_21 + 8u;
            uint _temp_r13_22 = ctx.R13;
            uint _res_ptr_22 = _temp_r13_22;
            ctx.R1 = Read32(_res_ptr_22, 0xB4B8B4B8u);
            ctx.R13 = _temp_r13_22 + 4u;
            uint _jump_target_23 = ctx.R1;
            Scheduler.Cycles += JumpCycles(_jump_target_23, (_jump_target_23 & 0x1u) != 0u);
            if ((_jump_target_23 & ~1u) == returnAddress) {
                return;
            } else if ((_jump_target_23 & ~1u) >= 0x080AD916u && (_jump_target_23 & ~1u) <= 0x080AD98Fu) {
                throw Recomp.JumpError("GroundLink_GetArea", 0x080AD98Au, _jump_target_23);
            } else {
                Recomp.IndirectJump(ctx, _jump_target_23);
            }
        }
        // Original: AllocGroundEvents
        public static void AllocGroundEvents(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + ROMFetch(5, 2, 1, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint _temp_r13_24 = ctx.R13;
            uint _alloc_sp_24 = _temp_r13_24 - 8u;
            Write32(_alloc_sp_24, ctx.R4);
            Write32(_alloc_sp_24 + 4u, ctx.R14);
            Scheduler.Cycles -= SequentialSaving(_alloc_sp_24, 2);
            ctx.R13 = _temp_r13_24 - 8u;
            // R4 keeps the address of the block pointer across the MemoryAlloc call, so the result
            // can be stored there afterwards.
            ctx.R4 = 0x3001B90u;
            ctx.R0 = 0x80u;
            // The request size is 0x80 << 3 = 1024 bytes, which holds 32 slots of 32 bytes, and R1
            // carries 6 as the second argument. The carry is bit 29 of R0, the last bit shifted
            // out by a 3-bit left shift.
            uint _var_Z_25 = ctx.R0 << 3;
            ctx.C = (ctx.R0 & 0x20000000u) != 0;
            ctx.R0 = _var_Z_25;
            ctx.R1 = 0x00000006u;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0u;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // The link register gets the address after the call with bit 0 set. If the callee
            // starts unwinding, execution continues here only when TryResumeAt accepts that
            // address; otherwise this routine returns at once.
            ctx.R14 = 0x080AD99Fu;
            Funcs.MemoryAlloc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080AD99Eu)) {
                return;
            }
            Scheduler.Cycles += 1 + ROMFetch(4, 2, 2, 0, 1);
            // The result of MemoryAlloc is saved as the block pointer and also becomes R1, the
            // pointer that walks the slots.
            Write32(ctx.R4, ctx.R0);
            ctx.R1 = ctx.R0;
            ctx.R0 = 0xFFFFu;
            // R4 now holds 0xFFFF. R2 and R3 both hold 0x10000: R3 is the step, and R2 is a
            // counter kept in the upper halfword.
            ctx.R4 = ctx.R0;
            ctx.R2 = 0x80u;
            ctx.R2 = ctx.R2 << 9;
            ctx.R3 = ctx.R2;
            while (true) {
                // Each pass charges its cycles and services due events, so a scheduler event can
                // interrupt the walk between slots.
                Scheduler.Cycles += 1 + ROMFetch(5, 1, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // ORing with 0xFFFF sets the halfword at slot offset 2 to 0xFFFF whatever it held
                // before. DeleteGroundEvents reads that value as -1.
                ctx.R0 = Halfword(ctx.R1 + 2, 0x80488048u);
                ctx.R0 = ctx.R0 | ctx.R4;
                Write16(ctx.R1 + 2, (ushort)ctx.R0);
                ctx.R0 = ctx.R2;
                ctx.R2 = ctx.R2 + ctx.R3;
                // R0 takes the counter from before the increment, shifted down by 16: the first
                // pass gives 1 and the thirty-second gives 32.
                ctx.R0 = (uint)((int)ctx.R0 >> 16);
                ctx.R1 = ctx.R1 + 32u;
                uint _var_u0_26 = ctx.R0;
                uint _var_u1_26 = 31u;
                uint _var_result_26 = _var_u0_26 - _var_u1_26;
                ctx.N = (int)_var_result_26 < 0;
                ctx.Z = _var_result_26 == 0;
                ctx.C = _var_u0_26 >= _var_u1_26;
                ctx.V = (int)((_var_u0_26 ^ _var_u1_26) & (_var_u0_26 ^ _var_result_26)) < 0;
                // This is a signed greater-than test, so the loop leaves once the count exceeds
                // 31. That marks exactly 32 slots at offsets 0, 32, …, 992 and fills the 1024
                // bytes.
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // Runs the deletion pass over the newly marked block. DeleteGroundEvents reloads the
            // pointer from 0x3001B90 itself instead of taking it in R0.
            ctx.R14 = 0x080AD9C3u;
            Funcs.DeleteGroundEvents(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080AD9C2u)) {
                return;
            }
            Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            uint _temp_r13_27 = ctx.R13;
            uint _res_ptr_27 = _temp_r13_27;
            // Pops R4, then pops the return target into R0 and dispatches it as the other routines
            // do.
            ctx.R4 = Read32(_res_ptr_27, 0x47004700u);
            ctx.R13 = _temp_r13_27 + 4u;
            uint _temp_r13_28 = ctx.R13;
            uint _res_ptr_28 = _temp_r13_28;
            ctx.R0 = Read32(_res_ptr_28, 0x1B901B90u);
            ctx.R13 = _temp_r13_28 + 4u;
            uint _jump_target_29 = ctx.R0;
            Scheduler.Cycles += JumpCycles(_jump_target_29, (_jump_target_29 & 0x1u) != 0u);
            if ((_jump_target_29 & ~1u) == returnAddress) {
                return;
            } else if ((_jump_target_29 & ~1u) >= 0x080AD992u && (_jump_target_29 & ~1u) <= 0x080AD9CFu) {
                throw Recomp.JumpError("AllocGroundEvents", 0x080AD9C6u, _jump_target_29);
            } else {
                Recomp.IndirectJump(ctx, _jump_target_29);
            }
        }
        // Original: DeleteGroundEvents
        public static void DeleteGroundEvents(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + ROMFetch(5, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // The frame saves R4, R5, R6 and the link register, because all three registers hold
            // loop state that must survive the GroundEvent_Delete calls.
            uint _temp_r13_30 = ctx.R13;
            uint _alloc_sp_30 = _temp_r13_30 - 16u;
            Write32(_alloc_sp_30, ctx.R4);
            Write32(_alloc_sp_30 + 4u, ctx.R5);
            Write32(_alloc_sp_30 + 8u, ctx.R6);
            Write32(_alloc_sp_30 + 12u, ctx.R14);
            Scheduler.Cycles -= SequentialSaving(_alloc_sp_30, 4);
            ctx.R13 = _temp_r13_30 - 16u;
            ctx.R0 = 0x3001B90u;
            // R4 walks the slots starting from the block pointer. R1 is the slot index, R6 becomes
            // -1 through 0 - 1, and R5 holds the next index in its upper halfword, starting at
            // 0x10000.
            ctx.R4 = Word(ctx.R0, 0x26012601u);
            ctx.R1 = 0u;
            ctx.R6 = 1u;
            ctx.R6 = 0u - ctx.R6;
            ctx.R5 = 0x80u;
            ctx.R5 = ctx.R5 << 9;
            while (true) {
                Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R2 = 0x2u;
                // The marker halfword is sign-extended, so a stored 0xFFFF reads as 0xFFFFFFFF and
                // equals R6. Slots with that marker are skipped with no call.
                ctx.R0 = SignedHalfword(ctx.R4 + ctx.R2, 0xD002D002u);
                uint _var_Z_31 = ctx.R0 - ctx.R6;
                ctx.Z = _var_Z_31 == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // Adding zero copies the slot index into R0, as the argument to
                    // GroundEvent_Delete, and sets the flags from it.
                    uint _var_u0_33 = ctx.R1;
                    uint _var_u1_33 = 0u;
                    uint _var_result_33 = _var_u0_33 + _var_u1_33;
                    ctx.N = (int)_var_result_33 < 0;
                    ctx.Z = _var_result_33 == 0;
                    ctx.C = _var_result_33 < _var_u0_33;
                    ctx.V = (int)((_var_u0_33 ^ _var_result_33) & (_var_u1_33 ^ _var_result_33)) < 0;
                    ctx.R0 = _var_result_33;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // After the call, execution resumes here only if the unwinding check accepts
                    // this return address; otherwise the routine returns without finishing the
                    // walk.
                    ctx.R14 = 0x080AD9EFu;
                    Funcs.GroundEvent_Delete(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080AD9EEu)) {
                        return;
                    }
                }
                Scheduler.Cycles += ROMFetch(8, 0, 0, 0, 0);
                // The call may change R1, so the index is rebuilt from R5 after each slot. The
                // value from before the increment, shifted down by 16, gives 1 after slot 0 and 32
                // after slot 31.
                ctx.R0 = ctx.R5;
                ctx.R1 = 0x80u;
                ctx.R1 = ctx.R1 << 9;
                ctx.R5 = ctx.R5 + ctx.R1;
                ctx.R1 = (uint)((int)ctx.R0 >> 16);
                ctx.R4 = ctx.R4 + 32u;
                uint _var_u0_35 = ctx.R1;
                uint _var_u1_35 = 31u;
                uint _var_result_35 = _var_u0_35 - _var_u1_35;
                ctx.N = (int)_var_result_35 < 0;
                ctx.Z = _var_result_35 == 0;
                ctx.C = _var_u0_35 >= _var_u1_35;
                ctx.V = (int)((_var_u0_35 ^ _var_u1_35) & (_var_u0_35 ^ _var_result_35)) < 0;
                // The loop leaves when the index exceeds 31, so slots 0 through 31 are visited
                // while R4 advances 32 bytes each time.
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            uint _temp_r13_36 = ctx.R13;
            uint _res_ptr_36 = _temp_r13_36;
            // R4 to R6 are restored from the 16-byte frame, then the return target is popped into
            // R0 and dispatched.
            ctx.R4 = Read32(_res_ptr_36, 0x47004700u);
            ctx.R5 = Read32(_res_ptr_36 + 4, 0x47004700u);
            ctx.R6 = Read32(_res_ptr_36 + 8, 0x47004700u);
            Scheduler.Cycles -= SequentialSaving(_res_ptr_36, 3);
            ctx.R13 = _temp_r13_36 + 12u;
            uint _temp_r13_37 = ctx.R13;
            uint _res_ptr_37 = _temp_r13_37;
            ctx.R0 = Read32(_res_ptr_37, 0x1B901B90u);
            ctx.R13 = _temp_r13_37 + 4u;
            uint _jump_target_38 = ctx.R0;
            Scheduler.Cycles += JumpCycles(_jump_target_38, (_jump_target_38 & 0x1u) != 0u);
            if ((_jump_target_38 & ~1u) == returnAddress) {
                return;
            } else if ((_jump_target_38 & ~1u) >= 0x080AD9D2u && (_jump_target_38 & ~1u) <= 0x080ADA07u) {
                throw Recomp.JumpError("DeleteGroundEvents", 0x080ADA02u, _jump_target_38);
            } else {
                Recomp.IndirectJump(ctx, _jump_target_38);
            }
        }
        // Original: FreeGroundEvents
        public static void FreeGroundEvents(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint _temp_r13_39 = ctx.R13;
            uint _alloc_sp_39 = _temp_r13_39 - 8u;
            Write32(_alloc_sp_39, ctx.R4);
            Write32(_alloc_sp_39 + 4u, ctx.R14);
            Scheduler.Cycles -= SequentialSaving(_alloc_sp_39, 2);
            ctx.R13 = _temp_r13_39 - 8u;
            // Deletion runs first, so every slot not marked -1 is handled before the block's
            // memory is released.
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080ADA0Fu;
            Funcs.DeleteGroundEvents(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080ADA0Eu)) {
                return;
            }
            Scheduler.Cycles += 2 + ROMFetch(1, 1, 2, 1, 1);
            // R4 holds the pointer's address across MemoryFree so the pointer can be cleared
            // afterwards, and R0 gets the block pointer as the argument.
            ctx.R4 = 0x3001B90u;
            ctx.R0 = Word(ctx.R4, 0xFCEBFCEBu);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080ADA17u;
            Funcs.MemoryFree(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080ADA16u)) {
                return;
            }
            Scheduler.Cycles += 2 + ROMFetch(1, 1, 1, 2, 0);
            // Writing zero to 0x3001B90 clears the stored pointer once the block is released. The
            // N and Z flags are taken from that zero value.
            ctx.R0 = 0u;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            Write32(ctx.R4, ctx.R0);
            uint _temp_r13_40 = ctx.R13;
            uint _res_ptr_40 = _temp_r13_40;
            // Restores R4, then pops the return target into R0 and dispatches it.
            ctx.R4 = Read32(_res_ptr_40, 0x47004700u);
            ctx.R13 = _temp_r13_40 + 4u;
            uint _temp_r13_41 = ctx.R13;
            uint _res_ptr_41 = _temp_r13_41;
            ctx.R0 = Read32(_res_ptr_41, 0x1B901B90u);
            ctx.R13 = _temp_r13_41 + 4u;
            uint _jump_target_42 = ctx.R0;
            Scheduler.Cycles += JumpCycles(_jump_target_42, (_jump_target_42 & 0x1u) != 0u);
            if ((_jump_target_42 & ~1u) == returnAddress) {
                return;
            } else if ((_jump_target_42 & ~1u) >= 0x080ADA0Au && (_jump_target_42 & ~1u) <= 0x080ADA23u) {
                throw Recomp.JumpError("FreeGroundEvents", 0x080ADA1Eu, _jump_target_42);
            } else {
                Recomp.IndirectJump(ctx, _jump_target_42);
            }
        }
    }
}
