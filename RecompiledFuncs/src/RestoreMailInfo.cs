/*
 * Recompiled Thumb routine that decodes a bit stream supplied by the caller into fixed offsets of
 * a structure, whose base pointer is the word loaded from address 33797264. It pushes R4 to R7 and
 * R14 on the emulated stack and reserves a 20-byte frame whose base holds a bit-reader state.
 * InitBitReader sets that state up from the two incoming arguments. ReadWonderMailBits, ReadBits
 * and ReadDungeonLocationBits then each receive the state in R0, so the read position carries over
 * from one call to the next. FinishBitSerializer closes the sequence, and the word at frame offset
 * 8 becomes the return value. Cycle costs are added to Scheduler.Cycles throughout, due events are
 * serviced at entry and at each loop head, and every call checks Recomp.IsUnwinding so that
 * execution can resume at the matching return address.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// On entry R0 and R1 are the two arguments forwarded to InitBitReader, R13 is the
            /// emulated stack pointer and R14 is the return address. On exit R0 holds the word read
            /// from frame offset 8, R4 to R7 and R13 are restored, and R1 holds the popped return
            /// target.
            /// </summary>
            public static void RestoreMailInfo(RecompContext ctx)
            {
                // The return address with the Thumb bit cleared is kept so the end of the method
                // can tell whether the popped target is simply the caller, in which case a plain
                // C# return is enough.
                uint pc = ctx.R14 & ~1u;
                // Charges the prologue fetch cost, then services any scheduler event that is
                // already due before the stack is written.
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }

                // Stores R4 to R7 and R14 as five words from R13 - 20 upward, so R14 lands in the
                // highest slot at R13 - 4. The epilogue reloads them from the same addresses in
                // the same order.
                uint LR = ctx.R13;
                uint SP = LR - 20;
                Memory.Write32(SP, ctx.R4);
                Memory.Write32(SP + 4, ctx.R5);
                Memory.Write32(SP + 8, ctx.R6);
                Memory.Write32(SP + 12, ctx.R7);
                Memory.Write32(SP + 16, ctx.R14);
                // The five stores form one burst, so the cycle count is reduced by
                // SequentialSaving for five words starting at SP.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(SP, 5);
                // There are two 20-byte drops: the first covers the pushed registers and the
                // second reserves the local frame. The frame therefore starts 40 bytes below the
                // entry stack pointer, with the reader state at its base and a scratch word at
                // offset 16.
                ctx.R13 = LR - 20;
                ctx.R13 = ctx.R13 - 20;
                // Argument shuffle for InitBitReader: its R0 becomes the frame base, its R1 the
                // incoming R0 (through R3), and its R2 the incoming R1.
                ctx.R3 = ctx.R0;
                ctx.R2 = ctx.R1;
                ctx.R0 = ctx.R13;
                {
                    uint a = ctx.R3;
                    uint b = 0;
                    uint sum = a + b;
                    ctx.N = (int)sum < 0;
                    ctx.Z = sum == 0;
                    ctx.C = sum < a;
                    ctx.V = ((int)((a ^ sum) & (b ^ sum)) < 0);
                    ctx.R1 = sum;
                }; // add r1, r0, #0
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the address after the call with the Thumb bit set (134836145 =
                // 134836144 + 1). If the callee starts an unwind, this method returns unless
                // TryResumeAt accepts the even address 134836144. Every later call follows the
                // same pattern.
                ctx.R14 = 134836145u;
                 Funcs.InitBitReader(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134836144u)) return; // bl 0x831244C
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                // R7 points at the scratch word at frame offset 16, which ReadBits uses as its
                // destination for each single-bit read.
                ctx.R7 = (ctx.R13 + 16u);
                // R6 holds the address of the base pointer; the pointer itself is reloaded from it
                // in every iteration rather than kept in a register.
                ctx.R6 = 33797264u;
                ctx.R5 = 0;
                // A count of 3 gives four iterations: R4 steps through 2, 1 and 0 and the loop
                // exits only once it reaches -1. The records land at offsets 0, 20, 40 and 60.
                ctx.R4 = 3;
                while (true)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }

                    // R1 becomes base + R5, the destination of the current 20-byte record, and R0
                    // below is the reader state.
                    ctx.R1 = Loads.Word(ctx.R6, 1181238888u);
                    {
                        uint a = ctx.R1;
                        uint b = ctx.R5;
                        uint sum = a + b;
                        ctx.N = (int)sum < 0;
                        ctx.Z = sum == 0;
                        ctx.C = sum < a;
                        ctx.V = ((int)((a ^ sum) & (b ^ sum)) < 0);
                        ctx.R1 = sum;
                    }; // add r1, r1, r5
                    ctx.R0 = ctx.R13;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134836163u;
                     Funcs.ReadWonderMailBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134836162u)) return; // bl 0x8311490
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Advances the destination offset by one 20-byte record.
                    ctx.R5 = ctx.R5 + 20u; // add r5, #20
                    ctx.R4 = ctx.R4 - 1u;
                    {
                        uint a = ctx.R4;
                        uint b = 0;
                        uint result = a - b;
                        ctx.N = (int)result < 0;
                        ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
                    }; // subs r4, #1
                    // The flags are computed from the already-decremented R4 minus zero, so V is
                    // always false and N is the sign of R4. N != V therefore exits exactly when R4
                    // goes negative.
                    if (ctx.N != ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                ctx.R6 = 33797264u;
                // The second group continues right after the first: eight records (R4 from 7 down
                // to -1) at offsets 80 to 220.
                ctx.R5 = 80u;
                ctx.R4 = 7;
                while (true)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }

                    ctx.R1 = Loads.Word(ctx.R6, 1181238888u);
                    {
                        uint a = ctx.R1;
                        uint b = ctx.R5;
                        uint sum = a + b;
                        ctx.N = (int)sum < 0;
                        ctx.Z = sum == 0;
                        ctx.C = sum < a;
                        ctx.V = ((int)((a ^ sum) & (b ^ sum)) < 0);
                        ctx.R1 = sum;
                    }; // add r1, r1, r5
                    ctx.R0 = ctx.R13;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134836187u;
                     Funcs.ReadWonderMailBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134836186u)) return; // bl 0x8311490
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R5 = ctx.R5 + 20u; // add r5, #20
                    ctx.R4 = ctx.R4 - 1u;
                    {
                        uint a = ctx.R4;
                        uint b = 0;
                        uint result = a - b;
                        ctx.N = (int)result < 0;
                        ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
                    }; // subs r4, #1
                    if (ctx.N != ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                ctx.R6 = 33797264u;
                // The third group of eight records sits at offsets 240 to 380, so the three loops
                // together fill twenty contiguous 20-byte records covering offsets 0 to 399.
                ctx.R5 = 240u;
                ctx.R4 = 7;
                while (true)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }

                    ctx.R1 = Loads.Word(ctx.R6, 1181238888u);
                    {
                        uint a = ctx.R1;
                        uint b = ctx.R5;
                        uint sum = a + b;
                        ctx.N = (int)sum < 0;
                        ctx.Z = sum == 0;
                        ctx.C = sum < a;
                        ctx.V = ((int)((a ^ sum) & (b ^ sum)) < 0);
                        ctx.R1 = sum;
                    }; // add r1, r1, r5
                    ctx.R0 = ctx.R13;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134836211u;
                     Funcs.ReadWonderMailBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134836210u)) return; // bl 0x8311490
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R5 = ctx.R5 + 20u; // add r5, #20
                    ctx.R4 = ctx.R4 - 1u;
                    {
                        uint a = ctx.R4;
                        uint b = 0;
                        uint result = a - b;
                        ctx.N = (int)result < 0;
                        ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
                    }; // subs r4, #1
                    if (ctx.N != ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 0, 0, 1);
                // R4 indexes the one-byte flags, and R6 is the constant 1 used as both the bit
                // mask and the stored value. R5 now holds the address of the base pointer.
                ctx.R4 = 0;
                ctx.R6 = 1u;
                ctx.R5 = 33797264u;
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }

                    // This sets up ReadBits(reader, R7, 1), which reads a single bit into the
                    // scratch word at frame offset 16.
                    ctx.R0 = ctx.R13;
                    {
                        uint a = ctx.R7;
                        uint b = 0;
                        uint sum = a + b;
                        ctx.C = sum < a;
                        ctx.V = ((int)((a ^ sum) & (b ^ sum)) < 0);
                        ctx.R1 = sum;
                    }; // adds r1, r7, #0
                    {
                        uint result = 1u;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.R2 = result;
                    }; // movs r2, 1
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134836235u;
                     Funcs.ReadBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134836234u)) return; // bl 0x8312468
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    // Only bit 0 of the scratch word decides the flag; any other bits in the word
                    // are masked away.
                    ctx.R1 = Loads.Word(ctx.R13 + 16u, 687876352u);
                    ctx.R1 = ctx.R1 & ctx.R6; // ands r1, r6
                    ctx.Z = ctx.R1 == 0;
                    // Both branches write to base + 752 + R4 (188 << 2 = 752). The zero branch
                    // stores R1, which is 0 here, and the other stores R6, which is 1, so each
                    // flag byte is set to 0 or 1.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R5, 9568402u);
                        ctx.R2 = 188u;
                        ctx.R2 = ctx.R2 << 2;
                        ctx.R0 = ctx.R0 + ctx.R2; // add r0, r2
                        ctx.R0 = ctx.R0 + ctx.R4; // add r0, r4
                        Memory.Write8(ctx.R0, (byte)ctx.R1);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R5, 8978569u);
                        ctx.R1 = 188u;
                        ctx.R1 = ctx.R1 << 2;
                        ctx.R0 = ctx.R0 + ctx.R1; // add r0, r1
                        ctx.R0 = ctx.R0 + ctx.R4; // add r0, r4
                        Memory.Write8(ctx.R0, (byte)ctx.R6);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 + 1u;
                    {
                        uint a = ctx.R4;
                        uint b = 55u;
                        uint result = a - b;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
                    };
                    // This is a signed greater-than test against 55. After the increment, 56 - 55
                    // = 1 exits while 55 still loops, so indices 0 to 55 are written at offsets
                    // 752 to 807.
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // One more single-bit read goes into the same scratch word, again through R7.
                ctx.R0 = ctx.R13;
                {
                    uint a = ctx.R7;
                    uint b = 0;
                    uint sum = a + b;
                    ctx.C = sum < a;
                    ctx.V = ((int)((a ^ sum) & (b ^ sum)) < 0);
                    ctx.R1 = sum;
                }; // adds r1, r7, #0
                {
                    uint result = 1u;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.R2 = result;
                }; // movs r2, 1
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134836289u;
                 Funcs.ReadBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134836288u)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R1 = Loads.Word(ctx.R13 + 16u, 1074872337u);
                ctx.R2 = 1u;
                ctx.R1 = ctx.R1 & ctx.R2;
                ctx.Z = ctx.R1 == 0;
                // The same 0-or-1 store pattern is used at base + 808 (202 << 2), the byte right
                // after the 56 flags.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 1, 1, 1);
                    ctx.R0 = 33797264u;
                    ctx.R0 = Loads.Word(ctx.R0, 9568402u);
                    ctx.R2 = 202u;
                    ctx.R2 = ctx.R2 << 2;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    Memory.Write8(ctx.R0, (byte)ctx.R1);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
                    ctx.R0 = 33797264u;
                    ctx.R0 = Loads.Word(ctx.R0, 8978569u);
                    ctx.R1 = 202u;
                    ctx.R1 = ctx.R1 << 2;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    Memory.Write8(ctx.R0, (byte)ctx.R2);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 1, 1, 1, 1);
                // R4 now holds the base-pointer address and stays live through the next two calls
                // and into the final record loop.
                ctx.R4 = 33797264u;
                ctx.R1 = Loads.Word(ctx.R4, 4194368u);
                ctx.R0 = 200u;
                // The destination is base + 400 (200 << 1) with a bit count of 320 (160 << 1),
                // i.e. 40 bytes ending at offset 440.
                ctx.R0 = ctx.R0 << 1; // lsls r0, r0, #1
                {
                    uint a = ctx.R1;
                    uint b = ctx.R0;
                    uint sum = a + b;
                    ctx.V = ((int)((a ^ sum) & (b ^ sum)) < 0);
                    ctx.R1 = sum;
                }; // add r1, r0
                ctx.R2 = 160u;
                {
                    uint a = ctx.R2;
                    uint result = a << 1;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = (a & 2147483648u) != 0;
                    ctx.R2 = result;
                }; // lsls r2, r2, #1
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134836349u;
                 Funcs.ReadBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134836348u)) return; // bl 0x8312468
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1);
                ctx.R1 = Loads.Word(ctx.R4, 5374034u);
                ctx.R2 = 220u;
                // The destination is base + 440 (220 << 1), right after the previous block, with a
                // bit count of 960 (240 << 2), i.e. 120 bytes ending at offset 560.
                ctx.R2 = ctx.R2 << 1; // lsls r2, r2, #1
                {
                    uint a = ctx.R1;
                    uint b = ctx.R2;
                    uint sum = a + b;
                    ctx.V = ((int)((a ^ sum) & (b ^ sum)) < 0);
                    ctx.R1 = sum;
                }; // add r1, r2
                ctx.R2 = 240u;
                {
                    uint a = ctx.R2;
                    uint b = 2;
                    uint result = a << (int)b;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = (a & 1073741824u) != 0;
                    ctx.R2 = result;
                }; // lsls r2, r2, #2
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134836367u;
                 Funcs.ReadBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134836366u)) return; // bl 0x8312468
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // This loop reads sixteen 12-byte records starting at offset 560 (140 << 2). R4 =
                // 15 counts down to -1 as in the first loops, so the records end at 560 + 16 * 12
                // = 752, where the flag bytes begin.
                ctx.R6 = ctx.R4;
                ctx.R5 = 140u;
                ctx.R5 = ctx.R5 << 2; // lsls r5, r5, #2
                ctx.R4 = 15;
                while (true)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }

                    // The first field read per record is 32 bits, written at record + 8.
                    ctx.R1 = Loads.Word(ctx.R6, 822620424u);
                    ctx.R1 = ctx.R1 + ctx.R5; // add r1, r5
                    {
                        uint a = ctx.R1;
                        uint b = 8;
                        uint sum = a + b;
                        ctx.C = sum < a;
                        ctx.V = ((int)((a ^ sum) & (b ^ sum)) < 0);
                        ctx.R1 = sum;
                    }; // add r1, #8
                    ctx.R0 = ctx.R13;
                    {
                        uint result = 32u;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.R2 = result;
                    }; // movs r2, 32
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134836389u;
                     Funcs.ReadBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134836388u)) return; // bl 0x8312468
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                    // The second field is 24 bits, written at record + 4.
                    ctx.R1 = Loads.Word(ctx.R6, 822358276u);
                    ctx.R1 = ctx.R1 + ctx.R5; // add r1, r5
                    {
                        uint a = ctx.R1;
                        uint b = 4;
                        uint sum = a + b;
                        ctx.C = sum < a;
                        ctx.V = ((int)((a ^ sum) & (b ^ sum)) < 0);
                        ctx.R1 = sum;
                    }; // add r1, #4
                    ctx.R0 = ctx.R13;
                    {
                        uint result = 24u;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.R2 = result;
                    }; // movs r2, 24
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134836403u;
                     Funcs.ReadBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134836402u)) return; // bl 0x8312468
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // ReadDungeonLocationBits then fills the start of the same record, again with
                    // the reader state in R0.
                    ctx.R1 = Loads.Word(ctx.R6, 1181238888u);
                    {
                        uint a = ctx.R1;
                        uint b = ctx.R5;
                        uint sum = a + b;
                        ctx.N = (int)sum < 0;
                        ctx.Z = sum == 0;
                        ctx.C = sum < a;
                        ctx.V = ((int)((a ^ sum) & (b ^ sum)) < 0);
                        ctx.R1 = sum;
                    }; // add r1, r5
                    ctx.R0 = ctx.R13;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134836413u;
                     Funcs.ReadDungeonLocationBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134836412u)) return; // bl 0x83114EC
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R5 = ctx.R5 + 12u; // add r5, #12
                    ctx.R4 = ctx.R4 - 1u;
                    {
                        uint a = ctx.R4;
                        uint b = 0;
                        uint result = a - b;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = a >= b;
                        ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
                    }; // subs r4, #1
                    // The exit test matches the earlier loops: the loop leaves once the
                    // decremented R4 is negative, after the record at offset 740.
                    if (ctx.N != ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134836427u;
                 // FinishBitSerializer receives the reader state at the frame base once all reads
                 // are done.
                 Funcs.FinishBitSerializer(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134836426u)) return; // bl 0x831275C
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
                // The return value is the word at frame offset 8 of the reader state, read after
                // FinishBitSerializer has run.
                ctx.R0 = Loads.Word(ctx.R13 + 8u, 3169893616u);
                // Dropping the 20-byte frame brings R13 back to the push area, where R4 to R7 are
                // reloaded from the four lowest slots.
                ctx.R13 = ctx.R13 + 20u;
                uint SP1 = ctx.R13;
                uint LR1 = SP1;
                ctx.R4 = Memory.Read32(LR1, 1191724808u);
                ctx.R5 = Memory.Read32(LR1 + 4, 1191724808u);
                ctx.R6 = Memory.Read32(LR1 + 8, 1191724808u);
                ctx.R7 = Memory.Read32(LR1 + 12, 1191724808u);
                // Burst accounting for the four reloads, matching the five-word reduction in the
                // prologue.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(LR1, 4);
                ctx.R13 = SP1 + 16;
                uint SP2 = ctx.R13;
                uint LR2 = SP2;
                // The fifth slot holds the R14 stored at entry; it is popped into R1 and used as
                // the jump target.
                ctx.R1 = Memory.Read32(LR2, 3029382288u);
                ctx.R13 = SP2 + 4;
                uint ret = ctx.R1;
                // Bit 0 of the target is passed to JumpCycles as the Thumb-state flag when
                // charging the jump.
                Scheduler.Cycles += CPUTiming.JumpCycles(ret, (ret & 1) != 0);
                // When the popped target equals the caller address recorded at entry, returning
                // from this method resumes the caller; otherwise control is transferred
                // explicitly.
                if ((ret & ~1u) != pc)
                {
                    // The unsigned subtraction tests whether the target lies in the 310 bytes
                    // starting at 134836130; targets below that wrap to large values and fail the
                    // test. A target inside the range is raised as a JumpError carrying this
                    // method's name and 134836434.
                    if ((ret & ~1u) - 134836130u < 310u)
                    {
                        throw Recomp.JumpError("RestoreMailInfo", 134836434u, ret);
                    }
                    // Any other target is dispatched through Recomp.IndirectJump with the current
                    // context.
                    Recomp.IndirectJump(ctx, ret);
                }
            }
        }
    }
}
