/*
 * Emulates a set of small guest routines that all work on one shared RecompContext. Each routine
 * charges Scheduler.Cycles for the instructions it models and runs pending events once the count
 * reaches Scheduler.NextEvent. It then reads and writes guest memory through the Memory helpers
 * and updates registers and N/Z/C/V flags as the modeled instructions would. Several routines
 * share fixed addresses between 0x202D698 and 0x202D800 as state; for example, sub_800CDC8 reads
 * the word that sub_800CDA8 stores at 0x202D800. The three Cpu* routines pack a count and a mode
 * constant into R2 and hand control to Funcs.CpuSet, and every routine ends with the same
 * return-or-indirect-jump step.
 */
using LibRecomp;
using static AGBModern.Memory;
using Scheduler = AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Maps the selector in R0 to one of four slots 8 bytes apart: 1 goes to 0x202D6A0, 2 to
        /// 0x202D6A8 and 3 to 0x202D6B0, while every other value, including 0 and negatives, goes
        /// to 0x202D698. It then stores the low 16 bits of R1 at offset 4 of that slot, so R0 = 2
        /// with R1 = 0x1234 writes 0x1234 at 0x202D6AC. R0 carries no result back, because the
        /// popped return address overwrites it.
        /// </summary>
        public static void SetBGRegXOffset(RecompContext ctx) {
            {
                // This is the entry link register with its low bit cleared. The final return step
                // compares the jump target against it to decide whether a plain C# return is
                // enough.
                uint lr_before = ctx.R14 & ~1U;
                // The cost of the first instructions is charged before the event check. This way,
                // events that fall due during those instructions run before any guest memory is
                // touched.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes the link register onto the guest stack. It is popped into R0 at the end
                // and becomes the jump target.
                ctx.R13 -= 4;
                Write32(ctx.R13, ctx.R14);
                {
                    // Compares R0 with 1 using subtraction semantics: C means no unsigned borrow
                    // occurred, and V means signed overflow.
                    uint __lhs = ctx.R0;
                    uint __rhs = 1u;
                    uint __res = __lhs - __rhs;
                    ctx.N = (__res & 0x8000_0000u) != 0;
                    ctx.Z = __res == 0;
                    ctx.C = __lhs >= __rhs;
                    ctx.V = (int)((__lhs ^ __rhs) & (__lhs ^ __res)) < 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 0x202D6A0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // R0 is not 1, so the cost of the untaken branch is charged before the next
                    // comparison.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint __lhs = ctx.R0;
                        uint __rhs = 1u;
                        uint __res = __lhs - __rhs;
                        ctx.N = (__res & 0x8000_0000u) != 0;
                        ctx.Z = __res == 0;
                        ctx.C = __lhs >= __rhs;
                        ctx.V = (int)((__lhs ^ __rhs) & (__lhs ^ __res)) < 0;
                    }
                    bool useDefault;
                    // N != V is a signed less-than test. Because R0 is already known not to be 1,
                    // this sends 0 and every negative selector to the default slot; for example,
                    // R0 = 0xFFFFFFFF sets N and clears V.
                    if (ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        useDefault = true;
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint __lhs = ctx.R0;
                            uint __rhs = 2u;
                            uint __res = __lhs - __rhs;
                            ctx.N = (__res & 0x8000_0000u) != 0;
                            ctx.Z = __res == 0;
                            ctx.C = __lhs >= __rhs;
                            ctx.V = (int)((__lhs ^ __rhs) & (__lhs ^ __res)) < 0;
                        }
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                            ctx.R0 = 0x202D6A8u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            useDefault = false;
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            {
                                uint __lhs = ctx.R0;
                                uint __rhs = 3u;
                                uint __res = __lhs - __rhs;
                                ctx.N = (__res & 0x8000_0000u) != 0;
                                ctx.Z = __res == 0;
                                ctx.C = __lhs >= __rhs;
                                ctx.V = (int)((__lhs ^ __rhs) & (__lhs ^ __res)) < 0;
                            }
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                                ctx.R0 = 0x202D6B0u;
                                useDefault = false;
                            } else {
                                useDefault = true;
                            }
                        }
                    }
                    // Selectors below 1 and selectors above 3 both arrive at this shared default
                    // load.
                    if (useDefault) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        ctx.R0 = 0x202D698u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 1, 0);
                // Only the low half of R1 is stored, so R1 = 0x00012345 stores 0x2345.
                Write16(ctx.R0 + 0x4, (ushort)ctx.R1);
                // Pops the saved link register into R0, discarding whatever R0 held.
                ctx.R0 = Read32(ctx.R13, 0xD6B0D6B0u);
                ctx.R13 += 4;
                {
                    uint __jmp_target = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(__jmp_target, (__jmp_target & 1) != 0);
                    // If the popped target equals the entry link register, the method simply
                    // returns to its C# caller.
                    if ((__jmp_target & ~(uint)1) != lr_before) {
                        // A target inside this routine's own address range throws
                        // Recomp.JumpError, tagged with the return instruction's address. Any
                        // other target is passed to Recomp.IndirectJump.
                        if ((__jmp_target & ~1U) >= 0x800CCF6U && (__jmp_target & ~1U) < 0x800CD2CU) throw Recomp.JumpError("SetBGRegXOffset", 0x800CD26u, __jmp_target);
                        Recomp.IndirectJump(ctx, __jmp_target);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same selector mapping, stack handling and return step as SetBGRegXOffset, but
        /// stores R1's low 16 bits at offset 6 of the chosen slot. The two routines therefore fill
        /// adjacent halfwords of one slot. For example, R0 = 3 with R1 = 0x40 writes 0x0040 at
        /// 0x202D6B6, and R0 = 7 falls back to 0x202D698 and writes at 0x202D69E.
        /// </summary>
        public static void SetBGRegYOffset(RecompContext ctx) {
            {
                uint lr_before = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R13 -= 4;
                Write32(ctx.R13, ctx.R14);
                {
                    uint __lhs = ctx.R0;
                    uint __rhs = 1u;
                    uint __res = __lhs - __rhs;
                    ctx.N = (__res & 0x8000_0000u) != 0;
                    ctx.Z = __res == 0;
                    ctx.C = __lhs >= __rhs;
                    ctx.V = (int)((__lhs ^ __rhs) & (__lhs ^ __res)) < 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 0x202D6A0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint __lhs = ctx.R0;
                        uint __rhs = 1u;
                        uint __res = __lhs - __rhs;
                        ctx.N = (__res & 0x8000_0000u) != 0;
                        ctx.Z = __res == 0;
                        ctx.C = __lhs >= __rhs;
                        ctx.V = (int)((__lhs ^ __rhs) & (__lhs ^ __res)) < 0;
                    }
                    bool useDefault;
                    // This is the same signed less-than test as in SetBGRegXOffset: zero and
                    // negative selectors take the default slot.
                    if (ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        useDefault = true;
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint __lhs = ctx.R0;
                            uint __rhs = 2u;
                            uint __res = __lhs - __rhs;
                            ctx.N = (__res & 0x8000_0000u) != 0;
                            ctx.Z = __res == 0;
                            ctx.C = __lhs >= __rhs;
                            ctx.V = (int)((__lhs ^ __rhs) & (__lhs ^ __res)) < 0;
                        }
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                            ctx.R0 = 0x202D6A8u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            useDefault = false;
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            {
                                uint __lhs = ctx.R0;
                                uint __rhs = 3u;
                                uint __res = __lhs - __rhs;
                                ctx.N = (__res & 0x8000_0000u) != 0;
                                ctx.Z = __res == 0;
                                ctx.C = __lhs >= __rhs;
                                ctx.V = (int)((__lhs ^ __rhs) & (__lhs ^ __res)) < 0;
                            }
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                                ctx.R0 = 0x202D6B0u;
                                useDefault = false;
                            } else {
                                useDefault = true;
                            }
                        }
                    }
                    if (useDefault) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        ctx.R0 = 0x202D698u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 1, 0);
                // Offset 6 is the only difference from the X variant's store at offset 4.
                Write16(ctx.R0 + 0x6, (ushort)ctx.R1);
                ctx.R0 = Read32(ctx.R13, 0xD6B0D6B0u);
                ctx.R13 += 4;
                {
                    uint __jmp_target = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(__jmp_target, (__jmp_target & 1) != 0);
                    if ((__jmp_target & ~(uint)1) != lr_before) {
                        // The self-range check uses this routine's own addresses, so it differs
                        // from the X variant's range.
                        if ((__jmp_target & ~1U) >= 0x800CD2EU && (__jmp_target & ~1U) < 0x800CD64U) throw Recomp.JumpError("SetBGRegYOffset", 0x800CD5Eu, __jmp_target);
                        Recomp.IndirectJump(ctx, __jmp_target);
                    }
                }
            }
        }

        /// <summary>
        /// Stores the low byte of R1 at 0x202D7FE, then stores a halfword at 0x202D6AA: 0x8000 when
        /// R0 is nonzero and 0 when R0 is zero. It returns through R14 without using the stack, and
        /// R0 ends as 0x8000 whatever the input.
        /// </summary>
        public static void sub_800CD64(RecompContext ctx) {
            {
                uint lr_before = ctx.R14 & ~1U;
                // The whole straight-line body is costed in one charge, before the event check.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 3, 2, 2, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R2 = 0x202D7FEu;
                Write8(ctx.R2, (byte)ctx.R1);
                ctx.R2 = 0x202D6A8u;
                // For every nonzero R0, (-R0 | R0) has its sign bit set, so the arithmetic shift
                // by 31 below yields 0xFFFFFFFF. For zero it yields 0. For example, R0 = 5 gives
                // 0xFFFFFFFB | 5 = 0xFFFFFFFF.
                ctx.R1 = 0 - ctx.R0;
                ctx.R1 = ctx.R1 | ctx.R0;
                ctx.R1 = (uint)((int)ctx.R1 >> 31);
                ctx.R3 = 128u;
                // 128 << 8 = 0x8000.
                ctx.R3 = (ctx.R3 << 8);
                {
                    uint __lhs = ctx.R3;
                    uint __rhs = 0u;
                    // Adding zero copies R3 into R0 and clears both V and C.
                    uint __res = __lhs + __rhs;
                    ctx.V = (((__lhs ^ __res) & (__rhs ^ __res)) & 0x80000000) != 0;
                    ctx.C = ((ulong)__lhs + (ulong)__rhs) > 0xFFFFFFFFL;
                    ctx.R0 = __res;
                }
                // Masking the all-ones or all-zero value with 0x8000 leaves either 0x8000 or 0.
                ctx.R1 = ctx.R1 & ctx.R0;
                ctx.N = ((int)ctx.R1) < 0;
                ctx.Z = ctx.R1 == 0;
                // The target is 0x202D6A8 + 2 = 0x202D6AA.
                Write16(ctx.R2 + 0x2, (ushort)ctx.R1);
                {
                    uint __jmp_target = ctx.R14;
                    Scheduler.Cycles += CPUTiming.JumpCycles(__jmp_target, (__jmp_target & 1) != 0);
                    if ((__jmp_target & ~(uint)1) != lr_before) {
                        if ((__jmp_target & ~1U) >= 0x800CD66U && (__jmp_target & ~1U) < 0x800CD84U) throw Recomp.JumpError("sub_800CD64", 0x800CD7Au, __jmp_target);
                        Recomp.IndirectJump(ctx, __jmp_target);
                    }
                }
            }
        }

        /// <summary>
        /// Read-modify-writes the halfword at 0x4000000. The 0xE0FF mask clears bits 8–12, which
        /// are then set to the complement of the low five bits of R0. For a stored 0x1F40 with R0 =
        /// 0x03, the result is 0x0040 | (0x1F00 &amp; ~0x0300) = 0x1C40. R4 is saved on the guest
        /// stack and restored before returning.
        /// </summary>
        public static void SetBGOBJEnableFlags(RecompContext ctx) {
            {
                uint lr_before = ctx.R14 & ~1U;
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(8, 3, 3, 3, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // push r4, lr
                ctx.R13 -= 8;
                Write32(ctx.R13, ctx.R4);
                Write32(ctx.R13 + 4, ctx.R14);
                // Subtracts the CPUTiming.SequentialSaving credit for the two consecutive stack
                // stores, lowering the upfront charge.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
                ctx.R3 = 128u;
                // 128 << 19 = 0x4000000.
                ctx.R3 = (ctx.R3 << 19);
                ctx.R1 = Loads.Halfword(ctx.R3, 0x400A400Au);
                // 57599 is 0xE0FF, which keeps every bit except bits 8–12.
                ctx.R2 = 57599u;
                ctx.R2 = ctx.R2 & ctx.R1;
                ctx.R0 = ctx.R0 << 8;
                ctx.R4 = 248u;
                // 248 << 5 = 0x1F00, the field being rewritten.
                ctx.R4 = (ctx.R4 << 5);
                {
                    uint __lhs = ctx.R4;
                    uint __rhs = 0u;
                    uint __res = __lhs + __rhs;
                    ctx.V = (((__lhs ^ __res) & (__rhs ^ __res)) & 0x80000000) != 0;
                    ctx.C = ((ulong)__lhs + (ulong)__rhs) > 0xFFFFFFFFL;
                    ctx.R1 = __res;
                }
                // Argument bits above bit 4 shift outside 0x1F00 and have no effect. For example,
                // R0 = 0x20 shifts to 0x2000, so all five field bits end up set.
                ctx.R1 = ctx.R1 & ~ctx.R0;
                ctx.R2 = ctx.R2 | ctx.R1;
                ctx.N = ((int)ctx.R2) < 0;
                ctx.Z = ctx.R2 == 0;
                // Writes only the low 16 bits, which hold the whole recomputed value.
                Write16(ctx.R3, (ushort)ctx.R2);
                // Restores R4 first, then pops the return address into R0, reversing the push
                // order.
                ctx.R4 = Read32(ctx.R13, 0x47004700u);
                ctx.R13 += 4;
                ctx.R0 = Read32(ctx.R13, 0xE0FFE0FFu);
                ctx.R13 += 4;
                {
                    uint __jmp_target = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(__jmp_target, (__jmp_target & 1) != 0);
                    if ((__jmp_target & ~(uint)1) != lr_before) {
                        if ((__jmp_target & ~1U) >= 0x800CD86U && (__jmp_target & ~1U) < 0x800CDA8U) throw Recomp.JumpError("SetBGOBJEnableFlags", 0x800CDA2u, __jmp_target);
                        Recomp.IndirectJump(ctx, __jmp_target);
                    }
                }
            }
        }

        /// <summary>
        /// Saves R0 as a word at 0x202D800. It then uses R0 as an index into halfword entries
        /// starting at 0x203B0BE and copies the selected entry to 0x202D7FC. For R0 = 3, the entry
        /// read is at 0x203B0BE + 6 = 0x203B0C4. R0 ends holding the copied halfword.
        /// </summary>
        public static void sub_800CDA8(RecompContext ctx) {
            {
                uint lr_before = ctx.R14 & ~1U;
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 3, 2, 4, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R1 = 0x202D800u;
                Write32(ctx.R1, ctx.R0);
                ctx.R2 = 0x202D7FCu;
                ctx.R1 = 0x203B0BEu;
                // Doubling turns the index into a byte offset for 2-byte entries. For indices of
                // 0x80000000 or more, the shift drops the top bit.
                ctx.R0 = ctx.R0 << 1;
                {
                    uint __lhs = ctx.R0;
                    uint __rhs = ctx.R1;
                    uint __res = __lhs + __rhs;
                    ctx.N = ((int)__res) < 0;
                    ctx.Z = __res == 0;
                    ctx.C = ((ulong)__lhs + (ulong)__rhs) > 0xFFFFFFFFL;
                    ctx.V = (((__lhs ^ __res) & (__rhs ^ __res)) & 0x80000000) != 0;
                    ctx.R0 = __res;
                }
                ctx.R0 = Loads.Halfword(ctx.R0, 0x47704770u);
                // Writes only the low 16 bits, matching the halfword that was read.
                Write16(ctx.R2, (ushort)ctx.R0);
                {
                    uint __jmp_target = ctx.R14;
                    Scheduler.Cycles += CPUTiming.JumpCycles(__jmp_target, (__jmp_target & 1) != 0);
                    if ((__jmp_target & ~(uint)1) != lr_before) {
                        if ((__jmp_target & ~1U) >= 0x800CDAAU && (__jmp_target & ~1U) < 0x800CDC8U) throw Recomp.JumpError("sub_800CDA8", 0x800CDB8u, __jmp_target);
                        Recomp.IndirectJump(ctx, __jmp_target);
                    }
                }
            }
        }

        /// <summary>
        /// Returns in R0 the word at 0x202D800, the address where sub_800CDA8 stores its index. No
        /// flags or stack are touched.
        /// </summary>
        public static void sub_800CDC8(RecompContext ctx) {
            {
                uint lr_before = ctx.R14 & ~1U;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R0 = 0x202D800u;
                ctx.R0 = Loads.Word(ctx.R0, 0u);
                {
                    uint __jmp_target = ctx.R14;
                    Scheduler.Cycles += CPUTiming.JumpCycles(__jmp_target, (__jmp_target & 1) != 0);
                    if ((__jmp_target & ~(uint)1) != lr_before) {
                        if ((__jmp_target & ~1U) >= 0x800CDCAU && (__jmp_target & ~1U) < 0x800CDD4U) throw Recomp.JumpError("sub_800CDC8", 0x800CDCCu, __jmp_target);
                        Recomp.IndirectJump(ctx, __jmp_target);
                    }
                }
            }
        }

        /// <summary>
        /// Charges one instruction, lets due events run, and returns without changing registers,
        /// flags or memory. Unlike the routines with a body, it has no JumpError range check on the
        /// return target.
        /// </summary>
        public static void SetWindowTitle(RecompContext ctx) {
            {
                uint lr_before = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                {
                    uint __jmp_target = ctx.R14;
                    Scheduler.Cycles += CPUTiming.JumpCycles(__jmp_target, (__jmp_target & 1) != 0);
                    if ((__jmp_target & ~(uint)1) != lr_before) {
                        Recomp.IndirectJump(ctx, __jmp_target);
                    }
                }
            }
        }

        /// <summary>
        /// Behaves the same as SetWindowTitle: only cycle accounting, event handling and the return
        /// step.
        /// </summary>
        public static void nullsub_23(RecompContext ctx) {
            {
                uint lr_before = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                {
                    uint __jmp_target = ctx.R14;
                    Scheduler.Cycles += CPUTiming.JumpCycles(__jmp_target, (__jmp_target & 1) != 0);
                    if ((__jmp_target & ~(uint)1) != lr_before) {
                        Recomp.IndirectJump(ctx, __jmp_target);
                    }
                }
            }
        }

        /// <summary>
        /// Behaves the same as SetWindowTitle and nullsub_23: no state changes beyond cycles and
        /// events.
        /// </summary>
        public static void nullsub_182(RecompContext ctx) {
            {
                uint lr_before = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                {
                    uint __jmp_target = ctx.R14;
                    Scheduler.Cycles += CPUTiming.JumpCycles(__jmp_target, (__jmp_target & 1) != 0);
                    if ((__jmp_target & ~(uint)1) != lr_before) {
                        Recomp.IndirectJump(ctx, __jmp_target);
                    }
                }
            }
        }

        /// <summary>
        /// Sets R0 to 1 and clears N and Z to match that value. C and V are left unchanged, and the
        /// routine returns through R14.
        /// </summary>
        public static void sub_800CDE0(RecompContext ctx) {
            {
                uint lr_before = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R0 = 1u;
                ctx.N = (ctx.R0 & 0x8000_0000u) != 0;
                ctx.Z = ctx.R0 == 0;
                {
                    uint __jmp_target = ctx.R14;
                    Scheduler.Cycles += CPUTiming.JumpCycles(__jmp_target, (__jmp_target & 1) != 0);
                    if ((__jmp_target & ~(uint)1) != lr_before) {
                        if ((__jmp_target & ~1U) >= 0x800CDE2U && (__jmp_target & ~1U) < 0x800CDE4U) throw Recomp.JumpError("sub_800CDE0", 0x800CDE2u, __jmp_target);
                        Recomp.IndirectJump(ctx, __jmp_target);
                    }
                }
            }
        }

        /// <summary>
        /// Takes a first pointer in R0, a second in R1 and a signed count in R2. It swaps the
        /// pointers so that CpuSet sees R0 = old R1 and R1 = old R0. R2 becomes the count divided
        /// by 4 with 0x4000000 ORed in, so R2 = 32 becomes 0x4000008. After CpuSet returns, the
        /// link register saved at entry is popped into R0 as the jump target.
        /// </summary>
        public static void CpuCopy(RecompContext ctx) {
            {
                uint lr_before = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R13 -= 4;
                Write32(ctx.R13, ctx.R14);
                // Keeps the first pointer in R3, because R0 is reused for the mode constant before
                // the pointers are placed.
                ctx.R3 = ctx.R0;
                {
                    // These are the flags of R2 - 0. V is always clear, so N == V holds exactly
                    // when R2 is non-negative.
                    uint __lhs = ctx.R2;
                    uint __rhs = 0u;
                    uint __res = __lhs - __rhs;
                    ctx.N = (__res & 0x8000_0000u) != 0;
                    ctx.V = (int)((__lhs ^ __rhs) & (__lhs ^ __res)) < 0;
                }
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // Adding 3 makes negative counts round toward zero rather than down in the
                    // following divide by 4; for example, -4 becomes -1 before the shift.
                    ctx.R2 = ctx.R2 + 3;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(9, 0, 0, 0, 0);
                // Shifting left 9 and then logically right 11 equals (R2 >> 2) & 0x1FFFFF, a
                // 21-bit quotient. R2 = 32 gives 16384 and then 8, and R2 = 33 also gives 8
                // because the remainder is dropped.
                ctx.R2 = ctx.R2 << 9;
                ctx.R2 = ctx.R2 >> 11;
                ctx.R0 = 0x80u;
                // 0x80 << 19 = 0x4000000, which is ORed in above the 21-bit count.
                ctx.R0 = (ctx.R0 << 19);
                ctx.R2 = ctx.R2 | ctx.R0;
                // R0 takes the second pointer. The add of zero below moves the first pointer into
                // R1, sets N and Z from it, and clears V.
                ctx.R0 = ctx.R1;
                {
                    uint __lhs = ctx.R3;
                    uint __rhs = 0u;
                    uint __res = __lhs + __rhs;
                    ctx.N = ((int)__res) < 0;
                    ctx.Z = __res == 0;
                    ctx.C = __res < __lhs;
                    ctx.V = (((__lhs ^ __res) & (__rhs ^ __res)) & 0x80000000) != 0;
                    ctx.R1 = __res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the resume address with its low bit set. The same address without that
                // bit is what TryResumeAt checks afterwards.
                ctx.R14 = 0x800CE01u;
                Funcs.CpuSet(ctx);
                // If CpuSet comes back with Recomp.IsUnwinding set, execution continues only when
                // TryResumeAt accepts this address. Otherwise the method returns at once, skipping
                // the pop and jump.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800CE00u)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                // Pops the link register that was pushed at entry.
                ctx.R0 = Read32(ctx.R13, 0xB500B500u);
                ctx.R13 += 4;
                {
                    uint __jmp_target = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(__jmp_target, (__jmp_target & 1) != 0);
                    if ((__jmp_target & ~(uint)1) != lr_before) {
                        if ((__jmp_target & ~1U) >= 0x800CDE6U && (__jmp_target & ~1U) < 0x800CE04U) throw Recomp.JumpError("CpuCopy", 0x800CE02u, __jmp_target);
                        Recomp.IndirectJump(ctx, __jmp_target);
                    }
                }
            }
        }

        /// <summary>
        /// Pushes a zero word onto the guest stack and calls CpuSet with R0 pointing at that word
        /// and R1 set to the destination from the incoming R0. R2 is the count from R1 divided by
        /// 4, with 0x5000000 ORed in, so R1 = 64 gives 0x5000010. Afterwards the zero slot is
        /// discarded and the saved link register is popped into R0 as the return target.
        /// </summary>
        public static void CpuClear(RecompContext ctx) {
            {
                uint lr_before = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R13 -= 4;
                Write32(ctx.R13, ctx.R14);
                // The zero word sits just below the saved link register. It stays there for the
                // whole CpuSet call, since R0 holds its address.
                ctx.R13 -= 4;
                ctx.R3 = ctx.R0;
                ctx.R0 = 0u;
                Write32(ctx.R13, ctx.R0);
                {
                    uint __lhs = ctx.R1;
                    uint __rhs = 0u;
                    uint __res = __lhs - __rhs;
                    ctx.N = (__res & 0x8000_0000u) != 0;
                    ctx.V = (int)((__lhs ^ __rhs) & (__lhs ^ __res)) < 0;
                }
                // Same sign test as CpuCopy: only a negative count in R1 gets the +3 bias.
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // The bias goes into R1 itself. R2 is derived from it before R1 is reassigned
                    // to the destination.
                    ctx.R1 = ctx.R1 + 3;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(9, 0, 0, 0, 0);
                // Gives (count >> 2) & 0x1FFFFF; for example, R1 = 64 produces 16.
                ctx.R2 = ctx.R1 << 9;
                ctx.R2 = ctx.R2 >> 11;
                ctx.R0 = 0xA0u;
                // 0xA0 << 19 = 0x5000000. This mode constant differs from CpuCopy's 0x4000000.
                ctx.R0 = (ctx.R0 << 19);
                ctx.R2 = ctx.R2 | ctx.R0;
                // R0 gets the stack address of the zero word pushed above.
                ctx.R0 = ctx.R13;
                {
                    uint __lhs = ctx.R3;
                    uint __rhs = 0u;
                    uint __res = __lhs + __rhs;
                    ctx.N = ((int)__res) < 0;
                    ctx.Z = __res == 0;
                    ctx.C = __res < __lhs;
                    ctx.V = (((__lhs ^ __res) & (__rhs ^ __res)) & 0x80000000) != 0;
                    ctx.R1 = __res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x800CE27u;
                Funcs.CpuSet(ctx);
                // Uses the same unwinding check as CpuCopy, against this routine's own resume
                // address.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800CE26u)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Drops the zero word first, so that the next read hits the saved link register.
                ctx.R13 = ctx.R13 + 4;
                ctx.R0 = Read32(ctx.R13, 0xB500B500u);
                ctx.R13 += 4;
                {
                    uint __jmp_target = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(__jmp_target, (__jmp_target & 1) != 0);
                    if ((__jmp_target & ~(uint)1) != lr_before) {
                        if ((__jmp_target & ~1U) >= 0x800CE06U && (__jmp_target & ~1U) < 0x800CE2CU) throw Recomp.JumpError("CpuClear", 0x800CE2Au, __jmp_target);
                        Recomp.IndirectJump(ctx, __jmp_target);
                    }
                }
            }
        }

        /// <summary>
        /// Works like CpuClear, but the word pushed onto the guest stack is the incoming R1. CpuSet
        /// therefore gets R0 = the address of that value, R1 = the destination from R0, and R2 =
        /// the count from R2 divided by 4 with 0x5000000 ORed in. For R2 = 16, the packed word is
        /// 0x5000004.
        /// </summary>
        public static void CpuFill(RecompContext ctx) {
            {
                uint lr_before = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 2, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R13 -= 4;
                Write32(ctx.R13, ctx.R14);
                ctx.R13 -= 4;
                ctx.R3 = ctx.R0;
                // The value word stays on the stack at the address later passed in R0, for the
                // whole CpuSet call.
                Write32(ctx.R13, ctx.R1);
                {
                    uint __lhs = ctx.R2;
                    uint __rhs = 0u;
                    uint __res = __lhs - __rhs;
                    ctx.N = (__res & 0x8000_0000u) != 0;
                    ctx.V = (int)((__lhs ^ __rhs) & (__lhs ^ __res)) < 0;
                }
                // A negative count in R2 gets the +3 bias, so the divide by 4 rounds toward zero,
                // as in CpuCopy.
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R2 = ctx.R2 + 3;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(9, 0, 0, 0, 0);
                // Keeps bits 2–22 of the biased count, which is (R2 >> 2) & 0x1FFFFF.
                ctx.R2 = ctx.R2 << 9;
                ctx.R2 = ctx.R2 >> 11;
                ctx.R0 = 0xA0u;
                ctx.R0 = (ctx.R0 << 19);
                ctx.R2 = ctx.R2 | ctx.R0;
                // R0 points at the pushed value word, and R1 receives the destination pointer just
                // below.
                ctx.R0 = ctx.R13;
                {
                    uint __lhs = ctx.R3;
                    uint __rhs = 0u;
                    uint __res = __lhs + __rhs;
                    ctx.N = ((int)__res) < 0;
                    ctx.Z = __res == 0;
                    ctx.C = __res < __lhs;
                    ctx.V = (((__lhs ^ __res) & (__rhs ^ __res)) & 0x80000000) != 0;
                    ctx.R1 = __res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x800CE4Du;
                Funcs.CpuSet(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800CE4Cu)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Discards the value word so that the following read returns the link register
                // saved at entry.
                ctx.R13 = ctx.R13 + 4;
                ctx.R0 = Read32(ctx.R13, 0u);
                ctx.R13 += 4;
                {
                    uint __jmp_target = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(__jmp_target, (__jmp_target & 1) != 0);
                    if ((__jmp_target & ~(uint)1) != lr_before) {
                        if ((__jmp_target & ~1U) >= 0x800CE2EU && (__jmp_target & ~1U) < 0x800CE52U) throw Recomp.JumpError("CpuFill", 0x800CE50u, __jmp_target);
                        Recomp.IndirectJump(ctx, __jmp_target);
                    }
                }
            }
        }
    }
}
