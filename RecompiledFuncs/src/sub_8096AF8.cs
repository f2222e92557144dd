/*
 * These four routines read and update per-slot records. Two of them get each record from
 * GetJobSlotInfo. The other two walk eight 20-byte records that start 0xF0 bytes past the pointer
 * stored at 0x0203B490. sub_8096AF8 fills a small output record for one slot, then dispatches
 * through a five-entry jump table. sub_8096B98 searches slots 0 to 7 for a match and returns a
 * halfword. sub_8096BD0 resets records in states 7 to 9 and then calls ShiftJobSlotsDown and
 * SortJobSlots. sub_8096C08 reports the first slot that passes two byte tests. Each method keeps
 * ARM register state in ctx, adds CPU cycles to the shared Cycles counter, runs HandleEvents at
 * NextEvent, and ends by checking whether the popped return address matches the entry R14.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;


namespace RecompiledFuncs;

public static partial class Funcs {

    public static partial class Original {
        /// <summary>
        /// Inputs are R0 as a pointer to the output record, the low byte of R1 as the slot index
        /// passed to GetJobSlotInfo, and the low byte of R2 as the value to match against byte 4 of
        /// that slot's record. R4, R5, R6 and the return address are pushed because the body uses
        /// R4 to R6 and makes a call.
        /// </summary>
        public static void sub_8096AF8(RecompContext ctx) {
            // This is the entry return address with bit 0 cleared. The epilogue compares the
            // popped address against it to tell a plain return from a jump elsewhere.
            uint ret = ctx.R14 & ~1u;
            Cycles += CPUTiming.ROMFetch(8, 1, 1, 0, 0);
            // Lets scheduled events run once the accumulated cycles reach NextEvent, before any
            // guest state changes.
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint t0 = ctx.R13;
            uint t1 = t0 - 4*4;
            // Stores R4, R5, R6 and R14 in the four words below R13 in that order, so the epilogue
            // can reload them upward from the lowered R13.
            Memory.Write32(t1 + 0 * 4, ctx.R4);
            Memory.Write32(t1 + 1 * 4, ctx.R5);
            Memory.Write32(t1 + 2 * 4, ctx.R6);
            Memory.Write32(t1 + 3 * 4, ctx.R14);
            // Subtracts the saving that CPUTiming.SequentialSaving reports for these four stores
            // to consecutive words.
            Cycles -= CPUTiming.SequentialSaving(t1, 4);
            ctx.R13 -= 4*4;
            // R5 keeps the output pointer across the call below, and R0 becomes the slot index
            // argument.
            ctx.R5 = ctx.R0;
            ctx.R0 = ctx.R1;
            {
                // This is adds r4, r2, #0, which copies R2 into R4. Adding zero can never
                // overflow, so V always ends up false.
                uint t = ctx.R2;
                uint u = (uint)0;
                uint r = t+ u;
                ctx.V = (((int)t ^ (int)r) & ((int)u ^ (int)r)) < 0;
                ctx.R4 = r;
            }
            // Keeps only the low byte of R1 as the argument to GetJobSlotInfo; for example, R1 =
            // 0x1F03 gives R0 = 3.
            ctx.R0 = (ctx.R0 << (byte)24) >> (byte)24;
            // Shifting left and then right by 24 zero-extends the low byte of R2, so 0x0145
            // becomes 0x45. C takes bit 23 of the shifted value, the last bit the right shift
            // drops.
            ctx.R4 = ctx.R4 << (byte)24;
            {
                uint t = ctx.R4 >> (byte)24;
                ctx.N = (int)t < 0;
                ctx.Z = t == 0;
                ctx.C = (ctx.R4 & 0x800000u) != 0;
                ctx.R4 = t;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the address just after the call with bit 0 set, which is the form a Thumb
            // return address takes.
            ctx.R14 = 0x8096B0Du;
            Funcs.GetJobSlotInfo(ctx);
            // While the runtime is unwinding, execution continues here only if TryResumeAt accepts
            // this return point. Otherwise the method returns at once and skips its epilogue.
            if (IsUnwinding && !TryResumeAt(0x8096B0Cu)) return;
            Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 4, 0);
            // R3 keeps the record pointer that GetJobSlotInfo returned, and every later field read
            // is an offset from it.
            ctx.R3 = ctx.R0;
            ctx.R1 = 0;
            // The output record is written before any test: the flag byte at +0 is set to 0,
            // halfword +2 is copied from the record's halfword at +12, and halfword +4 is set to
            // 0. Callers therefore get these defaults even when no case below matches.
            Memory.Write8(ctx.R5, (byte)ctx.R1);
            ctx.R0 = Loads.Halfword(ctx.R3+12, 2158592169u);
            Memory.Write16(ctx.R5+2, (ushort)ctx.R0);
            Memory.Write16(ctx.R5+4, (ushort)ctx.R1);
            // Compares byte 4 of the record with the saved low byte of R2. On a mismatch the
            // method goes straight to the epilogue; only on a match is byte 1 read as the
            // jump-table index.
            ctx.R0 = Memory.Read8(ctx.R3+4, 3510227257u);
            {
                uint t = ctx.R0;
                uint u = (uint)(((uint)ctx.R4 << (byte)24) >> (byte)24);
                uint r = t - u;
                ctx.N = (int)r < 0;
                ctx.Z = r == 0;
                ctx.C = t >= u;
                ctx.V = (((int)t ^ (int)u) & ((int)t ^ (int)r)) < 0;
            }
            if (!ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Memory.Read8(ctx.R3+1, 3627472950u);
                {
                    uint t = ctx.R0;
                    uint u = (uint)4;
                    uint r = t - u;
                    ctx.N = (int)r < 0;
                    ctx.Z = r == 0;
                    ctx.C = t >= u;
                    ctx.V = (((int)t ^ (int)u) & ((int)t ^ (int)r)) < 0;
                }
                // C set with Z clear means unsigned higher, so byte 1 values above 4 skip the
                // table. Values 0 to 4 select one of five word entries.
                if (ctx.C && !ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // jump table lookup
                    Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    // Scales the index by 4 and adds the table base 0x8096B34; for example, index
                    // 3 reads its entry from 0x8096B40.
                    ctx.R0 = ctx.R0 << (byte)2;
                    ctx.R1 = 0x8096B34u;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = Loads.Word(ctx.R0, 0u);
                    uint entry = ctx.R0;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Bit 0 of the entry is masked off before matching. Each target below changes
                    // the output only when byte 0 of the slot record holds the value that target
                    // tests.
                    switch (entry & ~1u) {
                    case 0x8096B48u:
                    {
                        // At target 0x8096B48, work goes on only when byte 0 of the record equals
                        // 6; any other value leaves the defaults in place.
                        Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Memory.Read8(ctx.R3+0, 3508654369u);
                        {
                            uint t = ctx.R0;
                            uint u = (uint)6;
                            uint r = t - u;
                            ctx.N = (int)r < 0;
                            ctx.Z = r == 0;
                            ctx.C = t >= u;
                            ctx.V = (((int)t ^ (int)u) & ((int)t ^ (int)r)) < 0;
                        }
                        if (!ctx.Z) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 0, 2);
                        // Loads a pointer from the word at 0x0203B460 and walks 4-byte entries
                        // from it. R6 = 1 serves both as the bit mask tested and as the flag value
                        // written.
                        ctx.R0 = 0x0203B460u;
                        ctx.R6 = 1;
                        ctx.R2 = Loads.Word(ctx.R0, 2014410769u);
                        // R4 counts down from 19, and the loop exits once it drops below zero.
                        // Exactly 20 entries are visited, at offsets 0 through 76.
                        ctx.R4 = 19;
                        while (true) {
                            Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            if (Cycles >= NextEvent) HandleEvents(ctx);
                            // An entry counts only if bit 0 of its first byte is set and its byte
                            // +2 equals byte 16 of the slot record. A match sets the output flag
                            // to 1 but does not stop the scan, so later matches simply write 1
                            // again.
                            ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
                            ctx.R0 = ctx.R6;
                            ctx.R0 = ctx.R0 & ctx.R1;
                            ctx.Z = ctx.R0 == 0;
                            if (ctx.Z) {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                                ctx.R0 = Memory.Read8(ctx.R2+2, 1116226184u);
                                ctx.R1 = Memory.Read8(ctx.R3+16, 3506491648u);
                                {
                                    uint t = ctx.R0 - ctx.R1;
                                    ctx.Z = t == 0;
                                }
                                if (!ctx.Z) {
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                    Memory.Write8(ctx.R5, (byte)ctx.R6);
                                }
                            }
                            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            // Advances to the next entry and decrements the counter. The compare
                            // with zero that follows sets N once the counter goes negative.
                            ctx.R2 = ctx.R2 + 4;
                            ctx.R4 = ctx.R4 - 1;
                            {
                                uint t = ctx.R4;
                                uint u = (uint)0;
                                uint r = t - u;
                                ctx.N = (int)r < 0;
                                ctx.Z = r == 0;
                                ctx.C = t >= u;
                                ctx.V = (((int)t ^ (int)u) & ((int)t ^ (int)r)) < 0;
                            }
                            // N differing from V means signed less than zero. After the pass with
                            // R4 = 0, R4 becomes -1 and the loop ends.
                            if (ctx.N != ctx.V) break;
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    case 0x8096B78u:
                    {
                        // At target 0x8096B78, when byte 0 of the record equals 9, the output flag
                        // is set to 1 and both halfwords keep the values written earlier.
                        Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Memory.Read8(ctx.R3+0, 3507081481u);
                        {
                            uint t = ctx.R0;
                            uint u = (uint)9;
                            uint r = t - u;
                            ctx.N = (int)r < 0;
                            ctx.Z = r == 0;
                            ctx.C = t >= u;
                            ctx.V = (((int)t ^ (int)u) & ((int)t ^ (int)r)) < 0;
                        }
                        if (!ctx.Z) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                        {
                            uint t = (uint)1;
                            ctx.N = ((int)t) < 0;
                            ctx.Z = t == 0;
                            ctx.R0 = t;
                        }
                        Memory.Write8(ctx.R5, (byte)ctx.R0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    case 0x8096B84u:
                    {
                        // At target 0x8096B84, when byte 0 equals 9, the flag is set to 1 and
                        // output halfword +4 is replaced with the record's halfword at +14.
                        Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Memory.Read8(ctx.R3+0, 3506688259u);
                        {
                            uint t = ctx.R0;
                            uint u = (uint)9;
                            uint r = t - u;
                            ctx.N = (int)r < 0;
                            ctx.Z = r == 0;
                            ctx.C = t >= u;
                            ctx.V = (((int)t ^ (int)u) & ((int)t ^ (int)r)) < 0;
                        }
                        if (!ctx.Z) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 2, 0);
                            {
                                uint t = (uint)1;
                                ctx.N = ((int)t) < 0;
                                ctx.Z = t == 0;
                                ctx.R0 = t;
                            }
                            Memory.Write8(ctx.R5, (byte)ctx.R0);
                            ctx.R0 = Loads.Halfword(ctx.R3+14, 3161504880u);
                            Memory.Write16(ctx.R5+4, (ushort)ctx.R0);
                        }
                        break;
                    }
                    default:
                        // Any entry that is not one of the three targets above raises SwitchError
                        // with the dispatch address and the entry that was read.
                        throw SwitchError("sub_8096AF8", 0x8096B2Cu, entry);
                    }
                }
            }
            // epilogue: pop {r4,r5,r6} ; pop {r0} ; bx r0
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Restores R4, R5 and R6 from the three words the prologue stored first, then moves
            // R13 past them.
            uint t4 = ctx.R13;
            ctx.R4 = Memory.Read32(t4, 1191200512u);
            ctx.R5 = Memory.Read32(t4 + 4, 1191200512u);
            ctx.R6 = Memory.Read32(t4 + 8, 1191200512u);
            Cycles -= CPUTiming.SequentialSaving(t4, 3);
            ctx.R13 = t4 + 12;
            uint t5 = ctx.R13;
            // The saved R14 is popped into R0, so R0 carries no result out of this method.
            ctx.R0 = Memory.Read32(t5, 3039868208u);
            ctx.R13 = t5 + 4;
            uint dest = ctx.R0;
            Cycles += CPUTiming.JumpCycles(dest, (dest & 1u) != 0);
            // When the popped address differs from the entry return address, an address inside
            // this method's own body raises JumpError, and any other address goes to IndirectJump.
            // For example, 0x8096B00 gives 6, which is under 158, so it throws. An address below
            // 0x8096AFA wraps to a huge unsigned value and jumps instead.
            if ((dest & ~1u) != ret) {
                if ((dest & ~1u) - 0x8096AFAu < 158u) {
                    throw JumpError("sub_8096AF8", 0x8096B96u, dest);
                }
                IndirectJump(ctx, dest);
            }
        }

        /// <summary>
        /// Takes a search value in the low byte of R0 and asks GetJobSlotInfo for slots 0 to 7 in
        /// turn. It stops at the first record whose byte 0 is 6, byte 1 is 2 and byte 4 equals that
        /// value. The result in R0 is that record's signed halfword at +14, or 0 when nothing
        /// matches, so a stored 0 looks the same as no match.
        /// </summary>
        public static void sub_8096B98(RecompContext ctx) {
            uint ret = ctx.R14 & ~1u;
            Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint t0 = ctx.R13;
            uint t1 = t0 - 3 * 4;
            Memory.Write32(t1 + 0 * 4, ctx.R4);
            Memory.Write32(t1 + 1 * 4, ctx.R5);
            Memory.Write32(t1 + 2 * 4, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(t1, 3);
            ctx.R13 -= 3 * 4;
            // R5 keeps the zero-extended search value, and R4 is the slot counter starting at 0.
            ctx.R0 = ctx.R0 << (byte)24;
            ctx.R5 = ctx.R0 >> (byte)24;
            ctx.R4 = (uint)0;
            // Records whether the loop ended on a match, so the zero default below is skipped once
            // a value has been loaded.
            bool found = false;
            while (true) {
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                // Passes the counter's low byte as the slot index; counters 0 to 7 pass through
                // unchanged.
                ctx.R0 = ctx.R4 << (byte)24;
                {
                    uint t = ctx.R0 >> (byte)24;
                    ctx.N = (int)t < 0;
                    ctx.Z = t == 0;
                    ctx.C = (ctx.R0 & 0x800000u) != 0;
                    ctx.R0 = t;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8096BA9u;
                Funcs.GetJobSlotInfo(ctx);
                if (IsUnwinding && !TryResumeAt(0x8096BA8u)) return;
                Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // R1 holds the returned record pointer. The three byte tests run in order, and the
                // first one that fails moves on to the next slot.
                ctx.R1 = ctx.R0;
                ctx.R0 = Memory.Read8(ctx.R1+0, 3507015944u);
                {
                    uint t = ctx.R0 - 6;
                    ctx.Z = t == 0;
                }
                if (!ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Memory.Read8(ctx.R1+1, 3506819333u);
                    {
                        uint t = ctx.R0 - 2;
                        ctx.Z = t == 0;
                    }
                    if (!ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Memory.Read8(ctx.R1+4, 3506622722u);
                        {
                            uint t = ctx.R0;
                            uint u = ctx.R5;
                            uint r = t - u;
                            ctx.Z = r == 0;
                            ctx.C = t >= u;
                            ctx.V = (((int)t ^ (int)u) & ((int)t ^ (int)r)) < 0;
                        }
                        if (!ctx.Z) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            {
                                uint t = (uint)14;
                                ctx.N = ((int)t) < 0;
                                ctx.Z = t == 0;
                                ctx.R2 = t;
                            }
                            // Loads the halfword at record +14 sign-extended, so a stored 0xFFFE
                            // comes back as 0xFFFFFFFE, which is -2.
                            ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 872494081u);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            found = true;
                            break;
                        }
                    }
                }
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // After the increment, Z clear with N equal to V means signed greater than 7. The
                // loop therefore ends when R4 reaches 8, after visiting slots 0 through 7.
                ctx.R4 = ctx.R4 + 1;
                {
                    uint t = ctx.R4;
                    uint u = (uint)7;
                    uint r = t - u;
                    ctx.N = (int)r < 0;
                    ctx.Z = r == 0;
                    ctx.C = t >= u;
                    ctx.V = (((int)t ^ (int)u) & ((int)t ^ (int)r)) < 0;
                }
                if (!ctx.Z && ctx.N == ctx.V) break;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            if (!found) {
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                uint t = (uint)0;
                ctx.N = ((int)t) < 0;
                ctx.Z = t == 0;
                ctx.R0 = t;
            }
            // epilogue: pop {r4,r5} ; pop {r1} ; bx r1
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint te = ctx.R13;
            ctx.R4 = Memory.Read32(te, 1191724808u);
            ctx.R5 = Memory.Read32(te + 4, 1191724808u);
            Cycles -= CPUTiming.SequentialSaving(te, 2);
            ctx.R13 = te + 8;
            uint tp = ctx.R13;
            // Here the return address is popped into R1, which leaves the result in R0 intact.
            ctx.R1 = Memory.Read32(tp, 3039868208u);
            ctx.R13 = tp + 4;
            uint dest = ctx.R1;
            Cycles += CPUTiming.JumpCycles(dest, (dest & 1u) != 0);
            // Uses the same return check as sub_8096AF8, with a body range of 54 bytes starting at
            // 0x8096B9A.
            if ((dest & ~1u) != ret) {
                if ((dest & ~1u) - 0x8096B9Au < 54u) {
                    throw JumpError("sub_8096B98", 0x8096BCEu, dest);
                }
                IndirectJump(ctx, dest);
            }
        }

        /// <summary>
        /// Walks eight 20-byte records and calls ResetJobSlot with the slot number for each record
        /// whose first byte is between 7 and 9 inclusive. It then calls ShiftJobSlotsDown and then
        /// SortJobSlots, without loading new arguments before either call.
        /// </summary>
        public static void sub_8096BD0(RecompContext ctx) {
            uint ret = ctx.R14 & ~1u;
            Cycles += 2 + CPUTiming.ROMFetch(3, 2, 1, 2, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint t0 = ctx.R13;
            uint t1 = t0 - 3 * 4;
            Memory.Write32(t1 + 0 * 4, ctx.R4);
            Memory.Write32(t1 + 1 * 4, ctx.R5);
            Memory.Write32(t1 + 2 * 4, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(t1, 3);
            ctx.R13 -= 3 * 4;
            ctx.R0 = 0x0203B490u;
            ctx.R0 = Loads.Word(ctx.R0, 904934896u);
            ctx.R5 = ctx.R0;
            // R5 points at the current record and advances 20 bytes per slot in step with the
            // counter R4. Record n sits at the loaded pointer plus 0xF0 + 20*n, so slot 2 is at
            // pointer + 0x118.
            ctx.R5 = ctx.R5 + 0xf0;
            ctx.R4 = (uint)0;
            while (true) {
                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                ctx.R0 = Memory.Read8(ctx.R5+0, 3691371525u);
                {
                    uint t = ctx.R0;
                    uint u = (uint)9;
                    uint r = t - u;
                    ctx.N = (int)r < 0;
                    ctx.Z = r == 0;
                    ctx.V = (((int)t ^ (int)u) & ((int)t ^ (int)r)) < 0;
                }
                // Bytes are zero-extended, so these signed compares act like unsigned ones. A
                // value above 9 skips the slot, then a value below 7 skips it, which leaves 7, 8
                // or 9 to be reset.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint t = ctx.R0;
                        uint u = (uint)7;
                        uint r = t - u;
                        ctx.N = (int)r < 0;
                        ctx.V = (((int)t ^ (int)u) & ((int)t ^ (int)r)) < 0;
                    }
                    if (ctx.N != ctx.V) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // The slot number goes to ResetJobSlot in R0. The walk reads R4 and R5
                        // again after the call to continue.
                        ctx.R0 = ctx.R4 << (byte)24;
                        {
                            uint t = ctx.R0 >> (byte)24;
                            ctx.N = (int)t < 0;
                            ctx.Z = t == 0;
                            ctx.C = (ctx.R0 & 0x800000u) != 0;
                            ctx.R0 = t;
                        }
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8096BEFu;
                        Funcs.ResetJobSlot(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8096BEEu)) return;
                    }
                }
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R5 = ctx.R5 + 20;
                ctx.R4 = ctx.R4 + 1;
                {
                    uint t = ctx.R4;
                    uint u = (uint)7;
                    uint r = t - u;
                    ctx.N = (int)r < 0;
                    ctx.Z = r == 0;
                    ctx.C = t >= u;
                    ctx.V = (((int)t ^ (int)u) & ((int)t ^ (int)r)) < 0;
                }
                // The loop continues while R4 is at most 7, so 8 slots are visited, as in
                // sub_8096B98.
                if (!ctx.Z && ctx.N == ctx.V) break;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8096BFBu;
            // Both calls run only after the reset pass, in this order. The TryResumeAt check after
            // each call decides whether the method keeps going while unwinding.
            Funcs.ShiftJobSlotsDown(ctx);
            if (IsUnwinding && !TryResumeAt(0x8096BFAu)) return;
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8096BFFu;
            Funcs.SortJobSlots(ctx);
            if (IsUnwinding && !TryResumeAt(0x8096BFEu)) return;
            // epilogue: pop {r4,r5} ; pop {r0} ; bx r0
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint te = ctx.R13;
            ctx.R4 = Memory.Read32(te, 1191200512u);
            ctx.R5 = Memory.Read32(te + 4, 1191200512u);
            Cycles -= CPUTiming.SequentialSaving(te, 2);
            ctx.R13 = te + 8;
            uint tp = ctx.R13;
            // The return address is popped into R0, overwriting whatever the last call left there.
            ctx.R0 = Memory.Read32(tp, 3029382288u);
            ctx.R13 = tp + 4;
            uint dest = ctx.R0;
            Cycles += CPUTiming.JumpCycles(dest, (dest & 1u) != 0);
            if ((dest & ~1u) != ret) {
                if ((dest & ~1u) - 0x8096BD2u < 54u) {
                    throw JumpError("sub_8096BD0", 0x8096C02u, dest);
                }
                IndirectJump(ctx, dest);
            }
        }

        /// <summary>
        /// Takes R0 as a pointer to an output byte and scans the same eight records as sub_8096BD0.
        /// The first record whose byte 0 is above 4 and whose byte +2 equals 4 has its slot number
        /// written to the output, and the method returns 1. Otherwise the output is left unchanged
        /// and the method returns 0.
        /// </summary>
        public static void sub_8096C08(RecompContext ctx) {
            uint ret = ctx.R14 & ~1u;
            Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint t0 = ctx.R13;
            // Only the return address is pushed, since this method makes no calls and uses only R0
            // to R3.
            Memory.Write32(t0 - 4, ctx.R14);
            ctx.R13 = t0 - 4;
            ctx.R3 = ctx.R0;
            ctx.R0 = 0x0203B490u;
            ctx.R0 = Loads.Word(ctx.R0, 837825008u);
            ctx.R1 = ctx.R0;
            ctx.R1 = ctx.R1 + 0xf0;
            ctx.R2 = (uint)0;
            bool found = false;
            while (true) {
                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                ctx.R0 = Memory.Read8(ctx.R1+0, 3641170183u);
                {
                    uint t = ctx.R0;
                    uint u = (uint)4;
                    uint r = t - u;
                    ctx.Z = r == 0;
                    ctx.C = t >= u;
                }
                // C clear or Z set means unsigned lower or same, so bytes 0 to 4 skip the slot.
                // For example, 5 goes on to the byte +2 test while 4 does not.
                if (!ctx.C || ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Memory.Read8(ctx.R1+2, 3506753796u);
                    {
                        uint t = ctx.R0;
                        uint u = (uint)4;
                        uint r = t - u;
                        ctx.Z = r == 0;
                        ctx.C = t >= u;
                        ctx.V = (((int)t ^ (int)u) & ((int)t ^ (int)r)) < 0;
                    }
                    if (!ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                        // Writes the slot counter's low byte, for example 3 for the record at
                        // pointer + 0xF0 + 60.
                        Memory.Write8(ctx.R3, (byte)ctx.R2);
                        {
                            uint t = (uint)1;
                            ctx.N = ((int)t) < 0;
                            ctx.Z = t == 0;
                            ctx.R0 = t;
                        }
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        found = true;
                        break;
                    }
                }
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R1 = ctx.R1 + 20;
                ctx.R2 = ctx.R2 + 1;
                {
                    uint t = ctx.R2;
                    uint u = (uint)7;
                    uint r = t - u;
                    ctx.N = (int)r < 0;
                    ctx.Z = r == 0;
                    ctx.C = t >= u;
                    ctx.V = (((int)t ^ (int)u) & ((int)t ^ (int)r)) < 0;
                }
                // The loop ends once R2 passes 7, with no match found.
                if (!ctx.Z && ctx.N == ctx.V) break;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            if (!found) {
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                uint t = (uint)0;
                ctx.N = ((int)t) < 0;
                ctx.Z = t == 0;
                ctx.R0 = t;
            }
            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint tp = ctx.R13;
            // The return address is popped into R1, so the 0 or 1 result in R0 is kept.
            ctx.R1 = Memory.Read32(tp, 0u);
            ctx.R13 = tp + 4;
            uint dest = ctx.R1;
            Cycles += CPUTiming.JumpCycles(dest, (dest & 1u) != 0);
            // Addresses in the 48 bytes starting at 0x8096C0A lie inside this method and raise
            // JumpError instead of jumping.
            if ((dest & ~1u) != ret) {
                if ((dest & ~1u) - 0x8096C0Au < 48u) {
                    throw JumpError("sub_8096C08", 0x8096C38u, dest);
                }
                IndirectJump(ctx, dest);
            }
        }
    }
}
