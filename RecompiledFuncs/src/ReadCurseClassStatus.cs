/*
 * Each public method runs one routine of an emulated CPU against a shared register context,
 * emulated memory and a global cycle scheduler. Six of them push R4, R5 and R14 onto the emulated
 * stack, keep the incoming R0 in R4 and R1 in R5, and call ReadBytes. They then call a series of
 * reader routines on R4 and store each result at a fixed offset from R5. ReadLongTossClassStatus
 * saves only R14 and makes just the ReadBytes call. Every method charges fetch cycles as it goes
 * and checks for unwinding after each call. Each ends by popping the saved return word and either
 * returning normally or dispatching an indirect jump.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {

        /// <summary>
        /// Copies R4 into R0 and sets flags from that value: N is bit 31 read as a sign, Z marks
        /// zero, and C and V are cleared. Example: R4 = 0x80000000 gives N true and Z false, while
        /// R4 = 0 gives N false and Z true. Each reader call below is preceded by this, so every
        /// reader sees the same R4, which holds the R0 the public method received.
        /// </summary>
        private static void LoadSourceArgument(RecompContext ctx) {
            uint source = ctx.R4;
            ctx.R0 = source;
            ctx.N = (int)source < 0;
            ctx.Z = source == 0u;
            ctx.C = false;
            ctx.V = false;
        }

        public static void ReadCurseClassStatus(RecompContext ctx) {
            // Captured before any call overwrites R14, with the low bit masked off so the final
            // comparison ignores it; for example, R14 = 0x101 gives 0x100.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            // The entry cost is charged first; if the count reaches the next scheduled event,
            // pending events are handled before anything is written to the frame.
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Opens a 12-byte frame below R13 holding R4, R5 and R14 in that order. The epilogue
            // reads them back from the same offsets, so the layout and the epilogue must change
            // together.
            uint frame = ctx.R13 - 12u;
            AGBModern.Memory.Write32(frame, ctx.R4);
            AGBModern.Memory.Write32(frame + 4u, ctx.R5);
            AGBModern.Memory.Write32(frame + 8u, ctx.R14);
            // The result of SequentialSaving for the three-word store is subtracted from the cycle
            // count rather than added.
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
            ctx.R13 = frame;
            // R4 and R5 now hold the incoming R0 and R1 and survive the calls below, which is why
            // their old values were pushed first.
            ctx.R4 = ctx.R0;
            ctx.R5 = ctx.R1;
            // All four flags end up clear. R2 is set to 1 for ReadBytes, which otherwise receives
            // the entry R0 and R1 unchanged.
            ctx.C = false;
            ctx.V = false;
            ctx.R2 = 1u;
            ctx.N = false;
            ctx.Z = false;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to the resume point with its low bit set; the TryResumeAt below uses the
            // same address minus one, with that bit clear.
            ctx.R14 = 134753809u;
            Funcs.ReadBytes(ctx);
            // If an unwind is in progress and cannot resume here, the method returns at once
            // without restoring R4, R5 or R13, so its frame stays on the emulated stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134753808u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            LoadSourceArgument(ctx);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134753815u;
            Funcs.ReadBool8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134753814u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            // Only the low byte of the reader's R0 is stored; for example, R0 = 0x1FF writes 0xFF
            // at R5 + 1.
            AGBModern.Memory.Write8(ctx.R5 + 1u, (byte)ctx.R0);
            // The reader overwrote R0, so it is reloaded from R4 before the next read.
            LoadSourceArgument(ctx);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134753823u;
            Funcs.ReadBool8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134753822u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            // Second boolean field, at R5 + 2; R5 still holds the entry R1 because the readers are
            // not expected to change it.
            AGBModern.Memory.Write8(ctx.R5 + 2u, (byte)ctx.R0);
            LoadSourceArgument(ctx);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134753831u;
            Funcs.ReadU8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134753830u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            // Byte results fill R5 + 3 and then R5 + 4, so the destination spans at least five
            // bytes past R5.
            AGBModern.Memory.Write8(ctx.R5 + 3u, (byte)ctx.R0);
            LoadSourceArgument(ctx);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134753839u;
            Funcs.ReadU8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134753838u)) {
                return;
            }
            // The last step charges extra cycles that cover the epilogue fetches along with the
            // final store.
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 1, 2, 0);
            AGBModern.Memory.Write8(ctx.R5 + 4u, (byte)ctx.R0);
            // Restores R4 and R5 from the first two frame words, then moves R13 past them onto the
            // saved R14 word.
            uint saved = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(saved, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(saved + 4u, 1191200512u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(saved, 2);
            ctx.R13 = saved + 8u;
            // The saved R14 word is popped into R0 as well, so R0 leaves the method holding that
            // word, not the last value read.
            uint target = AGBModern.Memory.Read32(ctx.R13, 0u);
            ctx.R0 = target;
            ctx.R13 += 4u;
            // JumpCycles receives the target's low bit as a separate flag.
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // If the popped word with its low bit cleared equals returnAddress, the method simply
            // returns to its C# caller; any other value has to be dispatched.
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                // The unsigned subtraction makes this a window test. A target below 134753798
                // wraps to a huge value and passes, while targets from 134753798 through 134753845
                // fail it. The window contains every resume address used above, so a pop into it
                // raises a JumpError instead of going through IndirectJump.
                if ((target & 0xFFFFFFFEu) - 134753798u < 48u) {
                    throw Recomp.JumpError("ReadCurseClassStatus", 134753844u, target);
                }
                // Any other target is handed to IndirectJump with the context as it stands, with
                // R0 holding the target.
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Same prologue and epilogue as ReadCurseClassStatus; only the readers, the offsets and
        /// the resume addresses differ.
        /// </summary>
        public static void ReadLeechSeedClassStatus(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint frame = ctx.R13 - 12u;
            AGBModern.Memory.Write32(frame, ctx.R4);
            AGBModern.Memory.Write32(frame + 4u, ctx.R5);
            AGBModern.Memory.Write32(frame + 8u, ctx.R14);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
            ctx.R13 = frame;
            ctx.R4 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.C = false;
            ctx.V = false;
            ctx.R2 = 1u;
            ctx.N = false;
            ctx.Z = false;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134753861u;
            // As in the previous method, ReadBytes gets the entry R0 and R1 with R2 = 1.
            Funcs.ReadBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134753860u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            LoadSourceArgument(ctx);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134753867u;
            // The first reader here is ReadU32, and its full 32-bit result is stored at R5 + 4.
            Funcs.ReadU32(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134753866u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            // Because this word occupies R5 + 4 through R5 + 7, the byte fields that follow start
            // at R5 + 8.
            AGBModern.Memory.Write32(ctx.R5 + 4u, ctx.R0);
            LoadSourceArgument(ctx);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134753875u;
            Funcs.ReadU8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134753874u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            // Three byte results go to R5 + 8, R5 + 9 and R5 + 10, each truncated to its low 8
            // bits.
            AGBModern.Memory.Write8(ctx.R5 + 8u, (byte)ctx.R0);
            LoadSourceArgument(ctx);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134753883u;
            Funcs.ReadU8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134753882u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            AGBModern.Memory.Write8(ctx.R5 + 9u, (byte)ctx.R0);
            LoadSourceArgument(ctx);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134753891u;
            Funcs.ReadU8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134753890u)) {
                return;
            }
            // The final store again carries the epilogue's extra cycle charge.
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 1, 2, 0);
            AGBModern.Memory.Write8(ctx.R5 + 10u, (byte)ctx.R0);
            uint saved = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(saved, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(saved + 4u, 1191200512u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(saved, 2);
            ctx.R13 = saved + 8u;
            uint target = AGBModern.Memory.Read32(ctx.R13, 0u);
            ctx.R0 = target;
            ctx.R13 += 4u;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                // Window test for this routine: targets from 134753850 through 134753897 throw,
                // and that range covers the resume addresses 134753860 to 134753890 used above.
                if ((target & 0xFFFFFFFEu) - 134753850u < 48u) {
                    throw Recomp.JumpError("ReadLeechSeedClassStatus", 134753896u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// A shorter form of the same shape, with one ReadU8 after ReadBytes and its byte stored at
        /// R5 + 1.
        /// </summary>
        public static void ReadSureShotClassStatus(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint frame = ctx.R13 - 12u;
            AGBModern.Memory.Write32(frame, ctx.R4);
            AGBModern.Memory.Write32(frame + 4u, ctx.R5);
            AGBModern.Memory.Write32(frame + 8u, ctx.R14);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
            ctx.R13 = frame;
            ctx.R4 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.C = false;
            ctx.V = false;
            ctx.R2 = 1u;
            ctx.N = false;
            ctx.Z = false;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134753913u;
            Funcs.ReadBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134753912u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            LoadSourceArgument(ctx);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134753919u;
            // R0 was reloaded from R4 just before this call, so the reader gets the entry R0, not
            // ReadBytes' result.
            Funcs.ReadU8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134753918u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 1, 2, 0);
            // This byte is the only field written after ReadBytes.
            AGBModern.Memory.Write8(ctx.R5 + 1u, (byte)ctx.R0);
            uint saved = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(saved, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(saved + 4u, 1191200512u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(saved, 2);
            ctx.R13 = saved + 8u;
            uint target = AGBModern.Memory.Read32(ctx.R13, 0u);
            ctx.R0 = target;
            ctx.R13 += 4u;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                // The window is 24 wide, from 134753902 through 134753925, and includes resume
                // addresses 134753912 and 134753918.
                if ((target & 0xFFFFFFFEu) - 134753902u < 24u) {
                    throw Recomp.JumpError("ReadSureShotClassStatus", 134753924u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Keeps no registers of its own: only R14 is pushed, and the entry R0 and R1 go straight
        /// to ReadBytes. The entry fetch charge is smaller than in the other methods.
        /// </summary>
        public static void ReadLongTossClassStatus(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // A one-word frame, so the pop below returns R13 to its entry value.
            uint frame = ctx.R13 - 4u;
            AGBModern.Memory.Write32(frame, ctx.R14);
            ctx.R13 = frame;
            ctx.R2 = 1u;
            ctx.N = false;
            ctx.Z = false;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134753937u;
            // Unlike the others, no reader or store follows this call; after it, the method only
            // pops and returns.
            Funcs.ReadBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134753936u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // The saved R14 comes back into R0, replacing whatever ReadBytes left there.
            uint target = AGBModern.Memory.Read32(ctx.R13, 3039868208u);
            ctx.R0 = target;
            ctx.R13 += 4u;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                // A window 10 wide, from 134753930 through 134753939, which contains the single
                // resume address 134753936.
                if ((target & 0xFFFFFFFEu) - 134753930u < 10u) {
                    throw Recomp.JumpError("ReadLongTossClassStatus", 134753938u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Same shape as ReadSureShotClassStatus: ReadBytes, then one ReadU8 stored at R5 + 1, with
        /// its own resume addresses.
        /// </summary>
        public static void ReadInvisibleClassStatus(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint frame = ctx.R13 - 12u;
            AGBModern.Memory.Write32(frame, ctx.R4);
            AGBModern.Memory.Write32(frame + 4u, ctx.R5);
            AGBModern.Memory.Write32(frame + 8u, ctx.R14);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
            ctx.R13 = frame;
            ctx.R4 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.C = false;
            ctx.V = false;
            ctx.R2 = 1u;
            ctx.N = false;
            ctx.Z = false;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134753953u;
            Funcs.ReadBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134753952u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            LoadSourceArgument(ctx);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134753959u;
            Funcs.ReadU8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134753958u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 1, 2, 0);
            // The low byte of the reader's result goes to R5 + 1 before R4 and R5 are restored.
            AGBModern.Memory.Write8(ctx.R5 + 1u, (byte)ctx.R0);
            uint saved = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(saved, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(saved + 4u, 1191200512u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(saved, 2);
            ctx.R13 = saved + 8u;
            uint target = AGBModern.Memory.Read32(ctx.R13, 0u);
            ctx.R0 = target;
            ctx.R13 += 4u;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                // Targets from 134753942 through 134753965 throw; all others that differ from
                // returnAddress are dispatched.
                if ((target & 0xFFFFFFFEu) - 134753942u < 24u) {
                    throw Recomp.JumpError("ReadInvisibleClassStatus", 134753964u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Same shape again, with one byte at R5 + 1 after ReadBytes and resume addresses 134753980
        /// and 134753986.
        /// </summary>
        public static void ReadBlinkerClassStatus(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint frame = ctx.R13 - 12u;
            AGBModern.Memory.Write32(frame, ctx.R4);
            AGBModern.Memory.Write32(frame + 4u, ctx.R5);
            AGBModern.Memory.Write32(frame + 8u, ctx.R14);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
            ctx.R13 = frame;
            ctx.R4 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.C = false;
            ctx.V = false;
            ctx.R2 = 1u;
            ctx.N = false;
            ctx.Z = false;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134753981u;
            Funcs.ReadBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134753980u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            LoadSourceArgument(ctx);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134753987u;
            Funcs.ReadU8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134753986u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 1, 2, 0);
            // As above, only the low byte of R0 is stored, at R5 + 1.
            AGBModern.Memory.Write8(ctx.R5 + 1u, (byte)ctx.R0);
            uint saved = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(saved, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(saved + 4u, 1191200512u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(saved, 2);
            ctx.R13 = saved + 8u;
            uint target = AGBModern.Memory.Read32(ctx.R13, 0u);
            ctx.R0 = target;
            ctx.R13 += 4u;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                // The window runs from 134753970 through 134753993.
                if ((target & 0xFFFFFFFEu) - 134753970u < 24u) {
                    throw Recomp.JumpError("ReadBlinkerClassStatus", 134753992u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Same single-byte shape, with resume addresses 134754008 and 134754014.
        /// </summary>
        public static void ReadMuzzled(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint frame = ctx.R13 - 12u;
            AGBModern.Memory.Write32(frame, ctx.R4);
            AGBModern.Memory.Write32(frame + 4u, ctx.R5);
            AGBModern.Memory.Write32(frame + 8u, ctx.R14);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
            ctx.R13 = frame;
            ctx.R4 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.C = false;
            ctx.V = false;
            ctx.R2 = 1u;
            ctx.N = false;
            ctx.Z = false;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134754009u;
            Funcs.ReadBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134754008u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            LoadSourceArgument(ctx);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134754015u;
            Funcs.ReadU8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134754014u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 1, 2, 0);
            // The reader's low byte is written at R5 + 1; R5 is then overwritten by the restore
            // below.
            AGBModern.Memory.Write8(ctx.R5 + 1u, (byte)ctx.R0);
            uint saved = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(saved, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(saved + 4u, 1191200512u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(saved, 2);
            ctx.R13 = saved + 8u;
            uint target = AGBModern.Memory.Read32(ctx.R13, 0u);
            ctx.R0 = target;
            ctx.R13 += 4u;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                // Targets from 134753998 through 134754021 throw, and both resume addresses fall
                // inside that range.
                if ((target & 0xFFFFFFFEu) - 134753998u < 24u) {
                    throw Recomp.JumpError("ReadMuzzled", 134754020u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
