/*
 * Three recompiled Thumb routines that keep the guest CPU's registers and flags in ctx, charge
 * emulated time to Cycles, and call Recomp.HandleEvents once Cycles reaches NextEvent.
 * WriteWeather copies fixed offsets of a source record into a writer through WriteBytes, WriteU8
 * and WriteBool8. ReadDungeonState builds reader state on its own stack frame and passes it in
 * turn to a fixed chain of section readers. ReadDungeonUnk644 is one of those section readers.
 * Each guest call sets R14 first, then checks Recomp.IsUnwinding. Each routine ends by popping a
 * return target and either returning, throwing JumpError, or handing the target to
 * Recomp.IndirectJump.
 */
namespace RecompiledFuncs;

using System;
using LibRecomp;
using static LibRecomp.CPUTiming;
using static AGBModern.Scheduler;
using static AGBModern.Memory;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Expects the writer in R0 and a pointer to the source record in R1, and returns nothing
        /// in registers. It writes source bytes 0 and 1 as raw bytes, then 3–10 and 11–18
        /// interleaved in pairs, then bytes 2, 19 and 20 as U8, and finally byte 21 as a bool.
        /// </summary>
        public static void WriteWeather(RecompContext ctx) {
            // The caller's link register with the Thumb bit cleared; the final popped target is
            // compared against it to recognise a normal return.
            var returnAddress = ctx.R14 & ~1u;
            Cycles += ROMFetch(4, 1, 1, 0, 0);
            if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
            var sp_0 = ctx.R13;
            // Pushes R4, R5, R6 and LR as a 16-byte block below SP, in the register order that the
            // pops at the end read back.
            Write32(sp_0 + 0xfffffff0, ctx.R4);
            Write32(sp_0 + 0xfffffff4, ctx.R5);
            Write32(sp_0 + 0xfffffff8, ctx.R6);
            Write32(sp_0 + 0xfffffffc, ctx.R14);
            // Takes back part of the store cost, computed by SequentialSaving for the four
            // consecutive words starting at SP-16.
            Cycles -= SequentialSaving(sp_0 - 16, 4);
            ctx.R13 = sp_0 + 0xfffffff0;
            // Keeps the writer in R6 and the source in R5, because the ARM calling convention
            // leaves R4–R6 unchanged across the calls below.
            ctx.R6 = ctx.R0;
            ctx.R5 = ctx.R1;
            // These are flag updates from a register move that adds zero, so C and V always come
            // out false; only N and Z depend on the value.
            ctx.C = ctx.R1 + 0x00000000 < ctx.R1;
            ctx.V = (int)((ctx.R1 ^ (ctx.R1 + 0x00000000)) & (0x00000000 ^ (ctx.R1 + 0x00000000))) < 0;
            ctx.R5 += 0x00000000;
            // The byte count for WriteBytes is 1, so this call writes only source byte 0.
            ctx.N = (int)(ctx.R2 = 0x00000001) < 0;
            ctx.Z = ctx.R2 == 0x00000000;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // Sets the guest link register to the address after the call with bit 0 set, marking a
            // Thumb return.
            ctx.R14 = 0x08081ba1;
            WriteBytes(ctx);
            // If the stack is being unwound and execution can't resume at this call site, the
            // routine leaves at once so the unwinding continues outward.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081ba0)) { return; }
            Cycles += ROMFetch(5, 0, 0, 0, 0);
            // The second WriteBytes call writes source byte 1 with the same count of 1.
            ctx.R1 = ctx.R5 + 0x00000001;
            ctx.C = ctx.R6 + 0x00000000 < ctx.R6;
            ctx.V = (int)((ctx.R6 ^ (ctx.R6 + 0x00000000)) & (0x00000000 ^ (ctx.R6 + 0x00000000))) < 0;
            ctx.R0 = ctx.R6 + 0x00000000;
            ctx.N = (int)(ctx.R2 = 0x00000001) < 0;
            ctx.Z = ctx.R2 == 0x00000000;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081bab;
            WriteBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081baa)) { return; }
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            ctx.R4 = 0x00000000;
            // R4 is the loop index i, starting at 0; each pass writes byte 3+i and then byte 11+i.
            while (true) {
                Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
                ctx.R0 = ctx.R5 + 0x00000003;
                ctx.R0 += ctx.R4;
                ctx.R1 = Read8(ctx.R0, 0xf001f001);
                ctx.C = ctx.R6 + 0x00000000 < ctx.R6;
                ctx.V = (int)((ctx.R6 ^ (ctx.R6 + 0x00000000)) & (0x00000000 ^ (ctx.R6 + 0x00000000))) < 0;
                ctx.N = (int)(ctx.R0 = ctx.R6 + 0x00000000) < 0;
                ctx.Z = ctx.R0 == 0x00000000;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08081bb9;
                WriteU8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081bb8)) { return; }
                Cycles += 1 + ROMFetch(5, 0, 1, 0, 1);
                ctx.R0 = ctx.R5;
                ctx.R0 += 0x0000000b;
                ctx.R0 += ctx.R4;
                ctx.R1 = Read8(ctx.R0, 0xf001f001);
                ctx.C = ctx.R6 + 0x00000000 < ctx.R6;
                ctx.V = (int)((ctx.R6 ^ (ctx.R6 + 0x00000000)) & (0x00000000 ^ (ctx.R6 + 0x00000000))) < 0;
                ctx.N = (int)(ctx.R0 = ctx.R6 + 0x00000000) < 0;
                ctx.Z = ctx.R0 == 0x00000000;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08081bc7;
                WriteU8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081bc6)) { return; }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R4 += 0x00000001;
                var cmp_0 = ctx.R4 - 0x00000007;
                ctx.N = (int)cmp_0 < 0;
                ctx.Z = cmp_0 == 0x00000000;
                ctx.V = (int)((ctx.R4 ^ 0x00000007) & (ctx.R4 ^ cmp_0)) < 0;
                // Leaves the loop only when the signed comparison says R4 > 7. After the pass with
                // i=7, R4 becomes 8 and 8-7=1 gives Z false and N equal to V, so the loop runs
                // exactly 8 times.
                if ((ctx.Z == false) && (ctx.N == ctx.V)) { break; }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
            // Source byte 2 is written only after all 16 looped bytes, so the output order differs
            // from the record layout.
            ctx.R1 = Read8(ctx.R5 + 0x00000002, 0xf001f001);
            ctx.C = ctx.R6 + 0x00000000 < ctx.R6;
            ctx.V = (int)((ctx.R6 ^ (ctx.R6 + 0x00000000)) & (0x00000000 ^ (ctx.R6 + 0x00000000))) < 0;
            ctx.N = (int)(ctx.R0 = ctx.R6 + 0x00000000) < 0;
            ctx.Z = ctx.R0 == 0x00000000;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081bd5;
            WriteU8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081bd4)) { return; }
            Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
            // Bytes 0x13 and 0x14 are written as U8 and byte 0x15 as a bool, so they finish the
            // output right after the looped range 3..18.
            ctx.R1 = Read8(ctx.R5 + 0x00000013, 0xf001f001);
            ctx.C = ctx.R6 + 0x00000000 < ctx.R6;
            ctx.V = (int)((ctx.R6 ^ (ctx.R6 + 0x00000000)) & (0x00000000 ^ (ctx.R6 + 0x00000000))) < 0;
            ctx.N = (int)(ctx.R0 = ctx.R6 + 0x00000000) < 0;
            ctx.Z = ctx.R0 == 0x00000000;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081bdd;
            WriteU8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081bdc)) { return; }
            Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = Read8(ctx.R5 + 0x00000014, 0xf001f001);
            ctx.C = ctx.R6 + 0x00000000 < ctx.R6;
            ctx.V = (int)((ctx.R6 ^ (ctx.R6 + 0x00000000)) & (0x00000000 ^ (ctx.R6 + 0x00000000))) < 0;
            ctx.N = (int)(ctx.R0 = ctx.R6 + 0x00000000) < 0;
            ctx.Z = ctx.R0 == 0x00000000;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081be5;
            WriteU8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081be4)) { return; }
            Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = Read8(ctx.R5 + 0x00000015, 0xf001f001);
            ctx.C = ctx.R6 + 0x00000000 < ctx.R6;
            ctx.V = (int)((ctx.R6 ^ (ctx.R6 + 0x00000000)) & (0x00000000 ^ (ctx.R6 + 0x00000000))) < 0;
            ctx.N = (int)(ctx.R0 = ctx.R6 + 0x00000000) < 0;
            ctx.Z = ctx.R0 == 0x00000000;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081bed;
            WriteBool8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081bec)) { return; }
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            var sp_7 = ctx.R13;
            var saving_0 = sp_7;
            // Restores R4–R6 from the frame and advances SP past them; the fourth saved word is
            // popped next as the jump target.
            ctx.R4 = Read32(saving_0, 0x47004700);
            ctx.R5 = Read32(saving_0 + 4, 0x47004700);
            ctx.R6 = Read32(saving_0 + 8, 0x47004700);
            Cycles -= SequentialSaving(saving_0, 3);
            ctx.R13 = sp_7 + 0x0000000c;
            var sp_8 = ctx.R13;
            var saving_1 = sp_8;
            // The saved LR becomes the branch target, matching a Thumb pop into PC.
            ctx.R0 = Read32(saving_1, 0x00000000);
            ctx.R13 = sp_8 + 0x00000004;
            var target = ctx.R0;
            Cycles += JumpCycles(target, (target & 1u) != 0);
            // The normal path: the target equals the caller's return address, so the C# call
            // simply returns.
            if ((target & ~1u) == returnAddress) { return; }
            // The unsigned subtraction wraps any address below 0x08081b96 to a large value, so one
            // compare tests both bounds. Example: target 0x08081ba1 masks to 0x08081ba0, giving
            // 10, which is below 92 and throws. Any target outside the window goes to
            // IndirectJump.
            if ((target & ~1u) - 0x08081b96 < 92u) { throw Recomp.JumpError("WriteWeather", 0x8081bf0, target); }
            Recomp.IndirectJump(ctx, target);
        }
        /// <summary>
        /// Takes two arguments in R0 and R1, hands them to InitReader together with reader state
        /// built on the stack, then runs the section readers in a fixed order.
        /// </summary>
        public static void ReadDungeonState(RecompContext ctx) {
            var returnAddress = ctx.R14 & ~1u;
            Cycles += ROMFetch(6, 1, 1, 0, 0);
            if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
            var sp_71 = ctx.R13;
            Write32(sp_71 + 0xfffffffc, ctx.R14);
            ctx.R13 = sp_71 + 0xfffffffc;
            // Reserves 16 bytes below the saved LR. The reader state sits at SP, and the word at
            // SP+12 receives the first four bytes read.
            ctx.R13 = ctx.R13 + 0xfffffff0;
            // Moves R0 into R1 and R1 into R2 so that R0 can point to the stack reader for
            // InitReader.
            ctx.R3 = ctx.R0;
            ctx.R2 = ctx.R1;
            ctx.R0 = ctx.R13;
            ctx.C = ctx.R3 + 0x00000000 < ctx.R3;
            ctx.V = (int)((ctx.R3 ^ (ctx.R3 + 0x00000000)) & (0x00000000 ^ (ctx.R3 + 0x00000000))) < 0;
            ctx.N = (int)(ctx.R1 = ctx.R3 + 0x00000000) < 0;
            ctx.Z = ctx.R1 == 0x00000000;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081c05;
            InitReader(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081c04)) { return; }
            Cycles += ROMFetch(5, 0, 0, 0, 0);
            // Reads 4 bytes into SP+12; nothing in this routine uses them afterward.
            ctx.R1 = ctx.R13 + 0x0000000c;
            ctx.R0 = ctx.R13;
            ctx.N = (int)(ctx.R2 = 0x00000004) < 0;
            ctx.Z = ctx.R2 == 0x00000000;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081c0f;
            ReadBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081c0e)) { return; }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R13;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081c15;
            // Each section reader receives the same reader pointer in R0, so the order of these
            // calls fixes which part of the input each one gets.
            ReadDungeonUnk644(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081c14)) { return; }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R13;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081c1b;
            ReadDungeonFloor(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081c1a)) { return; }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R13;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081c21;
            ReadDungeonVisibility(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081c20)) { return; }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R13;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081c27;
            ReadDungeonMusic(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081c26)) { return; }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R13;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081c2d;
            ReadDungeonItems(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081c2c)) { return; }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R13;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081c33;
            ReadDungeonTraps(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081c32)) { return; }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R13;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081c39;
            ReadDungeonMonsters(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081c38)) { return; }
            Cycles += 1 + ROMFetch(3, 1, 1, 0, 1);
            // ReadBlame receives a ROM address in R1 alongside the reader, the same call pattern
            // ReadDungeonUnk644 uses with its own constant.
            ctx.R1 = 0x081071d4;
            ctx.R0 = ctx.R13;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081c41;
            ReadBlame(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081c40)) { return; }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R13;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081c47;
            FinishSerializer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081c46)) { return; }
            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            // Releases the 16-byte reader frame before popping the saved return address.
            ctx.R13 = ctx.R13 + 0x00000010;
            var sp_123 = ctx.R13;
            var saving_2 = sp_123;
            ctx.R0 = Read32(saving_2, 0x71d471d4);
            ctx.R13 = sp_123 + 0x00000004;
            var target = ctx.R0;
            Cycles += JumpCycles(target, (target & 1u) != 0);
            if ((target & ~1u) == returnAddress) { return; }
            // Uses the same wrap-around window test as WriteWeather, with a window of 90 bytes
            // starting at 0x08081bf6.
            if ((target & ~1u) - 0x08081bf6 < 90u) { throw Recomp.JumpError("ReadDungeonState", 0x8081c4a, target); }
            Recomp.IndirectJump(ctx, target);
        }
        /// <summary>
        /// Takes the reader in R0. It first calls ReadBlame with a ROM constant, then reads 88
        /// bytes into a block of a structure in work RAM.
        /// </summary>
        public static void ReadDungeonUnk644(RecompContext ctx) {
            var returnAddress = ctx.R14 & ~1u;
            Cycles += 1 + ROMFetch(1, 2, 3, 0, 1);
            if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
            var sp_1 = ctx.R13;
            Write32(sp_1 + 0xfffffff8, ctx.R4);
            Write32(sp_1 + 0xfffffffc, ctx.R14);
            Cycles -= SequentialSaving(sp_1 - 8, 2);
            ctx.R13 = sp_1 + 0xfffffff8;
            ctx.C = ctx.R0 + 0x00000000 < ctx.R0;
            ctx.V = (int)((ctx.R0 ^ (ctx.R0 + 0x00000000)) & (0x00000000 ^ (ctx.R0 + 0x00000000))) < 0;
            // Copies the reader into R4, which is pushed on entry and survives the ReadBlame call
            // so it can be reused for ReadBytes.
            ctx.N = (int)(ctx.R4 = ctx.R0 + 0x00000000) < 0;
            ctx.Z = ctx.R4 == 0x00000000;
            ctx.R1 = 0x081071e0;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081c5b;
            ReadBlame(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081c5a)) { return; }
            Cycles += 3 + ROMFetch(6, 2, 1, 2, 1);
            ctx.R0 = 0x0203b418;
            // Loads a pointer stored at 0x0203b418; the destination is computed from its value at
            // this moment, not fixed.
            ctx.R1 = Loads.Word(ctx.R0, 0x18091809);
            ctx.R0 = 0x00000644;
            // The destination is pointer+0x644 and the count is 0x58. Example: a pointer P fills
            // P+0x644 through P+0x69b.
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.C = ctx.R4 + 0x00000000 < ctx.R4;
            ctx.V = (int)((ctx.R4 ^ (ctx.R4 + 0x00000000)) & (0x00000000 ^ (ctx.R4 + 0x00000000))) < 0;
            ctx.R0 = ctx.R4 + 0x00000000;
            ctx.N = (int)(ctx.R2 = 0x00000058) < 0;
            ctx.Z = ctx.R2 == 0x00000000;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081c6b;
            ReadBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081c6a)) { return; }
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            var sp_3 = ctx.R13;
            var saving_3 = sp_3;
            // Pops R4, then the return target, which goes through the same return, JumpError or
            // IndirectJump checks using a 42-byte window.
            ctx.R4 = Read32(saving_3, 0x47004700);
            ctx.R13 = sp_3 + 0x00000004;
            var sp_4 = ctx.R13;
            var saving_4 = sp_4;
            ctx.R0 = Read32(saving_4, 0x71e071e0);
            ctx.R13 = sp_4 + 0x00000004;
            var target = ctx.R0;
            Cycles += JumpCycles(target, (target & 1u) != 0);
            if ((target & ~1u) == returnAddress) { return; }
            if ((target & ~1u) - 0x08081c52 < 42u) { throw Recomp.JumpError("ReadDungeonUnk644", 0x8081c6e, target); }
            Recomp.IndirectJump(ctx, target);
        }
    }
}
