/*
 * Emulates a Thumb routine that fills in a structure passed in R0 (kept in R5) from a descriptor
 * returned by sub_800ECA4 (kept in R6), then branches on the mode word it copies to structure
 * offset 52. It copies several descriptor words and bytes into the structure, stores the result of
 * sub_800E2B8, and may adjust the value at offset 64. Two mode switches follow. The first writes
 * layout words at offsets 60, 68 and 72 and, for mode 4, also fills a buffer area reached through
 * a fixed pointer. The second either calls AxResInitUnorientedFile or copies five words to offset
 * 148. R4–R6 and the return address stay on the emulated stack for the whole call and are restored
 * in the epilogue.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void sub_800E0B4(LibRecomp.RecompContext ctx) {
                // .thumb
                uint returnTarget = ctx.R14 & ~1u;
                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 3, 0, 1);
                // Pending scheduler events are serviced here at entry only; the later cycle
                // charges in this body are not checked against NextEvent again.
                if (Scheduler.Cycles >= Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }

                // PUSH {r4-r6, lr}
                uint sp = ctx.R13;
                // The registers are stored lowest-first, so R4 sits at the new stack pointer and
                // the saved link register at pushBase + 12. The epilogue reads them back in this
                // same order.
                uint pushBase = sp - 16u;
                Memory.Write32(pushBase, ctx.R4);
                Memory.Write32(pushBase + 4u, ctx.R5);
                Memory.Write32(pushBase + 8u, ctx.R6);
                Memory.Write32(pushBase + 12u, ctx.R14);
                // The four consecutive stores count as one burst, so the cycles that
                // SequentialSaving returns for them are subtracted.
                Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(pushBase, 4);
                ctx.R13 = sp - 16u;
                // Eight more bytes are reserved below the saved registers. They hold the two stack
                // words written before AxResInitUnorientedFile and are released in the epilogue
                // before the pop.
                ctx.R13 = ctx.R13 - 8u;

                // ADDS r5, r0, #0
                uint selfValue = ctx.R0;
                // Adding zero only copies R0 into R5 while setting N and Z from its value; C and V
                // always come out false.
                uint selfOffset = 0u;
                uint selfSum = selfValue + selfOffset;
                ctx.N = (int)selfSum < 0;
                ctx.Z = selfSum == 0u;
                ctx.C = selfSum < selfValue;
                ctx.V = (int)((selfValue ^ selfSum) & (selfOffset ^ selfSum)) < 0;
                ctx.R5 = selfSum;
                // The word at structure offset 12 is the only argument passed to sub_800ECA4. Its
                // R0 result is used as the descriptor pointer from here on.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R5 + 12u, 4260560370u);
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the resume address with bit 0 set for Thumb, and TryResumeAt gets the
                // same value minus one. If the callee unwinds and resuming here fails, the routine
                // returns at once and skips the rest, including restoring R4–R6 and the stack
                // pointer.
                ctx.R14 = 134275265u;
                Funcs.sub_800ECA4(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134275264u)) return;

                Scheduler.Cycles += 8 + LibRecomp.CPUTiming.ROMFetch(5, 3, 8, 7, 4);
                // R6 keeps the descriptor pointer for the rest of the routine, which is why it is
                // among the pushed registers.
                ctx.R6 = ctx.R0;
                // Descriptor word 0 becomes the mode at structure offset 52, which both switches
                // below read back.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R6, 1752197232u);
                Memory.Write32(ctx.R5 + 52u, ctx.R0);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R6 + 4u, 1764780336u);
                Memory.Write32(ctx.R5 + 56u, ctx.R0);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R6 + 16u, 1764256040u);
                Memory.Write32(ctx.R5 + 76u, ctx.R0);
                // Offset 80 gets the sum of structure word 16 and descriptor word 20. The addition
                // wraps silently and sets no flags.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R5 + 16u, 406853696u);
                ctx.R1 = LibRecomp.Loads.Word(ctx.R6 + 20u, 1697146152u);
                ctx.R0 = ctx.R0 + ctx.R1;
                Memory.Write32(ctx.R5 + 80u, ctx.R0);
                ctx.R0 = ctx.R6;
                ctx.R0 = ctx.R0 + 33u;
                // Descriptor bytes 33 and 32 go to structure bytes 85 and 84 respectively. Byte 85
                // is later passed on the stack to AxResInitUnorientedFile.
                ctx.R0 = Memory.Read8(ctx.R0, 827666773u);
                ctx.R1 = ctx.R5;
                ctx.R1 = ctx.R1 + 85u;
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                ctx.R0 = ctx.R6;
                ctx.R0 = ctx.R0 + 32u;
                ctx.R1 = Memory.Read8(ctx.R0, 810823764u);
                ctx.R0 = ctx.R5;
                ctx.R0 = ctx.R0 + 84u;
                Memory.Write8(ctx.R0, (byte)ctx.R1);

                // ADDS r0, #100
                uint fieldAddr = ctx.R0;
                // R0 still holds R5 + 84 from the byte store above, so adding 100 addresses
                // structure offset 184. The word there is the argument to sub_800E2B8.
                uint fieldOffset = 100u;
                uint fieldSum = fieldAddr + fieldOffset;
                ctx.N = (int)fieldSum < 0;
                ctx.Z = fieldSum == 0u;
                ctx.C = fieldSum < fieldAddr;
                ctx.V = (int)((fieldAddr ^ fieldSum) & (fieldOffset ^ fieldSum)) < 0;
                ctx.R0 = fieldSum;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 4175558881u);
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134275319u;
                Funcs.sub_800E2B8(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134275318u)) return;

                Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 3, 0);
                // The result of sub_800E2B8 is stored at offset 8 and kept in R2 for the alignment
                // test below.
                ctx.R2 = ctx.R0;
                Memory.Write32(ctx.R5 + 8u, ctx.R2);
                // Offset 64 first takes descriptor word 12 unchanged and is overwritten only when
                // the tests below pass.
                ctx.R3 = LibRecomp.Loads.Word(ctx.R6 + 12u, 1768515945u);
                Memory.Write32(ctx.R5 + 64u, ctx.R3);
                ctx.R1 = LibRecomp.Loads.Word(ctx.R5 + 20u, 1111507520u);
                ctx.R0 = 1u;
                // 0 - 1 wraps to 0xFFFFFFFF. A structure word 20 of all ones therefore skips the
                // adjustment entirely.
                ctx.R0 = 0u - ctx.R0;
                ctx.Z = ctx.R1 - ctx.R0 == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Offset 64 becomes descriptor word 12 plus structure word 20 only when R2 has
                    // its low three bits clear. For example, 0x100 plus 0x20 with R2 = 0x3008
                    // gives 0x120, while R2 = 0x3004 leaves 0x100.
                    ctx.R0 = 7u;
                    ctx.R0 = ctx.R0 & ctx.R2;
                    ctx.Z = ctx.R0 == 0u;
                    if (!ctx.Z) {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R0 = ctx.R3 + ctx.R1;
                        Memory.Write32(ctx.R5 + 64u, ctx.R0);
                    }
                }

                // Layout selection by mode
                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Modes 1 and 2 store 146 << 2 = 584, mode 3 stores 220 << 2 = 880, and mode 4
                // sets up the buffers. Mode 0, and any value of 5 or more, writes nothing in this
                // switch.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R5 + 52u, 3490304009u);
                ctx.Z = ctx.R0 - 3u == 0u;
                bool storeLayout = false;
                bool setupBuffers = false;
                if (ctx.Z) {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 220u;
                    ctx.R0 = ctx.R0 << 2;
                    storeLayout = true;
                } else {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint mode = ctx.R0;
                    uint modeLimit = 3u;
                    ctx.Z = mode - modeLimit == 0u;
                    ctx.C = mode >= modeLimit;
                    // With the unsigned compare, C set and Z clear means the mode is above 3, so
                    // only 4 reaches setupBuffers. Mode 3 was handled already, so the else branch
                    // sees only 0, 1 and 2.
                    if (ctx.C && !ctx.Z) {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.Z = ctx.R0 - 4u == 0u;
                        if (ctx.Z) {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            setupBuffers = true;
                        } else {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    } else {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // Mode 0 fails the unsigned test against 1 and falls through with no
                        // layout written.
                        ctx.C = ctx.R0 >= 1u;
                        if (!ctx.C) {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 146u;
                            ctx.R0 = ctx.R0 << 2;
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            storeLayout = true;
                        }
                    }
                }

                if (storeLayout) {
                    Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 2, 2, 2, 0);
                    // Offset 72 receives 880 or 584 and offset 68 becomes 0xFFFFFFFF. The buffer
                    // case swaps the two roles, putting all ones at 72 and 3840 at 68.
                    Memory.Write32(ctx.R5 + 72u, ctx.R0);
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R6 + 8u, 536944641u);
                    Memory.Write32(ctx.R5 + 60u, ctx.R0);
                    ctx.R0 = 1u;
                    ctx.R0 = 0u - ctx.R0;
                    Memory.Write32(ctx.R5 + 68u, ctx.R0);
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else if (setupBuffers) {
                    Scheduler.Cycles += 5 + LibRecomp.CPUTiming.ROMFetch(7, 7, 5, 6, 0);
                    ctx.R0 = 1u;
                    ctx.R0 = 0u - ctx.R0;
                    Memory.Write32(ctx.R5 + 72u, ctx.R0);
                    // Offset 60 takes descriptor word 8 here, just as in the layout case.
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R6 + 8u, 552607984u);
                    Memory.Write32(ctx.R5 + 60u, ctx.R0);
                    ctx.R0 = 240u;
                    // 240 << 4 = 3840.
                    ctx.R0 = ctx.R0 << 4;
                    Memory.Write32(ctx.R5 + 68u, ctx.R0);
                    // The word at this fixed address is a base pointer. It is loaded again through
                    // R4 after the call, which relies on sub_800CDC8 leaving R4 unchanged.
                    ctx.R4 = 33796300u;
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 411113601u);
                    ctx.R2 = 6664u;
                    ctx.R1 = ctx.R0 + ctx.R2;
                    ctx.R2 = 0u;
                    // The words at base + 6664 and base + 6668 are both zeroed. At the call, R0 =
                    // base + 6668, R1 = base + 6664 and R2 = 0.
                    Memory.Write32(ctx.R1, ctx.R2);
                    ctx.R3 = 6668u;
                    uint bufferBase = ctx.R0;
                    uint bufferOffset = ctx.R3;
                    uint bufferAddr = bufferBase + bufferOffset;
                    ctx.N = (int)bufferAddr < 0;
                    ctx.Z = bufferAddr == 0u;
                    ctx.C = bufferAddr < bufferBase;
                    ctx.V = (int)((bufferBase ^ bufferAddr) & (bufferOffset ^ bufferAddr)) < 0;
                    ctx.R0 = bufferAddr;
                    Memory.Write32(ctx.R0, ctx.R2);
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134275431u;
                    Funcs.sub_800CDC8(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134275430u)) return;

                    Scheduler.Cycles += 6 + LibRecomp.CPUTiming.ROMFetch(4, 5, 3, 5, 1);
                    ctx.R2 = LibRecomp.Loads.Word(ctx.R4, 420550929u);
                    // R4 is overwritten with the offset 6672 here; the pushed copy is restored in
                    // the epilogue.
                    ctx.R4 = 6672u;
                    ctx.R1 = ctx.R2 + ctx.R4;
                    // The R0 result of sub_800CDC8 goes to base + 6672. The halfword read from the
                    // second fixed address goes to base + 6676, after the two zeroed words.
                    Memory.Write32(ctx.R1, ctx.R0);
                    ctx.R0 = 33713742u;
                    ctx.R0 = LibRecomp.Loads.Halfword(ctx.R0, 408033362u);
                    ctx.R1 = 6676u;
                    ctx.R2 = ctx.R2 + ctx.R1;
                    Memory.Write16(ctx.R2, (ushort)ctx.R0);
                    ctx.R0 = Memory.Read8(ctx.R6 + 24u, 3489845250u);
                    uint flagValue = ctx.R0;
                    uint flagZero = 0u;
                    uint flagDiff = flagValue - flagZero;
                    ctx.Z = flagDiff == 0u;
                    ctx.C = flagValue >= flagZero;
                    ctx.V = (int)((flagValue ^ flagZero) & (flagValue ^ flagDiff)) < 0;
                    // A nonzero descriptor byte at offset 24 leads to a call of sub_800CDA8 with
                    // R0 = 5; a zero byte skips it.
                    if (ctx.Z) {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        uint argument = 5u;
                        ctx.N = (int)argument < 0;
                        ctx.Z = argument == 0u;
                        ctx.R0 = argument;
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134275461u;
                        Funcs.sub_800CDA8(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134275460u)) return;
                    }
                }

                // Resource setup by mode
                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // The mode is read back from offset 52 because R0 has been overwritten in every
                // branch above.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R5 + 52u, 3491483675u);
                ctx.Z = ctx.R0 - 3u == 0u;
                bool initFile = false;
                bool copyHeader = false;
                if (ctx.Z) {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 0, 1, 1, 1);
                    // Arguments for AxResInitUnorientedFile are set as follows. R0 = structure +
                    // 88, R1 = word at offset 184, R2 = word at offset 64 (possibly adjusted
                    // above), and R3 = 880 for mode 3. Modes 1 and 2 get R3 = 584, matching what
                    // the layout switch stored at offset 72.
                    ctx.R0 = ctx.R5;
                    ctx.R0 = ctx.R0 + 88u;
                    ctx.R1 = ctx.R5;
                    ctx.R1 = ctx.R1 + 184u;
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R1, 601629660u);
                    ctx.R2 = LibRecomp.Loads.Word(ctx.R5 + 64u, 10158235u);
                    ctx.R3 = 220u;
                    ctx.R3 = ctx.R3 << 2;
                    initFile = true;
                } else {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint mode = ctx.R0;
                    uint modeLimit = 3u;
                    ctx.Z = mode - modeLimit == 0u;
                    ctx.C = mode >= modeLimit;
                    // Mode 3 took the first branch, so this branch only sees 0, 1 and 2. Mode 0
                    // fails the test against 1 and does nothing.
                    if (!ctx.C || ctx.Z) {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint lowMode = ctx.R0;
                        uint lowLimit = 1u;
                        uint lowDiff = lowMode - lowLimit;
                        ctx.N = (int)lowDiff < 0;
                        ctx.Z = lowDiff == 0u;
                        ctx.C = lowMode >= lowLimit;
                        ctx.V = (int)((lowMode ^ lowLimit) & (lowMode ^ lowDiff)) < 0;
                        if (!ctx.C) {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(6, 0, 1, 1, 1);
                            ctx.R0 = ctx.R5;
                            ctx.R0 = ctx.R0 + 88u;
                            ctx.R1 = ctx.R5;
                            ctx.R1 = ctx.R1 + 184u;
                            ctx.R1 = LibRecomp.Loads.Word(ctx.R1, 596779922u);
                            ctx.R2 = LibRecomp.Loads.Word(ctx.R5 + 64u, 10158235u);
                            ctx.R3 = 146u;
                            ctx.R3 = ctx.R3 << 2;
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            initFile = true;
                        }
                    } else {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint highMode = ctx.R0;
                        uint highLimit = 4u;
                        uint highDiff = highMode - highLimit;
                        ctx.N = (int)highDiff < 0;
                        ctx.Z = highDiff == 0u;
                        ctx.C = highMode >= highLimit;
                        ctx.V = (int)((highMode ^ highLimit) & (highMode ^ highDiff)) < 0;
                        // Only mode 4 copies the header. Modes of 5 or more leave the structure
                        // unchanged here, as they do in the layout switch.
                        if (ctx.Z) {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            copyHeader = true;
                        } else {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }

                if (initFile) {
                    Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 1, 3, 1, 1);
                    ctx.R4 = 0u;
                    // The two reserved stack words carry further arguments: a zero at sp and
                    // structure byte 85 at sp + 4.
                    Memory.Write32(ctx.R13, ctx.R4);
                    ctx.R4 = ctx.R5;
                    uint argBase = ctx.R4;
                    uint argOffset = 85u;
                    uint argAddr = argBase + argOffset;
                    ctx.N = (int)argAddr < 0;
                    ctx.Z = argAddr == 0u;
                    ctx.C = argAddr < argBase;
                    ctx.V = (int)((argBase ^ argAddr) & (argOffset ^ argAddr)) < 0;
                    ctx.R4 = argAddr;
                    ctx.R4 = Memory.Read8(ctx.R4, 4160223223u);
                    Memory.Write32(ctx.R13 + 4u, ctx.R4);
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134275555u;
                    Funcs.AxResInitUnorientedFile(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134275554u)) return;
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else if (copyHeader) {
                    Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(5, 1, 2, 4, 2);
                    ctx.R0 = ctx.R5;
                    ctx.R0 = ctx.R0 + 184u;
                    // The source is found through two loads. The word at structure offset 184 is a
                    // pointer, and the word at offset 4 of what it points to is the source
                    // address.
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 831795604u);
                    ctx.R1 = ctx.R5;
                    ctx.R1 = ctx.R1 + 148u;
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R0 + 4u, 3239887132u);

                    // LDMIA r0!, {r2-r4} / STMIA r1!, {r2-r4}
                    uint source = ctx.R0;
                    // Five words (20 bytes) are copied as a three-word burst and a two-word burst
                    // to structure offsets 148 through 167. R0 and R1 advance like write-back
                    // registers, though R1 is replaced right after.
                    ctx.R2 = Memory.Read32(source, 3356280844u);
                    ctx.R3 = Memory.Read32(source + 4u, 3356280844u);
                    ctx.R4 = Memory.Read32(source + 8u, 3356280844u);
                    Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(source, 3);
                    ctx.R0 = source + 12u;
                    uint dest = ctx.R1;
                    Memory.Write32(dest, ctx.R2);
                    Memory.Write32(dest + 4u, ctx.R3);
                    Memory.Write32(dest + 8u, ctx.R4);
                    Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(dest, 3);
                    ctx.R1 = dest + 12u;

                    // LDMIA r0!, {r2, r3} / STMIA r1!, {r2, r3}
                    uint source2 = ctx.R0;
                    ctx.R2 = Memory.Read32(source2, 472456233u);
                    ctx.R3 = Memory.Read32(source2 + 4u, 472456233u);
                    Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(source2, 2);
                    ctx.R0 = source2 + 8u;
                    uint dest2 = ctx.R1;
                    Memory.Write32(dest2, ctx.R2);
                    Memory.Write32(dest2 + 4u, ctx.R3);
                    Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(dest2, 2);
                    ctx.R1 = dest2 + 8u;

                    // The byte at structure offset 180 is then cleared. The copy ends at 168, so
                    // the two do not overlap.
                    ctx.R1 = ctx.R5;
                    uint statusBase = ctx.R1;
                    uint statusOffset = 180u;
                    uint statusAddr = statusBase + statusOffset;
                    ctx.C = statusAddr < statusBase;
                    ctx.V = (int)((statusBase ^ statusAddr) & (statusOffset ^ statusAddr)) < 0;
                    ctx.R1 = statusAddr;
                    uint cleared = 0u;
                    ctx.N = (int)cleared < 0;
                    ctx.Z = cleared == 0u;
                    ctx.R0 = cleared;
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                }

                // ADD sp, #8; POP {r4-r6}; POP {r0}; BX r0
                Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Releasing the 8 reserved bytes first puts the stack pointer back on the saved
                // R4, matching the push layout.
                ctx.R13 = ctx.R13 + 8u;
                uint popBase = ctx.R13;
                ctx.R4 = Memory.Read32(popBase, 1191200512u);
                ctx.R5 = Memory.Read32(popBase + 4u, 1191200512u);
                ctx.R6 = Memory.Read32(popBase + 8u, 1191200512u);
                Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(popBase, 3);
                ctx.R13 = popBase + 12u;
                uint returnSlot = ctx.R13;
                // The saved link register is popped into R0, so R0 no longer carries any result
                // from the calls above.
                ctx.R0 = Memory.Read32(returnSlot, 3052451312u);
                ctx.R13 = returnSlot + 4u;
                uint target = ctx.R0;
                // JumpCycles is told the target's Thumb state from its bit 0.
                Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // A popped address equal to the entry link register, ignoring bit 0, is an
                // ordinary return and needs no further action. Any other target inside the
                // 338-byte window starting at 134275254, which covers this routine's own resume
                // addresses, raises JumpError. Targets outside that window are dispatched through
                // IndirectJump.
                if ((target & ~1u) != returnTarget) {
                    if ((target & ~1u) - 134275254u < 338u) {
                        throw LibRecomp.Recomp.JumpError("sub_800E0B4", 134275590u, target);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
