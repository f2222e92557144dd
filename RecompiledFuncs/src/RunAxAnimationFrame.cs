/*
 * These routines step a record through a list of 12-byte entries, working on a shared
 * RecompContext register set and emulated memory and adding the cost of every fetch and access to
 * Scheduler.Cycles. RunAxAnimationFrame takes the record pointer in R0 and uses the halfword at +0
 * as flag bits. It counts down halfwords at +4 and +2, copies the next entry into the record once
 * both reach zero, and treats an entry whose first byte is zero as the end of the list.
 * DoAxFrame_800558C calls it when bit 15 is set and the halfword at +32 is negative. It then adds
 * its R1 and R2 arguments to the copied halfwords and passes the record to sub_800533C. Each
 * routine saves registers on the emulated stack at R13 and ends by returning to its C# caller or
 * by jumping indirectly to the popped address.
 */
using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;
using static AGBModern.Memory;
using AGBModern;
namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Advances one record by one step: it checks the flags, runs the hold and delay
        /// countdowns, and, when they expire, loads the entry at the current list pointer. It may
        /// also restart the list or mark it as finished.
        /// </summary>
        public static void RunAxAnimationFrame(RecompContext ctx) {
            // The link value on entry, with bit 0 cleared; the epilogue compares the popped return
            // address with it to decide whether an ordinary C# return is enough.
            var startAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + ROMFetch(4, 1, 2, 0, 1);
            // Pending scheduler events are serviced only here at entry, not at any later point in
            // the routine.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
              }
            var R13 = ctx.R13;
            var __orig_R13 = ctx.R13;
            // R4 and R14 are stored as two words just below R13, and R13 is lowered by 8 only
            // after both writes; SequentialSaving then takes back part of the charge for the
            // second, sequential access.
            var __push_address = R13 - 8;
            Write32(__push_address, ctx.R4);
            Write32(__push_address + 4, ctx.R14);
            Scheduler.Cycles -= SequentialSaving(__push_address, 2);
            ctx.R13 = R13 = (uint)(__orig_R13 - 8);
            ctx.R4 = ctx.R0;
            // The record's flag halfword. The step continues only if bit 15 is set and bit 13
            // (128<<6 = 8192) is clear: flags 0x8000 give R0 = 1, but 0xA000 forces R0 = 0 and the
            // routine returns at L1.
            ctx.R1 = Halfword(ctx.R4, 25166208u);
            ctx.R0 = 128u;
            ctx.R0 <<= 6;
            ctx.R0 &= ctx.R1;
            ctx.Z = ctx.R0 == 0u;
            if (ctx.Z) {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0u;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L0;
            }
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = ctx.R1 >> 15;
        L0:
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            {
                var tmp = ctx.R0; var imm = 0u;
                var diff = tmp - imm;
                ctx.N = (int)(diff) < 0;
                ctx.Z = diff == 0u;
                ctx.C = tmp >= imm;
                ctx.V = (int)((tmp ^ imm) & (tmp ^ diff)) < 0;
            }
            // R0 is zero here when bit 13 was set or bit 15 was clear; in both cases nothing in
            // the record changes.
            if (ctx.Z) {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + ROMFetch(2, 0, 1, 1, 1);
                ctx.R1 = 32;
                // Halfword +32 is sign-extended. After the compare with zero, N != V means it is
                // negative. A negative value bypasses the counters and goes straight to the
                // end-of-list check and entry load.
                ctx.R0 = SignedHalfword(ctx.R4 + ctx.R1, 671098880u);
                ctx.R3 = Halfword(ctx.R4, 3676429089u);
                {
                    var tmp = ctx.R0; var imm = 0u;
                    var diff = tmp - imm;
                    ctx.N = (int)(diff) < 0;
                    ctx.V = (int)((tmp ^ imm) & (tmp ^ diff)) < 0;
                }
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
                    // 128<<7 is bit 14 of the flags held in R3; while it is set the routine
                    // returns without touching any counter.
                    ctx.R0 = 128u;
                    ctx.R0 <<= 7;
                    ctx.R0 &= ctx.R3;
                    {
                        var tmp = ctx.R0; var imm = 0u;
                        var diff = tmp - imm;
                        ctx.N = (int)(diff) < 0;
                        ctx.Z = diff == 0u;
                        ctx.C = tmp >= imm;
                        ctx.V = (int)((tmp ^ imm) & (tmp ^ diff)) < 0;
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L1;
                    }
                    Scheduler.Cycles += 3 + ROMFetch(2, 1, 2, 1, 2);
                    // Counts up the halfword at +6 and stops at 30000: a stored 29999 is not
                    // greater than 29999, so 30000 is written; after that the signed-greater test
                    // skips the write.
                    ctx.R2 = Halfword(ctx.R4 + 6, 1579245089u);
                    ctx.R0 = 6;
                    ctx.R1 = SignedHalfword(ctx.R4 + ctx.R0, 1115767425u);
                    ctx.R0 = 29999u;
                    {
                        var tmp = ctx.R1; var imm = ctx.R0;
                        var diff = tmp - imm;
                        ctx.N = (int)(diff) < 0;
                        ctx.Z = diff == 0u;
                        ctx.V = (int)((tmp ^ imm) & (tmp ^ diff)) < 0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R0 = ctx.R2 + 1u;
                        Write16(ctx.R4 + 6, (ushort)ctx.R0);
                    }
                    Scheduler.Cycles += 2 + ROMFetch(1, 0, 2, 0, 2);
                    // While the signed halfword at +4 is nonzero, it is decremented and the
                    // routine returns, so each call uses up one unit of delay before the hold
                    // counter at +2 is touched.
                    ctx.R1 = Halfword(ctx.R4 + 4, 1587568288u);
                    ctx.R2 = 4;
                    ctx.R0 = SignedHalfword(ctx.R4 + ctx.R2, 3490041861u);
                    {
                        var tmp = ctx.R0; var imm = 0u;
                        var diff = tmp - imm;
                        ctx.Z = diff == 0u;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += ROMFetch(1, 1, 1, 0, 0);
                        {
                            var tmp = ctx.R1; var imm = 1u;
                            var diff = tmp - imm;
                            ctx.N = (int)(diff) < 0;
                            ctx.Z = diff == 0u;
                            ctx.C = tmp >= imm;
                            ctx.V = (int)((tmp ^ imm) & (tmp ^ diff)) < 0;
                            ctx.R0 = diff;
                        }
                        Write16(ctx.R4 + 4, (ushort)ctx.R0);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L1;
                    }
                    Scheduler.Cycles += 2 + ROMFetch(1, 0, 2, 0, 2);
                    // Decrements the hold counter at +2 when it is nonzero. Shifting the new value
                    // left by 16 makes the signed test use only its 16 stored bits. From 5, the
                    // value 4 is written and the routine returns; from 1, 0 is written and the
                    // next entry is loaded.
                    ctx.R1 = Halfword(ctx.R4 + 2, 1587568288u);
                    ctx.R2 = 2;
                    ctx.R0 = SignedHalfword(ctx.R4 + ctx.R2, 3489976324u);
                    {
                        var tmp = ctx.R0; var imm = 0u;
                        var diff = tmp - imm;
                        ctx.Z = diff == 0u;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += ROMFetch(3, 1, 1, 0, 0);
                        ctx.R0 = ctx.R1 - 1u;
                        Write16(ctx.R4 + 2, (ushort)ctx.R0);
                        ctx.R0 <<= 16;
                        {
                            var tmp = ctx.R0; var imm = 0u;
                            var diff = tmp - imm;
                            ctx.N = (int)(diff) < 0;
                            ctx.Z = diff == 0u;
                            ctx.C = tmp >= imm;
                            ctx.V = (int)((tmp ^ imm) & (tmp ^ diff)) < 0;
                        }
                        if (!ctx.Z && ctx.N == ctx.V) {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto L1;
                        }
                    }
                }
                Scheduler.Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
                // The word at +44 is the current list pointer. A nonzero first byte at that
                // address means there is an entry to load; zero marks the end of the list.
                ctx.R0 = Word(ctx.R4 + 44, 671098880u);
                ctx.R0 = Read8(ctx.R0, 3507605777u);
                {
                    var tmp = ctx.R0; var imm = 0u;
                    var diff = tmp - imm;
                    ctx.Z = diff == 0u;
                }
                if (!ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
                    // At the end of the list, bit 12 (128<<5) of the flags chooses between
                    // restarting the list and stopping.
                    ctx.R0 = 128u;
                    ctx.R0 <<= 5;
                    ctx.R0 &= ctx.R3;
                    {
                        var tmp = ctx.R0; var imm = 0u;
                        var diff = tmp - imm;
                        ctx.N = (int)(diff) < 0;
                        ctx.Z = diff == 0u;
                        ctx.C = tmp >= imm;
                        ctx.V = (int)((tmp ^ imm) & (tmp ^ diff)) < 0;
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += ROMFetch(4, 1, 1, 0, 0);
                        // Sets flag bit 13 and returns. Bit 13 is the one tested at the top, so
                        // later calls return early until something clears it.
                        ctx.R1 = 128u;
                        ctx.R1 <<= 6;
                        {
                            var tmp = ctx.R1; var imm = 0u;
                            var sum = tmp + imm;
                            ctx.C = sum < tmp;
                            ctx.V = (int)((tmp ^ sum) & (imm ^ sum)) < 0;
                            ctx.R0 = (uint)sum;
                        }
                        ctx.R0 |= ctx.R3;
                        ctx.N = (int)(ctx.R0) < 0;
                        ctx.Z = ctx.R0 == 0u;
                        Write16(ctx.R4, (ushort)ctx.R0);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L1;
                    }
                    Scheduler.Cycles += 1 + ROMFetch(0, 0, 2, 1, 1);
                    // Restarts the list by copying the start pointer at +40 into the current
                    // pointer at +44.
                    ctx.R0 = Word(ctx.R4 + 40, 4026593280u);
                    Write32(ctx.R4 + 44, ctx.R0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    
                    // The link value handed to Rand32Bit is odd; if the call unwinds, resumption
                    // is tried at the same value minus one.
                    ctx.R14 = 134239563u;
                    Funcs.Rand32Bit(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134239562u)) {
                        return;
                    }
                    // Keeps only bit 0 of Rand32Bit's result, so the new delay at +4 is 0 or 1.
                    // The write relies on R4 still holding the record pointer after the call.
                    Scheduler.Cycles += ROMFetch(2, 1, 0, 0, 0);
                    ctx.R1 = 1u;
                    ctx.R0 &= ctx.R1;
                    Write16(ctx.R4 + 4, (ushort)ctx.R0);
                }
                Scheduler.Cycles += 11 + ROMFetch(3, 3, 3, 17, 1);
                // Sets flag bit 11 (128<<4 = 2048) to signal that a new entry was loaded;
                // DoAxFrame_800558C clears it after handing the record on.
                ctx.R1 = Halfword(ctx.R4, 17957138u);
                ctx.R2 = 128u;
                ctx.R2 <<= 4;
                ctx.R0 = ctx.R2;
                ctx.R0 |= ctx.R1;
                Write16(ctx.R4, (ushort)ctx.R0);
                // Copies the entry into the record. Byte 0 goes to +2 as the hold count, and the
                // halfwords at offsets 2, 4, 6, 8 and 10 go to +32, +12, +14, +16 and +18.
                ctx.R1 = Word(ctx.R4 + 44, 2153807968u);
                ctx.R0 = Read8(ctx.R1, 2286454856u);
                Write16(ctx.R4 + 2, (ushort)ctx.R0);
                ctx.R0 = Halfword(ctx.R1 + 2, 2290649224u);
                Write16(ctx.R4 + 32, (ushort)ctx.R0);
                ctx.R0 = Halfword(ctx.R1 + 4, 2294843592u);
                Write16(ctx.R4 + 12, (ushort)ctx.R0);
                ctx.R0 = Halfword(ctx.R1 + 6, 2299037960u);
                Write16(ctx.R4 + 14, (ushort)ctx.R0);
                ctx.R0 = Halfword(ctx.R1 + 8, 2303232328u);
                Write16(ctx.R4 + 16, (ushort)ctx.R0);
                ctx.R0 = Halfword(ctx.R1 + 10, 2018015304u);
                Write16(ctx.R4 + 18, (ushort)ctx.R0);
                // Byte 1 of the entry is stored as a whole word at +20 and also ORed into the word
                // at +24, so bits in +24 build up across entries rather than being replaced.
                ctx.R0 = Read8(ctx.R1 + 1, 2018146378u);
                Write32(ctx.R4 + 20, ctx.R0);
                ctx.R2 = Read8(ctx.R1 + 1, 1125139216u);
                ctx.R0 = Word(ctx.R4 + 24, 1637900704u);
                ctx.R0 |= ctx.R2;
                Write32(ctx.R4 + 24, ctx.R0);
                {
                    // Moves the list pointer past the 12-byte entry just copied and stores it back
                    // at +44 for the next load.
                    var tmp = ctx.R1; var imm = 12u;
                    var sum = tmp + imm;
                    ctx.N = (int)(sum) < 0;
                    ctx.Z = sum == 0u;
                    ctx.C = sum < tmp;
                    ctx.V = (int)((tmp ^ sum) & (imm ^ sum)) < 0;
                    ctx.R1 = (uint)sum;
                }
                Write32(ctx.R4 + 44, ctx.R1);
            }
        L1:
            Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            // Pops R4 first, then the saved R14 into R0, which becomes the return address.
            var R13_pop = ctx.R13;
            ctx.R4 = Read32(R13_pop, 1191200512u);
            ctx.R13 = (uint)(R13_pop + 4);
            var R13_ret = ctx.R13;
            ctx.R0 = Read32(R13_ret, 3052451312u);
            ctx.R13 = (uint)(R13_ret + 4);
            var __return_addr = ctx.R0;
            Scheduler.Cycles += JumpCycles(__return_addr, (__return_addr & 1) != 0);
                    // If the return address does not match the entry link value, the unsigned
                    // subtraction checks whether it lies in [134239422, 134239628). An address
                    // below 134239422 wraps to a huge value and fails the test, so control goes to
                    // IndirectJump rather than JumpError.
                    if ((__return_addr & ~1u) != startAddr) {
                if ((__return_addr & ~1u) - 134239422u < 206u) {
                    throw Recomp.JumpError("RunAxAnimationFrame", 134239626u, __return_addr);
                } else {
                    Recomp.IndirectJump(ctx, __return_addr);
                }
            }
        }
        /// <summary>
        /// Takes the record in R0, two offsets in R1 and R2, a value in R3 and two stack arguments,
        /// and runs the per-step sequence for records whose bit 15 is set.
        /// </summary>
        public static void DoAxFrame_800558C(RecompContext ctx) {
            var startAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + ROMFetch(6, 1, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
              }
            var R13 = ctx.R13;
            var __orig_R13 = ctx.R13;
            // Saves R4–R7 and R14 (20 bytes) and then lowers R13 by another 4 for an outgoing
            // argument slot. From here, R13+24 and R13+28 address the words at R13 on entry and
            // just above it.
            var __push_address = R13 - 20;
            Write32(__push_address, ctx.R4);
            Write32(__push_address + 4, ctx.R5);
            Write32(__push_address + 8, ctx.R6);
            Write32(__push_address + 12, ctx.R7);
            Write32(__push_address + 16, ctx.R14);
            Scheduler.Cycles -= SequentialSaving(__push_address, 5);
            ctx.R13 = R13 = (uint)(__orig_R13 - 20);
            ctx.R13 = (uint)(ctx.R13 - 4);
            // The arguments are moved into R4–R7, which the epilogue restores from the stack,
            // leaving R0–R3 free for the calls below.
            ctx.R5 = ctx.R0;
            ctx.R4 = ctx.R1;
            ctx.R6 = ctx.R2;
            ctx.R7 = ctx.R3;
            ctx.R0 = Halfword(ctx.R5, 671098880u);
            // Shifting the flags right by 15 isolates bit 15; if it is clear, the routine goes
            // straight to the epilogue.
            ctx.R0 >>= 15;
            {
                var tmp = ctx.R0; var imm = 0u;
                var diff = tmp - imm;
                ctx.N = (int)(diff) < 0;
                ctx.Z = diff == 0u;
                ctx.C = tmp >= imm;
                ctx.V = (int)((tmp ^ imm) & (tmp ^ diff)) < 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                ctx.R1 = 32;
                ctx.R0 = SignedHalfword(ctx.R5 + ctx.R1, 3657619970u);
                {
                    var tmp = ctx.R0; var imm = 0u;
                    var diff = tmp - imm;
                    ctx.N = (int)(diff) < 0;
                    ctx.V = (int)((tmp ^ imm) & (tmp ^ diff)) < 0;
                }
                // The step routine is called only when the sign-extended halfword at +32 is
                // negative (N != V); otherwise this call is skipped.
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    {
                        // Adding zero copies the record pointer into R0 as RunAxAnimationFrame's
                        // argument and sets the flags as a side effect.
                        var tmp = ctx.R5; var imm = 0u;
                        var sum = tmp + imm;
                        ctx.N = (int)(sum) < 0;
                        ctx.Z = sum == 0u;
                        ctx.C = sum < tmp;
                        ctx.V = (int)((tmp ^ sum) & (imm ^ sum)) < 0;
                        ctx.R0 = (uint)sum;
                    }
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    
                    ctx.R14 = 134239663u;
                    Funcs.RunAxAnimationFrame(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134239662u)) {
                        return;
                    }
                }
                Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                // Bit 15 is read again from memory because the call above can rewrite the flag
                // halfword.
                ctx.R0 = Halfword(ctx.R5, 671098880u);
                ctx.R0 >>= 15;
                {
                    var tmp = ctx.R0; var imm = 0u;
                    var diff = tmp - imm;
                    ctx.N = (int)(diff) < 0;
                    ctx.Z = diff == 0u;
                    ctx.C = tmp >= imm;
                    ctx.V = (int)((tmp ^ imm) & (tmp ^ diff)) < 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 8 + ROMFetch(6, 3, 8, 6, 4);
                    // Position halfwords: +8 = halfword +12 plus the R1 argument, and +10 =
                    // halfword +14 plus the R2 argument, each truncated to 16 bits.
                    ctx.R0 = Halfword(ctx.R5 + 12, 2166915368u);
                    ctx.R0 = ctx.R0 + ctx.R4;
                    Write16(ctx.R5 + 8, (ushort)ctx.R0);
                    ctx.R0 = Halfword(ctx.R5 + 14, 2171109736u);
                    ctx.R0 = ctx.R0 + ctx.R6;
                    Write16(ctx.R5 + 10, (ushort)ctx.R0);
                    ctx.R1 = ctx.R5;
                    ctx.R1 = ctx.R1 + 38;
                    // Stores the low byte of the first stack argument at +38 and the R3 argument
                    // at +30.
                    ctx.R0 = Word(ctx.R13 + 24, 2213512175u);
                    Write8(ctx.R1, (byte)ctx.R0);
                    Write16(ctx.R5 + 30, (ushort)ctx.R7);
                    // Sets up the arguments for sub_800533C: R0 and R1 from the words at +52 and
                    // +56, R2 pointing at the halfwords from +8, and R3 loaded from the second
                    // stack argument below.
                    ctx.R0 = Word(ctx.R5 + 52, 472521770u);
                    ctx.R1 = Word(ctx.R5 + 56, 839397896u);
                    ctx.R2 = ctx.R5;
                    ctx.R2 = ctx.R2 + 8;
                    ctx.R3 = 34;
                    // Computes 1 if the signed halfwords at +34 and +32 differ and 0 if they are
                    // equal. For 5 and 3, XOR gives 6, 0 − 6 = 0xFFFFFFFA, the OR gives
                    // 0xFFFFFFFE, and >> 31 gives 1; equal values give 0 at every step.
                    ctx.R4 = SignedHalfword(ctx.R5 + ctx.R3, 1605066667u);
                    ctx.R6 = 32;
                    ctx.R3 = SignedHalfword(ctx.R5 + ctx.R6, 1113801315u);
                    ctx.R4 = ctx.R4 ^ ctx.R3;
                    {
                        var tmp = 0u; var imm = ctx.R4;
                        var diff = tmp - imm;
                        ctx.V = (int)((tmp ^ imm) & (tmp ^ diff)) < 0;
                        ctx.R3 = (uint)diff;
                    }
                    ctx.R3 |= ctx.R4;
                    // The carry flag takes bit 30, the last bit shifted out by the right shift of
                    // 31.
                    ctx.C = (ctx.R3 & (1 << 30)) != 0u;
                    ctx.R3 >>= 31;
                    ctx.N = (int)(ctx.R3) < 0;
                    ctx.Z = ctx.R3 == 0u;
                    // The 0/1 change indicator goes in the reserved slot at R13 as sub_800533C's
                    // stack argument.
                    Write32(ctx.R13, ctx.R3);
                    ctx.R3 = Word(ctx.R13 + 28, 4272488104u);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    
                    ctx.R14 = 134239725u;
                    Funcs.sub_800533C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134239724u)) {
                        return;
                    }
                    Scheduler.Cycles += 2 + ROMFetch(4, 0, 1, 2, 1);
                    // Copies +32 into +34 so that the next call's change indicator is measured
                    // against this step's value.
                    ctx.R0 = Halfword(ctx.R5 + 32, 2284423209u);
                    Write16(ctx.R5 + 34, (ushort)ctx.R0);
                    ctx.R1 = Halfword(ctx.R5, 16777472u);
                    ctx.R0 = 128u;
                    ctx.R0 <<= 4;
                    ctx.R0 &= ctx.R1;
                    {
                        var tmp = ctx.R0; var imm = 0u;
                        var diff = tmp - imm;
                        ctx.N = (int)(diff) < 0;
                        ctx.Z = diff == 0u;
                        ctx.C = tmp >= imm;
                        ctx.V = (int)((tmp ^ imm) & (tmp ^ diff)) < 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + ROMFetch(1, 2, 1, 0, 1);
                        // 63487 is 0xF7FF: the AND clears flag bit 11, which RunAxAnimationFrame
                        // sets when it loads a new entry, and leaves the other low 16 bits as they
                        // were.
                        ctx.R0 = 63487u;
                        ctx.R0 &= ctx.R1;
                        ctx.N = (int)(ctx.R0) < 0;
                        ctx.Z = ctx.R0 == 0u;
                        Write16(ctx.R5, (ushort)ctx.R0);
                    }
                }
            }
            Scheduler.Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            // Releases the 4-byte argument slot before restoring R4–R7, so the pops read the words
            // saved at entry.
            ctx.R13 = (uint)(ctx.R13 + 4);
            var R13_pop = ctx.R13;
            ctx.R4 = Read32(R13_pop + 0, 1191200512u);
            ctx.R5 = Read32(R13_pop + 4, 1191200512u);
            ctx.R6 = Read32(R13_pop + 8, 1191200512u);
            ctx.R7 = Read32(R13_pop + 12, 1191200512u);
            Scheduler.Cycles -= SequentialSaving(R13_pop, 4);
            ctx.R13 = (uint)(R13_pop + 16);
            var R13_ret = ctx.R13;
            ctx.R0 = Read32(R13_ret, 0u);
            ctx.R13 = (uint)(R13_ret + 4);
            var __return_addr = ctx.R0;
            Scheduler.Cycles += JumpCycles(__return_addr, (__return_addr & 1) != 0);
                    if ((__return_addr & ~1u) != startAddr) {
                // The unsigned check matches return addresses in [134239630, 134239760); lower
                // addresses wrap and go to IndirectJump.
                if ((__return_addr & ~1u) - 134239630u < 130u) {
                    throw Recomp.JumpError("DoAxFrame_800558C", 134239752u, __return_addr);
                } else {
                    Recomp.IndirectJump(ctx, __return_addr);
                }
            }
        }
        /// <summary>
        /// Reads the word at R0+4 and passes it as R0 to sub_800561C, saving and restoring only
        /// R14.
        /// </summary>
        public static void sub_8005610(RecompContext ctx) {
            var startAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + ROMFetch(0, 1, 2, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
              }
            var R13 = ctx.R13;
            var __orig_R13 = ctx.R13;
            var __push_address = R13 - 4;
            Write32(__push_address, ctx.R14);
            ctx.R13 = R13 = (uint)(__orig_R13 - 4);
            ctx.R0 = Word(ctx.R0 + 4, 4160944130u);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            
            ctx.R14 = 134239769u;
            Funcs.sub_800561C(ctx);
            // If the call is unwinding and resumption at the link value minus one fails, the
            // routine returns at once without popping its saved R14.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134239768u)) {
                return;
            }
            Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            var R13_pop = ctx.R13;
            // The saved link value is popped into R0, so on return R0 holds that address and not
            // any result left by sub_800561C.
            ctx.R0 = Read32(R13_pop, 3052451312u);
            ctx.R13 = (uint)(R13_pop + 4);
            var __return_addr = ctx.R0;
            Scheduler.Cycles += JumpCycles(__return_addr, (__return_addr & 1) != 0);
                    if ((__return_addr & ~1u) != startAddr) {
                // This range is 10 bytes wide, starting at 134239762; return addresses outside it
                // are passed to IndirectJump.
                if ((__return_addr & ~1u) - 134239762u < 10u) {
                    throw Recomp.JumpError("sub_8005610", 134239770u, __return_addr);
                } else {
                    Recomp.IndirectJump(ctx, __return_addr);
                }
            }
        }
    }
}
