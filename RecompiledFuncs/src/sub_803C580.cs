/*
 * Three routines run guest code against shared state: ctx holds the guest registers and flags,
 * Memory and Loads read and write guest memory, and Scheduler.Cycles collects a cycle cost that
 * triggers Recomp.HandleEvents once it reaches Scheduler.NextEvent. sub_803C580 and sub_803C610
 * follow one pattern. They scan a fixed table of 4-byte entries, collect the indices of entries
 * that pass two guest checks into a stack buffer, and pick one with RandInt. They then copy that
 * entry's fields into the object passed in R0 and return 1, or 0 when nothing qualifies.
 * CreateTestTracker allocates a block, stores its pointer in a global slot and runs three setup
 * calls on it. Every guest call sets R14 to the resume address with bit 0 set, and every routine
 * exits through a popped return address checked against the entry lr.
 */
namespace RecompiledFuncs;

using AGBModern;
using LibRecomp;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_803C580(RecompContext ctx) {
            // Entry return address with the Thumb bit cleared; the exit compares the popped target
            // against it to decide between a plain return and an indirect jump.
            uint lr = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 3, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Stack pointer before the pushes, kept so the burst-saving credit below is computed
            // from the base of the five stored words.
            uint _cpuSP = ctx.R13;
            ctx.R13 -= 20;
            Memory.Write32((ctx.R13 + 0), ctx.R4);
            Memory.Write32((ctx.R13 + 4), ctx.R5);
            Memory.Write32((ctx.R13 + 8), ctx.R6);
            Memory.Write32((ctx.R13 + 12), ctx.R7);
            Memory.Write32((ctx.R13 + 16), ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_cpuSP - 20, 5);
            // R8 cannot be pushed directly in this register model, so it travels through R7 and
            // gets its own 4-byte slot under the first five.
            ctx.R7 = ctx.R8;
            uint _saveR7 = ctx.R7;
            ctx.R13 -= 4;
            Memory.Write32(ctx.R13, _saveR7);
            // Reserves 84 bytes, which is 21 words and one slot per table entry scanned below.
            // This buffer holds the indices of entries that qualify.
            ctx.R13 -= 84;
            // R6 keeps the caller's object pointer for the whole routine, because R0 is
            // overwritten by every call.
            ctx.R6 = ctx.R0;
            ctx.C = false;
            ctx.V = false;
            // R7 counts qualifying entries and R5 walks the 4-byte table starting at 0x080E8180.
            ctx.R7 = 0x00000000;
            ctx.R5 = 0x080E8180;
            // CheckQuest is called with 6. Only the low byte of its result is tested.
            ctx.R0 = 6;
            ctx.N = ((int)ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl CheckQuest
            ctx.R14 = 0x0803c594| 1;
            CheckQuest(ctx);
            // If the guest is unwinding and execution cannot resume at this return address, the
            // routine stops here without restoring the stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803c594)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte, so Z is set exactly when that byte is
            // zero. A result of 0x100, for example, counts as false.
            ctx.R0 = ((ctx.R0) << 24);
            ctx.Z = ctx.R0 == 0;
            ctx.C = true;
            ctx.V = false;
            // Set only when CheckQuest passed and at least one entry matched. Every other path
            // returns 0.
            bool found = false;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R4 = 0x00000000;
                // R8 becomes a write cursor at the bottom of the 84-byte buffer.
                ctx.R8 = ctx.R13;
                while (true) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                    // The event check is repeated on every iteration so that scheduled events can
                    // fire during the scan.
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R1 = 0x00000000;
                    ctx.N = ((int)ctx.R1) < 0;
                    ctx.Z = ctx.R1 == 0;
                    // The entry's first halfword, sign-extended, is the argument to sub_803C110.
                    ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 4256562613u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // bl sub_803C110
                    ctx.R14 = 0x0803c5a6| 1;
                    sub_803C110(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803c5a6)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ((ctx.R0) << 24);
                    ctx.N = ((int)ctx.R0) < 0;
                    ctx.Z = ctx.R0 == 0;
                    ctx.C = true;
                    ctx.V = false;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                        // The byte at offset 4 of the caller's object and the byte at offset 2 of
                        // the current entry are the two arguments to xxx_bit_lut_lookup_8091E50.
                        ctx.R0 = Memory.Read8(ctx.R6 + 4, 4032163925u);
                        ctx.R1 = Memory.Read8(ctx.R5 + 2, 4233559126u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // bl xxx_bit_lut_lookup_8091E50
                        ctx.R14 = 0x0803c5b4| 1;
                        xxx_bit_lut_lookup_8091E50(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803c5b4)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ((ctx.R0) << 24);
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                            // Post-increment store: the cursor advances by 4, and the current
                            // index in R4 is written to the old cursor position.
                            ctx.R0 = ctx.R8;
                            ctx.R0 = ctx.R0 + 4;
                            ctx.R8 = ctx.R0;
                            ctx.R0 = ctx.R0 - 4;
                            uint _saveR0 = ctx.R0;
                            Memory.Write32(ctx.R0, ctx.R4);
                            ctx.R0 = _saveR0 + 4;
                            // R7 ends as the number of indices stored, which is also the bound
                            // passed to RandInt.
                            ctx.R7 = ctx.R7 + 1;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R5 = ctx.R5 + 4;
                    ctx.R4 = ctx.R4 + 1;
                    // This is a compare of R4 against 20 with full ARM flags. The break below is
                    // the signed greater-than case, so indices 0 through 20 are all visited, 21
                    // entries. After the last entry R4 becomes 21, 21 minus 20 is 1, Z is clear
                    // and N equals V, so the loop ends.
                    uint _cmp = ctx.R4 - 0x00000014;
                    ctx.N = ((int)_cmp) < 0;
                    ctx.Z = _cmp == 0;
                    ctx.C = ctx.R4 >= 0x00000014;
                    ctx.V = ((int)((ctx.R4 ^ 0x00000014) & (ctx.R4 ^ _cmp))) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R7 == 0;
                ctx.C = true;
                ctx.V = false;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    found = true;
                }
            }
            if (!found) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0;
                ctx.N = ((int)ctx.R0) < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The match count goes to RandInt in R0, and the result is used as a word index
                // into the stack buffer.
                ctx.R0 = ctx.R7;
                ctx.N = ((int)ctx.R0) < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl RandInt
                ctx.R14 = 0x0803c5e2| 1;
                RandInt(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803c5e2)) {
                    return;
                }
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(3, 2, 4, 5, 3);
                // Turns the random value into a buffer slot address: a result of 2 reads SP+8, the
                // third stored index.
                ctx.R0 = ctx.R0 << 2;
                ctx.R0 = ctx.R0 + ctx.R13;
                ctx.R4 = Loads.Word(ctx.R0, 1208502280u);
                // The stored index is scaled by 4 to address the table entry. Index 3, for
                // example, gives 0x080E8180 + 12 = 0x080E818C.
                ctx.R1 = ctx.R4 << 2;
                ctx.R0 = 0x080E8180;
                uint _sum = ctx.R1 + ctx.R0;
                ctx.C = _sum < ctx.R1;
                ctx.V = ((int)((ctx.R1 ^ _sum) & (ctx.R0 ^ _sum))) < 0;
                ctx.R5 = _sum;
                // The entry's halfword at offset 0 is written to both offset 12 and offset 14 of
                // the object, its byte at offset 2 goes to offset 16, and offset 2 is set to 5.
                ctx.R0 = Loads.Halfword(ctx.R5, 2284357672u);
                Memory.Write16(ctx.R6 + 12, (ushort)ctx.R0);
                ctx.R0 = Loads.Halfword(ctx.R5, 2024306856u);
                Memory.Write16(ctx.R6 + 14, (ushort)ctx.R0);
                ctx.R0 = Memory.Read8(ctx.R5 + 2, 537206789u);
                Memory.Write8(ctx.R6 + 16, (byte)ctx.R0);
                ctx.R0 = 5;
                Memory.Write8(ctx.R6 + 2, (byte)ctx.R0);
                ctx.R0 = 1;
                ctx.N = ((int)ctx.R0) < 0;
                ctx.Z = ctx.R0 == 0;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            // Tears down in reverse order: the 84-byte buffer, then R8 through R3, then R4 to R7,
            // then the return address into R1.
            ctx.R13 += 84;
            ctx.R3 = Memory.Read32(ctx.R13, 3169893616u);
            ctx.R13 += 4;
            ctx.R8 = ctx.R3;
            uint _popSP = ctx.R13;
            ctx.R4 = Memory.Read32(_popSP, 1191724808u);
            ctx.R5 = Memory.Read32(_popSP + 4, 1191724808u);
            ctx.R6 = Memory.Read32(_popSP + 8, 1191724808u);
            ctx.R7 = Memory.Read32(_popSP + 12, 1191724808u);
            // Credits the cheaper sequential timing for the four-word burst pop.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_popSP, 4);
            ctx.R13 += 16;
            ctx.R1 = Memory.Read32(ctx.R13, 2172682624u);
            ctx.R13 += 4;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & 0xFFFFFFFE) != lr) {
                // The unsigned subtraction folds both bounds into one test: only targets from
                // 0x0803C582 up to but not including 0x0803C610 pass, and lower addresses wrap to
                // huge values. A jump back inside the routine is treated as an error, and any
                // other foreign target goes through Recomp.IndirectJump.
                if ((target & 0xFFFFFFFE) - 0x0803C582 < 142) {
                    throw Recomp.JumpError("sub_803C580", 0x0803C60A, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Runs the same scan-and-pick as sub_803C580 without the CheckQuest gate. It uses the
        /// table at 0x080E81D4, which starts right after the 21 entries of the first table, and
        /// sets the object's byte at offset 2 to 6.
        /// </summary>
        public static void sub_803C610(RecompContext ctx) {
            uint lr = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 4, 3, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R13 -= 20;
            Memory.Write32((ctx.R13 + 0), ctx.R4);
            Memory.Write32((ctx.R13 + 4), ctx.R5);
            Memory.Write32((ctx.R13 + 8), ctx.R6);
            Memory.Write32((ctx.R13 + 12), ctx.R7);
            Memory.Write32((ctx.R13 + 16), ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
            ctx.R7 = ctx.R8;
            ctx.R13 -= 4;
            Memory.Write32(ctx.R13, ctx.R7);
            // 0xFFFFF9F8 is minus 0x608, so adding it reserves 1544 bytes, one word for each of
            // the 386 entries scanned.
            ctx.R4 = 0xFFFFF9F8;
            ctx.R13 = ctx.R13 + ctx.R4;
            ctx.R6 = ctx.R0;
            ctx.C = false;
            ctx.V = false;
            ctx.R7 = 0x00000000;
            ctx.R4 = 0x080E81D4;
            ctx.R5 = 0x00000000;
            // Here R4 walks the table, R5 is the index being stored and R8 is the buffer write
            // cursor.
            ctx.R8 = ctx.R13;
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R1 = 0x00000000;
                ctx.N = ((int)ctx.R1) < 0;
                ctx.Z = ctx.R1 == 0;
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 4252171634u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl sub_803C110
                ctx.R14 = 0x0803c62c| 1;
                sub_803C110(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803c62c)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ((ctx.R0) << 24);
                ctx.N = ((int)ctx.R0) < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = true;
                ctx.V = false;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                    ctx.R0 = Memory.Read8(ctx.R6 + 4, 4032163925u);
                    ctx.R1 = Memory.Read8(ctx.R4 + 2, 4229168147u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // bl xxx_bit_lut_lookup_8091E50
                    ctx.R14 = 0x0803c63a| 1;
                    xxx_bit_lut_lookup_8091E50(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803c63a)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ((ctx.R0) << 24);
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                        ctx.R0 = ctx.R8;
                        ctx.R0 = ctx.R0 + 4;
                        ctx.R8 = ctx.R0;
                        ctx.R0 = ctx.R0 - 4;
                        uint _saveR0 = ctx.R0;
                        Memory.Write32(ctx.R0, ctx.R5);
                        ctx.R0 = _saveR0 + 4;
                        ctx.R7 = ctx.R7 + 1;
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                ctx.R4 = ctx.R4 + 4;
                ctx.R5 = ctx.R5 + 1;
                // Indices 0 through 0x181 (385) are visited. The loop breaks once R5 reaches 386,
                // the first value greater than 0x181.
                ctx.R0 = 0x00000181;
                uint _cmp = ctx.R5 - ctx.R0;
                ctx.N = ((int)_cmp) < 0;
                ctx.Z = _cmp == 0;
                ctx.C = ctx.R5 >= ctx.R0;
                ctx.V = ((int)((ctx.R5 ^ ctx.R0) & (ctx.R5 ^ _cmp))) < 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = ctx.R7 == 0;
            ctx.V = false;
            // With no qualifying entry the routine skips RandInt and returns 0.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R7;
                ctx.N = ((int)ctx.R0) < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl RandInt
                ctx.R14 = 0x0803c672| 1;
                RandInt(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803c672)) {
                    return;
                }
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(3, 2, 4, 5, 3);
                ctx.R0 = ctx.R0 << 2;
                ctx.R0 = ctx.R0 + ctx.R13;
                ctx.R5 = Loads.Word(ctx.R0, 1208567817u);
                // The chosen index is scaled by 4 into the second table. Index 10, for example,
                // addresses 0x080E81D4 + 40 = 0x080E81FC.
                ctx.R1 = ctx.R5 << 2;
                ctx.R0 = 0x080E81D4;
                uint _sum = ctx.R1 + ctx.R0;
                ctx.V = ((int)((ctx.R1 ^ _sum) & (ctx.R0 ^ _sum))) < 0;
                ctx.R4 = _sum;
                ctx.R0 = Loads.Halfword(ctx.R4, 2283833376u);
                Memory.Write16(ctx.R6 + 12, (ushort)ctx.R0);
                ctx.R0 = Loads.Halfword(ctx.R4, 2023782560u);
                Memory.Write16(ctx.R6 + 14, (ushort)ctx.R0);
                ctx.R0 = Memory.Read8(ctx.R4 + 2, 537272326u);
                Memory.Write8(ctx.R6 + 16, (byte)ctx.R0);
                ctx.R0 = 6;
                Memory.Write8(ctx.R6 + 2, (byte)ctx.R0);
                ctx.R0 = 1;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // 0xC1 shifted left by 3 is 0x608 (1544), which releases exactly the buffer reserved
            // at entry.
            ctx.R3 = 0x000000C1;
            uint _shifted = ctx.R3 << 3;
            ctx.N = ((int)_shifted) < 0;
            ctx.Z = _shifted == 0;
            ctx.C = (ctx.R3 & 0x20000000) != 0;
            ctx.R3 = _shifted;
            ctx.R13 = ctx.R13 + ctx.R3;
            ctx.R3 = Memory.Read32(ctx.R13, 3169893616u);
            ctx.R13 += 4;
            ctx.R8 = ctx.R3;
            uint _popSP = ctx.R13;
            ctx.R4 = Memory.Read32(_popSP, 1191724808u);
            ctx.R5 = Memory.Read32(_popSP + 4, 1191724808u);
            ctx.R6 = Memory.Read32(_popSP + 8, 1191724808u);
            ctx.R7 = Memory.Read32(_popSP + 12, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_popSP, 4);
            ctx.R13 += 16;
            ctx.R1 = Memory.Read32(ctx.R13, 2178187732u);
            ctx.R13 += 4;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & 0xFFFFFFFE) != lr) {
                // Valid self-range here is 0x0803C612 up to but not including 0x0803C6A4. Targets
                // in that range raise Recomp.JumpError, and other mismatches jump indirectly.
                if ((target & 0xFFFFFFFE) - 0x0803C612 < 146) {
                    throw Recomp.JumpError("sub_803C610", 0x0803C69E, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Allocates a 0xC0-byte block with MemoryAlloc (second argument 8) and stores its pointer
        /// at 0x0203B400. It passes the block address plus 180 to ResetTouchScreenMenuInput, calls
        /// InitializeTestStats and then sub_8099690 with 1, and returns 1.
        /// </summary>
        public static void CreateTestTracker(RecompContext ctx) {
            uint lr = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 1, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R13 -= 8;
            Memory.Write32((ctx.R13 + 0), ctx.R4);
            Memory.Write32((ctx.R13 + 4), ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
            // R4 holds the global slot address across the MemoryAlloc call, because it is a saved
            // register.
            ctx.R4 = 0x0203B400;
            ctx.R0 = 0x000000C0;
            ctx.R1 = 8;
            ctx.N = ((int)ctx.R1) < 0;
            ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl MemoryAlloc
            ctx.R14 = 0x0803c6b0| 1;
            MemoryAlloc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803c6b0)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            // The pointer is stored before the offset is added, so the global slot always refers
            // to the block start. A block at 0x02001000 is stored as-is, and 0x020010B4 is then
            // passed on.
            Memory.Write32(ctx.R4, ctx.R0);
            uint _base = ctx.R0;
            uint _sum = _base + 180;
            ctx.N = ((int)_sum) < 0;
            ctx.Z = _sum == 0;
            ctx.C = _sum < _base;
            ctx.V = ((int)((_base ^ _sum) & (180 ^ _sum))) < 0;
            ctx.R0 = _sum;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl ResetTouchScreenMenuInput
            ctx.R14 = 0x0803c6b8| 1;
            ResetTouchScreenMenuInput(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803c6b8)) {
                return;
            }
            // InitializeTestStats receives whatever R0 holds after ResetTouchScreenMenuInput
            // returns, because no argument is loaded before the call.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl InitializeTestStats
            ctx.R14 = 0x0803c6bc| 1;
            InitializeTestStats(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803c6bc)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 1;
            ctx.N = ((int)ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl sub_8099690
            ctx.R14 = 0x0803c6c2| 1;
            sub_8099690(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803c6c2)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R0 = 1;
            ctx.N = ((int)ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0;
            // Only R4 and the return address were pushed, so the exit pops two words.
            ctx.R4 = Memory.Read32(ctx.R13, 1191724808u);
            ctx.R13 += 4;
            ctx.R1 = Memory.Read32(ctx.R13, 0u);
            ctx.R13 += 4;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & 0xFFFFFFFE) != lr) {
                // Targets from 0x0803C6A6 up to but not including 0x0803C6D0 fall inside this
                // routine and raise an error. Any other address that differs from lr is dispatched
                // through Recomp.IndirectJump.
                if ((target & 0xFFFFFFFE) - 0x0803C6A6 < 42) {
                    throw Recomp.JumpError("CreateTestTracker", 0x0803C6C8, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
