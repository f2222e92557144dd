/*
 * Emulates a guest CPU routine on the ctx register file and emulated Memory, leading up to an
 * optional call to SpawnWildMon. It advances a halfword counter at a fixed offset from a base
 * pointer and compares the new value to a table threshold. It counts the qualifying entities in a
 * 16-slot list and may report a tracked entity through a message call. It then picks an id and
 * level and builds a spawn record in stack locals. R6 holds the base pointer loaded from 0x203b418
 * for the whole routine, every block charges Scheduler.Cycles, and every exit path except an
 * unwinding return passes through the common epilogue at l_8043534.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Runs the routine against ctx. R14 on entry is the return address, and R4 to R8 are
        /// restored before the normal return.
        /// </summary>
        public static void TrySpawnWildMonster(RecompContext ctx) {
            // Holds the entry return address with the Thumb bit cleared. The epilogue compares the
            // popped address against it to choose between a plain return and IndirectJump.
            uint value = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 4, 4, 2, 2);
            // Lets pending scheduler events run before any guest state is changed.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Saves R4 to R7 and the return address as five descending words below the entry SP.
            // The epilogue's pops read them back in this layout.
            uint stackBase = ctx.R13;
            // push {r4, r5, r6, r7, lr}
            Memory.Write32(stackBase - 20, ctx.R4);
            Memory.Write32(stackBase - 16, ctx.R5);
            Memory.Write32(stackBase - 12, ctx.R6);
            Memory.Write32(stackBase - 8, ctx.R7);
            Memory.Write32(stackBase - 4, ctx.R14);
            // The five stores form one consecutive run, so the sequential saving for five words is
            // taken back off the cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stackBase - 20, 5);
            ctx.R13 = stackBase - 20;
            // R8 is copied through R7 and pushed on its own. The epilogue pops it into R3 and
            // moves it back, which leaves R8 free to hold the entity found below.
            ctx.R7 = ctx.R8;
            uint stackBase2 = ctx.R13;
            // push {r7}
            Memory.Write32(stackBase2 - 4, ctx.R7);
            ctx.R13 = stackBase2 - 4;
            // Reserves 20 bytes of locals. SpawnWildMon later receives a pointer to this area as
            // its record.
            ctx.R13 -= 20;
            ctx.R0 = 0x0u;
            ctx.R8 = ctx.R0;
            ctx.R0 = 0x203b418u;
            // R6 is the base pointer read from 0x203b418. It stays fixed for every base+offset
            // access below.
            ctx.R6 = Loads.Word(ctx.R0, 0x18701870u);
            ctx.R1 = 0x664u;
            ctx.R0 = ctx.R6 + ctx.R1;
            ctx.R2 = 0x0u;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 0xd100d100u);
            uint apsr;
            apsr = ctx.R0;
            apsr = apsr - 0x0u;
            ctx.N = (int)apsr < 0;
            ctx.Z = apsr == 0;
            ctx.C = ctx.R0 >= 0x0u;
            ctx.V = (int)((ctx.R0 ^ 0x0u) & (ctx.R0 ^ apsr)) < 0;
            // A zero signed halfword at base+0x664 ends the routine at once, before the counter is
            // touched.
            if (ctx.Z != true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_8043534;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // R1 becomes 0x664 - 0x20 = 0x644, so this reads the byte at base+0x644.
            ctx.R1 = ctx.R1 - 0x20u;
            ctx.R0 = ctx.R6 + ctx.R1;
            ctx.R0 = Memory.Read8(ctx.R0, 0xd105d105u);
            apsr = ctx.R0;
            apsr = apsr - 0x15u;
            ctx.Z = apsr == 0;
            // The byte at base+0x37fd matters only when the 0x644 byte equals 0x15. A non-zero
            // byte there exits, and a zero byte falls through like any other value.
            if (ctx.Z != true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                ctx.R2 = 0x37fdu;
                ctx.R0 = ctx.R6 + ctx.R2;
                ctx.R0 = Memory.Read8(ctx.R0, 0xd000d000u);
                apsr = ctx.R0;
                apsr = apsr - 0x0u;
                ctx.N = (int)apsr < 0;
                ctx.Z = apsr == 0;
                ctx.C = ctx.R0 >= 0x0u;
                ctx.V = (int)((ctx.R0 ^ 0x0u) & (ctx.R0 ^ apsr)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto l_8043534;
                }
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 3, 4, 1, 3);
            ctx.R0 = 0x662u;
            ctx.R1 = ctx.R6 + ctx.R0;
            ctx.R0 = Loads.Halfword(ctx.R1, 0x800a800au);
            ctx.R2 = ctx.R0 + 1;
            Memory.Write16(ctx.R1, (ushort)ctx.R2);
            ctx.R1 = 0x66eu;
            ctx.R0 = ctx.R6 + ctx.R1;
            ctx.R0 = Memory.Read8(ctx.R0, 0xd10dd10du);
            apsr = ctx.R0;
            ctx.Z = apsr == 0;
            // The byte at base+0x66e selects the threshold: the halfword at 0x80f4daa when it is
            // zero, the one at 0x80f4dac otherwise.
            if (ctx.Z != true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 0x80f4daau;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_804353a;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
            ctx.R0 = 0x80f4dacu;
            l_804353a:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // Sign-extends the new counter from 16 bits so the compare below is signed.
            ctx.R1 = ctx.R2 << 16;
            ctx.R1 = (uint)((int)ctx.R1 >> 16);
            ctx.R2 = 0x0u;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 0xda00da00u);
            apsr = ctx.R1;
            apsr = apsr - ctx.R0;
            ctx.N = (int)apsr < 0;
            ctx.Z = apsr == 0;
            ctx.C = ctx.R1 >= ctx.R0;
            ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ apsr)) < 0;
            // When the new counter is below the threshold (N != V), the routine exits with the
            // increment already stored. For example, 5 - 10 is negative without overflow, so N =
            // 1, V = 0 and it exits.
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_8043534;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
            ctx.R1 = 0x662u;
            ctx.R0 = ctx.R6 + ctx.R1;
            ctx.R2 = 0x0u;
            // Re-reads the stored counter, so the value compared here is the truncated 16-bit one.
            ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 0x800080u);
            ctx.R0 = 0xe1u;
            // 0xe1 << 2 = 900. The tracked-entity block runs only when the counter is strictly
            // greater than 900 (Z clear and N == V).
            ctx.R0 = ctx.R0 << 2;
            apsr = ctx.R1;
            apsr = apsr - ctx.R0;
            ctx.Z = apsr == 0;
            ctx.N = (int)apsr < 0;
            ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ apsr)) < 0;
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                ctx.R1 = 0x17b34u;
                ctx.R0 = ctx.R6 + ctx.R1;
                ctx.R4 = Loads.Word(ctx.R0, 0xf7d3f7d3u);
                apsr = ctx.R4;
                apsr = apsr + 0x0u;
                ctx.N = (int)apsr < 0;
                ctx.Z = apsr == 0;
                ctx.C = apsr < ctx.R4;
                ctx.V = (int)((ctx.R4 ^ apsr) & (0x0u ^ apsr)) < 0;
                ctx.R0 = apsr;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the return point with bit 0 set. TryResumeAt receives the same address
                // with that bit cleared.
                ctx.R14 = 0x8071bd9u;
                Funcs.EntityIsValid(ctx);
                // After each call, if the runtime is unwinding and cannot resume at this call's
                // return point, the method returns at once without running the epilogue.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8071bd8u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the result counts. Shifting left by 24 discards the other
                // bits before the zero test.
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = (ctx.R0 == 0);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 2, 1, 2);
                    // Compares the halfword at entity+38 with the word at base+0x17b40. Only on
                    // equality is the string call made and R8 set.
                    ctx.R0 = Loads.Halfword(ctx.R4 + 38u, 0x18b118b1u);
                    ctx.R2 = 0x17b40u;
                    ctx.R1 = ctx.R6 + ctx.R2;
                    ctx.R1 = Loads.Word(ctx.R1, 0xd105d105u);
                    apsr = ctx.R0;
                    apsr = apsr - ctx.R1;
                    ctx.Z = apsr == 0;
                    if (ctx.Z != true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                        // SubstitutePlaceholderStringTags receives R0 = 0x202df98, R1 = the entity
                        // and R2 = 0.
                        ctx.R0 = 0x202df98u;
                        apsr = ctx.R4;
                        apsr = apsr + 0x0u;
                        ctx.C = apsr < ctx.R4;
                        ctx.V = (int)((ctx.R4 ^ apsr) & (0x0u ^ apsr)) < 0;
                        ctx.R1 = apsr;
                        apsr = 0x0u;
                        ctx.N = (int)apsr < 0;
                        ctx.Z = apsr == 0;
                        ctx.R2 = apsr;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8071bf5u;
                        Funcs.SubstitutePlaceholderStringTags(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8071bf4u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        // Setting R8 here is what later enables the
                        // DisplayDungeonLoggableMessageTrue_Async and sub_8042920 calls.
                        ctx.R8 = ctx.R4;
                    }
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 4, 3, 1, 1);
            ctx.R1 = 0x662u;
            ctx.R0 = ctx.R6 + ctx.R1;
            ctx.R1 = 0x0u;
            // Resets the counter to zero and clears the word at base+0x17b34. R7 is the count of
            // qualifying slots and R5 the slot index, both starting at zero.
            Memory.Write16(ctx.R0, (ushort)ctx.R1);
            ctx.R2 = 0x17b34u;
            ctx.R0 = ctx.R6 + ctx.R2;
            Memory.Write32(ctx.R0, ctx.R1);
            ctx.R7 = 0x0u;
            ctx.R5 = 0x0u;
            // Loop head. Events are serviced on every pass, so each of the 16 iterations can be
            // interrupted.
            l_8043604:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // The slot address is base+0x1358c + R5*4. For example, R5 = 3 reads base+0x13598.
            ctx.R0 = ctx.R5 << 2;
            ctx.R2 = 0x1358cu;
            ctx.R1 = ctx.R6 + ctx.R2;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R4 = Loads.Word(ctx.R1, 0xf7d3f7d3u);
            apsr = ctx.R4;
            apsr = apsr + 0x0u;
            ctx.N = (int)apsr < 0;
            ctx.Z = apsr == 0;
            ctx.C = apsr < ctx.R4;
            ctx.V = (int)((ctx.R4 ^ apsr) & (0x0u ^ apsr)) < 0;
            ctx.R0 = apsr;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8071c19u;
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8071c18u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            apsr = ctx.R0;
            apsr = apsr - 0x0u;
            ctx.Z = apsr == 0;
            ctx.C = ctx.R0 >= 0x0u;
            ctx.V = (int)((ctx.R0 ^ 0x0u) & (ctx.R0 ^ apsr)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 3, 0, 2);
                ctx.R1 = 0x4u;
                // GetTile receives the signed halfwords at entity+4 in R0 and entity+6 in R1. Its
                // R0 result is used as an address below.
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 0x5ea15ea1u);
                apsr = 0x6u;
                ctx.N = (int)apsr < 0;
                ctx.Z = apsr == 0;
                ctx.R2 = apsr;
                ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 0xfc91fc91u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8071c2bu;
                Funcs.GetTile(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8071c2au)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                ctx.R0 = Loads.Halfword(ctx.R0, 0x520052u);
                ctx.R2 = 0x80u;
                ctx.R2 = ctx.R2 << 1;
                ctx.R1 = ctx.R2;
                // 0x80 << 1 = 0x100, so a valid slot is counted only when bit 8 of the halfword at
                // the returned address is clear.
                ctx.R0 = ctx.R0 & ctx.R1;
                apsr = ctx.R0;
                apsr = apsr - 0x0u;
                ctx.Z = apsr == 0;
                if (ctx.Z != true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R7 = ctx.R7 + 0x1u;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // R5 is incremented and the loop repeats while it is at most 15 (signed). Slots 0
            // through 15 are visited, 16 in all.
            ctx.R5 = ctx.R5 + 0x1u;
            apsr = ctx.R5;
            apsr = apsr - 0xfu;
            ctx.Z = apsr == 0;
            ctx.N = (int)apsr < 0;
            ctx.V = (int)((ctx.R5 ^ 0xfu) & (ctx.R5 ^ apsr)) < 0;
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_8043604;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            ctx.R1 = 0x66eu;
            ctx.R0 = ctx.R6 + ctx.R1;
            ctx.R0 = Memory.Read8(ctx.R0, 0xd123d123u);
            apsr = ctx.R0;
            apsr = apsr | 0x0u;
            ctx.Z = apsr == 0;
            // A non-zero byte at base+0x66e skips the count limit altogether.
            if (ctx.Z != true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                ctx.R0 = 0x203b418u;
                // Reloads the base from 0x203b418 instead of using R6. A 0xff byte at +0x3a0c
                // selects the halfword limit at 0x80f4da6, and any other value selects the one at
                // 0x80f4da8.
                ctx.R0 = Loads.Word(ctx.R0, 0x18801880u);
                ctx.R2 = 0x3a0cu;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = Memory.Read8(ctx.R0, 0xd117d117u);
                apsr = ctx.R0;
                apsr = apsr - 0xffu;
                ctx.Z = apsr == 0;
                if (ctx.Z != true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 0, 2);
                    ctx.R0 = 0x80f4da6u;
                    ctx.R1 = 0x0u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x4dac4dacu);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto l_80436d6;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 0, 2);
                ctx.R0 = 0x80f4da8u;
                ctx.R2 = 0x0u;
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 0xda55da55u);
                l_80436d6:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                apsr = ctx.R7;
                apsr = apsr - ctx.R0;
                ctx.N = (int)apsr < 0;
                ctx.Z = apsr == 0;
                ctx.C = ctx.R7 >= ctx.R0;
                ctx.V = (int)((ctx.R7 ^ ctx.R0) & (ctx.R7 ^ apsr)) < 0;
                // When the count in R7 is at least the limit (signed, N == V), the routine exits.
                // For example, R7 = 4 against a limit of 4 gives zero, N = V = 0, so it exits.
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto l_8043534;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R8;
            apsr = ctx.R0;
            apsr = apsr - 0x0u;
            ctx.Z = apsr == 0;
            ctx.C = ctx.R0 >= 0x0u;
            ctx.V = (int)((ctx.R0 ^ 0x0u) & (ctx.R0 ^ apsr)) < 0;
            // A non-zero R8 holds the matched entity. DisplayDungeonLoggableMessageTrue_Async gets
            // R0 = 0 and R1 = the word at 0x80fed68, then sub_8042920 gets the entity in R0.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                ctx.R0 = 0x80fed68u;
                ctx.R1 = Loads.Word(ctx.R0, 0xf7e0f7e0u);
                apsr = 0x0u;
                ctx.N = (int)apsr < 0;
                ctx.Z = apsr == 0;
                ctx.R0 = apsr;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8071ca3u;
                Funcs.DisplayDungeonLoggableMessageTrue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8071ca2u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8071ca9u;
                Funcs.sub_8042920(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8071ca8u)) {
                    return;
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            ctx.R1 = 0x66eu;
            ctx.R0 = ctx.R6 + ctx.R1;
            ctx.R0 = Memory.Read8(ctx.R0, 0xd008d008u);
            apsr = ctx.R0;
            apsr = apsr - 0x0u;
            ctx.Z = apsr == 0;
            ctx.C = ctx.R0 >= 0x0u;
            ctx.V = (int)((ctx.R0 ^ 0x0u) & (ctx.R0 ^ apsr)) < 0;
            // With the byte at base+0x66e set, the id is fixed at 0xbe << 1 = 380, and
            // GetRandomFloorMonsterId is not called.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R5 = 0xbeu;
                ctx.R5 = ctx.R5 << 1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_8043580;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            apsr = 0x0u;
            ctx.N = (int)apsr < 0;
            ctx.Z = apsr == 0;
            ctx.R0 = apsr;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8071ccbu;
            Funcs.GetRandomFloorMonsterId(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8071ccau)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 16;
            // The returned id is sign-extended from its low 16 bits, so a result of 0xFFFF becomes
            // -1 in R5.
            ctx.R5 = (uint)((int)ctx.R0 >> 16);
            l_8043580:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            apsr = ctx.R5;
            apsr = apsr + 0x0u;
            ctx.N = (int)apsr < 0;
            ctx.Z = apsr == 0;
            ctx.C = apsr < ctx.R5;
            ctx.V = (int)((ctx.R5 ^ apsr) & (0x0u ^ apsr)) < 0;
            ctx.R0 = apsr;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8071cd5u;
            // GetSpawnedMonsterLevel receives the id in R0. R5 keeps the id for the later calls
            // and the record.
            Funcs.GetSpawnedMonsterLevel(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8071cd4u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R4 = ctx.R0;
            ctx.Z = (ctx.R4 == 0);
            // A zero result is raised to 1, so the halfword level written into the record is never
            // zero.
            if (ctx.Z != true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R4 = 0x1u;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            apsr = ctx.R5;
            apsr = apsr + 0x0u;
            ctx.C = apsr < ctx.R5;
            ctx.V = (int)((ctx.R5 ^ apsr) & (0x0u ^ apsr)) < 0;
            ctx.R0 = apsr;
            apsr = 0x0u;
            ctx.N = (int)apsr < 0;
            ctx.Z = apsr == 0;
            ctx.R1 = apsr;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8071ce5u;
            // sub_806AA0C receives R0 = id and R1 = 0. A zero low byte in its result exits without
            // building a record.
            Funcs.sub_806AA0C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8071ce4u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            apsr = ctx.R0;
            apsr = apsr - 0x0u;
            ctx.N = (int)apsr < 0;
            ctx.Z = apsr == 0;
            ctx.C = ctx.R0 >= 0x0u;
            ctx.V = (int)((ctx.R0 ^ 0x0u) & (ctx.R0 ^ apsr)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // sub_8083660 receives SP+12, a slot inside the 20-byte local area. Again only the
                // low byte of its result is tested.
                ctx.R0 = ctx.R13 + 12;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8071cf1u;
                Funcs.sub_8083660(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8071cf0u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                apsr = ctx.R0;
                apsr = apsr - 0x0u;
                ctx.N = (int)apsr < 0;
                ctx.Z = apsr == 0;
                ctx.C = ctx.R0 >= 0x0u;
                ctx.V = (int)((ctx.R0 ^ 0x0u) & (ctx.R0 ^ apsr)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 2, 0);
                    // Builds the record at SP: the halfword id at +0, byte 0 at +2 and the
                    // halfword level at +8. Offsets +4 and +16 are filled after the random test.
                    ctx.R0 = ctx.R13;
                    ctx.R1 = 0x0u;
                    Memory.Write16(ctx.R0, (ushort)ctx.R5);
                    Memory.Write16(ctx.R0 + 8, (ushort)ctx.R4);
                    Memory.Write8(ctx.R0 + 2, (byte)ctx.R1);
                    apsr = 0x64u;
                    ctx.N = (int)apsr < 0;
                    ctx.Z = apsr == 0;
                    ctx.R0 = apsr;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8071d07u;
                    // DungeonRandInt is called with 100, and its result is kept in R4 across the
                    // next call.
                    Funcs.DungeonRandInt(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8071d06u)) {
                        return;
                    }
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 3, 2, 2);
                    ctx.R4 = ctx.R0;
                    ctx.R0 = 0x203b418u;
                    ctx.R0 = Loads.Word(ctx.R0, 0x18801880u);
                    ctx.R2 = 0x644u;
                    apsr = ctx.R0;
                    apsr = apsr + ctx.R2;
                    ctx.N = (int)apsr < 0;
                    ctx.Z = apsr == 0;
                    ctx.C = apsr < ctx.R0;
                    ctx.V = (int)((ctx.R0 ^ apsr) & (ctx.R2 ^ apsr)) < 0;
                    ctx.R0 = apsr;
                    // Reads the byte at base+0x644 through a fresh load of 0x203b418 and passes it
                    // to GetRandomMovementChance.
                    ctx.R0 = Memory.Read8(ctx.R0, 0xfa29fa29u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8071d17u;
                    Funcs.GetRandomMovementChance(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8071d16u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 16;
                    // The chance is sign-extended from 16 bits and then compared, signed, with the
                    // roll in R4.
                    ctx.R0 = (uint)((int)ctx.R0 >> 16);
                    apsr = ctx.R4;
                    apsr = apsr - ctx.R0;
                    ctx.N = (int)apsr < 0;
                    ctx.C = ctx.R4 >= ctx.R0;
                    ctx.V = (int)((ctx.R4 ^ ctx.R0) & (ctx.R4 ^ apsr)) < 0;
                    // A roll below the chance stores 1 at SP+4, and any other roll stores 0. For
                    // example, roll 30 against chance 50 gives a negative result without overflow,
                    // so N != V and 1 is stored.
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 0x1u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto l_80435a0;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 0x0u;
                    l_80435a0:
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
                    // The flag goes at SP+4 and a zero byte at SP+16, completing the record.
                    Memory.Write32(ctx.R13 + 4, ctx.R0);
                    ctx.R1 = ctx.R13;
                    ctx.R0 = 0x0u;
                    Memory.Write8(ctx.R1 + 16, (byte)ctx.R0);
                    ctx.R0 = ctx.R13;
                    apsr = 0x0u;
                    ctx.N = (int)apsr < 0;
                    ctx.Z = apsr == 0;
                    ctx.R1 = apsr;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8071d3fu;
                    // SpawnWildMon receives R0 = SP, the record, and R1 = 0.
                    Funcs.SpawnWildMon(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8071d3eu)) {
                        return;
                    }
                }
            }
            // Common exit for every path. It drops the 20-byte locals, restores R8 from its
            // separately pushed word, then restores R4 to R7.
            l_8043534:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            ctx.R13 = ctx.R13 + 20;
            uint stackBase3 = ctx.R13;
            // pop {r3}
            ctx.R3 = Memory.Read32(stackBase3, 0xbcf0bcf0u);
            ctx.R13 = stackBase3 + 4;
            ctx.R8 = ctx.R3;
            uint stackBase4 = ctx.R13;
            // pop {r4, r5, r6, r7}
            ctx.R4 = Memory.Read32(stackBase4, 0x47004700u);
            ctx.R5 = Memory.Read32(stackBase4 + 4, 0x47004700u);
            ctx.R6 = Memory.Read32(stackBase4 + 8, 0x47004700u);
            ctx.R7 = Memory.Read32(stackBase4 + 12, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stackBase4, 4);
            ctx.R13 = stackBase4 + 16;
            uint stackBase5 = ctx.R13;
            // pop {r0}
            ctx.R0 = Memory.Read32(stackBase5, 0x0u);
            ctx.R13 = stackBase5 + 4;
            uint value2 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(value2, (value2 & 1) != 0);
            // A target equal to the entry return address simply returns.
            if ((value2 & ~(uint)1) != value) {
                // Unsigned wraparound limits this test to targets in [0x8071b4a, 0x8071d4a), which
                // throw JumpError. Every other target goes to Recomp.IndirectJump.
                if ((value2 & ~(uint)1) - 0x8071b4au < 0x200u) {
                    throw Recomp.JumpError("TrySpawnWildMonster", 0x8071d48u, value2);
                }
                Recomp.IndirectJump(ctx, value2);
            }
        }
    }
}
