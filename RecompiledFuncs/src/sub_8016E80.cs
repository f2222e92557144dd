/*
 * Copies 24-byte blocks from a run of blocks starting at 135116616 into slots at offsets 236, 260,
 * 284 and 308 of a structure whose address is held in the word at 33796616. The field at offset 4
 * of that structure chooses the copy pattern. The routine saves R4–R7 and R14 on the stack and
 * calls RestoreSavedWindows with R0 at offset 236. It then dispatches through a jump table indexed
 * by the field minus 13. Every branch meets a shared tail that calls ResetUnusedInputStruct, then
 * ShowWindows with R0 at offset 236 and R1 and R2 both 1, before restoring registers and returning
 * to the popped target.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.Arm;
using System.Runtime.Intrinsics.X86;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void sub_8016E80(RecompContext ctx) {
                uint returnAddress;
                // Masking the low bit gives the even return address; the epilogue compares the
                // popped return target against it.
                returnAddress = ctx.R14 & 0xFFFFFFFE;
                // Each block of work adds its cost to Scheduler.Cycles through CPUTiming.ROMFetch
                // plus fixed extra cycles, and multi-word transfers later subtract a sequential
                // saving.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 1, 2, 0);
                // Pending scheduler events run once the cycle count reaches the next event, before
                // the routine changes any state.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Reserves 20 bytes and stores R4–R7 and the link register R14 at offsets 0 to 16;
                // the epilogue reloads them from the same offsets in the same order.
                ctx.R13 = ctx.R13 - 0x14;
                Memory.Write32(ctx.R13 + 0x0, ctx.R4);
                Memory.Write32(ctx.R13 + 0x4, ctx.R5);
                Memory.Write32(ctx.R13 + 0x8, ctx.R6);
                Memory.Write32(ctx.R13 + 0xC, ctx.R7);
                Memory.Write32(ctx.R13 + 0x10, ctx.R14);
                // Five consecutive words were just written, so the saving that
                // CPUTiming.SequentialSaving reports for that burst is taken off the cycle count.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
                // R4 keeps the address 33796616 so the structure pointer stored there can be read
                // again after the call, through R4.
                ctx.R4 = 33796616;
                ctx.R0 = Loads.Word(ctx.R4, 4159698927);
                uint temp_r0_120 = ctx.R0;
                ctx.R0 = temp_r0_120 + 236;
                // The flags follow the 32-bit add: C is set when the sum wraps below the original
                // value, and V when the signed addition overflows.
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = ctx.R0 < temp_r0_120; ctx.V = (int)((temp_r0_120 ^ ctx.R0) & (236U ^ ctx.R0)) < 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The link value is 134311564 with its low bit set. After the call, unwinding may
                // continue here only if TryResumeAt accepts that address; otherwise the routine
                // returns at once without popping its frame.
                ctx.R14 = 134311565;
                Funcs.RestoreSavedWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134311564)) {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                // Reads the structure pointer again through R4, then reads the field at offset 4
                // of the structure.
                ctx.R0 = Loads.Word(ctx.R4, 940390413);
                ctx.R0 = Loads.Word(ctx.R0 + 4, 671885324);
                // Subtracting 13 turns field values 13 to 25 into table indexes 0 to 12; values
                // below 13 wrap to large unsigned numbers.
                ctx.R0 = ctx.R0 - 13;
                // Only Z and C are computed, because these are the only two flags the unsigned
                // greater-than test below reads.
                ctx.Z = ctx.R0 == 12; ctx.C = ctx.R0 >= 12;
                // C set and Z clear means an unsigned index above 12. For example, 26 gives 13 and
                // 5 gives 4294967288, and both go to the four-slot loop at lbl_8017004.
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto lbl_8017004;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Each table entry is 4 bytes, so index 2 reads the word at 134311596 + 8 =
                // 134311604.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 134311596;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = Loads.Word(ctx.R0, 0);
                uint temp_r0_121 = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The loaded word has its low bit cleared before matching. Only five targets are
                // accepted; any other value throws SwitchError carrying 134311584 and the raw
                // word.
                switch (temp_r0_121 & 0xFFFFFFFE) {
                    case (134311648U): goto lbl_8016f3c;
                    case (134311724U): goto lbl_8016f8c;
                    case (134311804U): goto lbl_8016fdc;
                    case (134311828U): goto lbl_8016fec;
                    case (134311860U): goto lbl_8017004;
                    default: throw Recomp.SwitchError(nameof(sub_8016E80), 134311584, temp_r0_121);
                }
                // Copies the block at 135116616 into the slots at offsets 236, 260 and 284, each
                // as two 12-byte three-word moves. It then copies the same block to offset 236
                // through a reloaded pointer.
                lbl_8016f3c:
                Scheduler.Cycles += 14 + CPUTiming.ROMFetch(9, 2, 5, 17, 5);
                ctx.R3 = 33796616;
                // R3 holds 33796616 so each destination base is read again from it. R2 keeps the
                // source 135116616 unchanged until the last copy in this branch.
                ctx.R1 = Loads.Word(ctx.R3, 837562860);
                ctx.R2 = 135116616;
                ctx.R1 = ctx.R1 + 236;
                ctx.R0 = ctx.R2;
                uint temp_r0_122 = ctx.R0;
                // A three-word load followed by a three-word store moves 12 bytes. R0 and R1 then
                // advance by 12, so the second pair covers bytes 12 to 23 of the block.
                ctx.R4 = Memory.Read32(temp_r0_122 + 0x0, 3367028912U);
                ctx.R5 = Memory.Read32(temp_r0_122 + 0x4, 3367028912U);
                ctx.R6 = Memory.Read32(temp_r0_122 + 0x8, 3367028912U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r0_122, 3);
                ctx.R0 = ctx.R0 + 0xC;
                uint temp_r1_123 = ctx.R1;
                Memory.Write32(temp_r1_123 + 0x0, ctx.R4);
                Memory.Write32(temp_r1_123 + 0x4, ctx.R5);
                Memory.Write32(temp_r1_123 + 0x8, ctx.R6);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r1_123, 3);
                ctx.R1 = ctx.R1 + 0xC;
                uint temp_r0_124 = ctx.R0;
                ctx.R4 = Memory.Read32(temp_r0_124 + 0x0, 1746495513U);
                ctx.R5 = Memory.Read32(temp_r0_124 + 0x4, 1746495513U);
                ctx.R7 = Memory.Read32(temp_r0_124 + 0x8, 1746495513U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r0_124, 3);
                ctx.R0 = ctx.R0 + 0xC;
                uint temp_r1_125 = ctx.R1;
                Memory.Write32(temp_r1_125 + 0x0, ctx.R4);
                Memory.Write32(temp_r1_125 + 0x4, ctx.R5);
                Memory.Write32(temp_r1_125 + 0x8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r1_125, 3);
                ctx.R1 = ctx.R1 + 0xC;
                ctx.R1 = Loads.Word(ctx.R3, 7733366);
                ctx.R6 = 130;
                // 130 shifted left by 1 gives 260, the offset of the second slot, which starts 24
                // bytes after 236.
                ctx.R6 = ctx.R6 << 1;
                ctx.R1 = ctx.R1 + ctx.R6;
                ctx.R0 = ctx.R2;
                uint temp_r0_126 = ctx.R0;
                ctx.R4 = Memory.Read32(temp_r0_126 + 0x0, 3369126096U);
                ctx.R5 = Memory.Read32(temp_r0_126 + 0x4, 3369126096U);
                ctx.R7 = Memory.Read32(temp_r0_126 + 0x8, 3369126096U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r0_126, 3);
                ctx.R0 = ctx.R0 + 0xC;
                uint temp_r1_127 = ctx.R1;
                Memory.Write32(temp_r1_127 + 0x0, ctx.R4);
                Memory.Write32(temp_r1_127 + 0x4, ctx.R5);
                Memory.Write32(temp_r1_127 + 0x8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r1_127, 3);
                ctx.R1 = ctx.R1 + 0xC;
                uint temp_r0_128 = ctx.R0;
                ctx.R4 = Memory.Read32(temp_r0_128 + 0x0, 1746495513U);
                ctx.R6 = Memory.Read32(temp_r0_128 + 0x4, 1746495513U);
                ctx.R7 = Memory.Read32(temp_r0_128 + 0x8, 1746495513U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r0_128, 3);
                ctx.R0 = ctx.R0 + 0xC;
                uint temp_r1_129 = ctx.R1;
                Memory.Write32(temp_r1_129 + 0x0, ctx.R4);
                Memory.Write32(temp_r1_129 + 0x4, ctx.R6);
                Memory.Write32(temp_r1_129 + 0x8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r1_129, 3);
                ctx.R1 = ctx.R1 + 0xC;
                ctx.R1 = Loads.Word(ctx.R3, 7143533);
                ctx.R5 = 142;
                // 142 shifted left by 1 gives 284, the offset of the third slot.
                ctx.R5 = ctx.R5 << 1;
                ctx.R1 = ctx.R1 + ctx.R5;
                ctx.R0 = ctx.R2;
                uint temp_r0_130 = ctx.R0;
                ctx.R4 = Memory.Read32(temp_r0_130 + 0x0, 3370174688U);
                ctx.R6 = Memory.Read32(temp_r0_130 + 0x4, 3370174688U);
                ctx.R7 = Memory.Read32(temp_r0_130 + 0x8, 3370174688U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r0_130, 3);
                ctx.R0 = ctx.R0 + 0xC;
                uint temp_r1_131 = ctx.R1;
                Memory.Write32(temp_r1_131 + 0x0, ctx.R4);
                Memory.Write32(temp_r1_131 + 0x4, ctx.R6);
                Memory.Write32(temp_r1_131 + 0x8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r1_131, 3);
                ctx.R1 = ctx.R1 + 0xC;
                uint temp_r0_132 = ctx.R0;
                ctx.R5 = Memory.Read32(temp_r0_132 + 0x0, 1746429976U);
                ctx.R6 = Memory.Read32(temp_r0_132 + 0x4, 1746429976U);
                ctx.R7 = Memory.Read32(temp_r0_132 + 0x8, 1746429976U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r0_132, 3);
                ctx.R0 = ctx.R0 + 0xC;
                uint temp_r1_133 = ctx.R1;
                Memory.Write32(temp_r1_133 + 0x0, ctx.R5);
                Memory.Write32(temp_r1_133 + 0x4, ctx.R6);
                Memory.Write32(temp_r1_133 + 0x8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r1_133, 3);
                ctx.R1 = ctx.R1 + 0xC;
                // Adds 236 to the reloaded pointer with flags set. This copy uses R0 as the
                // destination and R2 as the source, advancing each by 12 between halves.
                ctx.R0 = Loads.Word(ctx.R3, 3390753306);
                uint temp_r0_134 = ctx.R0;
                ctx.R0 = temp_r0_134 + 236;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = ctx.R0 < temp_r0_134; ctx.V = (int)((temp_r0_134 ^ ctx.R0) & (236U ^ ctx.R0)) < 0;
                uint temp_r2_135 = ctx.R2;
                ctx.R1 = Memory.Read32(temp_r2_135 + 0x0, 3403729632U);
                ctx.R3 = Memory.Read32(temp_r2_135 + 0x4, 3403729632U);
                ctx.R4 = Memory.Read32(temp_r2_135 + 0x8, 3403729632U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r2_135, 3);
                ctx.R2 = ctx.R2 + 0xC;
                uint temp_r0_136 = ctx.R0;
                Memory.Write32(temp_r0_136 + 0x0, ctx.R1);
                Memory.Write32(temp_r0_136 + 0x4, ctx.R3);
                Memory.Write32(temp_r0_136 + 0x8, ctx.R4);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r0_136, 3);
                ctx.R0 = ctx.R0 + 0xC;
                uint temp_r2_137 = ctx.R2;
                ctx.R5 = Memory.Read32(temp_r2_137 + 0x0, 3763986521U);
                ctx.R6 = Memory.Read32(temp_r2_137 + 0x4, 3763986521U);
                ctx.R7 = Memory.Read32(temp_r2_137 + 0x8, 3763986521U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r2_137, 3);
                ctx.R2 = ctx.R2 + 0xC;
                uint temp_r0_138 = ctx.R0;
                Memory.Write32(temp_r0_138 + 0x0, ctx.R5);
                Memory.Write32(temp_r0_138 + 0x4, ctx.R6);
                Memory.Write32(temp_r0_138 + 0x8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r0_138, 3);
                ctx.R0 = ctx.R0 + 0xC;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // All branches join at lbl_8017016 for the two calls and the epilogue.
                goto lbl_8017016;
                // Fills offsets 236, 260 and 284 from the block at 135116616, in the same order as
                // the branch above. It then overwrites offset 236 with the block at 135116664,
                // which lies 48 bytes further on.
                lbl_8016f8c:
                Scheduler.Cycles += 15 + CPUTiming.ROMFetch(9, 3, 5, 18, 5);
                ctx.R3 = 33796616;
                ctx.R1 = Loads.Word(ctx.R3, 837562860);
                ctx.R2 = 135116616;
                ctx.R1 = ctx.R1 + 236;
                ctx.R0 = ctx.R2;
                uint temp_r0_145 = ctx.R0;
                ctx.R4 = Memory.Read32(temp_r0_145 + 0x0, 3367028912U);
                ctx.R5 = Memory.Read32(temp_r0_145 + 0x4, 3367028912U);
                ctx.R6 = Memory.Read32(temp_r0_145 + 0x8, 3367028912U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r0_145, 3);
                ctx.R0 = ctx.R0 + 0xC;
                uint temp_r1_146 = ctx.R1;
                Memory.Write32(temp_r1_146 + 0x0, ctx.R4);
                Memory.Write32(temp_r1_146 + 0x4, ctx.R5);
                Memory.Write32(temp_r1_146 + 0x8, ctx.R6);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r1_146, 3);
                ctx.R1 = ctx.R1 + 0xC;
                uint temp_r0_147 = ctx.R0;
                ctx.R4 = Memory.Read32(temp_r0_147 + 0x0, 1746495513U);
                ctx.R5 = Memory.Read32(temp_r0_147 + 0x4, 1746495513U);
                ctx.R7 = Memory.Read32(temp_r0_147 + 0x8, 1746495513U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r0_147, 3);
                ctx.R0 = ctx.R0 + 0xC;
                uint temp_r1_148 = ctx.R1;
                Memory.Write32(temp_r1_148 + 0x0, ctx.R4);
                Memory.Write32(temp_r1_148 + 0x4, ctx.R5);
                Memory.Write32(temp_r1_148 + 0x8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r1_148, 3);
                ctx.R1 = ctx.R1 + 0xC;
                ctx.R1 = Loads.Word(ctx.R3, 7733366);
                ctx.R6 = 130;
                ctx.R6 = ctx.R6 << 1;
                ctx.R1 = ctx.R1 + ctx.R6;
                ctx.R0 = ctx.R2;
                uint temp_r0_149 = ctx.R0;
                ctx.R4 = Memory.Read32(temp_r0_149 + 0x0, 3369126096U);
                ctx.R5 = Memory.Read32(temp_r0_149 + 0x4, 3369126096U);
                ctx.R7 = Memory.Read32(temp_r0_149 + 0x8, 3369126096U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r0_149, 3);
                ctx.R0 = ctx.R0 + 0xC;
                uint temp_r1_150 = ctx.R1;
                Memory.Write32(temp_r1_150 + 0x0, ctx.R4);
                Memory.Write32(temp_r1_150 + 0x4, ctx.R5);
                Memory.Write32(temp_r1_150 + 0x8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r1_150, 3);
                ctx.R1 = ctx.R1 + 0xC;
                uint temp_r0_151 = ctx.R0;
                ctx.R4 = Memory.Read32(temp_r0_151 + 0x0, 1746429976U);
                ctx.R6 = Memory.Read32(temp_r0_151 + 0x4, 1746429976U);
                ctx.R7 = Memory.Read32(temp_r0_151 + 0x8, 1746429976U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r0_151, 3);
                ctx.R0 = ctx.R0 + 0xC;
                uint temp_r1_152 = ctx.R1;
                Memory.Write32(temp_r1_152 + 0x0, ctx.R4);
                Memory.Write32(temp_r1_152 + 0x4, ctx.R6);
                Memory.Write32(temp_r1_152 + 0x8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r1_152, 3);
                ctx.R1 = ctx.R1 + 0xC;
                ctx.R0 = Loads.Word(ctx.R3, 7143533);
                ctx.R5 = 142;
                ctx.R5 = ctx.R5 << 1;
                ctx.R0 = ctx.R0 + ctx.R5;
                // Here R2 serves directly as the source and the reloaded pointer plus 284 as the
                // destination in R0.
                uint temp_r2_153 = ctx.R2;
                ctx.R1 = Memory.Read32(temp_r2_153 + 0x0, 3396389488U);
                ctx.R6 = Memory.Read32(temp_r2_153 + 0x4, 3396389488U);
                ctx.R7 = Memory.Read32(temp_r2_153 + 0x8, 3396389488U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r2_153, 3);
                ctx.R2 = ctx.R2 + 0xC;
                uint temp_r0_154 = ctx.R0;
                Memory.Write32(temp_r0_154 + 0x0, ctx.R1);
                Memory.Write32(temp_r0_154 + 0x4, ctx.R6);
                Memory.Write32(temp_r0_154 + 0x8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r0_154, 3);
                ctx.R0 = ctx.R0 + 0xC;
                uint temp_r2_155 = ctx.R2;
                ctx.R4 = Memory.Read32(temp_r2_155 + 0x0, 1746495513U);
                ctx.R5 = Memory.Read32(temp_r2_155 + 0x4, 1746495513U);
                ctx.R6 = Memory.Read32(temp_r2_155 + 0x8, 1746495513U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r2_155, 3);
                ctx.R2 = ctx.R2 + 0xC;
                uint temp_r0_156 = ctx.R0;
                Memory.Write32(temp_r0_156 + 0x0, ctx.R4);
                Memory.Write32(temp_r0_156 + 0x4, ctx.R5);
                Memory.Write32(temp_r0_156 + 0x8, ctx.R6);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r0_156, 3);
                ctx.R0 = ctx.R0 + 0xC;
                ctx.R1 = Loads.Word(ctx.R3, 1208240132);
                uint temp_r1_157 = ctx.R1;
                ctx.R1 = temp_r1_157 + 236;
                ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0; ctx.C = ctx.R1 < temp_r1_157; ctx.V = (int)((temp_r1_157 ^ ctx.R1) & (236U ^ ctx.R1)) < 0;
                // 135116664 is 135116616 + 48, the third 24-byte block in the run.
                ctx.R0 = 135116664;
                uint temp_r0_164 = ctx.R0;
                ctx.R2 = Memory.Read32(temp_r0_164 + 0x0, 3362834544U);
                ctx.R3 = Memory.Read32(temp_r0_164 + 0x4, 3362834544U);
                ctx.R7 = Memory.Read32(temp_r0_164 + 0x8, 3362834544U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r0_164, 3);
                ctx.R0 = ctx.R0 + 0xC;
                uint temp_r1_165 = ctx.R1;
                Memory.Write32(temp_r1_165 + 0x0, ctx.R2);
                Memory.Write32(temp_r1_165 + 0x4, ctx.R3);
                Memory.Write32(temp_r1_165 + 0x8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r1_165, 3);
                ctx.R1 = ctx.R1 + 0xC;
                uint temp_r0_166 = ctx.R0;
                ctx.R4 = Memory.Read32(temp_r0_166 + 0x0, 3761496115U);
                ctx.R5 = Memory.Read32(temp_r0_166 + 0x4, 3761496115U);
                ctx.R6 = Memory.Read32(temp_r0_166 + 0x8, 3761496115U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r0_166, 3);
                ctx.R0 = ctx.R0 + 0xC;
                uint temp_r1_167 = ctx.R1;
                Memory.Write32(temp_r1_167 + 0x0, ctx.R4);
                Memory.Write32(temp_r1_167 + 0x4, ctx.R5);
                Memory.Write32(temp_r1_167 + 0x8, ctx.R6);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r1_167, 3);
                ctx.R1 = ctx.R1 + 0xC;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto lbl_8017016;
                // Sets R1 to the slot at offset 260 (130 << 1) and R0 to the block at 135116688,
                // which lies 72 bytes past 135116616. It then jumps to the shared 24-byte copy.
                lbl_8016fdc:
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 2, 1, 2);
                ctx.R0 = 33796616;
                ctx.R1 = Loads.Word(ctx.R0, 8323199);
                ctx.R7 = 130;
                uint temp_r7_168 = ctx.R7;
                ctx.R7 = temp_r7_168 << 1;
                uint temp_r1_169 = ctx.R1;
                ctx.R1 = temp_r1_169 + ctx.R7;
                ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0; ctx.C = ctx.R1 < temp_r1_169; ctx.V = (int)((temp_r1_169 ^ ctx.R1) & (ctx.R7 ^ ctx.R1)) < 0;
                ctx.R0 = 135116688;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto lbl_8017000;
                // Sets R1 to the slot at offset 284 (142 << 1) and R0 to the block at 135116640,
                // which lies 24 bytes past 135116616. It then falls through into the shared copy
                // without a jump.
                lbl_8016fec:
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 1, 1, 2);
                ctx.R0 = 33796616;
                ctx.R1 = Loads.Word(ctx.R0, 4194368);
                ctx.R0 = 142;
                uint temp_r0_170 = ctx.R0;
                ctx.R0 = temp_r0_170 << 1;
                uint temp_r1_171 = ctx.R1;
                ctx.R1 = temp_r1_171 + ctx.R0;
                ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0; ctx.C = ctx.R1 < temp_r1_171; ctx.V = (int)((temp_r1_171 ^ ctx.R1) & (ctx.R0 ^ ctx.R1)) < 0;
                ctx.R0 = 135116640;
                // Copies 24 bytes from R0 to R1 as two 12-byte moves. It is entered from both
                // single-slot branches with R0 and R1 already set.
                lbl_8017000:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 3, 1);
                uint temp_r0_173 = ctx.R0;
                ctx.R2 = Memory.Read32(temp_r0_173 + 0x0, 3370174688U);
                ctx.R3 = Memory.Read32(temp_r0_173 + 0x4, 3370174688U);
                ctx.R4 = Memory.Read32(temp_r0_173 + 0x8, 3370174688U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r0_173, 3);
                ctx.R0 = ctx.R0 + 0xC;
                uint temp_r1_174 = ctx.R1;
                Memory.Write32(temp_r1_174 + 0x0, ctx.R2);
                Memory.Write32(temp_r1_174 + 0x4, ctx.R3);
                Memory.Write32(temp_r1_174 + 0x8, ctx.R4);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r1_174, 3);
                ctx.R1 = ctx.R1 + 0xC;
                uint temp_r0_175 = ctx.R0;
                ctx.R5 = Memory.Read32(temp_r0_175 + 0x0, 3759595542U);
                ctx.R6 = Memory.Read32(temp_r0_175 + 0x4, 3759595542U);
                ctx.R7 = Memory.Read32(temp_r0_175 + 0x8, 3759595542U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r0_175, 3);
                ctx.R0 = ctx.R0 + 0xC;
                uint temp_r1_176 = ctx.R1;
                Memory.Write32(temp_r1_176 + 0x0, ctx.R5);
                Memory.Write32(temp_r1_176 + 0x4, ctx.R6);
                Memory.Write32(temp_r1_176 + 0x8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r1_176, 3);
                ctx.R1 = ctx.R1 + 0xC;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto lbl_8017016;
                // Reached from the jump table or for any field value outside 13 to 25. R12 keeps
                // 33796616, R4 holds the source 135116616, R3 holds the slot offset starting at 0,
                // and R2 counts down from 3.
                lbl_8017004:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 0, 2);
                ctx.R0 = 33796616;
                ctx.R12 = ctx.R0;
                ctx.R4 = 135116616;
                ctx.R3 = 0;
                ctx.R2 = 3;
                // Each pass reads the structure pointer again, adds R3 and 236 to it, and copies
                // the same 24-byte source block there. Events are handled at the top of every
                // pass.
                lbl_801700e:
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 0, 2, 3, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R5 = ctx.R12;
                ctx.R1 = Loads.Word(ctx.R5, 837562860);
                ctx.R1 = ctx.R1 + ctx.R3;
                ctx.R1 = ctx.R1 + 236;
                // R0 restarts from R4 on each pass, so the source address never advances between
                // passes.
                ctx.R0 = ctx.R4;
                uint temp_r0_177 = ctx.R0;
                ctx.R5 = Memory.Read32(temp_r0_177 + 0x0, 3370174688U);
                ctx.R6 = Memory.Read32(temp_r0_177 + 0x4, 3370174688U);
                ctx.R7 = Memory.Read32(temp_r0_177 + 0x8, 3370174688U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r0_177, 3);
                ctx.R0 = ctx.R0 + 0xC;
                uint temp_r1_178 = ctx.R1;
                Memory.Write32(temp_r1_178 + 0x0, ctx.R5);
                Memory.Write32(temp_r1_178 + 0x4, ctx.R6);
                Memory.Write32(temp_r1_178 + 0x8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r1_178, 3);
                ctx.R1 = ctx.R1 + 0xC;
                uint temp_r0_179 = ctx.R0;
                ctx.R5 = Memory.Read32(temp_r0_179 + 0x0, 857223960U);
                ctx.R6 = Memory.Read32(temp_r0_179 + 0x4, 857223960U);
                ctx.R7 = Memory.Read32(temp_r0_179 + 0x8, 857223960U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r0_179, 3);
                ctx.R0 = ctx.R0 + 0xC;
                uint temp_r1_180 = ctx.R1;
                Memory.Write32(temp_r1_180 + 0x0, ctx.R5);
                Memory.Write32(temp_r1_180 + 0x4, ctx.R6);
                Memory.Write32(temp_r1_180 + 0x8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r1_180, 3);
                ctx.R1 = ctx.R1 + 0xC;
                uint temp_r3_181 = ctx.R3;
                // Advancing R3 by 24 steps to the next slot, so the passes write offsets 236, 260,
                // 284 and 308.
                ctx.R3 = temp_r3_181 + 0x18;
                uint temp_r2_182 = ctx.R2;
                ctx.R2 = temp_r2_182 - 1;
                uint temp_r2_183 = ctx.R2;
                ctx.N = (int)temp_r2_183 < 0; ctx.Z = temp_r2_183 == 0; ctx.C = true; ctx.V = false;
                // N equal to V means the decremented R2 is still zero or positive as a signed
                // value. Starting from 3, R2 becomes 2, 1, 0 and then -1, so the body runs four
                // times.
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto lbl_801700e;
                }
                // Common tail for all branches. It calls ResetUnusedInputStruct with the link at
                // 134311900 plus the low bit, then applies the same unwinding check as after the
                // first call.
                lbl_8017016:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134311901;
                Funcs.ResetUnusedInputStruct(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134311900)) {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
                // R0 is again the structure pointer plus 236, and R1 and R2 are both 1, as the
                // arguments for ShowWindows. The flag writes mirror the add and the move.
                ctx.R0 = 33796616;
                ctx.R0 = Loads.Word(ctx.R0, 553722113);
                uint temp_r0_184 = ctx.R0;
                ctx.R0 = temp_r0_184 + 236;
                ctx.C = ctx.R0 < temp_r0_184; ctx.V = (int)((temp_r0_184 ^ ctx.R0) & (236U ^ ctx.R0)) < 0;
                ctx.R1 = 1;
                ctx.R2 = 1;
                ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134311915;
                Funcs.ShowWindows(ctx);
                // ShowWindows gets the same unwinding check, this time for the resume address
                // 134311914.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134311914)) {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // Restores R4–R7 from the frame, then pops the saved link value into R0, which
                // leaves R13 at its value on entry.
                ctx.R4 = Memory.Read32(ctx.R13 + 0x0, 1191200512);
                ctx.R5 = Memory.Read32(ctx.R13 + 0x4, 1191200512);
                ctx.R6 = Memory.Read32(ctx.R13 + 0x8, 1191200512);
                ctx.R7 = Memory.Read32(ctx.R13 + 0xC, 1191200512);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
                ctx.R13 = ctx.R13 + 0x10;
                ctx.R0 = Memory.Read32(ctx.R13 + 0x0, 2986914312U);
                ctx.R13 = ctx.R13 + 0x4;
                uint target_144 = ctx.R0;
                // The jump cost depends on the target address and on whether its low bit is set.
                Scheduler.Cycles += CPUTiming.JumpCycles(target_144, (target_144 & 1) != 0);
                // When the popped target equals the entry return address, the routine returns
                // normally. Otherwise control goes through Recomp.IndirectJump, except that a
                // target inside the 374 bytes from 134311554 throws JumpError instead.
                if ((target_144 & 0xFFFFFFFEU) != returnAddress) {
                    if ((target_144 & 0xFFFFFFFEU) >= 134311554U && (target_144 & 0xFFFFFFFEU) < (134311554U + 374U)) {throw Recomp.JumpError(nameof(sub_8016E80), 134311918, target_144);}
                    Recomp.IndirectJump(ctx, target_144);
                    return;
                }
                return;
            }
        }
    }
}
