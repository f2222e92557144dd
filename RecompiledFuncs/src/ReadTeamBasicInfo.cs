/*
 * Two routines copy one fixed 48-byte block of emulated memory to or from a buffer whose address
 * arrives in R0. ReadTeamBasicInfo copies from the fixed address into the buffer.
 * WriteTeamBasicInfo copies from the buffer back to the fixed address. Both move the data as four
 * 12-byte transfers through R2 to R4, inside the same frame: charge entry cycles and service due
 * events, push R4 and R14 on the emulated stack, copy, pop R4, then pop the saved R14 into R0 and
 * branch to it. Every memory step adjusts the shared Scheduler.Cycles count.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Copies 48 bytes from the fixed address loaded into R1 to the buffer at R0. On return
            /// R0 holds the popped return value rather than the advanced buffer pointer, and R1
            /// points 48 bytes past the fixed address.
            /// </summary>
            public static void ReadTeamBasicInfo(RecompContext ctx) {
                // Bit 0 marks a Thumb target, so it is cleared here to compare against the popped
                // branch destination at the end.
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 7 + CPUTiming.ROMFetch(1u, 2u, 1, 11, 0u);
                { if(Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx); }
                // Pushes R4 then R14, with R4 at the lower address; R13 is lowered only after both
                // writes, and the saving call credits back cycles for the two sequential stores.
                uint r13Base = ctx.R13;
                uint r13Tmp = r13Base - 8;
                Memory.Write32(r13Tmp, ctx.R4);
                Memory.Write32(r13Tmp + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r13Tmp, 2);
                ctx.R13 = r13Base - 8;
                // Fixed source address of the block; the destination is whatever R0 held on entry.
                ctx.R1 = 33796160;

                // Each read-write pair moves three words, so the four pairs advance R1 and R0 by
                // 12 each time, 48 bytes in all; for R0 = 0x03000000 on entry, the last block
                // lands at 0x03000024.
                uint r1Tmp = ctx.R1;
                uint addrTmp = r1Tmp;
                ctx.R2 = Memory.Read32(addrTmp, 0xC91CC91C);
                ctx.R3 = Memory.Read32(addrTmp + 4, 0xC91CC91C);
                ctx.R4 = Memory.Read32(addrTmp + 8, 0xC91CC91C);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addrTmp, 3);
                ctx.R1 = r1Tmp + 12;

                uint r0Tmp = ctx.R0;
                addrTmp = r0Tmp;
                Memory.Write32(addrTmp, ctx.R2);
                Memory.Write32(addrTmp + 4, ctx.R3);
                Memory.Write32(addrTmp + 8, ctx.R4);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addrTmp, 3);
                ctx.R0 = r0Tmp + 12;

                uint r1Tmp0 = ctx.R1;
                addrTmp = r1Tmp0;
                ctx.R2 = Memory.Read32(addrTmp, 0xC91CC91C);
                ctx.R3 = Memory.Read32(addrTmp + 4, 0xC91CC91C);
                ctx.R4 = Memory.Read32(addrTmp + 8, 0xC91CC91C);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addrTmp, 3);
                ctx.R1 = r1Tmp0 + 12;

                uint r0Tmp0 = ctx.R0;
                addrTmp = r0Tmp0;
                Memory.Write32(addrTmp, ctx.R2);
                Memory.Write32(addrTmp + 4, ctx.R3);
                Memory.Write32(addrTmp + 8, ctx.R4);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addrTmp, 3);
                ctx.R0 = r0Tmp0 + 12;

                uint r1Tmp1 = ctx.R1;
                addrTmp = r1Tmp1;
                ctx.R2 = Memory.Read32(addrTmp, 0xC91CC91C);
                ctx.R3 = Memory.Read32(addrTmp + 4, 0xC91CC91C);
                ctx.R4 = Memory.Read32(addrTmp + 8, 0xC91CC91C);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addrTmp, 3);
                ctx.R1 = r1Tmp1 + 12;

                uint r0Tmp1 = ctx.R0;
                addrTmp = r0Tmp1;
                Memory.Write32(addrTmp, ctx.R2);
                Memory.Write32(addrTmp + 4, ctx.R3);
                Memory.Write32(addrTmp + 8, ctx.R4);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addrTmp, 3);
                ctx.R0 = r0Tmp1 + 12;

                uint r1Tmp2 = ctx.R1;
                addrTmp = r1Tmp2;
                ctx.R2 = Memory.Read32(addrTmp, 0xBC10BC10);
                ctx.R3 = Memory.Read32(addrTmp + 4, 0xBC10BC10);
                ctx.R4 = Memory.Read32(addrTmp + 8, 0xBC10BC10);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addrTmp, 3);
                ctx.R1 = r1Tmp2 + 12;

                uint r0Tmp2 = ctx.R0;
                addrTmp = r0Tmp2;
                Memory.Write32(addrTmp, ctx.R2);
                Memory.Write32(addrTmp + 4, ctx.R3);
                Memory.Write32(addrTmp + 8, ctx.R4);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addrTmp, 3);
                ctx.R0 = r0Tmp2 + 12;

                // R4 is popped first because it was pushed to the lower address, restoring the
                // caller's value after it served as a copy register.
                uint r13Tmp1 = ctx.R13;
                addrTmp = r13Tmp1;
                ctx.R4 = Memory.Read32(addrTmp, 0x47004700);
                ctx.R13 = r13Tmp1 + 4;

                // The saved R14 is popped into R0 instead of being used directly, so R0 now
                // carries the branch target.
                uint r13Tmp2 = ctx.R13;
                addrTmp = r13Tmp2;
                ctx.R0 = Memory.Read32(addrTmp, 0);
                ctx.R13 = r13Tmp2 + 4;

                uint dest = ctx.R0;
                // Jump cost depends on the target and on whether bit 0 selects Thumb state.
                Scheduler.Cycles += CPUTiming.JumpCycles(dest, (dest & 1) != 0);
                // A target equal to the caller's return address just returns from this method; any
                // other target leaves through the host.
                if ((dest & ~1u) != returnAddress) {
                    // The unsigned subtraction singles out targets inside this routine's own code
                    // range. For dest 0x08001031, 0x08001030 - 0x08001026 = 10 is below 30 and
                    // raises a jump error. A target below 0x08001026 wraps to a huge value and
                    // falls through to IndirectJump.
                    if ((dest & ~1u) - 0x08001026 < 30) throw Recomp.JumpError("ReadTeamBasicInfo", 0x0800103C, dest);
                    // Host indirection for jumps out of the current function
                    Recomp.IndirectJump(ctx, dest);
                }
            }

            /// <summary>
            /// Same frame as ReadTeamBasicInfo with the copy direction reversed: reads 48 bytes
            /// from the buffer at R0 and writes them to the fixed address, leaving R1 48 bytes past
            /// it.
            /// </summary>
            public static void WriteTeamBasicInfo(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 7 + CPUTiming.ROMFetch(1u, 2u, 1, 11, 0u);
                { if(Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx); }
                uint r13Base = ctx.R13;
                uint r13Tmp = r13Base - 8;
                Memory.Write32(r13Tmp, ctx.R4);
                Memory.Write32(r13Tmp + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r13Tmp, 2);
                ctx.R13 = r13Base - 8;
                // Same fixed address as in ReadTeamBasicInfo, here used as the destination, so a
                // write followed by a read with nothing in between returns the same 48 bytes.
                ctx.R1 = 33796160;

                // Reads now come from R0 and writes go to R1, but each block is still three words
                // and both pointers advance by 12.
                uint r0Tmp = ctx.R0;
                uint addrTmp = r0Tmp;
                ctx.R2 = Memory.Read32(addrTmp, 0xC81CC81C);
                ctx.R3 = Memory.Read32(addrTmp + 4, 0xC81CC81C);
                ctx.R4 = Memory.Read32(addrTmp + 8, 0xC81CC81C);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addrTmp, 3);
                ctx.R0 = r0Tmp + 12;

                uint r1Tmp = ctx.R1;
                addrTmp = r1Tmp;
                Memory.Write32(addrTmp, ctx.R2);
                Memory.Write32(addrTmp + 4, ctx.R3);
                Memory.Write32(addrTmp + 8, ctx.R4);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addrTmp, 3);
                ctx.R1 = r1Tmp + 12;

                uint r0Tmp0 = ctx.R0;
                addrTmp = r0Tmp0;
                ctx.R2 = Memory.Read32(addrTmp, 0xC81CC81C);
                ctx.R3 = Memory.Read32(addrTmp + 4, 0xC81CC81C);
                ctx.R4 = Memory.Read32(addrTmp + 8, 0xC81CC81C);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addrTmp, 3);
                ctx.R0 = r0Tmp0 + 12;

                uint r1Tmp0 = ctx.R1;
                addrTmp = r1Tmp0;
                Memory.Write32(addrTmp, ctx.R2);
                Memory.Write32(addrTmp + 4, ctx.R3);
                Memory.Write32(addrTmp + 8, ctx.R4);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addrTmp, 3);
                ctx.R1 = r1Tmp0 + 12;

                uint r0Tmp1 = ctx.R0;
                addrTmp = r0Tmp1;
                ctx.R2 = Memory.Read32(addrTmp, 0xC81CC81C);
                ctx.R3 = Memory.Read32(addrTmp + 4, 0xC81CC81C);
                ctx.R4 = Memory.Read32(addrTmp + 8, 0xC81CC81C);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addrTmp, 3);
                ctx.R0 = r0Tmp1 + 12;

                uint r1Tmp1 = ctx.R1;
                addrTmp = r1Tmp1;
                Memory.Write32(addrTmp, ctx.R2);
                Memory.Write32(addrTmp + 4, ctx.R3);
                Memory.Write32(addrTmp + 8, ctx.R4);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addrTmp, 3);
                ctx.R1 = r1Tmp1 + 12;

                uint r0Tmp2 = ctx.R0;
                addrTmp = r0Tmp2;
                ctx.R2 = Memory.Read32(addrTmp, 0xBC10BC10);
                ctx.R3 = Memory.Read32(addrTmp + 4, 0xBC10BC10);
                ctx.R4 = Memory.Read32(addrTmp + 8, 0xBC10BC10);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addrTmp, 3);
                ctx.R0 = r0Tmp2 + 12;

                uint r1Tmp2 = ctx.R1;
                addrTmp = r1Tmp2;
                Memory.Write32(addrTmp, ctx.R2);
                Memory.Write32(addrTmp + 4, ctx.R3);
                Memory.Write32(addrTmp + 8, ctx.R4);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addrTmp, 3);
                ctx.R1 = r1Tmp2 + 12;

                uint r13Tmp1 = ctx.R13;
                addrTmp = r13Tmp1;
                ctx.R4 = Memory.Read32(addrTmp, 0x47004700);
                ctx.R13 = r13Tmp1 + 4;

                uint r13Tmp2 = ctx.R13;
                addrTmp = r13Tmp2;
                ctx.R0 = Memory.Read32(addrTmp, 0);
                ctx.R13 = r13Tmp2 + 4;

                uint dest = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(dest, (dest & 1) != 0);
                // Same exit rule as ReadTeamBasicInfo; the guarded range here covers 0x08001046
                // through 0x08001063.
                if ((dest & ~1u) != returnAddress) {
                    if ((dest & ~1u) - 0x08001046 < 30) throw Recomp.JumpError("WriteTeamBasicInfo", 0x0800105C, dest);
                    // Host indirection for jumps out of the current function
                    Recomp.IndirectJump(ctx, dest);
                }
            }
        }
    }
}
