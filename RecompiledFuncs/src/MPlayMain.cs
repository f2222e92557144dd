/*
 * Runs one call of MPlayMain against an emulated CPU context. It reads and writes guest memory
 * through Memory and the Loads helpers, keeps the N/Z/C/V flags as each step would leave them, and
 * charges every step to the shared Cycles counter, calling Recomp.HandleEvents whenever Cycles
 * reaches NextEvent. Control enters with R0 pointing at a player record and R14 holding the return
 * address. The record's word at +52 works as a lock: it must equal a fixed value on entry, is
 * bumped while the body runs and is written back before the final return. The body may fire a
 * callback, then, unless bit 31 of the word at +4 is set, calls FadeOutBody and runs a tempo
 * accumulator that steps the 80-byte track records through their command streams, channel chains
 * and modulation, followed by a pass that pushes volume and pitch updates to the channels.
 */
namespace RecompiledFuncs;

using LibRecomp;
using AGBModern;
using static LibRecomp.Loads;
using static AGBModern.Scheduler;

public static partial class Funcs {
    public static partial class Original {
        public static void MPlayMain(RecompContext ctx) {
            // Return address with the mode bit cleared. Both exits compare their jump target
            // against it, so an ordinary return to the caller simply falls out of this method
            // instead of being dispatched elsewhere.
            uint ret = ctx.R14 & ~1u;
            // Charges the entry sequence to the shared cycle counter, then polls the scheduler so
            // pending events run before any memory work. The same Cycles >= NextEvent test is
            // repeated at the head of every loop below, so long loops still let scheduled events
            // through.
            Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1); // EntryStub
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            // R2 gets the fixed value that the record's word at +52 must hold for the body to run.
            // The epilogue stores the same number back, written there in decimal as 1752395091.
            ctx.R2 = 0x68736D53;
            ctx.R3 = Word(ctx.R0 + 52, 0xD000D000);
            {
                // Flags as for a compare R2 - R3. V is set only when the operands differ in sign
                // and the result's sign differs from R2; for example, 0x7FFFFFFF - 0xFFFFFFFF
                // gives 0x80000000 with V set. Only Z is used after this block.
                uint lhs = ctx.R2;
                uint rhs = ctx.R3;
                uint res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }
            // An equal lock word means the player is idle and may run. Any other value, including
            // the bumped value left by a call that is still running, takes the early return below.
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); /* beq: taken */
            } else {
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); /* beq: fall through */
                // bx lr
                uint lr = ctx.R14;
                // The early return jumps to R14. If that is not the caller's address, a target
                // inside the range 0x080AE916 up to 0x080AEB7C raises JumpError, and anything else
                // goes to IndirectJump. The unsigned subtraction folds both bounds into one test:
                // 0x080AE900 wraps to a huge value and is dispatched, while 0x080AE920 gives 0xA
                // and throws.
                Cycles += CPUTiming.JumpCycles(lr, (lr & 1) != 0);
                if ((lr & ~1u) != ret) {
                    if ((lr & ~1u) - 0x080AE916u < 0x266u) {
                        throw Recomp.JumpError(nameof(MPlayMain), 0x080AE91C, lr);
                    }
                    Recomp.IndirectJump(ctx, lr);
                }
                return;
            }
            Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 2, 0);
            // The lock is taken by storing the lock value plus one. A nested call made while this
            // body runs then sees a mismatch at +52 and returns at once.
            ctx.R3 = ctx.R3 + 1;
            Memory.Write32(ctx.R0 + 52, ctx.R3);
            // push {r0, lr}
            {
                // Saves R0 (the record pointer) and the return address as a descending push, with
                // R0 at the lower address and R14 above it. R13 is lowered only after both stores.
                // The R14 slot is left on the stack until the epilogue, which reads it back as the
                // final jump target.
                uint sp = ctx.R13;
                uint push_addr = sp - 8;
                Memory.Write32(push_addr, ctx.R0);
                Memory.Write32(push_addr + 4, ctx.R14);
                // Consecutive stores cost less than separate ones, so the saving for this 2-word
                // burst is subtracted from the cycles already charged. The same correction follows
                // every multi-word push and pop below.
                Cycles -= CPUTiming.SequentialSaving(push_addr, 2);
                ctx.R13 = sp - 8;
            }
            // The word at +56 of the record is an optional callback address; zero skips the call.
            ctx.R3 = Word(ctx.R0 + 56, 0xD002D002);
            {
                uint lhs = ctx.R3;
                uint rhs = 0;
                uint res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); /* beq: taken */
            } else {
                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1); /* beq: fall through */
                // The callback receives the word at +60 as its only argument in R0. R14 is set to
                // the resume point with the low bit set, and TryResumeAt below uses the same
                // address with that bit cleared.
                ctx.R0 = Word(ctx.R0 + 60, 0xF91EF91E);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080AE931;
                call_r3(ctx);
                // This check follows every nested call. If an unwind is in progress and cannot
                // resume at this call site, the method returns at once and skips everything after
                // it, including the lock release and the epilogue.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080AE930)) return;
            }
            Cycles += 2 + CPUTiming.ROMFetch(4, 1, 3, 1, 2);
            // pop {r0}
            {
                uint sp = ctx.R13;
                // Pops the saved record pointer back into R0, since the callback may have changed
                // R0. The slot holding R14 stays on the stack for the epilogue.
                ctx.R0 = Memory.Read32(sp, 0x46444644);
                ctx.R13 = sp + 4;
            }
            // push {r4-r7}; mov r4-r7, r8-r11; push {r4-r7}
            {
                // R4–R7 are stored first. R8–R11 are then copied through R4–R7 and stored below
                // them, so the 32 bytes at the new R13 hold R8–R11 at the lowest addresses and
                // R4–R7 above. The epilogue reads them back in exactly that order.
                uint sp = ctx.R13;
                uint push_addr = sp - 16;
                Memory.Write32(push_addr, ctx.R4);
                Memory.Write32(push_addr + 4, ctx.R5);
                Memory.Write32(push_addr + 8, ctx.R6);
                Memory.Write32(push_addr + 12, ctx.R7);
                Cycles -= CPUTiming.SequentialSaving(push_addr, 4);
                ctx.R13 = sp - 16;
            }
            // R4–R7 now hold copies of R8–R11 and are overwritten freely below; their own values
            // are already on the stack.
            ctx.R4 = ctx.R8;
            ctx.R5 = ctx.R9;
            ctx.R6 = ctx.R10;
            ctx.R7 = ctx.R11;
            {
                uint sp = ctx.R13;
                uint push_addr = sp - 16;
                Memory.Write32(push_addr, ctx.R4);
                Memory.Write32(push_addr + 4, ctx.R5);
                Memory.Write32(push_addr + 8, ctx.R6);
                Memory.Write32(push_addr + 12, ctx.R7);
                Cycles -= CPUTiming.SequentialSaving(push_addr, 4);
                ctx.R13 = sp - 16;
            }
            // R7 keeps the record pointer for the rest of the body, and every later record access
            // goes through it.
            ctx.R7 = ctx.R0;
            // The word at +4 serves as both the active-track mask and the stopped flag. When bit
            // 31 is set, all tick processing is skipped.
            ctx.R0 = Word(ctx.R7 + 4, 0xDA00DA00);
            {
                uint lhs = ctx.R0;
                uint rhs = 0;
                uint res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }
            // After a compare with zero, V is always clear, so N == V simply means R0 is
            // non-negative as a signed value, that is, bit 31 of the word at +4 is clear.
            if (ctx.N == ctx.V) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); /* bge: taken */
                Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                // The word at this fixed address is read once and kept in R8. It is used below as
                // a base for handler addresses at offsets 48, 52 and 56.
                ctx.R0 = 0x03007FF0;
                ctx.R0 = Word(ctx.R0, 0x1C381C38);
                ctx.R8 = ctx.R0;
                // Adding zero copies R7 into R0 and sets flags. C and V always come out clear, and
                // only N and Z depend on the value. The same pattern recurs before each nested
                // call that takes a register argument.
                uint sum_early = ctx.R7 + 0;
                {
                    uint r = sum_early;
                    ctx.N = (int)r < 0;
                    ctx.Z = r == 0;
                    ctx.C = r < ctx.R7;
                    ctx.V = (int)((ctx.R7 ^ r) & (0 ^ r)) < 0;
                }
                ctx.R0 = sum_early;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080AE955;
                // FadeOutBody runs with R0 set to the record pointer. It may set bit 31 at +4,
                // which is why the word is read and tested again right after the call.
                FadeOutBody(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080AE954)) return;
                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Word(ctx.R7 + 4, 0xDA00DA00);
                {
                    uint lhs = ctx.R0;
                    uint rhs = 0;
                    uint res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                }
                // If bit 31 is now set, all track work is skipped and only the lock release and
                // the epilogue run.
                if (ctx.N == ctx.V) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); /* bge: taken */
                    Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    // Tempo accumulator: the halfword at +34 gains the halfword at +32 once per
                    // call, and each full 150 in it runs one tick of the track loop.
                    ctx.R0 = Halfword(ctx.R7 + 34, 0x18401840);
                    ctx.R1 = Halfword(ctx.R7 + 32, 0xE0A3E0A3);
                    ctx.R0 = ctx.R0 + ctx.R1;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Set only when a tick finds no active track. It skips the volume/pitch pass.
                    bool stopped = false;
                    // tempo loop
                    while (true) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                        // The accumulator is written back before the test on every pass, so the
                        // value left at +34 is the remainder. Example: with a remainder of 0 and a
                        // step of 300, the values are 300 (tick), 150 (tick), then 0, which is
                        // stored and ends the loop after two ticks. A step of 100 stores 100 and
                        // runs no tick.
                        Memory.Write16(ctx.R7 + 34, (ushort)ctx.R0);
                        uint tempo = ctx.R0;
                        uint tempo_step = 150;
                        ctx.C = tempo >= tempo_step;
                        // Below 150 no tick is due, and the stored remainder carries over to the
                        // next call.
                        if (!ctx.C) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0) + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                        if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                        // Per tick, R6 counts down from the track count at +8, and R5 walks the
                        // track records starting at the address stored at +44. R3 is the bit for
                        // the current track (1, 2, 4, ...), and R4 collects the bits of tracks
                        // found active.
                        ctx.R6 = Memory.Read8(ctx.R7 + 8, 0x23012301);
                        ctx.R5 = Word(ctx.R7 + 44, 0x24002400);
                        ctx.R3 = 1;
                        ctx.R4 = 0;
                        // track loop
                        while (true) {
                            Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                            // Bit 7 of a track's status byte marks it active. Inactive tracks skip
                            // straight to the countdown and do not add a bit to R4.
                            ctx.R0 = Memory.Read8(ctx.R5, 0x42014201);
                            ctx.R1 = 128;
                            uint and_zf = ctx.R1 & ctx.R0;
                            ctx.Z = and_zf == 0;
                            if (!ctx.Z) {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                                // R10 and R11 hold the track bit and the updated mask across the
                                // channel walk, the command handlers and the modulation step, all
                                // of which reuse R3 and R4. Both are copied back once the track is
                                // done.
                                ctx.R10 = ctx.R3;
                                ctx.R4 = ctx.R4 | ctx.R3;
                                ctx.R11 = ctx.R4;
                                // The word at +32 of the track heads a linked list of channel
                                // records. Each record's word at +52 points to the next one, and
                                // zero ends the list; an empty list skips the walk.
                                ctx.R4 = Word(ctx.R5 + 32, 0xD013D013);
                                uint seed_next = ctx.R4;
                                ctx.Z = seed_next == 0;
                                if (ctx.Z) {
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    // channel chain walk
                                    while (true) {
                                        Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                        if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                                        ctx.R1 = Memory.Read8(ctx.R4, 0x42084208);
                                        ctx.R0 = 199;
                                        // A channel with none of the bits in 199 (0xC7) set in its
                                        // first byte is handed to ClearChain with R0 set to the
                                        // channel pointer. The walk then continues from that same
                                        // record's +52 link.
                                        uint and_chan = ctx.R0 & ctx.R1;
                                        ctx.Z = and_chan == 0;
                                        if (ctx.Z) {
                                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                            uint chain_arg = ctx.R4 + 0;
                                            {
                                                uint r = chain_arg;
                                                ctx.N = (int)r < 0;
                                                ctx.Z = r == 0;
                                                ctx.C = r < ctx.R4;
                                                ctx.V = (int)((ctx.R4 ^ r) & (0 ^ r)) < 0;
                                            }
                                            ctx.R0 = chain_arg;
                                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 0x080AE9A5;
                                            ClearChain(ctx);
                                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080AE9A4)) return;
                                        } else {
                                            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                            // The byte at +16 is a countdown. A nonzero value is
                                            // decremented and stored, and when it reaches zero,
                                            // bit 6 (64) is ORed into the channel's first byte. A
                                            // counter already at zero is left alone, so the bit is
                                            // set only on the step that reaches zero.
                                            ctx.R0 = Memory.Read8(ctx.R4 + 16, 0xD009D009);
                                            uint gate = ctx.R0;
                                            ctx.Z = gate == 0;
                                            if (ctx.Z) {
                                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            } else {
                                                Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                                                uint test1_zf = ctx.R0 - 1;
                                                ctx.Z = test1_zf == 0;
                                                ctx.R0 = test1_zf;
                                                Memory.Write8(ctx.R4 + 16, (byte)ctx.R0);
                                                if (!ctx.Z) {
                                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                } else {
                                                    Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                                                    ctx.R0 = 64;
                                                    // R1 still holds the channel's first byte as read at
                                                    // the top of this iteration, so only bit 6 is added
                                                    // to it.
                                                    ctx.R1 = ctx.R1 | ctx.R0;
                                                    Memory.Write8(ctx.R4, (byte)ctx.R1);
                                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // trailing strb
                                                }
                                            }
                                        }
                                        Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                        // Link to the next channel. The test comes after the body
                                        // because the head was already known to be nonzero.
                                        ctx.R4 = Word(ctx.R4 + 52, 0xD1EBD1EB);
                                        uint t1_next = ctx.R4;
                                        ctx.Z = t1_next == 0;
                                        if (ctx.Z) {
                                            break;
                                        }
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // backward bne
                                    }
                                }
                                Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                // Bit 6 of the track status requests a reset. The first 64 bytes
                                // of the track record are cleared, and a few fields get starting
                                // values before any command runs.
                                ctx.R3 = Memory.Read8(ctx.R5, 0x42184218);
                                ctx.R0 = 64;
                                uint and_sep = ctx.R0 & ctx.R3;
                                ctx.Z = and_sep == 0;
                                if (ctx.Z) {
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    // clear 64 bytes from r5
                                    uint sum_clear = ctx.R5 + 0;
                                    {
                                        uint r = sum_clear;
                                        ctx.N = (int)r < 0;
                                        ctx.Z = r == 0;
                                        ctx.C = r < ctx.R5;
                                        ctx.V = (int)((ctx.R5 ^ r) & (0 ^ r)) < 0;
                                    }
                                    ctx.R0 = sum_clear;
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x080AE9B9;
                                    Clear64byte(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080AE9B8)) return;
                                    Cycles += CPUTiming.ROMFetch(2, 5, 5, 0, 0); // after Clear64byte
                                    ctx.R0 = 128;
                                    // The status becomes 128 (active only, with bit 6 gone), and
                                    // the bytes at +15, +19 and +25 are set. The last store lands
                                    // at +36, because R1 = R5 + 6 and the offset is 30.
                                    Memory.Write8(ctx.R5, (byte)ctx.R0);
                                    ctx.R0 = 2;
                                    Memory.Write8(ctx.R5 + 15, (byte)ctx.R0);
                                    ctx.R0 = 64;
                                    Memory.Write8(ctx.R5 + 19, (byte)ctx.R0);
                                    ctx.R0 = 22;
                                    Memory.Write8(ctx.R5 + 25, (byte)ctx.R0);
                                    ctx.R0 = 1;
                                    ctx.R1 = ctx.R5 + 6;
                                    Memory.Write8(ctx.R1 + 30, (byte)ctx.R0);
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // trailing strb
                                }
                                // Set when a command handler leaves the status byte at zero. It
                                // skips the wait decrement and the modulation for this track.
                                bool track_ended = false;
                                // command loop: runs while the wait counter is zero
                                while (true) {
                                    Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                    // The byte at +1 is the wait counter. Commands are read and
                                    // executed only while it is zero, and the loop exits with R0
                                    // holding the nonzero wait.
                                    ctx.R0 = Memory.Read8(ctx.R5 + 1, 0xD0D0D0D0);
                                    uint wait = ctx.R0;
                                    ctx.Z = wait == 0;
                                    if (!ctx.Z) {
                                        break;
                                    }
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                                    if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                                    // The word at +64 is the track's command pointer, and R1 gets
                                    // the byte it points at.
                                    ctx.R2 = Word(ctx.R5 + 64, 0x29802980);
                                    ctx.R1 = Memory.Read8(ctx.R2, 0xD201D201);
                                    uint cb_lhs = ctx.R1;
                                    uint cb_rhs = 128;
                                    ctx.C = cb_lhs >= cb_rhs;
                                    // Bytes of 128 and above are commands, and the pointer
                                    // advances past them; commands of 189 and above are also saved
                                    // at +7. A byte below 128 leaves the pointer unchanged, and
                                    // the command saved at +7 is used in its place, so that byte
                                    // stays unread at the pointer.
                                    if (ctx.C) {
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                                        ctx.R2 = ctx.R2 + 1;
                                        Memory.Write32(ctx.R5 + 64, ctx.R2);
                                        uint cb_lhs2 = ctx.R1;
                                        uint cb_rhs2 = 189;
                                        ctx.C = cb_lhs2 >= cb_rhs2;
                                        if (!ctx.C) {
                                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                            Memory.Write8(ctx.R5 + 7, (byte)ctx.R1);
                                        }
                                    } else {
                                        Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                                        ctx.R1 = Memory.Read8(ctx.R5 + 7, 0x32013201);
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    uint cb_lhs3 = ctx.R1;
                                    uint cb_rhs3 = 207;
                                    ctx.C = cb_lhs3 >= cb_rhs3;
                                    if (ctx.C) {
                                        // high-byte branch (cmd >= 0xCF)
                                        Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                                        // Commands of 207 and up all go through the single handler
                                        // whose address is at R8+56, with R0 = command - 207, R1 =
                                        // record and R2 = track. Afterwards the loop goes back to
                                        // check the wait counter. Example: command 210 passes 3.
                                        ctx.R0 = ctx.R8;
                                        ctx.R3 = Word(ctx.R0 + 56, 0x38CF38CF);
                                        ctx.R0 = ctx.R1;
                                        ctx.R0 = ctx.R0 - 207;
                                        ctx.R1 = ctx.R7;
                                        uint r5_input = ctx.R5;
                                        uint hi_sum = ctx.R5 + 0;
                                        {
                                            uint r = hi_sum;
                                            ctx.N = (int)r < 0;
                                            ctx.Z = r == 0;
                                            ctx.C = r < r5_input;
                                            ctx.V = (int)((r5_input ^ r) & (0 ^ r)) < 0;
                                        }
                                        ctx.R2 = hi_sum;
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x080AE9FB;
                                        call_r3(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080AE9FA)) return;
                                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        continue;
                                    }
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    uint cb_lhs4 = ctx.R1;
                                    uint cb_rhs4 = 176;
                                    uint cb_res4 = cb_lhs4 - cb_rhs4;
                                    ctx.Z = cb_res4 == 0;
                                    ctx.C = cb_lhs4 >= cb_rhs4;
                                    // Unsigned compare with 176: values of 176 and below select a
                                    // wait length, and 177 to 206 select a handler from a table.
                                    if (!ctx.C || ctx.Z) {
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        // wait length from table
                                        Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 2);
                                        // Wait lengths come from a byte table at this fixed
                                        // address, indexed by command - 128; command 129, for
                                        // example, reads the byte at base + 1. That byte becomes
                                        // the new wait counter and ends the command loop if it is
                                        // nonzero.
                                        ctx.R0 = 136772608;
                                        ctx.R1 = ctx.R1 - 128;
                                        ctx.R1 = ctx.R1 + ctx.R0;
                                        ctx.R0 = Memory.Read8(ctx.R1, 0x78687868);
                                        Memory.Write8(ctx.R5 + 1, (byte)ctx.R0);
                                    } else {
                                        // command handler from table (cmd > 0xB0)
                                        Cycles += 2 + CPUTiming.ROMFetch(5, 1, 3, 0, 2);
                                        // The handler index, command - 177, is recorded at record
                                        // +10, then scaled by 4 to pick a word from the table
                                        // whose address is at R8+52. Example: command 180 gives
                                        // index 3 and reads the word at table + 12.
                                        ctx.R0 = ctx.R1;
                                        ctx.R0 = ctx.R0 - 177;
                                        Memory.Write8(ctx.R7 + 10, (byte)ctx.R0);
                                        ctx.R3 = ctx.R8;
                                        ctx.R3 = Word(ctx.R3 + 52, 0x581B581B);
                                        ctx.R0 = ctx.R0 << 2;
                                        ctx.R3 = Word(ctx.R3 + ctx.R0, 0x1C291C29);
                                        // mov r0, r7; mov r1, r5; add r1, r1, #0
                                        ctx.R0 = ctx.R7;
                                        uint r5_arg = ctx.R5;
                                        uint sum_arg = ctx.R5 + 0;
                                        {
                                            uint r = sum_arg;
                                            ctx.N = (int)r < 0;
                                            ctx.Z = r == 0;
                                            ctx.C = r < r5_arg;
                                            ctx.V = (int)((r5_arg ^ r) & (0 ^ r)) < 0;
                                        }
                                        ctx.R1 = sum_arg;
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x080AEA17;
                                        call_r3(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080AEA16)) return;
                                        Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                        // A handler that clears the status byte ends the track.
                                        // The command loop is left, and the rest of this track's
                                        // per-tick work is skipped.
                                        ctx.R0 = Memory.Read8(ctx.R5, 0xD033D033);
                                        uint lte_zf = ctx.R0;
                                        ctx.Z = lte_zf == 0;
                                        if (ctx.Z) {
                                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            track_ended = true;
                                            break;
                                        }
                                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0) + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                }
                                if (!track_ended) {
                                    Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 1, 0);
                                    // R0 still holds the nonzero wait read at the top of the
                                    // command loop, so one tick is consumed; 5 becomes 4, for
                                    // example.
                                    ctx.R0 = ctx.R0 - 1;
                                    Memory.Write8(ctx.R5 + 1, (byte)ctx.R0);
                                    // Modulation runs only when the rate at +25 and the depth at
                                    // +23 are both nonzero. While the delay at +28 is nonzero, it
                                    // is counted down instead for this tick.
                                    ctx.R1 = Memory.Read8(ctx.R5 + 25, 0xD025D025);
                                    uint l27_body_zf = ctx.R1;
                                    ctx.Z = l27_body_zf == 0;
                                    if (ctx.Z) {
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                        ctx.R0 = Memory.Read8(ctx.R5 + 23, 0xD022D022);
                                        uint l27_body_if_zf = ctx.R0;
                                        ctx.Z = l27_body_if_zf == 0;
                                        if (ctx.Z) {
                                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                            ctx.R0 = Memory.Read8(ctx.R5 + 28, 0xD002D002);
                                            uint l27_body_if_if_zf = ctx.R0;
                                            ctx.Z = l27_body_if_if_zf == 0;
                                            if (!ctx.Z) {
                                                Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                                                ctx.R0 = ctx.R0 - 1;
                                                Memory.Write8(ctx.R5 + 28, (byte)ctx.R0);
                                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            } else {
                                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                                                // The phase at +26 advances by the rate and wraps as
                                                // a byte. It is folded into a triangle: when (phase
                                                // - 64) has bit 7 clear, the value is 128 - phase;
                                                // otherwise it is the phase taken as a signed byte.
                                                // Examples: 32 gives 32, 100 gives 28, and 200 gives
                                                // -56.
                                                ctx.R0 = Memory.Read8(ctx.R5 + 26, 0x76A876A8);
                                                ctx.R0 = ctx.R0 + ctx.R1;
                                                Memory.Write8(ctx.R5 + 26, (byte)ctx.R0);
                                                ctx.R1 = ctx.R0;
                                                ctx.R0 = ctx.R0 - 64;
                                                uint shifted = ctx.R0 << 24;
                                                ctx.N = (int)shifted < 0;
                                                ctx.R0 = shifted;
                                                if (!ctx.N) {
                                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                                    ctx.R0 = 128;
                                                    ctx.R2 = ctx.R0 - ctx.R1;
                                                } else {
                                                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                                    ctx.R2 = ctx.R1 << 24;
                                                    // Shifting left 24 and then arithmetically right 24
                                                    // sign-extends the low byte, so 200 becomes -56.
                                                    ctx.R2 = (uint)((int)ctx.R2 >> 24);
                                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                }
                                                Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 1, 2); // ldrb+mul+asr
                                                // The triangle value is multiplied by the depth at
                                                // +23 and shifted right 6 with sign: a value of 32
                                                // and a depth of 8 give 256 >> 6 = 4.
                                                ctx.R0 = Memory.Read8(ctx.R5 + 23, 0x11821182);
                                                Cycles += CPUTiming.Multiply(ctx.R0);
                                                uint l34_mul = ctx.R2 * ctx.R0;
                                                ctx.R0 = l34_mul;
                                                ctx.R2 = (uint)((int)ctx.R0 >> 6);
                                                ctx.R0 = Memory.Read8(ctx.R5 + 22, 0x06000600);
                                                // Only the low byte is compared with the previous
                                                // result at +22. If it changed, the new byte is
                                                // stored and the status byte gets update bits: 3
                                                // when the byte at +24 is nonzero and 12 otherwise.
                                                // The volume/pitch pass reads these bits.
                                                ctx.R0 = ctx.R0 ^ ctx.R2;
                                                uint changed = ctx.R0 << 24;
                                                ctx.Z = changed == 0;
                                                ctx.R0 = changed;
                                                if (ctx.Z) {
                                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                } else {
                                                    Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 2, 0);
                                                    Memory.Write8(ctx.R5 + 22, (byte)ctx.R2);
                                                    ctx.R0 = Memory.Read8(ctx.R5, 0x29002900);
                                                    ctx.R1 = Memory.Read8(ctx.R5 + 24, 0xD101D101);
                                                    uint l37_lbl = ctx.R1;
                                                    ctx.Z = l37_lbl == 0;
                                                    if (!ctx.Z) {
                                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                                        ctx.R1 = 3;
                                                    } else {
                                                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                                        ctx.R1 = 12;
                                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    }
                                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    ctx.R0 = ctx.R0 | ctx.R1;
                                                    Memory.Write8(ctx.R5, (byte)ctx.R0);
                                                }
                                            }
                                        }
                                    }
                                }
                                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                // Restores the track bit and active mask saved before the channel
                                // walk.
                                ctx.R3 = ctx.R10;
                                ctx.R4 = ctx.R11;
                            } else {
                                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0) + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // Decrements the remaining-track count and stops when it reaches zero
                            // or goes negative. A count of 3 processes three tracks, while a count
                            // of 0 still processes the first track once, because the test comes
                            // after the body.
                            uint l20_r = ctx.R6;
                            uint l20_imm = 1;
                            uint l20_res = l20_r - l20_imm;
                            ctx.N = (int)l20_res < 0;
                            ctx.Z = l20_res == 0;
                            ctx.V = (int)((l20_r ^ l20_imm) & (l20_r ^ l20_res)) < 0;
                            ctx.R6 = l20_res;
                            if (ctx.Z || ctx.N != ctx.V) {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            // Track records are 80 bytes apart, and the track bit doubles for the
                            // next record.
                            ctx.R0 = 80;
                            ctx.R5 = ctx.R5 + ctx.R0;
                            ctx.R3 = ctx.R3 << 1;
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                        // The word at +12 counts ticks. It is incremented once per tick, whether
                        // or not any track remains active.
                        ctx.R0 = Word(ctx.R7 + 12, 0x60F860F8);
                        ctx.R0 = ctx.R0 + 1;
                        Memory.Write32(ctx.R7 + 12, ctx.R0);
                        {
                            // Tests the active mask: zero means no track had bit 7 set during this
                            // tick.
                            uint lhs = ctx.R4;
                            uint rhs = 0;
                            uint res = lhs - rhs;
                            ctx.Z = res == 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        }
                        if (!ctx.Z) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            // no track active: mark the player stopped
                            Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                            ctx.R0 = 128;
                            {
                                // 128 shifted left by 24 gives 0x80000000, so the word at +4
                                // becomes bit 31 alone; the carry is bit 8 of the shifted value,
                                // which is clear here. Later calls see bit 31 and skip the tick
                                // work.
                                uint sval = ctx.R0 << 24;
                                ctx.N = (int)sval < 0;
                                ctx.Z = sval == 0;
                                ctx.C = (ctx.R0 & 0x100) != 0;
                                ctx.R0 = sval;
                            }
                            Memory.Write32(ctx.R7 + 4, ctx.R0);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            stopped = true;
                            break;
                        }
                        Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 1, 0);
                        // Stores the active mask at +4, then reloads the accumulator and takes one
                        // 150 off it. The loop head stores the result back and tests it again.
                        Memory.Write32(ctx.R7 + 4, ctx.R4);
                        ctx.R0 = Halfword(ctx.R7 + 34, 0x84788478);
                        ctx.R0 = ctx.R0 - 150;
                    }
                    if (!stopped) {
                        Cycles += 2 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
                        // A second pass over the same records, with R2 as the countdown. It runs
                        // after all ticks of this call and acts only on active tracks that have
                        // any of the low four status bits set.
                        ctx.R2 = Memory.Read8(ctx.R7 + 8, 0x78287828);
                        ctx.R5 = Word(ctx.R7 + 44, 0x21802180);
                        // track volume/pitch loop
                        while (true) {
                            Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                            ctx.R0 = Memory.Read8(ctx.R5, 0x42014201);
                            ctx.R1 = 128;
                            uint and_l1 = ctx.R1 & ctx.R0;
                            ctx.Z = and_l1 == 0;
                            if (ctx.Z) {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R1 = 15;
                                uint and_l2 = ctx.R1 & ctx.R0;
                                ctx.Z = and_l2 == 0;
                                if (ctx.Z) {
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                    // R9 keeps the countdown across the calls, which reuse R2.
                                    // TrkVolPitSet gets R0 = record and R1 = track.
                                    ctx.R9 = ctx.R2;
                                    ctx.R0 = ctx.R7;
                                    uint r5_arg5 = ctx.R5;
                                    uint sum_arg5 = ctx.R5 + 0;
                                    {
                                        uint r = sum_arg5;
                                        ctx.N = (int)r < 0;
                                        ctx.Z = r == 0;
                                        ctx.C = r < r5_arg5;
                                        ctx.V = (int)((r5_arg5 ^ r) & (0 ^ r)) < 0;
                                    }
                                    ctx.R1 = sum_arg5;
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x080AEAD1;
                                    TrkVolPitSet(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080AEAD0)) return;
                                    Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                    // Walks the track's channel list again. A channel with no bit
                                    // of 199 set in its first byte is passed to ClearChain, as in
                                    // the tick loop.
                                    ctx.R4 = Word(ctx.R5 + 32, 0xD038D038);
                                    uint l28_r = ctx.R4;
                                    uint l28_imm = 0;
                                    uint l28_res = l28_r - l28_imm;
                                    ctx.Z = l28_res == 0;
                                    ctx.C = l28_r >= l28_imm;
                                    ctx.V = (int)((l28_r ^ l28_imm) & (l28_r ^ l28_res)) < 0;
                                    if (ctx.Z) {
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        // channel chain walk
                                        while (true) {
                                            Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                                            ctx.R1 = Memory.Read8(ctx.R4, 0x42084208);
                                            ctx.R0 = 199;
                                            uint and_l29 = ctx.R0 & ctx.R1;
                                            ctx.Z = and_l29 == 0;
                                            if (!ctx.Z) {
                                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                                                // R6 holds the low three bits of the channel byte at
                                                // +1. It decides which of the two pitch paths runs
                                                // and whether bit 0 of +29 is set after a volume
                                                // update.
                                                ctx.R0 = Memory.Read8(ctx.R4 + 1, 0x40064006);
                                                ctx.R6 = 7;
                                                ctx.R6 = ctx.R6 & ctx.R0;
                                                // Status bits 0–1 (mask 3) request a volume update
                                                // through ChnVolSetAsm, which is called with R4 and
                                                // R5 still pointing at the channel and the track.
                                                ctx.R3 = Memory.Read8(ctx.R5, 0x42184218);
                                                ctx.R0 = 3;
                                                uint l29tg_and = ctx.R0 & ctx.R3;
                                                ctx.N = (int)l29tg_and < 0;
                                                ctx.Z = l29tg_and == 0;
                                                if (ctx.Z) {
                                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                } else {
                                                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0) + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    ctx.R14 = 0x080AEAF9;
                                                    ChnVolSetAsm(ctx);
                                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080AEAF8)) return;
                                                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                                    uint l29tg_zf = ctx.R6;
                                                    ctx.Z = l29tg_zf == 0;
                                                    if (ctx.Z) {
                                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    } else {
                                                        Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                                                        ctx.R0 = Memory.Read8(ctx.R4 + 29, 0x43084308);
                                                        ctx.R1 = 1;
                                                        ctx.R0 = ctx.R0 | ctx.R1;
                                                        Memory.Write8(ctx.R4 + 29, (byte)ctx.R0);
                                                    }
                                                }
                                                Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                                // Status bits 2–3 (mask 12) request a pitch update.
                                                // The key is the channel's byte at +8 plus the
                                                // track's signed byte at +8, with negative sums
                                                // clamped to 0; for example, 10 + (-12) = -2 becomes
                                                // 0.
                                                ctx.R3 = Memory.Read8(ctx.R5, 0x42184218);
                                                ctx.R0 = 12;
                                                uint l29gb_and = ctx.R0 & ctx.R3;
                                                ctx.Z = l29gb_and == 0;
                                                if (ctx.Z) {
                                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                } else {
                                                    Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                                                    ctx.R1 = Memory.Read8(ctx.R4 + 8, 0x56285628);
                                                    ctx.R0 = 8;
                                                    ctx.R0 = (uint)(sbyte)Memory.Read8(ctx.R5 + ctx.R0, 0xD500D500);
                                                    uint l30b_sum = ctx.R1 + ctx.R0;
                                                    ctx.N = (int)l30b_sum < 0;
                                                    ctx.R2 = l30b_sum;
                                                    // clamp negative key to 0
                                                    if (!ctx.N) {
                                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    } else {
                                                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                                        ctx.R2 = 0;
                                                    }
                                                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                                    uint l30b_zf = ctx.R6;
                                                    ctx.Z = l30b_zf == 0;
                                                    if (ctx.Z) {
                                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                        Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 1, 1);
                                                        // With R6 zero, the frequency comes from
                                                        // MidiKeyToFreq, given R0 = the word at channel +36,
                                                        // R1 = key and R2 = the track byte at +9. Its result
                                                        // in R0 is stored at channel +32.
                                                        uint r2_key = ctx.R2;
                                                        uint key_sum = ctx.R2 + 0;
                                                        {
                                                            uint r = key_sum;
                                                            ctx.N = (int)r < 0;
                                                            ctx.Z = r == 0;
                                                            ctx.C = r < r2_key;
                                                            ctx.V = (int)((r2_key ^ r) & (0 ^ r)) < 0;
                                                        }
                                                        ctx.R1 = key_sum;
                                                        ctx.R2 = Memory.Read8(ctx.R5 + 9, 0xF000F000);
                                                        ctx.R0 = Word(ctx.R4 + 36, 0xF9A0F9A0);
                                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                        ctx.R14 = 0x080AEB41;
                                                        MidiKeyToFreq(ctx);
                                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080AEB40)) return;
                                                        Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                                        Memory.Write32(ctx.R4 + 32, ctx.R0);
                                                    } else {
                                                        Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                                                        // With R6 nonzero, the handler whose address is at
                                                        // R8+48 computes the value instead, with R0 = R6, R1
                                                        // = key and R2 = the track byte at +9. Its R0 result
                                                        // goes to channel +32, and bit 1 of +29 is set.
                                                        ctx.R0 = ctx.R8;
                                                        ctx.R3 = Word(ctx.R0 + 48, 0x7A6A7A6A);
                                                        ctx.R1 = ctx.R2;
                                                        ctx.R2 = Memory.Read8(ctx.R5 + 9, 0xF000F000);
                                                        uint r6_modly = ctx.R6;
                                                        uint modly_sum = ctx.R6 + 0;
                                                        {
                                                            uint r = modly_sum;
                                                            ctx.N = (int)r < 0;
                                                            ctx.Z = r == 0;
                                                            ctx.C = r < r6_modly;
                                                            ctx.V = (int)((r6_modly ^ r) & (0 ^ r)) < 0;
                                                        }
                                                        ctx.R0 = modly_sum;
                                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                        ctx.R14 = 0x080AEB2B;
                                                        call_r3(ctx);
                                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080AEB2A)) return;
                                                        Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 1, 0);
                                                        Memory.Write32(ctx.R4 + 32, ctx.R0);
                                                        ctx.R0 = Memory.Read8(ctx.R4 + 29, 0x43084308);
                                                        ctx.R1 = 2;
                                                        ctx.R0 = ctx.R0 | ctx.R1;
                                                        Memory.Write8(ctx.R4 + 29, (byte)ctx.R0);
                                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    }
                                                }
                                            } else {
                                                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                                uint sum_l29 = ctx.R4 + 0;
                                                {
                                                    uint r = sum_l29;
                                                    ctx.N = (int)r < 0;
                                                    ctx.Z = r == 0;
                                                    ctx.C = r < ctx.R4;
                                                    ctx.V = (int)((ctx.R4 ^ r) & (0 ^ r)) < 0;
                                                }
                                                ctx.R0 = sum_l29;
                                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                ctx.R14 = 0x080AEAE5;
                                                ClearChain(ctx);
                                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080AEAE4)) return;
                                                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            }
                                            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                            // Link to the next channel; zero ends the walk for
                                            // this track.
                                            ctx.R4 = Word(ctx.R4 + 52, 0xD1C6D1C6);
                                            uint l30_r = ctx.R4;
                                            uint l30_imm = 0;
                                            uint l30_res = l30_r - l30_imm;
                                            ctx.Z = l30_res == 0;
                                            ctx.C = l30_r >= l30_imm;
                                            ctx.V = (int)((l30_r ^ l30_imm) & (l30_r ^ l30_res)) < 0;
                                            if (ctx.Z) {
                                                break;
                                            }
                                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                    }
                                    Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                                    // Clears the low four status bits (AND 240), so the requests
                                    // served above are not repeated on the next call. The
                                    // countdown is then restored from R9.
                                    ctx.R0 = Memory.Read8(ctx.R5, 0x40084008);
                                    ctx.R1 = 240;
                                    ctx.R0 = ctx.R0 & ctx.R1;
                                    Memory.Write8(ctx.R5, (byte)ctx.R0);
                                    ctx.R2 = ctx.R9;
                                }
                            }
                            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // Same countdown rule as the tick loop: stop when the count reaches
                            // zero or goes negative.
                            uint l24_ctr = ctx.R2;
                            uint l24_imm = 1;
                            uint l24_res = l24_ctr - l24_imm;
                            ctx.N = (int)l24_res < 0;
                            ctx.Z = l24_res == 0;
                            ctx.C = l24_ctr >= l24_imm;
                            ctx.V = (int)((l24_ctr ^ l24_imm) & (l24_ctr ^ l24_res)) < 0;
                            ctx.R2 = l24_res;
                            if (ctx.Z || ctx.N != ctx.V) {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // Advances to the next 80-byte track record.
                            ctx.R0 = 80;
                            {
                                uint lhs = ctx.R5;
                                uint rhs = ctx.R0;
                                uint res = lhs + rhs;
                                ctx.N = (int)res < 0;
                                ctx.Z = res == 0;
                                ctx.C = res < lhs;
                                ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                                ctx.R5 = res;
                            }
                            if (ctx.Z || ctx.N != ctx.V) {
                                break;
                            }
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                } else {
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0) + CPUTiming.ROMFetch(1, 1, 0, 0, 0); /* bge: fall through */
                }
            } else {
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0) + CPUTiming.ROMFetch(1, 1, 0, 0, 0); /* bge: fall through */
            }
            Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 2, 2);
            // Stores the lock value back at +52, releasing the lock taken on entry, so the next
            // call is allowed to run.
            ctx.R0 = 1752395091;
            Memory.Write32(ctx.R7 + 52, ctx.R0);
            // pop {r0-r7}; mov r8-r11, r0-r3; pop {r3}; bx r3
            uint sp_epilogue = ctx.R13;
            // Reads back the 32 bytes pushed after the first pop. The first four words are the
            // saved R8–R11 and return to R8–R11 through R0–R3; the next four restore R4–R7. R0–R3
            // therefore do not keep their entry values on return.
            ctx.R0 = Memory.Read32(sp_epilogue, 0x46894689);
            ctx.R1 = Memory.Read32(sp_epilogue + 4, 0x46894689);
            ctx.R2 = Memory.Read32(sp_epilogue + 8, 0x46894689);
            ctx.R3 = Memory.Read32(sp_epilogue + 12, 0x46894689);
            ctx.R4 = Memory.Read32(sp_epilogue + 16, 0x46894689);
            ctx.R5 = Memory.Read32(sp_epilogue + 20, 0x46894689);
            ctx.R6 = Memory.Read32(sp_epilogue + 24, 0x46894689);
            ctx.R7 = Memory.Read32(sp_epilogue + 28, 0x46894689);
            Cycles -= CPUTiming.SequentialSaving(sp_epilogue, 8);
            ctx.R13 = sp_epilogue + 32;
            ctx.R8 = ctx.R0;
            ctx.R9 = ctx.R1;
            ctx.R10 = ctx.R2;
            ctx.R11 = ctx.R3;
            uint sp_ret = ctx.R13;
            // The last word is the return address pushed together with R0 at the start. It is
            // popped into R3 and jumped to, leaving R13 back at its entry value.
            ctx.R3 = Memory.Read32(sp_ret, 0);
            ctx.R13 = sp_ret + 4;
            uint target = ctx.R3;
            Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // Same test as the early exit: a target inside this method's address range raises
            // JumpError, and any other target that is not the caller's address goes to
            // IndirectJump.
            if ((target & ~1u) != ret) {
                if ((target & ~1u) - 0x080AE916u < 0x266u) {
                    throw Recomp.JumpError(nameof(MPlayMain), 0x080AEB6C, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
