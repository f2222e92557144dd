/*
 * Reads and updates fixed-size entries in a table whose base pointer is stored at 0x03001b84,
 * working on the emulated register state in RecompContext. Every method sign-extends a 16-bit
 * index in R0 and turns it into an entry address as base + index * 496, then reads or writes
 * halfwords, words and bytes at fixed offsets in that entry. A halfword of -1 at entry offset 2
 * marks an entry these methods treat as absent: sub_80A9050 then reports 0xFF, sub_80A9090 skips
 * its write, and sub_80A90E8 returns 0. Each method adds estimated cycles to Scheduler.Cycles,
 * runs pending events at entry, and leaves by jumping to a return address taken from R14 or popped
 * from the emulated stack.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;
using static AGBModern.Memory;

namespace RecompiledFuncs;

/// <summary>
/// Contains LibRecomp-generated function recompilations.
/// </summary>
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Calls sub_80A9F20 with R0 set to the address of entry R0, then returns the signed
        /// halfword at offset 2 of that entry in R0. R4 holds the entry address across the call,
        /// and the caller's R4 is saved and restored around it.
        /// </summary>
        public static void sub_80A9028(RecompContext ctx) {
            // Return address with bit 0, the Thumb-state bit, cleared; the exit code compares the
            // popped target against it to decide on a plain C# return.
            uint lr = ctx.R14 & ~1U;
            // The block's cycle cost is added first; if the total reaches Scheduler.NextEvent,
            // HandleEvents runs before any register or memory is touched.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 2, 3, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            // Pushes R4 and R14 as two words below SP, R4 at the lower address, then lowers SP by
            // 8; the epilogue pops them in the same order. SequentialSaving is subtracted for the
            // two-word store.
            var sp = ctx.R13;
            Write32(sp - 8, ctx.R4);
            Write32(sp - 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp - 8, 2);
            ctx.R13 = sp - 8;
            // Shifting left 16 and then arithmetic right 16 sign-extends the low halfword, so
            // 0xFFFF becomes -1 and 0x00010003 becomes 3.
            ctx.R0 = (uint) (ctx.R0 << 16);
            ctx.R0 = (uint) (((int) ctx.R0) >> 16);
            ctx.R3 = 0x03001b84U;
            // index * 32 - index gives index * 31, and * 16 gives index * 496, the byte size of
            // one entry; for index 3 this is 93 * 16 = 1488.
            ctx.R2 = (uint) (ctx.R0 * 32);
            ctx.R2 = (uint) (ctx.R2 - ctx.R0);
            ctx.R2 *= 16;
            // Loads the table base from 0x03001b84 and adds the offset, so R4 is the entry
            // address; it is still used after the call, so the callee must leave R4 unchanged.
            ctx.R4 = Loads.Word(ctx.R3, 0x1c201c20U);
            ctx.R4 = (uint) (ctx.R4 + ctx.R2);
            // Adding zero copies R4 into R0 while setting the flags from its value; C and V always
            // come out clear here, since the sum never wraps and R4 ^ result is 0.
            uint qcSubResult = ctx.R4 + 0U;
            ctx.N = (int) qcSubResult < 0;
            ctx.Z = qcSubResult == 0U;
            ctx.C = qcSubResult < ctx.R4;
            ctx.V = (int) ((ctx.R4 ^ qcSubResult) & (0U ^ qcSubResult)) < 0;
            ctx.R0 = qcSubResult;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to the address just after the call, with bit 0 set for Thumb state, so
            // sub_80A9F20 sees that return address.
            ctx.R14 = (uint) 0x080a9041;
            Funcs.sub_80A9F20(ctx);
            // If the callee began an unwind and it cannot resume at 0x80a9040, this method returns
            // at once so the unwind keeps moving outward; otherwise execution continues here.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80a9040)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 1, 2, 1);
            // R1 = 2 through an add of zero that sets N and Z; the offset 2 then reads the signed
            // halfword at entry + 2 as the return value.
            ctx.R1 = 2U;
            qcSubResult = 2U + 0U;
            ctx.N = (int) qcSubResult < 0;
            ctx.Z = qcSubResult == 0U;
            ctx.R1 = qcSubResult;
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 0xbc02bc02U);
            uint patt0 = ctx.R13;
            var patt1 = patt0;
            // Pops the saved R4, then pops the saved R14 into R1 as the jump target, raising SP by
            // 8 in total to undo the prologue.
            ctx.R4 = Read32(patt1, 0x47084708U);
            ctx.R13 = (uint) (patt0 + 4U);
            var patt2 = ctx.R13;
            var patt3 = patt2;
            ctx.R1 = Read32(patt3, 0U);
            ctx.R13 = (uint) (patt2 + 4U);
            var fnPtr0 = ctx.R1;
            // Bit 0 of the target tells JumpCycles whether the jump goes to Thumb code.
            Scheduler.Cycles += CPUTiming.JumpCycles(fnPtr0, (fnPtr0 & 1) != 0);
            // A target equal to the entry return address is a normal return and is done as a C#
            // return.
            if ((fnPtr0 & ~1U) == lr) return;
            // A target inside this method's own address span, 0x080a902a up to but not including
            // 0x080a9050, raises JumpError naming the jump site 0x080a9048.
            if ((fnPtr0 & ~1U) >= 0x080a902aU && (fnPtr0 & ~1U) < 0x080a9050U) {
                throw JumpError("sub_80A9028", (uint) 0x080a9048, fnPtr0);
            }
            // Any other target is dispatched through IndirectJump.
            IndirectJump(ctx, fnPtr0);
        }

        /// <summary>
        /// Copies the byte at offset 322 of entry R0 to the address in R1, or writes 0xFF there
        /// when the halfword at entry offset 2 is -1, and returns that halfword in R0.
        /// </summary>
        public static void sub_80A9050(RecompContext ctx) {
            uint lr = ctx.R14 & ~1U;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(10, 2, 4, 0, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            var sp = ctx.R13;
            Write32(sp - 8, ctx.R4);
            Write32(sp - 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp - 8, 2);
            ctx.R13 = sp - 8;
            // The destination address from R1 is kept in R4, which the prologue saved, because R1
            // is reused below for the entry offset.
            ctx.R4 = ctx.R1;
            ctx.R0 = (uint) (ctx.R0 << 16);
            ctx.R0 = (uint) (((int) ctx.R0) >> 16);
            // Same entry address as in sub_80A9028: base from 0x03001b84 plus index * 496, left in
            // R2 for the rest of the method.
            ctx.R2 = 0x03001b84U;
            ctx.R1 = (uint) (ctx.R0 * 32);
            ctx.R1 = (uint) (ctx.R1 - ctx.R0);
            ctx.R1 *= 16;
            ctx.R0 = Loads.Word(ctx.R2, 0x20022002U);
            ctx.R2 = (uint) (ctx.R0 + ctx.R1);
            ctx.R0 = 2U;
            uint patt0 = (uint) (ctx.R2 + ctx.R0);
            var patt1 = patt0;
            ctx.R1 = Loads.SignedHalfword(patt1, 0x42404240U);
            // 0 - 1 builds -1 (0xFFFFFFFF); R3 keeps a copy so its low byte, 0xFF, can be stored
            // on the absent-entry path.
            ctx.R0 = 1U;
            ctx.R0 = (uint) (0U - ctx.R0);
            ctx.R3 = ctx.R0;
            // Only Z decides the branch below: it is set when the halfword at entry + 2 equals -1.
            int qcSubResult = (int) (ctx.R1 - ctx.R0);
            ctx.Z = qcSubResult == 0U;
            ctx.C = ctx.R1 >= (long) (ulong) ctx.R0;
            ctx.V = (int) ((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ qcSubResult)) < 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                // Absent entry: the destination byte becomes 0xFF and the byte at offset 322 is
                // not read.
                Write8(ctx.R4, (byte) ctx.R3);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80A9088;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 0, 1, 1);
            // 161 * 2 = 322, the offset of the byte that is copied out.
            ctx.R1 = 161U;
            ctx.R1 = (uint) (ctx.R1 * 2);
            patt0 = (uint) (ctx.R2 + ctx.R1);
            ctx.C = patt0 < ctx.R2;
            ctx.V = (int) ((ctx.R2 ^ patt0) & (ctx.R1 ^ patt0)) < 0;
            ctx.R0 = patt0;
            var patt2 = ctx.R0;
            ctx.R0 = Read8(patt2, 0x21022102U);
            Write8(ctx.R4, (byte) ctx.R0);
        // Both paths join here to return the halfword at entry + 2 and pop the frame.
        L_80A9088:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 1, 2, 1);
            ctx.R1 = 2U;
            qcSubResult = (int) ((int) 2 + 0U);
            ctx.N = qcSubResult < 0;
            ctx.Z = qcSubResult == 0U;
            ctx.R1 = (uint) qcSubResult;
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R1, 0xbc02bc02U);
            uint patt3 = ctx.R13;
            var patt4 = patt3;
            ctx.R4 = Read32(patt4, 0x47084708U);
            ctx.R13 = (uint) (patt3 + 4U);
            var patt5 = ctx.R13;
            var patt6 = patt5;
            ctx.R1 = Read32(patt6, 0xb500b500U);
            ctx.R13 = (uint) (patt5 + 4U);
            var fnPtr0 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(fnPtr0, (fnPtr0 & 1) != 0);
            if ((fnPtr0 & ~1U) == lr) return;
            // Targets from 0x080a9052 up to but not including 0x080a9090 raise JumpError.
            if ((fnPtr0 & ~1U) >= 0x080a9052U && (fnPtr0 & ~1U) < 0x080a9090U) {
                throw JumpError("sub_80A9050", (uint) 0x080a908e, fnPtr0);
            }
            IndirectJump(ctx, fnPtr0);
        }

        /// <summary>
        /// Stores a sign-extended byte from R1 at offset 322 of entry R0 unless the halfword at
        /// entry offset 2 is -1, and returns that halfword in R0. Only R14 is pushed, since R4 is
        /// not used.
        /// </summary>
        public static void sub_80A9090(RecompContext ctx) {
            uint lr = ctx.R14 & ~1U;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(10, 2, 4, 0, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            var sp = ctx.R13;
            Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;
            ctx.R0 = (uint) (ctx.R0 << 16);
            ctx.R0 = (uint) (((int) ctx.R0) >> 16);
            // Shifting by 24 both ways sign-extends the low byte, so 0x1FF becomes -1; R3 holds it
            // until the store.
            ctx.R1 = (uint) (ctx.R1 << 24);
            ctx.R3 = (uint) (((int) ctx.R1) >> 24);
            ctx.R2 = 0x03001b84U;
            ctx.R1 = (uint) (ctx.R0 * 32);
            ctx.R1 = (uint) (ctx.R1 - ctx.R0);
            ctx.R1 *= 16;
            ctx.R0 = Loads.Word(ctx.R2, 0x20022002U);
            ctx.R2 = (uint) (ctx.R0 + ctx.R1);
            ctx.R0 = 2U;
            uint patt0 = (uint) (ctx.R2 + ctx.R0);
            var patt1 = patt0;
            ctx.R1 = Loads.SignedHalfword(patt1, 0x42404240U);
            ctx.R0 = 1U;
            ctx.R0 = (uint) (0U - ctx.R0);
            int qcSubResult = (int) (ctx.R1 - ctx.R0);
            ctx.Z = qcSubResult == 0U;
            ctx.C = ctx.R1 >= (long) (ulong) ctx.R0;
            ctx.V = (int) ((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ qcSubResult)) < 0;
            // When the halfword equals -1 the entry is left unchanged; otherwise the low byte of
            // R3 is written at entry + 322.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 0, 0, 0);
                ctx.R1 = 161U;
                ctx.R1 = (uint) (ctx.R1 * 2);
                patt0 = (uint) (ctx.R2 + ctx.R1);
                ctx.C = patt0 < ctx.R2;
                ctx.V = (int) ((ctx.R2 ^ patt0) & (ctx.R1 ^ patt0)) < 0;
                ctx.R0 = patt0;
                Write8(ctx.R0, (byte) ctx.R3);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R1 = 2U;
            qcSubResult = (int) ((int) 2 + 0U);
            ctx.N = qcSubResult < 0;
            ctx.Z = qcSubResult == 0U;
            ctx.R1 = (uint) qcSubResult;
            // The return value is the halfword at entry + 2, read after the optional store, which
            // only touched offset 322.
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R1, 0x47084708U);
            // Pops the saved R14 into R1 and raises SP by 4, undoing the one-word prologue.
            uint patt2 = ctx.R13;
            var patt3 = patt2;
            ctx.R1 = Read32(patt3, 0U);
            ctx.R13 = (uint) (patt2 + 4U);
            var fnPtr0 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(fnPtr0, (fnPtr0 & 1) != 0);
            if ((fnPtr0 & ~1U) == lr) return;
            if ((fnPtr0 & ~1U) >= 0x080a9092U && (fnPtr0 & ~1U) < 0x080a90c8U) {
                throw JumpError("sub_80A9090", (uint) 0x080a90c0, fnPtr0);
            }
            IndirectJump(ctx, fnPtr0);
        }

        /// <summary>
        /// Returns in R0 the signed halfword at offset 320 (160 &lt;&lt; 1) of entry R0. No
        /// registers are saved, and the exit jumps to R14.
        /// </summary>
        public static void GetFriendAreaDialogueId(RecompContext ctx) {
            uint lr = ctx.R14 & ~1U;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(9, 1, 3, 0, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            ctx.R0 = (uint) (ctx.R0 << 16);
            ctx.R0 = (uint) (((int) ctx.R0) >> 16);
            ctx.R2 = 0x03001b84U;
            ctx.R1 = (uint) (ctx.R0 * 32);
            ctx.R1 = (uint) (ctx.R1 - ctx.R0);
            ctx.R1 *= 16;
            ctx.R0 = Loads.Word(ctx.R2, 0x21a021a0U);
            ctx.R0 = (uint) (ctx.R0 + ctx.R1);
            ctx.R1 = 160U;
            ctx.R1 = ctx.R1 << 1;
            uint patt0 = (uint) (ctx.R0 + ctx.R1);
            var patt1 = patt0;
            ctx.C = patt1 < ctx.R0;
            ctx.V = (int) ((ctx.R0 ^ patt1) & (ctx.R1 ^ patt1)) < 0;
            ctx.R0 = patt1;
            ctx.R1 = 0U;
            // R1 = 0 leaves N clear and Z set; the load then reads entry + 320 + 0.
            ctx.N = (ctx.R1 & 0x80000000U) == 0x80000000U;
            ctx.Z = ctx.R1 == 0U;
            uint patt2 = (uint) (ctx.R1 + ctx.R0);
            var patt3 = patt2;
            ctx.R0 = Loads.SignedHalfword(patt3, 0x1b841b84U);
            // The return target is R14 itself, so it matches lr unless R14 changed since entry.
            uint fnPtr0 = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(fnPtr0, (fnPtr0 & 1) != 0);
            if ((fnPtr0 & ~1U) == lr) return;
            if ((fnPtr0 & ~1U) >= 0x080a90caU && (fnPtr0 & ~1U) < 0x080a90e8U) {
                throw JumpError("GetFriendAreaDialogueId", (uint) 0x080a90e2, fnPtr0);
            }
            IndirectJump(ctx, fnPtr0);
        }

        /// <summary>
        /// Returns 1 in R0 after storing the byte result of SizedDeltaDirection8 or
        /// SizedDeltaDirection4 at offset 322 of entry R0. Returns 0 when the indexes in R0 and R1
        /// are equal, when either entry has -1 at offset 2, or when the helper returns -1.
        /// </summary>
        public static void sub_80A90E8(RecompContext ctx) {
            uint lr = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            // Pushes R4, R5 and R14 (12 bytes), then reserves 16 more bytes at SP for four words
            // passed to the helper by pointer.
            var sp = ctx.R13;
            Write32(sp - 12, ctx.R4);
            Write32(sp - 8, ctx.R5);
            Write32(sp - 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp - 12, 3);
            ctx.R13 = sp - 12;
            ctx.R13 = ctx.R13 - 16;
            ctx.R0 = (uint) (ctx.R0 << 16);
            ctx.R2 = (uint) (((int) ctx.R0) >> 16);
            ctx.R1 = (uint) (ctx.R1 << 16);
            ctx.R3 = (uint) (((int) ctx.R1) >> 16);
            // Equal indexes set Z and skip straight to returning 0.
            int qcSubResult = (int) (ctx.R2 - ctx.R3);
            ctx.Z = qcSubResult == 0U;
            ctx.C = ctx.R2 >= (long) (ulong) ctx.R3;
            ctx.V = (int) ((ctx.R2 ^ ctx.R3) & (ctx.R2 ^ qcSubResult)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(11, 1, 3, 0, 3);
                // R5 becomes the entry address for the first index and R4 for the second, from the
                // same base; for indexes 1 and 2, R5 = base + 496 and R4 = base + 992.
                ctx.R1 = 0x03001b84U;
                ctx.R0 = (uint) (ctx.R2 * 32);
                ctx.R0 = (uint) (ctx.R0 - ctx.R2);
                ctx.R0 *= 16;
                ctx.R1 = Loads.Word(ctx.R1, 0x01580158U);
                ctx.R5 = (uint) (ctx.R1 + ctx.R0);
                ctx.R0 = (uint) (ctx.R3 * 32);
                ctx.R0 = (uint) (ctx.R0 - ctx.R3);
                ctx.R0 *= 16;
                ctx.R4 = (uint) (ctx.R1 + ctx.R0);
                ctx.R1 = 2U;
                uint patt0 = (uint) (ctx.R5 + ctx.R1);
                var patt1 = patt0;
                ctx.R0 = Loads.SignedHalfword(patt1, 0x42494249U);
                // R1 = -1 is kept for the second check, which compares the halfword at R4 + 2 with
                // the same value.
                ctx.R1 = 1U;
                ctx.R1 = (uint) (0U - ctx.R1);
                qcSubResult = (int) (ctx.R0 - ctx.R1);
                ctx.Z = qcSubResult == 0U;
                ctx.C = ctx.R0 >= (long) (ulong) ctx.R1;
                ctx.V = (int) ((ctx.R0 ^ ctx.R1) & (ctx.R0 ^ qcSubResult)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R2 = 2U;
                    patt0 = (uint) (ctx.R4 + ctx.R2);
                    ctx.R0 = Loads.SignedHalfword(patt0, 0xd03ad03aU);
                    qcSubResult = (int) (ctx.R0 - ctx.R1);
                    ctx.Z = qcSubResult == 0U;
                    ctx.C = ctx.R0 >= (long) (ulong) ctx.R1;
                    ctx.V = (int) ((ctx.R0 ^ ctx.R1) & (ctx.R0 ^ qcSubResult)) < 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 9 + CPUTiming.ROMFetch(7, 4, 9, 4, 5);
                        // Four sums are built in the reserved stack space: SP holds word(entry1 +
                        // 324) + word(entry1 + 20), SP+4 holds word(entry1 + 328) + word(entry1 +
                        // 24), and SP+8 and SP+12 hold the same two sums for entry2.
                        ctx.R3 = 162U;
                        ctx.R3 = (uint) (ctx.R3 * 2);
                        ctx.R0 = (uint) (ctx.R5 + ctx.R3);
                        ctx.R0 = Loads.Word(ctx.R0, 0x18401840U);
                        ctx.R1 = Loads.Word((uint) (ctx.R5 + 20U), 0x90009000U);
                        ctx.R0 = (uint) (ctx.R0 + ctx.R1);
                        Write32(ctx.R13, ctx.R0);
                        ctx.R2 = 164U;
                        ctx.R2 = (uint) (ctx.R2 * 2);
                        ctx.R0 = (uint) (ctx.R5 + ctx.R2);
                        ctx.R0 = Loads.Word(ctx.R0, 0x18401840U);
                        ctx.R1 = Loads.Word((uint) (ctx.R5 + 24U), 0x90019001U);
                        ctx.R0 = (uint) (ctx.R0 + ctx.R1);
                        Write32(ctx.R13 + 4, ctx.R0);
                        // R3 and R2 still hold 324 and 328, so the same offsets are applied to
                        // entry2.
                        ctx.R3 = (uint) (ctx.R4 + ctx.R3);
                        ctx.R0 = Loads.Word(ctx.R3, 0x18401840U);
                        ctx.R1 = Loads.Word((uint) (ctx.R4 + 20U), 0x90029002U);
                        ctx.R0 = (uint) (ctx.R0 + ctx.R1);
                        Write32(ctx.R13 + 8, ctx.R0);
                        ctx.R2 = (uint) (ctx.R4 + ctx.R2);
                        ctx.R0 = Loads.Word(ctx.R2, 0x18401840U);
                        ctx.R1 = Loads.Word((uint) (ctx.R4 + 24U), 0xaa02aa02U);
                        ctx.R0 = (uint) (ctx.R0 + ctx.R1);
                        // R2 ends up as SP + 8, the address of entry2's pair, and stays there as
                        // an argument for the helper call.
                        ctx.R2 = (uint) (ctx.R13 + 8);
                        Write32(ctx.R2 + 4, ctx.R0);
                        ctx.R1 = 2U;
                        patt0 = (uint) (ctx.R5 + ctx.R1);
                        var patt2 = patt0;
                        ctx.R0 = Loads.SignedHalfword(patt2, 0xdc0adc0aU);
                        // Signed compare of the halfword at entry1 + 2 with 0x24: the tested
                        // branch is signed greater-than (Z clear and N equal to V), so values
                        // above 36 use SizedDeltaDirection4 and values up to 36, negatives
                        // included, use SizedDeltaDirection8.
                        qcSubResult = (int) (ctx.R0 - 0x24U);
                        ctx.N = ((uint) qcSubResult & 0x80000000U) == 0x80000000U;
                        ctx.Z = qcSubResult == 0U;
                        ctx.V = (int) ((ctx.R0 ^ 0x24U) & (ctx.R0 ^ qcSubResult)) < 0;
                        if (!ctx.Z && ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                            // Helper arguments: R0 = SP (entry1's pair), R1 = entry1 + 12, R2 = SP
                            // + 8 (entry2's pair), R3 = entry2 + 12.
                            ctx.R1 = ctx.R5;
                            ctx.R1 = ctx.R1 + 12;
                            ctx.R3 = ctx.R4;
                            uint patt3 = (uint) ctx.R3;
                            patt0 = (uint) (patt3 + 12U);
                            int patt4 = (int) patt0;
                            ctx.N = patt4 < 0;
                            ctx.Z = patt4 == 0U;
                            ctx.C = (uint) patt4 < patt3;
                            ctx.V = (int) ((patt3 ^ patt0) & (12U ^ patt0)) < 0;
                            ctx.R3 = (uint) patt4;
                            ctx.R0 = ctx.R13;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = (uint) 0x080a9169;
                            Funcs.SizedDeltaDirection8(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80a9168)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // Skips the SizedDeltaDirection4 call and goes to the shared result
                            // handling.
                            goto L_80A917e;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                        ctx.R1 = ctx.R5;
                        ctx.R1 = ctx.R1 + 12;
                        ctx.R3 = ctx.R4;
                        uint patt5 = (uint) ctx.R3;
                        patt0 = (uint) (patt5 + 12U);
                        int patt6 = (int) patt0;
                        ctx.N = patt6 < 0;
                        ctx.Z = patt6 == 0U;
                        ctx.C = (uint) patt6 < patt5;
                        ctx.V = (int) ((patt5 ^ patt0) & (12U ^ patt0)) < 0;
                        ctx.R3 = (uint) patt6;
                        ctx.R0 = ctx.R13;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = (uint) 0x080a917f;
                        Funcs.SizedDeltaDirection4(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80a917e)) return;
                    L_80A917e:
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        // The helper's result is sign-extended from its low byte; a value of -1
                        // leads to returning 0.
                        ctx.R0 = (uint) (ctx.R0 << 24);
                        ctx.R1 = (uint) (((int) ctx.R0) >> 24);
                        ctx.R0 = 1U;
                        ctx.R0 = (uint) (0U - ctx.R0);
                        qcSubResult = (int) (ctx.R1 - ctx.R0);
                        ctx.Z = qcSubResult == 0U;
                        ctx.C = ctx.R1 >= (long) (ulong) ctx.R0;
                        ctx.V = (int) ((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ qcSubResult)) < 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                            ctx.R2 = 161U;
                            ctx.R2 = (uint) (ctx.R2 * 2);
                            patt0 = (uint) (ctx.R5 + ctx.R2);
                            ctx.C = patt0 < ctx.R5;
                            ctx.V = (int) ((ctx.R5 ^ patt0) & (ctx.R2 ^ patt0)) < 0;
                            ctx.R0 = patt0;
                            // Otherwise the byte is stored at entry1 + 322 and R0 = 1 becomes the
                            // return value.
                            Write8(ctx.R0, (byte) ctx.R1);
                            uint patt12 = 1U;
                            ctx.N = (patt12 & 0x80000000U) == 0x80000000U;
                            ctx.Z = patt12 == 0U;
                            ctx.R0 = patt12;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_80A9198;
                        }
                    }
                }
            }
            // Reached from every early exit: equal indexes, an entry with -1 at offset 2, or a
            // helper result of -1; R0 = 0.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint patt7 = 0U;
            ctx.N = (patt7 & 0x80000000U) == 0x80000000U;
            ctx.Z = patt7 == 0U;
            ctx.R0 = patt7;
        L_80A9198:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Releases the 16-byte area, pops R4 and R5, then pops the saved R14 into R1 as the
            // jump target.
            ctx.R13 = ctx.R13 + 16;
            var patt8 = ctx.R13;
            var patt9 = patt8;
            ctx.R4 = Read32(patt9, 0x47084708U);
            ctx.R5 = Read32((uint) (patt8 + 4U), 0x47084708U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(patt9, 2);
            ctx.R13 = (uint) (patt8 + 8U);
            var patt10 = ctx.R13;
            var patt11 = patt10;
            ctx.R1 = Read32(patt11, 0xb5f0b5f0U);
            ctx.R13 = (uint) (patt10 + 4U);
            var fnPtr0 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(fnPtr0, (fnPtr0 & 1) != 0);
            if ((fnPtr0 & ~1U) == lr) return;
            // Targets from 0x080a90ea up to but not including 0x080a91a0 raise JumpError; other
            // targets that are not the return address go to IndirectJump.
            if ((fnPtr0 & ~1U) >= 0x080a90eaU && (fnPtr0 & ~1U) < 0x080a91a0U) {
                throw JumpError("sub_80A90E8", (uint) 0x080a919e, fnPtr0);
            }
            IndirectJump(ctx, fnPtr0);
        }

    }
}
