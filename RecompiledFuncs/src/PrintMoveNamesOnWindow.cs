/*
 * Prints a heading and a list of rows into a window by working on ctx registers and the stack
 * model in Memory. Arguments arrive in ctx.R0–R3 plus two stack words, and every call into other
 * Funcs passes values through the same registers and stack slots. The method saves R4–R7, R14 and
 * R8–R10 and reserves a 32-byte frame. It calls sub_80073B8, prints a heading, then walks an array
 * of 8-byte entries, handling each entry whose first byte has bit 0 set through CanMonsterUseMove,
 * BufferMoveName, GetMenuEntryYCoord and PrintFormattedStringOnWindow. It finishes with
 * sub_80073E0, restores the saved registers and continues at the popped return address, while
 * Scheduler.Cycles is charged throughout.
 */
using System;
using AGBModern;
using LibRecomp;
using Vector128 = System.Runtime.Intrinsics.Vector128<double>;
using Vector256 = System.Runtime.Intrinsics.Vector256<double>;
using Vector512 = System.Runtime.Intrinsics.Vector512<double>;
namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        public static void PrintMoveNamesOnWindow(RecompContext ctx) {
            // The return address with its low bit cleared is kept so the final popped address can
            // be compared against it; only a mismatch takes the indirect-jump path at the end.
            uint recomp_ret_pos = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 4, 5, 4, 1);
            // Pending scheduler events are serviced once the running cycle count reaches
            // NextEvent, here and again at the top of every loop pass.
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint temp_4003FD0 = ctx.R13;
            // Adding 0xFFFFFFEC wraps to subtracting 20, which leaves room for the five words
            // R4–R7 and R14 stored upward from the new stack pointer.
            uint temp_4003FD4 = temp_4003FD0 + 0xFFFFFFECu;
            Memory.Write32(temp_4003FD4, ctx.R4);
            Memory.Write32(temp_4003FD4 + 4u, ctx.R5);
            Memory.Write32(temp_4003FD4 + 8u, ctx.R6);
            Memory.Write32(temp_4003FD4 + 12u, ctx.R7);
            Memory.Write32(temp_4003FD4 + 16u, ctx.R14);
            // The five stores form one burst, so CPUTiming.SequentialSaving credits back part of
            // the cycles already charged for them.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_4003FD4, 5);
            ctx.R13 = temp_4003FD0 + 0xFFFFFFECu;
            // R8–R10 are saved by first copying them into R5–R7 and then storing those three words
            // in a second 12-byte push.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint temp_4003FF0 = ctx.R13;
            uint temp_4003FF4 = temp_4003FF0 + 0xFFFFFFF4u;
            Memory.Write32(temp_4003FF4, ctx.R5);
            Memory.Write32(temp_4003FF4 + 4u, ctx.R6);
            Memory.Write32(temp_4003FF4 + 8u, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_4003FF4, 3);
            ctx.R13 = temp_4003FF0 + 0xFFFFFFF4u;
            // The 32-byte local frame holds: [sp+0] an extra stack argument for callees,
            // [sp+4..13] a small record passed to BufferMoveName, [sp+16] the row count, [sp+20]
            // the second argument, [sp+24] a byte taken from a stack argument, [sp+28] a loaded
            // pointer.
            ctx.R13 = (uint)((int)ctx.R13 - 32);
            // R0 is the loop bound and R1 is kept because it is passed again to
            // SubstitutePlaceholderStringTags and CanMonsterUseMove, and its offset 112 is read
            // below.
            Memory.Write32(ctx.R13 + 16u, ctx.R0);
            Memory.Write32(ctx.R13 + 20u, ctx.R1);
            uint temp_4004016 = ctx.R2;
            uint temp_4004017 = 0x0u;
            // Adding zero only copies R2, the entry-array pointer, into R5.
            uint temp_4004018 = temp_4004016 + temp_4004017;
            ctx.V = (int)((temp_4004016 ^ temp_4004018) & (temp_4004017 ^ temp_4004018)) < 0;
            ctx.R5 = temp_4004018;
            // R8 holds the fourth argument for the whole method and is passed on to sub_80073B8,
            // both print calls, the highlight call and sub_80073E0.
            ctx.R8 = ctx.R3;
            // The frame is 32 + 12 + 20 = 64 bytes deep, so [sp+64] and [sp+68] are the first and
            // second words the caller left on its own stack.
            ctx.R0 = Loads.Word(ctx.R13 + 64u, 0x6000600u);
            ctx.R4 = Loads.Word(ctx.R13 + 68u, 0xE000E00u);
            // Shifting left then right by 24 keeps only the low byte, for example 0x1234 becomes
            // 0x34; C takes the last bit shifted out.
            uint temp_40040C6 = ctx.R0 << 24;
            uint temp_40040C7 = temp_40040C6 >> 24;
            ctx.N = (int)temp_40040C7 < 0;
            ctx.Z = temp_40040C7 == 0u;
            ctx.C = (temp_40040C6 & 0x800000u) != 0u;
            ctx.R0 = temp_40040C7;
            Memory.Write32(ctx.R13 + 24u, ctx.R0);
            // The word at offset 112 of the second argument is cached at [sp+28] and read back on
            // every loop pass that handles an entry.
            ctx.R0 = Loads.Word(ctx.R1 + 112u, 0x46404640u);
            Memory.Write32(ctx.R13 + 28u, ctx.R0);
            ctx.R0 = ctx.R8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to the resume address plus one; after the call, an unwind that cannot
            // resume at the address with the low bit clear (0x80635A0 here) makes this method
            // return immediately.
            ctx.R14 = 0x80635A1u;
            Funcs.sub_80073B8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80635A0u)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            ctx.R0 = 0x202DF98u;
            // The second argument is reloaded from [sp+20] because R1 was not kept across the
            // previous call.
            ctx.R1 = Loads.Word(ctx.R13 + 20u, 0xF7E2F7E2u);
            uint temp_4004070 = 0x0u;
            ctx.N = (int)temp_4004070 < 0;
            ctx.Z = temp_4004070 == 0u;
            ctx.R2 = temp_4004070;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80635ABu;
            Funcs.SubstitutePlaceholderStringTags(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80635AAu)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 2, 2, 1, 1);
            // The heading column is the second stack argument times 8 plus 10, for example 3 gives
            // 3 * 8 + 10 = 34.
            ctx.R4 = ctx.R4 << 3 & 0xFFFFFFFFu;
            ctx.R4 = ctx.R4 + 10u;
            ctx.R0 = 0x80FE978u;
            ctx.R2 = Loads.Word(ctx.R0, 0x90009000u);
            ctx.R0 = 0x0u;
            // [sp+0] is the fifth argument slot for PrintFormattedStringOnWindow and is zeroed
            // before this call.
            Memory.Write32(ctx.R13 + 0u, ctx.R0);
            uint temp_400410C = ctx.R4;
            uint temp_400410D = 0x0u;
            uint temp_400410E = temp_400410C + temp_400410D;
            ctx.C = temp_400410E < temp_400410C;
            ctx.V = (int)((temp_400410C ^ temp_400410E) & (temp_400410D ^ temp_400410E)) < 0;
            ctx.R0 = temp_400410E;
            uint temp_4004111 = 0x0u;
            ctx.N = (int)temp_4004111 < 0;
            ctx.Z = temp_4004111 == 0u;
            ctx.R1 = temp_4004111;
            ctx.R3 = ctx.R8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80635C1u;
            Funcs.PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80635C0u)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R1 = 0x0u;
            // R9 is the row index, starting at 0 and kept across the calls inside the loop.
            ctx.R9 = ctx.R1;
            ctx.R0 = Loads.Word(ctx.R13 + 16u, 0xDA55DA55u);
            uint temp_4004150 = ctx.R9;
            uint temp_4004151 = ctx.R0;
            uint temp_4004152 = temp_4004150 - temp_4004151;
            ctx.N = (int)temp_4004152 < 0;
            ctx.Z = temp_4004152 == 0u;
            ctx.C = temp_4004150 >= temp_4004151;
            ctx.V = (int)((temp_4004150 ^ temp_4004151) & (temp_4004150 ^ temp_4004152)) < 0;
            // The signed compare of 0 against the count skips the whole loop when the count is
            // zero or negative.
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R10 points at the local record at [sp+4], and R7 starts as a copy of the entry
                // pointer R5, so both walk the same entries in step.
                ctx.R1 = ctx.R13 + 4u;
                ctx.R10 = ctx.R1;
                ctx.R7 = ctx.R5;
                while (true) {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 4, 5, 1, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    // The record is rebuilt on every pass: words 0 and 0x6A at [sp+4] and [sp+8],
                    // byte 0 at [sp+12], and at [sp+13] the low byte saved from the first stack
                    // argument.
                    ctx.R0 = 0x0u;
                    Memory.Write32(ctx.R13 + 4u, ctx.R0);
                    ctx.R0 = 0x6au;
                    Memory.Write32(ctx.R13 + 8u, ctx.R0);
                    ctx.R0 = 0x0u;
                    ctx.R1 = ctx.R10;
                    Memory.Write8(ctx.R1 + 8u, (byte)ctx.R0);
                    ctx.R1 = ctx.R13;
                    ctx.R0 = Memory.Read8(ctx.R1 + 24u, 0x72487248u);
                    ctx.R1 = ctx.R10;
                    Memory.Write8(ctx.R1 + 9u, (byte)ctx.R0);
                    // Bit 0 of the entry's first byte decides whether this row is handled at all;
                    // entries with it clear only advance the pointers and index.
                    ctx.R1 = Memory.Read8(ctx.R7 + 0u, 0x40084008u);
                    ctx.R0 = 0x1u;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    uint temp_R0 = ctx.R0;
                    ctx.Z = temp_R0 == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                        // The byte at offset 7 of the cached pointer chooses the record's first
                        // word: 4 when it is zero, 2 otherwise.
                        ctx.R1 = Loads.Word(ctx.R13 + 28u, 0x28002800u);
                        ctx.R0 = Memory.Read8(ctx.R1 + 7u, 0xD005D005u);
                        ctx.Z = ctx.R0 == 0u;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R0 = 0x4u;
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.R0 = 0x2u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 1, 0);
                        Memory.Write32(ctx.R13 + 4u, ctx.R0);
                        // CanMonsterUseMove receives the second argument, the current entry
                        // pointer and the constant 1.
                        ctx.R0 = Loads.Word(ctx.R13 + 20u, 0x22012201u);
                        uint temp_4004224 = ctx.R5;
                        uint temp_4004225 = 0x0u;
                        uint temp_4004226 = temp_4004224 + temp_4004225;
                        bool temp_4004227 = temp_4004224 > temp_4004226;
                        ctx.C = temp_4004227;
                        ctx.V = (int)((temp_4004224 ^ temp_4004226) & (temp_4004225 ^ temp_4004226)) < 0;
                        ctx.R1 = temp_4004226;
                        uint temp_4004228 = 0x1u;
                        ctx.N = (int)temp_4004228 < 0;
                        ctx.Z = temp_4004228 == 0u;
                        ctx.R2 = temp_4004228;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8063613u;
                        Funcs.CanMonsterUseMove(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8063612u)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        ctx.R1 = ctx.R13 + 4u;
                        ctx.R2 = 0x0u;
                        // Only the low byte of the result is tested; it becomes the record byte at
                        // [sp+12] as 1 when that byte is zero and 0 otherwise.
                        ctx.R0 = ctx.R0 << 24 & 0xFFFFFFFFu;
                        uint temp_R0_2 = ctx.R0;
                        ctx.Z = temp_R0_2 == 0u;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R2 = 0x1u;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 1, 1, 0);
                        Memory.Write8(ctx.R1 + 8u, (byte)ctx.R2);
                        // BufferMoveName receives a fixed destination address, the entry pointer
                        // and the record at [sp+4] built above.
                        ctx.R0 = 0x202DE58u;
                        uint temp_4004247 = ctx.R5;
                        uint temp_4004248 = 0x0u;
                        uint temp_4004249 = temp_4004247 + temp_4004248;
                        ctx.N = (int)temp_4004249 < 0;
                        ctx.Z = temp_4004249 == 0u;
                        ctx.C = temp_4004249 < temp_4004247;
                        ctx.V = (int)((temp_4004247 ^ temp_4004249) & (temp_4004248 ^ temp_4004249)) < 0;
                        ctx.R1 = temp_4004249;
                        ctx.R2 = ctx.R13 + 4u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x806362Bu;
                        Funcs.BufferMoveName(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806362Au)) { return; }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                        ctx.R0 = 0x202EE10u;
                        ctx.R1 = ctx.R9;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8063633u;
                        // The row index selects the row's vertical position, which is kept in R4
                        // for both the highlight and the print below.
                        Funcs.GetMenuEntryYCoord(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8063632u)) { return; }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                        ctx.R4 = ctx.R0;
                        ctx.R1 = Memory.Read8(ctx.R7 + 0u, 0x40084008u);
                        ctx.R0 = 0x2u;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        // R6 is the value passed as R0 to the row print: 13 when bit 1 of the
                        // entry's first byte is set, otherwise 8.
                        ctx.R6 = 0xdu;
                        uint temp_R0_3 = ctx.R0;
                        ctx.Z = temp_R0_3 == 0u;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R6 = 0x8u;
                            ctx.R0 = ctx.R9;
                            uint temp_R0_4 = ctx.R0;
                            ctx.Z = temp_R0_4 == 0u;
                            // For entries without bit 1, AddDoubleUnderScoreHighlight runs on
                            // every row except index 0.
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                                // The highlight sits 2 above the row position, for example 40
                                // gives 38, with 12 and 0x78 in R1 and R3 and 7 as the stack
                                // argument at [sp+0].
                                uint temp_4004296 = ctx.R4;
                                uint temp_4004297 = 0x2u;
                                uint temp_4004298 = temp_4004296 - temp_4004297;
                                ctx.C = temp_4004296 >= temp_4004297;
                                ctx.V = (int)((temp_4004296 ^ temp_4004297) & (temp_4004296 ^ temp_4004298)) < 0;
                                ctx.R2 = temp_4004298;
                                ctx.R0 = 0x7u;
                                Memory.Write32(ctx.R13 + 0u, ctx.R0);
                                ctx.R0 = ctx.R8;
                                ctx.R1 = 0xcu;
                                uint temp_42042A9 = 0x78u;
                                ctx.N = (int)temp_42042A9 < 0;
                                ctx.Z = temp_42042A9 == 0u;
                                ctx.R3 = temp_42042A9;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x8063659u;
                                Funcs.AddDoubleUnderScoreHighlight(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8063658u)) { return; }
                            }
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 2, 0, 1);
                        ctx.R1 = 0x0u;
                        // The stack argument slot is cleared again because the highlight call may
                        // have left 7 there.
                        Memory.Write32(ctx.R13 + 0u, ctx.R1);
                        ctx.R0 = ctx.R6;
                        uint temp_42042E7 = ctx.R4;
                        uint temp_42042E8 = 0x0u;
                        uint temp_42042E9 = temp_42042E7 + temp_42042E8;
                        ctx.N = (int)temp_42042E9 < 0;
                        ctx.Z = temp_42042E9 == 0u;
                        ctx.C = temp_42042E9 < temp_42042E7;
                        ctx.V = (int)((temp_42042E7 ^ temp_42042E9) & (temp_42042E8 ^ temp_42042E9)) < 0;
                        ctx.R1 = temp_42042E9;
                        // The row print gets R6 in R0, the row position in R1, a fixed address in
                        // R2 and the method's R8 in R3.
                        ctx.R2 = 0x8106CC4u;
                        ctx.R3 = ctx.R8;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8063669u;
                        Funcs.PrintFormattedStringOnWindow(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8063668u)) { return; }
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                    // Entries are 8 bytes apart, so both entry pointers move together while the
                    // index counts up by one.
                    ctx.R7 = ctx.R7 + 8u;
                    ctx.R5 = ctx.R5 + 8u;
                    ctx.R0 = 0x1u;
                    ctx.R9 = ctx.R9 + ctx.R0;
                    // The count is reloaded from [sp+16] each pass, and the loop stops once the
                    // index, compared signed, reaches it; a count of 4 handles indices 0 to 3.
                    ctx.R1 = Loads.Word(ctx.R13 + 16u, 0xDBACDBACu);
                    uint temp_42043C6 = ctx.R9;
                    uint temp_42043C7 = ctx.R1;
                    uint temp_42043C8 = temp_42043C6 - temp_42043C7;
                    ctx.N = (int)temp_42043C8 < 0;
                    ctx.Z = temp_42043C8 == 0u;
                    ctx.C = temp_42043C6 >= temp_42043C7;
                    ctx.V = (int)((temp_42043C6 ^ temp_42043C7) & (temp_42043C6 ^ temp_42043C8)) < 0;
                    if (ctx.N == ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806367Du;
            // sub_80073E0 runs once after the rows, with R8 as its argument, whether or not the
            // loop ran.
            Funcs.sub_80073E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806367Cu)) { return; }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Dropping the 32-byte frame first puts the stack pointer on the three saved high
            // registers, which come back through R3–R5 into R8–R10.
            ctx.R13 = ctx.R13 + 32u;
            uint temp_4004403 = ctx.R13;
            uint temp_4004404 = temp_4004403;
            ctx.R3 = Memory.Read32(temp_4004404 + 0u, 0x46A146A1u);
            ctx.R4 = Memory.Read32(temp_4004404 + 4u, 0x46A146A1u);
            ctx.R5 = Memory.Read32(temp_4004404 + 8u, 0x46A146A1u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_4004404, 3);
            ctx.R13 = temp_4004403 + 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint temp_4004414 = ctx.R13;
            uint temp_4004415 = temp_4004414;
            // R4–R7 are restored from the first push, and the saved R14 is then popped into R0 as
            // the place to continue.
            ctx.R4 = Memory.Read32(temp_4004415 + 0u, 0x47004700u);
            ctx.R5 = Memory.Read32(temp_4004415 + 4u, 0x47004700u);
            ctx.R6 = Memory.Read32(temp_4004415 + 8u, 0x47004700u);
            ctx.R7 = Memory.Read32(temp_4004415 + 12u, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_4004415, 4);
            ctx.R13 = temp_4004414 + 16u;
            uint temp_4004424 = ctx.R13;
            uint temp_4004425 = temp_4004424;
            ctx.R0 = Memory.Read32(temp_4004425 + 0u, 0xDE58DE58u);
            ctx.R13 = temp_4004424 + 4u;
            uint temp_4004429 = ctx.R0;
            // The jump cost depends on the target and on whether its low bit is set.
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_4004429, (temp_4004429 & 1) != 0);
            // A normal return to the caller's address needs no more work because the calling
            // method simply resumes.
            if ((temp_4004429 & ~1u) != recomp_ret_pos) {
                // The unsigned subtraction wraps targets below 134624634 to large values, so one
                // compare checks the 286-byte range, and any target in it raises JumpError.
                if ((temp_4004429 & ~1u) - 134624634U < 286) {
                    throw Recomp.JumpError("PrintMoveNamesOnWindow", 134624906, temp_4004429);
                }
                // Any other target is handed to Recomp.IndirectJump with the full address, low bit
                // included.
                Recomp.IndirectJump(ctx, temp_4004429);
            }
        }

    }
}
