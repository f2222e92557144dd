/*
 * Builds a short table of (pointer, value) entries in the structure whose address is stored at
 * 0x203B250, then chooses which entry's value the structure's word at offset 20 should hold. All
 * work is done on the emulated ARM registers, flags and memory in ctx. Each entry takes an 8-byte
 * slot from offset 104, with the pointer at +104 and the value at +108, and a parallel array of
 * halfword flags starts at offset 168. A byte at offset 6 selects one of two entry sets, shaped by
 * the results of sub_8096E2C, GetNumberOfFilledInventorySlots, CheckQuest and HasNoAcceptedJobs,
 * with R6 counting the slots written. The cycle counter in AGBModern.Scheduler is charged
 * throughout, and due events run at entry and inside each loop.
 */
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        // (0x0801D4C0)
        public static void sub_801D4C0(RecompContext ctx) {
            // Bit 0 of R14 is the Thumb state bit. Clearing it gives the plain address the
            // epilogue compares the popped return address against, to choose between a normal
            // return and an indirect jump.
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 1, 1);
            // HandleEvents runs scheduled work once the counter reaches NextEvent, so anything
            // already due runs before this function touches memory.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            // Pushes R4 to R7 and R14 as five consecutive words, lowest register at the lowest
            // address. The epilogue reads R4 to R7 back from the same slots and takes the saved
            // R14 as its return target.
            uint addr = sp - 20;
            AGBModern.Memory.Write32(addr, ctx.R4);
            AGBModern.Memory.Write32(addr + 4, ctx.R5);
            AGBModern.Memory.Write32(addr + 8, ctx.R6);
            AGBModern.Memory.Write32(addr + 12, ctx.R7);
            AGBModern.Memory.Write32(addr + 16, ctx.R14);
            // The discount SequentialSaving reports for a run of five stores is taken back off the
            // counter.
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 5);
            ctx.R13 = sp - 20;
            // R6 is the running count of slots written. It stays 0 when the first sub_8096E2C
            // result is false, so the fixed entries then start at slot 0.
            ctx.R6 = 0;
            // The word at 0x203B250 is the base pointer of the structure being filled. Later code
            // reloads the pointer through this address instead of keeping it in a register.
            ctx.R4 = 0x203B250;
            ctx.R0 = Loads.Word(ctx.R4, 0x21002100);
            uint value12 = ctx.R0;
            uint rhs12 = 168;
            ctx.R0 += rhs12;
            // C and V follow a 32-bit add: carry when the unsigned sum wraps below the first
            // operand, overflow when both operands share a sign the result lacks.
            ctx.C = ctx.R0 < value12;
            ctx.V = (int)((value12 ^ ctx.R0) & (rhs12 ^ ctx.R0)) < 0;
            ctx.R1 = 0;
            // MemoryFill16 gets R0 = base + 168 (the flag array), R1 = 0 and R2 = 16. This clears
            // the flags before any are set below.
            ctx.R2 = 16;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the return point with bit 0 set. If an unwind is under way and TryResumeAt
            // rejects that point (bit 0 cleared), this method returns at once so the unwind
            // carries on in its callers. Every call below follows the same pattern.
            ctx.R14 = 0x801D4D3;
            MemoryFill16(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801D4D2)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R0 = Loads.Word(ctx.R4, 0x28002800);
            // Reads the byte at offset 6 of the structure. Nonzero takes the first branch and zero
            // the else branch; the compare with 0 sets the flags as CMP would.
            ctx.R0 = AGBModern.Memory.Read8(ctx.R0 + 6, 0xD146D146);
            uint value13 = ctx.R0;
            uint rhs13 = 0;
            uint result13 = value13 - rhs13;
            ctx.N = (int)result13 < 0;
            ctx.Z = result13 == 0;
            ctx.C = value13 >= rhs13;
            ctx.V = (int)((value13 ^ rhs13) & (value13 ^ result13)) < 0;
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
                // strcpy copies the string at 0x80DBF34 into the buffer at 0x202DF98 before any
                // entry is built.
                ctx.R0 = 0x202DF98;
                ctx.R1 = 0x80DBF34;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801D571;
                strcpy(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801D570)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801D575;
                sub_8096E2C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801D574)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the result counts. Shifting left by 24 drops the rest, so
                // 0x100 is taken as false and 0x01 as true.
                ctx.R0 <<= 24;
                uint value19 = ctx.R0;
                uint rhs19 = 0;
                uint result19 = value19 - rhs19;
                ctx.Z = result19 == 0;
                ctx.C = value19 >= rhs19;
                ctx.V = (int)((value19 ^ rhs19) & (value19 ^ result19)) < 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 3, 1);
                    // Slot 0 gets the word loaded from 0x80D49A8 at base + 104 and the value 5 at
                    // base + 108.
                    ctx.R1 = Loads.Word(ctx.R4, 0x68006800);
                    ctx.R0 = Loads.Word(0x80D49A8, 0x20052005);
                    AGBModern.Memory.Write32(ctx.R1 + 104, ctx.R0);
                    ctx.R0 = 5;
                    AGBModern.Memory.Write32(ctx.R1 + 108, ctx.R0);
                    // R0 = 4 is the argument for sub_8024108. A true low byte from it sets flag 0,
                    // at base + 168, to 1.
                    ctx.R0 = 4;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x801D58D;
                    sub_8024108(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801D58C)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 <<= 24;
                    uint value20 = ctx.R0;
                    uint rhs20 = 0;
                    uint result20 = value20 - rhs20;
                    ctx.Z = result20 == 0;
                    ctx.C = value20 >= rhs20;
                    ctx.V = (int)((value20 ^ rhs20) & (value20 ^ result20)) < 0;
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R4, 0x21012101);
                        uint value21 = ctx.R0;
                        uint rhs21 = 168;
                        ctx.R0 += rhs21;
                        ctx.C = ctx.R0 < value21;
                        ctx.V = (int)((value21 ^ ctx.R0) & (rhs21 ^ ctx.R0)) < 0;
                        ctx.R1 = 1;
                        AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R1);
                    }
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 3, 2, 1);
                    // Slot 1 gets 0x80DBF10 at base + 112 and value 2 at base + 116. R6 is set to
                    // 1 first, so the same register also supplies the flag value written below.
                    ctx.R6 = 1;
                    ctx.R1 = Loads.Word(ctx.R4, 0x67486748);
                    ctx.R0 = 2;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    AGBModern.Memory.Write32(ctx.R1 + 116, ctx.R0);
                    ctx.R0 = 0x80DBF10;
                    AGBModern.Memory.Write32(ctx.R1 + 112, ctx.R0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x801D5AB;
                    // A zero count sets the flag for slot 1 at base + 170 to R6, which is 1 here.
                    GetNumberOfFilledInventorySlots(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801D5AA)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint value22 = ctx.R0;
                    ctx.Z = value22 == 0;
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R4, 0x80068006);
                        ctx.R0 = ctx.R0 + 170;
                        AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R6);
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // Slots 0 and 1 are filled, so the next free slot is 2.
                    ctx.R6 = 2;
                }
                // Appends two fixed entries at slots R6 and R6 + 1. With R6 = 2, the pointer words
                // land at base + 120 and base + 128, and the values 8 and 10 at base + 124 and
                // base + 132. With R6 = 0 they fill slots 0 and 1.
                AGBModern.Scheduler.Cycles += 6 + CPUTiming.ROMFetch(12, 5, 5, 5, 3);
                ctx.R5 = 0x203B250;
                ctx.R1 = Loads.Word(ctx.R5, 0x1C0B1C0B);
                ctx.R2 = ctx.R6 << 3;
                ctx.R3 = ctx.R1;
                ctx.R3 = ctx.R3 + 104;
                ctx.R4 = ctx.R3 + ctx.R2;
                ctx.R0 = Loads.Word(0x80D4970, 0x316C316C);
                AGBModern.Memory.Write32(ctx.R4, ctx.R0);
                ctx.R1 = ctx.R1 + 108;
                ctx.R2 = ctx.R1 + ctx.R2;
                ctx.R0 = 8;
                AGBModern.Memory.Write32(ctx.R2, ctx.R0);
                ctx.R6 = ctx.R6 + 1;
                ctx.R2 = ctx.R6 << 3;
                ctx.R3 = ctx.R3 + ctx.R2;
                ctx.R0 = Loads.Word(0x80D49B4, 0x18891889);
                AGBModern.Memory.Write32(ctx.R3, ctx.R0);
                ctx.R1 = ctx.R1 + ctx.R2;
                ctx.R0 = 10;
                AGBModern.Memory.Write32(ctx.R1, ctx.R0);
                ctx.R6 = ctx.R6 + 1;
                // R7 keeps the address 0x203B250 for the common tail, which reloads the base
                // pointer through it after R4 and R5 are reused.
                ctx.R7 = ctx.R5;
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801D4DF;
                // In this branch a false low byte leaves R6 at 0, so only the slot appended after
                // this block and the terminator are written.
                sub_8096E2C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801D4DE)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 <<= 24;
                uint value14 = ctx.R0;
                uint rhs14 = 0;
                uint result14 = value14 - rhs14;
                ctx.Z = result14 == 0;
                ctx.C = value14 >= rhs14;
                ctx.V = (int)((value14 ^ rhs14) & (value14 ^ result14)) < 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 3, 2, 1);
                    // Slot 0 gets 0x80DBF10 at base + 104 and value 2 at base + 108, the same pair
                    // the other branch puts in slot 1.
                    ctx.R1 = Loads.Word(ctx.R4, 0x66C866C8);
                    ctx.R0 = 2;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    AGBModern.Memory.Write32(ctx.R1 + 108, ctx.R0);
                    ctx.R0 = 0x80DBF10;
                    AGBModern.Memory.Write32(ctx.R1 + 104, ctx.R0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x801D4F3;
                    // A zero count sets the flag for slot 0, at base + 168, to 1.
                    GetNumberOfFilledInventorySlots(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801D4F2)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint value15 = ctx.R0;
                    uint rhs15 = 0;
                    uint result15 = value15 - rhs15;
                    ctx.Z = result15 == 0;
                    ctx.C = value15 >= rhs15;
                    ctx.V = (int)((value15 ^ rhs15) & (value15 ^ result15)) < 0;
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R4, 0x21012101);
                        uint value16 = ctx.R0;
                        uint rhs16 = 168;
                        ctx.R0 += rhs16;
                        ctx.C = ctx.R0 < value16;
                        ctx.V = (int)((value16 ^ ctx.R0) & (rhs16 ^ ctx.R0)) < 0;
                        ctx.R1 = 1;
                        AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R1);
                    }
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 2, 2, 1);
                    // Slot 1 gets 0x80DBF18 and value 4, and R6 becomes 2 before CheckQuest is
                    // called with R0 = 2.
                    ctx.R1 = Loads.Word(ctx.R4, 0x67086708);
                    ctx.R0 = 0x80DBF18;
                    AGBModern.Memory.Write32(ctx.R1 + 112, ctx.R0);
                    ctx.R0 = 4;
                    AGBModern.Memory.Write32(ctx.R1 + 116, ctx.R0);
                    ctx.R6 = 2;
                    ctx.R0 = 2;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x801D511;
                    CheckQuest(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801D510)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 <<= 24;
                    uint value17 = ctx.R0;
                    uint rhs17 = 0;
                    uint result17 = value17 - rhs17;
                    ctx.Z = result17 == 0;
                    ctx.C = value17 >= rhs17;
                    ctx.V = (int)((value17 ^ rhs17) & (value17 ^ result17)) < 0;
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 3, 2, 1);
                        // When CheckQuest's low byte is true, slot 2 gets 0x80DBF20 at base + 120
                        // and value 9 at base + 124. HasNoAcceptedJobs then decides the flag for
                        // slot 2, and R6 becomes 3 whatever it returns.
                        ctx.R1 = Loads.Word(ctx.R4, 0x67886788);
                        ctx.R0 = 0x80DBF20;
                        AGBModern.Memory.Write32(ctx.R1 + 120, ctx.R0);
                        ctx.R0 = 9;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        AGBModern.Memory.Write32(ctx.R1 + 124, ctx.R0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x801D525;
                        HasNoAcceptedJobs(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801D524)) {
                            return;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 <<= 24;
                        uint value18 = ctx.R0;
                        ctx.Z = value18 == 0;
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                            ctx.R0 = Loads.Word(ctx.R4, 0x21012101);
                            // base + 172 is the flag halfword for slot 2.
                            ctx.R0 = ctx.R0 + 172;
                            ctx.R1 = 1;
                            AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R1);
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R6 = 3;
                    }
                }
                // Appends slot R6 with 0x80DBF2C and value 11. With R6 = 3 it lands at base + 128
                // and base + 132, so this branch ends with one to four entries.
                AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(9, 3, 3, 2, 2);
                ctx.R4 = 0x203B250;
                ctx.R2 = Loads.Word(ctx.R4, 0x1C101C10);
                ctx.R3 = ctx.R6 << 3;
                ctx.R0 = ctx.R2;
                ctx.R0 = ctx.R0 + 104;
                ctx.R0 = ctx.R0 + ctx.R3;
                ctx.R1 = 0x80DBF2C;
                AGBModern.Memory.Write32(ctx.R0, ctx.R1);
                ctx.R2 = ctx.R2 + 108;
                ctx.R2 = ctx.R2 + ctx.R3;
                ctx.R0 = 11;
                AGBModern.Memory.Write32(ctx.R2, ctx.R0);
                ctx.R6 = ctx.R6 + 1;
                ctx.R7 = ctx.R4;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Writes a terminating slot, with pointer 0 and value 1, at index R6 without
            // incrementing R6. R6 therefore holds the number of real entries, and both scans below
            // stop before the terminator.
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(9, 2, 3, 0, 1);
            ctx.R4 = Loads.Word(ctx.R7, 0x1C201C20);
            ctx.R2 = ctx.R6 << 3;
            ctx.R0 = ctx.R4;
            ctx.R0 = ctx.R0 + 104;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R1 = 0;
            AGBModern.Memory.Write32(ctx.R0, ctx.R1);
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 108;
            ctx.R2 = ctx.R1 + ctx.R2;
            ctx.R0 = 1;
            AGBModern.Memory.Write32(ctx.R2, ctx.R0);
            ctx.R3 = 0;
            bool matched = false;
            uint value23 = ctx.R3;
            uint rhs23 = ctx.R6;
            uint result23 = value23 - rhs23;
            ctx.N = (int)result23 < 0;
            ctx.V = (int)((value23 ^ rhs23) & (value23 ^ result23)) < 0;
            // N equal to V is the signed test R3 >= R6. Both branches leave R6 at 1 or more, so
            // the scan runs.
            if (ctx.N == ctx.V) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Three cursors move in step: R3 is the index, R4 points at the flag halfword base
                // + 168 + 2·R3, and R2 at the value word base + 108 + 8·R3. R5 keeps the base for
                // reading the current selection at base + 20.
                ctx.R5 = ctx.R4;
                ctx.R4 = ctx.R4 + 168;
                ctx.R2 = ctx.R1;
                while (true) {
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // An entry qualifies only when its flag is 0 and its value equals the word at
                    // base + 20. The first such entry ends the scan with matched set and leaves
                    // base + 20 unchanged.
                    ctx.R0 = Loads.Halfword(ctx.R4, 0xD103D103);
                    uint value24 = ctx.R0;
                    ctx.Z = value24 == 0;
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                        ctx.R1 = Loads.Word(ctx.R2, 0x42814281);
                        ctx.R0 = Loads.Word(ctx.R5 + 20, 0xD030D030);
                        uint value25 = ctx.R1;
                        uint rhs25 = ctx.R0;
                        uint result24 = value25 - rhs25;
                        ctx.N = (int)result24 < 0;
                        ctx.Z = result24 == 0;
                        ctx.C = value25 >= rhs25;
                        ctx.V = (int)((value25 ^ rhs25) & (value25 ^ result24)) < 0;
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            matched = true;
                            break;
                        }
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // Advances the flag cursor by one halfword and the value cursor by one 8-byte
                    // slot.
                    ctx.R4 = ctx.R4 + 2;
                    ctx.R2 = ctx.R2 + 8;
                    ctx.R3 = ctx.R3 + 1;
                    uint value26 = ctx.R3;
                    uint rhs26 = ctx.R6;
                    uint result25 = value26 - rhs26;
                    ctx.N = (int)result25 < 0;
                    ctx.V = (int)((value26 ^ rhs26) & (value26 ^ result25)) < 0;
                    if (ctx.N == ctx.V) {
                        break;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // No unflagged entry holds the current value, so a new one is chosen: the first entry
            // whose flag is 0, counting from index 0.
            if (!matched) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R3 = 0;
                uint value27 = ctx.R3;
                uint rhs27 = ctx.R6;
                ctx.N = (int)(value27 - rhs27) < 0;
                ctx.Z = value27 == rhs27;
                ctx.C = value27 >= rhs27;
                ctx.V = (int)((value27 ^ rhs27) & (value27 ^ (value27 - rhs27))) < 0;
                if (ctx.N == ctx.V) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                    ctx.R1 = Loads.Word(ctx.R7, 0x30A830A8);
                    ctx.R0 = ctx.R1;
                    ctx.R0 = ctx.R0 + 168;
                    ctx.R0 = Loads.Halfword(ctx.R0, 0xD111D111);
                    uint value28 = ctx.R0;
                    ctx.N = (int)value28 < 0;
                    ctx.Z = value28 == 0;
                    ctx.C = true;
                    ctx.V = false;
                    // When flag 0 is set, R3 steps forward until a zero flag turns up or R3
                    // reaches R6. For example, with R6 = 3 and flags 1, 1, 0, the loop stops at R3
                    // = 2 and base + 20 receives the word at base + 124.
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        bool exhausted = false;
                        while (true) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }
                            ctx.R3 = ctx.R3 + 1;
                            uint value29 = ctx.R3;
                            uint rhs29 = ctx.R6;
                            uint result26 = value29 - rhs29;
                            ctx.N = (int)result26 < 0;
                            ctx.Z = result26 == 0;
                            ctx.C = value29 >= rhs29;
                            ctx.V = (int)((value29 ^ rhs29) & (value29 ^ result26)) < 0;
                            if (ctx.N == ctx.V) {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                // Every entry is flagged, so base + 20 keeps its old value.
                                exhausted = true;
                                break;
                            }
                            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                            // The base pointer is reloaded on each pass and kept in R2, which the
                            // selection below uses as its base.
                            ctx.R2 = Loads.Word(ctx.R7, 0x1C111C11);
                            ctx.R0 = ctx.R3 << 1;
                            ctx.R1 = ctx.R2;
                            ctx.R1 = ctx.R1 + 168;
                            ctx.R1 = ctx.R1 + ctx.R0;
                            ctx.R0 = Loads.Halfword(ctx.R1, 0xD1F4D1F4);
                            uint value30 = ctx.R0;
                            ctx.Z = value30 == 0;
                            if (ctx.Z) {
                                break;
                            }
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        if (!exhausted) {
                            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 0, 1, 1);
                            // The value word of slot R3 sits at base + 108 + 8·R3. The add also
                            // sets the flags as ADDS would.
                            ctx.R0 = ctx.R3 << 3;
                            ctx.R1 = ctx.R2;
                            ctx.R1 = ctx.R1 + 108;
                            uint value31 = ctx.R1;
                            uint rhs31 = ctx.R0;
                            uint result27 = value31 + rhs31;
                            ctx.N = (int)result27 < 0;
                            ctx.Z = result27 == 0;
                            ctx.C = result27 < value31;
                            ctx.V = (int)((value31 ^ result27) & (rhs31 ^ result27)) < 0;
                            ctx.R1 = result27;
                            ctx.R0 = Loads.Word(ctx.R1, 0xBCF0BCF0);
                            AGBModern.Memory.Write32(ctx.R2 + 20, ctx.R0);
                        }
                    } else {
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                        // Slot 0 is unflagged, so its value at base + 108 becomes the word at base
                        // + 20.
                        ctx.R0 = Loads.Word(ctx.R1 + 108, 0xE01FE01F);
                        AGBModern.Memory.Write32(ctx.R1 + 20, ctx.R0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            // Restores R4 to R7 from the frame pushed at entry, then pops the saved R14 into R0.
            // R0 therefore ends holding the return address, not a computed result.
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint spPop = ctx.R13;
            uint addrPop = spPop;
            ctx.R4 = AGBModern.Memory.Read32(addrPop, 0x47004700);
            ctx.R5 = AGBModern.Memory.Read32(addrPop + 4, 0x47004700);
            ctx.R6 = AGBModern.Memory.Read32(addrPop + 8, 0x47004700);
            ctx.R7 = AGBModern.Memory.Read32(addrPop + 12, 0x47004700);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(addrPop, 4);
            ctx.R13 = spPop + 16;
            uint spRet = ctx.R13;
            uint addrRet = spRet;
            ctx.R0 = AGBModern.Memory.Read32(addrRet, 0xB510B510);
            ctx.R13 = spRet + 4;
            uint newPCValue = ctx.R0;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(newPCValue, (newPCValue & 1) != 0);
            // A popped address equal to the caller's return point simply returns. Any other target
            // goes through Recomp.IndirectJump.
            if ((newPCValue & 0xFFFFFFFE) != returnAddress) {
                // Targets from 0x0801D4C2 up to 0x0801D680, inside this function, throw a
                // JumpError instead. Unsigned subtraction wraps lower addresses to large values,
                // so one compare checks both bounds.
                if ((newPCValue & 0xFFFFFFFE) - 0x0801D4C2 < 0x1BE) {
                    throw Recomp.JumpError("sub_801D4C0", 0x0801D67E, newPCValue);
                }
                Recomp.IndirectJump(ctx, newPCValue);
            }
        }
    }
}
