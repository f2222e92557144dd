/*
 * Recompiled Thumb routines run on an emulated ARM state held in RecompContext: registers R0–R14,
 * flags N/Z/C/V, and a stack in emulated memory addressed by R13. Each routine charges ROM fetch
 * cycles to Scheduler.Cycles and runs pending events once, at entry. It pushes its callee-saved
 * registers and return address, then calls Funcs.WriteBytes or Funcs.ReadBytes with R0 as the
 * first argument, R1 as a memory address and R2 as a byte count. It then pops its saved values and
 * checks the popped return target against the R14 it was entered with. A mismatch either raises a
 * jump error or leaves through Recomp.IndirectJump.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {

        /// <summary>
        /// Writes one byte from each of four fields spaced 4 bytes apart, at offsets 0, 4, 8 and 12
        /// from the base in R1, by calling WriteBytes four times with the caller's R0 as the first
        /// argument and a count of 1.
        /// </summary>
        public static void WriteDungeonkecleonShopPos(RecompContext ctx)
        {
            // Bit 0 of R14 only marks Thumb state, so it is cleared before the later comparison
            // with the popped return target.
            uint expectedReturnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            // Events are polled only here at entry, so cycles added later in the body are seen at
            // the next routine's entry.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4, R5 and R14 as a 12-byte frame: R4 at the lowest address, R14 at +8; the
            // exit code reads them back at the same offsets.
            var temp0_0 = ctx.R13;
            ctx.R13 = temp0_0 - 12;
            Memory.Write32(ctx.R13, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            Memory.Write32(ctx.R13 + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            ctx.R13 = temp0_0 - 12;
            // R5 keeps the caller's R0 and R4 keeps the base address for the whole body, since
            // R0–R2 are reloaded before every call and the callee may change them.
            ctx.R5 = ctx.R0;
            ctx.R4 = (uint)(ctx.R1) + ((0u));
            // The flags mirror an add of zero, so C and V always come out false here and N/Z are
            // then set from the constant loaded into R2.
            ctx.C = ctx.R4 < ctx.R1;
            ctx.V = (int)((ctx.R1 ^ ctx.R4) & ((0u) ^ ctx.R4)) < 0;
            ctx.R2 = 1u;
            ctx.N = (int)((1u)) < 0;
            ctx.Z = 1u == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to the resume label with bit 0 set, and TryResumeAt below uses that label
            // without the bit.
            ctx.R14 = 134754565u;
            Funcs.WriteBytes(ctx);
            // While an unwind is in progress, execution continues past the call only if it can
            // resume at this label; otherwise the method returns at once and skips the rest of the
            // body, including the register restore.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134754564u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // Second field: the base plus 4. R0 is taken again from R5, because the previous call
            // may have overwritten it.
            ctx.R1 = ctx.R4 + 4u;
            ctx.R0 = (uint)(ctx.R5) + ((0u));
            ctx.C = ctx.R0 < ctx.R5;
            ctx.V = (int)((ctx.R5 ^ ctx.R0) & ((0u) ^ ctx.R0)) < 0;
            ctx.R2 = 1u;
            ctx.N = (int)((1u)) < 0;
            ctx.Z = 1u == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134754575u;
            Funcs.WriteBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134754574u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // Third field at base plus 8, built in two steps in R1 so that R4 still holds the
            // base.
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 8u;
            ctx.R0 = (uint)(ctx.R5) + ((0u));
            ctx.C = ctx.R0 < ctx.R5;
            ctx.V = (int)((ctx.R5 ^ ctx.R0) & ((0u) ^ ctx.R0)) < 0;
            ctx.R2 = 1u;
            ctx.N = (int)((1u)) < 0;
            ctx.Z = 1u == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134754587u;
            Funcs.WriteBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134754586u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // R4 itself moves to base plus 12 here; it is not used as the base again after the
            // last call, and is restored from the stack before returning.
            ctx.R4 = ctx.R4 + 12u;
            ctx.R0 = ctx.R5;
            ctx.R1 = (uint)(ctx.R4) + ((0u));
            ctx.C = ctx.R1 < ctx.R4;
            ctx.V = (int)((ctx.R4 ^ ctx.R1) & ((0u) ^ ctx.R1)) < 0;
            ctx.R2 = 1u;
            ctx.N = (int)((1u)) < 0;
            ctx.Z = 1u == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134754599u;
            Funcs.WriteBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134754598u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var temp1_1 = ctx.R13;
            // Restores the caller's R4 and R5 from +0 and +4 of the frame; the saved R14 at +8 is
            // read next, after R13 moves past the first two slots.
            ctx.R4 = Memory.Read32(temp1_1, 1191200512u);
            ctx.R5 = Memory.Read32(temp1_1 + 4, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp1_1, 2);
            ctx.R13 = temp1_1 + 8;
            var temp2_1 = ctx.R13;
            // The return target is popped into R0, so R0 does not carry any value back from this
            // routine.
            ctx.R0 = Memory.Read32(temp2_1, 3039868208u);
            ctx.R13 = temp2_1 + 4;
            var temp3_1 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp3_1, (temp3_1 & 1) != 0);
            // A match means the stack still holds the address this method was entered with, so the
            // normal C# return is enough.
            if ((temp3_1 & ~1u) != expectedReturnAddress) {
                // The unsigned subtraction makes a target below the start wrap to a huge value, so
                // the check is true only for targets inside the window that holds this method's
                // own resume points. Such a jump cannot be followed from here and throws.
                if ((temp3_1 & ~1u) - 134754554u < 50u) {
                    throw Recomp.JumpError(nameof(Original.WriteDungeonkecleonShopPos), 134754602u, temp3_1);
                }
                // Any other target is dispatched through IndirectJump instead of returning to the
                // C# caller.
                Recomp.IndirectJump(ctx, temp3_1);
            }
        }

        /// <summary>
        /// Writes one byte at the address in R1 and one at R1 + 2 through WriteBytes, with the
        /// caller's R0 passed to both calls. It uses the same frame, resume checks and return check
        /// as WriteDungeonkecleonShopPos.
        /// </summary>
        public static void WriteDungeonUnkE260(RecompContext ctx)
        {
            uint expectedReturnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            var temp0_0 = ctx.R13;
            ctx.R13 = temp0_0 - 12;
            Memory.Write32(ctx.R13, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            Memory.Write32(ctx.R13 + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            ctx.R13 = temp0_0 - 12;
            ctx.R5 = ctx.R0;
            ctx.R4 = (uint)(ctx.R1) + ((0u));
            ctx.C = ctx.R4 < ctx.R1;
            ctx.V = (int)((ctx.R1 ^ ctx.R4) & ((0u) ^ ctx.R4)) < 0;
            ctx.R2 = 1u;
            ctx.N = (int)((1u)) < 0;
            ctx.Z = 1u == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134754617u;
            Funcs.WriteBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134754616u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // R4 advances by 2 to the second byte, and R0 is reloaded from R5 because the first
            // call may have changed it.
            ctx.R4 = ctx.R4 + 2u;
            ctx.R0 = ctx.R5;
            ctx.R1 = (uint)(ctx.R4) + ((0u));
            ctx.C = ctx.R1 < ctx.R4;
            ctx.V = (int)((ctx.R4 ^ ctx.R1) & ((0u) ^ ctx.R1)) < 0;
            ctx.R2 = 1u;
            ctx.N = (int)((1u)) < 0;
            ctx.Z = 1u == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134754629u;
            Funcs.WriteBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134754628u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var temp1_1 = ctx.R13;
            ctx.R4 = Memory.Read32(temp1_1, 1191200512u);
            ctx.R5 = Memory.Read32(temp1_1 + 4, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp1_1, 2);
            ctx.R13 = temp1_1 + 8;
            var temp2_1 = ctx.R13;
            // The saved return address is popped into R0, as in the other write routines.
            ctx.R0 = Memory.Read32(temp2_1, 0u);
            ctx.R13 = temp2_1 + 4;
            var temp3_1 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp3_1, (temp3_1 & 1) != 0);
            if ((temp3_1 & ~1u) != expectedReturnAddress) {
                // The window spans 28 bytes and contains both resume labels of this method.
                if ((temp3_1 & ~1u) - 134754606u < 28u) {
                    throw Recomp.JumpError(nameof(Original.WriteDungeonUnkE260), 134754632u, temp3_1);
                }
                Recomp.IndirectJump(ctx, temp3_1);
            }
        }

        /// <summary>
        /// Forwards the caller's R0, R1 and R2 to WriteBytes unchanged, saving only R14, because
        /// nothing is needed after the call.
        /// </summary>
        public static void WriteSpeedCounters(RecompContext ctx)
        {
            uint expectedReturnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            var temp0_0 = ctx.R13;
            // Only the return address is pushed, making a 4-byte frame.
            Memory.Write32(temp0_0 - 4, ctx.R14);
            ctx.R13 = temp0_0 - 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134754643u;
            // The arguments reach WriteBytes exactly as the caller left them, so the address and
            // byte count are the caller's responsibility.
            Funcs.WriteBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134754642u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            var temp1_1 = ctx.R13;
            // The return target is popped into R0, so any value WriteBytes left in R0 is
            // overwritten.
            ctx.R0 = Memory.Read32(temp1_1, 0u);
            ctx.R13 = temp1_1 + 4;
            var temp2_1 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp2_1, (temp2_1 & 1) != 0);
            if ((temp2_1 & ~1u) != expectedReturnAddress) {
                // An 8-byte window starting at the constant; the same unsigned-wrap test as above.
                if ((temp2_1 & ~1u) - 134754638u < 8u) {
                    throw Recomp.JumpError(nameof(Original.WriteSpeedCounters), 134754644u, temp2_1);
                }
                Recomp.IndirectJump(ctx, temp2_1);
            }
        }

        /// <summary>
        /// Reads 2 bytes through ReadBytes into a 4-byte scratch slot on the stack, then returns
        /// them zero-extended in R0.
        /// </summary>
        public static void ReadU16(RecompContext ctx)
        {
            uint expectedReturnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            var temp0_0 = ctx.R13;
            Memory.Write32(temp0_0 - 4, ctx.R14);
            ctx.R13 = temp0_0 - 4;
            // Reserves the scratch slot below the saved R14; R1 points ReadBytes at it, while R0
            // stays the caller's first argument.
            ctx.R13 = ctx.R13 - 4u;
            ctx.R1 = ctx.R13;
            // The count of 2 matches the halfword load below, so only bytes filled by ReadBytes
            // reach R0, and the slot's upper two bytes are never read.
            ctx.R2 = 2u;
            ctx.N = (int)((2u)) < 0;
            ctx.Z = 2u == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134754661u;
            Funcs.ReadBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134754660u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
            ctx.R0 = ctx.R13;
            // Zero-extending load: a stored halfword of 0xFFFE gives R0 = 0x0000FFFE (65534).
            ctx.R0 = Loads.Halfword(ctx.R0, 3154295810u);
            ctx.R13 = ctx.R13 + 4u;
            var temp1_1 = ctx.R13;
            // Pops the return target into R1 rather than R0, so the loaded value stays in R0 for
            // the caller.
            ctx.R1 = Memory.Read32(temp1_1, 0u);
            ctx.R13 = temp1_1 + 4;
            var temp2_1 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp2_1, (temp2_1 & 1) != 0);
            if ((temp2_1 & ~1u) != expectedReturnAddress) {
                if ((temp2_1 & ~1u) - 134754650u < 20u) {
                    throw Recomp.JumpError(nameof(Original.ReadU16), 134754668u, temp2_1);
                }
                Recomp.IndirectJump(ctx, temp2_1);
            }
        }

        /// <summary>
        /// Same 2-byte read as ReadU16, but the result is sign-extended into R0.
        /// </summary>
        public static void ReadS16(RecompContext ctx)
        {
            uint expectedReturnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            var temp0_0 = ctx.R13;
            Memory.Write32(temp0_0 - 4, ctx.R14);
            ctx.R13 = temp0_0 - 4;
            ctx.R13 = ctx.R13 - 4u;
            ctx.R1 = ctx.R13;
            ctx.R2 = 2u;
            ctx.N = (int)((2u)) < 0;
            ctx.Z = 2u == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134754685u;
            Funcs.ReadBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134754684u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
            ctx.R0 = ctx.R13;
            ctx.R1 = 0u;
            ctx.N = (int)((0u)) < 0;
            ctx.Z = 0u == 0;
            // R1 is zeroed only to form the register offset for the load. A stored halfword of
            // 0xFFFE gives R0 = 0xFFFFFFFE (−2), while 0x7FFF stays 32767.
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 3154295810u);
            ctx.R13 = ctx.R13 + 4u;
            var temp1_1 = ctx.R13;
            // The return target goes to R1, keeping the signed result in R0.
            ctx.R1 = Memory.Read32(temp1_1, 3036722432u);
            ctx.R13 = temp1_1 + 4;
            var temp2_1 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp2_1, (temp2_1 & 1) != 0);
            if ((temp2_1 & ~1u) != expectedReturnAddress) {
                if ((temp2_1 & ~1u) - 134754674u < 22u) {
                    throw Recomp.JumpError(nameof(Original.ReadS16), 134754694u, temp2_1);
                }
                Recomp.IndirectJump(ctx, temp2_1);
            }
        }

        /// <summary>
        /// Reads a single byte into the scratch slot and returns it zero-extended in R0; a byte of
        /// 0xFF gives 255.
        /// </summary>
        public static void ReadU8(RecompContext ctx)
        {
            uint expectedReturnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            var temp0_0 = ctx.R13;
            Memory.Write32(temp0_0 - 4, ctx.R14);
            ctx.R13 = temp0_0 - 4;
            ctx.R13 = ctx.R13 - 4u;
            ctx.R1 = ctx.R13;
            ctx.R2 = 1u;
            ctx.N = (int)((1u)) < 0;
            ctx.Z = 1u == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134754709u;
            Funcs.ReadBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134754708u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
            ctx.R0 = ctx.R13;
            // Only the first byte of the slot was filled by the 1-byte read, and that is the only
            // byte loaded here.
            ctx.R0 = Memory.Read8(ctx.R0, 3154295810u);
            ctx.R13 = ctx.R13 + 4u;
            var temp1_1 = ctx.R13;
            ctx.R1 = Memory.Read32(temp1_1, 0u);
            ctx.R13 = temp1_1 + 4;
            var temp2_1 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp2_1, (temp2_1 & 1) != 0);
            if ((temp2_1 & ~1u) != expectedReturnAddress) {
                if ((temp2_1 & ~1u) - 134754698u < 20u) {
                    throw Recomp.JumpError(nameof(Original.ReadU8), 134754716u, temp2_1);
                }
                Recomp.IndirectJump(ctx, temp2_1);
            }
        }

        /// <summary>
        /// Reads 4 bytes into the scratch slot and returns them as one 32-bit word in R0. The count
        /// fills the slot exactly, so every loaded byte comes from ReadBytes.
        /// </summary>
        public static void ReadU32(RecompContext ctx)
        {
            uint expectedReturnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            var temp0_0 = ctx.R13;
            Memory.Write32(temp0_0 - 4, ctx.R14);
            ctx.R13 = temp0_0 - 4;
            ctx.R13 = ctx.R13 - 4u;
            ctx.R1 = ctx.R13;
            // The count of 4 equals the slot size reserved just above; a larger count would
            // overwrite the saved R14 above the slot.
            ctx.R2 = 4u;
            ctx.N = (int)((4u)) < 0;
            ctx.Z = 4u == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134754733u;
            Funcs.ReadBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134754732u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 0, 2);
            // The word is loaded straight from the top of the stack, where the slot lies.
            ctx.R0 = Loads.Word(ctx.R13, 3154295810u);
            ctx.R13 = ctx.R13 + 4u;
            var temp1_1 = ctx.R13;
            ctx.R1 = Memory.Read32(temp1_1, 3036722432u);
            ctx.R13 = temp1_1 + 4;
            var temp2_1 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp2_1, (temp2_1 & 1) != 0);
            if ((temp2_1 & ~1u) != expectedReturnAddress) {
                if ((temp2_1 & ~1u) - 134754722u < 18u) {
                    throw Recomp.JumpError(nameof(Original.ReadU32), 134754738u, temp2_1);
                }
                Recomp.IndirectJump(ctx, temp2_1);
            }
        }

        /// <summary>
        /// The body is the same as ReadU32: a 4-byte read returned as the raw word, with no sign
        /// handling needed at full width.
        /// </summary>
        public static void ReadS32(RecompContext ctx)
        {
            uint expectedReturnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            var temp0_0 = ctx.R13;
            Memory.Write32(temp0_0 - 4, ctx.R14);
            ctx.R13 = temp0_0 - 4;
            ctx.R13 = ctx.R13 - 4u;
            ctx.R1 = ctx.R13;
            ctx.R2 = 4u;
            ctx.N = (int)((4u)) < 0;
            ctx.Z = 4u == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134754753u;
            Funcs.ReadBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134754752u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 0, 2);
            ctx.R0 = Loads.Word(ctx.R13, 3154295810u);
            ctx.R13 = ctx.R13 + 4u;
            var temp1_1 = ctx.R13;
            ctx.R1 = Memory.Read32(temp1_1, 3036722432u);
            ctx.R13 = temp1_1 + 4;
            var temp2_1 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp2_1, (temp2_1 & 1) != 0);
            if ((temp2_1 & ~1u) != expectedReturnAddress) {
                if ((temp2_1 & ~1u) - 134754742u < 18u) {
                    throw Recomp.JumpError(nameof(Original.ReadS32), 134754758u, temp2_1);
                }
                Recomp.IndirectJump(ctx, temp2_1);
            }
        }

        /// <summary>
        /// Returns the same raw 32-bit word as ReadU32 and ReadS32, with no arithmetic on the bytes
        /// read.
        /// </summary>
        public static void ReadF24_8(RecompContext ctx)
        {
            uint expectedReturnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            var temp0_0 = ctx.R13;
            Memory.Write32(temp0_0 - 4, ctx.R14);
            ctx.R13 = temp0_0 - 4;
            ctx.R13 = ctx.R13 - 4u;
            ctx.R1 = ctx.R13;
            ctx.R2 = 4u;
            ctx.N = (int)((4u)) < 0;
            ctx.Z = 4u == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134754773u;
            Funcs.ReadBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134754772u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 0, 2);
            // R0 is the word exactly as stored, so any interpretation of its bits is left to the
            // caller.
            ctx.R0 = Loads.Word(ctx.R13, 3154295810u);
            ctx.R13 = ctx.R13 + 4u;
            var temp1_1 = ctx.R13;
            ctx.R1 = Memory.Read32(temp1_1, 3036722432u);
            ctx.R13 = temp1_1 + 4;
            var temp2_1 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp2_1, (temp2_1 & 1) != 0);
            if ((temp2_1 & ~1u) != expectedReturnAddress) {
                if ((temp2_1 & ~1u) - 134754762u < 18u) {
                    throw Recomp.JumpError(nameof(Original.ReadF24_8), 134754778u, temp2_1);
                }
                Recomp.IndirectJump(ctx, temp2_1);
            }
        }

        /// <summary>
        /// Reads one byte and turns it into 0 or 1 in R0: zero stays 0, and any nonzero byte
        /// becomes 1.
        /// </summary>
        public static void ReadBool8(RecompContext ctx)
        {
            uint expectedReturnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            var temp0_0 = ctx.R13;
            Memory.Write32(temp0_0 - 4, ctx.R14);
            ctx.R13 = temp0_0 - 4;
            ctx.R13 = ctx.R13 - 4u;
            ctx.R1 = ctx.R13;
            ctx.R2 = 1u;
            ctx.N = (int)((1u)) < 0;
            ctx.Z = 1u == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134754793u;
            Funcs.ReadBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134754792u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
            ctx.R0 = ctx.R13;
            // The byte is loaded zero-extended into R1, so its value is 0–255.
            ctx.R1 = Memory.Read8(ctx.R0, 1124614920u);
            {
                // Negation: R0 = 0 − b, which wraps for any nonzero b, for example b = 5 gives
                // 0xFFFFFFFB.
                uint adTemp = 0u - ctx.R1;
                ctx.V = (int)((0u ^ ctx.R1) & (0u ^ adTemp)) < 0;
                ctx.R0 = adTemp;
            }
            // OR-ing b with −b sets bit 31 exactly when b is nonzero: 5 gives 0xFFFFFFFF and 0x80
            // gives 0xFFFFFF80, while 0 stays 0.
            ctx.R0 = ctx.R0 | ctx.R1;
            // Shifting right by 31 leaves only that top bit, giving 1 for a nonzero byte and 0 for
            // a zero byte.
            uint shifted = ctx.R0 >> 31;
            ctx.N = (int)shifted < 0;
            ctx.Z = shifted == 0;
            // C takes the last bit shifted out (bit 30), matching a logical shift right by 31; N
            // is always false after the shift.
            ctx.C = (ctx.R0 & (1u << 30)) != 0;
            ctx.R0 = shifted;
            ctx.R13 = ctx.R13 + 4u;
            var temp1_1 = ctx.R13;
            // The return target is popped into R1, keeping the 0/1 result in R0.
            ctx.R1 = Memory.Read32(temp1_1, 3039868208u);
            ctx.R13 = temp1_1 + 4;
            var temp2_1 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp2_1, (temp2_1 & 1) != 0);
            if ((temp2_1 & ~1u) != expectedReturnAddress) {
                if ((temp2_1 & ~1u) - 134754782u < 26u) {
                    throw Recomp.JumpError(nameof(Original.ReadBool8), 134754806u, temp2_1);
                }
                Recomp.IndirectJump(ctx, temp2_1);
            }
        }

        /// <summary>
        /// Fills two 16-bit fields at R1 and R1 + 2 with one byte each, read through ReadBytes
        /// using the caller's R0.
        /// </summary>
        public static void ReadTilePos(RecompContext ctx)
        {
            uint expectedReturnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 2, 2, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            var temp0_0 = ctx.R13;
            ctx.R13 = temp0_0 - 12;
            Memory.Write32(ctx.R13, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            Memory.Write32(ctx.R13 + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            ctx.R13 = temp0_0 - 12;
            ctx.R5 = ctx.R0;
            ctx.R4 = ctx.R1;
            // R0 briefly holds the zero for the stores and is set back to the caller's value from
            // R5 before the first read.
            ctx.R0 = 0u;
            // Clearing both halfwords first matters because each read below fills only the byte at
            // the field's first address, so the other byte stays 0. A read byte of 7 then leaves
            // that field equal to 7, not 7 combined with earlier contents.
            Memory.Write16(ctx.R4, (ushort)(ctx.R0));
            Memory.Write16(ctx.R4 + 2, (ushort)(ctx.R0));
            // First read: one byte into the field at R4.
            ctx.R0 = (uint)(ctx.R5) + ((0u));
            ctx.C = ctx.R0 < ctx.R5;
            ctx.V = (int)((ctx.R5 ^ ctx.R0) & ((0u) ^ ctx.R0)) < 0;
            ctx.R2 = 1u;
            ctx.N = (int)((1u)) < 0;
            ctx.Z = 1u == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134754829u;
            // ReadBytes writes at R1, which here is the first field itself rather than a stack
            // slot.
            Funcs.ReadBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134754828u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // Second field at R4 + 2, with R0 reloaded from R5 because the first call may have
            // changed it.
            ctx.R4 = ctx.R4 + 2u;
            ctx.R0 = ctx.R5;
            ctx.R1 = (uint)(ctx.R4) + ((0u));
            ctx.C = ctx.R1 < ctx.R4;
            ctx.V = (int)((ctx.R4 ^ ctx.R1) & ((0u) ^ ctx.R1)) < 0;
            ctx.R2 = 1u;
            ctx.N = (int)((1u)) < 0;
            ctx.Z = 1u == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134754841u;
            Funcs.ReadBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134754840u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var temp1_1 = ctx.R13;
            // Restores the caller's R4 and R5; the saved return address is popped next into R0, as
            // in the write routines.
            ctx.R4 = Memory.Read32(temp1_1, 1191200512u);
            ctx.R5 = Memory.Read32(temp1_1 + 4, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp1_1, 2);
            ctx.R13 = temp1_1 + 8;
            var temp2_1 = ctx.R13;
            ctx.R0 = Memory.Read32(temp2_1, 0u);
            ctx.R13 = temp2_1 + 4;
            var temp3_1 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp3_1, (temp3_1 & 1) != 0);
            if ((temp3_1 & ~1u) != expectedReturnAddress) {
                // The 36-byte window contains both resume labels of this method, so a target
                // inside it throws rather than being dispatched.
                if ((temp3_1 & ~1u) - 134754810u < 36u) {
                    throw Recomp.JumpError(nameof(Original.ReadTilePos), 134754844u, temp3_1);
                }
                Recomp.IndirectJump(ctx, temp3_1);
            }
        }

    }
}
