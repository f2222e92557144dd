/*
 * Builds and prints a menu of up to four entries by driving an emulated ARM register file
 * (ctx.R0–R14 and the N/Z/C/V flags) against guest memory. A first pass reads four entity pointers
 * from a table reached through the word at 33797144 and keeps the ones EntityIsValid accepts. For
 * each kept entry it writes the slot number into a word array at R9+4 and a per-entity byte into a
 * byte array at R9+20, then pads the unused entries with -1 and 0. It then clamps the cursor word
 * at 33747552, fills the state blocks at 33746448 and 33747568, sizes and shows the windows
 * through the helper calls, and runs a second pass that prints one line per kept entry, picking
 * its text by comparing two signed halfwords of the entity's record. Cycle costs are charged to
 * the shared Cycles counter throughout, and every call site checks Recomp.IsUnwinding, so the
 * method can return part-way through.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original {
            /// <summary>
            /// Arguments arrive in R0 (kept in R9, holding the slot and byte arrays), R1 (kept in
            /// R8, read at +4, written at +14/+16 and passed to DungeonShowWindows) and R2 (only
            /// its low byte is used, as a flag). Control leaves through the return address popped
            /// at the end, not through a C# return value.
            /// </summary>
            public static void PrintOnDungeonTeamMenu(RecompContext ctx){
                // Bit 0 of LR only marks the instruction state, so it is cleared here. The
                // epilogue compares the popped return target against this value to tell a normal
                // return to the caller from any other jump.
                uint original_call_return = ctx.R14 & 0xFFFFFFFEu;
                // Entry cost is charged before any guest state changes, and due scheduler events
                // are serviced at once when Cycles reaches NextEvent.
                Cycles += 1 + CPUTiming.ROMFetch(9, 3, 4, 0, 1);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes R4–R7 and LR as five consecutive words below SP. SP is lowered only after
                // the writes, so the result matches a full-descending push of 20 bytes.
                uint _v6 = (uint)((long)(ctx.R13) - 20);
                Write32(_v6, (uint)(ctx.R4));
                Write32(_v6 + 4, (uint)(ctx.R5));
                Write32(_v6 + 8, (uint)(ctx.R6));
                Write32(_v6 + 12, (uint)(ctx.R7));
                Write32(_v6 + 16, (uint)(ctx.R14));
                // The five stores form one sequential run, so the discount that
                // CPUTiming.SequentialSaving reports for that run is taken off the cycle count.
                Cycles -= CPUTiming.SequentialSaving(_v6, 5);
                ctx.R13 = (uint)((long)ctx.R13 - 20);
                // R8–R10 are saved by copying them through R5–R7 and pushing those three words as
                // a second block. The epilogue pops them back through R3–R5 in the same order and
                // moves them into R8–R10.
                ctx.R7 = (uint)(ctx.R10);
                ctx.R6 = (uint)(ctx.R9);
                ctx.R5 = (uint)(ctx.R8);
                uint _v7 = (uint)((long)(ctx.R13) - 12);
                Write32(_v7, (uint)(ctx.R5));
                Write32(_v7 + 4, (uint)(ctx.R6));
                Write32(_v7 + 8, (uint)(ctx.R7));
                Cycles -= CPUTiming.SequentialSaving(_v7, 3);
                ctx.R13 = (uint)((long)ctx.R13 - 12);
                // Reserves 12 bytes of locals. [SP] carries the stacked fifth argument of
                // PrintFormattedStringOnWindow, [SP+4] is the slot whose address is passed to
                // sub_8069D18 and read back in the first loop, and [SP+8] keeps the flag byte from
                // R2.
                ctx.R13 = (uint)((long)ctx.R13 - 12);
                // R9 and R8 hold the first two arguments for the whole method. Their caller values
                // were pushed above and are restored in the epilogue, so the calls below can be
                // made without losing them.
                ctx.R9 = (uint)(ctx.R0);
                ctx.R8 = (uint)(ctx.R1);
                // Zero-extends the low byte of R2. The int cast is undone by the uint cast before
                // the shift, so the right shift is logical and does not fill with the sign bit.
                // For example, 0x000001FF becomes 0xFF000000 after the left shift, then 0xFF.
                ctx.R2 = (uint)(ctx.R2 << 24);
                ctx.R2 = (uint)((uint)(int)ctx.R2 >> 24);
                Write32(ctx.R13 + 8u, ctx.R2);
                // R7 counts the entries accepted so far and is also the next write index into the
                // compacted arrays at R9+4 and R9+20.
                ctx.R7 = (uint)(0);
                ctx.R1 = (uint)(0);
                ctx.R2 = (uint)(ctx.R8);
                // Compares the word at R8+4 with 6 to build a 0/1 flag. Later the flag adds 2 to
                // the stored height, makes the halfword at 33746448+6 equal 16, and enables an
                // extra print with R0 = 12.
                ctx.R0 = Loads.Word(ctx.R2 + 4u, 3506491648u);
                uint _v8 = (uint)(ctx.R0);
                uint _v9 = (uint)(6);
                uint _v10 = (uint)(_v8 - _v9);
                ctx.N = (int)_v10 < 0;
                ctx.Z = _v10 == 0;
                ctx.C = _v8 >= _v9;
                ctx.V = (int)((_v8 ^ _v9) & (_v8 ^ _v10)) < 0;
                // Z clear means the word is not 6, so R1 stays 0. Only the equal case takes the
                // else branch and sets R1 to 1.
                if (!ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    uint _v11 = (uint)(1);
                    ctx.N = (int)_v11 < 0;
                    ctx.Z = _v11 == 0;
                    ctx.R1 = (uint)(_v11);
                }
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The 0/1 flag is kept in R10 for the rest of the method, because R1 is
                // overwritten by the next call setup.
                ctx.R10 = (uint)(ctx.R1);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Each call follows the same pattern. R14 receives the return address with bit 0
                // set. After the callee runs, if an unwind is in progress and TryResumeAt does not
                // accept this call site (the return address minus one), the method returns at
                // once, leaving registers, SP and the pushed words as they are.
                ctx.R14 = 134615387u;
                Funcs.GetLeader(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134615386u)) return;
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                uint _v12 = (uint)(ctx.R0);
                uint _v13 = (uint)(0);
                uint _v14 = (uint)(_v12 + _v13);
                ctx.N = (int)_v14 < 0;
                ctx.Z = _v14 == 0;
                ctx.C = _v14 < _v12;
                ctx.V = (int)((_v12 ^ _v14) & (_v13 ^ _v14)) < 0;
                // Adding 0 copies GetLeader's result into R1 and sets the flags the way a
                // flag-setting move does. With R0 = SP+4, sub_8069D18 receives the address of the
                // local slot that the first loop reads back.
                ctx.R1 = (uint)(_v14);
                ctx.R0 = (uint)((long)ctx.R13 + 4);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134615395u;
                Funcs.sub_8069D18(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134615394u)) return;
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // First pass over slots 0..3. The exit test after the increment is R6 > 3
                // (signed), so the body runs exactly four times whatever is found.
                ctx.R6 = (uint)(0);
                while (true) {
                    // Each pass charges its cost and services due scheduler events before touching
                    // guest memory.
                    Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                    if (Cycles >= NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // The entity pointer is the word at (word at 33797144) + 79228 + 4*R6. For
                    // example, R6 = 2 reads the word at base + 79236.
                    ctx.R0 = (uint)(33797144);
                    ctx.R0 = Loads.Word(ctx.R0, 1265388396u);
                    ctx.R1 = (uint)(ctx.R6 << 2);
                    ctx.R3 = (uint)(79228);
                    ctx.R0 = (uint)((long)ctx.R0 + ctx.R3);
                    ctx.R0 = (uint)((long)ctx.R0 + ctx.R1);
                    ctx.R4 = Loads.Word(ctx.R0, 4158912483u);
                    uint _v15 = (uint)(ctx.R4);
                    uint _v16 = (uint)(0);
                    uint _v17 = (uint)(_v15 + _v16);
                    ctx.N = (int)_v17 < 0;
                    ctx.Z = _v17 == 0;
                    ctx.C = _v17 < _v15;
                    ctx.V = (int)((_v15 ^ _v17) & (_v16 ^ _v17)) < 0;
                    // The entity pointer is passed in R0 to EntityIsValid, and R4 keeps it for the
                    // reads below.
                    ctx.R0 = (uint)(_v17);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134615417u;
                    Funcs.EntityIsValid(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134615416u)) return;
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of EntityIsValid's result counts. Shifting left by 24
                    // drops the upper 24 bits, so a result of 0x100 is treated as false.
                    ctx.R0 = (uint)(ctx.R0 << 24);
                    uint _v18 = (uint)(ctx.R0);
                    ctx.Z = _v18 == 0;
                    if (ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        // Accepted entry: slot number R6 is stored in the word array at R9+4,
                        // indexed by R7, so valid slots are packed to the front. For example, if
                        // only slots 0 and 2 are valid, R9+4 gets 0 and R9+8 gets 2.
                        Cycles += 5 + CPUTiming.ROMFetch(8, 2, 3, 4, 2);
                        ctx.R1 = (uint)(ctx.R7 << 2);
                        ctx.R0 = (uint)(ctx.R9);
                        ctx.R0 = (uint)((long)ctx.R0 + 4);
                        ctx.R0 = (uint)((long)ctx.R0 + ctx.R1);
                        Write32(ctx.R0, ctx.R6);
                        // Copies the byte at offset 343 of the record pointed to by the word at
                        // entity+112 into the byte array at R9+20+R7. The second pass uses that
                        // byte to choose between 2 and 6.
                        ctx.R0 = Loads.Word(ctx.R4 + 112u, 823406868u);
                        ctx.R1 = (uint)(ctx.R9);
                        ctx.R1 = (uint)((long)ctx.R1 + 20);
                        ctx.R1 = (uint)((long)ctx.R1 + ctx.R7);
                        ctx.R5 = (uint)(343);
                        ctx.R0 = (uint)((long)ctx.R0 + ctx.R5);
                        ctx.R0 = Read8(ctx.R0, 2567018753u);
                        Write8(ctx.R1, (byte)(ctx.R0));
                        // Compares the local word at SP+4 with the word at entity+4. Only on
                        // equality is the cursor word at 33747552 considered.
                        ctx.R1 = Loads.Word(ctx.R13 + 4u, 1115767425u);
                        ctx.R0 = Loads.Word(ctx.R4 + 4u, 3506753796u);
                        uint _v21 = (uint)(ctx.R1 - ctx.R0);
                        ctx.Z = _v21 == 0;
                        if (!ctx.Z) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                            ctx.R1 = (uint)(33747552);
                            ctx.R0 = Loads.Word(ctx.R1, 3657488896u);
                            uint _v22 = (uint)(ctx.R0);
                            uint _v23 = (uint)(0);
                            uint _v24 = (uint)(_v22 - _v23);
                            ctx.N = (int)_v24 < 0;
                            ctx.V = (int)((_v22 ^ _v23) & (_v22 ^ _v24)) < 0;
                            // Subtracting 0 and testing N==V means "signed value >= 0". A
                            // non-negative cursor is left alone; only a negative one is replaced
                            // with this entry's compacted index. As a result, later matches cannot
                            // overwrite the first match.
                            if (ctx.N == ctx.V) {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else {
                                Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                Write32(ctx.R1, ctx.R7);
                            }
                        }
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        // R7 advances only for accepted entries, so it ends as the number of valid
                        // slots, in the range 0 to 4.
                        ctx.R7 = (uint)((long)ctx.R7 + 1);
                    }
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R6 = (uint)((long)ctx.R6 + 1);
                    uint _v25 = (uint)(ctx.R6);
                    uint _v26 = (uint)(3);
                    uint _v27 = (uint)(_v25 - _v26);
                    ctx.N = (int)_v27 < 0;
                    ctx.Z = _v27 == 0;
                    ctx.V = (int)((_v25 ^ _v26) & (_v25 ^ _v27)) < 0;
                    // Exits once R6 exceeds 3 (not zero and N==V after R6-3). Otherwise it charges
                    // the branch back and repeats.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                // R5 keeps the address 33747552 for the clamp below and for copying the cursor
                // into the menu block.
                ctx.R0 = (uint)(33747552);
                ctx.R1 = Loads.Word(ctx.R0, 1119437497u);
                ctx.R5 = (uint)(ctx.R0);
                uint _v28 = (uint)(ctx.R1);
                uint _v29 = (uint)(ctx.R7);
                uint _v30 = (uint)(_v28 - _v29);
                ctx.N = (int)_v30 < 0;
                ctx.V = (int)((_v28 ^ _v29) & (_v28 ^ _v30)) < 0;
                // If the cursor is at least R7 (signed), it becomes R7-1. For example, with R7 = 2
                // a stored 3 becomes 1. With R7 = 0 any non-negative cursor becomes -1, which the
                // next check resets.
                if (ctx.N != ctx.V) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R0 = (uint)((long)ctx.R7 - 1);
                    Write32(ctx.R5, ctx.R0);
                }
                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R5, 3657554433u);
                uint _v31 = (uint)(ctx.R0);
                uint _v32 = (uint)(0);
                uint _v33 = (uint)(_v31 - _v32);
                ctx.N = (int)_v33 < 0;
                ctx.V = (int)((_v31 ^ _v32) & (_v31 ^ _v33)) < 0;
                // A negative cursor is reset to 0. Together with the clamp above, the cursor ends
                // in the range 0 to max(R7-1, 0).
                if (ctx.N == ctx.V) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R0 = (uint)(0);
                    Write32(ctx.R5, ctx.R0);
                }
                Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // R6 = R7 is the start index for padding. R3 = -R10 is prepared now for the mask
                // computed after the padding.
                ctx.R6 = (uint)(ctx.R7);
                ctx.R0 = (uint)(ctx.R10);
                ctx.R3 = (uint)(0 - ctx.R0);
                uint _v34 = (uint)(ctx.R7);
                uint _v35 = (uint)(3);
                uint _v36 = (uint)(_v34 - _v35);
                ctx.N = (int)_v36 < 0;
                ctx.Z = _v36 == 0;
                ctx.V = (int)((_v34 ^ _v35) & (_v34 ^ _v36)) < 0;
                // Padding runs only when R7 <= 3; with R7 = 4 every entry was filled. The loop is
                // do-while style, so it writes entries R7 through 3. For example, R7 = 1 pads
                // entries 1, 2 and 3.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += CPUTiming.ROMFetch(9, 0, 0, 0, 0);
                    ctx.R1 = (uint)(1);
                    ctx.R1 = (uint)(0 - ctx.R1);
                    // R12 = -1 (0xFFFFFFFF) marks an empty word entry, and the matching byte entry
                    // is set to 0 through R4.
                    ctx.R12 = (uint)(ctx.R1);
                    ctx.R2 = (uint)(ctx.R9);
                    ctx.R2 = (uint)((long)ctx.R2 + 20);
                    ctx.R4 = (uint)(0);
                    ctx.R0 = (uint)(ctx.R7 << 2);
                    // R1 starts at R9+4+4*R7 and moves up by 4 each pass, while the byte address
                    // is recomputed each time as R9+20+R6.
                    ctx.R1 = (uint)((long)ctx.R0 + 4);
                    ctx.R1 = (uint)((long)ctx.R1 + ctx.R9);
                    while(true) {
                        Cycles += CPUTiming.ROMFetch(3, 2, 2, 0, 0);
                        if (Cycles >= NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        ctx.R0 = (uint)(ctx.R12);
                        // Post-increment store: the word goes to the current R1, then R1 steps to
                        // the next word entry.
                        uint _siblingPtr = ctx.R1;
                        Write32(_siblingPtr, ctx.R0);
                        ctx.R1 = _siblingPtr + 4u;
                        ctx.R0 = (uint)((long)ctx.R2 + ctx.R6);
                        Write8(ctx.R0, (byte)(ctx.R4));
                        ctx.R6 = (uint)((long)ctx.R6 + 1);
                        uint _v38 = (uint)(ctx.R6);
                        uint _v39 = (uint)(3);
                        uint _v40 = (uint)(_v38 - _v39);
                        ctx.N = (int)_v40 < 0;
                        ctx.Z = _v40 == 0;
                        ctx.V = (int)((_v38 ^ _v39) & (_v38 ^ _v40)) < 0;
                        // Stops after writing entry 3, when R6 becomes greater than 3.
                        if (!ctx.Z && ctx.N == ctx.V) {
                            break;
                        }
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Cycles += 3 + CPUTiming.ROMFetch(9, 4, 3, 14, 1);
                // Initialises the byte block at 33747568: byte 0 = 1, bytes 1 and 3 = 0. Byte 2 is
                // set to 8 later, after the height is stored.
                ctx.R1 = (uint)(33747568);
                ctx.R4 = (uint)(0);
                ctx.R0 = (uint)(1);
                Write8(ctx.R1, (byte)(ctx.R0));
                Write8(ctx.R1 + 1u, (byte)(ctx.R4));
                Write8(ctx.R1 + 3u, (byte)(ctx.R4));
                // Fills halfwords of the block at 33746448: +24 gets the clamped cursor, +26 and
                // +28 get the entry count R7, and +30, +32 and +4 get 0.
                ctx.R0 = (uint)(33746448);
                ctx.R1 = Loads.Word(ctx.R5, 2202501959u);
                Write16(ctx.R0 + 24u, (ushort)(ctx.R1));
                Write16(ctx.R0 + 26u, (ushort)(ctx.R7));
                Write16(ctx.R0 + 28u, (ushort)(ctx.R7));
                Write16(ctx.R0 + 30u, (ushort)(ctx.R4));
                Write16(ctx.R0 + 32u, (ushort)(ctx.R4));
                Write16(ctx.R0 + 4u, (ushort)(ctx.R4));
                // (R10 | -R10) has its sign bit set for any nonzero R10, and the arithmetic shift
                // spreads that bit to -1 or 0 before masking with 16. For example, R10 = 1 gives
                // 0xFFFFFFFF, then -1, then 16. R10 = 0 gives 0.
                ctx.R1 = (uint)(ctx.R10);
                ctx.R3 = (uint)(ctx.R3 | ctx.R1);
                ctx.R1 = (uint)(((int)(ctx.R3)) >> 31);
                ctx.R2 = (uint)(16);
                ctx.R1 = (uint)(ctx.R1 & ctx.R2);
                Write16(ctx.R0 + 6u, (ushort)(ctx.R1));
                Write16(ctx.R0 + 12u, (ushort)(ctx.R4));
                Write16(ctx.R0 + 14u, (ushort)(ctx.R4));
                Write16(ctx.R0 + 20u, (ushort)(ctx.R4));
                // The word at +0 is cleared before R0 is moved to 33746448 + 40 = 33746488, which
                // becomes ResetTouchScreenMenuInput's argument.
                Write32(ctx.R0, ctx.R4);
                uint _v41 = (uint)(ctx.R0);
                uint _v42 = (uint)(40);
                uint _v43 = (uint)(_v41 + _v42);
                ctx.N = (int)_v43 < 0;
                ctx.Z = _v43 == 0;
                ctx.C = _v43 < _v41;
                ctx.V = (int)((_v41 ^ _v43) & (_v42 ^ _v43)) < 0;
                ctx.R0 = (uint)(_v43);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134615595u;
                Funcs.ResetTouchScreenMenuInput(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134615594u)) return;
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // CalcEntriesTotalHeight receives the entry count in R0 and 0 in R1. Its result
                // comes back in R0.
                uint _v44 = (uint)(ctx.R7);
                uint _v45 = (uint)(0);
                uint _v46 = (uint)(_v44 + _v45);
                ctx.C = _v46 < _v44;
                ctx.V = (int)((_v44 ^ _v46) & (_v45 ^ _v46)) < 0;
                ctx.R0 = (uint)(_v46);
                uint _v47 = (uint)(0);
                ctx.N = (int)_v47 < 0;
                ctx.Z = _v47 == 0;
                ctx.R1 = (uint)(_v47);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134615603u;
                Funcs.CalcEntriesTotalHeight(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134615602u)) return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Adds 2 to the returned height when the R10 flag is set. For example, 12 becomes
                // 14. The same value is then written to the halfwords at R8+16 and R8+14.
                ctx.R2 = (uint)(ctx.R10);
                uint _v48 = (uint)(ctx.R2);
                ctx.Z = _v48 == 0;
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = (uint)((long)ctx.R0 + 2);
                }
                Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 3, 1);
                ctx.R3 = (uint)(ctx.R8);
                Write16(ctx.R3 + 16u, (ushort)(ctx.R0));
                Write16(ctx.R3 + 14u, (ushort)(ctx.R0));
                ctx.R0 = (uint)(8);
                // R5 is reused for 33747568 here; the cursor address is no longer needed after it
                // was copied into the menu block.
                ctx.R5 = (uint)(33747568);
                Write8(ctx.R5 + 2u, (byte)(ctx.R0));
                // Reads the flag byte saved from R2. When it is nonzero, 24 bytes are copied from
                // R8+72 to R8+24 as two three-word load/store groups. The source range 72..95 and
                // the destination range 24..47 do not overlap, so the copy order does not matter.
                ctx.R0 = Loads.Word(ctx.R13 + 8u, 3490172935u);
                uint _v49 = (uint)(ctx.R0);
                uint _v50 = (uint)(0);
                uint _v51 = (uint)(_v49 - _v50);
                ctx.Z = _v51 == 0;
                ctx.C = _v49 >= _v50;
                ctx.V = (int)((_v49 ^ _v50) & (_v49 ^ _v51)) < 0;
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += 2 + CPUTiming.ROMFetch(4, 0, 0, 3, 1);
                    ctx.R1 = (uint)(ctx.R8);
                    ctx.R1 = (uint)((long)ctx.R1 + 24);
                    ctx.R0 = (uint)(ctx.R8);
                    uint _v118 = (uint)(ctx.R0);
                    uint _v119 = (uint)(72);
                    uint _v120 = (uint)(_v118 + _v119);
                    ctx.C = _v120 < _v118;
                    ctx.V = (int)((_v118 ^ _v120) & (_v119 ^ _v120)) < 0;
                    ctx.R0 = (uint)(_v120);
                    uint _srcPtr = ctx.R0;
                    ctx.R2 = Read32(_srcPtr, 3358378028u);
                    ctx.R3 = Read32(_srcPtr + 4u, 3358378028u);
                    ctx.R5 = Read32(_srcPtr + 8u, 3358378028u);
                    // Each three-word load or store is a sequential run, so the sequential-access
                    // discount is taken off after each group.
                    Cycles -= CPUTiming.SequentialSaving(_srcPtr, 3);
                    ctx.R0 = _srcPtr + 12u;
                    uint _dstPtr = ctx.R1;
                    Write32(_dstPtr, ctx.R2);
                    Write32(_dstPtr + 4u, ctx.R3);
                    Write32(_dstPtr + 8u, ctx.R5);
                    Cycles -= CPUTiming.SequentialSaving(_dstPtr, 3);
                    ctx.R1 = _dstPtr + 12u;
                    uint _srcPtr_0 = ctx.R0;
                    ctx.R2 = Read32(_srcPtr_0, 1178617408u);
                    ctx.R3 = Read32(_srcPtr_0 + 4u, 1178617408u);
                    ctx.R5 = Read32(_srcPtr_0 + 8u, 1178617408u);
                    Cycles -= CPUTiming.SequentialSaving(_srcPtr_0, 3);
                    ctx.R0 = _srcPtr_0 + 12u;
                    uint _dstPtr_0 = ctx.R1;
                    Write32(_dstPtr_0, ctx.R2);
                    Write32(_dstPtr_0 + 4u, ctx.R3);
                    Write32(_dstPtr_0 + 8u, ctx.R5);
                    Cycles -= CPUTiming.SequentialSaving(_dstPtr_0, 3);
                    ctx.R1 = _dstPtr_0 + 12u;
                }
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // DungeonShowWindows is called with R0 = R8 and R1 = 1, after the height halfwords
                // at R8+14/+16 and the optional 24-byte copy are in place.
                ctx.R0 = (uint)(ctx.R8);
                uint _v52 = (uint)(1);
                ctx.N = (int)_v52 < 0;
                ctx.Z = _v52 == 0;
                ctx.R1 = (uint)(_v52);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134615653u;
                Funcs.DungeonShowWindows(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134615652u)) return;
                Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                // sub_80137B0 is called with the block at 33746448 and 0, then sub_80073B8 with 0.
                // sub_80073E0(0) is called after all the entry lines are printed.
                ctx.R0 = (uint)(33746448);
                uint _v53 = (uint)(0);
                ctx.N = (int)_v53 < 0;
                ctx.Z = _v53 == 0;
                ctx.R1 = (uint)(_v53);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134615661u;
                Funcs.sub_80137B0(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134615660u)) return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint _v54 = (uint)(0);
                ctx.N = (int)_v54 < 0;
                ctx.Z = _v54 == 0;
                ctx.R0 = (uint)(_v54);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134615667u;
                Funcs.sub_80073B8(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134615666u)) return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Extra print only when the R10 flag is set: R0 = 12, R1 = 0, R2 = 135293872, R3 =
                // 0, with R4 stored at [SP] as the stacked fifth argument. R4 was last set to 0
                // just before the menu-state writes.
                ctx.R0 = (uint)(ctx.R10);
                uint _v55 = (uint)(ctx.R0);
                uint _v56 = (uint)(0);
                uint _v57 = (uint)(_v55 - _v56);
                ctx.Z = _v57 == 0;
                ctx.C = _v55 >= _v56;
                ctx.V = (int)((_v55 ^ _v56) & (_v55 ^ _v57)) < 0;
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
                    ctx.R2 = (uint)(135293872);
                    Write32(ctx.R13, ctx.R4);
                    ctx.R0 = (uint)(12);
                    ctx.R1 = (uint)(0);
                    uint _v58 = (uint)(0);
                    ctx.N = (int)_v58 < 0;
                    ctx.Z = _v58 == 0;
                    ctx.R3 = (uint)(_v58);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134615687u;
                    Funcs.PrintFormattedStringOnWindow(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134615686u)) return;
                }
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The second pass runs only when R7 > 0 (signed). It visits compacted entries 0
                // through R7-1 in order.
                ctx.R6 = (uint)(0);
                uint _v59 = (uint)(ctx.R6);
                uint _v60 = (uint)(ctx.R7);
                uint _v61 = (uint)(_v59 - _v60);
                ctx.N = (int)_v61 < 0;
                ctx.C = _v59 >= _v60;
                ctx.V = (int)((_v59 ^ _v60) & (_v59 ^ _v61)) < 0;
                if (ctx.N != ctx.V) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    while (true) {
                        Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                        if (Cycles >= NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        // Reads entry R6's slot number from R9+4+4*R6. A negative value makes the
                        // entry print nothing.
                        ctx.R1 = (uint)(ctx.R6 << 2);
                        ctx.R0 = (uint)(ctx.R9);
                        ctx.R0 = (uint)((long)ctx.R0 + 4);
                        ctx.R0 = (uint)((long)ctx.R0 + ctx.R1);
                        ctx.R1 = Loads.Word(ctx.R0, 3657488896u);
                        uint _v62 = (uint)(ctx.R1);
                        uint _v63 = (uint)(0);
                        uint _v64 = (uint)(_v62 - _v63);
                        ctx.N = (int)_v64 < 0;
                        ctx.V = (int)((_v62 ^ _v63) & (_v62 ^ _v64)) < 0;
                        if (ctx.N == ctx.V) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                            // The entity pointer is looked up again from the same table with the
                            // stored slot number and passed through EntityIsValid a second time.
                            // If it is now invalid, the entry is skipped.
                            ctx.R0 = (uint)(33797144);
                            ctx.R0 = Loads.Word(ctx.R0, 1243433501u);
                            ctx.R1 = (uint)(ctx.R1 << 2);
                            ctx.R2 = (uint)(79228);
                            ctx.R0 = (uint)((long)ctx.R0 + ctx.R2);
                            ctx.R0 = (uint)((long)ctx.R0 + ctx.R1);
                            ctx.R4 = Loads.Word(ctx.R0, 4158912483u);
                            uint _v65 = (uint)(ctx.R4);
                            uint _v66 = (uint)(0);
                            uint _v67 = (uint)(_v65 + _v66);
                            ctx.N = (int)_v67 < 0;
                            ctx.Z = _v67 == 0;
                            ctx.C = _v67 < _v65;
                            ctx.V = (int)((_v65 ^ _v67) & (_v66 ^ _v67)) < 0;
                            ctx.R0 = (uint)(_v67);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134615731u;
                            Funcs.EntityIsValid(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134615730u)) return;
                            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = (uint)(ctx.R0 << 24);
                            uint _v68 = (uint)(ctx.R0);
                            ctx.Z = _v68 == 0;
                            if (!ctx.Z) {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                                // R5 = word at entity+112 is the record every print of this entry
                                // reads from. R4 is then reused for the address 33742744.
                                ctx.R5 = Loads.Word(ctx.R4 + 112u, 806629396u);
                                ctx.R0 = (uint)(ctx.R9);
                                ctx.R0 = (uint)((long)ctx.R0 + 20);
                                ctx.R0 = (uint)((long)ctx.R0 + ctx.R6);
                                ctx.R0 = Read8(ctx.R0, 671098880u);
                                // R2 is 2, or 6 when the byte stored at R9+20+R6 in the first pass
                                // is nonzero. It is passed with R0 = 33742744 and R1 = R5 to
                                // sub_8070968.
                                ctx.R2 = (uint)(2);
                                uint _v69 = (uint)(ctx.R0);
                                ctx.Z = _v69 == 0;
                                if (ctx.Z) {
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else {
                                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R2 = (uint)(6);
                                }
                                Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                                ctx.R4 = (uint)(33742744);
                                ctx.R0 = (uint)(ctx.R4);
                                uint _v70 = (uint)(ctx.R5);
                                uint _v71 = (uint)(0);
                                uint _v72 = (uint)(_v70 + _v71);
                                ctx.N = (int)_v72 < 0;
                                ctx.Z = _v72 == 0;
                                ctx.C = _v72 < _v70;
                                ctx.V = (int)((_v70 ^ _v72) & (_v71 ^ _v72)) < 0;
                                ctx.R1 = (uint)(_v72);
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134615767u;
                                Funcs.sub_8070968(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134615766u)) return;
                                Cycles += 5 + CPUTiming.ROMFetch(3, 2, 5, 2, 4);
                                // R0 = signed halfword at (word at 33797212) + 100*byte(R5+10) +
                                // 36354. For example, a byte of 3 reads at base + 36654. The value
                                // goes to sub_806A538, whose low result byte selects one of two
                                // sets of four source addresses for strcpy.
                                ctx.R0 = (uint)(33797212);
                                ctx.R1 = Loads.Word(ctx.R0, 543432804u);
                                ctx.R2 = Read8(ctx.R5 + 10u, 1129333584u);
                                ctx.R0 = (uint)(100);
                                Cycles += CPUTiming.Multiply(ctx.R0);
                                uint _v73 = (uint)(ctx.R2 * ctx.R0);
                                ctx.R0 = (uint)(_v73);
                                ctx.R1 = (uint)((long)ctx.R1 + ctx.R0);
                                ctx.R3 = (uint)(36354);
                                uint _v74 = (uint)(ctx.R1);
                                uint _v75 = (uint)(ctx.R3);
                                uint _v76 = (uint)(_v74 + _v75);
                                ctx.C = _v76 < _v74;
                                ctx.V = (int)((_v74 ^ _v76) & (_v75 ^ _v76)) < 0;
                                ctx.R1 = (uint)(_v76);
                                uint _v77 = (uint)(0);
                                ctx.N = (int)_v77 < 0;
                                ctx.Z = _v77 == 0;
                                ctx.R2 = (uint)(_v77);
                                ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 4180015397u);
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134615791u;
                                Funcs.sub_806A538(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134615790u)) return;
                                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                // A zero low byte selects the set 135293892/96/900/904; a nonzero
                                // one selects 135293876/80/84/88. Both sets use the same banding
                                // below.
                                ctx.R0 = (uint)(ctx.R0 << 24);
                                uint _v78 = (uint)(ctx.R0);
                                ctx.Z = _v78 == 0;
                                if (ctx.Z) {
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                    // b = signed halfword at R5+16 is divided by 4 rounding toward
                                    // zero: a negative b has 3 added before the arithmetic shift.
                                    // For example, b = -5 gives -2 >> 2 = -1, and b = 40 gives 10
                                    // (call it q).
                                    ctx.R1 = (uint)(16);
                                    ctx.R2 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 704653824u);
                                    ctx.R1 = (uint)(ctx.R2);
                                    uint _v91 = (uint)(ctx.R2);
                                    uint _v92 = (uint)(0);
                                    uint _v93 = (uint)(_v91 - _v92);
                                    ctx.N = (int)_v93 < 0;
                                    ctx.V = (int)((_v91 ^ _v92) & (_v91 ^ _v93)) < 0;
                                    if (ctx.N == ctx.V) {
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else {
                                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        ctx.R1 = (uint)((long)ctx.R2 + 3);
                                    }
                                    Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                    ctx.R3 = (uint)(14);
                                    // a = signed halfword at R5+14 is tested against q, then 2q,
                                    // then 3q. The tests use strict greater-than, so a value equal
                                    // to a boundary falls into the lower band.
                                    ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R3, 1116226184u);
                                    ctx.R1 = (uint)(((int)(ctx.R1)) >> 2);
                                    uint _v94 = (uint)(ctx.R0);
                                    uint _v95 = (uint)(ctx.R1);
                                    uint _v96 = (uint)(_v94 - _v95);
                                    ctx.N = (int)_v96 < 0;
                                    ctx.Z = _v96 == 0;
                                    ctx.V = (int)((_v94 ^ _v95) & (_v94 ^ _v96)) < 0;
                                    // a > q: the same halfword is reloaded into R3, and R0 = 2q is
                                    // the next boundary. With b = 40: a = 35 gives 135293904, a =
                                    // 25 gives 135293900, a = 15 gives 135293896, and a = 10 gives
                                    // 135293892.
                                    if (!ctx.Z && ctx.N == ctx.V) {
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                        ctx.R0 = (uint)(14);
                                        ctx.R3 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 1115898499u);
                                        ctx.R0 = (uint)(ctx.R1 << 1);
                                        uint _v97 = (uint)(ctx.R3);
                                        uint _v98 = (uint)(ctx.R0);
                                        uint _v99 = (uint)(_v97 - _v98);
                                        ctx.N = (int)_v99 < 0;
                                        ctx.Z = _v99 == 0;
                                        ctx.V = (int)((_v97 ^ _v98) & (_v97 ^ _v99)) < 0;
                                        if (!ctx.Z && ctx.N == ctx.V) {
                                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                            // R0 becomes 2q + q = 3q, the top boundary.
                                            ctx.R0 = (uint)((long)ctx.R0 + ctx.R1);
                                            uint _v100 = (uint)(ctx.R3);
                                            uint _v101 = (uint)(ctx.R0);
                                            uint _v102 = (uint)(_v100 - _v101);
                                            ctx.N = (int)_v102 < 0;
                                            ctx.Z = _v102 == 0;
                                            ctx.V = (int)((_v100 ^ _v101) & (_v100 ^ _v102)) < 0;
                                            if (!ctx.Z && ctx.N == ctx.V) {
                                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                                                // Top band (a > 3q) of the first set: strcpy copies
                                                // from 135293904 into 33742744 + 80 = 33742824.
                                                ctx.R0 = (uint)(ctx.R4);
                                                uint _v121 = (uint)(ctx.R0);
                                                uint _v122 = (uint)(80);
                                                uint _v123 = (uint)(_v121 + _v122);
                                                ctx.N = (int)_v123 < 0;
                                                ctx.Z = _v123 == 0;
                                                ctx.C = _v123 < _v121;
                                                ctx.V = (int)((_v121 ^ _v123) & (_v122 ^ _v123)) < 0;
                                                ctx.R0 = (uint)(_v123);
                                                ctx.R1 = (uint)(135293904);
                                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                ctx.R14 = 134616047u;
                                                Funcs.strcpy(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134616046u)) return;
                                            }
                                            else {
                                                // Band 2q < a <= 3q of the first set copies from
                                                // 135293900 into 33742824.
                                                Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                                                ctx.R0 = (uint)(ctx.R4);
                                                uint _v124 = (uint)(ctx.R0);
                                                uint _v125 = (uint)(80);
                                                uint _v126 = (uint)(_v124 + _v125);
                                                ctx.N = (int)_v126 < 0;
                                                ctx.Z = _v126 == 0;
                                                ctx.C = _v126 < _v124;
                                                ctx.V = (int)((_v124 ^ _v126) & (_v125 ^ _v126)) < 0;
                                                ctx.R0 = (uint)(_v126);
                                                ctx.R1 = (uint)(135293900);
                                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                ctx.R14 = 134616029u;
                                                Funcs.strcpy(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134616028u)) return;
                                                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            }
                                        }
                                        else {
                                            // Band q < a <= 2q of the first set copies from
                                            // 135293896 into 33742824.
                                            Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                                            ctx.R0 = (uint)(ctx.R4);
                                            uint _v127 = (uint)(ctx.R0);
                                            uint _v128 = (uint)(80);
                                            uint _v129 = (uint)(_v127 + _v128);
                                            ctx.N = (int)_v129 < 0;
                                            ctx.Z = _v129 == 0;
                                            ctx.C = _v129 < _v127;
                                            ctx.V = (int)((_v127 ^ _v129) & (_v128 ^ _v129)) < 0;
                                            ctx.R0 = (uint)(_v129);
                                            ctx.R1 = (uint)(135293896);
                                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 134616005u;
                                            Funcs.strcpy(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134616004u)) return;
                                            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                    }
                                    else {
                                        // Band a <= q of the first set, including any negative or
                                        // zero a when q >= 0, copies from 135293892 into 33742824.
                                        Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                                        ctx.R0 = (uint)(ctx.R4);
                                        uint _v130 = (uint)(ctx.R0);
                                        uint _v131 = (uint)(80);
                                        uint _v132 = (uint)(_v130 + _v131);
                                        ctx.N = (int)_v132 < 0;
                                        ctx.Z = _v132 == 0;
                                        ctx.C = _v132 < _v130;
                                        ctx.V = (int)((_v130 ^ _v132) & (_v131 ^ _v132)) < 0;
                                        ctx.R0 = (uint)(_v132);
                                        ctx.R1 = (uint)(135293892);
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 134615977u;
                                        Funcs.strcpy(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134615976u)) return;
                                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                }
                                else {
                                    // Same quarter banding for the second set. a > 3q selects
                                    // 135293888, 2q < a <= 3q selects 135293884, q < a <= 2q
                                    // selects 135293880, and otherwise 135293876. The destination
                                    // is again 33742824.
                                    Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                    ctx.R3 = (uint)(16);
                                    ctx.R2 = Loads.SignedHalfword(ctx.R5 + ctx.R3, 704653824u);
                                    ctx.R1 = (uint)(ctx.R2);
                                    uint _v79 = (uint)(ctx.R2);
                                    uint _v80 = (uint)(0);
                                    uint _v81 = (uint)(_v79 - _v80);
                                    ctx.N = (int)_v81 < 0;
                                    ctx.V = (int)((_v79 ^ _v80) & (_v79 ^ _v81)) < 0;
                                    if (ctx.N == ctx.V) {
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else {
                                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        ctx.R1 = (uint)((long)ctx.R2 + 3);
                                    }
                                    Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                    ctx.R3 = (uint)(14);
                                    ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R3, 1116226184u);
                                    ctx.R1 = (uint)(((int)(ctx.R1)) >> 2);
                                    uint _v82 = (uint)(ctx.R0);
                                    uint _v83 = (uint)(ctx.R1);
                                    uint _v84 = (uint)(_v82 - _v83);
                                    ctx.N = (int)_v84 < 0;
                                    ctx.Z = _v84 == 0;
                                    ctx.V = (int)((_v82 ^ _v83) & (_v82 ^ _v84)) < 0;
                                    if (!ctx.Z && ctx.N == ctx.V) {
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                        ctx.R0 = (uint)(14);
                                        ctx.R3 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 1115898499u);
                                        ctx.R0 = (uint)(ctx.R1 << 1);
                                        uint _v85 = (uint)(ctx.R3);
                                        uint _v86 = (uint)(ctx.R0);
                                        uint _v87 = (uint)(_v85 - _v86);
                                        ctx.N = (int)_v87 < 0;
                                        ctx.Z = _v87 == 0;
                                        ctx.V = (int)((_v85 ^ _v86) & (_v85 ^ _v87)) < 0;
                                        if (!ctx.Z && ctx.N == ctx.V) {
                                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                            ctx.R0 = (uint)((long)ctx.R0 + ctx.R1);
                                            uint _v88 = (uint)(ctx.R3);
                                            uint _v89 = (uint)(ctx.R0);
                                            uint _v90 = (uint)(_v88 - _v89);
                                            ctx.N = (int)_v90 < 0;
                                            ctx.Z = _v90 == 0;
                                            ctx.V = (int)((_v88 ^ _v89) & (_v88 ^ _v90)) < 0;
                                            if (!ctx.Z && ctx.N == ctx.V) {
                                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                // Top band of the second set: strcpy copies from
                                                // 135293888.
                                                Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                                                ctx.R0 = (uint)(ctx.R4);
                                                uint _v133 = (uint)(ctx.R0);
                                                uint _v134 = (uint)(80);
                                                uint _v135 = (uint)(_v133 + _v134);
                                                ctx.N = (int)_v135 < 0;
                                                ctx.Z = _v135 == 0;
                                                ctx.C = _v135 < _v133;
                                                ctx.V = (int)((_v133 ^ _v135) & (_v134 ^ _v135)) < 0;
                                                ctx.R0 = (uint)(_v135);
                                                ctx.R1 = (uint)(135293888);
                                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                ctx.R14 = 134615939u;
                                                Funcs.strcpy(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134615938u)) return;
                                                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            }
                                            else {
                                                // Band 2q < a <= 3q of the second set copies from
                                                // 135293884.
                                                Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                                                ctx.R0 = (uint)(ctx.R4);
                                                uint _v136 = (uint)(ctx.R0);
                                                uint _v137 = (uint)(80);
                                                uint _v138 = (uint)(_v136 + _v137);
                                                ctx.N = (int)_v138 < 0;
                                                ctx.Z = _v138 == 0;
                                                ctx.C = _v138 < _v136;
                                                ctx.V = (int)((_v136 ^ _v138) & (_v137 ^ _v138)) < 0;
                                                ctx.R0 = (uint)(_v138);
                                                ctx.R1 = (uint)(135293884);
                                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                ctx.R14 = 134615921u;
                                                Funcs.strcpy(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134615920u)) return;
                                                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            }
                                        }
                                        else {
                                            // Band q < a <= 2q of the second set copies from
                                            // 135293880.
                                            Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                                            ctx.R0 = (uint)(ctx.R4);
                                            uint _v139 = (uint)(ctx.R0);
                                            uint _v140 = (uint)(80);
                                            uint _v141 = (uint)(_v139 + _v140);
                                            ctx.N = (int)_v141 < 0;
                                            ctx.Z = _v141 == 0;
                                            ctx.C = _v141 < _v139;
                                            ctx.V = (int)((_v139 ^ _v141) & (_v140 ^ _v141)) < 0;
                                            ctx.R0 = (uint)(_v141);
                                            ctx.R1 = (uint)(135293880);
                                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 134615897u;
                                            Funcs.strcpy(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134615896u)) return;
                                            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                    }
                                    else {
                                        // Band a <= q of the second set copies from 135293876.
                                        Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                                        ctx.R0 = (uint)(ctx.R4);
                                        uint _v142 = (uint)(ctx.R0);
                                        uint _v143 = (uint)(80);
                                        uint _v144 = (uint)(_v142 + _v143);
                                        ctx.N = (int)_v144 < 0;
                                        ctx.Z = _v144 == 0;
                                        ctx.C = _v144 < _v142;
                                        ctx.V = (int)((_v142 ^ _v144) & (_v143 ^ _v144)) < 0;
                                        ctx.R0 = (uint)(_v144);
                                        ctx.R1 = (uint)(135293876);
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 134615829u;
                                        Funcs.strcpy(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134615828u)) return;
                                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                }
                                Cycles += 4 + CPUTiming.ROMFetch(4, 2, 3, 3, 3);
                                // Stores a and b, sign-extended, as the words at 33742384 and
                                // 33742388. GetMenuEntryYCoord is then called with the block at
                                // 33746448 and the entry index R6, and its result becomes R1 for
                                // the print.
                                ctx.R0 = (uint)(33742384);
                                ctx.R2 = (uint)(14);
                                ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 588260112u);
                                Write32(ctx.R0, ctx.R1);
                                ctx.R3 = (uint)(16);
                                ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R3, 1208567817u);
                                Write32(ctx.R0 + 4u, ctx.R1);
                                ctx.R0 = (uint)(33746448);
                                uint _v103 = (uint)(ctx.R6);
                                uint _v104 = (uint)(0);
                                uint _v105 = (uint)(_v103 + _v104);
                                ctx.N = (int)_v105 < 0;
                                ctx.Z = _v105 == 0;
                                ctx.C = _v105 < _v103;
                                ctx.V = (int)((_v103 ^ _v105) & (_v104 ^ _v105)) < 0;
                                ctx.R1 = (uint)(_v105);
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134616069u;
                                Funcs.GetMenuEntryYCoord(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134616068u)) return;
                                Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                ctx.R1 = (uint)(ctx.R0);
                                // The byte at R5+7 chooses the print source: zero selects
                                // 135293920, nonzero selects 135293908. Both prints use R0 = 9, R3
                                // = 0 and a stacked argument of 0; in the zero case, R0 already
                                // holds that 0 when it is stored.
                                ctx.R0 = Read8(ctx.R5 + 7u, 3490697231u);
                                uint _v106 = (uint)(ctx.R0);
                                uint _v107 = (uint)(0);
                                uint _v108 = (uint)(_v106 - _v107);
                                ctx.Z = _v108 == 0;
                                ctx.C = _v106 >= _v107;
                                ctx.V = (int)((_v106 ^ _v107) & (_v106 ^ _v108)) < 0;
                                if (ctx.Z) {
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Cycles += 1 + CPUTiming.ROMFetch(3, 2, 2, 0, 1);
                                    Write32(ctx.R13, ctx.R0);
                                    ctx.R0 = (uint)(9);
                                    ctx.R2 = (uint)(135293920);
                                    uint _v110 = (uint)(0);
                                    ctx.N = (int)_v110 < 0;
                                    ctx.Z = _v110 == 0;
                                    ctx.R3 = (uint)(_v110);
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134616121u;
                                    Funcs.PrintFormattedStringOnWindow(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134616120u)) return;
                                }
                                else {
                                    Cycles += 1 + CPUTiming.ROMFetch(4, 2, 2, 0, 1);
                                    ctx.R0 = (uint)(0);
                                    Write32(ctx.R13, ctx.R0);
                                    ctx.R0 = (uint)(9);
                                    ctx.R2 = (uint)(135293908);
                                    uint _v109 = (uint)(0);
                                    ctx.N = (int)_v109 < 0;
                                    ctx.Z = _v109 == 0;
                                    ctx.R3 = (uint)(_v109);
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134616091u;
                                    Funcs.PrintFormattedStringOnWindow(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134616090u)) return;
                                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                            }
                            else {
                                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        else {
                            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Loop test: continue while R6 < R7 (signed). Once R6 reaches the entry
                        // count, the branch is charged and the loop exits.
                        ctx.R6 = (uint)((long)ctx.R6 + 1);
                        uint _v111 = (uint)(ctx.R6);
                        uint _v112 = (uint)(ctx.R7);
                        uint _v113 = (uint)(_v111 - _v112);
                        ctx.N = (int)_v113 < 0;
                        ctx.C = _v111 >= _v112;
                        ctx.V = (int)((_v111 ^ _v112) & (_v111 ^ _v113)) < 0;
                        if (ctx.N == ctx.V) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                else {
                    // No entries: only the skipped branch is charged and nothing is printed per
                    // entry.
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint _v114 = (uint)(0);
                ctx.N = (int)_v114 < 0;
                ctx.Z = _v114 == 0;
                ctx.R0 = (uint)(_v114);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134616135u;
                // Calls sub_80073E0 with R0 = 0 once the entry lines are done, before the stack is
                // unwound.
                Funcs.sub_80073E0(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134616134u)) return;
                Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                // Epilogue: drops the 12 bytes of locals, pops three words through R3–R5 into
                // R8–R10, pops R4–R7, then pops the saved LR into R0, reversing the two pushes at
                // entry.
                ctx.R13 = (uint)((long)ctx.R13 + 12);
                uint _v115 = ctx.R13;
                ctx.R3 = Read32(_v115, 1184974497u);
                ctx.R4 = Read32(_v115 + 4u, 1184974497u);
                ctx.R5 = Read32(_v115 + 8u, 1184974497u);
                Cycles -= CPUTiming.SequentialSaving(_v115, 3);
                ctx.R13 = _v115 + 12u;
                ctx.R8 = (uint)(ctx.R3);
                ctx.R9 = (uint)(ctx.R4);
                ctx.R10 = (uint)(ctx.R5);
                uint _v116 = ctx.R13;
                ctx.R4 = Read32(_v116, 1191200512u);
                ctx.R5 = Read32(_v116 + 4u, 1191200512u);
                ctx.R6 = Read32(_v116 + 8u, 1191200512u);
                ctx.R7 = Read32(_v116 + 12u, 1191200512u);
                Cycles -= CPUTiming.SequentialSaving(_v116, 4);
                ctx.R13 = _v116 + 16u;
                uint _v117 = ctx.R13;
                ctx.R0 = Read32(_v117, 0u);
                ctx.R13 = _v117 + 4u;
                // The branch cost depends on the target, and bit 0 of the target selects the
                // instruction state it resumes in.
                uint _returnTarget = ctx.R0;
                Cycles += CPUTiming.JumpCycles(_returnTarget, (_returnTarget & 1u) != 0u);
                // A popped target equal to the entry LR (ignoring bit 0) is a normal return. A
                // different target inside the 810-byte range starting at 134615346, which holds
                // every return address this method puts in R14, raises Recomp.JumpError. Any other
                // target is handed to Recomp.IndirectJump.
                if ((_returnTarget & 0xFFFFFFFEu) != original_call_return) {
                    if ((_returnTarget & 0xFFFFFFFEu) - 134615346u < 810u) throw Recomp.JumpError("PrintOnDungeonTeamMenu", 134616148u, _returnTarget);
                    Recomp.IndirectJump(ctx, _returnTarget);
                }
            }
        }
    }
}
