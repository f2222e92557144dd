/*
 * Runs an ARM routine over the register context `ctx`. It saves R4–R7, LR and R8–R10 on the
 * emulated stack and gets a block from `MemoryAlloc`, whose pointer is kept at address 33796604.
 * It fills the block from the two arguments in R0 and R1. A jump table chosen by the first
 * argument sets bytes 4, 26 and 27, and byte 27 then limits how many bytes are copied into the
 * buffer at offset 252 and zero-padded there. It then sets halfword fields between offsets 6 and
 * 21, copies 24-byte records to offset 312 and calls a chain of window and input helpers. Every
 * step adds to `Scheduler.Cycles`, and `Recomp.HandleEvents` runs whenever the count reaches
 * `NextEvent`.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes its arguments in `ctx.R0` and `ctx.R1`, uses `ctx.R13` as the emulated stack
        /// pointer and `ctx.R14` as the return address. On a normal exit R0 is 1, R4–R10 are
        /// reloaded from the stack slots written at entry, and R13 is back at its entry value.
        /// </summary>
        public static void NamingScreen_Init(RecompContext ctx)
        {
            // Keeps the entry return address with bit 0 cleared. The epilogue compares the popped
            // return address against it to choose between a plain return and
            // `Recomp.IndirectJump`.
            uint thisFunctionAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 3, 3, 0, 1);

            // Pending scheduler events run once the cycle count reaches the next event, before any
            // register or memory state is changed.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            {
                // Pushes R4–R7 and R14 as five words starting at R13-20, lowest register at the
                // lowest address, then lowers R13 by 20. The cycles returned by `SequentialSaving`
                // for the five stores are subtracted from the count.
                uint localR13 = ctx.R13;
                uint paddedPush = localR13 - 20;
                Memory.Write32(paddedPush, ctx.R4);
                Memory.Write32(paddedPush + 4, ctx.R5);
                Memory.Write32(paddedPush + 8, ctx.R6);
                Memory.Write32(paddedPush + 12, ctx.R7);
                Memory.Write32(paddedPush + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(paddedPush, 5);
                ctx.R13 = localR13 - 20;
            }
            // Copies R8–R10 into the just-saved R5–R7 so the second push can save the high
            // registers. The epilogue pops them into R3–R5 and moves them back.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            {
                // Second push of three words at R13-12, so 32 bytes of stack stay in use until the
                // epilogue.
                uint localR13 = ctx.R13;
                uint paddedPush = localR13 - 12;
                Memory.Write32(paddedPush, ctx.R5);
                Memory.Write32(paddedPush + 4, ctx.R6);
                Memory.Write32(paddedPush + 8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(paddedPush, 3);
                ctx.R13 = localR13 - 12;
            }
            // R5 keeps the first argument; it is written to offset 0 of the new block once the
            // allocation returns.
            ctx.R5 = ctx.R0;
            {
                // Moves the second argument into R6 through an add of zero, which sets V to false.
                // R6 is later stored at block+308.
                uint tmpA = ctx.R1;
                uint tmpB = 0;
                uint result = (uint)((uint)tmpA + tmpB);
                ctx.V = ((int)((tmpA ^ result) & (tmpB ^ result))) < 0;
                ctx.R6 = result;
            }
            // R4 holds the address of the word that will keep the block pointer. Nearly every
            // later field access reloads the pointer from that address rather than keeping it in a
            // register.
            ctx.R4 = 33796604;
            // With the shift below, R0 becomes 204 << 1 = 408, and C takes bit 31 of 204, which is
            // 0. R1 is set to 8, and N and Z follow R1 (both false) before `MemoryAlloc` is
            // called.
            ctx.R0 = 204;
            {
                uint tmp = (ctx.R0);
                ctx.C = ((tmp) & 0x80000000u) != 0;
                ctx.R0 = (uint)((tmp) << ((int)1));
            }
            ctx.R1 = 8;
            ctx.N = ((int)(ctx.R1) < 0); ctx.Z = (ctx.R1) == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // R14 is the return address the callee sees. If the callee is unwinding, `TryResumeAt`
            // with the same address minus one (bit 0 cleared) decides whether execution continues
            // here; otherwise the method returns at once. Every later call follows this pattern.
            ctx.R14 = 134304219;
            
            Funcs.MemoryAlloc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134304218)) return;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(1, 2, 2, 7, 0);
            // Stores the pointer returned in R0 at address 33796604, then writes the first
            // argument to offset 0 of that block.
            Memory.Write32((ctx.R4), ctx.R0);
            Memory.Write32((ctx.R0), ctx.R5);
            // Clears bytes 25, 24 and 4. Byte 4 stays 0 unless one of the two table cases below
            // sets it to 1, and later code branches on it twice.
            ctx.R1 = 0;
            Memory.Write8(((ctx.R0 + 25)), (byte)(ctx.R1));
            ctx.R0 = Loads.Word(ctx.R4, 1746954272);
            Memory.Write8(((ctx.R0 + 24)), (byte)(ctx.R1));
            ctx.R0 = Loads.Word(ctx.R4, 1746954272);
            Memory.Write8(((ctx.R0 + 4)), (byte)(ctx.R1));
            // Loads the block pointer, then the block's first word, which is the first argument
            // stored above.
            ctx.R0 = Loads.Word(ctx.R4, 671426565);
            ctx.R0 = Loads.Word(ctx.R0, 3626817580);
            {
                // Unsigned compare with 5: C set with Z clear means R0 > 5, which goes straight to
                // the default case. Example: argument 9 gives default; argument 2 reads the branch
                // word at 134304260 + 8.
                uint tmpA = (ctx.R0);
                uint tmpB = (5);
                uint result = (uint)((uint)tmpA - tmpB);
                ctx.Z = result == 0; ctx.C = (uint)tmpA >= tmpB;
            }
            bool useDefaultCase = ctx.C && !ctx.Z;
            if (useDefaultCase) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Table entries are 4 bytes wide, so the index is shifted left by 2 and added to
                // the table base. The word loaded there is the branch target.
                ctx.R0 = (uint)((ctx.R0) << ((int)2));
                ctx.R1 = 134304260;
                ctx.R0 = (uint)((ctx.R0) + (ctx.R1));
                ctx.R0 = Loads.Word(ctx.R0, 2986127868);
                uint jumpTarget_134304255 = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Targets are compared with bit 0 cleared. One target joins the default case and
                // two set fields directly; any other value throws `SwitchError`.
                switch (jumpTarget_134304255 & ~1u) {
                    case 134304332:
                        useDefaultCase = true;
                        break;
                    case 134304284:
                        // Sets byte 26 to 9 and byte 4 to 1, leaving R2 as the block pointer and
                        // R0 = 54 for the shared store into byte 27.
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 3, 3, 3, 1);
                        ctx.R1 = 33796604;
                        ctx.R2 = Loads.Word(ctx.R1, 1989179024);
                        ctx.R0 = 9;
                        Memory.Write8(((ctx.R2 + 26)), (byte)(ctx.R0));
                        ctx.R2 = Loads.Word(ctx.R1, 1896902928);
                        ctx.R0 = 1;
                        Memory.Write8(((ctx.R2 + 4)), (byte)(ctx.R0));
                        ctx.R2 = Loads.Word(ctx.R1, 3759398931);
                        ctx.R0 = 54;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    case 134304308:
                        // Same as the case above except R0 = 24, so byte 27 becomes 24.
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 3, 3, 3, 1);
                        ctx.R1 = 33796604;
                        ctx.R2 = Loads.Word(ctx.R1, 1989179024);
                        ctx.R0 = 9;
                        Memory.Write8(((ctx.R2 + 26)), (byte)(ctx.R0));
                        ctx.R2 = Loads.Word(ctx.R1, 1896902928);
                        ctx.R0 = 1;
                        Memory.Write8(((ctx.R2 + 4)), (byte)(ctx.R0));
                        ctx.R2 = Loads.Word(ctx.R1, 3758612487);
                        ctx.R0 = 24;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    default:
                        throw Recomp.SwitchError("NamingScreen_Init", 134304250, jumpTarget_134304255);
                }
            }
            // Default case: byte 26 becomes 6, byte 4 stays 0, and R0 = 10 goes into byte 27.
            if (useDefaultCase) {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 2, 2, 2, 1);
                ctx.R1 = 33796604;
                ctx.R2 = Loads.Word(ctx.R1, 1989179024);
                ctx.R0 = 6;
                Memory.Write8(((ctx.R2 + 26)), (byte)(ctx.R0));
                ctx.R2 = Loads.Word(ctx.R1, 1993373392);
                ctx.R0 = 10;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 3, 4, 0, 1);
            // Byte 27 gets 54, 24 or 10 from the chosen case. It bounds the copy and padding below
            // and is compared with byte 28 later.
            Memory.Write8(((ctx.R2 + 27)), (byte)(ctx.R0));
            // R8 keeps address 33796604 so later code can reload the block pointer.
            ctx.R8 = ctx.R1;
            ctx.R0 = ctx.R8;
            ctx.R2 = Loads.Word(ctx.R0, 4784201);
            // 154 << 1 = 308, so the second argument is stored at block+308.
            ctx.R1 = 154;
            ctx.R1 = (uint)((ctx.R1) << ((int)1));
            ctx.R0 = (uint)((ctx.R2) + (ctx.R1));
            Memory.Write32(((ctx.R0)), (ctx.R6));
            // The word at block+248 is set to block+252, so the buffer the loops use starts just
            // after that pointer field.
            ctx.R1 = ctx.R2;
            ctx.R1 = (uint)((ctx.R1) + (248));
            ctx.R0 = ctx.R2;
            ctx.R0 = (uint)((ctx.R0) + (252));
            Memory.Write32(((ctx.R1)), (ctx.R0));
            // Zero-fill loop: R2 is the index from 0, R3 the zero byte, and R1 the address of the
            // block pointer.
            ctx.R2 = 0;
            ctx.R1 = ctx.R8;
            ctx.R3 = 0;
            while (true)
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 3, 0, 2);

                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }

                // Reloads the block pointer and the buffer pointer at offset 248 on every pass,
                // then writes zero at buffer[R2].
                ctx.R0 = Loads.Word(ctx.R1, 1744857088);
                ctx.R0 = (uint)((ctx.R0) + (248));
                ctx.R0 = Loads.Word(ctx.R0, 1879273475);
                ctx.R0 = (uint)((ctx.R0) + (ctx.R2));
                Memory.Write8(((ctx.R0)), (byte)(ctx.R3));
                ctx.R2 = (uint)((ctx.R2) + (1));
                {
                    // Signed compare of R2 with 53; the loop breaks on greater-than (Z clear and N
                    // equal to V). The write comes before the increment, so indexes 0 to 53 are
                    // cleared: 54 bytes, block+252 through block+305.
                    uint tmpA = (ctx.R2);
                    uint tmpB = (53);
                    uint result = (uint)((uint)tmpA - tmpB);
                    ctx.N = ((int)(result) < 0); ctx.Z = (result) == 0;
                    ctx.V = ((int)((tmpA ^ tmpB) & (tmpA ^ result))) < 0;
                }
                if (ctx.Z == false && ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Prepares `MemoryCopy8`: R0 is the buffer pointer from block+248, R1 the word at
            // block+308 (the second argument), and R2 byte 27. The add of 308 also sets the flags.
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(4, 1, 4, 2, 3);
            ctx.R5 = 33796604;
            ctx.R2 = Loads.Word(ctx.R5, 821571832);
            ctx.R0 = ctx.R2;
            ctx.R0 = (uint)((ctx.R0) + (248));
            ctx.R0 = Loads.Word(ctx.R0, 5963867);
            ctx.R3 = 154;
            ctx.R3 = (uint)((ctx.R3) << ((int)1));
            {
                uint tmpA = (ctx.R2);
                uint tmpB = (ctx.R3);
                uint result = (uint)((uint)tmpA + tmpB);
                ctx.N = ((int)(result) < 0); ctx.Z = (result) == 0;
                ctx.C = (uint)result < tmpA;
                ctx.V = ((int)((tmpA ^ result) & (tmpB ^ result))) < 0;
                ctx.R1 = result;
            }
            ctx.R1 = Loads.Word(ctx.R1, 4159567853);
            ctx.R2 = Memory.Read8(((ctx.R2 + 27)), 4265410108);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 134304417;
            
            Funcs.MemoryCopy8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134304416)) return;
            // After the copy, R2 = 0 and R3 = byte 27. The signed compare skips all padding when
            // byte 27 is 0.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            ctx.R2 = 0;
            ctx.R0 = Loads.Word(ctx.R5, 1117405850);
            ctx.R3 = Memory.Read8(((ctx.R0 + 27)), 3659520543);
            {
                uint tmpA = (ctx.R2);
                uint tmpB = (ctx.R3);
                uint result = (uint)((uint)tmpA - tmpB);
                ctx.N = ((int)(result) < 0); ctx.Z = (result) == 0;
                ctx.C = (uint)tmpA >= tmpB;
                ctx.V = ((int)((tmpA ^ tmpB) & (tmpA ^ result))) < 0;
            }
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 1, 1, 1);
                // R1 becomes block+248 and the first buffer byte is tested. A zero there skips the
                // scan with `reachedEnd` false, so padding starts at index 0.
                ctx.R1 = ctx.R0;
                ctx.R1 = (uint)((ctx.R1) + (248));
                ctx.R0 = Loads.Word(ctx.R1, 1185433256);
                ctx.R0 = Memory.Read8(((ctx.R0)), 671098880);
                ctx.R8 = ctx.R5;
                bool reachedEnd = false;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Scans for the first zero byte, raising R2 by one each pass. Reaching byte 27
                    // sets `reachedEnd` and leaves the buffer as copied; finding a zero leaves R2
                    // at its index. Example: byte 27 = 10 and buffer 'A','B',0,'X' stops with R2 =
                    // 2.
                    while (true)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                        {
                            Recomp.HandleEvents(ctx);
                        }
                        ctx.R2 = (uint)((ctx.R2) + (1));
                        {
                            uint tmpA = (ctx.R2);
                            uint tmpB = (ctx.R3);
                            uint result = (uint)((uint)tmpA - tmpB);
                            ctx.N = ((int)(result) < 0); ctx.Z = (result) == 0;
                            ctx.C = (uint)tmpA >= tmpB;
                            ctx.V = ((int)((tmpA ^ tmpB) & (tmpA ^ result))) < 0;
                        }
                        if (ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            reachedEnd = true;
                            break;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                        // R1 here is block+248, so the word loaded is the buffer pointer itself.
                        ctx.R0 = Loads.Word(ctx.R1, 2013296640);
                        ctx.R0 = (uint)((ctx.R0) + (ctx.R2));
                        ctx.R0 = Memory.Read8(((ctx.R0)), 3522679287);
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z) break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // When the scan found a zero below byte 27, zero is written from buffer[R2] up to
                // index byte 27 minus 1. In the example, indexes 2 through 9 become 0.
                if (!reachedEnd) {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                    ctx.R4 = ctx.R8;
                    ctx.R0 = Loads.Word(ctx.R4, 1115832962);
                    ctx.R0 = Memory.Read8(((ctx.R0 + 27)), 3658209803);
                    {
                        uint tmpA = (ctx.R2);
                        uint tmpB = (ctx.R0);
                        uint result = (uint)((uint)tmpA - tmpB);
                        ctx.N = ((int)(result) < 0); ctx.Z = (result) == 0;
                        ctx.C = (uint)tmpA >= tmpB;
                        ctx.V = ((int)((tmpA ^ tmpB) & (tmpA ^ result))) < 0;
                    }
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // The fill loop reloads the block pointer through R1 = 33796604 and
                        // rereads byte 27 as its bound on every pass.
                        ctx.R1 = ctx.R8;
                        ctx.R3 = 0;
                        while (true)
                        {
                            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(1, 1, 4, 1, 3);

                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                            {
                                Recomp.HandleEvents(ctx);
                            }
                            ctx.R0 = Loads.Word(ctx.R1, 1744857088);
                            ctx.R0 = (uint)((ctx.R0) + (248));
                            ctx.R0 = Loads.Word(ctx.R0, 1879273475);
                            ctx.R0 = (uint)((ctx.R0) + (ctx.R2));
                            Memory.Write8(((ctx.R0)), (byte)(ctx.R3));
                            ctx.R2 = (uint)((ctx.R2) + (1));
                            ctx.R0 = Loads.Word(ctx.R1, 1115832962);
                            ctx.R0 = Memory.Read8(((ctx.R0 + 27)), 3690322933);
                            {
                                uint tmpA = (ctx.R2);
                                uint tmpB = (ctx.R0);
                                uint result = (uint)((uint)tmpA - tmpB);
                                ctx.N = ((int)(result) < 0); ctx.Z = (result) == 0;
                                ctx.C = (uint)tmpA >= tmpB;
                                ctx.V = ((int)((tmpA ^ tmpB) & (tmpA ^ result))) < 0;
                            }
                            if (ctx.N == ctx.V) break;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 134304495;
            
            Funcs.GetEnteredNameLength(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134304494)) return;
            // Stores R0 from `GetEnteredNameLength` as byte 28, then compares bytes 28 and 27.
            // When they are equal, byte 28 is lowered by one. Example: 10 and 10 gives 9; 7 and 10
            // leaves 7.
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(2, 1, 1, 5, 1);
            ctx.R2 = 33796604;
            ctx.R1 = Loads.Word(ctx.R2, 1745971217);
            Memory.Write8(((ctx.R1 + 28)), (byte)(ctx.R0));
            ctx.R1 = Loads.Word(ctx.R2, 2127396557);
            ctx.R0 = Memory.Read8(((ctx.R1 + 28)), 1118323368);
            ctx.R5 = Memory.Read8(((ctx.R1 + 27)), 3506557185);
            {
                uint tmpA = (ctx.R0);
                uint tmpB = (ctx.R5);
                uint result = (uint)((uint)tmpA - tmpB);
                ctx.Z = result == 0;
            }
            if (ctx.Z == false) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R0 = (uint)((ctx.R0) - 1);
                Memory.Write8(((ctx.R1 + 28)), (byte)(ctx.R0));
            }
            // R12 = 1 is kept for the branch below; R6 is the block pointer and R5 = block+6. The
            // masks 65279, 65023, 62463, 61439 and 57343 together clear bits 8–13 of the halfword
            // at block+6.
            Scheduler.Cycles += 12 + CPUTiming.ROMFetch(21, 10, 12, 4, 8);
            ctx.R6 = 1;
            ctx.R12 = ctx.R6;
            ctx.R6 = Loads.Word(ctx.R2, 2297530609);
            ctx.R5 = (uint)((ctx.R6) + (6));
            ctx.R1 = Loads.Halfword(ctx.R6 + 6, 1074282504);
            ctx.R0 = 65279;
            ctx.R0 = (uint)((ctx.R0) & (ctx.R1));
            ctx.R1 = 65023;
            ctx.R0 = (uint)((ctx.R0) & (ctx.R1));
            ctx.R2 = 62463;
            ctx.R0 = (uint)((ctx.R0) & (ctx.R2));
            ctx.R1 = 61439;
            ctx.R0 = (uint)((ctx.R0) & (ctx.R1));
            ctx.R1 = 57343;
            ctx.R0 = (uint)((ctx.R0) & (ctx.R1));
            Memory.Write16(((ctx.R6 + 6)), (ushort)(ctx.R0));
            // For the halfword at block+10, 62463 clears bits 10–11, 4095 clears bits 12–15, and
            // 240 << 8 = 61440 then sets bits 12–15. R3 keeps the result for the branch below.
            ctx.R0 = Loads.Halfword(ctx.R5 + 4, 1073954819);
            ctx.R3 = ctx.R2;
            ctx.R3 = (uint)((ctx.R3) & (ctx.R0));
            ctx.R1 = 15;
            ctx.R2 = 240;
            ctx.R2 = (uint)((ctx.R2) << ((int)8));
            ctx.R0 = 4095;
            ctx.R3 = (uint)((ctx.R3) & (ctx.R0));
            ctx.R3 = (uint)((ctx.R3) | (ctx.R2));
            Memory.Write16(((ctx.R5 + 4)), (ushort)(ctx.R3));
            // For the halfword at block+8, 254 << 8 = 65024 keeps bits 9–15 and ORing 240 sets
            // bits 4–7 of the cleared low nine. R4 keeps the result.
            ctx.R0 = Loads.Halfword(ctx.R5 + 2, 35914276);
            ctx.R4 = 254;
            ctx.R4 = (uint)((ctx.R4) << ((int)8));
            ctx.R4 = (uint)((ctx.R4) & (ctx.R0));
            ctx.R0 = 240;
            ctx.R4 = (uint)((ctx.R4) | (ctx.R0));
            Memory.Write16(((ctx.R5 + 2)), (ushort)(ctx.R4));
            // The halfword at block+12 becomes its low 4 bits ORed with 240 << 4 = 3840, which
            // sets bits 8–11 and clears bits 4–7 and 12–15.
            ctx.R2 = 240;
            ctx.R2 = (uint)((ctx.R2) << ((int)4));
            ctx.R0 = Loads.Halfword(ctx.R5 + 6, 654321408);
            ctx.R1 = (uint)((ctx.R1) & (ctx.R0));
            ctx.R7 = 0;
            ctx.R1 = (uint)((ctx.R1) | (ctx.R2));
            Memory.Write16(((ctx.R5 + 6)), (ushort)(ctx.R1));
            // Branches on byte 4, which is 1 only after the two table cases that set it. Both
            // paths clear bits 9–13 of R4 with 49663, keep bits 10–15 of R3 with 64512, and mask
            // R4 with 16383 before rewriting block+10 and block+8.
            ctx.R0 = Memory.Read8(((ctx.R6 + 4)), 3491876897);
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(12, 4, 3, 1, 1);
                // With byte 4 zero, 128 << 6 = 8192 sets bit 13 of block+8, and the low bits of
                // block+10 become 252 << 2 = 1008. R7 stays 0 and R1 = 1.
                ctx.R1 = 128;
                ctx.R1 = (uint)((ctx.R1) << ((int)6));
                ctx.R0 = 49663;
                ctx.R4 = (uint)((ctx.R4) & (ctx.R0));
                ctx.R4 = (uint)((ctx.R4) | (ctx.R1));
                ctx.R4 = (uint)((ctx.R4) | (ctx.R7));
                ctx.R1 = 252;
                ctx.R1 = (uint)((ctx.R1) << ((int)2));
                ctx.R0 = 252;
                ctx.R0 = (uint)((ctx.R0) << ((int)8));
                ctx.R3 = (uint)((ctx.R3) & (ctx.R0));
                ctx.R3 = (uint)((ctx.R3) | (ctx.R1));
                Memory.Write16(((ctx.R5 + 4)), (ushort)(ctx.R3));
                ctx.R0 = 16383;
                ctx.R4 = (uint)((ctx.R4) & (ctx.R0));
                Memory.Write16(((ctx.R5 + 2)), (ushort)(ctx.R4));
                ctx.R1 = ctx.R12;
            } else {
                // With byte 4 nonzero, bit 13 of block+8 stays clear and the low bits of block+10
                // become 1014. R7 takes the 1 held in R12.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 5, 4, 1, 2);
                ctx.R0 = 49663;
                ctx.R4 = (uint)((ctx.R4) & (ctx.R0));
                ctx.R1 = 1014;
                ctx.R0 = 252;
                ctx.R0 = (uint)((ctx.R0) << ((int)8));
                ctx.R3 = (uint)((ctx.R3) & (ctx.R0));
                ctx.R3 = (uint)((ctx.R3) | (ctx.R1));
                Memory.Write16(((ctx.R5 + 4)), (ushort)(ctx.R3));
                ctx.R0 = 16383;
                ctx.R4 = (uint)((ctx.R4) & (ctx.R0));
                Memory.Write16(((ctx.R5 + 2)), (ushort)(ctx.R4));
                ctx.R7 = ctx.R12;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // R0 still holds 16383 from either path, so block+6 keeps bits 0–13. Bit 14 is set
            // from 128 << 7 = 16384, leaving bits 14–15 as 01.
            Scheduler.Cycles += 16 + CPUTiming.ROMFetch(30, 16, 18, 5, 12);
            ctx.R2 = 128;
            ctx.R2 = (uint)((ctx.R2) << ((int)7));
            ctx.R1 = Loads.Halfword(ctx.R6 + 6, 1125139216);
            ctx.R0 = (uint)((ctx.R0) & (ctx.R1));
            ctx.R0 = (uint)((ctx.R0) | (ctx.R2));
            Memory.Write16(((ctx.R6 + 6)), (ushort)(ctx.R0));
            // Sets byte 22 of the block to 4.
            ctx.R5 = 33796604;
            ctx.R1 = Loads.Word(ctx.R5, 1971877256);
            ctx.R0 = 4;
            Memory.Write8(((ctx.R1 + 22)), (byte)(ctx.R0));
            // Applies the same five masks plus 16383 to block+14, so only its low byte survives.
            // R6 = block+14 is the base for the next fields.
            ctx.R4 = Loads.Word(ctx.R5, 906901006);
            ctx.R6 = ctx.R4;
            ctx.R6 = (uint)((ctx.R6) + (14));
            ctx.R1 = Loads.Halfword(ctx.R4 + 14, 1074282504);
            ctx.R0 = 65279;
            ctx.R0 = (uint)((ctx.R0) & (ctx.R1));
            ctx.R1 = 65023;
            ctx.R0 = (uint)((ctx.R0) & (ctx.R1));
            ctx.R3 = 62463;
            ctx.R0 = (uint)((ctx.R0) & (ctx.R3));
            ctx.R1 = 61439;
            ctx.R0 = (uint)((ctx.R0) & (ctx.R1));
            ctx.R1 = 57343;
            ctx.R0 = (uint)((ctx.R0) & (ctx.R1));
            ctx.R1 = 16383;
            ctx.R0 = (uint)((ctx.R0) & (ctx.R1));
            Memory.Write16(((ctx.R4 + 14)), (ushort)(ctx.R0));
            // The old bits of block+18 cancel out: 64512 & 62463 & 4095 is 0. So the halfword
            // always becomes 61440 | 1012 = 62452, whatever it held.
            ctx.R2 = 253;
            ctx.R2 = (uint)((ctx.R2) << ((int)2));
            ctx.R1 = Loads.Halfword(ctx.R6 + 4, 33554944);
            ctx.R0 = 252;
            ctx.R0 = (uint)((ctx.R0) << ((int)8));
            ctx.R0 = (uint)((ctx.R0) & (ctx.R1));
            ctx.R0 = (uint)((ctx.R0) | (ctx.R2));
            ctx.R0 = (uint)((ctx.R0) & (ctx.R3));
            ctx.R2 = 15;
            ctx.R3 = 240;
            ctx.R3 = (uint)((ctx.R3) << ((int)8));
            ctx.R1 = 4095;
            ctx.R0 = (uint)((ctx.R0) & (ctx.R1));
            ctx.R0 = (uint)((ctx.R0) | (ctx.R3));
            Memory.Write16(((ctx.R6 + 4)), (ushort)(ctx.R0));
            // Sets the halfword at block+16 to 240.
            ctx.R0 = 240;
            Memory.Write16(((ctx.R6 + 2)), (ushort)(ctx.R0));
            // R1 = 4095 - 255 = 3840, so block+20 becomes its low 4 bits ORed with 3840, the same
            // pattern as block+12. Byte 23 is then cleared.
            ctx.R1 = (uint)((ctx.R1) - (255));
            ctx.R0 = Loads.Halfword(ctx.R6 + 6, 536879104);
            ctx.R2 = (uint)((ctx.R2) & (ctx.R0));
            ctx.R0 = 0;
            ctx.R2 = (uint)((ctx.R2) | (ctx.R1));
            Memory.Write16(((ctx.R6 + 6)), (ushort)(ctx.R2));
            Memory.Write8(((ctx.R4 + 23)), (byte)(ctx.R0));
            // Copy-loop setup: R12 = 33796604 for pointer reloads, R9 = 156 << 1 = 312 as the base
            // offset, R4 = source 135116088, and R10 = 135116112 for use after the loop. R3 is the
            // running offset and R2 = 3 the counter.
            ctx.R8 = ctx.R5;
            ctx.R2 = 135116112;
            ctx.R10 = ctx.R2;
            ctx.R12 = ctx.R8;
            ctx.R3 = 156;
            ctx.R3 = (uint)((ctx.R3) << ((int)1));
            ctx.R9 = ctx.R3;
            ctx.R4 = 135116088;
            ctx.R3 = 0;
            ctx.R2 = 3;
            while (true)
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 0, 2, 3, 2);

                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // Each pass copies 24 bytes, as two groups of three words, from R4 to block + 312
                // + R3. R0 restarts at R4 every pass, so each destination gets the same source
                // bytes.
                ctx.R5 = ctx.R12;
                ctx.R1 = Loads.Word(ctx.R5, 1145652297);
                ctx.R1 = (uint)((ctx.R1) + (ctx.R3));
                ctx.R1 = (uint)((ctx.R1) + (ctx.R9));
                ctx.R0 = ctx.R4;
                {
                    uint tmpSpS0 = (ctx.R0);
                    ctx.R5 = Memory.Read32(tmpSpS0 + 0, 3370174688);
                    ctx.R6 = Memory.Read32(tmpSpS0 + 4, 3370174688);
                    ctx.R7 = Memory.Read32(tmpSpS0 + 8, 3370174688);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpSpS0, 3);
                    ctx.R0 = (uint)((ctx.R0) + (12));
                    uint tmpSpD0 = (ctx.R1);
                    Memory.Write32(tmpSpD0 + 0, ctx.R5);
                    Memory.Write32(tmpSpD0 + 4, ctx.R6);
                    Memory.Write32(tmpSpD0 + 8, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpSpD0, 3);
                    ctx.R1 = (uint)((ctx.R1) + (12));
                }
                {
                    uint tmpSpS1 = (ctx.R0);
                    ctx.R5 = Memory.Read32(tmpSpS1 + 0, 857223960);
                    ctx.R6 = Memory.Read32(tmpSpS1 + 4, 857223960);
                    ctx.R7 = Memory.Read32(tmpSpS1 + 8, 857223960);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpSpS1, 3);
                    ctx.R0 = (uint)((ctx.R0) + (12));
                    uint tmpSpD1 = (ctx.R1);
                    Memory.Write32(tmpSpD1 + 0, ctx.R5);
                    Memory.Write32(tmpSpD1 + 4, ctx.R6);
                    Memory.Write32(tmpSpD1 + 8, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpSpD1, 3);
                    ctx.R1 = (uint)((ctx.R1) + (12));
                }
                // R3 steps by 24 and R2 drops by one, and the loop leaves when R2 goes negative.
                // From 3 the counter runs 2, 1, 0, -1, giving four passes that fill block+312,
                // 336, 360 and 384 through block+407.
                ctx.R3 = (uint)((ctx.R3) + (24));
                ctx.R2 = (uint)((ctx.R2) - (1));
                {
                    uint tmpA = (ctx.R2);
                    uint tmpB = (0);
                    uint result = (uint)((uint)tmpA - tmpB);
                    ctx.N = ((int)(result) < 0);
                    ctx.V = ((int)((tmpA ^ tmpB) & (tmpA ^ result))) < 0;
                }
                if (ctx.N != ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Overwrites the record at block + (168 << 1) = block+336 with 24 bytes from 135116136
            // when byte 4 is 0, or from 135116160 otherwise.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            ctx.R6 = ctx.R8;
            ctx.R1 = Loads.Word(ctx.R6, 671098880);
            ctx.R0 = Memory.Read8(((ctx.R1 + 4)), 3491614749);
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 0, 0, 1);
                ctx.R0 = 168;
                ctx.R0 = (uint)((ctx.R0) << ((int)1));
                ctx.R1 = (uint)((ctx.R1) + (ctx.R0));
                ctx.R0 = 135116136;
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                ctx.R7 = 168;
                ctx.R7 = (uint)((ctx.R7) << ((int)1));
                ctx.R1 = (uint)((ctx.R1) + (ctx.R7));
                ctx.R0 = 135116160;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(3, 0, 4, 6, 3);
            {
                uint tmpSpS2 = (ctx.R0);
                ctx.R2 = Memory.Read32(tmpSpS2 + 0, 3370174688);
                ctx.R3 = Memory.Read32(tmpSpS2 + 4, 3370174688);
                ctx.R4 = Memory.Read32(tmpSpS2 + 8, 3370174688);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpSpS2, 3);
                ctx.R0 = (uint)((ctx.R0) + (12));
                uint tmpSpD2 = (ctx.R1);
                Memory.Write32(tmpSpD2 + 0, ctx.R2);
                Memory.Write32(tmpSpD2 + 4, ctx.R3);
                Memory.Write32(tmpSpD2 + 8, ctx.R4);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpSpD2, 3);
                ctx.R1 = (uint)((ctx.R1) + (12));
            }
            {
                uint tmpSpS3 = (ctx.R0);
                ctx.R5 = Memory.Read32(tmpSpS3 + 0, 1178617408);
                ctx.R6 = Memory.Read32(tmpSpS3 + 4, 1178617408);
                ctx.R7 = Memory.Read32(tmpSpS3 + 8, 1178617408);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpSpS3, 3);
                ctx.R0 = (uint)((ctx.R0) + (12));
                uint tmpSpD3 = (ctx.R1);
                Memory.Write32(tmpSpD3 + 0, ctx.R5);
                Memory.Write32(tmpSpD3 + 4, ctx.R6);
                Memory.Write32(tmpSpD3 + 8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpSpD3, 3);
                ctx.R1 = (uint)((ctx.R1) + (12));
            }
            // Overwrites the record at block+312 with 24 bytes from the address in R10
            // (135116112). R4 is set to 312 here and read again after the next call.
            ctx.R0 = ctx.R8;
            ctx.R1 = Loads.Word(ctx.R0, 6553700);
            ctx.R4 = 156;
            ctx.R4 = (uint)((ctx.R4) << ((int)1));
            {
                uint tmpA = (ctx.R1);
                uint tmpB = (ctx.R4);
                uint result = (uint)((uint)tmpA + tmpB);
                ctx.N = ((int)(result) < 0); ctx.Z = (result) == 0;
                ctx.C = (uint)result < tmpA;
                ctx.V = ((int)((tmpA ^ result) & (tmpB ^ result))) < 0;
                ctx.R1 = result;
            }
            ctx.R0 = ctx.R10;
            {
                uint tmpSpS4 = (ctx.R0);
                ctx.R2 = Memory.Read32(tmpSpS4 + 0, 3368339652);
                ctx.R3 = Memory.Read32(tmpSpS4 + 4, 3368339652);
                ctx.R5 = Memory.Read32(tmpSpS4 + 8, 3368339652);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpSpS4, 3);
                ctx.R0 = (uint)((ctx.R0) + (12));
                uint tmpSpD4 = (ctx.R1);
                Memory.Write32(tmpSpD4 + 0, ctx.R2);
                Memory.Write32(tmpSpD4 + 4, ctx.R3);
                Memory.Write32(tmpSpD4 + 8, ctx.R5);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpSpD4, 3);
                ctx.R1 = (uint)((ctx.R1) + (12));
            }
            {
                uint tmpSpS5 = (ctx.R0);
                ctx.R2 = Memory.Read32(tmpSpS5 + 0, 4159698927);
                ctx.R6 = Memory.Read32(tmpSpS5 + 4, 4159698927);
                ctx.R7 = Memory.Read32(tmpSpS5 + 8, 4159698927);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpSpS5, 3);
                ctx.R0 = (uint)((ctx.R0) + (12));
                uint tmpSpD5 = (ctx.R1);
                Memory.Write32(tmpSpD5 + 0, ctx.R2);
                Memory.Write32(tmpSpD5 + 4, ctx.R6);
                Memory.Write32(tmpSpD5 + 8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpSpD5, 3);
                ctx.R1 = (uint)((ctx.R1) + (12));
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 134304961;
                
            Funcs.ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134304960)) return;
            // Sets R0 to the block pointer plus R4, which held 312 before
            // `ResetUnusedInputStruct`, and R1 = R2 = 1 before `ShowWindows`.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            ctx.R3 = ctx.R8;
            ctx.R0 = Loads.Word(ctx.R3, 553722113);
            {
                uint tmpA = (ctx.R0);
                uint tmpB = (ctx.R4);
                uint result = (uint)((uint)tmpA + tmpB);
                ctx.C = (uint)result < tmpA;
                ctx.V = ((int)((tmpA ^ result) & (tmpB ^ result))) < 0;
                ctx.R0 = result;
            }
            ctx.R1 = 1;
            ctx.N = ((int)(ctx.R1) < 0); ctx.Z = (ctx.R1) == 0;
            ctx.R2 = ctx.R1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 134304975;
                
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134304974)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                // R0 = 1, with N and Z set from 1, before `UpdateInputWindow`.
                ctx.N = ((int)(1) < 0); ctx.Z = (1) == 0;
                ctx.R0 = 1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 134304981;
                
            Funcs.UpdateInputWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134304980)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 134304985;
                
            Funcs.UpdateNameWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134304984)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 134304989;
                
            Funcs.UpdateLetterWidths(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134304988)) return;
            // Puts the return value 1 in R0 and starts the epilogue. The three words pushed second
            // go to R3–R5 and back into R8–R10, then R4–R7 are popped, then the saved R14 into R1.
            // R13 rises by 12, 16 and 4 bytes, back to its entry value.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            ctx.R0 = 1;
            ctx.N = ((int)(ctx.R0) < 0); ctx.Z = (ctx.R0) == 0;
            uint localR13_2 = ctx.R13;
            ctx.R3 = Memory.Read32(localR13_2 + 0, 1184974497);
            ctx.R4 = Memory.Read32(localR13_2 + 4, 1184974497);
            ctx.R5 = Memory.Read32(localR13_2 + 8, 1184974497);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(localR13_2, 3);
            ctx.R13 = (uint)(localR13_2 + 12);
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint localR13_3 = ctx.R13;
            ctx.R4 = Memory.Read32(localR13_3 + 0, 1191724808);
            ctx.R5 = Memory.Read32(localR13_3 + 4, 1191724808);
            ctx.R6 = Memory.Read32(localR13_3 + 8, 1191724808);
            ctx.R7 = Memory.Read32(localR13_3 + 12, 1191724808);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(localR13_3, 4);
            ctx.R13 = (uint)(localR13_3 + 16);
            uint localR13_4 = ctx.R13;
            ctx.R1 = Memory.Read32(localR13_4 + 0, 3043538280);
            ctx.R13 = (uint)(localR13_4 + 4);
            // Bit 0 is cleared only for the compare; `JumpCycles` and `IndirectJump` get the full
            // R1. A target equal to the entry return address simply returns to the C# caller.
            uint jumpTarget_134304994 = ctx.R1 & ~1u;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
            if (jumpTarget_134304994 != thisFunctionAddr) {
                // Because the subtraction is unsigned, lower addresses wrap to large values. So
                // only targets from 134304194 up to 813 bytes past it throw `JumpError`, and every
                // other target goes to `Recomp.IndirectJump`.
                if (jumpTarget_134304994 - 134304194 < 814) {
                    throw Recomp.JumpError("NamingScreen_Init", 134305002, ctx.R1);
                }
                Recomp.IndirectJump(ctx, ctx.R1);
                return;
            }
        }
    }
}
