/*
 * Builds a list of (buffer address, number) pairs at offset 0x64 of the structure whose pointer is
 * stored at 0x0203B22C, one pair per entry counted by the word at offset 0x4C, ended by the pair
 * (0, 1). For each index i it reads a signed halfword at structure offset 0x50 + 2*i and uses it
 * to pick an 88-byte record after the address stored at 0x0203B45C. It then calls
 * PrintPokeNameToBuffer to fill an 80-byte slot starting at 0x0202DF98. sub_801B080 calls it and
 * then passes the list's address in R3.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Saves R4 to R7 and R14, then R8 through R7, in 24 bytes below R13; all of them are
            /// restored before returning.
            /// </summary>
            public static void sub_801B178(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 3, 3, 2, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                {
                    uint targetEA = ctx.R13;
                    Memory.Write32(targetEA - 20, ctx.R4);
                    Memory.Write32(targetEA - 16, ctx.R5);
                    Memory.Write32(targetEA - 12, ctx.R6);
                    Memory.Write32(targetEA - 8, ctx.R7);
                    Memory.Write32(targetEA - 4, ctx.R14);
                    ctx.R13 = targetEA - 20;
                }
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
                ctx.R7 = ctx.R8;
                {
                    uint targetEA = ctx.R13;
                    Memory.Write32(targetEA - 4, ctx.R7);
                    ctx.R13 = targetEA - 4;
                }
                // R5 is the index i, starting at 0; a signed comparison of 0 with the count skips
                // the loop when the count is 0 or negative, leaving only the end pair at index 0.
                ctx.R5 = 0;
                ctx.R1 = 0x0203B22C;
                ctx.R0 = Loads.Word(ctx.R1, 0x42854285);
                ctx.R0 = Loads.Word(ctx.R0 + 0x0000004c, 0xDA23DA23);
                uint tmp_0 = ctx.R5;
                uint tmp_1 = ctx.R0;
                uint tmp_2 = tmp_0 - tmp_1;
                ctx.N = (int)(tmp_2) < 0;
                ctx.V = (int)((tmp_0 ^ tmp_1) & (tmp_0 ^ tmp_2)) < 0;
                if(ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                    // Loop state: R8 holds 0x0203B45C, R7 holds 0x0203B22C so the structure
                    // pointer is read again on each pass, and R6 is the byte offset of the current
                    // 80-byte output slot.
                    ctx.R0 = 0x0203B45C;
                    ctx.R8 = ctx.R0;
                    ctx.R7 = ctx.R1;
                    ctx.R6 = 0;
                    do {
                        // Each pass charges its cycles and handles due events, so events are
                        // serviced between passes.
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(7, 1, 5, 0, 5);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        ctx.R4 = 0x0202DF98;
                        ctx.R4 = ctx.R6 + ctx.R4;
                        ctx.R0 = Loads.Word(ctx.R7, 0x30503050);
                        ctx.R1 = ctx.R5 << 0x00000001;
                        ctx.R0 = ctx.R0 + 0x00000050;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R2 = 0;
                        // The signed halfword at structure + 0x50 + 2*i times 88 is a byte offset;
                        // a halfword of 3 gives 264, so R1 becomes the word at 0x0203B45C plus
                        // 264.
                        ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 0x43484348);
                        ctx.R0 = 88;
                        Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                        uint tmp_3 = ctx.R1 * ctx.R0;
                        ctx.R0 = tmp_3;
                        ctx.R2 = ctx.R8;
                        ctx.R1 = Loads.Word(ctx.R2, 0x1C201C20);
                        ctx.R1 = ctx.R1 + ctx.R0;
                        // Adding zero copies the slot address from R4 into R0 as the first
                        // argument.
                        uint tmp_4 = ctx.R4;
                        uint tmp_5 = 0;
                        uint tmp_6 = tmp_4 + tmp_5;
                        ctx.Z = tmp_6 == 0x0;
                        ctx.N = (int)tmp_6 < 0;
                        ctx.C = tmp_6 < tmp_4;
                        ctx.V = (int)((tmp_4 ^ tmp_6) & (tmp_5 ^ tmp_6)) < 0;
                        ctx.R0 = tmp_6;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0801B1B3;
                        Funcs.PrintPokeNameToBuffer(ctx);
                        if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801B1B2)) {
                            return;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 2, 4, 0, 2);
                        // Pair i is written at structure + 0x64 + 8*i: first the slot address,
                        // then i + 4. With a count of 2 the pairs are (0x0202DF98, 4) and
                        // (0x0202DFE8, 5), followed by the end pair.
                        ctx.R2 = Loads.Word(ctx.R7, 0x1C101C10);
                        ctx.R1 = ctx.R5 << 0x00000003;
                        ctx.R0 = ctx.R2;
                        ctx.R0 = ctx.R0 + 0x00000064;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        Memory.Write32(ctx.R0, ctx.R4);
                        ctx.R0 = ctx.R2;
                        ctx.R0 = ctx.R0 + 0x00000068;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R1 = ctx.R5 + 0x00000004;
                        Memory.Write32(ctx.R0, ctx.R1);
                        ctx.R6 = ctx.R6 + 0x00000050;
                        ctx.R5 = ctx.R5 + 0x00000001;
                        // The count is read again from offset 0x4C on each pass, and the loop
                        // continues while i is less than it, compared as signed numbers.
                        ctx.R0 = Loads.Word(ctx.R2 + 0x0000004c, 0xDBDFDBDF);
                        uint tmp_7 = ctx.R5;
                        uint tmp_8 = ctx.R0;
                        uint tmp_9 = tmp_7 - tmp_8;
                        ctx.N = (int)(tmp_9) < 0;
                        ctx.V = (int)((tmp_7 ^ tmp_8) & (tmp_7 ^ tmp_9)) < 0;
                        if(ctx.N == ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } while(true);
                }
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(7, 3, 4, 3, 2);
                // Writes the end pair (0, 1) at index i, right after the last pair written.
                ctx.R0 = 0x0203B22C;
                ctx.R2 = Loads.Word(ctx.R0, 0x1C101C10);
                ctx.R3 = ctx.R5 << 0x00000003;
                ctx.R0 = ctx.R2;
                ctx.R0 = ctx.R0 + 0x00000064;
                ctx.R0 = ctx.R0 + ctx.R3;
                ctx.R1 = 0;
                Memory.Write32(ctx.R0, ctx.R1);
                ctx.R2 = ctx.R2 + 0x00000068;
                uint tmp_10 = ctx.R2;
                uint tmp_11 = ctx.R3;
                uint tmp_12 = tmp_10 + tmp_11;
                ctx.C = tmp_12 < tmp_10;
                ctx.V = (int)((tmp_10 ^ tmp_12) & (tmp_11 ^ tmp_12)) < 0;
                ctx.R2 = tmp_12;
                uint tmp_13 = 1;
                ctx.N = (int)(tmp_13) < 0;
                ctx.Z = tmp_13 == 0x0;
                ctx.R0 = tmp_13;
                Memory.Write32(ctx.R2, ctx.R0);
                // R8 was pushed last, so it is popped first through R3; R4 to R7 follow from the
                // next four words, then the return address.
                ctx.R3 = Memory.Read32(ctx.R13 + 0x00000000, 0xBCF0BCF0);
                ctx.R13 = ctx.R13 + 0x4u;
                ctx.R8 = ctx.R3;
                ctx.R4 = Memory.Read32(ctx.R13 + 0x00000000, 0x47004700);
                ctx.R5 = Memory.Read32(ctx.R13 + 0x00000004, 0x47004700);
                ctx.R6 = Memory.Read32(ctx.R13 + 0x00000008, 0x47004700);
                ctx.R7 = Memory.Read32(ctx.R13 + 0x0000000c, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
                ctx.R13 += 0x10u;
                uint targetEA_0 = ctx.R13;
                ctx.R0 = Memory.Read32(targetEA_0, 0xB22CB22C);
                ctx.R13 = targetEA_0 + 0x4;
                tmp_0 = ctx.R0;
                {
                    Scheduler.Cycles += CPUTiming.JumpCycles(tmp_0, (tmp_0 & 1u) != 0u);
                    // Returning to the entry return address is a plain return; targets from
                    // 0x0801B17A up to but not including 0x0801B200 throw a JumpError, and others
                    // go through IndirectJump.
                    if ((tmp_0 & 0xfffffffe) != returnAddress) {
                        if ((tmp_0 & 0xfffffffe) - 0x0801B17A < 0x86) {
                            throw Recomp.JumpError(nameof(sub_801B178), 0x0801B1F2, tmp_0);
                        }
                        Recomp.IndirectJump(ctx, tmp_0);
                    }
                }
            }
        }
    }
}
