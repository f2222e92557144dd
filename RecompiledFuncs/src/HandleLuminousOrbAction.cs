/*
 * Each method runs one guest routine against the RecompContext registers. It charges fetch and
 * memory cycles to Scheduler and services pending events once Cycles reaches NextEvent. It keeps
 * saved registers on the guest stack addressed by R13 and reads and writes guest memory through
 * Memory and Loads. Before each call the code sets R14 to a resume address; after the call it
 * returns early if unwinding is under way and TryResumeAt refuses the matching even address. On
 * exit, a target equal to the entry R14 with bit 0 cleared just falls back to the C# caller. A
 * target inside the routine's own range throws JumpError, and any other target goes to
 * IndirectJump.
 */
using AGBModern;
using LibRecomp;
using System.Runtime.CompilerServices;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Marks a byte flag and sets bit 0 of a halfword in every tile over a 56 by 32 grid. It
        /// then refreshes the camera, trap visibility and minimap, and logs a message. The incoming
        /// R0 is kept in R8 across all of these calls.
        /// </summary>
        public static void HandleLuminousOrbAction(RecompContext ctx)
        {
            // Bit 0 of the link value only marks Thumb state, so it is cleared before the exit
            // check compares an even address.
            uint returnAddress = ctx.R14 & ~1U;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 5, 4, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            // Pushes R4 to R7 and the link register, five words with R4 at the lowest address; the
            // exit pops them in the same layout.
            ctx.R13 = (uint)(ctx.R13 - 20);
            Memory.Write32(ctx.R13, ctx.R4);
            Memory.Write32((uint)(ctx.R13 + 4), ctx.R5);
            Memory.Write32((uint)(ctx.R13 + 8), ctx.R6);
            Memory.Write32((uint)(ctx.R13 + 12), ctx.R7);
            Memory.Write32((uint)(ctx.R13 + 16), ctx.R14);
            // SequentialSaving is subtracted, so consecutive stack words cost less than five
            // separate accesses.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
            // R8 and R9 are saved by first copying them into R6 and R7, because this push form
            // only takes low registers; R6 and R7 are already preserved above.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            ctx.R13 = (uint)(ctx.R13 - 8);
            Memory.Write32(ctx.R13, ctx.R6);
            Memory.Write32((uint)(ctx.R13 + 4), ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
            // R8 holds the caller's R0 until it is passed to the message call, since the tile and
            // update calls overwrite R0.
            ctx.R8 = ctx.R0;
            // The byte at the pointer stored at 0x203B418 plus 0x1820B is set to 1, before any
            // tile is touched.
            ctx.R0 = 0x203B418U;
            ctx.R0 = Loads.Word(ctx.R0, 0x18401840U);
            ctx.R1 = 0x1820BU;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = 0x1U;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            // R5 is the outer counter and is passed in R1. R7 holds the constant 1 that is ORed
            // into each tile.
            ctx.R5 = 0x0U;
            ctx.R7 = 0x1U;
            while (true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                ctx.R4 = 0x0U;
                // R6 keeps R5 plus 1 because R5 must stay unchanged while the inner loop runs.
                ctx.R6 = ctx.R5 + 1U;
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                    // R0 gets the inner counter R4 and R1 gets a copy of R5. The add of zero only
                    // exists to update the flags along with the copy.
                    ctx.R0 = ctx.R4;
                    uint rr_0 = ctx.R5;
                    uint val_1 = 0x0U;
                    uint res_2 = rr_0 + val_1;
                    ctx.N = (int)res_2 < 0;
                    ctx.Z = res_2 == 0U;
                    ctx.C = res_2 < rr_0;
                    ctx.V = (int)((rr_0 ^ res_2) & (val_1 ^ res_2)) < 0;
                    ctx.R1 = res_2;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // The odd return value keeps Thumb state; TryResumeAt below checks the same
                    // address with bit 0 cleared.
                    ctx.R14 = 0x8040053U;
                    GetTileMut(ctx);
                    // While unwinding, the routine stops here unless this call site is the point
                    // to resume at.
                    if (IsUnwinding && !TryResumeAt(0x8040052U)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                    // GetTileMut returns a tile address in R0. The halfword at offset 4 gets bit 0
                    // set, and its other bits are kept.
                    ctx.R1 = Loads.Halfword((uint)(ctx.R0 + 4), 0x80818081U);
                    ctx.R1 = ctx.R1 | ctx.R7;
                    Memory.Write16((uint)(ctx.R0 + 4), (ushort)ctx.R1);
                    ctx.R4 = ctx.R4 + 0x1U;
                    uint rr_3 = ctx.R4;
                    uint val_4 = 0x37U;
                    uint res_5 = rr_3 - val_4;
                    ctx.N = (int)res_5 < 0;
                    ctx.Z = res_5 == 0U;
                    ctx.V = (int)((rr_3 ^ val_4) & (rr_3 ^ res_5)) < 0;
                    // This is a signed greater-than exit. R4 is compared after it is incremented,
                    // so R4 runs from 0 to 55: 56 calls per row.
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The outer test also exits on greater-than. When R5 becomes 32 the loop stops, so
                // rows 0 to 31 are visited.
                ctx.R5 = ctx.R6;
                uint rr_6 = ctx.R5;
                uint val_7 = 0x1FU;
                uint res_8 = rr_6 - val_7;
                ctx.N = (int)res_8 < 0;
                ctx.Z = res_8 == 0U;
                ctx.C = rr_6 >= val_7;
                ctx.V = (int)((rr_6 ^ val_7) & (rr_6 ^ res_8)) < 0;
                if (!ctx.Z && ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // R0 is set to 0 with the N and Z flags updated, and this value is the argument to
            // UpdateCamera.
            uint val_9 = 0x0U;
            ctx.N = (int)val_9 < 0;
            ctx.Z = val_9 == 0U;
            ctx.R0 = val_9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804006BU;
            UpdateCamera(ctx);
            if (IsUnwinding && !TryResumeAt(0x804006AU)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804006FU;
            UpdateTrapsVisibility(ctx);
            if (IsUnwinding && !TryResumeAt(0x804006EU)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8040073U;
            UpdateMinimap(ctx);
            if (IsUnwinding && !TryResumeAt(0x8040072U)) return;

            // R1 is loaded from the word at 0x80FD040, and R0 gets the value saved in R8, giving
            // the two arguments of the message call.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            ctx.R0 = 0x80FD040U;
            ctx.R1 = Loads.Word(ctx.R0, 0xF012F012U);
            ctx.R0 = ctx.R8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804007DU;
            LogMessageByIdWithPopupCheckUser_Async(ctx);
            if (IsUnwinding && !TryResumeAt(0x804007CU)) return;

            // The saved high registers come off first because they were pushed last. They pass
            // through R3 and R4 into R8 and R9.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            uint rr_10 = ctx.R13;
            uint _addr_11 = rr_10;
            ctx.R3 = Memory.Read32(_addr_11, 0x46A146A1U);
            ctx.R4 = Memory.Read32((uint)(_addr_11 + 4), 0x46A146A1U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr_11, 2);
            ctx.R13 = rr_10 + 8U;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            uint rr_12 = ctx.R13;
            uint _addr_13 = rr_12;
            // R4 to R7 are then restored from the first five-word frame, which brings R13 to the
            // saved link word.
            ctx.R4 = Memory.Read32(_addr_13, 0x47004700U);
            ctx.R5 = Memory.Read32((uint)(_addr_13 + 4), 0x47004700U);
            ctx.R6 = Memory.Read32((uint)(_addr_13 + 8), 0x47004700U);
            ctx.R7 = Memory.Read32((uint)(_addr_13 + 12), 0x47004700U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr_13, 4);
            ctx.R13 = rr_12 + 16U;
            uint rr_14 = ctx.R13;
            uint _addr_15 = rr_14;
            // The saved link value is popped into R0 and used as the jump target. R0 therefore
            // does not carry a result out of this routine.
            ctx.R0 = Memory.Read32(_addr_15, 0xB418B418U);
            ctx.R13 = rr_14 + 4U;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            uint _loint_16 = ctx.R0 & ~1U;
            if (_loint_16 != returnAddress)
            {
                // The unsigned subtraction makes a single compare cover the routine's own span.
                // For example, 0x8040050 gives 0x22, which is below 0x66 and throws. An address
                // below 0x804002E wraps to a huge value and goes to IndirectJump.
                if (_loint_16 - 0x804002EU < 0x66U) throw JumpError("HandleLuminousOrbAction", 0x8040086U, ctx.R0);
                IndirectJump(ctx, ctx.R0);
            }
        }

        /// <summary>
        /// Stores the low byte of R0 in per-game state, then runs a fixed sequence of calls
        /// covering window buffers, play time, the frame wait with RNG, input, sound and music.
        /// Only the link register is saved, since no callee-saved register is used.
        /// </summary>
        public static void sub_8040094(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1U;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 4, 3, 3, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            ctx.R13 = (uint)(ctx.R13 - 4);
            Memory.Write32(ctx.R13, ctx.R14);
            ctx.R1 = 0x203B418U;
            // R1 is the pointer stored at 0x203B418 plus 0x18217. The add's flags are set but no
            // branch here reads them.
            ctx.R1 = Loads.Word(ctx.R1, 0x18891889U);
            ctx.R2 = 0x18217U;
            uint rr_0 = ctx.R1;
            uint val_1 = ctx.R2;
            uint res_2 = rr_0 + val_1;
            ctx.N = (int)res_2 < 0;
            ctx.Z = res_2 == 0U;
            ctx.C = res_2 < rr_0;
            ctx.V = (int)((rr_0 ^ res_2) & (val_1 ^ res_2)) < 0;
            ctx.R1 = res_2;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80400A5U;
            sub_803F7BC(ctx);
            if (IsUnwinding && !TryResumeAt(0x80400A4U)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80400A9U;
            ToggleWindowBgBuffer(ctx);
            if (IsUnwinding && !TryResumeAt(0x80400A8U)) return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
            // The word at 0x203B47C becomes the R0 argument of IncrementPlayTime.
            ctx.R0 = 0x203B47CU;
            ctx.R0 = Loads.Word(ctx.R0, 0xFF82FF82U);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80400B1U;
            IncrementPlayTime(ctx);
            if (IsUnwinding && !TryResumeAt(0x80400B0U)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80400B5U;
            WaitForNextFrameAndAdvanceRNG(ctx);
            if (IsUnwinding && !TryResumeAt(0x80400B4U)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80400B9U;
            LoadBufferedInputs(ctx);
            if (IsUnwinding && !TryResumeAt(0x80400B8U)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80400BDU;
            xxx_call_update_bg_sound_input(ctx);
            if (IsUnwinding && !TryResumeAt(0x80400BCU)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80400C1U;
            UpdateDungeonMusic(ctx);
            if (IsUnwinding && !TryResumeAt(0x80400C0U)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80400C5U;
            UpdateSoundEffectCounters(ctx);
            if (IsUnwinding && !TryResumeAt(0x80400C4U)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint rr_3 = ctx.R13;
            uint _addr_4 = rr_3;
            ctx.R0 = Memory.Read32(_addr_4, 0xB418B418U);
            ctx.R13 = rr_3 + 4U;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            uint _loint_5 = ctx.R0 & ~1U;
            if (_loint_5 != returnAddress)
            {
                // Targets from 0x8040096 up to but not including 0x80400D4 fall inside this
                // routine and throw.
                if (_loint_5 - 0x8040096U < 0x3EU) throw JumpError("sub_8040094", 0x80400C6U, ctx.R0);
                IndirectJump(ctx, ctx.R0);
            }
        }

        /// <summary>
        /// Counts down a word and publishes a table entry chosen by it. R4 holds the pointer stored
        /// at 0x203B418, and R3 points at R4 plus 0xC1 shifted left by 9 (0x18200).
        /// </summary>
        public static void sub_80400D4(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1U;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 2, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            ctx.R13 = (uint)(ctx.R13 - 8);
            Memory.Write32(ctx.R13, ctx.R4);
            Memory.Write32((uint)(ctx.R13 + 4), ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
            ctx.R0 = 0x203B418U;
            ctx.R4 = Loads.Word(ctx.R0, 0x02400240U);
            ctx.R0 = 0xc1U;
            ctx.R0 = ctx.R0 << 9;
            ctx.R3 = ctx.R4 + ctx.R0;
            ctx.R0 = Loads.Word(ctx.R3, 0xD012D012U);
            uint rr_0 = ctx.R0;
            uint val_1 = 0x0U;
            uint res_2 = rr_0 - val_1;
            ctx.N = (int)res_2 < 0;
            ctx.Z = res_2 == 0U;
            ctx.C = rr_0 >= val_1;
            ctx.V = (int)((rr_0 ^ val_1) & (rr_0 ^ res_2)) < 0;
            // When the counter is zero, nothing is written and the routine goes straight to the
            // exit.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint rr_3 = ctx.R0;
                uint val_4 = 0x1eU;
                uint res_5 = rr_3 - val_4;
                ctx.N = (int)res_5 < 0;
                ctx.Z = res_5 == 0U;
                ctx.V = (int)((rr_3 ^ val_4) & (rr_3 ^ res_5)) < 0;
                // A signed compare limits the index: values up to 30 are used as is, and anything
                // above 30 becomes 31. For example, 40 gives index 31.
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 0x1fU;
                }

                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 3, 4, 2, 3);
                ctx.R1 = 0x181FCU;
                ctx.R2 = ctx.R4 + ctx.R1;
                ctx.R1 = 0x80F6568U;
                // The index is scaled by 4 into the word table at 0x80F6568. Index 31 reads
                // 0x80F65E4, and that word is stored at R4 plus 0x181FC.
                ctx.R0 = ctx.R0 << 2;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = Loads.Word(ctx.R0, 0x68186818U);
                Memory.Write32(ctx.R2, ctx.R0);
                // The counter is read again from R3 because R0 now holds the table entry, so the
                // limit applied to the index never changes the stored count.
                ctx.R0 = Loads.Word(ctx.R3, 0x60186018U);
                ctx.R0 = ctx.R0 - 0x1U;
                Memory.Write32(ctx.R3, ctx.R0);
                uint rr_6 = ctx.R0;
                uint val_7 = 0x0U;
                uint res_8 = rr_6 - val_7;
                ctx.N = (int)res_8 < 0;
                ctx.Z = res_8 == 0U;
                ctx.C = rr_6 >= val_7;
                ctx.V = (int)((rr_6 ^ val_7) & (rr_6 ^ res_8)) < 0;
                // If the decrement leaves a nonzero count, the new value stays in place. A count
                // of 1 drops to 0 and is refilled.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 2);
                    // The refill value is the word at R4 plus 0x18204, written back over the
                    // counter at R3.
                    ctx.R1 = 0x18204U;
                    uint rr_9 = ctx.R4;
                    uint val_10 = ctx.R1;
                    uint res_11 = rr_9 + val_10;
                    ctx.N = (int)res_11 < 0;
                    ctx.Z = res_11 == 0U;
                    ctx.C = res_11 < rr_9;
                    ctx.V = (int)((rr_9 ^ res_11) & (val_10 ^ res_11)) < 0;
                    ctx.R0 = res_11;
                    ctx.R0 = Loads.Word(ctx.R0, 0xBC10BC10U);
                    Memory.Write32(ctx.R3, ctx.R0);
                }
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint rr_12 = ctx.R13;
            uint _addr_13 = rr_12;
            ctx.R4 = Memory.Read32(_addr_13, 0x47004700U);
            ctx.R13 = rr_12 + 4U;
            uint rr_14 = ctx.R13;
            uint _addr_15 = rr_14;
            // The link value comes off the stack after R4, which is the reverse of the push at
            // entry.
            ctx.R0 = Memory.Read32(_addr_15, 0x0U);
            ctx.R13 = rr_14 + 4U;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            uint _loint_16 = ctx.R0 & ~1U;
            if (_loint_16 != returnAddress)
            {
                if (_loint_16 - 0x80400D6U < 0x4eU) throw JumpError("sub_80400D4", 0x8040110U, ctx.R0);
                IndirectJump(ctx, ctx.R0);
            }
        }

        /// <summary>
        /// Writes a zero byte at 0x202EE01 and returns straight through R14, because this leaf
        /// routine needs no stack frame.
        /// </summary>
        public static void SetDungeonMapToNotShown(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1U;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            ctx.R1 = 0x202EE01U;
            uint val_0 = 0x0U;
            ctx.N = (int)val_0 < 0;
            ctx.Z = val_0 == 0U;
            ctx.R0 = val_0;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            uint tgt_1 = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(tgt_1, (tgt_1 & 1) != 0);
            uint _loint_2 = tgt_1 & ~1U;
            if (_loint_2 != returnAddress)
            {
                // Only targets from 0x8040126 to 0x804012F count as this routine's own range.
                if (_loint_2 - 0x8040126U < 0xaU) throw JumpError("SetDungeonMapToNotShown", 0x804012AU, tgt_1);
                IndirectJump(ctx, tgt_1);
            }
        }

        /// <summary>
        /// Opens a file, passing 0x80F6604 in R0 and 0x83B0000 in R1, and stores the pointer
        /// returned in R0 as a word at 0x202EE04.
        /// </summary>
        public static void OpenDungeonMapFile(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1U;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 3, 2, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            ctx.R13 = (uint)(ctx.R13 - 4);
            Memory.Write32(ctx.R13, ctx.R14);
            ctx.R0 = 0x80F6604U;
            ctx.R1 = 0x83B0000U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804013BU;
            OpenFileAndGetFileDataPtr(ctx);
            if (IsUnwinding && !TryResumeAt(0x804013AU)) return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 2, 1);
            ctx.R1 = 0x202EE04U;
            Memory.Write32(ctx.R1, ctx.R0);
            uint rr_0 = ctx.R13;
            uint _addr_1 = rr_0;
            // Popping into R0 overwrites the file pointer, but by then it has already been stored
            // in memory.
            ctx.R0 = Memory.Read32(_addr_1, 0x0U);
            ctx.R13 = rr_0 + 4U;
            uint tgt_2 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(tgt_2, (tgt_2 & 1) != 0);
            uint _loint_3 = tgt_2 & ~1U;
            if (_loint_3 != returnAddress)
            {
                // Targets from 0x8040132 up to but not including 0x8040150 lie within this routine
                // and throw.
                if (_loint_3 - 0x8040132U < 0x1eU) throw JumpError("OpenDungeonMapFile", 0x8040140U, tgt_2);
                IndirectJump(ctx, tgt_2);
            }
        }
    }
}
