/*
 * Carries out a group of Thumb routines against a RecompContext that handle music and sound: they
 * start, fade and stop songs, play and stop sound effects, and query what is playing. Each routine
 * keeps the emulated registers, the N/Z/C/V flags, the stack at R13 and the global Cycles counter
 * in step with the CPU. Most routines either pass a 16-bit id on to another Funcs routine or store
 * 16-bit and 8-bit values at fixed offsets from a base pointer that Word returns.
 * PlayDungeonCompleteBGM relies on DungeonStartNewBGM, and DungeonStopBGM relies on
 * StopDungeonBGM, so the offsets 118484 to 118490 act as a record these routines share. Every
 * non-leaf routine pushes R14 on entry and pops it on exit, so callers must leave R13 pointing at
 * valid stack memory.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Starts song 52 through DungeonStartNewBGM. It then clears three bytes at offsets
            /// 1647, 1650 and 1689 and writes 999 as a halfword at offset 1642, using base pointers
            /// that Word supplies. On exit R0 holds the popped return address, not a result.
            /// </summary>
            public static void PlayDungeonCompleteBGM(RecompContext ctx)
            {
                // The entry return address with its Thumb bit cleared. The exit path compares the
                // popped address to it to decide whether a plain C# return is enough.
                var oldLR = ctx.R14 & ~1u;
                Cycles += ROMFetch(2, 1, 1, 0, 0);
                // Pending scheduler events are serviced only here at entry. Cycles added later in
                // the method wait until the next routine's entry check.
                if (Cycles >= NextEvent) HandleEvents(ctx);
                var sp = ctx.R13;
                // Pushes R14 as a full-descending push: the word is stored below the old stack
                // pointer before R13 moves down by 4.
                Write32(sp - 4, ctx.R14);
                ctx.R13 = sp - 4;
                var song = 52u;
                // MOVS sets only N and Z. C and V keep whatever value they had before.
                ctx.N = (int)song < 0;
                ctx.Z = song == 0u;
                ctx.R0 = song;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // Bit 0 is set to mark a Thumb return. TryResumeAt below receives the same address
                // minus one, 134757864.
                ctx.R14 = 134757865u;
                Funcs.DungeonStartNewBGM(ctx);
                // When the callee left an unwind in progress and it cannot resume at this address,
                // the method stops here and skips every store below.
                if (IsUnwinding && !TryResumeAt(134757864u)) return;
                Cycles += 10+ROMFetch(7, 8, 5, 9, 2);
                ctx.R2 = 33797144u;
                // The Word result is used as a base for the stores. It is fetched again after each
                // store, and the two constants passed as its second argument alternate between
                // 406853696 and 415242432.
                ctx.R0 = Word(ctx.R2, 406853696u);
                ctx.R1 = 1647u;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = 0u;
                Memory.Write8(ctx.R0, (byte)ctx.R1);
                ctx.R0 = Word(ctx.R2, 415242432u);
                ctx.R3 = 1650u;
                ctx.R0 = ctx.R0 + ctx.R3;
                Memory.Write8(ctx.R0, (byte)ctx.R1);
                ctx.R0 = Word(ctx.R2, 415242432u);
                // 1650 + 39 gives offset 1689, the third byte cleared with the zero still held in
                // R1.
                ctx.R3 = ctx.R3 + 39u;
                ctx.R0 = ctx.R0 + ctx.R3;
                Memory.Write8(ctx.R0, (byte)ctx.R1);
                ctx.R0 = Word(ctx.R2, 406853696u);
                ctx.R1 = 1642u;
                var baseAddr = ctx.R0;
                var offset = ctx.R1;
                var sum = baseAddr + offset;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0u;
                ctx.C = sum < baseAddr;
                // Signed overflow of an add happens only when the result's sign differs from both
                // operands' signs. Both XOR terms then have bit 31 set, so the AND is negative.
                ctx.V = (int)((baseAddr ^ sum) & (offset ^ sum)) < 0;
                ctx.R0 = sum;
                ctx.R1 = 999u;
                // Stores only the low 16 bits of 999 at base + 1642.
                Memory.Write16(ctx.R0, (ushort)ctx.R1);
                var popSp = ctx.R13;
                // The saved return address is popped into R0 rather than PC, so R0 is overwritten
                // on return.
                ctx.R0 = Read32(popSp, 0u);
                ctx.R13 = popSp + 4;
                var lr = ctx.R0;
                Cycles += JumpCycles(lr, (lr & 1) != 0);
                if ((lr & ~1u) != oldLR)
                {
                    // Unsigned range check: an address below 134757858 wraps to a huge value, so
                    // only 134757858 to 134757927 (70 bytes) counts as a jump back into this
                    // routine and throws. Any other address goes to IndirectJump.
                    if ((lr & ~1u) - 134757858u < (134757928u - 134757858u)) throw JumpError("PlayDungeonCompleteBGM", 134757904u, lr);
                    IndirectJump(ctx, lr);
                }
            }
            /// <summary>
            /// Plays the fanfare sound 207 through PlayFanfareSE, with R1 set to 256. On exit R0
            /// holds the popped return address.
            /// </summary>
            public static void sub_8083E28(RecompContext ctx)
            {
                var oldLR = ctx.R14 & ~1u;
                Cycles += ROMFetch(4, 1, 1, 0, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                var sp = ctx.R13;
                Write32(sp - 4, ctx.R14);
                ctx.R13 = sp - 4;
                ctx.R1 = 128u;
                var shifted = ctx.R1 << 1;
                // LSL by one moves bit 31 into C. For 128 that bit is clear, so C becomes false
                // and R1 becomes 256.
                ctx.C = (ctx.R1 & 0x80000000u) != 0u;
                ctx.R1 = shifted;
                var sound = 207u;
                ctx.N = (int)sound < 0;
                ctx.Z = sound == 0u;
                ctx.R0 = sound;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // Odd value marking a Thumb return. The resume address checked below is one less.
                ctx.R14 = 134757941u;
                Funcs.PlayFanfareSE(ctx);
                if (IsUnwinding && !TryResumeAt(134757940u)) return;
                Cycles += 1+ROMFetch(0, 0, 1, 0, 1);
                var popSp = ctx.R13;
                ctx.R0 = Read32(popSp, 3036722432u);
                ctx.R13 = popSp + 4;
                var lr = ctx.R0;
                Cycles += JumpCycles(lr, (lr & 1) != 0);
                if ((lr & ~1u) != oldLR)
                {
                    if ((lr & ~1u) - 134757930u < (134757944u - 134757930u)) throw JumpError("sub_8083E28", 134757942u, lr);
                    IndirectJump(ctx, lr);
                }
            }
            /// <summary>
            /// Keeps the low halfword of R0 as an id. An id equal to 997 returns without any call;
            /// any other id goes to PlayFanfareSE with R1 = 256.
            /// </summary>
            public static void PlaySoundEffect(RecompContext ctx)
            {
                var oldLR = ctx.R14 & ~1u;
                Cycles += 1+ROMFetch(3, 2, 2, 0, 1);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                var sp = ctx.R13;
                Write32(sp - 4, ctx.R14);
                ctx.R13 = sp - 4;
                ctx.R0 = ctx.R0 << 16;
                // The shift pair zero-extends the low 16 bits. For example, 70000 becomes 70000 -
                // 65536 = 4464.
                ctx.R2 = ctx.R0 >> 16;
                ctx.R0 = 997u;
                var soundId = ctx.R2;
                var noSound = ctx.R0;
                var diff = soundId - noSound;
                ctx.N = (int)diff < 0;
                ctx.Z = diff == 0u;
                // For a subtract, C means no borrow: it is true when id >= 997 as unsigned values.
                ctx.C = soundId >= noSound;
                ctx.V = (int)((soundId ^ noSound) & (soundId ^ diff)) < 0;
                // Z is set only when the id equals 997. That branch charges fetch cycles for the
                // skipped instructions and goes straight to the pop.
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(5, 0, 0, 0, 0);
                    ctx.R1 = 128u;
                    ctx.R1 = ctx.R1 << 1;
                    var id = ctx.R2;
                    // Adding zero copies the id while setting flags: C and V always come out
                    // false, and only N and Z depend on the id.
                    var moved = id + 0u;
                    ctx.N = (int)moved < 0;
                    ctx.Z = moved == 0u;
                    ctx.C = moved < id;
                    ctx.V = (int)((id ^ moved) & (0u ^ moved)) < 0;
                    ctx.R0 = moved;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134757967u;
                    Funcs.PlayFanfareSE(ctx);
                    if (IsUnwinding && !TryResumeAt(134757966u)) return;
                }
                Cycles += 1+ROMFetch(0, 0, 1, 0, 1);
                var popSp = ctx.R13;
                ctx.R0 = Read32(popSp, 0u);
                ctx.R13 = popSp + 4;
                var lr = ctx.R0;
                Cycles += JumpCycles(lr, (lr & 1) != 0);
                if ((lr & ~1u) != oldLR)
                {
                    if ((lr & ~1u) - 134757946u < (134757976u - 134757946u)) throw JumpError("PlaySoundEffect", 134757968u, lr);
                    IndirectJump(ctx, lr);
                }
            }
            /// <summary>
            /// Same 16-bit truncation and 997 test as PlaySoundEffect. Any id other than 997 goes
            /// to StopFanfareSE in R0, and R1 still holds the truncated id.
            /// </summary>
            public static void StopSoundEffect(RecompContext ctx)
            {
                var oldLR = ctx.R14 & ~1u;
                Cycles += 1+ROMFetch(3, 2, 2, 0, 1);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                var sp = ctx.R13;
                Write32(sp - 4, ctx.R14);
                ctx.R13 = sp - 4;
                ctx.R0 = ctx.R0 << 16;
                ctx.R1 = ctx.R0 >> 16;
                ctx.R0 = 997u;
                var soundId = ctx.R1;
                var noSound = ctx.R0;
                var diff = soundId - noSound;
                ctx.N = (int)diff < 0;
                ctx.Z = diff == 0u;
                ctx.C = soundId >= noSound;
                ctx.V = (int)((soundId ^ noSound) & (soundId ^ diff)) < 0;
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // This branch charges fewer fetch cycles than the one in PlaySoundEffect
                    // because no R1 setup precedes the call.
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    var id = ctx.R1;
                    var moved = id + 0u;
                    ctx.N = (int)moved < 0;
                    ctx.Z = moved == 0u;
                    ctx.C = moved < id;
                    ctx.V = (int)((id ^ moved) & (0u ^ moved)) < 0;
                    ctx.R0 = moved;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134757995u;
                    Funcs.StopFanfareSE(ctx);
                    if (IsUnwinding && !TryResumeAt(134757994u)) return;
                }
                Cycles += 1+ROMFetch(0, 0, 1, 0, 1);
                var popSp = ctx.R13;
                ctx.R0 = Read32(popSp, 0u);
                ctx.R13 = popSp + 4;
                var lr = ctx.R0;
                Cycles += JumpCycles(lr, (lr & 1) != 0);
                if ((lr & ~1u) != oldLR)
                {
                    if ((lr & ~1u) - 134757978u < (134758004u - 134757978u)) throw JumpError("StopSoundEffect", 134757996u, lr);
                    IndirectJump(ctx, lr);
                }
            }
            /// <summary>
            /// Passes the low 16 bits of R0 to IsFanfareSEPlaying and returns that routine's result
            /// cut down to its low 8 bits.
            /// </summary>
            public static void IsFanfareSEPlaying_2(RecompContext ctx)
            {
                var oldLR = ctx.R14 & ~1u;
                Cycles += ROMFetch(3, 1, 1, 0, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                var sp = ctx.R13;
                Write32(sp - 4, ctx.R14);
                ctx.R13 = sp - 4;
                ctx.R0 = ctx.R0 << 16;
                var soundId = ctx.R0 >> 16;
                ctx.N = (int)soundId < 0;
                ctx.Z = soundId == 0u;
                // After a logical right shift by 16, C is the last bit shifted out, which is bit
                // 15 of the shifted value.
                ctx.C = (ctx.R0 & 0x8000u) != 0u;
                ctx.R0 = soundId;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134758015u;
                Funcs.IsFanfareSEPlaying(ctx);
                if (IsUnwinding && !TryResumeAt(134758014u)) return;
                Cycles += 1+ROMFetch(2, 0, 1, 0, 1);
                ctx.R0 = ctx.R0 << 24;
                // Zero-extends the low byte of the result. For example, 257 gives 1, while 256
                // gives 0 and sets Z.
                var result = ctx.R0 >> 24;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                // C is bit 23, the last bit shifted out by the right shift of 24.
                ctx.C = (ctx.R0 & 0x800000u) != 0u;
                ctx.R0 = result;
                var popSp = ctx.R13;
                // The return address is popped into R1 so that the byte result in R0 survives the
                // return.
                ctx.R1 = Read32(popSp, 0u);
                ctx.R13 = popSp + 4;
                var lr = ctx.R1;
                Cycles += JumpCycles(lr, (lr & 1) != 0);
                if ((lr & ~1u) != oldLR)
                {
                    if ((lr & ~1u) - 134758006u < (134758022u - 134758006u)) throw JumpError("IsFanfareSEPlaying_2", 134758020u, lr);
                    IndirectJump(ctx, lr);
                }
            }
            /// <summary>
            /// Leaf routine with no push. It writes the low 16 bits of R0 at base + 118490 and zero
            /// at base + 118484, where the base comes from Word.
            /// </summary>
            public static void DungeonStartNewBGM(RecompContext ctx)
            {
                var oldLR = ctx.R14 & ~1u;
                Cycles += 4+ROMFetch(4, 5, 3, 3, 1);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                ctx.R1 = 33797144u;
                ctx.R1 = Word(ctx.R1, 415897802u);
                // R3 carries the first offset and is then reused as the zero for the second store.
                ctx.R3 = 118490u;
                ctx.R2 = ctx.R1 + ctx.R3;
                ctx.R3 = 0u;
                Memory.Write16(ctx.R2, (ushort)ctx.R0);
                ctx.R0 = 118484u;
                var baseAddr = ctx.R1;
                var offset = ctx.R0;
                var sum = baseAddr + offset;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0u;
                ctx.C = sum < baseAddr;
                ctx.V = (int)((baseAddr ^ sum) & (offset ^ sum)) < 0;
                ctx.R1 = sum;
                Memory.Write16(ctx.R1, (ushort)ctx.R3);
                // Since R14 was never pushed, the return target is read straight from R14.
                var lr = ctx.R14;
                Cycles += JumpCycles(lr, (lr & 1) != 0);
                if ((lr & ~1u) != oldLR)
                {
                    if ((lr & ~1u) - 134758026u < (134758056u - 134758026u)) throw JumpError("DungeonStartNewBGM", 134758042u, lr);
                    IndirectJump(ctx, lr);
                }
            }
            /// <summary>
            /// Writes (R0 &amp; 0xFFFF) | 32768 at base + 118490 and the low halfword of R1 at base
            /// + 118484. It saves R4 and R5 around the work and restores them.
            /// </summary>
            public static void DungeonFadeInNewBGM(RecompContext ctx)
            {
                var oldLR = ctx.R14 & ~1u;
                Cycles += 6+ROMFetch(7, 6, 5, 4, 2);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                var sp = ctx.R13;
                Write32(sp - 12, ctx.R4);
                Write32(sp - 8, ctx.R5);
                Write32(sp - 4, ctx.R14);
                // Takes back cycles for the three consecutive stores, since the fetch charge above
                // already counted them at the non-sequential cost.
                Cycles -= SequentialSaving(sp - 12, 3);
                ctx.R13 = sp - 12;
                ctx.R0 = ctx.R0 << 16;
                ctx.R0 = ctx.R0 >> 16;
                ctx.R2 = 33797144u;
                ctx.R2 = Word(ctx.R2, 35914276u);
                ctx.R4 = 128u;
                // 128 << 8 = 32768, which is bit 15. For example, id 5 is stored as 32773.
                ctx.R4 = ctx.R4 << 8;
                ctx.R3 = ctx.R4;
                ctx.R5 = 118490u;
                // R4 now holds the field address. It is only a scratch register here, since the
                // pushed copy is restored before exit.
                ctx.R4 = ctx.R2 + ctx.R5;
                ctx.R0 = ctx.R0 | ctx.R3;
                Memory.Write16(ctx.R4, (ushort)ctx.R0);
                ctx.R0 = 118484u;
                var baseAddr = ctx.R2;
                var offset = ctx.R0;
                var sum = baseAddr + offset;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0u;
                ctx.C = sum < baseAddr;
                ctx.V = (int)((baseAddr ^ sum) & (offset ^ sum)) < 0;
                ctx.R2 = sum;
                // The second argument, truncated to 16 bits, goes to base + 118484.
                Memory.Write16(ctx.R2, (ushort)ctx.R1);
                var popSp = ctx.R13;
                // R4 and R5 are restored from the two lowest stack words. The word above them
                // holds the return address.
                ctx.R4 = Read32(popSp, 1191200512u);
                ctx.R5 = Read32(popSp + 4, 1191200512u);
                Cycles -= SequentialSaving(popSp, 2);
                ctx.R13 = popSp + 8;
                var retSp = ctx.R13;
                // The return address is popped into R0, so R0 does not carry a result back to the
                // caller.
                ctx.R0 = Read32(retSp, 3021517848u);
                ctx.R13 = retSp + 4;
                var lr = ctx.R0;
                Cycles += JumpCycles(lr, (lr & 1) != 0);
                if ((lr & ~1u) != oldLR)
                {
                    if ((lr & ~1u) - 134758058u < (134758104u - 134758058u)) throw JumpError("DungeonFadeInNewBGM", 134758090u, lr);
                    IndirectJump(ctx, lr);
                }
            }
            /// <summary>
            /// Passes the low 16 bits of R0 to FadeOutAllMusic. It then writes 999 as a halfword at
            /// base + 118486, base + 118488 and base + 118490.
            /// </summary>
            public static void DungeonFadeOutBGM(RecompContext ctx)
            {
                var oldLR = ctx.R14 & ~1u;
                Cycles += ROMFetch(3, 1, 1, 0, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                var sp = ctx.R13;
                Write32(sp - 4, ctx.R14);
                ctx.R13 = sp - 4;
                ctx.R0 = ctx.R0 << 16;
                var speed = ctx.R0 >> 16;
                ctx.N = (int)speed < 0;
                ctx.Z = speed == 0u;
                // C takes bit 15 of the shifted value, the last bit dropped by the right shift.
                ctx.C = (ctx.R0 & 0x8000u) != 0u;
                ctx.R0 = speed;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134758115u;
                Funcs.FadeOutAllMusic(ctx);
                // After the call, R0 is overwritten with a new constant, so nothing
                // FadeOutAllMusic returns is kept.
                if (IsUnwinding && !TryResumeAt(134758114u)) return;
                Cycles += 7+ROMFetch(5, 7, 4, 6, 2);
                ctx.R0 = 33797144u;
                ctx.R1 = Word(ctx.R0, 411572360u);
                ctx.R2 = 118486u;
                ctx.R0 = ctx.R1 + ctx.R2;
                ctx.R2 = 999u;
                Memory.Write16(ctx.R0, (ushort)ctx.R2);
                // R2 keeps the value 999 for all three stores, and only the offset register
                // changes.
                ctx.R3 = 118488u;
                ctx.R0 = ctx.R1 + ctx.R3;
                Memory.Write16(ctx.R0, (ushort)ctx.R2);
                ctx.R0 = 118490u;
                var baseAddr = ctx.R1;
                var offset = ctx.R0;
                var sum = baseAddr + offset;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0u;
                ctx.C = sum < baseAddr;
                ctx.V = (int)((baseAddr ^ sum) & (offset ^ sum)) < 0;
                ctx.R1 = sum;
                Memory.Write16(ctx.R1, (ushort)ctx.R2);
                var popSp = ctx.R13;
                ctx.R0 = Read32(popSp, 0u);
                ctx.R13 = popSp + 4;
                var lr = ctx.R0;
                Cycles += JumpCycles(lr, (lr & 1) != 0);
                if ((lr & ~1u) != oldLR)
                {
                    if ((lr & ~1u) - 134758106u < (134758164u - 134758106u)) throw JumpError("DungeonFadeOutBGM", 134758140u, lr);
                    IndirectJump(ctx, lr);
                }
            }
            /// <summary>
            /// Calls StopDungeonBGM and then StopBGMusic in that order. R0 holds the popped return
            /// address on exit.
            /// </summary>
            public static void DungeonStopBGM(RecompContext ctx)
            {
                var oldLR = ctx.R14 & ~1u;
                Cycles += ROMFetch(0, 1, 2, 0, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                var sp = ctx.R13;
                Write32(sp - 4, ctx.R14);
                ctx.R13 = sp - 4;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134758171u;
                // The caller's R0 and R1 are ignored by StopDungeonBGM, which overwrites both.
                Funcs.StopDungeonBGM(ctx);
                if (IsUnwinding && !TryResumeAt(134758170u)) return;
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134758175u;
                // StopBGMusic receives R0 and R1 as StopDungeonBGM left them: R0 holds base +
                // 118476 and R1 holds 999.
                Funcs.StopBGMusic(ctx);
                if (IsUnwinding && !TryResumeAt(134758174u)) return;
                Cycles += 1+ROMFetch(0, 0, 1, 0, 1);
                var popSp = ctx.R13;
                ctx.R0 = Read32(popSp, 0u);
                ctx.R13 = popSp + 4;
                var lr = ctx.R0;
                Cycles += JumpCycles(lr, (lr & 1) != 0);
                if ((lr & ~1u) != oldLR)
                {
                    if ((lr & ~1u) - 134758166u < (134758178u - 134758166u)) throw JumpError("DungeonStopBGM", 134758176u, lr);
                    IndirectJump(ctx, lr);
                }
            }
            /// <summary>
            /// Returns the value from GetCurrentBGSong zero-extended to 16 bits in R0.
            /// </summary>
            public static void DungeonGetCurrentBGSong(RecompContext ctx)
            {
                var oldLR = ctx.R14 & ~1u;
                Cycles += ROMFetch(0, 1, 2, 0, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                var sp = ctx.R13;
                Write32(sp - 4, ctx.R14);
                ctx.R13 = sp - 4;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134758187u;
                Funcs.GetCurrentBGSong(ctx);
                if (IsUnwinding && !TryResumeAt(134758186u)) return;
                Cycles += 1+ROMFetch(2, 0, 1, 0, 1);
                ctx.R0 = ctx.R0 << 16;
                // Truncates the returned value to its low 16 bits. For example, 65537 becomes 1.
                var song = ctx.R0 >> 16;
                ctx.N = (int)song < 0;
                ctx.Z = song == 0u;
                ctx.C = (ctx.R0 & 0x8000u) != 0u;
                ctx.R0 = song;
                var popSp = ctx.R13;
                // The return address is popped into R1, leaving the truncated song in R0 for the
                // caller.
                ctx.R1 = Read32(popSp, 0u);
                ctx.R13 = popSp + 4;
                var lr = ctx.R1;
                Cycles += JumpCycles(lr, (lr & 1) != 0);
                if ((lr & ~1u) != oldLR)
                {
                    if ((lr & ~1u) - 134758182u < (134758194u - 134758182u)) throw JumpError("DungeonGetCurrentBGSong", 134758192u, lr);
                    IndirectJump(ctx, lr);
                }
            }
            /// <summary>
            /// Leaf routine that clears eight bytes at base + 118476 and writes 999 at base +
            /// 118486, base + 118488 and base + 118490. The halfword at base + 118484 is left
            /// unchanged.
            /// </summary>
            public static void StopDungeonBGM(RecompContext ctx)
            {
                var oldLR = ctx.R14 & ~1u;
                Cycles += 4+ROMFetch(4, 4, 2, 7, 1);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                ctx.R0 = 33797144u;
                ctx.R0 = Word(ctx.R0, 406853696u);
                ctx.R1 = 118476u;
                var baseAddr = ctx.R0;
                var offset = ctx.R1;
                var sum = baseAddr + offset;
                // Only C and V come from this add. N and Z are set by the following zero move, so
                // they always end up false and true.
                ctx.C = sum < baseAddr;
                ctx.V = (int)((baseAddr ^ sum) & (offset ^ sum)) < 0;
                ctx.R0 = sum;
                var zero = 0u;
                ctx.N = (int)zero < 0;
                ctx.Z = zero == 0u;
                ctx.R1 = zero;
                // The two word stores zero offsets 118476 to 118483.
                Memory.Write32(ctx.R0, ctx.R1);
                Memory.Write32(ctx.R0 + 4, ctx.R1);
                ctx.R1 = 999u;
                // Offsets +10, +12 and +14 from 118476 give 118486, 118488 and 118490, the same
                // fields DungeonFadeOutBGM sets to 999.
                Memory.Write16(ctx.R0 + 10, (ushort)ctx.R1);
                Memory.Write16(ctx.R0 + 12, (ushort)ctx.R1);
                Memory.Write16(ctx.R0 + 14, (ushort)ctx.R1);
                // With no push in this routine, the return target comes straight from R14.
                var lr = ctx.R14;
                Cycles += JumpCycles(lr, (lr & 1) != 0);
                if ((lr & ~1u) != oldLR)
                {
                    if ((lr & ~1u) - 134758198u < (134758232u - 134758198u)) throw JumpError("StopDungeonBGM", 134758218u, lr);
                    IndirectJump(ctx, lr);
                }
            }
        }
    }
}
