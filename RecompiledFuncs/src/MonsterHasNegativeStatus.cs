/*
 * These three routines each read a word pointer from offset 112 of the structure whose address is
 * in R0. They test fields behind that pointer and return 1 or 0 in R0, with N and Z set to match.
 * Along the way each one adds cycles to the shared scheduler counter and calls HandleEvents once
 * Cycles reaches NextEvent. Each saves its return address (and R4 where R4 is clobbered) on the
 * emulated stack at ctx.R13 and restores it before leaving. On exit the popped return address is
 * compared with the R14 seen on entry, and only a mismatch leads to a range check and an indirect
 * jump.
 */
using LibRecomp;
using static LibRecomp.Recomp;
using static AGBModern.Scheduler;
using Memory = AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void MonsterHasNegativeStatus(RecompContext ctx) {
            // Bit 0 only marks the instruction set mode, so it is cleared here before being
            // compared with the popped return address at the end.
            uint lr = ctx.R14 & ~1U;

            // Sets Z, C and V as an unsigned subtraction left - right would, but leaves N
            // untouched, so any caller that needs a signed greater-than test must set N itself.
            void Compare(uint left, uint right) {
                uint diff = left - right;
                ctx.Z = diff == 0u;
                ctx.C = left >= right;
                // Overflow happens only when the operands differ in sign and the difference's sign
                // differs from left, for example 0x80000000 - 1.
                ctx.V = (int)((left ^ right) & (left ^ diff)) < 0;
            }

            bool IsEqual(uint value) {
                Compare(ctx.R0, value);
                return ctx.Z;
            }

            // Adds the extra cycles of a taken branch; returning true ends the search with result
            // 1.
            bool BranchTaken() {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return true;
            }

            void NextCompare() {
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            }

            // Replaces R0 with the byte at R12 + offset; R12 must already hold the pointer loaded
            // on entry.
            void LoadStatusByte(uint offset, uint tag) {
                Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R12;
                ctx.R0 += offset;
                ctx.R0 = Memory.Read8(ctx.R0, tag);
            }

            void SetResult(uint value) {
                ctx.N = (int)value < 0;
                ctx.Z = value == 0u;
                ctx.R0 = value;
            }

            // Returns true at the first test that matches and false only after every test and both
            // loops fail. R0 arrives holding the byte at offset 168, which matches if it is 1, 3
            // or 4.
            bool FindNegativeStatus() {
                if (IsEqual(1)) return BranchTaken();
                NextCompare();
                if (IsEqual(3)) return BranchTaken();
                NextCompare();
                if (IsEqual(4)) return BranchTaken();

                LoadStatusByte(172, 3509768498u);
                if (!IsEqual(0)) return BranchTaken();

                LoadStatusByte(176, 3489779713u);
                // Only Z is updated here. A byte equal to 5 skips the nonzero test, so 5 at offset
                // 176 is not a match, while any other nonzero value is.
                ctx.Z = ctx.R0 - 5u == 0u;
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    NextCompare();
                    if (!IsEqual(0)) return BranchTaken();
                }

                LoadStatusByte(188, 3508982054u);
                if (!IsEqual(0)) return BranchTaken();

                LoadStatusByte(200, 3491876897u);
                if (IsEqual(1)) return BranchTaken();
                NextCompare();
                if (IsEqual(2)) return BranchTaken();

                LoadStatusByte(208, 3491418138u);
                if (IsEqual(1)) return BranchTaken();

                LoadStatusByte(220, 3491090453u);
                if (IsEqual(2)) return BranchTaken();

                LoadStatusByte(232, 3490762768u);
                if (IsEqual(1)) return BranchTaken();
                NextCompare();
                if (IsEqual(2)) return BranchTaken();

                LoadStatusByte(236, 3490304009u);
                if (IsEqual(1)) return BranchTaken();

                LoadStatusByte(245, 3506753796u);
                if (!IsEqual(0)) return BranchTaken();

                LoadStatusByte(253, 3489779713u);
                if (!IsEqual(0)) return true;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // R2 becomes 140 << 1 = 280 bytes past R12. R4 serves as the bit-0 mask, which is
                // why R4 was pushed on entry.
                ctx.R3 = 0;
                ctx.R4 = 1;
                ctx.R2 = 140;
                ctx.R2 <<= 1;
                ctx.R2 += ctx.R12;

                // Walks 8-byte records starting at offset 280. A record matches only when bit 0 is
                // set in both its first and its second byte.
                while (true) {
                    Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    if (Cycles >= NextEvent) {
                        HandleEvents(ctx);
                    }
                    ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
                    ctx.R0 = ctx.R4;
                    ctx.R0 &= ctx.R1;
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R1 = Memory.Read8(ctx.R2 + 1, 1074282504u);
                        ctx.R0 = ctx.R4;
                        ctx.R0 &= ctx.R1;
                        if (!IsEqual(0)) return BranchTaken();
                    }

                    Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R2 += 8;
                    ctx.R3++;
                    uint count = ctx.R3;
                    uint diff = count - 3u;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0u;
                    ctx.V = (int)((count ^ 3u) & (count ^ diff)) < 0;
                    // Breaks on signed greater-than, i.e. when R3 - 3 is positive. R3 takes the
                    // values 1, 2 and 3 and stays in the loop, then breaks at 4, so four records
                    // are checked, at offsets 280, 288, 296 and 304.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                ctx.R3 = 0;
                ctx.R1 = 269;
                ctx.R1 += ctx.R12;

                // Checks consecutive bytes starting at offset 269; any nonzero byte is a match.
                while (true) {
                    Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    if (Cycles >= NextEvent) {
                        HandleEvents(ctx);
                    }
                    ctx.R0 = ctx.R1 + ctx.R3;
                    ctx.R0 = Memory.Read8(ctx.R0, 3521368547u);
                    if (!IsEqual(0)) return BranchTaken();

                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R3++;
                    Compare(ctx.R3, 4);
                    // Compare does not set N, so it is set here for the greater-than test. The
                    // loop ends when R3 reaches 5, after indices 0 to 4, that is offsets 269
                    // through 273.
                    ctx.N = (int)(ctx.R3 - 4u) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                return false;
            }

            Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 1, 1);

            if (Cycles >= NextEvent) {
                HandleEvents(ctx);
            }

            // Pushes R4 and then R14, with R4 at the lower address, matching the pop order in the
            // epilogue. The SequentialSaving credit is subtracted once both writes are done.
            uint r13 = ctx.R13;
            uint frame = r13 - 8;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(frame, 2);
            ctx.R13 = r13 - 8;

            // R12 keeps the pointer loaded from offset 112 for every later LoadStatusByte call,
            // while R0 receives the first byte to be tested.
            ctx.R0 = Loads.Word(ctx.R0 + 112, 816328872u);
            ctx.R12 = ctx.R0;
            ctx.R0 += 168;
            ctx.R0 = Memory.Read8(ctx.R0, 3493580859u);

            if (FindNegativeStatus()) {
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (Cycles >= NextEvent) {
                    HandleEvents(ctx);
                }
                SetResult(1);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                SetResult(0);
            }

            // Pops R4 first, then the saved R14 into R1, which restores R4 for the caller.
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint sp = ctx.R13;
            ctx.R4 = Memory.Read32(sp, 1191724808u);
            ctx.R13 = sp + 4;
            sp = ctx.R13;
            ctx.R1 = Memory.Read32(sp, 17629453u);
            ctx.R13 = sp + 4;
            uint r8 = ctx.R1;
            Cycles += CPUTiming.JumpCycles(r8, (r8 & 1U) != 0);
            // If the popped address equals the entry value, nothing more is needed, because
            // returning from this method resumes the caller.
            if ((r8 & ~1U) != lr) {
                // Unsigned wraparound turns this into a single range test. Only addresses from
                // 0x8070A5A up to 205 bytes beyond it throw; lower addresses wrap to large values
                // and fall through to IndirectJump.
                if ((r8 & ~1U) - 0x8070A5AU < 206U) {
                    throw Recomp.JumpError("MonsterHasNegativeStatus", 0x8070B22U, r8);
                }
                Recomp.IndirectJump(ctx, r8);
            }
        }

        /// <summary>
        /// Returns 1 when the byte at offset 168 behind the pointer at R0 + 112 is 1, 5 or 3, and 0
        /// otherwise. Only R14 is pushed, since no other register needs saving.
        /// </summary>
        public static void IsMonsterSleeping(RecompContext ctx) {
            uint lr = ctx.R14 & ~1U;

            bool IsEqual(uint value) {
                uint left = ctx.R0;
                uint diff = left - value;
                ctx.Z = diff == 0u;
                ctx.C = left >= value;
                ctx.V = (int)((left ^ value) & (left ^ diff)) < 0;
                return ctx.Z;
            }

            void SetResult(uint value) {
                ctx.N = (int)value < 0;
                ctx.Z = value == 0u;
                ctx.R0 = value;
            }

            // Stops at the first match; each failed test adds the cost of the next compare and
            // branch pair.
            bool HasSleepStatus() {
                if (IsEqual(1)) return true;
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (IsEqual(5)) return true;
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                return IsEqual(3);
            }

            Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);

            if (Cycles >= NextEvent) {
                HandleEvents(ctx);
            }

            uint r13 = ctx.R13;
            Memory.Write32(r13 - 4, ctx.R14);
            ctx.R13 = r13 - 4;

            ctx.R0 = Loads.Word(ctx.R0 + 112, 2013296640u);
            ctx.R0 += 168;
            ctx.R0 = Memory.Read8(ctx.R0, 3490041861u);

            if (HasSleepStatus()) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                SetResult(1);
            } else {
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                SetResult(0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint sp = ctx.R13;
            ctx.R1 = Memory.Read32(sp, 0u);
            ctx.R13 = sp + 4;
            uint r8 = ctx.R1;
            Cycles += CPUTiming.JumpCycles(r8, (r8 & 1U) != 0);
            if ((r8 & ~1U) != lr) {
                // Uses the same wraparound range test as above, here covering 28 bytes from
                // 0x8070B2A.
                if ((r8 & ~1U) - 0x8070B2AU < 28U) {
                    throw Recomp.JumpError("IsMonsterSleeping", 0x8070B44U, r8);
                }
                Recomp.IndirectJump(ctx, r8);
            }
        }

        /// <summary>
        /// Returns 1 when the signed halfword at offset 14 is at most one quarter of the signed
        /// halfword at offset 16, both read through the pointer at R0 + 112, and 0 otherwise.
        /// </summary>
        public static void MonsterHasQuarterHp(RecompContext ctx) {
            uint lr = ctx.R14 & ~1U;

            void SetResult(uint value) {
                ctx.N = (int)value < 0;
                ctx.Z = value == 0u;
                ctx.R0 = value;
            }

            Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 1, 1);

            if (Cycles >= NextEvent) {
                HandleEvents(ctx);
            }

            uint r13 = ctx.R13;
            Memory.Write32(r13 - 4, ctx.R14);
            ctx.R13 = r13 - 4;

            ctx.R0 = Loads.Word(ctx.R0 + 112, 571482640u);
            // R1 keeps the base pointer because the first halfword load overwrites R0.
            ctx.R1 = ctx.R0;
            ctx.R2 = 16;
            ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 3657488896u);
            uint maxHp = ctx.R0;
            ctx.N = (int)maxHp < 0;
            // With V cleared, N == V means the halfword at offset 16 is non-negative.
            ctx.V = false;

            if (ctx.N == ctx.V) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // Adding 3 to a negative value makes the arithmetic shift below round toward zero,
                // like signed division by 4. For example, -5 becomes -2 and -2 >> 2 is -1, whereas
                // -5 >> 2 alone would give -2.
                ctx.R0 += 3;
            }

            Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R2 = 14;
            ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 1115767425u);
            // For a positive value, 100 >> 2 gives 25 with no adjustment.
            ctx.R0 = (uint)((int)ctx.R0 >> 2);

            uint hp = ctx.R1;
            uint quarter = ctx.R0;
            uint diff = hp - quarter;
            ctx.N = (int)diff < 0;
            ctx.Z = diff == 0u;
            ctx.C = hp >= quarter;
            ctx.V = (int)((hp ^ quarter) & (hp ^ diff)) < 0;

            // This is a signed less-than-or-equal test. With a quarter of 25, a halfword of 25 at
            // offset 14 yields 1 and 26 yields 0.
            if (ctx.Z || ctx.N != ctx.V) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                SetResult(1);
            } else {
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                SetResult(0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint sp = ctx.R13;
            ctx.R1 = Memory.Read32(sp, 3036722432u);
            ctx.R13 = sp + 4;
            uint r8 = ctx.R1;
            Cycles += CPUTiming.JumpCycles(r8, (r8 & 1U) != 0);
            if ((r8 & ~1U) != lr) {
                // Same wraparound range test, covering 34 bytes from 0x8070B4A; addresses outside
                // it go to IndirectJump.
                if ((r8 & ~1U) - 0x8070B4AU < 34U) {
                    throw Recomp.JumpError("MonsterHasQuarterHp", 0x8070B6AU, r8);
                }
                Recomp.IndirectJump(ctx, r8);
            }
        }
    }
}
