/*
 * Runs a block of guest code against the register file in ctx. It saves R4–R10 and R14 in guest
 * memory below R13, then calls sub_8044CC8 to get a record pointer, which it keeps in R7. It then
 * reads the selector byte at 0x0202F238 and, through a tree of byte tests, bit tests and helper
 * results, passes a series of numbered actions to AddActionToDungeonSubMenu and
 * SetActionUnusableInDungeonSubMenu. Selector values up to 0x8F take a long path with separate
 * checks for 0x80, 0x81 and values up to 0x14; larger values index a table of entity words 0x1357C
 * past the pointer stored at 0x0203B418. Both paths end by adding action 0xC, calling sub_8045064,
 * restoring the saved registers and jumping to the popped R14 value. Cycle costs accumulate in
 * AGBModern.Scheduler.Cycles, and after each call an unwinding runtime may end the method at once.
 */
using System;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// All input and output go through ctx. On entry R0 is a pointer: its word at 0x70 is
            /// kept in R10, and its signed halfwords at 4 and 6 are passed to GetTile. R13 must
            /// point at writable guest memory with 32 bytes free below it. When the method
            /// completes normally, R4–R10 and R13 are restored to their entry values. R0 holds the
            /// popped return value rather than a result, and R1–R3 and the flags hold whatever the
            /// last steps left.
            /// </summary>
            public static void SetSubMenuActions(LibRecomp.RecompContext ctx)
            {
                // The return target is captured before any call overwrites R14. Its low bit is
                // cleared so the final check can compare it with the popped R14 value, which has
                // the same bit cleared.
                uint returnAddress = ctx.R14 & ~1U;
                // Charges the entry fetch cost to the shared scheduler clock. If the clock has
                // reached NextEvent, pending events run before any guest state is touched. The
                // same test is repeated at the head of each loop below, so a long scan cannot run
                // past a scheduled event without servicing it.
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(6, 3, 3, 0, 1);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                    LibRecomp.Recomp.HandleEvents(ctx);
                // Stores R4, R5, R6, R7 and R14 as five consecutive words starting at R13-20, with
                // R4 lowest and R14 at R13-4, then lowers R13 by 20. The epilogue reads these back
                // in the same layout (four words into R4–R7, then one into R0). The offsets and
                // counts here must stay matched with those reads.
                uint _temp_r13 = ctx.R13;
                uint _temp_r13_2 = _temp_r13 - 20;
                AGBModern.Memory.Write32(_temp_r13_2, ctx.R4);
                AGBModern.Memory.Write32(_temp_r13_2 + 4, ctx.R5);
                AGBModern.Memory.Write32(_temp_r13_2 + 8, ctx.R6);
                AGBModern.Memory.Write32(_temp_r13_2 + 12, ctx.R7);
                AGBModern.Memory.Write32(_temp_r13_2 + 16, ctx.R14);
                // The five stores are costed as one run starting at the lowest address, and the
                // amount SequentialSaving returns is subtracted from the clock. The word count
                // passed here matches the number of Write32 calls above; the second save block and
                // both restore blocks follow the same pattern with their own counts.
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_temp_r13_2, 5);
                ctx.R13 = _temp_r13 - 20;
                // R8, R9 and R10 are copied into R5, R6 and R7, whose own values are already
                // stored. These copies are then stored as a second block, so all eight registers
                // end up saved.
                ctx.R7 = (uint)ctx.R10;
                ctx.R6 = (uint)ctx.R9;
                ctx.R5 = (uint)ctx.R8;
                // Second save block: three words at R13-12 hold the entry R8, R9 and R10 in that
                // order. Afterwards R13 sits 32 bytes below its entry value until the epilogue.
                uint _temp_r13_3 = ctx.R13;
                uint _temp_r13_4 = _temp_r13_3 - 12;
                AGBModern.Memory.Write32(_temp_r13_4, ctx.R5);
                AGBModern.Memory.Write32(_temp_r13_4 + 4, ctx.R6);
                AGBModern.Memory.Write32(_temp_r13_4 + 8, ctx.R7);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_temp_r13_4, 3);
                ctx.R13 = _temp_r13_3 - 12;
                // R9 keeps the entry R0 for the long path. It is passed to CheckVariousConditions
                // in the 0x81 case, and its halfwords at 4 and 6 go to GetTile. The branch for
                // selectors above 0x8F overwrites R9 before using it and never reads the entry
                // pointer after that.
                ctx.R9 = (uint)ctx.R0;
                // R4 holds the selector address across the first call, so the selector byte can be
                // read right after it. Later reads load 0x0202F238 again because R4 is reused for
                // helper results.
                ctx.R4 = 0x0202F238;
                uint _temp_r4 = ctx.R4;
                uint _temp_r0 = 0;
                // R1 = R4 + 0 is a flag-setting copy of the selector address, used as the second
                // argument to sub_8044CC8. For an add of zero, the carry test (sum below operand)
                // and the overflow test ((a^s)&(0^s)) both come out false.
                uint _temp_r1 = _temp_r4 + _temp_r0;
                ctx.C = _temp_r1 < _temp_r4;
                ctx.V = (int)((_temp_r4 ^ _temp_r1) & (_temp_r0 ^ _temp_r1)) < 0;
                ctx.R1 = _temp_r1;
                // sub_8044CC8 is entered with R0 = entry pointer, R1 = 0x0202F238 and R2 = 10. Its
                // R0 result becomes the record pointer kept in R7.
                uint _temp_r2 = 0xA;
                ctx.N = (int)_temp_r2 < 0;
                ctx.Z = _temp_r2 == 0;
                ctx.R2 = _temp_r2;
                // Each call is preceded by a fetch charge. R14 is then loaded with an odd marker
                // that is one more than the value passed to TryResumeAt after that call, and every
                // call site in this method follows the same pairing.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134613271;
                Funcs.sub_8044CC8(ctx);
                // While the runtime is unwinding, TryResumeAt decides whether execution may
                // continue at this point. When it returns false, the method returns at once, so
                // none of the later steps run, including the register restores at the end.
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134613270))
                    return;
                // Charges the cost of the instructions between this call and the first branch.
                // Later blocks charge their own costs in the same style, one charge per
                // straight-line group.
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(4, 2, 3, 1, 2);
                // R7 is the record pointer used by most later steps. The byte at R7+2 is the R1
                // argument of every AddActionToDungeonSubMenu call and the argument of every
                // GetItemCategory call. The byte at R7 supplies the mask-8 and mask-0x10 tests,
                // and R7 itself is passed to sub_8044DC8 and sub_8046F00.
                ctx.R7 = (uint)ctx.R0;
                ctx.R0 = ctx.R9;
                // R10 is the word at offset 0x70 of the entry pointer. The long path reads bit 0
                // of its byte at 0x60 to decide on action 9, and later passes R10 to
                // MonsterCanThrowItems.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0 + 0x70, 1225935122);
                ctx.R10 = (uint)ctx.R0;
                // Clears the word at 0x0202EE6C before any action is added. No other step in this
                // method reads or writes that address.
                ctx.R1 = 0x0202EE6C;
                ctx.R0 = 0;
                AGBModern.Memory.Write32(ctx.R1, ctx.R0);
                // The selector byte picks the whole layout: values up to 0x8F enter the first
                // branch, larger values the entity-table branch. Read8 returns one byte, so the
                // compare below works on 0..255.
                ctx.R0 = AGBModern.Memory.Read8(ctx.R4, 3640711424);
                uint _temp_r0_2 = ctx.R0;
                uint _temp_r1_2 = 0x8F;
                uint _temp_r2_2 = _temp_r0_2 - _temp_r1_2;
                ctx.Z = _temp_r2_2 == 0;
                ctx.C = _temp_r0_2 >= _temp_r1_2;
                // After subtracting 0x8F, carry clear means the byte was below 0x8F and Z means it
                // was equal. Together they form an unsigned "at most 0x8F" test. For example, 0x8F
                // sets Z and enters this branch, while 0x90 leaves carry set and Z clear and goes
                // to the entity-table branch.
                if (!ctx.C || ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint _temp_r0_3 = ctx.R0;
                    uint _temp_r1_3 = 0x80;
                    uint _temp_r2_3 = _temp_r0_3 - _temp_r1_3;
                    ctx.Z = _temp_r2_3 == 0;
                    ctx.C = _temp_r0_3 >= _temp_r1_3;
                    ctx.V = (int)((_temp_r0_3 ^ _temp_r1_3) & (_temp_r0_3 ^ _temp_r2_3)) < 0;
                    // Action 9 and the later 0xA block are handled only when the selector equals
                    // 0x80. Any other value up to 0x8F skips straight to the sub_8044DC8 step.
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        // Adds action 9, with the byte at R7+2 in R1. Every add call in this
                        // method follows the same argument pattern: action number in R0, that byte
                        // in R1.
                        ctx.R1 = AGBModern.Memory.Read8(ctx.R7 + 2, 4158978020);
                        uint _temp_r0_4 = 0x9;
                        ctx.N = (int)_temp_r0_4 < 0;
                        ctx.Z = _temp_r0_4 == 0;
                        ctx.R0 = _temp_r0_4;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134613305;
                        Funcs.AddActionToDungeonSubMenu(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134613304))
                            return;
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                        // The byte at R7+2 is reloaded after the add call because R0 no longer
                        // holds it. GetItemCategory's result is then cut to its low byte before
                        // being compared with 6.
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R7 + 2, 4182374729);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134613311;
                        Funcs.GetItemCategory(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134613310))
                            return;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // Shifting left 24 and then right 24 keeps only bits 0–7, so a result of
                        // 0x106 compares as 6.
                        ctx.R0 = ctx.R0 << 24;
                        ctx.R0 = ctx.R0 >> 24;
                        // Category 6 skips the whole usability check for action 9. Any other
                        // category lets the R2 flag built below decide it.
                        uint _temp_r2_5 = ctx.R0 - 6;
                        ctx.Z = _temp_r2_5 == 0;
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(4, 2, 2, 2, 2);
                            // R2 starts at 0 and acts as the flag for marking action 9 unusable.
                            // It stays 0 unless the bit-0 test chosen below finds the bit set.
                            ctx.R2 = 0;
                            // Follows the pointer stored at 0x0203B418 and reads the byte 0x65B
                            // past it. The same byte is read again for action 0xA, in the 0x81
                            // case and in the entity-table branch, each time through a fresh load
                            // of the pointer.
                            ctx.R0 = 0x0203B418;
                            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 406853696);
                            ctx.R1 = 0x65B;
                            ctx.R0 = ctx.R0 + ctx.R1;
                            ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3490762768);
                            uint _temp_r0_6 = ctx.R0;
                            ctx.Z = _temp_r0_6 == 0;
                            // When that byte is zero, the flag comes from bit 0 of the byte at
                            // R10+0x60. For example, 0x03 sets R2 to 1 and 0x02 leaves it at 0.
                            if (ctx.Z) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                                ctx.R0 = ctx.R10;
                                ctx.R0 = ctx.R0 + 0x60;
                                ctx.R1 = AGBModern.Memory.Read8(ctx.R0, 1074282504);
                                ctx.R0 = 1;
                                ctx.R0 = ctx.R0 & ctx.R1;
                                uint _temp_r0_7 = ctx.R0;
                                ctx.Z = _temp_r0_7 == 0;
                                if (ctx.Z) {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R2 = 1;
                                }
                            }
                            else {
                                // When the byte at +0x65B is nonzero, the flag is bit 0 of the
                                // byte 0x4C past the pointer stored at 0x0203B460, masked directly
                                // into R2.
                                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 1, 2, 1, 2);
                                ctx.R0 = 0x0203B460;
                                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 2013296640);
                                ctx.R0 = ctx.R0 + 0x4C;
                                ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 1073889282);
                                ctx.R2 = 1;
                                ctx.R2 = ctx.R2 & ctx.R0;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // A nonzero R2 marks action 9 unusable; with R2 zero the action stays
                            // as added. The compare with zero sets Z, C and V, but only Z decides
                            // the branch.
                            uint _temp_r0_8 = ctx.R2;
                            uint _temp_r1_8 = 0;
                            uint _temp_r2_8 = _temp_r0_8 - _temp_r1_8;
                            ctx.Z = _temp_r2_8 == 0;
                            ctx.C = _temp_r0_8 >= _temp_r1_8;
                            ctx.V = (int)((_temp_r0_8 ^ _temp_r1_8) & (_temp_r0_8 ^ _temp_r2_8)) < 0;
                            if (ctx.Z) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                uint _temp_r0_9 = 0x9;
                                ctx.N = (int)_temp_r0_9 < 0;
                                ctx.Z = _temp_r0_9 == 0;
                                ctx.R0 = _temp_r0_9;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134613395;
                                Funcs.SetActionUnusableInDungeonSubMenu(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134613394))
                                    return;
                            }
                        }
                        // R0 no longer holds the selector after the calls above, so it is loaded
                        // again from 0x0202F238. Action 0xA is added only if the byte still equals
                        // 0x80 and the byte 0x65B past the pointer at 0x0203B418 is nonzero.
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                        ctx.R0 = 0x0202F238;
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3507147018);
                        uint _temp_r2_10 = ctx.R0 - 0x80;
                        ctx.Z = _temp_r2_10 == 0;
                        if (!ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            // A zero byte at +0x65B leaves action 0xA out; a nonzero byte adds it
                            // with the usual R1 byte. No usability check follows for 0xA.
                            AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                            ctx.R0 = 0x0203B418;
                            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 411048064);
                            ctx.R2 = 0x65B;
                            ctx.R0 = ctx.R0 + ctx.R2;
                            ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3489910787);
                            uint _temp_r0_11 = ctx.R0;
                            uint _temp_r1_11 = 0;
                            uint _temp_r2_11 = _temp_r0_11 - _temp_r1_11;
                            ctx.Z = _temp_r2_11 == 0;
                            ctx.C = _temp_r0_11 >= _temp_r1_11;
                            ctx.V = (int)((_temp_r0_11 ^ _temp_r1_11) & (_temp_r0_11 ^ _temp_r2_11)) < 0;
                            if (ctx.Z) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else {
                                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                ctx.R1 = AGBModern.Memory.Read8(ctx.R7 + 2, 4158978020);
                                uint _temp_r0_12 = 0xA;
                                ctx.N = (int)_temp_r0_12 < 0;
                                ctx.Z = _temp_r0_12 == 0;
                                ctx.R0 = _temp_r0_12;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134613425;
                                Funcs.AddActionToDungeonSubMenu(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134613424))
                                    return;
                            }
                        }
                    }
                    // This step runs for every selector value up to 0x8F. R0 = R7, set by a
                    // flag-setting add of zero, is passed to sub_8044DC8, whose result is the
                    // number of an action to add.
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint _temp_r0_13 = ctx.R7;
                    uint _temp_r1_13 = 0;
                    uint _temp_r2_13 = _temp_r0_13 + _temp_r1_13;
                    ctx.N = (int)_temp_r2_13 < 0;
                    ctx.Z = _temp_r2_13 == 0;
                    ctx.C = _temp_r2_13 < _temp_r0_13;
                    ctx.V = (int)((_temp_r0_13 ^ _temp_r2_13) & (_temp_r1_13 ^ _temp_r2_13)) < 0;
                    ctx.R0 = _temp_r2_13;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134613431;
                    Funcs.sub_8044DC8(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134613430))
                        return;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Shifting left 16 and then right 16 keeps the low 16 bits in R4. R4 then
                    // carries the action number across the following calls; its entry value was
                    // saved and is restored at the end.
                    ctx.R0 = ctx.R0 << 16;
                    ctx.R4 = ctx.R0 >> 16;
                    uint _temp_r0_14 = ctx.R4;
                    ctx.Z = _temp_r0_14 == 0;
                    // A zero result adds nothing and skips both the bit-3 and sub_8046F00 checks.
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        // Adds the action numbered by R4, with R0 taking R4 through a flag-setting
                        // add of zero.
                        ctx.R1 = AGBModern.Memory.Read8(ctx.R7 + 2, 4158978020);
                        uint _temp_r0_15 = ctx.R4;
                        uint _temp_r1_15 = 0;
                        uint _temp_r2_15 = _temp_r0_15 + _temp_r1_15;
                        ctx.N = (int)_temp_r2_15 < 0;
                        ctx.Z = _temp_r2_15 == 0;
                        ctx.C = _temp_r2_15 < _temp_r0_15;
                        ctx.V = (int)((_temp_r0_15 ^ _temp_r2_15) & (_temp_r1_15 ^ _temp_r2_15)) < 0;
                        ctx.R0 = _temp_r2_15;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134613447;
                        Funcs.AddActionToDungeonSubMenu(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134613446))
                            return;
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // Bit 3 (mask 8) of the byte at R7 marks the R4 action unusable. For
                        // example, a byte of 0x0C has the bit set and 0x04 does not.
                        ctx.R1 = AGBModern.Memory.Read8(ctx.R7, 1074282504);
                        ctx.R0 = 8;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        uint _temp_r0_16 = ctx.R0;
                        ctx.Z = _temp_r0_16 == 0;
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            uint _temp_r0_17 = ctx.R4;
                            uint _temp_r1_17 = 0;
                            uint _temp_r2_17 = _temp_r0_17 + _temp_r1_17;
                            ctx.N = (int)_temp_r2_17 < 0;
                            ctx.Z = _temp_r2_17 == 0;
                            ctx.C = _temp_r2_17 < _temp_r0_17;
                            ctx.V = (int)((_temp_r0_17 ^ _temp_r2_17) & (_temp_r1_17 ^ _temp_r2_17)) < 0;
                            ctx.R0 = _temp_r2_17;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134613463;
                            Funcs.SetActionUnusableInDungeonSubMenu(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134613462))
                                return;
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Whatever the bit-3 test found, sub_8046F00 is then called with R7. If
                        // the low byte of its result is zero, the R4 action is marked unusable
                        // too, so the same action can be marked twice.
                        uint _temp_r0_18 = ctx.R7;
                        uint _temp_r1_18 = 0;
                        uint _temp_r2_18 = _temp_r0_18 + _temp_r1_18;
                        ctx.N = (int)_temp_r2_18 < 0;
                        ctx.Z = _temp_r2_18 == 0;
                        ctx.C = _temp_r2_18 < _temp_r0_18;
                        ctx.V = (int)((_temp_r0_18 ^ _temp_r2_18) & (_temp_r1_18 ^ _temp_r2_18)) < 0;
                        ctx.R0 = _temp_r2_18;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134613469;
                        Funcs.sub_8046F00(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134613468))
                            return;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Only bits 0–7 of the result count: after the shift left by 24, the zero
                        // test ignores the upper bits, so a result of 0x100 counts as zero.
                        ctx.R0 = ctx.R0 << 24;
                        uint _temp_r0_19 = ctx.R0;
                        ctx.Z = _temp_r0_19 == 0;
                        if (!ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            uint _temp_r0_20 = ctx.R4;
                            uint _temp_r1_20 = 0;
                            uint _temp_r2_20 = _temp_r0_20 + _temp_r1_20;
                            ctx.N = (int)_temp_r2_20 < 0;
                            ctx.Z = _temp_r2_20 == 0;
                            ctx.C = _temp_r2_20 < _temp_r0_20;
                            ctx.V = (int)((_temp_r0_20 ^ _temp_r2_20) & (_temp_r1_20 ^ _temp_r2_20)) < 0;
                            ctx.R0 = _temp_r2_20;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134613481;
                            Funcs.SetActionUnusableInDungeonSubMenu(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134613480))
                                return;
                        }
                    }
                    // Third selector read. The 0x3C/0x3D block runs only when the byte is at most
                    // 0x14.
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                    ctx.R0 = 0x0202F238;
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3627931709);
                    uint _temp_r0_21 = ctx.R0;
                    uint _temp_r1_21 = 0x14;
                    uint _temp_r2_21 = _temp_r0_21 - _temp_r1_21;
                    ctx.N = (int)_temp_r2_21 < 0;
                    ctx.Z = _temp_r2_21 == 0;
                    ctx.C = _temp_r0_21 >= _temp_r1_21;
                    ctx.V = (int)((_temp_r0_21 ^ _temp_r1_21) & (_temp_r0_21 ^ _temp_r2_21)) < 0;
                    // After subtracting 0x14, C set and Z clear means strictly greater (unsigned),
                    // which skips the block. For example, 0x14 sets Z and runs it; 0x15 gives
                    // carry and nonzero and skips; 0x00 gives no carry and runs.
                    if (ctx.C && !ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                        // First category test on the byte at R7+2. A result with a zero low byte
                        // goes straight to adding 0x3C or 0x3D.
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R7 + 2, 4176345325);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134613495;
                        Funcs.GetItemCategory(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134613494))
                            return;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        uint _temp_r0_22 = ctx.R0;
                        uint _temp_r1_22 = 0;
                        uint _temp_r2_22 = _temp_r0_22 - _temp_r1_22;
                        ctx.N = (int)_temp_r2_22 < 0;
                        ctx.Z = _temp_r2_22 == 0;
                        ctx.C = _temp_r0_22 >= _temp_r1_22;
                        ctx.V = (int)((_temp_r0_22 ^ _temp_r1_22) & (_temp_r0_22 ^ _temp_r2_22)) < 0;
                        // skipToNext records a failed second category test. This lets the
                        // zero-category path and the category-1 path share the add-and-scan code
                        // below.
                        bool skipToNext = false;
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                            // A nonzero first result triggers a second GetItemCategory call on the
                            // same byte. Only a low byte of exactly 1 continues; anything else
                            // sets skipToNext. The block therefore runs for categories 0 and 1
                            // only.
                            ctx.R0 = AGBModern.Memory.Read8(ctx.R7 + 2, 4175952103);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134613507;
                            Funcs.GetItemCategory(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134613506))
                                return;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            ctx.R0 = ctx.R0 >> 24;
                            uint _temp_r2_23 = ctx.R0 - 1;
                            ctx.Z = _temp_r2_23 == 0;
                            if (!ctx.Z) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                skipToNext = true;
                            }
                        }
                        if (!skipToNext) {
                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            // Bit 4 (mask 0x10) of the byte at R7 chooses the action to add: clear
                            // adds 0x3C, set adds 0x3D. For example, 0x18 has bit 4 set and adds
                            // 0x3D.
                            ctx.R1 = AGBModern.Memory.Read8(ctx.R7, 1074282504);
                            ctx.R0 = 0x10;
                            ctx.R0 = ctx.R0 & ctx.R1;
                            uint _temp_r0_24 = ctx.R0;
                            uint _temp_r1_24 = 0;
                            uint _temp_r2_24 = _temp_r0_24 - _temp_r1_24;
                            ctx.Z = _temp_r2_24 == 0;
                            ctx.C = _temp_r0_24 >= _temp_r1_24;
                            ctx.V = (int)((_temp_r0_24 ^ _temp_r1_24) & (_temp_r0_24 ^ _temp_r2_24)) < 0;
                            if (ctx.Z) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                ctx.R1 = AGBModern.Memory.Read8(ctx.R7 + 2, 4158978020);
                                uint _temp_r0_26 = 0x3C;
                                ctx.N = (int)_temp_r0_26 < 0;
                                ctx.Z = _temp_r0_26 == 0;
                                ctx.R0 = _temp_r0_26;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134613571;
                                Funcs.AddActionToDungeonSubMenu(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134613570))
                                    return;
                            }
                            else {
                                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                ctx.R1 = AGBModern.Memory.Read8(ctx.R7 + 2, 4158978020);
                                uint _temp_r0_25 = 0x3D;
                                ctx.N = (int)_temp_r0_25 < 0;
                                ctx.Z = _temp_r0_25 == 0;
                                ctx.R0 = _temp_r0_25;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134613533;
                                Funcs.AddActionToDungeonSubMenu(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134613532))
                                    return;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                            // Sets up a scan of up to 20 bytes spaced 4 apart, starting at the
                            // address stored at 0x0203B460. R2 walks the addresses, R3 counts the
                            // entries, and R4 holds the bit-0 mask.
                            ctx.R3 = (uint)0;
                            ctx.R0 = 0x0203B460;
                            ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 2014410769);
                            ctx.R4 = 1;
                            while (true) {
                                // Loop head. It charges one pass and checks the scheduler, so
                                // pending events run on every pass.
                                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                                    LibRecomp.Recomp.HandleEvents(ctx);
                                // An entry matches only if bits 0, 4 and 3 are all set, tested in
                                // that order with masks 1, 0x10 and 8. For example, 0x19 matches,
                                // 0x11 fails on bit 3, and 0x18 fails on bit 0.
                                ctx.R1 = AGBModern.Memory.Read8(ctx.R2, 1074282504);
                                ctx.R0 = (uint)ctx.R4;
                                ctx.R0 = ctx.R0 & ctx.R1;
                                uint _temp_r0_27 = ctx.R0;
                                ctx.Z = _temp_r0_27 == 0;
                                if (ctx.Z) {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                    ctx.R0 = 0x10;
                                    ctx.R0 = ctx.R0 & ctx.R1;
                                    uint _temp_r0_28 = ctx.R0;
                                    ctx.Z = _temp_r0_28 == 0;
                                    if (ctx.Z) {
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else {
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                        ctx.R0 = 8;
                                        ctx.R0 = ctx.R0 & ctx.R1;
                                        uint _temp_r0_29 = ctx.R0;
                                        uint _temp_r1_29 = 0;
                                        uint _temp_r2_29 = _temp_r0_29 - _temp_r1_29;
                                        ctx.Z = _temp_r2_29 == 0;
                                        ctx.C = _temp_r0_29 >= _temp_r1_29;
                                        ctx.V = (int)((_temp_r0_29 ^ _temp_r1_29) & (_temp_r0_29 ^ _temp_r2_29)) < 0;
                                        // On the first match, both 0x3C and 0x3D are marked
                                        // unusable, whichever of the two was added, and the scan
                                        // stops without reading later entries.
                                        if (!ctx.Z) {
                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                            // The match path checks the scheduler again before its
                                            // two calls.
                                            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                                                LibRecomp.Recomp.HandleEvents(ctx);
                                            uint _temp_r0_30 = 0x3C;
                                            ctx.N = (int)_temp_r0_30 < 0;
                                            ctx.Z = _temp_r0_30 == 0;
                                            ctx.R0 = _temp_r0_30;
                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 134613555;
                                            Funcs.SetActionUnusableInDungeonSubMenu(ctx);
                                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134613554))
                                                return;
                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                            uint _temp_r0_31 = 0x3D;
                                            ctx.N = (int)_temp_r0_31 < 0;
                                            ctx.Z = _temp_r0_31 == 0;
                                            ctx.R0 = _temp_r0_31;
                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 134613561;
                                            Funcs.SetActionUnusableInDungeonSubMenu(ctx);
                                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134613560))
                                                return;
                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            break;
                                        }
                                    }
                                }
                                // No match: advance R2 to the next 4-byte entry and count it in
                                // R3.
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R2 = ctx.R2 + 4;
                                ctx.R3 = ctx.R3 + 1;
                                uint _temp_r0_32 = ctx.R3;
                                uint _temp_r1_32 = 0x13;
                                uint _temp_r2_32 = _temp_r0_32 - _temp_r1_32;
                                ctx.N = (int)_temp_r2_32 < 0;
                                ctx.Z = _temp_r2_32 == 0;
                                ctx.V = (int)((_temp_r0_32 ^ _temp_r1_32) & (_temp_r0_32 ^ _temp_r2_32)) < 0;
                                // Exits when R3 > 0x13 as a signed compare (Z clear and N equal to
                                // V). Trace: after entry 18 the count becomes 19, Z is set and the
                                // loop continues; after entry 19 it becomes 20 and the loop ends.
                                // Entries 0 through 19 are tested.
                                if (!ctx.Z && ctx.N == ctx.V) {
                                    break;
                                }
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                    }
                    // Fourth selector read, with a three-way split: 0x81 runs the 0x37/0x3E block,
                    // 0x80 skips both blocks, and every other value up to 0x8F runs the 0x36
                    // block.
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                    ctx.R0 = 0x0202F238;
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3493449785);
                    uint _temp_r2_33 = ctx.R0 - 0x81;
                    ctx.Z = _temp_r2_33 == 0;
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                        // For 0x81 the whole block depends on the byte 0x65B past the pointer at
                        // 0x0203B418; zero adds neither action.
                        ctx.R0 = 0x0203B418;
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 415242432);
                        ctx.R3 = 0x65B;
                        ctx.R0 = ctx.R0 + ctx.R3;
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3491942434);
                        uint _temp_r0_43 = ctx.R0;
                        ctx.Z = _temp_r0_43 == 0;
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            // Bit 0 of the byte 0x4C past the pointer at 0x0203B460 picks the
                            // action: clear adds 0x37, set adds 0x3E. The entity-table branch
                            // makes the same choice from the same bit.
                            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                            ctx.R0 = 0x0203B460;
                            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 2013362177);
                            ctx.R0 = ctx.R0 + 0x4C;
                            ctx.R1 = AGBModern.Memory.Read8(ctx.R0, 1074282504);
                            ctx.R0 = 1;
                            ctx.R0 = ctx.R0 & ctx.R1;
                            uint _temp_r0_44 = ctx.R0;
                            uint _temp_r1_44 = 0;
                            uint _temp_r2_44 = _temp_r0_44 - _temp_r1_44;
                            ctx.Z = _temp_r2_44 == 0;
                            ctx.C = _temp_r0_44 >= _temp_r1_44;
                            ctx.V = (int)((_temp_r0_44 ^ _temp_r1_44) & (_temp_r0_44 ^ _temp_r2_44)) < 0;
                            if (ctx.Z) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                ctx.R1 = AGBModern.Memory.Read8(ctx.R7 + 2, 4158978020);
                                uint _temp_r0_46 = 0x37;
                                ctx.N = (int)_temp_r0_46 < 0;
                                ctx.Z = _temp_r0_46 == 0;
                                ctx.R0 = _temp_r0_46;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134613797;
                                Funcs.AddActionToDungeonSubMenu(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134613796))
                                    return;
                            }
                            else {
                                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                ctx.R1 = AGBModern.Memory.Read8(ctx.R7 + 2, 4158978020);
                                uint _temp_r0_45 = 0x3E;
                                ctx.N = (int)_temp_r0_45 < 0;
                                ctx.Z = _temp_r0_45 == 0;
                                ctx.R0 = _temp_r0_45;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134613775;
                                Funcs.AddActionToDungeonSubMenu(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134613774))
                                    return;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // CheckVariousConditions receives the entry pointer from R9. A nonzero
                            // low byte in its result marks both 0x37 and 0x3E unusable, whichever
                            // one was added.
                            ctx.R0 = ctx.R9;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134613803;
                            Funcs.CheckVariousConditions(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134613802))
                                return;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            uint _temp_r0_47 = ctx.R0;
                            uint _temp_r1_47 = 0;
                            uint _temp_r2_47 = _temp_r0_47 - _temp_r1_47;
                            ctx.Z = _temp_r2_47 == 0;
                            ctx.C = _temp_r0_47 >= _temp_r1_47;
                            ctx.V = (int)((_temp_r0_47 ^ _temp_r1_47) & (_temp_r0_47 ^ _temp_r2_47)) < 0;
                            if (ctx.Z) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                uint _temp_r0_48 = 0x37;
                                ctx.N = (int)_temp_r0_48 < 0;
                                ctx.Z = _temp_r0_48 == 0;
                                ctx.R0 = _temp_r0_48;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134613815;
                                Funcs.SetActionUnusableInDungeonSubMenu(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134613814))
                                    return;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                uint _temp_r0_49 = 0x3E;
                                ctx.N = (int)_temp_r0_49 < 0;
                                ctx.Z = _temp_r0_49 == 0;
                                ctx.R0 = _temp_r0_49;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134613821;
                                Funcs.SetActionUnusableInDungeonSubMenu(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134613820))
                                    return;
                            }
                        }
                    }
                    else {
                        // Reached for every selector other than 0x81. R0 still holds the byte, so
                        // it is compared with 0x80 without reloading.
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint _temp_r0_34 = ctx.R0;
                        uint _temp_r1_34 = 0x80;
                        uint _temp_r2_34 = _temp_r0_34 - _temp_r1_34;
                        ctx.Z = _temp_r2_34 == 0;
                        ctx.C = _temp_r0_34 >= _temp_r1_34;
                        ctx.V = (int)((_temp_r0_34 ^ _temp_r1_34) & (_temp_r0_34 ^ _temp_r2_34)) < 0;
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                            // R8 becomes a flag recording whether any slot passed. It is cleared
                            // before action 0x36 is added; the entry R8 was saved and is restored
                            // at the end.
                            ctx.R3 = (uint)0;
                            ctx.R8 = ctx.R3;
                            ctx.R1 = AGBModern.Memory.Read8(ctx.R7 + 2, 4158978020);
                            uint _temp_r0_35 = 0x36;
                            ctx.N = (int)_temp_r0_35 < 0;
                            ctx.Z = _temp_r0_35 == 0;
                            ctx.R0 = _temp_r0_35;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134613637;
                            Funcs.AddActionToDungeonSubMenu(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134613636))
                                return;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            // R6 indexes the slots, starting at 0.
                            ctx.R6 = (uint)0x0;
                            while (true) {
                                // Loop head for the slot scan. It charges the pass and lets
                                // pending events run first.
                                AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                                    LibRecomp.Recomp.HandleEvents(ctx);
                                // The slot address is the word at 0x0203B418 plus 0x1357C plus
                                // R6*4. For R6 = 2 that is the pointer plus 0x13584. The word
                                // stored there is the entity pointer, kept in R4 and tested by
                                // EntityIsValid.
                                ctx.R0 = 0x0203B418;
                                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 1242843668);
                                ctx.R1 = ctx.R6 << 2;
                                ctx.R2 = 0x1357C;
                                ctx.R0 = ctx.R0 + ctx.R2;
                                ctx.R0 = ctx.R0 + ctx.R1;
                                ctx.R4 = LibRecomp.Loads.Word(ctx.R0, 4158978020);
                                uint _temp_r0_36 = ctx.R4;
                                uint _temp_r1_36 = 0;
                                uint _temp_r2_36 = _temp_r0_36 + _temp_r1_36;
                                ctx.N = (int)_temp_r2_36 < 0;
                                ctx.Z = _temp_r2_36 == 0;
                                ctx.C = _temp_r2_36 < _temp_r0_36;
                                ctx.V = (int)((_temp_r0_36 ^ _temp_r2_36) & (_temp_r1_36 ^ _temp_r2_36)) < 0;
                                ctx.R0 = _temp_r2_36;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134613659;
                                Funcs.EntityIsValid(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134613658))
                                    return;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                // A zero low byte means the slot is skipped: nothing of it is
                                // written and the R8 flag is unchanged.
                                ctx.R0 = ctx.R0 << 24;
                                uint _temp_r0_37 = ctx.R0;
                                ctx.Z = _temp_r0_37 == 0;
                                if (ctx.Z) {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else {
                                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 2, 2, 1, 1);
                                    // For a valid slot, R5 = (word at entity+0x70) + 0x157, and
                                    // that byte is cleared first. It is set back to 1 only when
                                    // CheckVariousConditions on the entity returns a zero low
                                    // byte, so after the scan the byte is 1 only for slots that
                                    // passed.
                                    ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 0x70, 415570117);
                                    ctx.R3 = 0x157;
                                    ctx.R5 = ctx.R0 + ctx.R3;
                                    ctx.R0 = 0;
                                    AGBModern.Memory.Write8(ctx.R5, (byte)ctx.R0);
                                    uint _temp_r0_38 = ctx.R4;
                                    uint _temp_r1_38 = 0;
                                    uint _temp_r2_38 = _temp_r0_38 + _temp_r1_38;
                                    ctx.N = (int)_temp_r2_38 < 0;
                                    ctx.Z = _temp_r2_38 == 0;
                                    ctx.C = _temp_r2_38 < _temp_r0_38;
                                    ctx.V = (int)((_temp_r0_38 ^ _temp_r2_38) & (_temp_r1_38 ^ _temp_r2_38)) < 0;
                                    ctx.R0 = _temp_r2_38;
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134613681;
                                    Funcs.CheckVariousConditions(ctx);
                                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134613680))
                                        return;
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R0 << 24;
                                    uint _temp_r0_39 = ctx.R0;
                                    ctx.Z = _temp_r0_39 == 0;
                                    if (!ctx.Z) {
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else {
                                        // Pass: R8 becomes 1 and the byte at the R5 address
                                        // computed before the call becomes 1.
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 0, 0, 0);
                                        ctx.R0 = 1;
                                        ctx.R8 = ctx.R0;
                                        ctx.R1 = ctx.R8;
                                        AGBModern.Memory.Write8(ctx.R5, (byte)ctx.R1);
                                    }
                                }
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                // Exits when R6 > 3 (signed). After slot 3, R6 becomes 4 and the
                                // loop ends, so four slots are visited.
                                ctx.R6 = ctx.R6 + 1;
                                uint _temp_r0_40 = ctx.R6;
                                uint _temp_r1_40 = 3;
                                uint _temp_r2_40 = _temp_r0_40 - _temp_r1_40;
                                ctx.N = (int)_temp_r2_40 < 0;
                                ctx.Z = _temp_r2_40 == 0;
                                ctx.V = (int)((_temp_r0_40 ^ _temp_r1_40) & (_temp_r0_40 ^ _temp_r2_40)) < 0;
                                if (!ctx.Z && ctx.N == ctx.V) {
                                    break;
                                }
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // If no valid slot passed, R8 is still 0 and action 0x36 is marked
                            // unusable. A single passing slot keeps it usable.
                            ctx.R2 = ctx.R8;
                            uint _temp_r0_41 = ctx.R2;
                            uint _temp_r1_41 = 0;
                            uint _temp_r2_41 = _temp_r0_41 - _temp_r1_41;
                            ctx.Z = _temp_r2_41 == 0;
                            ctx.C = _temp_r0_41 >= _temp_r1_41;
                            ctx.V = (int)((_temp_r0_41 ^ _temp_r1_41) & (_temp_r0_41 ^ _temp_r2_41)) < 0;
                            if (!ctx.Z) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                uint _temp_r0_42 = 0x36;
                                ctx.N = (int)_temp_r0_42 < 0;
                                ctx.Z = _temp_r0_42 == 0;
                                ctx.R0 = _temp_r0_42;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134613713;
                                Funcs.SetActionUnusableInDungeonSubMenu(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134613712))
                                    return;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                    }
                    // Fifth selector read. Values at most 0x14 add either 0x3A or 8, depending on
                    // the tile at the entry pointer's coordinates; larger values add neither.
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                    ctx.R0 = 0x0202F238;
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3625572377);
                    uint _temp_r0_50 = ctx.R0;
                    uint _temp_r1_50 = 0x14;
                    uint _temp_r2_50 = _temp_r0_50 - _temp_r1_50;
                    ctx.N = (int)_temp_r2_50 < 0;
                    ctx.Z = _temp_r2_50 == 0;
                    ctx.C = _temp_r0_50 >= _temp_r1_50;
                    ctx.V = (int)((_temp_r0_50 ^ _temp_r1_50) & (_temp_r0_50 ^ _temp_r2_50)) < 0;
                    if (ctx.C && !ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 0, 3, 0, 2);
                        // Loads the signed halfwords at R9+4 into R0 and at R9+6 into R1 as
                        // GetTile's two arguments. R2 = 4 and R3 = 6 serve as offsets, and a
                        // stored 0xFFFF becomes -1 as a 32-bit value.
                        ctx.R1 = (uint)ctx.R9;
                        ctx.R2 = 4;
                        ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R2, 1590255305);
                        uint _temp_r0_51 = 0x6;
                        ctx.N = (int)_temp_r0_51 < 0;
                        ctx.Z = _temp_r0_51 == 0;
                        ctx.R3 = _temp_r0_51;
                        ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R3, 4244503805);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134613843;
                        Funcs.GetTile(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134613842))
                            return;
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // Reads the word 20 bytes into the value GetTile returned. Zero adds
                        // action 8; a nonzero word is passed unchanged in R0 to GetEntityType.
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R0 + 20, 3506950407);
                        uint _temp_r0_52 = ctx.R0;
                        uint _temp_r1_52 = 0;
                        uint _temp_r2_52 = _temp_r0_52 - _temp_r1_52;
                        ctx.N = (int)_temp_r2_52 < 0;
                        ctx.Z = _temp_r2_52 == 0;
                        ctx.C = _temp_r0_52 >= _temp_r1_52;
                        ctx.V = (int)((_temp_r0_52 ^ _temp_r1_52) & (_temp_r0_52 ^ _temp_r2_52)) < 0;
                        if (!ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134613869;
                            Funcs.GetEntityType(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134613868))
                                return;
                            // Action 0x3A is added only when GetEntityType returns exactly 3 in
                            // the full register; no byte masking is applied here. Any other type
                            // adds nothing.
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            uint _temp_r0_54 = ctx.R0;
                            uint _temp_r1_54 = 3;
                            uint _temp_r2_54 = _temp_r0_54 - _temp_r1_54;
                            ctx.N = (int)_temp_r2_54 < 0;
                            ctx.Z = _temp_r2_54 == 0;
                            ctx.C = _temp_r0_54 >= _temp_r1_54;
                            ctx.V = (int)((_temp_r0_54 ^ _temp_r1_54) & (_temp_r0_54 ^ _temp_r2_54)) < 0;
                            if (!ctx.Z) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else {
                                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                ctx.R1 = AGBModern.Memory.Read8(ctx.R7 + 2, 4158978020);
                                uint _temp_r0_55 = 0x3A;
                                ctx.N = (int)_temp_r0_55 < 0;
                                ctx.Z = _temp_r0_55 == 0;
                                ctx.R0 = _temp_r0_55;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134613881;
                                Funcs.AddActionToDungeonSubMenu(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134613880))
                                    return;
                            }
                        }
                        else {
                            // The word at +20 was zero, so action 8 is added.
                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            ctx.R1 = AGBModern.Memory.Read8(ctx.R7 + 2, 4158978020);
                            uint _temp_r0_53 = 0x8;
                            ctx.N = (int)_temp_r0_53 < 0;
                            ctx.Z = _temp_r0_53 == 0;
                            ctx.R0 = _temp_r0_53;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134613857;
                            Funcs.AddActionToDungeonSubMenu(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134613856))
                                return;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    // GetItemCategory on the byte at R7+2. A zero low byte adds 0x27; a nonzero
                    // one leads to a second call whose result selects 0x41 or 0xB.
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R7 + 2, 4163500073);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134613887;
                    Funcs.GetItemCategory(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134613886))
                        return;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    uint _temp_r0_56 = ctx.R0;
                    uint _temp_r1_56 = 0;
                    uint _temp_r2_56 = _temp_r0_56 - _temp_r1_56;
                    ctx.N = (int)_temp_r2_56 < 0;
                    ctx.Z = _temp_r2_56 == 0;
                    ctx.C = _temp_r0_56 >= _temp_r1_56;
                    ctx.V = (int)((_temp_r0_56 ^ _temp_r1_56) & (_temp_r0_56 ^ _temp_r2_56)) < 0;
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R7 + 2, 4162779166);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134613909;
                        Funcs.GetItemCategory(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134613908))
                            return;
                        // A low byte of exactly 1 adds 0x41; any other nonzero category adds 0xB.
                        // For example, category 2 adds 0xB.
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.R0 = ctx.R0 >> 24;
                        uint _temp_r0_58 = ctx.R0;
                        uint _temp_r1_58 = 1;
                        uint _temp_r2_58 = _temp_r0_58 - _temp_r1_58;
                        ctx.Z = _temp_r2_58 == 0;
                        ctx.C = _temp_r0_58 >= _temp_r1_58;
                        ctx.V = (int)((_temp_r0_58 ^ _temp_r1_58) & (_temp_r0_58 ^ _temp_r2_58)) < 0;
                        if (!ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            ctx.R1 = AGBModern.Memory.Read8(ctx.R7 + 2, 4158978020);
                            uint _temp_r0_60 = 0xB;
                            ctx.N = (int)_temp_r0_60 < 0;
                            ctx.Z = _temp_r0_60 == 0;
                            ctx.R0 = _temp_r0_60;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134613935;
                            Funcs.AddActionToDungeonSubMenu(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134613934))
                                return;
                        }
                        else {
                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            ctx.R1 = AGBModern.Memory.Read8(ctx.R7 + 2, 4158978020);
                            uint _temp_r0_59 = 0x41;
                            ctx.N = (int)_temp_r0_59 < 0;
                            ctx.Z = _temp_r0_59 == 0;
                            ctx.R0 = _temp_r0_59;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134613925;
                            Funcs.AddActionToDungeonSubMenu(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134613924))
                                return;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    else {
                        // Category 0 adds 0x27.
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R1 = AGBModern.Memory.Read8(ctx.R7 + 2, 4158978020);
                        uint _temp_r0_57 = 0x27;
                        ctx.N = (int)_temp_r0_57 < 0;
                        ctx.Z = _temp_r0_57 == 0;
                        ctx.R0 = _temp_r0_57;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134613901;
                        Funcs.AddActionToDungeonSubMenu(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134613900))
                            return;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // MonsterCanThrowItems receives R10, the word at offset 0x70 of the entry
                    // pointer. A zero low byte marks 0x27, 0x41 and 0xB unusable. Exactly one of
                    // the three was added above, but all three calls are made.
                    ctx.R0 = ctx.R10;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134613941;
                    Funcs.MonsterCanThrowItems(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134613940))
                        return;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    uint _temp_r0_61 = ctx.R0;
                    uint _temp_r1_61 = 0;
                    uint _temp_r2_61 = _temp_r0_61 - _temp_r1_61;
                    ctx.Z = _temp_r2_61 == 0;
                    ctx.C = _temp_r0_61 >= _temp_r1_61;
                    ctx.V = (int)((_temp_r0_61 ^ _temp_r1_61) & (_temp_r0_61 ^ _temp_r2_61)) < 0;
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        uint _temp_r0_62 = 0x27;
                        ctx.N = (int)_temp_r0_62 < 0;
                        ctx.Z = _temp_r0_62 == 0;
                        ctx.R0 = _temp_r0_62;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134613955;
                        Funcs.SetActionUnusableInDungeonSubMenu(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134613954))
                            return;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        uint _temp_r0_63 = 0x41;
                        ctx.N = (int)_temp_r0_63 < 0;
                        ctx.Z = _temp_r0_63 == 0;
                        ctx.R0 = _temp_r0_63;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134613961;
                        Funcs.SetActionUnusableInDungeonSubMenu(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134613960))
                            return;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        uint _temp_r0_64 = 0xB;
                        ctx.N = (int)_temp_r0_64 < 0;
                        ctx.Z = _temp_r0_64 == 0;
                        ctx.R0 = _temp_r0_64;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134613967;
                        Funcs.SetActionUnusableInDungeonSubMenu(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134613966))
                            return;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        // A nonzero low byte marks none of the three.
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                else {
                    // Selector above 0x8F: the byte minus 0x90 indexes the same slot table that
                    // the 0x36 scan walks.
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += 5 + LibRecomp.CPUTiming.ROMFetch(5, 2, 5, 0, 5);
                    // The index is the selector minus 0x90, scaled by 4. For example, 0x92 gives
                    // index 2 and offset 0x1357C + 8 = 0x13584 past the word at 0x0203B418. This
                    // branch is reached only for bytes 0x90 to 0xFF, so the index stays in 0 to
                    // 0x6F.
                    ctx.R1 = AGBModern.Memory.Read8(ctx.R4, 1209944094);
                    ctx.R1 = ctx.R1 - 0x90;
                    ctx.R0 = 0x0203B418;
                    // R9 now holds the address 0x0203B418 instead of the entry pointer. It is read
                    // through again later for the +0x65B byte.
                    ctx.R9 = ctx.R0;
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 1243433501);
                    ctx.R1 = ctx.R1 << 2;
                    ctx.R2 = 0x1357C;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R4 = LibRecomp.Loads.Word(ctx.R0, 4158978020);
                    uint _temp_r0_65 = ctx.R4;
                    uint _temp_r1_65 = 0;
                    uint _temp_r2_65 = _temp_r0_65 + _temp_r1_65;
                    ctx.N = (int)_temp_r2_65 < 0;
                    ctx.Z = _temp_r2_65 == 0;
                    ctx.C = _temp_r2_65 < _temp_r0_65;
                    ctx.V = (int)((_temp_r0_65 ^ _temp_r2_65) & (_temp_r1_65 ^ _temp_r2_65)) < 0;
                    ctx.R0 = _temp_r2_65;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134613995;
                    // An invalid entity skips straight to the common tail, which still adds action
                    // 0xC.
                    Funcs.EntityIsValid(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134613994))
                        return;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    uint _temp_r0_66 = ctx.R0;
                    uint _temp_r1_66 = 0;
                    uint _temp_r2_66 = _temp_r0_66 - _temp_r1_66;
                    ctx.Z = _temp_r2_66 == 0;
                    ctx.C = _temp_r0_66 >= _temp_r1_66;
                    ctx.V = (int)((_temp_r0_66 ^ _temp_r1_66) & (_temp_r0_66 ^ _temp_r2_66)) < 0;
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                        // R8 keeps the word at entity+0x70 for the byte-7 test later. R5 starts at
                        // 0 and becomes the flag for marking 0x38 unusable.
                        ctx.R3 = LibRecomp.Loads.Word(ctx.R4 + 0x70, 620766464);
                        ctx.R8 = ctx.R3;
                        ctx.R5 = 0;
                        uint _temp_r0_67 = ctx.R4;
                        uint _temp_r1_67 = 0;
                        uint _temp_r2_67 = _temp_r0_67 + _temp_r1_67;
                        ctx.N = (int)_temp_r2_67 < 0;
                        ctx.Z = _temp_r2_67 == 0;
                        ctx.C = _temp_r2_67 < _temp_r0_67;
                        ctx.V = (int)((_temp_r0_67 ^ _temp_r2_67) & (_temp_r1_67 ^ _temp_r2_67)) < 0;
                        ctx.R0 = _temp_r2_67;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134614013;
                        Funcs.CheckVariousConditions(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134614012))
                            return;
                        AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(7, 1, 4, 1, 3);
                        // Turns the low byte of CheckVariousConditions into 0 or 1 in R6: -x | x
                        // has bit 31 set exactly when x is nonzero. For example, x = 5 gives
                        // 0xFFFFFFFB | 5 = 0xFFFFFFFF, which shifted right by 31 is 1; x = 0 gives
                        // 0.
                        ctx.R0 = ctx.R0 << 24;
                        ctx.R0 = ctx.R0 >> 24;
                        ctx.R1 = 0 - ctx.R0;
                        ctx.R1 = ctx.R1 | ctx.R0;
                        ctx.R6 = ctx.R1 >> 31;
                        // R4 becomes bit 0 of the byte 0x4C past the pointer at 0x0203B460, the
                        // same bit that picks 0x37 or 0x3E on the 0x81 path.
                        ctx.R0 = 0x0203B460;
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 2013296640);
                        uint _temp_r0_68 = ctx.R0;
                        uint _temp_r1_68 = 0x4C;
                        uint _temp_r2_68 = _temp_r0_68 + _temp_r1_68;
                        ctx.C = _temp_r2_68 < _temp_r0_68;
                        ctx.V = (int)((_temp_r0_68 ^ _temp_r2_68) & (_temp_r1_68 ^ _temp_r2_68)) < 0;
                        ctx.R0 = _temp_r2_68;
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 1074020356);
                        ctx.R4 = 1;
                        uint _temp_r0_69 = ctx.R4 & ctx.R0;
                        ctx.N = (int)_temp_r0_69 < 0;
                        ctx.Z = _temp_r0_69 == 0;
                        ctx.R4 = _temp_r0_69;
                        // First category read on the byte at R7+2; a low byte of 5 sets R5 to 1.
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R7 + 2, 4292673500);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134614041;
                        Funcs.GetItemCategory(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134614040))
                            return;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.R0 = ctx.R0 >> 24;
                        uint _temp_r0_70 = ctx.R0;
                        uint _temp_r1_70 = 5;
                        uint _temp_r2_70 = _temp_r0_70 - _temp_r1_70;
                        ctx.N = (int)_temp_r2_70 < 0;
                        ctx.Z = _temp_r2_70 == 0;
                        ctx.C = _temp_r0_70 >= _temp_r1_70;
                        ctx.V = (int)((_temp_r0_70 ^ _temp_r1_70) & (_temp_r0_70 ^ _temp_r2_70)) < 0;
                        if (!ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            uint _temp_r0_71 = 0x1;
                            ctx.N = (int)_temp_r0_71 < 0;
                            ctx.Z = _temp_r0_71 == 0;
                            ctx.R5 = _temp_r0_71;
                        }
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                        // A second category read sets R5 to 1 for category 9. R5 stays 0 unless
                        // one of the two reads matched.
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R7 + 2, 4292149204);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134614057;
                        Funcs.GetItemCategory(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134614056))
                            return;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.R0 = ctx.R0 >> 24;
                        uint _temp_r2_72 = ctx.R0 - 9;
                        ctx.Z = _temp_r2_72 == 0;
                        if (!ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R5 = (uint)0x1;
                        }
                        AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 1, 2, 1, 2);
                        // Reads the byte 0x65B past the pointer at 0x0203B418, reached through R9.
                        // Zero skips the 0x37/0x3E choice and its usability check.
                        ctx.R1 = ctx.R9;
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R1, 411048064);
                        ctx.R2 = 0x65B;
                        ctx.R0 = ctx.R0 + ctx.R2;
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3491483675);
                        uint _temp_r0_73 = ctx.R0;
                        ctx.Z = _temp_r0_73 == 0;
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            // R4 zero adds 0x37; R4 nonzero adds 0x3E.
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            uint _temp_r0_74 = ctx.R4;
                            uint _temp_r1_74 = 0;
                            uint _temp_r2_74 = _temp_r0_74 - _temp_r1_74;
                            ctx.Z = _temp_r2_74 == 0;
                            ctx.C = _temp_r0_74 >= _temp_r1_74;
                            ctx.V = (int)((_temp_r0_74 ^ _temp_r1_74) & (_temp_r0_74 ^ _temp_r2_74)) < 0;
                            if (ctx.Z) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                ctx.R1 = AGBModern.Memory.Read8(ctx.R7 + 2, 4158978020);
                                uint _temp_r0_76 = 0x37;
                                ctx.N = (int)_temp_r0_76 < 0;
                                ctx.Z = _temp_r0_76 == 0;
                                ctx.R0 = _temp_r0_76;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134614121;
                                Funcs.AddActionToDungeonSubMenu(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134614120))
                                    return;
                            }
                            else {
                                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                ctx.R1 = AGBModern.Memory.Read8(ctx.R7 + 2, 4158978020);
                                uint _temp_r0_75 = 0x3E;
                                ctx.N = (int)_temp_r0_75 < 0;
                                ctx.Z = _temp_r0_75 == 0;
                                ctx.R0 = _temp_r0_75;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134614093;
                                Funcs.AddActionToDungeonSubMenu(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134614092))
                                    return;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // A nonzero R6, meaning CheckVariousConditions on the entity returned
                            // nonzero, marks both 0x37 and 0x3E unusable.
                            uint _temp_r0_77 = ctx.R6;
                            uint _temp_r1_77 = 0;
                            uint _temp_r2_77 = _temp_r0_77 - _temp_r1_77;
                            ctx.Z = _temp_r2_77 == 0;
                            ctx.C = _temp_r0_77 >= _temp_r1_77;
                            ctx.V = (int)((_temp_r0_77 ^ _temp_r1_77) & (_temp_r0_77 ^ _temp_r2_77)) < 0;
                            if (ctx.Z) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                uint _temp_r0_78 = 0x37;
                                ctx.N = (int)_temp_r0_78 < 0;
                                ctx.Z = _temp_r0_78 == 0;
                                ctx.R0 = _temp_r0_78;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134614131;
                                Funcs.SetActionUnusableInDungeonSubMenu(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134614130))
                                    return;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                uint _temp_r0_79 = 0x3E;
                                ctx.N = (int)_temp_r0_79 < 0;
                                ctx.Z = _temp_r0_79 == 0;
                                ctx.R0 = _temp_r0_79;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134614137;
                                Funcs.SetActionUnusableInDungeonSubMenu(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134614136))
                                    return;
                            }
                        }
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        // Reads the byte 7 past the word kept in R8. Zero adds action 0x38, and R5
                        // then decides whether it is marked unusable. Nonzero takes the
                        // sub_8044DC8 route instead.
                        ctx.R3 = ctx.R8;
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R3 + 7, 3491549212);
                        uint _temp_r0_80 = ctx.R0;
                        uint _temp_r1_80 = 0;
                        uint _temp_r2_80 = _temp_r0_80 - _temp_r1_80;
                        ctx.Z = _temp_r2_80 == 0;
                        ctx.C = _temp_r0_80 >= _temp_r1_80;
                        ctx.V = (int)((_temp_r0_80 ^ _temp_r1_80) & (_temp_r0_80 ^ _temp_r2_80)) < 0;
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            ctx.R1 = AGBModern.Memory.Read8(ctx.R7 + 2, 4158978020);
                            uint _temp_r0_89 = 0x38;
                            ctx.N = (int)_temp_r0_89 < 0;
                            ctx.Z = _temp_r0_89 == 0;
                            ctx.R0 = _temp_r0_89;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134614211;
                            Funcs.AddActionToDungeonSubMenu(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134614210))
                                return;
                            // A nonzero R5, meaning category 5 or 9 was seen, marks 0x38 unusable.
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            uint _temp_r0_90 = ctx.R5;
                            uint _temp_r1_90 = 0;
                            uint _temp_r2_90 = _temp_r0_90 - _temp_r1_90;
                            ctx.Z = _temp_r2_90 == 0;
                            ctx.C = _temp_r0_90 >= _temp_r1_90;
                            ctx.V = (int)((_temp_r0_90 ^ _temp_r1_90) & (_temp_r0_90 ^ _temp_r2_90)) < 0;
                            if (ctx.Z) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                uint _temp_r0_91 = 0x38;
                                ctx.N = (int)_temp_r0_91 < 0;
                                ctx.Z = _temp_r0_91 == 0;
                                ctx.R0 = _temp_r0_91;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134614221;
                                Funcs.SetActionUnusableInDungeonSubMenu(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134614220))
                                    return;
                            }
                        }
                        else {
                            // Same sequence as for selectors up to 0x8F. The sub_8044DC8 result
                            // names an action that is added when nonzero, and then marked unusable
                            // by bit 3 of the byte at R7 or by a zero low byte from sub_8046F00.
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            uint _temp_r0_81 = ctx.R7;
                            uint _temp_r1_81 = 0;
                            uint _temp_r2_81 = _temp_r0_81 + _temp_r1_81;
                            ctx.N = (int)_temp_r2_81 < 0;
                            ctx.Z = _temp_r2_81 == 0;
                            ctx.C = _temp_r2_81 < _temp_r0_81;
                            ctx.V = (int)((_temp_r0_81 ^ _temp_r2_81) & (_temp_r1_81 ^ _temp_r2_81)) < 0;
                            ctx.R0 = _temp_r2_81;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134614151;
                            Funcs.sub_8044DC8(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134614150))
                                return;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 16;
                            ctx.R4 = ctx.R0 >> 16;
                            uint _temp_r0_82 = ctx.R4;
                            uint _temp_r1_82 = 0;
                            uint _temp_r2_82 = _temp_r0_82 - _temp_r1_82;
                            ctx.Z = _temp_r2_82 == 0;
                            ctx.C = _temp_r0_82 >= _temp_r1_82;
                            ctx.V = (int)((_temp_r0_82 ^ _temp_r1_82) & (_temp_r0_82 ^ _temp_r2_82)) < 0;
                            if (ctx.Z) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else {
                                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                ctx.R1 = AGBModern.Memory.Read8(ctx.R7 + 2, 4158978020);
                                uint _temp_r0_83 = ctx.R4;
                                uint _temp_r1_83 = 0;
                                uint _temp_r2_83 = _temp_r0_83 + _temp_r1_83;
                                ctx.N = (int)_temp_r2_83 < 0;
                                ctx.Z = _temp_r2_83 == 0;
                                ctx.C = _temp_r2_83 < _temp_r0_83;
                                ctx.V = (int)((_temp_r0_83 ^ _temp_r2_83) & (_temp_r1_83 ^ _temp_r2_83)) < 0;
                                ctx.R0 = _temp_r2_83;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134614167;
                                Funcs.AddActionToDungeonSubMenu(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134614166))
                                    return;
                                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                ctx.R1 = AGBModern.Memory.Read8(ctx.R7, 1074282504);
                                ctx.R0 = 8;
                                ctx.R0 = ctx.R0 & ctx.R1;
                                uint _temp_r0_84 = ctx.R0;
                                ctx.Z = _temp_r0_84 == 0;
                                if (ctx.Z) {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    uint _temp_r0_85 = ctx.R4;
                                    uint _temp_r1_85 = 0;
                                    uint _temp_r2_85 = _temp_r0_85 + _temp_r1_85;
                                    ctx.N = (int)_temp_r2_85 < 0;
                                    ctx.Z = _temp_r2_85 == 0;
                                    ctx.C = _temp_r2_85 < _temp_r0_85;
                                    ctx.V = (int)((_temp_r0_85 ^ _temp_r2_85) & (_temp_r1_85 ^ _temp_r2_85)) < 0;
                                    ctx.R0 = _temp_r2_85;
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134614183;
                                    Funcs.SetActionUnusableInDungeonSubMenu(ctx);
                                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134614182))
                                        return;
                                }
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                uint _temp_r0_86 = ctx.R7;
                                uint _temp_r1_86 = 0;
                                uint _temp_r2_86 = _temp_r0_86 + _temp_r1_86;
                                ctx.N = (int)_temp_r2_86 < 0;
                                ctx.Z = _temp_r2_86 == 0;
                                ctx.C = _temp_r2_86 < _temp_r0_86;
                                ctx.V = (int)((_temp_r0_86 ^ _temp_r2_86) & (_temp_r1_86 ^ _temp_r2_86)) < 0;
                                ctx.R0 = _temp_r2_86;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134614189;
                                Funcs.sub_8046F00(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134614188))
                                    return;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = ctx.R0 << 24;
                                uint _temp_r0_87 = ctx.R0;
                                uint _temp_r1_87 = 0;
                                uint _temp_r2_87 = _temp_r0_87 - _temp_r1_87;
                                ctx.Z = _temp_r2_87 == 0;
                                ctx.C = _temp_r0_87 >= _temp_r1_87;
                                ctx.V = (int)((_temp_r0_87 ^ _temp_r1_87) & (_temp_r0_87 ^ _temp_r2_87)) < 0;
                                if (!ctx.Z) {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    uint _temp_r0_88 = ctx.R4;
                                    uint _temp_r1_88 = 0;
                                    uint _temp_r2_88 = _temp_r0_88 + _temp_r1_88;
                                    ctx.N = (int)_temp_r2_88 < 0;
                                    ctx.Z = _temp_r2_88 == 0;
                                    ctx.C = _temp_r2_88 < _temp_r0_88;
                                    ctx.V = (int)((_temp_r0_88 ^ _temp_r2_88) & (_temp_r1_88 ^ _temp_r2_88)) < 0;
                                    ctx.R0 = _temp_r2_88;
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134614201;
                                    Funcs.SetActionUnusableInDungeonSubMenu(ctx);
                                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134614200))
                                        return;
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                            }
                        }
                    }
                }
                // Common tail for both branches and for every skip above. Action 0xC is the last
                // action this method adds before sub_8045064 runs.
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R1 = AGBModern.Memory.Read8(ctx.R7 + 2, 4158978020);
                uint _temp_r0_92 = 0xC;
                ctx.N = (int)_temp_r0_92 < 0;
                ctx.Z = _temp_r0_92 == 0;
                ctx.R0 = _temp_r0_92;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134614229;
                Funcs.AddActionToDungeonSubMenu(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134614228))
                    return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134614233;
                // sub_8045064 is called with no argument registers loaded here; it receives
                // whatever the 0xC add call left.
                Funcs.sub_8045064(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134614232))
                    return;
                // Charges the costs of the call return and the pops that follow.
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(2, 0, 2, 1, 2);
                // Reads the three-word block saved last into R3, R4 and R5, then raises R13 by 12.
                uint _temp_r13_5 = ctx.R13;
                uint _temp_r13_6 = _temp_r13_5;
                ctx.R3 = AGBModern.Memory.Read32(_temp_r13_6, 1184974497);
                ctx.R4 = AGBModern.Memory.Read32(_temp_r13_6 + 4, 1184974497);
                ctx.R5 = AGBModern.Memory.Read32(_temp_r13_6 + 8, 1184974497);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_temp_r13_6, 3);
                ctx.R13 = _temp_r13_5 + 12;
                // Copies the saved values back to R8, R9 and R10, undoing the moves made before
                // the second save block.
                ctx.R8 = (uint)ctx.R3;
                ctx.R9 = (uint)ctx.R4;
                ctx.R10 = (uint)ctx.R5;
                uint _temp_r13_7 = ctx.R13;
                uint _temp_r13_8 = _temp_r13_7;
                // Reads R4–R7 from the first block. Afterwards R13 sits 4 below its entry value,
                // pointing at the saved R14.
                ctx.R4 = AGBModern.Memory.Read32(_temp_r13_8, 1191200512);
                ctx.R5 = AGBModern.Memory.Read32(_temp_r13_8 + 4, 1191200512);
                ctx.R6 = AGBModern.Memory.Read32(_temp_r13_8 + 8, 1191200512);
                ctx.R7 = AGBModern.Memory.Read32(_temp_r13_8 + 12, 1191200512);
                // Costs the four-word read as one run, matching the four-word layout of the first
                // save block.
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_temp_r13_8, 4);
                ctx.R13 = _temp_r13_7 + 16;
                uint _temp_r13_9 = ctx.R13;
                uint _temp_r13_10 = _temp_r13_9;
                // The saved R14 is read into R0, not R14, and R13 returns to its entry value. R0
                // on exit therefore holds the return target rather than any result.
                ctx.R0 = AGBModern.Memory.Read32(_temp_r13_10, 0);
                ctx.R13 = _temp_r13_9 + 4;
                uint _temp_r1_93 = ctx.R0;
                // Charges the branch cost, passing the low bit of the target to JumpCycles as a
                // flag.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(_temp_r1_93, (_temp_r1_93 & 1) != 0);
                // When the popped target with its low bit cleared equals the address captured at
                // entry, the C# method simply returns to its caller.
                if ((_temp_r1_93 & 0xFFFFFFFE) != returnAddress) {
                    // A different target inside the 996-byte window starting at 134613250, which
                    // covers every resume point used above, raises JumpError. The unsigned
                    // subtraction makes targets below the window wrap to large values and fail the
                    // test. For example, 134613250 + 996 = 134614246, so 134614232 falls inside.
                    if ((_temp_r1_93 & 0xFFFFFFFE) - 134613250u < 996u)
                        throw LibRecomp.Recomp.JumpError("SetSubMenuActions", 134614244, _temp_r1_93);
                    // Any other target is dispatched through IndirectJump with ctx, and control
                    // does not come back to this method afterwards.
                    LibRecomp.Recomp.IndirectJump(ctx, _temp_r1_93);
                }
            }
        }
    }
}
